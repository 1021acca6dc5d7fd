/*
 * Adds a batch ID to WGi. Its E() and n(string) hide WGi's, and SO calls N on the ID first.
 */
namespace calvirix
{
	internal class WWG : WGi
    {
        internal static int[] UX;
        
		private BitPad batchId = new BitPad();
		
		public WWG()
		{
			SO();
		}
        
        public string E()
		{
			return this.batchId.o();
		}
		
        protected internal int n(string value)
		{
			return this.batchId.k(value);
		}

        public override int SO()
		{
			this.batchId.N();
			return base.SO();
		}
    }
}
