/*
 * Sends device activation and deactivation requests and keeps the activation result. Activation
 * (o) needs an AuthenticationCode and, through L, a MerchantZip or MerchantPhone in the A4 group.
 * Deactivation (u with a GenKey argument) sends only A1, A3 and A10 "2". cy copies the V values
 * for A83, A85, A80 and A3 into the WFm returned by u(), and A3 becomes its GenKey.
 */
namespace calvirix
{
	internal sealed class WFt : WFy
	{
		private WEv component;
	
		private BitPad merchantPhone = new BitPad();
	
		private BitPad merchantZip = new BitPad();
	
		private BitPad authenticationCode = new BitPad();
	
		private WFm activation = new WFm();
	
		public WFt(object owner, object context)
			: base(owner, context)
		{
	        
			if (owner is WEv)
			{
				component = (WEv)owner;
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
	
		public string L()
		{
			return authenticationCode.o();
		}
	
		public string Y()
		{
			return merchantPhone.o();
		}
	
		public string k()
		{
			return merchantZip.o();
		}
	
		public WFm u()
		{
			return activation;
		}
	
		public int n(string value)
		{
			return merchantPhone.k(value);
		}
	
		public int F(string value)
		{
			return merchantZip.k(value);
		}
	
		public int E(string value)
		{
			return authenticationCode.k(value);
		}
	
		public int o()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(L()) == 0)
			{
				ru error = new ru(593, "You must specify an AuthenticationCode.");
				throw error;
			}
	        
			WbK.q(request, "A1", g());
			WbK.q(request, "A2", L());
			L(request);
			WbK.q(request, "A10", "1");
			M(request);
			return result;
		}
	
		public int u(string genKey)
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(genKey) == 0)
			{
				ru error = new ru(593, "You must specify the GenKey parameter in order to deactivate a device.");
				throw error;
			}
	        
			WbK.q(request, "A1", g());
			WbK.q(request, "A3", genKey);
			WbK.q(request, "A10", "2");
			M(request);
			return result;
		}
	
		/// <summary>
		/// Clears phone and zip and resets the WFm; authenticationCode is left as it is.
		/// </summary>
		public override void z()
		{
			base.z();
			activation.F();
			merchantPhone.N();
			merchantZip.N();
			return ;
		}
	
		/// <summary>
		/// A80 is converted through rP.n before it is stored; the other values are stored as read.
		/// </summary>
		protected internal override int cy()
		{
			int result = 0;
			activation.k(V("A83"));
			activation.E(V("A85"));
			activation.R(((rP)this).n(V("A80")));
			activation.o(V("A3"));
			return result;
		}
	
		private int L(BitPad request)
		{
			int result = 0;
			// Either value alone is enough. Both go into A4: B1 holds the zip and B2 the phone.
			if (q(k()) == 0 && q(Y()) == 0)
			{
				ru error = new ru(593, "You must specify a MerchantZip or MerchantPhone.");
				throw error;
			}
	        
			request.m('<');
			request.p("A4");
			request.m('>');
			WbK.q(request, "B1", k());
			WbK.q(request, "B2", Y());
			request.p("</");
			request.p("A4");
			request.m('>');
			return result;
		}
	}
}
