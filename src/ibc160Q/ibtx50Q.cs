/*
 * Builds, checks and parses transaction records and keeps their field values. ppI stores twenty
 * string values, three integers and two flags behind paired getters and setters, and JQ resets
 * them all. ppO extends psK: aE picks mode and indicator values, clears its one-shot flags and
 * runs Dg's checks before base.aE; ap writes request fields divided by the values 28 and 29; @as
 * splits a reply on those same two values and fills the balance that aR and DV read and aX clears.
 * pUs keeps addendum fields that it can write as XML (KK), load from XML (Kx) or pack as
 * fixed-width fields (Ky). pUp forwards its accessors to one pUU instance and answers two named
 * settings in R.
 */
using dL;
using nm;
using oa;
using pf;
using pm;
using qc;
using qk;
using rc;
using ri;
using ro;
using rt;
using ry;
using si;
using sl;
using tu;
using wt;
using ya;
using yr;
using dsik27K;
namespace ibc160Q
{
    using System.Runtime.CompilerServices;
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Runtime;
    using System.Security.Cryptography;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using KeyAttribute = global::System.Runtime.CompilerServices.IStrongBox;
    /// <summary>
    /// Int and bool setters assign without checks and return 0. String setters return whatever the
    /// value's m call returns, so ppI adds no validation of its own.
    /// </summary>
    internal sealed class ppI : ppV
    {
        /// <summary>
        /// JQ sets these five scalars to 0 and false, and the constructor calls JQ, so a new
        /// instance starts from those values.
        /// </summary>
        private int number1, number2, number3; private bool flag1, flag2;
        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone gets its own int and bool values, but
        /// any reference-type field still points at the same object as the original's, so a write
        /// through one can show in the other.
        /// </summary>
        public object J()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Each of the twenty values is read through U() and written through m(string). The getter
        /// and setter for a value have different names, so match them by the field they touch, not
        /// by name.
        /// </summary>
        private Lt value1 = new Lt();
        private Lt value2 = new Lt();
        private Lt value3 = new Lt();
        private Lt value4 = new Lt();
        private Lt value5 = new Lt();
        private Lt value6 = new Lt();
        private Lt value7 = new Lt();
        private Lt value8 = new Lt();
        private Lt value9 = new Lt();
        private Lt value10 = new Lt();
        private Lt value11 = new Lt();
        private Lt value12 = new Lt();
        private Lt value13 = new Lt();
        private Lt value14 = new Lt();
        private Lt value15 = new Lt();
        private Lt value16 = new Lt();
        private Lt value17 = new Lt();
        private Lt value18 = new Lt();
        private Lt value19 = new Lt();
        private Lt value20 = new Lt();
        /// <summary>
        /// Calling JQ here means every value is already reset before the first getter or setter
        /// runs.
        /// </summary>
        public ppI()
        {
            this.JQ();
        }
        /// <summary>
        /// Getter names are shifted by one value from setter names. e() reads value1, which
        /// J(string) writes; U() reads value2, which e(string) writes. The same shift runs through
        /// all twenty pairs, ending with Jv() reading value20, which JK(string) writes.
        /// </summary>
        public string e()
        {
            return this.value1.U();
        }
        public string U()
        {
            return value2.U();
        }
        public string K()
        {
            return value3.U();
        }
        public string v()
        {
            return value4.U();
        }
        public string Y()
        {
            return this.value5.U();
        }
        public string x()
        {
            return this.value6.U();
        }
        public string Jw()
        {
            return value7.U();
        }
        public string JJ()
        {
            return value8.U();
        }
        public string JN()
        {
            return value9.U();
        }
        public string JT()
        {
            return value10.U();
        }
        public string JO()
        {
            return value11.U();
        }
        public string JD()
        {
            return value12.U();
        }
        public string Ja()
        {
            return this.value13.U();
        }
        public string Jc()
        {
            return this.value14.U();
        }
        public string JR()
        {
            return value15.U();
        }
        public string Je()
        {
            return value16.U();
        }
        public string Jf()
        {
            return this.value17.U();
        }
        public string JU()
        {
            return value18.U();
        }
        public string JK()
        {
            return value19.U();
        }
        public string Jv()
        {
            return value20.U();
        }
        public int JL()
        {
            return number1;
        }
        public int JY()
        {
            return number2;
        }
        public int Jp()
        {
            return number3;
        }
        public bool Jg()
        {
            return flag1;
        }
        public bool JB()
        {
            return flag2;
        }
        /// <summary>
        /// The text goes straight to the value's m method, and its result comes back unchanged, so
        /// any error code or exception comes from m, not from this class.
        /// </summary>
        public int J(string a)
        {
            return this.value1.m(a);
        }
        public int e(string a)
        {
            return value2.m(a);
        }
        public int U(string a)
        {
            return value3.m(a);
        }
        public int K(string a)
        {
            return value4.m(a);
        }
        public int v(string a)
        {
            return this.value5.m(a);
        }
        public int Y(string a)
        {
            return this.value6.m(a);
        }
        public int x(string a)
        {
            return value7.m(a);
        }
        public int Jw(string a)
        {
            return value8.m(a);
        }
        public int JJ(string a)
        {
            return value9.m(a);
        }
        public int JN(string a)
        {
            return value10.m(a);
        }
        public int JT(string a)
        {
            return value11.m(a);
        }
        public int JO(string a)
        {
            return value12.m(a);
        }
        public int JD(string a)
        {
            return this.value13.m(a);
        }
        public int Ja(string a)
        {
            return this.value14.m(a);
        }
        public int Jc(string a)
        {
            return value15.m(a);
        }
        public int JR(string a)
        {
            return value16.m(a);
        }
        public int Je(string a)
        {
            return this.value17.m(a);
        }
        public int Jf(string a)
        {
            return value18.m(a);
        }
        public int JU(string a)
        {
            return value19.m(a);
        }
        public int JK(string a)
        {
            return value20.m(a);
        }
        /// <summary>
        /// Jv(int) writes number1, which JL() reads. In the same way JL(int) feeds JY(), JY(int)
        /// feeds Jp(), Jp(bool) feeds Jg() and Jg(bool) feeds JB(); each of these setters returns
        /// 0.
        /// </summary>
        public int Jv(int a)
        {
            number1 = a;
            return 0;
        }
        public int JL(int a)
        {
            number2 = a;
            return 0;
        }
        public int JY(int a)
        {
            number3 = a;
            return 0;
        }
        public int Jp(bool a)
        {
            flag1 = a;
            return 0;
        }
        public int Jg(bool a)
        {
            flag2 = a;
            return 0;
        }
        /// <summary>
        /// Resets all twenty values with h() and the scalars to 0 and false. The return value is
        /// G()'s result, not anything from the resets.
        /// </summary>
        public int JQ()
        {
            this.value1.h();
            value2.h();
            value3.h();
            value4.h();
            this.value5.h();
            this.value6.h();
            value7.h();
            value8.h();
            value9.h();
            value10.h();
            value11.h();
            value12.h();
            this.value13.h();
            this.value14.h();
            value15.h();
            value16.h();
            this.value17.h();
            value18.h();
            value19.h();
            value20.h();
            number1 = 0;
            number2 = 0;
            number3 = 0;
            flag1 = false;
            flag2 = false;
            return this.G();
        }
    }
}
namespace ibc160Q
{
    using System.Runtime.CompilerServices;
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using KeyAttribute = global::System.Runtime.CompilerServices.IStrongBox;
    /// <summary>
    /// aE and ap depend on the healthcare flag set by JJ(bool), the five amounts set by e, U, K, v
    /// and Y(string), and the card data held in B.
    /// </summary>
    internal sealed class ppO : psK
    {
        /// <summary>
        /// Set only when the constructor's first argument is a pHt. Otherwise the event overrides
        /// below do nothing, because each one tests owner for null.
        /// </summary>
        private pHt owner;
        private Lt clinicAmount = new Lt();
        private Lt dentalAmount = new Lt();
        private Lt prescriptionAmount = new Lt();
        private Lt visionAmount = new Lt();
        private Lt totalMedicalAmount = new Lt();
        private bool partialAuthAllowed;
        private Lt balance = new Lt();
        private bool mastercardIndicator;
        private Lt auxiliaryData = new Lt();
        private bool healthcareEnabled;
        /// <summary>
        /// Any bA thrown while Ly applies defaults is caught and dropped, so construction still
        /// succeeds; other exception types still propagate.
        /// </summary>
        public ppO(object z, object aa) : base(z, aa)
        {
            if (z is pHt)
            {
                this.owner = (pHt)z;
            }
            try
            {
                this.Ly();
            }
            catch (bA)
            {
            }
        }
        public ppf aR()
        {
            pst source = this.J();
            ppf result = new ppf();
            result.U(source.af());
            result.l(source.aR());
            ((psG)result).d(source.aQ());
            result.b(source.az());
            result.n(source.DB());
            result.C(source.Du());
            result.W(source.DT());
            result.m(source.DL());
            result.A(source.n());
            result.t(source.d());
            result.K(source.DO());
            result.h(source.DV());
            result.v(source.J());
            result.J(source.Da());
            result.q(source.r());
            ((psG)result).t(source.DD());
            result.i(source.DH());
            result.F(source.Dg());
            result.o(source.Dw());
            result.x(source.Dy());
            result.d(this.DV());
            return result;
        }
        /// <summary>
        /// Packet bytes in either direction go to the owner's FireDataPacketIn or FireDataPacketOut
        /// unchanged; with no owner they are dropped.
        /// </summary>
        public override void ay(byte[] z)
        {
            if (this.owner != null) this.owner.FireDataPacketIn(z);
        }
        public override void aB(byte[] z)
        {
            if (this.owner != null) this.owner.FireDataPacketOut(z);
        }
        public override void O(int z, string aa)
        {
            if (this.owner != null) this.owner.FireError(z, aa);
        }
        /// <summary>
        /// V and H run the base handler first, so it has finished before the owner's Connected or
        /// Disconnected listeners are notified.
        /// </summary>
        public override void V(int z, string aa)
        {
            base.V(z, aa);
            if (this.owner != null) this.owner.FireConnected(z, aa);
        }
        public override void H(int z, string aa)
        {
            base.H(z, aa);
            if (this.owner != null) this.owner.FireDisconnected(z, aa);
        }
        /// <summary>
        /// Only industry type 1 is forwarded to q; every other value throws bA 502.
        /// </summary>
        public int J(int z)
        {
            switch (z)
            {
                case 1:
                    return this.q(z);
            }
            throw new bA(502, "Invalid IndustryType.");
        }
        /// <summary>
        /// This sets the defaults. JJ(true) leaves healthcare mode on by default, so aE picks the
        /// healthcare modes and indicator unless it is turned off.
        /// </summary>
        public override void Ly()
        {
            // base.Ly runs first, so each setter call below takes effect after the base defaults
            // are in place.
            base.Ly();
            this.W("Q");
            this.J(1);
            this.AM("Y");
            this.Ap(1);
            this.QR(true);
            this.AY("@");
            this.Ae("");
            this.AO("");
            this.Aw("");
            this.AD("");
            this.Ak("");
            this.I.h();
            this.AR("");
            this.B.kk();
            this.As("");
            this.Ax("");
            this.Af("0");
            this.S(0);
            this.JJ(true);
            this.J(0);
        }
        /// <summary>
        /// Chooses the mode passed to Ap from two flags. With healthcare on, base.V true gives 3
        /// and false gives 1; with it off they give 2 and 0. When bxa is set, 7 or 6 replaces that
        /// choice.
        /// </summary>
        public override int aE()
        {
            if (this.healthcareEnabled)
            {
                this.Ap(base.V ? 3 : 1);
            }
            else
            {
                this.Ap(base.V ? 2 : 0);
            }
            // When bxa is set, bwt.K(B) must be 1 or 7. Otherwise bA 593 is thrown before the
            // flags are cleared below, so bxa and base.V remain set.
            if (this.bxa)
            {
                if (bwt.K(B) == 1 || (bwt.K(B) == 7))
                {
                    this.Ap(base.V ? 7 : 6);
                }
                else throw new bA(593, "Purchase Return Authorizations are supported only by Visa.");
            }
            // AY gets "N" when healthcare is off. When it is on and B.C() is false it gets "@".
            // When B.C() is true it gets "M" if base.Y is positive for S() or P(), and "@" if bxa
            // is set, since that later call overrides "M"; with neither, AY keeps its earlier
            // value.
            if (!this.healthcareEnabled)
            {
                this.AY("N");
            }
            else
            {
                if (this.B.C())
                {
                    if (base.Y(this.S()) > 0 || (base.Y(P()) > 0)) this.AY("M");
                    if (this.bxa) this.AY("@");
                }
                else
                {
                    this.AY("@");
                }
            }
            // base.V and bxa are cleared, and QR(true) restored, before Dg runs, so even a
            // validation failure leaves the next aE starting from the defaults.
            base.V = false;
            this.bxa = false;
            this.QR(true);
            // Dg throws on invalid data, so base.aE runs only for a request that passed every
            // check.
            this.Dg();
            return base.aE();
        }
        /// <summary>
        /// Builds a psf from the base output and copies We() into three of its fields only when
        /// base.Y(We()) is positive. It then adds "M" and Da(), hands pn to tr, and returns pn's
        /// text rather than the base string.
        /// </summary>
        public override string aI()
        {
            psf request = new psf();
            string data = base.aI();
            request.tP(data);
            if (base.Y(We()) > 0)
            {
                request.dG(We());
                request.dI(We());
                request.AJ(We());
            }
            request.AI("M");
            request.Ay(Da());
            request.tr(pn);
            return pn.U();
        }
        public string aQ()
        {
            return clinicAmount.U();
        }
        public string az()
        {
            return dentalAmount.U();
        }
        public string Du()
        {
            return prescriptionAmount.U();
        }
        public string DL()
        {
            return visionAmount.U();
        }
        public string DT()
        {
            return totalMedicalAmount.U();
        }
        public bool DO()
        {
            return partialAuthAllowed;
        }
        public string DV()
        {
            return balance.U();
        }
        public bool Da()
        {
            return mastercardIndicator;
        }
        public bool DD()
        {
            return healthcareEnabled;
        }
        public string DH()
        {
            return auxiliaryData.U();
        }
        /// <summary>
        /// The five amount setters share e(field, text, 12, 2). Dg compares these values with each
        /// other and with bxo, so changing one can make an earlier valid request fail.
        /// </summary>
        public int e(string z)
        {
            return this.e(clinicAmount, z, 12, 2);
        }
        public int U(string z)
        {
            return this.e(dentalAmount, z, 12, 2);
        }
        public int K(string z)
        {
            return this.e(prescriptionAmount, z, 12, 2);
        }
        public int v(string z)
        {
            return this.e(visionAmount, z, 12, 2);
        }
        public int Y(string z)
        {
            return this.e(totalMedicalAmount, z, 12, 2);
        }
        /// <summary>
        /// x, Jw and JJ store their flag without any check and return 0. The flag JJ sets decides
        /// which branch aE takes.
        /// </summary>
        public int x(bool z)
        {
            partialAuthAllowed = z;
            return 0;
        }
        public int Jw(bool z)
        {
            mastercardIndicator = z;
            return 0;
        }
        public int JJ(bool z)
        {
            healthcareEnabled = z;
            return 0;
        }
        /// <summary>
        /// Passes 10 and 1 to the same e call, instead of the 12 and 2 used for the amounts.
        /// </summary>
        public int JN(string z)
        {
            return this.e(auxiliaryData, z, 10, 1);
        }
        public override int aX()
        {
            balance.h();
            return base.aX();
        }
        /// <summary>
        /// The checks run in a fixed order, and the first failure throws bA 593, so the message
        /// names only the first problem found.
        /// </summary>
        private int Dg()
        {
            this.HH();
            // The character from bxp.IK(0) picks the check. 'N', 'P', 'R' and 'Y' need nothing
            // more. 'I' needs base.O, bxl, bxm, bxj and bxk all to give a nonzero W(). Any other
            // character is rejected.
            switch (bxp.IK(0))
            {
                case 'N':
                case 'P':
                case 'R':
                case 'Y':
                    break;
                case 'I':
                    if (!(base.O.W() != 0 && bxl.W() != 0 && bxm.W() != 0 && bxj.W() != 0 && bxk.W() != 0))
                        throw new bA(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
                    break;
                default:
                    throw new bA(593, "Invalid ACI.");
            }
            // Rejects B.b() equal to 4, then requires base.Y to be positive for B.G() or B.F(),
            // then requires a nonzero bxo.Y().
            if (B.b() == 4) throw new bA(593, "Specified Account Data Source is not valid for Retail transactions.");
            if (base.Y(B.G()) == 0 && base.Y(B.F()) == 0) throw new bA(593, "You must specify track data or a card number to authorize a transaction.");
            if (bxo.Y() == 0) throw new bA(593, "You must send a non-zero TransactionAmount.");
            // Merchant name, city and state, per the messages, are all-or-nothing. When all three
            // are present, none may begin with a space; when only one or two are present, the
            // request is rejected. Example: a name and a state with no city throws.
            if (base.Y(this.Y()) > 0 && base.Y(((psE)this).J()) > 0 && base.Y(((psE)this).b()) > 0)
            {
                if (this.Y()[0] == ' ') throw new bA(593, "Merchant.Name cannot start with a space.");
                if (((psE)this).J()[0] == ' ') throw new bA(593, "Merchant.City cannot start with a space.");
                if (((psE)this).b()[0] == ' ') throw new bA(593, "Merchant.State cannot start with a space.");
            }
            else
            {
                if (base.Y(this.Y()) > 0 || base.Y(((psE)this).J()) > 0 || base.Y(((psE)this).b()) > 0)
                    throw new bA(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
            }
            if (OC() == 0)
                throw new bA(593, "The TransactionNumber cannot be 0.");
            // The total must be nonzero, at most three of the four extra amounts may be set, the
            // total may not exceed bxo's amount, and the extras may not sum past the total.
            // Example: a total of 50 with a transaction of 40 fails; a total of 50 with extras of
            // 30 and 25 fails, since 55 exceeds 50.
            if (totalMedicalAmount.W() == 0)
                throw new bA(593, "You must set the TotalMedicalAmount for HealthCare transactions.");
            if (visionAmount.W() > 0 && prescriptionAmount.W() > 0 && clinicAmount.W() > 0 && dentalAmount.W() > 0)
                throw new bA(593, "You may set up to three additional amounts Currently all four (Prescription, Vision, Dental, and Clinic) amounts are specified.");
            if (totalMedicalAmount.Y() > bxo.Y())
                throw new bA(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");
            if ((prescriptionAmount.Y() + clinicAmount.Y() + dentalAmount.Y() + visionAmount.Y()) > totalMedicalAmount.Y())
                throw new bA(593, "The sum of all additional healthcare amounts cannot exceed the TotalMedicalAmount.");
            return 0;
        }
        public override int ap()
        {
            int cardBrand = 0;
            // Jb() values 0, 2, 3, 6 and 7 each map to a two-character code for sN; every other
            // value, 1 included, falls through to "54".
            switch (this.Jb())
            {
                case 6:
                    this.sN("CR");
                    break;
                case 7:
                    this.sN("CS");
                    break;
                case 0:
                    this.sN("56");
                    break;
                case 2:
                    this.sN("66");
                    break;
                case 3:
                    this.sN("64");
                    break;
                default:
                    {
                        this.sN("54");
                        break;
                    }
            }
            bxg.b(28);
            bwt.I(bxg, this.S(), 19, '\0', 0);
            // A single space goes between S() and P() only when both are present, so neither gets
            // a stray separator when the other is empty.
            if (base.Y(this.S()) > 0 && base.Y(P()) > 0)
            {
                bxg.i(' ');
            }
            bwt.I(bxg, P(), 9, '\0', 0);
            bxg.b(28);
            bxg.b(28);
            bwt.J(bxg, this.JJ());
            bxg.b(28);
            bxg.b(28);
            bxg.G(" M00");
            bxg.b(28);
            // When Oe() is 4, the second merchant value comes from psE's G() instead of J(). The
            // three values are written at widths 25, 13 and 2, and only when at least one of them
            // is present.
            if (this.Oe() == 4)
            {
                if (base.Y(Y()) > 0 || base.Y(((psE)this).G()) > 0 || base.Y(((psE)this).b()) > 0)
                {
                    bwt.v(bxg, Y(), 25);
                    bwt.v(bxg, ((psE)this).G(), 13);
                    bwt.v(bxg, ((psE)this).b(), 2);
                }
            }
            else
            {
                if (base.Y(Y()) > 0 || base.Y(((psE)this).J()) > 0 || base.Y(((psE)this).b()) > 0)
                {
                    bwt.v(bxg, Y(), 25);
                    bwt.v(bxg, ((psE)this).J(), 13);
                    bwt.v(bxg, ((psE)this).b(), 2);
                }
            }
            bxg.b(28);
            bxg.b(28);
            bxg.b(28);
            // cardBrand controls optional groups below. 1 enables "034", 2 enables "037", "067"
            // and "074", and either one allows "026".
            cardBrand = 0;
            // With B.C() true, the brand comes from pcA.F(B.F()); otherwise a new pcA parses
            // B.G().
            if (B.C()) cardBrand = pcA.F(B.F());
            else
            {
                pcA trackParser = new pcA();
                try
                {
                    trackParser.W(B.G());
                    trackParser.Dw();
                    cardBrand = trackParser.DO();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The finally block reads DO() again. Even when W or Dw throws, the brand is
                    // whatever the parser holds at that point, and the exception is discarded.
                    cardBrand = trackParser.DO();
                }
            }
            // The "022" group writes the total and then each extra amount, using the codes "4S" to
            // "4X" through C.
            bxg.G("022");
            this.C(bxg, "4S", this.DT());
            this.C(bxg, "4U", this.Du());
            this.C(bxg, "4V", this.DL());
            this.C(bxg, "4W", this.aQ());
            this.C(bxg, "4X", this.az());
            // idx counts the total plus each extra amount present, then pads with bxg.m(5, 28)
            // until it reaches 4. Example: with two extras idx is 3 and one pad is written; with
            // three extras no pad is written.
            int idx = 1;
            if (base.Y(this.Du()) > 0) idx++;
            if (base.Y(this.DL()) > 0) idx++;
            if (base.Y(this.aQ()) > 0) idx++;
            if (base.Y(this.az()) > 0) idx++;
            for (; ; )
            {
                if (!(idx < 4))
                    break;
                {
                    bxg.m(5, 28);
                }
                idx++;
            }
            bxg.b(29);
            // "026" with 'A' is written only when the flag set by x(bool) is true and the brand is
            // 1 or 2.
            if (this.DO() && (cardBrand == 1 || cardBrand == 2))
            {
                bxg.G("026");
                bxg.i('A');
                bxg.b(28);
                bxg.b(29);
            }
            // MM() runs before JT() is written at width 12, and only when base.Y is positive for
            // JX() or JS().
            if (base.Y(this.JX()) > 0 || (base.Y(this.JS()) > 0))
            {
                MM();
                bxg.G("027");
                bwt.v(bxg, JT(), 12);
                bxg.b(29);
            }
            if (cardBrand == 1)
            {
                bxg.G("034");
                bxg.b(29);
            }
            // For brand 2, the flag set by Jw(bool) is written as '1' or '0'.
            if (cardBrand == 2)
            {
                bxg.G("037");
                bxg.i(this.Da() ? '1' : '0');
                bxg.b(29);
            }
            this.st(bxg);
            if (base.Y(this.OF()) > 0)
            {
                bxg.b(29);
                bxg.G("049");
                bwt.J(bxg, this.OF());
                bwt.l(bxg, (byte)28);
            }
            // "067" and "074" need Ox() to be 0 and the brand to be 2; "067" also needs a positive
            // base.Y for Av().
            if (this.Ox() == 0 && (cardBrand == 2) && base.Y(this.Av()) > 0)
            {
                bxg.b(29);
                bxg.G("067");
                bwt.J(bxg, this.Av());
            }
            if (this.Ox() == 0 && (cardBrand == 2))
            {
                bwt.l(bxg, (byte)29);
                bxg.G("074");
            }
            bwt.l(bxg, (byte)3);
            return bwt.x(bxg);
        }
        /// <summary>
        /// Runs the base parse first, then reads the reply bytes from z.F() again, split on 0x1c
        /// and 29.
        /// </summary>
        public override int @as(mq z)
        {
            base.@as(z);
            mq field = new mq();
            mm reader = new mm();
            byte[] separators = { 0x1c, (byte)29 };
            Lt amount, amountType;
            reader.b(z.F(), separators);
            reader.U(false);
            // These two calls discard the first two fields, so they are never compared with "022".
            reader.W();
            reader.W();
            while (reader.m())
            {
                field.K(reader.W());
                if (field.Z("022"))
                {
                    amount = new Lt();
                    amountType = new Lt();
                    // Reads four entries of four fields each: a type, one skipped field, a sign
                    // field and the amount. Type "10" goes to te, "01" or "02" goes to balance,
                    // and any other type is read but not kept.
                    for (int index = 0; index < 4; index++)
                    {
                        amount.h();
                        amountType.m(reader.W());
                        reader.W();
                        // The sign field is consumed before it is indexed, so an exception from an
                        // empty field is swallowed and the amount is kept without a sign. A field
                        // starting with 'D' writes "-" into amount before Q adds the amount field.
                        try
                        {
                            if (reader.W()[0] == 'D') amount.m("-");
                        }
                        catch (Exception)
                        {
                        }
                        amount.Q(reader.W());
                        if (amountType.P("10"))
                        {
                            te.m(amount.U());
                        }
                        else
                        {
                            if (amountType.P("01") || amountType.P("02")) balance.m(amount.U());
                        }
                    }
                }
            }
            return 0;
        }
    }
}
namespace ibc160Q
{
    using System.Runtime.CompilerServices;
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using KeyAttribute = global::System.Runtime.CompilerServices.IStrongBox;
    /// <summary>
    /// Holds addendum values for card types 0 to 2 and processor 0 or 1. KK and Ky both send card
    /// type 2 with processor 0 down one field set, and every other combination down the other.
    /// </summary>
    internal sealed class pUs : psO
    {
        private int cardType;
        private Lt chargeDescriptor = new Lt();
        private bool taxExempt;
        private Lt cardholderReference = new Lt();
        private int processor;
        private Lt salesTax = new Lt();
        private Lt shippedToZip = new Lt();
        private Lt supplierNumber = new Lt();
        private Lt localSalesTax = new Lt();
        private Lt purchaseOrderNumber = new Lt();
        /// <summary>
        /// r() runs here, so a new instance starts with each value reset by h(), card type and
        /// processor at 0, and the tax flag false.
        /// </summary>
        public pUs()
        {
            this.r();
        }
        public string q()
        {
            return chargeDescriptor.U();
        }
        public string G()
        {
            return cardholderReference.U();
        }
        public string S()
        {
            return salesTax.U();
        }
        public string e()
        {
            return shippedToZip.U();
        }
        public string J()
        {
            return supplierNumber.U();
        }
        public int h()
        {
            return cardType;
        }
        public bool m()
        {
            return taxExempt;
        }
        public string P()
        {
            return this.localSalesTax.U();
        }
        public string v()
        {
            return purchaseOrderNumber.U();
        }
        public int n()
        {
            return processor;
        }
        /// <summary>
        /// Each string setter passes the value, a width and a second number to y.k and returns its
        /// result. The widths 40, 17, 6, 6, 9, 12 and 17 match the widths Ky uses for the same
        /// values.
        /// </summary>
        public int P(string i)
        {
            return y.k(chargeDescriptor, i, 40, 0);
        }
        public int K(string i)
        {
            return y.k(cardholderReference, i, 17, 0);
        }
        public int x(string i)
        {
            return y.k(salesTax, i, 6, 2);
        }
        public int F(string i)
        {
            return y.k(shippedToZip, i, 6, 1);
        }
        public int h(string i)
        {
            return y.k(supplierNumber, i, 9, 0);
        }
        /// <summary>
        /// Card type must be 0, 1 or 2, else bA 605 is thrown; the previous card type stays in
        /// place.
        /// </summary>
        public int l(int i)
        {
            if (!(i >= 0 && i < 3)) throw new bA(605, "Invalid Card Type.");
            cardType = i;
            return 0;
        }
        public int W(bool i)
        {
            taxExempt = i;
            return 0;
        }
        public int G(string i)
        {
            return y.k(this.localSalesTax, i, 12, 2);
        }
        public int Z(string i)
        {
            return y.k(purchaseOrderNumber, i, 17, 0);
        }
        /// <summary>
        /// Processor must be 0 or 1, else bA 502 is thrown; as with l, the old value stays on
        /// failure.
        /// </summary>
        public int KP(int i)
        {
            if (!(i >= 0 && i < 2)) throw new bA(502, "Invalid Processor.");
            processor = i;
            return 0;
        }
        public int r()
        {
            this.chargeDescriptor.h();
            cardholderReference.h();
            salesTax.h();
            shippedToZip.h();
            supplierNumber.h();
            cardType = 0;
            taxExempt = false;
            this.localSalesTax.h();
            purchaseOrderNumber.h();
            processor = 0;
            return 0;
        }
        /// <summary>
        /// Clears i and writes the whole XML into it, so anything already in i is lost. CardType is
        /// always written; the other elements depend on card type and processor.
        /// </summary>
        public int KK(Lt i)
        {
            i.h();
            i.Q("<VitalModuleAggregate>\n<Level2Addendum>\n");
            y.r(i, "CardType", this.h());
            switch (this.h())
            {
                case 0:
                case 1:
                    y.P(i, "IsTaxExempt", this.m() ? "1" : "0");
                    y.P(i, "LocalSalesTax", this.P());
                    y.P(i, "PurchaseOrderNumber", this.v());
                    break;
                case 2:
                    if (this.n() == 1)
                    {
                        y.P(i, "IsTaxExempt", this.m() ? "1" : "0");
                        y.P(i, "LocalSalesTax", this.P());
                        y.P(i, "PurchaseOrderNumber", this.v());
                    }
                    else
                    {
                        y.P(i, "AmexSupplierNumber", this.J());
                        y.P(i, "AmexCardholderReference", this.G());
                        y.P(i, "AmexShippedToZip", this.e());
                        y.P(i, "AmexSalesTax", this.S());
                        y.P(i, "AmexChargeDescriptor", this.q());
                    }
                    break;
            }
            i.Q("</Level2Addendum>\n</VitalModuleAggregate>\n");
            return 0;
        }
        /// <summary>
        /// r() sets processor back to 0, so the current processor is saved first and restored. It
        /// is the one value not taken from the XML.
        /// </summary>
        public int Kx(string i)
        {
            int currentProcessor = n();
            r();
            this.KP(currentProcessor);
            GH parser = new GH(this, new object());
            parser.b(true);
            parser.dO(i);
            // A missing root or addendum element surfaces as bA 592 with its own message instead
            // of the parser's bA. Since r() has already run, a failure here leaves the other
            // values reset.
            try
            {
                parser.dc("/VitalModuleAggregate");
            }
            catch (bA)
            {
                throw new bA(592, "This is not a Vital Module Aggregate.");
            }
            try
            {
                parser.dc("/VitalModuleAggregate/Level2Addendum");
            }
            catch (bA)
            {
                throw new bA(592, "Aggregate does not contain Level 2 data.");
            }
            // Every element is read whatever the card type, so both field sets are loaded. A
            // CardType outside 0 to 2 makes l throw bA 605 after the first five values are already
            // set.
            pcL reader = new pcL();
            this.P(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/AmexChargeDescriptor"));
            this.K(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/AmexCardholderReference"));
            this.x(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/AmexSalesTax"));
            this.F(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/AmexShippedToZip"));
            this.h(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/AmexSupplierNumber"));
            this.l(r(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/CardType")));
            // The tax flag is true only when its element converts through r(string) to exactly 1;
            // any other number gives false.
            this.W(r(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/IsTaxExempt")) == 1);
            this.G(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/LocalSalesTax"));
            this.Z(reader.G(parser, "/VitalModuleAggregate/Level2Addendum/PurchaseOrderNumber"));
            return 0;
        }
        /// <summary>
        /// Writes the fixed-width form into i. The five-field set is used only for card type 2 with
        /// processor 0; every other combination writes an indicator and two fields.
        /// </summary>
        public int Ky(mq i)
        {
            bool IdTableEntry = false;
            switch (this.h())
            {
                case 2:
                    if (this.n() == 1) IdTableEntry = false;
                    else IdTableEntry = true;
                    break;
                case 0:
                case 1:
                    IdTableEntry = false;
                    break;
            };
            if (IdTableEntry)
            {
                y.v(i, this.J(), 9);
                y.v(i, this.G(), 17);
                y.v(i, this.e(), 6);
                y.A(i, this.S(), 6);
                y.v(i, this.q(), 40);
            }
            else
            {
                // The indicator is '2' when tax exempt, whatever the tax amount. Otherwise it is
                // '0' when localSalesTax.W() is 0 and '1' when it is not. Example: not exempt with
                // a nonzero local tax gives '1'.
                if (this.m())
                {
                    y.t(i, '2');
                }
                else
                {
                    if (this.localSalesTax.W() == 0)
                    {
                        y.t(i, '0');
                    }
                    else
                    {
                        y.t(i, '1');
                    }
                }
                y.A(i, this.P(), 12);
                y.v(i, this.v(), 17);
            }
            return 0;
        }
    }
    /// <summary>
    /// Each accessor forwards to the single pUU this object owns and returns that result unchanged.
    /// </summary>
    internal sealed class pUp : nc
    {
        private pUU details = new pUU();
        /// <summary>
        /// The first argument is ignored; only the second is passed to the base constructor.
        /// </summary>
        public pUp(object y, object z) : base(z)
        {
        }
        public bd S()
        {
            return details.GX();
        }
        /// <summary>
        /// Getter and setter names do not match. d() reads details.J() while b(string) writes
        /// details.J(y), and t() reads details.m() while Y(string) writes details.m(y); pair them
        /// by the pUU member called.
        /// </summary>
        public string d()
        {
            return details.J();
        }
        public string t()
        {
            return details.m();
        }
        public string F()
        {
            return details.i();
        }
        public string n()
        {
            return details.S();
        }
        public string i()
        {
            return details.t();
        }
        public string r()
        {
            return details.P();
        }
        public string K()
        {
            return details.Y();
        }
        public string A()
        {
            return details.n();
        }
        public string b()
        {
            return details.A();
        }
        public int o()
        {
            return details.d();
        }
        public int b(string y)
        {
            return details.J(y);
        }
        public int Y(string y)
        {
            return details.m(y);
        }
        public int o(string y)
        {
            return details.i(y);
        }
        public int d(string y)
        {
            return details.S(y);
        }
        public int i(string y)
        {
            return details.t(y);
        }
        public int m(string y)
        {
            return details.P(y);
        }
        public int P(string y)
        {
            return details.Y(y);
        }
        public int S(string y)
        {
            return details.n(y);
        }
        public int K(string y)
        {
            return details.A(y);
        }
        public int q(int y)
        {
            return details.d(y);
        }
        public string G()
        {
            return details.GV();
        }
        public string Y()
        {
            return details.Gm();
        }
        public string VS()
        {
            return details.Gi();
        }
        public string Vd()
        {
            return details.GS();
        }
        public string Vt()
        {
            return details.Gt();
        }
        public string VF()
        {
            return details.GQ();
        }
        public string Vn()
        {
            return details.GE();
        }
        public string Vi()
        {
            return details.GP();
        }
        public int e(string y)
        {
            return details.GV(y);
        }
        public int U(string y)
        {
            return details.Gm(y);
        }
        public int Z(string y)
        {
            return details.Gi(y);
        }
        public int Lb(string y)
        {
            return details.GS(y);
        }
        public int LY(string y)
        {
            return details.Gt(y);
        }
        public int Lo(string y)
        {
            return details.GQ(y);
        }
        public int Ld(string y)
        {
            return details.GE(y);
        }
        public int Li(string y)
        {
            return details.GP(y);
        }
        public string Vr()
        {
            return details.Gu();
        }
        public string VK()
        {
            return details.GO();
        }
        public int Lm(string y)
        {
            return details.Gd(y);
        }
        public int LP(string y)
        {
            return details.GR(y);
        }
        /// <summary>
        /// Each call starts from a new Lt, so nothing kV wrote in an earlier call appears in the
        /// result.
        /// </summary>
        public string VA()
        {
            Lt buffer = new Lt();
            this.details.kV(buffer);
            return buffer.U();
        }
        public int Vb()
        {
            return this.details.Gf();
        }
        /// <summary>
        /// Answers two named settings and passes every other name to base.R. When y.A() is true,
        /// the current value is returned as text; otherwise the value from y is stored and "" is
        /// returned.
        /// </summary>
        protected internal override string R(bY y)
        {
            if (y.o("UseFractionalQuantities"))
            {
                if (y.A())
                {
                    // The flag is reported as "True" or "False", and taken from y.I() when set.
                    return this.details.j ? "True" : "False";
                }
                else
                {
                    this.details.j = y.I();
                    return "";
                }
            }
            else
            {
                if (y.o("Processor"))
                {
                    if (y.A())
                    {
                        // The processor number becomes text through string concatenation. Setting
                        // passes y.R() straight to details.GJ, so any range check is GJ's.
                        return "" + this.details.GJ();
                    }
                    else
                    {
                        this.details.GJ(y.R());
                        return "";
                    }
                }
                else return base.R(y);
            }
        }
    }
}
