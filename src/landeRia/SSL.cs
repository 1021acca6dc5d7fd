/*
 * Holds ship-to address values and an order number for a transaction, one vj field each, written
 * through TI and read through K. The constructor runs j, which recreates any null field and calls
 * A on all seven; j is public, so callers can reset the object the same way. Clone is
 * MemberwiseClone and shares the vj objects with the original.
 */
using System;

namespace landeRia
{
	internal sealed class SSL : ICloneable
	{
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		private vj m_sShipToZipCode = new vj();
		private vj m_sShipToCountry = new vj();
		private vj m_sOrderNumber = new vj();
		private vj m_sShipToState = new vj();
		private vj m_sShipToZipCodeMSG = new vj();
		private vj m_sShipToCity = new vj();
		private vj m_sShipToStreetAddress = new vj();

		public SSL()
		{
			this.j();
		}

		/// <summary>
		/// Getters and setters use unrelated names: l and BU handle the zip code, P and Bc the
		/// country, a and Bk the order number, s and BW the state, w and BQ ZipCodeMSG, N and BA
		/// the city, i and BZ the street address.
		/// </summary>
		public string l()
		{
			return this.m_sShipToZipCode.K();
		}

		public int BU(string s_ShipToZipCode)
		{
			return this.m_sShipToZipCode.TI(s_ShipToZipCode);
		}

		public string P()
		{
			return this.m_sShipToCountry.K();
		}

		public int Bc(string s_ShipToCountry)
		{
			return this.m_sShipToCountry.TI(s_ShipToCountry);
		}

		public string a()
		{
			return this.m_sOrderNumber.K();
		}

		public int Bk(string s_OrderNumber)
		{
			return this.m_sOrderNumber.TI(s_OrderNumber);
		}

		public string s()
		{
			return this.m_sShipToState.K();
		}

		public int BW(string s_ShipToState)
		{
			return this.m_sShipToState.TI(s_ShipToState);
		}

		public string w()
		{
			return this.m_sShipToZipCodeMSG.K();
		}

		public int BQ(string s_ShipToZipCodeMSG)
		{
			return this.m_sShipToZipCodeMSG.TI(s_ShipToZipCodeMSG);
		}

		public string N()
		{
			return this.m_sShipToCity.K();
		}

		public int BA(string s_ShipToCity)
		{
			return this.m_sShipToCity.TI(s_ShipToCity);
		}

		public string i()
		{
			return this.m_sShipToStreetAddress.K();
		}

		public int BZ(string s_ShipToStreetAddress)
		{
			return this.m_sShipToStreetAddress.TI(s_ShipToStreetAddress);
		}

		/// <summary>
		/// Returns 0; fields are passed to A in declaration order once every null field has been
		/// replaced.
		/// </summary>
		public int j()
		{
			if (this.m_sShipToZipCode == null)
			{
				this.m_sShipToZipCode = new vj();
			}
			if (this.m_sShipToCountry == null)
			{
				this.m_sShipToCountry = new vj();
			}
			if (this.m_sOrderNumber == null)
			{
				this.m_sOrderNumber = new vj();
			}
			if (this.m_sShipToState == null)
			{
				this.m_sShipToState = new vj();
			}
			if (this.m_sShipToZipCodeMSG == null)
			{
				this.m_sShipToZipCodeMSG = new vj();
			}
			if (this.m_sShipToCity == null)
			{
				this.m_sShipToCity = new vj();
			}
			if (this.m_sShipToStreetAddress == null)
			{
				this.m_sShipToStreetAddress = new vj();
			}
			this.m_sShipToZipCode.A();
			this.m_sShipToCountry.A();
			this.m_sOrderNumber.A();
			this.m_sShipToState.A();
			this.m_sShipToZipCodeMSG.A();
			this.m_sShipToCity.A();
			this.m_sShipToStreetAddress.A();
			return 0;
		}
	}
}
