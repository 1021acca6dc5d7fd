/*
 * Holds cardholder, order and account values for a transaction record, each in its own vj field
 * that setters write through TI and getters read through K. Getter and setter names do not pair by
 * field, so check which field a method touches before calling it. The constructor and the Bc
 * override both run initialize_variables_SSD, which recreates any null field and then calls A on
 * every field; Bc first runs the base class reset. Clone is MemberwiseClone, so a clone holds the
 * same vj objects as the original.
 */
namespace landeRia
{
	internal class SSD : SSv
	{
		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Fifteen vj fields, one per value; each is created here and created again by
		/// initialize_variables_SSD if it is null.
		/// </summary>
		private vj m_sCardholderZipCode = new vj();
		private vj m_sCardholderState = new vj();
		private vj m_sCardholderName = new vj();
		private vj m_sCardholderCity = new vj();
		private vj m_sCardholderStreetAddress = new vj();
		private vj m_sOrderDate = new vj();
		private vj m_sNationalBuyersAllianceSummaryData = new vj();
		private vj m_sExtendedDescriptorData = new vj();
		private vj m_sPPPIDCheckingAccountData = new vj();
		private vj m_sPNIExpirationDate = new vj();
		private vj m_sImprintTicketNumber = new vj();
		private vj m_sStartingAccountNumber = new vj();
		private vj m_sHealthCareAccountNumber = new vj();
		private vj m_sCashBackAmount = new vj();
		private vj m_sPreviousLodgingBalance = new vj();

		public SSD()
		{
			this.initialize_variables_SSD();
		}

		/// <summary>
		/// Reads m_sCardholderZipCode, while the Bk(string) overload below writes
		/// m_sCardholderName; most names here pair a getter of one field with a setter of another.
		/// </summary>
		public string Bk()
		{
			return this.m_sCardholderZipCode.K();
		}

		/// <summary>
		/// Writes the zip code, whose reader is Bk(); it returns whatever TI returns.
		/// </summary>
		public int BU(string s_CardholderZipCode)
		{
			return this.m_sCardholderZipCode.TI(s_CardholderZipCode);
		}

		/// <summary>
		/// BW() reads the state, but BW(string) writes the city; the state is written through
		/// Bc(string).
		/// </summary>
		public string BW()
		{
			return this.m_sCardholderState.K();
		}

		public int Bc(string s_CardholderState)
		{
			return this.m_sCardholderState.TI(s_CardholderState);
		}

		public string BQ()
		{
			return this.m_sCardholderName.K();
		}

		public int Bk(string s_CardholderName)
		{
			return this.m_sCardholderName.TI(s_CardholderName);
		}

		public string BA() { return this.m_sCardholderCity.K(); }

		public int BW(string s_CardholderCity)
		{
			return this.m_sCardholderCity.TI(s_CardholderCity);
		}

		public string BZ()
		{
			return this.m_sCardholderStreetAddress.K();
		}

		public int BA(string s_CardholderStreetAddress)
		{
			return this.m_sCardholderStreetAddress.TI(s_CardholderStreetAddress);
		}

		/// <summary>
		/// XJ() reads the order date, which is written by BZ(string); XJ(string) writes the
		/// buyers-alliance summary data instead.
		/// </summary>
		public string XJ()
		{
			return this.m_sOrderDate.K();
		}

		public int BZ(string s_OrderDate)
		{
			return this.m_sOrderDate.TI(s_OrderDate);
		}

		public string XT()
		{
			return this.m_sNationalBuyersAllianceSummaryData.K();
		}

		public int XJ(string s_NationalBuyersAllianceSummaryData)
		{
			return this.m_sNationalBuyersAllianceSummaryData.TI(s_NationalBuyersAllianceSummaryData);
		}

		public string XG()
		{
			return this.m_sExtendedDescriptorData.K();
		}

		public int XT(string s_ExtendedDescriptorData)
		{
			return this.m_sExtendedDescriptorData.TI(s_ExtendedDescriptorData);
		}

		public string XL()
		{
			return this.m_sPPPIDCheckingAccountData.K();
		}

		public int XG(string s_PPPIDCheckingAccountData)
		{
			return this.m_sPPPIDCheckingAccountData.TI(s_PPPIDCheckingAccountData);
		}

		public string XI()
		{
			return this.m_sPNIExpirationDate.K();
		}

		public int XL(string s_PNIExpirationDate)
		{
			return this.m_sPNIExpirationDate.TI(s_PNIExpirationDate);
		}

		public string XB()
		{
			return this.m_sImprintTicketNumber.K();
		}

		public int XI(string s_ImprintTicketNumber)
		{
			return this.m_sImprintTicketNumber.TI(s_ImprintTicketNumber);
		}

		public string XX()
		{
			return this.m_sStartingAccountNumber.K();
		}

		public int XB(string s_StartingAccountNumber)
		{
			return this.m_sStartingAccountNumber.TI(s_StartingAccountNumber);
		}

		public string Xv()
		{
			return this.m_sHealthCareAccountNumber.K();
		}

		public int XX(string s_HealthCareAccountNumber)
		{
			return this.m_sHealthCareAccountNumber.TI(s_HealthCareAccountNumber);
		}

		/// <summary>
		/// The only writer of m_sCashBackAmount; no method in this class reads it, and
		/// initialize_variables_SSD clears it with the other fields.
		/// </summary>
		public int BQ(string s_CashBackAmount)
		{
			return this.m_sCashBackAmount.TI(s_CashBackAmount);
		}

		public string Xr()
		{
			return this.m_sPreviousLodgingBalance.K();
		}

		public int Xv(string s_PreviousLodgingBalance)
		{
			return this.m_sPreviousLodgingBalance.TI(s_PreviousLodgingBalance);
		}

		/// <summary>
		/// Resets the base class state first, then this class's fields, and always returns 0.
		/// </summary>
		public override int Bc()
		{
			base.Bc();
			this.initialize_variables_SSD();
			return 0;
		}

		/// <summary>
		/// The null guards come first so that each A call below has an object; it is run from the
		/// constructor and from Bc, and returns 0.
		/// </summary>
		private int initialize_variables_SSD()
		{
			if (this.m_sCardholderZipCode == null)
			{
				this.m_sCardholderZipCode = new vj();
			}
			if (this.m_sCardholderState == null)
			{
				this.m_sCardholderState = new vj();
			}
			if (this.m_sCardholderName == null)
			{
				this.m_sCardholderName = new vj();
			}
			if (this.m_sCardholderStreetAddress == null)
			{
				this.m_sCardholderStreetAddress = new vj();
			}
			if (this.m_sCardholderCity == null)
			{
				this.m_sCardholderCity = new vj();
			}
			if (this.m_sOrderDate == null)
			{
				this.m_sOrderDate = new vj();
			}
			if (this.m_sCashBackAmount == null)
			{
				this.m_sCashBackAmount = new vj();
			}
			if (this.m_sNationalBuyersAllianceSummaryData == null)
			{
				this.m_sNationalBuyersAllianceSummaryData = new vj();
			}
			if (this.m_sExtendedDescriptorData == null)
			{
				this.m_sExtendedDescriptorData = new vj();
			}
			if (this.m_sPPPIDCheckingAccountData == null)
			{
				this.m_sPPPIDCheckingAccountData = new vj();
			}
			if (this.m_sPNIExpirationDate == null)
			{
				this.m_sPNIExpirationDate = new vj();
			}
			if (this.m_sImprintTicketNumber == null)
			{
				this.m_sImprintTicketNumber = new vj();
			}
			if (this.m_sStartingAccountNumber == null)
			{
				this.m_sStartingAccountNumber = new vj();
			}
			if (this.m_sHealthCareAccountNumber == null)
			{
				this.m_sHealthCareAccountNumber = new vj();
			}
			if (this.m_sPreviousLodgingBalance == null)
			{
				this.m_sPreviousLodgingBalance = new vj();
			}
			this.m_sCardholderZipCode.A();
			this.m_sCardholderState.A();
			this.m_sCardholderName.A();
			this.m_sCardholderCity.A();
			this.m_sCardholderStreetAddress.A();
			this.m_sOrderDate.A();
			this.m_sCashBackAmount.A();
			this.m_sNationalBuyersAllianceSummaryData.A();
			this.m_sExtendedDescriptorData.A();
			this.m_sPPPIDCheckingAccountData.A();
			this.m_sPNIExpirationDate.A();
			this.m_sImprintTicketNumber.A();
			this.m_sStartingAccountNumber.A();
			this.m_sHealthCareAccountNumber.A();
			this.m_sPreviousLodgingBalance.A();
			return 0;
		}
	}
}
