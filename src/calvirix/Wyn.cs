using System;
/// <exclude/>
namespace calvirix
{
//
// A class that contains DCC related data
//
//
internal sealed class Wyn: ICloneable
{
	internal string sCardholderCurrencyCode;
	internal string sCardholderAmount;
	/// <summary>
	/// A rate of 0 means either that no rate was given or that the text could not be parsed.
	/// </summary>
	internal int iExchangeRate = 0;

	public Wyn()
	{
	}
	public Wyn(string CardholderCurrencyCode, string ExchangeRate, string CardholderAmount)
	{
		// The rate is parsed last, so a value that is not a number only leaves the rate at 0; the
		// currency code and the amount are kept.
		try
		{
			sCardholderCurrencyCode = CardholderCurrencyCode;
			sCardholderAmount = CardholderAmount;
			iExchangeRate = int.Parse(ExchangeRate);
		}
		catch(Exception ) {}
	}

	// Clone a copy of this object
	public object Clone()
	{
		// Shallow copy
		return this.MemberwiseClone();
	}

	public string h()
	{
		return sCardholderCurrencyCode;
	}

	public int R()
	{
		return iExchangeRate;
	}

	public string d()
	{
		return sCardholderAmount;
	}
}
}
