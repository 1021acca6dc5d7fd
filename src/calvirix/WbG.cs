/*
 * Defines the static card table K: twelve WEZ entries, each with a type, name, prefixes, a
 * ten-slot length array padded with -1, and a kind value.
 */
namespace calvirix
{
    internal sealed class WbG
    {
        public WbG()
        {
        }
        /// <summary>
        /// Types 5 and 8 each appear in two entries. The two type 8 entries have identical prefixes
        /// and differ only in their lengths, 12–15 versus 16–19. The one-character prefix "4" of
        /// the first entry also covers every prefix of the second.
        /// </summary>
        public static WEZ[] K = { new WEZ(1, "Visa", new string[]{"4"}, new int[]{13, 16, 19, -1, -1, -1, -1, -1, -1, -1}, 0), new WEZ(7, "Visa Electron", new string[]{"4026", "417500", "4405", "4508", "4844", "4913", "4917"}, new int[]{16, -1, -1, -1, -1, -1, -1, -1, -1, -1}, 1), new WEZ(2, "MasterCard", new string[]{"51", "52", "53", "54", "55", "2"}, new int[]{16, 17, 18, 19, -1, -1, -1, -1, -1, -1}, 0), new WEZ(3, "American Express", new string[]{"34", "37"}, new int[]{15, -1, -1, -1, -1, -1, -1, -1, -1, -1}, 0), new WEZ(4, "Discover", new string[]{"6011", "65", "64"}, new int[]{16, 19, -1, -1, -1, -1, -1, -1, -1, -1}, 2), new WEZ(6, "Japan Credit Bureau (JCB)", new string[]{"308", "309", "31", "33", "35"}, new int[]{10, 11, 12, 13, 14, 15, 16, 17, 18, 19}, 0), new WEZ(5, "Diners Club Carte Blanche", new string[]{"300", "301", "302", "303", "304", "305"}, new int[]{14, 16, -1, -1, -1, -1, -1, -1, -1, -1}, 0), new WEZ(5, "Diners Club International", new string[]{"36", "38", "39"}, new int[]{14, 15, 16, 17, 18, 19, -1, -1, -1, -1}, 0), new WEZ(9, "China UnionPay", new string[]{"62", "81", "88"}, new int[]{13, 14, 15, 16, 17, 18, 19, -1, -1, -1}, 1), new WEZ(10, "Irish Laser Card", new string[]{"6304", "6706", "6709", "6771"}, new int[]{16, 17, 18, 19, -1, -1, -1, -1, -1, -1}, 1), new WEZ(8, "Maestro International", new string[]{"50", "5612", "5893", "0604", "60", "63", "67"}, new int[]{12, 13, 14, 15, -1, -1, -1, -1, -1, -1}, 0), new WEZ(8, "Maestro International", new string[]{"50", "5612", "5893", "0604", "60", "63", "67"}, new int[]{16, 17, 18, 19, -1, -1, -1, -1, -1, -1}, 0)};
    }
	
}
