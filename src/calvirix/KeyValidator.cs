/*
 * Accepts a key block only when its decoded 19-character form passes a layout check and its first
 * 8 characters match the first 8 bytes that tW.E returns for the bank id and BIN found after them.
 * Those two values are written into the caller's pads, which are cleared again on a mismatch.
 */
using System;

namespace calvirix
{
    /// <summary>
    /// Validates a key block against the merchant bank id and BIN it carries.
    /// </summary>
    /// <doc-ignore />
  internal sealed class KeyValidator
  {
    /// <doc-ignore />
    public KeyValidator()
      {
      }

    /// <doc-ignore />
    public static bool authorize(string keyBlock, BitPad merchantBankID, BitPad binNo)
      {

      BitPad serialNumber = new BitPad();
      BitPad encryptedChecksum = new BitPad();

      serialNumber.j(rm.b(8, rm.bv(keyBlock)));


      // The offsets give this layout: checksum at 0–7, bank id at 8–13, a space at 14 and the BIN
      // at 15–18, for 19 characters in all.
      if (serialNumber.J() != 19 || !(serialNumber.qt(14) == ' '))
      {
        return false;
      }

      encryptedChecksum.a(serialNumber.o(), 8);

      merchantBankID.a(serialNumber.qc(8), 6);
      binNo.a(serialNumber.qc(15), 4);


      byte[] key = rm.bh("KEY_PLACEHOLDER_");
      byte[] tmp = tW.E(merchantBankID.e(), binNo.e(), key); // 8 Byte SKEY
      for (int idx = 0; idx < 8; idx++)
      {
        if (tmp[idx] != (byte)encryptedChecksum.qt(idx))
        {
          merchantBankID.N();
          binNo.N();

          return false;
        }
      }
      return true;
    }
  }
}
