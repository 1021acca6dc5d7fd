/*
 * Keeps seven BitPad values, each read through a parameterless method that returns its o() and
 * written through a one-string method that returns what its k gives back. The constructor calls B,
 * which is also public. B recreates any slot that is null and then calls N on all seven, so a
 * caller can run it again at any time.
 */
using System;

namespace calvirix
{
    /// <summary>
    /// Seven BitPad slots with no shown meaning. Clone gives copies slots of their own.
    /// </summary>
    internal class WGD : ICloneable
    {
        public object Clone()
        {
            return BitPad.OwnFields(this, MemberwiseClone());
        }

        private BitPad firstValue = new BitPad();

        private BitPad secondValue = new BitPad();

        private BitPad thirdValue = new BitPad();

        private BitPad fourthValue = new BitPad();

        private BitPad fifthValue = new BitPad();

        private BitPad sixthValue = new BitPad();

        private BitPad seventhValue = new BitPad();

        public WGD()
        {
            B();
        }

        /// <summary>
        /// Getters and setters for one slot do not share a letter. E() reads the first slot and
        /// n(string) writes it, R() and F(string) use the second, k() and E(string) the third, and
        /// so on up to C() and h(string) for the seventh.
        /// </summary>
        public string E()
        {
            return firstValue.o();
        }

        public int n(string value)
        {
            return firstValue.k(value);
        }

        public string R()
        {
            return secondValue.o();
        }

        public int F(string value)
        {
            return secondValue.k(value);
        }

        public string k()
        {
            return thirdValue.o();
        }

        public int E(string value)
        {
            return thirdValue.k(value);
        }

        public string w()
        {
            return fourthValue.o();
        }

        public int u(string value)
        {
            return fourthValue.k(value);
        }

        public string n()
        {
            return fifthValue.o();
        }

        public int L(string value)
        {
            return fifthValue.k(value);
        }

        public string p()
        {
            return sixthValue.o();
        }

        public int C(string value)
        {
            return sixthValue.k(value);
        }

        public string C()
        {
            return seventhValue.o();
        }

        public int h(string value)
        {
            return seventhValue.k(value);
        }

        /// <summary>
        /// The null checks all run before any N call, so no slot is used while null. The result is
        /// always 0.
        /// </summary>
        public int B()
        {
            if (firstValue == null)
            {
                firstValue = new BitPad();
            }
            if (secondValue == null)
            {
                secondValue = new BitPad();
            }
            if (thirdValue == null)
            {
                thirdValue = new BitPad();
            }
            if (fourthValue == null)
            {
                fourthValue = new BitPad();
            }
            if (fifthValue == null)
            {
                fifthValue = new BitPad();
            }
            if (sixthValue == null)
            {
                sixthValue = new BitPad();
            }
            if (seventhValue == null)
            {
                seventhValue = new BitPad();
            }
            firstValue.N();
            secondValue.N();
            thirdValue.N();
            fourthValue.N();
            fifthValue.N();
            sixthValue.N();
            seventhValue.N();
            return 0;
        }
    }
}
