/*
 * Extends SQh with industry-specific request data: e-commerce URL, phone and ECI, a surcharge
 * amount, and lodging folio, room, reference, rate, extra charges, program indicator and duration.
 * m_iIndustryType holds 0, 1 or 2 while the base class holds 1, 2 or 5; Bv maps one way and BE
 * maps back. Bo reconciles these values with the object from BW(), BJ builds the request body from
 * a fixed series of group builders, Br adds lodging checks before the base checks, and TT exposes
 * the values by name. Events go to an SRy listener when the constructor received one.
 */
namespace landeRia
{
	internal sealed class SSb : SQh
	{
		private int m_iIndustryType;
		private vj m_sEcommURL = new vj();
		private vj m_sCustServPhone = new vj();
		private vj m_sECI = new vj();
		private SRP eventsibc = null;

		public SSb(object objie, object objil)
			: base(objie, objil)
		{
			if (objie is SRP)
				eventsibc = (SRP)objie;
			try
			{
				TB();
			}
			catch (vC)
			{
			}
		}

		public SSD w()
		{
			return Bk();
		}

		/// <summary>
		/// Maps 0 to base type 1, 1 to 2 and 2 to 5, so Bv(2) calls base.Bv(5) and stores 2; any
		/// other value throws 593 before anything is stored.
		/// </summary>
		public override int Bv(int type)
		{
			int num = 0;
			if (type == 0)
			{
				base.Bv(1);
			}
			else if (type == 1)
			{
				base.Bv(2);
			}
			else if (type == 2)
			{
				base.Bv(5);
			}
			else
			{
				throw new vC(593, "Invalid industry type.");
			}
			this.m_iIndustryType = type;
			return num;
		}

		public void BU(string s)
		{
			base.J.s(this.m_sEcommURL, s, 32, 0);
		}

		public void Bc(string s)
		{
			this.m_sCustServPhone.TI(s);
		}

		/// <summary>
		/// Accepts s when base.TL(s) is 0 or P(s) is true and stores it in IL with 12; otherwise it
		/// throws 593 and IL keeps its old value.
		/// </summary>
		public void Bk(string s)
		{
			if (base.TL(s) == 0 || this.P(s))
			{
				base.J.z(IL, s, 12);
			}
			else
			{
				throw new vC(593, "SurchargeAmount must be formatted as a positive integer with an implied decimal point.");
			}
		}

		/// <summary>
		/// Writers for FolioNumber (IK), RoomNumber (Is), LodgingReferenceNumber (Ip), RoomRate
		/// (If) and ExtraCharges (IH, at XG); their readers are u, q, F, N and s.
		/// </summary>
		public void BW(string s)
		{
			base.J.s(IK, s, 12, 1);
		}

		public void BQ(string s)
		{
			base.J.s(Is, s, 6, 1);
		}

		public void BA(string s)
		{
			base.J.s(Ip, s, 9, 1);
		}

		public void BZ(string s)
		{
			base.J.s(If, s, 9, 2);
		}

		/// <summary>
		/// Range is 1 to 6 inclusive, so 0 or 7 throws 593 and cwk is unchanged.
		/// </summary>
		public int XJ(int in0)
		{
			if ((in0 < 1) || (in0 > 6))
				throw new vC(593, "Invalid ProgramIndicator value specified.");
			base.cwk = in0;
			return 0;
		}

		/// <summary>
		/// Range is 1 to 99 inclusive; an out-of-range value throws before cwl changes.
		/// </summary>
		public int XT(int in0)
		{
			if ((in0 < 1) || (in0 > 99))
				throw new vC(593, "Duration must be a value 1-99.");
			base.cwl = in0;
			return 0;
		}

		public void XG(string s)
		{
			base.J.s(IH, s, 6, 1);
		}

		/// <summary>
		/// Returns the 0 to 2 value, not the 1, 2 or 5 value that base.Bp() returns.
		/// </summary>
		public override int Bp()
		{
			return this.m_iIndustryType;
		}

		public string P()
		{
			return this.m_sEcommURL.K();
		}

		public string h()
		{
			return this.m_sCustServPhone.K();
		}

		public string e()
		{
			return IL.K();
		}

		public string u()
		{
			return IK.K();
		}

		public string q()
		{
			return Is.K();
		}

		public string F()
		{
			return Ip.K();
		}

		public string N()
		{
			return If.K();
		}

		public int g()
		{
			return base.cwk;
		}

		public int O()
		{
			return base.cwl;
		}

		public string s()
		{
			return IH.K();
		}

		/// <summary>
		/// After the base reset, Bv(0) puts the base class at type 1 and this class at 0.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.Bv(0);
			this.m_sEcommURL.A();
			this.m_sCustServPhone.A();
			this.m_sECI.A();
		}

		/// <summary>
		/// Once the base class has handled s, a nonzero base type is mapped back: 1 to 0, 2 to 1, 5
		/// to 2. Any other nonzero type throws 593, and 0 leaves m_iIndustryType unchanged.
		/// </summary>
		public override void BE(string s)
		{
			base.BE(s);
			if (base.Bp() != 0)
			{
				switch (base.Bp())
				{
					case 1:
						this.m_iIndustryType = 0;
						break;
					case 2:
						this.m_iIndustryType = 1;
						break;
					case 5:
						this.m_iIndustryType = 2;
						break;
					default:
						throw new vC(593, "Invalid industry type.");
				}
			}
		}

		/// <summary>
		/// The builders run in this order; the six between Bo and Bn run only when n(vT(),
		/// "Credit") is 0, and XL runs last before TB and rD.
		/// </summary>
		public override int BJ(GF i)
		{
			vj sVar = new vj();
			this.BT(sVar);
			this.BM(sVar);
			this.PR(sVar);
			this.PA(sVar);
			this.BD(sVar);
			this.Pe(sVar);
			this.sw(sVar);
			this.PH(sVar);
			this.Bo(sVar);
			if (this.n(this.vT(), "Credit") == 0)
			{
				this.BS(sVar);
				this.PU(sVar);
				this.PZ(sVar);
				this.sL(sVar);
				this.sP(sVar);
				this.ss(sVar);
			}
			this.Bn(sVar);
			this.sC(sVar);
			this.XL(sVar);
			this.TB(sVar, i);
			this.rD();
			return 0;
		}

		/// <summary>
		/// For each pair of values, an empty BW() side under TL gets this class's value; otherwise
		/// the BW() value is applied through this class's own setter, so it passes the same length
		/// and range checks as a direct set.
		/// </summary>
		protected internal override void Bo()
		{
			base.Bo();
			if (base.TL(this.BW().fv()) <= 0)
				this.BW().fX(this.m_sECI.K());
			else
				this.m_sECI.TI(this.BW().fv());
			if (base.TL(this.BW().fr()) <= 0)
				this.BW().fv(this.m_sEcommURL.K());
			else
				this.m_sEcommURL.TI(this.BW().fr());
			if (base.TL(this.BW().ff()) <= 0)
				this.BW().fr(this.m_sCustServPhone.K());
			else
				this.m_sCustServPhone.TI(this.BW().ff());
			if (base.TL(this.BW().rU()) <= 0)
				this.BW().ro(this.e());
			else
				this.Bk(this.BW().rU());
			if (base.TL(this.BW().yk()) <= 0)
				this.BW().yc(this.u());
			else
				this.BW(this.BW().yk());
			if (base.TL(this.BW().yW()) <= 0)
				this.BW().yk(this.q());
			else
				this.BQ(this.BW().yW());
			if (base.TL(this.BW().yQ()) <= 0)
				this.BW().yW(this.F());
			else
				this.BA(this.BW().yQ());
			if (base.TL(this.BW().yA()) <= 0)
				this.BW().yQ(this.N());
			else
				this.BZ(this.BW().yA());
			// For ProgramIndicator and Duration a BW() value of 1 is replaced by this class's
			// value; any other value goes through XJ or XT, so a Duration of 0 throws 593.
			if (this.BW().pJ() == 1)
				this.BW().yZ(this.g());
			else
				this.XJ(this.BW().pJ());
			if (this.BW().pT() == 1)
				this.BW().pJ(this.O());
			else
				this.XT(this.BW().pT());
			if (base.TL(this.BW().yZ()) <= 0)
				this.BW().yA(this.s());
			else
				this.XG(this.BW().yZ());
		}

		/// <summary>
		/// Adds BillPayGrp only for industry type 0 and cvi 1 to 5, or cvi 7 when BA() is 0 or 1.
		/// cvi 4 leaves out the invoice number and description, and InstallmentType is added only
		/// when rS() is 4, 5 or 6.
		/// </summary>
		protected internal override void BM(vj sBuffer)
		{
			bool flag;
			if ((this.m_iIndustryType == 0) && ((((base.cvi == 1) || (base.cvi == 2)) || ((base.cvi == 3) || (base.cvi == 4)) || (base.cvi == 5)) || (((base.cvi == 7) && (this.BA() == 1)) || ((base.cvi == 7) && (this.BA() == 0)))))
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			if (flag)
			{
				vj sVar = new vj();
				sVar.A("<BillPayGrp>");
				base.J.q(sVar, "BillPymtTxnInd", this.vQ());
				if (base.cvi != 4)
				{
					base.J.q(sVar, "InstallInvNum", this.vv());
					base.J.q(sVar, "InstallPymntDesc", this.vX());
				}
				if (((this.rS() == 4) || (this.rS() == 5)) || (this.rS() == 6))
				{
					base.J.q(sVar, "InstallmentType", this.vA());
				}
				sVar.A("</BillPayGrp>");
				base.A(sBuffer, sVar, "<BillPayGrp>");
			}
		}

		/// <summary>
		/// When fB() is true, base.A is called in every case, but the PIN data goes into the buffer
		/// only for cvi 1, 3, 5 or 6; for other cvi values an empty buffer is passed.
		/// </summary>
		protected internal override void BD(vj sBuffer)
		{
			if (base.fB())
			{
				vj sVar = new vj();
				if ((((base.cvi == 1) || (base.cvi == 3)) || (base.cvi == 5)) || (base.cvi == 6))
				{
					sVar.A("<PINGrp>");
					base.J.q(sVar, "PINData", base.XU());
					base.J.q(sVar, "KeySerialNumData", base.Xc());
					sVar.A("</PINGrp>");
				}
				base.A(sBuffer, sVar, "<PINGrp>");
			}
		}

		/// <summary>
		/// Built only when x() is true; EcommTxnInd is sent for cvi 1 to 7, while the phone number
		/// and URL are left out for cvi 4 and 6.
		/// </summary>
		protected internal override void Bo(vj sBuffer)
		{
			if (this.x())
			{
				vj sVar = new vj();
				sVar.A("<EcommGrp>");
				if (((((base.cvi == 1) || (base.cvi == 2)) || ((base.cvi == 3) || (base.cvi == 5))) || (base.cvi == 4)) || ((base.cvi == 6) || (base.cvi == 7)))
				{
					base.J.q(sVar, "EcommTxnInd", this.m_sECI.K());
				}
				if (((base.cvi == 1) || (base.cvi == 2)) || ((base.cvi == 3) || (base.cvi == 5)) || (base.cvi == 7))
				{
					base.J.q(sVar, "CustSvcPhoneNumber", this.m_sCustServPhone.K());
					base.J.q(sVar, "EcommURL", this.m_sEcommURL.K());
				}
				sVar.A("</EcommGrp>");
				base.A(sBuffer, sVar, "<EcommGrp>");
			}
		}

		/// <summary>
		/// Applies only to industry type 2 (base type 5). The contents are added for cvi 1, or when
		/// fX() is true and BZ() is 0; ProgramInd is added for rS() 1 and 3 to 7, ExtraChrgs only
		/// for rS() 1 or 7, and Duration in every case.
		/// </summary>
		protected internal void XL(vj sBuffer)
		{
			if (this.Bp() == 2)
			{
				vj sVar = new vj();
				if (((base.cvi == 1) || (this.fX() && (this.BZ() == 0))))
				{
					sVar.A("<LodgingGrp>");
					base.J.q(sVar, "FolioNum", this.u());
					base.J.q(sVar, "RoomNum", this.q());
					base.J.q(sVar, "LodRefNum", this.F());
					base.J.q(sVar, "RoomRt", this.N());
					if ((((((this.rS() == 1) || (this.rS() == 7)) || (this.rS() == 3)) || (this.rS() == 4)) || (this.rS() == 5)) || (this.rS() == 6))
					{
						base.J.x(sVar, "ProgramInd", this.g());
					}
					base.J.x(sVar, "Duration", this.O());
					if ((this.rS() == 1) || (this.rS() == 7))
					{
						base.J.q(sVar, "ExtraChrgs", this.s());
					}
					sVar.A("</LodgingGrp>");
				}
				base.A(sBuffer, sVar, "<LodgingGrp>");
			}
		}

		/// <summary>
		/// ECI is written straight into m_sECI, and the PIN and KSN values go to base.V and Pj.
		/// SurchargeAmount, the lodging fields, ProgramIndicator and Duration go through Bk, BW,
		/// BQ, BA, BZ, XG, XJ and XT, so the range checks apply; unknown names go to the base
		/// class.
		/// </summary>
		protected internal override string TT(vE pPD)
		{
			string str;
			if (pPD.h("EMVOnlinePIN"))
			{
				if (pPD.d())
				{
					str = base.XU();
				}
				else
				{
					base.V(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("EMVOnlineKSN"))
			{
				if (pPD.d())
				{
					str = base.Xc();
				}
				else
				{
					this.Pj(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("ECI"))
			{
				if (pPD.d())
				{
					str = this.m_sECI.K();
				}
				else
				{
					this.m_sECI.TI(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("SurchargeAmount"))
			{
				if (pPD.d())
				{
					str = this.e();
				}
				else
				{
					this.Bk(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("FolioNumber"))
			{
				if (pPD.d())
				{
					str = this.u();
				}
				else
				{
					this.BW(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("RoomNumber"))
			{
				if (pPD.d())
				{
					str = this.q();
				}
				else
				{
					this.BQ(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("LodgingReferenceNumber"))
			{
				if (pPD.d())
				{
					str = this.F();
				}
				else
				{
					this.BA(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("RoomRate"))
			{
				if (pPD.d())
				{
					str = this.N();
				}
				else
				{
					this.BZ(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("ExtraCharges"))
			{
				if (pPD.d())
				{
					str = this.s();
				}
				else
				{
					this.XG(pPD.Q());
					str = "";
				}
			}
			else if (pPD.h("ProgramIndicator"))
			{
				if (pPD.d())
				{
					str = this.g().ToString() ?? "";
				}
				else
				{
					this.XJ(pPD.P());
					str = "";
				}
			}
			else if (pPD.h("Duration"))
			{
				if (pPD.d())
				{
					str = this.O().ToString() ?? "";
				}
				else
				{
					this.XT(pPD.P());
					str = "";
				}
			}
			else
			{
				str = base.TT(pPD);
			}
			return str;
		}

		/// <summary>
		/// Passes m_sECI and a vj holding rk() to SSS.P; the result decides whether Bo(vj) adds
		/// EcommGrp.
		/// </summary>
		private bool x()
		{
			vj sBuffer = new vj();
			sBuffer.TI(this.rk());
			return SSS.P(this.m_sECI, sBuffer);
		}

		/// <summary>
		/// Two lodging rules run before the base checks. A POS condition code of 71 throws for
		/// industry 2 when rS() is 1 or 7. For industry 2 with rS() 5, ProgramIndicator 3 throws
		/// 593 while 4 passes.
		/// </summary>
		public override int Br()
		{
			if ((this.D(this.rk(), "71") == 0) && ((this.m_iIndustryType == 2) && ((this.rS() == 1) || (this.rS() == 7))))
			{
				throw new vC(593, "POSConditionCode value of 71 is not applicable to Visa Lodging transactions.");
			}
			bool flag;
			if (this.m_iIndustryType == 2)
			{
				if (((this.rS() != 4) && (this.rS() != 5)) && (this.rS() != 6))
				{
					flag = false;
				}
				else
				{
					if ((this.g() != 2) && !(this.g() == 4))
					{
						flag = true;
					}
					else
					{
						flag = false;
					}
				}
			}
			else
			{
				flag = false;
			}
			if (flag)
			{
				throw new vC(593, "ProgramIndicator must be set to either 2 or 4 for Discover card Lodging transactions.");
			}
			return base.Br();
		}

		public override void BL(string status)
		{
			if (eventsibc != null)
				eventsibc.FireStatus(status);
		}

		public override void B(int code, string status)
		{
			if (eventsibc != null)
				eventsibc.FireError(code, status);
		}

		public override void v(int port, string host)
		{
			if (eventsibc != null)
				eventsibc.FireConnected(port, host);
		}

		public override void y(int port, string host)
		{
			if (eventsibc != null)
				eventsibc.FireDisconnected(port, host);
		}

		public override void BI(byte[] buffer)
		{
			if (eventsibc != null)
				eventsibc.FireDataPacketIn(buffer);
		}

		public override void BB(byte[] buffer)
		{
			if (eventsibc != null)
				eventsibc.FireDataPacketOut(buffer);
		}
	}
}
