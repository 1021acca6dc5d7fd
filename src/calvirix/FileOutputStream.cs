/*
 * Opens a file for writing behind OutputStreamBase, with each shorter constructor chaining to the
 * full one and defaulting to overwrite with no sharing.
 */
using System;
using System.IO;

namespace calvirix
{
	internal sealed class FileOutputStream : OutputStreamBase
	{
		internal FileOutputStream(FileEntry file) : this(file.GetPath(), false)
		{
		}

		internal FileOutputStream(string path) : this(path, false)
		{
		}

		internal FileOutputStream(string path, bool append) : this(path, append, FileShare.None)
		{
		}

		internal FileOutputStream(string path, bool append, FileShare share)
		{
			try
			{
				// Append mode adds to the end, while Create truncates an existing file.
				this.stream = FileEntry.OpenStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
			}
			catch (Exception innerException)
			{
				// Any failure to open is rethrown as IOException, keeping the original message and
				// inner exception.
				throw new IOException(innerException.Message, innerException);
			}
		}
	}
}
