using System.Security.Cryptography.X509Certificates;

namespace quadeNex
{
    /// <summary>A certificate the selector form lists: the library's own certificate object, so that
    /// <c>Certificate</c> wraps it and unwraps to it as it is.</summary>
    internal sealed class Gr : calvirix.mX
    {
        public Gr(X509Certificate2 certificate) : base(certificate)
        {
        }
    }
}
