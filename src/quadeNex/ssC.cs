/*
 * Holds fourteen strings and three ints, each with a getter and a setter, and offers a shallow
 * Clone(). yj() resets the fields it lists and the constructor runs it. Subclasses such as sMM and
 * ssU call yj() at the end of their own resets. Getter and setter letters are paired loosely, so
 * check the field behind each name.
 */
namespace quadeNex {
    internal class ssC : System.ICloneable {
        private int number1;
        private int number2;
        private int number3;
        /// <summary>
        /// MemberwiseClone shares the Nq buffers between the clone and the original, so a write
        /// through either one is seen by both.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }
        private Nq text1 = new Nq();
        private Nq text2 = new Nq();
        private Nq text3 = new Nq();
        private Nq text4 = new Nq();
        private Nq text5 = new Nq();
        private Nq text6 = new Nq();
        private Nq text7 = new Nq();
        private Nq text8 = new Nq();
        private Nq text9 = new Nq();
        private Nq text10 = new Nq();
        private Nq text11 = new Nq();
        private Nq text12 = new Nq();
        private Nq text13 = new Nq();
        private Nq text14 = new Nq();
        public ssC() {
            this.yj();
        }
        public string y() {
            return this.text1.H();
        }
        public int o() {
            return this.number1;
        }
        public string f() {
            return this.text2.H();
        }
        public string c() {
            return this.text3.H();
        }
        public string R() {
            return this.text4.H();
        }
        public string V() {
            return this.text5.H();
        }
        public string g() {
            return this.text6.H();
        }
        public string p() {
            return this.text7.H();
        }
        public string x() {
            return this.text8.H();
        }
        public string A() {
            return this.text9.H();
        }
        public string H() {
            return this.text10.H();
        }
        public string d() {
            return this.text11.H();
        }
        /// <summary>
        /// m() returns number2, while m(string) below writes text1, so the same letter does not
        /// mean the same field here.
        /// </summary>
        public int m() {
            return this.number2;
        }
        public int z() {
            return this.number3;
        }
        public string yq() {
            return this.text12.H();
        }
        public string yy() {
            return this.text13.H();
        }
        public string yL() {
            return this.text14.H();
        }
        public int m(string value) {
            return this.text1.i(value);
        }
        public int i(int value) {
            this.number1 = value;
            return 0;
        }
        public int U(string value) {
            return this.text2.i(value);
        }
        public int y(string value) {
            return this.text3.i(value);
        }
        public int d(string value) {
            return this.text4.i(value);
        }
        public int H(string value) {
            return this.text5.i(value);
        }
        public int B(string value) {
            return this.text6.i(value);
        }
        public int V(string value) {
            return this.text7.i(value);
        }
        public int k(string value) {
            return this.text8.i(value);
        }
        public int c(string value) {
            return this.text9.i(value);
        }
        public int p(string value) {
            return this.text10.i(value);
        }
        public int t(string value) {
            return this.text11.i(value);
        }
        public int o(int value) {
            this.number2 = value;
            return 0;
        }
        /// <summary>
        /// Stores the value unchanged, except that 21 is stored as 4. So g(21) makes z() return 4,
        /// and g(7) makes it return 7.
        /// </summary>
        public int g(int value) {
            if (value == 21) this.number3 = 4; else this.number3 = value;
            return 0;
        }
        public int l(string value) {
            return this.text12.i(value);
        }
        /// <summary>
        /// This setter is protected internal, unlike the others. ssU declares its own public
        /// A(string), which writes a different field.
        /// </summary>
        protected internal int A(string value) {
            return this.text13.i(value);
        }
        public int im(string value) {
            return this.text14.i(value);
        }
        /// <summary>
        /// Returns 0. sMM.k() and ssU.DL() pass this value back as their own result.
        /// </summary>
        public int yj() {
            this.text1.u();
            this.number1 = 0;
            this.text2.u();
            this.text3.u();
            this.text4.u();
            this.text5.u();
            this.text6.u();
            this.text7.u();
            this.text8.u();
            this.text9.u();
            this.text10.u();
            this.text11.u();
            this.number2 = 0;
            this.number3 = 0;
            this.text13.u();
            this.text14.u();
            return 0;
        }
    }
}
