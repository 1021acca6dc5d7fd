/*
 * Holds the values unpacked from a transaction reply: twenty strings kept in Nq buffers, three
 * ints and two flags, in addition to what sso holds. Each field has a getter and a setter, but the
 * two names are paired loosely, so check the field behind a name before changing a caller. cM()
 * clears these fields and ends with the base g() reset, and the constructor runs it so that a new
 * instance starts empty. c() returns a shallow copy.
 */
namespace quadeNex {
    internal sealed class sMV : sso {
        /// <summary>
        /// Each field's number matches the reply field that sMJ.DF() stores in it. For example, A91
        /// is converted to an int and lands in field91, and A62 decides flag62.
        /// </summary>
        private int field91;
        private int field80;
        private int field64;
        private bool flag62;
        private bool flag65;
        /// <summary>
        /// MemberwiseClone copies the field references, so the copy and the original share the same
        /// Nq buffers, and a write through either one changes both.
        /// </summary>
        public object c() {
            return this.MemberwiseClone();
        }
        private Nq field84 = new Nq();
        private Nq field97 = new Nq();
        private Nq field302 = new Nq();
        private Nq field303 = new Nq();
        private Nq field301 = new Nq();
        private Nq field92 = new Nq();
        private Nq field83 = new Nq();
        private Nq field88 = new Nq();
        private Nq field32 = new Nq();
        private Nq field60 = new Nq();
        private Nq field66 = new Nq();
        private Nq field96 = new Nq();
        private Nq field63 = new Nq();
        private Nq field94 = new Nq();
        private Nq field95 = new Nq();
        private Nq field61 = new Nq();
        private Nq field89 = new Nq();
        private Nq field81 = new Nq();
        private Nq field69 = new Nq();
        private Nq field82 = new Nq();
        public sMV() {
            this.cM();
        }
        /// <summary>
        /// A getter and a setter with the same letter usually touch different fields. A() reads
        /// field302 but A(string) writes field32, and V() reads field97 but V(string) writes
        /// field60. E() reads field84, which J(string) sets.
        /// </summary>
        public string E() {
            return this.field84.H();
        }
        public string V() {
            return this.field97.H();
        }
        public string A() {
            return this.field302.H();
        }
        public string d() {
            return this.field303.H();
        }
        public string g() {
            return this.field301.H();
        }
        public string f() {
            return this.field92.H();
        }
        public string n() {
            return this.field83.H();
        }
        public string U() {
            return this.field88.H();
        }
        public string B() {
            return this.field32.H();
        }
        public string l() {
            return this.field60.H();
        }
        public string s() {
            return this.field66.H();
        }
        public string o() {
            return this.field96.H();
        }
        public string i() {
            return field63.H();
        }
        public string J() {
            return field94.H();
        }
        public string z() {
            return field95.H();
        }
        public string cY() {
            return this.field61.H();
        }
        public string cc() {
            return this.field89.H();
        }
        public string cE() {
            return field81.H();
        }
        public string cW() {
            return field69.H();
        }
        public string cq() {
            return this.field82.H();
        }
        /// <summary>
        /// The int and bool getters return the values last stored by IP, IE, Ib, IF and IS, or 0
        /// and false after cM().
        /// </summary>
        public int cV() {
            return this.field91;
        }
        public int cA() {
            return this.field80;
        }
        public int cd() {
            return this.field64;
        }
        public bool cg() {
            return this.flag62;
        }
        public bool cf() {
            return this.flag65;
        }
        public int J(string value) {
            return this.field84.i(value);
        }
        public int m(string value) {
            return this.field97.i(value);
        }
        public int y(string value) {
            return this.field302.i(value);
        }
        public int g(string value) {
            return field303.i(value);
        }
        public int E(string value) {
            return this.field301.i(value);
        }
        public int w(string value) {
            return this.field92.i(value);
        }
        public int l(string value) {
            return this.field83.i(value);
        }
        public int H(string value) {
            return this.field88.i(value);
        }
        public int A(string value) {
            return this.field32.i(value);
        }
        public int V(string value) {
            return this.field60.i(value);
        }
        public int z(string value) {
            return this.field66.i(value);
        }
        public int IN(string value) {
            return this.field96.i(value);
        }
        public int II(string value) {
            return field63.i(value);
        }
        public int IJ(string value) {
            return field94.i(value);
        }
        public int Im(string value) {
            return this.field95.i(value);
        }
        public int Iy(string value) {
            return this.field61.i(value);
        }
        public int Ir(string value) {
            return this.field89.i(value);
        }
        public int IC(string value) {
            return this.field81.i(value);
        }
        public int Ig(string value) {
            return this.field69.i(value);
        }
        public int Iu(string value) {
            return this.field82.i(value);
        }
        /// <summary>
        /// The int and bool setters store the value as given, with no range check, and always
        /// return 0.
        /// </summary>
        public int IP(int value) {
            this.field91 = value;
            return 0;
        }
        public int IE(int value) {
            this.field80 = value;
            return 0;
        }
        public int Ib(int value) {
            this.field64 = value;
            return 0;
        }
        public int IF(bool value) {
            this.flag62 = value;
            return 0;
        }
        public int IS(bool value) {
            this.flag65 = value;
            return 0;
        }
        /// <summary>
        /// The twenty buffers are cleared with u() and the ints and flags are zeroed. The return
        /// value is the base g() result, so the status comes from sso.
        /// </summary>
        public int cM() {
            this.field84.u();
            this.field97.u();
            this.field302.u();
            this.field303.u();
            this.field301.u();
            this.field92.u();
            this.field83.u();
            this.field88.u();
            this.field32.u();
            this.field60.u();
            this.field66.u();
            this.field96.u();
            field63.u();
            field94.u();
            this.field95.u();
            this.field61.u();
            this.field89.u();
            this.field81.u();
            this.field69.u();
            this.field82.u();
            this.field91 = 0;
            this.field80 = 0;
            this.field64 = 0;
            this.flag62 = false;
            this.flag65 = false;
            return base.g();
        }
    }
}
