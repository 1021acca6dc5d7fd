/*
 * Builds, validates and parses EBT benefit requests for food-stamp and cash-benefit accounts on
 * top of Zb. A caller chooses a benefit type with n(int), sets the optional voucher and FNS
 * values, then starts a sale, credit, balance inquiry, cash withdrawal or reversal. Each start
 * method sets transactionKind, calls g() on X, and hands off to ZK.R(). Sf() enforces the card,
 * PIN, KSN and voucher rules for the chosen kind, Dr() writes the request fields into a FieldList,
 * and Dm() reads the reply and stores the balance entries in X. Status, error, connection and
 * packet events are forwarded to the WKb owner when one was given.
 */
namespace calvirix
{
    using System;
    internal sealed class Zy : Zb
    {
        private const int FoodStamp = 0;
        private const int CashBenefit = 1;

        /// <summary>
        /// transactionKind holds one of these values. qp() and qq() turn it into the two code
        /// characters that Dr writes, and A() turns it into the record code of the detail
        /// aggregate.
        /// </summary>
        private const int Sale = 0;
        private const int Credit = 1;
        private const int BalanceInquiry = 2;
        private const int Reversal = 3;
        private const int CashWithdrawal = 4;

        private int benefitType;
        private int transactionKind;
        /// <summary>
        /// Both are set from qp() and qq() as the last step of Dr, so they change only when a
        /// request was written without throwing. SU() refuses a reversal when the saved code is ' '
        /// or '5'. qq() returns lastBenefitCode for a reversal, so the reversal repeats the earlier
        /// benefit code.
        /// </summary>
        private char lastTransactionCode;
        private char lastBenefitCode;

        // Delegate Variables
        private WKb owner = null;

        // Data storage
        internal Zn X = new Zn();
        private BitPad voucherAuthCode = new BitPad();
        private BitPad voucherNumber = new BitPad();
        private BitPad fnsNumber = new BitPad();
        private BitPad detailAggregate = new BitPad();

        /// <summary>
        /// Only an Op of type WKb becomes the owner; otherwise every forwarding override does
        /// nothing. An ru thrown by z() during construction is caught and dropped, so the object is
        /// still created.
        /// </summary>
        public Zy(Object Op, Object OO)
            : base(Op, OO)
        {
            // Set up delegate references
            if (Op is WKb) owner = (WKb)Op;
            try
            {
                z();
            }
            catch (ru)
            {

            }
        }

        /************************************************
         ************* Delegate Routing Stuff ***********
         ***********************************************/
        public override void Dq(String msg)
        {
            // Each override passes its event to the matching Fire method on the owner and drops it
            // when no owner is set.
            if (owner != null) owner.FireStatus(msg);
        }

        public override void f(int errno, String message)
        {
            if (owner != null) owner.FireError(errno, message);
        }

        public override void D(int localPort, String localAdress)
        {
            if (owner != null) owner.FireConnected(localPort, localAdress);
        }

        public override void t(int localPort, String localAddress)
        {
            if (owner != null) owner.FireDisconnected(localPort, localAddress);
        }

        public override void Da(byte[] packet)
        {
            if (owner != null) owner.FireDataPacketIn(packet);
        }

        public override void Dz(byte[] packet)
        {
            if (owner != null) owner.FireDataPacketOut(packet);
        }

        /************************************************
         ************* End Delegate Routing Stuff *******
         ***********************************************/

        public Zn p()
        {
            // This returns the same Zn instance that Dm fills. Every start method, SK() and z()
            // call g() on it.
            return X;
        }

        public int n(int B)
        {
            if (B == FoodStamp || B == CashBenefit) benefitType = B;
            else throw new ru(-1, "Invalid benefit type.");
            return (0);
        }

        public int o(String V)
        {
            if (V == null) return voucherAuthCode.k("");
            else
            {
                // The limits are 8 characters here, 15 for the voucher number and 7 for the FNS
                // number. Going over a limit throws 593 before k is reached, so the earlier value
                // stays. A null argument sends an empty string to k instead.
                if (q(V) > 8) throw new ru(593, "The VoucherAuthCode may not be greater than 8 characters in length.");
                else return voucherAuthCode.k(V);
            }
        }

        public int E(String V)
        {
            if (V == null) return voucherNumber.k("");
            else
            {
                if (q(V) > 15) throw new ru(593, "The VoucherNumber may not be greater than 15 characters in length.");
                else return voucherNumber.k(V);
            }
        }

        public int A(String V)
        {
            if (V == null) return fnsNumber.k("");
            else
            {
                if (q(V) > 7) throw new ru(593, "Merchant Food and Nutrition Service (FNS) Number can be a maximum of 7 characters in length.");
                else return fnsNumber.k(V);
            }
        }

        public int w()
        {
            return benefitType;
        }

        public String o()
        {
            return voucherAuthCode.o();
        }

        public String n()
        {
            return voucherNumber.o();
        }

        public String k()
        {
            return fnsNumber.o();
        }

        public int s()
        {
            // A balance inquiry puts "0" into base.p and calls N() on m and on both voucher
            // fields. It therefore ignores any cash-back or voucher values from an earlier setup.
            X.g();
            transactionKind = BalanceInquiry;
            base.p.k("0");
            m.N();
            voucherAuthCode.N();
            voucherNumber.N();
            return ((ZK)this).R();
        }

        public int x()
        {
            // This check runs before X.g(), so a refused credit keeps the previous balance fields
            // and transactionKind.
            if (w() != FoodStamp) throw new ru(593, "Credits/Refunds are only valid for the Food Stamp BenefitType.");
            X.g();
            transactionKind = Credit;
            return ((ZK)this).R();
        }

        public int i()
        {
            X.g();
            transactionKind = Sale;
            // Here the check runs after X.g() and after transactionKind is set to Sale. A
            // food-stamp sale refused for cash back has therefore already changed both.
            if (w() == FoodStamp && m.J() > 0 && m.C() != 0) throw new ru(593, "Food Stamp transactions may not receive cash back.");
            return ((ZK)this).R();
        }

        public int F()
        {
            X.g();
            transactionKind = CashWithdrawal;
            if (w() == FoodStamp) throw new ru(593, "Cash Withdrawals cannot be made from Food Stamp accounts.");
            // Amounts are given with an implied decimal point, so a base.p of five digits tops out
            // at 99999, which is the $999.99 named in the message.
            if (base.p.J() > 5) throw new ru(593, "You may not withdraw more than $999.99 in a Cash Withdrawal/Cash Only transaction.");
            if (m.J() > 0 && m.C() != 0) throw new ru(593, "For Cash Withdrawal transactions the CashBack property should remain empty, as it is redundant.");
            // base.n() goes into m only after m was checked to be empty. Dr then writes it in the
            // trailing field it keeps for m.
            m.k(base.n());
            return ((ZK)this).R();
        }

        public override int SU()
        {
            // A reversal that succeeds records '7' through qp() at the end of Dr.
            if (lastTransactionCode == ' ') throw new ru(593, "There is no transaction to reverse.");
            if (lastTransactionCode == '5') throw new ru(593, "Balance Inquiry transactions cannot be reversed.");
            X.g();
            transactionKind = Reversal;
            return ((ZK)this).R();
        }

        public override void z()
        {
            // fnsNumber, detailAggregate and owner are left as they are. benefitType goes back to
            // FoodStamp and transactionKind to Sale.
            base.z();
            lastTransactionCode = ' ';
            lastBenefitCode = ' ';
            transactionKind = Sale;
            m.N();
            benefitType = FoodStamp;
            voucherAuthCode.N();
            voucherNumber.N();
            X.g();
        }

        public String A()
        {
            // A() can only run once X, viewed as a WWn, reports n() as true; otherwise it throws
            // 532.
            if (!((WWn)X).n())
            {
                throw new ru(532, "Cannot generate a detail aggregate for a transaction that is not available for capture.");
            }
            detailAggregate.N();
            Zr record = new Zr();
            // The record codes are 8 for a food-stamp sale, 10 for a cash-benefit sale, 9 for a
            // credit and 11 for a withdrawal. Balance inquiries and reversals reach default and
            // throw.
            switch (transactionKind)
            {
                case Sale:
                    if (benefitType == FoodStamp) record.Cw(8);
                    else record.Cw(10);
                    break;
                case Credit:
                    record.Cw(9);
                    break;
                case CashWithdrawal:
                    record.Cw(11);
                    break;
                default:
                    throw new ru(-1, "This type of transaction cannot be settled.");
            }
            BitPad formattedValue = new BitPad();
            V(X.F(), formattedValue);
            record.T(base.n());
            record.w(base.n());
            record.CL(record.u());
            record.CY(K.g());
            record.CQ(K.L());
            record.CU(K.Y());
            record.L(K.C());
            record.mw(b.o());
            record.mb(m.o());
            record.Y(X.s());
            record.CK(formattedValue.o());
            record.Cx(base.i.o());
            record.mJ(((ZK)this).n.w());
            record.mg(((ZK)this).n.s());
            record.mD(((ZK)this).n.x());
            record.mY(((ZK)this).n.i());
            // detailAggregate had N() called on it at the start and is then passed to record.mU.
            // Its text after that call is returned, and the field keeps it until the next call.
            record.mU(detailAggregate);
            return detailAggregate.o();
        }

        public override int Sf()
        {
            // Every check here throws ru 593 before base.Sf() runs. State changes only in the
            // voucher branch and the balance-inquiry branch further down.
            if (K == null) throw new ru(593, "The Card property cannot be null.");
            // The card rules follow the messages: a K.s() card needs a non-empty K.p(), a K.n()
            // card needs a non-empty K.C(), and a K.u() card is always refused.
            if (K.s() && q(K.p()) == 0) throw new ru(593, "The Card's Entry Data Source indicates Track2 data present, but the Magnetic Stripe is empty.");
            if (K.n() && q(K.C()) == 0) throw new ru(593, "The Card's Entry Data Source is set to manual entry, but the Card Number is empty.");
            if (K.u()) throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for EBT transactions.");
            if (benefitType == FoodStamp)
            {
                if (m.J() > 0 && m.C() != 0) throw new ru(593, "Food Stamp transactions may not receive cash back.");
            }
            if (w() == CashBenefit)
            {
                // Because cash-benefit requests may carry no voucher data, the Force/Voucher Clear
                // branch below can only be reached for food stamps.
                if (voucherAuthCode.J() > 0 || voucherNumber.J() > 0) throw new ru(593, "The VoucherAuthCode and VoucherNumber properties are invalid for cash benefit transactions.");
            }
            switch (transactionKind)
            {
                case Sale:
                case Credit:
                    // Without voucher data, a sale or credit needs a KSN in base.x and a
                    // 16-character U. With voucher data it must be manually keyed and must have
                    // both voucher fields, and N() is called on base.x and U. Dr also leaves out
                    // the KSN and PIN whenever voucherNumber is set.
                    if (voucherAuthCode.J() == 0 && voucherNumber.J() == 0)
                    {
                        if (base.x.J() == 0) throw new ru(593, "The KSN property is required for Sales, Credits, and Balance Inquiries.");
                        if (U.J() == 0) throw new ru(593, "The EncryptedPIN property is required for Sales, Credits, and Balance Inquiries.");
                        if (!(U.J() == 16)) throw new ru(593, "The EncryptedPIN property must be exactly 16 characters in length.");
                    }
                    else
                    {
                        if (voucherAuthCode.J() == 0 || voucherNumber.J() == 0) throw new ru(593, "Both VoucherAuthCode and VoucherNumber must be set to send a Force/Voucher Clear transaction.");
                        if (!K.n()) throw new ru(593, "Force/Voucher Clear transactions must be manually-keyed.");
                        base.x.N();
                        U.N();
                    }
                    break;
                case BalanceInquiry:
                    if (base.x.J() == 0) throw new ru(593, "The KSN property is required for Sales, Credits, and Balance Inquiries.");
                    if (U.J() == 0) throw new ru(593, "The EncryptedPIN property is required for Sales, Credits, and Balance Inquiries.");
                    if (!(U.J() == 16)) throw new ru(593, "The EncryptedPIN property must be exactly 16 characters in length.");
                    voucherAuthCode.N();
                    voucherNumber.N();
                    break;
                // Reversal has no case here, so it gets only the card and benefit checks above
                // before base.Sf().
                case CashWithdrawal:
                    if (w() == FoodStamp) throw new ru(593, "Cash Withdrawals cannot be made from Food Stamp accounts.");
                    if (base.x.J() == 0) throw new ru(593, "The KSN property is required for cash withdrawals.");
                    if (U.J() == 0) throw new ru(593, "The EncryptedPIN property is required for cash withdrawals.");
                    if (!(U.J() == 16)) throw new ru(593, "The EncryptedPIN property must be exactly 16 characters in length.");
                    break;
            }
            return base.Sf();
        }

        private char qp()
        {
            switch (transactionKind)
            {
                case Sale:
                case Credit:
                case CashWithdrawal:
                    return '1';
                case BalanceInquiry:
                    return '5';
                case Reversal:
                    return '7';
                default:
                    return ' ';
            }
        }

        /// <summary>
        /// For example, a cash-benefit sale with non-zero cash back gives 'M' and one without gives
        /// 'B'. A food-stamp sale gives 'F' whatever m holds, because i() and Sf() refuse
        /// food-stamp cash back.
        /// </summary>
        private char qq()
        {
            switch (transactionKind)
            {
                case CashWithdrawal:
                    return 'C';
                case Sale:
                    if (w() == FoodStamp) return 'F';
                    if (m.J() > 0 && m.C() != 0) return 'M';
                    return 'B';
                case BalanceInquiry:
                    return (w() == FoodStamp ? 'F' : 'B');
                case Credit:
                    return 'D';
                case Reversal:
                    return lastBenefitCode;
                default:
                    return ' ';
            }
        }

        public override int Dr(FieldList sb)
        {
            // When n.w() is 1, the card block below is skipped and card data goes out only through
            // n.L in the block that sets emvSent.
            if (K.s() && (((ZK)this).n.w() != 1))
            {
                this.h();
            }
            // A reversal keeps whatever g and base.i already hold, and both are written again in
            // the later field that joins them. Other kinds call N() on both and then call C().
            if (transactionKind != Reversal)
            {
                g.N();
                base.i.N();
                C();
            }
            sb.w('E');
            sb.w('.');
            cwf.F(sb, base.w(), 12);
            cwf.g(sb, base.s(), 6);
            sb.E(28);
            // The bits in the eight bytes from d() are set under the same conditions that decide
            // the optional fields further down. Change those conditions in both places together.
            d(sb);
            sb.E(28);
            sb.w(qp());
            sb.w(qq());
            sb.E(28);
            cwf.u(sb, base.n());
            sb.E(28);
            if (((ZK)this).n.w() != 1)
            {
                // Manual entry, a reversal or a voucher sends K.C(). For a K.s() card it then adds
                // K.L() in two digits and K.Y() % 100, so 1234 gives 34. Other K.s() cards send
                // K.p(), and anything else throws 593.
                if (K.n() || transactionKind == Reversal || (voucherNumber.J() > 0))
                {
                    if (((ZK)this).n.w() != 1)
                    {
                        sb.x(K.C());
                    }
                    if (K.s())
                    {
                        sb.E(28);
                        cwf.u(sb, K.L(), 2);
                        cwf.u(sb, K.Y() % 100, 2);
                    }
                }
                else if (K.s() && (((ZK)this).n.w() != 1))
                {
                    sb.x(K.p());
                }
                else
                {
                    if (K.u())
                    {
                        throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for EBT transactions.");
                    }
                    else if (((ZK)this).n.w() != 1)
                    {
                        throw new ru(593, "Invalid Card Entry Data Source.");
                    };
                }
                sb.E(28);
            }
            bool emvSent = false;
            // For an n.w() of 1 or 2, K.p() goes to n.L with entry mode 2 when K.s() holds.
            // Otherwise K.C() goes with mode 0 when K.n() holds, so K.s() wins if both are set.
            // Any other source throws.
            if (((ZK)this).n.w() == 1 || ((ZK)this).n.w() == 2)
            {
                emvSent = true;
                BitPad temp = new BitPad();
                int entryMode;
                if (K.s())
                {
                    temp.k(K.p());
                    entryMode = 2;
                }
                else if (K.n())
                {
                    temp.k(K.C());
                    entryMode = 0;
                }
                else
                {
                    if (K.u())
                    {
                        throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for debit transactions.");
                    }
                    else
                    {
                        throw new ru(532, "Invalid Card Entry Data Source.");
                    };
                };
                ((ZK)this).n.L(sb, entryMode, temp.o(), base.s());
            }
            if (transactionKind != Reversal)
            {
                emvSent = true;
                if (base.x.J() > 20) throw new ru(593, "DebitKSN must be less than 20 characters in length.");
                // The KSN is preceded by 20 minus its length 'F' characters, so a 14-character KSN
                // gets six. It is sent only when there is no voucher number. The A062 part,
                // holding the FNS number in 7 and the voucher number in 15, is sent for every kind
                // except reversal. A068 with "211" is added for every kind except Credit.
                int pad = 20 - base.x.J();
                if (base.x.J() > 0 && voucherNumber.J() == 0)
                {
                    sb.x("A056");
                    sb.s(pad, 'F');
                    sb.x(base.x.o());
                }
                sb.x("A062");
                cwf.g(sb, fnsNumber.o(), 7);
                cwf.g(sb, voucherNumber.o(), 15);
                if (transactionKind != Credit)
                {
                    sb.x("A068");
                    sb.x("211");
                }
                sb.E(28);
            }
            else
            {
                sb.E(28);
            }
            if (voucherAuthCode.J() > 0)
            {
                if (voucherAuthCode.A("AP")) voucherAuthCode.qm(2);
                sb.x(voucherAuthCode.o());
                sb.E(28);
            }
            // The entry code is "01" for K.n() and "90" for K.s(); K.n() is tested first, so it
            // wins when both flags hold.
            if (K.n())
            {
                sb.x("01");
            }
            else if (K.s())
            {
                sb.x("90");
            }
            else
            {
                throw new ru(593, "Invalid Card Entry Data Source.");
            }
            sb.E(28);
            sb.w('1');
            sb.E(28);
            if (transactionKind == BalanceInquiry) sb.x("51");
            else sb.x("00");
            sb.E(28);
            // The PIN field appears only when there is no voucher number. A reversal sends sixteen
            // '0' characters there, and other kinds need U to be exactly 16 characters.
            if (voucherNumber.J() == 0)
            {
                if (transactionKind == Reversal)
                {
                    sb.s(16, '0');
                    sb.E(28);
                }
                else
                {
                    if (U.J() != 16) throw new ru(593, "Invalid PIN length. 16-byte encrypted PIN expected.");
                    sb.x(U.o());
                    sb.E(28);
                }
            }
            sb.w('9');
            sb.E(28);
            sb.x(g.o());
            sb.x(base.i.o());
            sb.E(28);
            cwf.F(sb, L(), 6);
            // Cash back whose C() is 0 passes these checks but adds no field, while a negative C()
            // throws.
            if (m.J() > 0)
            {
                if (w() == FoodStamp) throw new ru(593, "Food Stamp transactions may not receive cash back.");
                if (m.J() > 5) throw new ru(593, "CashBack cannot exceed 5 digits in length.");
                if (!F(m.o())) throw new ru(593, "CashBack must be numeric. Amounts are specified with an implied decimal.");
                if (m.C() < 0) throw new ru(593, "CashBack may not be negative.");
                if (m.C() > 0)
                {
                    sb.E(28);
                    sb.x(m.o());
                }
            }
            // Because these are saved last, a request that throws while being built leaves the
            // previous codes in place for SU() and qq().
            lastTransactionCode = qp();
            lastBenefitCode = qq();
            return 0;
        }

        public override int SK()
        {
            X.g();
            return base.SK();
        }

        public override int Dm(String response)
        {
            // After the response is split on these two delimiter values, the first three tokens
            // feed X.u, X.F and X.i. X.u gets only whether rP.n of its token equals 1. at.F(true)
            // is then set before the remaining tokens are walked as records.
            byte[] delimiters = { 28, 27 };
            int err = 0;
            JL at = new JL();
            at.g(response, delimiters);
            at.F(false);
            X.u(((rP)this).n(at.F()) == 1);
            X.F(at.F());
            X.i(at.F());
            at.F(true);
            BitPad rec = new BitPad();
            while (at.u())
            {
                rec.k(at.L());
                if (rec.A("A062"))
                {
                    // qt(4) gives a character, and subtracting 48 maps '0' to '9' onto 0 to 9.
                    // Only counts from 0 to 6 are accepted. A bad count is reported through f and
                    // skips the rest of the record, including the A0SP test.
                    int cnt = rec.qt(4) - 48;
                    if (cnt < 0 || cnt > 6)
                    {
                        f(-1, "Error parsing table 62 in the response. Number of balance records could not be determined.");
                        continue;
                    }
                    BitPad temp = new BitPad();
                    BitPad type = new BitPad();
                    BitPad amount = new BitPad();
                    // Entries are 21 characters long and start at offset 5. Each holds a
                    // 2-character account type, a 2-character transaction type, a 4-character
                    // field, a sign character ('D' means negative) and a 12-character amount. For
                    // i = 1, j = 26, so the sign sits at 34 and the amount at 35 to 46.
                    int offset = 5;
                    int width = 21;
                    for (int i = 0; i < cnt; i++)
                    {
                        int j = width * i + offset;
                        temp.a(rec.qc(j), 2);
                        int accountType = temp.C();
                        temp.a(rec.qc(j + 2), 2);
                        int transactionType = temp.C();
                        type.a(rec.qc(j + 4), 4);
                        int sign = (rec.qt(j + 8) == 'D' ? -1 : 1);
                        amount.k(sign == -1 ? "-" : "");
                        temp.a(rec.qc(j + 9), 12);
                        temp.F();
                        amount.p(temp.o());
                        // Account type 98 fills the foodStamp fields of X and account type 96 the
                        // cashAmount fields, using the same transaction-type numbers. Under 98,
                        // types 40 and 41 are reported through f and not stored.
                        if (accountType == 98)
                        {
                            switch (transactionType)
                            {
                                case 1:
                                    X.k(sign, amount.o());
                                    break;
                                case 2:
                                    X.o(sign, amount.o());
                                    break;
                                case 17:
                                    X.w(sign, amount.o());
                                    break;
                                case 18:
                                    X.E(sign, amount.o());
                                    break;
                                case 40:
                                    f(-1, "Cash balance was returned for a Food Stamp account.");
                                    break;
                                case 41:
                                    f(-1, "Goods and services was returned for a Food Stamp account.");
                                    break;
                                case 57:
                                    X.R(sign, amount.o());
                                    break;
                                case 91:
                                    X.p(sign, amount.o());
                                    break;
                                default:
                                    f(-1, "Unknown amount type returned in balance inquiry table.");
                                    break;
                            }
                        }
                        else if (accountType == 96)
                        {
                            switch (transactionType)
                            {
                                case 1:
                                    X.h(sign, amount.o());
                                    break;
                                case 2:
                                    X.A(sign, amount.o());
                                    break;
                                case 17:
                                    X.L(sign, amount.o());
                                    break;
                                case 18:
                                    X.d(sign, amount.o());
                                    break;
                                case 40:
                                    X.n(sign, amount.o());
                                    break;
                                case 41:
                                    X.g(sign, amount.o());
                                    break;
                                case 57:
                                    X.T(sign, amount.o());
                                    break;
                                case 91:
                                    X.s(sign, amount.o());
                                    break;
                                default:
                                    f(-1, "Unknown amount type returned in balance inquiry table.");
                                    break;
                            }
                        }
                        else f(-1, "Unknown account type returned in the balance inquiry table.");
                    }
                    if (rec.z("A0SP") > 0) rec.qm(rec.z("A0SP"));
                }
                if (rec.A("A0SP") || rec.A("R0SP"))
                {
                    ((ZK)this).n.bt(rec.o());
                }
            }
            // err is never changed, so this always returns 0. Parse problems reach the caller only
            // through f and the owner's FireError.
            return err;
        }

        protected internal override String j(FunctionArguments exc)
        {
            return base.j(exc);
        }

        public int d(FieldList sb)
        {
            // Each of the eight bytes starts at 64 and has bits ORed in. Bytes 2, 6, 7 and 8 stay
            // at 64, and byte 4 always ends at 79 (64|8|4|2|1).
            byte bit1 = 64;
            byte bit2 = 64;
            byte bit3 = 64;
            byte bit4 = 64;
            byte bit5 = 64;
            byte bit6 = 64;
            byte bit7 = 64;
            byte bit8 = 64;
            bit1 |= 32;
            // For example, a swiped non-reversal request with no voucher and an empty n.o() gives
            // 64|32|16 = 112. A manually keyed one gives 64|32|8 = 104, plus 4 more when K.s()
            // also holds.
            if ((transactionKind == Reversal) || K.n() || voucherNumber.J() > 0)
            {
                if (q(((ZK)this).n.o()) == 0)
                {
                    bit1 |= 8;
                    if (K.s()) bit1 |= 4;
                }
            }
            else
            {
                if (q(((ZK)this).n.o()) == 0)
                {
                    bit1 |= 16;
                }
            }
            bit3 |= 8;
            if (voucherAuthCode.J() > 0) bit3 |= 4;
            bit4 |= 8;
            bit4 |= 4;
            bit4 |= 2;
            bit4 |= 1;
            // Byte 5 starts from 92 (64|16|8|4). It gains 32 when there is no voucher number,
            // matching Dr's PIN field, and 2 for non-zero cash back. A plain PIN sale with no cash
            // back therefore gives 124.
            if (voucherNumber.J() == 0)
            {
                bit5 |= 32;
            }
            bit5 |= 16;
            bit5 |= 8;
            bit5 |= 4;
            if (m.J() > 0 && m.C() != 0) bit5 |= 2;
            int err = 0;
            sb.E(bit1);
            sb.E(bit2);
            sb.E(bit3);
            sb.E(bit4);
            sb.E(bit5);
            sb.E(bit6);
            sb.E(bit7);
            sb.E(bit8);
            return err;
        }
    }
}
