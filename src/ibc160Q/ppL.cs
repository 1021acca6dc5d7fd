/*
 * Holds batch settings (batch number, filter text, requested count) and the results read back for
 * a batch, and sends errors to the owner when the component is a pHb. F, J and P each build a
 * fresh request with "202", "203" or "201" under A10 and hand it to A. F and J add the batch
 * number under A80 only when it is above 0, while P always adds it. The af override then fills
 * batchSummary, batchTotals and transactions from values that q returns for keys such as A80, A301
 * and A326. Ly resets every field, and the constructor calls it once.
 */
namespace ibc160Q
{
	internal sealed class ppL : ppU
	{
		private pHb owner;

		private int batchNumber;
		private int transactionCount;
		private Lt transactionFilter = new Lt();
		private Lt requestedTransactionCount = new Lt();
		private ppb batchSummary = new ppb();
		private bd batchTotals = new bd();
		private bd transactions = new bd();

		public ppL(object component, object context) : base(component, context)
		{
			// When component is not a pHb, owner stays null and O drops every error.
			if (component is pHb) {
				owner = (pHb)component;
			}

			// A bA thrown during the reset is ignored, so construction still completes.
			try {
				Ly();
			} catch (bA) {
			}
		}

		public override void O(int code, string message)
		{
			if (owner != null) owner.FireError(code, message);
		}

		public int o()
		{
			return batchNumber;
		}

		public int l()
		{
			return transactionCount;
		}

		public string t()
		{
			return transactionFilter.U();
		}

		public string W()
		{
			return requestedTransactionCount.U();
		}

		public ppb d()
		{
			return batchSummary;
		}

		public bd x()
		{
			return batchTotals;
		}

		public bd r()
		{
			return transactions;
		}

		public int r(int value)
		{
			// Any value is stored, including zero or negatives, and 0 is always returned.
			batchNumber = value;

			return 0;
		}

		public int t(string value)
		{
			return transactionFilter.m(value);
		}

		public int e(string value)
		{
			return requestedTransactionCount.m(value);
		}

		public override void Ly()
		{
			base.Ly();

			batchNumber = 0;
			transactionCount = 0;
			transactionFilter.h();
			requestedTransactionCount.h();
			batchSummary.Fs();
			batchTotals.Clear();
			transactions.Clear();
		}

		protected internal override string R(bY property)
		{
			// Only RequestedTransactionCount is handled here. When property.A() is true its
			// current value is returned; otherwise the value from property.x() is stored through e
			// and an empty string is returned.
			if (property.o("RequestedTransactionCount")) {
				if (property.A()) {
					return this.W();
				} else {
					e(property.x());
				}
			} else {
				return base.R(property);
			}

			return "";
		}

		public int F()
		{
			int result = 0;
			Lt request = new Lt();

			// Error 593 is thrown when Y of the base key is 0, before any field is written.
			if (((bU)this).Y(base.J()) == 0) throw new bA(593, "A GenKey value must be specified.");

			pcb.p(request, "A1", base.t());
			pcb.p(request, "A3", base.J());
			pcb.p(request, "A10", "202");
			pcb.p(request, "A19", G());

			// A zero batch number, as left by Ly, keeps A80 out of the request.
			if (o() > 0) {
				pcb.f(request, "A80", o());
			}

			A(request);
			
			return result;
		}
	
		public int J()
		{
			int result = 0;
			Lt request = new Lt();

			if (((bU)this).Y(base.J()) == 0) throw new bA(593, "A GenKey value must be specified.");

			pcb.p(request, "A1", base.t());
			pcb.p(request, "A3", base.J());
			pcb.p(request, "A10", "203");
			pcb.p(request, "A19", G());

			if (o() > 0) {
				pcb.f(request, "A80", o());
			}

			// A86 is added only when Y of the filter is above 0, whereas A307 is added
			// unconditionally.
			if (((bU)this).Y(t()) > 0) {
				pcb.p(request, "A86", t());
			}

			pcb.p(request, "A307", W());

			A(request);

			return result;
		}

		public int P()
		{
			int result = 0;
			Lt request = new Lt();

			if (((bU)this).Y(base.J()) == 0) throw new bA(593, "A GenKey value must be specified.");

			pcb.p(request, "A1", base.t());
			pcb.p(request, "A3", base.J());
			pcb.p(request, "A10", "201");
			// Unlike F and J, this sends the batch number even when it is 0, and it sends no A19.
			pcb.f(request, "A80", o());

			A(request);

			return result;
		}

		/// <summary>
		/// The summary is read first, then the totals and transaction lists. transactionCount comes
		/// from A326, not from how many transaction entries were parsed. New entries are appended
		/// to the existing lists, which only Ly clears.
		/// </summary>
		protected internal override int af()
		{
			int result = 0;

			batchSummary.P(((bU)this).x(q("A80")));
			batchSummary.t(q("A301"));
			batchSummary.x(q("A302"));
			batchSummary.o(q("A303"));
			batchSummary.d(q("A304"));
			batchSummary.A(q("A305"));

			ParseBatchTotals();
			ParseTransactions();

			transactionCount = ((bU)this).x(q("A326"));

			return result;
		}

		/// <summary>
		/// Builds keys A330[1], A330[2] and so on, and keeps looping while K accepts the current
		/// key. For each key it reads the subkeys B1 to B7, for example A330[1]/B1, into a new ppV
		/// and appends it. The first index that K rejects ends the list, so no later entry is read
		/// past a gap.
		/// </summary>
		private int ParseTransactions()
		{
			int result = 0;

			int index = 1;
			Lt path = new Lt();

			path.m("A330");
			path.Q("[");
			path.C(index);
			path.Q("]");

			while (K(path.U())) {
				ppV transaction = new ppV();
				Lt fieldPath = new Lt();

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B1");
				// B1 goes through x and B5 through v; the other fields are stored as q returns
				// them.
				transaction.Y(((bU)this).x(q(fieldPath.U())));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B2");
				transaction.v(q(fieldPath.U()));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B3");
				transaction.n(q(fieldPath.U()));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B4");
				transaction.S(q(fieldPath.U()));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B5");
				transaction.J(v(q(fieldPath.U())));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B6");
				transaction.r(q(fieldPath.U()));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B7");
				transaction.A(q(fieldPath.U()));

				transactions.Add(transaction);

				// The index advances before the key is rebuilt, so the loop test checks the next
				// entry.
				index++;
				path.m("A330");
				path.Q("[");
				path.C(index);
				path.Q("]");
			}

			return result;
		}

		/// <summary>
		/// Walks A325[1], A325[2] and so on in the same way as ParseTransactions, filling a ppn
		/// from B1 to B4. B2 and B3 pass through x.
		/// </summary>
		private int ParseBatchTotals()
		{
			int result = 0;

			int index = 1;
			Lt path = new Lt();

			path.m("A325");
			path.Q("[");
			path.C(index);
			path.Q("]");

			while (K(path.U())) {
				ppn total = new ppn();
				Lt fieldPath = new Lt();

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B1");
				total.m(q(fieldPath.U()));

				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B2");
				total.F(((bU)this).x(q(fieldPath.U())));
				
				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B3");
				total.C(((bU)this).x(q(fieldPath.U())));
				
				fieldPath.m(path.U());
				fieldPath.Q("/");
				fieldPath.Q("B4");
				total.P(q(fieldPath.U()));

				batchTotals.Add(total);

				index++;
				path.m("A325");
				path.Q("[");
				path.C(index);
				path.Q("]");
			}

			return result;
		}

	}
}
