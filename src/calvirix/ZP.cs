/*
 * Response type that adds one stored text value, cleared together with the status by Y.
 */
namespace calvirix
{
	internal class ZP : WWn
	{
		private BitPad storedValue = new BitPad();

		public ZP()
		{
			Y();
		}

		public string L()
		{
			return storedValue.o();
		}

		public int o(string value)
		{
			return storedValue.k(value);
		}

		public int Y()
		{
			storedValue.N();
			return SO();
		}
	}
}
