/*
 * SQU extends SQR and holds the settings for one request, keeping some in its own fields and
 * passing many others through to the SQO instance in J. TT maps property names to these getters
 * and setters, TB restores the defaults, and Br checks how the fields fit together. XA writes a
 * shared opening section into a GF request and calls Br first, so a failing check throws before
 * anything is written. XZ and vJ each call XA, then append their own field sequence and finish
 * with Tr(request, 3) and J.m(request). XA computes cuq, which XZ and vJ read afterwards, and vT
 * can store a default TerminalCapabilities value back through XS.
 */
using System;

namespace landeRia
{
    /// <summary>
    /// Settings live in two places: the private fields below, and the SQO instance J, which many
    /// getters and setters simply forward to.
    /// </summary>
    internal class SQU : SQR
    {
        /// <summary>
        /// Only XL sets this, and it allows 0 to 2. The value decides which of ss and sC can return
        /// true.
        /// </summary>
        private int ebtPaymentType;
        /// <summary>
        /// acceptsPin and pinEntry are kept consistent by XE and XD: acceptsPin false goes with
        /// pinEntry 2.
        /// </summary>
        private bool acceptsPin;
        private int pinEntry;
        /// <summary>
        /// Xf allows only 0 or 1. XZ and vJ write it only when emulationType is 3.
        /// </summary>
        private int giftCardIndicator;
        /// <summary>
        /// Set through the IsPrepaidCard property in TT. sL returns "P" when it is true and neither
        /// sC nor ss applies.
        /// </summary>
        protected internal bool cun;
        /// <summary>
        /// Set through Xc with no range check. TB sets it to 9, and XA writes it with width 1.
        /// </summary>
        protected internal int cuo;
        /// <summary>
        /// Computed by XA on every call. XZ and vJ read it afterwards to choose PY() over J.iT()
        /// when sG() is false.
        /// </summary>
        public bool cuq;
        protected internal SQO J = new SQO();
        /// <summary>
        /// Written only by BH(String), which stores it through q with arguments 14 and 1.
        /// </summary>
        private vj clientRef = new vj();
        private vj voucherCode = new vj();
        private vj voucherNumber = new vj();
        /// <summary>
        /// Holds the value built by XJ, with a sign character in front, after the unsigned part
        /// passes J.j.
        /// </summary>
        private vj surchargeAmount = new vj();
        /// <summary>
        /// Besides being written in XZ and vJ, its length is one of the conditions that set cuq in
        /// XA.
        /// </summary>
        private vj mitTransactionId = new vj();
        private vj customerAddress = new vj();
        private vj customerZipCode = new vj();
        /// <summary>
        /// TerminalPinCapability. TB sets it to "1", and XA writes it through PV().
        /// </summary>
        protected internal vj v = new vj();
        protected internal vj r = new vj();
        /// <summary>
        /// POSConditionCode. XA writes PU() in its place when it is empty.
        /// </summary>
        protected internal vj f = new vj();
        protected internal vj y = new vj();
        protected internal vj p = new vj();
        /// <summary>
        /// H and E are both written by XZ. When both are non-empty and neither Pw() nor J.iP()
        /// decides first, Po picks "5".
        /// </summary>
        protected internal vj H = new vj();
        protected internal vj E = new vj();

        public GF cup = new GF();
        /// <summary>
        /// XA tests this value to choose formatCode, and XZ and vJ test it before writing Pk(). TB
        /// sets it to "0".
        /// </summary>
        public vj D = new vj();

        /// <summary>
        /// Set by BZ through q with arguments 6 and 4. XZ leaves it out when PR() tests equal to
        /// "M" through n.
        /// </summary>
        protected internal vj n = new vj();
        /// <summary>
        /// M is set through XT and S through XG. ss, sC and the checks in Br all need both to be
        /// non-empty before a PIN-based path applies.
        /// </summary>
        protected internal vj M = new vj();
        protected internal vj S = new vj();

        public SQU(object owner, object context) : base(owner, context)
        {
        }

        // Properties
        public int P()
        {
            return this.J.K();
        }
        /// <summary>
        /// Returns the text that BH(String) stored. It is empty after an empty input or after TB.
        /// </summary>
        public override string BH()
        {
            return clientRef.K();
        }
        public int s()
        {
            return this.J.a();
        }
        public int C()
        {
            return this.J.N();
        }
        public string w()
        {
            return this.J.i();
        }
        public string m()
        {
            return this.J.V();
        }
        public string Y()
        {
            return this.J.O();
        }
        public string b()
        {
            return this.J.s();
        }
        public string t()
        {
            return this.J.x();
        }
        public string N()
        {
            return this.J.C();
        }
        public string d()
        {
            return this.J.Y();
        }
        public string V()
        {
            return this.J.g();
        }
        public string q()
        {
            return this.J.q();
        }
        public string j()
        {
            return this.n.K();
        }
        public string F()
        {
            return this.surchargeAmount.K();
        }
        public string R()
        {
            return this.M.K();
        }
        public string e()
        {
            return this.S.K();
        }
        public int PL()
        {
            // XL keeps this within 0 to 2, so sL, ss and sC each see one of those three values.
            return this.ebtPaymentType;// 0=Debit   1=Food Stamp   2=Cash Benefit
        }
        public string PP()
        {
            return this.voucherCode.K();
        }
        public string Ps()
        {
            return this.voucherNumber.K();
        }
        public string PC()
        {
            return this.y.K();
        }
        public string Pw()
        {
            return this.p.K();
        }
        public string PG()
        {
            return this.J.h();
        }
        public int PI()
        {
            return this.giftCardIndicator;
        }
        public string Pm()
        {
            return this.J.R();
        }
        public string PY()
        {
            return this.mitTransactionId.K();
        }
        public bool PX()
        {
            return this.J.iL();
        }
        public bool Pb()
        {
            return this.acceptsPin;
        }
        public int Pk()
        {
            return this.pinEntry;
        }
        public string Pt()
        {
            return this.customerAddress.K();
        }
        public string PN()
        {
            return this.customerZipCode.K();
        }
        public string Pd()
        {
            return this.J.P();
        }
        public string PV()
        {
            return this.v.K();
        }
        public string Pq()
        {
            return this.J.e();
        }
        public int Pj()
        {
            return this.cuo;
        }
        public string PF()
        {
            return this.f.K();
        }
        /// <summary>
        /// XA, XZ, vJ, Br and sG test PR() through n against single characters ("1" to "8", "B",
        /// "M", "V") to decide which fields are written and which checks run.
        /// </summary>
        public string PR()
        {
            return this.J.H.K();
        }
        public int PA()
        {
            return this.J.iU();
        }
        public SPy Pe()
        {
            return this.J.ig();
        }

        public int BE(int obj)
        {

            return this.J.l(obj);
        }

        /// <summary>
        /// An empty input clears clientRef and returns 0. Otherwise the input must contain a 'V',
        /// and the part from the 'V' onwards must give a TL of 7. Both failures throw vC with code
        /// 593. The prefix goes through J.d with width 7 and the version is appended after it, and
        /// the combined buffer is stored with q(..., 14, 1).
        /// </summary>
        public override int BH(String obj)
        {
            int length = this.TL(obj);
            if (length == 0)
            {
                this.clientRef.A();
                return 0;
            }

            GF buffer = new GF();
            vj version = new vj();
            vj prefix = new vj();

            version.TI(obj);
            // TD returns -1 when there is no 'V'. That is the only case rejected before the length
            // check.
            int index = version.TD('V');
            if (index == -1)
                throw new vC(593, "ClientRef is not formatted correctly!");

            prefix.Y(obj, index);

            version.Tr(index);

            if (this.TL(version.K()) != 7)
                throw new vC(593, "ClientRef is not formatted correctly! Version and Revision should be 6 characters long");

            ((zj)this).J.d(buffer, prefix, 7);
            ((zj)this).J.Tv(buffer, version);

            return this.q(this.clientRef, buffer.BI(), 14, 1);
        }


        public int BD(int obj)
        {
            return this.J.j(obj);
        }

        public int Bn(int obj)
        {
            return this.J.sW(obj);
        }

        public int BM(String obj)
        {
            return this.J.s(obj);
        }

        public int BS(String obj)
        {
            return this.J.C(obj);
        }

        public int Bo(String obj)
        {
            return this.J.z(obj);
        }

        public int BU(String obj)
        {
            return this.J.sl(obj);
        }

        public int Bc(String obj)
        {
            return this.J.ss(obj);
        }

        public int Bk(String obj)
        {
            return this.J.sA(obj);
        }

        public int BW(String obj)
        {
            return this.J.sX(obj);
        }

        public int BQ(String obj)
        {
            return this.J.sk(obj);
        }

        public int BA(String obj)
        {
            return this.J.sq(obj);
        }

        /// <summary>
        /// The stored value is read by j() and written in the field lists of XZ and vJ.
        /// </summary>
        public int BZ(String obj)
        {
            return this.q(this.n, obj, 6, 4);
        }

        // setters
        public int XJ(String obj)
        {
            int length = this.TL(obj);
            if (length == 0)
            {
                this.surchargeAmount.A();
                return 0;
            }

            vj amount = new vj();
            vj signedAmount = new vj();

            amount.TI(obj);

            bool hasSign = amount.TH("+") || amount.TH("-");
            if (!hasSign)
            {
                signedAmount.w("+", 1);
                signedAmount.A(amount.K());
            }
            else
            {
                signedAmount.TI(amount.K());
                amount.GJ(1);
            }

            // A failed J.j check reaches the throw below, and the previous surchargeAmount stays
            // unchanged.
            if (((zj)this).J.j(amount.K()))
                return q(this.surchargeAmount, signedAmount.K(), 9, 0);

            throw new vC(593, "SurchargeAmount must be formatted as a numeric dollar amount, including the decimal point.");
        }

        /// <summary>
        /// The stored value is written only when ss() or sC() holds.
        /// </summary>
        public int XT(String obj)
        {
            return this.x(this.M, obj, 16);
        }

        /// <summary>
        /// In XZ and vJ, this value is padded with 'F' to width 12, or to 20 when it is longer than
        /// 12.
        /// </summary>
        public int XG(String obj)
        {
            return this.x(this.S, obj, 20);
        }
        /// <summary>
        /// A value of 3 or more, or below 0, throws, so ebtPaymentType never leaves 0 to 2.
        /// </summary>
        public int XL(int obj)
        {
            // Make sure it's a valid code
            if ((obj < 0) || (obj >= 3))
                throw new vC(593, "Invalid EBTPaymentType specified.");

            // Store it
            this.ebtPaymentType = obj;

            // Success
            return 0;
        }
        /// <summary>
        /// Stored without a check. Br, sC and the voucher conditions in XZ and vJ read its length.
        /// </summary>
        public int XI(String obj)
        {
            return this.voucherCode.TI(obj);
        }
        public int XB(String obj)
        {
            return this.x(this.voucherNumber, obj, 15);
        }

        public int XX(String obj)
        {
            return this.y.TI(obj);
        }

        public int Xv(String obj)
        {
            return this.p.TI(obj);
        }

        public int Xr(String obj)
        {
            return this.J.sp(obj);
        }

        /// <summary>
        /// Passing 1 to TT's GiftCardIndicator property reaches this method. Any value other than 0
        /// or 1 throws vC with code 593.
        /// </summary>
        public int Xf(int obj)
        {
            // Make sure it's a valid code
            if ((obj < 0) || (obj > 1))
                throw new vC(593, "GiftCardIndicator must be either 1 or 0.");

            // Store it
            this.giftCardIndicator = obj;

            // Success
            return 0;
        }

        public int Xy(String obj)
        {
            return this.J.sC(obj);
        }

        public int Xp(String obj)
        {
            return this.x(this.mitTransactionId, obj, 15);
        }

        public int XH(bool obj)
        {

            return this.J.sB(obj);
        }
        /// <summary>
        /// Setting this to false forces pinEntry to 2. Setting it back to true does not restore an
        /// earlier pinEntry.
        /// </summary>
        public int XE(bool obj)
        {
            // Store it
            this.acceptsPin = obj;

            // if not PIN Pad, silently ignore
            if (!this.acceptsPin)
                this.pinEntry = 2;

            // Success
            return 0;
        }
        /// <summary>
        /// Any value other than 2 leaves acceptsPin as it was. XD(1) after XE(false) gives pinEntry
        /// 1 while acceptsPin stays false.
        /// </summary>
        public int XD(int obj)
        {
            // Store it
            this.pinEntry = obj;

            // Silently ignore the PinEntry property if not accepting PIN
            if (this.pinEntry == 2)
                this.acceptsPin = false;

            // Success
            return 0;
        }
        public int Xn(String obj)
        {
            return this.q(this.customerAddress, obj, 5, 2);
        }
        /// <summary>
        /// The length check runs before q, so an input with TL above 9 throws and nothing is
        /// stored.
        /// </summary>
        public int XM(String obj)
        {
            if (TL(obj) > 9)
                throw new vC(593, "CustomerZipCode has a maximum length of 9 digits.");

            return q(this.customerZipCode, obj, 9, 0);
        }
        public int XS(String obj)
        {
            return this.J.e(obj);
        }
        public int Xo(String obj)
        {
            return this.v.TI(obj);
        }
        public int XU(String obj)
        {
            return this.J.m(obj);
        }
        /// <summary>
        /// Stored with no check. XA writes it with width 1, so a value above 9 does not fit that
        /// width. TB sets it to 9.
        /// </summary>
        public void Xc(int obj)
        {
            this.cuo = obj;
        }
        public int Xk(int obj)
        {
            return this.J.sI(obj);
        }
        public int XW(String obj)
        {
            return this.J.H.TI(obj);
        }
        public void XQ(SPy obj)
        {
            this.J.sj(obj);
        }

        /// <summary>
        /// base.TB runs first, then J.iY. BW("V4D001") comes after J.iY, so this default is set
        /// only after J has been reset.
        /// </summary>
        public override void TB()
        {
            base.TB();
            this.J.iY();

            this.BW("V4D001");
            this.voucherCode.A();
            this.voucherNumber.A();

            this.ebtPaymentType = 0;
            this.surchargeAmount.A();

            // The default pairs acceptsPin true with pinEntry 1, which matches the rule kept by XE
            // and XD.
            this.acceptsPin = true;

            this.pinEntry = 1;

            this.giftCardIndicator = 0;

            this.mitTransactionId.A();
            this.customerAddress.A();
            this.customerZipCode.A();

            this.cun = false;
            this.v.TI("1");
            this.r.TI("0");
            this.f.A();
            // Xc sets cuo, which is the TerminalCardCapability default.
            this.Xc(9);
            this.y.A();
            this.p.A();
            this.H.A();
            this.E.A();
            this.cup.BX();
            this.D.TI("0");

            this.cuq = false;

            this.n.A();
            this.M.A();
            this.S.A();
        }

        /// <summary>
        /// For each recognised name, obj.d() chooses between returning the current value and
        /// storing obj's value. The store branches return "". Names not matched here fall through
        /// to base.TT.
        /// </summary>
        protected internal override string TT(vE obj)
        {
            if (obj.h("ACI"))
            {
                if (obj.d())
                {
                    return PC();
                }
                else
                {
                    this.XX(obj.g());
                    return "";
                }
            }
            else if (obj.h("ECI"))
            {
                if (obj.d())
                {
                    return this.Pw();
                }
                else
                {
                    this.Xv(obj.g());
                    return "";
                }
            }
            else if (obj.h("AuthorizationIndicator"))
            {
                if (obj.d())
                {
                    return this.PG();
                }
                else
                {
                    this.Xr(obj.Q());
                    return "";
                }
            }
            else if (obj.h("GiftCardIndicator"))
            {
                // Reading returns the integer as text. Writing goes through Xf, so values other
                // than 0 or 1 throw.
                if (obj.d())
                {
                    return this.PI() + "";
                }
                else
                {
                    this.Xf(obj.P());
                    return "";
                }
            }
            else if (obj.h("MITIndicator"))
            {
                if (obj.d())
                {
                    return this.Pm();
                }
                else
                {
                    this.Xy(obj.Q());
                    return "";
                }
            }
            else if (obj.h("MITTransactionId"))
            {
                if (obj.d())
                {
                    return this.PY();
                }
                else
                {
                    this.Xp(obj.Q());
                    return "";
                }
            }
            else if (obj.h("DebitItemNumber"))
            {
                if (obj.d())
                {
                    return this.C() + "";
                }
                else
                {
                    this.Bn(obj.P());
                    return "";
                }
            }
            else if (obj.h("IsPrepaidCard"))
            {
                // The text is "True" or "False", matching the UseEncryptionChannel getter below.
                if (obj.d())
                {
                    return (this.cun ? "True" : "False");
                }
                else
                {
                    this.cun = obj.C();
                    return "";
                }
            }
            else if (obj.h("TerminalCapabilities"))
            {
                // The text is stored as given here. vT checks its format only when XA runs.
                if (obj.d())
                {
                    return Pd();
                }
                else
                {
                    this.XS(obj.g());
                    return "";
                }
            }
            else if (obj.h("TerminalPinCapability"))
            {
                if (obj.d())
                {
                    return PV();
                }
                else
                {
                    this.Xo(obj.Q());
                    return "";
                }
            }
            else if (obj.h("TerminalCategoryCode"))
            {
                if (obj.d())
                {
                    return Pq();
                }
                else
                {
                    this.XU(obj.Q());
                    return "";
                }
            }
            else if (obj.h("TerminalCardCapability"))
            {
                if (obj.d())
                {
                    return this.Pj() + "";
                }
                else
                {
                    this.Xc(obj.P());
                    return "";
                }
            }
            else if (obj.h("POSConditionCode"))
            {
                // Unlike most properties here, this one reads and writes f directly, with no
                // wrapper method.
                if (obj.d())
                {
                    return this.f.K();
                }
                else
                {
                    this.f.TI(obj.Q());
                    return "";
                }
            }
            else if (obj.h("UseEncryptionChannel"))
            {
                if (obj.d())
                {
                    return (this.PX() ? "True" : "False");
                }
                else
                {
                    this.XH(obj.C());
                    return "";
                }
            }
            // Names not recognised here are handled by the base class.
            return base.TT(obj);
        }

        /// <summary>
        /// Writes the opening section shared by XZ and vJ and returns 0. Br runs before the request
        /// is touched. Then the format code, the card and entry fields, and the batch, transaction
        /// and revision numbers are written. Their values depend on PR(), D and J.J.O().
        /// </summary>
        public virtual int XA(GF request)
        {
            int result = 0;
            vj work = new vj();
            // D "2" or "4" gives 3, D "5" or "6" gives 2, and anything else keeps 1. The code is
            // written with width 1 and later chooses between card-data layouts.
            int formatCode = 1;

            if (this.n(this.D.K(), "2") == 0 || this.n(this.D.K(), "4") == 0)
            {
                formatCode = 3;
            }
            else if (this.n(this.D.K(), "5") == 0 || this.n(this.D.K(), "6") == 0)
            {
                formatCode = 2;
            }
            // cuq holds only when PR() is "1", "4" or "2", a MIT transaction id is present, and
            // Pm() is not "C". In C#, != on strings compares their values.
            this.cuq = (this.n(this.PR(), "1") == 0 || this.n(this.PR(), "4") == 0 || this.n(this.PR(), "2") == 0) && this.mitTransactionId.g() > 0 && (Pm()) != "C";
            // A validation failure throws here, before request.BX() and before any write.
            this.Br();

            request.BX();

            ((zj)this).J.Tr(request, 2);
            ((zj)this).J.TB(request, "*");
            ((zj)this).J.A(request, formatCode, 1);
            ((zj)this).J.TB(request, base.N());
            ((zj)this).J.TB(request, ".");
            ((zj)this).J.TB(request, base.q());

            // base.b() and the Tr(request, 35) before it appear only when base.b() is non-empty.
            if (TL(base.b()) > 0)
            {
                ((zj)this).J.Tr(request, 35);
                ((zj)this).J.TB(request, base.b());
            }
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, this.PZ());
            ((zj)this).J.TB(request, this.D.K());
            ((zj)this).J.TB(request, this.PR());
            ((zj)this).J.Tr(request, 31);
            // vT turns TerminalCapabilities into four characters, each from 0-9 or A-F. It may
            // also store a default back into the property.
            this.vT(work);
            ((zj)this).J.TB(request, work.K());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.PV());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.Pq()));
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.A(request, this.Pj(), 1);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.TL(this.PF()) > 0 ? this.PF() : PU()));
            ((zj)this).J.Tr(request, 28);

            // When J.J.O() is true, the layout depends on sC(), then formatCode, then a default.
            // The default adds sP() and J.J.P() with width 4 when J.J.h() is 1 and P is non-empty,
            // otherwise width 0.
            if (this.J.J.O())
            {
                ((zj)this).J.TB(request, this.J.J.N());
                // For this case, the value from K is added only when J.J.q() is positive. The
                // separator is written either way.
                if (this.sC())
                {
                    ((zj)this).J.Tr(request, 28);
                    if (this.J.J.q() > 0)
                    {
                        this.K(work, false);
                        ((zj)this).J.TB(request, work.K());
                    }
                }
                else if (formatCode == 3 || formatCode == 2)
                {
                    ((zj)this).J.Tr(request, 28);
                    this.K(work, false);
                    ((zj)this).J.TB(request, work.K());
                }
                else
                {
                    ((zj)this).J.Tr(request, 31);
                    ((zj)this).J.TB(request, sP());
                    ((zj)this).J.Tr(request, 31);
                    ((zj)this).J.d(request, this.J.J.P(), this.J.J.h() == 1 && this.TL(this.J.J.P()) > 0 ? 4 : 0, ' ', 1);
                    ((zj)this).J.Tr(request, 28);
                    this.K(work, false);
                    ((zj)this).J.TB(request, work.K());
                }
            }
            else if ((formatCode == 3 || formatCode == 2 || (this.n(J.iJ(), "D") == 0 && this.n(this.PR(), "5") == 0) || (this.n(J.iJ(), "C") == 0 && this.n(this.PR(), "5") == 0)))
            {
                ((zj)this).J.TB(request, this.J.J.N());
                ((zj)this).J.TB(request, "=");
                this.K(work, true);
                ((zj)this).J.TB(request, work.K());
            }
            else
            {
                ((zj)this).J.TB(request, this.J.J.F());
            }
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, this.d());
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.m()));

            ((zj)this).J.Tr(request, 28);
            // PR() "4" or "8" write 0 in the next three fields. Br already rejects non-zero P(),
            // s() and PA() for those codes, so the zeros match the stored values.
            if (this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0)
                ((zj)this).J.A(request, 0, 1);
            else
                ((zj)this).J.A(request, this.P(), 1);

            if (this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0)
                ((zj)this).J.A(request, 0, 3);
            else
                ((zj)this).J.A(request, this.s(), 3);

            if (this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0)
                ((zj)this).J.A(request, 0, 1);
            else
                ((zj)this).J.A(request, this.PA(), 1);

            // The C() field is written only when none of J.J.O(), ss() and sC() holds. When C() is
            // -1 outside PR() "4" or "8", nothing is written.
            if (!this.J.J.O() && !this.ss() && !this.sC())
            {
                if (this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0)
                    ((zj)this).J.A(request, 0, 3);
                else
                {
                    if (this.C() != -1)
                        ((zj)this).J.A(request, this.C(), 3);
                }
            }
            ((zj)this).J.Tr(request, 28);

            // result is never changed, so XA returns 0.
            return result;
        }

        /// <summary>
        /// XZ computes emulationType once, and it decides which optional fields are filled. When
        /// J.m() is 2, ApplyAci and Po run before XA, so their values are in J before Br checks
        /// them. The method returns 0.
        /// </summary>
        public int XZ(GF request)
        {
            int result = 0;
            int emulationType = this.vG(J.J);
            if (J.m() == 2)
            {
                this.ApplyAci();
                Po();
            }

            this.XA(request);
            ((zj)this).J.TB(request, "6");
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.Y()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (J.ia()));

            ((zj)this).J.Tr(request, 28);
            // The else branch runs only when PR() is neither "2" nor "3", sG() is false, and
            // J.J.O() is true. It writes PN() and then Pt(). Every other case writes one extra
            // Tr(request, 28) instead.
            if (!(this.n(this.PR(), "2") != 0 && this.n(this.PR(), "3") != 0 &&
                !this.sG()) || !(J.J.O()))
            {
                ((zj)this).J.Tr(request, 28);
            }
            else
            {
                ((zj)this).J.TB(request, (this.PN()));
                ((zj)this).J.Tr(request, 28);
                ((zj)this).J.TB(request, (Pt()));
            }
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (N()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (b()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (J.ie()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, this.sG() ? "" : this.cuq ? this.PY() : (J.iT()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);

            // Requires ss() or sC(). iJ() "D" with PR() "5" writes a 16-character zero fill.
            // Otherwise M is written unless iJ() is "F" and both voucherCode and voucherNumber are
            // non-empty.
            if (this.ss() || this.sC())
            {
                if (this.n(J.iJ(), "D") == 0 && this.n(this.PR(), "5") == 0)
                {
                    ((zj)this).J.d(request, "", 16, '0', 2);
                }
                else if (!(this.n(J.iJ(), "F") == 0 && this.voucherCode.g() > 0) || !(this.voucherNumber.g() > 0))
                {
                    ((zj)this).J.TB(request, this.M.K());
                }
            }

            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, J.iJ());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.n(this.PR(), "M") == 0 ? "" : this.n.K());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.F());

            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.voucherNumber.K()));
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.n(J.iJ(), "F") == 0 ? PP() : J.iK());
            ((zj)this).J.Tr(request, 31);
            // Follows the same conditions as the M field above. The 'F' fill is 20 characters, and
            // S is padded to 12 when its length is 12 or less, or to 20 when longer. For example,
            // a 10-character S is padded to 12 and a 16-character S to 20.
            if (this.ss() || this.sC())
            {
                if (this.n(J.iJ(), "D") == 0 && this.n(this.PR(), "5") == 0)
                {
                    ((zj)this).J.d(request, "", 20, 'F', 2);
                }
                else if (!(this.n(J.iJ(), "F") == 0 && this.voucherCode.g() > 0) || !(this.voucherNumber.g() > 0))
                {
                    ((zj)this).J.d(request, (this.S.K()), this.S.g() > 12 ? 20 : 12, 'F', 2);
                }
            }
            ((zj)this).J.Tr(request, 31);
            // Pk() is written only when D is "0", PR() is "1" and sC() is false. In every other
            // case, this slot holds nothing between the two Tr(request, 31) calls.
            if (this.n(this.D.K(), "0") == 0 && this.n(this.PR(), "1") == 0 && !this.sC())
                ((zj)this).J.A(request, this.Pk(), 1);

            ((zj)this).J.Tr(request, 31);

            ((zj)this).J.TB(request, (this.V()));

            // q() follows V() with no Tr call in between, and only when emulationType is 1 or 7.
            if (emulationType == 1 || emulationType == 7)
            {
                ((zj)this).J.TB(request, (this.q()));
            }
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);

            // PG() is written only when emulationType is 2 or 8 and PR() is "1", "4" or "3". This
            // matches the case where Br requires the AuthorizationIndicator.
            if (emulationType == 2 || emulationType == 8)
            {
                if (!(this.n(this.PR(), "1") != 0 && this.n(this.PR(), "4") != 0) ||
                    this.n(this.PR(), "3") == 0)
                {
                    ((zj)this).J.TB(request, (this.PG()));
                }
            }
            ((zj)this).J.Tr(request, 31);

            // PI() is written only when emulationType is 3. Otherwise the slot stays empty.
            if (emulationType == 3)
            {
                ((zj)this).J.A(request, this.PI(), 1);
            }
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.Pm()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);

            ((zj)this).J.TB(request, (this.w()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.E.K()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.H.K()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.t()));

            ((zj)this).J.Tr(request, 3);

            ((zj)this).J.m(request);
            // result is never changed, so XZ returns 0.
            return result;
        }

        /// <summary>
        /// Builds the request that begins with "2" after XA's section. Unlike XZ, it does not call
        /// ApplyAci or Po. Its PIN, voucher, PinEntry and emulation rules follow XZ's. It returns
        /// 0.
        /// </summary>
        public int vJ(GF request)
        {
            int result = 0;
            int emulationType = this.vG(J.J);
            XA(request);
            ((zj)this).J.TB(request, "2");
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (J.iW()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, J.@if());
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.N()));
            ((zj)this).J.Tr(request, 28);
            // J.iV() is left out when PR() is "2", "B" or "V", but the Tr(request, 28) after it is
            // still written.
            if (this.n(this.PR(), "2") != 0 && this.n(this.PR(), "B") != 0 && this.n(this.PR(), "V") != 0)
                ((zj)this).J.TB(request, J.iV());
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.sG() ? "" : this.cuq ? this.PY() : J.iT()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.TB(request, (this.Y()));
            ((zj)this).J.Tr(request, 28);
            // Same rule as XZ: requires ss() or sC(). iJ() "D" with PR() "5" gives a 16-character
            // zero fill. Otherwise M is written unless iJ() is "F" and both voucher fields are
            // non-empty.
            if (this.ss() || this.sC())
            {
                if (this.n(J.iJ(), "D") == 0 && this.n(this.PR(), "5") == 0)
                {
                    ((zj)this).J.d(request, "", 16, '0', 2);
                }
                else if (!(this.n(J.iJ(), "F") == 0 && this.voucherCode.g() > 0) || !(this.voucherNumber.g() > 0))
                {
                    ((zj)this).J.TB(request, (this.M.K()));
                }
            }
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, J.iJ());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.n.K()));
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.F());
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (voucherNumber.K()));
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, this.n(J.iJ(), "F") == 0 ? PP() : J.iK());
            ((zj)this).J.Tr(request, 31);
            // S is padded with 'F' to 12 characters, or to 20 when it is longer than 12, under the
            // same conditions as the M field above.
            if (this.ss() || this.sC())
            {
                if (this.n(J.iJ(), "D") == 0 && this.n(this.PR(), "5") == 0)
                {
                    ((zj)this).J.d(request, "", 20, 'F', 2);
                }
                else if (!(this.n(J.iJ(), "F") == 0 && this.voucherCode.g() > 0) || !(voucherNumber.g() > 0))
                {
                    ((zj)this).J.d(request, (this.S.K()), this.S.g() > 12 ? 20 : 12, 'F', 2);
                }
            }
            ((zj)this).J.Tr(request, 31);
            // Pk() is written only when D is "0", PR() is "1" and sC() is false.
            if (this.n(this.D.K(), "0") == 0 && this.n(this.PR(), "1") == 0 && !this.sC())
                ((zj)this).J.A(request, this.Pk(), 1);
            ((zj)this).J.Tr(request, 31);

            ((zj)this).J.TB(request, (this.V()));

            // The emulation-based optional fields follow XZ: q() for 1 or 7, PG() for 2 or 8, and
            // PI() for 3.
            if (emulationType == 1 || emulationType == 7)
            {
                ((zj)this).J.TB(request, (this.q()));
            }
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            if (emulationType == 2 || emulationType == 8)
            {
                if (!(this.n(this.PR(), "1") != 0 && this.n(this.PR(), "4") != 0) ||
                    this.n(this.PR(), "3") == 0)
                {
                    ((zj)this).J.TB(request, (this.PG()));
                }
            }
            ((zj)this).J.Tr(request, 31);
            if (emulationType == 3)
            {
                ((zj)this).J.A(request, this.PI(), 1);
            }
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.Tr(request, 31);
            ((zj)this).J.TB(request, (this.Pm()));
            ((zj)this).J.Tr(request, 28);
            ((zj)this).J.Tr(request, 28);
            // PN() is written only when PR() is not "2" or "3", sG() is false, and J.J.O() is
            // true.
            if (this.n(this.PR(), "2") != 0 && this.n(this.PR(), "3") != 0 && !this.sG())
            {
                ((zj)this).J.TB(request, (this.J.J.O() ? PN() : ""));
            }
            ((zj)this).J.Tr(request, 3);

            ((zj)this).J.m(request);
            // result is never changed, so vJ returns 0.
            return result;
        }

        /// <summary>
        /// Each check throws vC with code 593 in the order written, so only the first failing rule
        /// is reported. base.Br runs only after every check here has passed.
        /// </summary>
        public override int Br()
        {
            int emulationType = this.vG(J.J);
            // With emulationType 2 or 8 and an empty J.h(), PR() "4", "1" or "3" throws. Other
            // PR() values pass.
            if ((emulationType == 2 || emulationType == 8) && TL(J.h()) == 0)
            {
                if (!(this.n(this.PR(), "4") != 0 && this.n(this.PR(), "1") != 0) ||
                    this.n(this.PR(), "3") == 0)
                    throw new vC(593, "Missing mandatory AuthorizationIndicator field.");
            }
            
            // PR() "4" or "8" need P(), s() and PA() all at 0. These are the same codes for which
            // XA writes zeros.
            if ((this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0) && this.P() != 0)
            {
                throw new vC(593, "AuthOnly and AuthOnly Void transactions must specify a BatchNumber of 0.");
            }
            if ((this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0) && this.s() != 0)
            {
                throw new vC(593, "AuthOnly and AuthOnly Void transactions must specify a TransactionNumber of 0.");
            }
            if ((this.n(this.PR(), "4") == 0 || this.n(this.PR(), "8") == 0) && this.PA() != 0)
            {
                throw new vC(593, "AuthOnly and AuthOnly Void transactions must specify a RevisionNumber of 0.");
            }
            // For every other PR() value, s() must not be 0. A negative s() passes this check.
            if (this.n(this.PR(), "4") != 0 && this.n(this.PR(), "8") != 0 && this.s() == 0)
            {
                throw new vC(593, "TransactionNumber must be greater than 0.");
            }

            // ebtPaymentType 2 needs both M and S to be non-empty.
            if (this.PL() == 2 && (this.M.g() == 0 || this.S.g() == 0))
                throw new vC(593, "Cash Benefit transactions require that both DebitPIN and DebitKSN be specified.");

            if (this.PL() == 1)
            {
                // ebtPaymentType 1 needs a complete pair: M and S, or voucherCode and
                // voucherNumber. For example, M set with S empty and only voucherCode set throws.
                if ((this.M.g() == 0 || this.S.g() == 0) && (this.voucherCode.g() == 0 || this.voucherNumber.g() == 0))
                    throw new vC(593, "Food Stamp transaction require that either a DebitPIN and DebitKSN or EBTVoucherCode and EBTVoucherNumber be specified.");

                // This check uses &&, so it throws only when M and S are both empty for PR() "B".
                if (this.n(this.PR(), "B") == 0 && (this.M.g() == 0 && this.S.g() == 0))
                    throw new vC(593, "Food Stamp BalanceInquiry transactions require a DebitPIN and DebitKSN be specified.");

                // A complete voucher pair needs J.J.O() to be true.
                if (this.voucherCode.g() > 0 && this.voucherNumber.g() > 0 && !this.J.J.O())
                    throw new vC(593, "Food Stamp Voucher transactions require manually entered (keyed) card data.");
            }

            // J.m() 2 needs J.J.O() to be true. ApplyAci, Po, PU and vT also give this value its
            // own defaults.
            if (J.m() == 2) // cvtDirectMarketing
            {
                if (!this.J.J.O())
                    throw new vC(593, "Direct Marketing transactions must specify manually entered card data.");
            }
            // When J.J.O() is true and J.J.h() is 1, the value from J.J.P() must be non-empty. XA
            // writes it padded in its default layout.
            if (this.J.J.O() && this.J.J.h() == 1 && this.TL(this.J.J.P()) == 0)
                throw new vC(593, "You must specify a value for CVVData when CVVPresence is cvpProvided (1).");
            return base.Br();
        }

        /// <summary>
        /// The choice follows this order: an explicit PC() value, then "R" for J.iP() 2, then "Y"
        /// when an address or zip code is set, then "". The result of J.sm is returned.
        /// </summary>
        private int ApplyAci()
        {
            if (TL(this.PC()) > 0)
                return J.sm(this.PC());

            if (J.iP() == 2)
                return J.sm("R");

            if (TL(this.Pt()) > 0 || TL(this.PN()) > 0)
                return J.sm("Y");

            return J.sm("");
        }

        /// <summary>
        /// The choice follows this order: an explicit Pw() value, then J.iP() 1 to 3 as the same
        /// digit, then "5" when H and E are both set, then a value chosen by emulationType.
        /// </summary>
        protected internal int Po()
        {
            if (TL(Pw()) > 0)
                return J.sy(Pw());

            switch (J.iP())
            {
                case 1:
                    return J.sy("1");
                case 2:
                    return J.sy("2");
                case 3:
                    return J.sy("3");
            }

            if (this.H.g() > 0 && this.E.g() > 0)
                return J.sy("5");

            // emulationType 1, 3 and 4 give "7" when PX() is true and "8" otherwise. 2, 5 and 6
            // give "6". Any other value, including the 0 that vG returns on failure, gives "7".
            int emulationType = this.vG(J.J);
            switch (emulationType)
            {
                case 1:
                case 4:
                case 3:
                    if (this.PX())
                        return J.sy("7");
                    return J.sy("8");
                    
                case 5:
                case 6:
                case 2:
                    return J.sy("6");
                default:
                    return J.sy("7");
            }
        }

        /// <summary>
        /// Only J.m() 2 depends on J.iP(): 2 and 3 give "04", 1 gives "08", 0 gives "59", and any
        /// other value gives "". Every other mode gives "00". XA uses this only when f is empty.
        /// </summary>
        protected internal string PU()
        {
            int mode = J.m();
            switch (mode)
            {
                case 2: // cvtDirectMarketing
                    switch (J.iP())
                    {
                        case 2:
                            return "04";
                        case 3:
                            return "04";
                        case 1:
                            return "08";
                        case 0:
                            return "59";
                        default:
                            return "";
                    }

                default:
                    return "00";
            }
        }

        /// <summary>
        /// J.J.O() is tested first, so it gives "@" even when J.J.e() is 5 or 6. Otherwise 5 or 6
        /// give "E" and any other value gives "A".
        /// </summary>
        protected internal string PZ()
        {
            if (J.J.O())
            {
                return "@";
            }

            if (J.J.e() == 5 || J.J.e() == 6)
            {
                return "E";
            }

            return "A";
        }

        /// <summary>
        /// sC() is tested before ss(), and ss() before cun. A prepaid flag gives "P" only when
        /// neither applies. Within sC(), ebtPaymentType 1 gives "F" and 2 gives "B".
        /// </summary>
        protected internal string sL()
        {
            if (this.sC())
            {
                if (this.ebtPaymentType == 1)	// FoodStamps
                    return "F";
                return "B";		// Cash Benefit
            }
            if (this.ss())
                return "D";
            if (this.cun)
                return "P";		// PrepaidCard

            return "C";
        }

        /// <summary>
        /// J.J.h() 1 and 2 map to the same digit, 3 maps to "9", and any other value maps to "0".
        /// </summary>
        protected internal string sP()
        {
            switch (J.J.h())
            {
                case 1:
                    return "1";
                case 2:
                    return "2";
                case 3:
                    return "9";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// A value that is non-empty and gets a non-zero result from D against "0;0;0;0" must have
        /// four ';'-separated numbers, each from 0 to 15. A missing token or an out-of-range one
        /// throws vC with code 593. Tokens after the fourth are not read. Otherwise a default is
        /// stored through XS, and Pd() then returns that default. Returns 0.
        /// </summary>
        protected internal int vT(vj output)
        {
            int result = 0;
            int position1 = 0;
            int position2 = 0;
            int position3 = 0;
            int position4 = 0;
            if (this.TL(this.Pd()) != 0 && this.D(this.Pd(), "0;0;0;0") != 0)
            {
                Gx tokenizer = new Gx();

                tokenizer.b(false);
                tokenizer.R(this.Pd(), ";");
                vj token = new vj();

                if (!tokenizer.w())
                    throw new vC(593, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");

                
                token.TI(tokenizer.s());
                position1 = token.h();
                if (position1 < 0 || position1 > 15)
                    throw new vC(593, "Invalid TerminalCapabilities value for Position 1.");

                if (!tokenizer.w())
                    throw new vC(593, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
                token.TI(tokenizer.s());
                position2 = token.h();
                if (position2 < 0 || position2 > 15)
                    throw new vC(593, "Invalid TerminalCapabilities value for Position 2.");

                if (!tokenizer.w())
                    throw new vC(593, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
                token.TI(tokenizer.s());
                position3 = token.h();
                if (position3 < 0 || position3 > 15)
                    throw new vC(593, "Invalid TerminalCapabilities value for Position 3.");

                if (!tokenizer.w())
                    throw new vC(593, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
                token.TI(tokenizer.s());
                position4 = token.h();
                if (position4 < 0 || position4 > 15)
                    throw new vC(593, "Invalid TerminalCapabilities value for Position 4.");
            }
            else
            {
                // J.m() 2 gets "6;0;0;0" and every other mode gets "3;0;0;0". Only position1
                // changes, because the other three positions keep their initial 0.
                if (J.m() == 2)   // cvtDirectMarketing
                {
                    position1 = 6;
                    this.XS("6;0;0;0");
                }
                else
                {
                    position1 = 3;
                    this.XS("3;0;0;0");
                }
            }
            // Each position becomes one character. For example, "12;0;0;0" gives "C" followed by
            // the characters for the three zeros.
            output.A();
            this.AppendHexDigit(output, position1);
            this.AppendHexDigit(output, position2);
            this.AppendHexDigit(output, position3);
            this.AppendHexDigit(output, position4);
            return result;
        }

        /// <summary>
        /// Builds two numbers from J.J.u() and J.J.q(). Each gets a leading "0" when it is below
        /// 10, so 5 becomes "05". When reversed is true, the q part comes first. XA passes true
        /// only in its "=" layout.
        /// </summary>
        protected internal int K(vj output, bool reversed)
        {
            int result = 0;

            output.A();
            vj first = new vj();
            if (this.J.J.u() < 10)
                first.A("0");
            first.TJ(this.J.J.u());

            vj second = new vj();
            if (this.J.J.q() < 10)
                second.A("0");
            second.TJ(this.J.J.q());
            if (reversed)
            {
                output.A(second.K());
                output.A(first.K());
            }
            else
            {
                output.A(first.K());
                output.A(second.K());
            }
            return result;
        }

        /// <summary>
        /// When J.J.O() is false and F() is non-empty, an SPW parse of F() supplies the result.
        /// Otherwise SPW.i is applied to N(). Any vC thrown along the way gives 0, and 0 falls to
        /// the default branches in Po and matches none of the emulation checks in XZ and vJ.
        /// </summary>
        protected internal int vG(SPy card)
        {
            int result = 0;
            try
            {
                if (!card.O() && TL(card.F()) > 0)
                {
                    SPW parser = new SPW();
                    parser.a(card.F());
                    parser.ee();
                    result = parser.h();
                }
                else
                    result = SPW.i(card.N());
            }
            catch (vC)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// True only for ebtPaymentType 0 when both S and M are non-empty.
        /// </summary>
        protected internal bool ss()
        {
            if (ebtPaymentType == 0 && this.S.g() > 0 && this.M.g() > 0 ) return true;
            else return false;
        }

        /// <summary>
        /// ebtPaymentType 1 accepts either a full PIN pair or a full voucher pair. Type 2 accepts
        /// only the PIN pair. Type 0 never passes here.
        /// </summary>
        protected internal bool sC()
        {
            if (ebtPaymentType == 1 && ( this.S.g() > 0 && this.M.g() > 0 || this.voucherNumber.g() > 0 && this.voucherCode.g() > 0 ) ) return true;
            else if ( ebtPaymentType == 2 && ( this.S.g() > 0 && this.M.g() > 0 ) )return true;
            else return false;
        }

        /// <summary>
        /// True when J.iU() is positive and J.iO() is "1", "2" or "3".
        /// </summary>
        protected internal bool sw()
        {
            if (J.iU() > 0 && (!(this.n(J.iO(), "1") != 0 && this.n(J.iO(), "2") != 0) || this.n(J.iO(), "3") == 0))
                return true;
            else return false;
        }

        /// <summary>
        /// True when PR() is "5", "6", "7" or "8". XZ and vJ then leave out the PY() and J.iT()
        /// field, and XZ and vJ leave out the address and zip fields.
        /// </summary>
        protected internal bool sG()
        {
            if (!(this.n(this.PR(), "8") != 0 && this.n(this.PR(), "7") != 0 && this.n(this.PR(), "6") != 0) ||
                this.n(this.PR(), "5") == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Values 10 to 15 become "A" to "F" and 0 to 9 go through TJ. Any other value writes
        /// nothing and returns 593. vT's range checks keep its inputs out of that case.
        /// </summary>
        private int AppendHexDigit(vj output, int value)
        {
            if (value == 10)
                return output.A("A");
            else if (value == 11)
                return output.A("B");
            else if (value == 12)
                return output.A("C");
            else if (value == 13)
                return output.A("D");
            else if (value == 14)
                return output.A("E");
            else if (value == 15)
                return output.A("F");
            else if (value >= 0 && value < 10)
                return output.TJ(value);
            else return 593;
        }
    }
}
