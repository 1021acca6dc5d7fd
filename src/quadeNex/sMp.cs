/*
 * Prepares and sends a card authorization or card-authentication request. Lv and H choose a
 * transaction code through qW, from the pending flags h and cfn and the card state. They also
 * adjust ACI and entry values, run Validate, apply any cardholder id and then call base.Lv. Fj
 * supplies the defaults, including card present set to true. Events are passed to the owning seV
 * component, and P handles a set of named settings before deferring to base.P.
 */
using System.Runtime.InteropServices;
namespace quadeNex
{
	internal sealed class sMp : sAl
	{
		/// <summary>
		/// Assigned only when the component is a seV. While it is null, the event overrides do
		/// nothing.
		/// </summary>
		private seV owner;

		/// <summary>
		/// Set to true by Fj. It decides entry-mode values in Lv and H, and whether an ECI or a
		/// token is allowed in Validate.
		/// </summary>
		private bool cardPresent;

		/// <summary>
		/// When non-empty, it replaces whatever qJ value Lv or H chose, just before base.Lv runs.
		/// </summary>
		private Nq cardholderId = new Nq();

		public sMp(object component, object context) : base(component, context)
		{
			if (component is seV)
			{
				this.owner = (seV)component;
			}
			try
			{
				this.Fj();
			}
			catch (Nl)
			{
			}
		}

		public ssA l()
		{
			return this.R();
		}

		public int g(bool value)
		{
			this.cardPresent = value;
			return 0;
		}

		/// <summary>
		/// Stores the value without the one-character check that the CardholderId setting applies.
		/// </summary>
		public override int Lq(string value)
		{
			this.cardholderId.i(value);
			return 0;
		}

		public bool A()
		{
			return this.cardPresent;
		}

		/// <summary>
		/// Value 4 throws Nl 502. Any other value is passed to B and its result returned.
		/// </summary>
		public int l(int industryType)
		{
			if (industryType == 4)
			{
				throw new Nl(502, "Invalid IndustryType.");
			}
			return this.B(industryType);
		}

		public override void Fj()
		{
			base.Fj();
			this.A("Q");
			this.l(1);
			this.qr("Y");
			this.qW(1);
			this.tD(true);
			this.qJ("@");
			this.qD("");
			this.qt("");
			this.qq("");
			this.qP("");
			this.Rb.u();
			this.qg("");
			this.qC("");
			this.l("");
			this.qF("");
			this.qu(false);
			this.W.z();
			this.s("");
			this.z("");
			this.qV("0");
			this.d(0);
			this.l(1);
			this.g(true);
			this.cardholderId.u();
		}

		/// <summary>
		/// Returns 0 or throws at the first rule that fails. cardType comes from C.g(W), and xB()
		/// runs before any check.
		/// </summary>
		private int Validate()
		{
			this.xB();
			int cardType = base.C.g(this.W);
			bool ok;
			switch (this.w.Yg(0))
			{
			case 'N':
			case 'P':
			case 'R':
			case 'Y':
				break;
			case 'I':
				ok = (this.cfv.m() != 0 && this.cfy.m() != 0 && this.cfz.m() != 0 && this.cfw.m() != 0 && this.cfx.m() != 0);
				if (!ok)
				{
					throw new Nl(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
				}
				break;
			default:
				throw new Nl(593, "Invalid ACI.");
			}
			// An ECI is checked only when the card is present. It is then allowed only for bill
			// payment, or when E() is non-empty and It() is true.
			ok = (((NK)this).s(this.IW()) <= 0);
			if (!ok)
			{
				ok = !this.A();
				if (!ok)
				{
					ok = (this.uu() || (((NK)this).s(this.E()) > 0 && this.It()));
					if (!ok)
					{
						throw new Nl(593, "The ECI property is not valid for Retail transactions.");
					}
				}
			}
			ok = (((NK)this).s(this.W.g()) != 0 || ((NK)this).s(this.W.p()) != 0);
			if (!ok)
			{
				throw new Nl(593, "You must specify track data or a card number to authorize a transaction.");
			}
			// A zero amount is allowed only for qW codes 4, 5, 8 and 9, which are the codes H()
			// sets.
			ok = (this.IF() == 4 || this.IF() == 5 || this.IF() == 8 || this.IF() == 9);
			if (!ok)
			{
				ok = (this.cgd.v() != 0);
				if (!ok)
				{
					throw new Nl(593, "You must send a non-zero TransactionAmount.");
				}
			}
			// Quasi-cash requires card type 1, 7, 2 or 8, industry type 1 to 3, and uv() being
			// false.
			ok = !this.uF();
			if (!ok)
			{
				ok = (cardType == 1 || cardType == 7 || cardType == 2 || cardType == 8);
				if (!ok)
				{
					throw new Nl(511, "Quasi-Cash is supported in Visa or MasterCard transactions only.");
				}
				ok = (this.xx() == 1 || this.xx() == 2 || this.xx() == 3);
				if (!ok)
				{
					throw new Nl(511, "Quasi-Cash is only supported in the Retail, Restaurant, and Grocery Store industry types.");
				}
				ok = !this.uv();
				if (!ok)
				{
					throw new Nl(511, "You can set either IsQuasiCash or IsExistingDebtPayment to True but not both.");
				}
			}
			// Same merchant rule as a reversal, with the state taken from f(): all three values
			// set with no leading space, or all three empty.
			ok = (!(((NK)this).s(((sAr)this).k()) > 0) || !(((NK)this).s(((sAr)this).o()) > 0) || !(((NK)this).s(this.f()) > 0));
			if (!ok)
			{
				ok = !(((sAr)this).k()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.Name cannot start with a space.");
				}
				ok = !(((sAr)this).o()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.City cannot start with a space.");
				}
				ok = !(this.f()[0] == ' ');
				if (!ok)
				{
					throw new Nl(593, "Merchant.State cannot start with a space.");
				}
			}
			else
			{
				ok = (((NK)this).s(((sAr)this).k()) == 0 && ((NK)this).s(((sAr)this).o()) == 0 && ((NK)this).s(this.f()) == 0);
				if (!ok)
				{
					throw new Nl(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
				}
			}
			ok = !(this.xi() == 0);
			if (!ok)
			{
				throw new Nl(593, "The TransactionNumber cannot be 0.");
			}
			ok = (((NK)this).s(this.Iq()) <= 0 || this.In());
			if (!ok)
			{
				throw new Nl(593, "CashOverAmount requires the support of partial auths (AllowPartialAuths = true).");
			}
			ok = (!(this.xC() == 1 && this.xo() > 0) || ((NK)this).s(this.xq()) != 0);
			if (!ok)
			{
				throw new Nl(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
			}
			ok = (!(this.xC() == 0 && ((NK)this).s(this.um()) > 0) || !this.A());
			if (!ok)
			{
				throw new Nl(593, "TSYS Token transactions are only applicable when CardPresent is set to 'False'.");
			}
			// Applies when It() is true and E() is non-empty. Card types 1 and 7 need Ix() or
			// Ij(). Types 4, 5, 6 and 9 with status P, R or A need both d() and IB().
			ok = (!this.It() || !(((NK)this).s(this.E()) > 0));
			if (!ok)
			{
				ok = (cardType != 1 && !(cardType == 7));
				if (!ok)
				{
					ok = (((NK)this).s(this.Ix()) != 0 || ((NK)this).s(this.Ij()) != 0);
					if (!ok)
					{
						throw new Nl(593, "For Visa MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
					}
				}
				else
				{
					ok = !(cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9);
					if (!ok)
					{
						ok = (!(this.w(this.RP(), "P") == 0 || this.w(this.RP(), "R") == 0 || this.w(this.RP(), "A") == 0) || (((NK)this).s(this.d()) != 0 && ((NK)this).s(this.IB()) != 0));
						if (!ok)
						{
							throw new Nl(593, "For Discover MIT transactions with TransactionStatus (P) Partial Shipment, (R) Recurring Payment, or (A) Re-authorize you must specify both the OriginalAmount and the OriginalAmountAccountType.");
						}
					}
				}
			}
			ok = (!(this.uu() && ((NK)this).s(this.Rj()) > 0) || this.R(this.Rj(), "CB") == 0);
			if (!ok)
			{
				throw new Nl(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
			}
			return 0;
		}

		/// <summary>
		/// The order matters. The ACI and entry values are set first, then flags are cleared, then
		/// Validate runs, then the cardholder id is applied, and base.Lv runs last.
		/// </summary>
		public override int Lv()
		{
			bool skip = !this.w.J("P");
			if (!skip)
			{
				this.qr("Y");
			}
			this.qJ("@");
			// With h set, card type 3 throws, and otherwise the code is 7 or 6 depending on cfn.
			// Without h, the code is 2 or 0 when W.A() is true and the card is not present, and 3
			// or 1 in every other case.
			skip = !this.h;
			if (!skip)
			{
				skip = (base.C.g(this.W) == 3);
				if (!skip)
				{
					this.qW(this.cfn ? 7 : 6);
				}
				else
				{
					throw new Nl(593, "Purchase Return Authorizations are NOT supported by Amex.");
				}
			}
			else
			{
				skip = !(this.W.A() && !this.A());
				if (!skip)
				{
					this.qW(this.cfn ? 2 : 0);
				}
				else
				{
					this.qW(this.cfn ? 3 : 1);
				}
			}
			// When W.A() is true, industry types 5, 6 and 7 switch the ACI to "P" unless it is
			// "I". A card that is not present sets qJ to "N", plus qD("1") for industry types 1, 2
			// and 5. A present card sets qJ to "M" when II() or IG() is set, back to "@" if h is
			// set.
			skip = !this.W.A();
			if (!skip)
			{
				skip = !(!this.w.J("I") && (this.xx() == 5 || this.xx() == 6 || this.xx() == 7));
				if (!skip)
				{
					this.qr("P");
				}
				skip = this.A();
				if (!skip)
				{
					skip = !(this.xx() == 1 || this.xx() == 5 || this.xx() == 2);
					if (!skip)
					{
						this.qD("1");
					}
					this.qJ("N");
				}
				else
				{
					skip = (((NK)this).s(this.II()) <= 0 && !(((NK)this).s(this.IG()) > 0));
					if (!skip)
					{
						this.qJ("M");
					}
					skip = !this.h;
					if (!skip)
					{
						this.qJ("@");
					}
				}
			}
			else
			{
				// When W.A() is false, a cardholder id of "C" or "D" clears s. Otherwise, if uC()
				// is false, both s and z are cleared.
				skip = (!this.cardholderId.J("C") && !this.cardholderId.J("D"));
				if (!skip)
				{
					this.s("");
				}
				else
				{
					skip = this.uC();
					if (!skip)
					{
						this.s("");
						this.z("");
					}
				}
			}
			// With all three EMV values set, qJ becomes "K", which overrides the choices made
			// above.
			skip = !(((NK)this).s(this.Gs()) > 0 && ((NK)this).s(this.Gl()) > 0 && ((NK)this).s(this.GE()) > 0);
			if (!skip)
			{
				this.qJ("K");
			}
			skip = !(this.xC() == 0 && this.h && ((NK)this).s(this.RB()) == 0 && (base.C.g(this.W) == 2 || base.C.g(this.W) == 8));
			if (!skip)
			{
				this.Pa("F");
			}
			// Both flags are cleared before Validate, so they apply to this call only, even when
			// validation throws.
			this.cfn = false;
			this.h = false;
			this.tD(this.A());
			this.Validate();
			skip = (this.cardholderId.m() <= 0);
			if (!skip)
			{
				this.qJ(this.cardholderId.H());
			}
			return base.Lv();
		}

		/// <summary>
		/// Balance inquiry gives code 9 or 8, and any other request gives 5 or 4. cfn is cleared
		/// only after Validate succeeds, so when Validate throws the flag carries over to the next
		/// call.
		/// </summary>
		public int H()
		{
			bool skip = !this.us();
			if (!skip)
			{
				this.qW(this.cfn ? 9 : 8);
			}
			else
			{
				this.qW(this.cfn ? 5 : 4);
			}
			// "M" is used only when W.A() is true, the card is present and xC() == 1. Otherwise a
			// card that is not present gives "N" and a present card gives "@".
			skip = (!(this.W.A() && this.A()) || this.xC() != 1);
			if (!skip)
			{
				this.qJ("M");
			}
			else
			{
				skip = this.A();
				if (!skip)
				{
					this.qJ("N");
				}
				else
				{
					this.qJ("@");
				}
			}
			this.qV("0");
			this.qr("Y");
			this.tD(this.A());
			this.Validate();
			skip = (this.cardholderId.m() <= 0);
			if (!skip)
			{
				this.qJ(this.cardholderId.H());
			}
			this.cfn = false;
			return base.Lv();
		}

		/// <summary>
		/// These overrides pass packets, errors, connection changes and responses to owner. L and e
		/// update base state first.
		/// </summary>
		public override void Lb(byte[] data)
		{
			if (this.owner != null)
			{
				this.owner.FireDataPacketIn(data);
			}
		}

		public override void LN(byte[] data)
		{
			if (this.owner != null)
			{
				this.owner.FireDataPacketOut(data);
			}
		}

		public override void a(int code, string description)
		{
			if (this.owner != null)
			{
				this.owner.FireError(code, description);
			}
		}

		public override void L(int code, string description)
		{
			base.L(code, description);
			if (this.owner != null)
			{
				this.owner.FireConnected(code, description);
			}
		}

		public override void e(int code, string description)
		{
			base.e(code, description);
			if (this.owner != null)
			{
				this.owner.FireDisconnected(code, description);
			}
		}

		public override void e(string first, string second, string third, string fourth)
		{
			if (this.owner != null)
			{
				this.owner.FireResponse(first, second, third, fourth);
			}
		}

		/// <summary>
		/// AuthenticateCard, ResponseEMVData, ResponseLedgerBalance and ResponseAvailableBalance
		/// are handled only on read, and a write to them falls through to base.P. Reading
		/// AuthenticateCard runs H() and returns its result as text. CardholderId rejects values
		/// longer than one character, while an empty value is accepted. The Is... settings return
		/// "True" or "False".
		/// </summary>
		protected internal override string P(Nb setting)
		{
			bool skip = !setting.s("AuthenticateCard");
			if (!skip)
			{
				skip = !setting.m();
				if (!skip)
				{
					return "" + this.H();
				}
			}
			else
			{
				skip = !setting.s("CardholderId");
				if (!skip)
				{
					skip = !setting.m();
					if (!skip)
					{
						return this.cardholderId.H();
					}
					skip = (setting.p().Length <= 1);
					if (!skip)
					{
						throw new Nl(593, "CardholderId must be one character in length.");
					}
					this.cardholderId.i(setting.p());
					return "";
				}
				else
				{
					skip = !setting.s("EMVData");
					if (!skip)
					{
						skip = !setting.m();
						if (!skip)
						{
							return this.Gs();
						}
						this.qz(setting.p());
						return "";
					}
					else
					{
						skip = !setting.s("EMVOnlinePIN");
						if (!skip)
						{
							skip = !setting.m();
							if (!skip)
							{
								return this.Gl();
							}
							this.tV(setting.p());
							return "";
						}
						else
						{
							skip = !setting.s("EMVOnlineKSN");
							if (!skip)
							{
								skip = !setting.m();
								if (!skip)
								{
									return this.GE();
								}
								this.tq(setting.p());
								return "";
							}
							else
							{
								skip = !setting.s("ResponseEMVData");
								if (!skip)
								{
									skip = !setting.m();
									if (!skip)
									{
										return this.vF();
									}
								}
								else
								{
									skip = !setting.s("IsBillPayment");
									if (!skip)
									{
										skip = !setting.m();
										if (!skip)
										{
											return this.uu() ? "True" : "False";
										}
										this.ty(setting.i());
										return "";
									}
									else
									{
										skip = !setting.s("IsQuasiCash");
										if (!skip)
										{
											skip = !setting.m();
											if (!skip)
											{
												return this.uF() ? "True" : "False";
											}
											this.tC(setting.i());
											return "";
										}
										else
										{
											skip = !setting.s("IsBalanceInquiry");
											if (!skip)
											{
												skip = !setting.m();
												if (!skip)
												{
													return this.us() ? "True" : "False";
												}
												this.tJ(setting.i());
												return "";
											}
											else
											{
												skip = !setting.s("BusinessApplicationId");
												if (!skip)
												{
													skip = !setting.m();
													if (!skip)
													{
														return this.Rj();
													}
													this.PD(setting.p());
													return "";
												}
												else
												{
													skip = !setting.s("ResponseLedgerBalance");
													if (!skip)
													{
														skip = !setting.m();
														if (!skip)
														{
															return this.vI();
														}
													}
													else
													{
														skip = !setting.s("ResponseAvailableBalance");
														if (!skip)
														{
															skip = !setting.m();
															if (!skip)
															{
																return this.vG();
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return base.P(setting);
		}
	}
}
