/*
 * Connects an SDW-based transaction to an SOA component. Errors and packet bytes are forwarded
 * only when the component is an SOA, and TB adds R(0) after the base reset. The constructor runs
 * TB before binding the owner and ignores any vC thrown during it.
 */
namespace landeRia
{
	internal sealed class SDQ : SDW
	{
		private SOA owner;
		
		public SDQ(object component, object context) : base(component, context)
		{
			try
			{
				TB();
			}
			catch (vC)
			{
			}
			if (component is SOA)
			{
				owner = (SOA) component;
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
			R(0);
			return ;
		}
	}
}
