/*
 * Wym extends ty and exposes a Wyt held in dns. Nearly every getter and setter passes straight
 * through to one dns member and returns its result. The constructor stores a WaC component before
 * calling J, so f can already forward errors raised there, and any ru is swallowed. jm is the one
 * setter with extra steps. j maps named properties such as Healthcare or DeviceID onto dns reads
 * and writes and falls back to base.j for any other name.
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

    internal sealed class Wym : ty
    {
        /// <summary>
        /// base receives only the second argument; the first one only decides whether a component
        /// is stored.
        /// </summary>
        public Wym(Object c, Object t)
            : base(t)
        {
            // This is assigned before J runs, unlike in the other wrappers here, so errors raised
            // during construction reach the component through f.
            if (c is WaC)
            {
                component = (WaC)c;
            }
            try
            {
                J();
            }
            catch (ru)
            {
            }
        }

        /// <summary>
        /// A fresh BitPad is passed to dns.kO to be written into, and its o() text is returned;
        /// each call starts from a new BitPad.
        /// </summary>
        new internal string o()
        {
            BitPad c = new BitPad();
            dns.kO(c);
            return c.o();
        }

        public override void f(int c, string t)
        {
            if (component != null)
                component.FireError(c, t);
        }

        /// <summary>
        /// The constructor calls this and discards the result.
        /// </summary>
        new public int J() 
        {
            int t;
            t = dns.JE();
            return t;
        }

        new public int C(String c) 
        {
            int t;
            t = dns.kt(c);
            return t;
        }

        new public int F() 
        {
            int t;
            t = dns.L();
            return t;
        }

        new public string x() 
        {
            string t;
            t = dns.J();
            return t;
        }

        new public string g() 
        {
            string t;
            t = dns.i();
            return t;
        }

        new public int C() 
        {
            int t;
            t = dns.p();
            return t;
        }

        new public int k() 
        {
            int t;
            t = dns.Y();
            return t;
        }

        new public string u() 
        {
            string t;
            t = dns.E();
            return t;
        }

        new public string s() 
        {
            string t;
            t = dns.A();
            return t;
        }

        new public string w() 
        {
            string t;
            t = dns.T();
            return t;
        }

        new public int eo() 
        {
            int t;
            t = dns.B();
            return t;
        }

        new public int ee() 
        {
            int t;
            t = dns.u();
            return t;
        }

        new public string eN() 
        {
            string t;
            t = dns.n();
            return t;
        }

        new public int eJ() 
        {
            int t;
            t = dns.C();
            return t;
        }

        new public string eF() 
        {
            string t;
            t = dns.V();
            return t;
        }

        new public string ex() 
        {
            string t;
            t = dns.R();
            return t;
        }

        new public string ev() 
        {
            string t;
            t = dns.LW();
            return t;
        }

        new public string eg() 
        {
            string t;
            t = dns.LL();
            return t;
        }

        new public string eq() 
        {
            string t;
            t = dns.LJ();
            return t;
        }

        new public string eC() 
        {
            string t;
            t = dns.Li();
            return t;
        }

        new public int eP() 
        {
            int t;
            t = dns.Lp();
            return t;
        }

        new public int ek() 
        {
            int t;
            t = dns.LY();
            return t;
        }

        new public string el() 
        {
            string t;
            t = dns.LX();
            return t;
        }

        /// <summary>
        /// The setters from i through jw, apart from jm, return whatever their dns member returns,
        /// unchanged.
        /// </summary>
        new public int i(int c) 
        {
            int t;
            t = dns.Hy(c);
            return t;
        }

        new public int L(String c) 
        {
            int t;
            t = dns.HS(c);
            return t;
        }

        new public int R(String c) 
        {
            int t;
            t = dns.HH(c);
            return t;
        }

        new public int w(String c) 
        {
            int t;
            t = dns.HB(c);
            return t;
        }

        new public int Q(int c) 
        {
            int t;
            t = dns.Ht(c);
            return t;
        }

        new public int h(int c) 
        {
            int t;
            t = dns.HO(c);
            return t;
        }

        new public int o(int c) 
        {
            int t;
            t = dns.HL(c);
            return t;
        }

        new public int u(String c) 
        {
            int t;
            t = dns.HW(c);
            return t;
        }

        new public int p(String c) 
        {
            int t;
            t = dns.Hk(c);
            return t;
        }

        new public int g(int c) 
        {
            int t;
            t = dns.HN(c);
            return t;
        }

        new public int Y(String c) 
        {
            int t;
            t = dns.Ha(c);
            return t;
        }

        new public int n(String c) 
        {
            int t;
            t = dns.HQ(c);
            return t;
        }

        new public int jC(String c) 
        {
            int t;
            t = dns.HC(c);
            return t;
        }

        new public int jj(String c) 
        {
            int t;
            t = dns.Hm(c);
            return t;
        }

        new public int ji(String c) 
        {
            int t;
            t = dns.Hp(c);
            return t;
        }

        /// <summary>
        /// Always returns 0, whatever dns.Hf reports. A c of 6 also sets R("9") through dns.HH, and
        /// every call then sets n("00") through dns.HQ, overwriting any earlier value. For example,
        /// jm(6) runs Hf(6), then HH("9"), then HQ("00").
        /// </summary>
        new public int jm(int c) 
        {
            int t = 0;
            dns.Hf(c);
            if (c == 6)
                R("9");
            n("00");
            return t;
        }

        new public int jX(String c) 
        {
            int t;
            t = dns.Hr(c);
            return t;
        }

        new public int jL(String c) 
        {
            int t;
            t = dns.Hi(c);
            return t;
        }

        new public int je(int c) 
        {
            int t;
            t = dns.Hd(c);
            return t;
        }

        new public int jR(int c) 
        {
            int t;
            t = dns.HG(c);
            return t;
        }

        new public int jw(String c) 
        {
            int t;
            t = dns.d(c);
            return t;
        }

        /// <summary>
        /// eb, eH, jQ and jh pass Wys and Wyi objects to and from dns without wrapping them.
        /// </summary>
        new public Wys eb() 
        {
            Wys t;
            t = dns.JY();
            return t;
        }

        new public Wyi eH() 
        {
            Wyi t;
            t = dns.JH();
            return t;
        }

        new public void jQ(Wys c) 
        {
            dns.ki(c);
        }

        new public void jh(Wyi c) 
        {
            dns.kB(c);
        }

        /// <summary>
        /// The field initializer runs before any constructor body, so dns already exists when the
        /// constructor calls J.
        /// </summary>
        new internal Wyt dns = new Wyt();

        /// <summary>
        /// Names are tested in order, and an unmatched name goes to base.j. Reads occur when c.e()
        /// is true; writes return an empty string. Healthcare reads as True or False from dns.F()
        /// and writes c.g(); every other name writes c.F(). Each read and write uses a different
        /// dns member, for example MedicalItemsTotal reads LH and writes Q.
        /// </summary>
        protected internal override String j(FunctionArguments c) 
        {
            if (c.E("Healthcare"))
            {
                if (c.e())
                    return dns.F() ? "True" : "False";
                else
                {
                    dns.Hj(c.g());
                    return "";
                }
            }
            else if (c.E("MedicalItemsTotal"))
            {
                if (c.e())
                    return dns.LH();
                else
                {
                    dns.Q(c.F());
                    return "";
                }
            }
            else if (c.E("PrescriptionItems"))
            {
                if (c.e())
                    return dns.LE();
                else
                {
                    dns.C(c.F());
                    return "";
                }
            }
            else if (c.E("VisionItems"))
            {
                if (c.e())
                    return dns.LG();
                else
                {
                    dns.i(c.F());
                    return "";
                }
            }
            else if (c.E("ClinicItems"))
            {
                if (c.e())
                    return dns.LO();
                else
                {
                    dns.p(c.F());
                    return "";
                }
            }
            else if (c.E("DentalItems"))
            {
                if (c.e())
                    return dns.Lq();
                else
                {
                    dns.B(c.F());
                    return "";
                }
            }
            else if (c.E("CardLevelResult"))
            {
                if (c.e())
                    return dns.Lm();
                else
                {
                    dns.E(c.F());
                    return "";
                }
            }
            else if (c.E("CAVVCode"))
            {
                if (c.e())
                    return dns.LD();
                else
                {
                    dns.V(c.F());
                    return "";
                }
            }
            else if (c.E("CustomerDefinedData"))
            {
                if (c.e())
                    return dns.LA();
                else
                {
                    dns.L(c.F());
                    return "";
                }
            }
            else if (c.E("DeviceID"))
            {
                if (c.e())
                    return dns.LB();
                else
                {
                    dns.HV(c.F());
                    return "";
                }
            }
            else if (c.E("HardwareSerialNum"))
            {
                if (c.e())
                    return dns.LS();
                else
                {
                    dns.kH(c.F());
                    return "";
                }
            }
            else if (c.E("SoftwareId"))
            {
                if (c.e())
                    return dns.LV();
                else
                {
                    dns.kk(c.F());
                    return "";
                }
            }
            else if (c.E("VendorId"))
            {
                if (c.e())
                    return dns.LR();
                else
                {
                    dns.kj(c.F());
                    return "";
                }
            }
            else
                return base.j(c);
        }

        private WaC component;
    }
}
