/*
 * Keeps one piece of XML text in a BitPad, hands it out through n, replaces it through SetXml and
 * resets it through Reset. The default constructor runs Reset. The string constructor loads the
 * given text with k and skips Reset. SetXml passes back whatever status k reports, and Reset
 * always reports 0.
 */
using System;
using calvirix;

namespace calvirix
{
    // 
    // ==========================================================================
    // WGF 
    // ==========================================================================
    // 
    sealed internal class WGF: System.ICloneable
    {
    #region ICloneable Members

    /// <summary>
    /// The clone gets a BitPad XML buffer of its own, holding the same text as this object.
    /// </summary>
    public object Clone()
    {
        return BitPad.OwnFields(this, MemberwiseClone());
    }

    #endregion

        #region  Data field declarations 
        // 
        // --------------------------------------------------------------------------
        // Private Data 
        // --------------------------------------------------------------------------
        private BitPad gXml = new BitPad();
        #endregion
        
        #region  "Constructors"
        public WGF()
        {
            Reset();
        }
        
        public WGF(String lhs)
        {
            // No Reset here: the text goes straight into the BitPad made by the field initializer.
            gXml.k(lhs);
        }
        #endregion
        
        #region  "GetXml methods"
        public String n()
        {
            return gXml.o();
        }
        #endregion
        
        #region  "SetXml methods"
        public Int32 SetXml(String toSet)
        {
            return gXml.k(toSet);
        }
        #endregion
        
        #region  "Reset methods"
        public Int32 Reset()
        {
            this.gXml.N(); 
            return(0);
        }
        #endregion
    }
}
