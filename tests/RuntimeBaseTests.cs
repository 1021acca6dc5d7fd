using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using calvirix;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The rules of the engine bases: Config handling of the shared UseFIPSCompliantAPI key, the
    /// lenient integer parse, and the Blowfish transforms over Kr/Kt.
    /// </summary>
    public class RuntimeBaseTests
    {
        private sealed class Engine : ty
        {
            public Engine() : base(new object())
            {
            }
        }

        [Fact]
        public void ConfigWritesAndReadsTheSharedFipsFlagAndIgnoresUnknownNames()
        {
            var first = new Engine();
            var second = new Engine();
            try
            {
                Assert.Equal("", first.j("UseFIPSCompliantAPI=true"));
                Assert.Equal("True", second.j("usefipscompliantapi"));
                first.j("UseFIPSCompliantAPI=false");
                Assert.Equal("False", second.j("UseFIPSCompliantAPI"));
                Assert.Equal("", first.j("NoSuchSetting=1"));
                Assert.Equal("", first.j("NoSuchSetting"));
            }
            finally
            {
                rP.bfr = false;
            }
        }

        [Fact]
        public void IntegerParseReadsTheLeadingNumberOnly()
        {
            var engine = new Engine();
            Assert.Equal(42, engine.n(" 42abc"));
            Assert.Equal(-7, engine.n("-7"));
            Assert.Equal(0, engine.n("x1"));
            Assert.Equal(0, engine.n(null));
            Assert.Equal(0, engine.B("a", "a"));
            Assert.NotEqual(0, engine.B("a", "A"));
            Assert.Equal(0, engine.F("ta", "TA"));
        }

        [Fact]
        public void BlowfishMatchesTheReferenceVectorAndRoundTripsInEveryMode()
        {
            var block = new byte[8];
            new FD(new byte[8], new byte[8], CipherMode.ECB, PaddingMode.None, 64).TransformBlock(new byte[8], 0, 8, block, 0);
            Assert.Equal("4E-F9-97-45-61-98-DD-78", BitConverter.ToString(block));

            byte[] key = Encoding.ASCII.GetBytes("secretkey");
            byte[] iv = { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] plain = Encoding.ASCII.GetBytes("The quick brown fox jumps over the lazy dog!");
            foreach (CipherMode mode in new[] { CipherMode.ECB, CipherMode.CBC, CipherMode.CFB, CipherMode.OFB })
            {
                PaddingMode padding = mode == CipherMode.OFB ? PaddingMode.None : PaddingMode.PKCS7;
                byte[] cipher = Run(new FD(key, iv, mode, padding, 64), plain);
                Assert.NotEqual(plain, cipher);
                Assert.Equal(plain, Run(new FJ(key, iv, mode, padding, 64), cipher));
            }
        }

        private static byte[] Run(ICryptoTransform transform, byte[] data)
        {
            var output = new MemoryStream();
            using (var stream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                stream.Write(data, 0, data.Length);
            return output.ToArray();
        }
    }
}
