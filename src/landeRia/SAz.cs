/*
 * Extends SAn with two strings that start empty. XT overrides the base setter to store the first
 * string, q stores the second, and XI and XB read them back; Clone makes a shallow copy.
 */
using System;
namespace landeRia
{
	internal sealed class SAz : SAn
	{
		private string primaryValue = "";
		private string secondaryValue = "";
		
		public override System.Object Clone()
		{
			return this.MemberwiseClone();
		}
		
		public string XI()
		{
			return primaryValue;
		}
		
		public string XB()
		{
			return secondaryValue;
		}
		
		protected internal override void XT(string value)
		{
			primaryValue = value;
			return ;
		}
		
		protected internal void q(string value)
		{
			secondaryValue = value;
			return ;
		}
	}
}
