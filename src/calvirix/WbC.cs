using System.IO;

namespace calvirix
{
    /// <summary>
    /// Read-only stream over a file (the AttachedFile that OF uploads as the request body).
    /// </summary>
    internal sealed class WbC : WbZ
    {
        /// <summary>
        /// Named by the engines' using aliases only; no member is used.
        /// </summary>
        internal sealed class qx
        {
        }

        /// <summary>
        /// Named by the engines' using aliases only; no member is used.
        /// </summary>
        internal sealed class qq
        {
        }

        private FileStream file;

        public WbC(WPy entry)
        {
            file = new FileStream(entry.GetPath(), FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public override bool CanRead
        {
            get { return file.CanRead; }
        }

        public override bool CanSeek
        {
            get { return file.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { return file.Length; }
        }

        public override long Position
        {
            get { return file.Position; }
            set { file.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return file.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return file.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            throw new System.NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new System.NotSupportedException();
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                file.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A file named by its path.
    /// </summary>
    internal sealed class WPy
    {
        private string path;

        public WPy(string path)
        {
            this.path = path != null ? path : "";
        }

        public string GetPath()
        {
            return path;
        }
    }
}
