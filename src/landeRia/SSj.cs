/*
 * Builds the request packet for a card reversal and reads the processor's reply. It also holds the
 * request fields: approval code, amounts, reference data, hotel details and the various
 * indicators. TT reads or writes these fields by property name, and TB resets them all to
 * defaults; the constructor runs TB. BJ writes the fields in a fixed order, separated by byte 28.
 * BG splits the reply and stores the results in the SSv instance Y, which bK and Bf clear before
 * each exchange. Status, error, connection and data events go to the owning SRj only when the
 * constructor's parent is one.
 */
using System;
namespace landeRia
{
	internal sealed class SSj : zO
	{
		/// <summary>
		/// Shared result holder: BG fills it, bK and Bf clear it, and j() hands out this same
		/// instance.
		/// </summary>
		public SSv Y = new SSv();
		/// <summary>
		/// Held in the range 0 to 3 by BZ; BJ turns 1 and 2 into distinct issuer program indicators
		/// when the transaction is direct marketing.
		/// </summary>
		private int directMarketingType;
		private bool isOnlineRefund;
		private bool isCardOnFile;
		
		private vj invoiceNumber = new vj();
		private vj approvalCode = new vj();
		private vj authorizedAmount = new vj();
		private vj settlementAmount = new vj();
		private vj referenceNumber = new vj();
		private vj responseCode = new vj();
		private vj currencyCode = new vj();
		private vj avsResult = new vj();
		private vj eci = new vj();
		private vj totalAuthorizedAmount = new vj();
		private vt reservedValues = new vt();
		/// <summary>
		/// Receives up to three comma-separated parts from XI; TB seeds it with a single part.
		/// </summary>
		private vt visaDecisionManagerParts = new vt();
		
		protected internal bool noShow;
		protected internal int prestigiousIndicator;
		protected internal int programIndicator;
		/// <summary>
		/// Stays null unless the parent is an SRj, so every forwarding method below then does
		/// nothing.
		/// </summary>
		private SRj component = null;
		protected internal int stayDuration;
		protected internal vj pinCapability = new vj();
		protected internal vj posEntryMode = new vj();
		protected internal vj issuerProgramIndicator = new vj();
		protected internal vj arrivalDate = new vj();
		protected internal vj cardholderName = new vj();
		protected internal vj departureDate = new vj();
		protected internal vj extraCharges = new vj();
		protected internal vj folioNumber = new vj();
		protected internal vj hotelReferenceNumber = new vj();
		protected internal vj roomNumber = new vj();
		protected internal vj roomRate = new vj();
		protected internal vj marketSpecificIndicator = new vj();
		
		public SSj(System.Object parent, System.Object context):base(parent, context)
		{
			if (parent is SRj) component = (SRj) parent;
			
			// If TB throws vC, construction still completes and the object is left as far as TB
			// got.
			try
			{
				TB();
			}
			catch (vC)
			{
			
			}
		}
		
		public override void  BL(System.String message)
		{
			if (component != null)component.FireStatus(message);
		}
		
		public override void  B(int code, System.String description)
		{
			if (component != null)component.FireError(code, description);
		}
		
		public override void  v(int code, System.String description)
		{
			if (component != null)component.FireConnected(code, description);
		}
		
		public override void  y(int code, System.String description)
		{
			if (component != null)component.FireDisconnected(code, description);
		}
		
		public override void  BI(byte[] data)
		{
			if (component != null)component.FireDataPacketIn(data);
		}
		
		public override void  BB(byte[] data)
		{
			if (component != null)component.FireDataPacketOut(data);
		}
		
		/// <summary>
		/// This is an internal function that should not
		/// be used externally.
		/// </summary>
		/// <returns> The Service_ParameterSet_ object
		/// </returns>
		public SSv j()
		{
			return Y;
		}
		
		public System.String b()
		{
			return approvalCode.K();
		}
		
		public System.String K()
		{
			return authorizedAmount.K();
		}
		
		public System.String x()
		{
			return invoiceNumber.K();
		}
		
		public System.String s()
		{
			return settlementAmount.K();
		}
		
		public System.String h()
		{
			return referenceNumber.K();
		}
		
		public System.String i()
		{
			return responseCode.K();
		}
		
		public int t()
		{
			return directMarketingType;
		}
		
		public bool R()
		{
			// True only when the indicator holds "M", which XJ(true) or a HealthCare set writes;
			// otherwise it holds a single space.
			return marketSpecificIndicator.Tf("M");
		}
		
		public System.String C()
		{
			return avsResult.K();
		}
		
		public System.String P()
		{
			return eci.K();
		}
		
		public bool z()
		{
			return isOnlineRefund;
		}
		
		public System.String bj()
		{
			return posEntryMode.K();
		}
		
		public System.String bb()
		{
			return issuerProgramIndicator.K();
		}
		
		
		public override int BX(int value)
		{
			if (value == 1)XI("V4D001");
			else XI("V4D001");
			
			return base.BX(value);
		}
		
		public int BU(System.String value)
		{
			return approvalCode.TI(value);
		}
		
		public int Bc(System.String value)
		{
			return authorizedAmount.TI(value);
		}
		
		public int Bk(System.String value)
		{
			return invoiceNumber.TI(value);
		}
		
		public int BW(System.String value)
		{
			return settlementAmount.TI(value);
		}
		
		public int BQ(System.String value)
		{
			return referenceNumber.TI(value);
		}
		
		public int BA(System.String value)
		{
			return responseCode.TI(value);
		}
		
		public int BZ(int type)
		{
			// Only 0 to 3 are accepted; for example 4 or -1 throws vC with code -1 and keeps the
			// previous type.
			if (type < 0 || !(type < 4)) throw new vC(- 1, "Invalid DirectMarketingType.");
			directMarketingType = type;
			return 0;
		}
		
		public int XJ(bool enabled)
		{
			// Only "M" or a space is stored; BJ copies the first character of this field into the
			// R014 field.
			if (enabled) marketSpecificIndicator.TI("M");
			else marketSpecificIndicator.TI(" ");
			return 0;
		}
		
		public int XT(System.String value)
		{
			return ((zj) this).J.z(eci, value, 2);
		}
		
		public int XG(System.String value)
		{
			return posEntryMode.TI(value);
		}
		
		public int XL(System.String value)
		{
			return issuerProgramIndicator.TI(value);
		}
		
		/// <summary>
		/// Clears the parts and sizes them to three, then splits on commas. The first token is
		/// always stored; the second and third only if present, and later tokens are dropped. For
		/// example, "A,B" fills slots 0 and 1 and leaves slot 2 as m(3) set it.
		/// </summary>
		public int XI(System.String value)
		{
			Gx tokenizer = new Gx();
			
			// initialize
			visaDecisionManagerParts.Y();
			visaDecisionManagerParts.m(3);
			
			// parse apart
			tokenizer.R(value, ",");
			visaDecisionManagerParts.y(0, tokenizer.s());
			if (tokenizer.w())
			{
				visaDecisionManagerParts.y(1, tokenizer.s());
			}
			if (tokenizer.w())
			{
				visaDecisionManagerParts.y(2, tokenizer.s());
			}
			
			return 0;
		}
		
		/// <summary>
		/// Y is cleared first so that no response values from an earlier exchange remain when
		/// base.x() runs.
		/// </summary>
		public int bK()
		{
			// reset parameters
			Y.Bc();
			
			return base.x();
		}
		
		public override void  TB()
		{
			base.TB();
			
			// by default set to Auth.
			Bv(1);
			
			directMarketingType = 0;
			
			// clear out fields
			approvalCode.A();
			authorizedAmount.A();
			invoiceNumber.A();
			settlementAmount.A();
			referenceNumber.A();
			responseCode.A();
			currencyCode.A();
			totalAuthorizedAmount.A();
			
			// set MOSI to empty
			marketSpecificIndicator.TI(" ");
			
			// set the VisaDecisionManager to V4D001
			XI("V4D001");
			
			reservedValues.Y();
			reservedValues.m(3);
			avsResult.A();
			eci.A();
			isOnlineRefund = false;
			isCardOnFile = false;
			// Not cleared like the other fields but reset to "2"; BJ sends it as element 12.
			pinCapability.TI("2");
			
			// clear out the extended data fields.
			posEntryMode.A();
			issuerProgramIndicator.A();
			arrivalDate.A();
			cardholderName.A();
			departureDate.A();
			extraCharges.A();
			folioNumber.A();
			noShow = false;
			prestigiousIndicator = 0;
			programIndicator = 0;
			hotelReferenceNumber.A();
			roomNumber.A();
			roomRate.A();
			stayDuration = 0;
		}
		
		/// <summary>
		/// Begin the authorization function, after all
		/// variables have been set in IPayments object.
		/// </summary>
		/// <returns> 0 for success
		/// </returns>
		public override int Br()
		{
			return base.Br();
		}
		
		// This will insert the header bytes of the visa data
		// aggregate into the transmission packet. It always
		// returns 0.
		public int XB(GF packet)
		{
			// create headers
			byte header1 = 64;
			byte header2 = 64;
			byte header3 = 64;
			byte header4 = 64;
			
			// First byte of Header
			header1 |= 32;
			// With every flag ORed into 64, header1 becomes 64|32|8|4 = 108 when Q.Xc() is 0, and
			// 100 otherwise.
			if (Q.Xc() == 0)
			{
				header1 |= 8;
			}
			header1 |= 4;
			
			// header3 ends as 64|8 = 72, or 76 when the approval code is non-empty; header4 is
			// always 64|8|4|2 = 78, and header2 stays 64.
			if (TL(this.b()) != 0)
			{
				header3 |= 4; // 3D-Secure
			}
			header3 |= 8;
			
			header4 |= 8;
			header4 |= 4;
			header4 |= 2; // Position 2, no conversion, 4 decimals
			
			System.Int32 length = 0;
			
			packet.b(header1);
			packet.b(header2);
			packet.b(header3);
			packet.b(header4);
			
			return length;
		}
		
		/// <summary>
		/// Writes the reversal request field by field; byte 28 separates the fields, so any change
		/// to the order or widths changes the wire format. As side effects it can fill posEntryMode
		/// and issuerProgramIndicator, and those values persist until TB runs.
		/// </summary>
		public override int BJ(GF packet)
		{
			System.Int32 result = 0;
			vj reversalAmount = new vj();
			vj transactionAmount = new vj();
			System.Boolean isFullReversal = true;
			
			// Bp() values 4 and 6 count as direct marketing, for the header letter, the function
			// code and the issuer indicator.
			System.Boolean isDirectMarketing = base.Bp() == 4 || base.Bp() == 6;
			
			// build the reversal amount
			if (settlementAmount.h() == 0)
			{
				// A zero settlement amount means a full reversal of the authorized amount. For
				// example, authorized 50.00 and settlement 0 reverses 50.00 with type '3';
				// settlement 20.00 reverses 20.00 with type '1'.
				reversalAmount.TI(authorizedAmount.K());
				isFullReversal = true; // Full reversal
			}
			else
			{
				// A partial reversal is refused when approvalCode.TH("AL") holds; this is the same
				// test that later adds the R053 field.
				if (approvalCode.TH("AL"))
				{
					throw new vC(- 1, "A Partial reversal cannot be done on a partial authorization. You must do a full reversal by setting SettlementAmount to 0.");
				}
				reversalAmount.TI(settlementAmount.K());
				isFullReversal = false; // Partial reversal
			}
			
			
			// build TransactionAmount
			transactionAmount.TI(totalAuthorizedAmount.K());
			// The total authorized amount is used unless it is empty or zero, in which case the
			// authorized amount is used.
			if (transactionAmount.g() == 0 || transactionAmount.h() == 0) transactionAmount.TI(authorizedAmount.K());
			
			// ADB - Header
			packet.Y(z()?'R':isDirectMarketing?'M':'E');
			// The header letter is 'R' for an online refund, 'M' for direct marketing and 'E'
			// otherwise, followed by '.'.
			packet.Y('.');
			
			// structure
			((zj) this).J.W(packet, q(), 12);
			((zj) this).J.P(packet, w(), 6);
			packet.b(28);
			XB(packet);                   // Visa Data Aggregate
			packet.b(28);
			
			// The first character is '3' for a full reversal and '1' for a partial one. The second
			// is '6' for an online refund, '2' for direct marketing and '1' otherwise.
			packet.Y(isFullReversal?'3':'1');
			packet.Y(z()?'6':isDirectMarketing?'2':'1');
			packet.b(28);
			((zj) this).J.TB(packet, reversalAmount.K());
			packet.b(28);
			
			// When Q.Xc() is 0, the card number is sent along with the expiry. If base.J.s() or
			// base.J.x() holds and F() is non-empty, p() overwrites the number and expiry from
			// F(). Otherwise only the expiry is written.
			if (Q.Xc() == 0)
			{
				// MM, YY
				vj cardNumber = new vj();
				vj expYear = new vj();
				vj expMonth = new vj();
				
				// set for the card
				cardNumber.TI(base.J.N());
				expMonth.TJ(base.J.u());
				expYear.TJ(base.J.q());
				if (base.J.s() || base.J.x())
				{
					if (TL(base.J.F()) > 0)
					{
						p(cardNumber, expYear, expMonth, base.J.F());
					}
				}
				
				// Only the two-digit year is written; for example, 2027 % 100 gives 27.
				packet.P(cardNumber.K());
				packet.b(28);
				((zj) this).J.A(packet, expMonth.h(), 2);
				((zj) this).J.A(packet, expYear.h() % 100, 2); // only want 2 years, not 4
				packet.b(28);
			}
			else
			{
				((zj) this).J.A(packet, base.J.u(), 2);
				((zj) this).J.A(packet, base.J.q() % 100, 2); // only want 2 years, not 4
				packet.b(28);
			}
			
			// The first test holds for Bp() values 4, 5, 6 and 9, which send an R014 with blank
			// filler. Any other value except 3 sends a filled R014. Bp() 3 sends no R014 at all.
			if (!(base.Bp() != 4 && Bp() != 6 && Bp() != 5) || Bp() == 9)
			{
				packet.P("R014");
				((zj) this).J.TB(packet, " ");
				((zj) this).J.P(packet, "", 33);
				((zj) this).J.W(packet, transactionAmount.K(), 12);
			}
			else if (!(Bp() == 3))
			{
				packet.P("R014");
				((zj) this).J.P(packet, this.x(), 1); // INV. NUM
				((zj) this).J.P(packet, h(), 15); // REF. NUM
				((zj) this).J.P(packet, this.i(), 4); // RES. CODE
				packet.Y(marketSpecificIndicator.TA(0)); // MC Indicator
				packet.Y(' '); // AVS
				// For Bp() 2 the authorized-amount slot is padding instead of K().
				if (Bp() == 2)
				{
					((zj) this).J.P(packet, "", 12);
				}
				else
				{
					((zj) this).J.W(packet, K(), 12);
				}
				((zj) this).J.W(packet, transactionAmount.K(), 12);
			}
			
			// The R020 hotel block is written only for Bp() 5 that also passes cyd.du. Its fields
			// come mostly from the HotelDataAggregate property.
			if (base.Bp() == 5 && cyd.du(Bp()))
			{
				((zj) this).J.TB(packet, "R020");
				((zj) this).J.d(packet, folioNumber.K(), 12, ' ', 1); // Folio Number
				((zj) this).J.d(packet, roomNumber.K(), 6, ' ', 1); // Room Number
				((zj) this).J.d(packet, hotelReferenceNumber.K(), 9, ' ', 1);
				if (Bp() == 3) ((zj) this).J.A(packet, programIndicator, 1);
				else ((zj) this).J.TX(packet, ' ');
				((zj) this).J.d(packet, arrivalDate.K(), 4, '0', 2); // Arrival Date
				((zj) this).J.d(packet, departureDate.K(), 4, '0', 2); // Departure Date
				((zj) this).J.d(packet, roomRate.K(), 4, '0', 2); // Rate
				((zj) this).J.d(packet, cardholderName.K(), 26, ' ', 1); // Card Holder Name
				((zj) this).J.A(packet, stayDuration, 2);
				// 1 gives "D", 2 gives "B" and 3 gives "S"; 0 and any other value give a space.
				switch (prestigiousIndicator)
				{
					case 1:  
						((zj) this).J.TB(packet, "D");
						break;
					
					case 2:  
						((zj) this).J.TB(packet, "B");
						break;
					
					case 3:  
						((zj) this).J.TB(packet, "S");
						break;
					
					case 0:  
					default: 
						((zj) this).J.TB(packet, " ");
						break;
					
				}
				
				// Real extra charges and the no-show flag are sent only when cyd.da passes;
				// otherwise a zero-filled placeholder and 0 are sent.
				if (cyd.da(Bp()))
				{
					((zj) this).J.U(packet, extraCharges, 6, ' ', 1); // Extra Charges
					((zj) this).J.A(packet, noShow?1:0, 1); // No-Show
				}
				else
				{
					((zj) this).J.d(packet, "", 6, '0', 1);
					((zj) this).J.A(packet, 0, 1);
				}
			}
			
			
			// R053 carries the authorized amount when approvalCode.TH("AL") holds and Bp() is not
			// 3. BG reads the same tag back into Y.
			if (approvalCode.TH("AL"))
			{
				if (!(Bp() == 3))
				{
					// R053
					packet.P("R053");
					((zj) this).J.W(packet, K(), 12);
				}
			}
			// Q adds its own data to the packet for Xc() values 1 and 2.
			if (Q.Xc() == 1 || Q.Xc() == 2)
			{
				Q.O(packet);
			}
			
			// ADB - extended data
			GF extendedData = new GF();
			// Online refund.
			if (z())
			{
				((zj) this).J.F(extendedData, "OR", "1");
			}
			((zj) this).J.F(packet, "A0SD", extendedData.BI());
			packet.b(28);
			
			// build approval code
			vj approval = new vj();
			
			// build the approval code
			approval.TI(approvalCode.K());
			// GJ(2) is applied to codes matching "AP" or "AL" before the checks, so the length and
			// emptiness tests see the changed code.
			if (approval.TH("AP") || approval.TH("AL"))
			{
				approval.GJ(2);
			}
			
			// verify approval code
			if (Y.R() && approval.g() == 0)
				throw new vC(501, "You must supply an ApprovalCode for reversal transactions.");
			// A code longer than 6 characters throws 501.
			if (approval.g() > 6)
				throw new vC(501, "Max length for the ApprovalCode is 8 characters.");
			
			packet.P(approval.K());
			packet.b(28);
			
			if (TL(this.bj()) != 0)
			{
			}
			else
			{
				// When posEntryMode is empty, the default is "10" for card on file, "01" when
				// base.J.O() holds and "90" otherwise. XG stores it, so the next call reuses it.
				XG(isCardOnFile?"10":base.J.O()?"01":"90");
			}
			packet.P(this.bj());
			packet.b(28);
			packet.P(pinCapability.K()); // PINCapability - Element 12
			packet.b(28);
			// Issuer Program Indicator
			if (TL(this.bb()) != 0)
			{
			}
			else
			{
				// For direct marketing the default is "04" for type 2, "08" for type 1 and "59"
				// otherwise. Every other path yields "00". XL stores the result.
				System.String indicator = "00";
				if (isDirectMarketing)
				{
					if (this.t() == 2) indicator = "04";
					else if (this.t() == 1) indicator = "08";
					else indicator = "59";
				}
				else
				{
					if (base.J.O())
					{
						if (base.Bp() == 5)
							indicator = "00"; // Always 0 for hotel
						else if (!(Bp() != 4 && Bp() != 6 && Bp() != 5) || Bp() == 9)
							indicator = "00";
						else if ((Bp() == 1 || Bp() == 7) && (TL(this.C()) > 0 && this.n(this.C(), "0") != 0))
							indicator = "00";
					}
				}
				
				XL(indicator);
			}
			((zj) this).J.TB(packet, this.bb());
			// The currency code and its leading separator are added only when a currency code is
			// set.
			if (currencyCode.g() > 0)
			{
				packet.b(28);
				((zj) this).J.P(packet, currencyCode.K(), 3);
			}
			return result;
		}
		
		
		/// <summary>
		/// Y is cleared before base.Bf() for the same reason as in bK.
		/// </summary>
		public override int Bf()
		{
			// reset parameters
			Y.Bc();
			return base.Bf();
		}
		
		/// <summary>
		/// Splits the reply on bytes 28 and 27. The first three tokens go to Y's reversal flag, its
		/// response header and its message. The remaining fields are then scanned by tag.
		/// </summary>
		public override int BG(System.String response)
		{
			System.Byte[] delimiters = new System.Byte[]{28, 27};
			System.Int32 result = 0;
			
			Gx tokenizer = new Gx();
			tokenizer.b(response, delimiters);
			tokenizer.b(false); // Every 27th is Start
			
			Y.O(j(tokenizer.s()) == 1);
			Y.R(tokenizer.s());
			Y.b(tokenizer.s());
			tokenizer.b(true);
			
			vj field = new vj();
			while (tokenizer.w())
			{
				field.TI(tokenizer.m());
				
				if (field.TH("A014") || field.TH("R014"))
				{
					// The offsets match the R014 layout BJ writes: a 4-character tag, then invoice
					// (1) at offset 4, reference (15) at offset 5 and response code (4) at offset
					// 20, since 4+1=5 and 5+15=20.
					Y.d(field.TW(4), 1);
					Y.Y(field.TW(5), 15);
					Y.V(field.TW(20), 4);
				}
				
				if (field.TH("R053"))
				{
					// The text after the 4-character R053 tag becomes Y's partial authorization
					// amount.
					Y.d(field.TW(4));
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Reads the hotel fields from an XML aggregate. Any vC from parsing or reading becomes
		/// error 592. The InvoiceNumber element fills folioNumber, and NoShow is true only when the
		/// Ty("True") test on its element value holds.
		/// </summary>
		private int ParseHotelDataAggregate(System.String aggregate)
		{
			int result = 0;
			
			// parse the incoming packet
			ki parser = new ki(this, new System.Object());
			vj value = new vj();
			SPb reader = new SPb();
			
			try
			{
				parser.Wd(true);
				parser.j(aggregate);
				
				// get the nodes
				reader.j(parser, "/FDMSHotelDataAggregate/ArrivalDate", arrivalDate);
				reader.j(parser, "/FDMSHotelDataAggregate/CardholderName", cardholderName);
				reader.j(parser, "/FDMSHotelDataAggregate/DepartureDate", departureDate);
				reader.j(parser, "/FDMSHotelDataAggregate/ExtraCharges", extraCharges);
				reader.j(parser, "/FDMSHotelDataAggregate/InvoiceNumber", folioNumber);
				reader.j(parser, "/FDMSHotelDataAggregate/NoShow", value);
				if (value.Ty("True")) noShow = true;
				else noShow = false;
				reader.j(parser, "/FDMSHotelDataAggregate/PrestigiousIndicator", value);
				prestigiousIndicator = value.h();
				reader.j(parser, "/FDMSHotelDataAggregate/ProgramIndicator", value);
				programIndicator = value.h();
				reader.j(parser, "/FDMSHotelDataAggregate/ReferenceNumber", hotelReferenceNumber);
				reader.j(parser, "/FDMSHotelDataAggregate/RoomNumber", roomNumber);
				reader.j(parser, "/FDMSHotelDataAggregate/RoomRate", roomRate);
				reader.j(parser, "/FDMSHotelDataAggregate/StayDuration", value);
				reader.j(parser, "/FDMSHotelDataAggregate/MSDI", marketSpecificIndicator);
				// value still holds StayDuration here, because MSDI is read straight into
				// marketSpecificIndicator.
				stayDuration = value.h();
			}
			catch (vC)
			{
				throw new vC(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Each branch returns the field when property.d() holds; otherwise it stores the value and
		/// returns "". HotelDataAggregate always parses and returns "". Names not matched here go
		/// to the base class.
		/// </summary>
		protected internal override System.String TT(vE property)
		{
			if (property.h("CurrencyCode"))
			{
				if (property.d()) return currencyCode.K();
				else
				{
					currencyCode.TI(property.Q());
					return "";
				}
			}
			else if (property.h("HealthCare"))
			{
				if (property.d()) return marketSpecificIndicator.Tf("M")?"True":"False";
				else
				{
					if (property.C()) marketSpecificIndicator.TI("M");
					else marketSpecificIndicator.TI(" ");
					return "";
				}
			}
			else if (property.h("TotalAuthorizedAmount"))
			{
				if (property.d()) return totalAuthorizedAmount.K();
				else
				{
					totalAuthorizedAmount.TI(property.Q());
					return "";
				}
			}
			else if (property.h("AVSResult"))
			{
				if (property.d()) return avsResult.K();
				else
				{
					avsResult.TI(property.Q());
					return "";
				}
			}
			else if (property.h("ECI"))
			{
				if (property.d()) return P();
				else
				{
					XT(property.Q());
					return "";
				}
			}
			else if (property.h("IsOnlineRefund"))
			{
				if (property.d()) return isOnlineRefund?"True":"False";
				else
				{
					isOnlineRefund = property.C();
					return "";
				}
			}
			else if (property.h("IsCOF"))
			{
				if (property.d()) return isCardOnFile?"True":"False";
				else
				{
					isCardOnFile = property.C();
					return "";
				}
			}
			else if (property.h("PINCapability"))
			{
				if (property.d()) return pinCapability.K();
				else
				{
					pinCapability.TI(property.g());
					return "";
				}
			}
			else if (property.h("HotelDataAggregate"))
			{
				ParseHotelDataAggregate(property.g());
				return "";
			}
			
			return base.TT(property);
		}
	}
}
