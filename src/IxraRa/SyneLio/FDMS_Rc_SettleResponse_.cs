using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Enumerator for strongly typed collection of FDMSRcRecordType.
/// </summary>
public class FDMSRcRecordTypeEnumerator : System.Collections.Generic.IEnumerator<FDMSRcRecordType>, IDisposable, System.Collections.IEnumerator
{
	/// <summary>
	/// Delegate applied to every raw element so callers only ever see FDMSRcRecordType wrappers.
	/// </summary>
	private calvirix.nv Wrap;
	/// <summary>
	/// Set to null by Dispose, so any later call to Current, MoveNext or Reset throws
	/// NullReferenceException.
	/// </summary>
	private System.Collections.IEnumerator m_Enumerator = null;
	internal FDMSRcRecordTypeEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public FDMSRcRecordType Current
	{
		get
		{
			// The cast fails if the wrap delegate returns something other than FDMSRcRecordType.
			return (FDMSRcRecordType)WrapHelper(m_Enumerator.Current);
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
		// Drops the inner enumerator without disposing it; this enumerator cannot be used
		// afterwards.
		m_Enumerator = null;
	}

}

/// <summary>
/// Exposes methods and properties for operations related to
/// FDMSRcSettleResponse.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSRcSettleResponse : System.ICloneable, IDisposable, calvirix.rh
{
	/// <summary>
	/// The wrapped object holding the response fields; becomes null after Dispose, after which
	/// every getter and Clone throw NullReferenceException.
	/// </summary>
	private calvirix.WWG obj = null;

	// Constructors.
	/// <summary>
	/// Instantiates a new instance of the FDMSRcSettleResponse class.
	/// </summary>
	public FDMSRcSettleResponse()
	{
		obj = new calvirix.WWG();
	}
	/// <summary>
	/// Shares the given object rather than copying it, so list wrappers and this instance see the
	/// same data.
	/// </summary>
	internal FDMSRcSettleResponse(calvirix.WWG obj)
	{
		this.obj = obj;
	}
	/// <summary>
	/// Returns the shared inner object; list mutators store this, not the wrapper.
	/// </summary>
	internal calvirix.WWG Unwrap()
	{
		return obj;
	}

	[DefaultValueAttribute("0")]
	public string BatchId
	{
		get
		{
			try
			{
				// Inner exceptions of type calvirix.ru are rethrown as SyneLioException so callers
				// catch one library type.
				return obj.E();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string Code
	{
		get
		{
			try
			{
				return obj.p();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string DatawireReturnCode
	{
		get
		{
			try
			{
				// The same object is read through the calvirix.WWn view; the cast throws
				// InvalidCastException, not SyneLioException, if WWG does not implement it.
				return ((calvirix.WWn)obj).J();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string DatawireStatus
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
	}

	[DefaultValueAttribute("")]
	public string Text
	{
		get
		{
			try
			{
				// Read through the calvirix.WGi view, with the same cast rule as
				// DatawireReturnCode.
				return ((calvirix.WGi)obj).E();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}


	/// <summary>
	/// Releases all resources used by this FDMSRcSettleResponse.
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
	/// Creates a new instance of this FDMSRcSettleResponse with the same value.
	/// </summary>
	public object Clone()
	{
		// Deep copy: the new wrapper owns a clone of the inner object, so disposing one does not
		// affect the other.
		return new FDMSRcSettleResponse((calvirix.WWG)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		// Falls back to an empty array when the inner object does not expose diagnostics.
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
		// Reports false when the inner object does not expose diagnostics.
		if (obj is calvirix.rh)
		{
			return ((calvirix.rh)obj).GetShouldSerialize();
		}
		else
			return false;
	}
}

/// <summary>
/// A strongly typed collection of FDMSRcSettleResponse
/// </summary>
public sealed class FDMSRcSettleResponseList
	: System.ICloneable, System.Collections.Generic.IList<FDMSRcSettleResponse>, System.Collections.IList, System.Collections.IEnumerable
{
	/// <summary>
	/// Holds raw calvirix.WWG objects, not wrappers; every read wraps and every write unwraps.
	/// </summary>
	private System.Collections.IList m_List = null;
	// wrapper contained lists are "read-only" - all mutators should throw an exception if called.
	private bool readOnly = false;


	// Constructors.
	internal FDMSRcSettleResponseList(System.Collections.IList list, bool readOnly)
	{
		// The list is shared, not copied, so changes through this wrapper reach the owner of the
		// list.
		m_List = list;
		this.readOnly = readOnly;
	}

	// Mutators.
	/// <summary>
	/// Adds a FDMSRcSettleResponse to the end of this list.
	/// </summary>
	public void Add(FDMSRcSettleResponse value)
	{
		// Every mutator checks this flag first, so a read-only list throws before touching the
		// inner list.
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Add(UnwrapHelper(value));
	}

	/// <summary>
	/// Determines whether or not a specified item exists in this list.
	/// </summary>
	public bool Contains(FDMSRcSettleResponse value)
	{
		// Compares the unwrapped objects, so two wrappers over the same inner object count as
		// equal.
		return m_List.Contains(UnwrapHelper(value));
	}

	/// <summary>
	/// The zero-based index of the item in this list, if found. If not found, returns -1.
	/// </summary>
	public int IndexOf(FDMSRcSettleResponse value)
	{
		return m_List.IndexOf(UnwrapHelper(value));
	}

	/// <summary>
	/// Inserts a FDMSRcSettleResponse into this list at the specified zero-based position.
	/// </summary>
	public void Insert(int index, FDMSRcSettleResponse value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	/// <summary>
	/// Removes the first occurance of a specified item from this list.
	/// </summary>
	public bool Remove(FDMSRcSettleResponse value)
	{
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Checked before Remove because IList.Remove returns nothing; true means an item was
		// removed.
		bool tempb = m_List.Contains(UnwrapHelper(value));
		m_List.Remove(UnwrapHelper(value)); return tempb;
	}

	public void CopyTo(FDMSRcSettleResponse[] array, int index)
	{
		System.Collections.IEnumerator e = GetEnumerator();
		// Stops silently at the end of the array instead of throwing, so elements that do not fit
		// are dropped.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	/// <summary>
	/// Enumerator for strongly typed collection of FDMSRcSettleResponse.
	/// </summary>
	public System.Collections.Generic.IEnumerator<FDMSRcSettleResponse> GetEnumerator()
	{
		// Wraps lazily, creating a fresh wrapper for each element as it is read.
		return new FDMSRcSettleResponseEnumerator( m_List.GetEnumerator(), new calvirix.nv( Wrap ) );
	}


  #region IList members
  public int Add(object value)
  {
    if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    // Accepts either a wrapper or a raw calvirix.WWG; any other type throws InvalidCastException in
    // Unwrap.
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
      // Each read builds a new wrapper, so two reads of one index return different objects over
      // the same data.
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
  /// <summary>
  /// Passes wrappers through unchanged so mixed content cannot be wrapped twice.
  /// </summary>
  private static object Wrap(object o) 
  {
	  if ( o is FDMSRcSettleResponse ) return o; else return new FDMSRcSettleResponse((calvirix.WWG)o); 
  }
  private static object Unwrap(object o) 
  {
	  // Raw objects pass through so either form can be stored or searched for.
	  if ( o is calvirix.WWG ) return o; else return ((FDMSRcSettleResponse)o).Unwrap(); 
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
	/// Adds clones, so the two lists never share elements; throws NotSupportedException on the
	/// first item if this list is read-only.
	/// </summary>
	public void AddRange(FDMSRcSettleResponseList coll)
	{
		foreach (FDMSRcSettleResponse obj in coll)
		{
			Add((FDMSRcSettleResponse)obj.Clone());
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

	public FDMSRcSettleResponse this[int index]
	{
		get { return (FDMSRcSettleResponse)WrapHelper(m_List[index]); }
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
		// Builds a new inner list of cloned elements; the copy keeps the read-only flag of the
		// source.
		calvirix.Wbm retVal = new calvirix.Wbm();
		for (int idx = 0; idx < this.Count; idx++)
		{
			retVal.Add(UnwrapHelper(this[idx].Clone()));
		}
		return new FDMSRcSettleResponseList(retVal, readOnly);
	}
} // End Class FDMSRcSettleResponseList
/// <summary>
/// Enumerator for strongly typed collection of FDMSRcSettleResponse.
/// </summary>
public class FDMSRcSettleResponseEnumerator : System.Collections.Generic.IEnumerator<FDMSRcSettleResponse>, IDisposable, System.Collections.IEnumerator
{
	/// <summary>
	/// Delegate applied to every raw element so callers only ever see FDMSRcSettleResponse
	/// wrappers.
	/// </summary>
	private calvirix.nv Wrap;
	private System.Collections.IEnumerator m_Enumerator = null;
	internal FDMSRcSettleResponseEnumerator( System.Collections.IEnumerator enumerator, calvirix.nv wrap )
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
	public FDMSRcSettleResponse Current
	{
		get
		{
			return (FDMSRcSettleResponse)WrapHelper(m_Enumerator.Current);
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
		// Drops the inner enumerator without disposing it; this enumerator cannot be used
		// afterwards.
		m_Enumerator = null;
	}

}
}
