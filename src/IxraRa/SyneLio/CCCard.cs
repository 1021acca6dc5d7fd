using System.ComponentModel;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// A customer's card: the card number and expiry date, or the magnetic stripe read from the
    /// card, and the card verification value. Set it on a component's <c>Card</c> property.
    /// </summary>
    /// <remarks>
    /// A component's <c>Card</c> getter wraps the card it holds in a new <b>CCCard</b>; its setter
    /// stores the card given. Values are checked as they are set (for example, a month must be
    /// 1 to 12).
    /// </remarks>
    public class CCCard
    {
        private readonly calvirix.Wby card;

        /// <summary>Creates an empty card.</summary>
        public CCCard()
        {
            card = new calvirix.Wby();
        }

        /// <summary>Creates a card from a manually entered number and expiry date.</summary>
        /// <param name="number">The card number.</param>
        /// <param name="expMonth">The expiration month, 1 to 12 (-1: no expiry).</param>
        /// <param name="expYear">The expiration year, 0 to 99 or 2000 to 2099 (-1: no expiry).</param>
        public CCCard(string number, int expMonth, int expYear)
        {
            card = new calvirix.Wby(number, expMonth, expYear);
        }

        /// <summary>Creates a card from magnetic stripe data.</summary>
        /// <param name="magneticStripe">The track data read from the card.</param>
        /// <param name="entryDataSource">Where the data was read from (0, 1, 5, 6 or 9).</param>
        public CCCard(string magneticStripe, int entryDataSource)
        {
            card = new calvirix.Wby(magneticStripe, entryDataSource);
        }

        internal CCCard(calvirix.Wby card)
        {
            this.card = card;
        }

        internal calvirix.Wby Unwrap()
        {
            return card;
        }

        /// <summary>The card number. The card type is worked out from it.</summary>
        [Description("The card number.")]
        public string Number
        {
            get { return card.C(); }
            set { card.J(value); }
        }

        /// <summary>The expiration month, 1 to 12.</summary>
        [Description("The expiration month of the card.")]
        public int ExpMonth
        {
            get { return card.L(); }
            set { card.w(value); }
        }

        /// <summary>The expiration year: 0 to 99, or 2000 to 2099 (stored as two digits).</summary>
        [Description("The expiration year of the card.")]
        public int ExpYear
        {
            get { return card.Y(); }
            set { card.g(value); }
        }

        /// <summary>The track data read from the card's magnetic stripe.</summary>
        [Description("The track data read from the card's magnetic stripe.")]
        public string MagneticStripe
        {
            get { return card.p(); }
            set { card.s(value); }
        }

        /// <summary>
        /// The card verification value printed on the card. Setting a value marks it as present.
        /// </summary>
        [Description("The card verification value printed on the card.")]
        public string CVVData
        {
            get { return card.i(); }
            set { card.F(value); }
        }

        /// <summary>Whether the card verification value is present, 0 to 3.</summary>
        [Description("Whether the card verification value is present.")]
        public int CVVPresence
        {
            get { return card.d(); }
            set { card.h(value); }
        }

        /// <summary>Where the card data comes from, 0 to 9 (4: manually entered number).</summary>
        [Description("Where the card data comes from.")]
        public int EntryDataSource
        {
            get { return card.g(); }
            set { card.i(value); }
        }

        /// <summary>The card type worked out from the card number.</summary>
        [Description("The card type worked out from the card number.")]
        public int CardType
        {
            get { return card.M(); }
        }
    }
}
