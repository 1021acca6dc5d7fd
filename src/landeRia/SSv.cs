/*
 * Holds the values parsed from one processor reply: string fields, one integer and a reversal
 * flag. Anyone in the assembly can read them, but only the protected internal setters can write
 * them; in SSj, BG does the writing. Bc clears every field, and the constructor calls it. Clone
 * uses MemberwiseClone, so the copy's vj fields refer to the same objects as the original's.
 */
using System;

namespace landeRia
{
	internal class SSv : System.ICloneable
	{
		/// <summary>
		/// The copy is shallow: changing a vj through either object shows in both.
		/// </summary>
		virtual public System.Object Clone()
		{
			return this.MemberwiseClone();
		}
		private vj invoiceNumber = new vj();
		private vj responseHeader = new vj();
		private vj pValue = new vj();
		private vj sValue = new vj();
		private vj qValue = new vj();
		private vj xValue = new vj();
		private vj responseMessage = new vj();
		private vj referenceNumber = new vj();
		private vj responseCode = new vj();
		private vj partialAuthAmount = new vj();
		private vj ajValue = new vj();
		private vj awValue = new vj();
		private vj ahValue = new vj();
		private int numericValue;
		private bool isReversal;
		
		public SSv()
		{
			Bc();
		}
		
		public System.String d()
		{
			return invoiceNumber.K();
		}
		
		public System.String Y()
		{
			return responseHeader.K();
		}
		
		public System.String P()
		{
			return pValue.K();
		}
		
		public bool R()
		{
			return isReversal;
		}
		
		public int V()
		{
			return numericValue;
		}
		
		public System.String s()
		{
			return sValue.K();
		}
		
		public System.String q()
		{
			return qValue.K();
		}
		
		public System.String x()
		{
			return xValue.K();
		}
		
		public System.String F()
		{
			return responseMessage.K();
		}
		
		public System.String z()
		{
			return referenceNumber.K();
		}
		
		public System.String AT()
		{
			return responseCode.K();
		}
		
		public System.String AA()
		{
			return partialAuthAmount.K();
		}
		
		public System.String AW()
		{
			return awValue.K();
		}
		
		public System.String AJ()
		{
			return ajValue.K();
		}
		
		public System.String AH()
		{
			return ahValue.K();
		}
		
		protected internal int a(System.String value)
		{
			return invoiceNumber.TI(value);
		}
		
		protected internal int R(System.String value)
		{
			return responseHeader.TI(value);
		}
		
		protected internal int j(System.String value)
		{
			return pValue.TI(value);
		}
		
		protected internal int O(bool value)
		{
			isReversal = value;
			return 0;
		}
		
		protected internal int m(int value)
		{
			numericValue = value;
			return 0;
		}
		
		protected internal int C(System.String value)
		{
			return sValue.TI(value);
		}
		
		protected internal int w(System.String value)
		{
			return qValue.TI(value);
		}
		
		protected internal int g(System.String value)
		{
			return xValue.TI(value);
		}
		
		protected internal int b(System.String value)
		{
			return responseMessage.TI(value);
		}
		
		protected internal int x(System.String value)
		{
			return referenceNumber.TI(value);
		}
		
		protected internal int u(System.String value)
		{
			return responseCode.TI(value);
		}
		
		protected internal int d(System.String value)
		{
			return partialAuthAmount.TI(value);
		}
		
		protected internal int K(System.String value)
		{
			return ajValue.TI(value);
		}
		
		protected internal int s(System.String value)
		{
			return awValue.TI(value);
		}
		
		protected internal int z(System.String value)
		{
			return ahValue.TI(value);
		}
		
		/// <summary>
		/// These overloads pass a length to vj.Y for fixed-width slices; BG uses them for invoice
		/// number, reference number and response code.
		/// </summary>
		protected internal int d(System.String value, int length)
		{
			return invoiceNumber.Y(value, length);
		}
		
		protected internal int Y(System.String value, int length)
		{
			return referenceNumber.Y(value, length);
		}
		
		protected internal int V(System.String value, int length)
		{
			return responseCode.Y(value, length);
		}
		
		/// <summary>
		/// Returns every value to empty, zero or false and always returns 0; bK and Bf call it
		/// before each exchange.
		/// </summary>
		virtual public int Bc()
		{
			invoiceNumber.A();
			responseHeader.A();
			pValue.A();
			sValue.A();
			qValue.A();
			xValue.A();
			responseMessage.A();
			referenceNumber.A();
			responseCode.A();
			partialAuthAmount.A();
			ajValue.A();
			awValue.A();
			
			ahValue.A();
			numericValue = 0;
			isReversal = false;
			return 0;
		}
	}
}
