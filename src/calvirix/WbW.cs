/*
 * Wraps a CreditCard: getters and setters forward to the card. E() resets the card and turns
 * exceptionsOnValidate on. R() validates the card; on failure it either throws a new ru built from
 * the error or passes the error to m. Errors from f reach the parent only when it is a Wba.
 */
using System;
using rF;

namespace calvirix
{
	
	internal sealed class WbW:ty
	{
		
        private Wba owner;
		
		private bool exceptionsOnValidate;
		
		private CreditCard card = new CreditCard();
		
        public WbW(Object parent, Object context):base(context)
		{
			if (parent is Wba)
			{
				
				owner = (Wba) parent;
			}
			try
			{
				
                this.E();
			}
			catch (ru)
			{
			}
		}
		
        public override void f(int code, string message)
        {
            if (owner != null) owner.FireError(code, message);
        }
		
        public void E()
		{
			
			card.p();
			
			exceptionsOnValidate = true;
		}
		
        /// <summary>
        /// With exceptionsOnValidate false, the failure goes to m and R returns normally.
        /// </summary>
        public void R()
		{
			
			try
			{
				
				card.Y();
			}
			catch (ru ex)
			{
				
				if (exceptionsOnValidate)
				{
					throw new ru((System.Exception) ex);
				}
				m(ex);
			}
		}
		
        public int k()
		{
			
			return (card.s());
		}
		
        public string w()
		{
			
			return (card.w());
		}
		
        public bool n()
		{
			
			return (card.V());
		}
		
        public bool p()
		{
			
			return (card.i());
		}
		
        public int C()
		{
			
			return (card.E());
		}
		
        public string B()
		{
			
			return (card.R());
		}
		
        public int o()
		{
			
			return (card.d());
		}
		
        public int A()
		{
			
			return (card.k());
		}
		
        public string Y()
		{
			
			return (card.J());
		}
		
        public void x(string value)
		{
			
			card.L(value);
		}
		
        public void p(int value)
		{
			
			card.C(value);
		}
		
        public void J(int value)
		{
			
			card.h(value);
		}
		
        public void g(string value)
		{
			
			card.s(value);
		}

        protected internal override string j(FunctionArguments property)
		{
			
            if (property.E("NameOnCard"))
			{
				
                // A NameOnCard write is not handled here and falls through to base.j.
                if (property.e()) return (card.M());
			}
			else if (property.E("ExceptionsOnValidate"))
			{
				
				if (property.e())
				{
					return exceptionsOnValidate ? "True" : "False";
				}
				
                // A write takes its value from property.g() and returns an empty string.
                exceptionsOnValidate = property.g();
				
				return "";
			}
			
            return base.j(property);
		}
	}
	
}
