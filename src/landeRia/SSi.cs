/*
 * Checks a card either locally or through validation requests, and separately looks up its network
 * ID. Card number and expiry setters pass straight to the SPW card. Xr clears every result field,
 * then either asks the card itself (LOCAL) or runs five requests in sequence (GLOBAL). Each
 * request goes BI(0), then d with the card value, then SendValidation, then ReadResponse. Results
 * stay in fields until the next Xr or TB.
 */
using System;

namespace landeRia
{
	internal sealed class SSi : SSG
	{
		/// <summary>
		/// Results of the latest checks. Xr and TB reset them, and each single-check method
		/// overwrites only its own field.
		/// </summary>
		private int cardTypeCode;
		private bool validMod10;
		private bool validExpDate;
		private int cardCode;
		private bool validCardLength;
		private bool commercialCard;
		/// <summary>
		/// 1 means LOCAL and 0 means GLOBAL. TB sets it to 0 and only the ValidationMode config
		/// changes it.
		/// </summary>
		private int validationMode;
		/// <summary>
		/// Null unless the SDK object is an SRn, in which case errors and status go nowhere.
		/// </summary>
		internal SRn J = null;
		private SPW card = new SPW();
		private SAS networkResult = new SAS();
		private vj cardTypeName = new vj();

		public SSi(object pWebPiSDKObject, object pEventObject) : base( pWebPiSDKObject, pEventObject) 
		{
			if ( pWebPiSDKObject is SRn)
				J = (SRn ) pWebPiSDKObject;

			TB();
		}

		public override void B(int piErrorCode, String pstrErrorDescription)
		{
			if (J != null)
				J.FireError(piErrorCode, pstrErrorDescription);
		}

		public void C(String pstrEventMessage)
		{
			if (J != null)
				J.FireStatus(pstrEventMessage);
		}

		public SAS BW()
		{
			return this.networkResult;
		}

		/// <summary>
		/// Any value other than LOCAL or GLOBAL, as vk.w compares them, throws and leaves the mode
		/// unchanged.
		/// </summary>
		protected internal override string TT(vE pvevConfigVariable)
		{
			if (pvevConfigVariable.h("ValidationMode"))
			{
				if (pvevConfigVariable.d())
					return (this.validationMode == 1) ? "LOCAL" : "GLOBAL";					
				else
				{
					if (landeRia.vk.w(pvevConfigVariable.Q(), "LOCAL")) 
						this.validationMode = 1;
					else if (landeRia.vk.w(pvevConfigVariable.Q(), "GLOBAL")) 
						this.validationMode = 0;
					else 
						throw new vC(-1, "Invalid ValidationMode config.");

					return "";
				}
			}
			else return base.TT(pvevConfigVariable);
		}

		public int BQ() 
		{
			return this.cardTypeCode;
		}

		public String BA() 
		{
			return this.cardTypeName.K();
		}

		public bool BZ() 
		{
			return this.validMod10;
		}

		public bool XJ()
		{
			return this.validExpDate;
		}


		public int XT()
		{
			return this.cardCode;
		}


		public bool XG()
		{
			return this.validCardLength;
		}

		
		public String XL() {
			return this.card.e();
		}
		

		public int XI()
		{
			return this.card.O();
		}

		public int XB()
		{
			return this.card.w();
		}

		public String XX() 
		{
			return this.card.u();
		}

		public void i(String pstrCardNumber) 
		{
			this.card.m(pstrCardNumber);
		}

		public void g(int piCardExpirationMonth) 
		{
			this.card.b(piCardExpirationMonth);
		}

		public void Y(int piCardExpirationYear) 
		{
			this.card.g(piCardExpirationYear);
		}

		public void V(String pstrCardType)
		{
			this.card.a(pstrCardType);
		}

		/// <summary>
		/// Network ID lookup: it throws 593 on an empty UserId or Password before sending. It then
		/// copies the reply paths into networkResult, and OfflineSupported comes from the Message2
		/// text parsed by SAA.
		/// </summary>
		public int Xv() 
		{
			int iRet = 0;

			BI(0);

			this.U.II();
			
			SAA messageParser = new SAA();

			if ( base.P.g() == 0) 
				throw new vC(593, "UserId is required for this transaction.");				

			if ( base.s.g() == 0) 
				throw new vC(593, "Password is required for this transaction.");				
			
			d("GlobalUserName", base.P.K());
			d("GlobalPassword", base.s.K());
			d("CardNumber", XL());

			SendValidation(@"GlobalPay/validate.asmx/GetNetworkID");

			this.networkResult.i(base.J.P(this.U, "/Response/Result"));
			this.networkResult.x(base.J.P(this.U, "/Response/RespMSG"));
			this.networkResult.N(base.J.P(this.U, "/Response/AuthCode"));
			this.networkResult.h(base.J.P(this.U, "/Response/HostCode"));
			this.networkResult.d(base.J.P(this.U, "/Response/Message"));

			messageParser.q(base.J.P(this.U, "/Response/Message2"));
			this.networkResult.t(messageParser.e("OfflineSupported"));

			return iRet;
		}

		/// <summary>
		/// Clears the results first, so a check the chosen mode does not run reads as 0 or false.
		/// </summary>
		public int Xr()
		{
			int iRet = 0;

			this.cardTypeCode = 0;
			this.cardTypeName.A();
			this.validMod10 = false;
			this.validExpDate = false;
			this.validCardLength = false;
			this.commercialCard = false;
			this.cardCode = 0;
			
			// LOCAL mode makes no request, and validCardLength stays false here.
			if (validationMode == 1) //Local validations
			{
				card.eq();
				cardTypeCode = card.h();
				cardTypeName.TI(card.s());
				this.validMod10 = card.a();
				this.validExpDate = card.i();
				this.validCardLength = false;
				this.cardCode = card.j();
				return iRet;
			}
			else
			{
				// GLOBAL mode: cardCode is updated only when card.u() is non-empty by TL. The type
				// code comes from SPW.i, then the requests run in order: type name, Mod10, expiry,
				// length, commercial.
				int iRet2 = 0;
				iRet2 = this.TL(card.u());
				if ( iRet2 > 0)
				{
					card.ee();
					this.cardCode = card.j();
				}
				
				this.cardTypeCode = SPW.i(XL());

				Xy();
				XD();
				XE();
				XH();
				Xp();

				return iRet;
			}
		}

		/// <summary>
		/// networkResult is replaced with a new SAS before XT() is called on it, then base.TB runs
		/// last.
		/// </summary>
		public override void TB()
		{
			this.networkResult = new SAS();

			this.validationMode = 0;
			this.networkResult.XT();
			this.cardTypeCode = 0;
			this.cardTypeName.A();
			this.validMod10 = false;
			this.validExpDate = false;
			this.cardCode = 0;
			this.validCardLength = false;

			base.TB();
		}
		
		/// <summary>
		/// Each call sends a new IsCommercialCard request instead of returning the stored value.
		/// </summary>
		public bool Xf()
		{
			this.Xp();
			return this.commercialCard;
		}

		public int Xy()
		{
			int iRet = 0;

			this.BI(0);

			d("CardNumber", XL());

			SendValidation(@"GlobalPay/validate.asmx/GetCardType");

			cardTypeName.TI(ReadResponse());

			return iRet;
		}

		public int Xp()
		{
			int iRet = 0;

			this.BI(0);			
			d("CardNumber", XL());

			SendValidation(@"GlobalPay/validate.asmx/IsCommercialCard");

			this.commercialCard = N(ReadResponse());										

			return iRet;
		}

		public int XH()
		{
			int iRet = 0;

			this.BI(0);			
			d("CardNumber", XL());

			SendValidation(@"GlobalPay/validate.asmx/ValidCardLength");

			this.validCardLength = N(ReadResponse());										

			return iRet;
		}

		/// <summary>
		/// Throws before any request when the card's month or year is out of range.
		/// </summary>
		public int XE()
		{
			vj strXmlExpDate = new vj();
			int iRet = 0;


			this.BI(0);
			
			FormatExpDate(XI(), XB(), strXmlExpDate);

			d("ExpDate", strXmlExpDate.K());
			SendValidation(@"/GlobalPay/validate.asmx/ValidExpDate");

			this.validExpDate = N(ReadResponse());										

			return iRet;
		}

		public int XD()
		{
			int iRet = 0;

			this.BI(0);
			d("CardNumber", XL());

			SendValidation(@"GlobalPay/validate.asmx/ValidMod10");

			this.validMod10 = N(ReadResponse());										

			return iRet;
		}

		/// <summary>
		/// Example: month 3, year 2027. The year becomes 27, TX('0') runs because 3 is under 10,
		/// then TJ(3), then TJ(27). Years outside 2000–2099 and 0–99, such as 1999 or 2100, throw.
		/// </summary>
		private int FormatExpDate(int piMonth, int piYear, vj pstrOut)
		{

			if (piMonth < 1 || piMonth > 12)
				throw new vC(-1, "Invalid expiration month. Must be between 1 and 12.");	

			if (piYear >= 2000 && (piYear <= 2099))
				piYear %= 100;

			if (piYear < 0 || piYear > 99)
				throw new vC(-1, "Invalid expiration year. Must be between 00 and 99.");	

			if (piMonth < 10)
				pstrOut.TX('0');

            pstrOut.TJ(piMonth);            
            
            if (piYear < 10)
                pstrOut.TX('0');

            pstrOut.TJ(piYear);            

			return 0;
		}

		
		/// <summary>
		/// Any exception while reading the reply yields an empty string, which is then what N
		/// receives.
		/// </summary>
		private String ReadResponse()
		{
			try
			{				
				this.U.II();
				this.U.Wd(true);
				this.U.We(base.L.K());
				this.U.Wk(@"/");
				return this.U.ID();
			}
			catch (System.Exception)
			{
				return "";
			}

		}


		/// <summary>
		/// Sends and loads the reply through U, but reads no value from it. ReadResponse does that.
		/// </summary>
		private int SendValidation(String pstrValidationType)
		{
			int iRet = 0;

			this.U.II();
			m(pstrValidationType);			
			
			this.U.Wd(true);
			this.U.We(base.L.K());

			return iRet;
		}


	}
}
