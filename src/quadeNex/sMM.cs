/*
 * Extends ssC with one extra string, genKey. k() clears it and then returns the inherited yj()
 * reset.
 */
namespace quadeNex {
    internal sealed class sMM : ssC {
        private Nq genKey = new Nq();
        public sMM() {
            this.k();
        }
        public string n() {
            return this.genKey.H();
        }
        /// <summary>
        /// This H(string) sets genKey and hides ssC's H(string), so calls through an sMM reference
        /// never reach the base field.
        /// </summary>
        public int H(string value) {
            return this.genKey.i(value);
        }
        public int k() {
            this.genKey.u();
            return this.yj();
        }
    }
}
