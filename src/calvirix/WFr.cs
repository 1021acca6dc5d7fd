/*
 * Builds a reversal request (A13 "RVR") for an earlier transaction, found by RetrievalNumber or by
 * the base TransactionNumber. TransactionType, limited by x to 0 through 7, picks A10 through C,
 * A12 through p and the A21 defaults through V. An optional SettleAmount must be positive and no
 * larger than the transaction amount. When it is smaller, it is sent in A68. Partial reversals are
 * refused when dg(t) is 3. z clears all three fields, and errors go to the owning WEm when there
 * is one.
 */
namespace calvirix
{
	internal sealed class WFr : WFW
	{
		private WEm component;
	
		private int transactionType;
	
		private BitPad retrievalNumber = new BitPad();
	
		private BitPad settleAmount = new BitPad();
	
		public WFr(object owner, object context)
			: base(owner, context)
		{
			if (owner is WEm)
			{
				component = (WEm)owner;
			}
	        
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
	
		public int E()
		{
			return transactionType;
		}
	
		public string R()
		{
			return retrievalNumber.o();
		}
	
		public string k()
		{
			return settleAmount.o();
		}
	
		public Wns w()
		{
			return iL();
		}
	
		/// <summary>
		/// Values outside 0 to 7 throw 503 and keep the old type; for example, 8 is rejected.
		/// </summary>
		public int x(int value)
		{
			if (value < 0 || value >= 8)
			{
				ru error = new ru(503, "Invalid TransactionType.");
				throw error;
			}
	        
			transactionType = value;
			return 0;
		}
	
		public int Q(string value)
		{
			return retrievalNumber.k(value);
		}
	
		public int o(string value)
		{
			return settleAmount.k(value);
		}
	
		public override void z()
		{
			base.z();
			transactionType = 0;
			retrievalNumber.N();
			settleAmount.N();
			return ;
		}
	
		public int n()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(x()) == 0)
			{
				ru error = new ru(593, "A GenKey value must be specified.");
				throw error;
			}
	        
			if (q(R()) == 0 && base.R() == 0)
			{
				ru error = new ru(593, "You must specify either a RetrievalNumber or TransactionNumber.");
				throw error;
			}
	        
			if (dxo.C() <= 0)
			{
				ru error = new ru(593, "You must send a TransactionAmount that is greater than 0.");
				throw error;
			}
	        
			// The settle checks run only when a settle amount was given.
			if (q(settleAmount.o()) > 0)
			{
				if (dg(t) == 3)
				{
					ru error = new ru(593, "Partial reversals are not supported by Amex.");
					throw error;
				}
	            
				if (settleAmount.C() <= 0)
				{
					ru error = new ru(593, "You must send a SettleAmount that is greater than 0.");
					throw error;
				}
	            
				if (settleAmount.C() > dxo.C())
				{
					ru error = new ru(593, "The SettleAmount cannot be greater than the TransactionAmount.");
					throw error;
				}
			}
	        
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", C());
			WbK.q(request, "A12", p());
			WbK.q(request, "A13", "RVR");
			WbK.q(request, "A15", L());
			WbK.q(request, "A19", T());
			V(request);
			// The retrieval number wins. A17 is written only when none is given and base.R() is
			// above 0.
			if (q(R()) > 0)
			{
				WbK.q(request, "A86", R());
			} else
			{
				if (base.R() > 0)
				{
					WbK.h(request, "A17", base.R());
				}
			}
	        
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			if (jn() && dg(t) != 5 && dg(t) != 6)
			{
				WbK.q(request, "A46", "A");
			}
	        
			WbK.q(request, "A67", this.u());
			// A68 needs a settle amount below the transaction amount. For example, a settle amount
			// equal to the transaction amount passes validation but is not sent.
			if (q(settleAmount.o()) > 0 && settleAmount.C() < dxo.C())
			{
				WbK.q(request, "A68", k());
			}
	        
			WbK.q(request, "A69", jY());
			if (q(jv()) > 0 && dg(t) == 2)
			{
				WbK.q(request, "A130", jv());
			}
	        
			M(request);
			return 0;
		}
	
		/// <summary>
		/// Maps TransactionType to A12: types 1 and 2 give "D", 3 gives "G", 4 and 6 give "F", and
		/// 5 and 7 give "E". Type 0 and any other value give "C".
		/// </summary>
		protected internal string p()
		{
			switch (E())
			{
				case 1:
	                
					return "D";
	            
				case 2:
	                
					return "D";
	            
				case 3:
	                
					return "G";
	            
				case 4:
	                
					return "F";
	            
				case 6:
	                
					return "F";
	            
				case 5:
	                
					return "E";
	            
				case 7:
	                
					return "E";
	            
				case 0:
	                
	                
				default:
	                
					return "C";
			}
		}
	
		/// <summary>
		/// Types 2, 6 and 7 send A10 "13"; every other type sends "10".
		/// </summary>
		protected internal string C()
		{
			switch (E())
			{
				case 2:
	                
					return "13";
	            
				case 6:
	                
					return "13";
	            
				case 7:
	                
					return "13";
	            
				case 0:
	                
	                
				case 1:
	                
	                
				default:
	                
					return "10";
			}
		}
	
		/// <summary>
		/// Uses the same A21 layout and override getters as WFP.A, but the defaults depend on
		/// TransactionType. Every type except 0 sets B4 "1", B5 "9" and B6 "B".
		/// </summary>
		protected internal int V(BitPad request)
		{
			int result = 0;
			string valueB1 = "0";
			string valueB2 = "1";
			string valueB3 = "0";
			string valueB4 = "5";
			string valueB5 = "4";
			string valueB6 = "0";
			string valueB9 = "1";
			switch (E())
			{
				// Type 0 keeps the initial defaults unless Q() is false. In that case B1 to B5 and
				// B9 switch to a fixed set, while B6 stays "0".
				case 0:
					if (Q() == false)
					{
						valueB1 = "1";
						valueB2 = "0";
						valueB3 = "6";
						valueB4 = "0";
						valueB5 = "0";
						valueB9 = "9";
					}
					break;
	            
				case 2:
					valueB4 = "1";
					valueB5 = "9";
					valueB6 = "B";
					break;
	            
				case 6:
					valueB4 = "1";
					valueB5 = "9";
					valueB6 = "B";
					break;
	            
				case 7:
					valueB4 = "1";
					valueB5 = "9";
					valueB6 = "B";
					break;
	            
				case 1:
					valueB4 = "1";
					valueB5 = "9";
					valueB6 = "B";
					break;
	            
				default:
					valueB4 = "1";
					valueB5 = "9";
					valueB6 = "B";
					break;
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
			WbK.q(request, "B9", (q(jK()) > 0 ? jK() : valueB9));
			WbK.q(request, "B10", (q(jt()) > 0 ? jt() : "0"));
			WbK.q(request, "B11", (q(jo()) > 0 ? jo() : "0"));
			WbK.q(request, "B12", (q(ju()) > 0 ? ju() : "1"));
			WbK.q(request, "B13", (q(jp()) > 0 ? jp() : ""));
			request.p("</");
			request.p("A21");
			request.m('>');
			return result;
		}
	}
}
