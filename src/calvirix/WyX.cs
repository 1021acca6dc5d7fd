/*
 * WyX is a WyP snapshot with two extra strings: Sr stores firstValue and o stores secondValue, and
 * g and T read them back. WyC.o fills them from its B() and C() values. Both start as empty
 * strings, and Clone returns a shallow MemberwiseClone.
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

    internal sealed class WyX : WyP
    {
        public WyX()
        {
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        new public string g()
        {
            string ac = firstValue;
            return ac;
        }

        new public string T()
        {
            string ac;
            ac = secondValue;
            return ac;
        }

        protected internal override void Sr(string a)
        {
            firstValue = a;
        }

        new protected internal void o(string a)
        {
            secondValue = a;
        }

        private string firstValue = "";
        private string secondValue = "";
    }
}
