using System;

namespace landeRia
{
	// The debit response.
	internal sealed class SAQ : SSm
	{
		// Constructor
		public SAQ()
		{
		}
	}

	internal sealed class SAS : System.ICloneable
	{
		// Constructor
		public SAS()
		{
			XT();
		}
		public Object Clone()
		{
			// base class returns copy.
			return this.MemberwiseClone();
		}
		// accessors

		public string BW()
		{
			return this.value1.K();
		}

		public string BQ()
		{
			return this.value2.K();
		}

		public string BA()
		{
			return this.value5.K();
		}

		public string BZ()
		{
			return this.value3.K();
		}

		public bool XJ()
		{
			return this.flag;
		}

		public int h(string i)
		{
			return this.value1.TI(i);
		}

		public int N(string i)
		{
			return this.value2.TI(i);
		}

		public int x(string i)
		{
			return this.value5.TI(i);
		}

		public int i(string value)
		{
			return this.value3.TI(value);
		}

		public int d(string i)
		{
			return this.value4.TI(i);
		}

		// Sets the flag from a "1", "T" or "Y" style string.
		public int t(string i)
		{
			// Null or empty sets false. Only the first character counts, so "Yes", "true" and "1"
			// all set true, while "N", "F" and "0" set false.
			if(i == null || i.Length == 0)
			{
				// default to false
				this.flag = false;
				return 0;
			}
			switch(i[0])
			{
				case '1':
				case 'T':
				case 'Y':
				case 't':
				case 'y':
					this.flag = true;
					break;
				default:
					this.flag = false;
					break;
			}
			return 0;
				// success
		}

		// helper functions
		public int XT()
		{
			this.flag = false;
			this.value1.A();
			this.value2.A();
			this.value5.A();
			this.value3.A();
			return 0;
		}

		// members
		private bool flag;
		private vj value1 = new vj();
		private vj value2 = new vj();
		private vj value3 = new vj();
		private vj value4 = new vj();
		private vj value5 = new vj();
	}

	// A collection of name-value pairs
	internal sealed class SAA
	{
		public SAA()
		{
		}

		// Initializes the collection.
		public int j()
		{
			// Create the new collection.
			pairs = new SPC();
			// Always succeeds.
			return 0;
		}

		// Replaces the collection with the pairs in a comma-separated string.
		// 
		// <param name="i"> Comma-separated name=value pairs.</param>
		public int q(string i)
		{
			int c = 0;
			this.j();
			if(i == null || i.Length == 0)
			{
				return 0;
			}
			// Helper variables
			Gx d = new Gx();
			vj e = new vj();
			vj f = new vj();
			// Set delimiters
			d.R(i, ",");
			while(d.w())
			{
				f.A();
				// Set and extract values
				e.TI(d.s());
				// The split is at the first '=' only. "a=1,b=x=y" gives ("a","1") and ("b","x=y"),
				// and an item with no '=' keeps its whole text as the name with an empty value.
				int g = e.TD('=');
				if(g == (-1))
				{
					f.A();
				}
				else
				{
					f.TI(e.TW(g + 1));
					e.TZ(g);
				}
				// Add to collection
				SAL h = new SAL(e.K(), f.K());
				this.pairs.Add((System.Object)h);
			}
			// Always succeeds, a malformed string is regarded as no parameters
			return c;
		}

		// Retrieve the value associated with a given key.
		// 
		// <param name="i"> Key to lookup.</param>
		// <returns> Returns the matching value, or an empty string if there is no matching key.</returns>
		internal string e(string i)
		{
			// Matching uses string Equals, which is case-sensitive. A missing key returns ""
			// rather than null, so an empty value and an absent key look the same.
			for(int c = 0; c < this.pairs.Count; c++)
			{
				SAL d = (SAL) this.pairs[c];
				if(d.O().Equals(i))
				{
					return d.h();
				}
			}
			return "";
		}

		// Retrieve the collection.
		public SPC a()
		{
			return this.pairs;
		}

		// Appends a name-value pair to the collection.
		// 
		// <param name="i"> Name to add.</param>
		// <param name="c"> Value to associate with the name.</param>
		public void Y(string i, string c)
		{
			this.pairs.Add((System.Object)new SAL(i, c));
			return;
		}

		// The collection.
		private SPC pairs = new SPC();
	}

	// Encapsulation for a name-value pair
	//
	internal sealed class SAL : System.ICloneable
	{
		// Create a name-value pair object.
		public SAL()
		{
			x();
		}
		// Create a name-value pair object.
		// 
		public SAL(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public Object Clone()
		{
			return this.MemberwiseClone();
		}
		// Retrieve the name.
		public string O()
		{
			return this.name;
		}

		// Retrieve the value.
		public string h()
		{
			return this.value;
		}

		// Initialize member variables.
		public void x()
		{
			this.name = "";
			this.value = "";
			return;
		}

		// Contains the name.
		private string name = "";

		// Contains the value.
		private string value = "";
	}

	internal sealed class SAb : System.ICloneable
	{
		// constructor
		public SAb()
		{
			XH();
		}
		// memberwise copy
		public Object Clone()
		{
			return this.MemberwiseClone();
		}
		// Accessors
		// 
		public int R(string i)
		{
			return this.value1.TI(i);
		}

		public int e(string i)
		{
			return this.value2.TI(i);
		}

		public int q(string i)
		{
			return this.value3.TI(i);
		}

		/// <summary>
		/// This sets number2 and g sets number12; no other number field has a setter here.
		/// </summary>
		public int b(int i)
		{
			this.number2 = i;
			return 0;
		}

		public int g(int i)
		{
			this.number12 = i;
			return 0;
		}

		public string BW()
		{
			return this.value1.K();
		}

		public string BQ()
		{
			return this.value2.K();
		}

		public string BA()
		{
			return this.value3.K();
		}

		public string BZ()
		{
			return this.value4.K();
		}

		public string XJ()
		{
			return this.value5.K();
		}

		public string XT()
		{
			return this.value6.K();
		}

		public string XG()
		{
			return this.value7.K();
		}

		public string XL()
		{
			return this.value9.K();
		}

		public int XI()
		{
			return this.number1;
		}

		public int XB()
		{
			return this.number2;
		}

		public int XX()
		{
			return this.number3;
		}

		public int Xv()
		{
			return this.number4;
		}

		public int Xr()
		{
			return this.number5;
		}

		public int Xf()
		{
			return this.number6;
		}

		public int Xy()
		{
			return this.number8;
		}

		public int Xp()
		{
			return this.number12;
		}

		// Functions
		//
		// 
		public int XH()
		{
			this.value1.A();
			this.value2.A();
			this.value3.A();
			this.value4.A();
			this.value5.A();
			this.value6.A();
			this.value7.A();
			this.value8.A();
			this.value9.A();
			this.value10.A();
			this.value11.A();
			this.value12.A();
			this.number1 = 0;
			this.number2 = 0;
			this.number3 = 0;
			this.number4 = 0;
			this.number5 = 0;
			this.number6 = 0;
			this.number7 = 0;
			this.number8 = 0;
			this.number9 = 0;
			this.number10 = 0;
			this.number11 = 0;
			this.number12 = 0;
			return 0;
		}
		// Members
		private int number1;
		private int number2;
		private int number3;
		private int number4;
		private int number5;
		private int number6;
		private int number7;
		private int number8;
		private int number9;
		private int number10;
		private int number11;
		private int number12;
		private vj value1 = new vj();
		private vj value2 = new vj();
		private vj value3 = new vj();
		private vj value4 = new vj();
		private vj value5 = new vj();
		private vj value6 = new vj();
		private vj value7 = new vj();
		private vj value8 = new vj();
		private vj value9 = new vj();
		private vj value10 = new vj();
		private vj value11 = new vj();
		private vj value12 = new vj();
	}
}
