/*
 * Exposes a calvirix.WGD item detail as seven read-write string properties, each accessor calling
 * one WGD method and converting calvirix.ru into SyneLioException. Its only state is obj, which
 * FDMSRcResponseEWICDetailList shares through the internal constructor and Unwrap. As a result, a
 * setter used on a wrapper read from that list writes straight into the stored WGD. Dispose
 * releases and nulls obj, and Clone wraps the result of WGD.Clone.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;
using calvirix;

/// <summary>
/// Wraps a WGD per-item detail with settable string properties; every library failure is rethrown
/// as SyneLioException.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class FDMSRcResponseEWICDetail: System.ICloneable, System.IDisposable, calvirix.rh
{
    /// <summary>
    /// Shared with any list that stores this item, and null after Dispose. From then on the
    /// property accessors throw NullReferenceException, which is not converted.
    /// </summary>
    calvirix.WGD obj = null;
    public FDMSRcResponseEWICDetail()
    {
        // A fresh WGD belongs to this wrapper alone until the wrapper is added to a list, which
        // then keeps the same WGD.
        this.obj = new calvirix.WGD();
    }

    /// <summary>
    /// Stores the reference without copying, so reads through this wrapper see the list's stored
    /// WGD. A null argument fails only later, when a property is used.
    /// </summary>
    internal FDMSRcResponseEWICDetail(calvirix.WGD obj)
    {
        this.obj = obj;
    }

    internal calvirix.WGD Unwrap()
    {
        return this.obj;
    }

    [DefaultValue("")]
    public string ActionCode
    {
        get
        {
            try {
                return this.obj.n();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                // Setters, like getters, pass the value straight to WGD and convert only
                // calvirix.ru. Other exception types reach the caller as they are.
                this.obj.L(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string OriginalItemPrice
    {
        get
        {
            try {
                return this.obj.p();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.C(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string OriginalQuantity
    {
        get
        {
            try {
                return this.obj.C();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.h(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string UpcItemPrice
    {
        get
        {
            try {
                return this.obj.k();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.E(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string UpcPluData
    {
        get
        {
            try {
                return this.obj.R();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.F(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string UpcPluIndicator
    {
        get
        {
            try {
                return this.obj.E();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.n(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    [DefaultValue("")]
    public string UpcQuantity
    {
        get
        {
            try {
                return this.obj.w();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        set
        {
            try {
                this.obj.u(value);
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        
        }
    }

    public void Dispose()
    {
        // A repeated call finds obj null and returns. When this wrapper came from a list, the WGD
        // being disposed is the one the list still holds.
        if (this.obj != null && this.obj is System.IDisposable)
        {
            ((System.IDisposable)(this.obj)).Dispose();
        }
        this.obj = null;
    }

    public object Clone()
    {
        // Copy depth is whatever WGD.Clone provides. After Dispose this throws
        // NullReferenceException, because obj is null.
        return new FDMSRcResponseEWICDetail((WGD)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps()
    {
        // A null obj fails the is test, so after Dispose this returns an empty array rather than
        // throwing.
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetDescriptiveProps();
        }
        return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize()
    {
        // False when obj is null or does not implement calvirix.rh.
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetShouldSerialize();
        }
        return false;
    }
}
}
