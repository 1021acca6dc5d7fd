/*
 * Runs one QUIC connection. Execute serializes connect, send, stream-close and disconnect requests
 * under base.L, while a background sender thread (SenderLoop) queues BLOCKED and ACK frames,
 * checks the loss timer and sends at most one packet per pass from the Initial, Handshake or
 * application space. Incoming datagrams enter through U, are parsed into packets and dispatched
 * frame by frame in ProcessPacket, which moves the state field H from StateInitial through
 * StateHandshake to StateConnected. Outgoing work sits in three lists: cho holds whole
 * Initial/Handshake packets, chn holds loose frames, and chm holds streams with data, deduplicated
 * through chl. Reset rebuilds the per-connection objects and runs in the constructor and before
 * each connect.
 */
using System;
using System.Collections;
using System.Threading;

namespace landeRia
{
    internal partial class Fm : GW
	{
		/// <summary>
		/// Values stored in H. StateNone also serves as the stop signal for SenderLoop, which runs
		/// only while H differs from it.
		/// </summary>
		private const int StateNone = 0;
		private const int StateInitial = 1;
		private const int StateRetry = 2;
		private const int StateHandshake = 3;
		private const int StateConnected = 4;
		private const int StateClosing = 5;
		private const int StateClosed = 7;

		/// <summary>
		/// Sets defaults and then calls Reset, which replaces most of the per-connection objects
		/// created here. A non-null callback makes P() false: U then ignores incoming datagrams,
		/// and SendPacket hands each encoded datagram to callback.W instead of writing it itself.
		/// </summary>
		public Fm(object owner, object settings, xy callback) : base(owner, settings)
		{
			cgy = null;
			this.X = 1L;
			this.T = false;
			this.J = null;
            this.cgz = new FG();
			this.A = null;
            this.cha = new Fz();
			this.chb = null;
			this.chc = null;
			this.chd = null;
			this.che = new xn();
			this.chf = null;
			this.p = null;
            this.chg = false;
			this.H = StateNone;
			this.chh = null;
			this.W = 0;
			this.chi = true;
			this.chj = false;
			this.chk = false;
			this.chl = new Hashtable();
			this.chm = new SPC();
			this.chn = new SPC();
			this.cho = new SPC();
			this.G = false;
			this.chp = false;
			this.chq = -1L;
			this.chr = -1L;
			this.chs = -1L;
			// Token written into every Initial packet by CreateInitialPacket; a verified RETRY
			// replaces it with the token the RETRY carried.
			this.cht = vU.E;
			// chu and chv are passed to the xt constructor in Reset; chw and chx are only returned
			// by m() and j().
			this.chu = 524288L;
			this.chv = 15728640L;
			this.chw = 524288L;
			this.chx = 6291456L;
			this.chy = false;
			this.chz = true;
			this.cia = true;
			this.cib = true;
			this.cic = true;
			this.E = true;
			this.cid = true;
			this.O = 0;
			// Default for MaxCloseDelay, in seconds; CloseConnection multiplies it by 1000 to cap
			// its drain wait.
			this.r = 3;
			// Single 1500-byte buffer that SendPacket clears and reuses for every outgoing packet,
			// so encoding must stay under base.L.
			this.cie = new xP(new byte[1500]);
			this.cif = new GA();
			this.cig = new GA();
			this.cih = new SPC();
			this.cii = new SPC();
			this.cij = 0L;
			this.cik = null;
			this.y = 0;
			this.cil = 0;
			this.cim = false;
			this.I = false;
			this.cin = 0L;
            this.cgy = callback;

            this.Reset();
		}

		public SPC w()
		{
			return this.chb.P();
        }

        /// <summary>
        /// Only StateConnected counts; Handshake or Closing states report false.
        /// </summary>
        public bool Y()
		{
			return this.H == StateConnected;
		}


		public void P(string value)
		{
			this.J.Y(value);
        }
            
		public int q()
		{
			return this.cgz.cip;
		}

		public long m()
		{
			return this.chw;
		}

		public long j()
		{
			return this.chx;
		}

		/// <summary>
		/// Restores the ConnectionTimeout, UseBidirectionalStream and MaxCloseDelay defaults, then
		/// rebuilds connection state. Other settings such as KeepAlive and the log flags keep their
		/// values.
		/// </summary>
		public override void Ik()
		{
			this.O = 0;
			this.cid = true;
		    r = 3;
            this.Reset();
		}
			
		/// <summary>
		/// Disconnecting is a no-op unless the handshake has completed.
		/// </summary>
		public void K()
		{
			if (this.Y())
			{
                this.Execute(1);
			}
		}

		/// <summary>
		/// Opens a stream whose direction follows the UseBidirectionalStream setting (cid). chb.a
		/// returns null when no further stream may be created, which becomes error 202. The new
		/// stream's id is returned.
		/// </summary>
		public long i()
		{
			mx stream = this.chb.a(this.cid, this.P());
			if (stream == null)
			{
				throw new vC(202, "The number of streams created exceeded the maximum allowed value");
			}
			return stream.j();
		}

		/// <summary>
		/// Same as i() but always passes false, so the stream kind does not depend on the
		/// UseBidirectionalStream setting.
		/// </summary>
		public long d()
		{
			mx stream = this.chb.a(false, this.P());
			if (stream == null)
			{
				throw new vC(202, "The number of streams created exceeded the maximum allowed value");
			}
			return stream.j();
		}

		public void Q(long streamId, byte[] data, int offset, int length)
		{
			// A null or empty array returns without sending anything; offset and length are not
			// checked here.
			if (data == null || data.Length == 0)
			{
				return;
			}
			this.S(streamId, data, offset, length, false);
		}

		/// <summary>
		/// Execute takes only an action code, so the arguments are parked in fields that action 2
		/// reads once it holds the lock.
		/// </summary>
		public void S(long streamId, byte[] data, int offset, int length, bool fin)
		{
			this.cij = streamId;
			this.cik = data;
			this.y = offset;
			this.cil = length;
			this.cim = fin;
			this.Execute(2);
		}
			
		public void o(long streamId, byte[] data, int offset, int length, bool fin)
		{
			this.I = true;
			try
			{
				this.S(streamId, data, offset, length, fin);
			}
			finally
			{
				this.I = false;
			}
		}

		public void d(long streamId, long errorCode)
		{
			this.cij = streamId;
			this.cin = errorCode;
			this.Execute(4);
		}
			
		/// <summary>
		/// Ignored when already connected; otherwise the host and port are stored before action 0
		/// runs the handshake.
		/// </summary>
		public void j(string host, int port)
		{
			if (this.Y())
			{
				return;
			}
			this.SL(host);
			this.SP(port);
			this.Execute(0);
		}

        /// <summary>
        /// Idle check. chq is the idle timeout from cZ and chs is the last activity time, both on
        /// the SPE.K() clock. Example: chq 30000 and chs 1000 raise error 1005 once the clock
        /// passes 31000. chs is zeroed first, so the check stays off until activity sets it again.
        /// </summary>
        internal override void TX(int timeout)
        {
            base.TX(timeout);
            if (this.chq > 0 && this.chs > 0)
            {
                if ((this.chq + this.chs) < SPE.K())
                {
                    this.chs = 0;
                    throw new vC(1005, "Idle timeout");
                }
            }
        }

		/// <summary>
		/// Reads or writes a named setting: when setting.d() is true the current value is returned
		/// as a string, otherwise the value is stored and "" is returned. The SSL names are
		/// read-only and come from J.MS(); SSLNegotiatedCipherEncAlg returns the
		/// SSLNegotiatedCipher entry. Names not handled here go to the base class.
		/// </summary>
		protected internal override string TT(vE setting)
		{
			if (setting.h("ConnectionTimeout"))
			{
				if (setting.d())
				{
					return this.O.ToString();
				}
				this.O = setting.P();
				return "";
			}
            else if (setting.h("IdleTimeout"))
            {
                if (setting.d())
                {
                    return this.cgz.h.ToString();
                }
                this.cgz.h = setting.P();
                return "";
            }
            else if (setting.h("KeepAlive"))
			{
				if (setting.d())
				{
					return this.chy ? "True" : "False";
				}
				this.chy = setting.C();
				return "";
			}
			else if (setting.h("LogCongestionControl"))
			{
				if (setting.d())
				{
					return this.chz ? "True" : "False";
				}
				this.chz = setting.C();
				return "";
			}
			else if (setting.h("LogFlowControl"))
			{
				if (setting.d())
				{
					return this.cia ? "True" : "False";
				}
				this.cia = setting.C();
				return "";
			}
			else if (setting.h("LogRTT"))
			{
				if (setting.d())
				{
					return this.cib ? "True" : "False";
				}
				this.cib = setting.C();
				return "";
			}
			else if (setting.h("LogLossDetection"))
			{
				if (setting.d())
				{
					return this.cic ? "True" : "False";
				}
				this.cic = setting.C();
				return "";
			}
			else if (setting.h("LogReceivedPackets"))
			{
				if (setting.d())
				{
					return this.E ? "True" : "False";
				}
				this.E = setting.C();
				return "";
			}
			else if (setting.h("UseBidirectionalStream"))
			{
				if (setting.d())
				{
					return this.cid ? "True" : "False";
				}
				this.cid = setting.C();
				return "";
			}
			else if (setting.h("MaxCloseDelay"))
			{
				if (setting.d())
				{
					return this.r.ToString();
				}
				this.r = setting.P();
				return "";
            } else if (setting.d() && (setting.h("SSLNegotiatedVersion") || setting.h("SSLNegotiatedCipher") ||
                        setting.h("SSLNegotiatedCipherEncAlg") || setting.h("SSLNegotiatedCipherSuite") ||
                        setting.h("SSLNegotiatedKeySize") || setting.h("SSLNegotiatedKeyExchange") ||
                                setting.h("SSLNegotiatedKeyExchangeSize")))
            {
                // With no J or no negotiated table yet, every SSL setting reads as an empty
                // string.
                Hashtable negotiated = null;
                if (this.J != null)
                    negotiated = this.J.MS();
                if (negotiated == null)
                    return "";

                if (setting.h("SSLNegotiatedCipherEncAlg") && negotiated.ContainsKey("SSLNegotiatedCipher"))
                    return (string) vi.X(negotiated, "SSLNegotiatedCipher");

                if (!negotiated.ContainsKey(setting.K()))
					return "";
                else
                    return (string) vi.X(negotiated, setting.K());

            } else
			{
				return base.TT(setting);
			}
		}

		/// <summary>
		/// True when no callback was supplied; U parses input and HANDSHAKE_DONE is honoured only
		/// in this mode.
		/// </summary>
		protected internal bool P()
		{
			return this.cgy == null;
		}

		/// <summary>
		/// One datagram may hold several packets, so parsing repeats while the reader has bytes
		/// left. Host and port are taken from every datagram. Any exception escaping the loop is
		/// passed to s.
		/// </summary>
		public override void U(byte[] datagram, string host, int port)
		{
			try
			{
				xP reader = new xP(datagram);
				this.SL(host);
				this.SP(port);
				if (this.P())
				{
					while (reader.TT() > 0)
					{
						// Until the handshake is complete (chj), a packet whose key is not ready
						// yet is stored whole in cih (type 224, J.ME() false) or cii (type 64,
						// J.Mk() false). The loop then stops, because PG replays the whole
						// datagram later.
						if (!this.chj)
						{
							int packetType = mU.N(reader);
							if (packetType == 224 && !this.J.ME())
							{
								this.cih.Add(vk.O(datagram));
								this.m("Queueing handshake packet (" + datagram.Length.ToString() + "bytes) for later decryption");
								break;
							}
							else if (packetType == 64 && !this.J.Mk())
							{
								this.cii.Add(vk.O(datagram));
								this.m("Queueing app packet (" + datagram.Length.ToString() + "bytes) for later decryption");
								break;
							}
						}

                        mU packet = null;

						try
						{
							// A packet that cannot be parsed is logged, and the rest of the
							// datagram is abandoned.
							packet = mU.TI(reader, this.J);
						}
						catch (Exception ex)
						{
							this.C(vC.j(ex), "Failed to parse the received packet: " + vC.d(ex));
							break;
						}
						this.ProcessPacket(packet);
					}
				}
			}
			catch (Exception ex)
			{
				this.s(ex);
			}
		}

		/// <summary>
		/// Every action runs under base.L, so it is serialized with SenderLoop and with the public
		/// calls. Codes: 0 connect, 1 disconnect, 2 send the parked stream data, 4 close the parked
		/// stream.
		/// </summary>
		private void Execute(int action)
		{
			lock (base.L)
			{
				this.TJ();
				switch (action)
				{
				case 0:
                    if (this.Y())
					{
						return;
					}
					this.b("Start to connect to the remote server");
					this.Reset();
				    // Connect deadline: 60000 by default, or O seconds, else t() seconds. Example:
				    // O = 10 gives now + 10000, and the t() value is then not consulted.
				    long timeout = SPE.K() + 60000L;
					if (this.O > 0)
					{
						timeout = SPE.K() + this.O * 1000;
					}
					else
					{
						if (((WO)this).t() > 0)
						{
							timeout = SPE.K() + ((WO)this).t() * 1000;
						}
					}
                    // The state must be StateInitial before N(null), because N builds the first
                    // Initial flight from H.
                    this.H = StateInitial;
					// The sender thread starts only when Gj.i() is false.
					if (!((Gj)this).i())
					{
						this.j(true);
						this.StartSenderThread();
					}
					this.N(null);
					// Waits until ProcessPacket sees HANDSHAKE_DONE and sets StateConnected;
					// failing that by the deadline raises error 201.
					while (!this.Y() && SPE.K() < timeout)
					{
						this.TI();
					}
					if (!this.Y())
					{
						throw new vC(201, "Connection timeout");
					}
					this.b("Connected to the remote server successfully");
					return;
				case 2:
					if (!this.Y())
					{
						throw new vC(1006, "Action impossible while not connected.");
					}
					mx stream = this.chb.C(this.cij);
					if (stream == null)
					{
						throw new vC(202, "invalid stream id");
					}
					if (!this.I && ((WO)this).t() > 0)
					{
						this.SendStreamDataBlocking(stream, this.cik, this.y, this.cil, this.cim);
						return;
					}
					this.SendStreamData(stream, this.cik, this.y, this.cil, this.cim);
					return;
				case 4:
					this.b("Close stream: " + this.cij.ToString() + ", Error: " + this.cin.ToString());
					mx closingStream = this.chb.C(this.cij);
					if (closingStream == null)
					{
						throw new vC(202, "invalid stream id");
					}
					// For a stream where dY() holds, the error code is recorded and the stream is
					// queued. The wait ends once BuildApplicationPacket has emitted its closing
					// frames and removed it from chb. The stream is then removed by id in every
					// case.
					if (closingStream.dY())
					{
						closingStream.g(this.cin);
						this.QueueStream(closingStream);
						while (this.chb.C(closingStream.j()) != null)
						{
							this.TI();
						}
					}
					this.chb.t(closingStream.j());
					return;
				case 1:
					this.b("Start to disconnect from the remote server");
					// The frame type 29 matches FrameCode.APPLICATION_CLOSE; it carries code 0 and
					// an empty reason.
					mj closeFrame = new mj(29, 0L, "", 0);
                    this.CloseConnection(true, closeFrame);
                    this.b("Disconnect from the remote server successfully");
					return;
				}
			}
		}

		/// <summary>
		/// Writes in slices. sent grows by stream.O() after each stream.P call. Example: length
		/// 10000 and a first call that accepts 4000 leave sent at 4000, so the next call starts at
		/// offset+4000 with 6000 left. Error 135 waits for stream.e() and retries; any other error
		/// propagates. After all data is sent, or once stream.m() holds, TI is pumped while
		/// stream.dd() remains true.
		/// </summary>
		private void SendStreamDataBlocking(mx stream, byte[] data, int offset, int length, bool fin)
		{
			int sent = 0;
			while (true)
			{
				if (sent >= length || stream.m())
				{
					if (!stream.dd())
					{
						break;
					}
					this.TI();
				}
				else
				{
					try
					{
						// The stream is queued before writing so that the sender thread serves
						// whatever the write leaves pending; QueueStream ignores streams already
						// queued.
						this.QueueStream(stream);
						stream.P(data, offset + sent, length - sent, fin);
					}
					catch (vC error)
					{
						if (error.W() != 135)
						{
							throw error;
						}
						while (!stream.e())
						{
							this.TI();
						}
					}
					sent += stream.O();
				}
			}
		}

		private void SendStreamData(mx stream, byte[] data, int offset, int length, bool fin)
		{
			this.QueueStream(stream);
			stream.P(data, offset, length, fin);
		}

		private void ReportFailure(string message)
		{
		}
		    
		/// <summary>
		/// Closes the connection locally (sending closeFrame) or on a peer's close. The sender
		/// thread is stopped first so that it cannot interleave packets with the close. The finally
		/// block always clears the streams, releases the socket via base.j(false), sets StateClosed
		/// and reports the close code and reason through TT.
		/// </summary>
		private void CloseConnection(bool local, mj closeFrame)
		{
			try
			{
				this.StopSenderThread();
				if (local)
				{
                    this.SendPacket(this.CreateShortPacket(closeFrame));
                    this.H = StateClosing;
				}
				else
				{
					// A peer close that arrives before the connection is up returns quietly. When
					// connected it is raised as an exception carrying the peer's code and reason,
					// and the finally block still runs.
					if (!this.Y())
					{
						return;
					}
					throw new vC((int)closeFrame.L, closeFrame.BJ());
				}
				// Drain period: three times che.IQ of the peer parameter v (0 before peer
				// parameters exist), capped at r seconds when r is not negative. Example: IQ 400
				// gives 1200; with r = 1 the cap brings it to 1000.
				long delay = 3L * this.che.IQ((this.cB() == null) ? 0 : this.cB().v);
				if (this.r >= 0 && delay > this.r * 1000)
				{
                    delay = this.r * 1000;
				}
				long deadline = delay + SPE.K();
				while (SPE.K() < deadline)
				{
					this.TI();
				}
			}
			finally
			{
				try
				{
					this.chb.s();
				}
				catch (Exception)
				{
				}
				try
				{
					base.j(false);
				}
				catch (Exception)
				{
				}
				// Set after cleanup so that observers of H see StateClosed only once the streams
				// and socket are gone.
				this.H = StateClosed;
				this.TT((int)closeFrame.L, vk.Ig(closeFrame.J));
			}
        }

		private void ProcessPacket(mU packet)
		{
            // Verbose logging of every received packet when the log level is 2 or higher.
            if (this.A() >= 2)
			{
                this.Y("<==" + packet.ToString());
			}

            if (packet is mk)
            {
                // Initial packets with no frames, or arriving after PC(0) set G, are dropped
                // before any frame is handled.
                if (packet.m() == 0)
                {
                    this.Y("Receive Initial packet without any frames, drop it");
                    return;
                }
                if (this.G)
                {
                    this.Y("Receive Initial packet after the InitialKey has been discarded, drop it");
                    return;
                }
                mk initial = (mk) packet;
                this.cha.b(initial.P());
            }
            else
            {
                if (packet is mh)
                {
                    // Only the first RETRY, received while still in StateInitial, is processed;
                    // later ones are logged and ignored.
                    if (this.H != StateInitial)
                    {
                        this.C(1002, "Ignore duplicated RETRY packet.");
                        return;
                    }
                    // A fresh xb replaces the sent-packet tracking before the retried flight is
                    // built.
                    this.chc = new xb(this);
                    mh retry = (mh) packet;
                    this.cha.b(retry.P());
                    byte[] retryData = retry.K();
                    byte[] receivedTag = retry.m();
                    byte[] connectionId = this.cha.x();
                    // The tag is recomputed by J.C from the connection id and the RETRY contents
                    // and compared with vm.D. On a mismatch the method returns without changing
                    // state or token.
                    byte[] computedTag = this.J.C(connectionId, retryData);
                    if (!vm.D(receivedTag, computedTag))
                    {
                        this.ReportFailure("Failed to verify RETRY INTEGRITY TAG. Abort the connection.");
                        return;
                    }
                    // Stores the RETRY token and switches to StateRetry, so that N(null) rebuilds
                    // an Initial that carries the token.
                    this.cht = retry.i();
                    this.H = StateRetry;
                    this.N(null);
                    return;
                }
                if (packet is mC)
                {
                    // Handshake packets after PC(1) set chp are dropped; otherwise the first one
                    // moves the state to StateHandshake.
                    if (this.chp)
                    {
                        this.Y(
                            "Receive Handshake packet after the HandshakeKey has been discarded, drop it");
                        return;
                    }
                    this.H = StateHandshake;
                }
                else if (packet is mn)
                {
                    // A version negotiation packet is logged and then ends processing with error
                    // 1999.
                    this.C(0, "Version negotiate is not supported, drop the connect");
                    throw new vC(1999, "Unsupported QUIC version");
                }
            }

            SPC frames = packet.O();
            for (int index = 0; index < frames.Count; index++)
            {
                var frame = (xC)frames[index];
                switch (frame.q())
                {
                    case FrameCode.ACK:
                        // An ACK in space 1 sets chk, which lets cn() report true before the
                        // handshake completes.
                        if (packet.BJ() == 1)
                        {
                            this.chk = true;
                        }
                        this.chc.w(packet.BJ(), (xx)frame, SPE.K());
                        break;
                    case FrameCode.ACK_ECN:
                        this.C(1999, "Receive unsupported frame: ACK_ECN");
                        break;
                    case FrameCode.RESET_STREAM:
                        var resetFrame = (xm) frame;
                        var resetStream = this.chb.C(resetFrame.L);
                        if (resetStream == null)
                        {
                            this.C(1001,
                                "Received a RESET_STREAM for an unknow stream: " + resetFrame.L.ToString());
                        }
                        else
                        {
                            resetStream.K(resetFrame);
                        }
                        break;
                    case FrameCode.STOP_SENDING:
                        var stopFrame = (xG) frame;
                        // The packets returned by chc.w are passed to PP. The stream is removed
                        // from chl and its first entry in chm, so the sender stops serving it.
                        var ackedPackets = this.chc.w(stopFrame.J);
                        var stoppedStream = this.chb.C(stopFrame.J);
                        if (stoppedStream == null)
                        {
                            this.C(1001,
                                "Received a STOP_SENDING for an unknow stream: " + stopFrame.J.ToString());
                        }
                        else
                        {
                            PP(ackedPackets);
                            stoppedStream.d(stopFrame);
                            this.chl.Remove(stoppedStream.j());
                            for (int i = 0; i < this.chm.Count; i++)
                            {
                                var queued = (mx) this.chm[i];
                                if (queued.j() == stoppedStream.j())
                                {
                                    this.chm.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                        break;
                    case FrameCode.CRYPTO:
                        var cryptoFrame = (xz)frame;
                        if (packet is mk || packet is mC)
                        {
                            // CRYPTO data is reassembled per space: Initial into cif, Handshake
                            // into cig. R returns -1 for duplicates and 1 for gaps; any other
                            // result means contiguous bytes are ready in BG().
                            GA buffer = (packet is mk) ? this.cif : this.cig;
                            int result = buffer.R(cryptoFrame.h, cryptoFrame.J);
                            if (result == -1) //duplicated
                            {
                                this.Y("Duplicated Crypto frame: " + cryptoFrame.ToString());
                            }
                            else if (result == 1) //out of order
                            {
                                this.Y("Out of order Crypto frame: " + cryptoFrame.ToString());
                            }
                            else
                            {
                                byte[] cryptoData = buffer.BG();
                                this.J.K(cryptoData);
                                // When the assembled Initial data length equals cif.BT(), PG(1)
                                // replays Handshake packets that were queued while their key was
                                // missing.
                                if (packet is mk && this.cif.BT() == cryptoData.Length)
                                {
                                    this.PG(1);
                                }
                                // Handshake CRYPTO data triggers cZ, which reads the peer's
                                // transport parameters.
                                if (packet is mC)
                                {
                                    cZ();
                                }
                            }
                        }
                        if (packet is mi)
                        {
                            this.B(1001, "Ignore CRYPTO frame in the 0RTT packet.");
                        }
                        break;
                    case FrameCode.NEW_TOKEN:
                        if (this.P())
                        {
                            this.Y("Receive NEW_TOKEN frame, ignore it");
                        }
                        else
                        {
                            this.B(1001, "Ignore NEW_TOKEN frame sent by the client.");
                        }
                        break;
                    case FrameCode.STREAM_LENPOS:
                    case FrameCode.STREAM_LENPOS_FIN:
                    case FrameCode.STREAM_OFFSET:
                    case FrameCode.STREAM_OFFSET_FIN:
                    case FrameCode.STREAM_OFFSET_LENPOS:
                    case FrameCode.STREAM_OFFSET_LENPOS_FIN:
                    case FrameCode.STREAM:
                    case FrameCode.STREAM_FIN:
                        var streamFrame = (mS) frame;
                        var stream = this.chb.C(streamFrame.J);
                        // A STREAM frame for an unknown id opens a new stream unless chb.R reports
                        // the id as already used, in which case the frame is ignored.
                        if (stream == null)
                        {
                            if (this.chb.R(streamFrame.J))
                            {
                                this.Y("Recv STREAM frame for an old stream: " + streamFrame.J.ToString() +
                                       ", ignore it");
                                break;
                            }
                            this.Y("Open stream: " + streamFrame.J.ToString());
                            stream = this.chb.s(streamFrame.J);
                            if (stream == null)
                            {
                                this.Y("Cannot create the stream for '" + streamFrame.J.ToString() + "'");
                                break;
                            }
                        }
                        // Io reports the stream when streamFrame.Y() is false or T is zero.
                        if (!streamFrame.Y() || streamFrame.T == 0L)
                        {
                            this.Io(streamFrame.J);
                        }
                        if (streamFrame.ckh.Length != 0)
                        {
                            // stream.Y returns data only when it can be delivered, and f passes it
                            // on. The receive window is credited with the frame's length even when
                            // nothing is delivered.
                            var streamData = stream.Y(streamFrame);
                            if (streamData != null)
                            {
                                this.f(streamFrame.J, streamData, 0, streamData.Length);
                            }
                            stream.g().IW(streamFrame.ckh.Length);
                        }
                        // FIN on a stream whose h() is 3 reports the end through IU and removes
                        // the stream.
                        if (streamFrame.K() && stream.h() == 3)
                        {
                            this.IU(streamFrame.J);
                            this.chb.t(streamFrame.J);
                        }
                        break;
                    case FrameCode.CONNECTION_CLOSE:
                    case FrameCode.APPLICATION_CLOSE:
                        var closeFrame = (mj) frame;
                        // Raises the peer's close as an exception once connected; U passes it to
                        // s.
                        this.CloseConnection(false, closeFrame);
                        break;
                    case FrameCode.MAX_DATA:
                        var maxData = (mA) frame;
                        p.P(maxData.h);
                        break;
                    case FrameCode.MAX_STREAM_DATA:
                        var maxStreamData = (mD) frame;
                        var targetStream = chb.C(maxStreamData.w);
                        if (targetStream != null)
                        {
                            targetStream.g().P(maxStreamData.B);
                        }
                        break;
                    case FrameCode.MAX_STREAMS_ID:
                        var maxStreams = (mL) frame;
                        // MAX_STREAMS limits only ever grow; values at or below the current limit
                        // are logged and ignored.
                        if (maxStreams.J > chb.m())
                        {
                            chb.P(maxStreams.J);
                        }
                        else
                        {
                            Y(
                                "Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
                        }
                        break;
                    case FrameCode.MAX_STREAMS_UNI:
                        var maxUniStreams = (mL) frame;
                        if (maxUniStreams.J > this.chb.Y())
                        {
                            chb.l(maxUniStreams.J);
                        }
                        else
                        {
                            Y(
                                "Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
                        }
                        break;
                    case FrameCode.DATA_BLOCKED:
                        // MAX_DATA is queued only when p.x() holds; the stream-level case below
                        // checks the stream's g().j().
                        if (this.p.x())
                        {
                            this.Y(false, -1L);
                        }
                        else
                        {
                            Y("Received a DATA_BLOCKED frame, but the receive window is large enough, ignore it");
                        }
                        break;
                    case FrameCode.STREAM_DATA_BLOCKED:
                        var blockedFrame = (mR)frame;
                        var blockedStream = chb.C(blockedFrame.J);
                        if (blockedStream == null)
                        {
                            C(1001,
                                "Received a STREAM_DATA_BLOCKED for an unknow stream: " +
                                blockedFrame.J.ToString());
                        }
                        else if (blockedStream.g().j())
                        {
                            Y(true, blockedFrame.J);
                        }
                        else
                        {
                            Y("Received a STREAM_DATA_BLOCKED frame for stream: " + blockedFrame.J.ToString() +
                              ", but the receive window is large enough, ignore it");
                        }
                        break;
                    case FrameCode.STREAMS_BLOCKED_ID:
                        this.B(1999, "Received STREAMS_BLOCKED frame");
                        break;
                    case FrameCode.STREAMS_BLOCKED_UNI:
                        this.B(1999, "Received STREAMS_BLOCKED frame");
                        break;
                    case FrameCode.NEW_CONNECTION_ID:
                        var newConnectionId = (mP)frame;
                        this.cha.l(newConnectionId.cki, newConnectionId.J);
                        break;
                    case FrameCode.RETIRE_CONNECTION_ID:
                        this.C(1999, "Receive unsupported frame: RETIRE_CONN_ID");
                        break;
                    case FrameCode.PATH_CHALLENGE:
                        this.C(1999, "Receive unsupported frame: PATH_CHALLENGE");
                        break;
                    case FrameCode.PATH_RESPONSE:
                        this.C(1999, "Receive unsupported frame: PATH_RESPONSE");
                        break;
                    case FrameCode.HANDSHAKE_DONE:
                        // Only a client without a callback honours HANDSHAKE_DONE: Uc discards
                        // handshake state, StateConnected releases the connect wait in Execute,
                        // and TJ(0, "OK") reports it.
                        if (this.P())
                        {
                            this.Uc();
                            this.H = StateConnected;
                            this.TJ(0, "OK");
                        }
                        else
                        {
                            this.B(1001, "Ignore HANDSHAKE_DONE frame sent by the client.");
                        }
                        break;
                }
            }
            // The packet is recorded with chd so that later ACK frames cover it. When an idle
            // timeout is active, the activity time chs is refreshed and chr is set to the same
            // value.
            this.chd.h(packet);
            if (this.chq > 0)
            {
                this.chs = SPE.K();
                this.chr = this.chs;
            }

        }

		/// <summary>
		/// B has an empty body here, so unless a subclass changes it the error only reaches the
		/// log.
		/// </summary>
		public void C(int code, string message)
		{
			this.B(code, message);
			this.b("ERROR: " + message);
        }

		/// <summary>
		/// Log levels: m writes at 3 (DEBUG), Y at 2 (VERB), b at 1 (INFO), each when A() is at
		/// least that level.
		/// </summary>
		public void m(string message)
		{
			if (this.A() >= 3)
			{
				this.k(3, message, "DEBUG");
			}
		}

		public void Y(string message)
		{
            if (this.A() >= 2)
            {
                this.k(2, message, "VERB");
			}
        }

		public void b(string message)
		{
			if (this.A() >= 1)
			{
				this.k(1, message, "INFO");
			}
		}

		/// <summary>
		/// The detailed log switches take effect only when cne is 3 or higher.
		/// </summary>
		public bool cw()
		{
			return this.cne >= 3 && this.chz;
		}

		public bool cc()
		{
			return this.cne >= 3 && this.cia;
		}

		public bool cU()
		{
			return this.cne >= 3 && this.cib;
		}

		public bool cY()
		{
			return this.cne >= 3 && this.cic;
		}

		public bool cq()
		{
			return this.cne >= 3 && this.E;
		}

        /// <summary>
        /// The thread's background flag follows bdt.
        /// </summary>
        private void StartSenderThread()
        {
            this.chh = new Thread(new ThreadStart(this.SenderLoop));
            this.chh.IsBackground = this.bdt;
            this.chh.Name = "QUIC-Sender-Thread";
            this.chh.Start();
        }

        /// <summary>
        /// Setting StateNone ends SenderLoop after its current pass; TI is pumped until the loop
        /// clears chh on exit.
        /// </summary>
        private void StopSenderThread()
        {
            H = StateNone;
            lock (base.L)
            {
                while (this.chh != null)
                    TI();
            }
        }

        /// <summary>
        /// Each pass holds base.L. It queues BLOCKED and ACK work, runs the loss timer, then sends
        /// at most one packet, because the || chains stop at the first success.
        /// </summary>
        private void SenderLoop()
        {
            while (H != StateNone)
            {
                lock (base.L)
                {
                    this.QueueBlockedFrames();
                    this.QueueAckFrames();
                    this.CheckLossTimer();
                    bool sent = false;
                    switch (this.W)
                    {
                        // W = 0 is the normal order: Initial, then Handshake, then application
                        // data once the handshake is complete (chj), or before that only a pending
                        // ACK.
                        case 0:
                            sent = this.TrySendPacket(0, false);
                            sent = sent || this.TrySendPacket(1, false);
                            if (this.chj)
                            {
                                sent = sent || this.TrySendPacket(2, false);
                            }
                            else
                            {
                                sent = sent || this.SendPendingAck();
                            }
                            break;
                        // W 1 to 3, set by a() on a PTO timeout, force a probe in Initial,
                        // Handshake or application space for a single pass.
                        case 1:
                            sent = this.TrySendPacket(0, true);
                            break;
                        case 2:
                            sent = this.TrySendPacket(1, true);
                            break;
                        case 3:
                            sent = this.TrySendPacket(2, true);
                            break;
                    }
                    this.W = 0;
                    // Keepalive: when nothing went out, KeepAlive (chy) is on and the idle
                    // deadline is less than 1000 away, a forced application packet is sent.
                    // Example: chq 30000 and chs 100000 at time 129500 leave 500, so the probe
                    // goes out.
                    if (!sent && this.chq > 0 && this.chs > 0 && this.chy)
                    {
                        long remaining = this.chq + this.chs - SPE.K();
                        if (remaining > 0L && remaining < 1000L)
                        {
                            sent = this.TrySendPacket(2, true);
                        }
                    }
                    if (!sent)
                    {
                        int sleep = this.GetSleepTime();
						if (sleep > 0)
						{
							vi.o(base.L, sleep);
						}
					}
				}
            }
            this.m("Sender thread exited.");
            this.chh = null;
		}

		/// <summary>
		/// No sleep before the handshake completes. After that the sleep is at most 20, or the time
		/// since chd.l() when that is shorter. Example: chd.l() 5 earlier gives 5; a result of zero
		/// or less means no sleep.
		/// </summary>
		private int GetSleepTime() //determine sleep time
		{
			if (!this.chj)
			{
				return 0;
			}
			long ackTime = this.chd.l();
			if (ackTime == 0L)
			{
				return 20;
			}
			return Math.Min(20, (int)(SPE.K() - ackTime));
		}

        /// <summary>
        /// Whether a packet of the given packet space was sent
        /// </summary>
        /// <param name="space">0 Initial, 1 Handshake, 2 1RTT</param>
        /// <param name="force">send a probe packet when nothing is pending</param>
        /// <returns></returns>
		private bool TrySendPacket(int space, bool force)
		{
			// A forced call returns true even when nothing was pending, because a probe is then
			// sent.
			if (space == 0 || space == 1)
			{
				if (this.SendCryptoSpacePacket(space, force))
				{
					return true;
				}
			}
			else if (space == 2 && this.SendApplicationPacket())
			{
				return true;
			}
			if (!force)
			{
				return false;
			}
			this.SendProbe(space);
			return true;
		}

		/// <summary>
		/// Takes the newest ACK in chn, scanning from the end, and sends it in its own short
		/// packet; CreateShortHeaderPacket may still add the current ACK from chd.
		/// </summary>
		private bool SendPendingAck()
		{
			xx ack = null;
			for (int index = this.chn.Count - 1; index >= 0; index--)
			{
				var frame = (xC)this.chn[index];
				if (frame is xx)
				{
					ack = (xx)frame;
					this.chn.RemoveAt(index);
					break;
				}
			}
			if (ack == null)
			{
				return false;
			}
			mU packet = this.CreateShortPacket(ack);
			this.SendPacket(packet);
			return true;
		}

		/// <summary>
		/// Sends the first queued packet of this space from cho. With none queued and force set,
		/// the packet chc.e returns for the space is rebuilt. Its last ACK frame is dropped, it
		/// gets a new packet number and it is sent in place of a probe.
		/// </summary>
		private bool SendCryptoSpacePacket(int space, bool force)
		{
			int index = this.FindPacketIndex(this.cho, space);
			mU packet;
			if (index < 0)
			{
				if (!force)
				{
					return false;
				}
				xD unacked = this.chc.e(space);
				if (unacked == null)
				{
					return false;
				}
                index = this.cho.Count;
				SPC frames = unacked.s().O();
				for (int i = frames.Count - 1; i >= 0; i--)
				{
					if (frames[i] is xx)
					{
						frames.RemoveAt(i);
						break;
					}
				}
				mU resent;
				if (space != 0)
				{
					resent = this.CreateHandshakePacket(frames);
				}
				else
				{
					resent = this.CreateInitialPacket(frames);
				}

			    if (this.cY())
			    {
			        this.m("PTO timeout during handshake, resent an unacked packet: " +
			               unacked.s().ToString());
			    }
                this.cho.Add(resent);
			}
			packet = (mU) this.cho[index];
			this.cho.RemoveAt(index);
			this.SendPacket(packet);
			return true;
		}

		private bool SendApplicationPacket()
		{
			mF packet = this.BuildApplicationPacket();
			if (packet == null)
			{
				return false;
			}
			this.SendPacket(packet);
			return true;
		}

		private mF BuildApplicationPacket()
		{
			// The packet budget is 1200 bytes, lowered to chf.d() when that is smaller. A budget
			// of zero or less allows exactly one ACK frame. Example: chf.d() 800 makes the budget
			// 800.
			int maxSize = 1200;
			int size = 0;
			var frames = new SPC();
			bool ackOnly = false;
			long window = this.chf.d();
			if (window <= 0L)
			{
				ackOnly = true;
            }
            else if (window < maxSize)
            {
				maxSize = (int)window;
			}
			// Pending frames are taken newest first, and the first one that would exceed the
			// budget stops the scan.
			for (int index = this.chn.Count - 1; index >= 0; index--)
			{
				var pending = (xC) this.chn[index];
				if (!ackOnly || pending is xx)
				{
					int frameSize = pending.e();
					if (size + frameSize > maxSize)
					{
						break;
					}
					frames.Add(pending);
					size += frameSize;
					this.chn.RemoveAt(index);
					if (ackOnly)
					{
						break;
					}
				}
			}
		    // Streams are served only when p.IQ() shows connection credit. Each round needs 128
		    // bytes free. Streams with no credit of their own (g().IQ() zero) are skipped, and the
		    // loop ends when none has credit.
		    if (this.p.IQ() > 0L && !ackOnly && this.chm.Count > 0)
		    {
		        while (this.chm.Count > 0)
		        {
                    if (128 + size > maxSize)
                    {
		                break;
		            }
		            int position = 0;
					mx stream = (mx) this.chm[position];
		            if (stream.g().IQ() == 0L)
		            {
		                while (stream.g().IQ() == 0L)
		                {
		                    position++;
		                    if (position >= this.chm.Count)
		                    {
		                        break;
		                    }
                            stream = (mx)this.chm[position];
                        }
		                if (position >= this.chm.Count)
		                {
		                    break;
		                }
		            }
		            this.chm.RemoveAt(position);
					int room = maxSize - size;
					mS streamFrame = stream.C(room);
					if (streamFrame != null)
					{
						frames.Add(streamFrame);
						size += streamFrame.e();
					}
					else if (stream.m())
					{
						SPC closing = stream.K();
						for (int i = 0; i < closing.Count; i++)
						{
							var frame = (xC) closing[i];
							frames.Add(frame);
							size += frame.e();
						}
                        this.IU(stream.j());
                        this.chb.t(stream.j());
					}
					// The stream goes back to the end of chm if it still has data (Y) or, when m()
					// holds, if it just produced a frame; otherwise it is removed from chl so that
					// QueueStream can add it again later.
					if ((!stream.m() && stream.Y()) || (stream.m() && streamFrame != null))
					{
						this.chm.Add(stream);
					}
					else
					{
						this.chl.Remove(stream.j());
					}
				}
			}
			if (frames.Count == 0)
			{
				return null;
			}
			return this.CreateShortHeaderPacket(frames);
        }

		/// <summary>
		/// A probe holds an xF frame and an xi frame, with 1199 passed for Initial and 3 for the
		/// other spaces.
		/// </summary>
		private void SendProbe(int space)
		{
			var frames = new SPC();
			frames.Add(new xF());
			mU packet = null;
			switch (space)
			{
			case 0:
				frames.Add(new xi(1199));
				packet = this.CreateInitialPacket(frames);
				break;
			case 1:
				frames.Add(new xi(3));
				packet = this.CreateHandshakePacket(frames);
				break;
			case 2:
				frames.Add(new xi(3));
				packet = this.CreateShortHeaderPacket(frames);
				break;
			}
			this.SendPacket(packet);
		}

		private void QueueBlockedFrames()
		{
			// When p.Y() holds, an mb frame with p.l() is queued, and each queued stream whose
			// window reports Y() gets an mR frame, the type ProcessPacket reads for
			// STREAM_DATA_BLOCKED.
			if (this.p.Y())
			{
				this.Pw(new mb(this.p.l()));
            }
			for (int index = 0; index < this.chm.Count; index++)
			{
				var stream = (mx) this.chm[index];
				if (stream.g().Y())
				{
					this.Pw(new mR(stream.j(), stream.g().l()));
				}
			}
		}

		private void QueueAckFrames()
		{
			// Before the handshake completes, Initial and Handshake ACKs go into cho as whole
			// packets; the application ACK is always a loose frame in chn.
			if (!this.chj)
			{
				xx initialAck = this.chd.q(0, true);
				if (initialAck != null)
				{
					this.cho.Add(this.CreateInitialAckPacket(initialAck));
				}
				xx handshakeAck = this.chd.q(1, true);
				if (handshakeAck != null)
				{
					this.cho.Add(this.CreateHandshakeAckPacket(handshakeAck));
				}
			}
			xx appAck = this.chd.q(2, true);
			if (appAck != null)
			{
				this.Pw(appAck);
			}
		}

		private void CheckLossTimer()
		{
			// chc.x is a deadline on the SPE.K() clock; zero disables it, and once it has passed
			// chc.Y() runs.
			long deadline = this.chc.x;
			if (deadline > 0L && SPE.K() > deadline)
			{
				this.chc.Y();
			}
		}

		/// <summary>
		/// Queues the flight for the current state. Initial and Retry ignore cryptoData and build
		/// from transport parameters; Handshake needs non-null cryptoData; Connected sends a short
		/// packet at once; other states do nothing.
		/// </summary>
		public void N(byte[] cryptoData)
		{
		    switch (this.H)
			{
			case StateInitial:
			case StateRetry:
                SPC initialFrames = new SPC();
                this.cgz.A = this.cha.h();

                this.Y("Transport Parameter: " + this.cgz.ToString());

                byte[] parameters = this.J.g(this.cgz);
                xz parametersFrame = new xz(0L, parameters);
                initialFrames.Add(parametersFrame);
                xx initialAck = this.chd.q(0, true);
                if (initialAck != null)
                {
                    initialFrames.Add(initialAck);
                }
                // The xi size is 1200 minus the parameter bytes and the ACK size. Example: 300
                // parameter bytes and a 10-byte ACK give xi(890).
                initialFrames.Add(new xi(1200 - parameters.Length - ((initialAck == null) ? 0 : initialAck.e())));
                mk initial = this.CreateInitialPacket(initialFrames);
                this.J.d(initial.s());
                this.cho.Add(initial);
				return;
			case StateHandshake:
				SPC handshakeFrames = new SPC();
				var handshakeCrypto = new xz(0L, cryptoData);
				handshakeFrames.Add(handshakeCrypto);
				xx handshakeAck = this.chd.q(1, true);
				if (handshakeAck != null)
				{
					handshakeFrames.Add(handshakeAck);
				}
				handshakeFrames.Add(new xi(1200 - cryptoData.Length - ((handshakeAck == null) ? 0 : handshakeAck.e())));
				mC handshake = this.CreateHandshakePacket(handshakeFrames);
				this.cho.Add(handshake);
				// A client without a callback discards the Initial space once its Handshake flight
				// is queued.
				if (this.P())
				{
					this.PC(0);
				}
				return;
			case StateConnected:
                var shortPacket = new mF();
                shortPacket.d(this.cha.N());
                ((mU) shortPacket).d(this.chc.K++);
                shortPacket.d(this.cha.N());
                this.SendPacket(shortPacket);
				return;
			default:
				return;
			}
        }

		private void SendPacket(mU packet)
		{
			try
			{
				// The shared buffer is cleared, the packet is encoded with J and then registered
				// with chc.
				this.cie.Q();
				packet.TL(this.cie, this.J);
				this.chc.q(packet);
				if (this.A() >= 2)
				{
					this.Y("==>" + packet.ToString());
				}
				if (this.cgy != null)
				{
					byte[] datagram = this.cie.TG();
					this.cgy.W(datagram, this.yf(), this.yw());
				}
				else
				{
					// Writes itself: waits while chi is false, and on error 135 clears chi and
					// retries. IW() sets chi back to true. Any exception from this method is
					// reduced to B(508).
					while (true)
					{
						try
						{
							while (!this.chi)
							{
								this.TI();
							}
							this.C(this.cie.TL(), 0, this.cie.A());
							break;
						}
						catch (vC error)
						{
							if (error.W() != 135)
							{
								throw error;
							}
							this.chi = false;
						}
					}
				}
				// The first packet with V() sent after a receive refreshes the idle timer chs and
				// clears chr, so later sends do not refresh it again.
				if (this.chr > 0L && packet.V())
				{
					this.chs = SPE.K();
					this.chr = 0L;
				}
			}
			catch (Exception)
			{
				this.B(508, "Failed to send packet.");
			}
		}

		/// <summary>
		/// Returns the index of the first packet of the space's type (mk, mC, mF), or -1 when none
		/// or the list is null or empty. Any other space value matches the first packet.
		/// </summary>
		private int FindPacketIndex(SPC packets, int space)
		{
			if (packets == null || packets.Count == 0)
			{
				return -1;
			}
			int index = 0;
			while (index < packets.Count)
			{
				var packet = (mU)packets[index];
				if (space == 0)
				{
					if (packet is mk)
					{
						break;
					}
				}
				else if (space == 1)
				{
					if (packet is mC)
					{
						break;
					}
				}
				else if (space == 2)
				{
					if (packet is mF)
					{
						break;
					}
				}
				else
				{
					break;
				}
				index++;
			}
			if (index >= packets.Count)
			{
				return -1;
			}
			return index;
		}

		private mk CreateInitialAckPacket(xC frame)
		{
			var frames = new SPC();
			frames.Add(frame);
            // The xi frame is sized 1200 minus the ACK frame's size.
            frames.Add(new xi(1200 - frame.e()));
            return this.CreateInitialPacket(frames);
		}

        private mk CreateInitialPacket(SPC frames)
		{
            var packet = new mk();
			packet.b(this.X);
			packet.R(this.cha.h());
			packet.O(this.cha.N());
			// Initial numbers come from chc.j, Handshake numbers from chc.b and short-header
			// numbers from chc.K, so each space counts on its own.
			packet.d(this.chc.j++);
			packet.IZ(this.cht);
			for (int index = 0; index < frames.Count; index++)
			{
				var frame = (xC)frames[index];
                packet.e(frame);
			}
			return packet;
		}

	    private mC CreateHandshakeAckPacket(xC frame)
	    {
	        var frames = new SPC();
            frames.Add(frame);
            return this.CreateHandshakePacket(frames);
	    }

        //used for hand shake
	    private mC CreateHandshakePacket(SPC frames)
	    {
            var packet = new mC();
            packet.b(this.X);
            packet.R(this.cha.h());
            packet.O(this.cha.N());
            packet.d(this.chc.b++);
            packet.R(this.cha.h());
            packet.O(this.cha.N());
            for (int index = 0; index < frames.Count; index++)
            {
                var frame = (xC) frames[index];
                packet.e(frame);
            }
            return packet;
	    }

		private mF CreateShortPacket(xC frame)
		{
			var frames = new SPC();
			frames.Add(frame);
		    return this.CreateShortHeaderPacket(frames);
        }

		/// <summary>
		/// The current application ACK from chd is appended to the caller's list itself before the
		/// packet is built.
		/// </summary>
		private mF CreateShortHeaderPacket(SPC frames)
		{
            xx ack = this.chd.q(2, true);
            if (ack != null)
            {
                frames.Add(ack);
            }

            var packet = new mF();
            packet.d(this.cha.N());
            ((mU) packet).d(this.chc.K++);
            packet.d(this.cha.N());

            for (int index = 0; index < frames.Count; index++)
            {
                packet.e((xC) frames[index]);
            }

		    return packet;
		}

		/// <summary>
		/// A client without a callback reports true once the handshake is complete or a
		/// handshake-space ACK has arrived; with a callback it always reports true.
		/// </summary>
		public bool cn()
		{
            if (this.P())
			{
				return this.chj || this.chk;
			}
			return true;
		}

		public bool cd()
		{
			return this.chj;
		}

		public bool cA()
		{
			return this.chi;
		}

		public xk cP()
		{
			return this.J;
		}

		public xn cG()
		{
			return this.che;
		}

		public xt co()
		{
			return this.p;
		}

		public FG cB()
		{
			return this.A;
		}

		/// <summary>
		/// Zero while chi is false; otherwise the smaller of chf.d() and p.IQ().
		/// </summary>
		public long cE()
		{
			if (!this.cA()) 
            {
	           return 0L;
            }
			return (long) Math.Min(this.chf.d(),this.p.IQ());
		}

		public void PL(xD sentPacket)
		{
			this.chf.d(sentPacket.l);
		}

		/// <summary>
		/// Acknowledged short packets release their stream frames back to the owning stream through
		/// stream.P and hand their ACK frames to chd.e; frames of unknown streams are only logged.
		/// </summary>
		public void PP(SPC ackedPackets)
		{
		    chf.Y(ackedPackets);
			for (int index = 0; index < ackedPackets.Count; index++)
			{
				var acked = (xD)ackedPackets[index];
				mU packet = acked.s();
				if (packet is mF)
				{
					SPC frames = packet.O();
					for (int i = 0; i < frames.Count; i++)
					{
						var frame = (xC)frames[i];
						if (frame is mS)
						{
							var streamFrame = (mS) frame;
                            var stream = this.chb.C(streamFrame.J);
							if (stream != null)
							{
								stream.P(streamFrame);
							}
							else
							{
								this.Y("Discard Ack Frames: " + streamFrame.ToString());
							}
						}
						else if (frame is xx)
						{
                            chd.e(packet.BJ(), (xx) frame);
						}
					}
				}
			}
		}

		/// <summary>
		/// Lost Initial and Handshake packets are renumbered in their own space and queued again
		/// whole. From lost short packets, stream frames go back to their stream through N, which
		/// is requeued, and all other frames return to chn.
		/// </summary>
		public void Ps(SPC lostPackets)
		{
		    chf.V(lostPackets);
			for (int index = 0; index < lostPackets.Count; index++)
			{
				var lost = (xD)lostPackets[index];
				mU packet = lost.s();
				long oldNumber = packet.t();
				long newNumber;
				if (packet is mk)
				{
					mk initial = (mk)packet;
					newNumber = this.chc.j++;
					initial.d(newNumber);
					this.cho.Add(packet);
					this.Y("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + packet.t().ToString() + ")");
				}
				else
				{
					if (packet is mC)
					{
						mC handshake = (mC)packet;
						newNumber = this.chc.b++;
						handshake.d(newNumber);
						this.cho.Add(packet);
						this.Y("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + packet.t().ToString() + ")");
					}
					else
					{
						if (packet is mF)
						{
                            SPC frames = packet.O();
							for (int i = 0; i < frames.Count; i++)
							{
								var frame = (xC)frames[i];
								if (frame is mS)
								{
									var streamFrame = (mS)frame;
									mx stream = this.chb.C(streamFrame.J);
									if (stream != null)
									{
										stream.N(streamFrame);
										this.QueueStream(stream);
									}
								}
								else
								{
									this.chn.Add(frame);
								}
							}
						}
						else
						{
							this.C(-1, "Unhandled loss packet for: " + packet.s().ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Records which space SenderLoop must probe on its next pass. For the application space
		/// this is allowed only on a PTO timeout; unknown spaces are ignored.
		/// </summary>
		public void a(int space, bool ptoTimeout)
		{
			lock (base.L)
			{
				if (!ptoTimeout && space == 2)
				{
					this.C(-1, "Error: Required to sending APP ack eliciting packet when it's not PTO timeout");
					return;
				}
				switch (space)
				{
				case 0:
					this.W = 1;
					break;
				case 1:
					this.W = 2;
					break;
				case 2:
					this.W = 3;
					break;
				default:
					return;
				}
			}
		}

		public void cr()
		{
            return;
        }

		/// <summary>
		/// Discards a space: chc.O returns its packets, which go to chf.s, and its queued packets
		/// are removed from cho. G or chp is set so that ProcessPacket drops later packets of that
		/// space.
		/// </summary>
		public void PC(int space)
		{
		    var acked = this.chc.O(space);
            chf.s(acked);
			for (int index = this.cho.Count - 1; index >= 0; index--)
			{
				var pending = (mU) this.cho[index];
				if (pending.BJ() == space)
				{
					this.cho.RemoveAt(index);
				}
            }
			if (space == 0)
			{
				this.G = true;
				this.Y("Discard Initial Key");
            }
			else
			{
				if (space == 1)
				{
					this.chp = true;
					this.Y("Discard Handshake Key");
				}
			}
		}

		public bool cf()
		{
			return false;
		}

		/// <summary>
		/// Queues MAX_DATA from p.IA(), or MAX_STREAM_DATA for one stream; callers pass an id
		/// already found in chb.
		/// </summary>
		public void Y(bool streamLevel, long streamId)
		{
			if (!streamLevel)
			{
                this.Pw(new mA(this.p.IA()));
            }
			else
			{
				var stream = this.chb.C(streamId);
			    this.Pw(new mD(streamId, stream.g().IA()));
			}
		}

		public void cZ()
		{
            this.A = this.J.MH();
			this.Y("Transport Parameter (Peer): " + this.A.ToString());
			this.p.P(this.A.N);
            // The idle timeout is the smaller of the peer's and the local value, or 0 when both
            // are 0. Example: 30000 and 10000 give 10000. The stream limits follow from the local
            // and peer parameters.
            if (this.A.h != 0 || this.cgz.h != 0)
            {
                chq = (this.A.h < this.cgz.h) ? A.h : this.cgz.h;
            }
            else
            {
                chq = 0;
            }
            chb.i(cgz.cio);
            chb.O(this.cgz.t);
            chb.P(this.A.cio);
            chb.l(this.A.t);
		}

		/// <summary>
		/// PG(2) replays queued application packets; with a callback the handshake is also
		/// completed here, because HANDSHAKE_DONE is not honoured in that mode.
		/// </summary>
		public void Uw()
		{
			this.PG(2);
			if (!this.P())
			{
				this.Uc();
			}
		}

		/// <summary>
		/// Sets chj, which switches SenderLoop, U and the ACK queuing to post-handshake behaviour,
		/// clears both CRYPTO buffers and discards the Handshake space.
		/// </summary>
		public void Uc()
		{
			this.chj = true;
			this.cif.BL();
			this.cig.BL();
			this.PC(1);
		}

        /// <summary>
        /// push frame to pending write list
        /// </summary>
        /// <param name="frame"></param>
		public void Pw(xC frame)
		{
            chn.Add(frame);
		}

        /// <summary>
        /// when the key of the given encryption level is available,
        /// process the packets queued for it
        /// </summary>
        /// <param name="level"></param>
        public void PG(int level)
		{
            // Each stored datagram is fed back through U in order; a failure is logged and does
            // not stop the others. The list is cleared only after all have been tried.
            if (level == 1)
            {
                this.m("Handshake key is available");
                if (this.cih.Count > 0)
                {
                    this.m("Pending Handshake packets count: " + this.cih.Count.ToString() +
                           ", try to decrypt them");
                    for (int index = 0; index < this.cih.Count; index++)
                    {
                        try
                        {
                            this.U((byte[]) this.cih[index], this.yx(), this.yL());
                            ((vU) this).V();
                        }
                        catch (Exception ex)
                        {
                            this.C(vC.j(ex), "Failed to parse the queued handshake packet: " + vC.d(ex));
                        }
                    }
                    this.cih.Clear();
                }
            }
            else
            {
                if (level == 2)
                {
                    this.m("App key is available");
                    if (this.cii.Count > 0)
                    {
                        this.m("Pending App packets count: " + this.cii.Count.ToString() +
                               ", try to decrypt them");
                        for (int index = 0; index < this.cii.Count; index++)
                        {
                            try
                            {
                                this.U((byte[]) this.cii[index], this.yx(), this.yL());
                                ((vU) this).V();
                            }
                            catch (Exception ex)
                            {
                                this.C(vC.j(ex), "Failed to parse the queued App packet: " + vC.d(ex));
                            }
                        }
                        this.cii.Clear();
                    }
                }
            }
        }


		/// <summary>
		/// chl is keyed by stream id, so a stream appears in chm at most once until
		/// BuildApplicationPacket or STOP_SENDING removes its key.
		/// </summary>
		private void QueueStream(mx stream)
		{
			if (vi.X(this.chl, stream.j()) == null)
			{
				vi.n(this.chl, stream.j(), stream.j());
				this.chm.Add(stream);
			}
		}

		/// <summary>
		/// J is kept and reset through Mv, while the other per-connection objects are recreated.
		/// Settings such as O, r, cid, chy and the log switches are not touched, so they carry over
		/// to the next connection.
		/// </summary>
		private void Reset()
		{
			if (this.J == null)
			{
				this.J = new xk(this);
			}
			else
			{
				this.J.Mv();
			}
            this.A = null;
            this.cha = new Fz();
			this.chb = new mm(this);
			this.chc = new xb(this);
			this.chd = new xO(this);
			this.che = new xn();
			this.chf = new xE(this);
			this.p = new xt(this, this.chu, this.chv);
			this.W = 0;
			this.chj = false;
			this.chk = false;
			this.chl = new Hashtable();
			this.chm = new SPC();
			this.chn = new SPC();
			this.cho = new SPC();
			this.G = false;
			this.chp = false;
			this.chq = -1L;
			this.chr = -1L;
			this.chs = -1L;
			this.cht = vU.E;
			this.cif.BL();
			this.cig.BL();
			this.cih.Clear();
			this.cii.Clear();
        }

        #region Methods
        /// <summary>
        /// Hooks with empty bodies that this class calls: TJ(0, "OK") on handshake completion, TT
        /// on close, Io and IU at stream start and end, f with received stream data, and k for
        /// logging.
        /// </summary>
        public virtual void TJ(int code, string description)
		{
		}

		public virtual void c(string name, int value, string text)
		{
		}

		public virtual void TT(int code, string description)
		{
		}

		public override void B(int code, string message)
		{
		}

		public override void IW()
		{
            this.chi = true;
		}

		public virtual void k(int level, string message, string type)
		{
		}

		public virtual void IS(long streamId)
		{
		}

		public virtual void Io(long streamId)
		{
		}

		public virtual void f(long streamId, byte[] data, int offset, int length)
		{
		}

		public virtual void IU(long streamId)
		{
		}

		public virtual void Ic(string text)
		{
		}

		public virtual void M(byte[] data, string first, string second, string third, bool[] result)
		{
		}

		public virtual void w(string name, byte[] data, string first, string second, string third, bool[] result)
		{
		}

		public virtual void l(string first, string second)
		{
		}

        public virtual void L(string first, string second, string third, int[] numbers, string[] firstValues, string[] secondValues, string[] thirdValues)
		{
		}

        #endregion

        /// <summary>
        /// Frame type numbers used by ProcessPacket; the eight STREAM values 8 to 15 are handled
        /// alike.
        /// </summary>
        private static class FrameCode
        {
            public const int ACK = 2;
            public const int ACK_ECN = 3;
            public const int RESET_STREAM = 4;
            public const int STOP_SENDING = 5;
            public const int CRYPTO = 6;
            public const int NEW_TOKEN = 7;
            public const int STREAM = 8;
            public const int STREAM_FIN = 9;
            public const int STREAM_LENPOS = 10;
            public const int STREAM_LENPOS_FIN = 11;
            public const int STREAM_OFFSET = 12;
            public const int STREAM_OFFSET_FIN = 13;
            public const int STREAM_OFFSET_LENPOS = 14;
            public const int STREAM_OFFSET_LENPOS_FIN = 15;
            public const int MAX_DATA = 16;
            public const int MAX_STREAM_DATA = 17;
            public const int MAX_STREAMS_ID = 18;
            public const int MAX_STREAMS_UNI = 19;
            public const int DATA_BLOCKED = 20;
            public const int STREAM_DATA_BLOCKED = 21;
            public const int STREAMS_BLOCKED_ID = 22;
            public const int STREAMS_BLOCKED_UNI = 23;
            public const int NEW_CONNECTION_ID = 24;
            public const int RETIRE_CONNECTION_ID = 25;
            public const int PATH_CHALLENGE = 26;
            public const int PATH_RESPONSE = 27;
            public const int CONNECTION_CLOSE = 28;
            public const int APPLICATION_CLOSE = 29;
            public const int HANDSHAKE_DONE = 30;
        }
    }
}
