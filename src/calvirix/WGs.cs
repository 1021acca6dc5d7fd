using System;
using System.Runtime.CompilerServices;

namespace calvirix
{
	/// <summary>
	/// Clone is shallow, so a copy shares the same BitPad instance and a write through either copy
	/// shows in both.
	/// </summary>
	internal sealed class WGs : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

		private BitPad value = new BitPad();
		
		public WGs()
		{
		}
        
		public WGs(string record)
		{
			o(record);
		}
        
        public string L()
		{
			return value.o();
		}
        
        public void o(string record)
		{
			value.k(record);
		}
    }
}
