/*
 * Keeps TransArmor settings, writes them into outgoing FieldList packets, and reads them back from
 * a host response string. Setters check the platform (0–3) and the mode (0–2), and store string
 * values in BitPad fields. F() resets everything, and the constructor calls it. The block writers
 * put two-character tags, a length field and a value into a separate FieldList. That lets C emit
 * the block's length before the block. Platform 2 starts the block with "SP", while the other
 * platforms call packet.x with "A0SP", "R0SP" or "S0SP" first. bt parses the same tag, length and
 * value layout and calls the matching setters.
 */
using System;
using rF;

namespace calvirix
{
	
	internal sealed class WED:rP
	{
		
        /// <summary>
        /// Platform value, kept in 0–3 by u(int). Value 2 changes the framing in every writer and
        /// makes settlement throw; tag 10 is written only for 0 and 1.
        /// </summary>
        private int platform;
		
		/// <summary>
		/// Mode, kept in 0–2 by F(int). Mode 1 selects the full authorization block and tag 01
		/// value "1"; modes 0 and 2 write "3". Mode 2 also alters the first header byte in
		/// F(FieldList, int).
		/// </summary>
		private int transArmorMode;

		/// <summary>
		/// Set only by bt on a tag 08 entry, or through g(bool). F() clears it.
		/// </summary>
		private bool tag08Present;
		
		/// <summary>
		/// Used only by batch settlement, which calls formatter.u(packet, count, 4).
		/// </summary>
		private Wbn formatter = new Wbn();
		
		/// <summary>
		/// j builds the RSA modulus and exponent from this key text. WriteAuthorization throws ru
		/// 593 in mode 1 when q() of it is 0.
		/// </summary>
		private BitPad transArmorKey = new BitPad();
		
		/// <summary>
		/// Written under tag 04 in mode 1 authorizations, and filled from tag 04 of a response.
		/// </summary>
		private BitPad transArmorKeyId = new BitPad();
		
		/// <summary>
		/// Written under tag 07 by WriteToken and filled from tag 07 of a response. V and Z throw
		/// ru 593 when q() of it is 0.
		/// </summary>
		private BitPad transArmorToken = new BitPad();
		
		/// <summary>
		/// Written under tag 10 only for platforms 0 and 1, and filled from tag 10 of a response.
		/// </summary>
		private BitPad providerId = new BitPad();
		
		/// <summary>
		/// Written under tag 06 by both block writers in every mode, even when q() of it is 0.
		/// </summary>
		private BitPad tag06Value = new BitPad();
		
        /// <summary>
        /// An ru thrown while F() resets the settings is swallowed, so construction never fails on
        /// it.
        /// </summary>
        public WED():base(new Object())
		{
			try
			{
				
                this.F();
			}
			catch (ru)
			{
			}
		}
		
        public int p()
		{
			
			return platform;
		}
		
        public int w()
		{
			
			return transArmorMode;
		}
		
        public string o()
		{
			
			return transArmorKey.o();
		}
		
        public string n()
		{
			
			return transArmorKeyId.o();
		}
		
        public bool k()
		{
			
			return tag08Present;
		}
		
        public string s()
		{
			
			return transArmorToken.o();
		}
		
        public string x()
		{
			
			return providerId.o();
		}
		
        public string i()
		{
			
			return tag06Value.o();
		}
		
        /// <summary>
        /// Out-of-range values throw ru 503 and leave the old platform in place. A valid value
        /// returns 0.
        /// </summary>
        public int u(int value)
		{
			
			int result = 0;
			
            if (value<0 || !(value<4))
			{
				throw new ru(503, "Invalid FDMSPlatform.");
			}
			else
			{
				platform = value;
			}

			return result;
		}
		
        /// <summary>
        /// Only 0, 1 and 2 are stored; any other value throws ru 503 and keeps the old mode.
        /// </summary>
        public int F(int value)
		{
			
			int result = 0;
		
            if (value<0 || !(value<3))
			{
				throw new ru(503, "Invalid TransArmorMode");
			}
			else
			{
				transArmorMode = value;
			}

			return result;
		}
		
        /// <summary>
        /// The string setters return whatever BitPad.k returns for the value, without checking it.
        /// </summary>
        public int h(string value)
		{
			
			return (transArmorKey.k(value));
		}
		
        public int i(string value)
		{
			
			return (transArmorKeyId.k(value));
		}
		
        public int g(bool value)
		{
			
			int result = 0;
			
			tag08Present = value;

			return result;
		}
		
        public int w(string value)
		{
			
			return (transArmorToken.k(value));
		}
		
        public int s(string value)
		{
			
			return (providerId.k(value));
		}
		
        public int J(string value)
		{
			
			return (tag06Value.k(value));
		}
		
        /// <summary>
        /// Sets platform 0, mode 0, empty key, key id, token, provider id and tag 06 value, and a
        /// false tag 08 flag. Calling it after bt discards what the response supplied.
        /// </summary>
        public int F()
		{
			
			int result = 0;
			this.u(0);
			this.F(0);

			this.h("");
			this.i("");
			g(false);
			w("");
			this.s("");
			this.J("");

			return result;
		}
		
        /// <summary>
        /// The four bytes are fixed and do not depend on platform or mode.
        /// </summary>
        public int Q(FieldList packet)
		{
			
			int result = 0;
			
			byte first = 96;
			byte second = 64;
			byte third = 72;
			byte fourth = 78;
			
            packet.E(first);
            packet.E(second);
            packet.E(third);
            packet.E(fourth);

			return result;
		}
		
        /// <summary>
        /// Only mode 2 changes the bytes, and only the first one. A mode argument of 0 ORs in 8 and
        /// 4, turning 64 into 76. Any other argument ORs in 16, giving 80.
        /// </summary>
        public int F(FieldList packet, int mode)
		{
			
			int result = 0;
			
			byte first = 64;
			byte second = 64;
			byte third = 72;
			byte fourth = 64;
			
            if (w() == 2)
			{
				
                if (mode == 0)
				{
					first |= 8;
					first |= 4;
				}
				else
					first |= 16;
			}

            packet.E(first);
            packet.E(second);
            packet.E(third);
            packet.E(fourth);
			
			return result;
		}
		
        /// <summary>
        /// On platform 2 the "SP" is set into data itself, so data.J() passed to C includes it.
        /// Elsewhere "A0SP" goes straight to the packet and data holds only the tag 01, 02 and 08
        /// entries.
        /// </summary>
        public int p(FieldList packet)
		{
			
			int result = 0;
			
            BitPad data = new BitPad();

            if (p() == 2)
            {
                data.k("SP");
                data.p("01");
                data.p("001");
                data.p("1");
                data.p("02");
                data.p("001");
                data.p("1");
                data.p("08");
                data.p("001");
                data.p("U");

                this.C(packet, data.J());
            }
            else
            {
                packet.x("A0SP");
                data.p("01");
                data.p("001");
                data.p("1");
                data.p("02");
                data.p("001");
                data.p("1");
                data.p("08");
                data.p("001");
                data.p("U");
                this.C(packet, data.J());
            }

            packet.x(data.o());

			return result;
		}
		
        /// <summary>
        /// authType, data and prefix matter only in mode 1, because WriteAuthorization ignores them
        /// otherwise.
        /// </summary>
        public int L(FieldList packet, int authType, string data, string prefix)
		{
			
			int result = 0;
			
            if (p() == 2)
                WriteAuthorization(packet, authType, data, prefix);
            else
            {
                packet.x("A0SP");
                WriteAuthorization(packet, authType, data, prefix);
            }

			return result;
		}
		
        /// <summary>
        /// Both checks run before anything reaches the packet. They apply on every platform, even
        /// though WriteToken leaves tag 10 out for platforms 2 and 3.
        /// </summary>
        public int V(FieldList packet)
		{
			
			int result = 0;

            if (q(s()) == 0)
            {
                throw new ru(593, "You must specify a TransArmorToken when performing a Reversal using TransArmor.");
            }

            if (q(x()) == 0)
            {
                throw new ru(593, "You must specify a TransArmorProviderId when performing a Reversal using TransArmor.");
            }

            if (p() == 2)
                this.WriteToken(packet, true);
            else
            {
                packet.x("A0SP");
                this.WriteToken(packet, true);
            }
            return result;
		}
		
        /// <summary>
        /// Same checks and token block as V; only the literal sent ahead of it on platforms other
        /// than 2 differs.
        /// </summary>
        public int Z(FieldList packet)
		{
			
			int result = 0;

            if (q(s()) == 0)
            {
                throw new ru(593, "You must specify a TransArmorToken when performing a Reversal using TransArmor.");
            }

            if (q(x()) == 0)
            {
                throw new ru(593, "You must specify a TransArmorProviderId when performing a Reversal using TransArmor.");
            }

            if (p() == 2)
                this.WriteToken(packet, true);
            else
            {
                packet.x("R0SP");
                this.WriteToken(packet, true);
            }

            return result;
		}
		
        /// <summary>
        /// Platform 2 throws before any output. Unlike V and Z, this method does not check the
        /// token or provider id. A batch writes "SP1" and the count through formatter, then a token
        /// block without its length; otherwise "S0SP" precedes a token block with its length.
        /// </summary>
        public int C(FieldList packet, bool batch, int count)
		{
			
		    int result = 0;

		    if (p() == 2)
		        throw new ru(593, "FDMS Omaha does not support sending a Settlement packet using TransArmor");
		    
            if (batch)
		    {
		        
                packet.x("SP1");

                formatter.u(packet, count, 4);

                this.WriteToken(packet, false);
		    }
		    else
		    {
		        
                packet.x("S0SP");
		        this.WriteToken(packet, true);
		    }
		    
			return result;
		}
		
        /// <summary>
        /// One "0" is written for each count from text.J() up to 3, then the digits. A length of 7
        /// gives "007". A value with three or more digits gets no zeros, so 1000 takes four
        /// characters.
        /// </summary>
        public int C(FieldList packet, int length)
		{
			
			int result = 0;
			
			BitPad text = new BitPad();

			text.w(length);
			for (int i = text.J(); i < 3; i++) packet.x("0");
			
			packet.x(text.o());

			return result;
		}
		
        /// <summary>
        /// Platform 2 treats the whole response after position 2 as entries, with a span of
        /// q(response) minus 2. Other platforms read a three-character span at position 4 and start
        /// the entries at 7. Each round reads a two-character tag, a three-character length and
        /// that many value characters, so pos advances by 5 plus the value length.
        /// </summary>
        public int bt(string response)
		{
			
			int result = 0;
			
			int pos;
			
			BitPad data = new BitPad();
			
			BitPad field = new BitPad();
			
			data.k(response);
			
			int length;
			
			int offset = 0;
			
            if (p() == 2)
		    {
            	length = q(response) - 2;
		        pos = 2;
		        offset = 2;
		    } 
		    else    
		    {
		        pos = 4;
		        field.k(data.qc(pos));
		        field.E(0, 3);
		        
		        pos += 3;
		        
		        length = field.C();
		        offset = 7;
		    }

            while (pos - offset < length)
			{
				
				BitPad tag = new BitPad();
				
				tag.k(data.qc(pos));
				
				tag.E(0, 2);
				
				pos += 2;
				
				field.k(data.qc(pos));
				
				field.E(0, 3);
				
				pos += 3;
				
				int fieldLength = field.C();
				
				field.k(data.qc(pos));
				
				field.E(0, fieldLength);
				
				pos += fieldLength;
				
				// Tags 04, 07, 09, 10 and 06 go to key id, token, key, provider id and tag 06
				// value. Tag 08 only sets the flag, whatever its value, and unknown tags are
				// skipped.
				if (B(tag.o(), "04") == 0)
				{
					
					this.i(field.o());
				}
				else if (B(tag.o(), "07") == 0)
				{
					
					w(field.o());
				}
				else if (B(tag.o(), "08") == 0)
				{
					
					g(true);
				}
				else if (B(tag.o(), "09") == 0)
				{
					
					this.h(field.o());
				}
				else if (B(tag.o(), "10") == 0)
				{
					
					this.s(field.o());
				}
				else if (B(tag.o(), "06") == 0)
				{
					
					this.J(field.o());
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// The block is built apart from the packet so its full length is known before it is
		/// written. Nothing reaches the packet until the end, but L has already called
		/// packet.x("A0SP") on platforms other than 2.
		/// </summary>
		private int WriteAuthorization(FieldList packet, int authType, string data, string prefix)
		{
			
			int result = 0;
 
			FieldList block = new FieldList();

		    if (p() == 2) block.V("SP");
			block.x("01");
			block.x("001");
		    // Here the length of tag 01 is the literal "001", while WriteToken uses C(block, 1).
		    if (w() == 1) block.x("1");  else block.x("3");

		    if (w() == 1)
			{
			    block.x("02");
			    block.x("001");
			    block.x("1");

				block.x("03");
				block.x("001");
				// authType 1 gives "1", 2 gives "2" and 0 gives "3"; any other value throws ru
				// 532.
				switch (authType)
				{
					
					case 1:
						
						block.x("1");
						break;
					
					case 2:
						
						block.x("2");
						break;
					
					case 0:
						
						block.x("3");
						break;
					
					default: 
						
						throw new ru(532, "Invalid Authorization Type.");
					}
				
				if (q(n()) == 0)
				{
					throw new ru(593, "You must set a TransArmorKeyId to use TransArmor.");
				}
				else
				{
					
					block.x("04");
					
					this.C(block, q(n()));
					
					block.x(n());
				}
				
				// j fills its own FieldList, so the length from encrypted.i() can precede the
				// encrypted content, the same length-then-value rule as the outer block.
				FieldList encrypted = new FieldList();
				
				if (q(o()) == 0)
				{
					throw new ru(593, "You must set a TransArmorKey to use TransArmor.");
				}
				else
				{
					
					block.x("05");
					
					j(encrypted, data, prefix);
					
					this.C(block, encrypted.i());
					
					block.x(encrypted.u());
				}
			}
			
			block.x("06");
			
			this.C(block, q(i()));
			
			block.x(i());

		    // The block's length goes into the packet before the block.
		    this.C(packet, block.i());
		    packet.x(block.u());

			return result;
		}
		
		/// <summary>
		/// withLength is false only for batch settlement, where the count written before the block
		/// stands instead of a length.
		/// </summary>
		private int WriteToken(FieldList packet, bool withLength)
		{
			
			int result = 0;
 
			FieldList block = new FieldList();

		    if (p() == 2) block.V("SP");
			block.x("01");
		    this.C(block, 1);
		    if (w() == 1) block.x("1");  else block.x("3");

			block.x("06");
			
			this.C(block, q(i()));
			
			block.x(i());
			
			block.x("07");
			
			this.C(block, q(s()));
			
			block.x(s());
			
			 // Platforms 2 and 3 get no tag 10 entry.
			 if (p() == 0 || p() == 1)
            {
			   	block.x("10");
				
				this.C(block, q(x()));
				
				block.x(x());
			}
						
			if (withLength)
			{
				
				this.C(packet, block.i());

			}

		   packet.x(block.u());

			return result;
		}
		
		/// <summary>
		/// Builds the plaintext as an 8-character prefix followed by data. A prefix longer than 8
		/// keeps its first 8 characters; a shorter one gets "0" padding in front, so "123" becomes
		/// "00000123". The RSA parameters come from the key text in o(). The plaintext is passed to
		/// Km.T and the result through Km.D. The output is split at each CRLF into entries of
		/// output.
		/// </summary>
		public int j(FieldList output, string data, string prefix)
		{
			
			int result = 0;
			
			BitPad paddedPrefix = new BitPad();
			
            if (q(prefix) > 8)
			{
				paddedPrefix.k(prefix);
				paddedPrefix.E(0, 8);
			}
			else
			{
	            while (paddedPrefix.J() < 8 - q(prefix)) paddedPrefix.p("0");
				
				paddedPrefix.p(prefix);
			}
			
			BitPad plain = new BitPad();
			
			plain.k(paddedPrefix.o());
			
			plain.p(data);
			
			BitPad keyText = new BitPad();
			
			keyText.k(o());
			
			keyText.k();
			
			vv keyReader = new vv();
			
			mh.I(keyReader, 1, keyText.e());
			
			vF keyInfo = (vF) mh.Ce(keyReader, "");
			
		    System.Security.Cryptography.RSAParameters rsaParameters = new System.Security.Cryptography.RSAParameters();
			
			rsaParameters.Modulus = Km.g(keyInfo.K);
			
			rsaParameters.Exponent = Km.g(keyInfo.v);
			
			System.Byte[] encrypted;
			
			BitPad line;
			
			int start, end;
			try 
            {
				
				// Any exception from Km.T or Km.D becomes ru 533 with ru.F of the cause appended
				// to the message.
				encrypted = Km.T(rsaParameters, plain.e(), true);

				encrypted = Km.D(encrypted);
			}
			catch (System.Exception ex)
			{
				throw new ru(533, "Unable to perform TransArmor Encryption: " + ru.F(ex));
			}
			
			// plain is reused: it is emptied and refilled with the encrypted bytes so it can be
			// scanned for line breaks.
			plain.N();
			
			plain.w(encrypted, (int) encrypted.Length);
			
			line = new BitPad();
			
			start = 0;
			
			end = plain.z("\r\n");
			
			// Each piece before a CRLF goes to output without the CRLF, and start moves 2 past the
			// break. The text after the last CRLF, or all of it when there is none, is added after
			// the loop.
			while (!(end < 0))
			{
				
				line.qy(plain);
				
				line.E(start, end);
				
				output.x(line.o());
				
				start = end + 2;
				
				end = plain.r("\r\n", start);
			}
			
			line.qy(plain);
			
			line.l(start);
			
			output.x(line.o());
			
			return result;
		}
	}
}
