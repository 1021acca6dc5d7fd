namespace calvirix
{
	using System;

	/// <summary>
	/// FDMS settlement over Datawire sessions. The detail records (FDMSDetailAggregate XML made by
	/// Fdmsdetailrecord) are turned into settlement records by Zr and sent in one session:
	/// InitiateSession, one SessionTransaction per record (each acknowledged by ACK, 0x06), a
	/// closing trailer record "G.96999" + record count (6) + net amount (12) whose reply payload is
	/// "batch number FS batch status", then TerminateSession.
	/// </summary>
	internal sealed class WWa : ZK
	{
		private Waa owner = null;
		private rE apiVersion = new rE();
		private rE batchSequenceNumber = new rE();
		private rE merchantServiceNumber = new rE();
		private Wbm detailRecords = new Wbm();
		private WWE response = new WWE();

		public WWa(object ac, object ad) : base(ac, ad)
		{
			if (ac is Waa)
			owner = (Waa) ac;
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}
		public override void Dq(string ac)
		{
			if (owner != null) owner.FireStatus(ac);
		}
		public override void f(int ac, string ad)
		{
			if (owner != null) owner.FireError(ac, ad);
		}
		public override void D(int ac, string ad)
		{
			if (owner != null) owner.FireConnected(ac, ad);
		}
		public override void t(int ac, string ad)
		{
			if (owner != null) owner.FireDisconnected(ac, ad);
		}
		public override void Da(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketIn(ac);
		}
		public override void Dz(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketOut(ac);
		}

		public string u()
		{
			return apiVersion.o();
		}
		public int x(string value)
		{
			return apiVersion.k(value);
		}
		public string T()
		{
			return batchSequenceNumber.o();
		}
		/// <summary>
		/// BatchSequenceNumber: the sequence number of the first record; empty or digits only.
		/// </summary>
		public new int F(string value)
		{
			long number;
			if (q(value) > 0 && !long.TryParse(value, out number)) throw new ru(593, "BatchSequenceNumber must be numeric.");
			return batchSequenceNumber.k(value);
		}
		public new string d()
		{
			return merchantServiceNumber.o();
		}
		public int g(string value)
		{
			return merchantServiceNumber.k(value);
		}
		public Wbm R()
		{
			return detailRecords;
		}
		public WWE B()
		{
			return response;
		}
		/// <summary>
		/// Settlement has no transaction number; the batch sequence number is its client reference.
		/// </summary>
		public override string Sc()
		{
			return T();
		}

		public override void z()
		{
			base.z();
			apiVersion.k("016XX0");
			batchSequenceNumber.N();
			merchantServiceNumber.N();
			detailRecords.Clear();
			response.z();
		}

		/// <summary>
		/// SendSettlement. Each detail aggregate is parsed into a Zr, which writes its base record
		/// and addenda; the records of an addendum aggregate given with it (Level 2 or Level 3,
		/// FDMSModuleAggregate) follow them and are counted in the base record.
		/// </summary>
		public int V()
		{
			response.z();
			if (detailRecords.Count == 0) throw new ru(593, "No DetailRecords to settle.");
			if (q(T()) == 0) throw new ru(593, "You must specify a BatchSequenceNumber.");
			rb batch = new rb();
			long total = 0;
			int sequence = (int) batchSequenceNumber.C();
			for (int i = 0; i < detailRecords.Count; i++)
			{
				WWW record = (WWW) detailRecords[i];
				Zr detail = new Zr();
				detail.mQ(record.u());
				rb addenda = new rb();
				if (q(record.F()) > 0) Addendum(record.F(), addenda, sequence);
				detail.k(batch, sequence++, addenda.j());
				for (int a = 0; a < addenda.j(); a++) batch.F(addenda.o(a), q(addenda.o(a)));
				// Refund-like codes ('2') count against the batch total.
				long amount = 0;
				long.TryParse(detail.T(), out amount);
				total += detail.Lb() == 1 || detail.Lb() == 7 ? -amount : amount;
			}
			// ZK.Sf checks the TransactionNumber itself: the batch sequence number stands in for it.
			o(T());
			Sf();
			B("", 0, 0);
			for (int i = 0; i < batch.j(); i++)
			{
				string item = batch.o(i);
				B(item, q(item), 1);
				if (b.i() == 0 || b.F()[0] != 6) throw new ru(554, "Settlement record " + (i + 1) + " was not acknowledged by the host.");
			}
			rE trailer = new rE();
			trailer.k("G.96999");
			trailer.p(batch.j().ToString().PadLeft(6, '0'));
			trailer.m(total < 0 ? '-' : '0');
			trailer.p(Math.Abs(total).ToString().PadLeft(11, '0'));
			B(trailer.o(), trailer.J(), 1);
			ParseBatchReply(b.u());
			B("", 0, 2);
			ReadStatus();
			return 0;
		}

		/// <summary>
		/// Writes the settlement records of a Level 2 (ZX: PC2) or Level 3 (ZO: PCD/PCT) addendum aggregate.
		/// </summary>
		private void Addendum(string aggregate, rb output, int sequence)
		{
			if (aggregate.Contains("<Level3Addendum>"))
			{
				ZO level3 = new ZO();
				level3.bI(aggregate);
				level3.Z(output, sequence);
			}
			else
			{
				ZX level2 = new ZX();
				level2.Wb(aggregate);
				level2.E(output, sequence);
			}
		}

		/// <summary>
		/// The trailer reply holds the batch number and the batch status, separated by FS.
		/// </summary>
		private int ParseBatchReply(string payload)
		{
			JL reader = new JL();
			reader.g(payload, new byte[] {28});
			reader.F(false);
			response.p(reader.F());
			response.V(reader.F());
			return 0;
		}

		/// <summary>
		/// Keeps the Datawire status and return code of the terminate reply; a failure status or
		/// return code has already thrown in the session processing.
		/// </summary>
		private int ReadStatus()
		{
			Cu document = new Cu(null, new object());
			document.vD(true);
			document.vG(rm.bc(this.Wy()));
			document.vH("/Response/Status");
			response.d(document.vf(0));
			response.w(new WEJ().L(document, "/Response/TerminateSessionResponse/ReturnCode"));
			return 0;
		}
	}
}
