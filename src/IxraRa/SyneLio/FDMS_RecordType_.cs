using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Exposes methods and properties for operations related to
/// FDMSRecordType.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSRecordType : System.ICloneable, IDisposable, calvirix.rh
{
	/// <summary>
	/// The wrapped record; becomes null after Dispose, after which any access throws
	/// NullReferenceException.
	/// </summary>
	private calvirix.WWW obj = null;

	// Constructors.
	/// <summary>
	/// Instantiates a new instance of the FDMSRecordType class.
	/// </summary>
	public FDMSRecordType()
	{
		obj = new calvirix.WWW();
	}
	/// <summary>
	/// Instantiates a new instance of the FDMSRecordType class.
	/// </summary>
	public FDMSRecordType(string detailAggregate)
	{
		// The detail aggregate is handed straight to the inner object, which decides on
		// validation.
		obj = new calvirix.WWW(detailAggregate);
	}
	/// <summary>
	/// Instantiates a new instance of the FDMSRecordType class.
	/// </summary>
	public FDMSRecordType(string detailAggregate, string addendumAggregate)
	{
		obj = new calvirix.WWW(detailAggregate, addendumAggregate);
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSRecordType(calvirix.WWW obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWW Unwrap()
	{
		return obj;
	}

	[DefaultValueAttribute("")]
	public string AddendumAggregate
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
		set
		{
			try
			{
				// Inner exceptions of type calvirix.ru are rethrown as SyneLioException, for
				// setters as for getters.
				obj.F(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string DetailAggregate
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
				obj.u(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSRecordType.
	/// </summary>
	public void Dispose()
	{
		// Only disposes when the inner type supports it; the reference is cleared either way, so a
		// second Dispose does nothing.
		if (obj != null && obj is IDisposable)
		{
		((IDisposable)obj).Dispose();
		}
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSRecordType with the same value.
	/// </summary>
	public object Clone()
	{
		// Deep copy: the new wrapper owns a clone of the inner object.
		return new FDMSRecordType((calvirix.WWW)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		if (obj is calvirix.rh)
		{
			return ((calvirix.rh)obj).GetDescriptiveProps();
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
		if (obj is calvirix.rh)
		{
			return ((calvirix.rh)obj).GetShouldSerialize();
		}
		else
			return false;
	}
}

/// <summary>
/// A strongly typed collection of FDMSRecordType
/// </summary>
public sealed class FDMSRecordTypeList
	: System.ICloneable, System.Collections.Generic.IList<FDMSRecordType>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WWW objects; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal FDMSRecordTypeList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a FDMSRecordType to the end of this list.
	/// </summary>
	public void Add(FDMSRecordType value)
	{
		// A read-only list throws here before touching the inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(FDMSRecordType value)
	{
		// Compares unwrapped objects, so wrappers over the same inner object match.
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(FDMSRecordType value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a FDMSRecordType into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, FDMSRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(FDMSRecordType value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(FDMSRecordType[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops at the end of the array instead of throwing, so elements that do not fit are
		// dropped.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of FDMSRecordType.
	/// </summary>
	public System.Collections.Generic.IEnumerator<FDMSRecordType> GetEnumerator()
	{
		return new FDMSRecordTypeEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts a wrapper or a raw calvirix.WWW; any other type throws InvalidCastException.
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
	  if ( o is FDMSRecordType ) return o; else return new FDMSRecordType((calvirix.WWW)o); 
  }
  private static object Unwrap(object o) 
  {
	  if ( o is calvirix.WWW ) return o; else return ((FDMSRecordType)o).Unwrap(); 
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
	public void AddRange(FDMSRecordTypeList coll)
	{
		foreach (FDMSRecordType obj in coll)
		{
			Add((FDMSRecordType)obj.Clone());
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

	public FDMSRecordType this[int index]
	{
		get { return (FDMSRecordType)WrapHelper(m_List[index]); }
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
		return new FDMSRecordTypeList(retVal, readOnly);
	}
} // End Class FDMSRecordTypeList
/// <summary>
/// Enumerator for strongly typed collection of FDMSRecordType.
/// </summary>
public class FDMSRecordTypeEnumerator : System.Collections.Generic.IEnumerator<FDMSRecordType>, IDisposable, System.Collections.IEnumerator
{
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal FDMSRecordTypeEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public FDMSRecordType Current
	{
		get
		{
			return (FDMSRecordType)WrapHelper(m_Enumerator.Current);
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
