/*
 * Wraps a Zr settings object for a WKr host. Nearly every public method forwards a single call to
 * settings, and j maps named configuration settings onto Zr getters and setters. F builds an
 * FDMSHotelDataAggregate XML fragment from the hotel fields, using the cxd writer and the cxe
 * buffer that are kept as fields and reset on each call. Errors reaching f are forwarded to the
 * host through FireError, but only when the host is a WKr.
 */
#pragma warning disable 1591

namespace calvirix
{
    // All of the pass thru methods from the interface are implemented here.
    internal sealed class Zt : ty
    {
        #region Initialization
        // The Worker component from the interface for the control class.
        private WKr worker;
        /// <summary>
        /// Holds every field value. All getters, setters and setting branches below read or write
        /// this one instance.
        /// </summary>
        private Zr settings = new Zr();
        /// <summary>
        /// Element writer that F uses to put hotel fields into cxe. F calls R(true) on it at the
        /// start of each build.
        /// </summary>
        public Wbn cxd = new Wbn();
        /// <summary>
        /// Buffer reused by F. It is cleared with N() when a build starts, so the text of one call
        /// stays in it until the next call.
        /// </summary>
        internal BitPad cxe = new BitPad();


        // Intialization sets the host whose element the interface will run from.
        public Zt(object host, object parent): base (parent)
        {
            // A host of any other type leaves worker null, and f then drops errors instead of
            // forwarding them.
            if (host is WKr)
            {
                worker = (WKr)host;
            }
        }
        #endregion

        #region Events
        // Keeps track of and passes through the errors reported to us from our Xce.
        public override void f(int code, string message)
        {
            if (worker != null)
            worker.FireError(code, message);
        }

        #endregion

        #region Functions
        
        public int V()
        {
            return settings.iA();
        }
        
        // Parses the Hotel Aggregate data.
        public int L (string value)
        {
            // Takes the same path as a write to the ParseAggregate setting in j, and returns mQ's
            // result unchanged.
            return settings.mQ (value);
        }
        
        public string B ()
        {
            // Unlike F, this uses a fresh BitPad on each call, so cxe is left untouched. mU writes
            // into the buffer and o() returns its text.
            BitPad buffer = new BitPad();
            settings.mU (buffer);
            return buffer.o();
        }
        
        // Generates the Hotel XML string.
        public string F ()
        {
            // Both the writer and the buffer are reset first, so output from an earlier call is
            // not carried into this one.
            cxd.R(true);
            cxe.N();
            cxe.p("<FDMSHotelDataAggregate>");
            // Elements are written in a fixed order. Text fields go through J, while
            // PrestigiousIndicator, ProgramIndicator and StayDuration go through Q; j reads those
            // three with ToString and writes them with q().
            cxd.J(cxe, "ArrivalDate", settings.ii());
            cxd.J(cxe, "CardholderName", settings.iS());
            cxd.J(cxe, "DepartureDate", settings.iW());
            cxd.J(cxe, "ExtraCharges", settings.iv());
            cxd.J(cxe, "InvoiceNumber", settings.ik());
            // NoShow is written as the text True or False, the same form the NoShow setting
            // returns on a read.
            cxd.J(cxe, "NoShow", settings.iH() ?
            "True" : "False");
            cxd.Q(cxe, "PrestigiousIndicator", settings.iO());
            cxd.Q(cxe, "ProgramIndicator", settings.iJ());
            cxd.J(cxe, "ReferenceNumber", settings.iD());
            cxd.J(cxe, "RoomNumber", settings.iM());
            cxd.J(cxe, "RoomRate", settings.iu());
            cxd.Q(cxe, "StayDuration", settings.ir());
            // Le() is the same value that a read of the MSDI setting returns. It is placed last,
            // after StayDuration.
            cxd.J(cxe, "MSDI", settings.Le());
            cxe.p("</FDMSHotelDataAggregate>");
            // Returns the buffer text. The same text also stays in cxe until the next call to F.
            return cxe.o();
        }
        
        /// <summary>
        /// The getters from here to cN each return one Zr value directly and keep no copy, so a
        /// result reflects the latest write through j or the setters.
        /// </summary>
        public string E ()
        {
            return settings.L();
        }
        
        public int A ()
        {
            return settings.k();
        }
        
        public int s ()
        {
            return settings.J();
        }
        
        public int M ()
        {
            return settings.i();
        }
        
        public string Y ()
        {
            return settings.u();
        }
        
        public string u ()
        {
            return settings.A();
        }
        
        public string T ()
        {
            return settings.n();
        }
        
        public string o ()
        {
            return settings.x();
        }
        
        public string p ()
        {
            return settings.C();
        }
        
        public string i ()
        {
            return settings.T();
        }
        
        public string x ()
        {
            return settings.Z();
        }
        
        public string h ()
        {
            return settings.Lf();
        }
        
        public string cV ()
        {
            return settings.LL();
        }
        
        public string cc ()
        {
            return settings.Li();
        }
        
        public string cB ()
        {
            return settings.LO();
        }
        
        public int cF ()
        {
            return settings.LD();
        }
        
        public int cK ()
        {
            return settings.LM();
        }
        
        public int cE ()
        {
            return settings.Lq();
        }
        
        public int cl ()
        {
            return settings.Lr();
        }
        
        public int cW ()
        {
            return settings.Lb();
        }
        
        public string cA ()
        {
            return settings.LA();
        }
        
        public string cs ()
        {
            return settings.LG();
        }
        
        public string cM ()
        {
            return settings.Lx();
        }
        
        public string cj ()
        {
            return settings.Ln();
        }
        
        public string cY ()
        {
            return settings.iC();
        }
        
        public string cN ()
        {
            return settings.ie();
        }
        
        /// <summary>
        /// Methods that share a name do not always reach matching Zr members. For example, Y()
        /// reads settings.u() while Y(string) calls settings.L, and u() reads settings.A() while
        /// u(string) calls settings.T. Check the Zr member before treating two such methods as one
        /// field's getter and setter.
        /// </summary>
        public int Y (string value)
        {
            return settings.L(value);
        }
        
        /// <summary>
        /// From here on, each setter passes its argument to Zr unchanged and returns Zr's int
        /// result, with no checking at this level.
        /// </summary>
        public int k (int value)
        {
            return settings.CY(value);
        }
        
        public int u (string value)
        {
            return settings.T(value);
        }
        
        public int o (string value)
        {
            return settings.J(value);
        }
        
        public int E (string value)
        {
            return settings.g(value);
        }
        
        public int T (string value)
        {
            return settings.Y(value);
        }
        
        public int p (string value)
        {
            return settings.Q(value);
        }
        
        public int s (string value)
        {
            return settings.w(value);
        }
        
        public int w (string value)
        {
            return settings.CK(value);
        }
        
        public int Q (string value)
        {
            return settings.x(value);
        }
        
        public int F (string value)
        {
            return settings.V(value);
        }
        
        public int C (string value)
        {
            return settings.o(value);
        }
        
        public int M (string value)
        {
            return settings.Cr(value);
        }
        
        public int J (int value)
        {
            return settings.Cg(value);
        }
        
        public int V (int value)
        {
            return settings.CD(value);
        }
        
        public int n (int value)
        {
            return settings.CT(value);
        }
        
        public int YL (int value)
        {
            return settings.Ce(value);
        }
        
        public int YY (int value)
        {
            return settings.CQ(value);
        }
        
        public int YH (int value)
        {
            return settings.CU(value);
        }
        
        public int Ya (int value)
        {
            return settings.Cw(value);
        }
        
        public int Yk (string value)
        {
            return settings.C(value);
        }
        
        public int Yu (string value)
        {
            return settings.Cx(value);
        }
        
        public int Yo (string value)
        {
            return settings.CP(value);
        }
        
        public int YX (string value)
        {
            return settings.F(value);
        }
        
        public int YE (string value)
        {
            return settings.mb(value);
        }
        
        public int Yr (string value)
        {
            return settings.mw(value);
        }
        #endregion

        #region Control Functions
        // Reads or writes a configuration setting by its name.
        protected internal override string j(FunctionArguments setting)
        {
            // For every name handled here, setting.e() selects a read that returns the stored
            // value as text. Otherwise F() for text, q() for numbers or g() for flags supplies the
            // value to store, and control falls through to the empty string at the end.
            if (setting.E("CurrencyCode"))
            {
                if (setting.e())
                    return settings.M();
                settings.n(setting.F());
            }
            else if (setting.E("DCCIndicator"))
            {
                if (setting.e())
                    return settings.LT();
                settings.CV(setting.F());
            }
            else if (setting.E("DCCConversionRate"))
            {
                if (setting.e())
                    return settings.LZ();
                settings.Co(setting.F());
            }
            else if (setting.E("DCCTimeZone"))
            {
                if (setting.e())
                    return settings.@if();
                settings.CS(setting.F());
            }
            else if (setting.E("DCCUSAmount"))
            {
                if (setting.e())
                    return settings.iL();
                settings.CA(setting.F());
            }
            else if (setting.E("ParseAggregate"))
            {
                // ParseAggregate is write-only. A read gets an empty string, and a write passes
                // the text to mQ just as L does.
                if (!setting.e())
                    settings.mQ(setting.F());
            }
            else if (setting.E("ProductCode"))
            {
                if (setting.e())
                    return settings.LP();
                settings.h(setting.F());
            }
            else if (setting.E("TotalAuthorizedAmount"))
            {
                if (setting.e())
                    return settings.LJ();
                settings.CL(setting.F());
            }
            else if (setting.E("POSData"))
            {
                if (setting.e())
                    return settings.LC();
                settings.CI(setting.F());
            }
            else if (setting.E("MSDI"))
            {
                if (setting.e())
                    return settings.Le();
                settings.CJ(setting.F());
            }
            else if (setting.E("TransArmorMode"))
            {
                // Numeric settings such as this one convert with ToString on read and take q() on
                // write.
                if (setting.e())
                    return settings.iy().ToString();
                settings.mJ(setting.q());
            }
            else if (setting.E("TransArmorToken"))
            {
                if (setting.e())
                    return settings.ib();
                settings.mg(setting.F());
            }
            else if (setting.E("TransArmorProviderId"))
            {
                if (setting.e())
                    return settings.iG();
                settings.mD(setting.F());
            }
            else if (setting.E("TransArmorTokenType"))
            {
                if (setting.e())
                    return settings.iP();
                settings.mY(setting.F());
            }
            else if (setting.E("ArrivalDate"))
            {
                if (setting.e())
                    return settings.ii();
                settings.Cz(setting.F());
            }
            else if (setting.E("CardholderName"))
            {
                if (setting.e())
                    return settings.iS();
                settings.mF(setting.F());
            }
            else if (setting.E("DepartureDate"))
            {
                if (setting.e())
                    return settings.iW();
                settings.mC(setting.F());
            }
            else if (setting.E("ExtraCharges"))
            {
                if (setting.e())
                    return settings.iv();
                settings.mm(setting.F());
            }
            else if (setting.E("InvoiceNumber"))
            {
                if (setting.e())
                    return settings.ik();
                settings.mh(setting.F());
            }
            else if (setting.E("NoShow"))
            {
                // A read gives True or False; a write stores the flag from g().
                if (setting.e())
                    return settings.iH() ? "True" : "False";
                settings.mr(setting.g());
            }
            else if (setting.E("PrestigiousIndicator"))
            {
                if (setting.e())
                    return settings.iO().ToString();
                settings.mL(setting.q());
            }
            else if (setting.E("ProgramIndicator"))
            {
                if (setting.e())
                    return settings.iJ().ToString();
                settings.mn(setting.q());
            }
            else if (setting.E("ReferenceNumber"))
            {
                if (setting.e())
                    return settings.iD();
                settings.mT(setting.F());
            }
            else if (setting.E("RoomNumber"))
            {
                if (setting.e())
                    return settings.iM();
                settings.me(setting.F());
            }
            else if (setting.E("RoomRate"))
            {
                if (setting.e())
                    return settings.iu();
                settings.mP(setting.F());
            }
            else if (setting.E("StayDuration"))
            {
                if (setting.e())
                    return settings.ir().ToString();
                settings.mI(setting.q());
            }
            else if (setting.E("GetHotelDataAggregate"))
            {
                // GetHotelDataAggregate is read-only. A read builds new XML through F, which also
                // resets cxe, and a null result becomes an empty string; a write is ignored.
                if (setting.e())
                    return F() ?? "";
            }
            else
                return base.j(setting);
            // Reached after any write, or after a read of ParseAggregate. Callers get an empty
            // string here, not the stored value.
            return "";
        }
        #endregion
    }
}
