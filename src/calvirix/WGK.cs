/*
 * Holds one record of card and authentication values. Each string value lives in its own BitPad,
 * and the rest are Int32 or Boolean fields. Getters are public, but setters are protected internal
 * on a sealed class, so only code in this assembly can change the record. String setters return
 * the status from k, while numeric and Boolean setters store the value and return 0. The
 * constructor runs Reset, so a new instance starts with N applied to every BitPad and every other
 * field at 0 or false.
 */
using System;
using calvirix;

namespace calvirix    {
    // 
    // ==========================================================================
    // WGK 
    // ==========================================================================
    // 
    sealed internal partial class WGK 
    {
        #region  Data field declarations 
        // 
        // --------------------------------------------------------------------------
        // Private Data 
        // --------------------------------------------------------------------------
        // 
        private Int32 m_choice;
        /// <summary>
        /// Allowed range is 0 through 4, enforced only by SetCommercialCard; Reset puts it back to
        /// 0.
        /// </summary>
        private Int32 m_commercialCard;
        /// <summary>
        /// Unlike m_commercialCard, the fields m_crypto, m_choice and m_extendedType take any Int32
        /// through their setters, with no range check.
        /// </summary>
        private Int32 m_crypto;
        private Boolean m_usePartialAuth;
        private Int32 m_extendedType;

        /// <summary>
        /// The clone gets BitPad fields of its own, holding the same text as the original object.
        /// </summary>
        public object Clone()
        {
            return BitPad.OwnFields(this, MemberwiseClone());
        }

        /// <summary>
        /// MemberwiseClone on its own would copy these references, so the source and the clone
        /// would share each BitPad; Clone relies on OwnFields to separate them.
        /// </summary>
        private BitPad m_pairingToken  = new BitPad();
        private BitPad m_paResStatus   = new BitPad();      
        private BitPad m_cavv    = new BitPad();
        private BitPad m_eci      = new BitPad();
        private BitPad m_card    = new BitPad();
        private BitPad m_xid     = new BitPad();
        private BitPad m_eciFlag = new BitPad();
        private BitPad m_avsResponseCode = new BitPad();
        private BitPad m_verificationResult = new BitPad();
        private BitPad m_eCommCrypto = new BitPad();
        private BitPad m_extendedData = new BitPad();
        private BitPad m_extendedInfo = new BitPad();
        #endregion
        
        #region "Constructors"
        public WGK()
        {
           Reset();
        }
        #endregion
        
        #region "Get methods"
        public String GetPairingToken()
        {
            return m_pairingToken.o();
        }

        public String GetPaResStatus()
        {
            return m_paResStatus.o();
        }

        public String GetCAVV()
        {
            return m_cavv.o();
        }
    
        public String GetECI()
        {
            return m_eci.o();
        }

        public Int32 GetChoice()
        {
            return m_choice;
        }

        public Int32 GetCommercialCard()
        {
            return m_commercialCard;
        }
    
        public String GetCard()
        {
            return m_card.o();
        }

        public String GetXid()
        {
            return m_xid.o();
        }

        public String GetECIFlag()
        {
            return m_eciFlag.o();
        }

        public String GetAvsResponseCode()
        {
            return m_avsResponseCode.o();
        }
    
        public String GetVerificationResult()
        {
            return m_verificationResult.o();
        }
    
        public String GetECommCrypto()
        {
            return m_eCommCrypto.o();
        }

        public Int32 GetCrypto()
        {
            return m_crypto;
        }

        public Boolean GetUsePartialAuth()
        {
            return m_usePartialAuth;
        }

        public String GetExtendedData()
        {
            return m_extendedData.o();
        }

        public String GetExtendedInfo()
        {
            return m_extendedInfo.o();
        }

        public Int32 GetExtendedType()
        {
            return m_extendedType;
        }
        #endregion
        #region "Set methods"
        /// <summary>
        /// String setters store the text with k and return its status unchanged; they apply no
        /// length or format rule of their own.
        /// </summary>
        protected internal Int32 SetPairingToken(String cPtok) {
            return m_pairingToken.k(cPtok);
        }
        protected internal Int32 SetPaResStatus(String cPaRstat) {
            return m_paResStatus.k(cPaRstat);
        }
        protected internal Int32 SetCAVV(String cCavv) {
            return m_cavv.k(cCavv);
        }
        protected internal Int32 SetECI(String cEci) {
            return m_eci.k(cEci);
        }
        protected internal Int32 SetChoice(Int32 nChoice)
        {
            m_choice = nChoice;
            return(0);
        }

        protected internal Int32 SetCommercialCard(Int32 nCommercialCard)
        {
            // Accepts only 0..4. For example, 4 is stored, while 5 or -1 throws ru with code 593
            // and leaves the previous value in place.
            if (nCommercialCard < 0 || !(nCommercialCard < 5)) {
                throw (new ru(593, "Invalid CommercialCard value."));
            }
            m_commercialCard = nCommercialCard;
            return (0);
        }
        protected internal Int32 SetCard(String cCard) {
            return m_card.k(cCard);
        }
        protected internal Int32 SetXid(String cXid) {
            return m_xid.k(cXid);
        }
        protected internal Int32 SetECIFlag(String cEci) {
            return m_eciFlag.k(cEci);
        }
		protected internal Int32 SetAVSResponseCode(String dAvsResponseCode)
		{
			return(m_avsResponseCode.k(dAvsResponseCode));
		}
		
		protected internal Int32 SetCustomerVerificationResult(String dVerificationResult)
		{
			return(m_verificationResult.k(dVerificationResult));
		}

        protected internal Int32 SetEComCrypto(String dECommCrypto) {
            return(m_eCommCrypto.k(dECommCrypto));
        }

        /// <summary>
        /// Numeric and Boolean setters like this one always return 0.
        /// </summary>
        protected internal Int32 SetCrypto(Int32 nCryp) {
            m_crypto = nCryp;
            return(0);
        }
		
		protected internal Int32 SetUsePartialAuth(Boolean dPartialAuth)
		{
			m_usePartialAuth = dPartialAuth;
			return(0);
		}

        protected internal Int32 SetExtendedData(String toSet) {
            return(m_extendedData.k(toSet));
        }

        protected internal Int32 SetExtendedInfo(String toSet) {
            return(m_extendedInfo.k(toSet));
        }

        protected internal Int32 SetExtendedType(Int32 toSet) {
            m_extendedType = toSet;
            return(0);
        }
        #endregion
        // --------------------------------------------------------------------------
        // Methods
        // --------------------------------------------------------------------------
		#region "Reset methods"
		public Int32 Reset() {
			// All twelve BitPad fields get N, and all five value fields go back to 0 or false. A
			// field added to this class needs a line here, or a reused instance keeps its old
			// value.
			m_pairingToken.N();
            m_paResStatus.N();
            m_cavv.N();
            m_eci.N();
        	m_choice = 0;
      		m_commercialCard = 0;
            m_card.N();
            m_xid.N();
            m_eciFlag.N();
            m_avsResponseCode.N();
            m_verificationResult.N();
			m_eCommCrypto.N();
			m_crypto = 0;
            m_usePartialAuth = false;
            m_extendedData.N();
            m_extendedInfo.N();
            m_extendedType = 0;
			return(0);
		}
        #endregion
    }
}
