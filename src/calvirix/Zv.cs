/*
 * Builds and reads the messages of a request and reply exchange with a remote host. Each operation
 * method resets the Zu response, stores a three-digit code in requestCode and in lastRequestCode
 * (a reversal keeps the earlier one) and then calls base.R. Sf checks the stored fields against
 * that code. Dr writes a header and body of tagged fields, each led by byte 28, and keeps a copy
 * for reversals. Dm splits a reply on bytes 28 and 27 into the Zu. bE, bI and the private helpers
 * produce a merchant key pair, a working key and an encrypted EAN, and j exposes settings and
 * actions by name.
 */
namespace calvirix
{
	using System;
	using System.Threading;
	using System.Net.Sockets;
	using System.Security.Cryptography;

	sealed class Zv : ZK
	{
		private Zu response = new Zu();
		public Zu n()
		{
			return response;
		}

		private Wby card = new Wby();
		public Wby o()
		{
			return card;
		}
		public void p(Wby value)
		{
			card = value;
		}

		/// <summary>
		/// Set only when the constructor's component is a WKm. While it is null, the six event
		/// overrides below drop their notifications.
		/// </summary>
		private  WKm owner;

		private BitPad alternateMerchantId = new BitPad();
		private BitPad cardAvailableDate = new BitPad();
		private BitPad requestField62 = new BitPad();
		private BitPad requestField08 = new BitPad();
		private BitPad transactionAmount = new BitPad();
		private int redemptionType;
		private int voidType;
		private BitPad currencyCode = new BitPad();
		private BitPad merchantSuffix = new BitPad();
		/// <summary>
		/// Selects what Sf, WriteHeader and WriteBody do for the request being built.
		/// lastRequestCode keeps the last operation other than a reversal, so bv can check it and
		/// WriteHeader can quote it in the F6 token.
		/// </summary>
		private int requestCode;
		private int lastRequestCode;
		private int lockType;
		private BitPad cardExpirationDate = new BitPad();
		/// <summary>
		/// Holds the last request Dr wrote, unless that request was a reversal. bv refuses to run
		/// while it is empty, and WriteHeader copies part of it into a 704 request.
		/// </summary>
		private FieldList lastRequest = new FieldList();
		private BitPad sourceCode = new BitPad();
		/// <summary>
		/// When true, w(string) validates the transaction number and Sf demands one. z sets it to
		/// true.
		/// </summary>
		private bool checkTransNum;
		private BitPad user1 = new BitPad();
		private BitPad user2 = new BitPad();
		private BitPad echoBack = new BitPad();
		/// <summary>
		/// Switches between the retail and non-retail request codes, the header digit 0 or 2, and
		/// the EA and EAN body tokens. z starts it at true.
		/// </summary>
		private bool isRetailTransaction;
		private BitPad ean = new BitPad();
		private BitPad scv = new BitPad();
		private BitPad merchantKeyId = new BitPad();
		private BitPad fdmsPublicKey = new BitPad();
		private BitPad merchantPrivateKey = new BitPad();
		private BitPad merchantPublicKey = new BitPad();
		private BitPad decryptedWorkingKey = new BitPad();
		private BitPad encryptedWorkingKey = new BitPad();
		internal FieldList cxz = new FieldList();

		/// <summary>
		/// Any ru thrown while z applies the defaults is swallowed, so construction still
		/// completes.
		/// </summary>
		public Zv(object component, object parameter) : base(component, parameter)
		{
			if (component is WKm)
				owner = (WKm)component;

			try
			{
				z();
			}
			catch (ru)
			{
			}
		}

		/// <summary>
		/// Each of the six overrides here forwards to the matching owner event and does nothing
		/// when owner is null.
		/// </summary>
		public override void Dq(string message)
		{
			if (owner != null)
				owner.FireStatus(message);
		}

		public override void f(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public override void D(int code, string description)
		{
			if (owner != null)
				owner.FireConnected(code, description);
		}

		public override void t(int code, string description)
		{
			if (owner != null)
				owner.FireDisconnected(code, description);
		}

		public override void Da(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
		}

		public override void Dz(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
		}

		public string E()
		{
			return alternateMerchantId.o();
		}
		public string A()
		{
			return requestField62.o();
		}
		public string d()
		{
			return requestField08.o();
		}
		public string h()
		{
			return transactionAmount.o();
		}
		public int g()
		{
			return redemptionType;
		}
		public int s()
		{
			return voidType;
		}
		public string L()
		{
			return merchantSuffix.o();
		}
		public int T()
		{
			return lockType;
		}
		public string k()
		{
			return ean.o();
		}
		public string p()
		{
			return scv.o();
		}
		public string w()
		{
			return merchantKeyId.o();
		}
		public string R()
		{
			return merchantPrivateKey.o();
		}
		public string Y()
		{
			return merchantPublicKey.o();
		}
		public string Z()
		{
			return fdmsPublicKey.o();
		}
		public string bn()
		{
			return decryptedWorkingKey.o();
		}
		public string bb()
		{
			return encryptedWorkingKey.o();
		}

		/// <summary>
		/// Unlike w(), which reads merchantKeyId, this overload sets K. With checkTransNum on,
		/// q(value) may not exceed 7, and the value must be either all digits or a leading
		/// uppercase X followed by hex digits in either case. For example, 1234567 and X1aF pass,
		/// while x1aF and 12A fail with 593. Accepted values go to cwf.m with 7.
		/// </summary>
		public int w(string value)
		{
			if (checkTransNum == false)
				return K.k(value);
			else
			{
				if (q(value) > 7)
					throw new ru(593, "The TransactionNumber may be a maximum of 7 characters in length.");

				bool isHex = false;

				for (int index = 0; index < value.Length; index++)
				{
					// Only index 0 can switch on hex mode, so an X in any other position fails the
					// digit test.
					if (index == 0 && value[0] == 'X')
						isHex = true;
					else if (value[index] < '0' || value[index] > '9')
					{
						if (isHex)
						{
							if (value[index] < 'A' || value[index] > 'F')
							{
								if (value[index] < 'a' || value[index] > 'f')
								{
									throw new ru(593, "Invalid format for TransactionNumber.");
								}
							}
						}
						else
							throw new ru(593, "Invalid format for TransactionNumber.");
					}
				}

				return cwf.m(K, value, 7);
			}
		}
		public int o(string value)
		{
			return alternateMerchantId.k(value);
		}
		public int n(string value)
		{
			return requestField62.k(value);
		}
		public int k(string value)
		{
			return requestField08.k(value);
		}
		public int s(string value)
		{
			return merchantSuffix.k(value);
		}
		/// <summary>
		/// Only a value for which q gives 0 or cwf.s gives true is stored. Anything else throws 593
		/// and leaves transactionAmount as it was.
		/// </summary>
		public int x(string value)
		{
			if (q(value) == 0 || cwf.s(value))
				return transactionAmount.k(value);
			else
				throw new ru(593, "TransactionAmount must be formatted as a positive integer with an implied decimal point.");
		}
		/// <summary>
		/// Accepts 0 to 3, which are exactly the cases that bd's switch handles.
		/// </summary>
		public int i(int value)
		{
			if (value < 0 || value >= 4)
				throw new ru(593, "Invalid RedemptionType.");

			redemptionType = value;

			return 0;
		}
		/// <summary>
		/// Values 0, 1 and 2 map to the void codes 800, 801 and 802 in bh.
		/// </summary>
		public int F(int value)
		{
			if (value < 0 || value >= 3)
				throw new ru(593, "Invalid VoidType.");

			voidType = value;

			return 0;
		}
		/// <summary>
		/// Accepts only 0 or 1, and bc sends 402 for 1 and 401 otherwise. Unlike the other range
		/// checks, which use 593, this one throws with code -1.
		/// </summary>
		public int A(int value)
		{
			if (value < 0 || value >= 2)
				throw new ru(-1, "Invalid LockType.");

			lockType = value;

			return 0;
		}

		public int qp(string value)
		{
			return ean.k(value);
		}

		public int qq(string value)
		{
			return scv.k(value);
		}

		public int qw(string value)
		{
			return merchantKeyId.k(value);
		}

		public int qU(string value)
		{
			return merchantPrivateKey.k(value);
		}

		public int qy(string value)
		{
			return merchantPublicKey.k(value);
		}

		public int qo(string value)
		{
			return fdmsPublicKey.k(value);
		}

		public int qn(string value)
		{
			return decryptedWorkingKey.k(value);
		}

		public int qr(string value)
		{
			return encryptedWorkingKey.k(value);
		}

		/// <summary>
		/// Every operation method follows the same order: reset the Zu, choose requestCode, copy it
		/// to lastRequestCode, then call base.R, so the code is in place before anything downstream
		/// reads it. Here a non-retail account gets 104 and a retail one gets 100.
		/// </summary>
		public int bo()
		{
			response.R();

			if (isRetailTransaction == false)
				requestCode = 104; //Activation
			else
				requestCode = 100; //Balance

			lastRequestCode = requestCode;

			return base.R();
		}
		public int bj()
		{
			response.R();

			requestCode = 400;

			lastRequestCode = requestCode;

			return base.R();
		}

		/// <summary>
		/// Fills privateKey with 128 random bytes. The public value is nq "5" combined through D
		/// with nq values built from those bytes and from the decoded modulus. Both old key strings
		/// are cleared before EncodeKey writes the new ones.
		/// </summary>
		public void bE()
		{
			BitPad modulusBytes = new BitPad();
			BitPad privateKey = new BitPad();
			BitPad publicKey = new BitPad();

			DecodeKey("", modulusBytes);

			GenerateRandom(privateKey, 128);

			nq modulus = new nq(1, modulusBytes.e());

			nq generator = new nq("5");

			nq exponent = new nq(1, privateKey.e());

			nq publicValue = generator.D(exponent, modulus);

			publicKey.j(Km.g(publicValue));

			merchantPrivateKey.N();
			merchantPublicKey.N();

			EncodeKey(privateKey.e(), privateKey.J(), merchantPrivateKey);

			EncodeKey(publicKey.e(), publicKey.J(), merchantPublicKey);

			merchantPrivateKey.g();
			merchantPublicKey.g();
		}

		/// <summary>
		/// Requires both key strings to be set, and each must decode to a J() of 128. Any exception
		/// inside the try, including those two 534 size errors, is rethrown as a new ru 534 that
		/// wraps it, so callers see the general message with the specific cause inside.
		/// </summary>
		public void bI()
		{
			if (q(this.R()) == 0)
				throw new ru(593, "MerchantPrivateKey must be set to generate a Working Key.");

			if (q(this.Z()) == 0)
				throw new ru(593, "FDMSPublicKey must be set to generate a Working Key.");

			try
			{
				BitPad privateKey = new BitPad();
				BitPad fdmsKey = new BitPad();

				DecodeKey(this.R(), privateKey);
				DecodeKey(this.Z(), fdmsKey);

				if (privateKey.J() != 128)
				{
					throw new ru(534, "Merchant private key must be 1024-bit/128 bytes.");
				}

				if (fdmsKey.J() != 128)
				{
					throw new ru(534, "FDMS public key must be 1024-bit/128 bytes.");
				}

				BitPad workingKey = new BitPad();

				decryptedWorkingKey.N();
				encryptedWorkingKey.N();

				CreateWorkingKey(privateKey, fdmsKey, workingKey, encryptedWorkingKey);

				EncodeKey(workingKey.e(), workingKey.J(), decryptedWorkingKey);

				decryptedWorkingKey.g();
				encryptedWorkingKey.g();
			}
			catch (System.Exception ex)
			{
				throw new ru(ex, 534, "Cannot generate Decrypted/Encrypted Merchant working key.");
			}
		}

		public int bA()
		{
			response.R();

			requestCode = 300;

			lastRequestCode = requestCode;

			return base.R();
		}

		public int bc()
		{
			response.R();

			if (lockType == 1)
				requestCode = 402; //Lock out debit
			else
				requestCode = 401; //Lock out credit

			lastRequestCode = requestCode;

			return base.R();
		}

		/// <summary>
		/// Because i limits redemptionType to 0 to 3, every allowed value gets a code: 0 gives 200
		/// for retail or 202 otherwise, 1 gives 202, 2 gives 600 and 3 gives 201.
		/// </summary>
		public int bd()
		{
			response.R();

			
			switch (redemptionType)
			{
				case 0 :

					if (isRetailTransaction == false)
						requestCode = 202; //Add Value with Active

					else
						requestCode = 200; //Redeem

					break;
					

				case 3: //Reload

					requestCode = 201;

					break;

				
				case 1 : 
					requestCode = 202; //Add Value with Active
					break;

				case 2 : 
					requestCode = 600; //Deactivate
					break;
			}

			lastRequestCode = requestCode;

			return base.R();
		}


		public int bm()
		{
			response.R();

			requestCode = 700;

			lastRequestCode = requestCode;

			return base.R();
		}


		public int bh()
		{
			response.R();

			switch (voidType)
			{
				case 0 :
					requestCode = 800; //Partial void
					break;

				case 1 :
					requestCode = 801; //Full void
					break;

				case 2 : 
					requestCode = 802; //Recharge void
					break;
			}
			
			lastRequestCode = requestCode;

			return base.R();
		}


		/// <summary>
		/// Sends 704 without changing lastRequestCode, so WriteHeader can still quote the operation
		/// being reversed, and a repeated call refers to that same operation. Codes 400, 401 and
		/// 402 are missing from the accepted list, and 0 means no operation has run since z.
		/// </summary>
		public int bv()
		{
			response.R();

			requestCode = 704;

			switch (lastRequestCode) //If prior request was not found or not reversible.
			{
				case 0 : 
					throw new ru(-1, "No previous transaction to reverse.");


				case 10 :
				case 100 :
				case 104 :
				case 200 :
				case 201 :
				case 202 :
				case 300 :
				case 600 :
				case 700 :
				case 800 :
				case 801 :
				case 802 :
					break;

				default: 
					throw new ru(-1, "Previous transaction is not reversable.");
			}



			// Only Dr fills lastRequest, so a reversal needs an earlier request to have been
			// written.
			if (lastRequest.i() == 0)
				throw new ru (-1, "Last request was empty.");

			return base.R();
		}

		public int bg()
		{
			response.R();

			requestCode = 10; //AssignMerchantWorkingKey

			lastRequestCode = requestCode;

			return base.R();
		}
		
		/// <summary>
		/// Restores the defaults: the Zu and card are cleared, currency becomes 840, the timeout
		/// value is 30, and retail mode is on with transaction number checks. It clears the request
		/// fields, merchantKeyId, merchantPrivateKey, fdmsPublicKey and both working keys. A
		/// lastRequestCode of 0 makes bv refuse until a new operation runs.
		/// </summary>
		public override void z()
		{
			base.z();

			response.R();

			card.x();

			alternateMerchantId.N();
			cardAvailableDate.N();
			cardExpirationDate.N();
			requestField62.N();
			requestField08.N();
			transactionAmount.N();
			currencyCode.k("840"); //USD
			merchantSuffix.N();
			cardExpirationDate.N();
			lastRequest.h();
			sourceCode.N();
			redemptionType = 0;
			voidType = 0;
			requestCode = 0;
			lastRequestCode = 0;
			z(30); //CommunicationTimeout
			this.hO("https://staging1.datawire.net/sd/"); //Address
			// checkTransNum is set to true only after this call. On first construction it still
			// has its default of false, so this value goes straight to K.k without validation.
			w("");
			lockType = 0;
			((Za)this).F("");
			checkTransNum = true;
			isRetailTransaction = true;
			echoBack.N();
			user1.N();
			this.user2.N();
			ean.N();
			scv.N();
			merchantKeyId.N();
			merchantPrivateKey.N();
			fdmsPublicKey.N();
			decryptedWorkingKey.N();
			encryptedWorkingKey.N();
		}
		/// <summary>
		/// Dispatches a named property or action. For a matched property, a true request.e()
		/// returns the current value; otherwise the value from request.F() is stored and an empty
		/// string is returned. The four actions run whatever e() says, and unmatched names go to
		/// base.j.
		/// </summary>
		protected internal override string j(FunctionArguments request)
		{
			if (request.E("CurrencyCode"))
			{
				if (request.e())
					return currencyCode.o();
				else
				{
					currencyCode.k(request.F());
					return "";
				}
			}
			else if (request.E("ResponseData"))
			{
				if (request.e())
					return cwe.u();
				else
				{
					// Setting ResponseData runs the full Dm parse on the text supplied.
					this.Dm(request.F());
					return "";
				}
			}
			else if (request.E("CardAvailableDate"))
			{
				if (request.e())
					return cardAvailableDate.o();
				else
				{
					cardAvailableDate.k(request.F());
					return "";
				}
			}
			else if (request.E("CardExpirationDate"))
			{
				if (request.e())
					return cardExpirationDate.o();
				else
				{
					cardExpirationDate.k(request.F());
					return "";
				}
			}
			else if (request.E("LastRequest"))
			{
				if (request.e())
					return lastRequest.u();
				else
				{
					lastRequest.V(request.F());
					return "";
				}
			}
			else if (request.E("SourceCode"))
			{
				if (request.e())
					return sourceCode.o();
				else
				{
					sourceCode.k(request.F());
					return "";
				}
			}
			else if (request.E("User1"))
			{
				if (request.e())
					return user1.o();
				else
				{
					user1.k(request.F());
					return "";
				}
			}
			else if (request.E("User2"))
			{
				if (request.e())
					return this.user2.o();
				else
				{
					this.user2.k(request.F());
					return "";
				}
			}
			else if (request.E("EchoBack"))
			{
				if (request.e())
					return echoBack.o();
				else
				{
					echoBack.k(request.F());
					return "";
				}
			}
			else if (request.E("CheckTransNum"))
			{
				// Read back as the literal strings True and False, while the set path takes
				// request.g().
				if (request.e())
					return checkTransNum ? "True" : "False";
				else
				{
					checkTransNum = request.g();
					return "";
				}
			}
			else if (request.E("IsRetailTransaction"))
			{
				if (request.e())
					return isRetailTransaction ? "True" : "False";
				else
				{
					isRetailTransaction = request.g();
					return "";
				}
			}
			else if (request.E("Refund"))
			{
				this.bm();
				return "";
			}
			else if (request.E("GenerateMerchantKeyPair"))
			{
				this.bE();
				return "";
			}
			else if (request.E("MerchantPrivateKey"))
			{
				if (request.e())
					return this.R();
				else
				{
					qU(request.F());
					return "";
				}
			}
			else if (request.E("MerchantPublicKey"))
			{
				if (request.e())
					return this.Y();
				else
				{
					this.qy(request.F());
					return "";
				}
			}
			else if (request.E("FDMSPublicKey"))
			{
				if (request.e())
					return this.Z();
				else
				{
					qo(request.F());
					return "";
				}
			}
			else if (request.E("AssignMerchantWorkingKey"))
			{
				this.bg();
				return "";
			}
			else if (request.E("MerchantKeyID"))
			{
				if (request.e())
					return this.w();
				else
				{
					qw(request.F());
					return "";
				}
			}
			else if (request.E("GenerateWorkingKey"))
			{
				this.bI();
				return "";
			}
			else if (request.E("DecryptedWorkingKey"))
			{
				if (request.e())
					return this.bn();
				else
				{
					this.qn(request.F());
					return "";
				}
			}
			else if (request.E("EncryptedWorkingKey"))
			{
				if (request.e())
					return this.bb();
				else
				{
					this.qr(request.F());
					return "";
				}
			}
			else if (request.E("EAN"))
			{
				if (request.e())
					return this.k();
				else
				{
					qp(request.F());
					return "";
				}
			}
			else if (request.E("SCV"))
			{
				if (request.e())
					return this.p();
				else
				{
					this.qq(request.F());
					return "";
				}
			}

			else
				return base.j(request);
		}

		/// <summary>
		/// An amount is mandatory for codes 200, 201, 202, 300, 402, 700, 800, 801 and 802. Codes
		/// 400 and 401 are not in the list, and WriteHeader adds the amount for 100 and 104 on its
		/// own.
		/// </summary>
		private bool RequiresAmount()
		{
			return (requestCode == 300 || requestCode == 402 || requestCode == 200 || requestCode == 202 || requestCode == 201 || requestCode == 700 || requestCode == 802 || requestCode == 800 || requestCode == 801);
		}

		/// <summary>
		/// Uses local time and month-day-year order, with no separators.
		/// </summary>
		private int AppendDate(FieldList buffer)
		{
			System.DateTime now = System.DateTime.Now;

			return buffer.x(now.ToString("MMddyyyy"));
		}

		/// <summary>
		/// HHmmss is 24-hour local time, so 3:05:09 PM is written as 150509.
		/// </summary>
		private int AppendTime(FieldList buffer)
		{
			System.DateTime now = System.DateTime.Now;

			return buffer.x(now.ToString("HHmmss"));
		}

		/// <summary>
		/// The checks run in this order and the first failure throws: alternate merchant id, card,
		/// card data unless the code is 10, amount and currency for RequiresAmount codes, the
		/// eight-character available date, merchant number, terminal id, service id, and a
		/// transaction number only when checkTransNum is set.
		/// </summary>
		public override int Sf()
		{
			if (alternateMerchantId.x(""))
				throw new ru(593, "You must specify an AlternateMerchantId.");

			if (card == null)
				throw new ru(593, "Card cannot be null.");

			if (requestCode != 10)
			{
				if (q(card.p()) <= 0 && q(card.C()) <= 0)
					throw new ru(593, "You must specify MagneticStripe or Number of card.");
			}

			if (RequiresAmount())
			{
				if (transactionAmount.J() == 0)
					throw new ru(593, "You must set a TransactionAmount.");

				// Skipped when the value is NOTPRESENT or J() is 0. Otherwise J() must be 3 and
				// cwf.s must accept the text.
				if (!currencyCode.x("NOTPRESENT") && (currencyCode.J() != 0) && ((currencyCode.J() != 3) || (cwf.s(currencyCode.o()) == false)))
					throw new ru(593, "If specified, the Currency Code must be three numeric digits.");
			}

			if (cardAvailableDate.J() > 0)
			{
				if (cardAvailableDate.J() != 8 || cwf.s(cardAvailableDate.o()) == false)
					throw new ru(593, "If specified, the Card Available Date must be eight numeric digits. Format is MMDDYYYY.");
			}

			if (((Za) this).q.x(""))
				throw new ru(593, "You must specify a MerchantNumber (MID).");
			if (cwa.x(""))
				throw new ru(593, "You must specify a MerchantTerminalId (TID).");
			if (cwb.x(""))
				throw new ru(593, "You must specify a ServiceId.");

			if (checkTransNum)
			{
				if (K.x(""))
					throw new ru(593, "You must specify a unique TransactionNumber (ClientRef).");
			}

			return 0;

		}

		/// <summary>
		/// Every key string this class stores is written by EncodeKey, and bI and WriteBody read
		/// those strings back through DecodeKey.
		/// </summary>
		private static void EncodeKey(byte[] data, int length, BitPad result)
		{
			result.p(rm.bc(rm.I(8, data)));

		}

		private static void DecodeKey(string text, BitPad result)
		{
			result.q(rm.b(8, rm.bv(text)));
		}

		private static void GenerateRandom(BitPad result, int length)
		{
			result.q(Km.P(length));
		}

		private static void PrepareKeyBlock(byte[] key, int offset)
		{
			Ki.o(key, offset);
		}

		private static bool IsWeakKeyBlock(byte[] key, int offset)
		{
			return Km.C(key, offset);
		}

		/// <summary>
		/// Throws 533 unless key.J() is 16. The result bytes are then treated as three 8-byte
		/// blocks at offsets 0, 8 and 16; each is passed to PrepareKeyBlock before j writes the
		/// array back.
		/// </summary>
		private static void ExpandTripleDesKey(BitPad key, BitPad result)
		{
			if (key.J() != 16)
				throw new ru(533, "The DES key length should be 16.");

			result.qy(key);

			result.Y(key.e(), 8);

			byte[] bytes = result.e();

			PrepareKeyBlock(bytes, 0);
			PrepareKeyBlock(bytes, 8);
			PrepareKeyBlock(bytes, 16);

			result.j(bytes);

		}

		/// <summary>
		/// Combines the peer value with the private value through D and passes "SHA1" with the
		/// combined bytes to Km.f. E(0, 16) must leave a hash whose J() is 16, or
		/// ExpandTripleDesKey throws 533 while building the key-encryption key.
		/// </summary>
		private static void CreateWorkingKey(BitPad privateKey, BitPad peerKey, BitPad workingKey, BitPad encryptedKey)
		{
			workingKey.N();
			encryptedKey.N();

			BitPad modulusBytes = new BitPad();

			DecodeKey("", modulusBytes);

			nq modulus = new nq(1, modulusBytes.e());

			nq exponent = new nq(1, privateKey.e());

			nq peerValue = new nq(1, peerKey.e());

			nq sharedSecret = peerValue.D(exponent, modulus);

			BitPad hash = new BitPad();

			hash.j(Km.f("SHA1", Km.g(sharedSecret)));

			hash.E(0, 16);

			BitPad keyEncryptionKey = new BitPad();

			ExpandTripleDesKey(hash, keyEncryptionKey);

			BitPad prefix, checkValue;

			byte[] iv;
			System.Security.Cryptography.SymmetricAlgorithm cipher;
			System.Security.Cryptography.ICryptoTransform checkEncryptor;

			BitPad block, encrypted;

			System.Security.Cryptography.ICryptoTransform encryptor;

			// Draws new random 16-byte candidates until Km.C flags none of the three 8-byte blocks
			// of the expanded working key.
			do
			{
				BitPad candidate = new BitPad();

				GenerateRandom(candidate, 16);

				ExpandTripleDesKey(candidate, workingKey);



			} while (IsWeakKeyBlock(workingKey.e(), 0) || IsWeakKeyBlock(workingKey.e(), 8) || IsWeakKeyBlock(workingKey.e(), 16));

			prefix = new BitPad();
			GenerateRandom(prefix, 8);

			checkValue = new BitPad();

			// This zeroed array serves as the IV for both encryptors and as the 8-byte plaintext
			// that the working key encrypts to form the check value.
			iv = new byte[8];

			cipher = Km.r("3DES");

			Km.g(cipher, System.Security.Cryptography.CipherMode.CBC);

			Km.I(cipher, System.Security.Cryptography.PaddingMode.None);

			checkEncryptor = cipher.CreateEncryptor(workingKey.e(), iv);

			checkValue.j(checkEncryptor.TransformFinalBlock(iv, 0, 8));

			// The block holds 8 random bytes, then the working key, then the check value. It is
			// encrypted under the key-encryption key by the same cipher object that produced the
			// check value.
			block = new BitPad();

			block.Y(prefix.e(), prefix.J());

			block.Y(workingKey.e(), workingKey.J());

			block.Y(checkValue.e(), checkValue.J());

			encrypted = new BitPad();

			encryptor = cipher.CreateEncryptor(keyEncryptionKey.e(), iv);

			encrypted.q(encryptor.TransformFinalBlock(block.e(), 0, block.J()));

			EncodeKey(encrypted.e(), encrypted.J(), encryptedKey);

		}

		/// <summary>
		/// Joins 7 random bytes, one checksum byte and the value padded with spaces until J()
		/// reaches 8, then encrypts them under the decoded working key with an all-zero IV.
		/// </summary>
		private static void EncryptEan(string value, BitPad key, BitPad result)
		{
			BitPad salt = new BitPad();

			GenerateRandom(salt, 7);

			BitPad padded = new BitPad();

			padded.k(value);

			while (padded.J() < 8)
			{
				padded.p(" ");
			}

			byte checksum = 0;

			for (int index = 0; index < padded.J(); index++)
			{
				// The sum wraps at one byte: if the padded bytes were 49, 50, 51, 52 and four 32s,
				// the total of 330 is kept as 330 & 0xFF = 74.
				checksum = (byte)((checksum + padded.e()[index]) & 0xFF);
			}

			BitPad block = new BitPad();
			block.Y(salt.e(), salt.J());
			block.s(checksum);
			block.Y(padded.e(), padded.J());

			byte[] iv = new byte[8];

			System.Security.Cryptography.SymmetricAlgorithm cipher;
			cipher = Km.r("3DES");
			Km.g(cipher, System.Security.Cryptography.CipherMode.CBC);
			Km.I(cipher, System.Security.Cryptography.PaddingMode.None);


			System.Security.Cryptography.ICryptoTransform encryptor = cipher.CreateEncryptor(key.e(), iv);


			result.j(encryptor.TransformFinalBlock(block.e(), 0, block.J()));
		}

		/// <summary>
		/// Each tag id must give q of 2 or the method throws 508. A value for which q gives 0 emits
		/// nothing, so unset optional fields drop out. Otherwise byte 28, the same byte Dm splits
		/// replies on, comes before the id and the value.
		/// </summary>
		private int AppendToken(FieldList buffer, string id, string value)
		{
			int result = 0;

			if (q(id) != 2)
				throw new ru(508, "Internal error appending tokens. Id format incorrect.");
			

			if (q(value) == 0)
				return 0;

			buffer.E(28);

			buffer.x(id);

			buffer.x(value);

			return result;
			
		}

		/// <summary>
		/// Unlike AppendToken, there is no empty-value skip, so this token is always written.
		/// </summary>
		private int AppendCharToken(FieldList buffer, string id, char value)
		{
			int result = 0;

			if (q(id) != 2)
				throw new ru(508, "Internal error appending tokens. Id format incorrect.");

			buffer.E(28);

			buffer.x(id);

			buffer.w(value);

			return result;
		}

		/// <summary>
		/// Uses the same framing as AppendToken, but the value goes through cwf.F with the given
		/// length and is never skipped.
		/// </summary>
		private int AppendPaddedToken(FieldList buffer, string id, string value, int length)
		{
			int result = 0;

			if (q(id) != 2)
				throw new ru(508, "Internal error appending tokens. Id format incorrect.");

			buffer.E(28);
			buffer.x(id);
			cwf.F(buffer, value, length);

			return result;
		}

		/// <summary>
		/// Starts with SV., base.w() through cwf.F at 11, then 40, a one-digit 0 for retail or
		/// reversal and 2 otherwise, then the three-digit requestCode. A non-retail activation
		/// therefore appends 40, then 2 at width 1 and 104 at width 3.
		/// </summary>
		private int WriteHeader(FieldList buffer)
		{
			buffer.V("SV.");

			cwf.F(buffer, base.w(), 11);

			buffer.E(28);
			buffer.x("40");

			if (isRetailTransaction == true || requestCode == 704) //Reverse
				cwf.u(buffer, 0, 1);
			else
				cwf.u(buffer, 2, 1);

			cwf.u(buffer, requestCode, 3);

			// A reversal returns early after the copied start of lastRequest and an F6 token built
			// from the original mode digit and lastRequestCode. It adds no time, date, card,
			// merchant or amount tokens.
			if (requestCode == 704)
			{
				buffer.x(lastRequest.Z(21));

				FieldList original = new FieldList();

				if (isRetailTransaction == true)
					original.o(0);
				else
					original.o(2);

				original.o(lastRequestCode);

				this.AppendPaddedToken(buffer, "F6", original.u(), 4);

				return 0;
			}

			buffer.E(28);
			buffer.x("12");
			AppendTime(buffer);

			buffer.E(28);
			buffer.x("13");
			AppendDate(buffer);

			if (requestCode != 10)
			{
				// card.p() takes precedence, so when both are set only tag 35 is sent.
				if (q(card.p()) > 0)
				{
					AppendToken(buffer, "35", card.p());
				}
				else if (q(card.C()) > 0)
				{
					AppendToken(buffer, "70", card.C());
				} 
				else
					throw new ru(-1, "Card number or magnetic stripe must be set.");

				this.AppendCharToken(buffer, "AA", this.GetEntryMode());
			}

			buffer.E(28);
			buffer.x("42");

			cwf.F(buffer, base.w(), 11);

			cwf.F(buffer, this.L(), 4);

			AppendToken(buffer, "44", this.E());
			
			if (requestCode == 10)
			{
				if (q(this.bb()) == 0)
					throw new ru(593, "EncryptedWorkingKey must be specified when sending an AssignMerchantKey request.");

				AppendToken(buffer, "63", this.bb());
				AppendToken(buffer, "F3", w());
			}
			else
			{
				if (RequiresAmount() || requestCode == 100 || requestCode == 104)
				{
					AppendToken(buffer, "04", this.h());
				}

				// An unset currency falls back to 840, and NOTPRESENT replaces it with an empty
				// string before AppendToken sees it.
				string currency = currencyCode.J() > 0 ? currencyCode.o() : "840";

				if (currencyCode.x("NOTPRESENT"))
					currency = "";

				AppendToken(buffer, "C0", currency);
			}


			return 0;
		}

		/// <summary>
		/// Reversals get no body. For any other request, tags 53, 62, 15, EA, 09, 10 and 7F come
		/// first. In non-retail mode EA is 30 when an EAN is set and 31 when it is not; in retail
		/// mode EA carries sourceCode.
		/// </summary>
		private int WriteBody(FieldList buffer)
		{
			if (requestCode == 704) //Reverse
				return 0;


			buffer.E(28);
			buffer.x("53");
			AppendDate(buffer);

			AppendToken(buffer, "62", requestField62.o());
			AppendToken(buffer, "15", K.o());

			if (isRetailTransaction == false)
			{
				AppendToken(buffer, "EA", q(this.k()) > 0 ? "30" : "31");
			}
			else
			{
				AppendToken(buffer, "EA", sourceCode.o());
			}

			AppendToken(buffer, "09", user1.o());
			AppendToken(buffer, "10", this.user2.o());
			AppendToken(buffer, "7F", echoBack.o());

			// bo picks code 100 only in retail mode, so the non-retail EAN and SCV branch below
			// never runs for it.
			if (requestCode == 100) //Balance
			{
				AppendToken(buffer, "A0", cardExpirationDate.o());

				AppendToken(buffer, "16", cardAvailableDate.o());
				AppendToken(buffer, "08", requestField08.o());
			}
			else if (isRetailTransaction == false)
			{
				if (requestCode != 10)
				{
					// An EAN needs DecryptedWorkingKey set and a length of 4 or 8. It is sent
					// encrypted as tag 34, with the key id in F3. Without an EAN, the SCV goes in
					// tag 32 instead.
					if (q(this.k()) > 0)
					{
						if (decryptedWorkingKey.J() <= 0)
							throw new ru(593, "DecryptedWorkingKey config must be set to encrypt the EAN.");

						if (q(this.k()) != 4 && q(this.k()) != 8)
							throw new ru(593, "EAN value must be either 4 or 8 characters long.");


						BitPad key = new BitPad();
						BitPad encrypted = new BitPad();

						BitPad encoded = new BitPad();

						DecodeKey(this.bn(), key);

						try
						{
							EncryptEan(this.k(), key, encrypted);

							EncodeKey(encrypted.e(), encrypted.J(), encoded);
						}
						catch (System.Exception ex)
						{
							// Any failure while encrypting or encoding is rewrapped as ru 535,
							// with the original exception inside.
							throw new ru(ex, 535, "Cannot encrypt EAN.");
						}
	
						AppendToken(buffer, "34", encoded.o());
						AppendToken(buffer, "F3", w());
					}
					else
					{
						AppendToken(buffer, "32", p());
					}
				}

			}

			return 0;

		}

		/// <summary>
		/// Rejects stripe data outside retail mode, then writes the header and body into the
		/// caller's buffer. Unless the request is a reversal, it keeps a copy in lastRequest for
		/// bv.
		/// </summary>
		public override int Dr(FieldList buffer)
		{
			int result = 0;

			if (isRetailTransaction == false && q(card.p()) > 0)
				throw new ru(593, "MagneticStripe Data cannot be specified when IsRetailTransaction is False.");

			this.WriteHeader(buffer);
			WriteBody(buffer);

			if (requestCode != 704)
			{
				lastRequest.Y(buffer);
			}

			return result;
		}

		public override int SK()
		{
			response.R();

			return base.SK();
		}

		/// <summary>
		/// The first two fields must be 40 and 0900. A mismatch is reported through m rather than
		/// thrown, and parsing goes on. Each later field is matched by A against a two-character
		/// tag, and its qc(2) value goes into the Zu. C0 and unknown tags are dropped.
		/// </summary>
		public override int Dm(string data)
		{
			b.V(data);

			JL parser = new JL();

			byte[] separators = new byte[]{28, 27};

			parser.g(data, separators);

			parser.F(false); //No group terminator.

			BitPad field = new BitPad(); //Field Header holder.

			field.k(parser.F()); //Version/Format

			if (field.x("40") == false)
			{
				this.m(new ru(519, "Invalid Version and Format number returned in response."));
			}

			field.k(parser.F()); //Response Indicator.

			if (field.x("0900") == false)
			{
				this.m(new ru(519, "Invalid Response Indicator returned in response."));
			}

			while (parser.u()) 
			{
				field.k(parser.L());

				if (field.A("11")) //Terminal Number
				{
					response.J(field.qc(2));
				}
				else if (field.A("38")) //Transaction ID
				{
					response.n(field.qc(2));

				}
				else if (field.A("39")) //Transaction Response Code
				{
					response.u(field.qc(2));
					// Reads back the code that u has just stored, since Zu's A() returns
					// responseCode.
					response.Z(this.GetResponseText(response.A())); //AuthorisationResult
				}
				else if (field.A("75")) //Account Balance
				{
					response.s(field.qc(2));
				}
				else if (field.A("76")) //Next Hand Off 
				{
					response.h(field.qc(2));
				}
				else if (field.A("78")) //Account Expire Date
				{
					response.C(field.qc(2));
				}
				else if (field.A("B0")) //Authorization Code
				{
					response.F(field.qc(2));
				}
				else if (field.A("C0")) //Currency Code
				{
					continue;
				}
				else if (field.A("54")) //Merchant code
				{
					response.E(field.qc(2));
				}
				else if (field.A("E7")) //PAN last 4 digits
				{
					response.L(field.qc(2));
				}
				else if (field.A("08")) //PAN first 6 digits or BIN
				{
					response.i(field.qc(2));
				}
				else if (field.A("A0")) //PAN Expiration Date
				{
					response.WG(field.qc(2));
				}
			}

			return 0;

		}

		/// <summary>
		/// 00 is compared as text first, and any other code goes through rP's n to a number.
		/// Numbers with no case, namely 13, 14, 24, 25, 61 to 66 and anything above 79, return
		/// Unknown response code. Cases 8 and 77 share the same text.
		/// </summary>
		private string GetResponseText(string code)
		{
			if (B(code, "00") == 0)
				return "Completed OK.";

			switch (((rP)this).n(code))
			{
				case 1 : 
					return "Insufficient funds.";

				case 2 : 
					return "Account closed.";

				case 3 : 
					return "Unknown account.";

				case 4 : 
					return "Inactive account.";

				case 5 : 
					return "Expired card.";
			
				case 6 : 
					return "Invalid transaction code.";

				case 7 :
					return "Invalid merchant.";

				case 8 : 
					return "Already active.";

				case 9 : 
					return "System error.";

				case 10 :
					return "Lost or stolen card.";

				case 11 :
					return "Not lost or stolen.";

				case 12 :
					return "Invalid transaction format.";

				case 15 :
					return "Bad mag stripe.";

				case 16 :
					return "Incorrect location.";

				case 17 :
					return "Max balance exceeded.";

				case 18 :
					return "Invalid amount.";

				case 19 :
					return "Invalid clerk.";

				case 20 :
					return "Invalid password.";

				case 21 :
					return "Invalid new password.";

				case 22 :
					return "Exceeded account reloads.";

				case 23 :
					return "Password retry exceeded.";

				case 26 :
					return "Incorrect transaction version or format number for POS transactions.";

				case 27 :
					return "Request not permitted by this account.";

				case 28 :
					return "Request not permitted by this merchant location.";

				case 29 :
					return "Bad replay date.";

				case 30 :
					return "Bad checksum.";

				case 31 :
					return "Balance not available (denial).";

				case 32 :
					return "Account locked.";

				case 33 :
					return "No previous transaction.";

				case 34 :
					return "Already reversed.";

				case 35 :
					return "Generic denial.";

				case 36 :
					return "Bad authorization code.";

				case 37 :
					return "Too many transactions requested.";

				case 38 :
					return "No transactions available/no more transactions available.";

				case 39 :
					return "Transaction history not available.";

				case 40 :
					return "New password required.";

				case 41 :
					return "Invalid status change.";

				case 42 :
					return "Void of activation after account activity.";

				case 43 :
					return "No phone service.";

				case 44 :
					return "Internet access disabled.";

				case 45 :
					return "Invalid EAN.";

				case 46 :
					return "Invalid merchant key.";

				case 47 :
					return "Promotions for Internet Virtual and Physical cards do not match.";

				case 48 :
					return "Invalid transaction source.";

				case 49 :
					return "Account already linked.";

				case 50 :
					return "Account not in inactive state.";

				case 51 :
					return "Interface input parameter is not valid.";

				case 52 :
					return "No response from Closed Loop Gift Card system.";

				case 53 :
					return "Invalid certificate.";

				case 54 :
					return "Merchant not configured as International although the account requires it.";

				case 55 :
					return "Invalid currency.";

				case 56 :
					return "Request not International.";

				case 57 :
					return "Currency conversion error.";

				case 58 :
					return "Invalid Expiration Date.";

				case 59 :
					return "The terminal transaction number did not match.";

				case 60 :
					return "Transmitted data is not HTML friendly.";

				case 67 :
					return "Target Card Number entered and Transaction Count entered are mismatched.";

				case 68 :
					return "No Account Link.";

				case 69 :
					return "Invalid Timezone.";

				case 70 :
					return "Account On Hold.";

				case 71 :
					return "Fraud Count Exceeded.";

				case 72 :
					return "Promo Location Restricted.";

				case 73 :
					return "Invalid BIN.";

				case 74 :
					return "Product Code(s) Restricted.";

				case 75 :
					return "Bad Post Date.";

				case 76 :
					return "Account Status is Void Lock.";

				case 77 :
					return "Already active.";

				case 78 :
					return "Account is Purged.";

				case 79 :
					return "Deny duplicate transaction.";
			
			}

			return "Unknown response code.";
		}

		/// <summary>
		/// The first test that holds wins, so a card.g() of 5 or 6 yields W even when u, s or n
		/// would also be true.
		/// </summary>
		private char GetEntryMode()
		{
			if (card.g() == 5 || card.g() == 6)
				return 'W';
			else if (card.u() || card.s())
				return 'M';
			else if (card.n())
				return 'E';
			else
				return 'U';
		}

		/// <summary>
		/// Rebuilds cxz from scratch on every call: base.k() through cwf.F at 7, followed by the
		/// fixed text V006000, returned through u.
		/// </summary>
		public override string Sc()
		{
			cxz.h();

			cwf.F(cxz, base.k(), 7);

			cxz.x("V006000");

			return cxz.u();
		}

	}

}
