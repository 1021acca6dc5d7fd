using System;

namespace calvirix
{
    /// <summary>
    /// Seven rE slots with no shown meaning. Clone is shallow, so copies share the slots.
    /// </summary>
    internal class WGD : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        private rE firstValue = new rE();

        private rE secondValue = new rE();

        private rE thirdValue = new rE();

        private rE fourthValue = new rE();

        private rE fifthValue = new rE();

        private rE sixthValue = new rE();

        private rE seventhValue = new rE();

        /// <summary>
        /// B() runs here so every slot starts non-null and cleared.
        /// </summary>
        public WGD()
        {
            B();
        }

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
        /// Recreates any null slot, then clears all seven. Calling it is the only reset shown, and
        /// it always returns 0.
        /// </summary>
        public int B()
        {
            if (firstValue == null)
            {
                firstValue = new rE();
            }
            if (secondValue == null)
            {
                secondValue = new rE();
            }
            if (thirdValue == null)
            {
                thirdValue = new rE();
            }
            if (fourthValue == null)
            {
                fourthValue = new rE();
            }
            if (fifthValue == null)
            {
                fifthValue = new rE();
            }
            if (sixthValue == null)
            {
                sixthValue = new rE();
            }
            if (seventhValue == null)
            {
                seventhValue = new rE();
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
