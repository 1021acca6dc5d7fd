/*
 * Holds one record of text values, three flags and a numeric entry mode, cleared in full by AQ on
 * construction and whenever AQ is called again. Each parameterless accessor returns K() of one vj
 * field, and each one-argument setter passes its argument to TI() of one field and returns that
 * result. The flag and entry-mode setters always return 0. Clone gives a shallow copy whose vj
 * fields are the same instances as the source's.
 */
using System;

namespace landeRia
{
	/// <summary>
	/// Overloads that share a name do not always touch the same field, so match a getter to a
	/// setter by field, not by name: x() reads value14 but x(string) writes value9, and t, h, i, z
	/// and P differ the same way.
	/// </summary>
	internal sealed class SAD : System.ICloneable
	{
		public SAD()
		{
			// Field initializers have already created every vj before this body runs, so AQ finds
			// each field non-null.
			this.AQ();
		}

		/// <summary>
		/// MemberwiseClone copies references, so the clone and this object share the same vj
		/// instances, while the bools and entryMode are copied by value.
		/// </summary>
		public Object Clone()
		{
			// base class returns copy.
			return this.MemberwiseClone();
		}
		// 
		// accessors

		public string b()
		{
			return this.value1.K();
		}

		public string R()
		{
			return this.value2.K();
		}

		public string O()
		{
			return this.value4.K();
		}

		public string P()
		{
			return this.value7.K();
		}

		public string j()
		{
			return this.value8.K();
		}

		public string t()
		{
			return this.value9.K();
		}

		public string h()
		{
			return this.value10.K();
		}

		public string C()
		{
			return this.value11.K();
		}

		public string i()
		{
			return this.value12.K();
		}

		public string F()
		{
			return this.value13.K();
		}

		public string x()
		{
			return this.value14.K();
		}

		public string m()
		{
			return this.value15.K();
		}

		public string z()
		{
			return this.value16.K();
		}

		public string SQ()
		{
			return this.value18.K();
		}

		public string SS()
		{
			return this.value19.K();
		}

		public string SA()
		{
			return this.value22.K();
		}

		public string SD()
		{
			return this.value23.K();
		}

		public string SL()
		{
			return this.value24.K();
		}

		public string Sb()
		{
			return this.value25.K();
		}

		public string SR()
		{
			return this.value26.K();
		}

		public string SO()
		{
			return this.value27.K();
		}

		public string SP()
		{
			return this.value28.K();
		}

		public string Sy()
		{
			return this.value29.K();
		}

		public string Sv()
		{
			return this.value30.K();
		}

		public string SW()
		{
			return this.value31.K();
		}

		public string Sj()
		{
			return this.value32.K();
		}

		public string St()
		{
			return this.value33.K();
		}

		public bool SU()
		{
			return this.flag1;
		}

		public string SE()
		{
			return this.value36.K();
		}

		public string Sn()
		{
			return this.value37.K();
		}

		public string Sk()
		{
			return this.value38.K();
		}

		public string Sh()
		{
			return this.value39.K();
		}

		public string SC()
		{
			return this.value40.K();
		}

		public string Si()
		{
			return this.value41.K();
		}

		public bool SF()
		{
			return this.flag2;
		}

		// Returns the entry mode: 1 = Manual, 2 = Swipe, 0 = other.
		public int Sx()
		{
			return this.entryMode;
		}

		public bool Sm()
		{
			return this.flag3;
		}

		public string SG()
		{
			return this.value42.K();
		}

		public string Sz()
		{
			return this.value43.K();
		}

		public int K(string a)
		{
			return this.value1.TI(a);
		}

		public int u(string a)
		{
			return this.value2.TI(a);
		}

		public int g(string a)
		{
			return this.value4.TI(a);
		}

		public int w(string a)
		{
			return this.value7.TI(a);
		}

		public int j(string a)
		{
			return this.value8.TI(a);
		}

		public int x(string a)
		{
			return this.value9.TI(a);
		}

		public int i(string a)
		{
			return this.value10.TI(a);
		}

		public int h(string a)
		{
			return this.value11.TI(a);
		}

		public int e(string a)
		{
			return this.value13.TI(a);
		}

		public int P(string a)
		{
			return this.value14.TI(a);
		}

		public int m(string a)
		{
			return this.value15.TI(a);
		}

		public int t(string a)
		{
			return this.value16.TI(a);
		}

		public int z(string a)
		{
			return this.value18.TI(a);
		}

		public int yn(string a)
		{
			return this.value19.TI(a);
		}

		public int yy(string a)
		{
			return this.value22.TI(a);
		}

		public int yK(string a)
		{
			return this.value23.TI(a);
		}

		public int yu(string a)
		{
			return this.value24.TI(a);
		}

		public int yA(string a)
		{
			return this.value25.TI(a);
		}

		public int yc(string a)
		{
			return this.value27.TI(a);
		}

		public int yB(string a)
		{
			return this.value29.TI(a);
		}

		public int yg(string a)
		{
			return this.value31.TI(a);
		}

		public int yS(string a)
		{
			return this.value32.TI(a);
		}

		public int yw(bool a)
		{
			// Sets the flag that SU reads back; the result is always 0.
			this.flag1 = a;
			return 0;
		}

		public int yr(string a)
		{
			return this.value36.TI(a);
		}

		public int yf(string a)
		{
			return this.value37.TI(a);
		}

		public int yj(string a)
		{
			return this.value39.TI(a);
		}

		public int yx(string a)
		{
			return this.value40.TI(a);
		}

		public int yL(string a)
		{
			return this.value41.TI(a);
		}

		public int yv(bool a)
		{
			// Sets the flag that SF reads back; the result is always 0.
			this.flag2 = a;
			return 0;
		}

		// Sets the entry mode from "Manual" or "Swipe".
		public int yi(string a)
		{
			// The text goes into a local vj used only for comparison, so only the numeric code is
			// kept and Sx cannot return the original spelling.
			vj i = new vj();
			i.TI(a);
			if(i.Ty("Manual"))
			{
				this.entryMode = 1;
			}
			else if(i.Ty("Swipe"))
			{
				this.entryMode = 2;
			}
			else
			{
				// Text that matches neither literal under Ty falls to 0, the same code AQ sets, so
				// an unrecognised mode cannot be told apart from a cleared one.
				this.entryMode = 0;
			}
			return 0;
		}

		public int yh(bool a)
		{
			// Sets the flag that Sm reads back; the result is always 0.
			this.flag3 = a;
			return 0;
		}

		public int ye(string a)
		{
			return this.value43.TI(a);
		}

		// Clear all data
		public int AQ()
		{
			// Resets every one of the 43 vj fields, the three flags and entryMode, so a reused
			// record carries nothing over from earlier values.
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
			this.value13.A();
			this.value14.A();
			this.value15.A();
			this.value16.A();
			this.value17.A();
			this.value18.A();
			this.value19.A();
			this.value20.A();
			this.value21.A();
			this.value22.A();
			this.value23.A();
			this.value24.A();
			this.value25.A();
			this.value26.A();
			this.value27.A();
			this.value28.A();
			this.value29.A();
			this.value30.A();
			this.value31.A();
			this.value32.A();
			this.value33.A();
			this.flag1 = false;
			this.value34.A();
			this.value35.A();
			this.value36.A();
			this.value37.A();
			this.value38.A();
			this.value39.A();
			this.value40.A();
			this.value41.A();
			this.flag2 = false;
			this.entryMode = 0;
			this.flag3 = false;
			this.value42.A();
			this.value43.A();
			// Always 0, as is the result of every setter here that does not delegate to TI.
			return 0;
		}
		// members
		private bool flag1;
		private bool flag2;
		/// <summary>
		/// Numeric mode code written only by yi and AQ; Sx documents what each value means.
		/// </summary>
		private int entryMode;
		private bool flag3;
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
		private vj value13 = new vj();
		private vj value14 = new vj();
		private vj value15 = new vj();
		private vj value16 = new vj();
		private vj value17 = new vj();
		private vj value18 = new vj();
		private vj value19 = new vj();
		private vj value20 = new vj();
		private vj value21 = new vj();
		private vj value22 = new vj();
		private vj value23 = new vj();
		private vj value24 = new vj();
		private vj value25 = new vj();
		private vj value26 = new vj();
		private vj value27 = new vj();
		private vj value28 = new vj();
		private vj value29 = new vj();
		private vj value30 = new vj();
		private vj value31 = new vj();
		private vj value32 = new vj();
		private vj value33 = new vj();
		private vj value34 = new vj();
		private vj value35 = new vj();
		private vj value36 = new vj();
		private vj value37 = new vj();
		private vj value38 = new vj();
		private vj value39 = new vj();
		private vj value40 = new vj();
		private vj value41 = new vj();
		private vj value42 = new vj();
		private vj value43 = new vj();
	}
}
