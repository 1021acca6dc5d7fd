/*
 * Builds requests for four operations, each using a fresh request with its code under A10: C uses
 * "10", A "14", J "11" and P "13". Each first runs J(false), then S writes the shared fields, the
 * A21 block from Y and the card fields from e, and the result is handed to A. transactionType is
 * limited to 0 or 1. It picks F or E in ny, decides whether A35 and A36 are written, and picks the
 * first code passed on by ak, and withdrawals through J need it to be 1. The constructor runs Ly
 * to reset the type and voucher strings, ignoring bA.
 */
namespace ibc160Q
{
	internal sealed class ppW : ppY
	{
		private pHn owner;

		private int transactionType;
		private Lt voucherApprovalCode = new Lt();
		private Lt voucherNumber = new Lt();
		private Lt voucherDetailExtra = new Lt();
		private Lt voucherDetail = new Lt();

		public ppW(object component, object context) : base(component, context)
		{
			// Otherwise owner stays null and O drops errors.
			if (component is pHn) {
				owner = (pHn)component;
			}

			try {
				Ly();
			} catch (bA) {
			}
		}

		public override void O(int code, string message)
		{
			if (owner != null) owner.FireError(code, message);
		}

		public int n()
		{
			return transactionType;
		}

		public string d()
		{
			return voucherApprovalCode.U();
		}

		public string x()
		{
			return voucherNumber.U();
		}

		public string S()
		{
			return voucherDetailExtra.U();
		}

		public string W()
		{
			return voucherDetail.U();
		}

		public ppA q()
		{
			return PH();
		}

		public int U(int value)
		{
			// Only 0 or 1 is accepted. Any other value throws 503 and leaves the previous type
			// unchanged.
			switch (value) {
				case 0:
				case 1:
					transactionType = value;
					break;
				default:
					throw new bA(503, "Invalid TransactionType.");
			}

			return 0;
		}

		public int h(string value)
		{
			return voucherApprovalCode.m(value);
		}

		public int W(string value)
		{
			return voucherNumber.m(value);
		}

		public int r(string value)
		{
			return voucherDetailExtra.m(value);
		}

		public int d(string value)
		{
			return voucherDetail.m(value);
		}

		public override void Ly()
		{
			base.Ly();

			U(0);
			h("");
			W("");
			r("");
			d("");
			n(true);
		}

		public int C()
		{
			int result = 0;
			Lt request = new Lt();

			// A zero or negative amount is rejected before the key and card checks in J(false)
			// run.
			if (cbh.Y() <= 0) throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

			J(false);

			S(request, "10");

			A(request);

			return result;
		}

		public int A()
		{
			int result = 0;
			Lt request = new Lt();

			// Unlike C, J and P, this operation has no amount check.
			J(false);

			S(request, "14");

			A(request);

			return result;
		}
	
		public int J()
		{
			int result = 0;
			Lt request = new Lt();

			// The type check comes before the amount check, so type 0 fails here whatever the
			// amount.
			if (n() != 1) throw new bA(593, "Withdrawals are only available for the CashBenefit PaymentType.");
			if (cbh.Y() <= 0) throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

			J(false);

			S(request, "11");

			A(request);

			return result;
		}

		public int P()
		{
			int result = 0;
			Lt request = new Lt();

			if (cbh.Y() <= 0) throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

			J(false);

			S(request, "13");

			A(request);

			return result;
		}

		/// <summary>
		/// Writes fields in a fixed order: header fields, the A21 block, card data, voucher fields,
		/// then trailing fields. For code "14", A15 is written empty, and for "13", A16 is written
		/// empty; other codes use the base values.
		/// </summary>
		protected internal int S(Lt request, string transactionCode)
		{
			int result = 0;

			pcb.p(request, "A1", ((ppU)this).t());
			pcb.p(request, "A3", ((ppU)this).J());
			pcb.p(request, "A10", transactionCode);
			pcb.p(request, "A12", ny());
			pcb.p(request, "A15", transactionCode == "14" ? "" : base.P());
			pcb.p(request, "A16", transactionCode == "13" ? "" : base.q());
			pcb.f(request, "A17", l());
			pcb.p(request, "A18", e());
			pcb.p(request, "A19", G());

			Y(request);
			e(request);

			pcb.p(request, "A28", x());
			pcb.p(request, "A29", d());

			// Voucher detail fields go in only for type 0.
			if (n() == 0) {
				pcb.p(request, "A35", W());
				pcb.p(request, "A36", S());
			}

			pcb.p(request, "A41", tP());
			pcb.p(request, "A42", tu());

			// A46 is set to "A" only for code "10" when ta() holds and IW(T) is neither 5 nor 6.
			if (ta() && IW(T) != 5 && IW(T) != 6 && transactionCode == "10") {
				pcb.p(request, "A46", "A");
			}

			pcb.p(request, "A67", Y());
			pcb.p(request, "A69", tq());

			return result;
		}

		/// <summary>
		/// Chooses a default for B3 from T.b(). Source 1 gives "W" when DO() on the parsed data
		/// returns 3 and Y of T.r() is above 0, and "B" otherwise. Sources 2 and 3 give "V" or "6"
		/// by the same test using pcA.F. Any other source gives "0".
		/// </summary>
		protected internal int Y(Lt request)
		{
			int result = 0;
			pcA cardParser = new pcA();
			string defaultEntryMode = "0";

			switch (T.b())
			{
				case 1:
					cardParser.W(T.G());
					cardParser.Dy();

					if (cardParser.DO() == 3 && ((bU)this).Y(T.r()) > 0) {
						defaultEntryMode = "W";
					} else {
						defaultEntryMode = "B";
					}

					break;
				case 2:
				case 3:
					if (pcA.F(T.F()) == 3 && ((bU)this).Y(T.r()) > 0) {
						defaultEntryMode = "V";
					} else {
						defaultEntryMode = "6";
					}
					break;
				default:
					defaultEntryMode = "0";
					break;
			}

			// The A21 tags are appended by hand around the B1 to B13 entries.
			request.R('<');
			request.Q("A21");
			request.R('>');

			// Each entry uses its own value when Y of it is above 0 and a fixed default otherwise;
			// for example, when tw() gives Y of 0, B1 is written as "0".
			pcb.p(request, "B1", ((bU)this).Y(tw()) > 0 ? tw() : "0");
			pcb.p(request, "B2", ((bU)this).Y(tE()) > 0 ? tE() : "1");
			pcb.p(request, "B3", ((bU)this).Y(tH()) > 0 ? tH() : defaultEntryMode);
			pcb.p(request, "B4", ((bU)this).Y(tl()) > 0 ? tl() : "1");
			pcb.p(request, "B5", ((bU)this).Y(tf()) > 0 ? tf() : "9");
			pcb.p(request, "B6", ((bU)this).Y(tM()) > 0 ? tM() : "B");
			pcb.p(request, "B7", ((bU)this).Y(tB()) > 0 ? tB() : "");
			pcb.p(request, "B8", ((bU)this).Y(ts()) > 0 ? ts() : "");
			pcb.p(request, "B9", ((bU)this).Y(tD()) > 0 ? tD() : "1");
			pcb.p(request, "B10", ((bU)this).Y(tc()) > 0 ? tc() : "");
			pcb.p(request, "B11", ((bU)this).Y(tn()) > 0 ? tn() : "");
			pcb.p(request, "B12", ((bU)this).Y(to()) > 0 ? to() : "");
			pcb.p(request, "B13", ((bU)this).Y(tV()) > 0 ? tV() : "");

			request.Q("</");
			request.Q("A21");
			request.R('>');

			return result;
		}

		protected internal int e(Lt request)
		{
			int result = 0;

			// When Pt() gives Y above 0, an A106 block is written and the card data moves to A108
			// or A109. Otherwise it goes to A24 or to A25 and A26.
			if (((bU)this).Y(Pt()) > 0) {
				request.R('<');
				request.Q("A106");
				request.R('>');

				pcb.p(request, "B1", "V");
				pcb.p(request, "B2", Pt());

				request.Q("</");
				request.Q("A106");
				request.R('>');
			}

			switch (T.b())
			{
				case 1:
					pcb.p(request, ((bU)this).Y(Pt()) > 0 ? "A108" : "A24", T.G());
					break;
				case 2:
				case 3:
					if (((bU)this).Y(Pt()) > 0) {
						request.R('<');
						request.Q("A109");
						request.R('>');

						pcb.p(request, "B1", T.F());
						pcb.p(request, "B2", T.kr());

						request.Q("</");
						request.Q("A109");
						request.R('>');
					} else {
						pcb.p(request, "A25", T.F());
						pcb.p(request, "A26", T.kr());
					}

					break;
				default:
					// The A106 block may already be appended when this exception is thrown.
					throw new bA(593, "Unsupported EntryDataSource.");
			}

			return result;
		}

		public string ny()
		{
			// Type 1 gives "E", while type 0, or any other value, falls through to "F".
			switch (n())
			{
				case 1:
					return "E";
				case 0:
					break;
			}

			return "F";
		}

		protected internal override int ak(Lt request)
		{
			int result = 0;

			// Type 0 passes "98" and any other type passes "96", each with "01".
			d(request, n() == 0 ? "98" : "96", "01");

			return result;
		}

		/// <summary>
		/// The key is always checked. When skipCardCheck is false, the call also needs track data
		/// or a card number, and l() must not be 0. All four request methods pass false. The result
		/// comes from Pl().
		/// </summary>
		protected internal int J(bool skipCardCheck)
		{
			if (((bU)this).Y(((ppU)this).J()) == 0) throw new bA(593, "A GenKey value must be specified.");

			if (!skipCardCheck) {
				if (((bU)this).Y(T.G()) == 0 && ((bU)this).Y(T.F()) == 0) throw new bA(593, "You must specify track data or a card number to authorize a transaction.");
				if (l() == 0) throw new bA(593, "The TransactionNumber cannot be 0.");
			}

			return Pl();
		}
	}
}
