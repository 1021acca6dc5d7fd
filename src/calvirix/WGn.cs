/*
 * Extends ZZ with event forwarding to a WKh window, revision CAVV and XID values, and charge
 * operations. Each Fire override passes its arguments to m_MainWin and does nothing when the
 * constructor's first argument was not a WKh. The j override handles the element names CAVV and
 * XID itself and leaves all others to the base. AuthOnly, AuthSale and OnlineRefund set a code
 * with @is and then run ChargeCard, which refuses to start while another charge is marked busy.
 * OnlineVoid takes a snapshot of the card data and detail XML from G, loads the saved XML, and
 * puts the snapshot back afterwards.
 */
using System;
using calvirix;

using SyneLio;

namespace calvirix
{
    // 
    // ==========================================================================
    // WGn 
    // ==========================================================================
    // 
    sealed internal partial class WGn : ZZ
    {
        #region  Data field declarations 
        // 
        // --------------------------------------------------------------------------
        // Private Data
        // --------------------------------------------------------------------------
        private WKh m_MainWin = null;
        #endregion
        #region  "Constructors"
        /// <summary>
        /// o becomes the event target only when it is a WKh; both arguments still go to the base
        /// constructor.
        /// </summary>
        public WGn(Object o, Object oo) : base(o, oo)
        {
            if (o is WKh) {
                m_MainWin = (WKh)o;
            }

            try {
                // A ru from the initial reset is swallowed, so construction does not fail on it.
                z();
            } catch (ru) {}
        }
        #endregion
        #region  "FireError"
        public override void f(Int32 errorCode, String message)
        {
            // With no window attached the error is dropped, and every Fire override below behaves
            // the same way.
            if (m_MainWin != null) {
                m_MainWin.FireError(errorCode, message);
            }
        }
        #endregion

        #region  "FireDataPacketIn"
        public override void Da(Byte[] data)
        {
            if (m_MainWin != null) {
                m_MainWin.FireDataPacketIn(data);
            }
        }
        #endregion

        #region  "FireDataPacketOut"
        public override void Dz(Byte[] data)
        {
            if (m_MainWin != null) {
                m_MainWin.FireDataPacketOut(data);
            }
        }
        #endregion

        #region  "FireStatusChanged"
        public override void Dq(String status)
        {
            if (m_MainWin != null) {
                m_MainWin.FireStatus(status);
            }
        }

        public override void D(Int32 stat, String status) {
            if (m_MainWin != null) {
                m_MainWin.FireConnected(stat, status);
            }
        }

        public override void t(Int32 stat, String status) {
            if (m_MainWin != null) {
                m_MainWin.FireDisconnected(stat, status);
            }
        }
        #endregion
        #region  Simple Properties 

        public Int32 GetDirectMarketingType()
        {
            return G.GetDirectMarketingType();
        }

        public String GetRevisionCAVV()
        {
            return A.o();
        }

        public String GetRevisionXID()
        {
            return W.o();
        }
        #endregion

        // 
        // --------------------------------------------------------------------------
        // Methods
        // --------------------------------------------------------------------------
        // 
        #region  "SetDirectMarketingType methods"
        public Int32 SetDirectMarketingType(Int32 toSet)
        {
            return G.SetDirectMarketingType(toSet);
        }
        #endregion
        #region  "SetRevisionCAVV methods"
        public Int32 SetRevisionCAVV(String toSet)
        {
            // CAVV values go through M with length 56, and XID values with length 40.
            return M(A, toSet, 56);
        }
        #endregion
        #region  "SetRevisionXID methods"
        public Int32 SetRevisionXID(String toSet)
        {
            return M(W, toSet, 40);
        }
        #endregion
        #region  "Reset methods"
        public override void z()
        {
            base.z();
        }
        #endregion
        #region  "XML methods"
        // 
        // ---------------------------------------------------------------------
        // Method: AddXmlValue
        // ---------------------------------------------------------------------
        protected internal override String j(FunctionArguments elemBucket)
        {
            if (elemBucket.E("CAVV")) {
                // e() chooses the direction: true reads the value, while false stores F() and
                // returns an empty string.
                if (elemBucket.e()) {
                    return(GetRevisionCAVV());
                } else {
                    SetRevisionCAVV(elemBucket.F());
                    return("");
                }
            } else if (elemBucket.E("XID")) {
                if (elemBucket.e()) {
                    return(GetRevisionXID());
                } else {
                    SetRevisionXID(elemBucket.F());
                    return("");
                }
            } else {
                // Any other element name is handled by the base class.
                return(base.j(elemBucket));
            }
        }
        #endregion
        #region  "ChargeCard Methods"
        public Int32 AuthOnly()
        {
            Int32 status = 0;
            // AuthOnly uses code "4", AuthSale "1" and OnlineRefund "2". The returned status is
            // always 0, and failures arrive as ru from ChargeCard.
            this.@is("4");
            ChargeCard();
            return(status);
        }

        public Int32 AuthSale()
        {
            Int32 status = 0;
            this.@is("1");
            ChargeCard();
            return(status);
        }
        // 
        // Performs refunds online. Only Visa cards are allowed.
        // 
        public Int32 OnlineRefund()
        {
            Int32 status = 0;
            Int32 cardType = this.iE(G.m_debit);

            // Only card kinds 1 and 7 pass, the same pair that SetCardIssuer maps to "VI";
            // anything else throws ru 593 before any charge starts.
            if (cardType != 1 && !(cardType == 7))
            {
                throw (new ru(593, "Online Refunds are allowed only for Visa Credit Card transactions."));
            }
            this.@is("2");
            ChargeCard();
        	
            return(status);
        }
        // 
        // Voids a single credit card sale online.
        // 
        public Int32 OnlineVoid(String savedXml)
        {
            Int32 status = 0;
            Wby  saveDebit = new Wby();
            BitPad tmpOcdXml = new BitPad();

            try
            {
                // Save the debit and detail data to restore after the void.
                G.CopyDebit(saveDebit);

                // The detail snapshot is produced by GetXml, so when G already holds a stored
                // aggregate, the snapshot includes an appended Revision.
                G.GetXml(tmpOcdXml);

                // From here on G holds the saved transaction, which the checks below inspect.
                G.SetupXml(savedXml);

                // Only card type "C" with transaction code "1" may be voided; B returns nonzero on
                // a mismatch.
                if (B(G.GetCardType(), "C") != 0 || B(G.GetTransactionCode(), "1") != 0)
                {
                    throw (new ru(593, "Only Credit Card Sale transactions can be voided online with Void method!"));
                }
                
                // iu(1) and code "5" apply only to this void, and iu goes back to 0 on both exits.
                this.iu(1);
                this.@is("5");
              
                ChargeCard();
            }
            catch (ru tmpVpsEx)
            {
                // Restore the debit and detail properties.
                G.RestoreDebit(saveDebit);
                // On failure both the card data and the detail XML are restored, then a new ru is
                // thrown with the same code and message.
                G.SetupXml(tmpOcdXml.o());
                this.iu(0);

                throw (new ru(tmpVpsEx.u(), tmpVpsEx.F()));  
            }
            
            // Restore the debit properties.
            G.RestoreDebit(saveDebit);
            // On success only the card data is restored; G keeps the detail loaded from savedXml.
            this.iu(0);
            
            return(status);
        }
        // ---------------------------------------------------------------------
        // Method:  ChargeCard
        // ---------------------------------------------------------------------
		private Int32 ChargeCard() {
        Int32 status = 0;
        // Busy guard: a second ChargeCard while the flag is set throws ru 143. The finally block
        // clears the flag even when the charge throws.
        if (((WGG)this).W) {
            throw (new ru(143,
                "Busy performing current action."));
        }
        ((WGG)this).W = true;
        try {
            // Every charge sets industry type 2 and takes the card type from Nv() before iF and k
            // run with dbc.
            G.SetIndustryType(2);
            G.SetCardType(Nv());
            this.iF(dbc);
            // Dispatch the transaction return to deal with the returning results
            k(dbc);
        } finally {
            ((WGG)this).W = false;
        }

        return(status);
      } // ChargeCard()
        #endregion
    }
}
