#region imports
using System;
#endregion

namespace landeRia
{
	/// <summary>
	/// Bill-payment settings for recurring, installment and deferred payments; every enum field
	/// uses 0 for "not set".
	/// </summary>
	internal sealed class SQk : vU, System.ICloneable
	{
		#region Members
		private int transactionIndicator = 0;
		// BillPayIndicator: 1: Single 2: Recurring 3: Installment 4: Deferred

		private vj merchantTransactionNumber = new vj();
		// Merchant assigned transaction number

		private vj investmentAccount = new vj();
		// Merchant-defined designation representing an investment account

		private vj accountFamily = new vj();
		// Merchant-defined designation representing a family or group of accounts

		private int installmentType = 0;
		// BillPayInstallmentType: 
		// 1: Merchant, merchant identified payments. Specify number of total installments
		// 2: Third Party, third party clearing house identification code. No number of installments specified
		// 3: Issuer, the cardholder's issuer identifies both specifications

		private vj clearingHouseCode = new vj();
		// Third-party clearing house identification code

		private int amountType = 0;
		// MITAmountType: 
		// 1: Fixed, Reflects the fixed amount of each installment
		// 2: Variable, Reflects the amount of the initial, multiple installment amounts

		private vj initialInstallmentAmount = new vj();
		// Transaction amount representing the billing currency of the initial installment

		private vj subsequentInstallmentAmount = new vj();
		// Transaction amount representing the billing currency of each subsequent installment

		private int frequency = 0;
		// RB frequency

		private int validationFlag = 0;
		// VFlag
	
		private vj uniqueId = new vj();
		// MITR_UNIQUE

		private int sequenceIndicator = 0;
		// Transaction sequence number starting at 1 and incrementing by 1

		private vj currencyCode = new vj();
		// 3 digit, right justified, left zero filled
		
		private vj cycleId = new vj();
		// Used for identifying cycle

		private int recurringPaymentType = 0;
		// MITRecurringPaymentType:
		// 1: Registration 2: Subsequent 3: Modification 4: Cancellation

		private vj additionalAmountDescription = new vj();
		// AddAmtDesc

		private SPv validator = new SPv();
		#endregion

		#region Constructors

		public SQk() : base(new System.Object())
		{
			eB();
		}
		#endregion

		#region Public methods

		public int q()
		{
			return transactionIndicator;
		}

		/// <summary>
		/// Returns an empty string for 0 or any unknown value, so an unset indicator maps to no
		/// text.
		/// </summary>
		public static System.String BM(int value)
		{
			switch( value )
			{
				case 1: return "Single";
				case 3: return "Installment";
				case 2: return "Recurring";
				case 4: return "Deferred";

			}

			return "";
		}

		public System.String e()
		{
			return merchantTransactionNumber.K();
		}

		public System.String O()
		{
			return investmentAccount.K();
		}

		public System.String w()
		{
			return accountFamily.K();
		}

		public int u()
		{
			return installmentType;
		}

		public static System.String BS(int value)
		{
			switch( value )
			{
				case 1: return "Merchant";
				case 2: return "ThirdParty";
				case 3: return "Issuer";

			}

			return "";
		}

		public System.String s()
		{
			return clearingHouseCode.K();
		}

		public int h()
		{
			return amountType;
		}

		public static System.String Bo(int value)
		{
			switch( value )
			{
				case 1: return "Fixed";
				case 2: return "Variable";

			}

			return "";
		}

		public System.String a()
		{
			return initialInstallmentAmount.K();
		}

		public System.String i()
		{
			return subsequentInstallmentAmount.K();
		}

		public int j()
		{
			return frequency;
		}

		/// <summary>
		/// Two-digit codes, for example 3 gives "03"; 0 and anything above 12 give an empty string.
		/// </summary>
		public static System.String BU(int value)
		{
			switch( value )
			{
				case 1: return "01";
				case 2: return "02";
				case 3: return "03";
				case 4: return "04";
				case 5: return "05";
				case 6: return "06";
				case 7: return "07";
				case 8: return "08";
				case 9: return "09";
				case 10: return "10";
				case 11: return "11";
				case 12: return "12";

			}

			return "";
		}

		public int C()
		{
			return validationFlag;
		}

		public static System.String Bc(int value)
		{
			switch( value )
			{
				case 1: return "Validated";
				case 2: return "NotValidated";

			}

			return "";
		}

		public System.String K()
		{
			return uniqueId.K();
		}

		public int eq()
		{
			return sequenceIndicator;
		}

		public System.String ee()
		{
			return currencyCode.K();
		}

		public System.String ev()
		{
			return cycleId.K();
		}

		public int eL()
		{
			return recurringPaymentType;
		}

		public static System.String Bk(int value)
		{
			switch( value )
			{
				case 1: return "Registration";
				case 2: return "Subsequent";
				case 3: return "Modification";
				case 4: return "Cancellation";

			}

			return "";
		}

		public System.String ef()
		{
			return additionalAmountDescription.K();
		}
		#endregion



		/// <summary>
		/// The accepted range 0 to 4 includes 0 as "not set"; other setters follow the same pattern
		/// with their own upper bounds.
		/// </summary>
		public void BW(int value)
		{
			if( value < 0 || value >= 5 )
			{
				throw new vC( 593, "Invalid BillPay TransactionIndicator." );
			}

			transactionIndicator = value;
		}


		public void BQ(System.String value)
		{
			validator.z(investmentAccount, value, 12); 
		}


		public void BA(System.String value)
		{
			validator.z(accountFamily, value, 15); 
		}


		public void BZ(int value)
		{
			if( value < 0 || value >= 4 )
			{
				throw new vC( 593, "Invalid BillPay InstallmentType." );
			}

			installmentType = value;
		}


		public void XJ(System.String value)
		{
			validator.z(clearingHouseCode, value, 2); 
		}


		public void XT(int value)
		{
			if( value < 0 || value >= 3 )
			{
				throw new vC( 593, "Invalid BillPay MITAmountType." );
			}

			amountType = value;
		}


		public void XG(System.String value)
		{
			validator.z(initialInstallmentAmount, value, 12); 
		}


		public void XL(System.String value)
		{
			validator.z(subsequentInstallmentAmount, value, 14); 
		}


		public void XI(int value)
		{
			if( value < 0 || value >= 13 )
			{
				throw new vC( 593, "Invalid BillPay MITFrequency." );
			}

			frequency = value;
		}


		public void XB(int value)
		{
			if( value < 0 || value >= 3 )
			{
				throw new vC( 593, "Invalid BillPay MITValidationFlag." );
			}

			validationFlag = value;
		}


		public void XX(System.String value)
		{
			validator.z(uniqueId, value, 20); 
		}


		/// <summary>
		/// The message says 1 to 99, but 0 is also accepted and works as "not set".
		/// </summary>
		public void Xv(int value)
		{
			if( value < 0 || value >= 100 )
			{
				throw new vC( 593, "MITSequenceIndicator must be a value from 1 to 99." );
			}

			sequenceIndicator = value;
		}


		/// <summary>
		/// Unlike the other string setters this one goes through validator.s with extra arguments 3
		/// and 2, rather than z with a single maximum length.
		/// </summary>
		public void Xr(System.String value)
		{
			validator.s(currencyCode, value, 3, 2); 
		}


		public void Xf(System.String value)
		{
			validator.z(cycleId, value, 12); 
		}


		public void Xy(int value)
		{
			if( value < 0 || value >= 5 )
			{
				throw new vC( 593, "Invalid BillPay MITRecurringPaymentType." );
			}

			recurringPaymentType = value;
		}


		public void Xp(System.String value)
		{
			validator.z(additionalAmountDescription, value, 35); 
		}


		#region Implementation methods
		public void eB()
		{
			transactionIndicator = 0;
			merchantTransactionNumber.A();
			investmentAccount.A();
			accountFamily.A();
			installmentType = 0;
			clearingHouseCode.A();
			amountType = 0;
			initialInstallmentAmount.A();
			subsequentInstallmentAmount.A();
			frequency = 0;
			validationFlag = 0;
			uniqueId.A();
			sequenceIndicator = 0;
			// The currency code is reset to "840", not to empty, so a reset object still carries a
			// currency.
			currencyCode.TI("840");
			cycleId.A();
			recurringPaymentType = 0;
			additionalAmountDescription.A();
		}
		#endregion

		#region ICloneable methods 
		/// <summary>
		/// The vj fields are copied, so changing them through one object does not affect the other;
		/// only the validator is shared with the source.
		/// </summary>
		public System.Object Clone()
		{
			SQk copy = (SQk)this.MemberwiseClone();
			copy.merchantTransactionNumber = CopyField(merchantTransactionNumber);
			copy.investmentAccount = CopyField(investmentAccount);
			copy.accountFamily = CopyField(accountFamily);
			copy.clearingHouseCode = CopyField(clearingHouseCode);
			copy.initialInstallmentAmount = CopyField(initialInstallmentAmount);
			copy.subsequentInstallmentAmount = CopyField(subsequentInstallmentAmount);
			copy.uniqueId = CopyField(uniqueId);
			copy.currencyCode = CopyField(currencyCode);
			copy.cycleId = CopyField(cycleId);
			copy.additionalAmountDescription = CopyField(additionalAmountDescription);
			return copy;
		}

		private static vj CopyField(vj source)
		{
			vj copy = new vj();
			copy.TI(source.K());
			return copy;
		}
		#endregion
	}
}
