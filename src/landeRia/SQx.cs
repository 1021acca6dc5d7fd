/*
 * Holds three values, each in its own vj field, with a getter and a setter for each. O
 * reinitialises all three and is run by the constructor.
 */
using System;

namespace landeRia
{
    internal sealed class SQx : ICloneable 
    {
        #region Methods and constructors

        /// <summary>
        /// MemberwiseClone copies field references, so a clone shares the same three vj objects
        /// with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Fields

        private vj firstValue = new vj();
        private vj secondValue = new vj();
        private vj thirdValue = new vj();

        #endregion

        #region Constructors and destructors

        public SQx()
        {
            this.O();
        }

        #endregion

        #region Methods and constructors

        public string a()
        {
            return this.firstValue.K();
        }

        public int b(string c)
        {
            return this.firstValue.TI(c);
        }

        public string R()
        {
            return this.secondValue.K();
        }

        public int R(string c)
        {
            return this.secondValue.TI(c);
        }

        public string j()
        {
            return this.thirdValue.K();
        }

        public int O(string c)
        {
            return this.thirdValue.TI(c);
        }

        /// <summary>
        /// Recreates any field that is null, then calls A() on all three. Always returns 0.
        /// </summary>
        public int O()
        {
            if (this.firstValue == null)
            {
                this.firstValue = new vj();
            }
            if (this.secondValue == null)
            {
                this.secondValue = new vj();
            }
            if (this.thirdValue == null)
            {
                this.thirdValue = new vj();
            }
            this.firstValue.A();
            this.secondValue.A();
            this.thirdValue.A();
            return 0;
        }

        #endregion
    }
}
