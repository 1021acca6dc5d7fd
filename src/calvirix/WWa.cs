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
		private BitPad apiVersion = new BitPad();
		private BitPad batchSequenceNumber = new BitPad();
		private BitPad merchantServiceNumber = new BitPad();
		private Wbm detailRecords = new Wbm();
		private WWE response = new WWE();
		private int requestNumber;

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
		/// Settlement has no transaction number; each request's client reference is the 7-digit request
		/// number, "V" and the ApiVersion, for example "0000042V016XX0".
		/// </summary>
		public override string Sc()
		{
			return requestNumber.ToString().PadLeft(7, '0') + "V" + u();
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
		/// and addenda; the records of the addendum aggregates given with it (Level 2 and Level 3,
		/// FDMSModuleAggregate) follow them and are counted in the base record.
		/// </summary>
		public int V()
		{
			response.z();
			if (detailRecords.Count == 0) throw new ru(593, "No DetailRecords to settle.");
			if (q(T()) == 0) throw new ru(593, "You must specify a BatchSequenceNumber.");
			if (q(u()) == 0) throw new ru(593, "You must set ApiVersion.");
			StringList batch = new StringList();
			long total = 0;
			int sequence = (int) batchSequenceNumber.C();
			requestNumber = sequence % 10000000;
			// Industry type 6 is kept as 4 in the detail records (Zr.Cg).
			int industry = SS() == 6 ? 4 : SS();
			for (int i = 0; i < detailRecords.Count; i++)
			{
				WWW record = (WWW) detailRecords[i];
				Zr detail = new Zr();
				detail.mQ(record.u());
				// Debit records may carry another industry type.
				if (detail.LD() != industry && !detail.iZ()) throw new ru(602, "The industry type contained in the detail record must match the industry type of the FDMSSettle component.");
				detail.Cn(d());
				StringList addenda = new StringList();
				if (q(record.F()) > 0) Addendum(record.F(), addenda, sequence);
				detail.k(batch, sequence++, addenda.j());
				for (int a = 0; a < addenda.j(); a++) batch.F(addenda.o(a), q(addenda.o(a)));
				// Refund-like codes ('2') count against the batch total; voids ('3': types 2 and 4) add nothing.
				long amount = 0;
				long.TryParse(detail.T(), out amount);
				total += detail.Lb() == 1 || detail.Lb() == 7 ? -amount : detail.Lb() == 2 || detail.Lb() == 4 ? 0 : amount;
			}
			// ZK.Sf checks the TransactionNumber itself: the batch sequence number stands in for it.
			o(T());
			Sf();
			Request("", 0, 0);
			for (int i = 0; i < batch.j(); i++)
			{
				string item = batch.o(i);
				Request(item, q(item), 1);
				if (b.i() == 0 || b.F()[0] != 6) throw new ru(554, "Settlement record " + (i + 1) + " was not acknowledged by the host.");
			}
			BitPad trailer = new BitPad();
			trailer.k("G.96999");
			trailer.p(batch.j().ToString().PadLeft(6, '0'));
			trailer.m(total < 0 ? '-' : '0');
			trailer.p(Math.Abs(total).ToString().PadLeft(11, '0'));
			Request(trailer.o(), trailer.J(), 1);
			ParseBatchReply(b.u());
			Request("", 0, 2);
			ReadStatus();
			return 0;
		}

		/// <summary>
		/// Sends one session request under the current request number (Sc), then takes the next one;
		/// the number wraps after 9999999.
		/// </summary>
		private int Request(string payload, int length, int sessionType)
		{
			B(payload, length, sessionType);
			requestNumber = (requestNumber + 1) % 10000000;
			return 0;
		}

		/// <summary>
		/// Writes the settlement records of the addendum aggregates cut out of the addendum string: the
		/// Level 2 one (ZX: PC2), told the Level 3 item count, then the Level 3 one (ZO: PCD/PCT), which
		/// needs Level 2 data of the same card type.
		/// </summary>
		private void Addendum(string aggregate, StringList output, int sequence)
		{
			string level2Text = Cut(aggregate, "Level2");
			string level3Text = Cut(aggregate, "Level3");
			if (q(level3Text) > 0 && q(level2Text) == 0) throw new ru(593, "Level3 data cannot be presented without also presenting Level2 Data.");
			if (q(level2Text) == 0) return;
			ZX level2 = new ZX();
			level2.Wb(level2Text);
			ZO level3 = new ZO();
			if (q(level3Text) > 0)
			{
				level3.bI(level3Text);
				if (level3.o() != level2.k()) throw new ru(593, "Level2 and Level3 CardTypes do not match.");
				level2.n(level3.E());
			}
			level2.E(output, sequence);
			if (q(level3Text) > 0) level3.Z(output, sequence);
		}

		/// <summary>
		/// The FDMSModuleAggregate of one level ("Level2" or "Level3") in the addendum string; empty
		/// when it has none.
		/// </summary>
		private string Cut(string addendum, string level)
		{
			int start = addendum.IndexOf("<FDMSModuleAggregate><" + level + "Addendum>");
			if (start < 0) return "";
			string end = "</" + level + "Addendum></FDMSModuleAggregate>";
			int stop = addendum.IndexOf(end, start);
			if (stop < 0) throw new ru(551, "Invalid " + level + " Addendum.");
			return addendum.Substring(start, stop + end.Length - start);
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
