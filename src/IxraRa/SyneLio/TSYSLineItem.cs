using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// One level 3 line item (Tsyslevel3.LineItems, Tsyshclevel3.LineItems).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSLineItem : System.ICloneable
{
	private calvirix.WFl obj;

	/// <summary>
	/// Instantiates a new instance of the TSYSLineItem class.
	/// </summary>
	public TSYSLineItem()
	{
		obj = new calvirix.WFl();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSLineItem(calvirix.WFl obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFl Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The commodity code of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CommodityCode
	{
		get { return obj.ib(); }
		set { obj.ib(value); }
	}

	/// <summary>
	/// The description of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Description
	{
		get { return obj.iL(); }
		set { obj.iL(value); }
	}

	/// <summary>
	/// The merchant's product code of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ProductCode
	{
		get { return obj.iY(); }
		set { obj.iY(value); }
	}

	/// <summary>
	/// The quantity of the item.
	/// </summary>
	[DefaultValueAttribute(1)]
	public int Quantity
	{
		get { return obj.ip(); }
		set { obj.ip(value); }
	}

	/// <summary>
	/// The unit of measure.
	/// </summary>
	[DefaultValueAttribute("")]
	public string UnitOfMeasure
	{
		get { return obj.iC(); }
		set { obj.iC(value); }
	}

	/// <summary>
	/// The cost of one unit.
	/// </summary>
	[DefaultValueAttribute("")]
	public string UnitCost
	{
		get { return obj.ik(); }
		set { obj.ik(value); }
	}

	/// <summary>
	/// The tax amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxAmount
	{
		get { return obj.iv(); }
		set { obj.iv(value); }
	}

	/// <summary>
	/// The tax rate of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxRate
	{
		get { return obj.iu(); }
		set { obj.iu(value); }
	}

	/// <summary>
	/// The discount amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DiscountAmount
	{
		get { return obj.@in(); }
		set { obj.@in(value); }
	}

	/// <summary>
	/// The total amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TotalAmount
	{
		get { return obj.iF(); }
		set { obj.iF(value); }
	}

	/// <summary>
	/// The type of the tax applied to the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxType
	{
		get { return obj.iO(); }
		set { obj.iO(value); }
	}

	/// <summary>
	/// True when the item is a debit, false for a credit.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool DebitIndicator
	{
		get { return obj.ij(); }
		set { obj.ij(value); }
	}

	/// <summary>
	/// The discount rate of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DiscountRate
	{
		get { return obj.iW(); }
		set { obj.iW(value); }
	}

	/// <summary>
	/// The extended amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ExtendedAmount
	{
		get { return obj.iE(); }
		set { obj.iE(value); }
	}

	/// <summary>
	/// Creates a new instance of this TSYSLineItem with the same value.
	/// </summary>
	public object Clone()
	{
		return new TSYSLineItem((calvirix.WFl)obj.Clone());
	}
}
/// <summary>
/// A strongly typed collection of TSYSLineItem
/// </summary>
public sealed class TSYSLineItemList
	: System.ICloneable, System.Collections.Generic.IList<TSYSLineItem>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WFl objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal TSYSLineItemList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a TSYSLineItem to the end of this list.
	/// </summary>
	public void Add(TSYSLineItem value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(TSYSLineItem value)
	{
		// Compares unwrapped objects, so wrappers over the same inner object match.
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(TSYSLineItem value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a TSYSLineItem into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, TSYSLineItem value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(TSYSLineItem value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(TSYSLineItem[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing, so elements that do not fit are
		// dropped.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of TSYSLineItem.
	/// </summary>
	public System.Collections.Generic.IEnumerator<TSYSLineItem> GetEnumerator()
	{
		return new TSYSLineItemEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.WFl; any other type throws InvalidCastException.
    return m_List.Add(UnwrapHelper(value));
  }
  public bool Contains(object value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }
  public int IndexOf(object value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }
  public void Insert(int index, object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }
  object System.Collections.IList.this[int index]
  {
    get
    {
      // Each read builds a new wrapper over the same inner object.
      return WrapHelper(m_List[index]);
    }
    set
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }
  public void Remove(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Remove(UnwrapHelper(value));
  }
  public void CopyTo(System.Array array, int index)
  {
    System.Collections.IEnumerator e = m_List.GetEnumerator();
    while (e.MoveNext() && index < array.Length)
      array.SetValue(WrapHelper(e.Current), index++);
  }
  #endregion
  #region Wrapping Helpers
  private static object Wrap(object o) 
  {
	  // Wrappers pass through unchanged to avoid wrapping twice.
	  if ( o is TSYSLineItem ) return o; else return new TSYSLineItem((calvirix.WFl)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.WFl ) return o; else return ((TSYSLineItem)o).Unwrap(); 
  }

	private object WrapHelper(object o)
	{
	  return o == null ? null : Wrap(o);
	}
	private object UnwrapHelper(object o)
	{
	  return o == null ? null : Unwrap(o);
	}

  #endregion


  /// <summary>
  /// Get the number of elements actually contained in this list
  /// </summary>
  public int Count
	{
		get { return m_List.Count; }
	}

  public bool IsSynchronized
	{
		get { return m_List.IsSynchronized; }
	}

  public object SyncRoot
	{
		get { return m_List.SyncRoot; }
	}

	/// <summary>
	/// Adds clones so the lists share no elements; fails on the first item if this list is
	/// read-only.
	/// </summary>
	public void AddRange(TSYSLineItemList coll)
	{
		foreach (TSYSLineItem obj in coll)
		{
			Add((TSYSLineItem)obj.Clone());
		}
	}

	/// <summary>
	/// Remove all elements from this list
	/// </summary>
	public void Clear()
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Clear();
	}

  public bool IsFixedSize
	{
		get { return m_List.IsFixedSize; }
	}

  public bool IsReadOnly
	{
		get { return readOnly; }
	}

	/// <summary>
	/// Remove the element at a given index
	/// </summary>
	public void RemoveAt(int index)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.RemoveAt(index);
	}

	public TSYSLineItem this[int index]
	{
		get { return (TSYSLineItem)WrapHelper(m_List[index]); }
		set
		{
			if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List[index] = UnwrapHelper(value);
		}
	}

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
  {
    return new calvirix.nu( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
  }

	// IClonable members.
	public object Clone()
	{
		// Clones each element into a new inner list and keeps the read-only flag.
		calvirix.Wbm retVal = new calvirix.Wbm();
		for (int idx = 0; idx < this.Count; idx++)
		{
			retVal.Add(UnwrapHelper(this[idx].Clone()));
		}
		return new TSYSLineItemList(retVal, readOnly);
	}
} // End Class TSYSLineItemList
/// <summary>
/// Enumerator for strongly typed collection of TSYSLineItem.
/// </summary>
public class TSYSLineItemEnumerator : System.Collections.Generic.IEnumerator<TSYSLineItem>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal TSYSLineItemEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
	{
		m_Enumerator = enumerator;
		Wrap = wrap;
	}

	protected object WrapHelper(object o)
	{
	  // A null element stays null instead of being passed to the wrap delegate.
	  return o == null ? null : Wrap.Invoke( o );
	}

	/// <summary>
	/// Gets the element in the collection at the current position of 
	/// the strongly typed enumerator.
	/// </summary>
	public TSYSLineItem Current
	{
		get
		{
			return (TSYSLineItem)WrapHelper(m_Enumerator.Current);
		}
	}

  object System.Collections.IEnumerator.Current
  {
     get
     {
        return WrapHelper(m_Enumerator.Current);
     }
  }

	/// <summary>
	/// Advances the strongly typed enumerator to the next element of the 
	/// collection.
	/// </summary>
	public bool MoveNext()
	{
		return m_Enumerator.MoveNext();
	}

	/// <summary>
	/// Sets the strongly typed enumerator to its initial position, 
	/// which is before the first element in the collection.
	/// </summary>
	public void Reset()
	{
		m_Enumerator.Reset();
	}

  public void Dispose() 
	{ 
		// Drops the inner enumerator without disposing it; later calls throw.
		m_Enumerator = null;
	}

}
}
