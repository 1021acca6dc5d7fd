/*
 * Maps each designer-visible detail record field onto a getter and setter pair of the obj engine
 * created in the constructor. The getter and setter names on obj are unrelated to each other, and
 * some names are reused across properties through overloads, so the pairing written in each
 * accessor is the only reliable map. DefaultValue attributes let the designer skip serializing a
 * property whose value equals the value the constructor seeds. Enum properties cross to obj as int
 * casts in both directions. Unlike the public methods, these accessors never call RTKCheck.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using calvirix;

namespace IxraRa.SyneLio {
  public partial class Fdmsdetailrecord : calvirix.WKr  {
    /// <summary>
    /// Defaults to 1, matching the constructor's YY(1) call. Every property below wraps ru in
    /// SyneLioFdmsdetailrecordException, so callers only see the public exception type.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(1), Category("FDMSDetailRecord"), Description("Expiration month of the credit card specified in CardNumber .")]
    public int CardExpMonth { get { try { return obj.A(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.YY(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The getter is Y() and the setter is u(string). u is also the constructor's first seed call,
    /// u("0"), which matches the "0" default here, and the amount is held as a string.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("0"), Category("FDMSDetailRecord"), Description("Original amount authorized before any reversals.")]
    public string AuthorizedAmount { get { try { return obj.Y(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.u(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Reads through cE() and writes through n(). The constructor seeds n(0), so a new record
    /// reports 0, matching the default, until a caller sets it.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(0), Category("FDMSDetailRecord"), Description("Total number of installments (installment transactions only).")]
    public int InstallmentCount { get { try { return obj.cE(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.n(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The setter uses the int overload V(int), which the constructor calls with 0. V(string) and
    /// the parameterless V() used by Reset are different overloads on the same object. The getter
    /// casts cK()'s int with no range check, so an undefined value still casts.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(FdmsdetailrecordDirectMarketingTypes.dmECommerce), Category("FDMSDetailRecord"), Description("Specifies the type of transaction to process.")]
    public FdmsdetailrecordDirectMarketingTypes DirectMarketingType { get { try { return (FdmsdetailrecordDirectMarketingTypes)obj.cK(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.V((int)value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Stored as an int through Ya(), which the constructor seeds with 0. The cast from cW() keeps
    /// whatever int obj holds, even one that no enum member names.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(FdmsdetailrecordTransactionTypes.fttSale), Category("FDMSDetailRecord"), Description("Indicates transaction type for this detail record.")]
    public FdmsdetailrecordTransactionTypes TransactionType { get { try { return (FdmsdetailrecordTransactionTypes)obj.cW(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Ya((int)value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The getter s() reads the year, while s(string) is SettlementAmount's setter, so only the
    /// parameter list keeps them apart. The constructor seeds the year with YH(2000).
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(2000), Category("FDMSDetailRecord"), Description("Expiration year of the credit card specified in CardNumber .")]
    public int CardExpYear { get { try { return obj.s(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.YH(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Written through Yo() and read through cM(). It is seeded empty, which matches the default,
    /// so the designer serializes nothing until a value is set.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Card Level result code returned only for Visa transactions.")]
    public string CardLevelResults { get { try { return obj.cM(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Yo(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The getter E() belongs here, but E(string) is ResponseReturnedACI's setter. This property's
    /// setter Y(string) shares its name with AuthorizedAmount's getter Y().
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Customer's credit card number from the original authorization request.")]
    public string CardNumber { get { try { return obj.E(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Y(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// A string amount written through YE() and read through cY(). It starts empty rather than "0",
    /// unlike AuthorizedAmount and SettlementAmount.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Amount of cash that was returned to the customer.")]
    public string CashBack { get { try { return obj.cY(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.YE(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Written through Yr() and read through cN(). The field is empty after construction.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Merchant-generated number that identifies the debit or EBT transaction.")]
    public string DebitReceipt { get { try { return obj.cN(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Yr(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Read through cc() and written through C(). The constructor seeds it with an empty string.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Electronic Commerce Indicator from the original authorization request.")]
    public string ECI { get { try { return obj.cc(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.C(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The setter M(string) shares its name with the int getter M() used by CardEntryDataSource.
    /// Only the signatures tell the two apart.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Gratuity amount for settling restaurant industry transactions.")]
    public string Gratuity { get { try { return obj.cB(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.M(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Read through cl() and written through YL(). Like InstallmentCount it is seeded to 0, so a
    /// fresh record carries no installment numbers.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(0), Category("FDMSDetailRecord"), Description("Current installment number (installment transactions only).")]
    public int InstallmentNumber { get { try { return obj.cl(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.YL(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The getter u() shares its name with AuthorizedAmount's setter u(string). The setter
    /// o(string) shares its name with ResponseApprovalCode's getter o().
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Optional purchase order number assigned by the merchant.")]
    public string PurchaseIdentifier { get { try { return obj.u(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.o(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Read through o() and written through T(string). T() without arguments is
    /// ResponseReturnedACI's getter.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Response Approval Code from the original authorization response.")]
    public string ResponseApprovalCode { get { try { return obj.o(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.T(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The only property in this file whose getter and setter share one name, p(). It is seeded
    /// with "0" to match its default.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("0"), Category("FDMSDetailRecord"), Description("Address Verification Code from the original authorization response.")]
    public string ResponseAVSResult { get { try { return obj.p(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.p(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Read through T() and written through E(string). E() without arguments is CardNumber's
    /// getter, so the two pairs must not be swapped.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Authorization Characteristics Indicator from the original authorization response.")]
    public string ResponseReturnedACI { get { try { return obj.T(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.E(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Written through YX() and read through cj(). It is seeded empty, which matches the default.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Specifies the employee that served the customer. Used for restaurants only.")]
    public string ServerId { get { try { return obj.cj(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.YX(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The setter s(string) receives "0" in the constructor and the getter i() reads it back. The
    /// parameterless s() is CardExpYear's getter, not this one.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("0"), Category("FDMSDetailRecord"), Description("The amount that the customer will be charged.")]
    public string SettlementAmount { get { try { return obj.i(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.s(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Written through Yk() and read through cA(). The field is empty after construction.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Ticket (receipt) number for this transaction.")]
    public string TicketNumber { get { try { return obj.cA(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Yk(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Seeded with "010100", which read as MMDDYY is month 01, day 01, year 00. The attribute
    /// default must stay equal to that seed for the designer to skip untouched values.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("010100"), Category("FDMSDetailRecord"), Description("Local Transaction Date (in MMDDYY format) from the original authorization response.")]
    public string TransactionDate { get { try { return obj.x(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.w(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The default is fifteen zeros, the same string the constructor passes to Q(), so default and
    /// seed agree. The getter is h().
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("000000000000000"), Category("FDMSDetailRecord"), Description("Transaction Identifier from the original authorization response.")]
    public string TransactionId { get { try { return obj.h(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Q(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Six zeros are seeded through Yu() and read back through cs(). The seed is kept equal to the
    /// attribute default.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("000000"), Category("FDMSDetailRecord"), Description("Local transaction time from the original authorization response.")]
    public string TransactionTime { get { try { return obj.cs(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.Yu(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Written through F(), the last seed call in the constructor, and read through cV().
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), Category("FDMSDetailRecord"), Description("Validation Code from the original authorization response.")]
    public string ValidationCode { get { try { return obj.cV(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.F(value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// The getter is the int overload M(), unrelated to Gratuity's M(string) setter. The setter
    /// k(int) is seeded with 0 in the constructor, while the designer default names edsTrack1.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(FdmsdetailrecordCardEntryDataSources.edsTrack1), Category("FDMSDetailRecord"), Description("This property identifies the source of the customer data.")]
    public FdmsdetailrecordCardEntryDataSources CardEntryDataSource { get { try { return (FdmsdetailrecordCardEntryDataSources)obj.M(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.k((int)value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

    /// <summary>
    /// Stored as an int through J(), which the constructor seeds with 1. The value is cast back
    /// from cF() without checking that it is a defined enum member.
    /// </summary>
    [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(FdmsdetailrecordIndustryTypes.fitRetail), Category("FDMSDetailRecord"), Description("Code which indicates the industry the merchant is engaged in.")]
    public FdmsdetailrecordIndustryTypes IndustryType { get { try { return (FdmsdetailrecordIndustryTypes)obj.cF(); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } set { try { obj.J((int)value); } catch (calvirix.ru e) { throw new SyneLioFdmsdetailrecordException(e); } } }

  }
}
