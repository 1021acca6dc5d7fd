/*
 * Prepares and sends card transactions built on SDh. The constructor resets all settings through
 * TB. d(int) maps a type code to a one-character value written with Pt. i() and d() each choose a
 * mode number with PN and clear one-shot flags. Both then run the checks in x() before sending
 * through base.XD. x() throws vC 593 for the first rule the current settings break. Packet, status
 * and error callbacks are forwarded to an SOv component when one was supplied.
 */
using vvR;
using AX;

namespace landeRia
{
 	internal sealed class SDz : SDh
 	{
 		private SOv component;
 		/// <summary>
 		/// The last value accepted by d(int), always 0 to 4; N returns it, and TB sets it back to
 		/// 0.
 		/// </summary>
 		private int transactionType;
 		public SDz(object a, object b) : base(a, b)
 		{
 			if (a is SOv)
 			{
 				component = (SOv) a;
 			}
 			// A vC thrown by TB during construction is caught, so the object is still created.
 			try
 			{
 				TB();
 			}
 			catch (vC)
 			{
 			}
 		}

 		public SbR h()
 		{
 			return this.Y();
 		}

 		/// <summary>
 		/// Set the TransactionType value
 		/// </summary>
 		public int d(int value)
 		{
 			// The range check comes before any write, so a rejected value leaves every setting
 			// untouched.
 			if (value < 0 || value > 4) throw new vC(502, "Invalid TransactionType");
            this.Pb("Y");

 			transactionType = value;
 			// Example: 2 writes "2" with Pt and replaces the "Y" just set with "R"; 4 has no case,
 			// so Pt keeps whatever it held before the call.
 			switch (transactionType)
 			{
 				case 0 : this.Pt("7"); break;
 				case 1 : this.Pt("1"); break;
 				case 2 : this.Pt("2"); this.Pb("R"); break;
 				case 3 : this.Pt("3"); break;
 			}

            // When Uo() is true, the Pt value is emptied whatever type was chosen; i() does the
            // same before sending.
            if (Uo()) this.Pt("");

 			return 0;
 		}

 		/// <summary>
 		/// Return the TransactionType value
 		/// </summary>
 		public int N()
 		{
 			return transactionType;
 		}

 		/// <summary>
 		/// Resets the class
 		/// </summary>
 		public override void TB()
 		{
 			base.TB();

 			this.Xo("Q");
 			this.Pb("Y");
 			this.PN(0);
 			this.sb(false);
 			this.Pk("N");

 			// J gets XU(4) both before and after the calls in between, so it holds 4 when TB ends.
 			base.J.Bw();
 			base.J.XU(4);
 			// Pt starts as "7", the value d(0) writes, which matches transactionType being reset
 			// to 0.
 			this.Pt("7");
 			this.PP("");
 			this.PL("");
 			this.Ps("");
 			this.Gk.A();
 			this.PC("");
 			this.PX("");
 			this.w("");
 			this.PY("");
 			this.PF(false);
 			this.XU(4);
 			this.F("");
 			this.R("");
 			this.e("0");
 			this.XS(0);
 			base.J.XU(4);

 			transactionType = 0;
 		}

 		protected internal override string TT(vE setting)
 		{
 			if (setting.h("IsBillPayment"))
 			{
 				if (setting.d()) return this.UG() ? "True" : "False";
 				else this.sm(setting.C());
 			}
 			else if (setting.h("IsPassengerTransport"))
 			{
 				if (setting.d()) return this.Uo() ? "True" : "False";
 				else this.sY(setting.C());
 			}
 			else if (setting.h("BusinessApplicationId"))
 			{
 				if (setting.d()) return this.qK();
 				else this.Cd(setting.Q());
 			}
 			else if (setting.h("InstallmentCount"))
 			{
 				if (setting.d()) return this.qi();
 				else this.CF(setting.Q());
 			}
 			else if (setting.h("InstallmentNumber"))
 			{
 				if (setting.d()) return this.qX();
 				else this.CR(setting.Q());
 			}
 			else return base.TT(setting);

 			return "";
 		}

		/// <summary>
		/// Only validates and returns 0. fE() runs first, and the mode from dhn.Y(base.J) is read
		/// once and reused by the later checks.
		/// </summary>
		private int x()
		{
            this.fE();
            int transactionMode = dhn.Y(base.J);

            // The first character of E must be N, P, R, Y or I. For I, all five of dgg, I, B, G
            // and L must also report a non-zero g().
            switch (this.E.TA(0))
            {
                case 'N':
                case 'P':
                case 'R':
                case 'Y':
                    break;
                case 'I':
                    if (!(this.dgg.g() != 0 && this.I.g() != 0 && base.B.g() != 0 && this.G.g() != 0 && this.L.g() != 0))
                        throw new vC(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
                    break;
                default:
                    throw new vC(593, "Invalid ACI.");
            }

            // Because a false O() throws here, the next check depends only on e(): any value but 4
            // reports code 593 through B and continues without throwing.
            if (!base.J.O()) throw new vC(593, "Specified EntryDataSource is not valid for E-Commerce transactions.");

            if ((base.J.O() && (!(base.J.e() == 4))))
                this.B(593, "The Entry Data Source should be edsManualEntryNoCardReader for E-Commerce transactions. Changing this value may result in a transaction failure or downgrade.");

            // With a non-empty ci(), the first character of M must be 1 to 8, A, R or T; for
            // example, "9" throws. With an empty ci(), D must compare fn() equal to "P".
            if (TL(this.ci()) > 0)
            {
                if (!((this.M.TA(0) >= '1' && this.M.TA(0) <= '8') || (this.M.TA(0) == 'A' || this.M.TA(0) == 'R') || (this.M.TA(0) == 'T')))
                    throw new vC(593, "Specified ECI is not valid for E-Commerce transactions.");
            } else {
                if (this.D(this.fn(), "P") != 0) throw new vC(593, "Specified ECI is not valid for E-Commerce transactions.");
            }

            if (TL(base.J.N()) == 0 && TL(this.YY()) == 0)
                throw new vC(593, "Missing CardNumber.");

            // A cH() of 4 or 5 skips the non-zero amount check.
            if (this.cH() != 4 && this.cH() != 5)
            {
                if (this.H.h() == 0) throw new vC(593, "You must send a non-zero TransactionAmount.");
            }

            // These three values are all-or-nothing: when all are set, none may start with a
            // space, and any mix of set and empty values throws.
            if (TL(this.s()) > 0 && TL(((SDC)this).d()) > 0 && TL(this.z()) > 0)
            {
                if (this.s()[0] == ' ') throw new vC(593, "Merchant.Name cannot start with a space.");
                if (((SDC)this).d()[0] == ' ') throw new vC(593, "Merchant.ServicePhone cannot start with a space.");
                if (this.z()[0] == ' ') throw new vC(593, "Merchant.State cannot start with a space.");
            }
            else if ((TL(this.s()) != 0 || TL(((SDC)this).d()) != 0 || TL(this.z()) != 0))
                throw new vC(593, "Merchant Name, ServicePhone, and State must ALL be specified, or ALL be empty.");

            if (this.fr() == 0)
                throw new vC(593, "The TransactionNumber cannot be 0.");

            // When fv() is 1 and fm() is positive, fc() must be non-empty; the error text calls it
            // HeartlandKeyBlock.
            if (this.fv() == 1 && this.fm() > 0 && TL(this.fc()) == 0)
                throw new vC(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");

            // Applies only when Uw() is true and j() is non-empty. Modes 1 and 7 need cB or co.
            // Modes 4, 5, 6 and 9 need both cU and cY whenever qS compares equal to P, R or A.
            if (this.Uw() && TL(this.j()) > 0)
            {
                if ((transactionMode == 1 || transactionMode == 7) && (TL(this.cB()) == 0 && TL(this.co()) == 0))
                    throw new vC(593, "For Visa MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
                else if (transactionMode == 4 || transactionMode == 5 || transactionMode == 6 || transactionMode == 9)
                {
                    if ((this.D(this.qS(), "P") == 0 || this.D(this.qS(), "R") == 0 || this.D(this.qS(), "A") == 0) && (TL(this.cU()) == 0 || TL(this.cY()) == 0))
                        throw new vC(593, "For Discover MIT transactions with TransactionStatus (P) Partial Shipment, (R) Recurring Payment, or (A) Re-authorize you must specify both the OriginalAmount and the OriginalAmountAccountType.");
                }
            }

            // With UG() true and a non-empty qK(), any value that n finds different from "CB"
            // throws.
            if (this.UG() && TL(this.qK()) > 0 && this.n(this.qK(), "CB") != 0)
            {
                throw new vC(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
            } 

            return 0;
		}

		public int i()
 		{
            // PN gets 7 or 6 when dhq is set and 2 or 0 otherwise, with A choosing the first of
            // each pair; for example, dhq true and A false give 6.
            if (this.dhq)
                this.PN(this.A ? 7 : 6);
            else
                this.PN(this.A ? 2 : 0);

            // Reads dhq before it is cleared; CI("F") is set only when fv() is 0, YP() is empty
            // and the mode is 2 or 8.
            if (this.fv() == 0 && this.dhq && TL(this.YP()) == 0 && (dhn.Y(base.J) == 2 || dhn.Y(base.J) == 8))
            {
                this.CI("F");
            }

            // Both flags are cleared before x() runs, so they affect one call only and stay
            // cleared even if x() throws.
            this.A = false;
            this.dhq = false;

            if (this.Uo()) this.Pt("");

 			sb(false);

 			this.x();

 			return base.XD();
 		}

		public int d()
 		{
            // A set A gives PN 5 and is then cleared; otherwise PN is 4. e and Pb are reset before
            // the same checks and send that i() uses.
            if (this.A)
            {
                this.PN(5);
                this.A = false;
            }
            else
                this.PN(4);

            this.e("0");
            this.Pb("Y");
 		    sb(false);

            this.x();

 			return base.XD();
 		}

		/// <summary>
		/// The packet and error callbacks only notify the component, while the connect and
		/// disconnect callbacks run the base handling before notifying it.
		/// </summary>
		public override void Xr(byte[] data)
		{
			if ( component != null)  component.FireDataPacketIn(data);
		}

		public override void Xf(byte[] data)
		{
			if ( component != null)  component.FireDataPacketOut(data);
		}		

		public override void B(int ErrorCode, string Description)
		{
			if ( component != null)  component.FireError(ErrorCode, Description);
		}

		public override void v(int StatusCode, string Description)
		{
			base.v(StatusCode, Description);
			if ( component != null)  component.FireConnected(StatusCode, Description);
		}	

		public override void y(int StatusCode, string Description)
		{
			base.y(StatusCode, Description);
			if ( component != null)  component.FireDisconnected(StatusCode, Description);
		}
		public override void y(string cardholderMessage,
			string recieptMessage, string trackData, string base64SignatureImage)
		{
			if ( component != null) 
				component.FireResponse(cardholderMessage, recieptMessage, 
				trackData, base64SignatureImage);
		}
 	}
}
