/*
 * Exposes the fields of a calvirix.WGr as read-only string properties, each getter calling one
 * method on the wrapped object and turning calvirix.ru into SyneLioException. All state is the
 * single obj reference, which the internal constructor and Unwrap share with
 * FDMSRcBenefitResponseList. That list stores raw WGr objects and builds a new wrapper over the
 * same object on each read. Dispose releases and nulls obj, and Clone wraps the result of
 * WGr.Clone in a new instance.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;
using calvirix;

/// <summary>
/// Wraps a WGr so callers see plain string properties; every getter turns an calvirix.ru failure
/// into a SyneLioException, so callers only ever catch the library's own exception type.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class FDMSRcBenefitResponse: System.ICloneable, System.IDisposable, calvirix.rh
{
    /// <summary>
    /// Set to null by Dispose; any member used after that throws NullReferenceException rather than
    /// SyneLioException.
    /// </summary>
    calvirix.WGr obj = null;
    /// <summary>
    /// Creates its own WGr. Once this wrapper is added to a list, the list stores that same WGr, so
    /// both see one object.
    /// </summary>
    public FDMSRcBenefitResponse()
    {
        this.obj = new calvirix.WGr();
    }

    /// <summary>
    /// Keeps the given reference without copying, so every wrapper a list builds over a stored WGr
    /// reads that stored object. A null argument is accepted here and only fails on the first
    /// property read.
    /// </summary>
    internal FDMSRcBenefitResponse(calvirix.WGr obj)
    {
        this.obj = obj;
    }

    /// <summary>
    /// Returns the held reference itself, because the list classes store and compare these raw
    /// objects rather than wrappers.
    /// </summary>
    internal calvirix.WGr Unwrap()
    {
        return this.obj;
    }

    [DefaultValue("")]
    public string ApprovalCode
    {
        get
        {
            try {
                // The getters all follow this shape: only calvirix.ru is converted, so a
                // NullReferenceException after Dispose, or any other exception type, reaches the
                // caller unchanged.
                return this.obj.s();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string AuthorizedAmount
    {
        get
        {
            try {
                return this.obj.yo();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string AuthorizingNetworkId
    {
        get
        {
            try {
                return this.obj.B();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string AvailableBalance
    {
        get
        {
            try {
                return this.obj.F();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string BeginningBalance
    {
        get
        {
            try {
                return this.obj.C();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string CashAvailableBalance
    {
        get
        {
            try {
                return this.obj.h();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string CashBeginningBalance
    {
        get
        {
            try {
                return this.obj.L();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string CashEndingBalance
    {
        get
        {
            try {
                return this.obj.n();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string Code
    {
        get
        {
            try {
                return this.obj.p();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    /// <summary>
    /// Cast to WWn because this field is read through that type rather than through WGr; the cast
    /// throws InvalidCastException, not SyneLioException, if obj is not a WWn.
    /// </summary>
    [DefaultValue("")]
    public string DatawireReturnCode
    {
        get
        {
            try {
                return ((calvirix.WWn)(this.obj)).J();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string DatawireStatus
    {
        get
        {
            try {
                return this.obj.M();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string EarliestBenefitExpDate
    {
        get
        {
            try {
                return this.obj.J();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string EndingBalance
    {
        get
        {
            try {
                return this.obj.T();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string Text
    {
        get
        {
            try {
                return this.obj.E();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    [DefaultValue("")]
    public string TransactionDate
    {
        get
        {
            try {
                // Uses the same WWn cast as DatawireReturnCode, so a non-WWn obj gives
                // InvalidCastException here as well.
                return ((calvirix.WWn)(this.obj)).F();
            } catch(calvirix.ru ex) {
                throw new SyneLioException(ex);
            }
        }

        
    }

    public void Dispose()
    {
        // A second call finds obj null and does nothing, and an obj that is not IDisposable is
        // just released. Because list wrappers share the list's WGr, disposing a wrapper read from
        // a list disposes the object the list still holds.
        if (this.obj != null && this.obj is System.IDisposable)
        {
            ((System.IDisposable)(this.obj)).Dispose();
        }
        this.obj = null;
    }

    public object Clone()
    {
        // How deep the copy goes is up to WGr.Clone. After Dispose, obj is null and this throws
        // NullReferenceException.
        return new FDMSRcBenefitResponse((WGr)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps()
    {
        // The is test is false for null, so after Dispose this returns an empty array instead of
        // throwing, the same as for an obj that does not implement calvirix.rh.
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetDescriptiveProps();
        }
        return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize()
    {
        // Falls back to false under the same conditions as GetDescriptiveProps.
        if (this.obj is calvirix.rh)
        {
            return ((calvirix.rh)(this.obj)).GetShouldSerialize();
        }
        return false;
    }
}
}
