namespace calvirix
{
	using System;

	/// <summary>
	/// Holds the result of an FDMS settlement sent by WWa: the batch number and status from the
	/// host's last session reply, and the Datawire status and return code of that reply.
	/// </summary>
	internal class WWE : ICloneable
	{
		private BitPad batchNumber = new BitPad();
		private BitPad batchStatus = new BitPad();
		private BitPad datawireReturnCode = new BitPad();
		private BitPad datawireStatus = new BitPad();

		public WWE()
		{
			z();
		}

		public object Clone()
		{
			WWE copy = new WWE();
			copy.p(p());
			copy.V(V());
			copy.w(w());
			copy.d(d());
			return copy;
		}

		public string p()
		{
			return batchNumber.o();
		}

		public string V()
		{
			return batchStatus.o();
		}

		public string w()
		{
			return datawireReturnCode.o();
		}

		public string d()
		{
			return datawireStatus.o();
		}

		internal int p(string value)
		{
			return batchNumber.k(value);
		}

		internal int V(string value)
		{
			return batchStatus.k(value);
		}

		internal int w(string value)
		{
			return datawireReturnCode.k(value);
		}

		internal int d(string value)
		{
			return datawireStatus.k(value);
		}

		/// <summary>
		/// Clears every field; runs before each settlement so no earlier result carries over.
		/// </summary>
		internal int z()
		{
			batchNumber.N();
			batchStatus.N();
			datawireReturnCode.N();
			datawireStatus.N();
			return 0;
		}
	}
}
