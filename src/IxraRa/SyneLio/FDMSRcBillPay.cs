/*
 * Wraps a landeRia.SQk object in a typed, designer-friendly class and wraps a list of such objects
 * in an adapter. FDMSRcBillPay forwards each property to a method on the wrapped object. It casts
 * enum values to and from Int32 and turns each landeRia.vC thrown there into a SyneLioException.
 * FDMSRcBillPayList sits over an untyped IList: values read out are wrapped in FDMSRcBillPay,
 * values written in are unwrapped back to the inner object, and changes are refused when the list
 * was built read-only. FDMSRcBillPayEnumerator applies the same wrap step to a raw enumerator
 * through a DP delegate.
 */
using landeRia;
using System;
using System.Collections;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// ExpandableObjectConverter lets property grids show this object's nested properties under an
	/// expandable node.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FDMSRcBillPay : System.ICloneable, System.IDisposable, landeRia.vG
	{
		/// <summary>
		/// All properties read and write this inner object. It is null only after Dispose, and
		/// property access then raises NullReferenceException, which the vC catch blocks do not
		/// translate.
		/// </summary>
		private landeRia.SQk obj = null;
		public FDMSRcBillPay()
		{
			this.obj = new landeRia.SQk();
		}
		/// <summary>
		/// The list uses this constructor to wrap an existing inner object without copying, so
		/// changes made through this wrapper are seen by every other holder of the same object.
		/// </summary>
		internal FDMSRcBillPay(landeRia.SQk obj)
		{
			this.obj = obj;
		}
		/// <summary>
		/// Returns the same inner object, so the list can store and search by the underlying object
		/// rather than by the wrapper.
		/// </summary>
		internal landeRia.SQk Unwrap()
		{
			return this.obj;
		}
		/// <summary>
		/// DefaultValue only tells designers and serializers which value counts as unchanged. It
		/// does not set the starting value, which comes from the inner object.
		/// </summary>
		[DefaultValue("")]
		public System.String InstallmentDescription
		{
			get
			{
				// Only landeRia.vC is translated; any other exception from the inner call passes
				// through unchanged.
				try {
					return this.obj.w();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.BA(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String InstallmentInvoiceNumber
		{
			get
			{
				try {
					return this.obj.O();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.BQ(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcInstallmentTypes.itUnspecified)]
		public FDMSRcInstallmentTypes InstallmentType
		{
			get
			{
				try {
					// The cast is unchecked, so an integer from the inner object that has no
					// matching FDMSRcInstallmentTypes member still yields an enum value holding
					// that number.
					return (FDMSRcInstallmentTypes)this.obj.u();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.BZ((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		/// <summary>
		/// There is no setter, so this value can only come from the inner object.
		/// </summary>
		[DefaultValue("")]
		public System.String MerchantAdviceCode
		{
			get
			{
				try {
					return this.obj.e();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITAmount
		{
			get
			{
				try {
					return this.obj.a();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XG(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcMITAmountTypes.atUnspecified)]
		public FDMSRcMITAmountTypes MITAmountType
		{
			get
			{
				try {
					return (FDMSRcMITAmountTypes)this.obj.h();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XT((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcMITFrequencies.freqUnspecified)]
		public FDMSRcMITFrequencies MITFrequency
		{
			get
			{
				try {
					return (FDMSRcMITFrequencies)this.obj.j();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XI((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		/// <summary>
		/// The attribute marks "840" as the designer default; the actual stored value still comes
		/// from the inner object.
		/// </summary>
		[DefaultValue("840")]
		public System.String MITPaymentCurrency
		{
			get
			{
				try {
					return this.obj.ee();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.Xr(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcMITRecurringPaymentTypes.rptUnspecified)]
		public FDMSRcMITRecurringPaymentTypes MITRecurringPaymentType
		{
			get
			{
				try {
					return (FDMSRcMITRecurringPaymentTypes)this.obj.eL();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.Xy((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITRegistrationRefNum
		{
			get
			{
				try {
					return this.obj.ef();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.Xp(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(0)]
		public System.Int32 MITSequenceIndicator
		{
			get
			{
				try {
					return this.obj.eq();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.Xv(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITTotalPaymentAmount
		{
			get
			{
				try {
					return this.obj.ev();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.Xf(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITTotalPaymentCount
		{
			get
			{
				try {
					return this.obj.s();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XJ(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITUniqueID
		{
			get
			{
				try {
					return this.obj.i();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XL(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcMITValidatedFlags.vfUnspecified)]
		public FDMSRcMITValidatedFlags MITValidationFlag
		{
			get
			{
				try {
					return (FDMSRcMITValidatedFlags)this.obj.C();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XB((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue("")]
		public System.String MITValidationRef
		{
			get
			{
				try {
					return this.obj.K();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.XX(value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		[DefaultValue(FDMSRcTransactionIndicators.tiUnspecified)]
		public FDMSRcTransactionIndicators TransactionIndicator
		{
			get
			{
				try {
					return (FDMSRcTransactionIndicators)this.obj.q();
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
			set
			{
				try {
					this.obj.BW((System.Int32)value);
				}
				catch (landeRia.vC e) {
					throw new SyneLioException(e);
				}
			}
		}
		/// <summary>
		/// Disposes the inner object only when it implements IDisposable, then always drops the
		/// reference. A second Dispose call finds obj null and does nothing.
		/// </summary>
		public void Dispose()
		{
			if (obj != null && obj is System.IDisposable)
				((System.IDisposable)obj).Dispose();
			obj = null;
		}
		/// <summary>
		/// The copy wraps whatever obj.Clone() returns, cast to SQk, so how deep the copy goes is
		/// decided by SQk.Clone. Calling Clone after Dispose throws NullReferenceException because
		/// obj is null.
		/// </summary>
		public System.Object Clone()
		{
			return new FDMSRcBillPay((landeRia.SQk)this.obj.Clone());
		}
		/// <summary>
		/// Forwards to the inner object when it implements vG. Otherwise, including after Dispose,
		/// it returns an empty array.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.String[] GetDescriptiveProps()
		{
			if (obj is landeRia.vG)
				return ((landeRia.vG)obj).GetDescriptiveProps();
			return new System.String[0];
		}
		/// <summary>
		/// Uses the same delegation rule as GetDescriptiveProps and falls back to false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Boolean GetShouldSerialize()
		{
			if (obj is landeRia.vG)
				return ((landeRia.vG)obj).GetShouldSerialize();
			return false;
		}
	}
	/// <summary>
	/// Each indexer read or enumeration creates a new FDMSRcBillPay around the stored object, so
	/// two reads of one slot give different wrapper instances over the same inner object. Contains,
	/// IndexOf and Remove compare unwrapped objects, so they still match any wrapper of that item.
	/// </summary>
	public sealed class FDMSRcBillPayList : System.ICloneable, System.Collections.Generic.IList<FDMSRcBillPay>, System.Collections.IList
	{
		/// <summary>
		/// The backing list may hold SQk objects or, after Clone, FDMSRcBillPay wrappers; Wrap and
		/// Unwrap accept both.
		/// </summary>
		private System.Collections.IList m_List = null;
		/// <summary>
		/// Set once at construction. Every member that changes the list checks it, but reads,
		/// searches and CopyTo do not.
		/// </summary>
		private System.Boolean readOnly = false;
		internal FDMSRcBillPayList(System.Collections.IList list, System.Boolean readOnly)
		{
			m_List = list;
			this.readOnly = readOnly;
		}
		public void Add(FDMSRcBillPay value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
		public System.Boolean Contains(FDMSRcBillPay value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		public System.Int32 IndexOf(FDMSRcBillPay value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		public void Insert(System.Int32 index, FDMSRcBillPay value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		public System.Boolean Remove(FDMSRcBillPay value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			// Membership is checked before removing because the non-generic IList.Remove returns
			// nothing. The value is unwrapped twice, once for each call.
			System.Boolean contained = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contained;
		}
		/// <summary>
		/// Copies until the list or the array runs out, so an array that is too small is filled
		/// silently instead of raising an exception. Items come from the wrapping enumerator, and
		/// WrapHelper then returns those wrappers unchanged.
		/// </summary>
		public void CopyTo(FDMSRcBillPay[] array, System.Int32 index)
		{
			System.Collections.IEnumerator enumerator = this.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
		public System.Collections.Generic.IEnumerator<FDMSRcBillPay> GetEnumerator()
		{
			// The DP delegate applies the static Wrap to each raw element as Current is read.
			return new FDMSRcBillPayEnumerator(m_List.GetEnumerator(), new landeRia.DP(Wrap));
		}
		public int Add(System.Object value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value));
		}
		public System.Boolean Contains(System.Object value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		public int IndexOf(System.Object value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		public void Insert(System.Int32 index, System.Object value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		System.Object System.Collections.IList.this[System.Int32 index]
		{
			get { return WrapHelper(m_List[index]); }
			set
			{
				if (this.readOnly)
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value); 
			}
		}
		public void Remove(System.Object value)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
		/// <summary>
		/// Does the same bounded copy as the generic overload, but reads the raw list and wraps
		/// each element itself.
		/// </summary>
		public void CopyTo(System.Array array, System.Int32 index)
		{
			System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
		/// <summary>
		/// Wrappers pass through unchanged and anything else is wrapped as SQk. An element of any
		/// other type raises InvalidCastException.
		/// </summary>
		private static System.Object Wrap(System.Object o)
		{
			if (o is FDMSRcBillPay)
				return o;
			return new FDMSRcBillPay((landeRia.SQk)o);
		}
		/// <summary>
		/// Works as the mirror of Wrap: inner objects pass through, and anything else must be an
		/// FDMSRcBillPay or the cast throws InvalidCastException.
		/// </summary>
		private static System.Object Unwrap(System.Object o)
		{
			if (o is landeRia.SQk)
				return o;
			return ((FDMSRcBillPay)o).Unwrap();
		}
		/// <summary>
		/// Null elements stay null; without this check, Wrap would build a wrapper around a null
		/// SQk.
		/// </summary>
		private System.Object WrapHelper(System.Object o)
		{
			if (o == null)
				return null;
			return Wrap(o);
		}
		private System.Object UnwrapHelper(System.Object o)
		{
			if (o == null)
				return null;
			return Unwrap(o);
		}
		public System.Int32 Count
		{
			get { return m_List.Count; }
		}
		public System.Boolean IsSynchronized
		{
			get { return m_List.IsSynchronized; }
		}
		public System.Object SyncRoot
		{
			get { return m_List.SyncRoot; }
		}
		/// <summary>
		/// Each incoming item is cloned before Add, so the two lists never share inner objects.
		/// When this list is read-only, the first Add throws before anything is added.
		/// </summary>
		public void AddRange(FDMSRcBillPayList coll)
		{
			foreach (FDMSRcBillPay coin in coll)
			{
				Add((FDMSRcBillPay)coin.Clone());
			}
		}
		public void Clear()
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}
		public System.Boolean IsFixedSize
		{
			get { return m_List.IsFixedSize; }
		}
		/// <summary>
		/// Reports the flag given at construction, not the backing list's own IsReadOnly.
		/// </summary>
		public System.Boolean IsReadOnly
		{
			get { return this.readOnly; }
		}
		public void RemoveAt(System.Int32 index)
		{
			if (this.readOnly)
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}
		public FDMSRcBillPay this[int index]
		{
			get { return (FDMSRcBillPay)WrapHelper(m_List[index]); }
			set
			{
				if (this.readOnly)
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new landeRia.Dy(m_List.GetEnumerator(), new landeRia.DP(Wrap));
		}
		/// <summary>
		/// Builds a new SPC and fills it with cloned wrappers, stored as FDMSRcBillPay rather than
		/// unwrapped, and keeps the read-only flag. Example: a read-only list of 3 items gives a
		/// read-only list of 3 independent clones.
		/// </summary>
		public System.Object Clone()
		{
			landeRia.SPC newList = new landeRia.SPC();
			for (System.Int32 i = 0; i < Count; i++)
			{
				newList.Add(((FDMSRcBillPay)this[i]).Clone());
			}
			return new FDMSRcBillPayList(newList, this.readOnly);
		}
	}
	/// <summary>
	/// IEnumerator for a FDMSRcBillPayList.
	/// Supports Current, MoveNext, and Reset.
	/// </summary>
	public class FDMSRcBillPayEnumerator : System.Collections.Generic.IEnumerator<FDMSRcBillPay>
	{
		/// <summary>
		/// The list supplies this delegate, and it is applied to each non-null element as Current
		/// is read.
		/// </summary>
		private landeRia.DP Wrap;
		private System.Collections.IEnumerator m_Enumerator = null;
		internal FDMSRcBillPayEnumerator(System.Collections.IEnumerator enumerator, landeRia.DP wrap)
		{
			this.m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected System.Object WrapHelper(System.Object o)
		{
			return o == null ? null : Wrap(o);
		}
		public FDMSRcBillPay Current
		{
			get { return (FDMSRcBillPay)WrapHelper(m_Enumerator.Current); }
		}
		System.Object System.Collections.IEnumerator.Current
		{
			get { return WrapHelper(m_Enumerator.Current); }
		}
		public System.Boolean MoveNext()
		{
			return m_Enumerator.MoveNext();
		}
		public void Reset()
		{
			m_Enumerator.Reset();
		}
		/// <summary>
		/// Only drops the inner enumerator; after Dispose, MoveNext, Reset and Current all throw
		/// NullReferenceException.
		/// </summary>
		public void Dispose()
		{
			m_Enumerator = null;
		}
	}
}
