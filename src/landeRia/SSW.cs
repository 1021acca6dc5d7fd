using System;

namespace landeRia
{
	/// <summary>
	/// Activation and authorization client that checks card data before sending and relays events
	/// to the owning SRW.
	/// </summary>
	internal class SSW : zv
	{
		private SRW component = null;
		
		public SSW(System.Object parent, System.Object context):base(parent, context)
		{
			if (parent is SRW) component = (SRW) parent;
			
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
		
		public override void  TB()
		{
			base.TB();
			
			// GenCore will set Sale type to Auth
			Bv(1);
		}
		
		/// <summary>
		/// Activate a merchant account
		/// </summary>
		public virtual int BD()
		{
			System.Int32 result = 0;
			
			PZ();
			// Chooses the operation (1, 4 or 5) that x then carries out; PZ runs first so earlier
			// state is reset before cqs is set.
			cqs = 1;
			this.x();
			
			return result;
		}
		
		/// <summary>
		/// Activate and Authorize. This function is no
		/// longer supported.
		/// </summary>
		public virtual int Bn()
		{
			System.Int32 result = 0;
			
			PZ();
			cqs = 4;
			this.x();
			
			return result;
		}
		
		// This operation is functionally the same as the above.
		public virtual int BM()
		{
			System.Int32 result = 0;
			
			PZ();
			cqs = 5;
			this.x();
			
			return result;
		}
		
		/// <summary>
		/// Start the authorization process
		/// 
		/// Throws any gateway exceptions. Can
		/// return any of the following values:
		/// 
		/// 0, for success
		/// 1, for retry success
		/// 2, for busy with same packet
		/// 3, for file deleted
		/// 4, for validation error
		/// 
		/// see comReturnCodes.h
		/// </summary>
		public override int Br()
		{
			// Types 4 and 6 are direct-marketing types and are rejected before any card data is
			// checked.
			if (base.Bp() == 4 || base.Bp() == 6) throw new vC(593, "You cannot send Direct Marketing transactions with this component.");
			// Manually keyed transactions need a card number; swiped ones need magnetic-stripe
			// data.
			if (T.O())
			{
				if (TL(T.N()) == 0) throw new vC(593, "You must set a CardNumber and expiration date for manually keyed transactions.");
			}
			else
			{
				if (TL(T.F()) == 0) throw new vC(593, "You must set MagneticStripe data when attempting this transaction.");
			}
			return base.Br();
		}
		
		protected internal override System.String TT(vE property)
		{
			// Reading GetTransArmorToken requests a token for the current card (keyed or swiped)
			// and returns an empty string, not the token.
			if (property.h("GetTransArmorToken"))
			{
				if (T.O())
				{
					this.P(T.e(), T.N(), T.u(), T.q(), true);
				}
				else
				{
					C(T.e(), T.F(), true);
				}
				
				return "";
			}
			else return base.TT(property);
		}
	}
}
