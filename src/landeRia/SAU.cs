/*
 * Extends the SAn snapshot with six response values: a new-keys flag, two key halves, a MAC, a
 * date-time and a reference value. SAt.PI fills these through protected internal setters, and
 * callers read them through public getters.
 */
using System;

namespace landeRia
{
    internal sealed class SAU : SAn
    {
        private bool newKeysIndicator;
        private string currentKeySecond;
        private string responseMac;
        private string currentKeyFirst;
        private string responseDateTime;
        private string referenceValue;

        public SAU()
        {
        }

        public override Object Clone()
        {
            // MemberwiseClone copies the added fields as well as the inherited ones.
            return this.MemberwiseClone();
        }
        
        
        public bool l()
        {
            return newKeysIndicator;
        }

        public string Y()
        {
            return currentKeySecond;
        }

        public string x()
        {
            return responseMac;
        }

        public string R()
        {
            return currentKeyFirst;
        }

        public string b()
        {
            return responseDateTime;
        }

        public string P()
        {
            return referenceValue;
        }

        protected internal void s(bool c)
        {
            newKeysIndicator = c;
        }

        /// <summary>
        /// Same signature as SAn.C(String), so through an SAU reference this sets currentKeySecond
        /// and hides the inherited track-data setter.
        /// </summary>
        protected internal void C(string c)
        {
            currentKeySecond = c;
        }

        protected internal void t(string c)
        {
            responseMac = c;
        }

        protected internal void R(string c)
        {
            currentKeyFirst = c;
        }

        /// <summary>
        /// Hides SAn.i(String), which sets the expiration date. For that reason SAt.PI casts to SAn
        /// when it needs the inherited setter.
        /// </summary>
        protected internal void i(string c)
        {
            responseDateTime = c;
        }

        protected internal void O(string c)
        {
            referenceValue = c;
        }
    }
}
