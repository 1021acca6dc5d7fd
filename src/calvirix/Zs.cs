/*
 * Holds twelve strings, two integers and one flag, each read and written through its own pair of
 * methods, with no validation or logic. The getter and setter letters do not match: L() reads
 * text1 but L(string) writes text4, and C() reads number1 while C(string) writes text2.
 */
using System;
namespace calvirix
{
	/// <summary>
	/// Summary description for FDMSResponse.
	/// </summary>
	internal sealed class Zs : System.ICloneable 
	{
		string text1 = "";
		string text2 = "";
		string text3 = "";
		string text4 = "";
		string text5 = "";
		string text6 = "";
		string text7 = "";
		string text8 = "";
		string text9 = "";
		string text10 = "";
		string text11 = "";
		string text12 = "";
		int number1 = 0;
		int number2 = 0;
		bool flag = false;
		/// <summary>
		/// MemberwiseClone copies every field into a new instance. Since the fields are strings,
		/// ints and a bool, changing the clone's fields does not change the original.
		/// </summary>
		public Object Clone () 
		{
			return (this.MemberwiseClone());
		}
		/// <summary>
		/// Initializes a new instance of FDMSResponse.
		/// </summary>
		public Zs() 
		{
			// Repeats the field initializers, so a new instance starts with every string empty,
			// both numbers 0 and the flag false.
			text1 = text3 = text4 = text6 = text7 = text9 = text2 = text10 = text12 = text5 = "";
			text8 = text11 = "";
			number1 = number2 = 0;
			flag = false;
		}
		public string L() 
		{ 
			return text1; 
		}
		public string i() 
		{ 
			return text2;
		}
		public string k() 
		{ 
			return text3;
		}
		public string J() 
		{ 
			return text4;
		}
		public int M() 
		{ 
			return number2;
		}
		public string u() 
		{ 
			return text10; 
		}
		public string A() 
		{ 
			return text5; 
		}
		public bool n() 
		{ 
			return flag; 
		}
		public string x() 
		{ 
			return text6;
		}
		public int C() 
		{ 
			return number1; 
		}
		public string T() 
		{ 
			return text7; 
		}
		public string Z() 
		{ 
			return text8; 
		}
		public string Lf() 
		{ 
			return text9; 
		}
		public string LL() 
		{ 
			return text11; 
		}
		public string Li() 
		{ 
			return text12; 
		}
		public void F( string value ) 
		{ 
			text1 = value; 
		}
		public void C( string value ) 
		{ 
			text2 = value; 
		}
		public void h( string value ) 
		{ 
			text3 = value; 
		}
		public void L( string value ) 
		{ 
			text4 = value; 
		}
		public void n( int value ) 
		{ 
			number2 = value; 
		}
		public void T( string value ) 
		{ 
			text10 = value; 
		}
		public void J( string value ) 
		{ 
			text5 = value; 
		}
		public void g( bool value ) 
		{ 
			flag = value; 
		}
		public void Y( string value ) 
		{ 
			text6 = value; 
		}
		public void Q( int value ) 
		{ 
			number1 = value; 
		}
		public void w( string value ) 
		{ 
			text7 = value; 
		}
		public void x( string value ) 
		{ 
			text8 = value; 
		}
		public void V( string value ) 
		{ 
			text9 = value; 
		}
		public void o( string value ) 
		{ 
			text11 = value; 
		}
		public void A( string value ) 
		{ 
			text12 = value; 
		}
	}
}
