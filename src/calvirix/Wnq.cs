using System.Collections.Generic;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// One TSYS detail record: the data of an authorized transaction that is kept for settlement.
    /// Wnt.ct() fills it from a transaction and writes it out as the detail aggregate (tE); WnC
    /// (Tsysdetailrecord) edits it field by field; WKW reads an aggregate back (tO) to build a
    /// reversal; WKy (Tsyssettle) turns it into the settlement records of the batch (tr).
    /// <para>Every field is kept as text under a three-letter tag. The aggregate is the list of
    /// "TAG=value" pairs, separated by FS (0x1C), in tag order; empty fields are left out.</para>
    /// </summary>
    internal sealed class Wnq
    {
        private const char FS = (char)28;
        private readonly SortedDictionary<string, string> f = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
        private string addendum = "";

        public Wnq()
        {
        }

        // ---- storage ----

        private int S(string tag, string value)
        {
            if (value == null || value.Length == 0)
                f.Remove(tag);
            else
            {
                if (value.IndexOf(FS) >= 0)
                    throw new ru(502, "Invalid character in detail record field.");
                f[tag] = value;
            }
            return 0;
        }

        private string G(string tag)
        {
            string value;
            return f.TryGetValue(tag, out value) ? value : "";
        }

        private int SI(string tag, int value)
        {
            return S(tag, value.ToString());
        }

        private int GI(string tag)
        {
            int value;
            return int.TryParse(G(tag), out value) ? value : 0;
        }

        private int SB(string tag, bool value)
        {
            return S(tag, value ? "Y" : "");
        }

        private bool GB(string tag)
        {
            return G(tag) == "Y";
        }

        // AuthorizedAmount.
        public int hw(string value)
        {
            return S("AMT", value);
        }
        public string qi()
        {
            return G("AMT");
        }
        // SettlementAmount.
        public int hI(string value)
        {
            return S("SAM", value);
        }
        public string wq()
        {
            return G("SAM");
        }
        // TotalAuthorizedAmount.
        public int qn(string value)
        {
            return S("TAA", value);
        }
        public string wm()
        {
            return G("TAA");
        }
        // PurchaseIdentifier.
        public int hC(string value)
        {
            return S("PID", value);
        }
        public string wj()
        {
            return G("PID");
        }
        // ResponseACI (returned ACI).
        public int hV(string value)
        {
            return S("RAC", value);
        }
        public string qF()
        {
            return G("RAC");
        }
        // ResponseApprovalCode.
        public int hB(string value)
        {
            return S("APP", value);
        }
        public string qA()
        {
            return G("APP");
        }
        // ResponseAuthSource.
        public int hU(string value)
        {
            return S("ASC", value);
        }
        public string wn()
        {
            return G("ASC");
        }
        // ResponseAVS.
        public int hx(string value)
        {
            return S("AVS", value);
        }
        public string qy()
        {
            return G("AVS");
        }
        // ResponseCode.
        public int hz(string value)
        {
            return S("RSC", value);
        }
        public string x()
        {
            return G("RSC");
        }
        // TransactionDate (MMDDYY).
        public int qY(string value)
        {
            return S("TDT", value);
        }
        public string ww()
        {
            return G("TDT");
        }
        // TransactionId.
        public int qh(string value)
        {
            return S("TID", value);
        }
        public string wU()
        {
            return G("TID");
        }
        // TransactionTime (HHMMSS).
        public int qq(string value)
        {
            return S("TTM", value);
        }
        public string wy()
        {
            return G("TTM");
        }
        // ValidationCode.
        public int qL(string value)
        {
            return S("VAL", value);
        }
        public string i()
        {
            return G("VAL");
        }
        public string k()
        {
            return G("VAL");
        }
        // RequestedACI.
        public int qd(string value)
        {
            return S("QAC", value);
        }
        public string qU()
        {
            return G("QAC");
        }
        // CardholderId.
        public int qt(string value)
        {
            return S("CHI", value);
        }
        public string wr()
        {
            return G("CHI");
        }
        // ECI.
        public int qJ(string value)
        {
            return S("ECI", value);
        }
        public string wc()
        {
            return G("ECI");
        }
        // ResponseCardLevel (response group 034).
        public int h(string value)
        {
            return S("CLR", value);
        }
        public string p()
        {
            return G("CLR");
        }
        // RetrievalNumber.
        public int hd(string value)
        {
            return S("RRN", value);
        }
        public string wA()
        {
            return G("RRN");
        }
        // DebitCashBack.
        public int g(string value)
        {
            return S("DCB", value);
        }
        public string w()
        {
            return G("DCB");
        }
        // DebitRetrievalNumber.
        public int E(string value)
        {
            return S("DRN", value);
        }
        public string qz()
        {
            return G("DRN");
        }
        // DebitSettleDate.
        public int p(string value)
        {
            return S("DSD", value);
        }
        public string wp()
        {
            return G("DSD");
        }
        // DebitNetworkId.
        public int F(string value)
        {
            return S("DNI", value);
        }
        public string n()
        {
            return G("DNI");
        }
        // DebitTrace.
        public int n(string value)
        {
            return S("DTR", value);
        }
        public string o()
        {
            return G("DTR");
        }
        // original purchase date of a debit return.
        public int w(string value)
        {
            return S("OPD", value);
        }
        // CashOverAmount.
        public int qp(string value)
        {
            return S("COA", value);
        }
        public string ws()
        {
            return G("COA");
        }
        // AccountDataSource.
        public int qO(string value)
        {
            return S("ADS", value);
        }
        public string we()
        {
            return G("ADS");
        }
        // CardNumber.
        public int ha(string value)
        {
            return S("PAN", value);
        }
        public string qv()
        {
            return G("PAN");
        }
        // Gratuity.
        public int qE(string value)
        {
            return S("GRA", value);
        }
        public string wo()
        {
            return G("GRA");
        }
        // HotelRateAmount.
        public int hL(string value)
        {
            return S("HRA", value);
        }
        public string qb()
        {
            return G("HRA");
        }
        // LodgingRenterName.
        public int C(string value)
        {
            return S("LRN", value);
        }
        public string qe()
        {
            return G("LRN");
        }
        // RentalCheckIn.
        public int hq(string value)
        {
            return S("RCI", value);
        }
        public string qn()
        {
            return G("RCI");
        }
        // RentalExtraCharges.
        public int V(string value)
        {
            return S("REC", value);
        }
        public string A()
        {
            return G("REC");
        }
        // RentalNoShow.
        public int k(string value)
        {
            return S("RNS", value);
        }
        public string qo()
        {
            return G("RNS");
        }
        // RentalReturnCity.
        public int x(string value)
        {
            return S("RRC", value);
        }
        public string qp()
        {
            return G("RRC");
        }
        // RentalReturnLocation.
        public int B(string value)
        {
            return S("RRL", value);
        }
        public string F()
        {
            return G("RRL");
        }
        // RentalReturnState.
        public int hY(string value)
        {
            return S("RRS", value);
        }
        public string qw()
        {
            return G("RRS");
        }
        // RenterName.
        public int hh(string value)
        {
            return S("RNM", value);
        }
        public string qq()
        {
            return G("RNM");
        }
        // MerchantDescriptor.
        public int da(string value)
        {
            return S("MDS", value);
        }
        public string ol()
        {
            return G("MDS");
        }
        // VisaMVV.
        public int qk(string value)
        {
            return S("MVV", value);
        }
        public string Up()
        {
            return G("MVV");
        }
        // market specific data indicator ("M": healthcare).
        public int qI(string value)
        {
            return S("MKT", value);
        }
        public string wz()
        {
            return G("MKT");
        }
        // SpecialConditionIndicator.
        public int Lw(string value)
        {
            return S("SCI", value);
        }
        public string ym()
        {
            return G("SCI");
        }
        // TsysETB (extension data).
        public int tn(string value)
        {
            return S("ETB", value);
        }
        public string nr()
        {
            return G("ETB");
        }
        // Token.
        public int tp(string value)
        {
            return S("TOK", value);
        }
        public string nc()
        {
            return G("TOK");
        }
        // token assurance data of the authorization.
        public int qF(string value)
        {
            return S("CIN", value);
        }
        public string wl()
        {
            return G("CIN");
        }
        // two-character program data of the authorization.
        public int LL(string value)
        {
            return S("PGL", value);
        }
        public string yp()
        {
            return G("PGL");
        }
        // extra merchant data of the authorization.
        public int Lr(string value)
        {
            return S("CZD", value);
        }
        public string qx()
        {
            return G("CZD");
        }
        // POSDataCode (12 characters).
        public int La(string value)
        {
            return S("POS", value);
        }
        public int Ld(string value)
        {
            return S("POS", value);
        }
        public string ys()
        {
            return G("POS");
        }
        public string yq()
        {
            return G("POS");
        }
        // TicketNumber.
        public int LJ(string value)
        {
            return S("TKN", value);
        }
        public string yU()
        {
            return G("TKN");
        }
        // PassengerName.
        public int LS(string value)
        {
            return S("PNM", value);
        }
        public string yy()
        {
            return G("PNM");
        }
        // DepartureDate.
        public int Lg(string value)
        {
            return S("DDT", value);
        }
        public string yo()
        {
            return G("DDT");
        }
        // Origin.
        public int Ln(string value)
        {
            return S("ORG", value);
        }
        public string yn()
        {
            return G("ORG");
        }
        // Leg1.
        public int Lp(string value)
        {
            return S("LG1", value);
        }
        public string yr()
        {
            return G("LG1");
        }
        // Leg2.
        public int LF(string value)
        {
            return S("LG2", value);
        }
        public string yc()
        {
            return G("LG2");
        }
        // Leg3.
        public int LO(string value)
        {
            return S("LG3", value);
        }
        public string yk()
        {
            return G("LG3");
        }
        // Leg4.
        public int LE(string value)
        {
            return S("LG4", value);
        }
        public string yt()
        {
            return G("LG4");
        }
        // ACHSECCode.
        public int dq(string value)
        {
            return S("ASE", value);
        }
        public string op()
        {
            return G("ASE");
        }
        // ACHRoutingNumber.
        public int dL(string value)
        {
            return S("ART", value);
        }
        public string oq()
        {
            return G("ART");
        }
        // ACHCheckNumber.
        public int dd(string value)
        {
            return S("ACN", value);
        }
        public string ow()
        {
            return G("ACN");
        }
        // ACHIndividualName.
        public int dt(string value)
        {
            return S("AIN", value);
        }
        public string oU()
        {
            return G("AIN");
        }
        // ACHIndividualReferenceID.
        public int dJ(string value)
        {
            return S("AIR", value);
        }
        public string oy()
        {
            return G("AIR");
        }
        // ACHTelephoneNumber.
        public int dS(string value)
        {
            return S("ATN", value);
        }
        public string oo()
        {
            return G("ATN");
        }
        // ACHTerminalCity.
        public int dg(string value)
        {
            return S("ATC", value);
        }
        public string on()
        {
            return G("ATC");
        }
        // ACHTerminalState.
        public int dn(string value)
        {
            return S("ATS", value);
        }
        public string @or()
        {
            return G("ATS");
        }
        // ACHPrenoteIndicator.
        public int dp(string value)
        {
            return S("APN", value);
        }
        public string oc()
        {
            return G("APN");
        }
        // ACHCheckingSavingsIndicator.
        public int dF(string value)
        {
            return S("ACS", value);
        }
        public string ok()
        {
            return G("ACS");
        }
        // ACHPaymentTypeIndicator.
        public int dO(string value)
        {
            return S("APT", value);
        }
        public string ot()
        {
            return G("APT");
        }
        // ACHPresentmentInformation.
        public int dE(string value)
        {
            return S("API", value);
        }
        public string oj()
        {
            return G("API");
        }
        // ACHReturnedCheckIndicator.
        public int dm(string value)
        {
            return S("ARC", value);
        }
        public string om()
        {
            return G("ARC");
        }
        // ACHCheckReversalIndicator.
        public int dw(string value)
        {
            return S("ACR", value);
        }
        public string os()
        {
            return G("ACR");
        }
        // EMVTranType.
        public int dr(string value)
        {
            return S("ETT", value);
        }
        public string oG()
        {
            return G("ETT");
        }
        // EMVTranDate.
        public int dI(string value)
        {
            return S("ETD", value);
        }
        public string oD()
        {
            return G("ETD");
        }
        // EMVVerificationResult.
        public int dk(string value)
        {
            return S("EVR", value);
        }
        public string oH()
        {
            return G("EVR");
        }
        // EMVCurrencyCode.
        public int dC(string value)
        {
            return S("ECC", value);
        }
        public string ox()
        {
            return G("ECC");
        }
        // EMVAppTranCounter.
        public int dV(string value)
        {
            return S("EAT", value);
        }
        public string oi()
        {
            return G("EAT");
        }
        // EMVAppInterchangeProfile.
        public int dB(string value)
        {
            return S("EAI", value);
        }
        public string ov()
        {
            return G("EAI");
        }
        // EMVAppCryptogram.
        public int dU(string value)
        {
            return S("EAC", value);
        }
        public string ob()
        {
            return G("EAC");
        }
        // EMVUnpredictableNum.
        public int dx(string value)
        {
            return S("EUN", value);
        }
        public string oF()
        {
            return G("EUN");
        }
        // EMVIssuerAppData.
        public int dz(string value)
        {
            return S("EIA", value);
        }
        public string oA()
        {
            return G("EIA");
        }
        // EMVCryptogramInfoData.
        public int tY(string value)
        {
            return S("ECI2", value);
        }
        public string oe()
        {
            return G("ECI2");
        }
        // EMVTerminalCapabilities.
        public int th(string value)
        {
            return S("ETC", value);
        }
        public string oz()
        {
            return G("ETC");
        }
        // EMVCardSeqNum.
        public int tq(string value)
        {
            return S("ECS", value);
        }
        public string np()
        {
            return G("ECS");
        }
        // EMVIssuerAuthData.
        public int tL(string value)
        {
            return S("EIU", value);
        }
        public string nq()
        {
            return G("EIU");
        }
        // EMVCVMResults.
        public int td(string value)
        {
            return S("ECV", value);
        }
        public string nw()
        {
            return G("ECV");
        }
        // EMVIssuerScriptResults.
        public int tt(string value)
        {
            return S("EIS", value);
        }
        public string nU()
        {
            return G("EIS");
        }
        // EMVFormFactorID.
        public int tJ(string value)
        {
            return S("EFF", value);
        }
        public string ny()
        {
            return G("EFF");
        }
        // EMVCryptogramAmount.
        public int tS(string value)
        {
            return S("ECA", value);
        }
        public string no()
        {
            return G("ECA");
        }
        // EMVDedicatedFileName.
        public int tg(string value)
        {
            return S("EDF", value);
        }
        public string nn()
        {
            return G("EDF");
        }
        // EMVData (write only).
        public int tV(string value)
        {
            return S("EMV", value);
        }
        // RequesterName.
        public int Lz(string value)
        {
            return S("RQN", value);
        }
        public string yA()
        {
            return G("RQN");
        }
        // TotalTaxAmount.
        public int dY(string value)
        {
            return S("TTA", value);
        }
        public string ye()
        {
            return G("TTA");
        }
        // DetailExtension (KEY=value; list).
        public int dh(string value)
        {
            return S("DEX", value);
        }
        public string yz()
        {
            return G("DEX");
        }
        // PFNameSubMerchantName / LocationDetailName.
        public int LI(string value)
        {
            return S("LNM", value);
        }
        // sub-merchant / location city.
        public int LV(string value)
        {
            return S("LCT", value);
        }
        // sub-merchant / location state or region.
        public int LB(string value)
        {
            return S("LST", value);
        }
        // sub-merchant / location country.
        public int LU(string value)
        {
            return S("LCO", value);
        }
        // sub-merchant / location postal code.
        public int Lx(string value)
        {
            return S("LPC", value);
        }
        // LocationDetailAddress.
        public int Lk(string value)
        {
            return S("LAD", value);
        }
        // location detail field of the authorization.
        public int LC(string value)
        {
            return S("LPH", value);
        }
        // network data of the authorization.
        public int J(string value)
        {
            return S("FPD", value);
        }
        // interleaved market data 1.
        public int qS(string value)
        {
            return S("IQS", value);
        }
        // interleaved market data 2.
        public int qg(string value)
        {
            return S("IQG", value);
        }
        // merchant country code given by the settlement.
        public int tF(string value)
        {
            return S("CTY", value);
        }
        // TransactionNumber.
        public int hk(int value)
        {
            return SI("TXN", value);
        }
        public int wG()
        {
            return GI("TXN");
        }
        // IndustryType.
        public int hm(int value)
        {
            return SI("IND", value);
        }
        public int ql()
        {
            return GI("IND");
        }
        // DebitReimbursementAttribute.
        public int hJ(int value)
        {
            return SI("DRA", value);
        }
        public int s()
        {
            return GI("DRA");
        }
        // EntryDataSource.
        public int qr(int value)
        {
            return SI("EDS", value);
        }
        public int wF()
        {
            return GI("EDS");
        }
        // GoodsIndicator.
        public int qm(int value)
        {
            return SI("GDS", value);
        }
        public int qm()
        {
            return GI("GDS");
        }
        // TransactionType.
        public int hr(int value)
        {
            return SI("TYP", value);
        }
        public int wD()
        {
            return GI("TYP");
        }
        // PrestigiousIndicator.
        public int hS(int value)
        {
            return SI("PPI", value);
        }
        public int qc()
        {
            return GI("PPI");
        }
        // RentalDuration.
        public int hg(int value)
        {
            return SI("RDU", value);
        }
        public int qk()
        {
            return GI("RDU");
        }
        // Processor.
        public int qx(int value)
        {
            return SI("PRC", value);
        }
        public int Us()
        {
            return GI("PRC");
        }
        // HeartlandEncryptionMode.
        public int qz(int value)
        {
            return SI("HEM", value);
        }
        public int Ux()
        {
            return GI("HEM");
        }
        // InstallmentCount.
        public int hF(int value)
        {
            return SI("ICN", value);
        }
        public int wH()
        {
            return GI("ICN");
        }
        // InstallmentNumber.
        public int hp(int value)
        {
            return SI("INR", value);
        }
        public int qj()
        {
            return GI("INR");
        }
        // HotelChargeType.
        public int hE(int value)
        {
            return SI("HCT", value);
        }
        public int qt()
        {
            return GI("HCT");
        }
        // PassengerCount.
        public int hO(int value)
        {
            return SI("PSC", value);
        }
        public int qs()
        {
            return GI("PSC");
        }
        // PassengerNumber.
        public int ht(int value)
        {
            return SI("PSN", value);
        }
        public int Uo()
        {
            return GI("PSN");
        }
        // Substantiated.
        public int qV(int value)
        {
            return SI("SUB", value);
        }
        public int qr()
        {
            return GI("SUB");
        }
        // card expiration month.
        public int qB(int value)
        {
            return SI("EXM", value);
        }
        public int Un()
        {
            return GI("EXM");
        }
        // card expiration year.
        public int qU(int value)
        {
            return SI("EXY", value);
        }
        public int Uk()
        {
            return GI("EXY");
        }
        // VoidTransaction.
        public int hn(bool value)
        {
            return SB("VOI", value);
        }
        public bool qG()
        {
            return GB("VOI");
        }
        // PartiallyReversed.
        public int qC(bool value)
        {
            return SB("PRV", value);
        }
        public bool Uw()
        {
            return GB("PRV");
        }
        // IsBillPayment.
        public int Lh(bool value)
        {
            return SB("BIL", value);
        }
        public bool UF()
        {
            return GB("BIL");
        }
        // AllowPartialAuths.
        public int L(bool value)
        {
            return SB("APA", value);
        }
        public bool qD()
        {
            return GB("APA");
        }
        // incremental authorization flag.
        public int d(bool value)
        {
            return SB("INC", value);
        }
        public bool qH()
        {
            return GB("INC");
        }
        // debt indicator of the authorization.
        public int Lq(bool value)
        {
            return SB("DBT", value);
        }
        // RestrictedTicketIndicator.
        public int Lt(bool value)
        {
            return SB("RTI", value);
        }
        public bool yw()
        {
            return GB("RTI");
        }

        // Extra tags of the detail extension, such as MDE (MobileDeviceType) and SQI
        // (SpendQualifiedIndicator).
        public int h(string tag, string value)
        {
            return S("X." + tag, value);
        }

        public string Jq(string tag)
        {
            return G("X." + tag);
        }

        // EMV data of the authorization and of its response.
        public int Q(string emvData, string emvResponse)
        {
            S("EMV", emvData);
            return S("EMR", emvResponse);
        }

        /// <summary>
        /// The addendum aggregate (level 2/3) that goes with this detail into the settlement; it is
        /// not part of the detail aggregate.
        /// </summary>
        public int qw(string value)
        {
            addendum = value ?? "";
            return 0;
        }

        // ---- aggregate ----

        /// <summary>
        /// Writes the detail aggregate into ac.
        /// </summary>
        public int tE(BitPad ac)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in f)
            {
                if (text.Length > 0)
                    text.Append(FS);
                text.Append(field.Key).Append('=').Append(field.Value);
            }
            ac.k(text.ToString());
            return 0;
        }

        /// <summary>
        /// Reads a detail aggregate; every field not in it is cleared. A piece without "=" or with
        /// an empty tag throws 605.
        /// </summary>
        public int tO(string ac)
        {
            f.Clear();
            if (ac == null || ac.Length == 0)
                return 0;
            foreach (string piece in ac.Split(FS))
            {
                if (piece.Length == 0)
                    continue;
                int eq = piece.IndexOf('=');
                if (eq <= 0)
                    throw new ru(605, "Invalid detail aggregate.");
                f[piece.Substring(0, eq)] = piece.Substring(eq + 1);
            }
            return 0;
        }

        // ---- settlement records ----

        /// <summary>
        /// True when the industry needs the market-specific record (hotel 5, auto rental 6,
        /// passenger transport 7) after the detail record.
        /// </summary>
        public bool nG()
        {
            int industry = ql();
            return industry == 5 || industry == 6 || industry == 7;
        }

        /// <summary>
        /// The number of addendum (level 2/3) records the addendum aggregate produces.
        /// </summary>
        public int wb()
        {
            WFO data = new WFO();
            data.dM(addendum);
            return data.ED();
        }

        /// <summary>
        /// The number of settlement records of this detail: itself, the market-specific record and
        /// the addendum records.
        /// </summary>
        public int nt()
        {
            return 1 + (nG() ? 1 : 0) + wb();
        }

        /// <summary>
        /// Builds the settlement records of this detail into ac: the detail record, then the
        /// market-specific record (nG), then the addendum records (wb). Each is
        /// STX "K1.Z" type ... ETB LRC, the LRC being the XOR of every byte after STX.
        /// </summary>
        public int tr(StringList ac)
        {
            if (q(wq()) == 0)
                throw new ru(593, "SettlementAmount is required.");
            StringBuilder d = new StringBuilder();
            d.Append('D');
            Num(d, wD(), 2);
            Txt(d, wr().Length > 0 ? wr() : "@", 1);
            Txt(d, we(), 1);
            Txt(d, qv(), 22);
            Txt(d, qU(), 1);
            Txt(d, qF(), 1);
            Txt(d, wn(), 1);
            Num(d, wG(), 4);
            Txt(d, x(), 2);
            Txt(d, qA(), 6);
            Txt(d, ww(), 6);
            Txt(d, wy(), 6);
            Txt(d, qy(), 1);
            Txt(d, wU(), 15);
            Txt(d, i(), 4);
            Txt(d, qG() ? "V" : " ", 1);
            Txt(d, "00", 2);
            Txt(d, tx(s()), 1);
            Amt(d, wq());
            Amt(d, qi().Length > 0 ? qi() : wq());
            Add(ac, d);
            if (nG())
            {
                StringBuilder m = new StringBuilder();
                m.Append('M');
                Num(m, ql(), 1);
                Txt(m, qe().Length > 0 ? qe() : qq(), 20);
                Txt(m, qn(), 6);
                Amt(m, qb().Length > 0 ? qb() : "0");
                Num(m, qk(), 2);
                Num(m, qt(), 1);
                Txt(m, qp(), 18);
                Txt(m, qw(), 2);
                Txt(m, F(), 10);
                Amt(m, A().Length > 0 ? A() : "0");
                Txt(m, qo().Length > 0 ? qo() : "0", 1);
                Num(m, qs(), 2);
                Num(m, Uo(), 2);
                Add(ac, m);
            }
            WFO data = new WFO();
            data.dM(addendum);
            foreach (string record in data.EZ())
            {
                StringBuilder a = new StringBuilder(record);
                Add(ac, a);
            }
            return 0;
        }

        private static int q(string value)
        {
            return value == null ? 0 : value.Length;
        }

        private static void Txt(StringBuilder record, string value, int width)
        {
            value = value ?? "";
            if (value.Length > width)
                value = value.Substring(0, width);
            record.Append(value.PadRight(width, ' '));
        }

        private static void Num(StringBuilder record, int value, int width)
        {
            string text = value.ToString();
            if (text.Length > width)
                text = text.Substring(text.Length - width);
            record.Append(text.PadLeft(width, '0'));
        }

        /// <summary>
        /// An amount in cents, 12 digits. Anything but digits makes the record invalid (605).
        /// </summary>
        private static void Amt(StringBuilder record, string value)
        {
            long cents;
            if (!long.TryParse(value, out cents) || cents < 0)
                throw new ru(605, "Invalid amount in detail record: " + value);
            Num12(record, cents);
        }

        private static void Num12(StringBuilder record, long value)
        {
            record.Append(value.ToString().PadLeft(12, '0'));
        }

        private static void Add(StringList records, StringBuilder body)
        {
            string text = (char)2 + "K1.Z" + body.ToString() + (char)23;
            int lrc = 0;
            for (int k = 1; k < text.Length; k++)
                lrc ^= text[k];
            text += (char)lrc;
            records.F(text, text.Length);
        }

        // ---- code tables ----

        /// <summary>
        /// The transaction code sent in requests for a debit, EBT or gift card transaction type
        /// (5 to 28): the type as two digits.
        /// </summary>
        public static string ta(int ac)
        {
            return ac.ToString("00");
        }

        /// <summary>
        /// The code of a reimbursement attribute (0 to 5): its digit.
        /// </summary>
        public static string tx(int ac)
        {
            if (ac < 0 || ac > 9)
                return "0";
            return ac.ToString();
        }

        /// <summary>
        /// Special condition "C": cash disbursement.
        /// </summary>
        public static bool tz(BitPad ac)
        {
            return ac.o() == "C";
        }

        /// <summary>
        /// Special condition "Q": quasi-cash.
        /// </summary>
        public static bool JY(BitPad ac)
        {
            return ac.o() == "Q";
        }

        /// <summary>
        /// Any special condition that is not cash or quasi-cash is sent in group 018.
        /// </summary>
        public static bool Jh(BitPad ac)
        {
            return ac.o().Length > 0 && !tz(ac) && !JY(ac);
        }
    }
}
