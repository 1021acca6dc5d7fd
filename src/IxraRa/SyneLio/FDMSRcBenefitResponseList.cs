/*
 * Presents an untyped IList of raw WGr objects as a typed list of FDMSRcBenefitResponse. Writes
 * pass each value through UnwrapHelper so the inner list stores the WGr, and reads pass the stored
 * object through WrapHelper, which builds a new wrapper every time. The readOnly flag, fixed at
 * construction, makes each mutating member throw NotSupportedException before m_List is touched.
 * Reads and counts go straight to m_List, and FDMSRcBenefitResponseEnumerator applies the same
 * Wrap delegate during typed enumeration.
 */
namespace IxraRa.SyneLio {
using System;
using System.Collections;
using System.Collections.Generic;
using calvirix;

public sealed class FDMSRcBenefitResponseList: System.ICloneable, System.Collections.Generic.IList<FDMSRcBenefitResponse>, System.Collections.IList
{
    /// <summary>
    /// Normally holds WGr objects or nulls. The list made by Clone holds wrapper objects instead,
    /// which Wrap hands back as they are.
    /// </summary>
    System.Collections.IList m_List = null;
    private bool readOnly = false;
    internal FDMSRcBenefitResponseList(System.Collections.IList list, bool readOnly)
    {
        this.m_List = list;
        this.readOnly = readOnly;
    }

    public void Add(FDMSRcBenefitResponse value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(FDMSRcBenefitResponse value)
    {
        // Matches on the WGr behind the wrapper, so a wrapper from an earlier read is found even
        // though each read makes a new wrapper instance.
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(FDMSRcBenefitResponse value)
    {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, FDMSRcBenefitResponse value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(FDMSRcBenefitResponse value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        // IList.Remove returns nothing, so membership is checked first to produce the result. Both
        // UnwrapHelper calls yield the same reference.
        bool removed = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return removed;
    }

    public void CopyTo(FDMSRcBenefitResponse[] array, int index)
    {
        System.Collections.IEnumerator enumerator = GetEnumerator();
        // Stops once the array is full rather than throwing: 3 items copied from index 0 into a
        // length-2 array fill slots 0 and 1 and drop the third. Items from GetEnumerator are
        // already wrapped, and Wrap returns wrappers unchanged, so nothing is wrapped twice.
        while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<FDMSRcBenefitResponse> GetEnumerator()
    {
        // Passes the static Wrap method as a calvirix.nv delegate so the enumerator can wrap each
        // raw item when Current is read.
        return new FDMSRcBenefitResponseEnumerator(m_List.GetEnumerator(), new calvirix.nv(Wrap));
    }

    public int Add(object value)
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        // A value that is neither a WGr nor an FDMSRcBenefitResponse fails the cast in Unwrap with
        // InvalidCastException before the list changes.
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
        System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
    }

    private static object Wrap(object o)
    {
        // Wrappers pass through untouched. Any other value is cast to WGr, so a foreign type
        // throws InvalidCastException.
        if (o is FDMSRcBenefitResponse) return o;
        return new FDMSRcBenefitResponse((calvirix.WGr)o);
    }

    private static object Unwrap(object o)
    {
        if (o is calvirix.WGr) return o;
        return ((FDMSRcBenefitResponse)o).Unwrap();
    }

    private object WrapHelper(object o)
    {
        return o == null ? null : Wrap(o);
    }

    private object UnwrapHelper(object o)
    {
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

    public void AddRange(FDMSRcBenefitResponseList coll)
    {
        // Stores each item's clone, so this list does not receive the WGr objects coll holds.
        // Because it goes through Add, a read-only target throws on the first item, while an empty
        // coll adds nothing and does not throw.
        foreach (FDMSRcBenefitResponse item in coll)
        {
            this.Add((FDMSRcBenefitResponse)item.Clone());
        }
    }

    public void Clear()
    {
        if (this.readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
    }

    public bool IsFixedSize
    {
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

    public FDMSRcBenefitResponse this[int index]
    {
        get {return (FDMSRcBenefitResponse)WrapHelper(m_List[index]);  }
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
        // Fills a fresh calvirix.Wbm with clones of the wrappers rather than of the raw WGr
        // objects, and keeps readOnly. The Wbm's own Add is used, so the read-only flag does not
        // block the copy.
        calvirix.Wbm newList = new calvirix.Wbm();
        for (int c = 0; c < this.Count; c++)
        {
            newList.Add(this[c].Clone());
        }
        return new FDMSRcBenefitResponseList(newList, this.readOnly);
    }
}
}

namespace IxraRa.SyneLio {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using calvirix;

    /// <summary>
    /// Moves with the inner enumerator and wraps on every Current read, so reading Current twice
    /// gives two wrapper instances over the same WGr.
    /// </summary>
    public class FDMSRcBenefitResponseEnumerator: System.Collections.Generic.IEnumerator<FDMSRcBenefitResponse>
{
    private calvirix.nv Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;

    internal FDMSRcBenefitResponseEnumerator(System.Collections.IEnumerator enumerator, calvirix.nv wrap)
    {
        m_Enumerator = enumerator;
        this.Wrap = wrap;
    }

    protected object WrapHelper(object o)
    {
        return o == null ? null : this.Wrap(o);
    }

    public FDMSRcBenefitResponse Current
    {
        get { return (FDMSRcBenefitResponse)WrapHelper(m_Enumerator.Current); }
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
        // Drops the inner enumerator without disposing it. Any later MoveNext, Reset or Current
        // throws NullReferenceException.
        m_Enumerator = null;
    }

    #endregion
}
}
