/*
 * Holds one key serial number string in a vj that can be cloned. The one-argument constructor
 * stores its value through w.
 */
namespace landeRia
{
	using System;

	/// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/*'/>
    sealed class SDP : ICloneable
    {
        /// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/Method[@id="clone()"]/*'/>
        public object Clone()
        {
           // MemberwiseClone copies the vj reference, so a clone and its original share one
           // keySerialNumber holder.
           return this.MemberwiseClone();
        }

        /// <summary>
        /// Written only through w and read through j.
        /// </summary>
        vj keySerialNumber = new vj();

        /// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/Constructor[@id="SDP()"]/*'/>
		public SDP () 
		{
		}
        
        /// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/Constructor[@id="SDP(string g)"]/*'/>
        public SDP(string ksn)
        {
            this.w(ksn);
        }

        /// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/Method[@id="getKSN()"]/*'/>
        public string j()
        {
            return keySerialNumber.K();
        }

        /// <include file='TransportElement.jdoc' path='TransportElement/ECR[@id="SDP"]/Method[@id="setKSN(string ksn)"]/*'/>
        public void w(string ksn)
        {
            keySerialNumber.TI(ksn);
        }
    }
}
