/*
 * Cloneable holder for two strings and two ints with getters and setters. V() clears all four and
 * the constructor runs it.
 */
namespace quadeNex {
    internal sealed class ssK : System.ICloneable {
        private int number1;
        private int number2;
        /// <summary>
        /// The shallow copy shares both Nq buffers with the original.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }
        private Nq text1 = new Nq();
        private Nq text2 = new Nq();
        public ssK() {
            this.V();
        }
        /// <summary>
        /// Names pair loosely: m() reads text1, which y(string) sets; y() reads text2, which
        /// o(string) sets; and o() reads number2, which c(int) sets.
        /// </summary>
        public string m() {
            return this.text1.H();
        }
        public string y() {
            return this.text2.H();
        }
        public int i() {
            return this.number1;
        }
        public int o() {
            return this.number2;
        }
        public int y(string value) {
            return this.text1.i(value);
        }
        public int o(string value) {
            return this.text2.i(value);
        }
        public int f(int value) {
            this.number1 = value;
            return 0;
        }
        public int c(int value) {
            this.number2 = value;
            return 0;
        }
        public int V() {
            this.text1.u();
            this.text2.u();
            this.number1 = 0;
            this.number2 = 0;
            return 0;
        }
    }
}
