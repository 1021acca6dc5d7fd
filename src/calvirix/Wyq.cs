/*
 * Wyq is a WyP holding four response strings. Sr, k, o(string) and R store them, and B, F, M and
 * o() return them. WyL.eq fills these from its B4, B1, B5 and B3 buffers. x returns the inherited
 * p(), and Clone is a shallow MemberwiseClone.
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

    internal sealed class Wyq : WyP
    {
        public Wyq()
        {
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        new public string B()
        {
            string ac;
            ac = responseB4;
            return ac;
        }

        new public string F()
        {
            string ac;
            ac = responseB1;
            return ac;
        }

        new public string M()
        {
            string ac;
            ac = responseB5;
            return ac;
        }

        new public string o()
        {
            string ac;
            ac = responseB3;
            return ac;
        }

        new public string x()
        {
            string ac;
            ac = p();
            return ac;
        }

        protected internal override void Sr(string b)
        {
            responseB4 = b;
        }

        new protected internal void k(string b)
        {
            responseB1 = b;
        }

        new protected internal void o(string b)
        {
            responseB5 = b;
        }

        new protected internal void R(string b)
        {
            responseB3 = b;
        }

        /// <summary>
        /// These fields have no initializer, unlike WyX's, so each stays null until its setter
        /// runs.
        /// </summary>
        private string responseB4;
        private string responseB1;
        private string responseB5;
        private string responseB3;
    }
}
