/*
 * Keeps the field values of one card transaction record in SAh, checks them as they are set, and
 * moves them between three forms: an XML aggregate (read by UX, written by UT), a delimited SPU
 * packet (built by Un), and a name-keyed property interface (SAC.TT). SAC owns one SAh and
 * forwards calls to it, passing error codes on to an SRG owner. SAi extends SDR with extra checks
 * in BQ and forwards error and packet events to an SRz owner. OJ has to run before a record is
 * read, because UX relies on it to return every field to its default first. Os has to run before
 * packet output so that a card type code exists.
 */
using System;
using IxraRa.SyneLio;
using ibc32867b;

namespace landeRia
{
	// ___________________________________________________________________________________________
	//                                                                     class SAh
	internal sealed class SAh  : SDb
	{
		/// <summary>
		/// Set from the CreditPrepaid XML element; OJ clears it, and UT writes it as "True" or
		/// "False".
		/// </summary>
		internal bool dcq;
		/// <summary>
		/// Healthcare flag. When true, UX reads the HealthCare sub-element, Un writes 'M',
		/// WriteExtensionFields builds the HC group, and WriteLevel2Data writes nothing.
		/// </summary>
		internal bool dcw;
		/// <summary>
		/// Industry type. cd limits it to 0 through 4, and every value it accepts has its own case
		/// in WriteIndustryData. A value of 4 also makes UT write HotelInfo.
		/// </summary>
		internal int dcx;
		/// <summary>
		/// Transaction type. cA accepts only 1, 3, 4 or 6, and OJ sets it to 3.
		/// </summary>
		internal int dcy;
		/// <summary>
		/// Amount status, 0 or 1. Un writes 'A' for 0 and 'C' otherwise.
		/// </summary>
		internal int dcz;
		/// <summary>
		/// Goods indicator, 0 or 1. Industry case 2 writes "P " for 0 and "D " otherwise.
		/// </summary>
		internal int dda;
		/// <summary>
		/// Sequence number. co accepts 0 through 2400, and Un writes it to a width of 6 with '0'
		/// fill.
		/// </summary>
		internal int ddb;
		/// <summary>
		/// The fields from T through k hold the XML elements ApprovalCode, AuthSource, ECI,
		/// GratuityAmount, InvoiceNumber, NetworkId, ServerNumber, SettlementAmount,
		/// TransactionDate, TransactionTime, CardType, the five HealthCare items,
		/// CustomerDefinedData, CVVResult, CAVVCode and CardLevelResult, in that order.
		/// </summary>
		internal vj T = new vj();
		internal vj A = new vj();
		internal vj W = new vj();
		internal vj J = new vj();
		internal vj H = new vj();
		internal vj G = new vj();
		internal vj dcn = new vj();
		internal vj U = new vj();
		internal vj dco = new vj();
		internal vj L = new vj();
		internal vj dcp = new vj();
		internal vj M = new vj();
		internal vj E = new vj();
		internal vj o = new vj();
		internal vj B = new vj();
		internal vj I = new vj();
		internal vj R = new vj();
		internal vj c = new vj();
		internal vj n = new vj();
		internal vj k = new vj();
		/// <summary>
		/// The fields from dcr through AY hold DeviceID, POSEntryModeCOF, MITTransactionId,
		/// MessageReasonCode, POSEnvironmentCode, UnattendedIndicator, VendorId, SoftwareId,
		/// HardwareSerialNum, AID, CardAuthCode, EMVData, EMVEntryDataSource, PSN and TransCount.
		/// </summary>
		protected internal vj dcr = new vj();
		protected internal vj dcs = new vj();
		protected internal vj dct = new vj();
		protected internal vj dcu = new vj();
		protected internal vj F = new vj();
		protected internal vj dcv = new vj();
		protected internal vj AT = new vj();
		protected internal vj AA = new vj();
		protected internal vj AW = new vj();
		protected internal vj AJ = new vj();
		protected internal vj AH = new vj();
		protected internal vj AG = new vj();
		protected internal vj Ad = new vj();
		protected internal vj AU = new vj();
		protected internal vj AY = new vj();
		/// <summary>
		/// level2Data can be set to null through Ui. Every reader below checks it for null or
		/// recreates it before use.
		/// </summary>
		private SDD level2Data = new SDD();
		private SPy cardData = new SPy();
		private SDA hotelData = new SDA();
		private SPv validator = new SPv();

	    /// <summary>
	    /// Any vC thrown by the defaults in OJ is swallowed, so construction always succeeds.
	    /// </summary>
	    public SAh()
	    {
	    	try 
	    	{
	            OJ();
            }
            catch (vC)
	    	{
            }
        }

		/// <summary>
		/// The getters from O() to OD() return either a plain field or the K() text of the matching
		/// field, with no further checks.
		/// </summary>
		public int O()
		{
			return dcz;
		}

		public string s()
		{
			return T.K();
		}

		public string b()
		{
			return A.K();
		}

		/// <summary>
		/// Card expiry, number and entry source live in cardData, not in this class's own fields.
		/// </summary>
		public int e()
		{
			return cardData.u();
		}

		public int l()
		{
			return cardData.q();
		}

		public string x()
		{
			return cardData.N();
		}

		public string a()
		{
			return dcp.K();
		}

		public string m()
		{
            return W.K();
		}

		public int K()
		{
			return cardData.e();
		}

		public int V()
		{
			return dda;
		}

		public string t()
		{
			return J.K();
		}

		public bool z()
		{
			return dcw;
		}

		public int WH()
		{
			return dcx;
		}

		public string WW()
		{
			return H.K();
		}

		public string WO()
		{
			return G.K();
		}

		public string Wr()
		{
			return dcn.K();
		}

		public string Wy()
		{
            return U.K();
		}

		public string Wf()
		{
			return dco.K();
		}

		public string Wc()
		{
            return L.K();
		}

		public int WD()
		{
			return dcy;
		}

		public int WQ()
		{
			return ddb;
		}

		public string WU()
		{
			return M.K();
		}

		public string WJ()
		{
			return E.K();
		}

		public string Ws()
		{
			return o.K();
		}

		public string Wb()
		{
			return B.K();
		}

		public string We()
		{
			return I.K();
		}

		public string WI()
		{
			return R.K();
		}

		public string WG()
		{
			return c.K();
		}

		public string Wl()
		{
            return n.K();
		}

		public string Wx()
		{
            return k.K();
		}

		public bool Wa()
		{
			return dcq;
		}

		public string Wm()
		{
			return dcr.K();
		}

		public string Wp()
		{
			return dcs.K();
		}

		public string Wn()
		{
			return dct.K();
		}

		public string WK()
		{
			return dcu.K();
		}

		public string WV()
		{
            return F.K();
		}

		public string Wt()
		{
			return dcv.K();
		}

		public string Wz()
		{
			return AW.K();
		}

		public string OH()
		{
			return AA.K();
		}

		public string OW()
		{
			return AT.K();
		}

		public string OO()
		{
			return AJ.K();
		}

		public string Or()
		{
			return AH.K();
		}

		public string Oy()
		{
			return AG.K();
		}

		public string Of()
		{
			return Ad.K();
		}

		public string Oc()
		{
			return AU.K();
		}

		public string OD()
		{
			return AY.K();
		}

		/// <summary>
		/// The setters from w to cw store their value as given, with no validator call. They cover
		/// CreditPrepaid, the healthcare items, CustomerDefinedData, CVVResult, CAVVCode and
		/// CardLevelResult.
		/// </summary>
		public int w(bool value)
		{
			dcq = value;
			return 0;
		}

		public int Y(string value)
		{
			return M.TI(value);
		}

		public int q(string value)
		{
			return E.TI(value);
		}

		public int m(string value)
		{
			return o.TI(value);
		}

		public int j(string value)
		{
			return B.TI(value);
		}

		public int K(string value)
		{
			return I.TI(value);
		}

		public int i(string value)
		{
			return R.TI(value);
		}

		public int d(string value)
		{
			return c.TI(value);
		}
		
		public int P(string value)
		{
            return n.TI(value);
		}

		public int cw(string value)
		{
            return k.TI(value);
		}

		/// <summary>
		/// Each setter of this form passes its field and a fixed per-field number to validator.z.
		/// The number is 6 here, and it reaches 510 for EMVData.
		/// </summary>
		public int cc(string value)
		{
			return validator.z(T, value, 6);
		}

		public int cU(string value)
		{
			return validator.z(A, value, 1);
		}

		public int cY(string value)
		{
			return validator.z(W, value, 2);
		}

		public int cq(bool value)
		{
			dcw = value;
			return 0;
		}

		public int cm(string value)
		{
			return validator.z(H, value, 16);
		}

		public int cL(string value)
		{
			return validator.z(G, value, 2);
		}

		public int cj(string value)
		{
			return validator.z(U, value, 9);
		}

		public int cK(string value)
		{
			return validator.z(dco, value, 6);
		}

		public int cH(string value)
		{
			return validator.z(L, value, 6);
		}

		/// <summary>
		/// GratuityAmount is the one field that goes through validator.s, which takes two numbers
		/// (8 and 4).
		/// </summary>
		public int cS(string value)
		{
			return validator.s(J, value, 8, 4);
		}

		public int cv(string value)
		{
			return validator.z(dcn, value, 8);
		}

		/// <summary>
		/// Setting the card number triggers Os straight away, so a card type code is derived
		/// whenever CardType is still empty.
		/// </summary>
		public int ci(string value)
		{
			int result = cardData.XQ(value);
			Os();
			return result;
		}

		public int cX(int value)
		{
			return cardData.Xk(value);
		}

		public int cT(int value)
		{
			return cardData.Xc(value);
		}

		public int cn(int value)
		{
			return cardData.XU(value);
		}

		public int cd(int value)
		{
			// Accepts 0 through 4. For example, 5 throws vC 511 and leaves dcx unchanged.
			if (value < 0 || !(value < 5))
				throw new vC(511, "Invalid Industry Type.");

			dcx = value;
			return 0;
		}

		public int cA(int value)
		{
			// Values 2 and 5, and anything outside 1 to 6, throw vC 511.
			switch (value)
			{
				case 1:
				case 3:
				case 4:
				case 6:
					dcy = value;
					return 0;
				default:
					throw new vC(511, "Invalid transaction type.");
			}
		}

		public int cP(int value)
		{
			if (value < 0 || !(value < 2))
                throw new vC(511, "Invalid value for AmountStatus.");

			dcz = value;
			return 0;
		}

		public int cG(int value)
		{
			if (value < 0 || !(value < 2))
				throw new vC(511, "Invalid value for GoodsIndicator.");

			dda = value;
			return 0;
		}

		public int co(int value)
		{
			// The check rejects only negative values and values above 2400, so 0 is accepted; OJ
			// relies on this when it calls co(0).
			if (value < 0 || value > 2400)
                throw new vC(511, "Invalid SequenceNumber. The valid range is 1-2400, inclusive.");

			ddb = value;
			return 0;
		}

		public int cB(string value)
		{
			return dcp.TI(value);
		}

		public int cE(string value)
		{
			// Throws vC 593 unless b(value) is 0 or 4. The exception text describes this as a
			// four-character DeviceID.
			if (this.b(value) != 0 && !(this.b(value) == 4))
				throw new vC(593, "DeviceID must be 4 characters long (zero-fill if specified value is less than 4 characters)");

			return dcr.TI(value);
		}

		public int cr(string value)
		{
			return validator.z(dcs, value, 1);
		}

		public int cf(string value)
		{
			return validator.z(dct, value, 15);
		}

		public int cZ(string value)
		{
			return validator.z(dcu, value, 4);
		}

		public int Uw(string value)
		{
            return validator.z(F, value, 1);
		}

		public int Uc(string value)
		{
			// Follows the same pattern as cE, but the allowed b(value) results are 0 and 2.
			if (this.b(value) != 0 && !(this.b(value) == 2))
				throw new vC(593, "UnattendedIndicator has an invalid value.");

			return dcv.TI(value);
		}

		public int UU(string value)
		{
            return validator.z(AW, value, 20);
		}

		public int UY(string value)
		{
            return validator.z(AA, value, 4);
		}

		public int Uq(string value)
		{
			return validator.z(AT, value, 4);
		}

		/// <summary>
		/// AID is the only field checked through validator.o, with the three numbers 14, 32 and 1.
		/// </summary>
		public int Um(string value)
		{
			return validator.o(AJ, value, 14, 32, 1);
		}

		public int UL(string value)
		{
			return validator.z(AH, value, 1);
		}

		public int Uj(string value)
		{
			return validator.z(AG, value, 510);
		}

		public int UK(string value)
		{
			return validator.z(Ad, value, 2);
		}

		public int UH(string value)
		{
			return validator.z(AU, value, 2);
		}

		public int US(string value)
		{
			return validator.z(AY, value, 6);
		}

		/// <summary>
		/// These accessors hand out the live hotel and level-2 objects, so changes made to a
		/// returned object affect later XML and packet output.
		/// </summary>
		public SDA OQ()
		{
			return hotelData;
		}

		public SDD OU()
		{
			return level2Data;
		}

		public void Uv(SDA value)
		{
			hotelData = value;
		}

		public void Ui(SDD value)
		{
			level2Data = value;
		}
		
		/// <summary>
		/// Resets every field in turn. Most string fields get A(), but AT and AA are seeded with
		/// fixed strings. The int fields go back through their own setters: industry type 0,
		/// transaction type 3, and 0 for amount status, goods indicator and sequence.
		/// </summary>
		internal int OJ()
		{
			T.A();
			A.A();
            W.A();

			J.A();

			H.A();
			G.A();
			dcn.A();
            U.A();
			dco.A();
            L.A();
			dcp.A();
			M.A();
			E.A();
			o.A();
			B.A();
			I.A();
			R.A();
			c.A();
            n.A();
            k.A();

			dcq = false;
			dcr.A();
			dcs.A();
			dct.A();
			dcu.A();
			F.A();
			dcv.A();
			AT.TI("0076");
			AA.TI("010C");
			AW.A();

			dcw = false;
			cd(0);
			cA(3);
			cP(0);
			cG(0);
			co(0);

			// level2Data is the only sub-object checked for null here.
			if (level2Data != null)
				level2Data.Y();
			cardData.Bw();
			hotelData.Y();

			AJ.A();
			AH.A();
			AG.A();
			Ad.A();
			AU.A();
            AY.A();

			return 0;
		}

		/// <summary>
		/// Resets through OJ before anything else, so a null or empty string leaves the record at
		/// its defaults and returns 0. Each element is then passed to its validating setter in a
		/// fixed order. A vC thrown part way through therefore leaves the earlier fields filled in
		/// and the later ones at their defaults.
		/// </summary>
		public int UX(string xml)
		{
			int result = 0;
			OJ();

			if (xml == null)
				return 0;
			else if (xml.Length == 0)
				return 0;
			else
			{
				// reader.s, P and C supply int, string and bool values respectively, matching the
				// setter each result is passed to.
				ki parser = new ki(this, new object());
				SPb reader = new SPb();

				parser.Wd(true);
				parser.We(xml);

                cP(reader.s(parser, "/PaymentechAggregate/AmountStatus"));
                cc(reader.P(parser, "/PaymentechAggregate/ApprovalCode"));
                cU(reader.P(parser, "/PaymentechAggregate/AuthSource"));
				cX(reader.s(parser, "/PaymentechAggregate/CardExpMonth"));
                cT(reader.s(parser, "/PaymentechAggregate/CardExpYear"));
                // CardNumber is applied before CardType, so Os may derive a type code that cB then
                // receives the XML value for.
                ci(reader.P(parser, "/PaymentechAggregate/CardNumber"));
                cB(reader.P(parser, "/PaymentechAggregate/CardType"));
                cY(reader.P(parser, "/PaymentechAggregate/ECI"));
                cn(reader.s(parser, "/PaymentechAggregate/EntryDataSource"));
                cG(reader.s(parser, "/PaymentechAggregate/GoodsIndicator"));
                cS(reader.P(parser, "/PaymentechAggregate/GratuityAmount"));
                cd(reader.s(parser, "/PaymentechAggregate/IndustryType"));
                cm(reader.P(parser, "/PaymentechAggregate/InvoiceNumber"));
                cL(reader.P(parser, "/PaymentechAggregate/NetworkId"));
                cv(reader.P(parser, "/PaymentechAggregate/ServerNumber"));
                cj(reader.P(parser, "/PaymentechAggregate/SettlementAmount"));
                cK(reader.P(parser, "/PaymentechAggregate/TransactionDate"));
                cH(reader.P(parser, "/PaymentechAggregate/TransactionTime"));
                cA(reader.s(parser, "/PaymentechAggregate/TransactionType"));
                co(reader.s(parser, "/PaymentechAggregate/SequenceNumber"));
                i(reader.P(parser, "/PaymentechAggregate/CustomerDefinedData"));
                d(reader.P(parser, "/PaymentechAggregate/CVVResult"));
                P(reader.P(parser, "/PaymentechAggregate/CAVVCode"));
                cw(reader.P(parser, "/PaymentechAggregate/CardLevelResult"));
                w(reader.C(parser, "/PaymentechAggregate/CreditPrepaid"));
                cE(reader.P(parser, "/PaymentechAggregate/DeviceID"));
                cr(reader.P(parser, "/PaymentechAggregate/POSEntryModeCOF"));
                cf(reader.P(parser, "/PaymentechAggregate/MITTransactionId"));
                cZ(reader.P(parser, "/PaymentechAggregate/MessageReasonCode"));
                Uw(reader.P(parser, "/PaymentechAggregate/POSEnvironmentCode"));
                Uc(reader.P(parser, "/PaymentechAggregate/UnattendedIndicator"));
                UU(reader.P(parser, "/PaymentechAggregate/HardwareSerialNum"));
                UY(reader.P(parser, "/PaymentechAggregate/SoftwareId"));
                Uq(reader.P(parser, "/PaymentechAggregate/VendorId"));
                Um(reader.P(parser, "/PaymentechAggregate/AID"));
                UH(reader.P(parser, "/PaymentechAggregate/PSN"));
                UL(reader.P(parser, "/PaymentechAggregate/CardAuthCode"));
                Uj(reader.P(parser, "/PaymentechAggregate/EMVData"));
                UK(reader.P(parser, "/PaymentechAggregate/EMVEntryDataSource"));
                US(reader.P(parser, "/PaymentechAggregate/TransCount"));
				
                // The HealthCare elements are read only when the indicator is true; otherwise
                // those five fields keep their OJ defaults.
                cq(reader.C(parser, "/PaymentechAggregate/HealthCareIndicator"));
				if (z())
				{
                    Y(reader.P(parser, "/PaymentechAggregate/HealthCare/MedicalItemsTotal"));
                    q(reader.P(parser, "/PaymentechAggregate/HealthCare/PrescriptionItems"));
                    m(reader.P(parser, "/PaymentechAggregate/HealthCare/ClinicItems")); 
                    j(reader.P(parser, "/PaymentechAggregate/HealthCare/VisionItems"));
                    K(reader.P(parser, "/PaymentechAggregate/HealthCare/DentalItems"));
				}

				// Recreates the sub-objects if Ui or Uv set them to null, so the Level2Data and
				// HotelInfo subtrees always have a target.
				if (level2Data == null)
					level2Data = new SDD();
				if (hotelData == null)
					hotelData = new SDA();

				level2Data.s(reader.w(parser, "/PaymentechAggregate/Level2Data"));
				hotelData.F(reader.w(parser, "/PaymentechAggregate/HotelInfo"));

				return result;
			}
		}

		/// <summary>
		/// Writes the aggregate element with the same element names that UX reads. Q is used for
		/// int values and W for strings.
		/// </summary>
		internal int UT(vj writer)
		{
			int result = 0;

			writer.A("<PaymentechAggregate>");
			SPj.Q(writer, "AmountStatus", O());
			SPj.W(writer, "ApprovalCode", s());
			SPj.W(writer, "AuthSource", b());
			SPj.Q(writer, "CardExpMonth", e());
			SPj.Q(writer, "CardExpYear", l());
			SPj.W(writer, "CardNumber", x());
			SPj.W(writer, "CardType", a());
			SPj.W(writer, "ECI", m());
			SPj.Q(writer, "EntryDataSource", K());
			SPj.Q(writer, "GoodsIndicator", V());
			SPj.W(writer, "GratuityAmount", t());
			SPj.Q(writer, "IndustryType", WH());
			SPj.W(writer, "InvoiceNumber", WW());
			SPj.W(writer, "NetworkId", WO());
			SPj.W(writer, "ServerNumber", Wr());
			SPj.W(writer, "SettlementAmount", Wy());
			SPj.W(writer, "TransactionDate", Wf());
			SPj.W(writer, "TransactionTime", Wc());
			SPj.Q(writer, "TransactionType", WD());
			SPj.Q(writer, "SequenceNumber", WQ());
			SPj.W(writer, "CustomerDefinedData", WI());
			SPj.W(writer, "CVVResult", WG());
            SPj.W(writer, "CAVVCode", Wl());
            SPj.W(writer, "CardLevelResult", Wx());
			// CreditPrepaid is written as "True" or "False", while HealthCareIndicator below is
			// written in lower case.
			SPj.W(writer, "CreditPrepaid", Wa() ? "True" : "False");
			SPj.W(writer, "DeviceID", Wm());
			SPj.W(writer, "POSEntryModeCOF", Wp());
			SPj.W(writer, "MITTransactionId", Wn());
			SPj.W(writer, "MessageReasonCode", WK());
            SPj.W(writer, "POSEnvironmentCode", WV());
            SPj.W(writer, "UnattendedIndicator", Wt());
			SPj.W(writer, "HardwareSerialNum", Wz());
			SPj.W(writer, "SoftwareId", OH());
			SPj.W(writer, "VendorId", OW());
			SPj.W(writer, "AID", OO());
			SPj.W(writer, "PSN", Oc());
			SPj.W(writer, "CardAuthCode", Or());
			SPj.W(writer, "EMVData", Oy());
			SPj.W(writer, "EMVEntryDataSource", Of());
			SPj.W(writer, "TransCount", OD());

			SPj.W(writer, "HealthCareIndicator", z() ? "true" : "false");
			
			if (z())
			{
				writer.A("<HealthCare>");
				SPj.W(writer, "MedicalItemsTotal", WU());
				SPj.W(writer, "PrescriptionItems", WJ());
				SPj.W(writer, "ClinicItems", Ws());
				SPj.W(writer, "VisionItems", Wb());
				SPj.W(writer, "DentalItems", We());
				writer.A("</HealthCare>");
			}

			if (level2Data != null)
			{
				level2Data.x(writer);
			}

			// HotelInfo is written only for industry type 4, even when hotelData holds values.
			if (WH().Equals(4) && hotelData != null)
			{
				hotelData.i(writer);
			}

			writer.A("</PaymentechAggregate>");
			return result;
		}

		/// <summary>
		/// Leaves an existing CardType alone. Otherwise it maps the result of SPW.i on the card
		/// number to a two-letter code: 1 or 7 give "VI", 2 or 8 give "MC", and 3, 4, 5, 6 and 9
		/// each have their own code. Any other result returns 0 and leaves dcp as it was.
		/// </summary>
		internal int Os()
		{
			if (dcp.g() > 0)
				return 0;

			switch (SPW.i(x()))
			{
				case 1:
				case 7:
                    return dcp.TI("VI");
				case 2:
				case 8:
                    return dcp.TI("MC");
				case 3:
                    return dcp.TI("AE");
				case 4:
                    return dcp.TI("DS");
				case 5:
                    return dcp.TI("DC");
				case 6:
                    return dcp.TI("JC");
				case 9:
                    return dcp.TI("CU");
			}

			return 0;
		}

		/// <summary>
		/// Builds the packet in a fixed positional order. Runs of b(28) calls with nothing written
		/// between them keep the positions of unused fields, so adding or removing a call moves
		/// every later field. Os runs first so that a card type code is present.
		/// </summary>
		internal int Un(SPU packet)
		{
			Os();

			packet.b(2);
			packet.e(WQ(), 6, '0');
			packet.Y('F');
			packet.P("00000000");
			packet.P(GetTransactionCode());
			packet.Y((O() == 0) ? 'A' : 'C');
			// A non-empty EMVEntryDataSource takes precedence. Otherwise SPv.PI converts
			// cardData's entry data source number.
			packet.P((this.b(Of()) > 0) ? Of() : SPv.PI(cardData.e()));
			packet.P(cardData.N());
			packet.b(28);
			packet.e(cardData.u(), 2, '0');
			packet.e(cardData.q(), 2, '0');
			packet.P(Wy());
			packet.b(28);
			packet.b(28);
			packet.b(28);
			packet.b(28);

			// Date, time, approval code, card type, network id and auth source are written through
			// d with widths 6, 6, 6, 2, 2 and 1.
			packet.d(Wf(), 6);
			packet.d(Wc(), 6);
			packet.d(s(), 6);
			packet.d(a(), 2);
			packet.d(WO(), 2);
			packet.d(b(), 1);
			packet.b(28);

			// Only a healthcare record writes 'M' here; other records leave this position empty.
			if (dcw)
				packet.Y('M');

			packet.b(28);

			WriteIndustryData(packet);

			packet.b(28);

			WriteLevel2Data(packet);

			packet.b(28);
			packet.b(28);
			packet.b(28);
			packet.b(28);

			WriteExtensionFields(packet);

			// The closing calls b(30) and b(3) end every packet, after the extension fields.
			packet.b(30);
			packet.b(3);

			return 0;
		}
		
		/// <summary>
		/// Writes an industry block chosen by dcx. Case 3 writes "002", case 4 "003", case 0 "004",
		/// case 1 "007" and case 2 "013", each followed by its own fields. The invoice number's
		/// width and fill change per case: 6 with space fill for case 3, 6 with zero fill for cases
		/// 4 and 0, 9 with space fill for case 1, and 16 with space fill for case 2.
		/// </summary>
		private int WriteIndustryData(SPU packet)
		{
			int result = 0;

			switch (WH())
			{
				case 3:
					packet.P("002");
					packet.q(WW(), 6, ' ');
					packet.P("02");
					// An empty gratuity, or one equal to "0", is replaced in J with "0.00" before
					// writing. The record's stored value changes as a result, so later calls to
					// t() and UT see "0.00".
					if (J.g() == 0 || J.Tf("0"))
						J.TI("0.00");
					packet.O(t(), 8, '0');
					packet.O(Wr(), 8, '0');
					break;
				case 4:
					// Throws vC 593 for hotel records when Uv has set hotelData to null.
					if (hotelData == null)
						throw new vC(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
					packet.P("003");
					packet.O(WW(), 6, '0');
					packet.e(hotelData.K(), 2, '0');
					packet.d(hotelData.P(), 6);
					packet.d(hotelData.N(), 6);
					packet.e(hotelData.d(), 1, '0');
					packet.q(hotelData.C(), 6, '0');
					// Stores "0.00" into hotelData when its amount is empty, and so changes the
					// caller's object as a side effect.
					if (this.b(hotelData.g()) == 0)
						hotelData.P("0.00");
					packet.O(hotelData.g(), 8, '0');
					break;
				case 0:
					packet.P("004");
					packet.O(WW(), 6, '0');
					// Case 0 pads the rest of its block with twenty zero characters.
					packet.P("00000000000000000000");
					break;
				case 1:
					packet.P("007");
					packet.q(WW(), 9, ' ');
					packet.d(m(), 1);
					break;
				case 2:
					packet.P("013");
					packet.q(WW(), 16, ' ');
					packet.O(m(), 2, '0');
					packet.P(V() == 0 ? "P " : "D ");
					break;
			}

			return result;
		}
		
		/// <summary>
		/// Writes nothing for healthcare records, for industry types 3 and 4, or when level2Data is
		/// null. Otherwise level2Data.h returns the result.
		/// </summary>
		private int WriteLevel2Data(SPU packet)
		{
			if (dcw)
				return 0;

			if (WH() == 3 || WH() == 4)
				return 0;

			if (level2Data == null)
				return 0;

			return level2Data.h(packet);
		}

        /// <summary>
        /// Writes a tag, the value and b(28) only when b(value) is not 0. An empty optional field
        /// therefore leaves no trace in the packet.
        /// </summary>
        private int WriteOptionalField(SPU packet, string tag, string value)
        {
            int result = 0;

            if (this.b(value) == 0)
                return 0;

            packet.P(tag);
            packet.P(value);
            packet.b(28);

            return result;
        }

        /// <summary>
        /// Writes the tagged groups that follow the fixed positions. P1 and P2 are always written.
        /// DP, MT and UT depend on their fields, and the healthcare, CD, VB, VC and HC groups are
        /// added only when they have content. The EMV groups are written only when EMVData is
        /// non-empty.
        /// </summary>
        private int WriteExtensionFields(SPU packet)
        {
            int result = 0;
            SPU healthCareData = new SPU();
            bool hasEmvData = AG.g() > 0;

            packet.P("P1");
            packet.P(AT.K());
            packet.P(AA.K());
            packet.q(AW.K(), 20, ' ');
            packet.b(28);

            packet.P("P2");
			// The P2 strings differ only in their leading characters, chosen by whether EMV data
			// is present. "FF" is added only in the EMV case.
			packet.P(hasEmvData ? "72A0000000000000" : "62A0000000000000");
			packet.P("4C");
			packet.P("40");

			if (hasEmvData)
			{
				packet.P("FF");
			}
			packet.P("10");
			packet.P("76");
			packet.P("08");
			packet.b(28);

			if (dcr.g() > 0)
			{
				packet.P("DP");
				packet.P(dcr.K());
				packet.b(28);
			}

			// MT is written only with a POSEntryModeCOF value. "VI" always writes it, using zero
			// or space defaults for missing parts. "DS", "DC", "JC" and "CU" need a
			// MITTransactionId and use a fixed "0000" reason code. Other card types write no MT
			// group.
			if (this.b(Wp()) > 0)
			{
				if (a() == "VI")
				{
					packet.P("MT");
					packet.P((this.b(Wn()) > 0) ? Wn() : "000000000000000");
					packet.P((this.b(WK()) > 0) ? WK() : "0000");
					packet.P(Wp());
					packet.P("000000000000");
					packet.P(" ");
					packet.P((this.b(WV()) > 0) ? WV() : " ");
					packet.P(" ");
					packet.P("Y");
					packet.b(28);
				}
				else if ((a() == "DS" || a() == "DC" || a() == "JC" || a() == "CU") && (this.b(Wn()) > 0))
				{
					packet.P("MT");
					packet.P(Wn());
					packet.P("0000");
					packet.P(Wp());
					packet.P("000000000000");
					packet.P(" ");
					packet.P((this.b(WV()) > 0) ? WV() : " ");
					packet.P(" ");
					packet.P(" ");
					packet.b(28);
				}
			}
			
			if (dcv.g() > 0)
			{
				packet.P("UT");
				packet.P(dcv.K());
				packet.b(28);
			}

			// The healthcare items are collected in a separate SPU and emitted later under the HC
			// tag. They are built only when the flag is set and MedicalItemsTotal is non-empty.
			// Each item present gets a two-character tag and a nine-wide zero-filled amount.
			if (this.dcw && M.g() > 0)
			{
				healthCareData.P("4S");
				healthCareData.O(M.K(), 9, '0');
				if (E.g() > 0)
				{
					healthCareData.P("4U");
					healthCareData.O(E.K(), 9, '0');
				}
				if (B.g() > 0)
				{
					healthCareData.P("4V");
					healthCareData.O(B.K(), 9, '0');
				}
				if (o.g() > 0)
				{
					healthCareData.P("4W");
					healthCareData.O(o.K(), 9, '0');
				}
				if (I.g() > 0)
				{
					healthCareData.P("4X");
					healthCareData.O(I.K(), 9, '0');
				}
			}

			WriteOptionalField(packet, "CD", WI());
			WriteOptionalField(packet, "VB", Wl());

			// CardLevelResult is copied into a local cardLevel. A g() of 1 leads to TX(' ') on
			// that local only, so field k is not altered.
			vj cardLevel = new vj();
			cardLevel.TI(Wx());
			if (cardLevel.g() == 1)
				cardLevel.TX(' ');

			WriteOptionalField(packet, "VC", cardLevel.K());
			WriteOptionalField(packet, "HC", healthCareData.BI());
			
			if (hasEmvData)
			{
				if (AJ.g() > 0)
				{
					packet.P("AI");
					packet.P(AJ.K());
					packet.b(28);
				}
				
				if (AH.g() > 0)
				{
					packet.P("CR");
					packet.TI(AH.K(), 1);
					packet.b(28);
				}
				
				packet.P("EM");
				// EM carries AG.g() zero-padded to three places, followed by the EMV text itself.
				packet.e(AG.g(), 3, '0');
				packet.P(AG.K());
				packet.b(28);
			
				if (AU.g() > 0)
				{
					packet.P("PS");
					packet.TI(AU.K(), 2);
					packet.b(28);
				}
				
				if (AY.g() > 0)
				{
					packet.P("TS");
					packet.O(AY.K(), 6, '0');
					packet.b(28);
				}
			}

			return result;
		}

        /// <summary>
        /// Maps the four transaction types that cA accepts to two-digit codes. Any other dcy value
        /// gives two spaces.
        /// </summary>
        private string GetTransactionCode()
        {
            switch (WD())
            {
                case 1: 
                    return "01";
                case 3: 
                    return "03"; 
                case 4: 
                    return "04"; 
                case 6: 
                    return "06";
                default:
                    return "  ";
            }
        }
				
        public static char Q = (char)0x03;
		
	}

	// ___________________________________________________________________________________________
	//                                                                    class SAC
	internal sealed class SAC : WO
	{
		/// <summary>
		/// Assigned only when the constructor's component is an SRG. Otherwise errors passed to B
		/// are dropped.
		/// </summary>
		private SRG owner = null;

		/// <summary>
		/// Every public member below forwards to this single SAh, so SAC adds no state of its own
		/// beyond owner.
		/// </summary>
		internal SAh X = new SAh();

		/// <summary>
		/// Calls i(), which runs OJ again on an SAh whose constructor already ran it. Any vC is
		/// swallowed.
		/// </summary>
		public SAC (Object component, object context) : base(context)
		{
			if (component is SRG)
			{
				this.owner = (SRG)component;
			}

			try
			{
				this.i();
			}
			catch (vC) {  }
		}

		/// <summary>
		/// Serializes the record into a fresh vj through UT and returns its K() text.
		/// </summary>
		public string C()
		{
			vj writer = new vj();
			this.X.UT(writer);

			return writer.K();
		}

		public override  void B(int code, string message)
		{
			if (this.owner != null)
				this.owner.FireError(code, message);
		}

		public int i()
		{
			return this.X.OJ();
		}

		public int XL (string value)
		{
			return this.X.UX(value);
		}

		public int O()
		{
			return this.X.O();
		}

		public string l()
		{
			return this.X.s();
		}

		public string b()
		{
			return this.X.b();
		}

		public int w()
		{
			return this.X.e();
		}

		public int Y()
		{
			return this.X.l();
		}

		public string j()
		{
			return this.X.x();
		}

		public string d()
		{
			return this.X.a();
		}

		public string N()
		{
			return this.X.m();
		}

		public int V()
		{
			return this.X.K();
		}

		public int x()
		{
			return this.X.V();
		}

		public string e()
		{
			return this.X.t();
		}

		public int rC()
		{
			return this.X.WH();
		}

		public string rr()
		{
			return this.X.WW();
		}

		public string rp()
		{
			return this.X.WO();
		}

		public string rk()
		{
			return this.X.Wr();
		}

		public string ri()
		{
			return this.X.Wy();
		}

		public string rG()
		{
			return this.X.Wf();
		}

		public string rU()
		{
			return this.X.Wc();
		}

		public int rf()
		{
			return this.X.WD();
		}

		public int rO()
		{
			return this.X.WQ();
		}

		public string rM()
		{
			return this.X.WG();
		}

        public int XI(int value)
        {
            return this.X.cP(value);
        }

		public int XB(string value)
		{
			return this.X.cc(value);
		}

		public int XX(string value)
		{
			return this.X.cU(value);
		}

		public int Xv(string value)
		{
			return this.X.ci(value);
		}

		public int Xr(int value)
		{
			return this.X.cX(value);
		}

		public int Xf(int value)
		{
			return this.X.cT(value);
		}

		public int Xy(int value)
		{
			return this.X.cn(value);
		}

		public int Xp(string value)
		{
			return this.X.cB(value);
		}

		public int XH(string value)
		{
			return this.X.cY(value);
		}

		public int XE(int value)
		{
			return this.X.cG(value);
		}

		public int XD(string value)
		{
			return this.X.cm(value);
		}

		public int Xn(string value)
		{
			return this.X.cL(value);
		}

		public int XM(string value)
		{
			return this.X.cj(value);
		}

		public int XS(string value)
		{
			return this.X.cK(value);
		}

		public int Xo(string value)
		{
			return this.X.cH(value);
		}

		/// <summary>
		/// cA validates first, so an invalid type throws before AuthSource or NetworkId change. For
		/// type 6, AuthSource becomes "9". For every accepted type, NetworkId is reset to "00".
		/// </summary>
		public int XU(int value)
		{
			int result = 0;
			this.X.cA(value);
			if (value == 6)
				XX("9");
			Xn("00");
			return result;
		}

		public int Xc(string value)
		{
			return this.X.cS(value);
		}

		public int Xk(string value)
		{
			return this.X.cv(value);
		}

		public int XW(int value)
		{
			return this.X.cd(value);
		}

		public int XQ(int value)
		{
			return this.X.co(value);
		}

		public int XA(string value)
		{
			return this.X.d(value);
		}

		public SDA rl()
		{
			return this.X.OQ();
		}
		
		public SDD rQ()
		{
			return this.X.OU();
		}

		public void XZ(SDA value)
		{
			this.X.Uv(value);
		}
		
		public void vJ(SDD value)
		{
			this.X.Ui(value);
		}

		/// <summary>
		/// Dispatches by property name through h. d() selects a read, which returns the current
		/// value, or a write, which stores Q() and returns "". The "Healthcare" write uses C() and
		/// a read returns "True" or "False". Names that match none of the branches go to base.TT.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if(property.h("Healthcare")) 
			{
				if (property.d()) 
				{
					return this.X.z() ? "True" : "False";
				} else 
				{
					this.X.cq(property.C());
					return "";
				}
			} 
			else if(property.h("MedicalItemsTotal")) 
			{
				if (property.d()) 
				{
					return this.X.WU();
				} else 
				{
					this.X.Y(property.Q());
					return "";
				}
			} 
			else if(property.h("PrescriptionItems")) 
			{
				if (property.d()) 
				{
					return this.X.WJ();
				} else 
				{
					this.X.q(property.Q());
					return "";
				}
			} 
			else if(property.h("VisionItems")) 
			{
				if (property.d()) 
				{
					return this.X.Wb();
				} else 
				{
					this.X.j(property.Q());
					return "";
				}
			} 
			else if(property.h("ClinicItems")) 
			{
				if (property.d()) 
				{
					return this.X.Ws();
				} else 
				{
					this.X.m(property.Q());
					return "";
				}
			} 
			else if(property.h("DentalItems")) 
			{
				if (property.d()) 
				{
					return this.X.We();
				} else 
				{
					this.X.K(property.Q());
					return "";
				}
			} 
			else if(property.h("CardLevelResult")) 
			{
				if (property.d()) 
				{
					return this.X.Wx();
				} else 
				{
					this.X.cw(property.Q());
					return "";
				}
			} 
			else if(property.h("CAVVCode")) 
			{
				if (property.d()) 
				{
					return this.X.Wl();
				} else 
				{
					this.X.P(property.Q());
					return "";
				}
			} 
			else if(property.h("CustomerDefinedData")) 
			{
				if (property.d()) 
				{
					return this.X.WI();
				} else 
				{
					this.X.i(property.Q());
					return "";
				}
			} 
			else if(property.h("DeviceID")) 
			{
				if (property.d()) 
				{
					return this.X.Wm();
				} else 
				{
					this.X.cE(property.Q());
					return "";
				}
			} 
			else if(property.h("HardwareSerialNum")) 
			{
				if (property.d()) 
				{
					return this.X.Wz();
				} else 
				{
					this.X.UU(property.Q());
					return "";
				}
			} 
			else if(property.h("SoftwareId")) 
			{
				if (property.d()) 
				{
					return this.X.OH();
				} else 
				{
					this.X.UY(property.Q());
					return "";
				}
			} 
			else if(property.h("VendorId")) 
			{
				if (property.d()) 
				{
					return this.X.OW();
				} else 
				{
					this.X.Uq(property.Q());
					return "";
				}
			} 
			else 
				return base.TT(property);
		}
	}

	// ____________________________________________________________________________
	//                                                                      class SAi
	internal sealed class SAi : SDR
	{
		/// <summary>
		/// Set after TB has run in the constructor, so any B, BU or Bc call made during TB finds it
		/// null.
		/// </summary>
		private SRz owner = null;

		/// <summary>
		/// TB runs inside try so a vC from the reset or from XG(1) cannot fail construction.
		/// </summary>
		public SAi (Object component, object context) : base(component, context)
		{
		 	try
		 	{
				this.TB();
			}
			catch (vC)
		 	{ 
		 	}

			if (component is SRz)
			{
				this.owner = (SRz)component;
			}
		}
		
		public override void B(int code, string message)
		{
			if (this.owner != null)
				this.owner.FireError(code, message);
		}

		/// <summary>
		/// BU and Bc forward incoming and outgoing packet bytes to the owner's events, and do
		/// nothing without an SRz owner.
		/// </summary>
		public override void BU(byte[] data)
		{
			if (this.owner != null)
				this.owner.FireDataPacketIn(data);
		}

		public override void Bc(byte[] data)
		{
			if (this.owner != null)
				this.owner.FireDataPacketOut(data);
		}

		/// <summary>
		/// b() and XL read and write the inherited flag l, which BQ uses to relax the card-number
		/// check and to enable the extra checks at the end.
		/// </summary>
		public bool b()
		{
			return l;
		}

		public int XL(bool value)
		{
			l = value;
			return 0;
		}

		/// <summary>
		/// Rejects 0 and 3 with vC 593 before the base class sees them. Every other value goes to
		/// base.XG.
		/// </summary>
		public override int XG(int value)
		{
			switch (value) 
			{
				case 0:  
				case 3:  
					throw new vC(593, "You cannot send restaurant or retail transactions as card not present.");
				default:
					int result = base.XG(value);
					return result;
			}
		}
		
		/// <summary>
		/// Runs the base reset and then sets XG to 1, a value this override allows.
		/// </summary>
		public override void TB()
		{
			base.TB();
			XG(1);
		}

		public SDD R()
		{
			return this.y;
		}
		
		public void XI(SDD value)
		{
			this.y = value;
		}

		/// <summary>
		/// Builds a new SAF on each call from the current inherited values and from the K() text of
		/// LL, LI, LB and LX. Later changes to this object do not reach a SAF that was returned
		/// earlier.
		/// </summary>
		public SAF O()
		{
			SAF info = new SAF();

			info.d(rU());
			info.XT(fr());
			info.g(fG());
			info.a(rc());
			info.j(fD());
			info.F(fB());
			info.Y(rW());
			info.l(rQ());
			info.V(fI());
			info.N(fL());
			info.w(fT());
			info.i(rk());
			info.C(fJ());
			info.m(rA());
			info.b(rZ());
			info.dd(fX());
			info.dX(fv());
			info.O(LL.K());
			info.s(LI.K());
			info.t(LB.K());
			info.P(LX.K());

			return info;
		}

		/// <summary>
		/// Runs the checks in order and throws vC at the first one that fails. A card number is
		/// required unless l is set, and an amount is required unless vL() is 4. When XW() is 1, vL
		/// 2 and 4 are rejected, SequenceNumber must not be 0, and Xy() must be 0. An invoice
		/// number is always required. base.BQ runs only after all the checks pass.
		/// </summary>
		public override int BQ()
		{	
			if (!l && TL(w.N()) == 0)
				throw new vC(593, "You must set the card number.");

			if (TL(XA()) == 0 && vL() != 4)
				throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");

			if (XW() == 1)
			{
				if (vL() == 2 || vL() == 4)
				{
					throw new vC(593,"Void and Capture transactions are not supported in this SettlementMode.");
				}				

				if (XU() == 0)
					throw new vC(593,"When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
				
				if (Xy() != 0)
					throw new vC(593,"Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
			}
			
			if (TL(Xn()) == 0)
				throw new vC(593,"You must set an InvoiceNumber for e-commerce and direct-marketing transactions.");
			
			// When b() is true, XW() must not be 1, vL() must be 0, 3 or 4, and a void (4) needs
			// dfl to be 0 or 3, otherwise vC 508 is thrown. A magnetic stripe value is also
			// required.
			if (b())
			{
				if (XW() == 1)
					throw new vC(593,"Only Host Capture SettlementMode is supported for Pinless Debit transactions.");
			
				if (vL() != 0 && vL() != 3 && vL() != 4)
					throw new vC(593,"Only Sale, Credit, and Void transactions are supported for Pinless Debits.");

				if (vL() == 4
				           && (dfl != 0 && dfl != 3))
				{
					throw new vC(508, "Void type is not known.  Ensure that a Sale or Credit transaction was performed prior to calling VoidTransaction.");
				}				

				if (TL(w.F()) == 0)
					throw new vC(593,"You must set the card MagneticStripe.");
			}
			
			return base.BQ();
		}
	}	

	// ___________________________________________________________________________________________
	//                                                                     class SAF
	internal sealed class SAF : SAn
	{
	    public SAF()
	    {
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so reference-type fields inherited from SAn are
        /// shared between the clone and the original.
        /// </summary>
        public override object Clone() 
        {
            return this.MemberwiseClone();
        }
    }
}
