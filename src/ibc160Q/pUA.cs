/*
 * Configures and checks a transaction request on top of psK. The constructor keeps the sender as
 * owner when it is a pHI, then resets defaults through Ly. aE and F each choose values for Ap, AY
 * and related setters from several inputs: the base.V flag, the bxa flag, B.C(), and the
 * card-present flag. Both then run Validate and call base.aE. Validate throws bA on the first rule
 * that fails. A stored cardholder id is applied last, so it replaces whatever AY was given
 * earlier. Events are forwarded to the owner only when one was kept, and R serves a few named
 * settings before deferring to base.R.
 */
namespace ibc160Q
{
internal sealed class pUA : psK
{
    /// <summary>
    /// Stays null unless the constructor's sender is a pHI; every event forwarder below checks for
    /// null before firing.
    /// </summary>
    private pHI owner;
    /// <summary>
    /// Ly sets this to true; t() exposes it, and aE, F and Validate branch on it.
    /// </summary>
    private bool cardPresent;
    /// <summary>
    /// Written by aM or by the CardholderId setting in R; only the R path enforces the
    /// one-character limit.
    /// </summary>
    private Lt cardholderId = new Lt();

    public pUA(object sender, object config) : base(sender, config)
    {
        if (sender is pHI) 
        {
            owner = (pHI)sender;
        }
        
        // A bA thrown while applying defaults is swallowed, so construction completes even if some
        // default is rejected.
        try 
        {
            Ly();
        }
        catch (bA e)
        {}
    }
    
    public psG r()
    {
        return this.J();
    }

    public int aj(bool newVal)
    {
        cardPresent = newVal;
        return 0;
    }

    public override int aM(string newVal)
    {
        cardholderId.m(newVal);
        return 0;
    }

    public bool t()
    {
        return cardPresent;
    }

    /// <summary>
    /// The value 4 is rejected with code 502; any other value goes to q and q's result is returned.
    /// </summary>
    public int aI(int newVal)
    {
        if (newVal == 4) throw new bA(502, "Invalid IndustryType.");
        return q(newVal);
    }
    
    /// <summary>
    /// aI is called with 1 and later with 0, so the reset leaves the value from aI(0); the
    /// card-present flag ends true and the cardholder id is cleared.
    /// </summary>
    public override void Ly()
    {
        base.Ly();
        this.W("Q");
        aI(1);
        AM("Y");
        Ap(1);
        QR(true);
        this.AY("@");
        Ae("");
        AO("");
        Aw("");
        Ak("");
        I.h();
        AD("");
        AR("");
        e("");
        Aj("");
        Ag(false);
        B.kk();
        As("");
        Ax("");
        this.Af("0");
        S(0);
        aI(0);
        aj(true);
        cardholderId.h();
    }

    /// <summary>
    /// Rules are checked in order and the first failure throws, mostly with code 593; 0 is returned
    /// only when all pass.
    /// </summary>
    private int Validate()
    {
        this.HH();
        // The first character of bxp must be N, P, R, Y or I; "I" further requires all five values
        // named in its message to be nonzero.
        switch (bxp.IK(0))
        {
            case 'N':
            case 'P':
            case 'R':
            case 'Y':
                break;
            case 'I':
                if (base.O.W() == 0 || bxl.W() == 0 || bxm.W() == 0 ||
                    bxj.W() == 0 || bxk.W() == 0)
                    throw new bA(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
                break;
            default:
                throw new bA(593, "Invalid ACI.");
        }
        // This rule applies only when JA() is non-empty and the card is present; it passes if Lv()
        // holds, or if o() is non-empty and Jn() holds.
        if (Y(this.JA()) > 0)
        {
            if (this.t())
            {
                if (!Lv() && !(Y(o()) > 0 && this.Jn()))
                    throw new bA(593, "The ECI property is not valid for Retail transactions.");
            }
        }
        if (Y(B.G()) == 0 && Y(B.F()) == 0)
            throw new bA(593, "You must specify track data or a card number to authorize a transaction.");
        // When Jb() is 4 or 5, a zero bxo is accepted.
        if (!(this.Jb() == 4 || this.Jb() == 5) && bxo.Y() == 0)
            throw new bA(593, "You must send a non-zero TransactionAmount.");
        if (this.Ln() && Oe() != 1 && Oe() != 2 && Oe() != 3)
            throw new bA(511, "Quasi-Cash is only supported in the Retail, Restaurant, and Grocery Store industry types.");
        // Merchant name, city and state are all-or-none. For example, a name with an empty city
        // and state throws the "ALL" error; when all three are set, none may begin with a space.
        if (Y(Y()) > 0 && Y(((psE)this).J()) > 0 && Y(((psE)this).b()) > 0)
        {
            if (Y()[0] == ' ') throw new bA(593, "Merchant.Name cannot start with a space.");
            if (((psE)this).J()[0] == ' ') throw new bA(593, "Merchant.City cannot start with a space.");
            if (((psE)this).b()[0] == ' ') throw new bA(593, "Merchant.State cannot start with a space.");
        }
        else if (Y(Y()) > 0 || Y(((psE)this).J()) > 0 || Y(((psE)this).b()) > 0)
            throw new bA(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
        if (OC() == 0)
            throw new bA(593, "The TransactionNumber cannot be 0.");
        if (Y(this.JG()) > 0 && !JF())
            throw new bA(593, "CashOverAmount requires the support of partial auths (AllowPartialAuths = true).");
        if ((Ox() == 1 && this.OG() > 0) && Y(this.Ob()) == 0)
            throw new bA(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
        if (Ox() == 0 && Y(Li()) > 0 && this.t())
            throw new bA(593, "TSYS Token transactions are only applicable when CardPresent is set to 'False'.");
        // JR() and JQ() are mutually exclusive; with o() non-empty, exactly one of them must be
        // set. For example, o and JR set with JQ empty passes both checks.
        if (Y(JR()) > 0 && Y(JQ()) > 0)
            throw new bA(593, "For MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode fields but NOT both.");
        if (Y(o()) > 0 && Y(JR()) <= 0 && Y(JQ()) <= 0)
            throw new bA(593, "For MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
        return 0;
    }

    public override int aE()
    {
        if (bxp.P("P"))
            AM("Y");
        this.AY("@");
        // base.V is cleared just below but is still needed in the B.C() branch, so its original
        // value is kept here.
        bool baseFlag = base.V;
        if (base.V)
        {
            Ap(3);
            base.V = false;
        }
        else
        {
            // With bxa set, Ap(6) is used only when bwt.K(B) is 1 or 7; otherwise a bA is thrown
            // before anything is validated.
            if (bxa)
            {
                if (bwt.K(B) == 1 || bwt.K(B) == 7)
                {
                    Ap(6);
                }
                else
                    throw new bA(593, "Purchase Return Authorizations are supported only by Visa.");
            }
            else
                Ap(1);
        }

        // When B.C() holds and the card is absent, the earlier Ap choice is replaced (2 if base.V
        // was set, 6 for bxa, else 0) and AY gets "N". When the card is present, AY gets "M" if
        // S() or P() is non-empty, but bxa puts "@" back.
        if (B.C())
        {
            if (!bxp.P("I") && (Oe() == 5 || Oe() == 6 || Oe() == 7))
                AM("P");
            if (!this.t())
            {
                if (Oe() == 1 || Oe() == 5 || Oe() == 2)
                    Ae("1");
                if (baseFlag)
                    Ap(2);
                else if (bxa)
                {
                    if (bwt.K(B) == 1 || bwt.K(B) == 7)
                    {
                        Ap(6);
                    }
                    else
                        throw new bA(593, "Purchase Return Authorizations are supported only by Visa.");
                }
                else
                    Ap(0);
                this.AY("N");
            }
            else
            {
                if (Y(S()) > 0 || Y(this.P()) > 0)
                    this.AY("M");
                if (bxa)
                    this.AY("@");
            }
        }
        else if (cardholderId.P("C") || cardholderId.P("D"))
        {
            As("");
        }
        else
        {
            if (!Le())
            {
                As("");
                Ax("");
            }
        }
        // These are the EMVData, EMVOnlinePIN and EMVOnlineKSN values served by R; when all three
        // are set, "K" replaces any AY value chosen above.
        if (Y(JS()) > 0 && Y(JP()) > 0 && Y(Jh()) > 0)
        {
            this.AY("K");
        }

        // Both flags are cleared before Validate, so they stay cleared even when validation
        // throws.
        base.V = false;
        bxa = false;
        QR(this.t());
        this.Validate();
        // If Cardholder ID was sent, overwrite it
        if (cardholderId.W() > 0)
            this.AY(cardholderId.U());
        return base.aE();
    }

    /// <summary>
    /// R runs this when the AuthenticateCard setting is read. Ap gets 5 or 4 instead of aE's 3 or
    /// 1, and Af and AM are forced, before the same validation and cardholder-id override.
    /// </summary>
    public int F()
    {
        if (base.V)
        {
            Ap(5);
            base.V = false;
        }
        else
            Ap(4);
        // "M" requires B.C(), a present card and Ox() equal to 1; otherwise the card-present flag
        // alone picks "@" or "N".
        if (B.C() && this.t() && (Ox() == 1))
            this.AY("M");
        else
        {
            if (!this.t())
                this.AY("N");
            else
                this.AY("@");
        }
        this.Af("0");
        AM("Y");
        QR(this.t());
        this.Validate();
        // If Cardholder ID was sent, overwrite it
        if (cardholderId.W() > 0)
            this.AY(cardholderId.U());
        return base.aE();
    }

    public override void ay(byte[] dataPacket)
    {
        if (this.owner != null)
            this.owner.FireDataPacketIn(dataPacket);
    }

    public override void aB(byte[] dataPacket)
    {
        if (this.owner != null)
            this.owner.FireDataPacketOut(dataPacket);
    }

    public override void O(int errorCode, string errorMessage)
    {
        if (this.owner != null)
            this.owner.FireError(errorCode, errorMessage);
    }

    public override void V(int type, string guid)
    {
        base.V(type, guid);
        if (this.owner != null)
            this.owner.FireConnected(type, guid);
    }

    public override void H(int type, string guid)
    {
        base.H(type, guid);
        if (this.owner != null)
            this.owner.FireDisconnected(type, guid);
    }

    public override void y(string xmlRequest, string xmlResponse,
                            string xmlMessage, string xmlError)
    {
        if (this.owner != null)
            this.owner.FireResponse(xmlRequest, xmlResponse,
                                        xmlMessage, xmlError);
    }

    /// <summary>
    /// Reads return the current value as a string and writes return "". A write to AuthenticateCard
    /// or ResponseEMVData falls through to base.R, since only their reads are handled here.
    /// </summary>
    protected internal override string R(bY req)
    {
        if (req.o("AuthenticateCard"))
        {
            if (req.A())
                return "" + this.F();
        }
        else if (req.o("CardholderId"))
        {
            if (req.A())
            {
                return cardholderId.U();
            }
            else
            {
                // Longer values are refused; an empty value is stored, and then aE and F skip the
                // cardholder-id override because W() is not positive.
                if (req.x().Length > 1)
                    throw new bA(593, "CardholderId must be one character in length.");
                cardholderId.m(req.x());
                return "";
            }
        }
        else if (req.o("EMVData"))
        {
            if (req.A())
                return JS();
            this.Az(req.x());
            return "";
        }
        else if (req.o("EMVOnlinePIN"))
        {
            if (req.A())
                return JP();
            Qc(req.x());
            return "";
        }
        else if (req.o("EMVOnlineKSN"))
        {
            if (req.A())
                return Jh();
            QA(req.x());
            return "";
        }
        else if (req.o("ResponseEMVData"))
        {
            if (req.A()) return WP();
        }
        else if(req.o("IsBillPayment"))
        {
            if (req.A())
                return Lv() ? "True" : "False";
            Qk(req.I());
            return "";
        }
        else if(req.o("IsQuasiCash"))
        {
            if (req.A())
                return this.Ln() ? "True" : "False";
            QI(req.I());
            return "";
        }
        return base.R(req);
    }
}
}
