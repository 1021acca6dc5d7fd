/*
 * Runs one family of card transactions on top of SDF. The constructor resets through TB. h(int)
 * accepts a type only when vy maps it to 2 or 3. Xc adjusts several fields by type code and then
 * sends. XH adds checks before deferring to the base. Callbacks go to an SOW component when one
 * was given.
 */
using vvR;
using AX;

namespace landeRia
{
 	internal sealed class SLQ : SDF
 	{
 		private SOW component;

		/// <summary>
		/// Construct the object
		/// </summary>
		public SLQ(object a, object b) : base(a, b)
 		{
 			if (a is SOW)
 			{
 				component = (SOW) a;
 			}

 			try
 			{
 				TB();
 			}
 			catch (vC)
 			{
 			}
 		}

		public SDx Xo()
 		{
 			return this.d();
 		}

 		/// <summary>
		/// Resets the class
		/// </summary>
 		public override void TB()
 		{
 			base.TB();

 			this.Pk("@");
 			this.sb(true);
 		}

		/// <summary>
		/// Set the TransactionType value
		/// </summary>
		public int h(int value)
 		{
 			// A result from vy other than 2 or 3 throws vC 503 before vX stores anything.
 			if (this.vy(value) != 2 && this.vy(value) != 3) throw new vC(503, "Invalid value for TransactionType.");

 			return this.vX(value);
 		}

		/// <summary>
		/// Get the TransactionType value
		/// </summary>
		public int XU()
 		{
 			return this.AU();
 		}

		/// <summary>
		/// Process a SVC (Prepaid Card) transaction based on the configuration
		/// </summary>
		public int Xc()
 		{
	        int result = 0;

	        // Pb gets "Y" only for type 23 and "N" for every other type.
	        if (this.AU() == 23) this.Pb("Y"); else this.Pb("N");

 			// Types 20 and 24 also reset e to "0" and clear the string overload of Xc.
 			if (this.AU() == 20 || this.AU() == 24)
 			{
 				this.e("0");
 				this.Xc("");
 			}

           // vT is emptied for every type except 16.
           if (this.AU() != 16) this.vT("");

 			this.sb(true);

 			// When AB() is 3 the send goes through base.XD; any other value uses AI instead.
 			if (this.AB() == 3) result = base.XD(); else result = this.AI();

            return result;
 		}

		protected internal override int XH()
 		{
 	        // Type 16 requires a non-empty AJ. An e() of 0 on J is rejected unless AB() is 3, and
 	        // with AB() of 3 a non-empty q() is rejected.
 	        if (this.XU() == 16)
           {
              if (TL(this.AJ()) == 0) throw new vC(593, "OriginalPurchaseDate is required for refund transactions.");
           }
           if (base.J.e() == 0 && this.AB() != 3)
              throw new vC(593, "Track1 data is only valid for prepaid cards.");

            if (this.AB() == 3)
            {
                if (TL(this.q()) > 0)
                    throw new vC(593, "CashBack is not applicable for prepaid cards.");

            }

            return base.XH();
 		}

        public string Xk()
        {
            // Only type 23 may continue to base.XE; every other type throws vC 593.
            if (this.AU() != 23)
                throw new vC(593, "Only Prepaid Card Purchase transactions can be settled.");

            return base.XE();
        }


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

 		protected internal override string TT(vE setting)
 		{
             // ResponseBankId can only be read, through XB(); a set skips this branch and goes to
             // base.TT.
             if (setting.h("ResponseBankId"))
             {
                 if (setting.d()) return XB();
             }

             return base.TT(setting);
 		}
 	}
}
