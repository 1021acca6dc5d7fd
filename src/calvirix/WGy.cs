/*
 * Extends WGb to prepare a revision of a stored transaction. Most getters and setters simply
 * forward to G, and m_revType, kept in 0..3, chooses the kind of revision. GetXml runs its steps
 * in a fixed order: AddRevision sets iu from the revision type and the stored revision index, then
 * ValidateRevision checks the rules and sets the code with @is. After that, NJ runs when the
 * industry type is 2, and G.GetXml writes the result. f sends errors to a WKX window when one was
 * passed to the constructor.
 */
using System;
using calvirix;

using SyneLio;

namespace calvirix
{
    internal sealed partial class WGy : WGb
    {
        /// <summary>
        /// Kept in 0..3 by SetRevisionType. Going by the error messages in ValidateRevision, 0 is
        /// capture, 1 refund, 2 revise and 3 void.
        /// </summary>
        private Int32 m_revType;

        private WKX   m_MainWin = null;

        public WGy(Object o, Object oo) : base(o, oo)
        {
            // o becomes the error target only when it is a WKX; otherwise f does nothing.
            if (o is WKX) {
                m_MainWin = (WKX)o;
            }

            try {
                // A ru from the initial reset is swallowed, so construction does not fail on it.
                z();
            } catch (ru) {}
        }

        public override void f(Int32 errorCode, String message)
        {
            if (m_MainWin != null)
                m_MainWin.FireError(errorCode, message);
        }

        public String GetRevisionAuthCode()
        {
            return G.GetAuthCode();
        }

        public String GetRevisionAuthorizedAmount()
        {
            return G.GetAuthorizedAmount();
        }

        public String GetRevisionAVSResult()
        {
            return G.GetAVSResult();
        }

        public Int32 GetIndustryType()
        {
            return G.GetIndustryType();
        }

        public String GetRevisionSettleAmount()
        {
            return G.GetSettlementAmount();
        }

        public String GetRevisionTransactionId()
        {
            return G.GetTransactionId();
        }

        public Int32 GetRevisionType()
        {
            return this.m_revType;
        }

        public String GetRevisionFoodAmount()
        {
            return G.GetFoodAmount();
        }

        public String GetRevisionBeverageAmount()
        {
            return G.GetBeverageAmount();
        }
		
        public String GetRevisionTipAmount()
        {
            return G.GetTipAmount();
        }										

        public Int32 GetRevisionDirectMarketingType()
        {
            return G.GetDirectMarketingType();
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionAuthCode
        // ---------------------------------------------------------------------
        public Int32 SetRevisionAuthCode(String toSet)
        {
            return (G.SetAuthCode(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionAVSResult
        // ---------------------------------------------------------------------
        public Int32 SetRevisionAVSResult(String toSet)
        {
            return (G.SetAVSResult(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetIndustryType
        // ---------------------------------------------------------------------
        public Int32 SetIndustryType(Int32 toSet)
        {
            return (G.SetIndustryType(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionSettleAmount
        // ---------------------------------------------------------------------
        public Int32 SetRevisionSettleAmount(String toSet)
        {
            return (G.SetSettlementAmount(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionTransactionId
        // ---------------------------------------------------------------------
        public Int32 SetRevisionTransactionId(String toSet)
        {
            return (G.SetTransactionId(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionType
        // ---------------------------------------------------------------------
        public Int32 SetRevisionType(Int32 toSet)
        {
            // Example: 3 is stored, while 4 or -1 throws ru 593 and keeps the previous type.
            if (toSet < 0 || !(toSet < 4))
            {
                throw (new ru(593, "Invalid TransactionType specified."));
            }
            else
            {
                this.m_revType = toSet;
            }
            return (0);
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionFoodAmount
        // ---------------------------------------------------------------------
        public Int32 SetRevisionFoodAmount(String toSet)
        {
            return (G.SetFoodAmount(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionBeverageAmount
        // ---------------------------------------------------------------------
        public Int32 SetRevisionBeverageAmount(String toSet)
        {
            return (G.SetBeverageAmount(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionTipAmount
        // ---------------------------------------------------------------------
        public Int32 SetRevisionTipAmount(String toSet)
        {
            return (G.SetTipAmount(toSet));
        }
        // ---------------------------------------------------------------------
        // Method: SetRevisionDirectMarketingType
        // ---------------------------------------------------------------------
        public Int32 SetRevisionDirectMarketingType(Int32 toSet)
        {
            return (G.SetDirectMarketingType(toSet));
        }		
        // ---------------------------------------------------------------------
        // Method: Reset
        // ---------------------------------------------------------------------
        public override void z()
        {
            base.z();
            // After the base reset, 4 is set through i on G.m_debit, so a reset instance starts
            // with that value.
            G.m_debit.i(4);
        }

        public Int32 SetupXml(String ociXml)
        {
            return G.SetupXml(ociXml);
        }

        public String GetXml()
        {
            BitPad tmpXml = new BitPad();
            // Order matters: AddRevision sets iu before ValidateRevision checks No() and picks the
            // code, and G.GetXml comes last so it writes the final state.
            AddRevision();

            this.ValidateRevision();

            // NJ is called only for industry type 2.
            if (GetIndustryType() == 2) NJ();
            G.GetXml(tmpXml);
            return tmpXml.o();
        }

        // 
        // -------------------------------------------------------------------------
        // ValidateRevision
        // Validates the revision against the original transaction and sets the
        // revision indicator.
        // -------------------------------------------------------------------------
        // 
        public Int32 ValidateRevision()
        {
            Int32 status = 0;
            Int32 cardType = this.iE(G.m_debit);

            // The revision index is refreshed from the stored XML before it is used.
            G.SetDetailAggregateXml(G.m_allXml.o());
            Int32 revIdx = G.GetRevisionIndex();
        	BitPad authCode = new BitPad();
            G.GetXmlValue(authCode, G.m_allXml.o(), "/OmahaDetailAggregate/TransactionCode");
           	// When the stored TransactionCode is "4", one revision is not counted. Example: stored
           	// code "4" with index 2 gives revIdx 1, so a revise or void needs RevisionNumber 2. F
           	// returns 0 on a match.
           	if (this.F(authCode.o(), "4") == 0 && revIdx > 0) {
           		revIdx--;
           	}
           	
       		switch (GetRevisionType())
        	{
    			// Type 1: RevisionNumber must be 0, and card kinds 1 and 7 must use OnlineRefund
    			// instead.
    			case 1:
    				if (No() > 0)
    					throw (new ru(593, "RevisionNumber must be 0 when performing a Refund transaction."));
            		if (cardType == 1 || cardType == 7)
            			throw (new ru(593, "Visa Refunds must be performed online using OnlineRefund method."));
                	break;
                case 0:
                    // Type 0: a non-empty ez() must be "4" and RevisionNumber must be 0. Card
                    // kinds 2 and 8 also need a non-empty AuthorizationIndicator.
                    if (q(ez()) > 0 && this.F(ez(), "4") != 0)
                		throw (new ru(593, "Only AuthOnly transactions can be captured."));
                    if (No() > 0)
                    	throw (new ru(593, "RevisionNumber must be 0 when performing a Capture transaction."));
                    if (q(G.GetAuthorizationIndicator()) == 0 && (cardType == 2 || cardType == 8))
                    	throw (new ru(593, "Missing mandatory AuthorizationIndicator field."));
                    break;
                case 3:
                	// Type 3: when ez() is "4", iu is set to 0 with no RevisionNumber check. When
                	// it is "1", "2" or "3", RevisionNumber must be exactly revIdx + 1, and any
                	// other code throws.
                	if (this.F(ez(), "4") == 0) {
                		this.iu(0);
                	} else if (!(this.F(ez(), "3") != 0 && this.F(ez(), "2") != 0) || this.F(ez(), "1") == 0) {
                		if (No() == 0)
	                        throw (new ru(593, "RevisionNumber must be greater than or equal to 1 when voiding a Sale, Refund, or Capture transaction."));
                		if (!(No() == (revIdx + 1)))
                			throw (new ru(593, "Invalid RevisionNumber.  RevisionNumber must be 1 more than the previously specified RevisionNumber."));
                	} else
                		throw (new ru(593, "You can only void Sale, Auth Only, Capture, and Refund transactions."));
                    break;
                // Type 2 tests G.GetTransactionCode() rather than ez(), which must be "1", "2" or
                // "3". RevisionNumber must be at least 1 and exactly revIdx + 1; for example,
                // revIdx 0 needs RevisionNumber 1.
                case 2:
            		if (No() == 0)
	                    throw (new ru(593, "RevisionNumber must be greater than or equal to 1 when revising a transaction."));
                    if (this.F(G.GetTransactionCode(), "1") != 0 && this.F(G.GetTransactionCode(), "2") != 0 && this.F(G.GetTransactionCode(), "3") != 0)
	                    throw (new ru(593, "Only Sale, Refund, and Capture transactions can be revised."));
                    if (!(No() == (revIdx + 1)))
                    	throw (new ru(593, "Invalid RevisionNumber.  RevisionNumber must be 1 more than the previously specified RevisionNumber."));
                    break;
           	}
        	// The second pass sets the code: type 1 gives "2" and type 0 gives "3". Type 3 gives
        	// "5", "8", "7" or "6" for ez() "1", "4", "3" or "2", and type 2 leaves the code
        	// unchanged.
        	switch (GetRevisionType())
        	{
            	case 1:
	                this.@is("2");
            		break;
                case 0:
	            	this.@is("3");
            		break;
                case 3:
                	if (this.F(ez(), "1") == 0)
                		this.@is("5");
                	else {
                		if (this.F(ez(), "4") == 0) {
                			this.@is("8");
                			break;
                		}
                		if (this.F(ez(), "3") == 0)
                			this.@is("7");
                		else if (this.F(ez(), "2") == 0)
	                        this.@is("6");
                	}
            		break;
            }				
            return(status);
        }

        // ---------------------------------------------------------------------
        // Method: AddRevision
        // ---------------------------------------------------------------------
        protected internal Int32 AddRevision()
        {
            Int32 status = 0;
            // Uses the same revIdx rule as ValidateRevision: refreshed from the stored XML, minus
            // one when the stored TransactionCode is "4" and revisions exist.
            G.SetDetailAggregateXml(G.m_allXml.o());
            Int32 revIdx = G.GetRevisionIndex();
            BitPad nextAuthCode = new BitPad();
            G.GetXmlValue(nextAuthCode, G.m_allXml.o(), "/OmahaDetailAggregate/TransactionCode");
            
            if (this.F(nextAuthCode.o(), "4") == 0 && revIdx > 0) {
            	revIdx--;
            } 

        	// Types 0 and 1 set iu to 0. Type 3 sets 0 when ez() is "4" and revIdx + 1 otherwise,
        	// and type 2 sets revIdx + 1. Example: one stored revision with code "1" and type 2
        	// gives iu(2).
        	switch (GetRevisionType())
        	{                
                case 0:
                case 1:
                    this.iu(0);
                    break;
                case 3:
                    if (this.F(ez(), "4") == 0)
                    	this.iu(0);
                    else
                    	this.iu(revIdx + 1);
                    break;
                case 2:
                	this.iu(revIdx + 1);
                	break;
            }
            
            return(status);
        }
    }
}
