/*
 * Extends ssC with three more strings. DL() clears them and then runs the inherited yj() reset,
 * and the constructor relies on DL() for the starting state.
 */
namespace quadeNex {
    internal sealed class ssU : ssC {
        private Nq extraText1 = new Nq();
        private Nq extraText2 = new Nq();
        private Nq extraText3 = new Nq();
        public ssU() {
            this.DL();
        }
        public string DK() {
            return this.extraText1.H();
        }
        public string Da() {
            return this.extraText2.H();
        }
        public string DG() {
            return this.extraText3.H();
        }
        /// <summary>
        /// A(string) and k(string) hide ssC's setters with the same signatures. Through an ssU
        /// reference they write extraText1 and extraText2, not the base fields.
        /// </summary>
        public int A(string value) {
            return this.extraText1.i(value);
        }
        public int k(string value) {
            return this.extraText2.i(value);
        }
        public int g(string value) {
            return this.extraText3.i(value);
        }
        public int DL() {
            this.extraText1.u();
            this.extraText2.u();
            this.extraText3.u();
            return this.yj();
        }
    }
}
