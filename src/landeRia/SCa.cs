/*
 * Defines a response record (SSm), a base class (SSG) that keeps credentials, server URL and
 * terminal type and posts name-value requests, and a debit processor (SSz) built on SSG. An SSz
 * transaction resets its response and checks the entry and EMV settings. It then builds an ExtData
 * block, adds each field through d(), calls m() with the service path and fills the response
 * through XL. When sending fails, m() stores the raw reply in L and turns a SOAP fault or an ERROR
 * document inside it into a vC. TB resets the shared L and parser U.
 */
using System;

namespace landeRia
{
	// Holds the values of a transaction response.
	internal class SSm : System.ICloneable
	{
		/// <summary>
		/// This calls the parameterless virtual reset Bk(), not the Bk(string) setter; because it
		/// is virtual, a subclass override would run before that subclass's constructor body.
		/// </summary>
		public SSm()
		{
			Bk();
		}

		public Object Clone()
		{
			return this.MemberwiseClone();
		}
		// accessors

		public string d()
		{
			return this.value1.K();
		}
		public string Y()
		{
			return this.value2.K();
		}
		public string P()
		{
			return this.value3.K();
		}
		public string R()
		{
			return this.value4.K();
		}
		public string V()
		{
			return this.value5.K();
		}
		public string s()
		{
			return this.value6.K();
		}
		public string q()
		{
			return this.value7.K();
		}
		public string x()
		{
			return this.value8.K();
		}
		public string F()
		{
			return this.value9.K();
		}
		public string z()
		{
			return this.value10.K();
		}
		public string AT()
		{
			return this.value11.K();
		}
		public string AA()
		{
			return this.value12.K();
		}
		public string AW()
		{
			return this.value13.K();
		}
		public string AJ()
		{
			return this.value14.K();
		}
		public string AH()
		{
			return this.value16.K();
		}
		public bool AG()
		{
			return this.flag;
		}
		public string Ad()
		{
			return this.value17.K();
		}
		public string AU()
		{
			return this.value18.K();
		}
		public string AY()
		{
			return this.value19.K();
		}
		public string AL()
		{
			return this.value20.K();
		}
		public string AP()
		{
			return this.value21.K();
		}
		public int BU(string value)
		{
			return this.value20.TI(value);
		}
		public int Bc(string value)
		{
			return this.value1.TI(value);
		}
		public int Bk(string value)
		{
			return this.value2.TI(value);
		}
		public int BW(string value)
		{
			return this.value3.TI(value);
		}
		public int BQ(string value)
		{
			return this.value4.TI(value);
		}
		public int BA(string value)
		{
			return this.value5.TI(value);
		}
		public int BZ(string value)
		{
			return this.value6.TI(value);
		}
		public int XJ(string value)
		{
			return this.value7.TI(value);
		}
		public int XT(string value)
		{
			return this.value8.TI(value);
		}
		public int XG(string value)
		{
			return this.value9.TI(value);
		}
		public int XL(string value)
		{
			return this.value10.TI(value);
		}
		public int XI(string value)
		{
			return this.value11.TI(value);
		}
		public int XB(string value)
		{
			return this.value12.TI(value);
		}
		public int XX(string value)
		{
			return this.value13.TI(value);
		}
		public int Xv(string value)
		{
			return this.value14.TI(value);
		}
		public int Xr(string value)
		{
			return this.value15.TI(value);
		}
		public int Xf(string value)
		{
			return this.value16.TI(value);
		}
		public int Xy(string value)
		{
			return this.value17.TI(value);
		}
		public int Xp(string value)
		{
			return this.value18.TI(value);
		}
		public int XH(string value)
		{
			return this.value19.TI(value);
		}
		public int XE(string value)
		{
			return this.value21.TI(value);
		}
		public int XD(string value)
		{
			// flag is cleared first, so any text that Boolean.Parse rejects leaves it false. For
			// example, "TRUE" gives true, while "yes", "1" or null give false because the
			// exception is swallowed; the result is always 0.
			this.flag = false;
			try
			{
				flag = Boolean.Parse(value);
			}
			catch (System.Exception)
			{
			}
			return 0;
		}
		// helper functions
		public virtual int Bk()
		{
			// Clears all 21 vj fields and the flag; the constructor and SSz, both before each
			// transaction and in TB, rely on this reset.
			this.value1.A();
			this.value2.A();
			this.value3.A();
			this.value4.A();
			this.value5.A();
			this.value6.A();
			this.value7.A();
			this.value8.A();
			this.value9.A();
			this.value10.A();
			this.value11.A();
			this.value12.A();
			this.value13.A();
			this.value14.A();
			this.value15.A();
			this.value16.A();
			this.flag = false;
			this.value17.A();
			this.value18.A();
			this.value19.A();
			this.value20.A();
			this.value21.A();
			return 0;
		}
		private bool flag;
		private vj value1 = new vj();
		private vj value2 = new vj();
		private vj value3 = new vj();
		private vj value4 = new vj();
		private vj value5 = new vj();
		private vj value6 = new vj();
		private vj value7 = new vj();
		private vj value8 = new vj();
		private vj value9 = new vj();
		private vj value10 = new vj();
		private vj value11 = new vj();
		private vj value12 = new vj();
		private vj value13 = new vj();
		private vj value14 = new vj();
		private vj value15 = new vj();
		private vj value16 = new vj();
		private vj value17 = new vj();
		private vj value18 = new vj();
		private vj value19 = new vj();
		private vj value20 = new vj();
		private vj value21 = new vj();
	}

	// Base class for Global Payments transactions
	internal class SSG : Gm
	{
		public SSG(System.Object owner, System.Object context) : base(owner, context)
		{
			return;
		}

		// Returns the global user name.
		public string BW()
		{
			return this.P.K();
		}

		// Returns the global password.
		public string BQ()
		{
			return this.s.K();
		}

		// Returns the server URL.
		public string BA()
		{
			return this.C.K();
		}

		// Returns the terminal type.
		public string BZ()
		{
			// Falls back to "2CU" whenever dak.g() returns 0 and otherwise returns dak.K(); TB
			// passes an empty string to a() during reset.
			if (this.dak.g() == 0)
			{
				return "2CU";
			}
			return this.dak.K();
		}

		// Sets the global user name.
		public int w(string userName)
		{
			return this.P.TI(userName);
		}

		// Sets the global password.
		public void g(string password)
		{
			this.s.TI(password);
		}

		// Sets the server URL.
		public int O(string server)
		{
			return this.C.TI(server);
		}

		// Sets the terminal type.
		public int a(string termType)
		{
			return this.dak.TI(termType);
		}

		// Adds a name-value pair to the request.
		protected internal int d(string name, string value)
		{
			// Returns 0 whatever O(name, value) returns.
			this.O(name, value);
			return 0;			 // success
		}
		// Returns the raw response.
		protected internal string XJ()
		{
			return landeRia.vk.IC(this.iD());
		}

		// Sends the request to the given path on the server.
		protected internal int m(string path)
		{
			int c = 0;
			vj d = new vj();
			if (this.C.g() == 0)
			{
				throw new vC(-1, "You must specify the URL to a Global Payments transaction server in the Server property.");
			}
			d.TI(this.C.K());
			// A '/' is added through TX only when d.Tp("/") is false and path does not start with
			// '/'. path[0] is read only in that case, so an empty path throws
			// IndexOutOfRangeException there.
			if (!(d.Tp("/") || path[0] == '/'))
			{
				d.TX('/');
			}
			d.A(path);
			try
			{
				// execute, line below could throw
				this.IZ(d.K());
			}
			catch (vC e)
			{
				// The raw reply is stored before CheckSoapFault because that method parses L. If a
				// fault carries a reason, it throws a new vC that replaces e, and the 151 check is
				// skipped.
				this.L.TI(XJ());
				CheckSoapFault();
				// For code 151 with a non-empty reply, XG may throw the server's own error text;
				// if XG returns, e is rethrown.
				if (e.W() == 151 && this.L.g() > 0)
				{
					XG();
				}
				// Re-throw the exception.
				throw e;
			}
			finally
			{
				// add the actual xml so people can log all traffic
				this.L.TI(XJ());
			}
			// success
			return c;
		}
		public virtual void TB()
		{
			// base class
			base.TB();
			// base.TB() runs first so that these values override the base reset. C is set to a
			// default URL rather than cleared, so m() passes its server check after a reset.
			this.daj = false;
			this.L.A();
			this.P.A();
			this.s.A();
			this.U.II();
			this.C.TI("https://api.globalpay.com");
			a("");
			vT(0L);
			this.vk(true);
		}

		protected internal int h(vj target, string name, string value)
		{
			return SPj.W(target, name, value);
		}

		protected internal int N(vj target, string name, int value)
		{
			return SPj.Q(target, name, value);
		}

		// Interprets a setting value as a boolean.
		protected internal static bool N(string value)
		{
			// A null value gives false without building a vj; otherwise the result is true only
			// when TH("t") or Tf("1") holds after text.i().
			if (value != null)
			{
				vj text = new vj();
				text.TI(value);
				text.i();
				if (text.TH("t") || text.Tf("1"))
				{
					return true;
				}
			}
			return false;
		}

		// Throws the reason of a SOAP fault in the response, if there is one.
		private int CheckSoapFault()
		{
			// Uses a parser separate from U, so this check leaves U's state alone. A vC while
			// parsing L returns 0 and lets m() continue with the original error.
			ki parser = new ki(null, new object());
			parser.Wd(true);
			try
			{
				parser.j(this.L.K());
			}
			catch (vC)
			{
				return 0;
			}
			if (parser.WN("/Envelope/Body/Fault"))
			{
				string faultCode = this.J.P(parser, "/Envelope/Body/Fault/Code/Value");
				string reason = this.J.P(parser, "/Envelope/Body/Fault/Reason/Text");
				string detail = this.J.P(parser, "/Envelope/Body/Fault/Detail/Text");
				// Only the reason text is thrown, with code -1; a reason for which TL returns 0
				// falls through, and the method returns 0.
				if (TL(reason) > 0)
				{
					throw new vC(-1, reason);
				}
			}
			return 0;
		}

		// Parses the String response and throws the error it reports.
		protected internal int XG()
		{
			// The reply is handled as XML whose /string element wraps a second document, so it is
			// parsed twice: first from L, then from the text taken out of /string.
			this.U.II();
			int result = 0;
			vj content = new vj();
			this.U.Wd(true);
			try
			{
				this.U.We(this.L.K());
			}
			catch (System.Exception)
			{
				// Any exception from the first parse returns 0, so m() rethrows its original
				// exception.
				return 0;
			}
			if (!this.U.WN("/string"))
			{
				throw new vC(-1, this.L.K());
			}
			this.U.Wk("/string");
			content.TI(this.U.ID());
			this.U.II();
			this.U.Wd(true);
			// This second parse is outside any try, so an exception from it reaches m() in place
			// of the original one.
			this.U.We(content.K());
			// An /ERROR root is thrown with its text; if WN("/") finds no root, the inner content
			// is thrown with an "Error parsing" prefix; otherwise the method returns 0.
			if (this.U.WN("/ERROR"))
			{
				this.U.Wk("/ERROR");
				throw new vC(-1, this.U.ID());
			}
			if (!this.U.WN("/"))
			{
				vj message = new vj();
				message.A("Error parsing String response: ");
				message.A(content.K());
				throw new vC(-1, message.K());
			}
			this.U.Wk("/");
			return result;
		}

		protected internal override string TT(vE property)
		{
			// Handles three property names here and passes every other name to Gm. For TermType,
			// it returns BZ() when property.d() is true; otherwise it passes property.Q() to a()
			// and returns "".
			if (property.h("RawRequest"))
			{
				return @if();
			}
			else if (property.h("RawResponse"))
			{
				return XJ();
			}
			else if (property.h("TermType"))
			{
				if (property.d())
				{
					return BZ() ?? "";
				}
				a(property.Q());
				return "";
			}
			return base.TT(property);
		}

		protected internal bool daj;

		// raw Xml response
		protected internal vj L = new vj();

		// global user name
		protected internal vj P = new vj();

		// global password
		protected internal vj s = new vj();

		// server URL
		protected internal vj C = new vj();
		protected internal ki U = new ki(null, new object());
		protected internal SPb J = new SPb();

		// terminal type
		protected internal vj dak = new vj();
	}

	// Debit card sales and returns.
	internal sealed class SSz : SSx
	{
		/// <summary>
		/// Set only when the constructor's source is an SRh; otherwise it stays null, and B and Y
		/// drop their messages.
		/// </summary>
		internal SRh owner = null;

		// The debit response
		private SAQ response = new SAQ();

		private vj keySerialNumber = new vj();
		private vj pinBlock = new vj();
		private vj cashBackAmount = new vj();

		// Constructor
		public SSz(System.Object source, System.Object context) : base(source, context)
		{
			if (source is SRh)
			{
				this.owner = (SRh)source;
			}
			TB();
		}
		// Passes an error to the owner.
		public override void B(int code, string message)
		{
			if (this.owner!=null)
				this.owner.FireError(code, message);
		}
		// Passes a status message to the owner.
		public void Y(string message)
		{
			if (this.owner!=null)
				this.owner.FireStatus(message);
		}
		// Returns the debit response.
		public SAQ P()
		{
			return this.response;
		}
		// Returns the key serial number.
		public string s()
		{
			return this.keySerialNumber.K();
		}
		// Returns the PIN block.
		public string C()
		{
			return this.pinBlock.K();
		}
		// Returns the cash back amount.
		public string w()
		{
			return this.cashBackAmount.K();
		}
		// Sets the key serial number.
		public int d(string value)
		{
			this.keySerialNumber.TI(value);
			// When the stored value's g() is 20 and TH("FFFF") holds, GJ(4) is applied to it; any
			// other value is kept as given, and the result is always 0.
			if(this.keySerialNumber.g() == 20 && this.keySerialNumber.TH("FFFF"))
			{
				this.keySerialNumber.GJ(4);
			}
			return 0;
		}
		// Sets the PIN block.
		public int K(string value)
		{
			return this.pinBlock.TI(value);
		}
		// Sets the cash back amount.
		public int g(string value)
		{
			return this.cashBackAmount.TI(value);
		}
		// Processes a debit sale.
		public int m()
		{
			// 0 = "Sale", 1="Return"
			return ProcessTransaction(0, "");
		}
		// Processes a debit return.
		public int C(string pnRef)
		{
			if (TL(pnRef) == 0)
			{
				// Throws code 593 when TL(pnRef) is 0; sales skip this check and send an empty
				// PNRef.
				throw new vC(593, "The PNRef parameter is required for debit returns.");
			}
			// 0 = "Sale", 1="Return"
			return ProcessTransaction(1, pnRef);
		}

		public override void TB()
		{
			// Base class.
			base.TB();
			// keySerialNumber is not cleared here, so it survives a reset until d() is called
			// again.
			this.response.Bk();
			this.pinBlock.A();
			this.cashBackAmount.A();
		}
		// Internal helpers
		private int ProcessTransaction(int transactionType, string pnRef)
		{
			int result = 0;
			// The cast names SSG's L, which m() fills with the raw reply, so the previous reply is
			// gone before this request.
			BI(0);
			((SSG)this).L.A();
			this.response.Bk();
			this.U.II();
			vj extData = new vj();
			// Only l.e() values 0 and 1 pass; any other value throws before any field is added.
			if(this.l.e() != 0 && !(this.l.e() == 1))
			{
				throw new vC(-1, "Debit transactions cannot be manually entered.");
			}
			this.l.z();
			this.h(extData, "TermType", BZ());
			// Force is sent as "F" when T is true and as "T" when it is false.
			this.h(extData, "Force", this.T?"F":"T");
			this.h(extData, "KeySerialNumber", this.s());
			this.h(extData, "EMVEnabled", this.A?"True":"False");
			if(this.A)
			{
				// With A true, h() picks the entry mode: 0 gives EMV, 1 EMVContactless, 4
				// EMVSwipe, and anything else throws. For example, h() of 1 adds EntryMode
				// EMVContactless followed by a DeviceCapability block.
				switch(h())
				{
					case 0:
						this.h(extData, "EntryMode", "EMV");
						break;
					case 1:
						this.h(extData, "EntryMode", "EMVContactless");
						break;
					case 4:
						this.h(extData, "EntryMode", "EMVSwipe");
						break;
					default:
						throw new vC(-1, "EMVEntryDataSource must be specified.");
				}
				extData.A("<DeviceCapability>\r\n");
				this.h(extData, "PinCapable", this.dad?"true":"false");
				this.h(extData, "ContactOnly", this.H?"true":"false");
				extData.A("\r\n</DeviceCapability>\r\n");
			}
			// This check can only fire when A is false, since the switch above already accepts 4
			// when A is true.
			if(h() == 4 && !this.A)
			{
				throw new vC(-1, "When processing swipe entry fallback transactions, the EMVCapable configuration setting must be set to True.");
			}
			if(this.L.g() > 0)
			{
				this.h(extData, "EMVData", N());
			}
			this.d("GlobalUserName", BW());
			this.d("GlobalPassword", BQ());
			this.d("TransType", transactionType == 0?"Sale":"Return");
			this.d("CardNum", this.l.N());
			this.d("ExpDate", this.l.BP());
			this.d("MagData", this.l.F());
			this.d("NameOnCard", d());
			// base.C() is used because SSz's own C() returns the PIN block.
			this.d("Amount", base.C());
			this.d("InvNum", K());
			// PNRef is sent only for returns and CashBackAmt only for sales; SureChargeAmt is
			// always empty.
			this.d("PNRef", transactionType == 0?"":pnRef);
			this.d("PIN", this.C());
			this.d("RegisterNum", g());
			this.d("SureChargeAmt", "");
			this.d("CashBackAmt", transactionType == 0?w():"");
			this.d("ExtData", extData.K());
			// Send to remote server.
			this.m("GlobalPay/transact.asmx/ProcessDebitCard");
			// Construct the response.
			XL(this.response);
			// Return success.
			return result;
		}
	}
}
