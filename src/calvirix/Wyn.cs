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
		// The currency code is set before the parse, so a bad exchange rate keeps the code, leaves
		// the amount null and the rate 0, and raises no error.
		try
		{
			sCardholderCurrencyCode = CardholderCurrencyCode;
			iExchangeRate = int.Parse(ExchangeRate);
			sCardholderAmount = CardholderAmount;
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
