using System;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Credit card parser and validator ("CreditCard" in WyZ.cs), under the card validator (WbW,
    /// WWv) and the engines that need a card's type or the number and expiry held in its track:
    /// parses magnetic stripe data (track 1 "%B number^name^YYMM...?" or track 2
    /// ";number=YYMM...?"), tells the card type from the number, and checks the number's check
    /// digit and the expiry date.
    /// Card types: 0 unknown, 1 Visa, 2 MasterCard, 3 American Express, 4 Discover, 5 Diners Club,
    /// 6 JCB, 7 Visa Electron, 8 Maestro, 9 China UnionPay. Track types: 0 none or unreadable,
    /// 1 track 1, 2 track 2.
    /// </summary>
    internal sealed class CreditCard
    {
        private static readonly string[] TypeNames = new string[] { "Unknown", "Visa", "MasterCard", "American Express", "Discover", "Diners Club", "JCB", "Visa Electron", "Maestro", "China UnionPay" };

        private string number = "";

        private int expMonth = 0;

        private int expYear = 0;

        private string trackData = "";

        private string nameOnCard = "";

        private int trackType = 0;

        private int cardType = 0;

        private bool digitCheckPassed = false;

        private bool dateCheckPassed = false;

        /// <summary>
        /// Reset: clears the card and the results.
        /// </summary>
        public void p()
        {
            number = "";
            expMonth = 0;
            expYear = 0;
            trackData = "";
            nameOnCard = "";
            trackType = 0;
            cardType = 0;
            digitCheckPassed = false;
            dateCheckPassed = false;
        }

        /// <summary>
        /// The card number, as set or as read from the track.
        /// </summary>
        public string R()
        {
            return number;
        }

        public void L(string value)
        {
            number = value != null ? value : "";
        }

        /// <summary>
        /// Expiry month and year (the year as set, or the two digits of the track).
        /// </summary>
        public int d()
        {
            return expMonth;
        }

        public void C(int value)
        {
            expMonth = value;
        }

        public int k()
        {
            return expYear;
        }

        public void h(int value)
        {
            expYear = value;
        }

        /// <summary>
        /// The magnetic stripe (track) data.
        /// </summary>
        public string J()
        {
            return trackData;
        }

        public void s(string value)
        {
            trackData = value != null ? value : "";
        }

        /// <summary>
        /// The cardholder name of track 1 ("" for track 2).
        /// </summary>
        public string M()
        {
            return nameOnCard;
        }

        /// <summary>
        /// The card type found by the last parse or validation.
        /// </summary>
        public int s()
        {
            return cardType;
        }

        /// <summary>
        /// The name of that card type.
        /// </summary>
        public string w()
        {
            return TypeNames[cardType];
        }

        /// <summary>
        /// Whether the number passed the check digit (mod 10) test in the last validation.
        /// </summary>
        public bool V()
        {
            return digitCheckPassed;
        }

        /// <summary>
        /// Whether the expiry date was valid and not past in the last validation.
        /// </summary>
        public bool i()
        {
            return dateCheckPassed;
        }

        /// <summary>
        /// The track type found by the last parse.
        /// </summary>
        public int E()
        {
            return trackType;
        }

        /// <summary>
        /// Removes everything but the digits from the card number.
        /// </summary>
        public void h()
        {
            number = Digits(number);
        }

        /// <summary>
        /// Parses the track data into the number, expiry, name and track type, and finds the card
        /// type. Data that is neither track leaves the track type 0 and the card unchanged.
        /// </summary>
        public void Z()
        {
            trackType = 0;
            string track = trackData.Trim();
            if (track.StartsWith("%") || track.StartsWith(";"))
                track = track.Substring(1);
            int end = track.IndexOf('?');
            if (end >= 0)
                track = track.Substring(0, end);
            int first = track.IndexOf('^');
            if (first >= 0)
            {
                int second = track.IndexOf('^', first + 1);
                if (first < 2 || second < 0 || track.Length < second + 5 || !char.IsLetter(track[0]))
                    return;
                number = track.Substring(1, first - 1).Trim();
                nameOnCard = track.Substring(first + 1, second - first - 1).Trim();
                expYear = Int(track.Substring(second + 1, 2));
                expMonth = Int(track.Substring(second + 3, 2));
                trackType = 1;
            }
            else
            {
                int separator = track.IndexOf('=');
                if (separator < 1 || track.Length < separator + 5)
                    return;
                number = track.Substring(0, separator);
                nameOnCard = "";
                expYear = Int(track.Substring(separator + 1, 2));
                expMonth = Int(track.Substring(separator + 3, 2));
                trackType = 2;
            }
            cardType = E(number);
        }

        /// <summary>
        /// Validates the card: parses the track data when set, finds the card type and runs the
        /// check digit and date tests. The results stay readable when it throws: no card number,
        /// unreadable track data, a failed check digit or an invalid or past expiry.
        /// </summary>
        public void Y()
        {
            digitCheckPassed = false;
            dateCheckPassed = false;
            if (trackData.Length > 0)
            {
                Z();
                if (trackType == 0)
                    throw new ru(593, "Invalid track data.");
            }
            else
            {
                trackType = 0;
                nameOnCard = "";
            }
            string digits = Digits(number);
            cardType = E(digits);
            if (digits.Length == 0)
                throw new ru(593, "You must set the card number.");
            digitCheckPassed = digits.Length >= 12 && Mod10(digits);
            dateCheckPassed = DateValid(expMonth, expYear);
            if (!digitCheckPassed)
                throw new ru(501, "Card number failed the digit check.");
            if (!dateCheckPassed)
                throw new ru(501, "Card expiration date is invalid or past.");
        }

        /// <summary>
        /// The card type of a card number, from its leading digits (non-digits are ignored).
        /// </summary>
        public static int E(string cardNumber)
        {
            string n = Digits(cardNumber);
            if (n.Length < 2)
                return 0;
            int p2 = Prefix(n, 2), p3 = Prefix(n, 3), p4 = Prefix(n, 4), p6 = Prefix(n, 6);
            if (n[0] == '4')
            {
                if (p4 == 4026 || p6 == 417500 || p4 == 4405 || p4 == 4508 || p4 == 4844 || p4 == 4913 || p4 == 4917)
                    return 7;
                return 1;
            }
            if ((p2 >= 51 && p2 <= 55) || (p4 >= 2221 && p4 <= 2720))
                return 2;
            if (p2 == 34 || p2 == 37)
                return 3;
            if (p4 == 6011 || (p3 >= 644 && p3 <= 649) || p2 == 65 || (p6 >= 622126 && p6 <= 622925))
                return 4;
            if ((p3 >= 300 && p3 <= 305) || p3 == 309 || p2 == 36 || p2 == 38 || p2 == 39)
                return 5;
            if (p4 >= 3528 && p4 <= 3589)
                return 6;
            if (p4 == 5018 || p4 == 5020 || p4 == 5038 || p4 == 5893 || p4 == 6304 || p4 == 6759 || (p4 >= 6761 && p4 <= 6763))
                return 8;
            if (p2 == 62)
                return 9;
            return 0;
        }

        private static int Prefix(string digits, int length)
        {
            return digits.Length < length ? -1 : int.Parse(digits.Substring(0, length));
        }

        private static string Digits(string text)
        {
            StringBuilder digits = new StringBuilder();
            if (text != null)
            {
                foreach (char c in text)
                {
                    if (c >= '0' && c <= '9')
                        digits.Append(c);
                }
            }
            return digits.ToString();
        }

        private static int Int(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// Mod 10 (Luhn): from the right, every second digit doubled (9 subtracted above 9); the
        /// sum must end in 0.
        /// </summary>
        private static bool Mod10(string digits)
        {
            int sum = 0;
            bool doubled = false;
            for (int index = digits.Length - 1; index >= 0; index--)
            {
                int digit = digits[index] - '0';
                if (doubled)
                {
                    digit *= 2;
                    if (digit > 9)
                        digit -= 9;
                }
                sum += digit;
                doubled = !doubled;
            }
            return sum % 10 == 0;
        }

        /// <summary>
        /// A month 1-12 whose end is not past; two-digit years are in 2000-2099.
        /// </summary>
        private static bool DateValid(int month, int year)
        {
            if (month < 1 || month > 12 || year < 0)
                return false;
            if (year < 100)
                year += 2000;
            DateTime now = DateTime.Now;
            return year > now.Year || (year == now.Year && month >= now.Month);
        }
    }
}
