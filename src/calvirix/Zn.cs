/*
 * Holds eighteen BitPad amount fields for one balance result: twelve can be written through their
 * own setters, and six of them can also be read back as strings. Each setter uses only the sign of
 * its int argument. The field first gets k("-") when that int is negative and k("") otherwise,
 * then the text c goes in through p, and p's result is returned. g() calls N() on all eighteen
 * fields and returns Y(); the constructor runs it once, and Zy calls it on X before each
 * transaction. Zy.Dm fills these fields from the entries of a table-62 response record.
 */
namespace calvirix
{
    using System;
    internal sealed class Zn : ZP
    {
        /// <summary>
        /// Zy.Dm writes the cashAmountNN fields for account type 96 and the foodStampAmountNN
        /// fields for account type 98, where NN is the two-digit transaction type. For example, a
        /// type-96 entry with type 41 lands in cashAmount41 through g(int, String).
        /// </summary>
        private BitPad cashAmount40 = new BitPad();
        private BitPad foodStampAmount02 = new BitPad();
        private BitPad foodStampAmount18 = new BitPad();
        private BitPad cashAmount02 = new BitPad();
        private BitPad cashAmount18 = new BitPad();
        private BitPad cashAmount01 = new BitPad();
        private BitPad cashAmount41 = new BitPad();
        private BitPad cashAmount91 = new BitPad();
        private BitPad cashAmount17 = new BitPad();
        private BitPad cashAmount57 = new BitPad();
        private BitPad foodStampAmount01 = new BitPad();
        /// <summary>
        /// The four reserved fields have no setter or getter; g() is the only code in the document
        /// that touches them.
        /// </summary>
        private BitPad reserved1 = new BitPad();
        private BitPad reserved2 = new BitPad();
        private BitPad reserved3 = new BitPad();
        private BitPad foodStampAmount91 = new BitPad();
        private BitPad foodStampAmount17 = new BitPad();
        private BitPad foodStampAmount57 = new BitPad();
        private BitPad reserved4 = new BitPad();

        public Zn()
        {
            g();
        }

        /// <summary>
        /// A getter and a setter with the same letter work on different fields. For example, n()
        /// reads foodStampAmount02 while n(int, String) writes cashAmount40, so pair them by field
        /// name, not by letter.
        /// </summary>
        public String n()
        {
            return foodStampAmount02.o();
        }

        public String o()
        {
            return foodStampAmount18.o();
        }

        public String E()
        {
            return cashAmount02.o();
        }

        public String A()
        {
            return cashAmount18.o();
        }

        public String d()
        {
            return cashAmount01.o();
        }

        public String h()
        {
            return foodStampAmount01.o();
        }

        /// <summary>
        /// Only the sign of b matters, so b = -1 and b = -500 give the same result; Dm passes
        /// either -1 or 1.
        /// </summary>
        public int n(int b, String c)
        {
            cashAmount40.k(b < 0 ? "-" : "");
            return cashAmount40.p(c);
        }

        public int o(int b, String c)
        {
            foodStampAmount02.k(b < 0 ? "-" : "");
            return foodStampAmount02.p(c);
        }

        public int E(int b, String c)
        {
            foodStampAmount18.k(b < 0 ? "-" : "");
            return foodStampAmount18.p(c);
        }

        public int A(int b, String c)
        {
            cashAmount02.k(b < 0 ? "-" : "");
            return cashAmount02.p(c);
        }

        public int d(int b, String c)
        {
            cashAmount18.k(b < 0 ? "-" : "");
            return cashAmount18.p(c);
        }

        public int h(int b, String c)
        {
            cashAmount01.k(b < 0 ? "-" : "");
            return cashAmount01.p(c);
        }

        public int g(int b, String c)
        {
            cashAmount41.k(b < 0 ? "-" : "");
            return cashAmount41.p(c);
        }

        public int s(int b, String c)
        {
            cashAmount91.k(b < 0 ? "-" : "");
            return cashAmount91.p(c);
        }

        public int L(int b, String c)
        {
            cashAmount17.k(b < 0 ? "-" : "");
            return cashAmount17.p(c);
        }

        public int T(int b, String c)
        {
            cashAmount57.k(b < 0 ? "-" : "");
            return cashAmount57.p(c);
        }

        public int k(int b, String c)
        {
            foodStampAmount01.k(b < 0 ? "-" : "");
            return foodStampAmount01.p(c);
        }

        public int p(int b, String c)
        {
            foodStampAmount91.k(b < 0 ? "-" : "");
            return foodStampAmount91.p(c);
        }

        public int w(int b, String c)
        {
            foodStampAmount17.k(b < 0 ? "-" : "");
            return foodStampAmount17.p(c);
        }

        public int R(int b, String c)
        {
            foodStampAmount57.k(b < 0 ? "-" : "");
            return foodStampAmount57.p(c);
        }

        /// <summary>
        /// This overload takes no arguments and is not the same as g(int, String), which writes
        /// cashAmount41. The result is whatever Y() returns after N() has run on every field.
        /// </summary>
        public int g()
        {
            cashAmount40.N();
            foodStampAmount02.N();
            foodStampAmount18.N();
            cashAmount02.N();
            cashAmount18.N();
            cashAmount01.N();
            cashAmount41.N();
            cashAmount91.N();
            cashAmount17.N();
            cashAmount57.N();
            foodStampAmount01.N();
            reserved1.N();
            reserved2.N();
            reserved3.N();
            foodStampAmount91.N();
            foodStampAmount17.N();
            foodStampAmount57.N();
            reserved4.N();
            return Y();
        }
    }
}
