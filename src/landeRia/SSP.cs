/*
 * Holds an account type and a network label as plain strings, both "" by default; the constructors
 * set either one or both.
 */
using System;

namespace landeRia
{
	internal sealed class SSP : ICloneable
	{
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		private string m_sAccountType = "";
		private string m_sNetworkLabel = "";

		public SSP()
		{
		}

		public SSP(string s_AccountType)
		{
			this.m_sAccountType = s_AccountType;
			this.m_sNetworkLabel = "";
		}

		public SSP(string s_AccountType, string s_NetworkLabel)
		{
			this.m_sAccountType = s_AccountType;
			this.m_sNetworkLabel = s_NetworkLabel;
		}

		public string N()
		{
			return this.m_sAccountType;
		}

		public string b()
		{
			return this.m_sNetworkLabel;
		}

		/// <summary>
		/// b(string) sets the account type, not the label that b() returns; the label is set
		/// through R.
		/// </summary>
		public void b(string s_AccountType)
		{
			this.m_sAccountType = s_AccountType;
		}

		public void R(string s_NetworkLabel)
		{
			this.m_sNetworkLabel = s_NetworkLabel;
		}
	}
}
