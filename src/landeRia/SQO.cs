/*
 * Holds the fields of one card transaction detail record and converts them to and from an XML
 * detail aggregate. Integer setters check ranges and throw vC 593, and string setters go through j
 * to the SPv helper cuc with a maximum length and a format number. sz loads an aggregate: AX
 * stores the number of Revision elements in cub, then q fills the fields either from the root or
 * from one indexed Revision. Al writes the fields back into an output vj, either as a new root
 * element or, through AppendRevision, as the text given to U.TI plus one more Revision. iY and iq
 * put the fields back to their defaults.
 */
namespace landeRia
{
	internal sealed class SQO
	{
		/// <summary>
		/// Starting from iY gives every field its default; a vC thrown during that reset is caught
		/// and ignored, while other exception types still propagate.
		/// </summary>
		public SQO()
		{
			try
			{
				this.iY();
			}
			catch (vC)
			{
			}
		}

		public int K()
		{
			return this.batchNumber;
		}

		public string i()
		{
			return this.customerCode.K();
		}

		public int m()
		{
			return this.industryType;
		}

		public string V()
		{
			return this.invoiceNumber.K();
		}

		public string P()
		{
			return this.terminalCapabilities.K();
		}

		public string e()
		{
			return this.terminalCategoryCode.K();
		}

		public int a()
		{
			return this.transactionNumber;
		}

		public string O()
		{
			return this.operatorId.K();
		}

		public string s()
		{
			return this.orderNumber.K();
		}

		public string x()
		{
			return this.shipToZipCode.K();
		}

		public string C()
		{
			return this.taxAmount.K();
		}

		public string g()
		{
			return this.tppId.K();
		}

		public string Y()
		{
			return this.settlementAmount.K();
		}

		public string q()
		{
			return this.visaIdentifier.K();
		}

		public string h()
		{
			return this.authorizationIndicator.K();
		}

		public string R()
		{
			return this.mitIndicator.K();
		}

		/// <summary>
		/// Returns -1 after iY and until a DebitItemNumber is set or loaded; Al treats -1 as "omit
		/// the element".
		/// </summary>
		public int N()
		{
			return this.debitItemNumber;
		}

		public string iK()
		{
			return this.ctr.K();
		}

		public string ii()
		{
			return this.d.K();
		}

		public string im()
		{
			return this.cts.K();
		}

		public string iT()
		{
			return this.ctt.K();
		}

		public string iW()
		{
			return this.ctu.K();
		}

		public string @if()
		{
			return this.F.K();
		}

		public string iV()
		{
			return this.ctv.K();
		}

		public int iP()
		{
			return this.directMarketingType;
		}

		public string ie()
		{
			return this.aci.K();
		}

		public string ia()
		{
			return this.eci.K();
		}

		public bool iL()
		{
			return this.useEncryptionChannel;
		}

		public int iU()
		{
			return this.revisionNumber;
		}

		public string iO()
		{
			return this.H.K();
		}

		public string iJ()
		{
			return this.o.K();
		}

		public string @is()
		{
			return this.Z.K();
		}

		/// <summary>
		/// True only when a loaded PartialApproval element equals "1" or sU(true) was called; Al
		/// writes the element only in that case.
		/// </summary>
		public bool ix()
		{
			return this.cua;
		}

		/// <summary>
		/// Number of Revision elements found by the last AX or q call (via sH); 0 after iq.
		/// </summary>
		public int iC()
		{
			return this.cub;
		}

		public SPy ig()
		{
			return this.J;
		}

		/// <summary>
		/// Accepts 0 to 9 inclusive; for example 10 throws vC 593 and leaves batchNumber as it was.
		/// Returns 0 on success.
		/// </summary>
		public int l(int value)
		{
			if (value < 0 || value > 9)
			{
				throw new vC(593, "BatchNumber must be a value from 0 to 9.");
			}
			this.batchNumber = value;
			return 0;
		}

		/// <summary>
		/// String setters return whatever j returns; here the limit passed is 17.
		/// </summary>
		public int s(string value)
		{
			return this.j(this.customerCode, value, 17);
		}

		public int q(int value)
		{
			if (value < 0 || value > 3)
			{
				throw new vC(593, "Invalid IndustryType specified.");
			}
			this.industryType = value;
			return 0;
		}

		public int C(string value)
		{
			return this.j(this.invoiceNumber, value, 8);
		}

		/// <summary>
		/// Unlike most string setters, this bypasses j, so no length or format limit is passed.
		/// </summary>
		public int e(string value)
		{
			return this.terminalCapabilities.TI(value);
		}

		public int m(string value)
		{
			return this.terminalCategoryCode.TI(value);
		}

		/// <summary>
		/// Accepts 0 to 999 inclusive; 1000 or -1 throws vC 593 without changing the field.
		/// </summary>
		public int j(int value)
		{
			if (value < 0 || value > 999)
			{
				throw new vC(593, "TransactionNumber must be a value from 0 to 999.");
			}
			this.transactionNumber = value;
			return 0;
		}

		public int z(string value)
		{
			return this.j(this.operatorId, value, 4);
		}

		public int sl(string value)
		{
			return this.j(this.orderNumber, value, 25);
		}

		public int ss(string value)
		{
			return this.j(this.shipToZipCode, value, 9);
		}

		/// <summary>
		/// The amount setters (tax, settlement, food, beverage, tip) pass format 4, TPPID passes 1,
		/// and the other j-based setters use 0, explicitly or through the three-argument overload.
		/// </summary>
		public int sA(string value)
		{
			return this.j(this.taxAmount, value, 8, 4);
		}

		public int sX(string value)
		{
			return this.j(this.tppId, value, 6, 1);
		}

		public int sk(string value)
		{
			return this.j(this.settlementAmount, value, 8, 4);
		}

		public int sq(string value)
		{
			return this.j(this.visaIdentifier, value, 17, 0);
		}

		public int sp(string value)
		{
			return this.authorizationIndicator.TI(value);
		}

		public int sC(string value)
		{
			return this.j(this.mitIndicator, value, 1);
		}

		/// <summary>
		/// Range 0 to 999, so the -1 that iY stores cannot be set back through here; only iY
		/// restores it.
		/// </summary>
		public int sW(int value)
		{
			if (value < 0 || value > 999)
			{
				throw new vC(593, "DebitItemNumber must be a value from 0 to 999.");
			}
			this.debitItemNumber = value;
			return 0;
		}

		public int sT(string value)
		{
			return this.j(this.ctr, value, 6);
		}

		public int se(string value)
		{
			return this.j(this.d, value, 16);
		}

		public int sv(string value)
		{
			return this.j(this.cts, value, 1);
		}

		public int sG(string value)
		{
			return this.j(this.ctt, value, 15);
		}

		public int sf(string value)
		{
			return this.j(this.ctu, value, 8, 4);
		}

		public int so(string value)
		{
			return this.j(this.F, value, 6, 4);
		}

		public int sn(string value)
		{
			return this.j(this.ctv, value, 6, 4);
		}

		public int sD(int value)
		{
			if (value < 0 || value > 4)
			{
				throw new vC(593, "Invalid TransactionType specified.");
			}
			this.directMarketingType = value;
			return 0;
		}

		public int sm(string value)
		{
			return this.j(this.aci, value, 1);
		}

		public int sy(string value)
		{
			return this.j(this.eci, value, 1);
		}

		/// <summary>
		/// No validation: any bool is stored and 0 is returned.
		/// </summary>
		public int sB(bool value)
		{
			this.useEncryptionChannel = value;
			return 0;
		}

		public int sI(int value)
		{
			if (value < 0 || value > 9)
			{
				throw new vC(593, "RevisionNumber must be a value from 0 to 9.");
			}
			this.revisionNumber = value;
			return 0;
		}

		public int sr(string value)
		{
			return this.o.TI(value);
		}

		public int sU(bool value)
		{
			this.cua = value;
			return 0;
		}

		/// <summary>
		/// Accepts any int, including negative values; q and sz use it as the revision count.
		/// </summary>
		public int sH(int value)
		{
			this.cub = value;
			return 0;
		}

		/// <summary>
		/// Replaces J with the caller's object; later calls such as iY's Bw and q's card setters
		/// then act on that object.
		/// </summary>
		public void sj(SPy card)
		{
			this.J = card;
		}

		/// <summary>
		/// Resets the fields that are not revision-specific, then calls iq for the rest, so a full
		/// reset needs only this call. terminalCapabilities gets "0;0;0;0" instead of being reset
		/// with A(), and debitItemNumber gets -1.
		/// </summary>
		public int iY()
		{
			this.batchNumber = 0;
			this.J.Bw();
			this.customerCode.A();
			this.industryType = 0;
			this.invoiceNumber.A();
			this.terminalCapabilities.TI("0;0;0;0");
			this.terminalCategoryCode.A();
			this.operatorId.A();
			this.orderNumber.A();
			this.shipToZipCode.A();
			this.taxAmount.A();
			this.tppId.A();
			this.settlementAmount.A();
			this.transactionNumber = 0;
			this.visaIdentifier.A();
			this.mitIndicator.A();
			this.debitItemNumber = -1;
			this.ctu.A();
			this.F.A();
			this.ctv.A();
			this.directMarketingType = 0;
			this.aci.A();
			this.eci.A();
			this.useEncryptionChannel = false;
			this.iq();
			return 0;
		}

		/// <summary>
		/// Resets only the revision-related and result fields; o is given "C" and cub becomes 0.
		/// Calling iq alone leaves batch, invoice and card fields as they were.
		/// </summary>
		public int iq()
		{
			this.revisionNumber = 0;
			this.ctr.A();
			this.d.A();
			this.cts.A();
			this.ctt.A();
			this.aci.A();
			this.H.A();
			this.o.TI("C");
			this.Z.A();
			this.authorizationIndicator.A();
			this.cua = false;
			this.U.A();
			this.cub = 0;
			return 0;
		}

		/// <summary>
		/// AX runs first so that iC() holds the Revision count before it is passed as the index.
		/// For example, an aggregate with two Revision elements gives cub 2, and q then reads the
		/// revision fields under Revision[2]; with none it reads them from the root. The result is
		/// always 0.
		/// </summary>
		public int sz(string aggregate)
		{
			int result = 0;
			this.AX(aggregate);
			this.q(aggregate, this.iC());
			return result;
		}

		/// <summary>
		/// Card fields and the fixed detail fields are read from the root, optionally overridden by
		/// Revision values, while the revision-specific fields come from the prefix chosen below.
		/// Any vC raised inside, including range errors from l, q, j, sI and sD, is replaced by vC
		/// 592 with one generic message. Fields already set are not cleared first, apart from
		/// J.Bw() below.
		/// </summary>
		public int q(string aggregate, int revisionIndex)
		{
			int result = 0;
			ki reader = new ki(this, new object());
			vj value = new vj();
			SPb parser = new SPb();
			try
			{
				reader.d(true);
				this.U.TI(aggregate);
				reader.Wd(true);
				reader.j(aggregate);
				this.J.Bw();
				parser.j(reader, "/OmahaDetailAggregate/CardNumber", value);
				this.J.XQ(value.K());
				parser.j(reader, "/OmahaDetailAggregate/CardExpMonth", value);
				this.J.Xk(value.h());
				parser.j(reader, "/OmahaDetailAggregate/CardExpYear", value);
				this.J.Xc(value.h());
				parser.j(reader, "/OmahaDetailAggregate/EntryDataSource", value);
				this.J.XU(value.h());
				// Goes through the range-checked setter l, so a BatchNumber above 9 fails the
				// whole parse with vC 592.
				parser.j(reader, "/OmahaDetailAggregate/BatchNumber", value);
				this.l(value.h());
				parser.j(reader, "/OmahaDetailAggregate/IndustryType", value);
				this.q(value.h());
				parser.j(reader, "/OmahaDetailAggregate/InvoiceNumber", this.invoiceNumber);
				parser.j(reader, "/OmahaDetailAggregate/OrderNumber", this.orderNumber);
				parser.j(reader, "/OmahaDetailAggregate/TerminalCapabilities", this.terminalCapabilities);
				parser.j(reader, "/OmahaDetailAggregate/TerminalCategoryCode", this.terminalCategoryCode);
				parser.j(reader, "/OmahaDetailAggregate/ACI", this.aci);
				parser.j(reader, "/OmahaDetailAggregate/ECI", this.eci);
				parser.j(reader, "/OmahaDetailAggregate/UseEncryptionChannel", value);
				this.sB(value.Ty("True"));
				parser.j(reader, "/OmahaDetailAggregate/TPPID", this.tppId);
				parser.j(reader, "/OmahaDetailAggregate/VisaIdentifier", this.visaIdentifier);
				parser.j(reader, "/OmahaDetailAggregate/MITIndicator", value);
				this.sC(value.K());
				// Optional: when the element is absent, debitItemNumber keeps its previous value,
				// for example the -1 left by iY.
				if (reader.WN("/OmahaDetailAggregate/DebitItemNumber"))
				{
					parser.j(reader, "/OmahaDetailAggregate/DebitItemNumber", value);
					this.sW(value.h());
				}
				parser.j(reader, "/OmahaDetailAggregate/TransactionNumber", value);
				this.j(value.h());
				// A Revision carrying TransactionNumber replaces both the transaction and batch
				// numbers read from the root.
				if (reader.WN("/OmahaDetailAggregate/Revisions/Revision/TransactionNumber"))
				{
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/TransactionNumber", value);
					this.j(value.h());
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/BatchNumber", value);
					this.l(value.h());
				}
				// Likewise, a Revision carrying CardNumber replaces all four card values read from
				// the root.
				if (reader.WN("/OmahaDetailAggregate/Revisions/Revision/CardNumber"))
				{
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/CardNumber", value);
					this.J.XQ(value.K());
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/CardExpMonth", value);
					this.J.Xk(value.h());
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/CardExpYear", value);
					this.J.Xc(value.h());
					parser.j(reader, "/OmahaDetailAggregate/Revisions/Revision/EntryDataSource", value);
					this.J.XU(value.h());
				}
				parser.j(reader, "/OmahaDetailAggregate/AuthCode", this.ctr);
				parser.j(reader, "/OmahaDetailAggregate/AuthorizedAmount", this.d);
				parser.j(reader, "/OmahaDetailAggregate/AVSResult", this.cts);
				parser.j(reader, "/OmahaDetailAggregate/TransactionId", this.ctt);
				parser.j(reader, "/OmahaDetailAggregate/CardType", this.o);
				// When CardIssuer is absent, Z keeps whatever it held before.
				if (reader.WN("/OmahaDetailAggregate/CardIssuer"))
				{
					parser.j(reader, "/OmahaDetailAggregate/CardIssuer", value);
					this.Z.TI(value.K());
				}
				// PartialApproval is three-state only on input: absent gives false, and present
				// gives true only when it equals "1".
				if (reader.WN("/OmahaDetailAggregate/PartialApproval"))
				{
					parser.j(reader, "/OmahaDetailAggregate/PartialApproval", value);
					this.sU(value.Tf("1"));
				}
				else
				{
					this.sU(false);
				}
				// Recounts the Revision elements into cub, the same count AX already produced when
				// called from sz.
				if (reader.WN("/OmahaDetailAggregate/Revisions"))
				{
					reader.Wk("/OmahaDetailAggregate/Revisions/");
					this.sH(reader.IE());
				}
				vj prefix = new vj();
				// Revision[n] is used only when both revisionIndex and cub are positive. For
				// example, with cub 3, an index of 2 reads Revision[2] and 4 throws. An index of 0
				// or below, or cub 0, falls back to the root. The inner 592 message is replaced by
				// the catch below.
				if (revisionIndex > 0 && this.iC() > 0)
				{
					if (revisionIndex > this.iC())
					{
						throw new vC(592, "Invalid RevisionIndex specified.");
					}
					prefix.TI("/OmahaDetailAggregate/Revisions/Revision[");
					prefix.TJ(revisionIndex);
					prefix.A("]/");
				}
				else
				{
					prefix.TI("/OmahaDetailAggregate/");
				}
				// Each following path is rebuilt from the prefix and one element name, so the
				// whole group comes from the same Revision or from the root.
				vj path = new vj();
				path.TI(prefix.K());
				path.A("OperatorID");
				parser.j(reader, path.K(), this.operatorId);
				path.TI(prefix.K());
				path.A("RevisionNumber");
				// RevisionNumber passes through sI (0 to 9) and DirectMarketingType through sD (0
				// to 4), so values outside those ranges abort the parse.
				parser.j(reader, path.K(), value);
				this.sI(value.h());
				path.TI(prefix.K());
				path.A("ShipToZipCode");
				parser.j(reader, path.K(), this.shipToZipCode);
				path.TI(prefix.K());
				path.A("SettlementAmount");
				parser.j(reader, path.K(), this.settlementAmount);
				path.TI(prefix.K());
				path.A("CustomerCode");
				parser.j(reader, path.K(), this.customerCode);
				path.TI(prefix.K());
				path.A("TaxAmount");
				parser.j(reader, path.K(), this.taxAmount);
				path.TI(prefix.K());
				path.A("FoodAmount");
				parser.j(reader, path.K(), this.ctu);
				path.TI(prefix.K());
				path.A("BeverageAmount");
				parser.j(reader, path.K(), this.F);
				path.TI(prefix.K());
				path.A("TipAmount");
				parser.j(reader, path.K(), this.ctv);
				path.TI(prefix.K());
				path.A("DirectMarketingType");
				parser.j(reader, path.K(), value);
				this.sD(value.h());
				path.TI(prefix.K());
				path.A("TransactionCode");
				parser.j(reader, path.K(), this.H);
				path.TI(prefix.K());
				path.A("AuthorizationIndicator");
				// Optional element: when it is missing, the field is reset the same way iq resets
				// it, rather than keeping an old value.
				if (reader.WN(path.K()))
				{
					parser.j(reader, path.K(), this.authorizationIndicator);
				}
				else
				{
					this.authorizationIndicator.A();
				}
			}
			catch (vC)
			{
				throw new vC(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
			}
			return result;
		}

		/// <summary>
		/// Produces the aggregate text in output. When U.g() is positive, AppendRevision keeps that
		/// earlier text and adds one Revision. Otherwise a new root element is written with card,
		/// detail and result fields followed by the revision fields. Element order follows
		/// statement order here. The result is 0 unless AppendRevision returns otherwise.
		/// </summary>
		public int Al(vj output)
		{
			int result = 0;
			this.cuc.s(true);
			// Runs before any card field is written, so both branches see the card after J.z()
			// when that condition holds.
			if (!this.J.O() && this.cuc.F(this.J.F()) > 0)
			{
				this.J.z();
			}
			int status;
			if (this.U.g() > 0)
			{
				status = this.AppendRevision(output);
			}
			else
			{
				output.TI("<OmahaDetailAggregate>");
				this.cuc.x(output, "EntryDataSource", this.J.e());
				this.cuc.q(output, "CardNumber", this.J.N());
				this.cuc.x(output, "CardExpMonth", this.J.u());
				this.cuc.x(output, "CardExpYear", this.J.q());
				this.cuc.x(output, "BatchNumber", this.K());
				this.cuc.x(output, "IndustryType", this.m());
				this.cuc.q(output, "InvoiceNumber", this.V());
				this.cuc.q(output, "OrderNumber", this.s());
				this.cuc.q(output, "TerminalCapabilities", this.P());
				this.cuc.q(output, "TerminalCategoryCode", this.e());
				this.cuc.q(output, "ACI", this.ie());
				this.cuc.q(output, "ECI", this.ia());
				this.cuc.q(output, "UseEncryptionChannel", this.iL() ? "True" : "False");
				this.cuc.q(output, "TPPID", this.g());
				this.cuc.x(output, "TransactionNumber", this.a());
				this.cuc.q(output, "VisaIdentifier", this.q());
				this.cuc.q(output, "AuthorizationIndicator", this.h());
				this.cuc.q(output, "MITIndicator", this.R());
				// -1 is the reset value from iY, so an unset debit item number produces no
				// element, and q then leaves the field untouched on reload.
				if (!(this.N() == -1))
				{
					this.cuc.x(output, "DebitItemNumber", this.N());
				}
				this.cuc.q(output, "AuthCode", this.iK());
				this.cuc.q(output, "AuthorizedAmount", this.ii());
				this.cuc.q(output, "AVSResult", this.im());
				this.cuc.q(output, "TransactionId", this.iT());
				this.cuc.q(output, "CardType", this.o.K());
				// Z is recomputed from the card number just before CardIssuer is written. A loaded
				// CardIssuer survives only when SPW.i returns a number outside the cases in Ap.
				this.Ap(this.J.N());
				this.cuc.q(output, "CardIssuer", this.Z.K());
				if (this.ix())
				{
					this.cuc.q(output, "PartialApproval", "1");
				}
				// In this branch the revision fields sit directly under the root, matching the
				// root prefix q uses when there are no revisions.
				this.WriteRevisionFields(output);
				output.A("</OmahaDetailAggregate>");
				status = result;
			}
			return status;
		}

		/// <summary>
		/// Looks for "&lt;/Revisions&gt;" first, then the closing root tag; a result of 0 or less
		/// from both searches throws vC 592. output is rebuilt from U's text and that position. An
		/// opening Revisions tag is added only when U has none, then exactly one Revision and the
		/// closing tags. For example, a stored aggregate without revisions gains a Revisions
		/// element holding one Revision.
		/// </summary>
		private int AppendRevision(vj output)
		{
			int result = 0;
			int position = 0;
			position = this.U.TE("</Revisions>");
			if (!(position > 0))
			{
				position = this.U.TE("</OmahaDetailAggregate>");
			}
			if (!(position > 0))
			{
				throw new vC(592, "Original XML Aggregate is invalid.  Revision data cannot be appended.");
			}
			output.TI(this.U.K());
			output.K(0, position);
			if (!(this.U.TE("<Revisions>") > 0))
			{
				output.A("<Revisions>");
			}
			output.A("<Revision>");
			this.WriteRevisionFields(output);
			output.A("</Revision>");
			output.A("</Revisions>");
			output.A("</OmahaDetailAggregate>");
			return result;
		}

		/// <summary>
		/// Writes the same element names that q reads through its prefix, so a written revision can
		/// be read back by index. AX on U's text then overwrites cub as a side effect, and it
		/// throws vC 592 if that text cannot be parsed.
		/// </summary>
		private int WriteRevisionFields(vj output)
		{
			int result = 0;
			this.cuc.q(output, "OperatorID", this.O());
			this.cuc.x(output, "RevisionNumber", this.iU());
			this.cuc.q(output, "ShipToZipCode", this.x());
			this.cuc.q(output, "SettlementAmount", this.Y());
			this.cuc.q(output, "CustomerCode", this.i());
			this.cuc.q(output, "TaxAmount", this.C());
			this.cuc.q(output, "FoodAmount", this.iW());
			this.cuc.q(output, "BeverageAmount", this.@if());
			this.cuc.q(output, "TipAmount", this.iV());
			this.cuc.x(output, "DirectMarketingType", this.iP());
			this.cuc.q(output, "TransactionCode", this.H.K());
			this.cuc.q(output, "AuthorizationIndicator", this.h());
			this.AX(this.U.K());
			// Only when U's text has no Revision elements: if its root TransactionCode is "4" and
			// H is now "3", transaction and batch numbers are added. The card fields are added
			// only when the stored CardNumber differs from J.N().
			if (this.cub == 0)
			{
				vj original = new vj();
				this.W(original, this.U.K(), "/OmahaDetailAggregate/TransactionCode");
				if (original.Tf("4") && this.H.Tf("3"))
				{
					this.cuc.x(output, "TransactionNumber", this.a());
					this.cuc.x(output, "BatchNumber", this.K());
					this.W(original, this.U.K(), "/OmahaDetailAggregate/CardNumber");
					if (!original.Tf(this.J.N()))
					{
						this.cuc.x(output, "EntryDataSource", this.J.e());
						this.cuc.q(output, "CardNumber", this.J.N());
						this.cuc.x(output, "CardExpMonth", this.J.u());
						this.cuc.x(output, "CardExpYear", this.J.q());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Changes only cub: it becomes the child count under Revisions, or 0 when that element is
		/// absent. A vC during parsing becomes vC 592.
		/// </summary>
		public int AX(string aggregate)
		{
			int result = 0;
			ki reader = new ki(this, new object());
			try
			{
				reader.Wd(true);
				reader.j(aggregate);
				if (reader.WN("/OmahaDetailAggregate/Revisions"))
				{
					reader.Wk("/OmahaDetailAggregate/Revisions/");
					this.sH(reader.IE());
				}
				else
				{
					this.sH(0);
				}
			}
			catch (vC)
			{
				throw new vC(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
			}
			return result;
		}

		/// <summary>
		/// Never throws vC itself. An absent path or a vC during parsing both end in target.A(), so
		/// callers compare against an empty-state value instead of catching. Returns 0.
		/// </summary>
		public int W(vj target, string aggregate, string path)
		{
			int result = 0;
			ki reader = new ki(this, new object());
			try
			{
				reader.Wd(true);
				reader.j(aggregate);
				if (reader.WN(path))
				{
					reader.Wk(path);
					target.TI(reader.ID());
				}
				else
				{
					target.A();
				}
			}
			catch (vC)
			{
				target.A();
			}
			return result;
		}

		/// <summary>
		/// The three-argument form is format 0.
		/// </summary>
		public int j(vj target, string value, int maxLength)
		{
			return this.j(target, value, maxLength, 0);
		}

		/// <summary>
		/// Every j-based string setter returns this call's result unchanged.
		/// </summary>
		public int j(vj target, string value, int maxLength, int format)
		{
			return this.cuc.s(target, value, maxLength, format);
		}

		/// <summary>
		/// Copies seven card properties from J into card; Aq copies the same seven in the opposite
		/// direction, which lets SQy.i save and restore the card around a submission.
		/// </summary>
		protected internal int Ak(SPy card)
		{
			int result = 0;
			card.XU(this.J.e());
			card.XW(this.J.F());
			card.XQ(this.J.N());
			card.Xk(this.J.u());
			card.Xc(this.J.q());
			card.XS(this.J.P());
			card.Xo(this.J.h());
			return result;
		}

		protected internal int Aq(SPy card)
		{
			int result = 0;
			this.J.XU(card.e());
			this.J.XW(card.F());
			this.J.XQ(card.N());
			this.J.Xk(card.u());
			this.J.Xc(card.q());
			this.J.XS(card.P());
			this.J.Xo(card.h());
			return result;
		}

		/// <summary>
		/// Maps the number from SPW.i to a two-letter code in Z, with 1 and 7 sharing a code and 2
		/// and 8 sharing another. Any other number leaves Z untouched and returns 0.
		/// </summary>
		internal int Ap(string cardNumber)
		{
			switch (SPW.i(cardNumber))
			{
			case 1:
			case 7:
				return this.Z.TI("VI");
			case 2:
			case 8:
				return this.Z.TI("MC");
			case 3:
				return this.Z.TI("AE");
			case 4:
				return this.Z.TI("DS");
			case 5:
				return this.Z.TI("DC");
			case 6:
				return this.Z.TI("JC");
			case 9:
				return this.Z.TI("CU");
			default:
				return 0;
			}
		}

		private int batchNumber;

		private int industryType;

		private int transactionNumber;

		/// <summary>
		/// -1 marks "not set": iY stores it, and Al checks for it.
		/// </summary>
		private int debitItemNumber;

		/// <summary>
		/// The card object used for every card field; SQP and SQy reach it as base.J.J.
		/// </summary>
		protected internal SPy J = new SPy();

		private vj customerCode = new vj();

		private vj invoiceNumber = new vj();

		private vj terminalCapabilities = new vj();

		private vj terminalCategoryCode = new vj();

		private vj operatorId = new vj();

		private vj orderNumber = new vj();

		private vj shipToZipCode = new vj();

		private vj taxAmount = new vj();

		private vj tppId = new vj();

		private vj settlementAmount = new vj();

		private vj visaIdentifier = new vj();

		private vj authorizationIndicator = new vj();

		private vj mitIndicator = new vj();

		/// <summary>
		/// Holds the AuthCode element; d holds AuthorizedAmount, cts holds AVSResult and ctt holds
		/// TransactionId, as read in q and written in Al.
		/// </summary>
		public vj ctr = new vj();

		public vj d = new vj();

		public vj cts = new vj();

		public vj ctt = new vj();

		/// <summary>
		/// Holds FoodAmount; F holds BeverageAmount and ctv holds TipAmount, all written with
		/// format 4.
		/// </summary>
		protected internal vj ctu = new vj();

		protected internal vj F = new vj();

		protected internal vj ctv = new vj();

		private int directMarketingType;

		private vj aci = new vj();

		private vj eci = new vj();

		private bool useEncryptionChannel;

		private int revisionNumber;

		/// <summary>
		/// H holds TransactionCode, o holds CardType and Z holds CardIssuer; U holds the aggregate
		/// text last passed to q, which AppendRevision and WriteRevisionFields read back.
		/// </summary>
		public vj H = new vj();

		public vj o = new vj();

		public vj U = new vj();

		public vj Z = new vj();

		/// <summary>
		/// cua is the PartialApproval flag and cub the Revision count set through sH.
		/// </summary>
		public bool cua;

		public int cub;

		/// <summary>
		/// Used for every length-checked string assignment and for writing each element in Al and
		/// WriteRevisionFields.
		/// </summary>
		public SPv cuc = new SPv();
	}
}
