namespace calvirix
{
    /// <summary>
    /// Debit result returned by Wnu.V: balance, reference, indicator, network and approval, on top
    /// of the base result.
    /// </summary>
    internal class WnL : WFZ
    {
        private BitPad balance = new BitPad();

        private BitPad reference = new BitPad();

        private BitPad indicator = new BitPad();

        private BitPad network = new BitPad();

        private BitPad approval = new BitPad();

        /// <summary>
        /// Y runs in the constructor, so every field starts empty before Wnu.V fills it.
        /// </summary>
        public WnL()
        {
            Y();
        }

        public string M()
        {
            return balance.o();
        }

        public string i()
        {
            return reference.o();
        }

        public string d()
        {
            return indicator.o();
        }

        public string g()
        {
            return network.o();
        }

        public string L()
        {
            return approval.o();
        }

        protected internal int p(string value)
        {
            return balance.k(value);
        }

        protected internal int w(string value)
        {
            return reference.k(value);
        }

        protected internal int o(string value)
        {
            return indicator.k(value);
        }

        protected internal int n(string value)
        {
            return network.k(value);
        }

        protected internal int k(string value)
        {
            return approval.k(value);
        }

        /// <summary>
        /// Clears the debit-only fields, then the base fields through ww.
        /// </summary>
        public int Y()
        {
            balance.N();
            reference.N();
            indicator.N();
            network.N();
            approval.N();
            return ww();
        }
    }
}
