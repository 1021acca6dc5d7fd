using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// A line item of an FDMS level 3 addendum.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSLineItem : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.Zs obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSLineItem class.
	/// </summary>
	public FDMSLineItem()
	{
		obj = new calvirix.Zs();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSLineItem(calvirix.Zs obj)
	{
		this.obj = obj;
	}
	internal calvirix.Zs Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The commodity code of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CommodityCode
	{
		get
		{
			try
			{
				return obj.L();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.F(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The description of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Description
	{
		get
		{
			try
			{
				return obj.i();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.C(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The discount amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DiscountAmount
	{
		get
		{
			try
			{
				return obj.k();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.h(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The national tax of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NationalTax
	{
		get
		{
			try
			{
				return obj.Li();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.A(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Other tax of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string OtherTax
	{
		get
		{
			try
			{
				return obj.LL();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.o(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The product code of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ProductCode
	{
		get
		{
			try
			{
				return obj.J();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.L(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The quantity of the item.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int Quantity
	{
		get
		{
			try
			{
				return obj.M();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.n(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The exponent of the quantity.
	/// </summary>
	[DefaultValueAttribute("")]
	public string QuantityExponent
	{
		get
		{
			try
			{
				return obj.u();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.T(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tax amount of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxAmount
	{
		get
		{
			try
			{
				return obj.A();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.J(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Whether the tax is included in the item total.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool TaxIncluded
	{
		get
		{
			try
			{
				return obj.n();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.g(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tax rate of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxRate
	{
		get
		{
			try
			{
				return obj.x();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.Y(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tax type code of the item (0 to 23).
	/// </summary>
	[DefaultValueAttribute(0)]
	public int TaxType
	{
		get
		{
			try
			{
				return obj.C();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.Q(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The total of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Total
	{
		get
		{
			try
			{
				return obj.T();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.w(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The unit cost of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string UnitCost
	{
		get
		{
			try
			{
				return obj.Z();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.x(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The unit of measure of the item.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Units
	{
		get
		{
			try
			{
				return obj.Lf();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.V(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSLineItem.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSLineItem with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSLineItem((calvirix.Zs)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetDescriptiveProps();
		}
		else
			return new string[0];
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetShouldSerialize();
		}
		else
			return false;
	}
}

/// <summary>
/// A strongly typed collection of FDMSLineItem
/// </summary>
public sealed class FDMSLineItemList
	: System.ICloneable, System.Collections.Generic.IList<FDMSLineItem>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.Zs objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal FDMSLineItemList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a FDMSLineItem to the end of this list.
	/// </summary>
	public void Add(FDMSLineItem value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(FDMSLineItem value)
	{
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(FDMSLineItem value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a FDMSLineItem into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, FDMSLineItem value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(FDMSLineItem value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(FDMSLineItem[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of FDMSLineItem.
	/// </summary>
	public System.Collections.Generic.IEnumerator<FDMSLineItem> GetEnumerator()
	{
		return new FDMSLineItemEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.Zs; any other type throws InvalidCastException.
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
	  if ( o is FDMSLineItem ) return o; else return new FDMSLineItem((calvirix.Zs)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.Zs ) return o; else return ((FDMSLineItem)o).Unwrap(); 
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
	public void AddRange(FDMSLineItemList coll)
	{
		foreach (FDMSLineItem obj in coll)
		{
			Add((FDMSLineItem)obj.Clone());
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

	public FDMSLineItem this[int index]
	{
		get { return (FDMSLineItem)WrapHelper(m_List[index]); }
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
		return new FDMSLineItemList(retVal, readOnly);
	}
} // End Class FDMSLineItemList
/// <summary>
/// Enumerator for strongly typed collection of FDMSLineItem.
/// </summary>
public class FDMSLineItemEnumerator : System.Collections.Generic.IEnumerator<FDMSLineItem>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal FDMSLineItemEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public FDMSLineItem Current
	{
		get
		{
			return (FDMSLineItem)WrapHelper(m_Enumerator.Current);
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
