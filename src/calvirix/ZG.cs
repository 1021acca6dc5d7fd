/*
 * Runs a block-by-block key-file download. Dj and s write the request groups, Dm reads the
 * FileDLGrp and RespGrp reply fields into state, and DownloadKeys loops until the function code
 * ends it. ParseKeyData splits the incoming key data into lines, turns eight-field lines into WyW
 * objects in keys, and carries an unfinished last line over in pendingData. A full download resets
 * the offset, sequence and keys; an update check sends function code R and records only whether U
 * came back. With protocol 1, the work goes to WEi instead.
 */
namespace calvirix
{
    internal sealed class ZG : WGt
	{
		private int fileSize = 0;

		private bool updateAvailable = false;

		private int protocol = 0;

		/// <summary>
		/// Sent as ReqFBMaxSize. The constructor sets it to 999, z leaves it alone, and the
		/// KeyBlockSize entry in j reads or writes it.
		/// </summary>
		private int keyBlockSize;

		private bool firstBlock = false;

		private int blockSequence;

		/// <summary>
		/// Taken from NextFileDLOffset in each reply and sent as ReqFileOffset.
		/// </summary>
		private int fileOffset;

		private BitPad keyData = new BitPad();

		private BitPad fileCreationDate = new BitPad();

		private BitPad fileCrc = new BitPad();

		private BitPad keyCode = new BitPad();

		private BitPad keyNumber = new BitPad();

		private BitPad extraField = new BitPad();

		private BitPad additionalData = new BitPad();

		private Wbm keys = new Wbm();

		private WKE owner = null;

		private BitPad functionCode = new BitPad();

		private BitPad responseCode = new BitPad();

		private BitPad errorData = new BitPad();

		private BitPad pendingData = new BitPad();

		public ZG(object ac, object ad)
			: base(ac, ad)
		{
			if (ac is WKE)
			{
				owner = (WKE)ac;
			}
			try
			{
				// Errors from the initial reset are ignored; keyBlockSize is set after it.
				z();
			}
			catch (ru)
			{
			}
			keyBlockSize = 999;
		}

		public string n()
		{
			return fileCreationDate.o();
		}

		public void n(string ac)
		{
			cwf.n(fileCreationDate, ac, 14, 14, 2);
		}

		public int F()
		{
			return fileSize;
		}

		public void F(int ac)
		{
			fileSize = ac;
		}

		public string E()
		{
			return fileCrc.o();
		}

		public void E(string ac)
		{
			cwf.n(fileCrc, ac, 4, 4, 0);
		}

		public bool u()
		{
			return updateAvailable;
		}

		public int L()
		{
			return protocol;
		}

		public void u(int ac)
		{
			protocol = ac;
		}

		public int C()
		{
			return (keyNumber.J() > 0) ? keyNumber.C() : 0;
		}

		public void L(int ac)
		{
			cwf.V(keyNumber, ac, 999999);
		}

		public string h()
		{
			return keyCode.o();
		}

		public void C(string ac)
		{
			cwf.n(keyCode, ac, 4, 4, 0);
		}

		public string s()
		{
			return extraField.o();
		}

		public void h(string ac)
		{
			extraField.k(ac);
		}

		public string i()
		{
			return additionalData.o();
		}

		public override void DD(string ac)
		{
			additionalData.k(ac);
		}

		public Wbm J()
		{
			return keys;
		}

		public override void z()
		{
			base.z();
			keyData.N();
			fileCreationDate.N();
			fileCrc.N();
			keyCode.N();
			keyNumber.N();
			pendingData.N();
			keys = new Wbm();
			extraField.N();
			additionalData.N();
			fileSize = 0;
			protocol = 0;
			// U = 17 is the only state in which s writes FileDLGrp. functionCode, blockSequence,
			// fileOffset and keyBlockSize are not reset here.
			U = 17;
			updateAvailable = false;
		}

		public void Z()
		{
			DownloadKeys(true);
		}

		public void WG()
		{
			DownloadKeys(false);
		}

		public override int Dr(FieldList ac)
		{
			BitPad bitPad = new BitPad();
			Dj(bitPad);
			s(bitPad);
			M(bitPad, ac);
			return 0;
		}

		protected internal override void Dj(BitPad ac)
		{
			ac.p("<CommonGrp>");
			cwf.J(ac, "TxnType", SG());
			cwf.J(ac, "LocalDateTime", Rm());
			cwf.J(ac, "TrnmsnDateTime", Rl());
			cwf.J(ac, "STAN", B());
			cwf.J(ac, "TPPID", RY());
			cwf.J(ac, "TermID", base.s());
			cwf.J(ac, "MerchID", ((Za)this).w());
			cwf.J(ac, "GroupID", base.i());
			ac.p("</CommonGrp>");
		}

		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("KeyBlockSize"))
			{
				if (ac.e())
				{
					return keyBlockSize.ToString() ?? "";
				}
				keyBlockSize = ac.q();
				return "";
			}
			if (ac.E("KeyData") && ac.e())
			{
				return keyData.o() ?? "";
			}
			return base.j(ac);
		}

		/// <summary>
		/// NextFileDLOffset is read on every FileDLGrp reply. FBData is parsed only for C and L (C
		/// marks a partial block); the file date, CRC and size are read only for L and U. Always
		/// returns 0.
		/// </summary>
		public override int Dm(string ac)
		{
			Cu response = new Cu(null, new object());
			response.vD(true);
			response.vG(ac);
			BitPad bitPad = new BitPad();
			bitPad.k("/GMF/AdminResponse/FileDLGrp");
			if (response.vY(bitPad.o()))
			{
				functionCode.k(cwg.n(response, bitPad.o(), "/FunCode"));
				fileOffset = ((rP)this).n(cwg.n(response, bitPad.o(), "/NextFileDLOffset"));
				if (functionCode.x("C") || functionCode.x("L"))
				{
					BitPad bitPad2 = new BitPad();
					bitPad2.k(cwg.n(response, bitPad.o(), "/FBData"));
					ParseKeyData(bitPad2.o(), functionCode.x("C"));
					keyData.q(bitPad2.e());
				}
				if (functionCode.i("L") || functionCode.i("U"))
				{
					fileCreationDate.k(cwg.n(response, bitPad.o(), "/CurrFileCreationDt"));
					fileCrc.k(cwg.n(response, bitPad.o(), "/FileCRC16"));
					fileSize = ((rP)this).n(cwg.n(response, bitPad.o(), "/FileSize"));
				}
			}
			bitPad.k("/GMF/AdminResponse/RespGrp");
			if (response.vY(bitPad.o()))
			{
				responseCode.k(cwg.n(response, bitPad.o(), "/RespCode"));
				errorData.k(cwg.n(response, bitPad.o(), "/ErrorData"));
			}
			return 0;
		}

		/// <summary>
		/// Any function code other than R is sent as D and adds FBSeq: 0001 for the first block of
		/// a D download, otherwise blockSequence padded to four digits. An R request instead sends
		/// the file date, size and CRC, defaulting to 01011900000000 and 0000. When WW() is true,
		/// these fields and the block size and offset are omitted.
		/// </summary>
		protected internal void s(BitPad ac)
		{
			if (U == 17)
			{
				bool flag = !functionCode.i("R");
				bool flag2 = WW();
				BitPad bitPad = new BitPad();
				bitPad.k("<FileDLGrp>");
				cwf.J(bitPad, "FileType", "EMV2KEY");
				cwf.J(bitPad, "FunCode", functionCode.i("R") ? "R" : "D");
				if (!flag2)
				{
					if (!flag)
					{
						BitPad bitPad2 = new BitPad();
						bitPad2.w(fileSize);
						cwf.J(bitPad, "CurrFileCreationDt", (fileCreationDate.J() > 0) ? fileCreationDate.o() : "01011900000000");
						cwf.u(bitPad, "FileSize", bitPad2.o(), true);
						cwf.J(bitPad, "FileCRC16", (fileCrc.J() > 0) ? fileCrc.o() : "0000");
					}
				}
				if (flag)
				{
					Message wbE = new Message();
					if (firstBlock && functionCode.i("D"))
					{
						wbE.x("0001");
					}
					else
					{
						wbE.C(blockSequence, 4, '0');
					}
					cwf.J(bitPad, "FBSeq", wbE.u());
				}
				if (!flag2 && flag)
				{
					cwf.Q(bitPad, "ReqFBMaxSize", keyBlockSize);
					cwf.Q(bitPad, "ReqFileOffset", fileOffset);
				}
				bitPad.p("</FileDLGrp>");
				F(ac, bitPad, "<FileDLGrp>");
			}
		}

		private void DownloadKeys(bool fullDownload)
		{
			// Protocol 1 supports only a full download, done in one call by WEi; keyData and keys
			// are replaced with its results.
			if (protocol == 1)
			{
                if (!fullDownload)
				{
					throw new ru(803, "CheckForUpdate is not applicable to Paymentech.");
				}
				WEi wEi = new WEi(owner, new object());
				wEi.bi(ot());
				wEi.bc(this.s());
				wEi.bF(this.i());
				wEi.bu(RX());
				wEi.br(base.s());
				wEi.i(this.h());
				wEi.bX(this.C());
				wEi.u();
				keyData.k(wEi.h());
				keys = wEi.F();
				return;
			}
			FieldList request = new FieldList();
			responseCode.N();
			firstBlock = true;
			U = 17;
			// A full download starts over at offset 0 and sequence 1 with empty keys; an update
			// check keeps them and sends R.
			if (fullDownload)
			{
				functionCode.k("D");
				keyData.N();
				pendingData.N();
				keys = new Wbm();
				fileOffset = 0;
				blockSequence = 1;
			}
			else
			{
				functionCode.k("R");
			}
			// Loops over the blocks and acts on the function code: U restarts at offset 0, N means
			// no update, L ends the download, E throws with the error data. A response code other
			// than 000 throws with the error data.
			while (true)
			{
				if (functionCode.i("U"))
				{
					firstBlock = true;
					functionCode.k("D");
					fileOffset = 0;
				}
				else
				{
					if (functionCode.i("N"))
					{
						updateAvailable = false;
						return;
					}
					if (functionCode.i("C"))
					{
						firstBlock = false;
					}
					else
					{
						if (functionCode.i("L"))
						{
							return;
						}
						if (functionCode.i("E"))
						{
							BitPad bitPad = new BitPad();
							bitPad.k("Error while downloading the key. ");
							bitPad.p(errorData.o());
							throw new ru(801, bitPad.o());
						}
					}
				}
				request.h();
				vH();
				if (!responseCode.i("000"))
				{
					BitPad bitPad2 = new BitPad();
					bitPad2.k("Error while downloading the key. ");
					bitPad2.p(errorData.o());
					throw new ru(801, bitPad2.o());
				}
				// In check mode, one exchange is enough: updateAvailable is true only for a reply
				// code of U. A download advances blockSequence after each block.
				if (!fullDownload)
				{
					updateAvailable = functionCode.i("U");
					return;
				}
				blockSequence++;
			}
		}

		private void ParseKeyData(string data, bool partial)
		{
			// Works on pendingData, so a line cut across two blocks is joined before splitting on
			// LF with CR removed. The comma count gives num2 as the field count. Two fields
			// starting with CA_KEYS are skipped, and two fields with any other start stop the
			// parse. Eight fields make a key; any other count throws unless it is the last line.
			pendingData.p(data);
			pendingData.G("\r", "");
			JL jL = new JL();
			JL jL2 = new JL();
			jL.T(pendingData.o(), "\n");
			jL.F(true);
			BitPad bitPad = new BitPad();
			bool flag = true;
			while (jL.u())
			{
				bitPad.k(jL.F());
				jL2.T(bitPad.o(), ",");
				jL2.F(true);
				int num = 0;
				int num2 = 1;
				while (num >= 0)
				{
					num = bitPad.r(",", num);
					if (!(num < 0))
					{
						num++;
						num2++;
					}
				}
				if (num2 == 2)
				{
					BitPad bitPad2 = new BitPad();
					bitPad2.k(jL2.F());
					if (bitPad2.i("CA_KEYS"))
					{
						flag = false;
						continue;
					}
					flag = true;
					break;
				}
				if (num2 == 8)
				{
					// In a partial block, a final line without a trailing LF may be cut short, so
					// it is kept rather than parsed.
					if (partial && !jL.u() && !pendingData.F("\n"))
					{
						flag = true;
						break;
					}
					// The first field goes to k, the next two are skipped, and the last five go to
					// E, p, C, w and R in order.
					WyW wyW = new WyW();
					wyW.k(jL2.F());
					jL2.F();
					jL2.F();
					wyW.E(jL2.F());
					wyW.p(jL2.F());
					wyW.C(jL2.F());
					wyW.w(jL2.F());
					wyW.R(jL2.F());
					keys.k((object)wyW);
					flag = false;
					continue;
				}
				flag = true;
				if (jL.u())
				{
					throw new ru(801, "Invalid format of key data.");
				}
				break;
			}
			// flag says whether the last line read is still unconsumed; if it is, it goes back
			// through pendingData.a, otherwise pendingData is emptied.
			if (flag)
			{
				pendingData.a(bitPad.o(), bitPad.J());
			}
			else
			{
				pendingData.N();
			}
		}

		protected internal bool WW()
		{
			return SS() == 6 || SS() == 4;
		}

		/// <summary>
		/// The event overrides forward to the owner only when a WKE owner was given; otherwise they
		/// are dropped.
		/// </summary>
		public override void Dq(string ac)
		{
			if (owner != null)
			{
				owner.FireStatus(ac);
			}
		}

		public override void f(int ac, string ad)
		{
			if (owner != null)
			{
				owner.FireError(ac, ad);
			}
		}

		public override void D(int ac, string ad)
		{
			if (owner != null)
			{
				owner.FireConnected(ac, ad);
			}
		}

		public override void t(int ac, string ad)
		{
			if (owner != null)
			{
				owner.FireDisconnected(ac, ad);
			}
		}

		public override void Da(byte[] ac)
		{
			if (owner != null)
			{
				owner.FireDataPacketIn(ac);
			}
		}

		public override void Dz(byte[] ac)
		{
			if (owner != null)
			{
				owner.FireDataPacketOut(ac);
			}
		}
    }
}
