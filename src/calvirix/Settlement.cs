/*
 * Builds, sends and checks one settlement batch. settle validates, then builds a header, a
 * parameter record, records for each stored detail entry and a trailer into a list. It sends them
 * one at a time under a lock on bga and parses the server reply. Header, detail and trailer
 * building share the record sequence and three running totals: buildHeader resets them,
 * appendDetail adds to them and buildTrailer writes them, so that order is required. With
 * combining on, addRecord packs records into blocks below 640 characters, and an RB reply is
 * traced back to a record and field and thrown.
 */
using System;

namespace calvirix
{
  internal sealed class WKy : Wnm
  {
    /// <summary>
    /// Set only when the owner is a WEO. Every event forwarder at the end of the class checks it
    /// for null, so with any other owner the events are dropped.
    /// </summary>
    private WEO ctl;
    // The object that dispatches events.

    ////////////////////////////// Private Instance Variables and Types ////
    private int _recordSequence; // Sequence number for records in a Settlement batch.
    /// <summary>
    /// Sum of n(wq()) over every detail in the batch, whatever its transaction code. appendDetail
    /// throws 525 rather than let an add turn it negative.
    /// </summary>
    private long _hashingTotal; // Running sum of hashing fields.
    /// <summary>
    /// Net of n(wq()) over details where qG() is false: wD() codes 2, 29, 31, 6 and 9 subtract and
    /// all others add. buildTrailer replaces a negative value with its magnitude, so after a settle
    /// it holds no negative value.
    /// </summary>
    private long _netDeposit; // Running sum of transaction amounts payable to the merchant.
    /// <summary>
    /// For each detail, adds n(ws()) when that is positive and n(w()) otherwise.
    /// </summary>
    private long _cashBackTotal; // Running sum of cash back fields.
    /// <summary>
    /// Kept within 0 to 999 by the batchNumber setter, and written with width 3 in both the header
    /// and the trailer.
    /// </summary>
    private int _batchNumber;
    /// <summary>
    /// Read from the 9 characters at reply offset 10.
    /// </summary>
    private int _responseRecordCount;
    /// <summary>
    /// Read from the 3 characters at reply offset 39.
    /// </summary>
    private int _responseBatchNumber;
    /// <summary>
    /// -1 means no detail was blamed. parseSMPResponseError sets it only when an RB error record
    /// number falls among the details.
    /// </summary>
    private int _errorIndex;
    private bool _preParseAggregate;
    /// <summary>
    /// Controls two things at once: addRecord's packing of records into combined blocks, and the
    /// '2' or '0' blocking indicator in the header. The CombineRecords setting in j can change it
    /// between batches.
    /// </summary>
    private bool _combineRecords;
    /// <summary>
    /// Detail entries in submission order. The index of an entry here is what checkIndex validates
    /// and what detail error messages and _errorIndex report.
    /// </summary>
    internal Wbm settlementRecords = new Wbm(); // Contains Settlement detail records.
    /// <summary>
    /// Agent bank and chain numbers (width 6 each), local phone (11), location number (5) and
    /// terminal id (8) pass those widths to B in their setters; the travel fields are stored with k
    /// and no width.
    /// </summary>
    private BitPad _agentBankNumber = new BitPad();
    private BitPad _agentChainNumber = new BitPad();
    /// <summary>
    /// Holds the MMDD digits plus a zero byte. buildHeader sets it and buildTrailer reuses it, so
    /// both records carry the same date even if the clock passes midnight between them.
    /// </summary>
    private BitPad _batchDate = new BitPad();
    private BitPad _merchantLocalPhone = new BitPad();
    private BitPad _travelAgencyCode = new BitPad();
    private BitPad _travelAgencyName = new BitPad();
    private BitPad _amexAggregatorName = new BitPad();
    private BitPad _merchantLocationNumber = new BitPad();
    private BitPad _terminalId = new BitPad();
    private FieldList _hashingTotalText = new FieldList();
    private FieldList _netDepositText = new FieldList();
    private FieldList _cashBackTotalText = new FieldList();

    private BitPad _originalDate = new BitPad();
    /// <summary>
    /// The response and error fields from here down are reset by resetResponse at the start of each
    /// settle and filled again by parseSMPResponse.
    /// </summary>
    private BitPad _responseNetDeposit = new BitPad();
    private BitPad _responseCode = new BitPad();
    private BitPad _responseText = new BitPad();
    private BitPad _errorType = new BitPad();
    private BitPad _errorRecordNumber = new BitPad();
    private BitPad _errorDataType = new BitPad();
    private BitPad _errorFieldNumber = new BitPad();
    private BitPad _errorText = new BitPad();
    /// <summary>
    /// Extension data of the previous detail. An extension record is written only when a detail's
    /// data differs from this, so consecutive details with the same data share one.
    /// </summary>
    private BitPad _lastExtensionData = new BitPad();
    /// <summary>
    /// Block being assembled by addRecord while combining. It is pushed to the output list when the
    /// next record would reach 640 or when the trailer arrives.
    /// </summary>
    private FieldList _combinedRecords = new FieldList();

    /// <summary>
    /// z() applies the defaults. An ru thrown while doing so is swallowed, so the object is still
    /// created, possibly with later defaults not applied.
    /// </summary>
    public WKy(object owner, object context) : base(owner, context)
    {
      // Save the object that dispatches events.
      if (owner is WEO)
      {
        ctl = (WEO)owner;
      }

      try
      {
        z();
      }
      catch (ru)
      {
      }
    }

    /// <summary>
    /// The values come from the error fields filled by an RB reply. Until one arrives they hold
    /// whatever resetResponse left, with the index at -1.
    /// </summary>
    public Wna getSettlementError()
    {
      return new Wna(this.errorText(), errorFieldNumber(), errorType(), this.errorDataType(), errorRecordNumber(), this.settlementErrorIndex());
    }

    /// <summary>
    /// Argument order is supplemental amount, settlement amount, payable to merchant, then record
    /// count. Each amount string is rebuilt from the running totals on every call.
    /// </summary>
    public WnE getBatchTotals()
    {
      return new WnE(this.settlementSupplementalAmount(), settlementAmount(), settlementPayableToMerchant(), this.batchRecordCount());
    }

    /// <summary>
    /// Response values go into WKn's constructor slots in this order, so on the result Account() is
    /// the response code and Expiry() the net deposit.
    /// </summary>
    public WKn getSettlementResponse()
    {
      return new WKn(responseCode(), responseNetDeposit(), this.responseBatchNumber(), this.responseText(), this.originalDate(), responseRecordCount());
    }

    public Wbm getSettlementRecords()
    {
      return settlementRecords;
    }

    private int settlementRecordCount()
    {
      return settlementRecords.Count;
    }

    private int setSettlementRecordCount(int cnt)
    {
      settlementRecords.x(cnt);

      return 0;
    }

    /// <summary>
    /// Any exception from the lookup or the WFJ cast, including an index past the end, gives "",
    /// which appendDetail then reports as a null or empty detail.
    /// </summary>
    private string getaccount(int index)
    {
      try
      {
        return ((WFJ)settlementRecords[index]).n();
      }
      catch (System.Exception)
      {
        // Object is not the correct type.
        return "";
      } // End of Check
    }

    /// <summary>
    /// Falls back to "" the same way getaccount does.
    /// </summary>
    private string getorigDate(int index)
    {
      try
      {
        return ((WFJ)settlementRecords[index]).F();
      }
      catch (System.Exception)
      {
        // Object is not the correct type.
        return "";
      } // End of Check
    }

    // MUTATORS

    public int agentBankNumber(string value)
    {
      return B(_agentBankNumber, value, 6);
    }

    public int agentChainNumber(string value)
    {
      return B(_agentChainNumber, value, 6);
    }

    public int merchantLocalPhone(string value)
    {
      return B(_merchantLocalPhone, value, 11);
    }

    public int batchNumber(int value)
    {
      // The accepted range is 0 through 999 inclusive, and z() sets 0.
      if (value < 0 || value > 999)
        throw new ru(503, "Out of range (must be between 1 and 999).");
      _batchNumber = value;
      return 0;
    }

    public int merchantLocationNumber(string value)
    {
      return B(_merchantLocationNumber, value, 5);
    }

    public int terminalId(string value)
    {
      return B(_terminalId, value, 8);
    }

    public int travelAgencyCode(string value)
    {
      // Unlike the other merchant setters, no width is passed here. buildHeader applies widths 8
      // and 25 when it writes these two fields.
      return _travelAgencyCode.k(value);
    }

    public int travelAgencyName(string value)
    {
      return _travelAgencyName.k(value);
    }

    /// <summary>
    /// Passes 12 and 1 to O. buildHeader writes the stored name with width 12, and only when q() of
    /// it is positive.
    /// </summary>
    public int amexAggregatorName(string value)
    {
      return O(_amexAggregatorName, value, 12, 1);
    }

    protected internal override int cD(int value)
    {
      base.cD(value);
      this.F(22342);
      return 0;
    }

    // ACCESSORS

    public string agentBankNumber()
    {
      return this._agentBankNumber.o();
    }

    public string agentChainNumber()
    {
      return this._agentChainNumber.o();
    }

    public int batchNumber()
    {
      return this._batchNumber;
    }

    public string merchantLocalPhone()
    {
      return this._merchantLocalPhone.o();
    }

    public string merchantLocationNumber()
    {
      return this._merchantLocationNumber.o();
    }

    public string terminalId()
    {
      return this._terminalId.o();
    }

    /// <summary>
    /// This is the running sequence. After buildTrailer it equals the number of records in the
    /// batch, header and trailer included, which is also how parseSMPResponseError recognises the
    /// trailer.
    /// </summary>
    public int batchRecordCount()
    {
      return this._recordSequence;
    }

    /// <summary>
    /// Rebuilt from _hashingTotal on each call, passing width 16, '0' and 2 to C. An ru raised
    /// while formatting is swallowed and the text is returned as it stands.
    /// </summary>
    public string settlementAmount()
    {
      this._hashingTotalText.h();

      try
      {
        base.duA.C(this._hashingTotalText, this._hashingTotal, 16, '0', 2);
      }
      catch (ru)
      {
        // Nothing to process.
      } // End of Try
      return this._hashingTotalText.u();
    }

    public string settlementPayableToMerchant()
    {
      this._netDepositText.h();

      try
      {
        base.duA.C(this._netDepositText, this._netDeposit, 16, '0', 2);
      }
      catch (ru)
      {
        // Nothing to process.
      } // End of Try
      return this._netDepositText.u();
    }

    /// <summary>
    /// Passes only width 16 to i, unlike the two amounts above, which also pass '0' and 2.
    /// </summary>
    public string settlementSupplementalAmount()
    {
      this._cashBackTotalText.h();

      try
      {
        base.duA.i(this._cashBackTotalText, this._cashBackTotal, 16);
      }
      catch (ru)
      {
        // Nothing to process.
      } // End of Try
      return this._cashBackTotalText.u();
    }

    public string travelAgencyCode()
    {
      return this._travelAgencyCode.o();
    }

    public string travelAgencyName()
    {
      return this._travelAgencyName.o();
    }

    public string amexAggregatorName()
    {
      return this._amexAggregatorName.o();
    }

    public string responseCode()
    {
      return this._responseCode.o();
    }

    public string responseNetDeposit()
    {
      return this._responseNetDeposit.o();
    }

    public int responseBatchNumber()
    {
      return this._responseBatchNumber;
    }

    public int responseRecordCount()
    {
      return this._responseRecordCount;
    }

    public string responseText()
    {
      return this._responseText.o();
    }

    public string errorText()
    {
      return this._errorText.o();
    }

    public int errorFieldNumber()
    {
      return this._errorFieldNumber.C();
    }

    public int settlementErrorIndex()
    {
      return this._errorIndex;
    }

    public string errorDataType()
    {
      return this._errorDataType.o();
    }

    public int errorRecordNumber()
    {
      return this._errorRecordNumber.C();
    }

    public string errorType()
    {
      return this._errorType.o();
    }

    public string originalDate()
    {
      return this._originalDate.o();
    }

    // Connection overrides
    public override void z()
    {
      // Restores the defaults below. settle does not call z(), so values the caller sets persist
      // from one batch to the next.
      base.z();
      z(30);

      /////////////////////////////////////// Settlement Merchant ////
      this.agentBankNumber("000000");
      this.agentChainNumber("000000");
      this.batchNumber(0);
      this.merchantLocationNumber("00001");
      this.terminalId("00000001");

      ///////////////////////////////// Settlement Batch Variables ////
      this.setSettlementRecordCount(0);
      base.A("Q");
      this.s(4);
      this.travelAgencyCode("        ");
      this.travelAgencyName("                         ");
      this._amexAggregatorName.N();

      // buildHeader resets these totals again, which keeps a second settle from carrying amounts
      // over from the first.
      this._recordSequence = 0;
      this._hashingTotal = 0;
      this._netDeposit = 0;
      this._cashBackTotal = 0;
      this._hashingTotalText.h();
      this._netDepositText.h();
      this._combinedRecords.h();

      ///////////////////////////////////// Settlement Transaction ////
      this._combineRecords = true;

      ///////////////////////////////////////// Settlement Macros ////
      this.dus = false;
      this._preParseAggregate = true;
      this._errorIndex = -1;

      this._lastExtensionData.N();

      // Clears the response and error fields so the accessors show nothing from an earlier batch.
      this.resetResponse();
    }

    /// <summary>
    /// Header, parameter and trailer all pass through addRecord like the detail records, so the
    /// combining rules there decide where each one ends up.
    /// </summary>
    private int appendHeader(StringList buffer)
    {
      FieldList packet = new FieldList();
      this.buildHeader(packet);
      return this.addRecord(packet.u(), buffer);
    }

    private int appendParameter(StringList buffer)
    {
      FieldList packet = new FieldList();
      buildParameter(packet);
      return this.addRecord(packet.u(), buffer);
    }

    private int appendTrailer(StringList buffer)
    {
      FieldList packet = new FieldList();
      buildTrailer(packet);
      return this.addRecord(packet.u(), buffer);
    }

    /// <summary>
    /// The order matters: validate, the busy check, resetting the response and combining state,
    /// building header, parameter, details and trailer, then sending and parsing inside the lock on
    /// bga. dus is cleared in finally, so an exception does not leave the object marked busy.
    /// </summary>
    public int settle()
    {
      int ret_code = 0;
      StringList packets = new StringList();

      // Runs before dus is set, so a failed validation throws without marking the object busy.
      this.validate();
      if (dus)
        throw new ru(143, "Busy performing current action.");
      dus = true;
      this.resetResponse();
      // Without these resets, a batch that failed midway would leave a partial combined block or a
      // stale extension value behind for the next one.
      this._combinedRecords.h();
      this._lastExtensionData.N();

      try
      {
        appendHeader(packets);
        appendParameter(packets);
        // A detail that fails to build throws out of settle before anything is sent, because
        // sending starts only after the trailer is built.
        for (int idx = 0; idx < settlementRecordCount(); idx++)
        {
          appendDetail(idx, packets);
        }
        appendTrailer(packets);
        lock (bga)
        {
          this.sendBatch(packets);
          parseSMPResponse();
        }
      }
      finally
      {
        dus = false;
      }
      return ret_code;
    }

    /// <summary>
    /// be() runs first, and then an empty detail list gives 606. For bg() values 4, 5 and 6, the
    /// service phone p() is required and the local phone only when br() is 0; either gap raises
    /// 593.
    /// </summary>
    public int validate()
    {
      be();
      if (settlementRecordCount() == 0)
        throw new ru(606, "No detail records to settle.");

      if (bg() == 5 || bg() == 6 || bg() == 4)
      {
        if (this.br() == 0 && _merchantLocalPhone.J() == 0)
          throw new ru(593, "You must set MerchantLocalPhone for this IndustryType.");
        if (q(base.p()) == 0)
          throw new ru(593, "You must set MerchantServicePhone for this IndustryType.");
      }
      return 0;
    }

    /// <summary>
    /// Every entry except the last goes through sendPacket, waiting for byte 6 at even positions
    /// and 135 at odd ones. The last goes through d with 3, and cP's result is returned. With four
    /// entries, 0 and 2 wait for 6, entry 1 waits for 135, and entry 3 is sent with 3.
    /// </summary>
    private int sendBatch(StringList packets)
    {
      FieldList packet = new FieldList();

      duq.h();
      BF(1000);
      base.Y(this.bh(), this.bX());
      p((byte)5);

      int idx = 0;
      // Stops one short of the end so the final entry can be sent separately.
      for (; idx < packets.j() - 1; idx++)
      {
        base.e.h();
        packet.d(packets.o(idx), packets.g(idx));
        if (idx % 2 == 0)
          this.sendPacket(packet, (byte)6);
        else
          this.sendPacket(packet, (byte)135);
      }
      packet.d(packets.o(idx), packets.g(idx));
      d(packet, 3);
      return cP();
    }

    /// <summary>
    /// Sends the packet, then repeats until e.n(ack) is not -1. On each pass UU() must be true and
    /// a() must succeed; on an ru from a(), the connection flags are switched off and 301 is
    /// thrown.
    /// </summary>
    public int sendPacket(FieldList packet, byte ack)
    {
      this.i(packet);
      while (base.e.n(ack) == -1)
      {
        if (!UU())
          throw new ru(595, "Bad MerchantBankId (BIN) or Host Disconnect.");

        try
        {
          a();
        }
        catch (ru)
        {
          base.Uf(false);
          Bo(false);
          base.UU(false);
          base.Uf(false);
          Bo(false);
          throw new ru(301, "Timeout.");
        }

        // dus is cleared only by settle's finally and by z(). A false value here ends the wait
        // with an error instead of looping on.
        if (!dus)
          throw new ru(301, "Interrupted.");

        // A 3 already present means the server answered before the last packet was sent. The error
        // is reported, the reply is read with cP and parsed so any RB details land in the error
        // fields, and 594 is thrown.
        if (base.e.n(3) != -1)
        {
          f(594, "Response received before transmission completed.");
          cP();
          parseSMPResponse();
          throw new ru(594, "Response received before transmission completed.");
        }
      }
      return 0;
    }

    public int checkIndex(int index)
    {
      // Valid indexes run from 0 to the record count minus 1; anything else, including any index
      // on an empty list, gives 432.
      if (index < 0 || !(index < settlementRecordCount()))
        throw new ru(432, "Invalid index.");
      return 0;
    }

    private int resetResponse()
    {
      duq.h();
      this._responseRecordCount = 0;
      this._responseNetDeposit.N();
      this._responseCode.N();
      this._responseBatchNumber = 0;
      this._responseText.N();
      this._errorType.N();
      this._errorDataType.N();
      this._errorText.N();
      this._errorRecordNumber.N();
      this._errorFieldNumber.N();
      this._originalDate.N();
      this._errorIndex = -1;
      return 0;
    }

    /// <summary>
    /// Writes the settlement header record to the given buffer.<br />
    /// </summary>
    private int buildHeader(FieldList buffer)
    {
      FieldList inbuff = new FieldList();

      // Numbering restarts at 1 for the header and all three totals return to zero, so the
      // trailer's totals cover only the details appended after this point.
      this._recordSequence = 1;

      this._hashingTotal = 0;
      this._netDeposit = 0;
      this._cashBackTotal = 0;

      // The batch date is MMDD from the local clock followed by a zero byte, built from digit
      // codes starting at 48. For example, 5 March gives '0', '3', '0', '5'. The header and
      // trailer write it with width 4.
      byte[] intmp = new byte[5];
      System.DateTime tm = System.DateTime.Now;
      int month = tm.Month;
      int day = tm.Day;

      intmp[0] = (byte)(48 + month / 10);
      intmp[1] = (byte)(48 + month % 10);
      intmp[2] = (byte)(48 + day / 10);
      intmp[3] = (byte)(48 + day % 10);
      intmp[4] = 0;
      this._batchDate.j(intmp);

      // Every record starts with byte 2, then K, 1, '.', Z and the type letter, which puts that
      // letter at index 5 where addRecord looks for it.
      base.duA.i(inbuff, (byte)2);
      base.duA.u(inbuff, "K");
      base.duA.u(inbuff, "1");
      base.duA.u(inbuff, ".");
      base.duA.u(inbuff, "Z");
      base.duA.u(inbuff, "H@@@");
      // hold_rt returns the format character whose bits announce which of the optional blocks
      // below follow.
      inbuff.w(hold_rt());
      base.duA.F(inbuff, base.F(), 6);
      base.duA.F(inbuff, this.agentBankNumber(), 6);
      base.duA.F(inbuff, this.agentChainNumber(), 6);
      base.duA.F(inbuff, Q(), 12);
      base.duA.F(inbuff, this.Z(), 4);
      base.duA.F(inbuff, this.bt(), 4);
      base.duA.g(inbuff, this.bF(), 1);
      base.duA.g(inbuff, this.bD(), 1);
      base.duA.F(inbuff, base.w(), 3);
      base.duA.F(inbuff, base.s(), 2);
      base.duA.F(inbuff, this.bb(), 3);
      base.duA.w(inbuff, this._batchDate, 4);
      base.duA.u(inbuff, this.batchNumber(), 3);
      // This is the blocking indicator that server error field 18 refers to: '2' with combining
      // on, '0' otherwise.
      base.duA.u(inbuff, this._combineRecords ? "2" : "0");
      // The 'v' block is written only when br() is 1 and bw() is positive, and it ends with byte
      // 28.
      if (this.br() == 1 && bw() > 0)
      {
        base.duA.g(inbuff, "v", 1);
        base.duA.F(inbuff, bw(), 2, '0', 2);
        base.duA.u(inbuff, bc());
        base.duA.i(inbuff, (byte)28);
      }

      // Each optional block from here on has a matching bit in hold_rt, so a condition changed
      // here has to be changed there too.
      if (bg() == 7)
      {
        base.duA.g(inbuff, this.travelAgencyCode(), 8);
        base.duA.g(inbuff, this.travelAgencyName(), 25);
      }

      if (bg() == 5 || bg() == 6 || (bg() == 4 && this.br() == 0))
      {
        base.duA.g(inbuff, this.merchantLocalPhone(), 11);
        base.duA.g(inbuff, base.p(), 11);
      }

      if (q(this.amexAggregatorName()) > 0)
      {
        base.duA.g(inbuff, this.amexAggregatorName(), 12);
      }
      if (q(this.bs()) > 0)
      {
        base.duA.u(inbuff, this.bs());
      }

      base.duA.g(inbuff, this.ba(), 6);
      base.duA.g(inbuff, this.by(), 4);
      // Byte 23 closes the header, the parameter and extension records and every combined block;
      // buildTrailer uses 3 instead.
      base.duA.i(inbuff, (byte)23);
      base.duA.J(inbuff);

      return buffer.d(inbuff.u(), inbuff.i());
    }

    /// <summary>
    /// Appends the settlement parameter record to the given buffer.<br />
    /// </summary>
    private int buildParameter(FieldList buffer)
    {
      FieldList inbuff = new FieldList();

      // The parameter record is always number 2, which is how parseSMPResponseError recognises it.
      this._recordSequence++;

      base.duA.i(inbuff, (byte)2);
      base.duA.u(inbuff, "K");
      base.duA.u(inbuff, "1");
      base.duA.u(inbuff, ".");
      base.duA.u(inbuff, "Z");
      base.duA.u(inbuff, "P@@@@");
      base.duA.F(inbuff, g(), 3);
      base.duA.g(inbuff, this.bu(), 9);
      base.duA.F(inbuff, this.h(), 4);
      base.duA.g(inbuff, this.J(), 25);
      // With bg() 4, p() fills this 13-wide slot; any other bg() value puts i() there.
      if (bg() == 4)
      {
        base.duA.g(inbuff, base.p(), 13);
      }
      else
      {
        base.duA.g(inbuff, base.i(), 13);
      }
      base.duA.g(inbuff, V(), 2);
      base.duA.F(inbuff, this.merchantLocationNumber(), 5);
      base.duA.F(inbuff, this.terminalId(), 8);
      base.duA.i(inbuff, (byte)23);
      base.duA.J(inbuff);

      return buffer.h(inbuff.u(), inbuff.i());
    }

    /// <summary>
    /// Feeds each built detail record through addRecord in order and returns 0.
    /// </summary>
    private int addRecords(StringList records, StringList buffer)
    {
      int ret_code = 0;
      for (int idx = 0; idx < records.j(); idx++)
      {
        this.addRecord(records.o(idx), buffer);
      }
      return ret_code;
    }

    /// <summary>
    /// Routing is decided by the type letter at index 5. The header, and every record when
    /// combining is off, go straight to the output. A parameter record, trimmed with E(0, J() - 2),
    /// opens the combined block, and other records are added to the block or start a new one.
    /// </summary>
    private int addRecord(string record, StringList buffer)
    {
      int ret_code = 0;
      BitPad work = new BitPad();
      work.k(record);

      if (work.qt(5) == 'H')
        return buffer.F(work.o(), work.J());
      else if (!this._combineRecords)
        return buffer.F(work.o(), work.J());
      else if (work.qt(5) == 'P')
      {
        work.E(0, work.J() - 2);
        return this._combinedRecords.h(work.o(), work.J());
      }
      else
      {
        // Combining relies on the parameter record having opened the block. While
        // _combinedRecords.i() is 0, the record is not added anywhere.
        if (this._combinedRecords.i() > 0)
        {
          // A record whose J() is 4 or less adds nothing.
          int len = work.J() - 4;
          if (!(len > 0))
            return ret_code;

          // A block at i() 600 takes a record with J() 30 (len 26), since 626 < 640. A record with
          // J() 50 (len 46) instead closes the block with 23, pushes it, and starts a new block
          // from that record cut with E(0, J() - 2).
          if (this._combinedRecords.i() + len < 640 && work.qt(5) != 'T')
          {
            work.E(4, work.J() - 2);
            this._combinedRecords.h(work.o(), work.J());
          }
          else
          {
            base.duA.i(this._combinedRecords, (byte)23);
            base.duA.J(this._combinedRecords);
            buffer.F(this._combinedRecords.u(), this._combinedRecords.i());
            this._combinedRecords.h();
            // The trailer is kept whole with its closing 3, because it is pushed straight out
            // below.
            work.E(0, work.qt(5) == 'T' ? work.J() : work.J() - 2);
            this._combinedRecords.h(work.o(), work.J());
          }

          // The trailer always empties the block, so it ends up as its own list entry after the
          // last combined block.
          if (work.qt(5) == 'T' && this._combinedRecords.i() > 0)
          {
            buffer.F(this._combinedRecords.u(), this._combinedRecords.i());
            this._combinedRecords.h();
          }
        }
        return ret_code;
      }
    }

    /// <summary>
    /// Writes an 'E' record carrying 'V', q(data) with width 5 and the data itself. It advances the
    /// sequence so the trailer count includes it.
    /// </summary>
    private int addExtensionRecord(StringList buffer, string data)
    {
      FieldList inbuff = new FieldList();

      this._recordSequence++;

      base.duA.i(inbuff, (byte)2);
      base.duA.u(inbuff, "K");
      base.duA.u(inbuff, "1");
      base.duA.u(inbuff, ".");
      base.duA.u(inbuff, "Z");
      base.duA.u(inbuff, "E@@@@");
      base.duA.u(inbuff, "V");
      base.duA.u(inbuff, q(data), 5);
      base.duA.u(inbuff, data);
      base.duA.i(inbuff, (byte)23);
      base.duA.J(inbuff);

      return this.addRecord(inbuff.u(), buffer);
    }

    /// <summary>
    /// Checks the index and the entry, writes an extension record if the data changed, adds to the
    /// totals after the wrap checks, builds the detail records with tr and routes them through
    /// addRecord, and then advances the sequence.
    /// </summary>
    private int appendDetail(int index, StringList buffer)
    {
      int ret_code = 0;
      Wnq txn = new Wnq();
      this.checkIndex(index);
      BitPad cashBack;
      StringList records;

      // A null reference and a zero q() both lead to 606 with the index in the message.
      if ((object)getaccount(index) == null || q(getaccount(index)) == 0)
      {
        BitPad message = new BitPad();
        message.k("Detail Record at index ");
        message.w(index);
        message.p(" is null/empty.");
        throw new ru(606, message.o());
      }

      txn.tO(getaccount(index));
      // An extension record is written only for non-empty data where B against the previous value
      // is non-zero.
      if (q(txn.nr()) > 0 && B(this._lastExtensionData.o(), txn.nr()) != 0)
      {
        addExtensionRecord(buffer, txn.nr());
      }
      // This is stored even when empty. So if details carry X, nothing, then X, the third detail
      // gets a new extension record.
      this._lastExtensionData.k(txn.nr());

      // Both wrap checks run before either total changes, so a detail that fails leaves the totals
      // as they were.
      if (this._hashingTotal + this.n(txn.wq()) < 0L)
        throw new ru(525, "Field would wrap (BatchHashingTotal).");

      cashBack = new BitPad();
      if (this.n(txn.ws()) > 0)
        cashBack.k(txn.ws());
      else
        cashBack.k(txn.w());

      if (this._cashBackTotal + this.n(cashBack.o()) < 0L)
        throw new ru(525, "Field would wrap (BatchCashBackTotal).");

      this._hashingTotal += this.n(txn.wq());
      this._cashBackTotal += this.n(cashBack.o());

      // Details where qG() is true count toward the hashing and cash back totals only, not the net
      // deposit.
      if (!txn.qG())
      {
        if (txn.wD() == 2 || txn.wD() == 29 || txn.wD() == 31 || txn.wD() == 6 || txn.wD() == 9)
        {
          this._netDeposit -= this.n(txn.wq());
        }
        else
        {
          this._netDeposit += this.n(txn.wq());
        }
      }

      txn.qw(this.getorigDate(index));
      records = new StringList();
      txn.tF(g());

      // An ru from tr is rethrown with the same code and a message naming the failing index.
      try
      {
        txn.tr(records);
      }
      catch (ru ex)
      {
        BitPad message = new BitPad();
        message.k("Error Building Detail Record ");
        message.w(index);
        message.p(": ");
        ret_code = ex.u();
        message.p(ex.F());
        throw new ru(ret_code, message.o());
      }

      this.addRecords(records, buffer);

      // Advances by wb(), one more when nG() is true, and one more after that.
      // parseSMPResponseError walks settlementRecords with its own per-detail count to map an
      // error record number back to an index.
      this._recordSequence += txn.wb();
      if (txn.nG())
        this._recordSequence++;
      this._recordSequence++;

      return 0;
    }

    /// <summary>
    /// Appends settlement trailer to the given buffer.<br />
    /// </summary>
    /// <param name="buffer">
    /// (FieldList) Output parameter to where to write the data.<br />
    /// </param>
    private int buildTrailer(FieldList buffer)
    {
      // The trailer counts itself: after this increment, batchRecordCount() includes it. For
      // example, header 1, parameter 2, and one detail with wb() 1 and no nG() reach 4, so the
      // trailer makes 5.
      FieldList inbuff = new FieldList();

      this._recordSequence = this._recordSequence + 1;
      // A negative net deposit is written as its magnitude, and this also changes what
      // settlementPayableToMerchant returns afterwards.
      if (this._netDeposit < 0) this._netDeposit = this._netDeposit * -1;

      base.duA.i(inbuff, (byte)2);
      base.duA.u(inbuff, "K");
      base.duA.u(inbuff, "1");
      base.duA.u(inbuff, ".");
      base.duA.u(inbuff, "Z");
      base.duA.u(inbuff, "T@@@@");
      base.duA.w(inbuff, this._batchDate, 4);
      base.duA.u(inbuff, this.batchNumber(), 3);
      base.duA.u(inbuff, this.batchRecordCount(), 9);
      base.duA.F(inbuff, this.settlementAmount(), 16);
      base.duA.F(inbuff, this.settlementSupplementalAmount(), 16);
      base.duA.F(inbuff, this.settlementPayableToMerchant(), 16);
      base.duA.i(inbuff, (byte)3);
      base.duA.J(inbuff);

      return buffer.h(inbuff.u(), inbuff.i());
    }

    /// <summary>
    /// Checks a buffered reply before it is used. It returns 520 when duq.i() is 0, and 512 when
    /// that value is below 69 with br() 0 or below 53 with br() 1; other br() values skip the
    /// length test. The layout checks then throw 513 or 519 at the first mismatch, and 0 is
    /// returned when all pass.
    /// </summary>
    public override int cb()
    {
      int ret_code = 0, idx = 0;
      FieldList work = new FieldList();
      bool batch_summarization = false;

      ret_code = duq.i();
      if (ret_code == 0)
        return 520;

      else if (this.br() == 0 && ret_code < 69)
        return 512;

      else if (this.br() == 1 && ret_code < 53)
        return 512;

      else
      {
        this.h(duq.F(), ret_code);

        // The layout checked below is: byte 2 at 0, 'K' at 1, '.ZR@@@@' at 3–9, digits at 10–34,
        // GB, RB or QD at 35–36, '0' at 37 and 38, digits at 39–41, then 42–49 limited to
        // characters cE accepts, space or underscore.
        if (!(duq.Qx(0) == 2))
          throw new ru(519, "Corrupt Response: Missing STX.");

        if (!(duq.Qx(1) == 'K'))
          throw new ru(513, "Invalid Response: Bad Record Format.");

        work.d(duq.Z(3), 7);
        if (!work.s(".ZR@@@@"))
          throw new ru(519, "Corrupt Response: Not a response packet.");

        // A whole bunch of little tests
        for (idx = 10; idx < 35; idx++)
        {
          if (duq.Qx(idx) < '0' || duq.Qx(idx) > '9')
            throw new ru(519, "Corrupt Response: Invalid characters found in numeric field.");
        }

        work.d(duq.Z(35), 2);
        if (!work.s("GB") && !work.s("RB") && !work.s("QD"))
          throw new ru(519, "Corrupt Response: Invalid Response Code.");

        if (!(duq.Qx(37) == '0'))
          throw new ru(519, "Corrupt Response: Invalid filler.");

        if (!(duq.Qx(38) == '0'))
          throw new ru(519, "Corrupt Response: Invalid filler.");

        for (idx = 39; idx < 42; idx++)
        {
          if (duq.Qx(idx) < '0' || duq.Qx(idx) > '9')
            throw new ru(519, "Corrupt Response: Batch number not numeric.");
        }

        // A 'U' at 42 marks batch summarization. The alphanumeric check then covers only 42 to 46,
        // so 47 to 49 may hold any character.
        if (duq.Qx(42) == 'U') // Special handling for Batch Summarization approved message.
          batch_summarization = true;

        for (idx = 42; idx < 50; idx++)
        {
          if (!cE(duq.Qx(idx))
            && duq.Qx(idx) != ' '
            && duq.Qx(idx) != '_')
          {
            if (batch_summarization && idx > 46)
              continue;
            throw new ru(519, "Corrupt Response: Invalid character found in alphanumeric field.");
          }
        } // End of For

        return 0;
      } // End of Check
    } // End of Function

    /// <summary>
    /// The offsets match the layout checked in cb: a 9-digit record count at 10, a 16-character net
    /// deposit at 19, the 2-character code at 35 and a 3-digit batch number at 39. Since 10 + 9 =
    /// 19 and 19 + 16 = 35, the fields sit end to end.
    /// </summary>
    private int parseSMPResponse()
    {
      BitPad foo = new BitPad();
      BitPad bar = new BitPad();

      // Move important data from the buffer to internal properties.

      this._responseNetDeposit.a(duq.Z(19), 16);
      this._responseCode.a(duq.Z(35), 2);
      foo.a(duq.Z(10), 9);
      bar.a(duq.Z(39), 3);
      this._responseRecordCount = foo.C();
      this._responseBatchNumber = bar.C();

      ////////////////////////////////////////////////// RB response. ////
      if (this._responseCode.x("RB"))
      {
        this._responseText.N();
        int len = 0;

        this._errorType.a(duq.Z(42), 1);
        this._errorRecordNumber.a(duq.Z(43), 4);
        if (B(this._errorType.o(), "U") == 0)
        {
          // This reduces to i() - 49. An i() of 70 gives 21 here, against 18 from i() - 52 in the
          // else branch.
          len = duq.i() - 2 - 50 + 1 + 2;
          if (len > 32)
            len = 32;
          this._errorText.a(duq.Z(47), len);
        } // End of Check
        else
        {
          len = duq.i() - 2 - 50;
          if (len > 32)
            len = 32;
          this._errorDataType.a(duq.Z(47), 1);
          this._errorFieldNumber.a(duq.Z(48), 2);
          this._errorText.a(duq.Z(50), len);
        } // End of Check

        // Every branch of parseSMPResponseError throws 527, so an RB reply always ends settle with
        // an exception carrying the decoded error.
        return this.parseSMPResponseError();
      } // End of RB response.

      /////////////////////////////////////////////////  QD response. ////
      if (this._responseCode.x("QD"))
      {
        // QD keeps the 4 characters at 42 and puts them into the message as the first two, '/',
        // then the next two; '0412' reads 04/12. Error 527 is always thrown.
        this._responseText.a(duq.Z(42), 4);

        BitPad str = new BitPad();
        str.k("Duplicate BatchNumber. Previous batch was settled on ");
        str.L(this._responseText.o(), 2);
        str.m('/');
        str.L(this._responseText.qc(2), 2);

        throw new ru(527, str.o());
      } // End of QD response.

      /////////////////////////////////////////////////  GB response. ////
      this._responseText.a(duq.Z(42), 9);

      // GB reaches this point with 9 characters from offset 42 kept as the response text.
      return 0;
    } // End of Function

    /// <summary>
    /// Chooses the record from errorRecordNumber(): 0 is a whole-batch rejection, 1 the header, 2
    /// the parameter record, a value equal to batchRecordCount() the trailer, and anything else a
    /// detail found by walking settlementRecords. Each case throws 527, naming the field from a
    /// table whose entry 0 covers field number 0.
    /// </summary>
    private int parseSMPResponseError()
    {
      BitPad to_string = new BitPad();

      if (this.errorRecordNumber() == 0)
      {
        throw new ru(527, "Rejected Batch. Check error properties or contact Fabrikam for more information.");
      }
      else if (this.errorRecordNumber() == 1)
      {
        // Type 'U' with field 0, or a field number past the last table entry (18 here), gives the
        // generic message. Another type with field 0 reads 'An unknown field'.
        if ((this._errorType.qt(0) == 'U' && this.errorFieldNumber() == 0) || this.errorFieldNumber() > 18)
        {
          throw new ru(527, "Unknown error in Header Record. Possible missing or invalid merchant information.");
        }
        else
        {
          string[] fields = {
                              "An unknown field",
                              /* 01 */ "Record Format",
                              /* 02 */ "Application Type",
                              /* 03 */ "Message Delimiter",
                              /* 04 */ "X.25 Routing Id",
                              /* 05 */ "Record Type",
                              /* 06 */ "MerchantBankId",
                              /* 07 */ "AgentBankNumber",
                              /* 08 */ "AgentChainNumber",
                              /* 09 */ "MerchantNumber",
                              /* 10 */ "MerchantStoreNumber",
                              /* 11 */ "MerchantTerminalNumber",
                              /* 12 */ "DeviceCode or MerchantIndustryCode",
                              /* 13 */ "MerchantCurrencyCode",
                              /* 14 */ "MerchantLanguage",
                              /* 15 */ "MerchantTimeZone",
                              /* 16 */ "Batch Transmission Date",
                              /* 17 */ "BatchNumber",
                              /* 18 */ "Blocking Indicator" };

          to_string.k("Error in header record. ");
          to_string.p(fields[this.errorFieldNumber()]);
          to_string.p(" is missing or invalid.");
          throw new ru(527, to_string.o());
        }
      }
      else if (this.errorRecordNumber() == 2)
      {
        if ((this._errorType.qt(0) == 'U' && this.errorFieldNumber() == 0) || this.errorFieldNumber() > 11)
        {
          throw new ru(527, "Unknown error in Parameter Record. Possible missing or invalid merchant information.");
        }
        else
        {
          string[] fields = {
                              "An unknown field",
                              /* 01 */ "Record Format",
                              /* 02 */ "Application Type",
                              /* 03 */ "Message Delimiter",
                              /* 04 */ "X.25 Routing Id",
                              /* 05 */ "Record Type",
                              /* 06 */ "MerchantCountryCode",
                              /* 07 */ "MerchantZip",
                              /* 08 */ "MerchantCategoryCode",
                              /* 09 */ "Merchant Name, ServicePhone/City, or State",
                              /* 10 */ "MerchantLocationNumber",
                              /* 11 */ "TerminalId" };

          to_string.k("Error in parameter record. ");
          to_string.p(fields[this.errorFieldNumber()]);
          to_string.p(" is missing or invalid.");
          throw new ru(527, to_string.o());
        }
      }
      else if (this.errorRecordNumber() == this.batchRecordCount())
      {
        if ((this._errorType.qt(0) == 'U' && this.errorFieldNumber() == 0) || this.errorFieldNumber() > 11)
        {
          throw new ru(527, "Unknown error in Trailer Record.");
        }
        else
        {
          string[] fields = {
                              "An unknown field",
                              /* 01 */ "Record Format",
                              /* 02 */ "Application Type",
                              /* 03 */ "Message Delimiter",
                              /* 04 */ "X.25 Routing Id",
                              /* 05 */ "Record Type",
                              /* 06 */ "BatchTransmissionDate",
                              /* 07 */ "BatchNumber",
                              /* 08 */ "BatchRecordCount",
                              /* 09 */ "BatchHashingTotal",
                              /* 10 */ "CashBackTotal",
                              /* 11 */ "BatchNetDeposit"};

          to_string.k("Server specified there was an error calculating Trailer Record fields. ");
          to_string.p(fields[this.errorFieldNumber()]);
          to_string.p(" is in error.");
          throw new ru(527, to_string.o());
        }
      }
      else // All other errors
      {
        // Walks the details from index 0 with dataCount starting at 3. Each detail adds 1 when
        // nG() is true or nr() is non-empty, or ED() of its correlator otherwise, and then 1 more.
        // For error record 6 with details whose nr() is set, the count goes 3 to 5 (index 1), then
        // 5 to 7 (index 2), so _errorIndex is 2.
        int detailIndex = 0;
        int dataCount = 3;
        while (dataCount < this.errorRecordNumber())
        {
          // Return the exact record that caused the error.
          try
          {
            Wnq txn = new Wnq();
            txn.tO(this.getaccount(detailIndex));
            if (txn.nG())
              dataCount += 1;
            else if (q(txn.nr()) > 0)
              dataCount += 1;
            else
            {
              WFO objTrxnCorrelator = new WFO();
              objTrxnCorrelator.dM(this.getorigDate(detailIndex));
              dataCount += objTrxnCorrelator.ED();
            } // End of Check

          }
          catch (ru)
          {
            // Do nothing, the record index has just reached the end due to the header or parameter
            // records existing... 2 in this case.
          } // End of Try
          detailIndex++;
          dataCount++;

        } // End of While
        // Wrap the index back to the record in error.
        this._errorIndex = detailIndex;
        // Type 'C' names the unsupported card type from the error text instead of a field. Detail
        // field numbers above 25 fall to the generic message.
        if (this._errorType.qt(0) == 'C')
        {
          to_string.k("Card Type Error in the Detail Record at index ");
          to_string.w(this._errorIndex);
          to_string.p(". Type '");
          to_string.p(this.errorText());
          to_string.p("' is not supported by this merchant account.");
          throw new ru(527, to_string.o());
        }
        else if ((this._errorType.qt(0) == 'U' && this.errorFieldNumber() == 0) || this.errorFieldNumber() > 25)
        {
          to_string.k("Unknown error in the Detail Record at index ");
          to_string.w(this._errorIndex);
          to_string.p(". Possible missing or invalid detail information.");
          throw new ru(527, to_string.o());
        }
        else
        {
          string[] fields = {
                              "An unknown field",
                              /* 01 */ "Record Format",
                              /* 02 */ "Application Type",
                              /* 03 */ "Message Delimiter",
                              /* 04 */ "X.25 Routing Id",
                              /* 05 */ "Record Type",
                              /* 06 */ "Transaction Code",
                              /* 07 */ "CardholderId",
                              /* 08 */ "AccountDataSource",
                              /* 09 */ "CardNumber",
                              /* 10 */ "RequestedACI",
                              /* 11 */ "ResponsedACI",
                              /* 12 */ "AuthSourceCode",
                              /* 13 */ "TransactionNumber",
                              /* 14 */ "ResponseCode",
                              /* 15 */ "ResponseApprovalCode",
                              /* 16 */ "TransactionDate",
                              /* 17 */ "TransactionTime",
                              /* 18 */ "ResponseAVS",
                              /* 19 */ "TransactionId",
                              /* 20 */ "ValidationCode",
                              /* 21 */ "Void Indicator",
                              /* 22 */ "Transaction Status Code",
                              /* 23 */ "Reimbursement Attribute",
                              /* 24 */ "SettlementAmount",
                              /* 25 */ "AuthorizedAmount"};

          to_string.k("Error in the Detail Record at index ");
          to_string.w(this._errorIndex);
          to_string.p(". ");
          to_string.p(fields[this.errorFieldNumber()]);
          to_string.p(" is missing or invalid.");
          throw new ru(527, to_string.o());
        }
      }
    } // End of Function

    /// <summary>
    /// Determines the header record format.<br />
    /// </summary>
    private char hold_rt()
    {
      // Starts at 80 and ORs in one bit per optional header block that buildHeader writes: 8 for
      // bs() text, 4 for an aggregator name, then either 2 for the phone block or 1 for the travel
      // block. Aggregator plus phones gives 80 | 4 | 2 = 86.
      byte retval = 80;

      if (q(this.bs()) > 0)
        retval |= 72; // Turn Bit 3-on.

      if (q(this.amexAggregatorName()) > 0)
        retval |= 68; // Turn Bit 2-on.

      if (bg() == 5 || bg() == 6 || (bg() == 4 && this.br() == 0))
        retval |= 66;
      else if (bg() == 7)
        retval |= 65;

      BitPad conv_util = new BitPad();
      conv_util.s(retval);

      return conv_util.qt(0);
    }

    /// <summary>
    /// When setting.e() is true, each branch returns the stored value as text; otherwise it stores
    /// setting.F() or setting.g() and returns "". LocationNumber is stored with k, so the width 5
    /// used by merchantLocationNumber() is not applied, while AmexAggregatorName goes through its
    /// setter. Unmatched names go to base.j.
    /// </summary>
    protected internal override string j(FunctionArguments setting)
    {
      if (setting.E("PreParseAggregate"))
      {
        if (setting.e())
          return this._preParseAggregate ? "True" : "False";
        else
        {
          this._preParseAggregate = setting.g();
          return "";
        }
      }
      else if (setting.E("LocationNumber"))
      {
        if (setting.e())
          return this._merchantLocationNumber.o();
        else
        {
          this._merchantLocationNumber.k(setting.F());
          return "";
        }
      }
      else if (setting.E("CombineRecords"))
      {
        if (setting.e())
          return this._combineRecords ? "True" : "False";
        else
        {
          this._combineRecords = setting.g();
          return "";
        }
      }
      else if (setting.E("DeviceCode"))
      {
        if (setting.e())
          return dup.o();
        else
        {
          dup.k(setting.F());
          return "";
        }
      }
      else if (setting.E("TravelAgencyCode"))
      {
        if (setting.e())
          return this._travelAgencyCode.o();
        else
        {
          this._travelAgencyCode.k(setting.F());
          return "";
        }
      }
      else if (setting.E("TravelAgencyName"))
      {
        if (setting.e())
          return this._travelAgencyName.o();
        else
        {
          this._travelAgencyName.k(setting.F());
          return "";
        }
      }
      else if (setting.E("AmexAggregatorName"))
      {
        if (setting.e())
          return this._amexAggregatorName.o();
        else
        {
          this.amexAggregatorName(setting.F());
          return "";
        }
      }
      else
        return base.j(setting);
    }

    /// <summary>
    /// Each forwarder hands its arguments to the WEO owner when the constructor stored one, and
    /// does nothing otherwise.
    /// </summary>
    public override void cU(byte[] data)
    {
      if (ctl != null) ctl.FireDataPacketIn(data);
    }

    public override void cf(byte[] data)
    {
      if (ctl != null) ctl.FireDataPacketOut(data);
    }

    public override void f(int code, string description)
    {
      if (ctl != null) ctl.FireError(code, description);
    }

    /// <summary>
    /// The base D and t run before the owner's event fires; f and the packet hooks do not call
    /// their base versions.
    /// </summary>
    public override void D(int code, string description)
    {
      base.D(code, description);
      if (ctl != null)
        ctl.FireConnected(code, description);
    }

    public override void t(int code, string description)
    {
      base.t(code, description);
      if (ctl != null)
        ctl.FireDisconnected(code, description);
    }
  }
} // End of Namespace
