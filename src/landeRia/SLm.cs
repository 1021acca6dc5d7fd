/*
 * Adds nothing to SDx; SLx.s creates one and copies transaction values into it.
 */
namespace landeRia
{
	internal sealed class SLm : SDx
	{
		public SLm()
		{
		}
	}
}
