using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>A throwaway self-signed certificate with its private key, for the TLS tests (made with Mono.Security,
    /// since Mono's framework has no CertificateRequest).</summary>
    internal static class TestCertificate
    {
        public static X509Certificate2 Create(string subject = "CN=localhost")
        {
            RSA rsa = new RSACryptoServiceProvider(2048);
            X509CertificateBuilder builder = new X509CertificateBuilder(3)
            {
                SerialNumber = BitConverter.GetBytes(Environment.TickCount),
                IssuerName = subject,
                SubjectName = subject,
                NotBefore = DateTime.UtcNow.AddDays(-1),
                NotAfter = DateTime.UtcNow.AddDays(1),
                SubjectPublicKey = rsa,
                Hash = "SHA256"
            };
            PKCS12 pfx = new PKCS12 { Password = "test" };
            pfx.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
            pfx.AddPkcs8ShroudedKeyBag(rsa);
            return new X509Certificate2(pfx.GetBytes(), "test", X509KeyStorageFlags.Exportable);
        }
    }
}
