using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// One transaction found by a Global Payments transaction search.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalSearchResult : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WWi obj = null;

	/// <summary>
	/// Instantiates a new instance of the GlobalSearchResult class.
	/// </summary>
	public GlobalSearchResult()
	{
		obj = new calvirix.WWi();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalSearchResult(calvirix.WWi obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWi Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The transaction amount (SettleAmount for credit, Amount otherwise).
	/// </summary>
	[DefaultValueAttribute("")]
	public string Amount
	{
		get
		{
			try
			{
				return obj.AX();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The approval code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovalCode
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
	}

	/// <summary>
	/// The authorized amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthAmount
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
	}

	/// <summary>
	/// The address verification response.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AVSResponse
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
	}

	/// <summary>
	/// The batch number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BatchNumber
	{
		get
		{
			try
			{
				return obj.E();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The (masked) card number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardNumber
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
	}

	/// <summary>
	/// True when the card was present.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool CardPresent
	{
		get
		{
			try
			{
				return obj.Aw();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card type.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardType
	{
		get
		{
			try
			{
				return obj.g();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The cash back amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CashBackAmount
	{
		get
		{
			try
			{
				return obj.Q();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The date the transaction was created.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CreateDate
	{
		get
		{
			try
			{
				return obj.AO();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The customer id.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CustomerId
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
	}

	/// <summary>
	/// The card verification value response.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CVResponse
	{
		get
		{
			try
			{
				return obj.F();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// How the card was entered: 1 manual, 2 swipe, 0 other.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int EntryMode
	{
		get
		{
			try
			{
				return obj.Am();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card expiration date.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ExpDate
	{
		get
		{
			try
			{
				return obj.V();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The host reference number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string HostRefNum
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
	}

	/// <summary>
	/// The invoice number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Invoice
	{
		get
		{
			try
			{
				return obj.AT();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The date the transaction was last changed.
	/// </summary>
	[DefaultValueAttribute("")]
	public string LastModifiedDate
	{
		get
		{
			try
			{
				return obj.AA();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The cardholder name.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Name
	{
		get
		{
			try
			{
				return obj.AP();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The PNRef of the original transaction.
	/// </summary>
	[DefaultValueAttribute("")]
	public string OriginalPNRef
	{
		get
		{
			try
			{
				return obj.Ay();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The gateway reference number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PNRef
	{
		get
		{
			try
			{
				return obj.AC();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The cardholder postal code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PostalCode
	{
		get
		{
			try
			{
				return obj.B();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The register number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Register
	{
		get
		{
			try
			{
				return obj.AV();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The result code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Result
	{
		get
		{
			try
			{
				return obj.Al();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The result code text.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResultCode
	{
		get
		{
			try
			{
				return obj.AJ();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The RP (vendor) number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string RPNum
	{
		get
		{
			try
			{
				return obj.Ai();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// True when the transaction is settled.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool Settled
	{
		get
		{
			try
			{
				return obj.Ag();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The cardholder street address.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Street
	{
		get
		{
			try
			{
				return obj.w();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tip amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TipAmount
	{
		get
		{
			try
			{
				return obj.s();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The transaction id.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TranId
	{
		get
		{
			try
			{
				return obj.AF();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The transaction type.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionType
	{
		get
		{
			try
			{
				return obj.AQ();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The user that ran the transaction.
	/// </summary>
	[DefaultValueAttribute("")]
	public string UserName
	{
		get
		{
			try
			{
				return obj.AR();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// True when the transaction was voided.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool Voided
	{
		get
		{
			try
			{
				return obj.AD();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this GlobalSearchResult.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalSearchResult with the same value.
	/// </summary>
	public object Clone()
	{
		return new GlobalSearchResult((calvirix.WWi)obj.Clone());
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
/// A strongly typed collection of GlobalSearchResult
/// </summary>
public sealed class GlobalSearchResultList
	: System.ICloneable, System.Collections.Generic.IList<GlobalSearchResult>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WWi objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal GlobalSearchResultList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a GlobalSearchResult to the end of this list.
	/// </summary>
	public void Add(GlobalSearchResult value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(GlobalSearchResult value)
	{
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(GlobalSearchResult value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a GlobalSearchResult into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, GlobalSearchResult value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(GlobalSearchResult value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(GlobalSearchResult[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of GlobalSearchResult.
	/// </summary>
	public System.Collections.Generic.IEnumerator<GlobalSearchResult> GetEnumerator()
	{
		return new GlobalSearchResultEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.WWi; any other type throws InvalidCastException.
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
	  if ( o is GlobalSearchResult ) return o; else return new GlobalSearchResult((calvirix.WWi)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.WWi ) return o; else return ((GlobalSearchResult)o).Unwrap(); 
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
	public void AddRange(GlobalSearchResultList coll)
	{
		foreach (GlobalSearchResult obj in coll)
		{
			Add((GlobalSearchResult)obj.Clone());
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

	public GlobalSearchResult this[int index]
	{
		get { return (GlobalSearchResult)WrapHelper(m_List[index]); }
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
		return new GlobalSearchResultList(retVal, readOnly);
	}
} // End Class GlobalSearchResultList
/// <summary>
/// Enumerator for strongly typed collection of GlobalSearchResult.
/// </summary>
public class GlobalSearchResultEnumerator : System.Collections.Generic.IEnumerator<GlobalSearchResult>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal GlobalSearchResultEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public GlobalSearchResult Current
	{
		get
		{
			return (GlobalSearchResult)WrapHelper(m_Enumerator.Current);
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
