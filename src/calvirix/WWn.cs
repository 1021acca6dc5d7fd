/*
 * Holds one parsed transaction reply: thirteen BitPad text fields plus a status number and a flag.
 * Getters read the fields, and protected internal setters with the same letters write them. The
 * two-argument setters pass an extra int on to a(...). SO runs in the constructor, and WWK calls
 * it again before each request, so no value survives from one reply to the next.
 */
using System;

namespace calvirix
{
	internal class WWn: ICloneable
	{
		/// <summary>
		/// A clone gets string buffers of its own, holding the same text as its original; writing through
		/// one leaves the other as it was.
		/// </summary>
		public virtual Object Clone()
		{
			return BitPad.OwnFields(this, MemberwiseClone()); 
		}
		private BitPad aci = new BitPad();
		private BitPad responseCode = new BitPad();
		private BitPad approvalCode = new BitPad();
		private BitPad extraField1 = new BitPad();
		private BitPad extraField2 = new BitPad();
		private BitPad extraField3 = new BitPad();
		private BitPad responseText = new BitPad();
		private BitPad transactionId = new BitPad();
		private BitPad validationCode = new BitPad();
		private BitPad approvedAmount = new BitPad();
		private BitPad extraField4 = new BitPad();
		private BitPad extraField5 = new BitPad();
		private BitPad extraField6 = new BitPad();
		private int statusNumber;
		/// <summary>
		/// Set by WWK.Dm from the reply's first token. While it is true, WWK.Dr refuses a request
		/// with an empty approval code.
		/// </summary>
		private bool statusFlag = false;
		public WWn()
		{
			SO();
		}
		public string o()
		{
			return aci.o();
		}
		public string s()
		{
			return responseCode.o();
		}
		public string T()
		{
			return approvalCode.o();
		}
		public bool n()
		{
			return statusFlag;
		}
		public int C()
		{
			return statusNumber;
		}
		public string R()
		{
			return extraField1.o();
		}
		public string J()
		{
			return extraField2.o();
		}
		public string M()
		{
			return extraField3.o();
		}
		public string F()
		{
			return responseText.o();
		}
		public string u()
		{
			return transactionId.o();
		}
		public string k()
		{
			return validationCode.o();
		}
		public string yo()
		{
			return approvedAmount.o();
		}
		public string yy()
		{
			return extraField5.o();
		}
		public string ys()
		{
			return extraField4.o();
		}
		public string yT()
		{
			return extraField6.o();
		}
		protected internal int n(string a)
		{
			return aci.k(a);
		}
		protected internal int F(string a)
		{
			return responseCode.k(a);
		}
		protected internal int E(string a)
		{
			return approvalCode.k(a);
		}
		protected internal int u(bool a)
		{
			statusFlag = a;
			return 0;
		}
		protected internal int L(int a)
		{
			statusNumber = a;
			return 0;
		}
		protected internal int C(string a)
		{
			return extraField1.k(a);
		}
		protected internal int h(string a)
		{
			return extraField2.k(a);
		}
		protected internal int s(string a)
		{
			return extraField3.k(a);
		}
		protected internal int i(string a)
		{
			return responseText.k(a);
		}
		protected internal int J(string a)
		{
			return transactionId.k(a);
		}
		protected internal int Z(string a)
		{
			return validationCode.k(a);
		}
		protected internal int WG(string a)
		{
			return approvedAmount.k(a);
		}
		protected internal int WW(string a)
		{
			return extraField4.k(a);
		}
		protected internal int Wy(string a)
		{
			return extraField5.k(a);
		}
		protected internal int Wn(string a)
		{
			return extraField6.k(a);
		}
		/// <summary>
		/// Dm uses these to cut aci, transactionId and validationCode out of an A014 or R014 block,
		/// passing 1, 15 and 4.
		/// </summary>
		protected internal int F(string a, int b)
		{
			return aci.a(a, b);
		}
		protected internal int C(string a, int b)
		{
			return transactionId.a(a, b);
		}
		protected internal int h(string a, int b)
		{
			return validationCode.a(a, b);
		}
		/// <summary>
		/// Clears every text field, resets the number to 0 and the flag to false, and always
		/// returns 0.
		/// </summary>
		public virtual int SO()
		{
			aci.N();
			responseCode.N();
			approvalCode.N();
			extraField1.N();
			extraField2.N();
			extraField3.N();
			responseText.N();
			transactionId.N();
			validationCode.N();
			approvedAmount.N();
			extraField4.N();
			extraField5.N();
			extraField6.N();
			statusNumber = 0;
			statusFlag = false;
			return 0;
		}
	}
}
