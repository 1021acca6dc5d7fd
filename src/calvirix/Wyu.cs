/*
 * Wyu is a WyP with no fields of its own that Wyv.E fills; Clone returns a shallow
 * MemberwiseClone.
 */
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
namespace calvirix
{
    using qo = WbC;
    using ey = WbC.qx;
    using rz = WbC.qq;

    internal sealed class Wyu : WyP
    {
        public Wyu()
        {
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }
    }
}
