/*
 * Wyh extends WnF and forwards error and packet callbacks to a Was component when the
 * constructor's first argument is one. Its z resets the base and then applies n(0). The
 * constructor runs z and swallows any ru; because component is stored afterwards, callbacks raised
 * during that reset are not forwarded.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
namespace calvirix
{
    using qo = WbC;
    using ey = WbC.qx;
    using rz = WbC.qq;

    internal sealed class Wyh : WnF
    {
        public Wyh(Object ac, Object ad)
            : base(ac, ad)
        {
            try
            {
                z();
            }
            catch (ru)
            {
            }
            if (ac is Was)
            {
                this.component = (Was)ac;
            }
        }

        public override void f(int ac, string ad)
        {
            if (this.component != null)
                this.component.FireError(ac, ad);
        }

        public override void Sy(byte[] ac)
        {
            if (this.component != null)
                this.component.FireDataPacketIn(ac);
        }

        public override void SG(byte[] ac)
        {
            if (this.component != null)
                this.component.FireDataPacketOut(ac);
        }

        public override void z() 
        {
            base.z();
            this.n(0);
        }

        private Was component;
    }
}
