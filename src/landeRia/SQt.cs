namespace landeRia
{
	#region Using directives

	using System;
	using cibf680a;
	using SDNF97F;
	using SF84FFB;

	#endregion

	#region SQt class

	internal sealed class SQt : SQb
	{
		/// <summary>
		/// Stays null for any parent that is not an SRA, which silences every event.
		/// </summary>
		private SRA component = null;

		public SQt(object objParent, object objOwner) : base((object)objParent, (object)objOwner)
		{
			if (objParent is SRA)
				component = (SRA)objParent;

			// A configuration error thrown during construction is ignored so the object can still
			// be built.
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
		/// Método que provoca el disparo del evento DataPacketOut.  Se utiliza para capturar todos los paquetes salientes.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void BB(byte[] data)
		{
			if (component != null)
				component.FireDataPacketOut((byte[])data);
		}

		/// <summary>
		/// Método que provoca el disparo del evento Status.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void BL(string message)
		{
			if (component != null)
				component.FireStatus((String)message);
		}

		/// <summary>
		/// Disparado cuando se dispone de comunicaciones a un host.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void v(Int32 statusCode, String description)
		{
			if (component != null)
				component.FireConnected((Int32)statusCode, (String)description);
		}

		/// <summary>
		/// Disparado cuando se cierra una conexión con un host.
		///
		/// <br>Evento del lado del cliente.</br>
		/// </summary>
		public override void y(Int32 statusCode, String description)
		{
			if (component != null)
				component.FireDisconnected((Int32)statusCode, (String)description);
		}

		#endregion

		#region D-Payments SDK API

		public override void TB()
		{
			base.TB();
		}

		/// <summary>
		/// PerformAuthOnlyTransaction method.
		/// </summary>
		public int a()
		{
			int retVal = 0;

			if (ss() || sC())
				throw new vC(593, "AuthOnly is not available for Debit and EBT Cards.");

			XW("4");
			Perform();
			return retVal;
		}

		/// <summary>
		/// PerformBalanceInquiryTransaction method.
		/// </summary>
		public int R()
		{
			int retVal = 0;

			// n returns 0 for a match; P gets the paycard inquiry, B or F the benefits inquiry.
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

			Perform();
			return retVal;
		}

		/// <summary>
		/// PerformCreditTransaction method.
		/// </summary>
		public int j()
		{
			int retVal = 0;
			// A PL value of 2 means Cash Benefit, which cannot be refunded; this is checked before
			// the debit/EBT test.
			if (this.PL() == 2 /* EBTPaymentType = Cash Benefit */)
				throw new vC(593, "Cash Benefit cards do not support Refund transactions. Ensure that the EBTPaymentType property is set correctly.");

			if (!ss() && !sC())
				throw new vC(593, "Credit Card refunds must be performed offline using the OmahaDetailRecord component.");

			XW("2");
			Perform();
			return retVal;
		}

		/// <summary>
		/// PerformForceTransaction method.
		/// </summary>
		public int O()
		{
			int retVal = 0;

			// Unlike SQj, the force transaction does not set sr itself before Perform.
			XW("1");
			Perform();
			return retVal;
		}

		/// <summary>
		/// PerformOnlineRefundTransaction method.
		/// </summary>
		public int m()
		{
			int retVal = 0;

			int aid = this.vG(J.J);
			// Online refunds accept only Visa or Electron aids.
			if (aid != (int)cE.Visa && aid != (int)cE.Electron)
				throw new vC(593, "Online Refunds are allowed only for Visa Credit Card transactions.");

			XW("2");
			Perform();
			return retVal;
		}

		/// <summary>
		/// PerformOnlineVoidTransaction method.
		/// </summary>
		public int BE(string negraDataLog)
		{
			int PerformOnlineVoidTransactionRet = 0;

			// Aid and label are saved before the DataLog replaces them and restored if the void
			// fails.
			SPy oldAid = new SPy();
			vj oldApplicationLabel = new vj();

			try
			{
				J.Ak(oldAid);
				J.Al(oldApplicationLabel);

				/* I just need to assign the DataLog */
				J.sz(negraDataLog);

				if (this.D(J.iJ(), "C") != 0 || this.D(J.iO(), "1") != 0)
					throw new vC(593, "Only Credit Card Sale transactions can be voided online with Void method!");

				// Xk stays 1 only while the online void runs and returns to 0 on every exit path.
				Xk(1);
				XW("5");
				Perform();
			}
			catch(vC uException)
			{
				J.Aq(oldAid);
				J.sz(oldApplicationLabel.K());
				Xk(0);
				throw new vC(uException.W(), uException.j());
			}

			// On success the aid is restored but the new DataLog is kept.
			J.Aq(oldAid);
			Xk(0);
			return PerformOnlineVoidTransactionRet;
		}

		/// <summary>
		/// PerformOfflineVoidTransaction method.
		/// </summary>
		public int BD(string negraDataLog)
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

				// The DataLog must be a debit (D) transaction of type 1, or the void is refused.
				if (this.D(J.iJ(), "D") != 0 || this.D(J.iO(), "1") != 0)
					throw new vC(593, "Only Debit Card Sale transactions can be voided!");

				XW("5");
				Perform();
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
		public int C()
		{
			int retVal = 0;
			// Withdrawal is allowed only when the card type matches B.
			if (this.n(sL(), "B") != 0)
				throw new vC(593, "Withdraw is only available for EBT Cash Benefit cards.");

			XW("M");
			Perform();
			return retVal;
		}

		/// <summary>
		/// Same busy guard as SQj; ctk is always cleared in finally, even when the transaction
		/// throws.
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
				// Passes 0 to J.q and calls XZ, where SQj passes 1 and calls vJ.
				J.q(0);
				J.sr(sL());
				XZ(cup);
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
