/*
 * Adds folio, room, hotel reference, room rate, extra charges, program indicator and duration
 * fields to a WGt transaction and writes them into request XML. SU maps this class's industry
 * types 0, 1 and 2 to base types 1, 2 and 5, and St maps them back. The lodging group is written
 * only for type 2. Dr builds the request by appending groups to one BitPad in a fixed order before
 * M writes it into the message. Sy reconciles each field with the object k() returns, and j gets
 * or sets every field by name. Event overrides forward to the owner only when it is a WaW.
 */
using System;

namespace calvirix
{
    internal sealed class WGJ : WGt
    {
        private int industryType = 0;

        private BitPad hotelReferenceNumber = new BitPad();

        /// <summary>
        /// Set only when the constructor's owner is a WaW. While it is null, every event override
        /// below does nothing.
        /// </summary>
        private WaW eventInterface = null;

        public WGJ(Object owner, Object context)
            : base(owner, context)
        {
            if (owner is WaW) { eventInterface = (WaW)owner; }
            // An ru thrown while z sets defaults is swallowed, so construction still succeeds.
            try
            {
                z();
            }
            catch (ru)
            {
            }
        }

        public WGi M()
        {
            return R();
        }

        /// <summary>
        /// Maps the type before storing it: 0 gives base 1, 1 gives base 2, 2 gives base 5. Any
        /// other value throws ru 593 and leaves industryType unchanged. Example: SU(2) calls
        /// base.SU(5), and SS then reports 2. The result is always 0.
        /// </summary>
        public override int SU(int type)
        {
            int result = 0;

            if (type == 0)
            {
                base.SU(1);
            }
            else if (type == 1)
            {
                base.SU(2);
            }
            else if (type == 2)
            {
                base.SU(5);
            }
            else
            {
                throw new ru(593, "Invalid industry type.");
            }

            industryType = type;

            return result;
        }

        public void n(string value)
        {
            cwf.F(this.qi, value, 12, 1);
        }

        public void F(string value)
        {
            cwf.F(this.qv, value, 6, 1);
        }

        public void E(string value)
        {
            cwf.F(hotelReferenceNumber, value, 9, 1);
        }

        public void u(string value)
        {
            cwf.F(this.qb, value, 9, 2);
        }

        /// <summary>
        /// Accepts 1 through 6 only. A value of 0 or 7 throws ru 593 and keeps the previous dcx.
        /// </summary>
        public int L(int value)
        {
            if (value < 1 || value > 6)
                throw new ru(593, "Invalid ProgramIndicator value specified.");
            dcx = value;
            return 0;
        }

        /// <summary>
        /// Accepts 1 through 99. Values outside that range throw ru 593 before dcy changes.
        /// </summary>
        public int C(int value)
        {
            if (value < 1 || value > 99)
                throw new ru(593, "Duration must be a value 1-99.");
            dcy = value;
            return 0;
        }

        public void h(string value)
        {
            cwf.F(this.qF, value, 6, 1);
        }

        public override int SS()
        {
            return industryType;
        }

        public string i()
        {
            return this.qi.o();
        }

        public string d()
        {
            return this.qv.o();
        }

        public string g()
        {
            return this.qb.o();
        }

        public int L()
        {
            return dcx;
        }

        public int Y()
        {
            return dcy;
        }

        public string p()
        {
            return this.qF.o();
        }

        /// <summary>
        /// Runs the base reset first, then SU(0), so the base type becomes 1 and industryType
        /// becomes 0.
        /// </summary>
        public override void z()
        {
            base.z();
            SU(0);
        }

        /// <summary>
        /// After the base handles the value, its base type is translated back: 1 gives 0, 2 gives
        /// 1, 5 gives 2. A base type of 0 leaves industryType as it was, and any other base type
        /// throws ru 593.
        /// </summary>
        public override void St(string value)
        {
            base.St(value);

            if (base.SS() != 0)
            {
                switch (base.SS())
                {
                    case 1:
                        industryType = 0;
                        break;
                    case 2:
                        industryType = 1;
                        break;
                    case 5:
                        industryType = 2;
                        break;
                    default:
                        throw new ru(593, "Invalid industry type.");
                }
            }
        }

        /// <summary>
        /// Groups are appended in the order they appear in the request. The six groups inside the
        /// check are added only when F(RH(), "Credit") gives 0. The lodging group goes last, then M
        /// writes the XML into message and vq runs. The result is always 0.
        /// </summary>
        public override int Dr(FieldList message)
        {
            BitPad xml = new BitPad();

            Dj(xml);
            lo(xml);
            QT(xml);
            QG(xml);
            Sv(xml);
            QK(xml);
            lj(xml);
            QH(xml);

            if (this.F(RH(), "Credit") == 0)
            {
                SW(xml);
                QC(xml);
                QZ(xml);
                lx(xml);
                lQ(xml);
                ll(xml);
            }

            Sb(xml);
            lV(xml);
            this.s(xml);

            M(xml, message);
            this.vq();

            return 0;
        }

        /// <summary>
        /// For each string field, if k() holds nothing (q of its value is not above 0), this
        /// object's value is pushed to k(). Otherwise k()'s value is pulled in through the
        /// validating setter. Program indicator and duration push when k() reports 1. Example: if
        /// k().pz() gives 7, L(7) is called and throws ru 593.
        /// </summary>
        protected internal override void Sy()
        {
            base.Sy();

            if (!(q(k().pF()) > 0))
            {
                k().RM(this.i());
            }
            else
            {
                this.n(k().pF());
            }

            if (!(q(k().pC()) > 0))
            {
                k().Rc(d());
            }
            else
            {
                this.F(k().pC());
            }

            if (!(q(k().pS()) > 0))
            {
                k().Rp(hotelReferenceNumber.o());
            }
            else
            {
                this.E(k().pS());
            }

            if (!(q(k().pV()) > 0))
            {
                k().RY(g());
            }
            else
            {
                this.u(k().pV());
            }

            if (k().pz() == 1)
            {
                k().tq(this.L());
            }
            else
            {
                this.L(k().pz());
            }

            if (k().YW() == 1)
            {
                k().tl(Y());
            }
            else
            {
                this.C(k().YW());
            }

            if (!(q(k().pR()) > 0))
            {
                k().RZ(p());
            }
            else
            {
                this.h(k().pR());
            }
        }

        /// <summary>
        /// The negated test is true exactly when U is 1, 3 or 5, so the PIN group is built for U of
        /// 1, 3, 5 or 6 and only when kw() is true. F receives the group even when it stayed empty.
        /// </summary>
        protected internal override void Sv(BitPad xml)
        {
            if (kw())
            {
                BitPad pinGroup = new BitPad();

                if (!(U != 1 && U != 3 && U != 5) || U == 6)
                {
                    pinGroup.p("<PINGrp>");
                    cwf.J(pinGroup, "PINData", RC());
                    cwf.J(pinGroup, "KeySerialNumData", RI());
                    pinGroup.p("</PINGrp>");
                }

                this.F(xml, pinGroup, "<PINGrp>");
            }
        }

        /// <summary>
        /// Runs only when SS() is 2. The group is built when U is 1, or when kS() is true and
        /// base.p() is 0. Otherwise an empty BitPad is passed to F.
        /// </summary>
        protected internal void s(BitPad xml)
        {
            if (SS() == 2)
            {
                BitPad lodgingGroup = new BitPad();
                if (U == 1 || (kS() && base.p() == 0))
                {
                    lodgingGroup.p("<LodgingGrp>");
                    cwf.J(lodgingGroup, "FolioNum", this.i());
                    cwf.J(lodgingGroup, "RoomNum", d());
                    cwf.J(lodgingGroup, "LodRefNum", hotelReferenceNumber.o());
                    cwf.J(lodgingGroup, "RoomRt", g());

                    // True when vm() is 1, 7 or 3, or when vm() is 4, 5, 6 or 9 and the program
                    // indicator is 2 or 4. Because && binds tighter than ||, the indicator test
                    // applies only to the second list. Example: vm() 5 with indicator 3 omits
                    // ProgramInd.
                    if (!(this.vm() != 1 &&
                          this.vm() != 7 &&
                          this.vm() != 3) ||
                        (this.vm() == 4 ||
                         this.vm() == 5 ||
                         this.vm() == 6 ||
                         this.vm() == 9) && (this.L() == 2 || this.L() == 4))
                    {
                        cwf.Q(lodgingGroup, "ProgramInd", this.L());
                    }

                    // Duration is written in every lodging group, but extra charges only when vm()
                    // is 1 or 7.
                    cwf.Q(lodgingGroup, "Duration", Y());

                    if (this.vm() == 1 || this.vm() == 7)
                    {
                        cwf.J(lodgingGroup, "ExtraChrgs", p());
                    }
                    lodgingGroup.p("</LodgingGrp>");
                }
                this.F(xml, lodgingGroup, "<LodgingGrp>");
            }
        }

        /// <summary>
        /// Each named option is read when options.e() is true and written otherwise. Writes go
        /// through the same setters as direct calls, so their range checks still throw, and a write
        /// returns "". Names not listed here go to the base.
        /// </summary>
        protected internal override string j(FunctionArguments options)
        {
            if (options.E("EMVOnlinePIN"))
            {
                if (options.e())
                    return RC();
                else
                {
                    base.u(options.F());
                    return "";
                }
            }
            else if (options.E("EMVOnlineKSN"))
            {
                if (options.e())
                    return RI();
                else {
                    QY(options.F());
                    return "";
                }
            }
            else if (options.E("FolioNumber"))
            {
                if (options.e())
                    return this.i();
                else {
                    this.n(options.F());
                    return "";
                }
            }
            else if (options.E("RoomNumber"))
            {
                if (options.e())
                    return d();
                else {
                    this.F(options.F());
                    return "";
                }
            }
            else if (options.E("HotelReferenceNumber"))
            {
                if (options.e())
                    return hotelReferenceNumber.o();
                else {
                    this.E(options.F());
                    return "";
                }
            }
            else if (options.E("RoomRate"))
            {
                if (options.e())
                    return g();
                else {
                    this.u(options.F());
                    return "";
                }
            }
            else if (options.E("ExtraCharges"))
            {
                if (options.e())
                    return p();
                else
                {
                    this.h(options.F());
                    return "";
                }
            }
            else if (options.E("ProgramIndicator"))
            {
                if (options.e())
                    return this.L().ToString() ?? "";
                else {
                    this.L(options.q());
                    return "";
                }
            }
            else if (options.E("Duration"))
            {
                if (options.e())
                    return Y().ToString() ?? "";
                else {
                    this.C(options.q());
                    return "";
                }
            }
            else
                return base.j(options);
        }

        /// <summary>
        /// Rejects a POS condition code of "71" (B gives 0) only when industryType is 2 and vm() is
        /// 1 or 7. In every other case the base check decides.
        /// </summary>
        public override int Sf()
        {
            if (B(this.vJ(), "71") == 0 && industryType == 2 && (this.vm() == 1 || this.vm() == 7))
            {
                throw new ru(593, "POSConditionCode value of 71 is not applicable to Visa Lodging transactions.");
            }
            return base.Sf();
        }

        public override void Dq(string status)
        {
            if (eventInterface != null)
            {
                eventInterface.FireStatus(status);
            }
        }

        public override void f(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireError(code, description);
            }
        }

        public override void D(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireConnected(code, description);
            }
        }

        public override void t(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDisconnected(code, description);
            }
        }

        public override void Da(byte[] data)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDataPacketIn(data);
            }
        }

        public override void Dz(byte[] data)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDataPacketOut(data);
            }
        }
    }
}
