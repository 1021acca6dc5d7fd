/*
 * Holds four strings set once by the constructor and never changed. The getters do not follow
 * constructor order: BW returns the first, Bk the second, BQ the third and BA the fourth. Clone is
 * shallow.
 */
using System;
namespace landeRia
{
	internal sealed class SSU : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}

		public SSU()
		{
		}

		protected internal SSU(string first, string second, string third, string fourth)
		{
			secondValue = second;
			firstValue = first;
			thirdValue = third;
			fourthValue = fourth;
		}

		public string Bk()
		{
			return this.secondValue;
		}

		public string BW()
		{
			return this.firstValue;
		}

		public string BQ()
		{
			return this.thirdValue;
		}

		public string BA()
		{
			return this.fourthValue;
		}

		private string secondValue = null;
		private string firstValue = null;
		private string thirdValue = null;
		private string fourthValue = null;
	}
}
