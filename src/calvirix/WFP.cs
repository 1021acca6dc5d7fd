/*
 * Builds card request messages field by field and passes each one to M. The public request methods
 * check their own inputs, then run h for the GenKey, card-data and TransactionNumber checks. They
 * then fill a new BitPad through the WbK helpers. Most of them reuse T or F for the common field
 * set, and those two call A for the A21 group and d for the card fields. Three BitPad fields hold
 * the cash-over values. z resets them, and j exposes them by property name next to the EMV and
 * token properties.
 */
namespace calvirix
{
	internal sealed class WFP : WFW
	{
		/// <summary>
		/// Set only when the owner is a WEt; while it is null, f drops every error.
		/// </summary>
		private WEt component;
	
		protected internal BitPad cashOverAmount = new BitPad();
	
		protected internal BitPad responseCashOverAmount = new BitPad();
	
		/// <summary>
		/// z starts this at "840", unlike the two amount fields, which start empty.
		/// </summary>
		protected internal BitPad cashOverCurrency = new BitPad();
	
		public WFP(object owner, object context)
			: base(owner, context)
		{
			if (owner is WEt)
			{
				component = (WEt)owner;
			}
	        
			// Loads the default field values. A ru thrown by z is swallowed, so construction still
			// succeeds.
			try
			{
				z();
				return ;
			}
			catch (ru )
			{
				return ;
			}
		}
	
		public override void f(int code, string description)
		{
			if (component != null)
				component.FireError(code, description);
			return ;
		}
	
		public string Y()
		{
			return cashOverAmount.o();
		}
	
		public string h()
		{
			return responseCashOverAmount.o();
		}
	
		public string L()
		{
			return cashOverCurrency.o();
		}
	
		public WFb d()
		{
			return iL();
		}
	
		public int n(string value)
		{
			return cashOverAmount.k(value);
		}
	
		public int o(string value)
		{
			return responseCashOverAmount.k(value);
		}
	
		public int E(string value)
		{
			return cashOverCurrency.k(value);
		}
	
		/// <summary>
		/// Resets the base state, calls Y(true), clears both cash-over amounts and sets the
		/// currency to "840".
		/// </summary>
		public override void z()
		{
			base.z();
			Y(true);
			n("");
			o("");
			E("840");
			return ;
		}
	
		/// <summary>
		/// Dispatches a property access by name. For each handled name, a true property.e() returns
		/// the current value; otherwise property.F() is stored and an empty string is returned.
		/// </summary>
		protected internal override string j(FunctionArguments property)
		{
			if (property.E("CashOverAmount"))
			{
				if (property.e())
					return Y();
				else
				{
					n(property.F());
					return "";
				}
			} else
			{
				// ResponseCashOverAmount is read-only here. When property.e() is false, control
				// falls through to base.j below.
				if (property.E("ResponseCashOverAmount"))
				{
					if (property.e())
						return h();
				} else
				{
					if (property.E("CashOverCurrency"))
					{
						if (property.e())
							return L();
						else
						{
							E(property.F());
							return "";
						}
					} else
					{
						if (property.E("EMVOnlinePIN"))
						{
							if (property.e())
								return ja();
							else
							{
								ix(property.F());
								return "";
							}
						} else
						{
							if (property.E("EMVOnlineKSN"))
							{
								if (property.e())
									return jz();
								else
								{
									iF(property.F());
									return "";
								}
							} else
							{
								// RetrieveToken sends the F request at once, whichever way e()
								// answers.
								if (property.E("RetrieveToken"))
								{
									F();
									return "";
								}
							}
						}
					}
				}
	            
				// Reached for any name not matched above, and for ResponseCashOverAmount when e()
				// is false.
				return base.j(property);
			}
		}
	
		/// <summary>
		/// Sends an A10 "102" request that points at an earlier transaction. It needs a retrieval
		/// number or a nonzero R(), plus an original amount whose C() is above 0. h(true) checks
		/// only GenKey, so no card data is required.
		/// </summary>
		public int o(string retrievalNumber, string originalAmount, string a60Value)
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(retrievalNumber) == 0 && R() == 0)
			{
				ru error = new ru(593, "You must specify either a RetrievalNumber or TransactionNumber.");
				throw error;
			}
	        
			// The amount is parsed only for the positive check; A15 gets the raw originalAmount
			// string.
			BitPad amount = new BitPad();
			amount.k(originalAmount);
			if (amount.C() <= 0)
			{
				ru error = new ru(593, "You must send an OriginalAmount that is greater than 0.");
				throw error;
			}
	        
			h(true);
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "102");
			WbK.q(request, "A15", originalAmount);
			WbK.q(request, "A19", T());
			// The retrieval number wins. R() goes into A17 only when q(retrievalNumber) is 0, and
			// otherwise the retrieval number goes into A86.
			if (q(retrievalNumber) == 0)
			{
				WbK.h(request, "A17", R());
			} else
			{
				WbK.q(request, "A86", retrievalNumber);
			}
	        
			WbK.q(request, "A60", a60Value);
			M(request);
			return result;
		}
	
		/// <summary>
		/// Sale flagged by dyl. The flag changes A11, A22 and A32 inside T(). It is cleared again
		/// if validation, building or sending throws, so a later request is not marked. On success it
		/// stays set.
		/// </summary>
		public int J()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (dxo.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			// Must be set before T runs, because T reads dyl while it fills the request.
			dyl = true;
			try
			{
				h(false);
				T(request, "10", "C");
				M(request);
			}
			catch (ru ex)
			{
				dyl = false;
				throw ex;
			}
	        
			return result;
		}
	
		/// <summary>
		/// Sends the same A10 "10" request as J but leaves dyl untouched. A flag left set by an
		/// earlier successful J therefore still marks this request.
		/// </summary>
		public int g()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (dxo.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			h(false);
			T(request, "10", "C");
			M(request);
			return result;
		}
	
		/// <summary>
		/// A10 "20" request with no amount check. T also leaves out A130 for this code.
		/// </summary>
		public int n()
		{
			int result = 0;
			BitPad request = new BitPad();
			h(false);
			T(request, "20", "C");
			M(request);
			return result;
		}
	
		/// <summary>
		/// Goes through F, which fixes A10 to "13", instead of through T.
		/// </summary>
		public int p()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (dxo.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			h(false);
			F(request, "C");
			M(request);
			return result;
		}
	
		/// <summary>
		/// Checks run in order: approval code, date, time, then amount. The first failure decides
		/// the error. Fields are written inline rather than through T, so A11, A22, A32, A46, A48,
		/// A69 and the A43 group never appear.
		/// </summary>
		public int s(string approvalCode, string transactionDate, string transactionTime)
		{
			int result = 0;
			BitPad request = new BitPad();
			BitPad code = new BitPad();
			code.k(approvalCode);
			if (code.J() == 0 || code.J() > 6)
			{
				ru error = new ru(593, "You must send an ApprovalCode that is 1 to 6 characters in length.");
				throw error;
			}
	        
			// Pads a short code with spaces. The count is 6 - q(approvalCode), so if q gives 4,
			// two spaces are added before A84 is written.
			if (code.J() < 6)
			{
				code.L(" ", 6 - q(approvalCode));
			}
	        
			if (q(transactionDate) != 6)
			{
				ru error = new ru(593, "TransactionDate must be in \'MMDDYY\' format.");
				throw error;
			}
	        
			if (q(transactionTime) != 6)
			{
				ru error = new ru(593, "TransactionTime must be in \'HHMMSS\' format.");
				throw error;
			}
	        
			if (dxo.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			// h(false) requires track data, a card number or a token, plus a nonzero
			// TransactionNumber.
			h(false);
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "19");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			// A16 is sent empty here, while T fills it from base.h().
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", T());
			A(request);
			d(request);
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A60", ((WFy)this).p());
			dd(request);
			WbK.q(request, "A67", this.u());
			WbK.q(request, "A81", transactionDate);
			WbK.q(request, "A82", transactionTime);
			WbK.q(request, "A84", code.o());
			M(request);
			return result;
		}
	
		/// <summary>
		/// The amount is checked first: a J() of 0 or a C() of 0 or less fails. h(true) skips the
		/// card check, and g fills the request from the retrieval number and amount.
		/// </summary>
		public int h(string retrievalNumber, string amount)
		{
			int result = 0;
			BitPad request = new BitPad();
			BitPad amountValue = new BitPad();
			amountValue.k(amount);
			if (amountValue.J() == 0 || amountValue.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			if (q(retrievalNumber) == 0 && R() == 0)
			{
				ru error = new ru(593, "You must specify either a RetrievalNumber or TransactionNumber.");
				throw error;
			}
	        
			h(true);
			g(request, retrievalNumber, amount);
			M(request);
			return 0;
		}
	
		/// <summary>
		/// Token request with A10 "5T". j runs it for RetrieveToken. It needs card data through
		/// h(false), and always sends A32 "1" and A79 "TKR".
		/// </summary>
		public int F()
		{
			int result = 0;
			BitPad request = new BitPad();
			h(false);
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "5T");
			WbK.q(request, "A12", "C");
			A(request);
			d(request);
			WbK.q(request, "A32", "1");
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A48", jC());
			WbK.q(request, "A79", "TKR");
			M(request);
			return result;
		}
	
		/// <summary>
		/// Fills the shared field set. The caller picks A10 and A12, then sends the request. For
		/// example, code "14" sends A15 as "0", and any other code sends base.L().
		/// </summary>
		protected internal int T(BitPad request, string transactionCode, string category)
		{
			int result = 0;
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", transactionCode);
			WbK.q(request, "A11", dyl ? "Y" : "");
			WbK.q(request, "A12", category);
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", (transactionCode == "14" ? "0" : base.L()));
			WbK.q(request, "A16", base.h());
			WbK.h(request, "A17", R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", T());
			A(request);
			if (dyl)
			{
				WbK.q(request, "A22", "B");
			}
	        
			d(request);
			// A32 "1" is written in every case except one: dyl false, Q() true and q(ii()) not
			// above 0. With dyl true it is always written.
			if ((((!dyl && Q())) && q(ii()) <= 0) == false)
			{
				WbK.q(request, "A32", "1");
			}
	        
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			// A46 "A" needs jn() true and dg(t) equal to neither 5 nor 6.
			if (jn() && dg(t) != 5 && dg(t) != 6)
			{
				WbK.q(request, "A46", "A");
			}
	        
			WbK.q(request, "A48", jC());
			WbK.q(request, "A60", ((WFy)this).p());
			dd(request);
			WbK.q(request, "A67", this.u());
			WbK.q(request, "A69", jY());
			WbK.q(request, "A94", jg());
			WbK.q(request, "A79", ij() ? "TKR" : "");
			// A98 "DLY" is written only for code "10" when w() is 1.
			if (transactionCode == "10")
			{
				if (w() == 1)
				{
					WbK.q(request, "A98", "DLY");
				}
			}
	        
			// The A43 group is opened and closed by hand around five B fields. It is written only
			// when dg(t) is 4 and q(Y()) is above 0. B3 carries the cash-over currency and B5 the
			// cash-over amount.
			if (dg(t) == 4 && q(Y()) > 0)
			{
				request.m('<');
				request.p("A43");
				request.m('>');
				WbK.q(request, "B1", "30");
				WbK.q(request, "B2", "80");
				WbK.q(request, "B3", L());
				WbK.q(request, "B4", "C");
				WbK.q(request, "B5", Y());
				request.p("</");
				request.p("A43");
				request.m('>');
			}
	        
			if (iR())
			{
				WbK.q(request, "A111", jD());
			}
	        
			// A115 is written only for dg(t) 2 when jf() or jb() is set. Note that B1 takes jb()
			// and B2 takes jf().
			if ((q(jf()) > 0 || q(jb()) > 0) && dg(t) == 2)
			{
				request.m('<');
				request.p("A115");
				request.m('>');
				WbK.q(request, "B1", jb());
				WbK.q(request, "B2", jf());
				request.p("</");
				request.p("A115");
				request.m('>');
			}
	        
			// A130 is left out of "20" requests even when jv() is set.
			if (transactionCode != "20")
			{
				if (q(jv()) > 0 && dg(t) == 2)
				{
					WbK.q(request, "A130", jv());
				}
			}
	        
			return result;
		}
	
		/// <summary>
		/// Field set for the A10 "13" request used by p. A28 and A29 need bE.J() and bj.J() both
		/// above 0 and iR() true. A32 is written only when q(ii()) is above 0.
		/// </summary>
		protected internal int F(BitPad request, string category)
		{
			int result = 0;
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "13");
			WbK.q(request, "A12", category);
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", base.h());
			WbK.h(request, "A17", R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", T());
			A(request);
			d(request);
			if (bE.J() > 0 && bj.J() > 0 && iR())
			{
				WbK.q(request, "A28", bj.o());
				WbK.q(request, "A29", bE.o());
			}
	        
			if (q(ii()) > 0)
				WbK.q(request, "A32", "1");
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A69", jY());
			WbK.q(request, "A79", ij() ? "TKR" : "");
			if (iR())
			{
				WbK.q(request, "A111", jD());
			}
	        
			return result;
		}
	
		/// <summary>
		/// Writes the A21 group. Defaults for B2, B3 and B6 come from t.g(), and a set ii() then
		/// replaces B1 to B6 with fixed values. Each B field finally uses its own getter instead
		/// whenever q of that getter's value is above 0. Example: t.g() of 7 with no ii() and no
		/// overrides gives B2 "1", B3 "V" or "6", and B6 "A".
		/// </summary>
		protected internal int A(BitPad request)
		{
			int result = 0;
			CreditCard cardInfo = new CreditCard();
			string valueB2 = "0";
			string valueB3 = "0";
			string valueB6 = "0";
			switch (t.g())
			{
				case 0:
				case 1:
	                
					valueB2 = "1";
					cardInfo.s(t.p());
					cardInfo.Z();
					// B3 is "W" only when cardInfo.s() is 3 and t.i() is set; otherwise it is "B".
					if (cardInfo.s() == 3 && q(t.i()) > 0)
						valueB3 = "W";
					else
						valueB3 = "B";
					valueB6 = "B";
					break;
	            
				case 2:
				case 3:
				case 7:
	                
					valueB2 = "1";
					if (CreditCard.E(t.C()) == 3 && q(t.i()) > 0)
						valueB3 = "V";
					else
						valueB3 = "6";
					if (t.g() == 7)
						valueB6 = "A";
					else
						valueB6 = "B";
					break;
	            
				case 5:
				case 6:
	                
					valueB2 = "W";
					valueB3 = "A";
					valueB6 = "A";
					break;
	            
				default:
	                
					valueB2 = "1";
					valueB3 = "0";
					valueB6 = "B";
					break;
			}
	        
			string valueB1 = "0";
			string valueB4 = "5";
			string valueB5 = "4";
			// A set ii() overrides every computed default, including those from the switch above.
			if (q(ii()) > 0)
			{
				valueB1 = "1";
				valueB2 = "0";
				valueB3 = "1";
				valueB4 = "0";
				valueB5 = "0";
				valueB6 = "0";
			}
	        
			request.m('<');
			request.p("A21");
			request.m('>');
			WbK.q(request, "B1", (q(jm()) > 0 ? jm() : valueB1));
			WbK.q(request, "B2", (q(jX()) > 0 ? jX() : valueB2));
			WbK.q(request, "B3", (q(jL()) > 0 ? jL() : valueB3));
			WbK.q(request, "B4", (q(je()) > 0 ? je() : valueB4));
			WbK.q(request, "B5", (q(jR()) > 0 ? jR() : valueB5));
			WbK.q(request, "B6", (q(jw()) > 0 ? jw() : valueB6));
			WbK.q(request, "B7", (q(jQ()) > 0 ? jQ() : "9"));
			WbK.q(request, "B8", (q(jh()) > 0 ? jh() : "9"));
			WbK.q(request, "B9", (q(jK()) > 0 ? jK() : "1"));
			WbK.q(request, "B10", (q(jt()) > 0 ? jt() : "0"));
			WbK.q(request, "B11", (q(jo()) > 0 ? jo() : "0"));
			WbK.q(request, "B12", (q(ju()) > 0 ? ju() : "1"));
			WbK.q(request, "B13", (q(jp()) > 0 ? jp() : ""));
			request.p("</");
			request.p("A21");
			request.m('>');
			return result;
		}
	
	
	
		/// <summary>
		/// Makes cv produce the same A21 group that T and F write.
		/// </summary>
		public override int cv(BitPad request)
		{
			return A(request);
		}
	
		/// <summary>
		/// Writes the card fields. A set ii() wins: only A110 is written and the switch is skipped,
		/// so an unsupported t.g() raises no error in that case.
		/// </summary>
		protected internal int d(BitPad request)
		{
			int result = 0;
			BitPad buffer = new BitPad();
			if (q(ii()) > 0)
			{
				request.m('<');
				request.p("A110");
				request.m('>');
				WbK.q(request, "B1", ii());
				WbK.q(request, "B2", t.F());
				request.p("</");
				request.p("A110");
				request.m('>');
				return result;
			}
	        
			// A set iC() adds A106 and moves each case below to its alternate field names.
			if (q(iC()) > 0)
			{
				request.m('<');
				request.p("A106");
				request.m('>');
				WbK.q(request, "B1", "V");
				WbK.q(request, "B2", iC());
				request.p("</");
				request.p("A106");
				request.m('>');
			}
	        
			// Sources 0 and 5 send t.p() in A23 (A107 with iC()). Sources 1 and 6 use A24 (A108).
			// Sources 2, 3 and 7 send t.C(), t.F() and t.i() either as separate fields or inside
			// A109.
			switch (t.g())
			{
				case 0:
				case 5:
	                
					WbK.q(request, (q(iC()) > 0 ? "A107" : "A23"), t.p());
					break;
	            
				case 1:
				case 6:
	                
					WbK.q(request, (q(iC()) > 0 ? "A108" : "A24"), t.p());
					break;
	            
				case 2:
				case 3:
				case 7:
	                
					if (q(iC()) > 0)
					{
						request.m('<');
						request.p("A109");
						request.m('>');
						WbK.q(request, "B1", t.C());
						WbK.q(request, "B2", t.F());
						WbK.q(request, "B3", t.i());
						request.p("</");
						request.p("A109");
						request.m('>');
					} else
					{
						WbK.q(request, "A25", t.C());
						WbK.q(request, "A26", t.F());
						di(request);
						// t.i() passes through k into buffer before A31. di(request) runs between
						// A26 and A31.
						k(buffer, t.i());
						WbK.q(request, "A31", buffer.o());
					}
					break;
	            
				default:
	                
					// Any other t.g() value throws 593 here; for example, 4 has no case.
					ru error = new ru(593, "Unsupported Entry Data Source.");
					throw error;
			}
	        
			return result;
		}
	
		/// <summary>
		/// Shared precondition check, and GenKey is always required. With skipCardCheck false, it
		/// also requires track data, a card number or a token, plus a nonzero TransactionNumber.
		/// The result comes from ie().
		/// </summary>
		private int h(bool skipCardCheck)
		{
			if (q(x()) == 0)
			{
				ru error = new ru(593, "A GenKey value must be specified.");
				throw error;
			}
	        
			if (skipCardCheck == false)
			{
				if (q(t.p()) == 0 && q(t.C()) == 0 && q(ii()) == 0)
				{
					ru error = new ru(593, "You must specify track data, a card number, or a token to authorize a transaction.");
					throw error;
				}
	            
				if (R() == 0)
				{
					ru error = new ru(593, "The TransactionNumber cannot be 0.");
					throw error;
				}
			}
	        
			return ie();
		}
	
		/// <summary>
		/// Has base.T fill a fresh request with "30" and "80", and stores its o() text through
		/// o(string), which sets responseCashOverAmount. Only then does it run base.cy.
		/// </summary>
		protected internal override int cy()
		{
			int result = 0;
			BitPad request = new BitPad();
			base.T(request, "30", "80");
			o(request.o());
			return base.cy();
		}
	}
}
