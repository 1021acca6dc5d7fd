/*
 * Builds one request from a component's settings. SLS keeps three text values in vj holders, and
 * j() checks them and several inherited values. It then fills a fresh vj request with tagged
 * fields through SPj.W and SPj.Q and hands it to the inherited XA. The constructor resets all
 * state through TB before any use. Errors go to an SOj component only when one was passed in.
 */
using vvR;
using AX;

namespace landeRia
{
    internal sealed class SLS : SLP
	{
		/// <summary>
		/// Set only when the first constructor argument is an SOj; while it stays null, B drops
		/// every error.
		/// </summary>
		private SOj component;
		private vj originalAmount = new vj();
		private vj additionalData = new vj();
		private vj retrievalNumber = new vj();

		/// <summary>
		/// Construct the object
		/// </summary>
		public SLS(object a, object b) : base(a, b)
 		{
 			if (a is SOj)
 			{
 				component = (SOj) a;
 			}

 			// TB runs during construction so every holder starts cleared; a vC thrown while
 			// resetting is caught so the object is still created.
 			try
 			{
 				TB();
 			}
 			catch (vC)
 			{
 			}
 		}

        public override void B(int ErrorCode, string Description)
		{
			if ( component != null)  component.FireError(ErrorCode, Description);
		}

		/// <summary>
		/// Get the OriginalAmount value
		/// </summary>
		public string b()
 		{
 			return this.originalAmount.K();
 		}

		public string R()
 		{
 			return this.additionalData.K();
 		}

		/// <summary>
		/// Get the RetrievalNumber value
		/// </summary>
		public string O()
 		{
 			return this.retrievalNumber.K();
 		}

		public SLA P()
 		{
 			return this.Ni();
 		}

		/// <summary>
		/// Set the OriginalAmount value
		/// </summary>
		public int l(string value)
 		{
 			return this.originalAmount.TI(value);
 		}

		public int P(string value)
 		{
 			return this.additionalData.TI(value);
 		}

		/// <summary>
		/// Set the RetrievalNumber value
		/// </summary>
		public int a(string value)
 		{
 			return this.retrievalNumber.TI(value);
 		}

		/// <summary>
		/// Process the Adjust transaction
		/// </summary>
		public int j()
 		{
 			// result is never reassigned, so j returns 0 whenever no check throws.
 			int result = 0;
 			vj request = new vj();

			// A non-empty O() or a positive i() is required; when both are missing, vC 593 is
			// thrown before any field is written.
			if (TL(this.O()) == 0 && this.i() == 0) throw new vC(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
			if (TL(this.b()) == 0) throw new vC(593, "You must specify the OriginalAmount of the transaction you want to adjust.");

            // When any of the four L values is non-empty, Nr().N or Nr().F must also be non-empty,
            // named Card Number or Magnetic Stripe in the error text.
            if (TL(this.L.XQ()) > 0 || TL(this.L.XA()) > 0 || TL(this.L.vJ()) > 0 || TL(this.L.XZ()) > 0)
			{
	            if (TL(this.Nr().N()) == 0 && TL(this.Nr().F()) == 0)
		           throw new vC(593, "You must specify the Card Number or Magnetic Stripe when sending Level2 data in the Adjust transaction.");
			}

			SPj.W(request, "A1", XW());
            SPj.W(request, "A3", XU());
            SPj.W(request, "A10", "101");
            SPj.W(request, "A15", this.b());
            SPj.W(request, "A19", this.vJ());

 			// O() wins when both identifiers are set. Example: O()="123" and i()=5 write only A86,
 			// and A17 is left out.
 			if (TL(this.O()) > 0) 
            {
                SPj.W(request, "A86", this.O());
            }
            else if (this.i() > 0)
            {
                SPj.Q(request, "A17", this.i());
            }

            // ry receives the request after the identifier tags and before A64 and the later tags.
            this.ry(request);

            // A64 is written only for a positive Y(), with the value converted by rE.
            if (Y() > 0)
            {
                SPj.W(request, "A64", this.rE(Y()));
            }

            SPj.W(request, "A66", this.u());
            // base.P() is needed because the parameterless P declared here hides the base member
            // and returns an SLA.
            SPj.W(request, "A67", base.P());
            SPj.W(request, "A68", this.R());

            // A73 is added only when d() equals exactly 3.
            if (this.d() == 3)
            {
                SPj.W(request, "A73", "CAPTURE");
            }

            // A99 and A100 are written only for positive values; zero or negative values leave
            // them out.
            if (this.w() > 0) SPj.Q(request, "A99", this.w());
            if (this.a() > 0) SPj.Q(request, "A100", this.a());

            // The finished request is passed to XA, and its return value is not used.
            this.XA(request);

			return result;
 		}

 		/// <summary>
		/// Resets the class
		/// </summary>
 		public override void TB()
 		{
 			// The base reset runs first, so inherited values are cleared together with the three
 			// local holders.
 			base.TB();
 			
 			this.originalAmount.A();
 			this.additionalData.A();
			this.retrievalNumber.A();

			djr.vy();
 		}
 	}

	/// <summary>
	/// Adds nothing to SLW; its only declared member is an empty parameterless constructor.
	/// </summary>
	internal sealed class SLA : SLW
	{
		public SLA()
 		{
 		}
 	}
}
