/*
 * Declares a sealed subclass of ru whose only constructor passes its integer code and message
 * unchanged to the base constructor.
 */
namespace calvirix
{
	internal sealed class XL : ru
	{
		public XL(int code, string message) : base(code, message)
		{
		}
	}
}
