/*
 * Stores response values in fourteen BitPad fields and exposes them through one-letter read and
 * write methods. Each field passes through N on construction and on SO. Reads return a field's
 * o(), and writes return what its k gives back. SO runs the base reset before its own, and WWG
 * extends this with a batch ID.
 */
namespace calvirix
{
    /// <summary>
    /// Holds one response's fields, each in its own BitPad. Clone gives clones BitPad instances of their
    /// own.
    /// </summary>
    internal class WGi : WWn
    {
        public override object Clone()
        {
            return BitPad.OwnFields(this, MemberwiseClone());
        }

        private BitPad transactionType = new BitPad();
        
        private BitPad acquirerReference = new BitPad();
        
        private BitPad approvalCode = new BitPad();
        
        private BitPad bankResponseCode = new BitPad();
        
        private BitPad processCode = new BitPad();
        
        private BitPad responseCode = new BitPad();
        
        private BitPad avsResult = new BitPad();
        
        private BitPad availableBalance = new BitPad();
        
        private BitPad ledgerBalance = new BitPad();
        
        private BitPad postedLedgerBalance = new BitPad();
        
        private BitPad posEntryMode = new BitPad();
        
        private BitPad posConditionCode = new BitPad();
        
        private BitPad cvv2Result = new BitPad();
        
        private BitPad additionalResponseData = new BitPad();
        
        public WGi()
		{
			InitializeFields();
		}
        
        /// <summary>
        /// E, R, k and w each use one name for both the read and the write of the same field.
        /// </summary>
        public string E()
		{
			return transactionType.o();
		}
        
        public int E(string value)
		{
			return transactionType.k(value);
		}
        
        public string R()
		{
			return acquirerReference.o();
		}
        
        public int R(string value)
		{
			return acquirerReference.k(value);
		}
        
        public string k()
		{
			return approvalCode.o();
		}
        
        public int k(string value)
		{
			return approvalCode.k(value);
		}
        
        public string w()
		{
			return bankResponseCode.o();
		}
        
        public int w(string value)
		{
			return bankResponseCode.k(value);
		}
        
        /// <summary>
        /// From here on, reads and writes pair by field, not by name. n(string) writes the
        /// additional response data, which has no reader here, while n() reads the process code
        /// that p(string) writes. The same shift runs through p() and C(string), C() and B(string),
        /// and on to d() and u(string) for the CVV2 result.
        /// </summary>
        public int n(string value)
		{
			return additionalResponseData.k(value);
		}
        
        public string n()
		{
			return processCode.o();
		}
        
        public int p(string value)
		{
			return processCode.k(value);
		}
        
        public string p()
		{
			return responseCode.o();
		}
        
        public int C(string value)
		{
			return responseCode.k(value);
		}
        
        public string C()
		{
			return avsResult.o();
		}
        
        public int B(string value)
		{
			return avsResult.k(value);
		}
        
        public string B()
		{
			return availableBalance.o();
		}
        
        public int o(string value)
		{
			return availableBalance.k(value);
		}
        
        public string o()
		{
			return ledgerBalance.o();
		}
        
        public int A(string value)
		{
			return ledgerBalance.k(value);
		}
        
        public string A()
		{
			return postedLedgerBalance.o();
		}
        
        public int Y(string value)
		{
			return postedLedgerBalance.k(value);
		}
        
        public string Y()
		{
			return posEntryMode.o();
		}
        
        public int J(string value)
		{
			return posEntryMode.k(value);
		}
        
        public string J()
		{
			return posConditionCode.o();
		}
        
        public int d(string value)
		{
			return posConditionCode.k(value);
		}
        
        public string d()
		{
			return cvv2Result.o();
		}
        
        public int u(string value)
		{
			return cvv2Result.k(value);
		}
        
        /// <summary>
        /// Calls the base SO first, then InitializeFields. The result is always 0.
        /// </summary>
        public override int SO()
		{
			base.SO();
			InitializeFields();
			return 0;
		}
        
        /// <summary>
        /// Recreates any null field, then runs N on all fourteen. The constructor and SO both call
        /// this, so both leave the same state.
        /// </summary>
        private int InitializeFields()
		{
			if (transactionType == null)
			{
				transactionType = new BitPad();
			}
			if (acquirerReference == null)
			{
				acquirerReference = new BitPad();
			}
			if (approvalCode == null)
			{
				approvalCode = new BitPad();
			}
			if (processCode == null)
			{
				processCode = new BitPad();
			}
			if (bankResponseCode == null)
			{
				bankResponseCode = new BitPad();
			}
			if (responseCode == null)
			{
				responseCode = new BitPad();
			}
			if (additionalResponseData == null)
			{
				additionalResponseData = new BitPad();
			}
			if (avsResult == null)
			{
				avsResult = new BitPad();
			}
			if (availableBalance == null)
			{
				availableBalance = new BitPad();
			}
			if (ledgerBalance == null)
			{
				ledgerBalance = new BitPad();
			}
			if (postedLedgerBalance == null)
			{
				postedLedgerBalance = new BitPad();
			}
			if (posEntryMode == null)
			{
				posEntryMode = new BitPad();
			}
			if (posConditionCode == null)
			{
				posConditionCode = new BitPad();
			}
			if (cvv2Result == null)
			{
				cvv2Result = new BitPad();
			}
			transactionType.N();
			acquirerReference.N();
			approvalCode.N();
			bankResponseCode.N();
			processCode.N();
			responseCode.N();
			additionalResponseData.N();
			avsResult.N();
			availableBalance.N();
			ledgerBalance.N();
			postedLedgerBalance.N();
			posEntryMode.N();
			posConditionCode.N();
			cvv2Result.N();
			return 0;
		}
    }
}
