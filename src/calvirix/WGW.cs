/*
 * Holds the detail record for one card transaction and converts it to and from an
 * OmahaDetailAggregate XML document. Card data lives in the Wby held in m_debit, and the other
 * values live in BitPad and Int32 fields. Most string setters pass through SetFixedField so that
 * m_util.F sizes them, and numeric setters throw ru 593 outside their ranges. SetupXml loads a
 * document: SetDetailAggregateXml works out the revision index, then ParseMasterDetailData copies
 * elements into the fields, reading revision-level elements from Revision[n] when revisions exist.
 * GetXml writes the fields back, either building a new aggregate or, when m_allXml holds text,
 * appending a Revision to it.
 */
using System;
using calvirix;

namespace calvirix

{
    // 
    // ==========================================================================
    // WGW 
    // ==========================================================================
    // 
    sealed internal partial class WGW
    {
        #region  Data field declarations 
        // 
        // --------------------------------------------------------------------------
        // Private Data 
        // --------------------------------------------------------------------------

		// --------------------------------------------------------------------------
		// DetailAggregate Data
		// --------------------------------------------------------------------------
		private Int32 m_batchNo					= 0;
		/// <summary>
		/// Kept in 0..3 by SetIndustryType, which ParseMasterDetailData also uses, so an
		/// out-of-range IndustryType in the XML fails the whole parse.
		/// </summary>
		private Int32 m_indType					= 0;
		private Int32 m_txnNo						= 0;
		/// <summary>
		/// -1 means no debit item number. Reset sets -1 over this initializer's 0, GetXml then
		/// omits DebitItemNumber, and ParseMasterDetailData overwrites the value only when that
		/// element exists.
		/// </summary>
		private Int32 m_debItemNo					= 0;
		/// <summary>
		/// Kept in 0..4 by SetDirectMarketingType, which parsing also goes through.
		/// </summary>
		private Int32 m_dmVal						= 0;
		/// <summary>
		/// Written to XML as "True" or "False" and read back by comparing the element text with
		/// "True".
		/// </summary>
		private Boolean m_useEncChannel			= false;
		/// <summary>
		/// Kept in 0..9 by SetRevisionNumber; parsing reads it from the revision-level
		/// RevisionNumber element.
		/// </summary>
		private Int32 m_revNo						= 0;
		/// <summary>
		/// This field is public, so it can be set without SetPartialApproval. GetXml writes
		/// PartialApproval "1" only when it is true, and parsing sets it true only for the text
		/// "1".
		/// </summary>
		public Boolean m_usePartAuth				= false;
		/// <summary>
		/// Set from the loaded document by SetDetailAggregateXml and ParseMasterDetailData; it is 0
		/// when there is no Revisions element or no XML. SetRevisionXml adds its extra fields only
		/// while it is 0, and SetRevisionIndex stores any value without a check.
		/// </summary>
		public Int32 m_revIndex					= 0;
		
		// Object attached to this effort
        protected internal Wby m_debit          = new Wby();
        /// <summary>
        /// Values given through SetFixedField are sized by m_util.F, but ParseMasterDetailData
        /// writes XML text straight into many of these BitPads, so parsed values skip that
        /// formatting.
        /// </summary>
        private BitPad m_custCode                   = new BitPad();
        private BitPad m_invNo                      = new BitPad();
        private BitPad m_termCap                    = new BitPad();
        private BitPad m_termCapCode                = new BitPad();
        private BitPad m_operatorId                 = new BitPad();
        private BitPad m_orderNo                    = new BitPad();
        private BitPad m_shipToZip                  = new BitPad();
        private BitPad m_taxAmt                     = new BitPad();
        private BitPad m_TPPID                      = new BitPad();
        private BitPad m_settleAmt                  = new BitPad();
        private BitPad m_visaIden                   = new BitPad();
        private BitPad m_authInd                    = new BitPad();
        private BitPad m_mitInd                     = new BitPad();
        /// <summary>
        /// These are public fields, so other classes can read or change them directly and bypass
        /// the setters below.
        /// </summary>
        public BitPad m_authCode                    = new BitPad();
        public BitPad m_authAmt                     = new BitPad();
        public BitPad m_avsRslt                     = new BitPad();
        public BitPad m_txnId                       = new BitPad();
        protected internal BitPad m_foodAmt         = new BitPad();
        protected internal BitPad m_beverageAmt     = new BitPad();
        protected internal BitPad m_tipAmt          = new BitPad();
        private BitPad m_aci                        = new BitPad();
        private BitPad m_eci                        = new BitPad();
        /// <summary>
        /// There is no setter for this field. It is filled from TransactionCode during parsing or
        /// by direct access, and SetRevisionXml tests it for "3".
        /// </summary>
        public BitPad m_txnCode                     = new BitPad();
        /// <summary>
        /// ResetRevisionData sets it to "C", and ParseMasterDetailData overwrites it from CardType.
        /// </summary>
        public BitPad m_cardType                    = new BitPad();
        /// <summary>
        /// Holds the whole aggregate text last passed to ParseMasterDetailData. When its J() is
        /// positive, GetXml appends a Revision to this text instead of building a new aggregate.
        /// </summary>
        public BitPad m_allXml                      = new BitPad();
        public BitPad m_cardIssuer                  = new BitPad();
        /// <summary>
        /// F sizes fixed-width fields. In the XML methods, J adds string-valued elements and Q adds
        /// Int32-valued elements to a BitPad.
        /// </summary>
        public Wbn m_util                       = new Wbn();
        #endregion
        
        #region  "Constructors"
        public WGW()
        {
            // Any ru thrown while resetting is swallowed, so construction does not fail on it,
            // though the fields may then be only partly reset.
            try {
                Reset();
            } catch (ru) {}
        }
        #endregion
        
        #region  "Get methods"
		public Int32 GetBatchNumber()
		{
			return(m_batchNo);
        }

        public String GetCustomerCode()
        {
            return m_custCode.o();
        }

		public Int32 GetIndustryType()
		{
			return(m_indType);
		}

        public String GetInvoiceNumber()
        {
            return m_invNo.o();
        }

        public String GetTerminalCapabilities()
        {
            return m_termCap.o();
        }

        public String GetTerminalCategoryCode()
        {
            return m_termCapCode.o();
        }

		public Int32 GetTransactionNumber()
		{
			return(m_txnNo);
		}

		public String GetOperatorID()
		{
			return m_operatorId.o();
		}

        public String GetOrderNumber()
        {
            return m_orderNo.o();
        }

        public String GetShipToZipCode()
        {
            return m_shipToZip.o();
        }

        public String GetTaxAmount()
        {
            return m_taxAmt.o();
        }

        public String GetTPPID()
        {
            return m_TPPID.o();
        }

        public String GetSettlementAmount()
        {
            return m_settleAmt.o();
        }

        public String GetVisaIdentifier()
        {
            return m_visaIden.o();
        }

        public String GetAuthorizationIndicator()
        {
            return m_authInd.o();
        }

        public String GetMITIndicator()
        {
            return m_mitInd.o();
        }

		public Int32 GetDebitItemNumber()
		{
			return(m_debItemNo);
		}

        public String GetAuthCode()
        {
            return m_authCode.o();
        }

        public String GetAuthorizedAmount()
        {
            return m_authAmt.o();
        }

        public String GetAVSResult()
        {
            return m_avsRslt.o();
        }

        public String GetTransactionId()
        {
            return m_txnId.o();
        }

        public String GetFoodAmount()
        {
            return m_foodAmt.o();
        }

        public String GetBeverageAmount()
        {
            return m_beverageAmt.o();
        }

        public String GetTipAmount()
        {
            return m_tipAmt.o();
        }

		public Int32 GetDirectMarketingType()
		{
			return(m_dmVal);
		}

        public String GetACI()
        {
            return m_aci.o();
        }

        public String GetECI()
        {
            return m_eci.o();
        }

        public Boolean GetUseEncryptionChannel()
        {
            return m_useEncChannel;
        }

        public Int32 GetRevisionNumber()
        {
            return m_revNo;
        }

        public String GetTransactionCode()
        {
            return m_txnCode.o();
        }

        public String GetCardType()
        {
            return m_cardType.o();
        }

        public String GetCardIssuer()
        {
            return m_cardIssuer.o();
        }

		public Boolean GetPartialApproval()
		{
			return(m_usePartAuth);
		}

        public Int32 GetRevisionIndex()
        {
            return m_revIndex;
        }

        public Wby GetDebit()
        {
            return m_debit;
        }
        #endregion
        
        #region  "Set methods"
        public Int32 SetBatchNumber(Int32 toSet)
        {
            // Example: 7 is stored, while 10 throws ru 593; inside ParseMasterDetailData that
            // becomes the generic ru 592.
            if (toSet < 0 || toSet > 9) {
                throw (new ru(593, "BatchNumber must be a value from 0 to 9."));
            }
            m_batchNo = toSet;
            return 0;
        }

		public Int32 SetCustomerCode(String toSet)
        {
            // The three-argument SetFixedField passes justify 0, so this field is length 17 with
            // justify 0.
            return SetFixedField(m_custCode, toSet, 17);
        }

		public Int32 SetIndustryType(Int32 toSet)
		{
			if (toSet < 0 || toSet > 3) {
                throw (new ru(593, "Invalid IndustryType specified."));
            }
            m_indType = toSet;
            return 0;
		}

		public Int32 SetInvoiceNumber(String toSet)
        {
            return SetFixedField(m_invNo, toSet, 8);
        }

        /// <summary>
        /// Stored as given, not fixed-width. Reset gives it "0;0;0;0" rather than calling N.
        /// </summary>
        public Int32 SetTerminalCapabilities(String toSet)
        {
            return m_termCap.k(toSet);
        }

        public Int32 SetTerminalCategoryCode(String toSet)
        {
            return m_termCapCode.k(toSet);
        }

        public Int32 SetTransactionNumber(Int32 toSet)
        {
            // Uses the same 0..999 range as SetDebitItemNumber. Values come from the XML
            // TransactionNumber elements as well as from callers.
            if (toSet < 0 || toSet > 999) {
                throw (new ru(593, "TransactionNumber must be a value from 0 to 999."));
            }
            m_txnNo = toSet;
            return 0;
        }

		public Int32 SetOperatorID(String toSet)
		{
			return SetFixedField(m_operatorId, toSet, 4);
		}		

		public Int32 SetOrderNumber(String toSet)
        {
            return SetFixedField(m_orderNo, toSet, 25);
        }

        public Int32 SetShipToZipCode(String toSet)
        {
            return SetFixedField(m_shipToZip, toSet, 9);
        }

        public Int32 SetTaxAmount(String toSet)
        {
            // Amount fields pass justify 4: tax, settlement and food use length 8, and beverage
            // and tip use length 6. AuthorizedAmount instead uses length 16 with justify 0.
            return SetFixedField(m_taxAmt, toSet, 8, 4);
        }

        public Int32 SetTPPID(String toSet)
        {
            // This is the only field here with justify 1.
            return SetFixedField(m_TPPID, toSet, 6, 1);
        }

        public Int32 SetSettlementAmount(String toSet)
        {
            return SetFixedField(m_settleAmt, toSet, 8, 4);
        }

        public Int32 SetVisaIdentifier(String toSet)
        {
            return SetFixedField(m_visaIden, toSet, 17, 0);
        }

        public Int32 SetAuthorizationIndicator(String toSet)
        {
            // Stored as given. GetXml writes it among the base elements and again through
            // SetRevisionXml.
            return m_authInd.k(toSet);
        }

        public Int32 SetMITIndicator(String toSet)
        {
            return SetFixedField(m_mitInd, toSet, 1);
        }

        public Int32 SetDebitItemNumber(Int32 toSet)
        {
            if (toSet < 0 || toSet > 999) {
                throw (new ru(593, "DebitItemNumber must be a value from 0 to 999."));
            }
            m_debItemNo = toSet;
            return 0;
        }

        public Int32 SetAuthCode(String toSet)
        {
            return SetFixedField(m_authCode, toSet, 6);
        }

        public Int32 SetAuthorizedAmount(String toSet)
        {
            return SetFixedField(m_authAmt, toSet, 16);
        }

        public Int32 SetAVSResult(String toSet)
        {
            return SetFixedField(m_avsRslt, toSet, 1);
        }

        public Int32 SetTransactionId(String toSet)
        {
            return SetFixedField(m_txnId, toSet, 15);
        }

        public Int32 SetFoodAmount(String toSet)
        {
            return SetFixedField(m_foodAmt, toSet, 8, 4);
        }

        public Int32 SetBeverageAmount(String toSet)
        {
            return SetFixedField(m_beverageAmt, toSet, 6, 4);
        }

        public Int32 SetTipAmount(String toSet)
        {
            return SetFixedField(m_tipAmt, toSet, 6, 4);
        }

        public Int32 SetDirectMarketingType(Int32 toSet)
        {
            // Range is 0..4; parsing calls this too, so an out-of-range DirectMarketingType aborts
            // the parse.
            if (toSet < 0 || toSet > 4) {
                throw (new ru(593, "Invalid TransactionType specified."));
            }
            m_dmVal = toSet;
            return 0;
        }

        public Int32 SetACI(String toSet)
        {
            return SetFixedField(m_aci, toSet, 1);
        }

        public Int32 SetECI(String toSet)
        {
            return SetFixedField(m_eci, toSet, 1);
        }

        public Int32 SetUseEncryptionChannel(Boolean toSet)
        {
            m_useEncChannel = toSet;
            return 0;
        }

        public Int32 SetRevisionNumber(Int32 toSet)
        {
            if (toSet < 0 || toSet > 9) {
                throw (new ru(593, "RevisionNumber must be a value from 0 to 9."));
            }
            m_revNo = toSet;
            return 0;
        }

        public Int32 SetCardType(String toSet)
        {
            return m_cardType.k(toSet);
        }

		public Int32 SetPartialApproval(Boolean toSet)
		{
			m_usePartAuth = toSet;
			return(0);
		}

        public Int32 SetRevisionIndex(Int32 toSet)
        {
            // No range check here; the value normally comes from SetDetailAggregateXml and
            // ParseMasterDetailData.
            m_revIndex = toSet;
            return 0;
        }

        public void SetDebit(Wby toSet)
        {
            // Replaces the reference rather than copying it, so the caller's Wby becomes the
            // object that Reset, parsing, GetXml and RestoreDebit modify.
            m_debit = toSet;
        }
        #endregion

        #region  "Reset methods"
        public Int32 Reset()
        {
			// --------------------------------------------------------------------
			// DetailAggregate Data
			// --------------------------------------------------------------------
			m_batchNo = 0;
            // x is applied to m_debit; ParseMasterDetailData makes the same call before it reads
            // the card elements.
            m_debit.x();
			m_custCode.N();
			m_indType = 0;
			m_invNo.N();
			m_termCap.k("0;0;0;0");
			m_termCapCode.N();
			m_operatorId.N();
			m_orderNo.N();
            m_shipToZip.N();
			m_taxAmt.N();
            m_TPPID.N();
			m_settleAmt.N();
			m_txnNo = 0;
            m_visaIden.N();
            m_mitInd.N();
			// -1 is the marker GetXml checks in order to leave DebitItemNumber out.
			m_debItemNo = -1;
			m_foodAmt.N();
			m_beverageAmt.N();
			m_tipAmt.N();
			m_dmVal = 0;
			m_aci.N();
			m_eci.N();
			m_useEncChannel = false;
			// ------------------------------------
			// Misc
			// ------------------------------------
			ResetRevisionData();
            return(0);
        }
        
        public Int32 ResetRevisionData()
        {
			// Covers only revision-level values. Called on its own, it leaves the card data and
			// base detail such as batch and invoice untouched. m_aci is handled both here and in
			// Reset.
			m_revNo = 0;
            m_authCode.N();
            m_authAmt.N();
            m_avsRslt.N();
            m_txnId.N();
            m_aci.N();
            m_txnCode.N();
            // Card type starts as "C" rather than being reset with N.
            m_cardType.k("C");
            m_cardIssuer.N();
            m_authInd.N();
            m_usePartAuth = false;
            m_allXml.N();
			m_revIndex = 0;
            return 0;
        }
        #endregion
        
        #region  "XML Methods"
        public Int32 SetupXml(String ocdXml)
        {
            // status is never changed: the method returns 0, or an ru 592 escapes from the calls
            // below.
            Int32   status = 0;
            
            // Runs first, so the revision index passed on comes from this document. A null string
            // throws NullReferenceException at its Length check, not ru.
            SetDetailAggregateXml(ocdXml);
            
            // Example: if the line above yields 2, the revision-level fields are read from
            // Revision[2]; if it yields 0, they come from the top level.
            ParseMasterDetailData(ocdXml, GetRevisionIndex());

            return(status);
        }
        
        //
        // ---------------------------------------------------------------------
        // Method: ParseMasterDetailData
        // Purpose: Parses the master elements from the xml.
        // ---------------------------------------------------------------------
        public Int32 ParseMasterDetailData(String cXml, Int32 revIndx)
        {
            Int32 status = 0;
            // tmpCfg holds the loaded XML and answers the vY checks made before optional elements
            // are read. tmpParser.h copies the text at a path into a BitPad, and tmpStr is scratch
            // space reused for every value that goes through a setter.
            Cu tmpCfg = new Cu(this, new Object());
            BitPad tmpStr = new BitPad();
            WEJ tmpParser = new WEJ();
            
            // -----------------------------------------
            // Parse the base detail elements.
            // -----------------------------------------
            try {
                tmpCfg.B(true);
                // m_allXml takes the new text before anything is parsed. If parsing then throws,
                // it keeps the new text, and the fields already read keep their new values.
                m_allXml.k(cXml);
                tmpCfg.vD(true);
                tmpCfg.vG(cXml);
        
                // The card data is reset before the card elements are read.
                m_debit.x();
                
                // CardNumber
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/CardNumber", tmpStr);
                m_debit.J(tmpStr.o());
                // CardExpMonth
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/CardExpMonth", tmpStr);
                m_debit.w(tmpStr.C());
                // CardExpYear
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/CardExpYear", tmpStr);
                m_debit.g(tmpStr.C());
                // EntryDataSource
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/EntryDataSource", tmpStr);
                m_debit.i(tmpStr.C());
                // BatchNumber
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/BatchNumber", tmpStr);
                // Goes through the setter's 0..9 check, so a bad BatchNumber aborts the parse.
                SetBatchNumber(tmpStr.C());
                // IndustryType
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/IndustryType", tmpStr);
                this.SetIndustryType(tmpStr.C());
                // InvoiceNumber
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/InvoiceNumber", m_invNo);
                // OrderNumber
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/OrderNumber", this.m_orderNo);
                // TerminalCapabilities
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/TerminalCapabilities", m_termCap);
                // TerminalCategoryCode
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/TerminalCategoryCode", this.m_termCapCode);
                // ACI and ECI are read straight into their fields. SetACI's and SetECI's length-1
                // formatting is therefore not applied here, unlike MITIndicator below.
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/ACI", this.m_aci);
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/ECI", this.m_eci);
                // UseEncryptionChannel
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/UseEncryptionChannel", tmpStr);
                SetUseEncryptionChannel(tmpStr.i("True"));
                // TerminalPoiId
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/TPPID", this.m_TPPID);
                // VisaIdentifier
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/VisaIdentifier", this.m_visaIden);

                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/MITIndicator", tmpStr);
                // MITIndicator goes through SetMITIndicator, so it gets the same length-1
                // formatting as a value from a caller.
                SetMITIndicator(tmpStr.o());
                
                // DebitItemNumber is optional. When it is absent, m_debItemNo keeps its current
                // value, which is -1 after Reset.
                if (tmpCfg.vY("/OmahaDetailAggregate/DebitItemNumber")) {
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/DebitItemNumber", tmpStr);
                    this.SetDebitItemNumber(tmpStr.C());
                }

                // TransactionNumber
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/TransactionNumber", tmpStr);
                this.SetTransactionNumber(tmpStr.C());
                
                // Revisions
                if (tmpCfg.vY("/OmahaDetailAggregate/Revisions/Revision/TransactionNumber")) {
                    // When a Revision carries TransactionNumber, it and that Revision's
                    // BatchNumber replace the top-level values read just above.
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/TransactionNumber", tmpStr);
                    this.SetTransactionNumber(tmpStr.C());
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/BatchNumber", tmpStr);
                    SetBatchNumber(tmpStr.C());
                }
                
                // CardNumber
                if (tmpCfg.vY("/OmahaDetailAggregate/Revisions/Revision/CardNumber")) {
                    // In the same way, a Revision CardNumber replaces all four card values read
                    // from the top level.
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/CardNumber", tmpStr);
                    m_debit.J(tmpStr.o());
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/CardExpMonth", tmpStr);
                    m_debit.w(tmpStr.C());
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/CardExpYear", tmpStr);
                    m_debit.g(tmpStr.C());
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/Revisions/Revision/EntryDataSource", tmpStr);
                    m_debit.i(tmpStr.C());
                }

                // -----------------------------------------
                // Parse the base credit usage data.
                // -----------------------------------------
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/AuthCode", this.m_authCode);
                // AuthorizedAmount
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/AuthorizedAmount", this.m_authAmt);
                // AVSResult
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/AVSResult", this.m_avsRslt);
                // TransactionId
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/TransactionId", this.m_txnId);
                // CardType
                tmpParser.h(tmpCfg, "/OmahaDetailAggregate/CardType", this.m_cardType);
                // CardIssuer is overwritten only when present; otherwise the current issuer stays.
                if (tmpCfg.vY("/OmahaDetailAggregate/CardIssuer")) {
                    // CardIssuer
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/CardIssuer", tmpStr);
                    this.m_cardIssuer.k(tmpStr.o());
                }
                // PartialApproval is true only for the text "1"; any other text, or no element,
                // gives false.
                if (tmpCfg.vY("/OmahaDetailAggregate/PartialApproval")) {
                    // PartialApproval
                    tmpParser.h(tmpCfg, "/OmahaDetailAggregate/PartialApproval", tmpStr);
                    SetPartialApproval(tmpStr.x("1"));
                } else {
                    SetPartialApproval(false);
                }
                
                // The revision index is refreshed from the document here, after the caller has
                // already passed revIndx in.
                if (tmpCfg.vY("/OmahaDetailAggregate/Revisions")) {
                    tmpCfg.vH("/OmahaDetailAggregate/Revisions/");
                    SetRevisionIndex(tmpCfg.cl());
                }
                
                BitPad tmpPath = new BitPad();
                
                // Chooses the path. Example: revIndx 2 with GetRevisionIndex() 3 reads
                // Revision[2]; revIndx 4 with 3 throws; revIndx 0, or no Revisions element, reads
                // the top-level elements.
                if (revIndx > 0 && GetRevisionIndex() > 0) {
                    if (revIndx > GetRevisionIndex()) {
                        throw (new ru(592, "Invalid RevisionIndex specified."));
                    } else {
                        // The index goes between the brackets, giving a prefix that ends in "]/",
                        // to which each element name is appended.
                        tmpPath.k("/OmahaDetailAggregate/Revisions/Revision[");
                        tmpPath.w(revIndx);
                        tmpPath.p("]/");
                    }
                } else {
                    tmpPath.k("/OmahaDetailAggregate/");
                }
                
                BitPad xmlPath = new BitPad();
                
                // OperatorID
                xmlPath.k(tmpPath.o());
                // Each revision-level path is the prefix plus the element name, for example
                // "/OmahaDetailAggregate/OperatorID" when no revision is selected.
                xmlPath.p("OperatorID");
                tmpParser.h(tmpCfg, xmlPath.o(), m_operatorId);
                // RevisionNumber
                xmlPath.k(tmpPath.o());
                xmlPath.p("RevisionNumber");
                tmpParser.h(tmpCfg, xmlPath.o(), tmpStr);
                // RevisionNumber, like DirectMarketingType below, goes through its range-checked
                // setter.
                this.SetRevisionNumber(tmpStr.C());
                // ShipToZipCode
                xmlPath.k(tmpPath.o());
                xmlPath.p("ShipToZipCode");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_shipToZip);
                // SettlementAmount
                xmlPath.k(tmpPath.o());
                xmlPath.p("SettlementAmount");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_settleAmt);
                // CustomerCode
                xmlPath.k(tmpPath.o());
                xmlPath.p("CustomerCode");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_custCode);
                // TaxAmount
                xmlPath.k(tmpPath.o());
                xmlPath.p("TaxAmount");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_taxAmt);
                // FoodAmount
                xmlPath.k(tmpPath.o());
                xmlPath.p("FoodAmount");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_foodAmt);
                // BeverageAmount
                xmlPath.k(tmpPath.o());
                xmlPath.p("BeverageAmount");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_beverageAmt);
                // TipAmount
                xmlPath.k(tmpPath.o());
                xmlPath.p("TipAmount");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_tipAmt);
                // DirectMarketingType
                xmlPath.k(tmpPath.o());
                xmlPath.p("DirectMarketingType");
                tmpParser.h(tmpCfg, xmlPath.o(), tmpStr);
                this.SetDirectMarketingType(tmpStr.C());
                // TransactionCode
                xmlPath.k(tmpPath.o());
                xmlPath.p("TransactionCode");
                tmpParser.h(tmpCfg, xmlPath.o(), this.m_txnCode);
                // AuthorizationIndicator
                xmlPath.k(tmpPath.o());
                xmlPath.p("AuthorizationIndicator");
                // When AuthorizationIndicator is absent, m_authInd gets N instead of keeping its
                // previous value.
                if (tmpCfg.vY(xmlPath.o())) {
                    tmpParser.h(tmpCfg, xmlPath.o(), this.m_authInd);
                } else {
                    m_authInd.N();
                }
            } catch (ru) {
                // Every ru raised above, including setter range errors and the Invalid
                // RevisionIndex throw, is replaced by this code 592 and this message. Exceptions
                // of other types pass through unchanged.
                throw (new ru(592, "Error parsing detail aggregate. Aggregate is empty or missing elements."));
            }
            
            return(status);
        }
        
        // 
        // ---------------------------------------------------------------------
        // Method: GetXml
        // Purpose: Creates new or adds revision detail xml.
        // ---------------------------------------------------------------------
        public Int32 GetXml(BitPad xmlBuffer)
        {
            Int32 status = 0;

            m_util.R(true);

            if (!m_debit.n() && m_util.Z(m_debit.p()) > 0) {
                m_debit.h();
            }

            // If a document is stored, AppendXml copies it and adds a Revision element, and none
            // of the base elements below are written again.
            if (m_allXml.J() > 0) {
                return(AppendXml(xmlBuffer));
            }
                
            // In the new-aggregate path, k starts the buffer with the root tag, and every element
            // below is appended after it.
            xmlBuffer.k("<OmahaDetailAggregate>");

            // -----------------------------------------
            // Build the base detail elements.
            // -----------------------------------------
            
            // EntryDataSource
            m_util.Q(xmlBuffer, "EntryDataSource", m_debit.g());
            // CardNumber
            m_util.J(xmlBuffer, "CardNumber", m_debit.C());
            // CardExpMonth
            m_util.Q(xmlBuffer, "CardExpMonth", m_debit.L());
            // CardExpYear
            m_util.Q(xmlBuffer, "CardExpYear", m_debit.Y());
            // BatchNumber
            m_util.Q(xmlBuffer, "BatchNumber", this.GetBatchNumber());
            // IndustryType
            m_util.Q(xmlBuffer, "IndustryType", this.GetIndustryType());
            // InvoiceNumber
            m_util.J(xmlBuffer, "InvoiceNumber", GetInvoiceNumber());
            // OrderNumber
            m_util.J(xmlBuffer, "OrderNumber", this.GetOrderNumber());
            // TerminalCapabilities
            m_util.J(xmlBuffer, "TerminalCapabilities", GetTerminalCapabilities());
            // TerminalCategoryCode
            m_util.J(xmlBuffer, "TerminalCategoryCode", GetTerminalCategoryCode());
            // ACI
            m_util.J(xmlBuffer, "ACI", this.GetACI());
            // ECI
            m_util.J(xmlBuffer, "ECI", this.GetECI());
            // UseEncryptionChannel
            m_util.J(xmlBuffer, "UseEncryptionChannel", GetUseEncryptionChannel() ? "True" : "False");
            // TerminalPoiId
            m_util.J(xmlBuffer, "TPPID", GetTPPID());
            // TransactionNumber
            m_util.Q(xmlBuffer, "TransactionNumber", GetTransactionNumber());
            // VisaIdentifier
            m_util.J(xmlBuffer, "VisaIdentifier", this.GetVisaIdentifier());
            // AuthorizationIndicator
            m_util.J(xmlBuffer, "AuthorizationIndicator", this.GetAuthorizationIndicator());
            // MITIndicator
            m_util.J(xmlBuffer, "MITIndicator", this.GetMITIndicator());
            // DebitItemNumber
            if (!(this.GetDebitItemNumber() == -1)) {
                // Written only when the value is not -1, the marker set by Reset.
                m_util.Q(xmlBuffer, "DebitItemNumber", this.GetDebitItemNumber());
            }
            // AuthCode
            m_util.J(xmlBuffer, "AuthCode", GetAuthCode());
            // AuthorizedAmount
            m_util.J(xmlBuffer, "AuthorizedAmount", this.GetAuthorizedAmount());
            // AVSResult
            m_util.J(xmlBuffer, "AVSResult", GetAVSResult());
            // TransactionId
            m_util.J(xmlBuffer, "TransactionId", GetTransactionId());
            // CardType
            m_util.J(xmlBuffer, "CardType", m_cardType.o());
            // CardIssuer
            SetCardIssuer(m_debit.C());
            // SetCardIssuer, called on the line above, has just derived m_cardIssuer from the
            // current card number. If the card kind has no mapping there, the previous issuer text
            // is written.
            m_util.J(xmlBuffer, "CardIssuer", m_cardIssuer.o());
            // PartialApproval
            if (GetPartialApproval()) {
                // Omitted when false, which ParseMasterDetailData reads back as false.
                m_util.J(xmlBuffer, "PartialApproval", "1");
            }

            // -----------------------------------------
            // Build Detail XML
            // -----------------------------------------
            SetRevisionXml(xmlBuffer);

            // In this path, SetRevisionXml writes the revision-level fields directly inside the
            // root, without a Revisions wrapper; only AppendXml adds that wrapper.
            xmlBuffer.p("</OmahaDetailAggregate>");

            return(status);
        }       

        // ---------------------------------------------------------------------
        // Method: AppendXml
        // ---------------------------------------------------------------------
        private Int32 AppendXml(BitPad xmlBuffer)
        {
            Int32 status = 0;
            Int32 endIndx = 0;

            // The cut point is before "</Revisions>" when the document has revisions, and
            // otherwise before the closing root tag. A z result of 0 or less counts as not found.
            endIndx = m_allXml.z("</Revisions>");

            if (!(endIndx > 0)) endIndx = m_allXml.z("</OmahaDetailAggregate>");
            // If neither closing tag is found, nothing can be appended, so ru 592 is thrown before
            // xmlBuffer is touched.
            if (!(endIndx > 0)) throw (new ru(592, "Original XML Aggregate is invalid.  Revision data cannot be appended."));

            xmlBuffer.k(m_allXml.o());
            // E(0, endIndx) trims the copy at the cut point. Example:
            // "<OmahaDetailAggregate>…<Revisions><Revision>…</Revision></Revisions></OmahaDetailAggregate>"
            // is cut before "</Revisions>", then a new Revision and both closing tags are
            // appended.
            xmlBuffer.E(0, endIndx);

            // If there was no Revisions element, the cut removed only the root closer, so the
            // wrapper is opened here.
            if (!(m_allXml.z("<Revisions>") > 0)) xmlBuffer.p("<Revisions>");

            xmlBuffer.p("<Revision>");

            SetRevisionXml(xmlBuffer);

            xmlBuffer.p("</Revision>");

            // Both closing tags are always added again, because the cut removed them.
            xmlBuffer.p("</Revisions>");
            xmlBuffer.p("</OmahaDetailAggregate>");

            return(status);
        }

        // ---------------------------------------------------------------------
        // Method: SetRevisionXml
        // ---------------------------------------------------------------------
        private Int32 SetRevisionXml(BitPad xmlBuffer)
        {
            Int32 status = 0;

            // OperatorID
            m_util.J(xmlBuffer, "OperatorID", this.GetOperatorID());
            // RevisionNumber
            m_util.Q(xmlBuffer, "RevisionNumber", this.GetRevisionNumber());
            // ShipToZipCode
            m_util.J(xmlBuffer, "ShipToZipCode", GetShipToZipCode());
            // SettlementAmount
            m_util.J(xmlBuffer, "SettlementAmount", this.GetSettlementAmount());
            // CustomerCode
            m_util.J(xmlBuffer, "CustomerCode", this.GetCustomerCode());
            // TaxAmount
            m_util.J(xmlBuffer, "TaxAmount", this.GetTaxAmount());
            // FoodAmount
            m_util.J(xmlBuffer, "FoodAmount", GetFoodAmount());
            // BeverageAmount
            m_util.J(xmlBuffer, "BeverageAmount", this.GetBeverageAmount());
            // TipAmount
            m_util.J(xmlBuffer, "TipAmount", this.GetTipAmount());
            // DirectMarketingType
            m_util.Q(xmlBuffer, "DirectMarketingType", GetDirectMarketingType());
            // TransactionCode
            m_util.J(xmlBuffer, "TransactionCode", m_txnCode.o());
            // AuthorizationIndicator
            m_util.J(xmlBuffer, "AuthorizationIndicator", this.GetAuthorizationIndicator());

            // m_revIndex is recomputed from m_allXml on every call, so the test below sees the
            // stored document's state; with no stored text it becomes 0.
            SetDetailAggregateXml(m_allXml.o());

            if (m_revIndex == 0) {
                BitPad tmpTxnCode = new BitPad();
                GetXmlValue(tmpTxnCode, m_allXml.o(), "/OmahaDetailAggregate/TransactionCode");

                // Extra fields are added only when the stored aggregate has no revisions, its
                // TransactionCode is "4" and the current code is "3". Example: with stored "4",
                // current "3" and the same card number, TransactionNumber and BatchNumber are
                // added but no card elements.
                if (tmpTxnCode.x("4") && m_txnCode.x("3")) {
                    m_util.Q(xmlBuffer, "TransactionNumber", GetTransactionNumber());
                    m_util.Q(xmlBuffer, "BatchNumber", this.GetBatchNumber());
                    // tmpTxnCode is reused here to hold the stored CardNumber.
                    GetXmlValue(tmpTxnCode, m_allXml.o(), "/OmahaDetailAggregate/CardNumber");

                    // The card elements are added only when x reports that the stored card number
                    // differs from the current one.
                    if (!tmpTxnCode.x(m_debit.C())) {
                        m_util.Q(xmlBuffer, "EntryDataSource", m_debit.g());
                        m_util.J(xmlBuffer, "CardNumber", m_debit.C());
                        m_util.Q(xmlBuffer, "CardExpMonth", m_debit.L());
                        m_util.Q(xmlBuffer, "CardExpYear", m_debit.Y());
                    }
                }
            }

            return(status);
        }

        // ---------------------------------------------------------------------
        // Method: SetDetailAggregateXml
        // ---------------------------------------------------------------------
        public Int32 SetDetailAggregateXml(String cXml)
        {
            Int32 status = 0;
            Cu tmpCfg = new Cu(this, new Object());

            // A record never loaded has no XML to count revisions in: revision index 0.
            if (cXml.Length == 0) {
                SetRevisionIndex(0);
                return(status);
            }

            try {
                tmpCfg.vD(true);
                tmpCfg.vG(cXml);
            
                // With a Revisions element, the index comes from cl() after that node is selected;
                // without one it is 0.
                if (tmpCfg.vY("/OmahaDetailAggregate/Revisions")) {
                    tmpCfg.vH("/OmahaDetailAggregate/Revisions/");
                    SetRevisionIndex(tmpCfg.cl());
                } else {
                    SetRevisionIndex(0);
                }
            } catch (ru) {
                // Parse failures surface as ru 592. A null cXml fails earlier, at its Length
                // check, with NullReferenceException.
                throw (new ru(592, "Error parsing detail aggregate. Aggregate is empty or missing elements."));
            }

            return(status);
        }

        // ---------------------------------------------------------------------
        // Method: GetXmlValue
        // ---------------------------------------------------------------------
        public Int32 GetXmlValue(BitPad toSet, String document, String path)
        {
            Int32 status = 0;
            Cu tmpCfg = new Cu(this, new Object());

            try{
                tmpCfg.vD(true);
                tmpCfg.vG(document);
                
                // Never throws ru. A missing path or a parse failure gives toSet N, and the return
                // value is always 0.
                if (tmpCfg.vY(path)) {
                    tmpCfg.vH(path);
                    toSet.k(tmpCfg.cW());
                } else {
                    toSet.N();
                }
            } catch (ru) {
                toSet.N();
            }

            return(status);
        }
        #endregion

        // 
        // --------------------------------------------------------------------------
        // Methods
        // --------------------------------------------------------------------------
        // 
        public Int32 SetFixedField(BitPad lhs, String value, Int32 length)
        {
            // The default justify is 0.
            return SetFixedField(lhs, value, length, 0);
        }

        public Int32 SetFixedField(BitPad lhs, String value, Int32 length, Int32 justify)
        {
            // The status returned is whatever m_util.F returns.
            return m_util.F(lhs, value, length, justify);
        }

        // ---------------------------------------------------------------------
        // Method: CopyDebit
        // ---------------------------------------------------------------------
        protected internal Int32 CopyDebit(Wby cCpy)
        {
            Int32 status = 0;

            // Each getter is read into its matching setter on the copy, for example g into i, the
            // pair that parsing and GetXml use for EntryDataSource. RestoreDebit uses the same
            // seven pairs in the other direction, and the two lists must stay matched. Returns 0.
            cCpy.i(m_debit.g());
            cCpy.s(m_debit.p());
            cCpy.J(m_debit.C());
            cCpy.w(m_debit.L());
            cCpy.g(m_debit.Y());
            cCpy.F(m_debit.i());
            cCpy.h(m_debit.d());

            return status;
        }

        // ---------------------------------------------------------------------
        // Method: RestoreDebit
        // ---------------------------------------------------------------------
        protected internal Int32 RestoreDebit(Wby cDeb)
        {
            Int32 status = 0;

            // Copies back the same seven values that CopyDebit put into the snapshot.
            m_debit.i(cDeb.g());
            m_debit.s(cDeb.p());
            m_debit.J(cDeb.C());
            m_debit.w(cDeb.L());
            m_debit.g(cDeb.Y());
            m_debit.F(cDeb.i());
            m_debit.h(cDeb.d());

            return status;
        }

        internal Int32 SetCardIssuer(String cNumb)
        {
            // Maps the value from CreditCard.E to a two-letter issuer: 1 and 7 both give "VI", and
            // 2 and 8 both give "MC". Example: a number for which E returns 8 stores "MC" and
            // returns the status from k.
            switch (CreditCard.E(cNumb)) {
                case 1:
                case 7:
                    return m_cardIssuer.k("VI");
                case 2:
                case 8:
                    return m_cardIssuer.k("MC");
                case 3:
                    return m_cardIssuer.k("AE");
                case 4:
                    return m_cardIssuer.k("DS");
                case 5:
                    return m_cardIssuer.k("DC");
                case 6:
                    return m_cardIssuer.k("JC");
                case 9:
                    return m_cardIssuer.k("CU");
                // Any other value stores nothing and returns 0, so m_cardIssuer keeps its previous
                // text.
                default:
                    return 0;
            }
        }
    }
}
