/*
 * Adapts the shared SQh request logic to debit requests. The constructor runs TB, which names the
 * request "Debit" and selects industry 0, and the payee phone, account and ID values are kept in
 * local fields. Named field access goes through TT, and Bo keeps those payee values in step with
 * the object returned by base.BW(). BJ calls the group writers in a fixed order into one buffer
 * and passes it to TB(buffer, FirmwareRequest); the BillPayGrp, PINGrp and DebitGrp writers decide
 * what to emit from cvi, BA() and BZ(). Status, error, connection and packet callbacks go to the
 * SRL owner when one was given.
 */
namespace landeRia
{
    internal sealed class SQC : SQh
    {
        #region Fields

        /// <summary>
        /// Local industry, 0 or 1. Bv and BE translate it to and from the base code (local 0 is
        /// base 1, local 1 is base 2), so Bp reports the local form.
        /// </summary>
        private int industryType;
        private vj payeePhoneNum = new vj();
        private vj payeeAcctNum = new vj();
        private vj payeeId = new vj();
        /// <summary>
        /// Set only when the constructor's source is an SRL. Otherwise it stays null and every
        /// forwarder at the end of the class does nothing.
        /// </summary>
        private SRL owner = null;

        #endregion Fields

        #region Constructors and destructors

        public SQC(object source, object context)
            : base(source, context)
        {
            if (source is SRL)
                this.owner = (SRL)source;

            // A vC raised by TB during construction is swallowed, so the object is still created.
            // Exceptions of any other type propagate.
            try
            {
                this.TB();
            }
            catch (vC)
            {
            }
        }

        #endregion

        #region Methods and constructors

        public SSD Bc()
        {
            return base.Bk();
        }

        /// <summary>
        /// Maps local 0 to base 1 and local 1 to base 2 before storing. Any other value throws vC
        /// 593 before industryType changes, so a failed call keeps the old value. A successful call
        /// returns 0.
        /// </summary>
        public override int Bv(int industry)
        {
            int num = 0;
            if (industry == 0)
            {
                base.Bv(1);
            }
            else if (industry == 1)
            {
                base.Bv(2);
            }
            else
            {
                vC exception = new vC(593, "Invalid industry type.");
                throw exception;
            }
            this.industryType = industry;
            return num;
        }

        public override int Bp()
        {
            return this.industryType;
        }

        public string Bk()
        {
            return this.payeePhoneNum.K();
        }

        /// <summary>
        /// Stores the phone through base.J.s with 25 and 1. The account setter passes 25 and 0, and
        /// the ID setter passes 40 and 0.
        /// </summary>
        public void d(string val)
        {
            base.J.s(this.payeePhoneNum, val, 25, 1);
        }

        public string BW()
        {
            return this.payeeAcctNum.K();
        }

        public void Y(string val)
        {
            base.J.s(this.payeeAcctNum, val, 25, 0);
        }

        public string BQ()
        {
            return this.payeeId.K();
        }

        public void P(string val)
        {
            base.J.s(this.payeeId, val, 40, 0);
        }

        /// <summary>
        /// Resets the base first, then sets the request name "Debit", calls L.XU(1) and selects
        /// industry 0. The constructor relies on this to start from a known state.
        /// </summary>
        public override void TB()
        {
            base.TB();
            this.Ps("Debit");
            this.L.XU(1);
            this.Bv(0);
        }

        /// <summary>
        /// After the base has parsed StrSource, translates the base industry code back to the local
        /// one: base 1 gives 0 and base 2 gives 1. A base code of 0 leaves industryType untouched,
        /// and any other code throws vC 593.
        /// </summary>
        public override void BE(string StrSource)
        {
            base.BE(StrSource);
            if (base.Bp() != 0)
            {
                switch (base.Bp())
                {
                    case 1:
                        {
                            this.industryType = 0;
                            break;
                        }
                    case 2:
                        {
                            this.industryType = 1;
                            break;
                        }
                    default:
                        {
                            vC exception = new vC(593, "Invalid industry type.");
                            throw exception;
                        }
                }
            }
        }

        /// <summary>
        /// The call order sets the order of the groups in the buffer. For example, BillPayGrp (BM)
        /// comes before PINGrp (BD), which comes before DebitGrp (V). R is the local wrapper that
        /// calls PR only for some cvi values. The method returns 0 once TB has the buffer.
        /// </summary>
        public override int BJ(GF FirmwareRequest)
        {
            vj buffer = new vj();
            this.BT(buffer);
            this.BM(buffer);
            this.R(buffer);
            this.PA(buffer);
            this.BD(buffer);
            this.Pe(buffer);
            this.sw(buffer);
            this.PH(buffer);
            this.BS(buffer);
            this.V(buffer);
            this.Bn(buffer);
            this.sC(buffer);
            this.TB(buffer, FirmwareRequest);
            return 0;
        }

        /// <summary>
        /// Two-way sync with base.BW(). For each payee value, a non-empty value on the base object
        /// overwrites the local one through the setter; otherwise the local value is written out.
        /// Each value is read and written through differently named members (yn/yD, yM/yn, yS/yM),
        /// so keep those pairs together when editing.
        /// </summary>
        protected internal override void Bo()
        {
            base.Bo();
            if (!(base.TL(base.BW().yn()) > 0))
            {
                base.BW().yD(this.Bk());
            }
            else
            {
                this.d(base.BW().yn());
            }
            if (!(base.TL(base.BW().yM()) > 0))
            {
                base.BW().yn(this.BW());
            }
            else
            {
                this.Y(base.BW().yM());
            }
            if (!(base.TL(base.BW().yS()) > 0))
            {
                base.BW().yM(this.BQ());
            }
            else
            {
                this.P(base.BW().yS());
            }
        }

        /// <summary>
        /// When Field.d() is false the call is a write and returns ""; otherwise it returns the
        /// stored value. The phone is written from Field.Q(), while the account and the ID use
        /// Field.g(). Names not handled here go to base.TT.
        /// </summary>
        protected internal override string TT(vE Field)
        {
            if (Field.h("PayeePhoneNum"))
            {
                if (!Field.d())
                {
                    this.d(Field.Q());
                    return "";
                }
                else
                    return this.Bk();
            }
            else
            {
                if (Field.h("PayeeAcctNum"))
                {
                    if (!Field.d())
                    {
                        this.Y(Field.g());
                        return "";
                    }
                    else
                        return this.BW();
                }
                else
                {
                    if (Field.h("PayeeID"))
                    {
                        if (!Field.d())
                        {
                            this.P(Field.g());
                            return "";
                        }
                        else
                            return this.BQ();
                    }
                }
            }
            return base.TT(Field);
        }
        /// <summary>
        /// PIN and KSN are required unless cvi is 2, 18 or 7. For example, cvi 1 with an empty XU()
        /// throws "PIN must be specified." before base.Br() runs.
        /// </summary>
        public override int Br()
        {
            if (!(this.cvi == 2 || this.cvi == 18 || (this.cvi == 7)))
            {
                if (!(base.TL(this.XU()) > 0))
                {
                    vC exception = new vC(593, "PIN must be specified.");
                    throw exception;
                }
                if (!(base.TL(this.Xc()) > 0))
                {
                    vC exception = new vC(593, "KSN must be specified.");
                    throw exception;
                }
            }
            return base.Br();
        }

        /// <summary>
        /// Adds the PR output only when cvi is 3, 5 or 7. For any other cvi nothing is written.
        /// </summary>
        protected internal void R(vj HeaderBuffer)
        {
            if (!((this.cvi == 3 || this.cvi == 5) || (this.cvi == 7)))
            {
            }
            else
            {
                this.PR(HeaderBuffer);
            }
        }

        /// <summary>
        /// Here BillPayGrp carries only BillPymtTxnInd. It is built when cvi is 1 or 3, when BA()
        /// is 0, or when BA() is 1 and BZ() is 0 or 3. For example, cvi 2 with BA() 1 and BZ() 2
        /// emits nothing.
        /// </summary>
        protected internal override void BM(vj TxnBuffer)
        {
            if (this.cvi == 1 || this.cvi == 3 || this.BA() == 0 || (this.BA() == 1 && (this.BZ() == 0 || this.BZ() == 3)))
            {
                vj group = new vj();
                group.A("<BillPayGrp>");
                base.J.q(group, "BillPymtTxnInd", this.vQ());
                group.A("</BillPayGrp>");
                this.A(TxnBuffer, group, "<BillPayGrp>");
            }
        }

        /// <summary>
        /// Unlike the other groups, PINGrp is written straight into TxnBuffer, with no separate
        /// group buffer and no call to A. This happens for cvi 1, 3, 5 or 6.
        /// </summary>
        protected internal override void BD(vj TxnBuffer)
        {
            if (this.cvi == 1 || this.cvi == 3 || this.cvi == 5 || this.cvi == 6)
            {
                TxnBuffer.A("<PINGrp>");
                base.J.q(TxnBuffer, "PINData", this.XU());
                base.J.q(TxnBuffer, "KeySerialNumData", this.Xc());
                TxnBuffer.A("</PINGrp>");
            }
        }

        /// <summary>
        /// The empty body replaces the base BS, so debit requests get nothing from this step.
        /// </summary>
        protected internal override void BS(vj TxnBuffer)
        {
        }

        /// <summary>
        /// DebitGrp is emitted when cvi is 3 or 5, when BA() is 0, or when BA() is 1 and BZ() is 2
        /// or 3. BZ() 0 with BA() 1 qualifies for BillPayGrp but not for this group.
        /// </summary>
        protected internal void V(vj TxnBuffer)
        {
            if (this.cvi == 5 || this.cvi == 3 || this.BA() == 0 || (this.BA() == 1 && (this.BZ() == 3 || this.BZ() == 2)))
            {
                vj group = new vj();
                group.A("<DebitGrp>");
                base.J.q(group, "PayeePhoneNum", this.payeePhoneNum.K());
                base.J.q(group, "PayeeAcctNum", this.payeeAcctNum.K());
                base.J.q(group, "PayeeID", this.payeeId.K());
                group.A("</DebitGrp>");
                this.A(TxnBuffer, group, "<DebitGrp>");
            }
        }

        /// <summary>
        /// This and each forwarder below pass their arguments unchanged to the matching Fire method
        /// on owner. They do nothing when owner is null.
        /// </summary>
        public override void BL(string retVal)
        {
            if (this.owner != null)
                this.owner.FireStatus(retVal);
        }

        public override void B(int enumValue, string retVal)
        {
            if (this.owner != null)
                this.owner.FireError(enumValue, retVal);
        }

		public override void v(int portHandle, string localEchoBack)
        {
            if (this.owner != null)
                this.owner.FireConnected(portHandle, localEchoBack);
        }

        public override void y(int portHandle, string localEchoBack)
        {
            if (this.owner != null)
                this.owner.FireDisconnected(portHandle, localEchoBack);
        }

        public override void BI(byte[] Converted)
        {
            if (this.owner != null)
                this.owner.FireDataPacketIn(Converted);
        }

        public override void BB(byte[] Converted)
        {
            if (this.owner != null)
                this.owner.FireDataPacketOut(Converted);
        }

        #endregion
    }
}
