/*
 * Parses a host response into the result holder L and four extra strings, and builds a request
 * from L without disturbing the builder state of J. BG splits the response on FS and ETX and reads
 * fixed character positions from each field in turn. It then hands the remaining fields to BM, BS
 * or Bo when ss(), sC() or cun selects one, and otherwise reads them itself. Amount fields share
 * one layout in every path: the sign is at index 20 and the value is the 16 characters from index
 * 4. TB() and BG both clear L and the four strings before they are filled again.
 */
using System;

namespace landeRia
{
	internal class SQb : SQU
	{
		/// <summary>
		/// Result holder filled by BG and read by BuildRequest.
		/// </summary>
		protected internal SQW L = new SQW();
		private vj emvData = new vj();
		private vj routingCode = new vj();
		private vj signatureCode = new vj();
		private vj networkName = new vj();
		public SQb(object owner, object host) : base(owner, host)
		{
		}
		public SQW P()
		{
			return this.L;
		}
		public string s()
		{
			return this.emvData.K();
		}
		public string C()
		{
			return this.routingCode.K();
		}
		public string w()
		{
			return this.signatureCode.K();
		}
		public string m()
		{
			return this.networkName.K();
		}
		public int BH(string value)
		{
			return this.emvData.TI(value);
		}
		public int BE(string value)
		{
			return this.routingCode.TI(value);
		}
		public int BD(string value)
		{
			return this.signatureCode.TI(value);
		}
		public int Bn(string value)
		{
			return this.networkName.TI(value);
		}
		public override void TB()
		{
			base.TB();
			this.L.Sb();
			this.emvData.A();
			this.routingCode.A();
			this.signatureCode.A();
			this.networkName.A();
		}
		/// <summary>
		/// Reads when setting.d() is true and writes otherwise; unknown names go to base.TT. For
		/// AllowPartialAuths, a value of "2" or "3" is stored as a number through XD, and any other
		/// value as a boolean through XE.
		/// </summary>
		protected internal override string TT(vE setting)
		{
			if (setting.h("ACI"))
			{
				if (setting.d())
				{
					return this.PC();
				}
				base.XX(setting.Q());
				return "";
			}
			else
			{
				if (setting.h("AllowPartialAuths"))
				{
					if (setting.d())
					{
						return this.Pb() ? "True" : "False";
					}
					if (setting.Q().Trim().Equals(2.ToString() ?? "") || setting.Q().Trim().Equals(3.ToString() ?? ""))
					{
						base.XD(setting.P());
						return "";
					}
					base.XE(setting.C());
					return "";
				}
				else
				{
					if (setting.h("CustomerAddress"))
					{
						if (setting.d())
						{
							return this.Pt();
						}
						base.Xn(setting.Q());
						return "";
					}
					else
					{
						if (setting.h("CustomerZip"))
						{
							if (setting.d())
							{
								return base.PN();
							}
							base.XM(setting.Q());
							return "";
						}
						else
						{
							if (setting.h("ResponseEMVData"))
							{
								if (setting.d())
								{
									return this.s();
								}
								this.BH(setting.Q());
								return "";
							}
							else
							{
								if (setting.h("ResponseRoutingCode"))
								{
									if (setting.d())
									{
										return this.C();
									}
									this.BE(setting.Q());
									return "";
								}
								else
								{
									if (setting.h("ResponseSignatureCode"))
									{
										if (setting.d())
										{
											return this.w();
										}
										this.BD(setting.Q());
										return "";
									}
									else
									{
										if (setting.h("ResponseNetworkName"))
										{
											if (setting.d())
											{
												return this.m();
											}
											this.Bn(setting.Q());
											return "";
										}
									}
								}
							}
						}
					}
				}
			}
			return base.TT(setting);
		}
		/// <summary>
		/// Saves the builder state of J, builds into it, copies the text out and restores the
		/// state, so producing this string leaves J as it was before.
		/// </summary>
		public string Y()
		{
			vj output = new vj();
			SPy state = new SPy();
			this.J.Ak(state);
			this.BuildRequest();
			this.J.Al(output);
			this.J.iq();
			this.J.Aq(state);
			return output.K();
		}
		/// <summary>
		/// Copies values from L into J. L.O() also goes to sk with sU(true) when non-empty, and
		/// L.z() goes to sm only when non-empty.
		/// </summary>
		private int BuildRequest()
		{
			int result = 0;
			this.J.sp("");
			if (base.TL(this.L.O()) > 0)
			{
				this.J.sk(this.L.O());
				this.J.sU(true);
			}
			this.J.sr(this.sL());
			this.J.sT(this.L.R());
			this.J.se(this.L.O());
			this.J.sv(this.L.P());
			this.J.sG(this.L.SD());
			if (base.TL(this.L.z()) != 0)
			{
				this.J.sm(this.L.z());
			}
			return result;
		}
		/// <summary>
		/// Fields come in order from fields.s() and each read advances, so the order of the reads
		/// below follows the response layout.
		/// </summary>
		public override int BG(string response)
		{
			int result = 0;
			vj responseCode = new vj();
			vj indicator = new vj();
			Gx fields = new Gx();
			byte[] separators = new byte[]
			{
				28,
				3
			};
			GF field = new GF();
			GF header = new GF();
			field.w(response);
			header.w(response);
			// header is cut with Tr at the first ETX (3) before being split on FS (28) and ETX
			// (3).
			header.Tr(0, field.V(3));
			fields.b(header.BI(), separators);
			this.L.Sb();
			this.emvData.A();
			this.routingCode.A();
			this.signatureCode.A();
			this.networkName.A();
			fields.b(false);
			field.w(fields.s());
			// Offset 1 is cut off with PC, so the positions read below count from the byte after
			// it.
			field.PC(1);
			vj amount = new vj();
			// When Pd() is non-empty, the first field holds four values separated by US (31),
			// stored in order as EMV data, routing code, signature code and network name. The
			// fixed-position data then moves to the next field.
			if (base.TL(this.Pd()) > 0)
			{
				Gx subFields = new Gx();
				byte[] subSeparators = new byte[]
				{
					31
				};
				subFields.b(field.BI(), subSeparators);
				subFields.b(false);
				this.BH(subFields.s());
				this.BE(subFields.s());
				this.BD(subFields.s());
				this.Bn(subFields.s());
				field.w(fields.s());
			}
			// Fixed positions in this field: 0 is the response code, 1 is compared with "0" for
			// AJ, and 2, 3 (three characters) and 6 pass through j.
			responseCode.TI(this.TE(field.PL(0), 1));
			this.L.AJ(this.n(this.TE(field.PL(1), 1), "0") == 0);
			this.L.V(this.j(this.TE(field.PL(2), 1)));
			this.L.Ad(this.j(this.TE(field.PL(3), 3)));
			this.L.AW(this.j(this.TE(field.PL(6), 1)));
			field.w(fields.s());
			this.L.AH(this.TE(field.PL(0), 16));
			// When L.SS() is set and PR() is 1, 2, 3, 4 or M, only the last 6 characters of L.SA()
			// are kept.
			if (this.L.SS() && (!(this.n(this.PR(), "4") != 0 && this.n(this.PR(), "1") != 0 && this.n(this.PR(), "3") != 0 && this.n(this.PR(), "2") != 0) || this.n(this.PR(), "M") == 0))
			{
				vj cardNumber = new vj();
				cardNumber.TI(this.L.SA());
				cardNumber.Tr(cardNumber.g() - 6);
				this.L.d(cardNumber.K());
			}
			this.L.P(this.TE(field.PL(16), 1));
			// Position 17 is read only when the field is exactly 18 characters long.
			if (field.Bv() == 18)
			{
				this.L.q(this.TE(field.PL(17), 1));
			}
			// The remaining fields are read by the first matching layout; only when none matches
			// does the code below read them.
			if (this.ss())
			{
				return this.BM(fields);
			}
			if (this.sC())
			{
				return this.BS(fields);
			}
			if (this.cun)
			{
				return this.Bo(fields);
			}
			field.w(fields.s());
			if (field.Bv() > 0)
			{
				this.L.AA(this.TE(field.BI(), 1));
			}
			field.w(fields.s());
			if (field.Bv() > 0)
			{
				this.L.AG(this.TE(field.BI(), 15));
			}
			field.w(fields.s());
			if (field.Bv() > 0)
			{
				indicator.TI(this.TE(field.BI(), 1));
			}
			field.w(fields.s());
			// The three amounts are read only when fields.w() is true; otherwise the field already
			// read goes straight to L.s below.
			if (fields.w())
			{
				if (field.Bv() > 0)
				{
					amount.A();
					// A '-' at index 20 gives a leading sign, and the 16 characters from index 4
					// are trimmed and stripped of commas. "-" at 20 with "1,234.56" in that span
					// becomes "-1234.56" before amount.w().
					if (this.n(this.TE(field.PL(20), 1), "-") == 0)
					{
						amount.TI("-");
					}
					amount.A(this.h(field.PL(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.R(amount.K());
				}
				field.w(fields.s());
				if (field.Bv() > 0)
				{
					amount.TI(this.h(field.PL(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.Y(amount.K());
				}
				field.w(fields.s());
				if (field.Bv() > 0)
				{
					amount.TI(this.h(field.PL(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.AT(amount.K());
				}
				field.w(fields.s());
			}
			if (field.Bv() > 0)
			{
				this.L.s(this.j(this.TE(field.BI(), 1)));
			}
			return result;
		}
		/// <summary>
		/// Layout when ss() is true: a 3-character code, then a name of up to 20 characters that
		/// falls back to the network name from the US subfields when empty. Three amounts follow
		/// when fields.w() is true, then the final field for L.s.
		/// </summary>
		public int BM(Gx fields)
		{
			int result = 0;
			vj field = new vj();
			vj amount = new vj();
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.F(this.TE(field.K(), 3));
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.x(this.TE(field.K(), 20));
			}
			else
			{
				this.L.x(this.m());
			}
			field.TI(fields.s());
			if (fields.w())
			{
				if (field.g() > 0)
				{
					amount.A();
					if (this.n(this.TE(field.TW(20), 1), "-") == 0)
					{
						amount.TI("-");
					}
					amount.A(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.R(amount.K());
				}
				field.TI(fields.s());
				if (field.g() > 0)
				{
					amount.TI(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.Y(amount.K());
				}
				field.TI(fields.s());
				if (field.g() > 0)
				{
					amount.TI(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.AT(amount.K());
				}
				field.TI(fields.s());
			}
			if (field.g() > 0)
			{
				this.L.s(this.j(this.TE(field.K(), 1)));
			}
			return result;
		}
		/// <summary>
		/// Same as BM, with a 2-character field for L.z after the name and a single amount.
		/// </summary>
		public int BS(Gx fields)
		{
			int result = 0;
			vj field = new vj();
			vj amount = new vj();
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.F(this.TE(field.K(), 3));
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.x(this.TE(field.K(), 20));
			}
			else
			{
				this.L.x(this.m());
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.z(this.TE(field.K(), 2));
			}
			field.TI(fields.s());
			if (fields.w())
			{
				if (field.g() > 0)
				{
					// Here amount starts empty, so the value is appended after any "-" written
					// just before it.
					if (this.n(this.TE(field.TW(20), 1), "-") == 0)
					{
						amount.TI("-");
					}
					amount.A(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.R(amount.K());
				}
				field.TI(fields.s());
			}
			if (field.g() > 0)
			{
				this.L.s(this.j(this.TE(field.K(), 1)));
			}
			return result;
		}
		/// <summary>
		/// Layout when cun is true: like BS, with one more field before the first amount. That
		/// amount is read without checking fields.w(); the two further amounts need it.
		/// </summary>
		public int Bo(Gx fields)
		{
			int result = 0;
			vj field = new vj();
			vj amount = new vj();
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.F(this.TE(field.K(), 3));
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.x(this.TE(field.K(), 20));
			}
			else
			{
				this.L.x(this.m());
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				this.L.z(this.TE(field.K(), 2));
			}
			field.TI(fields.s());
			if (field.TH("BAL_"))
			{
			}
			field.TI(fields.s());
			if (field.g() > 0)
			{
				amount.A();
				if (this.n(this.TE(field.TW(20), 1), "-") == 0)
				{
					amount.TI("-");
				}
				amount.A(this.h(field.TW(4), 16, true));
				this.N(amount, ",", "");
				amount.w();
				this.L.R(amount.K());
			}
			field.TI(fields.s());
			if (fields.w())
			{
				if (field.g() > 0)
				{
					amount.TI(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.Y(amount.K());
				}
				field.TI(fields.s());
				if (field.g() > 0)
				{
					amount.TI(this.h(field.TW(4), 16, true));
					this.N(amount, ",", "");
					amount.w();
					this.L.AT(amount.K());
				}
				field.TI(fields.s());
			}
			if (field.g() > 0)
			{
				this.L.s(this.j(this.TE(field.K(), 1)));
			}
			return result;
		}
	}
}
