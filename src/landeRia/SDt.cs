/*
 * Holds advisory details: a message, an impact, a suggestion, a severity level, a country code and
 * a currency code. It is set once through the six-argument constructor and read through getters.
 * The parameterless constructor leaves the strings null and the ints 0.
 */
namespace landeRia
{
	using System;

	/// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/*'/>
    sealed class SDt : ICloneable
    {
        /// <summary>
        /// There are no setters, so values change only by building a new instance.
        /// </summary>
        string message;
        string impact;
        string suggestion;
        int	severityLevel;
        int	countryCode;
        int currencyCode;

        public SDt()
        {
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Constructor[@id="AdvisorDetail(string p,int u,string b,string d,int q,int a)"]/*'/>
        public SDt( string message, int severityLevel, string impact, string suggestion, int countryCode, int currencyCode )
        {
            // The parameter order differs from the field order: severityLevel is the second
            // argument, and impact and suggestion follow it.
            this.message = message;
            this.severityLevel = severityLevel;
            this.impact = impact;
            this.suggestion = suggestion;
            this.countryCode = countryCode;
            this.currencyCode = currencyCode;
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="clone()"]/*'/>
        public object Clone()
        {
            // Every field is a string or an int, so the shallow copy is fully independent.
            return this.MemberwiseClone();
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getMessage()"]/*'/>
        public string K(){ return this.message; }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getSeverityLevel()"]/*'/>
        public int e()  { return this.severityLevel; }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getImpact()"]/*'/>
        public string a() { return this.impact; }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getSuggestion()"]/*'/>
        public string t() { return this.suggestion; }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getContryCode()"]/*'/>
        public int N() { return this.countryCode; }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="AdvisorDetail"]/Method[@id="getCurrencyCode()"]/*'/>
        public int w() { return this.currencyCode; }
    }
}
