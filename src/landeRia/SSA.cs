/*
 * Holds one error-detail text in a vj field; the string constructor and l store it through TI, and
 * K reads it back.
 */
using System;

namespace landeRia
{
	internal sealed class SSA : ICloneable
	{
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		private vj m_sErrorDetail = new vj();

		public SSA()
		{
		}

		public SSA(string s_ErrorDetail)
		{
			this.l(s_ErrorDetail);
		}

		public string K()
		{
			return this.m_sErrorDetail.K();
		}

		public void l(string s_ErrorDetail)
		{
			this.m_sErrorDetail.TI(s_ErrorDetail);
		}
	}
}
