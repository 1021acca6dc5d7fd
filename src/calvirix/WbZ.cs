using System.IO;

namespace calvirix
{
    /// <summary>
    /// Stream base of the upload and compressed-body streams that OF and JD pass around: a
    /// System.IO.Stream with the short names its callers use.
    /// </summary>
    internal abstract class WbZ : Stream
    {
        /// <summary>
        /// Reads up to count bytes; 0 at the end.
        /// </summary>
        public int c(byte[] buffer, int offset, int count)
        {
            return Read(buffer, offset, count);
        }

        /// <summary>
        /// Length of the stream in bytes.
        /// </summary>
        public int Ut()
        {
            return (int)Length;
        }

        /// <summary>
        /// Closes the stream.
        /// </summary>
        public void US()
        {
            Close();
        }
    }
}
