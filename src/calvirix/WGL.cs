/*
 * Keeps three separate BitPad values, each reached through a getter and a setter pair that return
 * whatever the field's o or k returns. The constructor runs i to put all three into their starting
 * state.
 */
using System;
namespace calvirix {
internal class WGL : System.ICloneable {
	public Object Clone() {
		return BitPad.OwnFields(this, MemberwiseClone());
	}
	private BitPad firstValue = new BitPad();
	private BitPad secondValue = new BitPad();
	private BitPad thirdValue = new BitPad();
	public WGL() {
		i();
	}
	public String u()
	{
		return firstValue.o();
	}
	public int L(String value)
	{
		return firstValue.k(value);
	}
	public String F()
	{
		return secondValue.o();
	}
	public int Y(String value)
	{
		return secondValue.k(value);
	}
	public String h()
	{
		return thirdValue.o();
	}
	public int k(String value)
	{
		return thirdValue.k(value);
	}
	/// <summary>
	/// Recreates any null field before calling N on it, so N is never reached on a null field and i
	/// can be run again at any time.
	/// </summary>
	public int i()
	{
	if (firstValue == null)
	{
		firstValue = new BitPad();
	}
	if (secondValue == null)
	{
		secondValue = new BitPad();
	}
	if (thirdValue == null)
	{
		thirdValue = new BitPad();
	}
	firstValue.N();
	secondValue.N();
	thirdValue.N();
	return 0;
	}
}}
