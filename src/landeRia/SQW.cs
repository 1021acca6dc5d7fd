/*
 * Holds twelve text values, four integers and one flag, with public getters and protected internal
 * setters. Only the commercial card setter validates its input (0 to 4); the other setters store
 * what they receive. The constructor calls Sb, which resets all seventeen fields, and b returns a
 * shallow MemberwiseClone copy.
 */
namespace landeRia
{
	internal sealed class SQW
	{
		public SQW()
		{
			this.Sb();
		}

		/// <summary>
		/// Shallow copy: the clone has the same field values as this instance at the time of the
		/// call.
		/// </summary>
		public object b()
		{
			return base.MemberwiseClone();
		}

		public string R()
		{
			return this.firstValue.K();
		}

		public string O()
		{
			return this.secondValue.K();
		}

		public string P()
		{
			return this.thirdValue.K();
		}

		public string j()
		{
			return this.fourthValue.K();
		}

		public int t()
		{
			return this.firstNumber;
		}

		public int h()
		{
			return this.commercialCard;
		}

		public string C()
		{
			return this.fifthValue.K();
		}

		public string i()
		{
			return this.sixthValue.K();
		}

		public string F()
		{
			return this.seventhValue.K();
		}

		public string x()
		{
			return this.eighthValue.K();
		}

		public string m()
		{
			return this.ninthValue.K();
		}

		public string z()
		{
			return this.tenthValue.K();
		}

		public int SQ()
		{
			return this.secondNumber;
		}

		public bool SS()
		{
			return this.flag;
		}

		public string SA()
		{
			return this.eleventhValue.K();
		}

		public string SD()
		{
			return this.twelfthValue.K();
		}

		public int SL()
		{
			return this.thirdNumber;
		}

		protected internal int d(string value)
		{
			return this.firstValue.TI(value);
		}

		protected internal int Y(string value)
		{
			return this.secondValue.TI(value);
		}

		protected internal int P(string value)
		{
			return this.thirdValue.TI(value);
		}

		protected internal int R(string value)
		{
			return this.fourthValue.TI(value);
		}

		/// <summary>
		/// No range check: any int, including negative values, is stored, and the result is always
		/// 0.
		/// </summary>
		protected internal int V(int value)
		{
			this.firstNumber = value;
			return 0;
		}

		/// <summary>
		/// Accepts 0 to 4 inclusive; 5 or -1 throws vC 593 and leaves commercialCard unchanged.
		/// </summary>
		protected internal int s(int value)
		{
			if (value < 0 || !(value < 5))
			{
				throw new vC(593, "Invalid CommercialCard value.");
			}
			this.commercialCard = value;
			return 0;
		}

		protected internal int q(string value)
		{
			return this.fifthValue.TI(value);
		}

		protected internal int x(string value)
		{
			return this.sixthValue.TI(value);
		}

		protected internal int F(string value)
		{
			return this.seventhValue.TI(value);
		}

		protected internal int z(string value)
		{
			return this.eighthValue.TI(value);
		}

		protected internal int AT(string value)
		{
			return this.ninthValue.TI(value);
		}

		protected internal int AA(string value)
		{
			return this.tenthValue.TI(value);
		}

		protected internal int AW(int value)
		{
			this.secondNumber = value;
			return 0;
		}

		protected internal int AJ(bool value)
		{
			this.flag = value;
			return 0;
		}

		protected internal int AH(string value)
		{
			return this.eleventhValue.TI(value);
		}

		protected internal int AG(string value)
		{
			return this.twelfthValue.TI(value);
		}

		protected internal int Ad(int value)
		{
			this.thirdNumber = value;
			return 0;
		}

		/// <summary>
		/// Sets every field back to its starting state (texts reset, numbers 0, flag false), and
		/// returns 0; the constructor depends on it.
		/// </summary>
		public int Sb()
		{
			this.firstValue.A();
			this.secondValue.A();
			this.thirdValue.A();
			this.fourthValue.A();
			this.firstNumber = 0;
			this.commercialCard = 0;
			this.fifthValue.A();
			this.sixthValue.A();
			this.seventhValue.A();
			this.eighthValue.A();
			this.ninthValue.A();
			this.tenthValue.A();
			this.secondNumber = 0;
			this.flag = false;
			this.eleventhValue.A();
			this.twelfthValue.A();
			this.thirdNumber = 0;
			return 0;
		}

		private vj firstValue = new vj();

		private vj secondValue = new vj();

		private vj thirdValue = new vj();

		private vj fourthValue = new vj();

		private int firstNumber;

		private int commercialCard;

		private vj fifthValue = new vj();

		private vj sixthValue = new vj();

		private vj seventhValue = new vj();

		private vj eighthValue = new vj();

		private vj ninthValue = new vj();

		private vj tenthValue = new vj();

		private int secondNumber;

		private bool flag;

		private vj eleventhValue = new vj();

		private vj twelfthValue = new vj();

		private int thirdNumber;
	}
}
