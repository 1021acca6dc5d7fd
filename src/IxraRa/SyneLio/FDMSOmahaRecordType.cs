using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// A detail record of an FDMS Omaha batch.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSOmahaRecordType : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WGF obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSOmahaRecordType class.
	/// </summary>
	public FDMSOmahaRecordType()
	{
		obj = new calvirix.WGF();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSOmahaRecordType(calvirix.WGF obj)
	{
		this.obj = obj;
	}
	internal calvirix.WGF Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The detail aggregate (XML) of the record.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DetailAggregate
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
				obj.SetXml(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSOmahaRecordType.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSOmahaRecordType with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSOmahaRecordType((calvirix.WGF)obj.Clone());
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
/// A strongly typed collection of FDMSOmahaRecordType
/// </summary>
public sealed class FDMSOmahaRecordTypeList
	: System.ICloneable, System.Collections.Generic.IList<FDMSOmahaRecordType>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WGF objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal FDMSOmahaRecordTypeList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a FDMSOmahaRecordType to the end of this list.
	/// </summary>
	public void Add(FDMSOmahaRecordType value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(FDMSOmahaRecordType value)
	{
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(FDMSOmahaRecordType value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a FDMSOmahaRecordType into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, FDMSOmahaRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(FDMSOmahaRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(FDMSOmahaRecordType[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of FDMSOmahaRecordType.
	/// </summary>
	public System.Collections.Generic.IEnumerator<FDMSOmahaRecordType> GetEnumerator()
	{
		return new FDMSOmahaRecordTypeEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.WGF; any other type throws InvalidCastException.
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
	  if ( o is FDMSOmahaRecordType ) return o; else return new FDMSOmahaRecordType((calvirix.WGF)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.WGF ) return o; else return ((FDMSOmahaRecordType)o).Unwrap(); 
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
	public void AddRange(FDMSOmahaRecordTypeList coll)
	{
		foreach (FDMSOmahaRecordType obj in coll)
		{
			Add((FDMSOmahaRecordType)obj.Clone());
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

	public FDMSOmahaRecordType this[int index]
	{
		get { return (FDMSOmahaRecordType)WrapHelper(m_List[index]); }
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
		return new FDMSOmahaRecordTypeList(retVal, readOnly);
	}
} // End Class FDMSOmahaRecordTypeList
/// <summary>
/// Enumerator for strongly typed collection of FDMSOmahaRecordType.
/// </summary>
public class FDMSOmahaRecordTypeEnumerator : System.Collections.Generic.IEnumerator<FDMSOmahaRecordType>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal FDMSOmahaRecordTypeEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public FDMSOmahaRecordType Current
	{
		get
		{
			return (FDMSOmahaRecordType)WrapHelper(m_Enumerator.Current);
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
