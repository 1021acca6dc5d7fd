/*
 * Holds the Verix response snapshot on top of SDx, with a cardholder number, a retrieval
 * reference, a merchant name and EMV data, each in its own vj. The XE and XD names are overloaded:
 * the parameterless forms read, and the string forms, which are protected internal, write. XS
 * clears all four holders and then the base state through Mr.
 */
namespace landeRia
{
    using System;

    /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/*'/>
    sealed class SDn : SDx
    {
        /// <summary>
        /// Each holder belongs to this instance; SDE.P fills the cardholder and retrieval values
        /// through Xp and XH.
        /// </summary>
        vj cardHolderNumber = new vj();
        vj retrievalRefNumber = new vj();
        vj merchantName = new vj();
        vj emvData = new vj();
	
	    /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Constructor[@id="VerixResponse()"]/*'/>
	    public SDn( )
	    {
	        // The constructor clears the instance, so a new SDn starts with empty holders and
	        // whatever base state Mr sets.
	        this.XS();
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="getCardHolderNumber()"]/*'/>	    
	    public string XE()
	    {
		    return cardHolderNumber.K();
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="getRetrievalRefNumber()"]/*'/>
	    public string XD()
	    {
		    return retrievalRefNumber.K();
	    }
	
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="getMerchantName()"]/*'/>
	    public string Xn()
	    {
		    return merchantName.K();
	    }
	
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="getEMVData()"]/*'/>
	    public string XM()
	    {
	        return this.emvData.K();
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="setCardHolderNumber(String s)"]/*'/>
	    protected internal int Xp( string s)
	    {
		    return cardHolderNumber.TI(s);
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="setRetrievalRefNumber(String s)"]/*'/>
	    protected internal int XH( string s)
	    {
		    return retrievalRefNumber.TI(s);
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="setMerchantName(String s)"]/*'/>
	    protected internal int XE( string s)
	    {
		    return merchantName.TI(s);
	    }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="setEMVData(String s)"]/*'/>
	    protected internal int XD( string s)
	    {
		    return this.emvData.TI(s);
    	}
	
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="VerixResponse"]/Method[@id="clear()"]/*'/>
	    public int XS()
	    {
		    cardHolderNumber.A();
		    retrievalRefNumber.A();
		    merchantName.A();
		    this.emvData.A();
		    // The local holders are cleared before the base clear runs, and the result of Mr is
		    // returned.
		    return this.Mr();
	    }
    }
}
