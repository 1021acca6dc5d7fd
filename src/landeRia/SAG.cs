/*
 * Connects the shared SDR transaction logic to an SOS component. The constructor resets state and
 * then binds the owner. B, BU and Bc pass errors and inbound and outbound packet bytes to the
 * owner's Fire methods. The other methods read or set inherited fields, and Y clears four related
 * fields when its own field ends up empty. XG narrows the accepted range, and BQ adds amount,
 * sequence-number and duplicate-checking rules before handing off to the base.
 */
using System;
namespace landeRia
{
	internal sealed class SAG : SDR
	{
		private SOS owner;
		
		public SAG(object component, object context) : base(component, context)
		{
			// A vC thrown by TB is swallowed so construction still finishes. The owner is assigned
			// only afterwards, so any forwarding call made during the reset finds owner null and
			// does nothing.
			try
			{
				TB();
			}
			catch (vC)
			{
			}
			// Any component that is not an SOS leaves owner null, and B, BU and Bc then drop every
			// call.
			if (component is SOS)
			{
				owner = (SOS) component;
			}
			return ;
		}
		
		public override void B(int code, string message)
		{
			if (owner != null)
				owner.FireError(code, message);
			return ;
		}
		
		public override void BU(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
			return ;
		}
		
		public override void Bc(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
			return ;
		}
		
		public override void TB()
		{
			base.TB();
			// XG(0) runs after the base reset, and 0 passes the range check in the XG override
			// below.
			XG(0);
			return ;
		}
		
		public bool XI()
		{
			return dez;
		}
		
		public string XB()
		{
			return Z.K();
		}
		
		public string XX()
		{
			return A.K();
		}
		
		public string Xv()
		{
			return W.K();
		}
		
		public string Xr()
		{
			return k.K();
		}
		
		public string Xf()
		{
			return Q.K();
		}
		
		public int P(bool value)
		{
			dez = value;
			return 0;
		}
		
		public int s(string value)
		{
			return dfj.s(Z, value, 9, 4);
		}
		
		public int C(string value)
		{
			return dfj.s(A, value, 9, 4);
		}
		
		public int w(string value)
		{
			return dfj.s(W, value, 9, 4);
		}
		
		public int m(string value)
		{
			return Q.TI(value);
		}
		
		/// <summary>
		/// The branch tests k's length after dfj.s has run, not the raw input. When k is empty, ded
		/// is cleared and Z, A, W and Q are reset through s, C, w and m with empty strings. The
		/// method returns 0 whatever dfj.s returns.
		/// </summary>
		public int Y(string value)
		{
			int result = 0;
			dfj.s(k, value, 9, 4);
			if (k.g() == 0)
			{
				ded = false;
				s("");
				C("");
				w("");
				m("");
			}
			else
				ded = true;
			return result;
		}
		
		public override int XG(int value)
		{
			// The unsigned cast folds the negative check into one comparison: -1 becomes a very
			// large value, so only 0, 1 and 2 reach the base.
			if ((uint) value > (uint) 2)
			{
				throw new vC(593, "IndustryType not supported by the PTHealthCare component.");
			}
			return base.XG(value);
		}
		
		public string Xy()
		{
			return LL.K();
		}
		
		public string Xp()
		{
			return LG.K();
		}
		
		/// <summary>
		/// Each call builds a new SAz and fills it from the current getters, so one snapshot is not
		/// changed by later calls.
		/// </summary>
		public SAz XH()
		{
			SAz info = new SAz();
			info.d(rU());
			info.XT(Xp());
			info.g(fG());
			info.a(rc());
			info.j(fD());
			info.F(fB());
			info.Y(rW());
			info.V(fI());
			info.N(fL());
			info.w(fT());
			info.i(rk());
			info.C(fJ());
			info.m(rA());
			info.b(rZ());
			info.dd(fX());
			info.dX(fv());
			info.XT(Xp());
			info.q(Xy());
			info.O(LL.K());
			info.s(LI.K());
			info.t(LB.K());
			info.P(LX.K());
			return info;
		}
		
		public override int BQ()
		{
			// An empty amount is allowed only when vL() is 4.
			if (TL(XA()) == 0 && !(vL() == 4))
				throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");
			// These checks apply only when XW() is 1. In that case vL() values 2 and 4 are
			// rejected, XU() must be non-zero and base.Xy() must be 0.
			if (XW() == 1)
			{
				if (vL() == 2 || vL() == 4)
				{
					throw new vC(593, "Void and Capture transactions are not supported in this SettlementMode.");
				}
				if (XU() == 0)
					throw new vC(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
				if (base.Xy() != 0)
					throw new vC(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
			}
			return base.BQ();
		}
	}
}
