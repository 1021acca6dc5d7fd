/*
 * Specializes ZF for a WKt host. The constructor keeps that host as owner and runs z() to apply
 * defaults, and the event overrides pass status, error, connection and packet callbacks to the
 * owner. J, F and x each call vE, choose a cvr code and run R. Sf checks the card number and
 * industry combinations before calling the base check, and j adds three named settings on top of
 * the base ones.
 */
using calvirix;

using System.Diagnostics;


#pragma warning disable 1591
namespace calvirix
{
	internal sealed class Zm: ZF
	{
		private WKt owner = null;
		#region Initialization
		public Zm(object host, object parent): base (host, parent)
		{
			if (host is WKt)
				this.owner = (WKt)host;
			try
			{
				// An ru thrown while z() applies defaults is swallowed, so construction still
				// succeeds; owner is already assigned by this point.
				this.z();
			}
			catch (ru)
			{}
		}

		#endregion

		#region Events
		/// <summary>
		/// Each event override does nothing when the host was not a WKt, because owner is then
		/// still null.
		/// </summary>
		public override void Dq(string status)
		{
			if (this.owner != null)
				this.owner.FireStatus(status);
		}
		public override void f(int code, string message)
		{
			if (this.owner != null)
				this.owner.FireError(code, message);
		}
		public override void D(int code, string message)
		{
			if (this.owner != null)
				this.owner.FireConnected(code, message);
		}
		public override void t(int code, string message)
		{
			if (this.owner != null)
				this.owner.FireDisconnected(code, message);
		}
		public override void Da(byte[] data)
		{
			if (this.owner != null)
				this.owner.FireDataPacketIn(data);
		}
		public override void Dz(byte[] data)
		{
			if (this.owner != null)
				this.owner.FireDataPacketOut(data);
		}

		#endregion

		#region Functions
		// Sets the industry type.
		public override int SU(int industry)
		{
			int result = 0;
			// Only 0 and 1 are accepted: 0 reaches the base as 4 and 1 as 6. When nothing is
			// thrown, the result is 0.
			if (industry == 0)
				 base.SU(4);
			else if (industry == 1)
				 base.SU(6);
			else
				throw new ru(593, "Invalid industry type.");
			return result;
		}
		public int o()
		{
			return B();
		}
		public int n(int value)
		{
			return Ha(value);
		}
		#endregion

		#region Methods
		public int J()
		{
			vE();
			cvr = 1;
			// When RX() is true (the same flag the IsBillPayment setting reads), G.k is called
			// with "B" before R runs.
			if (RX())
				G.k("B");
			((ZK)this).R();
			return 0;
		}
		public int F()
		{
			int result = 0;
			vE();
			cvr = 4;
			((ZK)this).R();
			return result;
		}
		public int x()
		{
			int result = 0;
			vE();
			cvr = 5;
			((ZK)this).R();
			return result;
		}
		#endregion

		#region Control Functions
		// Our personal initialization and allocation function for this structure.
		public override void z()
		{
			base.z();
			cva.i(4);
			// SU(0) passes 4 to the base, so a new instance starts with the industry mapped from
			// 0; Ha(0) is the same call n() makes.
			SU(0);
			Ha(0);
		}
		// Over-ride this function to process special markups if you create them.
		protected internal override string j(FunctionArguments setting)
		{
			if (setting.E("GetTransArmorToken"))
			{
				// Hands four values from cva, plus false, to u. The setting is used only for this
				// effect and always reads back as an empty string.
				u(cva.g(), cva.C(), cva.L(), cva.Y(), false);
				return "";
			}
			else if (setting.E("IsBillPayment"))
			{
				// setting.e() selects a read; otherwise the flag from g() is stored through d.
				if (setting.e())
					return RX()? "True" : "False";
				d(setting.g());
				return "";
			}
			else if (setting.E("SubmissionType"))
			{
				if (setting.e())
					return Rn();
				HQ(setting.F());
				return "";
			}
			else
				return base.j(setting);
		}
		// Check validity of all our propertes before we pass through Process().
		public override int Sf()
		{
			if( q(cva.C()) == 0 )
				throw new ru( 593, "You must specify a CardNumber." );
			if( ! cva.n() )
				throw new ru( 593, 
					"Direct Marketing transactions must be manually keyed." );
			// B() values 2 and 3 need a non-empty SubmissionType, read back through Rn(), before
			// processing can go on.
			if( (B() == 2 || B() == 3) && !(q(Rn()) > 0))
				throw new ru( 593,
					"Please identify if this is the first/original or" +
						" subsequent submission by using the SubmissionType" +
						" configuration setting.");
			if( SS() == 0 && B() == 1 )
				throw new ru( 593, 
					"Mail Order or Telephone Order transactions are valid only in" +
						" Direct Marketing Industry." );
			if( SS() == 1 && B() == 0 )
				throw new ru( 593,
					"Transactions performed over internet are valid only in" +
						" eCommerce Industry." );
			// The base check runs only after every local check has passed.
			return base.Sf();
		}
		#endregion
	}
}
