using System;
using System.IO;
using System.IO.Compression;

namespace calvirix
{
    /// <summary>
    /// Content coding of OF. Response side: F(coding) names the Content-Encoding ("gzip" or
    /// "deflate"), F(data, offset, count) takes the next received bytes and is true when new
    /// decoded bytes are ready in x()/g() (C() is an exact copy). Request side (k(): the
    /// CompressHTTPRequest setting): L() gzips the post data and the upload stream into the body
    /// u() that is sent instead.
    /// </summary>
    internal sealed class Oa
    {
        private string coding = null;
        private MemoryStream received = new MemoryStream();
        private int emitted = 0;
        private byte[] decoded = new byte[0];
        private int decodedLength = 0;
        private bool compressRequest = false;
        private bool platformDeflate = false;
        private WbZ body = null;

        public Oa()
        {
        }

        /// <summary>
        /// Forgets the coding, the received bytes and the compressed body of the last request.
        /// </summary>
        public void o()
        {
            coding = null;
            received = new MemoryStream();
            emitted = 0;
            decoded = new byte[0];
            decodedLength = 0;
            body = null;
        }

        /// <summary>
        /// The Content-Encoding being decoded, or null.
        /// </summary>
        public string F()
        {
            return coding;
        }

        public void F(string ac)
        {
            coding = ac;
        }

        /// <summary>
        /// Decodes what has arrived so far; true when it gave bytes not given before.
        /// </summary>
        public bool F(byte[] ac, int ad, int ae)
        {
            received.Write(ac, ad, ae);
            byte[] all = DecodeAll();
            int fresh = all.Length - emitted;
            if (fresh <= 0)
            {
                decodedLength = 0;
                return false;
            }
            decoded = new byte[fresh];
            Array.Copy(all, emitted, decoded, 0, fresh);
            decodedLength = fresh;
            emitted = all.Length;
            return true;
        }

        private byte[] DecodeAll()
        {
            byte[] source = received.ToArray();
            int offset = 0;
            bool gzip = coding == "gzip";
            // "deflate" bodies usually come with the two-byte zlib header, which DeflateStream
            // does not read.
            if (!gzip && source.Length >= 2 && (source[0] & 0x0f) == 8 && ((source[0] << 8) | source[1]) % 31 == 0)
                offset = 2;
            MemoryStream output = new MemoryStream();
            try
            {
                using (MemoryStream input = new MemoryStream(source, offset, source.Length - offset))
                using (Stream decoder = gzip ? (Stream)new GZipStream(input, CompressionMode.Decompress) : new DeflateStream(input, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[4096];
                    int read;
                    while ((read = decoder.Read(buffer, 0, buffer.Length)) > 0)
                        output.Write(buffer, 0, read);
                }
            }
            catch (Exception)
            {
                // The body is not complete yet: what was decoded so far counts.
            }
            return output.ToArray();
        }

        public byte[] x()
        {
            return decoded;
        }

        public int g()
        {
            return decodedLength;
        }

        public byte[] C()
        {
            byte[] copy = new byte[decodedLength];
            Array.Copy(decoded, copy, decodedLength);
            return copy;
        }

        /// <summary>
        /// CompressHTTPRequest.
        /// </summary>
        public bool k()
        {
            return compressRequest;
        }

        public void h(bool ac)
        {
            compressRequest = ac;
        }

        /// <summary>
        /// UsePlatformDeflate (the platform's GZipStream is used either way).
        /// </summary>
        public bool J()
        {
            return platformDeflate;
        }

        public void u(bool ac)
        {
            platformDeflate = ac;
        }

        /// <summary>
        /// The compressed request body; null before L().
        /// </summary>
        public WbZ u()
        {
            if (body != null)
                body.Position = 0L;
            return body;
        }

        /// <summary>
        /// Gzips the post data followed by the upload stream (when given) into the body.
        /// </summary>
        public void L(byte[] ac, WbZ ad)
        {
            MemoryStream output = new MemoryStream();
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress, true))
            {
                if (ac != null && ac.Length > 0)
                    gzip.Write(ac, 0, ac.Length);
                if (ad != null)
                {
                    byte[] buffer = new byte[8192];
                    int read;
                    while ((read = ad.Read(buffer, 0, buffer.Length)) > 0)
                        gzip.Write(buffer, 0, read);
                }
            }
            body = new WPW(output.ToArray());
        }
    }
}
