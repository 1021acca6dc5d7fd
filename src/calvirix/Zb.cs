/*
 * Holds the debit request fields as BitPad buffers with validating setters and getters. Also
 * supplies shared steps: resetting, rejecting Track 1 entry, stamping the current date and time,
 * parsing a Track 2 stripe into the card, and adding the year to a four-character date. The
 * setters clear a field on null or empty input and throw 593 on bad length or format.
 */
using System;

namespace calvirix
{
	internal class Zb : ZW
	{
		protected internal BitPad m = new BitPad();

		protected internal BitPad x = new BitPad();

		protected internal BitPad U = new BitPad();

		protected internal BitPad p = new BitPad();

		protected internal BitPad b = new BitPad();

		protected internal BitPad N = new BitPad();

		protected internal BitPad l = new BitPad();

		protected internal BitPad J = new BitPad();

		protected internal BitPad g = new BitPad();

		protected internal BitPad i = new BitPad();

		public Zb(object component, object context)
			: base(component, context)
		{
		}

		/// <summary>
		/// Accepts up to 5 characters that pass F.
		/// </summary>
		public int E(string value)
		{
			if (value == null || q(value) == 0)
			{
				return m.k("");
			}
			if (q(value) > 5)
			{
				throw new ru(593, "CashBack cannot exceed 5 digits in length.");
			}
			if (!F(value))
			{
				throw new ru(593, "CashBack must be numeric. Amounts are specified with an implied decimal.");
			}
			return m.k(value);
		}

		/// <summary>
		/// Accepts up to 20 characters of any content.
		/// </summary>
		public int R(string value)
		{
			if (value == null || q(value) == 0)
			{
				return x.k("");
			}
			if (q(value) > 20)
			{
				throw new ru(593, "DebitKSN must be less than 20 characters in length.");
			}
			return x.k(value);
		}

		/// <summary>
		/// Accepts exactly 16 characters, or empty.
		/// </summary>
		public int k(string value)
		{
			if (value == null || q(value) == 0)
			{
				return U.k("");
			}
			if (q(value) != 16)
			{
				throw new ru(593, "EncryptedPIN must be exactly 16 characters in length.");
			}
			return U.k(value);
		}

		/// <summary>
		/// Accepts empty input or any value that passes F.
		/// </summary>
		public int w(string value)
		{
			if (q(value) == 0 || F(value))
			{
				return p.k(value);
			}
			throw new ru(593, "TransactionAmount must be formatted as a positive integer with an implied decimal point.");
		}

		/// <summary>
		/// Accepts up to 6 characters that pass F.
		/// </summary>
		public int n(string value)
		{
			if (value == null || q(value) == 0)
			{
				return b.k("");
			}
			if (value == null || q(value) > 6)
			{
				throw new ru(593, "ReceiptNumber may be a maximum of 6 digits in length.");
			}
			if (!F(value))
			{
				throw new ru(593, "ReceiptNumber must be numeric.");
			}
			return b.k(value);
		}

		public string n()
		{
			return p.o();
		}

		public string F()
		{
			return m.o();
		}

		public string E()
		{
			return x.o();
		}

		public string u()
		{
			return U.o();
		}

		public string L()
		{
			return b.o();
		}

		/// <summary>
		/// Sets the card entry source to 1 and clears every buffer except p and b.
		/// </summary>
		public override void z()
		{
			base.z();
			K.i(1);
			SU(1);
			m.N();
			x.N();
			U.N();
			N.N();
			l.N();
			J.N();
			g.N();
			i.N();
		}

		public virtual int SU()
		{
			return 0;
		}

		public override int Sf()
		{
			if (K.u())
			{
				throw new ru(593, "Track1 magnetic stripe data is not allowed for debit or EBT transactions. Use Track2 data instead.");
			}
			return base.Sf();
		}

		/// <summary>
		/// Reads DateTime.Now once, so the date (yyMMdd) and the time (HHmmss, 2:05:09 pm giving
		/// 140509) come from the same moment.
		/// </summary>
		protected internal int C()
		{
			DateTime now = DateTime.Now;
			string date = now.ToString("yyMMdd");
			string time = now.ToString("HHmmss");
			g.a(date, 6);
			i.a(time, 6);
			return 0;
		}

		/// <summary>
		/// Track 1 markers, a leading '%' or any '^', are rejected; a leading ';' is removed and
		/// the text is cut at '?'. The card number is the text before '=', followed by two year and
		/// two month characters. For example, ';4111111111111111=2712101?' gives year 27 and month
		/// 12.
		/// </summary>
		protected internal int h()
		{
			int result = 0;
			if (K == null)
			{
				throw new ru(593, "Card cannot be null.");
			}
			BitPad track = new BitPad();
			// The entry source is saved here and applied again after the number and stripe are
			// set.
			int entryDataSource = K.g();
			track.k(K.p());
			track.F();
			if (track.J() == 0)
			{
				throw new ru(593, "Card magnetic stripe is empty.");
			}
			if (track.J() > 40)
			{
				throw new ru(501, "Track 2 data cannot exceed 40 characters in length.");
			}
			if (track.qt(0) == '%')
			{
				throw new ru(501, "The Card magnetic stripe appears to contain Track 1 data. Only track 2 data is supported for debit and EBT transactions.");
			}
			if (track.qp('^') != -1)
			{
				throw new ru(501, "The Card magnetic stripe appears to contain Track 1 data. Only track 2 data is supported for debit and EBT transactions.");
			}
			if (track.qt(0) == ';')
			{
				track.qm(1);
			}
			if (track.qp('?') != -1)
			{
				track.qj(track.qp('?'));
			}
			BitPad cardNumber = new BitPad();
			BitPad expMonth = new BitPad();
			BitPad expYear = new BitPad();
			int separatorIndex = track.qp('=');
			if (separatorIndex == -1)
			{
				throw new ru(593, "Magnetic stripe format is invalid. Delimiter is missing.");
			}
			if (track.J() < separatorIndex + 4)
			{
				throw new ru(501, "Magnetic stripe format is invalid. Expiration date is missing.");
			}
			cardNumber.a(track.o(), separatorIndex);
			expYear.a(track.qc(separatorIndex + 1), 2);
			expMonth.a(track.qc(separatorIndex + 3), 2);
			K.J(cardNumber.o());
			K.s(track.o());
			K.i(entryDataSource);
			// An expiry that fails to convert is ignored, leaving the card's earlier expiry
			// values.
			try
			{
				K.g(expYear.C());
				K.w(expMonth.C());
			}
			catch (ru)
			{
			}
			return result;
		}

		/// <summary>
		/// Only a four-character value gets the current year's last two digits added, with '0'
		/// first below 10. For example, '0315' in a year ending in 07 becomes '031507'; other
		/// lengths are kept unchanged.
		/// </summary>
		protected internal int V(string dateValue, BitPad result)
		{
			DateTime now = DateTime.Now;
			int year = now.Year % 100;
			result.k(dateValue);
			if (result.J() == 4)
			{
				if (year < 10)
				{
					result.m('0');
				}
				result.w(year);
			}
			return 0;
		}
	}
}
