/*
 * Builds and checks healthcare authorization requests on top of SDh, holding extra medical
 * amounts, member data, a substantiation code and an eligibility flag. TB sets defaults during
 * construction. XD or C then picks the PN and Pk codes from the flags, runs ValidateHealthCare,
 * which throws vC 593 at the first broken rule, and calls base.XD. XM appends the request groups
 * to dgd with 28 and 29 between fields, Xy reads group 022 of a response into LW and
 * approvedHealthCareAmount, and XI clears that amount. Connection, data and error callbacks go to
 * an SOx owner when one was given.
 */
using System;

namespace landeRia
{
	internal sealed class SLx : SDh
	{
		/// <summary>
		/// Set only when the constructor's parent is an SOx. Otherwise it stays null and every Fire
		/// call below is skipped.
		/// </summary>
		private SOx owner;
		private bool partialAuthorization;
		private int substantiated;
		/// <summary>
		/// TB sets this to true through d(true). It steers PN, Pk, sb, group 007 and the
		/// eligibility check in ValidateHealthCare.
		/// </summary>
		private bool eligibilityAllowed;
		private vj clinicAmount = new vj();
		private vj dentalAmount = new vj();
		private vj prescriptionAmount = new vj();
		private vj visionAmount = new vj();
		private vj totalMedicalAmount = new vj();
		private vj memberData = new vj();
		/// <summary>
		/// Filled from response group 022 by Xy and cleared by XI.
		/// </summary>
		private vj approvedHealthCareAmount = new vj();
		private GF scratchBuffer = new GF();

		public SLx(object parent, object context) : base(parent, context)
		{
			if (parent is SOx)
			{
				owner = (SOx)parent;
			}
			// A vC thrown while TB applies its defaults is swallowed, so construction still
			// succeeds with whatever defaults were set before the failure.
			try
			{
				TB();
			}
			catch (vC)
			{
			}
		}

		/// <summary>
		/// Y() must return an SbR, or the two casts throw InvalidCastException. The final j call
		/// stores this instance's approved healthcare amount taken from u().
		/// </summary>
		public SLm s()
		{
			SDx source = Y();
			SLm result = new SLm();
			result.XM(source.h());
			result.XS(source.N());
			result.Xo(source.x());
			result.XU(((SbR)source).i());
			result.vB(source.MN());
			result.Xc(source.d());
			result.XW(source.b());
			result.Xk(source.t());
			result.a(source.i());
			result.t(source.m());
			result.XQ(source.q());
			result.XA(((SbR)source).P());
			result.u(source.V());
			result.XZ(source.a());
			result.i(source.P());
			result.vJ(source.w());
			result.vT(source.Y());
			result.vG(source.u());
			result.vL(source.Mh());
			result.vI(source.MM());
			result.j(u());
			return result;
		}

		public override void Xr(byte[] data)
		{
			if (owner != null) owner.FireDataPacketIn(data);
		}

		public override void Xf(byte[] data)
		{
			if (owner != null) owner.FireDataPacketOut(data);
		}

		public override void B(int code, string description)
		{
			if (owner != null) owner.FireError(code, description);
		}

		/// <summary>
		/// The base handler runs before FireConnected is raised, and the same order is used for
		/// disconnects.
		/// </summary>
		public override void v(int code, string description)
		{
			base.v(code, description);
			if (owner != null) owner.FireConnected(code, description);
		}

		public override void y(int code, string description)
		{
			base.y(code, description);
			if (owner != null) owner.FireDisconnected(code, description);
		}

		/// <summary>
		/// Only 1 and 4 reach XU. For example, P(4) returns XU(4) but P(2) throws vC 502.
		/// </summary>
		public int P(int industryType)
		{
			switch (industryType)
			{
				case 1:
				case 4:
					return XU(industryType);
				default:
					throw new vC(502, "Invalid IndustryType.");
			}
		}

		/// <summary>
		/// Runs the base reset first, then these defaults: industry type 1 (set twice), PN 1,
		/// eligibility on, Pk "@", e "0", substantiated 0 and several empty text settings.
		/// </summary>
		public override void TB()
		{
			base.TB();
			Xo("Q");
			// This sets industry type 1.
			this.P(1);
			this.Pb("Y");
			PN(1);
			sb(true);
			this.Pk("@");
			this.Pt("");
			this.PP("");
			this.PL("");
			this.PC("");
			Ps("");
			this.Gk.A();
			PX("");
			J.Bw();
			this.F("");
			R("");
			e("0");
			XS(0);
			this.P(1);
			d(true);
		}

		public override int XD()
		{
			// PN is eligibility plus 2 when A is set, giving 0 to 3, and dhq overrides it with 6
			// or 7. For example, eligibility on with A off gives PN(1), and dhq with A on gives
			// PN(7).
			if (eligibilityAllowed)
			{
				PN(A ? 3 : 1);
			}
			else
			{
				PN(A ? 2 : 0);
			}
			if (dhq)
			{
				PN(A ? 7 : 6);
			}
			// Pk becomes N without eligibility. When J.O() is true it becomes M if cm() or cL()
			// has a non-zero TL, but @ if dhq is set. When J.O() is false it becomes @ only if
			// TL(cK()) is 0. In every other case the earlier value stays.
			if (!eligibilityAllowed)
			{
				this.Pk("N");
			}
			else if (J.O())
			{
				if (TL(cm()) > 0 || TL(cL()) > 0) this.Pk("M");
				if (dhq) this.Pk("@");
			}
			else if (TL(cK()) == 0)
			{
				this.Pk("@");
			}
			if (dgi == 0)
			{
				this.Pt("1");
			}
			// This runs before dhq is cleared. CI gets "F" only when fv() is 0, dhq is set,
			// TL(YP()) is 0 and dhn.Y(J) is 2 or 8.
			if (fv() == 0 && dhq && TL(YP()) == 0 && (dhn.Y(J) == 2 || dhn.Y(J) == 8))
			{
				CI("F");
			}
			// Clearing A and dhq after they have chosen the codes makes them apply to one
			// submission only.
			A = false;
			dhq = false;
			sb(sk());
			// Its return value is ignored. A failed rule throws, so base.XD runs only for a
			// request that passed every check.
			ValidateHealthCare();
			return base.XD();
		}

		/// <summary>
		/// Second submission path: PN is 11 when A is set, else 10, e is forced to "0" and Pb to
		/// "Y". Unlike XD, it neither reads nor clears dhq, and it clears A only after validation.
		/// </summary>
		public int C()
		{
			PN(A ? 11 : 10);
			if (TL(cK()) == 0)
			{
				this.Pk("@");
			}
			e("0");
			this.Pb("Y");
			sb(sk());
			ValidateHealthCare();
			A = false;
			return base.XD();
		}

		/// <summary>
		/// The base text goes into the SDm, Xp() is added three times when its TL is above 0, then
		/// "M" and the substantiated value are added. The result is read back from LW after ch, not
		/// from baseResult.
		/// </summary>
		public override string XE()
		{
			SDm aggregate = new SDm();
			string baseResult = base.XE();
			aggregate.ci(baseResult);
			if (TL(Xp()) > 0)
			{
				aggregate.yi(Xp());
				aggregate.yo(Xp());
				aggregate.Kr(Xp());
			}
			aggregate.Ko("M");
			aggregate.Kt(this.x());
			aggregate.ch(this.LG);
			return this.LG.K();
		}

		public string t()
		{
			return clinicAmount.K();
		}

		public string R()
		{
			return dentalAmount.K();
		}

		public string i()
		{
			return this.prescriptionAmount.K();
		}

		public string O()
		{
			return visionAmount.K();
		}

		public string P()
		{
			return this.totalMedicalAmount.K();
		}

		public bool l()
		{
			return partialAuthorization;
		}

		public string e()
		{
			return this.memberData.K();
		}

		public string u()
		{
			return approvedHealthCareAmount.K();
		}

		public int x()
		{
			return this.substantiated;
		}

		public bool sk()
		{
			return eligibilityAllowed;
		}

		/// <summary>
		/// Every medical amount setter passes 12 and 2 to Q, while member data passes 199 and 0.
		/// </summary>
		public int s(string value)
		{
			return Q(clinicAmount, value, 12, 2);
		}

		public int C(string value)
		{
			return Q(dentalAmount, value, 12, 2);
		}

		public int w(string value)
		{
			return Q(this.prescriptionAmount, value, 12, 2);
		}

		public int m(string value)
		{
			return Q(visionAmount, value, 12, 2);
		}

		public int Y(string value)
		{
			return Q(this.totalMedicalAmount, value, 12, 2);
		}

		/// <summary>
		/// Only stored here. XM writes group 026 from it for card types 1 and 2.
		/// </summary>
		public int b(bool value)
		{
			partialAuthorization = value;
			return 0;
		}

		public int t(string value)
		{
			return Q(this.memberData, value, 199, 0);
		}

		public int N(int value)
		{
			// Accepts only 0, 1 or 2. N(3) or N(-1) throws vC 503 and keeps the old value. XM
			// writes the value in group 037 for card type 2.
			if (value < 0 || value > 2) throw new vC(503, "Invalid value for Substantiated. Must be 0, 1, or 2.");
			this.substantiated = value;
			return 0;
		}

		public int d(bool value)
		{
			eligibilityAllowed = value;
			return 0;
		}

		public override int XI()
		{
			// Drops the amount parsed from the previous response before the base runs.
			approvedHealthCareAmount.A();
			return base.XI();
		}

		private int ValidateHealthCare()
		{
			fE();
			int cardType = dhn.Y(J);
			// The first character of E must be N, P, R, Y or I. For I, the g() values of dgg, I,
			// base.B, G and base.L must all be non-zero.
			switch (E.TA(0))
			{
				case 'N':
				case 'P':
				case 'R':
				case 'Y':
					break;
				case 'I':
					if (!(dgg.g() != 0 && I.g() != 0 && base.B.g() != 0 && G.g() != 0) || base.L.g() == 0) throw new vC(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
					break;
				default:
					throw new vC(593, "Invalid ACI.");
			}
			// At least one of J.F() and J.N() must have a non-zero TL.
			if (TL(J.F()) == 0 && TL(J.N()) == 0) throw new vC(593, "You must specify track data or a card number to authorize a transaction.");
			// cH() values 10 and 11 skip the non-zero amount rule but require eligibility to be
			// allowed.
			if (cH() != 10 && !(cH() == 11))
			{
				if (H.h() == 0) throw new vC(593, "You must send a non-zero TransactionAmount.");
			}
			if (cH() == 10 || cH() == 11)
			{
				if (!sk()) throw new vC(593, "Card Not Present Eligibility Transactions are not allowed.");
			}
			// Name, City and State must either all be set with none starting with a space, or all
			// have TL 0. For example, Name and City set with an empty State throws.
			if (TL(base.s()) > 0 && TL(((SDC)this).m()) > 0 && TL(z()) > 0)
			{
				if (base.s()[0] == ' ') throw new vC(593, "Merchant.Name cannot start with a space.");
				if (((SDC)this).m()[0] == ' ') throw new vC(593, "Merchant.City cannot start with a space.");
				if (z()[0] == ' ') throw new vC(593, "Merchant.State cannot start with a space.");
			}
			else if (!(TL(base.s()) == 0 && TL(((SDC)this).m()) == 0) || TL(z()) != 0) throw new vC(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
			if (fr() == 0) throw new vC(593, "The TransactionNumber cannot be 0.");
			// The total is required unless cH() is 6, 7, 10 or 11.
			if (this.totalMedicalAmount.g() == 0 && (cH() != 6 && cH() != 7 && cH() != 10 && !(cH() == 11))) throw new vC(593, "You must set the TotalMedicalAmount for HealthCare transactions.");
			// Throws only when all four extra amounts have a g() above 0, so at most three may be
			// set.
			if (visionAmount.g() > 0 && this.prescriptionAmount.g() > 0 && clinicAmount.g() > 0 && dentalAmount.g() > 0) throw new vC(593, "You may set up to three additional amounts Currently all four (Prescription, Vision, Dental, and Clinic) amounts are specified.");
			// Two ceilings on h() values: the total may not exceed H, and the four extras together
			// may not exceed the total. For example, extras of 10, 0, 5 and 0 against a total of
			// 12 throw.
			if (this.totalMedicalAmount.h() > H.h()) throw new vC(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");
			if (this.prescriptionAmount.h() + clinicAmount.h() + dentalAmount.h() + visionAmount.h() > this.totalMedicalAmount.h()) throw new vC(593, "The sum of all additional healthcare amounts cannot exceed the TotalMedicalAmount.");
			// Applies when Uw() is true and j() is set: card types 1 and 7 then need cB().
			if (Uw() && TL(j()) > 0)
			{
				if (cardType == 1 || cardType == 7)
				{
					if (TL(cB()) == 0)
					{
						throw new vC(593, "For Healthcare Visa MIT transactions you must specify the POSEnvironmentIndicator.");
					}
				}
			}
			// Reached only when no rule threw.
			return 0;
		}

		public override int XM()
		{
			int cardType = wX(J);
			// cH() picks the code passed to wI. For example, 10 gives "5M", and any value not
			// listed, such as 1, falls through to "54".
			switch (cH())
			{
				case 6:
					wI("CR");
					break;
				case 7:
					wI("CS");
					break;
				case 10:
					wI("5M");
					break;
				case 11:
					wI("6M");
					break;
				case 0:
					wI("56");
					break;
				case 2:
					wI("66");
					break;
				case 3:
					wI("64");
					break;
				default:
					wI("54");
					break;
			}
			dgd.b(28);
			// cm() and cL() are written through dhn.d with 19 and 9, and a single space goes
			// between them only when both have a non-zero TL.
			dhn.d(dgd, cm(), 19, '\0', 0);
			if (TL(cm()) != 0 && TL(cL()) != 0)
			{
				dgd.Y(' ');
			}
			dhn.d(dgd, cL(), 9, '\0', 0);
			dgd.b(28);
			dgd.b(28);
			dhn.TB(dgd, cS());
			dgd.b(28);
			dgd.b(28);
			// Only card types 1 and 7 add " M00" to this field.
			if (cardType == 1 || cardType == 7)
			{
				dgd.P(" M00");
			}
			dgd.b(28);
			// When fx() is 4 the middle merchant field comes from SDC.d() instead of SDC.m().
			// Either way, the three fields are written with 25, 13 and 2 only if at least one of
			// them has a TL above 0.
			if (fx() == 4)
			{
				if (!(TL(base.s()) <= 0 && TL(((SDC)this).d()) <= 0) || TL(z()) > 0)
				{
					dhn.P(dgd, base.s(), 25);
					dhn.P(dgd, ((SDC)this).d(), 13);
					dhn.P(dgd, z(), 2);
				}
			}
			else
			{
				if (!(TL(base.s()) <= 0 && TL(((SDC)this).m()) <= 0) || TL(z()) > 0)
				{
					dhn.P(dgd, base.s(), 25);
					dhn.P(dgd, ((SDC)this).m(), 13);
					dhn.P(dgd, z(), 2);
				}
			}
			dhn.Tr(dgd, 28);
			// The first branch needs E to match "I" and all five values to be set. The second
			// writes dgf for card types 1 and 7 when Uw() and j() are set. All three branches end
			// with dhn.Tr(dgd, 28).
			if (E.Tf("I") && dgg.g() > 0 && G.g() > 0 && base.L.g() > 0 && I.g() > 0 && base.B.g() > 0)
			{
				dhn.U(dgd, dgg, 15, ' ', 1);
				dhn.Tr(dgd, 28);
				dhn.R(dgd, I, 6);
				dhn.R(dgd, G, 6);
				dhn.R(dgd, base.L, 6);
				dhn.R(dgd, base.B, 12);
			}
			else if (Uw() && TL(j()) > 0 && (cardType == 1 || cardType == 7))
			{
				dhn.U(dgd, dgf, 15, ' ', 1);
				dhn.Tr(dgd, 28);
			}
			else
			{
				dhn.Tr(dgd, 28);
			}
			dhn.Tr(dgd, 28);
			if (J.O())
			{
				// Group 007 is skipped in two cases. The first is fx() 4 with D(cK(), "N") at 0
				// and D(ci(), ...) at 0 for "2" or "3". The second is card type 1 or 7 with
				// eligibility allowed and TL(Yc()) at 0.
				bool skipVerification = !(fx() != 4 || this.D(cK(), "N") != 0 || this.D(ci(), "2") != 0 && this.D(ci(), "3") != 0) || (cardType == 1 || cardType == 7) && eligibilityAllowed && !(TL(Yc()) > 0);
				if (!skipVerification)
				{
					vj verificationValue = new vj();
					// The value is three spaces when fv() is 0 and Yc() is set, otherwise J.P(). A
					// g() of 0 becomes three spaces, above 4 calls TZ(4), and below 3 calls TZ(3).
					if (fv() == 0 && TL(Yc()) > 0) verificationValue.TI("   "); else verificationValue.TI(J.P());
					if (verificationValue.g() == 0) verificationValue.A("   ");
					if (verificationValue.g() > 4) verificationValue.TZ(4);
					if (verificationValue.g() < 3) verificationValue.TZ(3);
					dhn.TB(dgd, "007");
					// Um() supplies a two-character prefix if set. Otherwise the prefix is
					// SPv.PG(J.h()) followed by '1' when D of it against "1" is 0, else '0'. In
					// both branches a three-character value gets one space after the prefix.
					if (TL(this.Um()) > 0)
					{
						dhn.P(dgd, this.Um(), 2);
						if (verificationValue.g() == 3)
						{
							dgd.Y(' ');
						}
					}
					else
					{
						scratchBuffer.BX();
						scratchBuffer.w(SPv.PG(J.h()));
						dhn.TB(dgd, scratchBuffer.BI());
						if (this.D(scratchBuffer.BI(), "1") == 0)
						{
							dhn.TX(dgd, '1');
						}
						else
						{
							dhn.TX(dgd, '0');
						}
						if (verificationValue.g() == 3)
						{
							dhn.TX(dgd, ' ');
						}
					}
					dhn.Tv(dgd, verificationValue);
					dgd.b(29);
				}
			}
			// Group 014 needs base.M set, and either dgi other than 4 and 5 or fv() not 0.
			if (base.M.g() > 0 && (!(dgi == 4 || dgi == 5) || fv() != 0))
			{
				dgd.P("014");
				dhn.P(dgd, ci(), 1);
				dgd.b(29);
			}
			// amountCount counts the total plus each extra amount that is set, and each of the
			// slots from amountCount up to 3 gets one Tp(5, 28) call. For example, total plus
			// prescription gives amountCount 2 and two Tp calls, and the vision-only branch leaves
			// amountCount at 1, so three Tp calls follow.
			dgd.P("022");
			if (cH() != 6 && cH() != 7 && cH() != 10 && !(cH() == 11))
			{
				int amountCount = 1;
				if ((cardType == 1 || cardType == 7) && visionAmount.h() > 0 && this.prescriptionAmount.h() + clinicAmount.h() + dentalAmount.h() == 0)
				{
					this.U(dgd, "00", "4V", this.O());
				}
				else
				{
					this.U(dgd, "00", "4S", this.P());
					this.U(dgd, "00", "4U", this.i());
					this.U(dgd, "00", "4V", this.O());
					this.U(dgd, "00", "4W", this.t());
					this.U(dgd, "00", "4X", R());
					if (TL(this.i()) > 0) amountCount++;
					if (TL(this.O()) > 0) amountCount++;
					if (TL(this.t()) > 0) amountCount++;
					if (TL(R()) > 0) amountCount++;
				}
				for (int index = amountCount; index < 4; index++)
				{
					dgd.Tp(5, 28);
				}
			}
			dgd.b(29);
			// Member data goes out only for card types 2 and 4.
			if (TL(e()) > 0 && (cardType == 2 || cardType == 4))
			{
				dgd.P("023");
				dhn.TB(dgd, e());
				dgd.b(28);
				dgd.b(29);
			}
			// Group 026 carries a fixed 'A' and is written only for card types 1 and 2.
			if (l() && (cardType == 1 || cardType == 2))
			{
				dgd.P("026");
				dgd.Y('A');
				dgd.b(28);
				dgd.b(29);
			}
			// mZ() runs before UH() is written with 12.
			if (TL(this.US()) > 0 || TL(this.UL()) > 0)
			{
				mZ();
				dgd.P("027");
				dhn.P(dgd, UH(), 12);
				dgd.b(29);
			}
			// Card type 1 gets an empty group 034, and card type 2 gets group 037 with the
			// substantiated value.
			if (cardType == 1)
			{
				dgd.P("034");
				dgd.b(29);
			}
			if (cardType == 2)
			{
				dgd.P("037");
				dgd.C(this.x());
				dgd.b(29);
			}
			// After wY, each optional group writes its 29 before its code, while the groups above
			// write it after.
			wY(dgd);
			if (TL(fJ()) > 0)
			{
				dgd.b(29);
				dgd.P("049");
				dhn.TB(dgd, fJ());
				dhn.Tr(dgd, 28);
			}
			// Groups 056 through 083 need fv() to be 0 and most are limited by card type. Groups
			// 075 and 074 have no value check on card type, and 074 writes only its code.
			if (fv() == 0 && (cardType == 1 || cardType == 7) && TL(co()) > 0)
			{
				dgd.b(29);
				dgd.P("056");
				dhn.TB(dgd, co());
			}
			if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(qj()) > 0)
			{
				dgd.b(29);
				dgd.P("064");
				dhn.TB(dgd, qj());
			}
			if (fv() == 0 && cardType == 2 && TL(YP()) > 0)
			{
				dgd.b(29);
				dgd.P("067");
				dhn.TB(dgd, YP());
			}
			if (fv() == 0 && TL(qH()) > 0)
			{
				dgd.b(29);
				dgd.P("075");
				dhn.TB(dgd, qH());
				dhn.Tr(dgd, 28);
			}
			if (fv() == 0 && (cardType == 1 || cardType == 7) && TL(cB()) > 0)
			{
				dhn.Tr(dgd, 29);
				dgd.P("071");
				dhn.TB(dgd, cB());
			}
			if (fv() == 0 && cardType == 2)
			{
				dhn.Tr(dgd, 29);
				dgd.P("074");
			}
			if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(qT()) > 0)
			{
				dgd.b(29);
				dgd.P("083");
				dhn.TB(dgd, qT());
				dhn.Tr(dgd, 28);
			}
			// The buffer is finished with dhn.Tr(dgd, 3), and dhn.m(dgd) supplies the return
			// value.
			dhn.Tr(dgd, 3);
			return dhn.m(dgd);
		}

		public override int Xy(GF response)
		{
			base.Xy(response);
			GF groupId = new GF();
			Gx tokenizer = new Gx();
			// The tokenizer is built over the response with 28 and 29 as separators. Two s() calls
			// are made before the loop starts reading group codes.
			byte[] separators = new byte[] { 28, 29 };
			tokenizer.b(response.BI(), separators);
			tokenizer.b(false);
			tokenizer.s();
			tokenizer.s();
			while (tokenizer.w())
			{
				groupId.w(tokenizer.s());
				if (groupId.d("022"))
				{
					vj amount = new vj();
					vj amountType = new vj();
					// Group 022 is read as four entries of four s() results each: type, one
					// skipped, sign marker and amount. Type 10 goes to LW, and types 01 and 02 go
					// to approvedHealthCareAmount. For example, entry 01, x, D, 1500 stores -1500.
					for (int index = 0; index < 4; index++)
					{
						amount.A();
						amountType.TI(tokenizer.s());
						tokenizer.s();
						try
						{
							// An empty or null sign token throws inside the try, and the exception
							// is ignored, so the amount stays unsigned.
							if (tokenizer.s()[0] == 'D') amount.TI("-");
						}
						catch (System.Exception)
						{
						}
						amount.A(tokenizer.s());
						if (amountType.Tf("10"))
						{
							this.LW.TI(amount.K());
						}
						else if (amountType.Tf("01") || amountType.Tf("02"))
						{
							approvedHealthCareAmount.TI(amount.K());
						}
					}
				}
			}
			return 0;
		}

		protected internal override string TT(vE setting)
		{
			// A write goes through t(), which passes 199 and 0 to Q.
			if (setting.h("HealthCareMemberData"))
			{
				if (setting.d()) return e(); else
				{
					this.t(setting.Q());
					return "";
				}
			}
			else return base.TT(setting);
		}
	}
}
