namespace landeRia
{
	using System;


	/// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/*'/>
    sealed class SDO : ICloneable
    {
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Variable[@id="S"]/*'/>
        internal string E;
        
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Variable[@id="P"]/*'/>
        internal string X;
        
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Variable[@id="L"]/*'/>
        internal string D;
                
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Constructor[@id="SDO()"]/*'/>
        public SDO() {}
        
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Constructor[@id="SDO(string id, string vr, string val)"]/*'/>
        public SDO(string id, string vr, string val) 
        { 
			// The three strings are stored as given, with no checks, so null or empty values pass
			// through to the getters unchanged.
			this.E = id;
			this.X = vr;
			this.D = val;
        }

        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Method[@id="clone()"]/*'/>
        public object Clone()
        {
            // MemberwiseClone copies the three string references; strings are immutable, so the
            // copy and the original cannot affect each other.
            return this.MemberwiseClone();
        }

        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Method[@id="getId()"]/*'/>
        public string d() { return this.E; }
        
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Method[@id="getVersion()"]/*'/>
        public string j() { return this.X; }
        
        /// <include file='EMVElement.jdoc' path='EMVElement/ECR[@id="SDO"]/EMV/Method[@id="getValue()"]/*'/>
        public string i() { return this.D; }
    }
}
