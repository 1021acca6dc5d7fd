/*
 * Holds a name and a value string, both "" by default. u reads or writes the name and F the value.
 * Clone uses MemberwiseClone, so later assignments to either copy leave the other unchanged.
 */
using System;

namespace calvirix
{
	internal class WWW : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
        
		private string name = "";
		
		private string value = "";
		
		public WWW()
		{
		}
        
        public WWW(string name)
		{
			this.name = name;
			value = "";
		}
        
        public WWW(string name, string value)
		{
			this.name = name;
			this.value = value;
		}
        
        public string u()
		{
			return name;
		}
        
        public string F()
		{
			return value;
		}
        
        public void u(string name)
		{
			this.name = name;
		}
        
        public void F(string value)
		{
			this.value = value;
		}
	}
}
