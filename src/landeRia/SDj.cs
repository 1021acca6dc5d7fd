/*
 * Holds a plain response record on top of SAn. Its setters are protected internal and filled by a
 * builder such as SDW.N, while the getters are public. The string fields are null and the two ints
 * 0 until they are set, and Clone gives a shallow copy that includes the base fields.
 */
namespace landeRia
{
	/// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/*'/>
    sealed class SDj : SAn
    {
        /// <summary>
        /// These fields are plain storage; no setter checks or converts its value.
        /// </summary>
        string			errorCode;
        string		    responseText;
        string			requestType;
        /// <summary>
        /// Starts at 0 and changes only through m.
        /// </summary>
        int				requestStatus			= 0;
        int			    totalCount	=0;
        /// <summary>
        /// Written by C; this class has no getter for it.
        /// </summary>
        string		    receiptData;

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="clone()"]/*'/>
        public override object Clone()
        {
           // MemberwiseClone also copies the fields inherited from SAn; since strings are
           // immutable, the copy's string fields can be reset without affecting the original.
           return this.MemberwiseClone();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="getErrorCode()"]/*'/>
        public string C() { return this.errorCode; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="getResponseText()"]/*'/>
        public string s() { return this.responseText; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="getRequestType()"]/*'/>
        public string P() { return requestType; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="getRequestStatus()"]/*'/>
        public int e()
        { return requestStatus;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="getTotalCount()"]/*'/>
        public int b() { return totalCount; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setErrorCode()"]/*'/>
        protected internal void j(string c) { errorCode = c; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setResponseText()"]/*'/>
        protected internal void P(string c) { responseText = c; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setRequestType()"]/*'/>
        protected internal void R(string c) { requestType = c; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setRequestStatus()"]/*'/>
        protected internal void m(int c)
        { requestStatus = c; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setTotalCount()"]/*'/>
        protected internal void O(int c) { totalCount = c; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Response"]/Method[@id="setReceiptData()"]/*'/>
        protected internal void C(string c) { receiptData = c; }
    }
}
