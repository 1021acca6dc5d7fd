namespace landeRia
{
	#region Using directives

	using System;
	using cibf680a;
	using SDNF97F;
	using SF84FFB;

	#endregion

	#region SQj class

	internal sealed class SQj : SQb
	{
		/// <summary>
		/// Stays null when the parent is not an SRS, and then every event callback is dropped.
		/// </summary>
		private SRS component = null;

		public SQj(object objParent, object objOwner) : base((object)objParent, (object)objOwner)
		{
			if (objParent is SRS)
				component = (SRS)objParent;

			// The vC from TB is swallowed so construction still succeeds before configuration
			// exists.
			try
			{
				TB();
			}
			catch (vC)
			{
				/* Ignore error since (mobile) configuration isn't available yet. */
			}
		}

		#region Eventos Callback API

		/// <summary>
		/// Disparado cuando se genera un error.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void B(Int32 errorCode, String description)
		{
			if (component != null)
				component.FireError(errorCode, (String)description);
		}

		/// <summary>
		/// Método que provoca el disparo del evento DataPacketIn.  Se utiliza para capturar todos los paquetes entrantes.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void BI(byte[] data)
		{
			if (component != null)
				component.FireDataPacketIn((byte[])data);
		}

		/// <summary>
		/// Evento del lado del cliente.
		/// </summary>
		public override void BB(byte[] data)
		{
			if (component != null)
				component.FireDataPacketOut((byte[])data);
		}

		/// <summary>
		/// Evento del lado del cliente.
		/// </summary>
		public override void BL(string message)
		{
			if (component != null)
				component.FireStatus((String)message);
		}

		/// <summary>
		/// Evento del lado del cliente.
		/// </summary>
		public override void v(Int32 statusCode, String description)
		{
			if (component != null)
				component.FireConnected((Int32)statusCode, (String)description);
		}

		/// <summary>
		/// Evento del lado del cliente.
		/// </summary>
		public override void y(Int32 statusCode, String description)
		{
			if (component != null)
				component.FireDisconnected((Int32)statusCode, (String)description);
		}

		#endregion

		#region D-Payments SDK API

		/// <summary>
		/// ApplicationIdentifier property (Aid).
		/// </summary>
		public string b()
		{
			return J.iW();
		}

		/// <summary>
		/// ApplicationLabel property (Alabel).
		/// </summary>
		public string R()
		{
			return J.@if();
		}

		/// <summary>
		/// ApplicationName property (AppName).
		/// </summary>
		public string O()
		{
			return J.iV();
		}

		/// <summary>
		/// AuthorizationCode property (AuthCode).
		/// </summary>
		public int b(string value)
		{
			return J.sf(value);
		}

		/// <summary>
		/// TraceId property (Trace).
		/// </summary>
		public int R(string value)
		{
			return J.so(value);
		}

		/// <summary>
		/// TransactionDate property (TransDate).
		/// </summary>
		public int O(string value)
		{
			return J.sn(value);
		}

		public override void TB()
		{
			base.TB();
		}

		protected internal override string TT(vE request)
		{
			// A DebitVoidTransaction request is handled here as an offline void of the request's
			// value and returns an empty string; every other request goes to the base handler.
			if (request.h("DebitVoidTransaction"))
			{
				j(request.Q());
				return "";
			}
			else
				return base.TT((vE)request);
		}

		/// <summary>
		/// PerformAuthOnlyTransaction method.
		/// </summary>
		public int P()
		{
			int retVal = 0;

			if (ss() || sC())
				throw new vC(593, "AuthOnly is not available for Debit and EBT Cards.");

			XW("4");
			this.Perform();
			return retVal;
		}

		/// <summary>
		/// PerformBalanceInquiryTransaction method.
		/// </summary>
		public int j()
		{
			int retVal = 0;

			// n returning 0 means a match: P selects the paycard inquiry, B or F the benefits
			// inquiry, and any other card type throws.
			if (this.n(sL(), "P") == retVal)
			{
				// INQUIRY TYPE PAYCARD (1,0,3,2)
				XW("V");
			}
			else if (this.n(sL(), "B") == retVal || this.n(sL(), "F") == retVal)
			{
				// INQUIRY TYPE EBTBENEFITS (1,0,3,1)
				XW("B");
			}
			else
				throw new vC(593, "BalanceInquiry is only available for EBT and Pre-Paid cards.");

			this.Perform();
			return retVal;
		}

		/// <summary>
		/// PerformCreditTransaction method.
		/// </summary>
		public int t()
		{
			int retVal = 0;

			// Refunds proceed only when ss() or sC() is true; the AuthOnly check treats those as
			// debit and EBT.
			if (!ss() && !sC())
				throw new vC(593, "Credit Card refunds must be performed offline using the OmahaDetailRecord component.");

			XW("2");
			this.Perform();
			return retVal;
		}

		/// <summary>
		/// PerformForceTransaction method.
		/// </summary>
		public int h()
		{
			int retVal = 0;

			XW("1");
			// Force sets sr before Perform, which sets it again with the same value.
			J.sr(sL());
			this.Perform();
			return retVal;
		}

		/// <summary>
		/// PerformOnlineRefundTransaction method.
		/// </summary>
		public int C()
		{
			int retVal = 0;

			int aid = this.vG(J.J);
			// Only Visa and Electron application identifiers may take an online refund.
			if (aid != (int)cE.Visa && aid != (int)cE.Electron)
				throw new vC(593, "Online Refunds are allowed only for Visa Credit Card transactions.");

			XW("2");
			this.Perform();
			return retVal;
		}

		/// <summary>
		/// PerformOnlineVoidTransaction method.
		/// </summary>
		public int P(string negraDataLog)
		{
			int PerformOnlineVoidTransactionRet = 0;

			// Snapshots of the current aid and application label, taken before the DataLog
			// overwrites them, so a failed void can put them back.
			SPy oldAid = new SPy();
			vj oldApplicationLabel = new vj();

			try
			{
				J.Ak(oldAid);
				J.Al(oldApplicationLabel);

				/* I just need to assign the DataLog */
				J.sz(negraDataLog);

				// The DataLog must describe a credit (C) transaction of type 1; anything else is
				// refused before any state flag is touched.
				if (this.D(J.iJ(), "C") != 0 || this.D(J.iO(), "1") != 0)
					throw new vC(593, "Only Credit Card Sale transactions can be voided online with Void method!");

				// Xk is set to 1 only for the duration of the online void and reset to 0 on both
				// the success and the failure path.
				Xk(1);
				XW("5");
				this.Perform();
			}
			catch (vC uException)
			{
				J.Aq(oldAid);
				J.sz(oldApplicationLabel.K());
				Xk(0);
				// Rethrown as a new vC carrying the same code and message, after the saved aid and
				// DataLog are restored.
				throw new vC(uException.W(), uException.j());
			}

			// On success only the aid is restored; the DataLog from the voided transaction stays
			// assigned.
			J.Aq(oldAid);
			Xk(0);
			return PerformOnlineVoidTransactionRet;
		}

		/// <summary>
		/// PerformOfflineVoidTransaction method.
		/// </summary>
		public int j(string negraDataLog)
		{
			int PerformOfflineVoidTransactionRet = 0;

			SPy oldAid = new SPy();
			vj oldApplicationLabel = new vj();

			try
			{
				/* I need to save the aid to be afterwards used by the ReceiptFormatter */
				J.Ak(oldAid);
				J.Al(oldApplicationLabel);

				/* I just need to assign the DataLog */
				J.sz(negraDataLog);

				// The offline void accepts only a debit (D) transaction of type 1, the mirror of
				// the online void's credit check.
				if (this.D(J.iJ(), "D") != 0 || this.D(J.iO(), "1") != 0)
					throw new vC(593, "Only Debit Card Sale transactions can be voided!");

				XW("5");
				this.Perform();
			}
			catch (vC uException)
			{
				J.Aq(oldAid);
				J.sz(oldApplicationLabel.K());
				throw new vC(uException.W(), uException.j());
			}

			J.Aq(oldAid);
			return PerformOfflineVoidTransactionRet;
		}

		/// <summary>
		/// PerformWithdrawTransaction method.
		/// </summary>
		public int i()
		{
			int retVal = 0;
			if (this.n(sL(), "B") != 0)
				throw new vC(593, "Withdraw is only available for EBT Cash Benefit cards.");

			XW("M");
			this.Perform();
			return retVal;
		}

		/// <summary>
		/// Rejects a second call while one is running; the flag is cleared in finally, so a thrown
		/// vC never leaves the handler stuck busy.
		/// </summary>
		private int Perform()
		{
			int PerformRet = 0;

			////// Check for Busy state
			if (ctk) throw (new vC(143, "Busy performing current action."));

			// this method can throw an vC exception
			ctk = true;
			try
			{
				// This handler passes 1 to J.q, whereas SQt passes 0; the two classes differ only
				// here and in the call that follows.
				J.q(1);
				J.sr(sL());
				vJ(cup);
				this.j(cup);
			}
			finally
			{
				ctk = false;
			}

			return PerformRet;
		}

		#endregion
	}

	#endregion
}
