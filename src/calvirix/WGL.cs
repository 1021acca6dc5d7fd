using System;
namespace calvirix {
internal class WGL : System.ICloneable {
	public Object Clone() {
		return this.MemberwiseClone();
	}
	private rE firstValue = new rE();
	private rE secondValue = new rE();
	private rE thirdValue = new rE();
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
	public int i()
	{
	if (firstValue == null)
	{
		firstValue = new rE();
	}
	if (secondValue == null)
	{
		secondValue = new rE();
	}
	if (thirdValue == null)
	{
		thirdValue = new rE();
	}
	firstValue.N();
	secondValue.N();
	thirdValue.N();
	return 0;
	}
}}
