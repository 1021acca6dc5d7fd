using System;
using System.Runtime.CompilerServices;

namespace calvirix
{
	/// <summary>
	/// Clone gives a copy a BitPad instance of its own, so a write through either copy leaves the
	/// other as it was.
	/// </summary>
	internal sealed class WGs : ICloneable
    {
        public object Clone()
        {
            return BitPad.OwnFields(this, MemberwiseClone());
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
