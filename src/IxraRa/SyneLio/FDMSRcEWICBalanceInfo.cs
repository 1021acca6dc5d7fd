/*
 * Exposes a calvirix.WGL as three read-write string properties, each accessor calling one WGL
 * method. The wrapper keeps a single obj reference. The internal constructor and Unwrap let
 * FDMSRcEWICBalanceInfoList store raw WGL objects and rewrap them on each read, so setting a
 * property on a wrapper read from that list changes the item the list holds.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;
using calvirix;

/// <summary>
/// Wraps a WGL balance entry. Unlike the benefit response, these properties can be set, and every
/// library failure is rethrown as SyneLioException.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class FDMSRcEWICBalanceInfo: System.ICloneable, System.IDisposable, calvirix.rh
{
    /// <summary>
    /// Shared by reference with any list holding this item and nulled by Dispose. After that,
    /// property access throws NullReferenceException, while GetDescriptiveProps and
    /// GetShouldSerialize fall back to an empty array and false.
    /// </summary>
    calvirix.WGL obj = null;
    public FDMSRcEWICBalanceInfo()
    {
        this.obj = new calvirix.WGL();
    }

    internal FDMSRcEWICBalanceInfo(calvirix.WGL obj)
    {
        this.obj = obj;
    }

    internal calvirix.WGL Unwrap()
    {
        return this.obj;
    }

    [DefaultValue("")]
    public string CategoryCode
    {
        get
        {
            try {
                return this.obj.u();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                // The value, null included, is handed to WGL as given. Whether it is accepted is
                // decided there, and a calvirix.ru raised for it surfaces as SyneLioException.
                this.obj.L(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string Quantity
    {
        get
        {
            try {
                return this.obj.h();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.k(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string SubCategoryCode
    {
        get
        {
            try {
                return this.obj.F();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.Y(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    public void Dispose()
    {
        if (this.obj != null && this.obj is System.IDisposable)
        {
            ((System.IDisposable)(this.obj)).Dispose();
        }
        // Nulling after the dispose call makes a repeated Dispose do nothing.
        this.obj = null;
    }

    public object Clone()
    {
        // Wraps whatever WGL.Clone returns in a new instance. After Dispose, obj is null and this
        // throws NullReferenceException.
        return new FDMSRcEWICBalanceInfo((WGL)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps()
    {
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetDescriptiveProps();
        }
        return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize()
    {
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetShouldSerialize();
        }
        return false;
    }
}
}
