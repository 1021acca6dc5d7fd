/*
 * Sends an A10 "204" request for an earlier transaction and loads the response into a WFu. The
 * request needs a GenKey and either a RetrievalNumber or a TransactionNumber; the retrieval number
 * is used when both are set. cy copies each V field into transactionDetails, converts A80, A64 and
 * A91 through rP.n, and turns A65 and A62 into booleans. z resets the details, the number and the
 * retrieval number.
 */
namespace calvirix
{
	internal sealed class WFv : WFy
	{
		private WFu transactionDetails = new WFu();
	
		private BitPad retrievalNumber = new BitPad();
	
		private WEu component;
	
		private int transactionNumber;
	
		public WFv(object owner, object context)
			: base(owner, context)
		{
	        
			if (owner is WEu)
			{
				component = (WEu)owner;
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
	
		public int o(string value)
		{
			return retrievalNumber.k(value);
		}
	
		public int J(int value)
		{
			transactionNumber = value;
			return 0;
		}
	
		public string n()
		{
			return retrievalNumber.o();
		}
	
		public int F()
		{
			return transactionNumber;
		}
	
		public WFu E()
		{
			return transactionDetails;
		}
	
		public override void z()
		{
			base.z();
			transactionDetails.Wu();
			transactionNumber = 0;
			retrievalNumber.N();
			return ;
		}
	
		public int u()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(x()) == 0)
			{
				ru error = new ru(593, "A GenKey value must be specified.");
				throw error;
			}
	        
			if (q(n()) == 0 && F() == 0)
			{
				ru error = new ru(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
				throw error;
			}
	        
			WbK.q(request, "A1", g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "204");
			WbK.q(request, "A19", T());
			if (q(n()) > 0)
			{
				WbK.q(request, "A86", n());
			} else
			{
				// A17 is written only for a positive TransactionNumber.
				if (F() > 0)
				{
					WbK.h(request, "A17", F());
				}
			}
	        
			M(request);
			return 0;
		}
	
		protected internal override int cy()
		{
			int result = 0;
			transactionDetails.o(V("A84"));
			transactionDetails.d(V("A97"));
			transactionDetails.oK(((rP)this).n(V("A80")));
			transactionDetails.J(V("A302"));
			transactionDetails.h(V("A303"));
			transactionDetails.C(V("A301"));
			transactionDetails.n(V("A92"));
			transactionDetails.F(V("A93"));
			transactionDetails.x(V("A83"));
			transactionDetails.R(V("A88"));
			transactionDetails.M(V("A32"));
			transactionDetails.oI(((rP)this).n(V("A64")));
			transactionDetails.V(V("A60"));
			transactionDetails.oC(((rP)this).n(V("A91")));
			transactionDetails.oe(V("A66"));
			transactionDetails.oo(V("A96"));
			// oP gets true only when F(V("A65"), "Y") returns 0.
			if (F(V("A65"), "Y") == 0)
			{
				transactionDetails.oP(true);
			} else
			{
				transactionDetails.oP(false);
			}
	        
			transactionDetails.oW(V("A63"));
			transactionDetails.oy(V("A94"));
			transactionDetails.ot(V("A95"));
			transactionDetails.u(V("A68"));
			transactionDetails.of(V("A61"));
			WFu target = transactionDetails;
			int flag;
			// Same test against "2", routed through an int before it reaches oq.
			if (F(V("A62"), "2") != 0)
				flag = 0;
			else
				flag = 1;
			target.oq(flag != 0);
			transactionDetails.od(V("A89"));
			transactionDetails.oS(V("A81"));
			transactionDetails.oJ(V("A69"));
			transactionDetails.oh(V("A82"));
			// Each A330 lookup builds its key in this one reused buffer from "A330", "/" and a
			// sub-field name.
			BitPad path = new BitPad();
			path.k("A330");
			path.p("/");
			path.p("B1");
			transactionDetails.C(((rP)this).n(V(path.o())));
			path.k("A330");
			path.p("/");
			path.p("B2");
			transactionDetails.E(V(path.o()));
			path.k("A330");
			path.p("/");
			path.p("B4");
			((Wni)transactionDetails).n(V(path.o()));
			path.k("A330");
			path.p("/");
			path.p("B5");
			transactionDetails.h(oo(V(path.o())));
			path.k("A330");
			path.p("/");
			path.p("B6");
			transactionDetails.L(V(path.o()));
			return result;
		}
	}
}
