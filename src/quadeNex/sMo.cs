/*
 * Builds, sends and checks a batch settlement made of a header record, a parameter record, one or
 * more records per queued detail item and a trailer record. jC drives it: jv validates, the
 * Add*Record methods build each record and pass it to AddPacket, which either queues it alone or
 * packs it into combinedPacket. SendBatchPackets then sends the queued packets under the afd lock
 * and waits for acknowledgements through c, and ParseResponse and ReportRejection turn the host
 * reply into response fields or Nl exceptions. The running count, hashing, cash-back and
 * net-deposit totals are reset by the header builder, grown by the detail builder and written by
 * the trailer, so records must be built in that order.
 */
using System;

namespace quadeNex {
/********************************************************************
 * Batch settlement Class
 ********************************************************************/
internal sealed class sMo : sAr {
  // private Events object
  private seX globalEventsObj;

  // internal properties
  internal Io batchQueue = new Io();

  // private data members
  private Nq agentBankNumber = new Nq();
  private Nq agentChainNumber = new Nq();
  private Nq batchTransmissionDate = new Nq();
  private Nq merchantLocalPhone = new Nq();
  private Nq travelAgencyCode = new Nq();
  private Nq travelAgencyName = new Nq();
  private Nq amexAggregatorName = new Nq();
  private Nq locationNumber = new Nq();
  private Nq terminalId = new Nq();
  private rM hashingTotalString = new rM();
  private rM netDepositString = new rM();
  private rM cashBackTotalString = new rM();
  private Nq responseAuxData = new Nq();
  private Nq responseNetDeposit = new Nq();
  private Nq responseCode = new Nq();
  private Nq responseBatchText = new Nq();
  private Nq responseErrorType = new Nq();
  private Nq responseErrorRecordNumber = new Nq();
  private Nq responseErrorFlag = new Nq();
  private Nq responseErrorFieldNumber = new Nq();
  private Nq responseErrorData = new Nq();
  /// <summary>
  /// Holds the discretionary data of the previous detail record, so a new discretionary record is
  /// emitted only when the value changes between consecutive details.
  /// </summary>
  private Nq lastDiscretionaryData = new Nq();
  /// <summary>
  /// Accumulates records into one multi-record packet while combineRecords is on; a non-zero length
  /// means packing is in progress.
  /// </summary>
  private rM combinedPacket = new rM();
  /// <summary>
  /// Counts every record in the batch, including the header, parameter, discretionary and trailer
  /// records, and is written into the trailer.
  /// </summary>
  private int batchRecordCount;
  /// <summary>
  /// These three running sums are checked for long wrap-around before each addition in
  /// AddDetailRecord.
  /// </summary>
  private long batchHashingTotal;
  private long batchNetDeposit;
  private long batchCashBackTotal;
  private int batchNumber;
  private int responseRecordCount;
  private int responseBatchNumber;
  /// <summary>
  /// -1 means no detail record has been blamed; ReportRejection sets it to the queue index of the
  /// rejected detail.
  /// </summary>
  private int responseErrorIndex;
  private bool preParseAggregate;
  /// <summary>
  /// When false, AddPacket sends every record as its own packet.
  /// </summary>
  private bool combineRecords;

  // Constructors
  public sMo(object tempEventObj, object tempDbarret) : base(tempEventObj, tempDbarret) {
    // The events object is kept only if it is an seX; otherwise the event overrides at the end of
    // the class do nothing.
    if (tempEventObj is seX) {
      this.globalEventsObj = (seX)tempEventObj;
    }

    try {
      Fj();
    } catch (Nl) {}
  }

  // Result objects
  public sAb B() {
    // Packages the rejection details filled in by ParseResponse and ReportRejection: error data,
    // field number, type, flag, record number and detail index.
    return new sAb(jG(), jj(), jH(), jx(), jL(), jT());
  }

  public sAH x() {
    // Packages the outgoing totals: cash-back, hashing total, net deposit and record count,
    // formatted as the trailer sends them.
    return new sAH(Gm(), Gx(), GH(), GB());
  }

  public sMq H() {
    // Passes response code, net deposit, batch number, batch text, auxiliary data and record
    // count, in that order, into sMq's six constructor parameters.
    return new sMq(Gk(), GU(), Gn(), jB(), jm(), Gz());
  }

  // Detail record queue
  public Io m() {
    return batchQueue;
  }

  private int CountSettleRecords() {
    return batchQueue.k();
  }

  private int RemoveSettleRecord(int tempIndex) {
    batchQueue.n(tempIndex);
    return 0;
  }

  private string SerializeDetailRecord(int tempIndex) {
    try {
      // Any exception, such as a bad index or an item that is not an sMC, gives "", which
      // AddDetailRecord reports as an empty detail record.
      return ((sMC)batchQueue.E(tempIndex)).V();
    } catch (Exception) {
      return "";
    }
  }

  private string GetDetailResponse(int tempIndex) {
    try {
      return ((sMC)batchQueue.E(tempIndex)).l();
    } catch (Exception) {
      return "";
    }
  }

  // Set functions
  public int LZ(string tempString) {
    return O(agentBankNumber, tempString, 6);
  }

  public int DM(string tempString) {
    return O(agentChainNumber, tempString, 6);
  }

  public int DF(string tempString) {
    return O(merchantLocalPhone, tempString, 11);
  }

  public int DK(int tempInteger) {
    // Values from 0 to 999 are accepted; the value is later written as three digits in the header
    // and trailer.
    if (tempInteger < 0 || tempInteger > 999)
      throw new Nl(503, "Out of range (must be between 1 and 999).");
    batchNumber = tempInteger;
    return 0;
  }

  public int Da(string tempString) {
    return O(locationNumber, tempString, 5);
  }

  public int DG(string tempString) {
    return O(terminalId, tempString, 8);
  }

  public int DL(string tempString) {
    return travelAgencyCode.i(tempString);
  }

  public int DD(string tempString) {
    return travelAgencyName.i(tempString);
  }

  public int DX(string tempString) {
    // Used both by the direct setter and by the AmexAggregatorName property path in P, so the two
    // paths apply the same length handling.
    return u(amexAggregatorName, tempString, 12, 1);
  }

  protected internal override int Lh(int tempPropId) {
    base.Lh(tempPropId);
    l(22342);
    return 0;
  }

  // Retrieval functions
  public string o() {
    return agentBankNumber.H();
  }
  public string A() {
    return agentChainNumber.H();
  }
  public int k() {
    return this.batchNumber;
  }
  public string U() {
    return merchantLocalPhone.H();
  }
  public string n() {
    return locationNumber.H();
  }
  public string z() {
    return terminalId.H();
  }
  public int GB() {
    return this.batchRecordCount;
  }

  public string Gx() {
    hashingTotalString.R();
    try {
      // The 64-bit total is written 16 wide with '0' fill; if formatting throws, the builder that
      // was just reset is returned as it stands.
      base.C.m(hashingTotalString, this.batchHashingTotal, 16, '0', 2);
    } catch (Nl) {}
    return hashingTotalString.V();
  }
  public string GH() {
    netDepositString.R();
    try {
      base.C.m(netDepositString, this.batchNetDeposit, 16, '0', 2);
    } catch (Nl) {}
    return netDepositString.V();
  }
  public string Gm() {
    cashBackTotalString.R();
    try {
      // Unlike Gx and GH, this uses C.o with only a width, no fill character or extra argument.
      base.C.o(cashBackTotalString, this.batchCashBackTotal, 16);
    } catch (Nl) {}
    return cashBackTotalString.V();
  }
  public string Gf() {
    return travelAgencyCode.H();
  }
  public string Go() {
    return travelAgencyName.H();
  }
  public string GA() {
    return amexAggregatorName.H();
  }

  // Response values
  public string Gk() {
    return responseCode.H();
  }
  public string GU() {
    return responseNetDeposit.H();
  }
  public int Gn() {
    return responseBatchNumber;
  }
  public int Gz() {
    return responseRecordCount;
  }
  public string jB() {
    return responseBatchText.H();
  }
  public string jG() {
    return responseErrorData.H();
  }
  public int jj() {
    return responseErrorFieldNumber.v();
  }
  public int jT() {
    return responseErrorIndex;
  }
  public string jx() {
    return responseErrorFlag.H();
  }
  public int jL() {
    return responseErrorRecordNumber.v();
  }
  public string jH() {
    return responseErrorType.H();
  }
  public string jm() {
    return responseAuxData.H();
  }

  // This base class function is used to initialize state properties.
  public override void Fj() {
    // Always call base!
    base.Fj();
    // Restores the defaults that a fresh session uses; the constructor calls this and swallows any
    // Nl it raises.
    Fa(30);

    // Merchant settings.
    LZ("000000");
    DM("000000");
    DK(0);
    Da("00001");
    DG("00000001");
    // Removes only the queue entry at index 0, not the whole queue.
    RemoveSettleRecord(0);
    A("Q");
    B(4);

    DL("        ");
    DD("                         ");

    amexAggregatorName.u();

    batchRecordCount = 0;
    batchHashingTotal = 0;
    batchNetDeposit = 0;
    batchCashBackTotal = 0;

    hashingTotalString.R();
    netDepositString.R();
    combinedPacket.R();

    // Packing is on by default, the busy flag is cleared and no detail is blamed for a rejection.
    combineRecords = true;
    cfm = false;
    preParseAggregate = true;
    responseErrorIndex = -1;

    lastDiscretionaryData.u();

    ClearResponseData();
  }

  private int AddHeaderRecord(NU tempNU) {
    rM headerBuilder = new rM();
    BuildHeaderRecord(headerBuilder);
    return AddPacket(headerBuilder.V(), tempNU);
  }

  private int AddParameterRecord(NU tempNU) {
    rM parameterBuilder = new rM();
    BuildParameterRecord(parameterBuilder);
    return AddPacket(parameterBuilder.V(), tempNU);
  }

  private int AddTrailerRecord(NU tempNU) {
    rM trailerBuilder = new rM();
    BuildTrailerRecord(trailerBuilder);
    return AddPacket(trailerBuilder.V(), tempNU);
  }

  public int jC() {
    int tempResult = 0;
    NU sendArray = new NU();

    // Validation runs before the busy check, so a missing detail or phone error is raised even
    // when another settlement is running.
    jv();

    // cfm is the busy flag: a second call during a send fails with 143, and c treats cfm turning
    // false mid-send as an interruption.
    if (cfm)
      throw new Nl(143, "Busy performing current action.");
    cfm = true;
    ClearResponseData();
    lastDiscretionaryData.u();

    try {
      // The order is fixed: the header resets the totals and record count that detail records add
      // to and that the trailer writes.
      AddHeaderRecord(sendArray);
      AddParameterRecord(sendArray);

      for (int tempIndex = 0; tempIndex < CountSettleRecords(); ++tempIndex)
        AddDetailRecord(tempIndex, sendArray);

      AddTrailerRecord(sendArray);

      // Sending and parsing share the afd lock, so the response buffer F is not reused by another
      // exchange before ParseResponse reads it.
      lock (afd) {
        SendBatchPackets(sendArray);
        ParseResponse();
      }
    }
    finally {
      // The busy flag is cleared even when building, sending or parsing throws, so the next
      // settlement can start.
      cfm = false;
    }

    return tempResult;
  }

  // Used to form a batch, this will ensure that there
  // are records in the batch queue, bail now if not...
  public int jv() {
    xB();

    if (CountSettleRecords() == 0)
      throw new Nl(606, "No detail records to settle.");

    // Industry types 4, 5 and 6 need contact phones: MerchantLocalPhone only when xC() is 0, and
    // the value from t() in every case.
    if (xx() == 5 || xx() == 6 || xx() == 4) {

      if (xC() == 0 && merchantLocalPhone.m() == 0)
        throw new Nl(593, "You must set MerchantLocalPhone for this IndustryType.");

      if (s(t()) == 0)
        throw new Nl(593, "You must set MerchantServicePhone for this IndustryType.");
    }

    return 0;
  }

  // Sends all packets of the batch and waits for the response
  private int SendBatchPackets(NU sendArray) {
    rM packetBuilder = new rM();

    // Clears the response buffer before connecting, so LC and ParseResponse only see this batch's
    // reply.
    F.R();
    cq(1000);
    base.x(base.m(), base.z());
    rY(5);

    int recordCount;
    // Every packet except the last is sent through c, which blocks until the host acknowledges it.
    for (recordCount = 0; recordCount < sendArray.O() - 1; ++recordCount) {
      cfl.R();
      packetBuilder.w(sendArray.B(recordCount), sendArray.C(recordCount));
      // The expected acknowledgement byte alternates: 6 for even packet positions and 135 for odd
      // ones, e.g. packets 0, 1 and 2 expect 6, 135 and 6.
      if ((recordCount % 2) == 0)
        c(packetBuilder, 6);
      else
        c(packetBuilder, 135);
    }

    // Send the last packet...
    packetBuilder.w(sendArray.B(recordCount), sendArray.C(recordCount));
    // The last packet is sent through R with byte 3, and LO's result becomes SendBatchPackets'
    // return value.
    R(packetBuilder, 3);

    return LO();
  }

  public int c(rM tempString, byte tempCommand) {
    // Sends the packet and then polls until the expected command byte appears in cfl; the loop
    // exits only on that byte or by throwing.
    rC(tempString);
    while (cfl.x(tempCommand) == -1) {
      if (!iO())
        throw new Nl(595, "Bad MerchantBankId (BIN) or Host Disconnect.");

      try {
        // A failed wait tears down several connection flags, some of them twice, and the caller
        // sees Nl 301.
        qv();
      }
      catch (Nl) {
        base.FS(false);
        GD(false);
        base.cx(false);
        base.FS(false);
        GD(false);
        throw new Nl(301, "Timeout.");
      }
      // jC's finally block or another caller can clear cfm, which aborts the wait.
      if (!cfm)
        throw new Nl(301, "Interrupted.");
      // A byte 3 in cfl means the host already answered, so the reply is parsed, which may itself
      // throw a rejection, before error 594 is raised.
      if (cfl.x(3) != -1) {
        a(594, "Response received before transmission completed.");
        LO();
        ParseResponse();
        throw new Nl(594, "Response received before transmission completed.");
      }
    }
    return 0;
  }

  public int DS(int tempIndex) {
    // Accepts indexes 0 through count-1; any other index throws 432.
    if (tempIndex < 0 || tempIndex >= CountSettleRecords())
      throw new Nl(432, "Invalid index.");
    return 0;
  }

  // This function clears out the response state variables
  private int ClearResponseData() {
    // Clears the raw response buffer as well as every parsed field, so stale values from an
    // earlier batch never show after a new one starts.
    F.R();

    responseRecordCount = 0;
    responseNetDeposit.u();
    responseCode.u();
    responseBatchNumber = 0;
    responseBatchText.u();
    responseErrorType.u();
    responseErrorFlag.u();
    responseErrorData.u();
    responseErrorRecordNumber.u();
    responseErrorFieldNumber.u();
    responseAuxData.u();

    responseErrorIndex = -1;
    return 0;
  }

  // This method handles the BatchHeader message/record
  private int BuildHeaderRecord(rM tempString) {
    rM stringBuilder = new rM();

    // The header is always record number 1, and the totals restart here because every later record
    // builds on them.
    batchRecordCount = 1;
    batchHashingTotal = 0;
    batchNetDeposit = 0;
    batchCashBackTotal = 0;

    // Month and day become four ASCII digits followed by a zero byte, e.g. March 7 gives "0307";
    // the trailer reuses this value.
    byte[] dateBuilderByteArray = new byte[5];
    System.DateTime date = System.DateTime.Now;
    int dateMonth = date.Month;
    int tempDay = date.Day;
    dateBuilderByteArray[0] = (byte)('0' + (dateMonth / 10));
    dateBuilderByteArray[1] = (byte)('0' + (dateMonth % 10));
    dateBuilderByteArray[2] = (byte)('0' + (tempDay / 10));
    dateBuilderByteArray[3] = (byte)('0' + (tempDay % 10));
    dateBuilderByteArray[4] = 0;
    batchTransmissionDate.t(dateBuilderByteArray);

    // Every record starts with byte 2, which LC also checks for in the reply.
    base.C.Q(stringBuilder, (byte)2);
    base.C.H(stringBuilder, "K"); // Record Format
    base.C.H(stringBuilder, "1"); // Application Type
    base.C.H(stringBuilder, "."); // Message Delimiter
    base.C.H(stringBuilder, "Z"); // X.25 Routing ID
    base.C.H(stringBuilder, "H@@@"); // Record Type

    // The flag character tells the host which of the optional blocks appended below are present.
    stringBuilder.o(BuildHeaderFlags());

    base.C.J(stringBuilder, base.x(), 6);
    base.C.J(stringBuilder, o(), 6);
    base.C.J(stringBuilder, A(), 6);
    base.C.J(stringBuilder, base.B(), 12);
    base.C.J(stringBuilder, E(), 4);
    base.C.J(stringBuilder, s(), 4);
    base.C.u(stringBuilder, w(), 1);
    base.C.u(stringBuilder, xH(), 1);
    base.C.J(stringBuilder, y(), 3);
    base.C.J(stringBuilder, d(), 2);
    base.C.J(stringBuilder, J(), 3);
    base.C.B(stringBuilder, batchTransmissionDate, 4);
    base.C.n(stringBuilder, k(), 3);
    base.C.H(stringBuilder, combineRecords ? "2" : "0");

    // These optional blocks follow the same conditions BuildHeaderFlags uses, except this first
    // one, which has no flag.
    if (xC() == 1 && xo() > 0) {
      base.C.u(stringBuilder, "v", 1);
      base.C.k(stringBuilder, xo(), 2, '0', 2);
      base.C.H(stringBuilder, xq());
      base.C.Q(stringBuilder, (byte)28);
    }
    if (xx() == 7) {
      base.C.u(stringBuilder, Gf(), 8);
      base.C.u(stringBuilder, Go(), 25);
    }
    if (xx() == 5 || xx() == 6 ||
        (xx() == 4 && xC() == 0)) {
      base.C.u(stringBuilder, U(), 11);
      base.C.u(stringBuilder, t(), 11);
    }
    if (s(GA()) > 0) {
      base.C.u(stringBuilder, GA(), 12);
    }
    if (s(xU()) > 0) {
      base.C.H(stringBuilder, xU());
    }
    base.C.u(stringBuilder, xy(), 6);
    base.C.u(stringBuilder, xd(), 4);
    // Non-final records end with byte 23 followed by whatever C.E appends; AddPacket strips these
    // last two characters when packing.
    base.C.Q(stringBuilder, (byte)23);
    base.C.E(stringBuilder);
    return tempString.w(stringBuilder.V(), stringBuilder.s());
  }

  // Generates the packet for the Parameter message/record
  private int BuildParameterRecord(rM tempString) {
    rM stringBuilder = new rM();
    // The parameter record is always record number 2, which ReportRejection relies on.
    batchRecordCount++;

    base.C.Q(stringBuilder, (byte)2);
    base.C.H(stringBuilder, "K"); // Record Format
    base.C.H(stringBuilder, "1"); // Application Type
    base.C.H(stringBuilder, "."); // Message Delimiter
    base.C.H(stringBuilder, "Z"); // X.25 Routing ID
    base.C.H(stringBuilder, "P@@@@"); // Record Type
    base.C.J(stringBuilder, base.U(), 3);
    base.C.u(stringBuilder, base.n(), 9);
    base.C.J(stringBuilder, base.H(), 4);
    base.C.u(stringBuilder, base.k(), 25);

    // For industry type 4 the 13-character field carries the value from t(); for other types it
    // carries base.o().
    if (xx() == 4) {
      base.C.u(stringBuilder, t(), 13);
    }
    else {
      base.C.u(stringBuilder, base.o(), 13);
    }
    base.C.u(stringBuilder, base.f(), 2);
    base.C.J(stringBuilder, n(), 5);
    base.C.J(stringBuilder, z(), 8);
    base.C.Q(stringBuilder, (byte)23);
    base.C.E(stringBuilder);
    return tempString.i(stringBuilder.V(), stringBuilder.s());
  }

  private int AddPackets(NU tempNU, NU sendArray) {
    int tempResult = 0;
    // Each packet produced by a detail message goes through AddPacket, so detail output is packed
    // the same way as single records.
    for (int tempIndex = 0; tempIndex < tempNU.O(); ++tempIndex)
      AddPacket(tempNU.B(tempIndex), sendArray);
    return tempResult;
  }

  private int AddPacket(string tempStr, NU sendArray) {
    int tempResult = 0;
    Nq tempBuilder = new Nq();
    // Character 5 is the record-type letter, after byte 2, the record format, the application type
    // and the delimiter.
    tempBuilder.i(tempStr);

    // Header records are always sent on their own
    if (tempBuilder.Yg(5) == 'H')
      return sendArray.B(tempBuilder.H(), tempBuilder.m());

    // When packing is off, the header check above and this one each return sendArray.B's result;
    // the paths below return 0.
    if (!combineRecords)
      return sendArray.B(tempBuilder.H(), tempBuilder.m());

    // The parameter record starts a combined packet
    if (tempBuilder.Yg(5) == 'P') {
      // The parameter record opens a new combined packet without its last two characters, so later
      // records can be appended before it is closed again.
      tempBuilder.d(0, tempBuilder.m() - 2);
      combinedPacket.R();
      return combinedPacket.i(tempBuilder.H(), tempBuilder.m());
    }

    // If they have data in this variable then we are in compaction mode
    if (combinedPacket.s() > 0) {
      // Records of four characters or fewer carry nothing once the four-character prefix is
      // removed, so they are dropped.
      int tempLength = tempBuilder.m() - 4;

      // A record that arrives while combinedPacket is empty skips this whole block and is not
      // queued.
      if (tempLength <= 0)
        return tempResult;

      // The packet must stay under 640 characters; e.g. a 600-character packet and a 50-character
      // record give 600+46=646, which closes the packet.
      if (combinedPacket.s() + tempLength < 640 &&
          tempBuilder.Yg(5) != 'T') {

        // Keeps everything from character 4 up to the last two characters, appending only the
        // record body.
        tempBuilder.d(4, tempBuilder.m() - 2);
        combinedPacket.i(tempBuilder.H(), tempBuilder.m());

      }
      else {

        // We have enough data to send...
        base.C.Q(combinedPacket, (byte)23);
        // Closes the full packet with byte 23 and C.E before queuing it, then starts a new one
        // with the current record.
        base.C.E(combinedPacket);
        sendArray.B(combinedPacket.V(), combinedPacket.s());

        // Now lets start building another packet...
        combinedPacket.R();
        // The trailer keeps its full length because its closing byte 3 and check data end the last
        // packet; other records lose the last two characters.
        tempBuilder.d(0, tempBuilder.Yg(5) == 'T' ? tempBuilder.m() : tempBuilder.m() - 2);
        combinedPacket.i(tempBuilder.H(), tempBuilder.m());

      }

      // The trailer always ends packing: the packet holding it is queued at once and
      // combinedPacket is reset.
      if (tempBuilder.Yg(5) == 'T' &&
          combinedPacket.s() > 0) {

        // Send the packet
        sendArray.B(combinedPacket.V(), combinedPacket.s());
        combinedPacket.R();
      }
    }
    return tempResult;
  }

  private int AddDiscretionaryRecord(NU tempNU, string tempStr) {
    rM stringBuilder = new rM();

    // Counts as its own record, which ReportRejection allows for when it maps record numbers to
    // queue indexes.
    batchRecordCount++;
    base.C.Q(stringBuilder, (byte)2);
    base.C.H(stringBuilder, "K"); // Record Format
    base.C.H(stringBuilder, "1"); // Application Type
    base.C.H(stringBuilder, "."); // Message Delimiter
    base.C.H(stringBuilder, "Z"); // X.25 Routing ID
    base.C.H(stringBuilder, "E@@@@"); // Discretionary Data Message
    base.C.H(stringBuilder, "V"); // Discretionary Data Flag
    // The data length is written as five digits ahead of the data itself.
    base.C.n(stringBuilder, s(tempStr), 5);
    base.C.H(stringBuilder, tempStr);
    base.C.Q(stringBuilder, (byte)23);
    base.C.E(stringBuilder);
    return AddPacket(stringBuilder.V(), tempNU);
  }

  private int AddDetailRecord(int tempIndex, NU tempNU) {
    int tempResult = 0;
    ssX detailMessage = new ssX();

    // Throws 432 for an index outside the queue before any serialization is attempted.
    DS(tempIndex);
    if (SerializeDetailRecord(tempIndex) == null ||
        s(SerializeDetailRecord(tempIndex)) == 0) {
      Nq tempString = new Nq();
      tempString.i("Detail Record at index ");
      tempString.P(tempIndex);
      tempString.W(" is null/empty.");
      throw new Nl(606, tempString.H());
    }
    detailMessage.YC(SerializeDetailRecord(tempIndex));

    // A discretionary record is emitted before the detail only when the data is non-empty and
    // differs from the previous detail's data.
    if (s(detailMessage.Vj()) > 0 &&
        w(lastDiscretionaryData.H(), detailMessage.Vj()) != 0) {
      AddDiscretionaryRecord(tempNU, detailMessage.Vj());
    }
    // Updated even when the value is empty, so an empty value breaks a run of identical values.
    lastDiscretionaryData.i(detailMessage.Vj());

    // A negative sum means the signed long wrapped, so the batch is refused with 525 before any
    // total changes.
    if (batchHashingTotal + w(detailMessage.yN()) < 0)
      throw new Nl(525, "Field would wrap (BatchHashingTotal).");

    Nq cashBackAmount = new Nq();
    // The cash-back amount is WU() when positive and y() otherwise.
    if (w(detailMessage.WU()) > 0)
      cashBackAmount.i(detailMessage.WU());
    else
      cashBackAmount.i(detailMessage.y());
    if (batchCashBackTotal + w(cashBackAmount.H()) < 0)
      throw new Nl(525, "Field would wrap (BatchCashBackTotal).");

    batchHashingTotal += w(detailMessage.yN());
    batchCashBackTotal += w(cashBackAmount.H());

    // Only details where ya() is false change the net deposit: transaction types 2, 29, 31, 6 and
    // 9 subtract, all others add.
    if (!detailMessage.ya()) {
      if (detailMessage.WT() == 2 ||
          detailMessage.WT() == 29 ||
          detailMessage.WT() == 31 ||
          detailMessage.WT() == 6 ||
          detailMessage.WT() == 9) {
        batchNetDeposit -= w(detailMessage.yN());
      } else
        batchNetDeposit += w(detailMessage.yN());
    }

    // The stored detail response and base.U() are applied to the message before YX builds its
    // packets.
    detailMessage.QB(GetDetailResponse(tempIndex));

    NU tempPacket = new NU();
    detailMessage.YT(base.U());
    try {
      detailMessage.YX(tempPacket);
    }
    catch (Nl tempEx) {
      Nq tempString = new Nq();
      tempString.i("Error Building Detail Record ");
      tempString.P(tempIndex);
      tempString.W(": ");
      // The code from YX's error is kept, and its message is prefixed with the failing queue
      // index.
      tempResult = tempEx.J();
      tempString.W(tempEx.N());
      throw new Nl(tempResult, tempString.H());
    }

    AddPackets(tempPacket, tempNU);

    // Each detail adds its own record plus WH() more and one more when VR() is true; e.g. WH()=2
    // and VR() true adds 4 records.
    this.batchRecordCount += detailMessage.WH();

    if (detailMessage.VR())
      batchRecordCount++;

    batchRecordCount++;
    return 0;
  }

  // This method handles the BatchTrailer message/record
  private int BuildTrailerRecord(rM tempString) {
    rM stringBuilder = new rM();
    // Incremented before it is written, so the trailer counts itself: one detail with no extras
    // gives 1+1+1+1=4.
    this.batchRecordCount++;
    // The net deposit field carries only a magnitude, so a negative running total is written as
    // its absolute value.
    if (batchNetDeposit < 0)
      batchNetDeposit *= -1;

    base.C.Q(stringBuilder, (byte)2);
    base.C.H(stringBuilder, "K"); // Record Format
    base.C.H(stringBuilder, "1"); // Application Type
    base.C.H(stringBuilder, "."); // Message Delimiter
    base.C.H(stringBuilder, "Z"); // X.25 Routing ID
    base.C.H(stringBuilder, "T@@@@"); // Trailer Record
    base.C.B(stringBuilder, batchTransmissionDate, 4);
    base.C.n(stringBuilder, k(), 3);
    base.C.n(stringBuilder, GB(), 9);
    base.C.J(stringBuilder, Gx(), 16);
    base.C.J(stringBuilder, Gm(), 16);
    base.C.J(stringBuilder, GH(), 16);
    // Only the trailer ends with byte 3 instead of 23.
    base.C.Q(stringBuilder, (byte)3);
    base.C.E(stringBuilder);

    return tempString.i(stringBuilder.V(), stringBuilder.s());
  }

  // Validates the response packet
  public override int LC() {
    int tempResult = 0;
    int tempIndex = 0;
    rM overlayStringBuilder = new rM();
    bool foundTermResp = false;

    // An empty reply gives 520, and a reply shorter than the minimum for the xC() mode (69 bytes
    // when 0, 53 when 1) gives 512.
    tempResult = F.s();
    if (tempResult == 0)
      return 520;

    if (xC() == 0 && tempResult < 69)
      return 512;

    if (xC() == 1 && tempResult < 53)
      return 512;

    V(F.i(), tempResult);

    // Perform response validation
    if (F.yr(0) != 2)
      throw new Nl(519, "Corrupt Response: Missing STX.");
    if (F.yr(1) != 'K')
      throw new Nl(513, "Invalid Response: Bad Record Format.");
    // Bytes 3 to 9 must spell ".ZR@@@@", marking the packet as a response.
    overlayStringBuilder.w(F.yG(3), 7);
    if (!overlayStringBuilder.i(".ZR@@@@"))
      throw new Nl(519, "Corrupt Response: Not a response packet.");
    // Bytes 10 to 34 hold the record count and net deposit, so they must all be digits.
    for (tempIndex = 10; tempIndex < 35; ++tempIndex)
      if (F.yr(tempIndex) < '0' ||
          F.yr(tempIndex) > '9')
        throw new Nl(519, "Corrupt Response: Invalid characters found in numeric field.");
    // The response code at bytes 35 and 36 must be GB, RB or QD, the three values ParseResponse
    // handles.
    overlayStringBuilder.w(F.yG(35), 2);
    if (!overlayStringBuilder.i("GB") &&
        !overlayStringBuilder.i("RB") &&
        !overlayStringBuilder.i("QD"))
      throw new Nl(519, "Corrupt Response: Invalid Response Code.");
    if (F.yr(37) != '0')
      throw new Nl(519, "Corrupt Response: Invalid filler.");
    if (F.yr(38) != '0')
      throw new Nl(519, "Corrupt Response: Invalid filler.");
    for (tempIndex = 39; tempIndex < 42; ++tempIndex)
      if (F.yr(tempIndex) < '0' ||
          F.yr(tempIndex) > '9')
        throw new Nl(519, "Corrupt Response: Batch number not numeric.");

    // A 'U' at byte 42 marks an error type whose bytes 47 to 49 are not checked by the loop below.
    if (F.yr(42) == 'U')
      foundTermResp = true;
    for (tempIndex = 42; tempIndex < 50; ++tempIndex)
      if (!rK(F.yr(tempIndex)) &&
          F.yr(tempIndex) != ' ' &&
          F.yr(tempIndex) != '_') {
        // Only bytes 42 to 46 are checked for a 'U' error, since its error data starts at byte 47.
        if (foundTermResp && tempIndex > 46)
          continue;
        throw new Nl(519, "Corrupt Response: Invalid character found in alphanumeric field.");
      }

    return 0;
  }

  // Stores the fields of the response packet
  private int ParseResponse() {
    Nq recordCountString = new Nq();
    Nq batchNumberString = new Nq();
    // Fixed offsets: record count at 10 (9 bytes), net deposit at 19 (16), response code at 35 (2)
    // and batch number at 39 (3).
    responseNetDeposit.Y(F.yG(19), 16);
    responseCode.Y(F.yG(35), 2);
    recordCountString.Y(F.yG(10), 9);
    batchNumberString.Y(F.yG(39), 3);

    responseRecordCount = recordCountString.v();
    responseBatchNumber = batchNumberString.v();

    // Rejected batch
    if (responseCode.J("RB")) {
      // A rejection clears the batch text and reads the error type at byte 42 and the four-digit
      // record number at byte 43.
      responseBatchText.u();

      int tempLength = 0;
      responseErrorType.Y(F.yG(42), 1);
      responseErrorRecordNumber.Y(F.yG(43), 4);

      if (w(responseErrorType.H(), "U") == 0) {
        // A 'U' error's data starts at byte 47 with length s-49, capped at 32; e.g. a 60-byte
        // reply gives 11 characters.
        tempLength = F.s() - 2 - 50 + 1 + 2;
        if (tempLength > 32)
          tempLength = 32;
        responseErrorData.Y(F.yG(47), tempLength);
      }
      else {
        // Other errors keep a flag at 47 and a field number at 48 and 49; their data starts at 50
        // with length s-52, so a 60-byte reply gives 8.
        tempLength = F.s() - 2 - 50;
        if (tempLength > 32)
          tempLength = 32;
        responseErrorFlag.Y(F.yG(47), 1);
        responseErrorFieldNumber.Y(F.yG(48), 2);
        responseErrorData.Y(F.yG(50), tempLength);
      }

      return ReportRejection();
    }
    // Duplicate batch
    else if (responseCode.J("QD")) {
      // For a duplicate batch the four characters at byte 42 are shown as "ab/cd" in the 527
      // message.
      responseBatchText.Y(F.yG(42), 4);

      Nq errorString = new Nq();
      errorString.i("Duplicate BatchNumber. Previous batch was settled on ");
      errorString.k(responseBatchText.H(), 2);
      errorString.U('/');
      errorString.k(responseBatchText.Yh(2), 2);
      throw new Nl(527, errorString.H());
    }

    // Acceptance keeps nine characters from byte 42 as the batch text and returns 0.
    responseBatchText.Y(F.yG(42), 9);
    return 0;
  }

  // The server has rejected the batch, in this method we determine
  // the record and field that caused it
  private int ReportRejection() {
    Nq tempString = new Nq();

    // Every path in this method throws 527; only the message depends on the rejected record
    // number.
    if (jL() == 0)
      throw new Nl(527, "Rejected Batch. Check error properties or contact Vital for more information.");

    // Record 1 is the header, record 2 the parameter record and the last record, numbered GB(),
    // the trailer.
    if (jL() == 1) {
      // The bound of 18 matches the 19 header field names, so jj() never indexes past the end of
      // the array.
      if ((responseErrorType.Yg(0) == 'U' && jj() == 0) ||
          (jj() > 18)) {
        throw new Nl(527, "Unknown error in Header Record. Possible missing or invalid merchant information.");
      }

      string[] headerFields = {
        "An unknown field", "Record Format", "Application Type",
        "Message Delimiter", "X.25 Routing Id", "Record Type",
        "MerchantBankId", "AgentBankNumber", "AgentChainNumber",
        "MerchantNumber", "MerchantStoreNumber", "MerchantTerminalNumber",
        "DeviceCode or MerchantIndustryCode", "MerchantCurrencyCode",
        "MerchantLanguage", "MerchantTimeZone", "Batch Transmission Date",
        "BatchNumber", "Blocking Indicator"
      };

      tempString.i("Error in header record. ");
      tempString.W(headerFields[jj()]);
      tempString.W(" is missing or invalid.");
      throw new Nl(527, tempString.H());
    }

    if (jL() == 2) {
      if ((responseErrorType.Yg(0) == 'U' && jj() == 0) ||
          (jj() > 11)) {
        throw new Nl(527, "Unknown error in Parameter Record. Possible missing or invalid merchant information.");
      }

      string[] parameterFields = {
        "An unknown field", "Record Format", "Application Type",
        "Message Delimiter", "X.25 Routing Id", "Record Type",
        "MerchantCountryCode", "MerchantZip", "MerchantCategoryCode",
        "Merchant Name, ServicePhone/City, or State",
        "MerchantLocationNumber", "TerminalId"
      };

      tempString.i("Error in parameter record. ");
      tempString.W(parameterFields[jj()]);
      tempString.W(" is missing or invalid.");
      throw new Nl(527, tempString.H());
    }

    if (jL() == GB()) {
      if ((responseErrorType.Yg(0) == 'U' && jj() == 0) ||
          (jj() > 11)) {
        throw new Nl(527, "Unknown error in Trailer Record.");
      }
      string[] trailerFields = {
        "An unknown field", "Record Format", "Application Type",
        "Message Delimiter", "X.25 Routing Id", "Record Type",
        "BatchTransmissionDate", "BatchNumber", "BatchRecordCount",
        "BatchHashingTotal", "CashBackTotal", "BatchNetDeposit"
      };

      tempString.i("Server specified there was an error calculating Trailer Record fields. ");
      tempString.W(trailerFields[jj()]);
      tempString.W(" is in error.");
      throw new Nl(527, tempString.H());
    }

    // Find the detail record that holds the failing record number
    int tempIndex;
    // Detail numbering starts at 3 after the header and parameter records. Each queue entry
    // advances the count by one, plus one for VR() or discretionary data, or XF() otherwise.
    int tempNum = 3;

    // The loop stops once the count reaches the failing number; e.g. failing record 4 with a plain
    // first detail leaves tempIndex at 1.
    for (tempIndex = 0; tempNum < jL(); tempIndex++) {
      try {
        ssX detailMessage = new ssX();
        detailMessage.YC(SerializeDetailRecord(tempIndex));
        if (detailMessage.VR()) {
          tempNum++;
        }
        else if (s(detailMessage.Vj()) > 0) {
          tempNum++;
        }
        else {
          sMI detailResponse = new sMI();
          detailResponse.LR(GetDetailResponse(tempIndex));
          tempNum += detailResponse.XF();
        }
      }
      catch (Nl) {
        // Eat errors here because we are just trying to find the right
        // message to display...
      }
      // The base increment runs even when parsing an entry throws, so an unreadable entry still
      // counts as one record.
      tempNum++;
    }

    responseErrorIndex = tempIndex;

    // A 'C' error reports the rejected card type from the error data instead of a field name.
    if (responseErrorType.Yg(0) == 'C') {
      tempString.i("Card Type Error in the Detail Record at index ");
      tempString.P(responseErrorIndex);
      tempString.W(". Type '");
      tempString.W(jG());
      tempString.W("' is not supported by this merchant account.");
      throw new Nl(527, tempString.H());
    }

    // The bound of 25 matches the 26 detail field names.
    if ((responseErrorType.Yg(0) == 'U' && jj() == 0) ||
        (jj() > 25)) {
      tempString.i("Unknown error in the Detail Record at index ");
      tempString.P(responseErrorIndex);
      tempString.W(". Possible missing or invalid detail information.");
      throw new Nl(527, tempString.H());
    }

    string[] detailFields = {
      "An unknown field", "Record Format", "Application Type",
      "Message Delimiter", "X.25 Routing Id", "Record Type",
      "Transaction Code", "CardholderId", "AccountDataSource",
      "CardNumber", "RequestedACI", "ResponsedACI",
      "AuthSourceCode", "TransactionNumber", "ResponseCode",
      "ResponseApprovalCode", "TransactionDate", "TransactionTime",
      "ResponseAVS", "TransactionId", "ValidationCode",
      "Void Indicator", "Transaction Status Code", "Reimbursement Attribute",
      "SettlementAmount", "AuthorizedAmount"
    };

    tempString.i("Error in the Detail Record at index ");
    tempString.P(responseErrorIndex);
    tempString.W(". ");
    tempString.W(detailFields[jj()]);
    tempString.W(" is missing or invalid.");
    throw new Nl(527, tempString.H());
  }

  // Builds the flags character of the header record
  private char BuildHeaderFlags() {
    // Starts at 80 and ORs in 72, 68 and then 66 or 65; e.g. xU() set and industry type 7 give
    // 80|72|65 = 89.
    byte flags = 80;

    if (s(xU()) > 0) {
      flags |= 72;
    }
    if (s(GA()) > 0) {
      flags |= 68;
    }
    if (xx() == 5 || xx() == 6 ||
        (xx() == 4 && xC() == 0)) {
      flags |= 66;
    }
    else if (xx() == 7) {
      flags |= 65;
    }

    Nq flagString = new Nq();
    // The flag byte becomes the single character placed in the header.
    flagString.c(flags);
    return flagString.Yg(0);
  }

  protected internal override string P(Nb tempProp) {
    // Handles named properties: m() true means read, which returns the value; otherwise the value
    // is set and "" is returned.
    if (tempProp.s("PreParseAggregate")) {
      if (tempProp.m())
        return preParseAggregate ? "True" : "False";
      preParseAggregate = tempProp.i();
      return "";
    }
    if (tempProp.s("LocationNumber")) {
      if (tempProp.m())
        return locationNumber.H();
      locationNumber.i(tempProp.p());
      return "";
    }
    if (tempProp.s("CombineRecords")) {
      if (tempProp.m())
        return combineRecords ? "True" : "False";
      combineRecords = tempProp.i();
      return "";
    }
    if (tempProp.s("DeviceCode")) {
      if (tempProp.m())
        return cfk.H();
      cfk.i(tempProp.p());
      return "";
    }
    if (tempProp.s("TravelAgencyCode")) {
      if (tempProp.m())
        return travelAgencyCode.H();
      travelAgencyCode.i(tempProp.p());
      return "";
    }
    if (tempProp.s("TravelAgencyName")) {
      if (tempProp.m())
        return travelAgencyName.H();
      travelAgencyName.i(tempProp.p());
      return "";
    }
    if (tempProp.s("AmexAggregatorName")) {
      if (tempProp.m())
        return amexAggregatorName.H();
      // AmexAggregatorName is set through DX, while the other properties here are assigned
      // directly.
      DX(tempProp.p());
      return "";
    }
    // Names not matched here fall through to the base class.
    return base.P(tempProp);
  }

  /// <summary>
  /// These overrides forward to the seX events object only when the constructor received one.
  /// </summary>
  public override void Lb(byte[] tempStr) {
    if (globalEventsObj != null)
      globalEventsObj.FireDataPacketIn(tempStr);
  }

  public override void LN(byte[] tempStr) {
    if (globalEventsObj != null)
      globalEventsObj.FireDataPacketOut(tempStr);
  }

  public override void a(int tempCode, string tempMsg) {
    if (globalEventsObj != null)
      globalEventsObj.FireError(tempCode, tempMsg);
  }

  public override void L(int tempCode, string tempMsg) {
    // The base state update runs before listeners are notified.
    base.L(tempCode, tempMsg);
    if (globalEventsObj != null)
      globalEventsObj.FireConnected(tempCode, tempMsg);
  }

  public override void e(int tempCode, string tempMsg) {
    base.e(tempCode, tempMsg);
    if (globalEventsObj != null)
      globalEventsObj.FireDisconnected(tempCode, tempMsg);
  }
}
}
