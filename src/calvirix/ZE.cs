/*
 * Drives debit requests of types 11, 13 (11 with a nonzero value in m) and 16, and their reversals
 * 71, 73 and 76. R, k, w and SU set currentTransactionType and then call R on the ZK view of this
 * object. Sf validates the request, Dr builds the request fields with F supplying the indicator
 * bytes, and Dm parses the reply into the ZP response. lastTransactionType, set when Dr finishes,
 * decides which reversal SU picks. n() and n(string) write and restore this state as
 * FDMSDetailAggregate text, and events are passed on to a WKP owner when there is one.
 */
namespace calvirix
{
	internal sealed class ZE : Zb
	{
		/// <summary>
		/// Type code of the request being built: 11, 13 or 16 for new requests and 71, 73 or 76 for
		/// reversals. Dr writes it as two ASCII digits, and p() tests it for reversal.
		/// </summary>
		private int currentTransactionType;

		/// <summary>
		/// Type of the last request Dr finished building, or the type restored by n(string). SU
		/// maps it to a reversal type, and 0 means there is nothing to reverse.
		/// </summary>
		private int lastTransactionType;

		private WKP owner = null;

		private ZP response = new ZP();

		/// <summary>
		/// Code sent on reversals. w() fills it from the response when it is empty, and Dr strips a
		/// leading AP or AL before sending it.
		/// </summary>
		private BitPad approvalCode = new BitPad();

		/// <summary>
		/// Buffer that n() clears, fills through the aggregate and returns as text.
		/// </summary>
		private BitPad detailAggregate = new BitPad();

		/// <summary>
		/// Only a WKP component receives events; with any other component the event overrides below
		/// do nothing. ru errors from the initial reset are swallowed, so construction does not
		/// fail.
		/// </summary>
		public ZE(object component, object context)
			: base(component, context)
		{
			if (component is WKP)
			{
				owner = (WKP)component;
			}
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}

		public override void Dq(string message)
		{
			if (owner != null)
			{
				owner.FireStatus(message);
			}
		}

		public override void f(int code, string description)
		{
			if (owner != null)
			{
				owner.FireError(code, description);
			}
		}

		public override void D(int code, string description)
		{
			if (owner != null)
			{
				owner.FireConnected(code, description);
			}
		}

		public override void t(int code, string description)
		{
			if (owner != null)
			{
				owner.FireDisconnected(code, description);
			}
		}

		public override void Da(byte[] data)
		{
			if (owner != null)
			{
				owner.FireDataPacketIn(data);
			}
		}

		public override void Dz(byte[] data)
		{
			if (owner != null)
			{
				owner.FireDataPacketOut(data);
			}
		}

		public ZP E()
		{
			return response;
		}

		/// <summary>
		/// Replaces the response and zeroes both type codes, so SU throws until a new request has
		/// been built.
		/// </summary>
		public override void z()
		{
			base.z();
			response = new ZP();
			response.Y();
			currentTransactionType = 0;
			lastTransactionType = 0;
		}

		/// <summary>
		/// Type 11, or 13 when m holds a nonzero value. The response status is reset through SO
		/// first, so results from an earlier request do not carry over.
		/// </summary>
		public int R()
		{
			response.SO();
			currentTransactionType = 11;
			if (m.J() > 0 && m.C() != 0)
			{
				currentTransactionType = 13;
			}
			return ((ZK)this).R();
		}

		/// <summary>
		/// Same as R() but with type 16, for which F and Dr skip the m parts.
		/// </summary>
		public int k()
		{
			response.SO();
			currentTransactionType = 16;
			return ((ZK)this).R();
		}

		/// <summary>
		/// Takes the approval code from the last response when none was set or parsed from an
		/// aggregate, then reverses.
		/// </summary>
		public int w()
		{
			if (approvalCode.J() == 0)
			{
				approvalCode.k(response.s());
			}
			return SU();
		}

		/// <summary>
		/// Maps the last type to its reversal by adding 60: 11 to 71, 13 to 73 and 16 to 76. Type 0
		/// and every other type throw before anything is sent.
		/// </summary>
		public override int SU()
		{
			int result = 0;
			response.SO();
			int previousType = lastTransactionType;
			switch (lastTransactionType)
			{
			case 0:
				throw new ru(-1, "There is no transaction to reverse.");
			case 11:
				currentTransactionType = 71;
				break;
			case 13:
				currentTransactionType = 73;
				break;
			case 16:
				currentTransactionType = 76;
				break;
			default:
				throw new ru(593, "Previous transaction is not reversible.");
			}
			try
			{
				((ZK)this).R();
			}
			catch (ru error)
			{
				// Puts the earlier type back, so a failed reversal can be tried again.
				lastTransactionType = previousType;
				throw error;
			}
			return result;
		}

		/// <summary>
		/// Writes the current request into detailAggregate and returns it, so n(string) can restore
		/// it later. Throws 532 when response.n() is false and response.s() is not empty.
		/// </summary>
		public string n()
		{
			if (!response.n() && q(response.s()) > 0)
			{
				throw new ru(532, "Cannot generate a detail aggregate for a transaction that is not available for capture.");
			}
			detailAggregate.N();
			Zr aggregate = new Zr();
			// Types 11, 13 and 21 become aggregate type 5, and 16 becomes 6. When parsed, 5 comes
			// back as 11 or 13, so a type 21 request is restored as 11 or 13.
			switch (currentTransactionType)
			{
			case 11:
			case 13:
			case 21:
				aggregate.Cw(5);
				break;
			case 16:
				aggregate.Cw(6);
				break;
			default:
				throw new ru(-1, "This type of transaction cannot be settled.");
			}
			// V adds the current two-digit year to a four-character response date.
			BitPad date = new BitPad();
			V(response.F(), date);
			// Uses response.yo() when it is not empty, otherwise the requested amount from
			// base.n(); the next line does the same.
			aggregate.T(q(response.yo()) > 0 ? response.yo() : base.n());
			aggregate.w(q(response.yo()) > 0 ? response.yo() : base.n());
			aggregate.CL(aggregate.u());
			aggregate.CY(K.g());
			aggregate.CQ(K.L());
			aggregate.CU(K.Y());
			aggregate.L(K.C());
			aggregate.mw(b.o());
			aggregate.mb(m.o());
			aggregate.Y(response.s());
			aggregate.CK(date.o());
			aggregate.Cx(base.i.o());
			aggregate.mx(base.x.o());
			aggregate.mJ(((ZK)this).n.w());
			aggregate.mg(((ZK)this).n.s());
			aggregate.mD(((ZK)this).n.x());
			aggregate.mY(((ZK)this).n.i());
			aggregate.mU(detailAggregate);
			return detailAggregate.o();
		}

		/// <summary>
		/// Restores the approval code, amount, receipt number, m, KSN, date, time, type, card and
		/// optional TransArmor values from text made by n(). Any ru error is replaced by 592, which
		/// does not say which element failed.
		/// </summary>
		public int n(string aggregateText)
		{
			int result = 0;
			Cu document = new Cu(this, new object());
			BitPad value = new BitPad();
			WEJ reader = new WEJ();
			try
			{
				document.vD(true);
				document.vG(aggregateText);
				reader.h(document, "/FDMSDetailAggregate/ResponseApprovalCode", approvalCode);
				reader.h(document, "/FDMSDetailAggregate/AuthorizedAmount", base.p);
				reader.h(document, "/FDMSDetailAggregate/DebitReceipt", b);
				reader.h(document, "/FDMSDetailAggregate/CashBack", m);
				reader.h(document, "/FDMSDetailAggregate/DebitKSN", base.x);
				reader.h(document, "/FDMSDetailAggregate/TransactionDate", value);
				// Cleared first, so an aggregate without TransactionDate leaves the date empty
				// instead of keeping an earlier one.
				g.N();
				if (value.J() > 0)
				{
					g.k(value.o());
					value.E(0, 4);
					g.l(4);
					g.p(value.o());
				}
				reader.h(document, "/FDMSDetailAggregate/TransactionTime", base.i);
				reader.h(document, "/FDMSDetailAggregate/TransactionType", value);
				// Depends on m having been read above: type 5 becomes 13 when m is nonzero,
				// otherwise 11. Type 6 becomes 16, and any other value is used as read. Both type
				// fields are set so SU can reverse the restored request.
				if (value.C() == 5)
				{
					if (m.J() > 0 && m.C() != 0)
					{
						currentTransactionType = 13;
						lastTransactionType = 13;
					}
					else
					{
						currentTransactionType = 11;
						lastTransactionType = 11;
					}
				}
				else if (value.C() == 6)
				{
					currentTransactionType = 16;
					lastTransactionType = 16;
				}
				else
				{
					currentTransactionType = value.C();
					lastTransactionType = value.C();
				}
				K.J(reader.L(document, "/FDMSDetailAggregate/CardNumber"));
				reader.h(document, "/FDMSDetailAggregate/CardExpMonth", value);
				K.w(value.C());
				reader.h(document, "/FDMSDetailAggregate/CardExpYear", value);
				K.g(value.C());
				reader.h(document, "/FDMSDetailAggregate/CardEntryDataSource", value);
				K.i(value.C());
				// TransArmor elements are read only when the aggregate contains TransArmorMode.
				if (document.vY("/FDMSDetailAggregate/TransArmorMode"))
				{
					reader.h(document, "/FDMSDetailAggregate/TransArmorMode", value);
					((ZK)this).n.F(value.C());
					reader.h(document, "/FDMSDetailAggregate/TransArmorToken", value);
					((ZK)this).n.w(value.o());
					reader.h(document, "/FDMSDetailAggregate/TransArmorProviderId", value);
					((ZK)this).n.s(value.o());
					reader.h(document, "/FDMSDetailAggregate/TransArmorTokenType", value);
					((ZK)this).n.J(value.o());
				}
			}
			catch (ru)
			{
				throw new ru(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
			}
			return result;
		}

		/// <summary>
		/// Track 1 entry is rejected. Swiped entry needs stripe data unless reversing, and manual
		/// entry needs a card number. Types 11 and 13 also need swiped entry, a receipt number and
		/// a 16-character PIN. The base checks run last.
		/// </summary>
		public override int Sf()
		{
			if (K.u())
			{
				throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for debit transactions.");
			}
			if (K.s() && q(K.p()) == 0 && !p())
			{
				throw new ru(593, "The Card's Entry Data Source indicates Track2 data present, but the Magnetic Stripe is empty.");
			}
			if (K.n() && q(K.C()) == 0)
			{
				throw new ru(593, "The Card's Entry Data Source is set to manual entry, but the Card Number is empty.");
			}
			if (currentTransactionType == 11 || currentTransactionType == 13)
			{
				if (K == null)
				{
					throw new ru(593, "The Card property cannot be null.");
				}
				if (!K.s())
				{
					throw new ru(593, "Debit card sale transactions must be sent with track2 data. Track1 data is not allowed and a debit sale cannot be manually keyed.");
				}
				if (b.J() == 0)
				{
					throw new ru(593, "You must set the ReceiptNumber to make a debit sale transaction.");
				}
				if (U.J() == 0 && !p())
				{
					throw new ru(593, "You must set the EncryptedPIN property to make a debit sale transaction.");
				}
				if (U.J() != 16 && !p())
				{
					throw new ru(593, "The EncryptedPIN must be exactly 16 characters in length.");
				}
			}
			return base.Sf();
		}

		/// <summary>
		/// Appends eight bytes, each starting at 64 with bits added by OR; bytes 2, 6, 7 and 8 stay
		/// 64. Example: a swiped type 11 request with n.w() equal to 0 and empty m gives 112, 64,
		/// 72, 79, 124, 64, 64, 64.
		/// </summary>
		public int F(FieldList packet)
		{
			byte indicator1 = 64;
			byte indicator2 = 64;
			byte indicator3 = 64;
			byte indicator4 = 64;
			byte indicator5 = 64;
			byte indicator6 = 64;
			byte indicator7 = 64;
			byte indicator8 = 64;
			indicator1 |= 32;
			// Manual entry or a reversal sets bit 4, plus bit 8 unless n.w() is 1. Any other entry
			// sets bit 16 unless n.w() is 1.
			if (K.n() || p())
			{
				if (((ZK)this).n.w() != 1)
				{
					indicator1 |= 8;
				}
				indicator1 |= 4;
			}
			else if (((ZK)this).n.w() != 1)
			{
				indicator1 |= 16;
			}
			// A reversal sets bit 4 only when an approval code is present. A new request sets bit
			// 8, and a nonzero n.w() also sets bit 8.
			if (p())
			{
				if (approvalCode.J() > 0)
				{
					indicator3 |= 4;
				}
			}
			else
			{
				indicator3 |= 8;
			}
			if (((ZK)this).n.w() != 0)
			{
				indicator3 |= 8;
			}
			indicator4 |= 8;
			indicator4 |= 4;
			indicator4 |= 2;
			indicator4 |= 1;
			indicator5 |= 32;
			indicator5 |= 16;
			indicator5 |= 8;
			indicator5 |= 4;
			// Bit 2 is set when m is not empty, except for type 16, matching the check at the end
			// of Dr.
			if (m.J() > 0 && currentTransactionType != 16)
			{
				indicator5 |= 2;
			}
			int result = 0;
			packet.E(indicator1);
			packet.E(indicator2);
			packet.E(indicator3);
			packet.E(indicator4);
			packet.E(indicator5);
			packet.E(indicator6);
			packet.E(indicator7);
			packet.E(indicator8);
			return result;
		}

		/// <summary>
		/// Builds the fields in order, separated by byte 28: 'E.', two cwf values, indicators, type
		/// digits, amount, card data, optional extra data, approval code, entry code, fixed values,
		/// PIN, date and time, L(), then optional m.
		/// </summary>
		public override int Dr(FieldList packet)
		{
			int result = 0;
			// For example, 13 gives '1','3' and 71 gives '7','1'; codes from 0 to 99 fit.
			char typeTens = (char)(currentTransactionType / 10 + 48);
			char typeUnits = (char)(currentTransactionType % 10 + 48);
			// A new swiped request parses the stripe into card number and expiry first.
			if (K.s() && !p())
			{
				h();
			}
			// A new request is stamped with the current date and time. A reversal keeps the stored
			// values from the original request or from the aggregate.
			if (!p())
			{
				g.N();
				base.i.N();
				C();
			}
			packet.w('E');
			packet.w('.');
			cwf.F(packet, base.w(), 12);
			cwf.g(packet, s(), 6);
			packet.E(28);
			F(packet);
			packet.E(28);
			packet.w(typeTens);
			packet.w(typeUnits);
			packet.E(28);
			// Drops leading '0' characters until 8 remain and stores the result back, so
			// '0000012345' becomes '00012345'. A nonzero digit still beyond 8 throws.
			if (q(base.n()) > 8)
			{
				BitPad amount = new BitPad();
				amount.k(base.n());
				while (amount.J() > 8)
				{
					if (amount.A("0"))
					{
						amount.qm(1);
						continue;
					}
					throw new ru(593, "TransactionAmount must be 8 digits or less in length.");
				}
				w(amount.o());
			}
			cwf.u(packet, base.n());
			packet.E(28);
			// Sends the card number unless n.w() is 1, then two two-digit values from K.L() and
			// K.Y() % 100, so 2027 is written as 27.
			if (K.n() || p())
			{
				if (((ZK)this).n.w() != 1)
				{
					packet.x(K.C());
					packet.E(28);
				}
				cwf.u(packet, K.L(), 2);
				cwf.u(packet, K.Y() % 100, 2);
				packet.E(28);
			}
			else
			{
				// Sends the raw stripe for swiped entry unless n.w() is 1. With n.w() equal to 1
				// nothing is sent here; any other case throws.
				if (K.s() && ((ZK)this).n.w() != 1)
				{
					packet.x(K.p());
					packet.E(28);
				}
				else
				{
					if (K.u())
					{
						throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for debit transactions.");
					}
					if (((ZK)this).n.w() != 1)
					{
						throw new ru(593, "Invalid Card Entry Data Source.");
					}
				}
			}
			bool hasAdditionalData = false;
			// When n.w() is 1 or 2, the card data goes through n.L with entry mode 2 for swiped or
			// 0 for manual; other sources throw.
			if (((ZK)this).n.w() == 1 || ((ZK)this).n.w() == 2)
			{
				hasAdditionalData = true;
				BitPad cardData = new BitPad();
				int entryMode;
				if (K.s())
				{
					cardData.k(K.p());
					entryMode = 2;
				}
				else if (K.n())
				{
					cardData.k(K.C());
					entryMode = 0;
				}
				else
				{
					if (K.u())
					{
						throw new ru(593, "Invalid Card Entry Data Source. Track1 data not supported for debit transactions.");
					}
					throw new ru(532, "Invalid Card Entry Data Source.");
				}
				((ZK)this).n.L(packet, entryMode, cardData.o(), s());
			}
			// Pads the KSN on the left with 'F' to 20 characters (16 characters get four), then
			// adds 'A066' with six zeros, and 'A068' with 211 when o() is true.
			if (!p())
			{
				hasAdditionalData = true;
				if (base.x.J() > 20)
				{
					throw new ru(593, "DebitKSN must be less than 20 characters in length.");
				}
				int padding = 20 - base.x.J();
				packet.x("A056");
				packet.s(padding, 'F');
				packet.x(base.x.o());
				packet.x("A066");
				packet.x("000000");
				if (o())
				{
					packet.x("A068");
					packet.w('2');
					packet.w('1');
					packet.w('1');
				}
			}
			// The separator after the extra data is written only if some was added.
			if (hasAdditionalData)
			{
				packet.E(28);
			}
			// Sends the code without a leading 'AP' or 'AL', so 'AP1234' goes out as '1234'.
			if (p() && approvalCode.J() > 0)
			{
				if (approvalCode.J() == 0)
				{
					throw new ru(593, "ApprovalCode is required for Debit Void transactions.");
				}
				if (approvalCode.A("AP") || approvalCode.A("AL"))
				{
					approvalCode.qm(2);
				}
				packet.x(approvalCode.o());
				packet.E(28);
			}
			// Entry code 01 for manual and 90 for swiped; any other source throws here.
			if (K.n())
			{
				packet.x("01");
			}
			else
			{
				if (!K.s())
				{
					throw new ru(593, "Invalid Card Entry Data Source.");
				}
				packet.x("90");
			}
			packet.E(28);
			packet.w('1');
			packet.E(28);
			packet.x("00");
			packet.E(28);
			// Reversals send sixteen '0' characters in place of the PIN.
			if (p())
			{
				packet.s(16, '0');
			}
			else
			{
				if (U.J() != 16)
				{
					throw new ru(593, "Invalid PIN length. 16-byte encrypted PIN expected.");
				}
				packet.x(U.o());
			}
			packet.E(28);
			packet.w('9');
			packet.E(28);
			packet.x(g.o());
			packet.x(base.i.o());
			packet.E(28);
			cwf.F(packet, this.L(), 6);
			// Checked again because n(string) fills m directly, without the length and numeric
			// checks of Zb.E.
			if (m.J() > 0 && currentTransactionType != 16)
			{
				if (m.J() > 5)
				{
					throw new ru(593, "CashBack cannot exceed 5 digits in length.");
				}
				if (!F(m.o()))
				{
					throw new ru(593, "CashBack must be numeric. Amounts are specified with an implied decimal.");
				}
				packet.E(28);
				packet.x(m.o());
			}
			// Set only after every check above has passed, so a request that fails to build leaves
			// the earlier type reversible.
			lastTransactionType = currentTransactionType;
			return result;
		}

		public override int SK()
		{
			response.Y();
			return base.SK();
		}

		/// <summary>
		/// Splits the reply at bytes 28 and 27. After parser.F(false), the next value sets
		/// response.u (true when n returns 1), and the following two go to response.F and
		/// response.i. Each remaining field is then checked by its prefix.
		/// </summary>
		public override int Dm(string data)
		{
			byte[] separators = new byte[2] { 28, 27 };
			int result = 0;
			JL parser = new JL();
			BitPad responseCode = new BitPad();
			parser.g(data, separators);
			parser.F(false);
			response.u(((rP)this).n(parser.F()) == 1);
			response.F(parser.F());
			response.i(parser.F());
			BitPad field = new BitPad();
			while (parser.u())
			{
				field.k(parser.L());
				// For A053 or R053, the text from index 6 goes to WG.
				if (field.A("A053") || field.A("R053"))
				{
					response.WG(field.qc(6));
				}
				else if (field.A("A066"))
				{
					// Six characters from index 4 become ZP's stored value. If 'A0SP' appears
					// later in the field, the field is cut to start there so the check below
					// handles it.
					responseCode.N();
					responseCode.a(field.qc(4), 6);
					response.o(responseCode.o());
					if (field.z("A0SP") > 0)
					{
						field.qm(field.z("A0SP"));
					}
				}
				if (field.A("A0SP") || field.A("R0SP"))
				{
					((ZK)this).n.bt(field.o());
				}
			}
			return result;
		}

		/// <summary>
		/// True only for 71, 73 and 76, the types SU sets.
		/// </summary>
		public bool p()
		{
			switch (currentTransactionType)
			{
			case 71:
			case 73:
			case 76:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// ResponseAuthorizedAmount returns response.yo() when setting.e() is true, otherwise it
		/// falls through to the base. ParseAggregate restores state from the given text and returns
		/// an empty string.
		/// </summary>
		protected internal override string j(FunctionArguments setting)
		{
			if (setting.E("ResponseAuthorizedAmount"))
			{
				if (setting.e())
				{
					return response.yo();
				}
			}
			else if (setting.E("ParseAggregate"))
			{
				n(setting.F());
				return "";
			}
			return base.j(setting);
		}
	}
}
