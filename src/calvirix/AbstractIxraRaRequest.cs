/*
 * Builds XML-wrapped payment requests, posts them over HTTP and checks the replies. Za holds the
 * merchant, terminal, service and group identifiers and the HTTP plumbing: UU writes the XML
 * header and client ID block, SendTransaction and B wrap an encoded payload in a Transaction or
 * session element and post it, and ProcessTransactionResponse or ProcessSessionResponse then
 * checks the Status element through x and the ReturnCode. ZK adds a transaction number that serves
 * as the ClientRef, an industry type, a partial-auth flag and a token/key helper n. Its SK takes
 * the payload from the Dr hook, validates through Sf and sends it, while token and key requests
 * are assembled by f and Sf(FieldList) into fields split by byte 28 and go through
 * SendTokenRequest. Both classes read and write named settings in j, falling through to the base
 * class for names they do not handle.
 */
using System;
using System.Text;

namespace calvirix
{
   /// <summary>
   /// Request type that adds the per-transaction reference, token/key requests and track-data
   /// parsing on top of Za's envelope and transport.
   /// </summary>
   internal class ZK : Za
   {
      /// <summary>
      /// Kept within 0..6 by SU; cleared only by writing through SU.
      /// </summary>
      private int industryType;
      
      /// <summary>
      /// Set through J or the AllowPartialAuths setting; z resets it to false.
      /// </summary>
      private bool allowPartialAuths;
      
      /// <summary>
      /// Token/key state; w() gives the mode, where 0 blocks token retrieval in u and 2 makes f
      /// include card data.
      /// </summary>
      public WED n = new WED();
      
      /// <summary>
      /// Sent as the ClientRef through Sc; o(string) writes it through cwf.m with 14, and both Sf
      /// overrides and SendTokenRequest reject it when empty.
      /// </summary>
      public BitPad transactionNumber = new BitPad();
      
      /// <summary>
      /// Set to true only when a token value is written through the TransArmorToken setting; z
      /// clears it.
      /// </summary>
      protected internal bool i = false;
      
      /// <summary>
      /// The Datawire StatusCode of the last response.
      /// </summary>
      protected internal BitPad S
      {
         get { return statusCode; }
      }
      
      /// <summary>
      /// The TransactionNumber (ClientRef) buffer.
      /// </summary>
      protected internal BitPad K
      {
         get { return transactionNumber; }
      }
      
      public ZK(object owner, object context) : base(owner, context)
      {
      }
      
      public string k()
      {
         return transactionNumber.o();
      }
      
      public virtual int SS()
      {
         return industryType;
      }
      
      public bool o()
      {
         return allowPartialAuths;
      }
      
      /// <summary>
      /// Narrows the base check: 2 is rejected here although Za.SX accepts it, so ZK objects can
      /// only use platforms 0, 1 or 3, and the base call then picks the service ID.
      /// </summary>
      public override int SX(int platform)
      {
         if (platform != 0 && platform != 1 && platform != 3) throw new ru(503, "Invalid FDMSPlatform");
         return base.SX(platform);
      }
      
      public int o(string value)
      {
         return cwf.m(transactionNumber, value, 14);
      }
      
      public virtual int SU(int value)
      {
         // Boundary example: 6 is stored, while 7 or -1 throws before industryType changes.
         if (value < 0 || value >= 7) throw new ru(503, "Invalid IndustryType");
         industryType = value;
         return 0;
      }
      
      public int J(bool value)
      {
         allowPartialAuths = value;
         return 0;
      }
      
      /// <summary>
      /// Makes UU write the transaction number as ClientRef, and makes Za.Sf's ClientRef check test
      /// this same value.
      /// </summary>
      public override string Sc()
      {
         return k();
      }
      
      public override void z()
      {
         // The base reset runs first, setting the application ID and clearing status and return
         // codes, before the ZK fields are cleared below.
         base.z();
         this.h("");
         this.SK("");
         this.L("");
         this.o("");
         // Goes through the ZK override, which accepts 0; the base then sets the service ID to
         // "104", replacing any service ID set earlier.
         this.SX(0);
         this.hO("");
         allowPartialAuths = false;
         qg(0L);
         // Resets the token helper before the explicit-token flag and n.u(0), so a later token
         // request starts from the helper's reset state.
         this.n.F();
         this.i = false;
         this.n.u(0);
         this.hr(true);
      }
      
      /// <summary>
      /// Settings are read when setting.e() is true and written otherwise; a write returns "" and a
      /// name not matched here reaches Za.j at the end.
      /// </summary>
      protected internal override string j(FunctionArguments setting)
      {
         // RawRequest and RawResponse are read-only; a write to either matches no later branch and
         // so falls through to Za.j.
         if (setting.E("RawRequest"))
         {
            if (setting.e())
            {
               BitPad rawRequest = new BitPad();
               // The raw request text is cif followed by oI(), built into a new buffer so neither
               // source is changed.
               rawRequest.j(cif);
               rawRequest.p(oI());
               return rawRequest.o();
            }
         }
         if (setting.E("RawResponse"))
         {
            if (setting.e())
            {
               // The raw response is three parts, oz(), Wt() and Wy(), each pair separated by
               // rP.i.
               BitPad rawResponse = new BitPad();
               rawResponse.k(oz());
               rawResponse.q(rP.i);
               rawResponse.p(this.Wt());
               rawResponse.q(rP.i);
               rawResponse.q(this.Wy());
               return rawResponse.o();
            }
         }
         if (setting.E("RequestPayload"))
         {
            // RequestPayload returns the encoded outgoing payload o; a write skips the rest of the
            // chain and reaches Za.j.
            if (setting.e()) return base.o.u();
         }
         else if (setting.E("ResponsePayload"))
         {
            // ResponsePayload returns b, which holds the payload after it has been base64-decoded
            // or unescaped; writes are ignored.
            if (setting.e()) return b.u();
            return "";
         }
         else if (setting.E("AllowPartialAuths"))
         {
            if (setting.e())
            {
               return (o()) ? "True" : "False";
            }
            else
            {
               this.J(setting.g());
               return "";
            }
         }
         else if (setting.E("TransArmorMode"))
         {
            if (setting.e())
            {
               // Returned as the numeric mode, for example "2" when card data is sent with token
               // requests.
               return this.n.w().ToString() ?? "";
            }
            else { this.n.F(setting.q()); return ""; }
         }
         else if (setting.E("UpdateTransArmorKey"))
         {
            // Reading or writing this setting both send a key-update request immediately and
            // return "0" when no exception is thrown.
            return UpdateTransArmorKey().ToString() ?? "";
         }
         else if (setting.E("TransArmorKey"))
         {
            if (setting.e()) return this.n.o();
            else { this.n.h(setting.F()); return ""; }
         }
         else if (setting.E("TransArmorKeyId"))
         {
            if (setting.e()) return this.n.n();
            else { this.n.i(setting.F()); return ""; }
         }
         else if (setting.E("TransArmorUpdateIndicator"))
         {
            // Read-only in effect: a write also returns the indicator and changes nothing.
            return (this.n.k()) ? "True" : "False";
         }
         else if (setting.E("TransArmorToken"))
         {
            if (setting.e())
            {
               return this.n.s();
            }
            else
            {
               // Marks the token as set explicitly before storing it, so the flag tracks writes
               // made through this setting only.
               this.i = true;
               this.n.w(setting.F());
               return "";
            }
         }
         else if (setting.E("TransArmorProviderId"))
         {
            if (setting.e())
            {
               return this.n.x();
            }
            else
            {
               this.n.s(setting.F());
               return "";
            }
         }
         else if (setting.E("TransArmorTokenType"))
         {
            if (setting.e())
            {
               return this.n.i();
            }
            else
            {
               this.n.J(setting.F());
               return "";
            }
         }
         // Names not handled by ZK are resolved by Za.j, which handles the envelope and firewall
         // settings.
         return base.j(setting);
      }
      
      /// <summary>
      /// Sends the request that the subclass builds (SK, which subclasses extend to clear their
      /// previous response first).
      /// </summary>
      public new int R()
      {
         // Because R is declared with new, a call made through a Za-typed reference still reaches
         // Za.R and returns the client timeout rather than sending.
         return SK();
      }
      
      public virtual int SK()
      {
         // The payload is built fresh on each call, so nothing from an earlier send carries over
         // into this packet.
         FieldList request = new FieldList();
         // Subclasses fill the packet here; the base Dr adds nothing, which would send an empty
         // payload.
         Dr(request);
         Send(request.u(), (int) request.i());
         return 0;
      }
      
      public int Send(string payload, int length)
      {
         // Validation runs before any buffer is cleared, so a missing identifier throws and leaves
         // the previous request and response intact.
         Sf();
         this.SendTransaction(payload, length);
         return 0;
      }
      
      public virtual int Dr(FieldList request)
      {
         return 0;
      }

      public override int Sf()
      {
         // Checks the ZK transaction number before the base checks, so a missing reference is
         // reported ahead of a missing MID or TID.
         if (transactionNumber.x("")) throw new ru(593, "You must specify a unique TransactionNumber (ClientRef).");
         return base.Sf();
      }
      
      public bool F(string value)
      {
         return cwf.s(value);
      }
      
      /// <summary>
      /// Appends a processor-ID group only when at least one of the three slots is filled. For
      /// example, with slots 0 and 2 filled, count is 2 and the packet gets "A069", "01", 2, then
      /// two pairs of a 19-wide identifier and a 6-wide processor ID, closed by E(27). With all
      /// slots empty nothing is appended and 0 is returned.
      /// </summary>
      public int F(FieldList packet, StringList visaIdentifiers, StringList processorIds, int cardType)
      {
         int result = 0;
         int count = 0;
         if (processorIds.g(0) > 0) count++;
         if (processorIds.g(1) > 0) count++;
         if (processorIds.g(2) > 0) count++;
         if (count > 0)
         {
            packet.x("A069");
            packet.x("01");
            packet.o(count);
            // Walks all three slots but skips empty ones with the same test used for counting, so
            // the number of pairs written matches count.
            for (int index = 0; index < 3; index++)
            {
               if (processorIds.g(index) == 0) continue;
               // For card type 1, every filled processor slot needs an identifier in the same
               // slot; the check runs before anything for that slot is appended.
               if (cardType == 1 && visaIdentifiers.g(index) == 0) throw new ru(593, "TPPID requires matching VisaIdentifier for Visa card transactions.");
               BitPad identifier = new BitPad();
               if (cardType == 1)
               {
                  // An identifier already 19 long is used as is; a shorter one is prefixed with
                  // "0B" unless e reports that it already starts with "0B".
                  if (visaIdentifiers.g(index) == 19)
                     identifier.k(visaIdentifiers.o(index));
                  else
                  {
                     if (e(visaIdentifiers.o(index), "0B", 2) != 0) identifier.k("0B");
                     identifier.p(visaIdentifiers.o(index));
                  }
               }
               else
               {
                  // Other card types use a filler identifier of "0B", 5 spaces and 12 zeros, 2 + 5
                  // + 12 = 19 characters, which matches the width passed to cwf.w.
                  identifier.k("0B");
                  identifier.p(5, (char) ' ');
                  identifier.p(12, (char) '0');
               }
               cwf.w(packet, identifier, 19);
               cwf.g(packet, processorIds.o(index), 6);
            }
            packet.E(27);
         }
         return result;
      }
      
      public int GetEntrySource(int entryDataSource)
      {
         // The Wby tests are tried in order and the first match wins; 0 is the manually entered
         // case, as u's error messages show.
         if (Wby.p(entryDataSource)) return 0;
         else if (Wby.V(entryDataSource)) return 1;
         else if (Wby.Z(entryDataSource)) return 2;
         else throw new ru(593, "Invalid EntryDataSource value specified.");
      }
      
      /// <summary>
      /// Builds the key request through Sf(FieldList) and sends it through SendTokenRequest, which
      /// checks only MID, TID and transaction number, not the service or group ID.
      /// </summary>
      public int UpdateTransArmorKey()
      {
         int result = 0;
         FieldList request = new FieldList();
         Sf(request);
         SendTokenRequest(request.u(), (int) request.i());
         return result;
      }
      
      public int q(int entryDataSource, string cardData, bool option)
      {
         // Swiped-card form: passes 0 for both expiry parts, and f writes expiry only for manual
         // entry.
         return this.u(entryDataSource, cardData, 0, 0, option);
      }
      
      public int u(int entryDataSource, string cardData, int expMonth, int expYear, bool option)
      {
         int result = 0;
         // Mode 0 is rejected before the card data or entry source is looked at.
         if (this.n.w() == 0) throw new ru(593, "TransArmorMode is currently set to 0 (Off) which does not allow retrieving a token.");
         // q gives the length of the string, as in DecodeEntities' loop, so empty card data throws
         // with a message chosen by entry source, and an invalid entry source throws from
         // GetEntrySource first.
         if (q(cardData) == 0)
         {
            if (GetEntrySource(entryDataSource) == 0) throw new ru(593, "You must set the CardNumber to retrieve a token for a ManuallyEntered card.");
            throw new ru(593, "You must set CardMagneticStripe to retrieve a token for a swiped card.");
         }
         FieldList request = new FieldList();
         f(request, GetEntrySource(entryDataSource), cardData, expMonth, expYear, option);
         SendTokenRequest(request.u(), (int) request.i());
         return result;
      }
      
      protected internal virtual int Sf(FieldList packet)
      {
         int result = 0;
         // Key-request layout: 'K', '.', merchant number at width 12 and terminal ID at width 6,
         // then fields separated by byte 28 in a fixed order: n.Q's field, "81", "00000000", n.p's
         // field, "00", "0" and "01".
         cwf.F(packet, 'K');
         cwf.u(packet, ".");
         cwf.F(packet, w(), (int) 12);
         cwf.g(packet, this.s(), (int) 6);
         cwf.i(packet, (byte) 28);
         this.n.Q(packet);
         cwf.i(packet, (byte) 28);
         cwf.u(packet, "81");
         cwf.i(packet, (byte) 28);
         cwf.u(packet, "00000000");
         cwf.i(packet, (byte) 28);
         this.n.p(packet);
         cwf.i(packet, (byte) 28);
         cwf.u(packet, "00");
         cwf.i(packet, (byte) 28);
         cwf.u(packet, "0");
         cwf.i(packet, (byte) 28);
         cwf.u(packet, "01");
         return result;
      }
      
      protected internal virtual int f(FieldList packet, int entrySource, string cardData, int expMonth, int expYear, bool option)
      {
         int result = 0;
         // Token-request header matches the key request except for the leading 'O', then the
         // entry-source field written by n.F.
         cwf.F(packet, 'O');
         cwf.u(packet, ".");
         cwf.F(packet, w(), (int) 12);
         cwf.g(packet, this.s(), (int) 6);
         cwf.i(packet, (byte) 28);
         this.n.F(packet, entrySource);
         cwf.i(packet, (byte) 28);
         // option picks "41" when true and "42" when false.
         cwf.u(packet, (option != false) ? "41" : "42");
         cwf.i(packet, (byte) 28);
         // Card data goes in only in mode 2; in other nonzero modes only n.L's fields follow the
         // "41" or "42" field.
         bool sendCardData = this.n.w() == 2;
         if (sendCardData)
         {
            // Manual entry adds a separator and a two-digit expiry: for example month 7 and year
            // 2027 give 2027 % 2000 = 27 after the month; swiped data is written alone.
            if (entrySource == 0)
            {
               cwf.u(packet, cardData);
               cwf.i(packet, (byte) 28);
               cwf.u(packet, expMonth, 2);
               cwf.u(packet, ((int) (expYear % 2000)), 2);
            }
            else { cwf.u(packet, cardData); }
         }
         // n.L always runs, after any card data, and gets the terminal ID along with the entry
         // source and card data.
         this.n.L(packet, entrySource, cardData, this.s());
         cwf.i(packet, (byte) 28);
         return result;
      }
      
      private int SendTokenRequest(string payload, int length)
      {
         int result = 0;
         // Token and key requests are checked only for MID, TID and transaction number; the
         // service ID is not checked before SendTransaction.
         if (base.merchantNumber.x("")) throw new ru(593, "You must specify a MerchantNumber (MID).");
         if (terminalId.x("")) throw new ru(593, "You must specify a MerchantTerminalId (TID).");
         if (transactionNumber.x("")) throw new ru(593, "You must specify a TransactionNumber.");
         this.SendTransaction(payload, length);
         return result;
      }

      protected internal override int St()
      {
         // Parses the raw XML reply, extracts the key from the payload, and only then checks
         // Status through x, so a key found in the payload is stored even when x then throws.
         Cu document = new Cu(null, new object());
         document.vD(true);
         document.vG(responseData.u());
         this.ParseKeyResponse(cwg.L(document, "/Response/TransactionResponse/Payload"));
         return this.x(document);
      }
      
      /// <summary>
      /// Splits the payload on bytes 28 and 27, steps over the fixed leading fields by reading them
      /// in order, then hands every remaining entry that A matches against "A0SP" to n.bt.
      /// </summary>
      private int ParseKeyResponse(string payload)
      {
         int result = 0;
         JL reader = new JL();
         byte[] separators = new byte[] {28, 27};
         reader.g(payload, separators);
         reader.F(false);
         reader.F();
         BitPad field = new BitPad();
         field.k(reader.F());
         reader.F();
         reader.F();
         reader.F(true);
         BitPad entry = new BitPad();
         // Each matching entry is passed whole, so with more than one match n.bt is called once
         // for each, in payload order.
         while (reader.u())
         {
            entry.k(reader.L());
            if (entry.A("A0SP")) this.n.bt(entry.o());
         }
         return result;
      }
      
      /// <summary>
      /// Fills the card number and the two-digit expiry year and month from track data. A '^'
      /// selects the track-1 layout, and anything else is read as track 2 split on '='. Outputs are
      /// left untouched when the track is empty or a separator is missing, and 0 is returned in
      /// every case.
      /// </summary>
      protected internal int C(BitPad cardNumber, BitPad expYear, BitPad expMonth, string trackData)
      {
         int result = 0;
         BitPad track = new BitPad();
         BitPad buffer = new BitPad();
         buffer.k(trackData);
         if (buffer.qo("^"))
         {
            cwf.s(trackData, track);
            if (track.J() == 0) return 0;
            // Track-1 example: for a track whose first character is at index 0, then 16 digits and
            // '^' at index 17, the number is the 16 characters from index 1, and after the second
            // '^' the next two characters are the year and the two after those the month.
            int firstSeparator = track.qp('^');
            int secondSeparator = track.T('^', firstSeparator + 1);
            // Both separators are required; when either is missing, control returns before any
            // output is written.
            if (firstSeparator == -1 || secondSeparator == -1) return 0;
            cardNumber.a(track.qc(1), firstSeparator - 1);
            // The scratch buffer is cleared with N before reuse, because it still holds the raw
            // trackData copied in for the '^' test.
            buffer.N();
            buffer.a(track.qc(secondSeparator + 1), 2);
            expYear.k(buffer.o());
            buffer.a(track.qc(secondSeparator + 3), 2);
            expMonth.k(buffer.o());
         }
         else
         {
            cwf.J(trackData, track);
            if (track.J() == 0) return 0;
            // Track-2 example: for "4111111111111111=2712..." the separator is at 16, so the
            // number is the first 16 characters, the year is "27" and the month is "12".
            int separator = track.qp('=');
            if (separator == -1) return 0;
            cardNumber.a(track.o(), separator);
            buffer.N();
            buffer.a(track.qc(separator + 1), 2);
            expYear.k(buffer.o());
            buffer.a(track.qc(separator + 3), 2);
            expMonth.k(buffer.o());
         }
         return result;
      }
      
      protected internal long C(long value)
      {
         // For long.MinValue, Math.Abs throws an OverflowException because the positive value
         // cannot be represented.
         return System.Math.Abs(value);
      }
   }
   
   /// <summary>
   /// Envelope and transport layer: holds the merchant identifiers, builds the XML request around
   /// an encoded payload, posts it and validates Status and ReturnCode in the reply.
   /// </summary>
   internal class Za : OF
   {
      /// <summary>
      /// Written into the Request element's ClientTimeout attribute by UU; kept in step with the
      /// base by z(int).
      /// </summary>
      private int clientTimeout;
      
      private bool debugTrace;
      
      /// <summary>
      /// Chooses base64 over entity escaping for outgoing payloads in SD and for decoding replies;
      /// it also adds the Encoding attribute to the Payload element.
      /// </summary>
      public bool base64Payloads;
      
      /// <summary>
      /// One of 0..3, checked by SX; 3 changes the Auth format in UU and makes the group ID
      /// mandatory in Sf.
      /// </summary>
      private int fdmsPlatform;
      
      protected internal BitPad applicationId = new BitPad();
      
      public BitPad datawireId = new BitPad();

      public BitPad merchantNumber = new BitPad();
      
      public BitPad terminalId = new BitPad();
      
      public BitPad serviceId = new BitPad();
      
      public BitPad groupId = new BitPad();
      
      public BitPad statusCode = new BitPad();
      
      public BitPad returnCode = new BitPad();
      
      public BitPad sessionContext = new BitPad();
      
      /// <summary>
      /// Raw reply text from the last post, filled from Y() after the HTTP call and parsed as XML
      /// by the response handlers.
      /// </summary>
      public FieldList responseData = new FieldList();
      
      /// <summary>
      /// b holds the reply payload after decoding; o holds the outgoing payload after SD has
      /// encoded it. Both are cleared at the start of every send.
      /// </summary>
      protected internal FieldList b = new FieldList();
      
      protected internal FieldList o = new FieldList();
      
      public Wbn cwf = new Wbn();
      
      // The short names by which the engines read the buffers above.
      protected internal BitPad q { get { return merchantNumber; } }
      protected internal BitPad cvy { get { return datawireId; } }
      protected internal BitPad cwa { get { return terminalId; } }
      protected internal BitPad cwb { get { return serviceId; } }
      protected internal BitPad cwc { get { return returnCode; } }
      protected internal FieldList cwe { get { return responseData; } }
      
      public WEJ cwg = new WEJ();
      
      public Za(object owner, object context) : base(owner, context)
      {
      }
      
      /// <summary>
      /// Log hook, called with progress text and, when debug tracing is on, with full request and
      /// response bodies; it does nothing here.
      /// </summary>
      public virtual void Dq(string message)
      {
      }
      
      /// <summary>
      /// Receives the response bytes after each post, including failed ones in SendTransaction; it
      /// does nothing here.
      /// </summary>
      public virtual void Da(byte[] data)
      {
      }
      
      /// <summary>
      /// Receives the complete request bytes just before the post; it does nothing here.
      /// </summary>
      public virtual void Dz(byte[] data)
      {
      }
      
      public string h()
      {
         return applicationId.o();
      }
      
      public int R()
      {
         return clientTimeout;
      }
      
      public string d()
      {
         return datawireId.o();
      }
      
      public bool k()
      {
         return debugTrace;
      }
      
      public int J()
      {
         return fdmsPlatform;
      }
      
      public string w()
      {
         return merchantNumber.o();
      }
      
      public string s()
      {
         return terminalId.o();
      }
      
      public string V()
      {
         return serviceId.o();
      }
      
      public string i()
      {
         return groupId.o();
      }
      
      public string E()
      {
         return statusCode.o();
      }
      
      public string M()
      {
         return returnCode.o();
      }
      
      public string p()
      {
         // Returns the same status-code buffer as E.
         return statusCode.o();
      }
      
      public virtual string Sc()
      {
         return "";
      }

      public override void z(int timeout)
      {
         // Updates the local copy first, so the ClientTimeout attribute written by UU matches the
         // value handed to the base.
         clientTimeout = timeout;
         base.z(timeout);
      }
      
      public int F(string value)
      {
         return applicationId.k(value);
      }
      
      public int SetClientTimeout(int value)
      {
         clientTimeout = value;
         return 0;
      }
      
      public int h(string value)
      {
         return datawireId.k(value);
      }
      
      public virtual int SX(int platform)
      {
         // Validates, stores the platform and then overwrites the service ID: for example 1 sets
         // "116", 3 sets "160", 2 sets "111" and 0 sets "104".
         if (platform != 0 && platform != 1 && platform != 2 && platform != 3) throw new ru(503, "Invalid FDMSPlatform");
         fdmsPlatform = platform;
         if (platform == 2) this.SetServiceId("111");
         else if (platform == 1) this.SetServiceId("116");
         else if (platform == 3) this.SetServiceId("160");
         else this.SetServiceId("104");
         return 0;
      }
      
      public virtual int SK(string value)
      {
         // Merchant number, terminal ID and group ID are all written through cwf.F with their own
         // widths of 16, 11 and 13 respectively.
         return cwf.F(merchantNumber, value, 16, (int) 1);
      }
      
      public int L(string value)
      {
         return cwf.F(terminalId, value, 11, 1);
      }
      
      public int SetServiceId(string value)
      {
         return serviceId.k(value);
      }
      
      public int T(string value)
      {
         return cwf.F(groupId, value, 13, 1);
      }
      
      public override void z()
      {
         // After the base reset the application ID gets a placeholder, the payload mode and
         // tracing are turned off, and status and return codes are cleared.
         base.z();
         base64Payloads = false;
         debugTrace = false;
         this.F("YOUR_DATAWIRE_APP_ID");
         this.qh("Sample Gateway Kit 16.X.X");
         statusCode.N();
         returnCode.N();
         this.hr(true);
      }
      
      /// <summary>
      /// Same read/write convention as ZK.j: setting.e() true reads the value; otherwise the value
      /// is stored and "" returned.
      /// </summary>
      protected internal override string j(FunctionArguments setting)
      {
         if (setting.E("B64Payloads"))
         {
            if (!setting.e())
               base64Payloads = setting.g();
            else
               return (base64Payloads) ? "True" : "False";
            return "";
         }
         else if (setting.E("ClientTimeout"))
         {
            if (!setting.e())
               this.SetClientTimeout(setting.q());
            else
               return this.R().ToString() ?? "";
            return "";
         }
         else if (setting.E("DebugTrace"))
         {
            if (!setting.e())
               debugTrace = setting.g();
            else
               return (debugTrace) ? "True" : "False";
            return "";
         }
         else if (setting.E("ServiceId"))
         {
            if (!setting.e())
               this.SetServiceId(setting.F());
            else
               return this.V();
            return "";
         }
         else if (setting.E("FirewallAutoDetect"))
         {
            if (setting.e())
            {
               // The cast to tE makes q refer to the member declared on tE, not Za's q property,
               // which returns the merchant number.
               return ((tE)this).q.u() ? "True" : "False";
            }
            else
            {
               ((tE)this).q.k(setting.g());
               return "";
            }
         }
         else if (setting.E("FirewallHost"))
         {
            if (setting.e())
               return ((tE)this).q.J();
            else
            {
               ((tE)this).q.J(setting.x());
               return "";
            }
         }
         else if (setting.E("FirewallPort"))
         {
            if (setting.e())
               return ((tE)this).q.x().ToString() ?? "";
            else
            {
               ((tE)this).q.x(setting.q());
               return "";
            }
         }
         else if (setting.E("FirewallType"))
         {
            if (setting.e())
               return ((tE)this).q.g().ToString() ?? "";
            else
            {
               ((tE)this).q.g(setting.q());
               return "";
            }
         }
         else if (setting.E("FirewallUser"))
         {
            if (setting.e())
               return ((tE)this).q.C();
            else
            {
               ((tE)this).q.C(setting.x());
               return "";
            }
         }
         else if (setting.E("FirewallPassword"))
         {
            if (setting.e())
               return ((tE)this).q.F();
            else
            {
               ((tE)this).q.F(setting.x());
               return "";
            }
         }
         return base.j(setting);
      }
      
      /// <summary>
      /// Keeps the HTTP connection open between the posts of one exchange (PreserveConnection).
      /// </summary>
      public void s(bool value)
      {
         // Passed as a text setting to the base handler rather than through j, so ZK's and Za's
         // own setting branches are skipped.
         base.j(new FunctionArguments("PreserveConnection=" + (value ? "True" : "False")));
      }
      
      public void J(BitPad body)
      {
         // Sets the HTTP post body from the request bytes; SendTransaction and B both call this
         // right after logging those bytes.
         this.hw(body.e());
      }
      
      public string Y()
      {
         // Reply text of the last post, taken from Wy() through rm.bc; used both for logging and
         // to fill responseData.
         return rm.bc(this.Wy());
      }
      
      protected internal virtual int SD(FieldList payload)
      {
         // Base64 path: encodes into a scratch list, then clears the payload and refills it, so
         // the caller's list is replaced in place.
         if (base64Payloads)
         {
            FieldList encoded = new FieldList();
            encoded.Y(payload);
            payload.h();
            payload.i(encoded.F(), encoded.i());
         }
         else
         {
            // Otherwise the payload is escaped in place by cwf.d so it can sit inside the XML
            // Payload element.
            this.EscapePayload(payload);
         }
         return 0;
      }
      
      private int EscapePayload(FieldList payload)
      {
         return cwf.d(payload);
      }
      
      protected internal virtual int SS(FieldList payload)
      {
         // Reverse of EscapePayload, applied by the response handlers when base64 is off.
         return cwf.k(payload);
      }
      
      /// <summary>
      /// Decodes XML entities from text into output: '&amp;' starts collecting a name, ';' ends it
      /// through AppendEntity, and every other character goes to the current target. Example:
      /// "a&amp;lt;b" gives "a&lt;b", and "x&amp;amp" with no ';' gives "x&amp;amp" through the
      /// check after the loop. A second '&amp;' inside a name is dropped, so "&amp;a&amp;b;" gives
      /// "&amp;ab;". A ';' outside a name is copied as is.
      /// </summary>
      public int DecodeEntities(string text, BitPad output)
      {
         BitPad target = null;
         BitPad entity = new BitPad();
         target = output;
         for (int index = 0; index < q(text); index++)
         {
            char current = text[index];
            if (current == '&')
            {
               target = entity;
            }
            else if (current == ';' && target == entity)
            {
               target = output;
               this.AppendEntity(entity, output);
            }
            else
            {
               target.m(current);
            }
         }
         if (entity.J() > 0)
         {
            output.m('&');
            output.p(entity.o());
         }
         return 0;
      }
      
      public int AppendEntity(BitPad entity, BitPad output)
      {
         // Five names are decoded; any other name is written back as "&name;", so unknown entities
         // survive unchanged.
         if (entity.x("quot"))
         {
            output.m('"');
         }
         else if (entity.x("amp"))
         {
            output.m('&');
         }
         else if (entity.x("lt"))
         {
            output.m('<');
         }
         else if (entity.x("gt"))
         {
            output.m('>');
         }
         else if (entity.x("apos"))
         {
            output.m('\'');
         }
         else
         {
            output.m('&');
            output.p(entity.o());
            output.m(';');
         }
         // Clears the name buffer so the next entity in DecodeEntities starts empty.
         entity.N();
         return 0;
      }
      
      public int Post(string url)
      {
         // bga serialises posts; PostSession takes the same lock around its call here.
         lock (bga)
         {
            base.hO(url);
            base.hp(2);
            // UU(false) is called only when Uf() returns false.
            if (!this.Uf())
            {
               base.UU(false);
            }
         }
         return 0;
      }
      
      public int PostSession(int sessionType)
      {
         // Logs, posts under the lock, and captures the reply in the finally block, so
         // responseData and Da see the reply even when Post throws; ProcessSessionResponse runs
         // only if no exception escaped.
         BitPad message = new BitPad();
         message.k("Posting data to ");
         message.p(this.ot());
         this.Dq(message.o());
         lock (bga)
         {
            try
            {
               this.Post(this.ot());
            }
            finally
            {
               responseData.V(this.Y());
               if (responseData.i() > 0)
                  this.Dq("Response received from host.");
               else
                  this.Dq("No response received from host.");
               if (this.k())
                  this.Dq(responseData.u());
               this.Da(this.Wy());
            }
         }
         return this.ProcessSessionResponse(sessionType);
      }
      
      public int SendTransaction(string payload, int length)
      {
         // Both payload buffers are cleared first, so a failed send cannot leave the previous
         // reply in b.
         o.h();
         b.h();
         o.d(payload, (int) length);
         this.SD(o);
         BitPad request = new BitPad();
         cwf.h(true);
         this.Dq("Building Transaction packet.");
         // Header and client ID block come first, then ServiceID and the Payload element, then the
         // closing tags, so the body follows UU's opening Request tag.
         this.UU(request, "\'http://www.datawire.net/xmldtd/dwxmlapi3.dtd\'");
         request.p("<Transaction>\n");
         cwf.J(request, "ServiceID", this.V());
         request.p("<Payload");
         if (base64Payloads)
         {
            request.p(" Encoding=\"base64\"");
         }
         request.m('>');
         request.Y(o.F(), o.i());
         request.p("</Payload>\n");
         request.p("</Transaction>\n</Request>");
         
         this.Dq("Sending Payload Transaction");
         if (this.k())
            this.Dq(request.o());         
         this.Dz(request.e());
         this.J(request);
         BitPad message = new BitPad();
         message.k("Posting data to ");
         message.p(this.ot());
         this.Dq(message.o());
         try
         {
            this.Post(this.ot());
         }
         catch (ru error)
         {
            // On a transport error the reply text is logged only when tracing is on and the text
            // is not empty; Da still receives the bytes and the error is rethrown.
            if (this.debugTrace && this.q(this.Y()) > 0)
            {
               this.Dq("Error received from server.");
               this.Dq(this.Y());
            }
            this.Da(this.Wy());
            throw error;
         }
         this.Dq("Response received from server.");
         // cwe is responseData, so the reply stored here is what ProcessTransactionResponse
         // parses.
         this.cwe.V(this.Y());
         if (this.k())
            this.Dq(responseData.u());
         this.Da(this.Wy());              
         return ProcessTransactionResponse();
      }
      
      /// <summary>
      /// Session variant: type 0 starts a session and clears the saved context, type 1 sends a
      /// payload within the session, and type 2 ends it. Types 1 and 2 need the context saved by a
      /// type 0 reply, type 1 also needs a payload, and any other type throws 508.
      /// </summary>
      public int B(string payload, int length, int sessionType)
      {
         BitPad request = new BitPad();
         o.h();
         b.h();
         cwf.h(true);
         o.d(payload, (int) length);

         this.SD(o);         
         this.UU(request, "\'http://www.datawire.net/xmldtd/dwxmlapi3.dtd\'");
         switch (sessionType)
         {
            case 0:
               this.Dq("Building Initiate Session request");
               sessionContext.N();
               request.p("<InitiateSession>\n");
               cwf.J(request, "ServiceID", this.V());
               break;
            case 1:
               this.Dq("Building Session Payload transaction.");
               if (sessionContext.J() == 0) throw new ru(552, "Cannot send settlement record without a Session Context.");
               // Only session transactions need a payload; initiate and terminate may be sent with
               // length 0.
               if (length == 0) throw new ru(553, "Cannot send empty payload in session transaction.");
               request.p("<SessionTransaction>\n");
               cwf.a(request, "SessionContext", sessionContext);
               break;
            case 2:
               this.Dq("Building Terminate Session request.");
               if (sessionContext.J() == 0) throw new ru(552, "Cannot send session transaction without a context.");
               request.p("<TerminateSession>\n");
               cwf.a(request, "SessionContext", sessionContext);
               break;
            default:
               throw new ru(508, "Invalid session type.");

         }
         // With length 0 the Payload element is left out entirely rather than sent empty.
         if (length > 0)
         {
            request.p("<Payload");
            if (base64Payloads)
            {
               request.p(" Encoding=\"base64\"");
            }
            request.m('>');
            request.Y(o.F(), (int) o.i());
            request.p("</Payload>\n");
         }
         // Closing tag follows the same switch as the opening one, so both always match for types
         // 0..2.
         switch (sessionType)
         {
            case 0:
               request.p("</InitiateSession>\n");
               break;
            case 1:
               request.p("</SessionTransaction>\n");
               break;
            case 2:
               request.p("</TerminateSession>\n");
               break;
            default:
               throw new ru(508, "Invalid session type.");
         }
         request.p("</Request>");
         this.Dq("Sending Session Transaction");
         if (k())
            this.Dq(request.o());
         Dz(request.e());
         this.J(request);
         return this.PostSession((int) sessionType);
      }
      
      /// <summary>
      /// Reads ReturnCode and Payload from the reply, decodes the payload and hands it to Dm before
      /// checking Status. A Status failure is rethrown as 530 with its message, and a ReturnCode
      /// other than "000" then throws 531.
      /// </summary>
      public virtual int ProcessTransactionResponse()
      {
         Cu document = new Cu(null, new object());
         document.vD(true);
         document.vG(responseData.u());
         returnCode.k(cwg.L(document, "/Response/TransactionResponse/ReturnCode"));         
         b.V(cwg.L(document, "/Response/TransactionResponse/Payload"));
         if (base64Payloads)
         {
            b.J();
         }
         else
         {
            SS(b);
         }
         Dm(b.u());
         try
         {
            // Status is checked after Dm has seen the payload, so subclasses receive the payload
            // even from a reply that then fails.
            x(document);
         }
         catch (ru error)
         {
            BitPad message = new BitPad();
            message.k(error.F());
            throw new ru(530, message.o());
         }
         // C() gives the code as a number for the message lookup; for example 205 maps to the
         // no-response text.
         if (!returnCode.x("000")) throw new ru(531, GetReturnCodeMessage((int) returnCode.C()));
         return 0;
      }
      
      private int ProcessSessionResponse(int sessionType)
      {
         // An empty reply throws 520 before any XML parsing.
         if (responseData.i() == 0) throw new ru(520, "Empty response returned from host.");
         Cu document = new Cu(null, new object());
         document.vD(true);
         document.vG(responseData.u());
         // Here Status is checked before ReturnCode, unlike ProcessTransactionResponse.
         x(document);
         switch (sessionType)
         {
            case 0:
               returnCode.k(cwg.L(document, "/Response/InitiateSessionResponse/ReturnCode"));
               if (!returnCode.x("000")) throw new ru(531, this.GetReturnCodeMessage((int) returnCode.C()));
               // The context saved from an initiate reply is what the later type 1 and 2 requests
               // in B require.
               cwg.h(document, "/Response/InitiateSessionResponse/SessionContext", sessionContext);
               b.V(cwg.L(document, "/Response/InitiateSessionResponse/Payload"));
               break;
            case 1:
               returnCode.k(cwg.L(document, "/Response/SessionTransactionResponse/ReturnCode"));
               if (!returnCode.x("000")) throw new ru(531, this.GetReturnCodeMessage((int) returnCode.C()));
               b.V(cwg.L(document, "/Response/SessionTransactionResponse/Payload"));
               break;
            case 2:
               returnCode.k(cwg.L(document, "/Response/TerminateSessionResponse/ReturnCode"));
               if (!returnCode.x("000")) throw new ru(531, this.GetReturnCodeMessage((int) returnCode.C()));
               b.V(cwg.L(document, "/Response/TerminateSessionResponse/Payload"));
               break;
            default:
               throw new ru(508, "Invalid session type.");

         }
         // The payload is decoded only when present; an empty one leaves b empty.
         if (b.i() > 0)
         {
            if (base64Payloads)
            {
               b.J();
            }
            else
            {
               SS(b);
            }
         }
         return 0;
      }
      
      public virtual int Dm(string payload)
      {
         return 0;
      }
      
      public int x(Cu document)
      {
         try
         {
            // The Status element must exist; an error while selecting it is replaced by 529.
            document.vH("/Response/Status");
         }
         catch (ru)
         {
            throw new ru(529, "No Status returned in the response.");
         }
         // The first attribute of Status must be StatusCode, or the call throws 529.
         if ((object) document.vc(0) == (object) null || this.B(document.vc(0), "StatusCode") != 0) throw new ru(529, "No StatusCode attribute returned in Status tag.");
         statusCode.k(document.vf(0));
         // OK and Retry both count as success; any other value throws 530, and the error text is
         // built from the status value and the element text with entities decoded.
         if (statusCode.i("OK") || statusCode.i("Retry")) return 0;
         else
         {
            BitPad message = new BitPad();
            message.k("\'");
            message.p(statusCode.o());
            message.p("\' StatusCode returned by server: ");
            DecodeEntities(document.cW(), message);
            throw new ru(530, message.o());
         }
      }
      
      public string GetReturnCodeMessage(int code)
      {
         switch (code)
         {
            // 0 maps to an empty message, and codes missing from the table get the generic
            // unknown-code text.
            case 0 : return "";
            case 200 : return "Host Busy. The processor's Host is busy and is currently unable to service this request.";
            case 201 : return "The processor's Host is currently unavailable.";
            case 202 : return "Host Connect Error. Could not connect to the processor's Host.";
            case 203 : return "Host Drop. The processor's Host disconnected during the transaction before sending a response.";
            case 204 : return "An error was encountered while communicating with the processor's Host.";
            case 205 : return "No response from the processor's Host.";
            case 206 : return "Host Send Error. An error was encountered when sending the request to the processor and the Host daemon cannot continue sending packets to the processor because the connection is broken.";
            case 405 : return "Vxn Timeout. The request could not be processed.";
            case 505 : return "Network Error. The request could not be processed.";
            case 6 : return "Session Timeout.";
         }
         return "Unknown Datawire Return Code.";
      }
      
      public virtual int UU(BitPad request, string dtdLocation)
      {
         // Sets the text/xml content type and restarts the request buffer with k, so any earlier
         // content is replaced.
         this.ha("text/xml");
         request.k("<?xml version=\'1.0\' encoding=\'UTF-8\'?>\n");
         request.p("<!DOCTYPE Request PUBLIC \'-//Datawire Communication Networks/NC//TDT VXN XML Version 3.0//EN\' ");
         request.p(dtdLocation);
         request.p(">\n");
         request.p("<Request Version=\'3\' ClientTimeout=\'");
         request.w(this.R());
         request.p("\'>\n");
         request.p("<ReqClientID>\n");         
         BitPad auth = new BitPad();
         FieldList paddedTerminalId = new FieldList();
         // Auth is "merchant|terminal", for example "123|456". On platform 3 it is prefixed with
         // the group ID and the terminal ID is replaced by its copy padded through cwf.m to 8 with
         // '0'.
         if (this.J() == 3)
         {
            auth.k(i());
            cwf.m(paddedTerminalId, s(), 8, '0', 2);
         }
         auth.p(w());
         auth.m('|');
         if (this.J() == 3)
         {
            auth.p(paddedTerminalId.u());
         }
         else
         {
            auth.p(s());
         }         
         // On platform 3 an empty Datawire ID still goes out as an explicit empty DID element, so
         // the request carries the tag even before an ID is assigned. Other platforms emit DID
         // through the cwf.
         if (this.J() == 3 && q(this.d()) == 0)
         {
            request.p("<DID></DID>\n");
         }
         else
         {
            cwf.J(request, "DID", this.d());
         }                  
         cwf.J(request, "App", this.h());
         cwf.a(request, "Auth", auth);
         // Sc returns "" in Za and the transaction number in ZK, so the ClientRef comes from the
         // subclass.
         cwf.J(request, "ClientRef", this.Sc());
         request.p("</ReqClientID>\n");
         return 0;
      }
      
      protected internal virtual int St()
      {
         // Hook for subclasses that parse key replies; ZK overrides it, and the base returns 0
         // without reading anything.
         return 0;
      }
      
      public virtual int Sf()
      {
         // Checks run in this order and the first failure throws 593; the group ID is required
         // only on platform 3.
         if (merchantNumber.x("")) throw new ru(593, "You must specify a MerchantNumber (MID).");
         if (terminalId.x("")) throw new ru(593, "You must specify a MerchantTerminalId (TID).");
         if (serviceId.x("")) throw new ru(593, "You must specify a ServiceId.");
         if (this.q(this.Sc()) == 0) throw new ru(593, "You must specify a unique TransactionNumber (ClientRef).");
         if (this.J() == 3 && groupId.x("")) throw new ru(593, "You must specify a GroupId.");
         return 0;
      }
   }
}
