/*
 * Exposes the fields of a reversal request as designer-visible properties on a Component, and
 * routes every read, write and method call straight to the engine object held in obj. Values are
 * not cached here; each getter asks the engine again and each setter writes through at once.
 * Object-valued properties wrap what the engine returns in CCCard, TSYSMerchant, TSYSResponse or
 * Certificate, and on write pass Unwrap() of the wrapper, or null. Reverse, Reset, ParseAggregate
 * and Interrupt run RTKCheck before reaching the engine, and Config does too, except for four keys
 * it answers locally; property accessors never run it.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using IxraRa.SyneLio;

namespace IxraRa.SyneLio
{
    ///   <summary>
    ///   The TSYSReversal component is a component used to reverse a previously transmitted transaction to TSYS.
    ///   </summary>
    ///   <remarks>
    ///   The TSYSReversal component is a component used to reverse a previously transmitted transaction to TSYS.
    ///   </remarks>
    public partial class Tsysreversal : System.ComponentModel.Component, calvirix.WEh, calvirix.vi
    {
        #region Properties
        /// <summary>
        ///   Identifies a specific agent entity of the member bank or processor.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Identifies a specific agent entity of the member bank or processor.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string AgentBankNumber
        {
            // Every property accessor below forwards to the engine and rethrows engine errors as
            // SyneLioTsysreversalException. Other exception types pass through unwrapped.
            get
            {
                // Reads go through vY and writes through xG. The constructor seeds xG with an
                // empty string, which matches the DefaultValue of "" above; the designer compares
                // against that attribute to decide whether to emit an assignment, so keep seed and
                // attribute in step.
                try
                {
                    return obj.vY();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            // No null or length check happens here; whatever string is assigned, null included,
            // reaches xG unchanged.
            set
            {
                try
                {
                    obj.xG(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Identifies a specific chain of an agent organization.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Identifies a specific chain of an agent organization.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string AgentChainNumber
        {
            get
            {
                // Read through vI, written through xn; the constructor's xn("") call is the seed
                // that corresponds to this property's DefaultValue of "".
                try
                {
                    return obj.vI();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xn(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The Response ApprovalCode of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response ApprovalCode of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string ApprovalCode
        {
            get
            {
                try
                {
                    // The no-argument Y() is this getter, while the one-string Y overload is what
                    // TransactionTime's setter calls; overload resolution by argument count keeps
                    // them apart, so retyping either call can silently rebind it to the other
                    // property.
                    return obj.Y();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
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
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The batch number that this transaction will be included in.
        /// </summary>
        [DefaultValue(1)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The batch number that this transaction will be included in.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public int BatchNumber
        {
            // DefaultValue(1) mirrors the xh(1) seed in the constructor; if one changes without
            // the other, the designer starts writing an explicit BatchNumber into generated code
            // for every new component.
            get
            {
                try
                {
                    return obj.vH();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xh(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Contains the customer's credit card information.
        /// </summary>
        [BrowsableAttribute(false)]
        [DescriptionAttribute("Contains the customer's credit card information.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [CategoryAttribute("TSYSReversal")]
        public CCCard Card
        {
            get
            {
                try
                {
                   calvirix.Wby val;
                   // The cast to calvirix.Wnt selects that interface's B(), which yields
                   // calvirix.Wby; a plain obj.B() would bind to the member Response reads, which
                   // yields calvirix.WFZ instead.
                   val = ((calvirix.Wnt)obj).B();
                   // A null engine value maps to a null Card; otherwise a new CCCard is built on
                   // every read, so two reads never return the same reference and reference
                   // comparison between them is false.
                   return (val != null) ? new CCCard(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // The conditional's type is Unwrap()'s return type, which picks this n
                    // overload over the string one SettlementAmount's setter calls; assigning null
                    // passes null through the same overload.
                    obj.n((value == null) ? null : value.Unwrap());
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// ShouldSerializeCard follows the ComponentModel naming convention and returns true only
        /// for a non-null card; because it calls the getter, an engine failure during that check
        /// surfaces as SyneLioTsysreversalException.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeCard() { return (Card != null); }
        

        /// <summary>
        ///   The CardholderId code for this reversal.
        /// </summary>
        [DefaultValue("@")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The CardholderId code for this reversal.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string CardholderId
        {
            // The declared default is "@", not empty, matching the constructor's bh("@") seed.
            get
            {
                try
                {
                    // The cast to calvirix.Wnt selects that interface's vv(); the uncast obj.vv()
                    // is what TotalAuthorizedAmount reads, so dropping the cast would return the
                    // wrong field.
                    return ((calvirix.Wnt)obj).vv();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.bh(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Amount returned to the customer in cash.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Amount returned to the customer in cash.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string CashBackAmount
        {
            get
            {
                try
                {
                    // Amounts are strings throughout; this wrapper does no parsing, rounding or
                    // range check, so the text assigned is the text passed to xV.
                    return obj.va();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xV(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Code which indicates the industry the merchant is engaged in.
        /// </summary>
        [DefaultValue(TsysreversalIndustryTypes.sitRetail)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Code which indicates the industry the merchant is engaged in.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public TsysreversalIndustryTypes IndustryType
        {
            get
            {
                try
                {
                    // The engine hands back an int; casting an int to an enum never fails in C#,
                    // so a number with no named member comes back as an unnamed
                    // TsysreversalIndustryTypes value rather than as an error.
                    return (TsysreversalIndustryTypes)obj.bg();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // (int)value sends the underlying number, and an out-of-range value created by
                    // a cast is not rejected here. The int s overload is distinct from the
                    // no-argument s() RetrievalNumber's getter uses; the constructor seeds it with
                    // s(1).
                    obj.s((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Contains the merchant's setup information.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Contains the merchant's setup information.")]
        [CategoryAttribute("TSYSReversal")]
        public TSYSMerchant Merchant
        {
            get
            {
                try
                {
                   calvirix.WFi val;
                   // obj.u() returns calvirix.WFi, and a fresh TSYSMerchant wrapper is built
                   // around it on each read.
                   val = obj.u();
                   return (val != null) ? new TSYSMerchant(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // Unwrap()'s return type steers this call to the V overload that takes the
                    // merchant, not the V(string) RetrievalNumber's setter uses.
                    obj.V((value == null) ? null : value.Unwrap());
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// With Content visibility the designer serializes the merchant's own properties rather
        /// than a new object, and ShouldSerializeMerchant limits that to a non-null Merchant.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeMerchant() { return (Merchant != null); }
        

        /// <summary>
        ///   Merchant's routing number.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Merchant's routing number.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string MerchantABANumber
        {
            get
            {
                try
                {
                    // Read through vW and written through xB, which the constructor seeds with "".
                    return obj.vW();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xB(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Merchant's settling agent.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Merchant's settling agent.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string MerchantSettlementAgent
        {
            get
            {
                try
                {
                    // The no-argument vB() reads this value; the vB overload that takes an
                    // unwrapped certificate is SSLAcceptServerCert's setter.
                    return obj.vB();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xm(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Identification code of the network on which the transaction was authorized.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Identification code of the network on which the transaction was authorized.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string NetworkId
        {
            get
            {
                try
                {
                    // Read through vX and written through xR; like the other string fields, no
                    // format check is made in this wrapper.
                    return obj.vX();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xR(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Indicates the type of fee applicable to this transaction.
        /// </summary>
        [DefaultValue(TsysreversalReimbursementAttributes.raStandardRetail)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Indicates the type of fee applicable to this transaction.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public TsysreversalReimbursementAttributes ReimbursementAttribute
        {
            get
            {
                try
                {
                    // The same unchecked int-to-enum cast as IndustryType; the constructor's xU(0)
                    // seed and DefaultValue(raStandardRetail) together decide whether the designer
                    // emits this property.
                    return (TsysreversalReimbursementAttributes)obj.vK();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xU((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Contains the response to an authorization request.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnlyAttribute(true)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Contains the response to an authorization request.")]
        [CategoryAttribute("TSYSReversal")]
        public TSYSResponse Response
        {
            // Response has no setter and is marked ReadOnly, so its data comes only from the
            // engine through obj.B().
            get
            {
                try
                {
                   calvirix.WFZ val;
                   val = obj.B();
                   // A null engine value gives a null Response; otherwise each read builds a new
                   // TSYSResponse around the calvirix.WFZ value.
                   return (val != null) ? new TSYSResponse(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// ShouldSerializeResponse returns false unconditionally, so the designer never writes the
        /// response into generated code even though its visibility is Content.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse() { return false; }
        

        /// <summary>
        ///   The Response RetrievalNumber of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response RetrievalNumber of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string RetrievalNumber
        {
            get
            {
                try
                {
                    // The no-argument s() is this getter; s(int) is IndustryType's setter, so the
                    // two are told apart only by their parameters.
                    return obj.s();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // V(string) is this setter; the V overload taking an unwrapped merchant
                    // belongs to Merchant. The constructor seeds this one with V("").
                    obj.V(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The Response ReturnedACI of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response ReturnedACI of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string ReturnedACI
        {
            get
            {
                try
                {
                    // Q() reads and R(string) writes; the constructor seeds R("").
                    return obj.Q();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.R(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   This code can be present in the reversal request for MasterCard transactions to signify the reason for the reversal.
        /// </summary>
        [DefaultValue(TsysreversalReversalCodes.rcNotSpecified)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("This code can be present in the reversal request for MasterCard transactions to signify the reason for the reversal.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public TsysreversalReversalCodes ReversalCode
        {
            get
            {
                try
                {
                    // Seeded by xx(0) in the constructor, with DefaultValue(rcNotSpecified) as the
                    // designer's reference value; the int coming back is cast to the enum without
                    // a range check.
                    return (TsysreversalReversalCodes)obj.vN();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xx((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Specifies the type of reversal to process.
        /// </summary>
        [DefaultValue(TsysreversalReversalTypes.rtPreSettlement)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Specifies the type of reversal to process.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public TsysreversalReversalTypes ReversalType
        {
            get
            {
                try
                {
                    // Seeded by xc(0) in the constructor; as with the other enum properties, any
                    // int the engine returns is accepted by the cast.
                    return (TsysreversalReversalTypes)obj.ve();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xc((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The new Settlement Amount for this transaction.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The new Settlement Amount for this transaction.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string SettlementAmount
        {
            get
            {
                try
                {
                    // vj() reads; the write goes to n(string), the string overload of the n that
                    // Card's setter calls with an unwrapped card.
                    return obj.vj();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.n(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   List of Debit and EBT networks that the merchant supports.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("List of Debit and EBT networks that the merchant supports.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string SharingGroup
        {
            get
            {
                try
                {
                    // The whole list travels as one string; this wrapper doesn't split, trim or
                    // validate it before xS.
                    return obj.vD();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xS(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate. 
        /// </summary>
        [EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [CategoryAttribute("TSYSReversal")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLAcceptServerCert
        {
            get
            {
                try
                {
                   // Ce() returns calvirix.mX, the same wrapped type SSLCert and SSLServerCert
                   // use, and each read builds a new Certificate around it.
                   calvirix.mX val;
                   val = obj.Ce();
                   return (val != null) ? new Certificate(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // The EditorAttribute above names its design-time editor by string, so that
                    // assembly is only resolved by tools; at run time this setter just passes
                    // Unwrap() or null to vB.
                    obj.vB((value == null) ? null : value.Unwrap());
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// True only while a certificate is set, so an untouched component emits nothing for this
        /// property.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }
        

        /// <summary>
        ///   The certificate to be used during SSL negotiation.
        /// </summary>
        [EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [CategoryAttribute("TSYSReversal")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The certificate to be used during SSL negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLCert
        {
            get
            {
                try
                {
                   calvirix.mX val;
                   // CI() is the read side and vM the write side; a null value from the engine
                   // becomes a null Certificate.
                   val = obj.CI();
                   return (val != null) ? new Certificate(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.vM((value == null) ? null : value.Unwrap());
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// Same rule as ShouldSerializeSSLAcceptServerCert: serialized only when the getter returns
        /// non-null.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() { return (SSLCert != null); }
        

        /// <summary>
        ///   This specifies the SSL/TLS implementation to use.
        /// </summary>
        [DefaultValue(TsysreversalSSLProviders.sslpAutomatic)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("This specifies the SSL/TLS implementation to use.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public TsysreversalSSLProviders SSLProvider
        {
            get
            {
                try
                {
                    // CJ() reads the provider as an int and vF writes it; the constructor seeds
                    // vF(0) against DefaultValue(sslpAutomatic).
                    return (TsysreversalSSLProviders)obj.CJ();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.vF((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The server certificate for the last established connection.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [CategoryAttribute("TSYSReversal")]
        [DescriptionAttribute("The server certificate for the last established connection.")]
        [ReadOnlyAttribute(true)]
        public Certificate SSLServerCert
        {
            get
            {
                try
                {
                   // CU() is the only access to this certificate; there is no setter and the
                   // property is ReadOnly.
                   calvirix.mX val;
                   val = obj.CU();
                   return (val != null) ? new Certificate(val) : null; 
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        /// <summary>
        /// Returns false unconditionally, so the designer never persists the server certificate.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() { return false; }
        

        /// <summary>
        ///   A timeout for the component.
        /// </summary>
        [DefaultValue(30)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("A timeout for the component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public int Timeout
        {
            get
            {
                try
                {
                    // The cast to calvirix.ty selects that interface's B(), separate from obj.B()
                    // used by Response and calvirix.Wnt's B() used by Card.
                    return ((calvirix.ty)obj).B();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // z(int) is the write path and the constructor seeds it with z(30), matching
                    // DefaultValue(30); Reset calls the different no-argument z(). No range check
                    // is made here, so zero or a negative value reaches the engine unchanged.
                    obj.z(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The amount originally authorized.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The amount originally authorized.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string TotalAuthorizedAmount
        {
            get
            {
                try
                {
                    // The uncast obj.vv() reads this field; the calvirix.Wnt vv() is
                    // CardholderId's, so adding a cast here would switch properties.
                    return obj.vv();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    // h(string) writes the amount as text; the constructor seeds h("").
                    obj.h(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   System Trace Audit Number returned for Debit and EBT transactions.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("System Trace Audit Number returned for Debit and EBT transactions.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string TraceAuditNumber
        {
            get
            {
                try
                {
                    // Read through vU and written through xP, seeded with "" by the constructor.
                    return obj.vU();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.xP(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The Response TransactionDate of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response TransactionDate of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string TransactionDate
        {
            get
            {
                try
                {
                    // vc() reads; E(string) writes, which is distinct from the calvirix.Wnm E(int)
                    // that TransactionNumber's setter reaches through a cast.
                    return obj.vc();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.E(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The Response TransactionId of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response TransactionId of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string TransactionId
        {
            get
            {
                try
                {
                    // Read through vG and written through F(string), seeded with F("").
                    return obj.vG();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.F(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   Sequence number of this transaction.
        /// </summary>
        [DefaultValue(0)]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("Sequence number of this transaction.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public int TransactionNumber
        {
            get
            {
                try
                {
                    // bi() reads the sequence number; DefaultValue(0) matches the constructor's
                    // E(0) seed through calvirix.Wnm.
                    return obj.bi();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                // The cast to calvirix.Wnm in the next line is what routes the int to that
                // interface's E; without it the call would try obj.E and could bind to
                // TransactionDate's setter path.
                try
                {
                    ((calvirix.Wnm)obj).E(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        

        /// <summary>
        ///   The Response TransactionTime of the transaction being reversed.
        /// </summary>
        [DefaultValue("")]
        [BrowsableAttribute(true)]
        [DescriptionAttribute("The Response TransactionTime of the transaction being reversed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [CategoryAttribute("TSYSReversal")]
        public string TransactionTime
        {
            get
            {
                try
                {
                    // vf() reads; Y(string) writes, while the no-argument Y() is ApprovalCode's
                    // getter.
                    return obj.vf();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
            set
            {
                try
                {
                    obj.Y(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysreversalException(ex);
                }
            }
        }
        #endregion

        #region Config Settings
        /// <summary>
        ///   Sets or retrieves a configuration setting.
        /// </summary>
        public string Config(string configurationString)
        {
            // These four keys are answered without the engine and without RTKCheck; the comparison
            // is exact and case-sensitive, so "nodeid" or " NodeID" falls through to the engine
            // instead.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(70, typeof(Tsysreversal), rtk, "");
            else if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
                 && configurationString.IndexOf('=') > 0)
            {
                // For "  usefipscompliantapi=true", TrimStart plus the ignore-case prefix test
                // match, and IndexOf('=') on the untrimmed string gives 21, which is above 0. nt.U
                // gets rtk, then execution continues, so the same string still goes through
                // RTKCheck and obj.j.
                calvirix.nt.U(rtk);
            }

            // RTKCheck runs outside the try block, so a rejected key surfaces as the engine's own
            // exception instead of SyneLioTsysreversalException.
            RTKCheck();
            try
            {
                // A null configurationString fails every test above, including the FIPS branch
                // thanks to its null guard, and is handed to obj.j unchanged.
                return obj.j(configurationString);
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysreversalException(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        ///   Interrupts the current action.
        /// </summary>
        public void Interrupt()
        {
            // As in Config, RTKCheck runs before the try; after it has once returned normally for
            // this instance, later calls skip the check.
            RTKCheck();
            try
            {
                // The no-argument j() is used here, while Config uses j(string).
                obj.j();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysreversalException(ex);
            }
        }

        /// <summary>
        ///   Parses an aggregate containing a TSYSReversal request message.
        /// </summary>
        public void ParseAggregate(string aggregate)
        {
            RTKCheck();
            try
            {
                // The aggregate string is passed to x unchanged, with no null check in this
                // wrapper.
                obj.x(aggregate);
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysreversalException(ex);
            }
        }

        /// <summary>
        ///   Resets the component.
        /// </summary>
        public void Reset()
        {
            RTKCheck();
            try
            {
                // Reset doesn't touch rtk, rtk_pass or InvokeThrough; its only effect comes from
                // the no-argument z(), a different overload from the z(int) that Timeout writes.
                obj.z();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysreversalException(ex);
            }
        }

        /// <summary>
        ///   Sends the reversal message to TSYS.
        /// </summary>
        public void Reverse()
        {
            RTKCheck();
            try
            {
                // Every setter writes straight to the engine, so values assigned before this call
                // are already in place and no separate flush step is needed.
                obj.vs();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysreversalException(ex);
            }
        }

        #endregion
    }
}
