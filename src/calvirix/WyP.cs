/*
 * Holds a fixed set of 21 strings, each null until a setter runs. Public getters read them, and
 * protected internal setters let Wyb.n and Wyr.i fill a new instance field by field. The setter
 * names differ from those of the matching getters. Clone() copies the object with MemberwiseClone;
 * since every field is a string, the copy can change its fields without touching the original.
 */
using System;
using calvirix;

namespace calvirix
{
	using Microsoft.VisualBasic;


	internal class WyP:ICloneable
	{
		private string value1;
		private string value2;
		private string value3;
		private string value4;
		private string value5;
		private string value6;
		private string value7;
		private string value8;
		private string value9;
		private string value10;
		private string value11;
		private string value12;
		private string value13;
		private string value14;
		private string responseCavvCode;
		private string value16;
		private string value17;
		private string value18;
		private string value19;
		private string value20;
		private string value21;

		public WyP()
		{
		}

		public virtual object Clone()
		{
			return MemberwiseClone();
		}


		/// <summary>
		/// Getter and setter names don't pair up by letter. For example, o() reads what R(string)
		/// stores, R() reads what Z(string) stores, Z() reads the value from lR, and Y() reads the
		/// value from lt.
		/// </summary>
		public string n()
		{
			return value1;
		}
		public string o()
		{
			return value3;
		}
		public string E()
		{
			return value4;
		}
		public string A()
		{
			return value5;
		}
		public string d()
		{
			return value6;
		}
		public string h()
		{
			return value7;
		}
		public string g()
		{
			return value8;
		}
		public string s()
		{
			return value9;
		}
		public string L()
		{
			return value10;
		}
		public string T()
		{
			return value11;
		}
		public string k()
		{
			return value12;
		}
		public string p()
		{
			return value13;
		}
		public string w()
		{
			return value14;
		}
		public string R()
		{
			return responseCavvCode;
		}
		public string Y()
		{
			return value21;
		}
		public string Z()
		{
			return value20;
		}



		/// <summary>
		/// bn() reads the value stored by Sr, which is virtual, so a subclass can change how that
		/// value is stored.
		/// </summary>
		public string bn()
		{
			return value2;
		}




		protected internal void h(string a)
		{
			value1 = a;
		}
		protected internal void R(string a)
		{
			value3 = a;
		}
		protected internal void d(string a)
		{
			value4 = a;
		}
		protected internal void k(string a)
		{
			value5 = a;
		}
		protected internal void J(string a)
		{
			value6 = a;
		}
		protected internal void w(string a)
		{
			value7 = a;
		}
		protected internal void s(string a)
		{
			value8 = a;
		}
		protected internal void V(string a)
		{
			value9 = a;
		}
		protected internal void i(string a)
		{
			value10 = a;
		}
		protected internal void E(string a)
		{
			value11 = a;
		}
		protected internal void M(string a)
		{
			value12 = a;
		}
		protected internal void p(string a)
		{
			value13 = a;
		}
		protected internal void Y(string a)
		{
			value14 = a;
		}
		protected internal void Z(string a)
		{
			responseCavvCode = a;
		}

		protected internal virtual void Sr(string a)
		{
			value2 = a;
		}



		protected internal void lq(string a)
		{
			value16 = a;
		}
		protected internal void ll(string a)
		{
			value17 = a;
		}
		protected internal void lO(string a)
		{
			value18 = a;
		}
		protected internal void lh(string a)
		{
			value19 = a;
		}
		protected internal void lR(string a)
		{
			value20 = a;
		}
		protected internal void lt(string a)
		{
			value21 = a;
		}


		/// <summary>
		/// Returns null here; a subclass can override it.
		/// </summary>
		public virtual string bb()
		{
			return null;
		}

	}
}
