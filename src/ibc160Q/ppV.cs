/*
 * Holds five text values and two integers as a cloneable record. G, which the constructor calls,
 * empties the text and zeroes the integers. Each string setter returns the result of Lt.m, and
 * each int setter returns 0.
 */
namespace ibc160Q
{
    using System;

    internal class ppV : ICloneable
    {
        private Lt textA = new Lt();
        private int numberA;
        private Lt textB = new Lt();
        private Lt textC = new Lt();
        private int numberB;
        private Lt textD = new Lt();
        private Lt textE = new Lt();

        public ppV()
        {
            G();
        }

        public string U() => textA.U();

        public string b() => textB.U();

        public string Y() => textC.U();

        public string r() => textD.U();

        public string o() => textE.U();

        public int S() => numberA;

        public int C() => numberB;

        public int S(string value) => textA.m(value);

        public int n(string value) => textB.m(value);

        public int v(string value) => textC.m(value);

        public int A(string value) => textD.m(value);

        public int r(string value) => textE.m(value);

        public int Y(int value)
        {
            numberA = value;
            return 0;
        }

        public int J(int value)
        {
            numberB = value;
            return 0;
        }

        public int G()
        {
            textA.h();
            textC.h();
            textD.h();
            textE.h();
            textB.h();
            numberB = 0;
            numberA = 0;
            return 0;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone references the same five Lt instances as
        /// the source, while the two int fields are copied.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
