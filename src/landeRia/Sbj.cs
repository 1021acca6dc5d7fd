/*
 * Accepts a license key only when its decoded form passes two shape checks and an 8-byte checksum.
 * The serial from offset 8 and the code from offset 15 go, with the bytes of a constant string,
 * into WR.S. Each of the first 8 output bytes must equal the matching checksum entry. On the first
 * mismatch A is called on both outputs and false is returned.
 */
namespace landeRia
{
	internal sealed class Sbj
	{
		public static bool A(string licenseKey, vj serial, vj code)
		{
			vj decoded = new vj();
			vj checksum = new vj();
			decoded.TB(vk.Y(8, vk.Ix(licenseKey)));

			bool result;
			if (decoded.g() != 19 || ((int)decoded.TA(14) != 32))
			{
				result = false;
			}
			else
			{
				checksum.Y(decoded.K(), 8);
				serial.Y(decoded.TW(8), 6);
				code.Y(decoded.TW(15), 4);
				byte[] key = vk.Ib("LICENSE_KEY_HERE");
				byte[] computed = WR.S(serial.u(), code.u(), key);
				for (int i = 0; i < 8; i++)
				{
					if (computed[i] != (byte)checksum.TA(i))
					{
						serial.A();
						code.A();
						result = false;
						return result;
					}
				}
				result = true;
			}
			return result;
		}
	}
}
