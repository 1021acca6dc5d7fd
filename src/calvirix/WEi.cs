/*
 * Runs a multi-round exchange. u() builds each request with u(Message) and passes it to uK. Sm
 * reads the response text in dpq, logs it, and collects FI and PK records. DS records in the
 * response move state: 0 sends "I", 1 after a DS M sends "S", 2 after the first DS F sends "Y". A
 * second DS F sets 3, which ends the loop. Errors and packet data go to the parent only when it is
 * a WKE.
 */
using System;
using rF;

namespace calvirix
{
	
	internal sealed class WEi:WyZ
	{
		
		private int state;
		
		private bool statusSeen;
		
		private BitPad sequenceNumber = new BitPad();
		
		private BitPad responseLog = new BitPad();
		
		private Wbm publicKeys = new Wbm();
		
		private Wbm fileInfos = new Wbm();
		
		private WKE owner = null;
        /// <summary>
        /// An ru from z() is swallowed. owner stays null for other parents, so f, Sy and SG then do
        /// nothing.
        /// </summary>
        public WEi(Object parent, Object context) : base(parent, context)
		{
			try
			{
				
				this.z();
			}
			catch (ru)
			{
			}
			if (parent is WKE)
			{
				
				owner = (WKE)parent;
			}
		}
		
		public void u()
		{
			
            Message packet = new Message();
			
			state = 0;
			
			// Loops until the response handler sees a second final-block marker; a response that
			// carries no more-data or final status record ends the loop.
			while (!(state == 3))
			{
				
				packet.h();
				
				statusSeen = false;
				
                this.u(packet);
				
                this.uK(packet);
				
				// If no DS M or F record arrived, state did not change, so the loop stops instead
				// of repeating the same request.
				if (!statusSeen) break;
			}
		}
		
		protected internal override int Sm()
		{
			
			BitPad response = new BitPad();
			
			BitPad field = new BitPad();
			
			response.k(dpq.u());
			
			responseLog.p(dpq.u());
			
			responseLog.p("\r\n");
			
			// The response header is copied from fixed positions. dpj becomes the sequence number
			// echoed in the next request.
			dpd.a(response.qc(1), 1);
			
			dpa.a(response.qc(2), 6);
			
			dpj.a(response.qc(8), 8);
			
			dpk.a(response.qc(16), 6);
			
			dpl.a(response.qc(22), 32);
			
			sequenceNumber.qy(dpj);
			
			response.qm(66);
			
            JL parser = new JL();
			
			byte[] separators = new byte[] {28, 29, 3};
			
			parser.g(response.o(), response.J(), separators);
			
			parser.F(true);
			
			BitPad record = new BitPad();
			
			// A break inside DS handling stops the scan, so records after a DS M or F in the same
			// response are not read.
			while (parser.u())
			{
				
				record.k(parser.F());
				
				if (record.A("FI"))
				{
					
					WyW info = new WyW();
					
					field.a(record.qc(2), 10);
					
					info.E(field.o());
					
					field.a(record.qc(12), 1);
					
					info.n(field.i("Y"));
					
					fileInfos.k(info);
				}
				else if (record.A("FL"))
				{
					
				}
				else if (record.A("DS"))
				{
					
					if (B(record.qc(2), "M") == 0)
					{
						
						statusSeen = true;
						
						state = 1;
						
						break;
					}
					else if (B(record.qc(2), "F") == 0)
					{
						
						statusSeen = true;
						
						if (state == 2)
						{
							
							state = 3;
							
							break;
						}
						else
						{
							
							state = 2;
							
							break;
						}
					}
				}
				else if (record.A("PK"))
				{
					
					// A PK record holds a 10-character id at position 2, a 2-character field, a
					// 4-character length with that many characters, then two more values each led
					// by a 2-character length.
					WyW key = new WyW();
					
					int pos = 0;
					
					pos = 2;
					
					field.a(record.qc(2), 10);
					
					key.E(field.o());
					
					// The flag comes from an FI record with the same id that is already stored. A
					// PK that arrives before its FI, or has none, gets false.
					key.n(FindFlag(fileInfos, field.o()));
					
					pos += 10;
					
					field.a(record.qc(pos), 2);
					
					key.p(field.o());
					
					pos += 2;
					
					field.a(record.qc(pos), 4);
					
					int firstLength = field.C();
					
					pos += 4;
					
					field.a(record.qc(pos), firstLength);
					
					key.C(field.o());
					
					pos += firstLength;
					
					field.a(record.qc(pos), 2);
					
					int secondLength = field.C();
					
					pos += 2;
					
					field.a(record.qc(pos), secondLength);
					
					key.w(field.o());
					
					pos += secondLength;
					
					field.a(record.qc(pos), 2);
					
					int thirdLength = field.C();
					
					pos += 2;
					
					field.a(record.qc(pos), thirdLength);
					
					key.R(field.o());
					
					publicKeys.k(key);
				}
				else
				{
				}
			}
			
			return 0;
		}
		
        /// <summary>
        /// Values from k(), V() and WR() are written with 4, 12 and 3 as their second arguments.
        /// </summary>
        public int u(Message packet)
        {
            packet.E(2);

            packet.x("K.");
			packet.x("A02000");
			
			packet.F(k(), 4);
			
			packet.F(V(), 12);

			packet.F(WR(), 3);
			
			packet.w('1');
			
			packet.m(dom.o(), 6, '0');
			
			packet.w('F');

			packet.x("57");
			
			packet.E(28);
			
			// The first request sends "00000000"; later ones send the sequence from the last
			// response.
			packet.m(((state == 0)?"00000000":sequenceNumber.o()), 8, '0');
			
			packet.E(28);
			
			// State 3 would send "N", but u() stops before building a request in that state.
			if (state == 0)
			{
				
				packet.w('I');
			}
			else if (state == 1)
			{
				
				packet.w('S');
			}
			else if (state == 2)
			{
				
				packet.w('Y');
			}
			else
			{
				
				packet.w('N');
			}
			
			packet.E(28);
			
			packet.E(3);
			
			// The final byte is the XOR of Qx(i) for every i below packet.i(), including the
			// leading 2.
			byte checksum = 0;
			
            for (int i = 0; i < packet.i(); i++) checksum = (byte)((int)checksum ^ packet.Qx(i));
			
			packet.E(checksum);
			
			return 0;
		}
		
		/// <summary>
		/// Clears the sequence, the log and both record lists, and returns state to 0. Keys
		/// gathered so far are dropped.
		/// </summary>
		public override void z()
		{
			
			base.z();
			
			sequenceNumber.N();
			
			responseLog.N();
			
			publicKeys = new Wbm();
			
			fileInfos = new Wbm();
			
			state = 0;
		}
		
		public Wbm F()
		{
			
			return publicKeys;
		}
		
		public string h()
		{
			
			return responseLog.o();
		}
		
		/// <summary>
		/// Returns B() of the first entry whose Q() matches id, or false when no entry matches.
		/// </summary>
		private bool FindFlag(Wbm list, string id)
		{
			
			WyW info;
			
			int i = 0;
			for (; i < list.Count; i++)
			{
				
				info = (WyW) list[i];
				
				if (B(info.Q(), id) == 0)
				{
					return info.B();
				}
			}
			
			return false;
		}

        public override void f(int code, String message)
        {
            if (owner != null)
            {
                owner.FireError(code, message);
            }
        }

        public override void Sy(byte[] data)
        {
            if (owner != null) owner.FireDataPacketIn(data);
        }

        public override void SG(byte[] data)
        {
            if (owner != null) owner.FireDataPacketOut(data);
        }
    }
	
}
