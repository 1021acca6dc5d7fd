using System;
using System.IO;

namespace calvirix
{
    /// <summary>
    /// A read-only stream over a byte array (the PostData sent as a request body).
    /// </summary>
    internal sealed class WPW : WbZ
    {
        private readonly byte[] data;
        private long position = 0L;

        public WPW(byte[] ac)
        {
            data = ac ?? new byte[0];
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { return data.Length; } }

        public override long Position
        {
            get { return position; }
            set { position = Math.Max(0L, Math.Min(value, data.Length)); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = (int)Math.Min((long)count, data.Length - position);
            if (n <= 0)
                return 0;
            Array.Copy(data, position, buffer, offset, n);
            position += n;
            return n;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long start = origin == SeekOrigin.Begin ? 0L : origin == SeekOrigin.Current ? position : data.Length;
            Position = start + offset;
            return position;
        }

        public override void Flush()
        {
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
