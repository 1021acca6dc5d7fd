namespace calvirix
{
    /// <summary>
    /// Holds one response's fields, each in its own rE. Clone is shallow, so clones share those rE
    /// instances.
    /// </summary>
    internal class WGi : WWn
    {
        public override object Clone()
        {
            return MemberwiseClone();
        }

        private rE transactionType = new rE();
        
        private rE acquirerReference = new rE();
        
        private rE approvalCode = new rE();
        
        private rE bankResponseCode = new rE();
        
        private rE processCode = new rE();
        
        private rE responseCode = new rE();
        
        private rE avsResult = new rE();
        
        private rE availableBalance = new rE();
        
        private rE ledgerBalance = new rE();
        
        private rE postedLedgerBalance = new rE();
        
        private rE posEntryMode = new rE();
        
        private rE posConditionCode = new rE();
        
        private rE cvv2Result = new rE();
        
        private rE additionalResponseData = new rE();
        
        public WGi()
		{
			InitializeFields();
		}
        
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
        /// Getter and setter letters do not pair by field: n(string) writes additionalResponseData
        /// while n() reads processCode, and the same shift runs through the later pairs.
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
        /// Base state is reset first, then every field here is cleared. Always returns 0.
        /// </summary>
        public override int SO()
		{
			base.SO();
			InitializeFields();
			return 0;
		}
        
        /// <summary>
        /// Recreates any field that is null, then clears all fourteen, so later o() and k() calls
        /// never meet a null. Always returns 0.
        /// </summary>
        private int InitializeFields()
		{
			if (transactionType == null)
			{
				transactionType = new rE();
			}
			if (acquirerReference == null)
			{
				acquirerReference = new rE();
			}
			if (approvalCode == null)
			{
				approvalCode = new rE();
			}
			if (processCode == null)
			{
				processCode = new rE();
			}
			if (bankResponseCode == null)
			{
				bankResponseCode = new rE();
			}
			if (responseCode == null)
			{
				responseCode = new rE();
			}
			if (additionalResponseData == null)
			{
				additionalResponseData = new rE();
			}
			if (avsResult == null)
			{
				avsResult = new rE();
			}
			if (availableBalance == null)
			{
				availableBalance = new rE();
			}
			if (ledgerBalance == null)
			{
				ledgerBalance = new rE();
			}
			if (postedLedgerBalance == null)
			{
				postedLedgerBalance = new rE();
			}
			if (posEntryMode == null)
			{
				posEntryMode = new rE();
			}
			if (posConditionCode == null)
			{
				posConditionCode = new rE();
			}
			if (cvv2Result == null)
			{
				cvv2Result = new rE();
			}
			// Clearing must come after the null checks above, or N() would be called on a null
			// field.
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
