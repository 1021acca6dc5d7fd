/*
 * Wraps an untyped IList of WGD details as a typed FDMSRcResponseEWICDetail list. Values are
 * unwrapped to their WGD before storage and rewrapped in a new wrapper on each read, so edits made
 * through any returned wrapper land on the stored WGD. The readOnly flag set at construction
 * guards each mutator with NotSupportedException. The generic enumerator and the non-generic one
 * both receive the static Wrap method as a calvirix.nv delegate.
 */
namespace IxraRa.SyneLio {
using System;
using System.Collections;
using System.Collections.Generic;
using calvirix;

public sealed class FDMSRcResponseEWICDetailList: System.ICloneable, System.Collections.Generic.IList<FDMSRcResponseEWICDetail>, System.Collections.IList
{
    /// <summary>
    /// Entries are WGD objects or nulls, except in a list built by Clone, whose entries are wrapper
    /// objects that Wrap returns unchanged.
    /// </summary>
    System.Collections.IList m_List = null;
    private bool readOnly = false;
    /// <summary>
    /// No copy is made: this object and the caller share the given list.
    /// </summary>
    internal FDMSRcResponseEWICDetailList(System.Collections.IList list, bool readOnly)
    {
        this.m_List = list;
        this.readOnly = readOnly;
    }

    public void Add(FDMSRcResponseEWICDetail value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(FDMSRcResponseEWICDetail value)
    {
        // The search runs on the unwrapped WGD, so a wrapper from an earlier read still matches.
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(FDMSRcResponseEWICDetail value)
    {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, FDMSRcResponseEWICDetail value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(FDMSRcResponseEWICDetail value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        // Membership is tested before removing because IList.Remove returns void. Removing a value
        // that is not present returns false and changes nothing.
        bool removed = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return removed;
    }

    public void CopyTo(FDMSRcResponseEWICDetail[] array, int index)
    {
        System.Collections.IEnumerator enumerator = GetEnumerator();
        // Copies only until the array runs out of room: with 4 items, index 3 and a length-5
        // array, one item lands in slot 4 and three are dropped without an error.
        while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<FDMSRcResponseEWICDetail> GetEnumerator()
    {
        // The enumerator wraps lazily, on each Current read, through this delegate.
        return new FDMSRcResponseEWICDetailEnumerator(m_List.GetEnumerator(), new calvirix.nv(Wrap));
    }

    public int Add(object value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        // A value of any other type makes the cast in Unwrap throw InvalidCastException, so
        // nothing is stored.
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
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    object System.Collections.IList.this[int index]
    {
        get {return WrapHelper(m_List[index]); }
        set {
            // The read-only check comes before unwrapping, so a read-only list rejects even an
            // invalid value with NotSupportedException.
            if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value); }
    }

    public void Remove(object value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Remove(UnwrapHelper(value));
    }

    public void CopyTo(Array array, int index)
    {
        // Items come raw from m_List and are wrapped one by one. An array whose element type
        // cannot hold the wrapper makes SetValue throw.
        System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    private static object Wrap(object o)
    {
        if (o is FDMSRcResponseEWICDetail) return o;
        return new FDMSRcResponseEWICDetail((calvirix.WGD)o);
    }

    private static object Unwrap(object o)
    {
        // A WGD passes through as-is. Anything else is treated as a wrapper, and a wrong type
        // throws InvalidCastException at the cast.
        if (o is calvirix.WGD) return o;
        return ((FDMSRcResponseEWICDetail)o).Unwrap();
    }

    private object WrapHelper(object o)
    {
        return o == null ? null : Wrap(o);
    }

    private object UnwrapHelper(object o)
    {
        // Null is never unwrapped, so null entries can be added, found and removed.
        return o == null ? null : Unwrap(o);
    }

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

    public void AddRange(FDMSRcResponseEWICDetailList coll)
    {
        // Clones rather than shares: the stored WGD objects come from each item's Clone. A
        // read-only target throws on the first item, and an empty coll is a no-op.
        foreach (FDMSRcResponseEWICDetail item in coll)
        {
            this.Add((FDMSRcResponseEWICDetail)item.Clone());
        }
    }

    public void Clear()
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
    }

    public bool IsFixedSize
    {
        // Taken from m_List, as are Count, IsSynchronized and SyncRoot. Only IsReadOnly comes from
        // this class.
        get { return m_List.IsFixedSize; }
    }

    public bool IsReadOnly
    {
        get { return this.readOnly; }
    }

    public void RemoveAt(int index)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
    }

    public FDMSRcResponseEWICDetail this[int index]
    {
        get {return (FDMSRcResponseEWICDetail)WrapHelper(m_List[index]);  }
        set { 
            if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value); }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new calvirix.nu(m_List.GetEnumerator(), new calvirix.nv(Wrap));
    }

     public object Clone()
    {
        // The new Wbm is filled with cloned wrappers through its own Add, so readOnly does not
        // stop the copy and passes to the new list unchanged.
        calvirix.Wbm newList = new calvirix.Wbm();
        for (int c = 0; c < this.Count; c++)
        {
            newList.Add(this[c].Clone());
        }
        return new FDMSRcResponseEWICDetailList(newList, this.readOnly);
    }
}
}

namespace IxraRa.SyneLio {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using calvirix;

    /// <summary>
    /// Advances with the inner enumerator and wraps only when Current is read, producing a new
    /// wrapper on each read.
    /// </summary>
    public class FDMSRcResponseEWICDetailEnumerator: System.Collections.Generic.IEnumerator<FDMSRcResponseEWICDetail>
{
    private calvirix.nv Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;

    internal FDMSRcResponseEWICDetailEnumerator(System.Collections.IEnumerator enumerator, calvirix.nv wrap)
    {
        m_Enumerator = enumerator;
        this.Wrap = wrap;
    }

    protected object WrapHelper(object o)
    {
        return o == null ? null : this.Wrap(o);
    }

    public FDMSRcResponseEWICDetail Current
    {
        get { return (FDMSRcResponseEWICDetail)WrapHelper(m_Enumerator.Current); }
    }

    object System.Collections.IEnumerator.Current
    {
        get { return WrapHelper(m_Enumerator.Current); }
    }

    public bool MoveNext()
    {
        return m_Enumerator.MoveNext();
    }

    public void Reset()
    {
        m_Enumerator.Reset();
    }

    #region IDisposable Members

    public void Dispose()
    {
        // Clears the reference without disposing the inner enumerator. Any use afterwards throws
        // NullReferenceException.
        m_Enumerator = null;
    }

    #endregion
}
}
