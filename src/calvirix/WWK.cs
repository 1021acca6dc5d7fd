/*
 * Builds one kind of card transaction request and parses its reply. Setters and the named-property
 * handler j store request values in BitPad fields. Dr writes them into a FieldList as segments
 * separated by byte 28, and Dm splits the reply into the dgw result object. z resets every request
 * field to its default. SK and Li clear dgw before calling base.SK or R, so result fields from an
 * earlier reply are not carried over. Hotel values arrive only through ParseHotelDataAggregate.
 * Callbacks are forwarded to a WaK owner when the creator is one.
 */
namespace calvirix
{
	internal sealed class WWK : ZW
	{
		private WaK owner = null;
		public WWn dgw = new WWn();
		private BitPad approvalCode = new BitPad();
		private BitPad transactionAmount = new BitPad();
		private BitPad aci = new BitPad();
		private BitPad settlementAmount = new BitPad();
		private BitPad transactionId = new BitPad();
		private BitPad validationCode = new BitPad();
		/// <summary>
		/// Kept in the range 0 to 3 by k(int). When SS() is 4 or 6, Dr uses it to pick the default
		/// condition code.
		/// </summary>
		private int directMarketingType;
		private BitPad currencyCode = new BitPad();
		private BitPad totalAuthorizedAmount = new BitPad();
		private StringList reservedFields = new StringList();
		/// <summary>
		/// Three slots, filled by ee. z refills them from "V4D001".
		/// </summary>
		private StringList versionFields = new StringList();
		private BitPad avsResult = new BitPad();
		private BitPad eci = new BitPad();
		private bool isOnlineRefund;
		private bool isCof;
		/// <summary>
		/// Set to "2" by z and written into every request by Dr.
		/// </summary>
		protected internal BitPad pinCapability = new BitPad();
		protected internal BitPad posEntryMode = new BitPad();
		protected internal BitPad posConditionCode = new BitPad();
		protected internal BitPad arrivalDate = new BitPad();
		protected internal BitPad cardholderName = new BitPad();
		protected internal BitPad departureDate = new BitPad();
		protected internal BitPad extraCharges = new BitPad();
		protected internal BitPad invoiceNumber = new BitPad();
		protected internal bool noShow;
		protected internal int prestigiousIndicator;
		protected internal int programIndicator;
		protected internal BitPad referenceNumber = new BitPad();
		protected internal BitPad roomNumber = new BitPad();
		protected internal BitPad roomRate = new BitPad();
		protected internal int stayDuration;
		/// <summary>
		/// Holds "M" or a space, set by u(bool), the HealthCare property and z. Dr writes its first
		/// character into the R014 block.
		/// </summary>
		protected internal BitPad msdi = new BitPad();
		public WWK(object ac, object ad) : base(ac, ad)
		{
			if (ac is WaK)
			this.owner = (WaK) ac;
			// As in the other wrappers, an ru from z during construction is swallowed.
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}
		public override void Dq(string ac)
		{
			if (this.owner != null)
			this.owner.FireStatus(ac);
		}
		public override void f(int ac, string ad)
		{
			if (this.owner != null)
			this.owner.FireError(ac, ad);
		}
		public override void D(int ac, string ad)
		{
			if (this.owner != null)
			this.owner.FireConnected(ac, ad);
		}
		public override void t(int ac, string ad)
		{
			if (this.owner != null)
			this.owner.FireDisconnected(ac, ad);
		}
		public override void Da(byte[] ac)
		{
			if (this.owner != null)
			this.owner.FireDataPacketIn(ac);
		}
		public override void Dz(byte[] ac)
		{
			if (this.owner != null)
			this.owner.FireDataPacketOut(ac);
		}
		public WWn L()
		{
			return dgw;
		}
		public string i()
		{
			return approvalCode.o();
		}
		public string k()
		{
			return transactionAmount.o();
		}
		public string J()
		{
			return aci.o();
		}
		public string M()
		{
			return settlementAmount.o();
		}
		public string u()
		{
			return transactionId.o();
		}
		public string A()
		{
			return validationCode.o();
		}
		public int n()
		{
			return directMarketingType;
		}
		public bool x()
		{
			return msdi.x("M");
		}
		public string C()
		{
			return avsResult.o();
		}
		public string T()
		{
			return eci.o();
		}
		public bool Z()
		{
			return isOnlineRefund;
		}
		public string Lf()
		{
			return posEntryMode.o();
		}
		public string LL()
		{
			return posConditionCode.o();
		}
		public override int SX(int ac)
		{
			if (ac == 1) ee("V4D001");
			else ee("V4D001");
			return base.SX(ac);
		}
		public int o(string ac)
		{
			return approvalCode.k(ac);
		}
		public int J(string ac)
		{
			return transactionAmount.k(ac);
		}
		public int F(string ac)
		{
			return aci.k(ac);
		}
		public int x(string ac)
		{
			return settlementAmount.k(ac);
		}
		public int g(string ac)
		{
			return transactionId.k(ac);
		}
		public int C(string ac)
		{
			return validationCode.k(ac);
		}
		public int k(int ac)
		{
			// Only 0 to 3 are accepted. For example, 4 throws ru(-1) and leaves the previous value
			// in place.
			if ((ac < 0) || !(ac < 4)) throw new ru(-1, "Invalid DirectMarketingType.");
			directMarketingType = ac;
			return 0;
		}
		public int u(bool ac)
		{
			if (ac) msdi.k("M");
			else msdi.k(" ");
			return 0;
		}
		public int s(string ac)
		{
			return cwf.m(eci, ac, 2);
		}
		public int w(string ac)
		{
			return posEntryMode.k(ac);
		}
		public int eo(string ac)
		{
			return posConditionCode.k(ac);
		}
		/// <summary>
		/// Clears versionFields and sizes it to three. It then stores the first ad.F() token in
		/// slot 0, and the next two tokens in slots 1 and 2 only while ad.u() reports more. Any
		/// token after the third is never stored.
		/// </summary>
		public int ee(string ac)
		{
			JL ad = new JL();
			versionFields.e();
			versionFields.F(3);
			ad.T(ac, ",");
			versionFields.C(0, ad.F());
			if (ad.u())
			{
				versionFields.C(1, ad.F());
			} //end if
			if (ad.u())
			{
				versionFields.C(2, ad.F());
			} //end if
			return 0;
		}
		/// <summary>
		/// dgw is cleared before R runs, so a call that leaves dgw unfilled reads back empty
		/// results instead of the last reply's.
		/// </summary>
		public int Li()
		{
			dgw.SO();
			return ((ZK) this).R();
		}
		/// <summary>
		/// Each request field declared above is reset here. Defaults that are not empty: msdi is a
		/// space, pinCapability is "2", and the version slots come from ee("V4D001").
		/// </summary>
		public override void z()
		{
			base.z();
			SU(1);
			directMarketingType = 0;
			approvalCode.N();
			transactionAmount.N();
			aci.N();
			settlementAmount.N();
			transactionId.N();
			validationCode.N();
			currencyCode.N();
			totalAuthorizedAmount.N();
			msdi.k(" ");
			ee("V4D001");
			reservedFields.e();
			reservedFields.F(3);
			avsResult.N();
			eci.N();
			isOnlineRefund = false;
			isCof = false;
			pinCapability.k("2");
			posEntryMode.N();
			posConditionCode.N();
			arrivalDate.N();
			cardholderName.N();
			departureDate.N();
			extraCharges.N();
			invoiceNumber.N();
			noShow = false;
			prestigiousIndicator = 0;
			programIndicator = 0;
			referenceNumber.N();
			roomNumber.N();
			roomRate.N();
			stayDuration = 0;
		}
		public override int Sf()
		{
			return base.Sf();
		}
		/// <summary>
		/// Loads the XML text into a Cu parser and copies each element under the aggregate root
		/// into its field. NoShow, PrestigiousIndicator, ProgramIndicator and StayDuration pass
		/// through the scratch af. NoShow becomes true only when af.i("True") holds. Any ru is
		/// rethrown as ru 592, and fields copied before the failure keep their new values.
		/// </summary>
		private int ParseHotelDataAggregate(string ac)
		{
			int ad = 0;
			Cu ae = new Cu(this, new object());
			BitPad af = new BitPad();
			WEJ ag = new WEJ();
			try
			{
				ae.vD(true);
				ae.vG(ac);
				ag.h(ae, "/FDMSHotelDataAggregate/ArrivalDate", arrivalDate);
				ag.h(ae, "/FDMSHotelDataAggregate/CardholderName", cardholderName);
				ag.h(ae, "/FDMSHotelDataAggregate/DepartureDate", departureDate);
				ag.h(ae, "/FDMSHotelDataAggregate/ExtraCharges", extraCharges);
				ag.h(ae, "/FDMSHotelDataAggregate/InvoiceNumber", invoiceNumber);
				ag.h(ae, "/FDMSHotelDataAggregate/NoShow", af);
				if (af.i("True")) noShow = true; else noShow = false;
				ag.h(ae, "/FDMSHotelDataAggregate/PrestigiousIndicator", af);
				prestigiousIndicator = af.C();
				ag.h(ae, "/FDMSHotelDataAggregate/ProgramIndicator", af);
				programIndicator = af.C();
				ag.h(ae, "/FDMSHotelDataAggregate/ReferenceNumber", referenceNumber);
				ag.h(ae, "/FDMSHotelDataAggregate/RoomNumber", roomNumber);
				ag.h(ae, "/FDMSHotelDataAggregate/RoomRate", roomRate);
				ag.h(ae, "/FDMSHotelDataAggregate/StayDuration", af);
				ag.h(ae, "/FDMSHotelDataAggregate/MSDI", msdi);
				// af still holds StayDuration at this point, because the MSDI read above goes into
				// msdi, not af.
				stayDuration = af.C();
			}
			catch (ru)
			{
				throw new ru(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
			}
			return ad;
		}
		/// <summary>
		/// Appends four bytes that each start at 64 and gain flag bits. The first gets 32 and 4,
		/// plus 8 when base.n.w() is 0, giving 108 (otherwise 100). The second stays 64. The third
		/// gets 8, plus 4 when q(i()) is non-zero, giving 76 or 72. The fourth gets 8, 4 and 2,
		/// giving 78.
		/// </summary>
		public int eN(FieldList ac)
		{
			byte ad = 64;
			byte ae = 64;
			byte af = 64;
			byte ag = 64;
			ad |= 32;
			if (base.n.w() == 0)
			{
				ad |= 8;
			} //end if
			ad |= 4;
			if (q(this.i()) != 0)
			{
				af |= 4;
			} //end if
			af |= 8;
			ag |= 8;
			ag |= 4;
			ag |= 2;
			int ak = 0;
			ac.E(ad);
			ac.E(ae);
			ac.E(af);
			ac.E(ag);
			return ak;
		}
		/// <summary>
		/// Segment order is: type letter and header, the eN bytes, reversal kind and type digit,
		/// amount, card data, optional R014, R020 and R053 blocks, base.n data, the A0SD block,
		/// approval code, entry mode, PIN capability, condition code, and an optional currency.
		/// Defaults chosen for the entry mode and condition code are stored back through w and eo,
		/// so they persist into later requests until z or a setter replaces them.
		/// </summary>
		public override int Dr(FieldList ac)
		{
			int ad = 0;
			BitPad ae = new BitPad();
			BitPad af = new BitPad();
			bool ag = true;
			bool ak = base.SS() == 4 || base.SS() == 6;
			// When settlementAmount.C() is 0, the request is a full reversal of transactionAmount
			// with kind '3'. Otherwise it is a partial reversal for settlementAmount with kind
			// '1', and that is refused when approvalCode.A("AL") holds.
			if (settlementAmount.C() == 0)
			{
				ae.k(transactionAmount.o());
				ag = true;
			}
			else
			{
				if (approvalCode.A("AL"))
				{
					throw new ru(-1, "A Partial reversal cannot be done on a partial authorization. You must do a full reversal by setting SettlementAmount to 0.");
				}
				ae.k(settlementAmount.o());
				ag = false;
			} //end if
			af.k(totalAuthorizedAmount.o());
			// If totalAuthorizedAmount gives 0 from J() or C(), the total written later falls back
			// to transactionAmount.
			if (af.J() == 0 || af.C() == 0)
			af.k(transactionAmount.o());
			// The type letter is 'R' for an online refund, otherwise 'M' when SS() is 4 or 6,
			// otherwise 'E'. The type digit after the reversal kind picks '6', '2' or '1' by the
			// same test.
			ac.w(this.Z() ? 'R' : ak ? 'M' : 'E');
			ac.w('.');
			cwf.F(ac, w(), 12);
			cwf.g(ac, this.s(), 6);
			ac.E(28);
			eN(ac);
			ac.E(28);
			ac.w(ag ? '3' : '1');
			ac.w(this.Z() ? '6' : ak ? '2' : '1');
			ac.E(28);
			cwf.u(ac, ae.o());
			ac.E(28);
			FieldList al;
			BitPad aw;
			// When base.n.w() is 0, the number from base.K.C() is written, then bk and bj % 100 as
			// two digits each. For example, a K.Y() of 2027 becomes 27. When K.u() or K.s() holds
			// and p() is non-empty, C may replace all three from base.K.p(). Any other w() value
			// writes only L() and Y() % 100.
			if (base.n.w() == 0)
			{
				BitPad bf = new BitPad();
				BitPad bj = new BitPad();
				BitPad bk = new BitPad();
				bf.k(base.K.C());
				bk.w(base.K.L());
				bj.w(base.K.Y());
				if (base.K.u() || base.K.s())
				{
					if (q(base.K.p()) > 0)
					{
						this.C(bf, bj, bk, base.K.p());
					} //end if
				} //end if
				ac.x(bf.o());
				ac.E(28);
				cwf.u(ac, bk.C(), 2);
				cwf.u(ac, bj.C() % 100, 2);
				ac.E(28);
			}
			else
			{
				cwf.u(ac, base.K.L(), 2);
				cwf.u(ac, base.K.Y() % 100, 2);
				ac.E(28);
			} //end if
			// For R() of 4, 5, 6 or 9, the R014 block holds a space, 33 padding characters and the
			// total. For any other value except 3, it holds aci, transactionId, validationCode,
			// the msdi character and a space, then the amount (blank when R() is 2), then the
			// total. For R() of 3, no R014 is written.
			if (!(R() != 4 && R() != 6 && R() != 5) || R() == 9)
			{
				ac.x("R014");
				cwf.u(ac, " ");
				cwf.g(ac, "", 33);
				cwf.F(ac, af.o(), 12);
			}
			else if (!(R() == 3))
			{
				ac.x("R014");
				cwf.g(ac, this.J(), 1);
				cwf.g(ac, this.u(), 15);
				cwf.g(ac, A(), 4);
				ac.w(msdi.qt(0));
				ac.w(' ');
				if (R() == 2)
				{
					cwf.g(ac, "", 12);
				}
				else
				{
					cwf.F(ac, k(), 12);
				} //end if
				cwf.F(ac, af.o(), 12);
			} //end if
			// The R020 hotel block is written only when SS() is 5 and R() is 1, 2 or 7. The
			// prestige code maps 1, 2 and 3 to "D", "B" and "S"; anything else becomes a space.
			if (base.SS() == 5 && (!(R() != 1 && R() != 7) || R() == 2))
			{
				cwf.u(ac, "R020");
				cwf.m(ac, invoiceNumber.o(), 12, ' ', 1);
				cwf.m(ac, roomNumber.o(), 6, ' ', 1);
				cwf.m(ac, referenceNumber.o(), 9, ' ', 1);
				if (R() == 3) cwf.u(ac, programIndicator, 1); else cwf.F(ac, ' ');
				cwf.m(ac, arrivalDate.o(), 4, '0', 2);
				cwf.m(ac, departureDate.o(), 4, '0', 2);
				cwf.m(ac, roomRate.o(), 4, '0', 2);
				cwf.m(ac, cardholderName.o(), 26, ' ', 1);
				cwf.u(ac, stayDuration, 2);
				switch (prestigiousIndicator)
				{
				case 1:
				cwf.u(ac, "D");
				break;

				case 2:
				cwf.u(ac, "B");
				break;

				case 3:
				cwf.u(ac, "S");
				break;

				case 0:
				default:
				cwf.u(ac, " ");
				break;
				} //end switch
				// Extra charges and the no-show flag are sent only for R() 1 or 7. For R() 2, zero
				// filler and 0 are sent instead.
				if (R() == 1 || R() == 7)
				{
					cwf.h(ac, extraCharges, 6, ' ', 1);
					cwf.u(ac, noShow ? 1 : 0, 1);
				}
				else
				{
					cwf.m(ac, "", 6, '0', 1);
					cwf.u(ac, 0, 1);
				} //end if
			} //end if
			// This R053 amount pairs with Dm, which reads R053 back into dgw's approved amount.
			if (approvalCode.A("AL"))
			{
				if (!(R() == 3))
				{
					ac.x("R053");
					cwf.F(ac, k(), 12);
				} //end if
			} //end if
			if (base.n.w() == 1 || base.n.w() == 2)
			{
				base.n.Z(ac);
			} //end if
			al = new FieldList();
			if (this.Z())
			{
				cwf.p(al, "OR", "1");
			} //end if
			cwf.p(ac, "A0SD", al.u());
			ac.E(28);
			// qm(2) is applied to the copy when A("AP") or A("AL") holds. An empty result is
			// refused while dgw.n() is true; that is the flag Dm stores from the reply's first
			// token and SO clears. Anything over 6 is refused in every case.
			aw = new BitPad();
			aw.k(approvalCode.o());
			if (aw.A("AP") || aw.A("AL"))
			{
				aw.qm(2);
			} //end if
			if (dgw.n() && aw.J() == 0) throw new ru(501, "You must supply an ApprovalCode for reversal transactions.");
			if (aw.J() > 6) throw new ru(501, "Max length for the ApprovalCode is 8 characters.");
			ac.x(aw.o());
			ac.E(28);
			// The default entry mode is "10" for card-on-file, else "01" when base.K.n() holds,
			// else "90".
			if (q(Lf()) == 0)
			{
				w(isCof ? "10" : base.K.n() ? "01" : "90");
			} //end if
			ac.x(Lf());
			ac.E(28);
			ac.x(pinCapability.o());
			ac.E(28);
			// With no condition code set, SS() of 4 or 6 maps directMarketingType 2 to "04", 1 to
			// "08" and other values to "59". Otherwise the value is "00".
			if (q(this.LL()) == 0)
			{
				string cs = "00";
				if (ak)
				{
					if (this.n() == 2) cs = "04";
					else if (this.n() == 1) cs = "08";
					else cs = "59";
				}
				else
				{
					if (base.K.n())
					{
						if (base.SS() == 5) cs = "00";
						else if (!(R() != 4 && R() != 6 && R() != 5) || R() == 9) cs = "00";
						else if ((R() == 1 || R() == 7) && (q(this.C()) > 0 && this.F(this.C(), "0") != 0)) cs = "00";
					} //end if
				} //end if
				eo(cs);
			} //end if
			cwf.u(ac, this.LL());
			// The currency segment, with its own leading separator, is added only when
			// currencyCode.J() is above 0.
			if (currencyCode.J() > 0)
			{
				ac.E(28);
				cwf.g(ac, currencyCode.o(), 3);
			} //end if
			return ad;
		}
		/// <summary>
		/// dgw is cleared before the base send runs, as in Li.
		/// </summary>
		public override int SK()
		{
			dgw.SO();
			return base.SK();
		}
		/// <summary>
		/// Splits the reply at bytes 28 and 27. The first three tokens set dgw's flag (true when
		/// n(...) returns 1), then the response code, then the response text. Each later token is
		/// matched by its tag. A014 or R014 fills aci, transactionId and validationCode from
		/// positions 4, 5 and 20, matching the R014 layout Dr writes (4 + 1 = 5, 5 + 15 = 20). R053
		/// fills the approved amount. It always returns 0.
		/// </summary>
		public override int Dm(string ac)
		{
			byte[] ad = new byte[] {28, 27};
			int ae = 0;
			JL af = new JL();
			af.g(ac, ad);
			af.F(false);
			dgw.u(((rP) this).n(af.F()) == 1);
			dgw.F(af.F());
			dgw.i(af.F());
			af.F(true);
			BitPad ag = new BitPad();
			while (af.u())
			{
				ag.k(af.L());
				if (ag.A("A014") || ag.A("R014"))
				{
					dgw.F(ag.qc(4), 1);
					dgw.C(ag.qc(5), 15);
					dgw.h(ag.qc(20), 4);
				} //end if
				if (ag.A("R053"))
				{
					dgw.WG(ag.qc(4));
				} //end if
			} //end while
			return ae;
		}
		/// <summary>
		/// When ac.e() holds, each named property returns its stored text or "True"/"False".
		/// Otherwise it stores the argument. ECI is stored through s, so cwf.m applies 2 to it.
		/// HotelDataAggregate has no read branch, so every call parses ac.x(). Unknown names go to
		/// base.j.
		/// </summary>
		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("CurrencyCode"))
			{
				if (ac.e()) return currencyCode.o();
				currencyCode.k(ac.F());
				return "";
			}
			else if (ac.E("HealthCare"))
			{
				if (ac.e()) return msdi.x("M") ? "True" : "False";
				if (ac.g()) msdi.k("M");
				else msdi.k(" ");
				return "";
			}
			else if (ac.E("TotalAuthorizedAmount"))
			{
				if (ac.e()) return totalAuthorizedAmount.o();
				totalAuthorizedAmount.k(ac.F());
				return "";
			}
			else if (ac.E("AVSResult"))
			{
				if (ac.e()) return avsResult.o();
				avsResult.k(ac.F());
				return "";
			}
			else if (ac.E("ECI"))
			{
				if (ac.e()) return T();
				this.s(ac.F());
				return "";
			}
			else if (ac.E("IsOnlineRefund"))
			{
				if (ac.e()) return isOnlineRefund ? "True" : "False";
				isOnlineRefund = ac.g();
				return "";
			}
			else if (ac.E("IsCOF"))
			{
				if (ac.e()) return isCof ? "True" : "False";
				isCof = ac.g();
				return "";
			}
			else if (ac.E("PINCapability"))
			{
				if (ac.e()) return pinCapability.o();
				pinCapability.k(ac.x());
				return "";
			}
			else if (ac.E("HotelDataAggregate"))
			{
				ParseHotelDataAggregate(ac.x());
				return "";
			}
			else return base.j(ac);
		}
	}
}
