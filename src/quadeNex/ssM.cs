/*
 * Extends sss with four more Nq strings, each with a getter and a protected setter. y() clears
 * these four and returns bw's result.
 */
namespace quadeNex
{
	internal sealed class ssM : sss
	{
		private Nq field1 = new Nq();

		private Nq field2 = new Nq();

		private Nq field3 = new Nq();

		private Nq field4 = new Nq();

		/// <summary>
		/// Construction runs y(), so the four extra fields start cleared and bw is called too.
		/// </summary>
		public ssM()
		{
			this.y();
		}

		public string V()
		{
			return field1.H();
		}

		public string t()
		{
			return field2.H();
		}

		public string g()
		{
			return field3.H();
		}

		public string l()
		{
			return field4.H();
		}

		protected internal int y(string value)
		{
			return field1.i(value);
		}

		protected internal int o(string value)
		{
			return field2.i(value);
		}

		protected internal int f(string value)
		{
			return field3.i(value);
		}

		protected internal int c(string value)
		{
			return field4.i(value);
		}

		public int y()
		{
			field1.u();
			field2.u();
			field3.u();
			field4.u();
			return this.bw();
		}
	}
}
