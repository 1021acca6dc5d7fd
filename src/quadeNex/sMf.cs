/*
 * Builds one outgoing message from the stored details of an earlier authorization. The details are
 * filled by the setters or by A, which parses a detail-aggregate string. HP checks them with
 * ValidateReversal and then hands off to base.Lv; LZ lays out the message in the shared cft buffer
 * through the C writer and returns C.E's result. The card object W, the flag cfn and several
 * stored fields are changed while LZ builds the message, so those changes outlast the call. Socket
 * and error events go to the owning see component, and P handles two named settings before passing
 * any other setting to base.P.
 */
using System.Runtime.InteropServices;
namespace quadeNex
{
	internal sealed class sMf : sAl
	{
		/// <summary>
		/// Each Nq field here is written only through a setter that passes it to O with a length
		/// argument (6 for this one) and is read back through a getter that returns its H() value.
		/// </summary>
		private Nq approvalCode = new Nq();

		/// <summary>
		/// Reversal type. l(int) accepts only 0 to 5. LZ treats 1, 2 and 3 as the "T4" layout and 3
		/// and 4 as timeout cases, and GetTransactionCode maps each value to a two-character code.
		/// </summary>
		internal int cpa;

		/// <summary>
		/// Reversal code. w(int) accepts only 0 to 3. LZ writes tag 033 only when this value is
		/// above zero.
		/// </summary>
		internal int h;

		/// <summary>
		/// Set through sN, which accepts 0 to 999. LZ writes it as three digits after the
		/// settlement date and time.
		/// </summary>
		private int batchNumber;

		/// <summary>
		/// Set through sy, which accepts 0 to 5. GetReimbursementCode turns it into text with
		/// ssX.RQ.
		/// </summary>
		private int reimbursementAttribute;

		/// <summary>
		/// False after construction. It changes only through z or the TreatDebitMasterCardAsVisa
		/// setting. When it is true and the reversal type is 1, 2 or 3, LZ leaves out tag 033.
		/// </summary>
		private bool treatDebitMasterCardAsVisa;

		private Nq retrievalNumber = new Nq();

		/// <summary>
		/// Assigned only when the component passed in is a see. While it is null, every event
		/// forward below does nothing.
		/// </summary>
		private see owner;

		private Nq responseAci = new Nq();

		private Nq authorizedAmount = new Nq();

		private Nq transactionAmount = new Nq();

		private Nq transactionDate = new Nq();

		private Nq transactionTime = new Nq();

		private Nq transactionId = new Nq();

		private Nq referenceData = new Nq();

		private Nq responseCode = new Nq();

		private Nq authorizationSource = new Nq();

		private Nq optionalGroups = new Nq();

		private Nq settlementData = new Nq();

		private Nq settlementSuffix = new Nq();

		private Nq settlementDate = new Nq();

		private Nq settlementTime = new Nq();

		private Nq extraData = new Nq();

		/// <summary>
		/// Fj resets the state. Any Nl it throws is ignored so that construction still succeeds,
		/// and the flag is then set to false whether or not Fj finished.
		/// </summary>
		public sMf(object component, object context) : base(component, context)
		{
			if (component is see)
			{
				this.owner = (see)component;
			}
			try
			{
				this.Fj();
			}
			catch (Nl)
			{
			}
			this.treatDebitMasterCardAsVisa = false;
		}

		public ssA H()
		{
			return base.R();
		}

		/// <summary>
		/// This override and the four that follow forward packets, errors and connect or disconnect
		/// events to owner. L and e run their base versions first so base state is updated before
		/// the event is raised.
		/// </summary>
		public override void Lb(byte[] data)
		{
			if (this.owner != null)
			{
				this.owner.FireDataPacketIn(data);
			}
		}

		public override void LN(byte[] data)
		{
			if (this.owner != null)
			{
				this.owner.FireDataPacketOut(data);
			}
		}

		public override void a(int code, string description)
		{
			if (this.owner != null)
			{
				this.owner.FireError(code, description);
			}
		}

		public override void L(int code, string description)
		{
			base.L(code, description);
			if (this.owner != null)
			{
				this.owner.FireConnected(code, description);
			}
		}

		public override void e(int code, string description)
		{
			base.e(code, description);
			if (this.owner != null)
			{
				this.owner.FireDisconnected(code, description);
			}
		}

		/// <summary>
		/// Clears base state and then empties approval code, retrieval number, transaction amount,
		/// date, time and id, together with whatever V and qD hold. Response code, settlement
		/// fields and the integer fields keep their values.
		/// </summary>
		public override void Fj()
		{
			base.Fj();
			this.s("");
			this.J("");
			this.V("");
			this.f("");
			this.o("");
			this.U("");
			this.H("");
			this.qD("");
		}

		/// <summary>
		/// Copies each parsed field into this object in a fixed order and always returns 0.
		/// Failures in the setters are not caught, except for the im/iy pair below.
		/// </summary>
		public int A(string data)
		{
			int result = 0;
			ssX parser = new ssX();
			parser.YC(data);
			this.s(parser.ys());
			this.J(parser.Ws());
			this.V(parser.yb());
			this.y(parser.Wi());
			bool skip;
			// When NK.s of Wq() is positive, Wq() becomes the transaction amount; otherwise yN()
			// is used. yN() is always stored as the authorized amount, so with an empty Wq() and a
			// yN() of "1500", both amounts become "1500".
			if ((((NK)this).s(parser.Wq()) > 0))
			{
				this.f(parser.Wq());
			}
			else
			{
				this.f(parser.yN());
			}
			this.p(parser.yN());
			this.o(parser.yz());
			this.U(parser.Wy());
			this.H(parser.Wm());
			this.B(parser.yg());
			// w returns 0 on a match, so QF("@") runs only when Wo() compares equal to "M" or "K".
			// qJ then reads Wo() again after that call.
			skip = (this.w(parser.Wo(), "M") != 0 && this.w(parser.Wo(), "K") != 0);
			if (!skip)
			{
				parser.QF("@");
			}
			this.qJ(parser.Wo());
			base.W.J(parser.yP());
			base.W.E(parser.Wb());
			// An Nl thrown while copying these two card values is dropped so the fields after them
			// are still copied.
			try
			{
				base.W.w(parser.im());
				base.W.k(parser.iy());
			}
			catch (Nl)
			{
			}
			this.sA(parser.y());
			this.tE(parser.Wg());
			this.ss(parser.i());
			this.sM(parser.o());
			this.sy(parser.c());
			this.sI(parser.g());
			this.g(parser.yV());
			Nq values = new Nq();
			values.i(parser.ic());
			// Values are copied only when there are at most 12 entries; with more, none are
			// copied. The loop runs from the last index down and removes each entry after passing
			// it to k, so the lower indices it still needs do not shift.
			skip = !(values.m() <= 12);
			if (!skip)
			{
				for (int index = values.m() - 1; index >= 0; index--)
				{
					this.k(index, values.Yh(index));
					values.Yl(index);
				}
			}
			this.qH(parser.yT());
			this.qx(parser.yF());
			this.tC(parser.ib());
			this.tr(parser.@is());
			this.ty(parser.iV());
			this.PD(parser.iK());
			// A negative yD() means nothing is applied, so the current value stays.
			skip = !(parser.yD() >= 0);
			if (!skip)
			{
				this.t(parser.yD());
			}
			skip = !(((NK)this).s(parser.yj()) > 0);
			if (!skip)
			{
				this.Pa(parser.yj());
			}
			skip = !(((NK)this).s(parser.WV()) >= 0);
			if (!skip)
			{
				this.qD(parser.WV());
			}
			return result;
		}

		/// <summary>
		/// These getters return the stored H() values. l is the exception: it returns base Iu()
		/// rather than a field of this class.
		/// </summary>
		public string f()
		{
			return this.approvalCode.H();
		}

		public string y()
		{
			return this.retrievalNumber.H();
		}

		public string l()
		{
			return this.Iu();
		}

		public string i()
		{
			return this.responseAci.H();
		}

		public string R()
		{
			return this.authorizedAmount.H();
		}

		public string n()
		{
			return this.transactionAmount.H();
		}

		public string Q()
		{
			return this.transactionDate.H();
		}

		public string g()
		{
			return this.transactionTime.H();
		}

		public string U()
		{
			return this.transactionId.H();
		}

		public int o()
		{
			return this.cpa;
		}

		public int x()
		{
			return this.h;
		}

		public string B()
		{
			return this.referenceData.H();
		}

		public string E()
		{
			return this.responseCode.H();
		}

		public string k()
		{
			return this.authorizationSource.H();
		}

		public string HC()
		{
			return this.optionalGroups.H();
		}

		public string HH()
		{
			return this.settlementData.H();
		}

		public string Hf()
		{
			return this.settlementSuffix.H();
		}

		public string Hy()
		{
			return this.settlementDate.H();
		}

		public string Hl()
		{
			return this.settlementTime.H();
		}

		public int Hi()
		{
			return this.batchNumber;
		}

		public int HW()
		{
			return this.reimbursementAttribute;
		}

		public bool HM()
		{
			return this.treatDebitMasterCardAsVisa;
		}

		/// <summary>
		/// Each setter returns whatever O or qr returns for the field and length it passes.
		/// </summary>
		public int s(string value)
		{
			return this.O(this.approvalCode, value, 6);
		}

		public int J(string value)
		{
			return this.O(this.retrievalNumber, value, 12);
		}

		public int V(string value)
		{
			return this.qr(value);
		}

		public int y(string value)
		{
			return this.O(this.responseAci, value, 1);
		}

		public int p(string value)
		{
			return this.O(this.authorizedAmount, value, 12);
		}

		public int f(string value)
		{
			return this.O(this.transactionAmount, value, 12);
		}

		public int o(string value)
		{
			return this.O(this.transactionDate, value, 6);
		}

		public int U(string value)
		{
			return this.O(this.transactionTime, value, 6);
		}

		public int H(string value)
		{
			return this.O(this.transactionId, value, 15);
		}

		/// <summary>
		/// Any value outside 0 to 5 throws Nl 593 and leaves cpa unchanged.
		/// </summary>
		public int l(int reversalType)
		{
			switch (reversalType)
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				this.cpa = reversalType;
				break;
			default:
				throw new Nl(593, "Invalid ReversalType.");
			}
			return 0;
		}

		/// <summary>
		/// Any value outside 0 to 3 throws Nl 593 and leaves h unchanged.
		/// </summary>
		public int w(int reversalCode)
		{
			switch (reversalCode)
			{
			case 0:
			case 1:
			case 2:
			case 3:
				this.h = reversalCode;
				break;
			default:
				throw new Nl(593, "Invalid ReversalCode.");
			}
			return 0;
		}

		public void z(bool value)
		{
			this.treatDebitMasterCardAsVisa = value;
		}

		public int sA(string value)
		{
			return this.O(this.referenceData, value, 12);
		}

		public int ss(string value)
		{
			return this.O(this.responseCode, value, 6);
		}

		public int sM(string value)
		{
			return this.O(this.authorizationSource, value, 1);
		}

		public int sJ(string value)
		{
			return this.O(this.optionalGroups, value, 30);
		}

		public int sV(string value)
		{
			return this.O(this.settlementData, value, 9);
		}

		public int se(string value)
		{
			return this.O(this.settlementSuffix, value, 4);
		}

		public int sX(string value)
		{
			return this.O(this.settlementDate, value, 6);
		}

		public int sD(string value)
		{
			return this.O(this.settlementTime, value, 6);
		}

		/// <summary>
		/// Throws Nl 503 unless 0 &lt;= value &lt; 6.
		/// </summary>
		public int sy(int value)
		{
			if (!(value >= 0 && value < 6))
			{
				throw new Nl(503, "Invalid value for ReimbursementAttribute.");
			}
			this.reimbursementAttribute = value;
			return 0;
		}

		/// <summary>
		/// Accepts 0 to 999 inclusive and throws Nl 503 otherwise.
		/// </summary>
		public int sN(int value)
		{
			if (!(value >= 0 && value <= 999))
			{
				throw new Nl(503, "BatchNumber must be between 1 and 999.");
			}
			this.batchNumber = value;
			return 0;
		}

		public int sI(string value)
		{
			return this.O(this.extraData, value, 8);
		}

		private string GetReimbursementCode()
		{
			return ssX.RQ(this.HW());
		}

		/// <summary>
		/// Returns 0 or throws Nl 593 at the first rule that fails. Merchant name, city and state
		/// must all be non-empty with no leading space, or all be empty; for example, a name with
		/// an empty city throws. After that, the transaction number must be nonzero, types 3 and 4
		/// require xC() == 1, and a bill payment needs a non-empty IW() and, if Rj() is set, a Rj()
		/// equal to "CB".
		/// </summary>
		private int ValidateReversal()
		{
			// The [0] reads below run only in this branch, where all three values were found
			// non-empty.
			bool ok = !(((NK)this).s(((sAr)this).k()) > 0 && ((NK)this).s(((sAr)this).o()) > 0 && ((NK)this).s(base.f()) > 0);
			if (!ok)
			{
				ok = !(((sAr)this).k()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.Name cannot start with a space.");
				}
				ok = !(((sAr)this).o()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.City cannot start with a space.");
				}
				ok = !(base.f()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.State cannot start with a space.");
				}
			}
			else
			{
				ok = (((NK)this).s(((sAr)this).k()) == 0 && ((NK)this).s(((sAr)this).o()) == 0 && ((NK)this).s(base.f()) == 0);
				if (!ok)
				{
					throw new Nl(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
				}
			}
			ok = !(this.xi() == 0);
			if (!ok)
			{
				throw new Nl(593, "The TransactionNumber cannot be 0.");
			}
			ok = !(this.xC() != 1 && (this.o() == 3 || this.o() == 4));
			if (!ok)
			{
				throw new Nl(593, "Time Out Reversals are only supported by the Heartland Processor.");
			}
			ok = !(this.uu() && ((NK)this).s(this.IW()) <= 0);
			if (!ok)
			{
				throw new Nl(593, "ECI is required for Bill Payment Reversals.");
			}
			ok = (!(this.uu() && ((NK)this).s(this.Rj()) > 0) || this.R(this.Rj(), "CB") == 0);
			if (!ok)
			{
				throw new Nl(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
			}
			return 0;
		}

		/// <summary>
		/// Validation runs first so that a failing rule throws before base.Lv does anything.
		/// </summary>
		public int HP()
		{
			this.ValidateReversal();
			return base.Lv();
		}

		/// <summary>
		/// Empties cft and writes byte 2, the header, and fields separated by byte 28. Then come
		/// optional groups, each opened by byte 29 and a three-digit tag, and a final byte 3.
		/// Several steps change stored state: qJ, W.E, the transaction amount, optional groups and
		/// flags. A second call therefore does not start from the same values.
		/// </summary>
		public override int LZ()
		{
			// For example, type 1 gives the "T4" layout and transaction code A3 without timeout
			// handling. Type 3 is both reversal format and timeout. Type 4 uses the "D0" layout
			// with timeout handling, and types 0 and 5 are neither.
			bool reversalFormat = (this.o() == 1 || this.o() == 2 || this.o() == 3);
			bool timeoutReversal = (this.o() == 4 || this.o() == 3);
			int cardType = seo.n(base.W.p());
			// With xC() == 1 and a reversal format, qJ is forced to "Z" before the message is
			// built.
			bool skip = !(this.xC() == 1 && reversalFormat);
			if (!skip)
			{
				this.qJ("Z");
			}
			this.cft.R();
			this.C.Q(this.cft, 2);
			this.C.m(this.cft, reversalFormat ? 'T' : 'D');
			this.C.m(this.cft, reversalFormat ? '4' : '0');
			this.C.m(this.cft, '.');
			this.C.J(this.cft, ((sAr)this).x(), 6);
			this.C.J(this.cft, ((sAr)this).B(), 12);
			this.C.J(this.cft, ((sAr)this).E(), 4);
			this.C.J(this.cft, ((sAr)this).s(), 4);
			this.C.u(this.cft, base.w(), 1);
			this.C.u(this.cft, base.xH(), 1);
			this.C.J(this.cft, base.y(), 3);
			this.C.J(this.cft, base.U(), 3);
			this.C.u(this.cft, ((sAr)this).n(), 9);
			this.C.J(this.cft, ((sAr)this).d(), 2);
			this.C.J(this.cft, this.J(), 3);
			this.C.J(this.cft, base.H(), 4);
			// Reversal formats write "N" here. Type 4 writes responseAci, and types 0 and 5 write
			// Iu().
			skip = !reversalFormat;
			if (!skip)
			{
				this.C.u(this.cft, "N", 1);
			}
			else
			{
				this.C.u(this.cft, timeoutReversal ? this.i() : this.Iu(), 1);
			}
			this.C.n(this.cft, base.xi(), 4);
			this.C.u(this.cft, this.GetTransactionCode(), 2);
			this.C.u(this.cft, base.IR(), 1);
			// With xC() == 1 and xo() above zero, this writes "zv", xo() as two digits, a
			// separator and the retrieval number in place of the card number block.
			skip = !(this.xC() == 1 && base.xo() > 0);
			if (!skip)
			{
				this.C.u(this.cft, "z", 1);
				this.C.u(this.cft, "v", 1);
				this.C.k(this.cft, base.xo(), 2, '0', 2);
				this.C.Q(this.cft, 28);
				this.C.u(this.cft, this.y(), 12);
			}
			else
			{
				// For reversal formats, or whenever xC() == 1, W.c() is rewritten before use: 0
				// becomes 2, 1 becomes 3, 2 and 3 stay, and any other value becomes 4. The change
				// stays on W.
				skip = (!reversalFormat && this.xC() != 1);
				if (!skip)
				{
					skip = !(base.W.c() == 0);
					if (!skip)
					{
						base.W.E(2);
					}
					else
					{
						skip = !(base.W.c() == 1);
						if (!skip)
						{
							base.W.E(3);
						}
						else
						{
							skip = (base.W.c() == 2 || base.W.c() == 3);
							if (!skip)
							{
								base.W.E(4);
							}
						}
					}
				}
				// With xC() == 0, one character is written. Id() is used if set; otherwise "X"
				// when W.H() is true or c() is 2, "T" when W.d() is true or c() is 3, and "@"
				// otherwise. Any other xC() uses sef.HX(c()).
				skip = !(this.xC() == 0);
				if (!skip)
				{
					skip = !(((NK)this).s(this.Id()) > 0);
					if (!skip)
					{
						this.C.u(this.cft, this.Id(), 1);
					}
					else
					{
						skip = !(base.W.H() || base.W.c() == 2);
						if (!skip)
						{
							this.C.u(this.cft, "X", 1);
						}
						else
						{
							skip = !(base.W.d() || base.W.c() == 3);
							if (!skip)
							{
								this.C.u(this.cft, "T", 1);
							}
							else
							{
								this.C.u(this.cft, "@", 1);
							}
						}
					}
				}
				else
				{
					this.C.u(this.cft, sef.HX(base.W.c()), 1);
				}
				// W.m() runs only when W.A() is false and W.g() is non-empty, and it runs before
				// W.p() is written.
				skip = !(!base.W.A() && ((NK)this).s(base.W.g()) > 0);
				if (!skip)
				{
					base.W.m();
				}
				this.C.h(this.cft, base.W.p(), 22, '\0', 0);
				this.C.Q(this.cft, 28);
				this.C.n(this.cft, base.W.R(), 2);
				this.C.n(this.cft, base.W.V(), 2);
			}
			// C.Q writes one separator and the three cft.f calls add three more, which leaves
			// empty fields in between.
			this.C.Q(this.cft, 28);
			this.cft.f(28);
			this.cft.f(28);
			this.cft.f(28);
			// With xC() == 1 the stored transactionAmount itself is trimmed, so n() and any later
			// getter call return the trimmed value.
			skip = !(this.xC() == 1);
			if (!skip)
			{
				this.TrimLeadingZeros(this.transactionAmount);
			}
			this.cft.y(this.n());
			this.cft.f(28);
			// Timeout types leave the authorized amount empty. For other types, an empty R() is
			// sent as "0".
			skip = timeoutReversal;
			if (!skip)
			{
				Nq amount = new Nq();
				amount.i(this.R());
				skip = !(((NK)this).s(this.R()) == 0);
				if (!skip)
				{
					amount.i("0");
				}
				this.cft.y(amount.H());
			}
			this.cft.f(28);
			// The account letter is D, B or S for s() values 1, 2 and 3, and a space for anything
			// else. It is followed by 'H' and l() as two digits.
			skip = !(this.xC() == 1 && this.xx() == 5 && (cardType == 1 || cardType == 7));
			if (!skip)
			{
				int accountType = this.s();
				if (accountType == 1)
				{
					this.cft.o('D');
				}
				else
				{
					if (accountType == 2)
					{
						this.cft.o('B');
					}
					else
					{
						if (accountType == 3)
						{
							this.cft.o('S');
						}
						else
						{
							this.cft.o(' ');
						}
					}
				}
				this.cft.o('H');
				this.C.n(this.cft, base.l(), 2);
			}
			skip = !(this.xC() == 0 && this.uu() && (cardType == 1 || cardType == 7));
			if (!skip)
			{
				this.cft.y(" B00");
			}
			this.cft.f(28);
			// Industry type 4 takes the city from t(); every other type takes it from o(). The
			// 25/13/2 block is written only when at least one of the three values is non-empty.
			skip = !(this.xx() == 4);
			if (!skip)
			{
				skip = !(((NK)this).s(((sAr)this).k()) > 0 || ((NK)this).s(((sAr)this).t()) > 0 || ((NK)this).s(base.f()) > 0);
				if (!skip)
				{
					this.C.u(this.cft, ((sAr)this).k(), 25);
					this.C.u(this.cft, ((sAr)this).t(), 13);
					this.C.u(this.cft, base.f(), 2);
				}
			}
			else
			{
				skip = !(((NK)this).s(((sAr)this).k()) > 0 || ((NK)this).s(((sAr)this).o()) > 0 || ((NK)this).s(base.f()) > 0);
				if (!skip)
				{
					this.C.u(this.cft, ((sAr)this).k(), 25);
					this.C.u(this.cft, ((sAr)this).o(), 13);
					this.C.u(this.cft, base.f(), 2);
				}
			}
			// Types 3 and 4 write two empty fields. Every other type writes transaction id,
			// approval code, date, time and retrieval number in widths 15, 6, 6, 6 and 12.
			skip = !(this.o() == 4 || this.o() == 3);
			if (!skip)
			{
				this.cft.f(28);
				this.cft.f(28);
			}
			else
			{
				this.cft.f(28);
				this.C.u(this.cft, this.U(), 15);
				this.cft.f(28);
				this.C.u(this.cft, this.f(), 6);
				this.C.u(this.cft, this.Q(), 6);
				this.C.u(this.cft, this.g(), 6);
				this.C.u(this.cft, this.y(), 12);
			}
			this.cft.f(28);
			// An empty optional groups value is stored as "GV" (xC() == 1) or "K" before use, and
			// it stays set afterwards. Timeout types skip response code and authorization source.
			skip = !reversalFormat;
			if (!skip)
			{
				skip = !(((NK)this).s(this.HC()) == 0);
				if (!skip)
				{
					skip = !(this.xC() == 1);
					if (!skip)
					{
						this.sJ("GV");
					}
					else
					{
						this.sJ("K");
					}
				}
				skip = timeoutReversal;
				if (!skip)
				{
					this.C.u(this.cft, this.E(), 6);
					this.C.u(this.cft, this.k(), 1);
				}
				this.cft.f(28);
				this.C.H(this.cft, this.HC());
				this.cft.f(28);
				this.C.H(this.cft, this.HH());
				this.C.H(this.cft, this.Hf());
				this.cft.f(28);
				this.C.J(this.cft, this.Hy(), 6);
				this.C.J(this.cft, this.Hl(), 6);
				this.C.n(this.cft, this.Hi(), 3);
				this.cft.y(this.GetReimbursementCode());
				this.cft.f(28);
			}
			this.gg(this.cft);
			// Each block from here to the end is optional. Its condition decides whether it is
			// written, and the order of blocks is the order in which they appear in the message.
			skip = !this.uu();
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.cft.y("014");
				this.cft.y(base.IW());
			}
			skip = !((cardType == 1 || cardType == 7) && (this.uF() || this.uv()));
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.cft.y("018");
				// IsQuasiCash (uF) sends "8". Otherwise, uv() being true sends "9".
				this.cft.y(this.uF() ? "8" : "9");
			}
			skip = !(((NK)this).s(base.uj()) > 0);
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.cft.y("025");
				this.cft.y(base.uj());
				this.C.Q(this.cft, 28);
			}
			skip = !base.In();
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.C.H(this.cft, "022");
			}
			skip = !(((NK)this).s(this.gl(cardType)) > 0);
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.C.H(this.cft, "026");
				this.C.H(this.cft, this.gl(cardType));
				this.C.Q(this.cft, 28);
			}
			skip = !(((NK)this).s(base.Gx()) > 0 || ((NK)this).s(base.Gm()) > 0);
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				// vn() runs before tag 027 is written, and only when Gx() is non-empty. The
				// written value is always Gm() in 12 characters.
				skip = !(((NK)this).s(base.Gx()) > 0);
				if (!skip)
				{
					base.vn();
				}
				this.cft.y("027");
				this.C.u(this.cft, base.Gm(), 12);
			}
			skip = !(this.xC() != 1 && this.x() > 0 && seo.n(base.W.p()) == 2);
			if (!skip)
			{
				// Tag 033 is written unless the type is a reversal format and HM() is true. For
				// example, h of 3 gives "34", 1 gives "17", and 2 gives "32".
				skip = !reversalFormat || !this.HM();
				if (skip)
				{
					this.cft.f(29);
					this.cft.y("033");
					skip = !(this.x() == 3);
					if (!skip)
					{
						this.cft.y("34");
					}
					else
					{
						skip = !(this.x() == 1);
						if (!skip)
						{
							this.cft.y("17");
						}
						else
						{
							this.cft.y("32");
						}
					}
				}
			}
			skip = (seo.n(base.W.p()) != 1 && seo.n(base.W.p()) != 7);
			if (!skip)
			{
				this.C.Q(this.cft, 29);
				this.cft.y("034");
			}
			skip = !(((NK)this).s(base.xU()) > 0);
			if (!skip)
			{
				this.cft.f(29);
				this.cft.y("049");
				this.C.H(this.cft, base.xU());
				this.C.Q(this.cft, 28);
			}
			// Tag 056 takes priority. Tag 062 is written only when Ij() is empty and ua() is true,
			// and tW(false) then clears that condition so 062 is not repeated on the next build.
			skip = !(((NK)this).s(base.Ij()) > 0);
			if (!skip)
			{
				this.cft.f(29);
				this.cft.y("056");
				this.C.h(this.cft, base.Ij(), 4, '0', 2);
			}
			else
			{
				skip = !base.ua();
				if (!skip)
				{
					this.cft.f(29);
					this.cft.y("062");
					this.C.H(this.cft, base.RE());
					this.C.Q(this.cft, 28);
					base.tW(false);
				}
			}
			skip = !(this.xC() == 0 && (cardType == 1 || cardType == 7) && this.uu() && ((NK)this).s(base.Rj()) > 0);
			if (!skip)
			{
				this.cft.f(29);
				this.cft.y("073");
				this.C.H(this.cft, base.Rj());
			}
			skip = !(this.xC() == 0 && ((NK)this).s(base.Rx()) > 0);
			if (!skip)
			{
				this.cft.f(29);
				this.cft.y("075");
				this.C.H(this.cft, base.Rx());
				this.C.Q(this.cft, 28);
			}
			// Byte 3 closes the message before C.E(cft) produces the return value.
			this.C.Q(this.cft, 3);
			return this.C.E(this.cft);
		}

		/// <summary>
		/// Bill payment gives "6V" when cfn is set and "5V" otherwise; type 5 gives "CW" or "CV"
		/// the same way. In both cases cfn is cleared after the first use, so a repeat call gets
		/// the V form. Any cpa outside 0 to 5 yields two spaces.
		/// </summary>
		private string GetTransactionCode()
		{
			bool skip = !this.uu();
			string result;
			if (!skip)
			{
				skip = !this.cfn;
				if (!skip)
				{
					this.cfn = false;
					result = "6V";
					return result;
				}
				result = "5V";
				return result;
			}
			else
			{
				switch (this.o())
				{
				case 0:
					return "59";
				case 1:
					return "A3";
				case 2:
					return "A4";
				case 3:
					return "AZ";
				case 4:
					return "5Z";
				case 5:
					skip = !this.cfn;
					if (!skip)
					{
						this.cfn = false;
						result = "CW";
						return result;
					}
					result = "CV";
					return result;
				}
			}
			return "  ";
		}

		/// <summary>
		/// Drops one leading character for as long as value.Q("0") holds, and changes the Nq passed
		/// in. It always returns 0.
		/// </summary>
		private int TrimLeadingZeros(Nq value)
		{
			int result;
			while (value.Q("0"))
			{
				value.YN(1);
			}
			result = 0;
			return result;
		}

		/// <summary>
		/// Parses the base aggregate and replaces its amount fields with n() and R(). It writes the
		/// result into chs and returns chs.H(), so chs keeps that result.
		/// </summary>
		public override string LP()
		{
			ssX parser = new ssX();
			string details = base.LP();
			parser.YC(details);
			parser.QE(this.n());
			parser.NB(this.n());
			parser.NX(this.R());
			parser.QV(true);
			parser.YI(this.chs);
			return this.chs.H();
		}

		/// <summary>
		/// GetDetailAggregate is read-only here, and an attempt to set it falls through to base.P.
		/// TreatDebitMasterCardAsVisa returns "True" or "False" on read and calls z on write; every
		/// other name goes to base.P.
		/// </summary>
		protected internal override string P(Nb setting)
		{
			bool skip = !setting.s("GetDetailAggregate");
			if (!skip)
			{
				skip = !setting.m();
				if (!skip)
				{
					return this.LP();
				}
			}
			else
			{
				skip = !setting.s("TreatDebitMasterCardAsVisa");
				if (!skip)
				{
					skip = !setting.m();
					if (!skip)
					{
						return "" + this.HM();
					}
					this.z(setting.i());
					return "";
				}
			}
			return base.P(setting);
		}
	}
}
