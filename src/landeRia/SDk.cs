namespace landeRia
{
    using System;

    /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/*'/>
    sealed class SDk : ICloneable
    {
        /// <summary>
        /// These default to 0. XE resets both numbers and empties the PIN.
        /// </summary>
        internal int L = 0; // KeyId
        internal long J = 0;
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Variable[@id="K"]/*'/>
        public vj dgc = new vj();

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Constructor[@id="CardPIN()"]/*'/>
        internal SDk()
        {
            XE();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="clear()"]/*'/>
        internal int XE()
        {
            this.L = 0;
            J = 0L;
            // Clearing empties the PIN holder in place and keeps the same instance.
            dgc.A();
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="getCardPIN()"]/*'/>
        public string XD()
        {
	        return dgc.K(); 
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="setCardPIN(String pin)"]/*'/>
        public int d(string pin)
        {
            return dgc.TI(pin);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="getCardPINKeyId()"]/*'/>
        public int Xn()
        {
            return L;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="setCardPINKeyId(int id)"]/*'/>
        public int Y(int id)
        {
            int result = 0;

            // Any id and any register value are stored without checks, and the result is always 0.
            L = id;

            return result;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="getCardPINKeyReg()"]/*'/>
        public long XM()
        {
            return J;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="setCardPINKeyReg(long PINKeyReg)"]/*'/>
        public int P(long keyReg)
        {
            int result = 0;

            J = keyReg;

            return result;
        }


        /// <include file='ECR.jdoc' path='ECR/ECR[@id="CardPIN"]/Method[@id="clone()"]/*'/>
        public object Clone()
        {
            // The clone gets its own PIN holder carrying a copy of the PIN.
            SDk copy = (SDk)this.MemberwiseClone();
            copy.dgc = new vj();
            string pin = dgc.K();
            if (!string.IsNullOrEmpty(pin))
            {
                copy.dgc.TI(pin);
            }
            return copy;
        }
	}
}
