using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// One detail record of a manual settlement: the detail aggregate built by Ptechdetailrecord or
/// GetDetailAggregate.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechRecordType : System.ICloneable
{
	private calvirix.WnW obj = null;

	public PTechRecordType()
	{
		obj = new calvirix.WnW();
	}

	public PTechRecordType(string detailAggregate)
	{
		obj = new calvirix.WnW(detailAggregate);
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechRecordType(calvirix.WnW obj)
	{
		this.obj = obj;
	}

	internal calvirix.WnW Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The detail aggregate (PaymentechAggregate XML).
	/// </summary>
	[DefaultValueAttribute("")]
	public string DetailAggregate
	{
		get
		{
			try
			{
				return obj.u();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.k(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechRecordType with the same value.
	/// </summary>
	public object Clone()
	{
		return new PTechRecordType((calvirix.WnW)obj.Clone());
	}
}

/// <summary>
/// A strongly typed collection of PTechRecordType
/// </summary>
public sealed class PTechRecordTypeList
	: System.ICloneable, System.Collections.Generic.IList<PTechRecordType>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WnW objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal PTechRecordTypeList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a PTechRecordType to the end of this list.
	/// </summary>
	public void Add(PTechRecordType value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(PTechRecordType value)
	{
		// Compares unwrapped objects, so wrappers over the same inner object match.
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(PTechRecordType value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a PTechRecordType into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, PTechRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(PTechRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(PTechRecordType[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing, so elements that do not fit are
		// dropped.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of PTechRecordType.
	/// </summary>
	public System.Collections.Generic.IEnumerator<PTechRecordType> GetEnumerator()
	{
		return new PTechRecordTypeEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.WnW; any other type throws InvalidCastException.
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
	  if ( o is PTechRecordType ) return o; else return new PTechRecordType((calvirix.WnW)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.WnW ) return o; else return ((PTechRecordType)o).Unwrap(); 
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
	public void AddRange(PTechRecordTypeList coll)
	{
		foreach (PTechRecordType obj in coll)
		{
			Add((PTechRecordType)obj.Clone());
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

	public PTechRecordType this[int index]
	{
		get { return (PTechRecordType)WrapHelper(m_List[index]); }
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
		return new PTechRecordTypeList(retVal, readOnly);
	}
} // End Class PTechRecordTypeList
/// <summary>
/// Enumerator for strongly typed collection of PTechRecordType.
/// </summary>
public class PTechRecordTypeEnumerator : System.Collections.Generic.IEnumerator<PTechRecordType>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal PTechRecordTypeEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public PTechRecordType Current
	{
		get
		{
			return (PTechRecordType)WrapHelper(m_Enumerator.Current);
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
