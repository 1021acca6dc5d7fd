/*
 * Holds the fields of one transaction record and moves them between three forms: setters that
 * check or format each value, an XML aggregate read by kt and written by kO, and a framed message
 * built by kL. JE resets everything; the constructor runs it, and kt runs it first, so fields
 * missing from the XML keep their defaults. kL first infers the card type through JO, then writes
 * fixed fields followed by industry, level 2 and additional data, drawing on the hotel, level2Data
 * and health care fields. Setters throw ru 511 or 593 on bad values, and such a throw stops kt
 * part way through.
 */
using System;
using calvirix;

namespace calvirix
{
	using Microsoft.VisualBasic;

	internal sealed    class Wyt:WyJ
	{

		/// <summary>
		/// Each BitPad holds one string field. Getters read it with o(); setters store it with k(),
		/// either directly or through fieldFormat with a per-field number.
		/// </summary>
		internal BitPad dna = new BitPad();
		internal BitPad q = new BitPad();
		internal BitPad w = new BitPad();
		internal BitPad U = new BitPad();
		internal BitPad y = new BitPad();
		internal BitPad o = new BitPad();
		internal BitPad dnb = new BitPad();
		internal BitPad r = new BitPad();
		internal BitPad c = new BitPad();
		internal BitPad dnc = new BitPad();
		internal BitPad t = new BitPad();
		internal BitPad j = new BitPad();
		internal BitPad m = new BitPad();
		internal BitPad s = new BitPad();
		internal BitPad l = new BitPad();
		internal BitPad G = new BitPad();
		internal BitPad D = new BitPad();
		internal BitPad H = new BitPad();
		internal BitPad x = new BitPad();
		internal BitPad dnd = new BitPad();
		internal bool dne = false;
		protected internal BitPad v = new BitPad();
		protected internal BitPad b = new BitPad();
		protected internal BitPad dnf = new BitPad();
		protected internal BitPad dng = new BitPad();
		protected internal BitPad e = new BitPad();
		protected internal BitPad z = new BitPad();

		protected internal BitPad qp = new BitPad();
		protected internal BitPad qq = new BitPad();
		protected internal BitPad qw = new BitPad();
		/// <summary>
		/// dnh marks health care data. dni, dnj, dnk, dnl and dnm hold industry type, transaction
		/// type, amount status, goods indicator and sequence number, as their setters' error
		/// messages and kO's element names show.
		/// </summary>
		internal bool dnh = false;
		internal int dni = 0;
		internal int dnj = 0;
		internal int dnk = 0;
		internal int dnl = 0;
		internal int dnm = 0;


		protected internal BitPad qU = new BitPad();
		protected internal BitPad qy = new BitPad();
		protected internal BitPad qo = new BitPad();
		protected internal BitPad qn = new BitPad();
		protected internal BitPad qr = new BitPad();
		protected internal BitPad qc = new BitPad();




		/// <summary>
		/// These three objects are replaced by reference through kB and ki, so a caller still
		/// holding the old instance no longer affects this record.
		/// </summary>
		private Wyi level2Data = new Wyi();
		private Wby card = new Wby();
		private Wys hotel = new Wys();

		private Wbn fieldFormat = new Wbn();


		public Wyt()
		{
			try
			{
				// An ru thrown by any setter during the reset is swallowed so construction still
				// completes.
				JE();
			}
			catch (ru)
			{
			}
		}


		/// <summary>
		/// Getters use short codes as names; the element name kO writes beside each call shows
		/// which field a getter returns.
		/// </summary>
		public int L()
		{
			return dnk;
		}
		public string J()
		{
			return dna.o();
		}
		public string i()
		{
			return q.o();
		}
		public int p()
		{
			return card.L();
		}
		public int Y()
		{
			return card.Y();
		}
		public string E()
		{
			return card.C();
		}
		public string A()
		{
			return t.o();
		}
		public string T()
		{
			return w.o();
		}
		public int B()
		{
			return card.g();
		}
		public int u()
		{
			return dnl;
		}
		public string n()
		{
			return U.o();
		}
		public bool F()
		{
			return dnh;
		}
		public int C()
		{
			return dni;
		}
		public string V()
		{
			return y.o();
		}
		public string R()
		{
			return o.o();
		}
		public string LW()
		{
			return dnb.o();
		}
		public string LL()
		{
			return r.o();
		}
		public string LJ()
		{
			return c.o();
		}
		public string Li()
		{
			return dnc.o();
		}


		public int Lp()
		{
			return dnj;
		}
		public int LY()
		{
			return dnm;
		}
		public string LH()
		{
			return j.o();
		}
		public string LE()
		{
			return m.o();
		}
		public string LO()
		{
			return s.o();
		}
		public string LG()
		{
			return l.o();
		}
		public string Lq()
		{
			return G.o();
		}
		public string LA()
		{
			return D.o();
		}
		public string LX()
		{
			return H.o();
		}
		public string LD()
		{
			return x.o();
		}
		public string Lm()
		{
			return dnd.o();			
		}
		public bool LT()
		{
			return dne;
		}
		public string LB()
		{
			return v.o();
		}
		public string Lu()
		{
			return b.o();			
		}
		public string Ln()
		{
			return dnf.o();
		}
		public string LK()
		{
			return dng.o();
		}
		public string LF()
		{
			return e.o();
		}
		public string LC()
		{
			return z.o();
		}
		public string LS()
		{
			return qw.o();
		}
		public string LV()
		{
			return qq.o();
		}
		public string LR()
		{
			return qp.o();
		}
		public string Lz()
		{
			return qU.o();
		}
		public string JW()
		{
			return qy.o();
		}
		public string JL()
		{
			return qo.o();			
		}
		public string JJ()
		{
			return qn.o();
		}
		public string Ji()
		{
			return qr.o();
		}
		public string Jp()
		{
			return qc.o();
		}


		public int k(bool value)
		{
			dne = value;
			return 0;
		}
		public int Q(string value)
		{
			return j.k(value);
		}
		public int C(string value)
		{
			return m.k(value);
		}
		public int p(string value)
		{
			return s.k(value);
		}
		public int i(string value)
		{
			return l.k(value);
		}
		public int B(string value)
		{
			return G.k(value);
		}
		public int L(string value)
		{
			return D.k(value);
		}
		public int d(string value)
		{
			return H.k(value);
		}
		public int V(string value)
		{
			return x.k(value);
		}
		public int E(string value)
		{
			return dnd.k(value);
		}


		public int HS(string value)
		{
			// fieldFormat.m receives the target pad, the new value and a per-field number, and its
			// return value becomes this setter's result.
			return fieldFormat.m(dna, value, 6);
		}
		public int HH(string value)
		{
			return fieldFormat.m(q, value, 1);
		}
		public int Hk(string value)
		{
			return fieldFormat.m(w, value, 2);
		}
		public int Hj(bool value)
		{
			dnh = value;
			return 0;
		}
		public int Ha(string value)
		{
			return fieldFormat.m(y, value, 16);
		}
		public int HQ(string value)
		{
			return fieldFormat.m(o, value, 2);
		}
		public int HC(string value)
		{
			return fieldFormat.m(r, value, 9);
		}
		public int Hm(string value)
		{
			return fieldFormat.m(c, value, 6);
		}
		public int Hp(string value)
		{
			return fieldFormat.m(dnc, value, 6);
		}
		public int Hr(string value)
		{
			// Hr goes through fieldFormat.F with two numbers, unlike the single-number m calls
			// around it.
			return fieldFormat.F(U, value, 8, 4);
		}
		public int Hi(string value)
		{
			return fieldFormat.m(dnb, value, 8);
		}
		public int HB(string value)
		{
			// After a new card number is stored, JO infers the card type, but only if no type is
			// set yet.
			int result = card.J(value);
			JO();
			return result;
		}
		public int Ht(int value)
		{
			return card.w(value);
		}
		public int HO(int value)
		{
			return card.g(value);
		}
		public int HL(int value)
		{
			return card.i(value);
		}
		public int Hd(int value)
		{
			// Accepts 0 through 4. C() picks the branch in WriteIndustryData, and kO writes hotel
			// data only for 4.
			if ((value < 0) || !(value < 5)) throw new ru(511, "Invalid Industry Type.");
			dni = value;
			return 0;
		}
		public int Hf(int value)
		{
			switch (value)
			{
				case 1:
				case 3:
				case 4:
				case 6:
					// Only 1, 3, 4 and 6 are accepted; TransactionTypeCode turns these into "01",
					// "03", "04" and "06".
					dnj = value;
					return 0;



				default:
					throw new ru(511, "Invalid transaction type.");
			}
		}
		public int Hy(int value)
		{
			if ((value < 0) || !(value < 2)) throw new ru(511, "Invalid value for AmountStatus.");
			dnk = value;
			return 0;
		}
		public int HN(int value)
		{
			if ((value < 0) || !(value < 2)) throw new ru(511, "Invalid value for GoodsIndicator.");
			dnl = value;
			return 0;
		}
		public int HG(int value)
		{
			// Zero is accepted despite the message, which lets JE clear the value with HG(0); 2401
			// or any negative value throws.
			if ((value < 0) || (value > 2400)) throw new ru(511, "Invalid SequenceNumber. The valid range is 1-2400, inclusive.");
			dnm = value;
			return 0;
		}
		public int HW(string value)
		{
			return t.k(value);
		}

		public int HV(string value)
		{
			// base.L is needed because this class declares its own L(string), which stores into D.
			// The value passes only if base.L returns 0 or 4.
			if ((base.L(value) != 0) && (base.L(value) != 4)) throw new ru(593, "DeviceID must be 4 characters long (zero-fill if specified value is less than 4 characters)");
			return v.k(value);
		}

		public int HE(string value)
		{
			return fieldFormat.m(b, value, 1);
		}
		public int HU(string value)
		{
			return fieldFormat.m(dnf, value, 15);
		}
		public int HX(string value)
		{
			return fieldFormat.m(dng, value, 4);
		}
		public int Hz(string value)
		{
			return fieldFormat.m(e, value, 1);
		}
		public int kS(string value)
		{
			// As with DeviceID, base.L is used here; only a result of 0 or 2 passes.
			if ((base.L(value) != 0) && (base.L(value) != 2)) throw new ru(593, "UnattendedIndicator has an invalid value.");
			return z.k(value);
		}
		public int kH(string value)
		{
			return fieldFormat.m(qw, value, 20);
		}
		public int kk(string value)
		{
			return fieldFormat.m(qq, value, 4);
		}
		public int kj(string value)
		{
			return fieldFormat.m(qp, value, 4);
		}
		public int ka(string value)
		{
			// AID uses fieldFormat.n with three numbers rather than m.
			return fieldFormat.n(qU, value, 14, 32, 1);
		}
		public int kQ(string value)
		{
			return fieldFormat.m(qy, value, 1);
		}
		public int kC(string value)
		{
			return fieldFormat.m(qo, value, 510);
		}
		public int km(string value)
		{
			return fieldFormat.m(qn, value, 2);
		}
		public int kp(string value)
		{
			return fieldFormat.m(qr, value, 2);
		}
		public int kr(string value)
		{
			return fieldFormat.m(qc, value, 6);
		}

		public Wys JY()
		{
			return hotel;
		}



		public Wyi JH()
		{
			return level2Data;
		}
		public void ki(Wys value)
		{
			hotel = value;
		}
		public void kB(Wyi value)
		{
			level2Data = value;
		}


		/// <summary>
		/// Clears every field. VendorId "0076" and SoftwareId "010C" are the only non-empty
		/// defaults. The setters called here set type 3 and zeros for the other numbers.
		/// </summary>
		internal int JE()
		{
			dna.N();
			q.N();
			w.N();
			U.N();
			y.N();
			o.N();
			dnb.N();
			r.N();
			c.N();
			dnc.N();
			t.N();
			j.N();
			m.N();
			s.N();
			l.N();
			G.N();
			D.N();
			H.N();
			x.N();
			dnd.N();
			dne = false;
			v.N();
			b.N();
			dnf.N();
			dng.N();
			e.N();
			z.N();

			qp.k("0076");
			qq.k("010C");

			qw.N();
			dnh = false;
			Hd(0);
			Hf(3);
			Hy(0);
			HN(0);
			HG(0);

			// level2Data is checked for null because kB accepts any value, including null.
			if (level2Data != null) level2Data.A();
			card.x();
			hotel.n();

			qU.N();
			qy.N();
			qo.N();
			qn.N();
			qr.N();
			qc.N();
			return 0;
		}

		public int kt(string xml)
		{
			int result = 0;

			// The reset comes first, so a second call never keeps values from the previous record.
			JE();

			// JE has already run, so a null or empty string leaves the record at its defaults and
			// still returns 0.
			if (xml == null) return 0;
			if (xml.Length == 0)
			{
				return 0;
			}

			Cu parser = new Cu(this, new object());
			WEJ reader = new WEJ();

			parser.vD(true);
			parser.vW(xml);

			// Each setter can throw on a bad value. Fields set before the failing element keep
			// their new values, and the rest stay at their defaults.
			Hy(reader.J(parser, "/PaymentechAggregate/AmountStatus"));
			HS(reader.L(parser, "/PaymentechAggregate/ApprovalCode"));
			HH(reader.L(parser, "/PaymentechAggregate/AuthSource"));
			Ht(reader.J(parser, "/PaymentechAggregate/CardExpMonth"));
			HO(reader.J(parser, "/PaymentechAggregate/CardExpYear"));
			// HB runs before HW, so any type JO infers from the number is applied first and the
			// CardType element is stored after it.
			HB(reader.L(parser, "/PaymentechAggregate/CardNumber"));
			HW(reader.L(parser, "/PaymentechAggregate/CardType"));
			Hk(reader.L(parser, "/PaymentechAggregate/ECI"));
			HL(reader.J(parser, "/PaymentechAggregate/EntryDataSource"));
			HN(reader.J(parser, "/PaymentechAggregate/GoodsIndicator"));
			Hr(reader.L(parser, "/PaymentechAggregate/GratuityAmount"));
			Hd(reader.J(parser, "/PaymentechAggregate/IndustryType"));
			Ha(reader.L(parser, "/PaymentechAggregate/InvoiceNumber"));
			HQ(reader.L(parser, "/PaymentechAggregate/NetworkId"));
			Hi(reader.L(parser, "/PaymentechAggregate/ServerNumber"));
			HC(reader.L(parser, "/PaymentechAggregate/SettlementAmount"));
			Hm(reader.L(parser, "/PaymentechAggregate/TransactionDate"));
			Hp(reader.L(parser, "/PaymentechAggregate/TransactionTime"));
			Hf(reader.J(parser, "/PaymentechAggregate/TransactionType"));
			HG(reader.J(parser, "/PaymentechAggregate/SequenceNumber"));
			// this.L is written out to select the L(string) overload, which stores
			// CustomerDefinedData into D.
			this.L(reader.L(parser, "/PaymentechAggregate/CustomerDefinedData"));
			d(reader.L(parser, "/PaymentechAggregate/CVVResult"));
			V(reader.L(parser, "/PaymentechAggregate/CAVVCode"));
			E(reader.L(parser, "/PaymentechAggregate/CardLevelResult"));
			k(reader.i(parser, "/PaymentechAggregate/CreditPrepaid"));
			HV(reader.L(parser, "/PaymentechAggregate/DeviceID"));
			HE(reader.L(parser, "/PaymentechAggregate/POSEntryModeCOF"));
			HU(reader.L(parser, "/PaymentechAggregate/MITTransactionId"));
			HX(reader.L(parser, "/PaymentechAggregate/MessageReasonCode"));
			Hz(reader.L(parser, "/PaymentechAggregate/POSEnvironmentCode"));
			kS(reader.L(parser, "/PaymentechAggregate/UnattendedIndicator"));
			kH(reader.L(parser, "/PaymentechAggregate/HardwareSerialNum"));
			kk(reader.L(parser, "/PaymentechAggregate/SoftwareId"));
			kj(reader.L(parser, "/PaymentechAggregate/VendorId"));
			ka(reader.L(parser, "/PaymentechAggregate/AID"));
			kp(reader.L(parser, "/PaymentechAggregate/PSN"));
			kQ(reader.L(parser, "/PaymentechAggregate/CardAuthCode"));
			kC(reader.L(parser, "/PaymentechAggregate/EMVData"));
			km(reader.L(parser, "/PaymentechAggregate/EMVEntryDataSource"));
			kr(reader.L(parser, "/PaymentechAggregate/TransCount"));

			Hj(reader.i(parser, "/PaymentechAggregate/HealthCareIndicator"));
			// Item totals are read only when the indicator just read is true; otherwise they stay
			// cleared.
			if (F())
			{
				Q(reader.L(parser, "/PaymentechAggregate/HealthCare/MedicalItemsTotal"));
				C(reader.L(parser, "/PaymentechAggregate/HealthCare/PrescriptionItems"));
				p(reader.L(parser, "/PaymentechAggregate/HealthCare/ClinicItems"));
				i(reader.L(parser, "/PaymentechAggregate/HealthCare/VisionItems"));
				B(reader.L(parser, "/PaymentechAggregate/HealthCare/DentalItems"));
			}

			// These are recreated here if a caller set them to null, so the two reads below always
			// have a target.
			if (level2Data == null) level2Data = new Wyi();
			if (hotel == null) hotel = new Wys();

			level2Data.J(reader.p(parser, "/PaymentechAggregate/Level2Data"));
			hotel.d(reader.p(parser, "/PaymentechAggregate/HotelInfo"));

			return result;
		}



		internal int kO(BitPad output)
		{
			int result = 0;

			// Elements are written in a fixed order. CreditPrepaid is written as "True"/"False",
			// but HealthCareIndicator as lowercase "true"/"false".
			output.p("<PaymentechAggregate>");

			WbK.h(output, "AmountStatus", L());
			WbK.q(output, "ApprovalCode", J());
			WbK.q(output, "AuthSource", i());
			WbK.h(output, "CardExpMonth", p());
			WbK.h(output, "CardExpYear", Y());
			WbK.q(output, "CardNumber", E());
			WbK.q(output, "CardType", A());
			WbK.q(output, "ECI", T());
			WbK.h(output, "EntryDataSource", B());
			WbK.h(output, "GoodsIndicator", u());
			WbK.q(output, "GratuityAmount", n());
			WbK.h(output, "IndustryType", C());
			WbK.q(output, "InvoiceNumber", V());
			WbK.q(output, "NetworkId", R());
			WbK.q(output, "ServerNumber", LW());
			WbK.q(output, "SettlementAmount", LL());
			WbK.q(output, "TransactionDate", LJ());
			WbK.q(output, "TransactionTime", Li());
			WbK.h(output, "TransactionType", Lp());
			WbK.h(output, "SequenceNumber", LY());
			WbK.q(output, "CustomerDefinedData", LA());
			WbK.q(output, "CVVResult", LX());
			WbK.q(output, "CAVVCode", LD());
			WbK.q(output, "CardLevelResult", Lm());
			WbK.q(output, "CreditPrepaid", LT()?"True":"False");
			WbK.q(output, "DeviceID", LB());
			WbK.q(output, "POSEntryModeCOF", Lu());
			WbK.q(output, "MITTransactionId", Ln());
			WbK.q(output, "MessageReasonCode", LK());
			WbK.q(output, "POSEnvironmentCode", LF());
			WbK.q(output, "UnattendedIndicator", LC());
			WbK.q(output, "HardwareSerialNum", LS());
			WbK.q(output, "SoftwareId", LV());
			WbK.q(output, "VendorId", LR());
			WbK.q(output, "AID", Lz());
			WbK.q(output, "PSN", Ji());
			WbK.q(output, "CardAuthCode", JW());
			WbK.q(output, "EMVData", JL());
			WbK.q(output, "EMVEntryDataSource", JJ());
			WbK.q(output, "TransCount", Jp());


			WbK.q(output, "HealthCareIndicator", F()?"true":"false");
			if (F())
			{
				output.p("<HealthCare>");
				WbK.q(output, "MedicalItemsTotal", LH());
				WbK.q(output, "PrescriptionItems", LE());
				WbK.q(output, "ClinicItems", LO());
				WbK.q(output, "VisionItems", LG());
				WbK.q(output, "DentalItems", Lq());
				output.p("</HealthCare>");
			}

			if (level2Data != null)
			{
				level2Data.k(output);
			}

			// Hotel data is written only for industry type 4, although kt reads HotelInfo whatever
			// the type.
			if (C() == 4 && hotel != null)
			{
				hotel.R(output);
			}

			output.p("</PaymentechAggregate>");
			return result;
		}


		internal int JO()
		{
			// A type already set, by the CardType element or a setter, is kept; only an empty t is
			// filled.
			if (t.J() > 0) return 0;

			// CreditCard.E classifies the number. For example, a result of 7 stores "VI" like 1,
			// and any result outside 1 to 9 leaves t empty and returns 0.
			switch (CreditCard.E(E()))
			{

				case 1:
				case 7:
					return t.k("VI");


				case 2:
				case 8:
					return t.k("MC");


				case 3:
					return t.k("AE");


				case 4:
					return t.k("DS");


				case 5:
					return t.k("DC");


				case 6:
					return t.k("JC");


				case 9:
					return t.k("CU");
			}

			return 0;
		}


		internal int kL(Message message)
		{
			// JO runs first so that A() below has a type even if only the card number was set.
			JO();

			// The calls below write the message in a fixed layout. Every E(28) is emitted even
			// when the group before it is empty, so adding, removing or reordering a call shifts
			// every later field.
			message.E(2);
			message.C(LY(), 6, '0');
			message.w('F');
			message.x("00000000");
			message.x(TransactionTypeCode());
			// Writes 'A' when AmountStatus is 0, otherwise 'C'.
			message.w(L() == 0 ? 'A' : 'C');
			// EMVEntryDataSource, when set, takes the place of the value that Wbn.lN derives from
			// EntryDataSource.
			message.x((base.L(JJ()) > 0)? JJ():Wbn.lN(B()));
			message.x(E());
			message.E(28);
			message.C(p(), 2, '0');
			message.C(Y(), 2, '0');
			message.x(LL());
			message.E(28);
			message.E(28);
			message.E(28);
			message.E(28);
			message.u(LJ(), 6);
			message.u(Li(), 6);
			message.u(J(), 6);
			message.u(A(), 2);
			message.u(R(), 2);
			message.u(i(), 1);
			message.E(28);
			// 'M' is written only for health care records; the empty group still gets its E(28).
			if (dnh)
			{
				message.w('M');
			}
			message.E(28);
			WriteIndustryData(message);
			message.E(28);
			WriteLevel2Data(message);
			message.E(28);
			message.E(28);
			message.E(28);
			message.E(28);
			WriteAdditionalData(message);
			message.E(30);
			message.E(3);

			return 0;
		}

		private int WriteIndustryData(Message message)
		{
			int result = 0;


			switch (C())
			{

				case 3:
					message.x("002");
					message.F(V(), 6, ' ');
					message.x("02");
					// The default is written back into U: when U is empty or U.x("0") holds, it is
					// stored as "0.00", and later getters and kO return that value.
					if (U.J() == 0 || U.x("0")) U.k("0.00");
					message.m(n(), 8, '0');
					message.m(LW(), 8, '0');
					break;


				case 4:
					// Throws 593 before writing this group, but the earlier parts of the message
					// have already been written by then.
					if (hotel == null) throw new ru(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
					message.x("003");
					message.m(V(), 6, '0');
					message.C(hotel.E(), 2, '0');
					message.u(hotel.C(), 6);
					message.u(hotel.h(), 6);
					message.C(hotel.F(), 1, '0');
					message.F(hotel.L(), 6, '0');
					// As with the gratuity, an empty hotel.u() is replaced with "0.00" in the
					// hotel object itself.
					if (base.L(hotel.u()) == 0) hotel.o("0.00");
					message.m(hotel.u(), 8, '0');
					break;


				case 0:
					message.x("004");
					message.m(V(), 6, '0');
					message.x("00000000000000000000");
					break;


				case 1:
					message.x("007");
					message.F(V(), 9, ' ');
					message.u(T(), 1);
					break;


				case 2:
					message.x("013");
					message.F(V(), 16, ' ');
					message.m(T(), 2, '0');
					// Writes "P " when the goods indicator is 0 and "D " when it is 1.
					message.x(u() == 0 ? "P " : "D ");
					break;
			}

			return result;

		}

		private int WriteLevel2Data(Message message)
		{
			// Level 2 data is left out for health care records and for industry types 3 and 4,
			// which leaves its group empty.
			if (dnh) return 0;
			if (C() == 3 || C() == 4) return 0;
			if (level2Data == null) return 0;

			return level2Data.w(message);
		}


		private int WriteOptionalField(Message message, string tag, string value)
		{
			int result = 0;
			// For an empty value nothing is written, not even the tag or the E(28).
			if (base.L(value) == 0) return 0;
			message.x(tag);
			message.x(value);
			message.E(28);
			return result;
		}

		private int WriteAdditionalData(Message message)
		{
			int result = 0;
			// Health care fields collect in a separate Message, so WriteOptionalField skips the
			// whole HC group when none were added.
			Message healthCareFields = new Message();
			// Only EMVData decides whether EMV data is present. That choice switches the P2
			// constant, adds "FF" and enables the AI, CR, EM, PS and TS groups.
			bool hasEmvData = (qo.J() > 0);


			// The P1 and P2 groups are always written. P1 joins VendorId, SoftwareId and the
			// hardware serial number, padded with spaces to width 20.
			message.x("P1");
			message.x(LR());
			message.x(LV());
			message.F(LS(), 20, ' ');
			message.E(28);


			message.x("P2");
			message.x(hasEmvData ? "72A0000000000000" : "62A0000000000000");
			message.x("4C");
			message.x("40");
			if (hasEmvData)
			{
				message.x("FF");
			}
			message.x("10");
			message.x("76");
			message.x("08");
			message.E(28);

			if (v.J() > 0)
			{
				message.x("DP");
				message.x(v.o());
				message.E(28);
			}

			// The MT group requires POSEntryModeCOF. For VI, an empty MIT id and reason code get
			// zero fills. DS, DC, JC and CU require a MIT id and always send "0000" as the reason
			// code. Other card types get no MT group.
			if (base.L(Lu()) > 0)
			{
				if (A() == "VI")
				{
					message.x("MT");
					message.x(base.L(Ln()) > 0 ? Ln() : "000000000000000");
					message.x(base.L(LK()) > 0 ? LK() : "0000");
					message.x(Lu());
					message.x("000000000000");
					message.x(" ");
					message.x(base.L(LF()) > 0 ? LF() : " ");
					message.x(" ");
					message.x("Y");
					message.E(28);
				}
				else if ((A() == "DS" || A() == "DC" || A() == "JC" || A() == "CU") && base.L(Ln()) > 0)
				{
					message.x("MT");
					message.x(Ln());
					message.x("0000");
					message.x(Lu());
					message.x("000000000000");
					message.x(" ");
					message.x(base.L(LF()) > 0 ? LF() : " ");
					message.x(" ");
					message.x(" ");
					message.E(28);
				}
			}

			if (z.J() > 0)
			{
				message.x("UT");
				message.x(z.o());
				message.E(28);
			}

			// Requires both the health care flag and a medical total. The other totals are added
			// only when present, in the order 4U (prescription), 4V (vision), 4W (clinic), 4X
			// (dental).
			if (dnh && j.J() > 0)
			{
				healthCareFields.x("4S");
				healthCareFields.m(j.o(), 9, '0');
				if (m.J() > 0)
				{
					healthCareFields.x("4U");
					healthCareFields.m(m.o(), 9, '0');
				}
				if (l.J() > 0)
				{
					healthCareFields.x("4V");
					healthCareFields.m(l.o(), 9, '0');
				}
				if (s.J() > 0)
				{
					healthCareFields.x("4W");
					healthCareFields.m(s.o(), 9, '0');
				}
				if (G.J() > 0)
				{
					healthCareFields.x("4X");
					healthCareFields.m(G.o(), 9, '0');
				}
			}

			// CD carries CustomerDefinedData and VB the CAVV code, each only when non-empty.
			WriteOptionalField(message, "CD", LA());
			WriteOptionalField(message, "VB", LD());

			BitPad cardLevelResult = new BitPad();
			cardLevelResult.k(Lm());
			// A one-character card level result has m(' ') applied before it is written; other
			// lengths go out as they are.
			if (cardLevelResult.J() == 1) cardLevelResult.m(' ');
			WriteOptionalField(message, "VC", cardLevelResult.o());



			WriteOptionalField(message, "HC", healthCareFields.u());

			if (hasEmvData)
			{
				if (qU.J() > 0)
				{
					message.x("AI");
					message.x(qU.o());
					message.E(28);
				}

				if (qy.J() > 0)
				{
					message.x("CR");
					message.h(qy.o(), 1);
					message.E(28);
				}

				message.x("EM");
				// EM carries the EMV data length from qo.J(), padded with '0' to width 3, ahead of
				// the data itself.
				message.C(qo.J(), 3, '0');
				message.x(qo.o());
				message.E(28);

				if (qr.J() > 0)
				{
					message.x("PS");
					message.h(qr.o(), 2);
					message.E(28);
				}

				if (qc.J() > 0)
				{
					message.x("TS");
					message.m(qc.o(), 6, '0');
					message.E(28);
				}
			}

			return result;
		}
		/// <summary>
		/// The default "  " appears only if dnj holds a value Hf would reject, since the field is
		/// internal and can be written directly.
		/// </summary>
		private string TransactionTypeCode()
		{
			switch (Lp())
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

		public static char dmz = '\u0003';

	}
}
