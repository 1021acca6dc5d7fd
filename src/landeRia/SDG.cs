/*
 * Wraps one SDm message. Nearly every public method forwards one value to an SDm setter and
 * returns that call's int result, or returns an SDm getter's value unchanged. The message is the
 * only data the class holds, so all accessors act on the same object. Py is the one setter that
 * validates: it clears a flag and then rejects codes outside a fixed set with vC 503. TT maps a
 * named setting to a getter when setting.d() is true and to a setter otherwise. It returns an
 * empty string after a set and passes unknown names to the base class.
 */
using System;
using vvR;
using AX;

namespace landeRia
{
    internal sealed class SDG : WO
    {
        /// <summary>
        /// Null unless the first constructor argument is an SOy; B checks it before firing, so
        /// errors are dropped when no component was given.
        /// </summary>
        private SOy component;
        /// <summary>
        /// Created once and never reassigned here; every accessor and every TT branch reads or
        /// writes this same instance.
        /// </summary>
        private SDm message = new SDm();
        /// <summary>
        /// Only owner reaches the WO base constructor, and no reset runs here, so message starts as
        /// the SDm constructor leaves it.
        /// </summary>
        public SDG(object obj, object owner) : base(owner)
        {
            if (obj is SOy)
            {
                component = (SOy) obj;
            }
        }

        /// <summary>
        /// Like the string setters that follow, this adds no checking: the value goes straight to
        /// SDm and its int status comes back unchanged.
        /// </summary>
        public int j(string value)
        {
            return message.yi(value);
        }

        public int P(string value)
        {
            return message.yh(value);
        }

        public int R(string value)
        {
            return message.yo(value);
        }

        /// <summary>
        /// m, jD, jm, jk, jn, jC, jG, Pj and PL pass numbers through without any range check; only
        /// Py validates its number.
        /// </summary>
        public int m(int value)
        {
            return message.yP(value);
        }

        public int O(string value)
        {
            return message.ym(value);
        }

        public int C(string value)
        {
            return message.yt(value);
        }

        public int h(string value)
        {
            return message.yD(value);
        }

        public int q(string value)
        {
            return message.yQ(value);
        }

        public int x(string value)
        {
            return message.yz(value);
        }

        public int F(string value)
        {
            return message.Kn(value);
        }

        public int s(string value)
        {
            return message.Ky(value);
        }

        public int e(string value)
        {
            return message.KK(value);
        }

        public int V(string value)
        {
            return message.Ku(value);
        }

        public int jU(string value)
        {
            return message.KA(value);
        }

        public int jj(string value)
        {
            return message.Kc(value);
        }

        public int jP(string value)
        {
            return message.KB(value);
        }

        public int jW(string value)
        {
            return message.Kg(value);
        }

        public int jR(string value)
        {
            return message.KL(value);
        }

        public int jD(int value)
        {
            return message.Kv(value);
        }

        public int jm(int value)
        {
            return message.yv(value);
        }

        /// <summary>
        /// Bool setters pass the flag unchanged, whereas Pm turns its bool into text before storing
        /// it.
        /// </summary>
        public int jL(bool value)
        {
            return message.yj(value);
        }

        public int jy(string value)
        {
            return message.uh(value);
        }

        public int jO(string value)
        {
            return message.ue(value);
        }

        public int jk(int value)
        {
            return message.yL(value);
        }

        public int jn(int value)
        {
            return message.yx(value);
        }

        public int jC(int value)
        {
            return message.Ke(value);
        }

        public int jG(int value)
        {
            return message.yS(value);
        }

        public int jh(string value)
        {
            return message.yB(value);
        }

        public int jq(string value)
        {
            return message.z(value);
        }

        public int jA(string value)
        {
            return message.yc(value);
        }

        public int jB(string value)
        {
            return message.yn(value);
        }

        public int jx(string value)
        {
            return message.t(value);
        }

        public int jF(string value)
        {
            return message.yK(value);
        }

        public int js(string value)
        {
            return message.yy(value);
        }

        public int jT(string value)
        {
            return message.yu(value);
        }

        public int je(string value)
        {
            return message.yA(value);
        }

        /// <summary>
        /// jI, jV and PU write through the SDm overloads P, h and i, whose parameterless forms are
        /// what rS, rN and pG return.
        /// </summary>
        public int jI(string value)
        {
            return message.P(value);
        }

        public int jV(string value)
        {
            return message.h(value);
        }

        public int jZ(string value)
        {
            return message.e(value);
        }

        public int PU(string value)
        {
            return message.i(value);
        }

        public int Pj(int value)
        {
            return message.yw(value);
        }

        public int PP(string value)
        {
            return message.x(value);
        }

        public int PW(string value)
        {
            return message.u(value);
        }

        /// <summary>
        /// Uses the same SDm setter, Kr, as a set of the TotalAuthorizedAmount setting; re returns
        /// bJ, the getter that setting reads.
        /// </summary>
        public int PR(string value)
        {
            return message.Kr(value);
        }

        /// <summary>
        /// Set the PartiallyReversed value
        /// </summary>
        public int PD(bool value)
        {
            // Km is also what Py calls with false before validating and what a set of
            // PartiallyReversed writes; rZ and that setting's read both use UU.
            return message.Km(value);
        }

        /// <summary>
        /// Set the Healthcare value
        /// </summary>
        public int Pm(bool value)
        {
            // true is stored as the text "M" and false as an empty string, so pC and the
            // Healthcare setting read true only for "M".
            return message.Ko(value ? "M" : "");
        }

        public int PL(int value)
        {
            return message.Kt(value);
        }

        /// <summary>
        /// Set the TransactionType value
        /// </summary>
        public int Py(int value)
        {
            // Km(false) runs before the switch, so even a rejected type clears that flag.
            message.Km(false);
            // Accepted codes are 0 to 6, 8 to 10, 12, 13, 30 and 31. Example: Py(7) clears Km and
            // then throws vC 503, while Py(30) reaches ye and returns its result.
            switch (value)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 8:
                case 9:
                case 10:
                case 12:
                case 13:
                case 30:
                case 31:
                    return message.ye(value);
                default:
                    throw new vC(503, "Invalid TransactionType.");
            }
        }

        /// <summary>
        /// From here on the getters return SDm values unchanged, with none of the ?? ""
        /// substitution that many TT branches add.
        /// </summary>
        public string C()
        {
            return message.Xo();
        }

        public string i()
        {
            return message.XP();
        }

        public string O()
        {
            return message.Xa();
        }

        public string l()
        {
            return message.Xh();
        }

        public string b()
        {
            return message.XZ();
        }

        public string w()
        {
            return message.bN();
        }

        public string Y()
        {
            return message.bX();
        }

        public string j()
        {
            return message.bb();
        }

        public string d()
        {
            return message.bU();
        }

        public string N()
        {
            return message.bi();
        }

        public string V()
        {
            return message.bQ();
        }

        public string x()
        {
            return message.bw();
        }

        public string e()
        {
            return message.bL();
        }

        public string rC()
        {
            return message.bY();
        }

        public string rr()
        {
            return message.bC();
        }

        public string rp()
        {
            return message.bK();
        }

        public string rk()
        {
            return message.bg();
        }

        public int ri()
        {
            return message.bR();
        }

        public int rG()
        {
            return message.bo();
        }

        public int rU()
        {
            return message.bP();
        }

        public int rf()
        {
            return message.XK();
        }

        public bool rO()
        {
            return message.Xe();
        }

        public string rM()
        {
            return message.UZ();
        }

        public string rl()
        {
            return message.iN();
        }

        public int rQ()
        {
            return message.XC();
        }

        public int rb()
        {
            return message.XY();
        }

        public int rw()
        {
            return message.Xi();
        }

        public string rY()
        {
            return message.XU();
        }

        public string rj()
        {
            return message.m();
        }

        public string rA()
        {
            return message.Xb();
        }

        public string rT()
        {
            return message.R();
        }

        public string rd()
        {
            return message.g();
        }

        public string rH()
        {
            return message.a();
        }

        public string rS()
        {
            return message.P();
        }

        public string rN()
        {
            return message.h();
        }

        public string rV()
        {
            return message.XN();
        }

        public string rx()
        {
            return message.N();
        }

        public string re()
        {
            return message.bJ();
        }

        public bool rZ()
        {
            return message.UU();
        }

        public bool pC()
        {
            // string.Equals is ordinal and case-sensitive, so only an exact "M" gives true; "m" or
            // an empty string gives false.
            return message.UX().Equals("M");
        }

        public int pr()
        {
            return message.Ui();
        }

        public string pp()
        {
            return message.K();
        }

        public string pk()
        {
            return message.w();
        }

        public string pi()
        {
            return message.Y();
        }

        public string pG()
        {
            return message.i();
        }

        public int pU()
        {
            return message.C();
        }

        public string pf()
        {
            return message.b();
        }

        public int pO()
        {
            return message.bT();
        }

        public int pM()
        {
            return message.wX();
        }

        /// <summary>
        /// PO sits among the getters but is a setter: v goes to ci, and ci's int result is
        /// returned.
        /// </summary>
        public int PO(string v)
        {
            return message.ci(v);
        }

        public string pl()
        {
            // ch fills the holder it is given instead of returning text, so a new vj is created on
            // each call and its text is read with K afterwards.
            vj result = new vj();
            message.ch(result);
            return result.K();
        }

        public override void B(int errorCode, string description)
        {
            if (component != null) component.FireError(errorCode, description);
        }

        /// <summary>
        /// Each named branch returns the current value when setting.d() is true, and otherwise
        /// passes setting.Q(), P() or C() to an SDm setter and falls through to return "". Names
        /// are tested in order and the first match wins.
        /// </summary>
        protected internal override string TT(vE setting)
        {
            if (setting.h("MerchantDescriptor"))
            {
                // ?? "" turns a null from this getter into empty text; branches without it, such
                // as TotalAuthorizedAmount and VisaMVV, return the getter's result unchanged.
                if (setting.d()) return message.QQ() ?? "";
                else message.AP(setting.Q());
            }
            else if (setting.h("RentalDuration"))
            {
                // Unlike most branches, this one sets through setting.P() and reads through
                // ToString; Processor and HeartlandEncryptionMode have the same shape.
                if (setting.d()) return message.Xw().ToString() ?? "";
                else message.yf(setting.P());
            }
            else if (setting.h("TotalAuthorizedAmount"))
            {
                // Uses the same pair of SDm calls as PR for writing and re for reading.
                if (setting.d()) return message.bJ();
                else message.Kr(setting.Q());
            }
            else if (setting.h("VisaMVV"))
            {
                if (setting.d()) return message.Ub();
                else message.KP(setting.Q());
            }
            else if (setting.h("Healthcare"))
            {
                // Reads back as lower-case "true" or "false" depending on whether UX equals "M"; a
                // set stores "M" or an empty string, matching Pm and pC.
                if (setting.d()) return message.UX().Equals("M") ? "true" : "false";
                else message.Ko(setting.C() ? "M" : "");
            }
            else if (setting.h("PartiallyReversed"))
            {
                // Uses the same Km and UU pair as PD and rZ, so the setting and those methods act
                // on one flag.
                if (setting.d()) return message.UU() ? "true" : "false";
                else message.Km(setting.C());
            }
            else if (setting.h("IsBillPayment"))
            {
                if (setting.d()) return message.UK() ? "true" : "false";
                else message.uK(setting.C());
            }
            else if (setting.h("SpecialConditionIndicator"))
            {
                if (setting.d()) return message.iU();
                else message.uo(setting.Q());
            }
            else if (setting.h("CashOverAmount"))
            {
                if (setting.d()) return message.bS();
                else message.Kf(setting.Q());
            }
            else if (setting.h("Processor"))
            {
                if (setting.d()) return message.UL().ToString() ?? "";
                else message.Kz(setting.P());
            }
            else if (setting.h("HeartlandEncryptionMode"))
            {
                if (setting.d()) return message.UY().ToString() ?? "";
                else message.un(setting.P());
            }
            else if (setting.h("TsysETB"))
            {
                if (setting.d()) return message.QT() ?? "";
                else message.cx(setting.Q());
            }
            else if (setting.h("Token"))
            {
                if (setting.d()) return message.QZ() ?? "";
                else message.cL(setting.Q());
            }
            else if (setting.h("MobileDeviceType"))
            {
                // MobileDeviceType and SpendQualifiedIndicator share one keyed store, read with Bi
                // and written with g under the keys "MDE" and "SQI".
                if (setting.d()) return message.Bi("MDE");
                else message.g("MDE", setting.Q());
            }
            else if (setting.h("SpendQualifiedIndicator"))
            {
                if (setting.d()) return message.Bi("SQI");
                else message.g("SQI", setting.Q());
            }
            else if (setting.h("RestrictedTicketIndicator"))
            {
                if (setting.d()) return message.US() ? "true" : "false";
                else message.ug(setting.C());
            }
            else if (setting.h("TicketNumber"))
            {
                if (setting.d()) return message.Um();
                else message.uS(setting.Q());
            }
            else if (setting.h("PassengerName"))
            {
                if (setting.d()) return message.UR();
                else message.uw(setting.Q());
            }
            else if (setting.h("DepartureDate"))
            {
                if (setting.d()) return message.Uo();
                else message.ur(setting.Q());
            }
            else if (setting.h("Origin"))
            {
                if (setting.d()) return message.UP();
                else message.uf(setting.Q());
            }
            else if (setting.h("Leg1"))
            {
                if (setting.d()) return message.Ua();
                else message.uj(setting.Q());
            }
            else if (setting.h("Leg2"))
            {
                if (setting.d()) return message.Uh();
                else message.ux(setting.Q());
            }
            else if (setting.h("Leg3"))
            {
                if (setting.d()) return message.UD();
                else message.uL(setting.Q());
            }
            else if (setting.h("Leg4"))
            {
                if (setting.d()) return message.Uf();
                else message.uv(setting.Q());
            }
            else if (setting.h("ACHSECCode"))
            {
                // The ACH branches each pair one getter with one setter and return the getter's
                // value with no ?? "" substitution.
                if (setting.d()) return message.iR();
                else message.AB(setting.Q());
            }
            else if (setting.h("ACHRoutingNumber"))
            {
                if (setting.d()) return message.io();
                else message.Ag(setting.Q());
            }
            else if (setting.h("ACHCheckNumber"))
            {
                if (setting.d()) return message.iP();
                else message.AS(setting.Q());
            }
            else if (setting.h("ACHIndividualName"))
            {
                if (setting.d()) return message.ia();
                else message.Aw(setting.Q());
            }
            else if (setting.h("ACHIndividualReferenceID"))
            {
                if (setting.d()) return message.ih();
                else message.Ar(setting.Q());
            }
            else if (setting.h("ACHTelephoneNumber"))
            {
                if (setting.d()) return message.iD();
                else message.Af(setting.Q());
            }
            else if (setting.h("ACHTerminalCity"))
            {
                // @if calls the SDm method named if; the @ prefix lets a C# keyword serve as a
                // name.
                if (setting.d()) return message.@if();
                else message.Aj(setting.Q());
            }
            else if (setting.h("ACHTerminalState"))
            {
                if (setting.d()) return message.iT();
                else message.Ax(setting.Q());
            }
            else if (setting.h("ACHPrenoteIndicator"))
            {
                if (setting.d()) return message.iZ();
                else message.AL(setting.Q());
            }
            else if (setting.h("ACHCheckingSavingsIndicator"))
            {
                if (setting.d()) return message.QN();
                else message.Av(setting.Q());
            }
            else if (setting.h("ACHPaymentTypeIndicator"))
            {
                if (setting.d()) return message.QX();
                else message.Ai(setting.Q());
            }
            else if (setting.h("ACHPresentmentInformation"))
            {
                if (setting.d()) return message.Qb();
                else message.Ah(setting.Q());
            }
            else if (setting.h("ACHReturnedCheckIndicator"))
            {
                if (setting.d()) return message.QU();
                else message.Ae(setting.Q());
            }
            else if (setting.h("ACHCheckReversalIndicator"))
            {
                if (setting.d()) return message.Qi();
                else message.Ao(setting.Q());
            }
            else if (setting.h("EMVTranType"))
            {
                // Every EMV branch from here through EMVDedicatedFileName turns a null read into
                // an empty string.
                if (setting.d()) return message.Qw() ?? "";
                else message.Am(setting.Q());
            }
            else if (setting.h("EMVTranDate"))
            {
                if (setting.d()) return message.QL() ?? "";
                else message.At(setting.Q());
            }
            else if (setting.h("EMVVerificationResult"))
            {
                if (setting.d()) return message.QY() ?? "";
                else message.AD(setting.Q());
            }
            else if (setting.h("EMVCurrencyCode"))
            {
                if (setting.d()) return message.QC() ?? "";
                else message.AQ(setting.Q());
            }
            else if (setting.h("EMVAppTranCounter"))
            {
                if (setting.d()) return message.QK() ?? "";
                else message.Az(setting.Q());
            }
            else if (setting.h("EMVAppInterchangeProfile"))
            {
                if (setting.d()) return message.Qv() ?? "";
                else message.cn(setting.Q());
            }
            else if (setting.h("EMVAppCryptogram"))
            {
                if (setting.d()) return message.Qe() ?? "";
                else message.cy(setting.Q());
            }
            else if (setting.h("EMVUnpredictableNum"))
            {
                if (setting.d()) return message.Qg() ?? "";
                else message.cK(setting.Q());
            }
            else if (setting.h("EMVIssuerAppData"))
            {
                if (setting.d()) return message.QJ() ?? "";
                else message.cu(setting.Q());
            }
            else if (setting.h("EMVCryptogramInfoData"))
            {
                if (setting.d()) return message.QS() ?? "";
                else message.cA(setting.Q());
            }
            else if (setting.h("EMVTerminalCapabilities"))
            {
                if (setting.d()) return message.Qm() ?? "";
                else message.cc(setting.Q());
            }
            else if (setting.h("EMVCardSeqNum"))
            {
                if (setting.d()) return message.QR() ?? "";
                else message.cB(setting.Q());
            }
            else if (setting.h("EMVIssuerAuthData"))
            {
                if (setting.d()) return message.Qo() ?? "";
                else message.cg(setting.Q());
            }
            else if (setting.h("EMVCVMResults"))
            {
                if (setting.d()) return message.QP() ?? "";
                else message.cS(setting.Q());
            }
            else if (setting.h("EMVIssuerScriptResults"))
            {
                if (setting.d()) return message.Qa() ?? "";
                else message.cw(setting.Q());
            }
            else if (setting.h("EMVFormFactorID"))
            {
                if (setting.d()) return message.Qh() ?? "";
                else message.cr(setting.Q());
            }
            else if (setting.h("EMVCryptogramAmount"))
            {
                if (setting.d()) return message.QD() ?? "";
                else message.cf(setting.Q());
            }
            else if (setting.h("EMVDedicatedFileName"))
            {
                if (setting.d()) return message.Qf() ?? "";
                else message.cj(setting.Q());
            }
            else if (setting.h("RequesterName"))
            {
                if (setting.d()) return message.iJ() ?? "";
                else message.Au(setting.Q());
            }
            else if (setting.h("TotalTaxAmount"))
            {
                if (setting.d()) return message.iS() ?? "";
                else message.AA(setting.Q());
            }
            else if (setting.h("DetailExtension"))
            {
                if (setting.d()) return message.im() ?? "";
                else message.Ac(setting.Q());
            }
            else if (setting.h("EMVData"))
            {
                // EMVData can only be set; a read skips the setter and reaches the final return
                // "".
                if (!setting.d()) message.cz(setting.Q());
            }
            else if (setting.h("AccountDataSource"))
            {
                if (setting.d()) return message.UN() ?? "";
                else message.Kx(setting.Q());
            }
            else if (setting.h("POSDataCode"))
            {
                if (setting.d()) return message.ii() ?? "";
                else message.uP(setting.Q());
            }
            else if (setting.h("PFNameSubMerchantName"))
            {
                // The PFSubMerchant names and the LocationDetail names share setters: Name with
                // ut, City with uz, State and Region with An, Country with Ay, and Postal with AK.
                // None of these names can be read; a read returns "".
                if (!setting.d()) message.ut(setting.Q());
            }
            else if (setting.h("PFSubMerchantCity"))
            {
                if (!setting.d()) message.uz(setting.Q());
            }
            else if (setting.h("PFSubMerchantState"))
            {
                if (!setting.d()) message.An(setting.Q());
            }
            else if (setting.h("PFSubMerchantCountry"))
            {
                if (!setting.d()) message.Ay(setting.Q());
            }
            else if (setting.h("PFSubMerchantPostalCode"))
            {
                if (!setting.d()) message.AK(setting.Q());
            }
            else if (setting.h("LocationDetailName"))
            {
                if (!setting.d()) message.ut(setting.Q());
            }
            else if (setting.h("LocationDetailAddress"))
            {
                // LocationDetailAddress is the only location name with its own setter, uD.
                if (!setting.d()) message.uD(setting.Q());
            }
            else if (setting.h("LocationDetailCity"))
            {
                if (!setting.d()) message.uz(setting.Q());
            }
            else if (setting.h("LocationDetailRegion"))
            {
                if (!setting.d()) message.An(setting.Q());
            }
            else if (setting.h("LocationDetailCountry"))
            {
                if (!setting.d()) message.Ay(setting.Q());
            }
            else if (setting.h("LocationDetailPostal"))
            {
                if (!setting.d()) message.AK(setting.Q());
            }
            else return base.TT(setting);
            // Reached after every set and after a read of a write-only name, so both give an empty
            // string.
            return "";
        }
    }
}
