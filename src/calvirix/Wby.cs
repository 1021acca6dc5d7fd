/*
 * Holds one card: number, expiry, track text, CVV with its presence flag, entry data source and
 * card type. Setters check ranges and throw ru. Setting the number re-derives the card type and
 * may reset the source. Setting the track normalizes it unless skipValidation is set. Clone gives
 * the copy its own CVV, track and number buffers.
 */
using System;
using rF;

namespace calvirix
{
	
	internal sealed class Wby:rP, System.ICloneable
	{
		
		protected internal int entryDataSource;
		
		protected internal int cvvPresence;
		
		protected internal int expirationMonth;
		
		protected internal int expirationYear;
		
		protected internal bool stripSentinelChars;
		
		protected internal bool removeSpaces;
		
		protected internal bool skipValidation;
		
		protected internal int cardType;
		
        /// <summary>
        /// dateBuffer and fullDateBuffer are not replaced, so a clone shares them with its source.
        /// </summary>
        public object Clone()
		{
			
			Wby copy = (Wby)this.MemberwiseClone();
			copy.cvvData = new BitPad();
			copy.cvvData.k(cvvData.o());
			copy.trackData = new BitPad();
			copy.trackData.k(trackData.o());
			copy.cardNumberData = new BitPad();
			copy.cardNumberData.k(cardNumberData.o());
			return ((System.Object)copy);
		}
		
        /// <summary> Default constructor.</summary>
        public Wby():this("", 1, 0)
		{
		}
		
		protected internal BitPad cvvData = new BitPad();
		
		private BitPad trackData = new BitPad();
		
		protected internal BitPad cardNumberData = new BitPad();
		
		internal BitPad dateBuffer = new BitPad();
		
		internal BitPad fullDateBuffer = new BitPad();
		
        /// <summary>
        /// The card number is set first, so a rejected number throws before the expiry is checked.
        /// A month or year of -1 is stored without the range check; other values may throw ru 505.
        /// Afterwards the source is 4, the track and CVV are empty, and presence is 0.
        /// </summary>
        public Wby(string cardNumber, int month, int year):base(new object())
		{
			
			this.J(cardNumber);
			
			if (month == - 1)
				expirationMonth = - 1;
			else
				w(month);
			
			if (year == - 1)
				expirationYear = - 1;
			else
				g(year);
			
			this.i(4);
			
			this.s("");
			
			this.F("");
			
			this.h(0);
		}
		
        /// <summary>
        /// Expiry becomes month 1, year 0. J("") runs while the source is still 0 and sets it to 4,
        /// which i(dataSource) then replaces. Only 0, 1, 5, 6 and 9 pass the p check; others throw
        /// ru 503.
        /// </summary>
        public Wby(string track, int dataSource):base(new object())
		{
			
			this.J("");
			
			w(1);
			
			g(0);
			
			if (p(dataSource))
			{
				throw new ru(503, "Invalid Entry Data Source for this constructor.");
			}
			
			this.i(dataSource);
			
			this.s(track);
			
			this.F("");
			
			this.h(0);
		}
		
        public int M()
		{
			
			return cardType;
		}
		
        public string i()
		{
			
			return (cvvData.o());
		}
		
        public int d()
		{
			
			return cvvPresence;
		}
		
        public int g()
		{
			
			return entryDataSource;
		}
		
        public int L()
		{
			
			return expirationMonth;
		}
		
        public int Y()
		{
			
			return expirationYear;
		}
		
        public string p()
		{
			
			return (trackData.o());
		}
		
        public string C()
		{
			
			return (cardNumberData.o());
		}
		
        public bool k()
		{
			
			return skipValidation;
		}
		
        public int u(int value)
		{
			
			int result = 0;

            // Card types run from 0 to 10; anything else throws ru 507.
            if (value<0 || !(value<11))
			{
				throw new ru(507, "Invalid card type.");
			}
			else
				cardType = value;

			return result;
		}
		
        /// <summary>
        /// A non-empty CVV forces presence to 1. Clearing the CVV resets presence 1 to 0 but keeps
        /// 2 or 3.
        /// </summary>
        public int F(string value)
		{
			
			//Set the presence indicator as presence by default when the track is set
			if (this.q(value) > 0)
			{
				
				this.h(1);
			}
			else if (this.d() == 1)
			{
				
				this.h(0);
			}
			return (cvvData.k(value));
		}
		
        public int h(int value)
		{
			
			int result = 0;
		
            if (value<0 || !(value<4))
			{
				throw new ru(503, "Invalid CVV Presence.");
			}
			else
				cvvPresence = value;

			return result;
		}
		
        public int i(int value)
		{
			
			int result = 0;
		
            if (value<0 || !(value<10))
			{
				throw new ru(503, "Invalid EntryDataSource value.");
			}
			else
				entryDataSource = value;

			return result;
		}
		
        /// <summary>
        /// Years from 2000 to 2099 lose 2000, so 2099 becomes 99. Values 0–99 are kept, and
        /// anything else throws ru 505.
        /// </summary>
        public int g(int value)
		{
			
			int result = 0;
			
			if (value >= 2000 && !(value > 2099))
				value -= 2000;
			
            if (value<0 || !(value<100))
			{
				throw new ru(505, "Invalid Expiration Year (must be between 00 and 99 or 2000 and 2099).");
			}
			else
				expirationYear = value;

			return result;
		}
		
        public int w(int value)
		{
			
			int result = 0;
            if (value<1 || 12<value)
            {
				throw new ru(505, "Invalid Expiration Month (must be between 1 and 12).");
            }
			else
				expirationMonth = value;

			return result;
		}
		
        /// <summary>
        /// An empty value clears the track without touching the source. Otherwise the checks below
        /// run unless skipValidation is set. The source is re-derived at the end whenever n() is
        /// true, even when validation is skipped.
        /// </summary>
        public int s(string value)
		{
			
			if (q(value) == 0)
			{
				
				return (trackData.k(""));
			}
			else
			{
				
				BitPad data = new BitPad();
				
				data.k(value);
				
				data.F();
				
				if (!k())
				{
					
					// With "?;" followed by more text and source 1 or 6, the data becomes the text
					// from pos + 2 up to the next "?", or to the end when none is found. Otherwise
					// qj(pos + 1) is applied, and a source for which n() is true becomes 0.
					int pos = data.z("?;");
					if (!(pos < 0))
					{
						
						if (data.J() > pos + 2 && (g() == 1 || g() == 6))
						{
							
							int start = pos + 2;
							
							int end = data.r("?", start);
							
							if (!(end > 0))
								end = data.J();
							
							data.E(start, end);
						}
						else
						{
							
							data.qj(pos + 1);
							
							if (this.n())
								this.i(0);
						}
					}
					
					pos = data.z("?+");
					if (pos > 0)
					{
						
						data.qj(pos);
					}
					
					data.F();
					
					// For u(), spaces before the first '^' are dropped when removeSpaces is set,
					// and the rest is kept: "AB C^XY" becomes "ABC^XY".
					if (this.u())
					{
						
						// The separator is searched in the new track data.
						int separator = data.qp('^');
						
						if (!(separator == - 1))
						{
							
							BitPad trimmed = new BitPad();
							
							for (int i = 0; i < separator; i++)
							{
								
								if (!(data.qt(i) == ' ' && removeSpaces))
								{
									
									trimmed.m(data.qt(i));
								}
							}
							
							trimmed.p(data.qc(separator));
							
							data.qy(trimmed);
						}
					}
					
					// Sentinel removal runs after the '^' split, so it also covers the part after
					// the separator.
					if (stripSentinelChars)
					{
						
						data.qn('%');
						
						data.qn(';');
						
						data.qn('?');
					}
					
					// The 78-character limit applies after trimming and sentinel removal.
					if (data.J() > 78)
					{
						
						throw new ru(501, "Track data cannot exceed 78 characters in length.");
					}
				}
				
				// For sources where n() is true, a '^' in the data sets source 0 and its absence
				// sets source 1.
				if (this.n())
				{
					
					if (data.qo("^"))
						this.i(0);
					else
						this.i(1);
				}
				
				return (trackData.k(data.o()));
			}
		}
		
        /// <summary>
        /// The stored number is parser.R(), not the raw value. Validation and the 25-character cap
        /// are skipped with skipValidation. A source in 0, 1, 5, 6 or 9 is switched to 4.
        /// </summary>
        public int J(string value)
		{
			
			int result = 0;
			CreditCard parser = new CreditCard();

			parser.L(value);

			if (!k())
			{
				parser.h();
				if (q(parser.R()) > 25) throw new ru(501, "Card number invalid length.");
			}
			
			cardNumberData.k(parser.R());
			
			if (!this.n())
				this.i(4);
			
			this.u(CreditCard.E(C()));
			return result;
		}
		
        public int Q(bool value)
		{
			
			int result = 0;
			
			skipValidation = value;
			
			return result;
		}
		
        protected internal bool n()
		{
			
			return (p(g()));
		}
		
        /// <summary>
        /// Returns false only for sources 0, 1, 5, 6 and 9; every other value, including
        /// out-of-range ones, gives true.
        /// </summary>
        protected internal static bool p(int value)
		{
			
			if (value == 0 || value == 1 || value == 5 || value == 6 || value == 9)
			{
				return false;
			}
			else
				return true;
		}
		
        /// <summary>
        /// Source 0 or 5 gives true. Source 9 gives true only when the stored track already
        /// contains '^'.
        /// </summary>
        protected internal bool u()
		{
			
			bool result = V(g());
			
			if (g() == 9)
			{
				
				if (trackData.qo("^"))
					result = true;
				else
					result = false;
			}
			
			return result;
		}
		
        protected internal static bool V(int value)
		{
			
			switch (value)
			{
				case 0:
				case 5: 
					
					return true;
				}
			return false;
		}
		
        /// <summary>
        /// Source 1 or 6 gives true. Source 9 gives true only when the stored track has no '^'.
        /// </summary>
        protected internal bool s()
		{
			
			bool result = Z(g());
			
			if (g() == 9)
			{
				
				if (!trackData.qo("^"))
					result = true;
				else
					result = false;
			}
			
			return result;
		}
		
        protected internal static bool Z(int value)
		{
			
			switch (value)
			{
				case 1:
				case 6: 
					
					return true;
				}
			return false;
		}
		
        /// <summary>
        /// Expiry is assigned straight from the parser, so the range checks in w and g are not
        /// applied.
        /// </summary>
        public int h()
		{
			
			int result = 0;
			CreditCard parser = new CreditCard();
			
			parser.s(this.p());
			
			parser.Z();

			parser.h();
			
			cardNumberData.k(parser.R());
			
			expirationMonth = parser.d();
			
			expirationYear = parser.k();
			return result;
		}
		
        protected internal int x()
		{
			
			return (this.bt(true));
		}
		
        protected internal int bt(bool stripSentinels)
		{
			
			return (o(stripSentinels, true));
		}
		
        /// <summary>
        /// Order matters: J("") runs with the old skipValidation and may set source 4. i(0),
        /// Q(false) and u(0) then leave source 0, validation on and card type 0.
        /// </summary>
        protected internal int o(bool stripSentinels, bool trimSpaces)
		{
			
			int result = 0;
			
			g(0);
			
			w(1);
			
			this.J("");
			
			this.F("");
			
			this.h(0);
			
			this.s("");
			
			this.i(0);
			
			Q(false);
			
			this.u(0);
			
			stripSentinelChars = stripSentinels;
			
			removeSpaces = trimSpaces;
			
			return result;
		}
        /// <summary>
        /// Gives month then year, each padded to two digits: month 3, year 7 gives "0307".
        /// </summary>
        public string F()
        {
            dateBuffer.N();
            if (expirationMonth < 10) dateBuffer.m('0');
            dateBuffer.w(expirationMonth);
            if (expirationYear < 10) dateBuffer.m('0');
            dateBuffer.w(expirationYear);
            return dateBuffer.o();
        }

        /// <summary>
        /// Year before month, so year 7, month 3 gives "0703". It reuses dateBuffer, so it
        /// overwrites the buffer F() filled.
        /// </summary>
        public string E()
        {
            dateBuffer.N();
            if (expirationYear < 10) dateBuffer.m('0');
            dateBuffer.w(expirationYear);
            if (expirationMonth < 10) dateBuffer.m('0');
            dateBuffer.w(expirationMonth);
            return dateBuffer.o();
        }

        /// <summary>
        /// Puts 20 before E(): year 7, month 3 gives "200703".
        /// </summary>
        public string R()
        {
            fullDateBuffer.N();
            fullDateBuffer.w(20);
            fullDateBuffer.p(this.E());
            return fullDateBuffer.o();
        }

	}
	
}
