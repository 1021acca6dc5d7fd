/*
 * Keeps five strings, each in its own vj holder, and two ints, behind plain getters and setters.
 * The number setters always return 0, and the text setters return whatever TI returns. The
 * constructor calls Mo, so a new object starts cleared.
 */
using System;
using AX;

namespace landeRia
{
    /// <summary>
    /// Holds five text values and two numbers. Clone copies the five texts into new vj holders,
    /// so setting text through one object leaves the other unchanged.
    /// </summary>
    internal class SLD : ICloneable
    {
        public virtual object Clone()
        {
            // MemberwiseClone copies both ints but would leave the five holder references shared,
            // so each holder is replaced by a fresh copy.
            SLD copy = (SLD)this.MemberwiseClone();
            copy.firstText = CopyOf(this.firstText);
            copy.secondText = CopyOf(this.secondText);
            copy.thirdText = CopyOf(this.thirdText);
            copy.fourthText = CopyOf(this.fourthText);
            copy.fifthText = CopyOf(this.fifthText);
            return copy;
        }

        /// <summary>
        /// The copy receives only the text K returns, written through TI on a new holder.
        /// </summary>
        private static vj CopyOf(vj source)
        {
            vj result = new vj();
            result.TI(source.K());
            return result;
        }

        private vj firstText = new vj();
        private vj secondText = new vj();
        private vj thirdText = new vj();
        private vj fourthText = new vj();
        private vj fifthText = new vj();
        private int firstNumber;
        private int secondNumber;

        public SLD()
        {
            Mo();
        }
        public string j() { return this.firstText.K(); }
        public string a() { return this.secondText.K(); }
        public string t() { return this.thirdText.K(); }
        public string u() { return this.fourthText.K(); }
        public string i() { return this.fifthText.K(); }
        public int g() { return this.firstNumber; }
        public int P() { return this.secondNumber; }
        public int XD(string c) { return this.firstText.TI(c); }
        public int Xn(string c) { return this.secondText.TI(c); }
        public int XM(string c) { return this.thirdText.TI(c); }
        public int XS(string c) { return this.fourthText.TI(c); }
        public int Xo(string c) { return this.fifthText.TI(c); }
        public int XU(int c) { this.firstNumber = c; return 0; }
        public int Xc(int c) { this.secondNumber = c; return 0; }

        /// <summary>
        /// Clears all five holders with A and zeroes both numbers; it always returns 0.
        /// </summary>
        public int Mo()
        {
            this.firstText.A();
            this.thirdText.A();
            this.fourthText.A();
            this.fifthText.A();
            this.secondText.A();
            this.secondNumber = 0;
            this.firstNumber = 0;

            return 0;
        }
    }
}
