/*
 * Builds device activation and deactivation requests and reads the device details from the reply.
 * d() needs an AuthenticationCode and at least one of MerchantZip or MerchantPhone, and sends A10
 * "1". l(genKey) sends the given key as A3 with A10 "2". DF() copies reply fields into the sMM
 * returned by A(), and Fj() clears it along with the merchant strings.
 */
namespace quadeNex {
    internal sealed class sMs : ssI {
        private sVz owner;
        private Nq merchantPhone = new Nq();
        private Nq merchantZip = new Nq();
        private Nq authenticationCode = new Nq();
        private sMM deviceInfo = new sMM();
        public sMs(object parent, object context) : base(parent, context) {
            if (parent is sVz) {
                this.owner = (sVz)parent;
            }
            try {
                Fj();
            } catch (Nl) {
            }
        }
        public override void a(int code, string message) {
            if (this.owner != null) this.owner.FireError(code, message);
        }
        public string c() {
            return this.authenticationCode.H();
        }
        public string E() {
            return this.merchantPhone.H();
        }
        public string V() {
            return this.merchantZip.H();
        }
        public sMM A() {
            return this.deviceInfo;
        }
        public int y(string value) {
            return merchantPhone.i(value);
        }
        public int w(string value) {
            return merchantZip.i(value);
        }
        public int s(string value) {
            return authenticationCode.i(value);
        }
        public int d() {
            int result = 0;
            Nq request = new Nq();
            // A1 needs base.c() because this class's own c() returns the AuthenticationCode.
            if (((NK)this).s(this.c()) == 0) throw new Nl(593, "You must specify an AuthenticationCode.");
            seq.R(request, "A1", base.c());
            seq.R(request, "A2", this.c());
            // this.t is the private A4 writer below, which also checks for MerchantZip or
            // MerchantPhone. base.t at the end is the inherited handler that receives the finished
            // request.
            this.t(request);
            seq.R(request, "A10", "1");
            base.t(request);
            return result;
        }
        public int l(string genKey) {
            int result = 0;
            Nq request = new Nq();
            if (((NK)this).s(genKey) == 0) throw new Nl(593, "You must specify the GenKey parameter in order to deactivate a device.");
            seq.R(request, "A1", base.c());
            seq.R(request, "A3", genKey);
            seq.R(request, "A10", "2");
            base.t(request);
            return result;
        }
        public override void Fj() {
            base.Fj();
            this.deviceInfo.k();
            merchantPhone.u();
            merchantZip.u();
        }
        protected internal override int DF() {
            int result = 0;
            // A3 is stored through sMM.H, which sets its genKey. A80 is first converted to an int
            // through NK.w.
            this.deviceInfo.y(B("A83"));
            this.deviceInfo.c(this.B("A85"));
            this.deviceInfo.i(((NK)this).w(this.B("A80")));
            this.deviceInfo.H(this.B("A3"));
            return result;
        }
        private int t(Nq request) {
            int result = 0;
            // Throws only when both MerchantZip and MerchantPhone are empty by NK.s, so either one
            // alone is enough. B1 and B2 are both written even if one of them is empty.
            if (!(((NK)this).s(V()) != 0 ? true : !(((NK)this).s(E()) == 0))) throw new Nl(593, "You must specify a MerchantZip or MerchantPhone.");
            request.U('<');
            request.W("A4");
            request.U('>');
            seq.R(request, "B1", this.V());
            seq.R(request, "B2", E());
            request.W("</");
            request.W("A4");
            request.U('>');
            return result;
        }
    }
}
