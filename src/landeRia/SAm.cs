/*
 * Extends SAn with four string values, each stored by a protected internal setter and read by a
 * public getter. XT overrides the base setter to store b4Value, Xr returns the inherited XD, and
 * Clone makes a shallow MemberwiseClone copy.
 */
using System;
namespace landeRia
{
	internal sealed class SAm : SAn
	{
		private string b4Value;
		private string b1Value;
		private string b5Value;
		private string b3Value;
		
		public override System.Object Clone()
		{
			return this.MemberwiseClone();
		}
		
		public string XI()
		{
			return b4Value;
		}
		
		public string XB()
		{
			return b1Value;
		}
		
		public string XX()
		{
			return b5Value;
		}
		
		public string Xv()
		{
			return b3Value;
		}
		
		public string Xr()
		{
			return XD();
		}
		
		protected internal override void XT(string value)
		{
			b4Value = value;
			return ;
		}
		
		protected internal void Y(string value)
		{
			b1Value = value;
			return ;
		}
		
		protected internal void d(string value)
		{
			b5Value = value;
			return ;
		}
		
		protected internal void K(string value)
		{
			b3Value = value;
			return ;
		}
	}
}
