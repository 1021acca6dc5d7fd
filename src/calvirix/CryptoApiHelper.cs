/*
 * Reads fields out of native certificate and extension structures reached through raw pointers,
 * adds certificates to native stores, opens stores from P7B or PFX bytes, canonicalizes and
 * matches distinguished-name strings, builds SSL credential handles from protocol, certificate and
 * cipher settings, and imports, exports, deletes and enumerates keys in a named software key
 * storage provider. The class has no fields, so calls share no state; native contexts, stores and
 * providers pass in and out as nint values that the caller owns. Most failures become
 * NSSystemException with a status-derived text appended. Key enumeration needs OpenStorageProvider
 * first, then repeated EnumerateNextKey calls with one enumeration-state variable, then FreeObject
 * on the provider.
 */
using nsoftware.Sys.Internal.Public;

namespace calvirix
{
    internal sealed class CryptoApiHelper
    {
        // cert retrieval methods -----------------------------------------------------------------------------------
        internal unsafe static string GetSubjectName(nint certContext)
        {
            // certContext must be a nonzero pointer to a live CERT_CONTEXT whose pCertInfo is set;
            // it is dereferenced with no check.
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            string name = "";
            // The array starts zero-filled and is pinned with its full length passed to nW.C; a
            // zero result leaves name as "", while a nonzero result makes new string read the
            // buffer up to its first zero char.
            char[] buffer = new char[1001];
            fixed (char* bufferPtr = buffer)
            {
                // Subject is passed by ref, so nW.C receives the address of the blob inside the
                // certificate info rather than a copy of it.
                if (nW.C(context->dwCertEncodingType, ref context->pCertInfo->Subject, 536870915u, bufferPtr, buffer.Length) != 0)
                {
                    name = new string(bufferPtr);
                }
            }

            return name;
        }

        internal unsafe static byte[] GetSubjectBytes(nint certContext)
        {
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            // CRYPT_BLOB is a struct copied here, but pbData still points into native memory owned
            // by the certificate context; Marshal.Copy moves cbData bytes into a managed array, so
            // the result stays usable after the context is freed.
            CRYPT_BLOB blob = context->pCertInfo->Subject;
            // A cbData of zero gives an empty array and Marshal.Copy then copies nothing.
            byte[] result = new byte[blob.cbData];
            System.Runtime.InteropServices.Marshal.Copy(blob.pbData, result, 0, result.Length);
            return result;
        }

        internal unsafe static string GetIssuerName(nint certContext)
        {
            // Same steps as GetSubjectName but on the Issuer blob; keep the two in step when
            // changing the buffer size or the constant passed to nW.C.
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            string name = "";
            char[] buffer = new char[1001];
            fixed (char* bufferPtr = buffer)
            {
                if (nW.C(context->dwCertEncodingType, ref context->pCertInfo->Issuer, 536870915u, bufferPtr, buffer.Length) != 0)
                {
                    name = new string(bufferPtr);
                }
            }

            return name;
        }

        internal unsafe static byte[] GetIssuerBytes(nint certContext)
        {
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            // Mirrors GetSubjectBytes for the issuer: the bytes come back exactly as stored in the
            // blob, unlike GetIssuerName, which returns the text nW.C writes.
            CRYPT_BLOB blob = context->pCertInfo->Issuer;
            byte[] result = new byte[blob.cbData];
            System.Runtime.InteropServices.Marshal.Copy(blob.pbData, result, 0, result.Length);
            return result;
        }

        internal unsafe static void AddCertificateContextToStore(nint store, nint certContext, int disposition)
        {
            // disposition reaches nW.H unchanged and the last argument is null; a false result
            // throws with text built by yb.T from yb.y().
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            if (!nW.H(store, context, disposition, null)) throw new NSSystemException("Can't add certificate to store: " + yb.T(yb.y()));
        }

        internal unsafe static void AddEncodedCertificateToStore(nint store, byte[] encoded, int disposition, ref nint certContext)
        {
            // certContext is both input and output: its current value is passed by ref as a
            // CERT_CONTEXT pointer, and only after nW.d succeeds is certContext overwritten with
            // whatever pointer the call left in context.
            CERT_CONTEXT* context = (CERT_CONTEXT*)certContext;
            // encoded stays pinned only for this call; an empty array yields a null pointer
            // together with length zero.
            fixed (byte* encodedPtr = encoded)
            {
                // On failure the exception leaves the fixed block before the assignment below, so
                // the caller's certContext keeps its previous value.
                if (!nW.d(store, 65537, encodedPtr, encoded.Length, disposition, ref context)) throw new NSSystemException("Can't add certificate to store.");
            }

            certContext = (nint)context;
        }


        // certificate processing methods -----------------------------------------------------------------------

        private static string NextToken(ref string text)
        {
            // Splits one token off the front of text and stores the rest back into text: a lone
            // '=' or ',', a double-quoted run including its quotes, or an unquoted run up to the
            // next unescaped '=' or ','. Returns null when text is empty after trimming or a quote
            // is never closed.
            string token = null;
            // Only leading spaces are removed; an unquoted token keeps spaces before its
            // delimiter, so "CN = x" yields "CN ", then "=", then "x".
            text = text.Trim();
            if (text.Length == 0) return null; else if (text[0] == '=' || text[0] == ',')
            {
                token = text.Substring(0, 1);
                text = text.Substring(1);
                return token;
            }
            else if (text[0] == '\"')
            {
                int index = 1;
                while (index < text.Length)
                {
                    // A backslash makes the loop step over the next char, so an escaped quote does
                    // not end the token; the returned token keeps both quotes and any escapes.
                    if (text[index] == '\\') index += 1; else if (text[index] == '\"')
                    {
                        token = text.Substring(0, index + 1);
                        text = text.Substring(index + 1);
                        return token;
                    }

                    index += 1;
                }

                // An unclosed quote returns null without consuming anything, so text keeps the
                // trimmed remainder and the caller sees leftover text.
                return null;
            }
            else
            {
                int position = 0;
                while (position < text.Length)
                {
                    // The same escape rule keeps \, and \= inside the token; the delimiter itself
                    // is left at the front of text for the next call.
                    if (text[position] == '\\') position += 1; else if (text[position] == ',' || text[position] == '=')
                    {
                        token = text.Substring(0, position);
                        text = text.Substring(position);
                        return token;
                    }

                    position += 1;
                }

                // With no delimiter left, the rest of the text is the token and text becomes
                // empty, which is how the caller detects the final pair.
                token = text;
                text = "";
                return token;
            }
        }

        internal static string NormalizeDistinguishedName(string dn)
        {
            // Produces a canonical "NAME=value,NAME=value" string: parses the pairs, upper-cases
            // names, maps aliases, decodes '#' hex values, sorts, and joins with bare commas.
            // Example: "O=Sales, cn=host1" parses to (O, Sales) and (CN, host1) and comes out as
            // "CN=host1,O=Sales".
            string result = "";
            try
            {
                var names = new System.Collections.ArrayList();
                var values = new System.Collections.ArrayList();
                string remaining = dn;
                // Each pass expects a name, "=", a value and then either ',' or the end; in the
                // example the first pass ends on ',' and the second on a null separator with
                // nothing left.
                while (remaining.Length > 0)
                {
                    string name = NextToken(ref remaining);
                    // A missing '=' makes the input unparseable, so the original string is
                    // returned untouched rather than a partial result.
                    if (NextToken(ref remaining) != "=") return dn;
                    string value = NextToken(ref remaining);
                    // Only names are upper-cased; values keep their case and any quotes, so "cn=A"
                    // becomes "CN=A" while "CN=a" stays "CN=a".
                    names.Add(name.ToUpper());
                    values.Add(value);
                    string separator = NextToken(ref remaining);
                    // The loop ends only when the last value consumed all of the text; a null
                    // separator with text left over, as from an unclosed quote, falls to the next
                    // test and returns dn.
                    if (separator == null && remaining.Length == 0)
                    {
                        break;
                    }
                    else if (separator != ",") return dn;
                }

                for (int i = 0; i < names.Count; i++)
                {
                    string attribute = (string)names[i];
                    // Aliases are compared against the upper-cased name, so "s", "Email" and
                    // "title" also map to ST, E and T.
                    if (attribute.Equals("S")) names[i] = "ST";
                    if (attribute.Equals("EMAIL")) names[i] = "E";
                    if (attribute.Equals("EMAILADDRESS")) names[i] = "E";
                    if (attribute.Equals("TITLE")) names[i] = "T";
                    // The "OID." prefix, written in any case, is removed so a dotted name compares
                    // equal to the same dotted name written bare; the stripped form stays in
                    // attribute for the UID test below.
                    if (attribute.StartsWith("OID.", System.StringComparison.Ordinal))
                    {
                        attribute = attribute.Substring(4);
                        names[i] = attribute;
                    }

                    // The test is StartsWith, so any dotted name beginning with this text is
                    // renamed UID.
                    if (attribute.StartsWith("0.9.2342.19200300.100.1.1", System.StringComparison.Ordinal))
                    {
                        attribute = "UID";
                        names[i] = attribute;
                    }

                    // A null value, as from "CN=" at the end of the input, throws on StartsWith
                    // and the catch returns dn.
                    string attributeValue = (string)values[i];
                    // A '#' value is read as hex: two digits of tag, two digits of length, then
                    // the data bytes two digits each. Example: "#0C03414243" gives tag 12, length
                    // 3 and the bytes 41 42 43, decoded as UTF-8.
                    if (attributeValue.StartsWith("#", System.StringComparison.Ordinal))
                    {
                        byte tag = System.Convert.ToByte(attributeValue.Substring(1, 2), 16);
                        int length = System.Convert.ToByte(attributeValue.Substring(3, 2), 16);
                        // bytes is sized from the one-byte length field; more data digits than
                        // that overrun the array and the catch returns dn, fewer leave zero bytes
                        // at the end, and an odd digit count makes Substring throw.
                        var bytes = new byte[length];
                        int bytePos = 0;
                        for (int hexPos = 5; hexPos < attributeValue.Length; hexPos += 2)
                        {
                            byte b = System.Convert.ToByte(attributeValue.Substring(hexPos, 2), 16);
                            bytes[bytePos] = b;
                            bytePos += 1;
                        }

                        // Tag 12 decodes as UTF-8, tag 30 as big-endian UTF-16 and any other tag
                        // with Encoding.Default, so the text for other tags depends on the
                        // runtime's default encoding.
                        if (tag == 12)
                        {
                            attributeValue = System.Text.Encoding.UTF8.GetString(bytes);
                        }
                        else if (tag == 30)
                        {
                            attributeValue = System.Text.Encoding.BigEndianUnicode.GetString(bytes);
                        }
                        else
                        {
                            attributeValue = System.Text.Encoding.Default.GetString(bytes);
                        }

                        values[i] = attributeValue;
                    }
                }

                // A bubble sort by ordinal name, then by ordinal value for equal names, so the
                // same pairs in any input order give one string; "OU=b,OU=a" becomes "OU=a,OU=b".
                for (int i = 0; i < names.Count; i++)
                {
                    for (int j = names.Count - 1; j > i; j--)
                    {
                        string prevName = (string)names[j - 1];
                        string curName = (string)names[j];
                        string prevValue = (string)values[j - 1];
                        string curValue = (string)values[j];
                        if (string.CompareOrdinal(prevName, curName) > 0 || (string.CompareOrdinal(prevName, curName) == 0 && string.CompareOrdinal(prevValue, curValue) > 0))
                        {
                            names[j - 1] = curName;
                            values[j - 1] = curValue;
                            names[j] = prevName;
                            values[j] = prevValue;
                        }
                    }
                }

                // Pairs are joined with ',' and no spaces; an empty dn skips every loop and
                // returns "".
                for (int i = 0; i < names.Count; i++)
                {
                    if (result.Length > 0) result += ",";
                    result = result + names[i]?.ToString() + "=" + values[i]?.ToString();
                }
            }
            catch
            {
                // Any exception from tokenizing, hex parsing or decoding falls back to the
                // unmodified input.
                result = dn;
            }

            return result;
        }

        internal static unsafe byte[] GetPublicKeyBytes(CERT_PUBLIC_KEY_INFO keyInfo)
        {
            // result is sized from PublicKey.cbData and pinned while yE.W gets its address, the
            // key's pbData and the length; a cbData of zero gives an empty array and a null pinned
            // pointer.
            var result = new byte[keyInfo.PublicKey.cbData];
            fixed (byte* resultPtr = result)
            {
                yE.W(resultPtr, keyInfo.PublicKey.pbData, result.Length);
            }

            return result;
        }

        internal static unsafe byte[] GetAlgorithmParameters(CERT_PUBLIC_KEY_INFO keyInfo)
        {
            // Same pattern for the algorithm parameters blob; pbData is cast from IntPtr through
            // void* to byte* for the call.
            var result = new byte[keyInfo.Algorithm.Parameters.cbData];
            fixed (byte* resultPtr = result)
            {
                yE.W(resultPtr, (byte*)(void*)keyInfo.Algorithm.Parameters.pbData, result.Length);
            }

            return result;
        }

        internal static unsafe string GetExtensionOid(nint extension)
        {
            // extension must point to a live CERT_EXTENSION; pszObjId is read through the sbyte*
            // string constructor, which stops at the first zero byte.
            CERT_EXTENSION* ext = (CERT_EXTENSION*)extension;
            return new string((sbyte*)ext->pszObjId);
        }

        internal static unsafe byte[] GetExtensionValue(nint extension)
        {
            CERT_EXTENSION* ext = (CERT_EXTENSION*)extension;
            CRYPT_BLOB blob = ext->Value;
            var result = new byte[blob.cbData];
            fixed (byte* resultPtr = result)
            {
                // The length passed here is blob.cbData, the same value that sized result.
                yE.W(resultPtr, (byte*)(void*)blob.pbData, blob.cbData);
            }

            return result;
        }

        internal static unsafe bool IsExtensionCritical(nint extension)
        {
            CERT_EXTENSION* ext = (CERT_EXTENSION*)extension;
            // The fCritical field is returned as stored in the structure.
            return ext->fCritical;
        }

        // certificate store creation methods -------------------------------------------------------

        internal unsafe static nint OpenP7BStore(byte[] data)
        {
            // data is pinned only while CertOpenStore runs, and the blob points into it; the
            // returned store handle belongs to the caller.
            nint store = System.IntPtr.Zero;
            fixed (byte* dataPtr = data)
            {
                CRYPT_BLOB blob;
                blob.cbData = data.Length;
                blob.pbData = (System.IntPtr)dataPtr;
                store = WinSSL.CertOpenStore(5, 65537, System.IntPtr.Zero, 0, blob);
            }

            // A zero handle is the failure signal; the message appends yb.F() and nothing is
            // returned.
            if (store == System.IntPtr.Zero)
            {
                string message = "Cannot open P7B certificate store: " + yb.F();
                throw new NSSystemException(message);
            }

            return store;
        }

        internal unsafe static nint ImportPfxStore(byte[] data, string password, bool persistKeys)
        {
            // Pins data, wraps it in a CRYPT_BLOB and delegates to the blob overload, which runs
            // the flag sets and throws on failure; the fixed block covers the whole call, so the
            // blob stays valid throughout.
            nint store = System.IntPtr.Zero;
            fixed (byte* dataPtr = data)
            {
                CRYPT_BLOB blob;
                blob.cbData = data.Length;
                blob.pbData = (System.IntPtr)dataPtr;
                store = ImportPfxStore(blob, password, persistKeys);
            }

            return store;
        }

        internal static nint ImportPfxStore(CRYPT_BLOB blob, string password)
        {
            // Shortcut with persistKeys true, which leaves extraFlags at 0 in the overload below.
            return ImportPfxStore(blob, password, true);
        }

        internal unsafe static nint ImportPfxStore(CRYPT_BLOB blob, string password, bool persistKeys)
        {
            // extraFlags is OR-ed into both flag sets: with persistKeys true the sets are 1 and
            // 33, with false they are 32769 and 32801.
            uint extraFlags = (uint)(persistKeys ? 0 : 32768);
            uint[] flagSets = { 1u | extraFlags, 33u | extraFlags };

            nint store = System.IntPtr.Zero;
            // Flag sets are tried in order and the loop stops at the first nonzero store, so the
            // second set is used only when every attempt with the first fails; an empty password
            // allows up to four nW.b calls: first set with "", first with null, second with "",
            // second with null.
            for (int i = 0; store == System.IntPtr.Zero && i < flagSets.Length; i++)
            {
                // &blob is the address of this method's own copy, whose pbData must stay valid,
                // for example pinned by the caller, until the method returns.
                store = nW.b(&blob, password, flagSets[i]); //try to load the certificate collection that may be contained in the provided data block

                // retry with null password (in case password was empty)
                if (password != null && password.Length == 0 && store == System.IntPtr.Zero)
                {
                    store = nW.b(&blob, null, flagSets[i]);
                }
            }

            // Reached with a zero store only after both flag sets failed; the message appends
            // yb.F().
            if (store == System.IntPtr.Zero)
            {
                string message = "Cannot open certificate store: " + yb.F();
                throw new NSSystemException(message);
            }

            return store;
        }

        internal unsafe static nint ImportPfxStoreWithFlags(byte[] data, string password, uint extraFlags)
        {
            // Same retry sequence as ImportPfxStore, but the caller supplies extraFlags directly
            // instead of a persistKeys choice, and the blob is built and used inside one fixed
            // block.
            nint store = System.IntPtr.Zero;
            fixed (byte* dataPtr = data)
            {
                CRYPT_BLOB blob;
                blob.cbData = data.Length;
                blob.pbData = (System.IntPtr)dataPtr;
                uint[] flagSets = { 1u | extraFlags, 33u | extraFlags };
                for (int i = 0; store == System.IntPtr.Zero && i < flagSets.Length; i++)
                {
                    store = nW.b(&blob, password, flagSets[i]); //try to load the certificate collection that may be contained in the provided data block

                    // retry with null password (in case password was empty)
                    if (password != null && password.Length == 0 && store == System.IntPtr.Zero)
                    {
                        store = nW.b(&blob, null, flagSets[i]);
                    }
                }

                if (store == System.IntPtr.Zero)
                {
                    string message = "Cannot open certificate store: " + yb.F();
                    throw new NSSystemException(message);
                }

                // Returning from inside the fixed block ends the pin on return; the store handle
                // is the caller's to close.
                return store;
            }
        }


        // SSL security methods --------------------------------------------------------------------

        internal unsafe static SecHandle AcquireCredentials(int protocols, bool isOutbound, bool isBoth, bool useDefaultCredentials, int minimumCipherStrength, string cipherList, string packageName, nint certContext, SecHandle credHandle)
        {
            ulong expiry;
            int status = 0;
            // Any handle passed in is freed first and replaced by a new one, so after this call
            // the caller must use only the returned handle; the old one is released even if
            // acquisition then fails.
            if (credHandle != null)
            {
                SecurityBase.FreeCredentialsHandle(credHandle);
                credHandle = null;
            }

            credHandle = new SecHandle();
            uint flags;
            // credentialUse is 2 when outbound; otherwise isBoth picks 3 and its absence 1, so
            // isBoth has no effect when isOutbound is true.
            int credentialUse = 2;
            if (!isOutbound)
            {
                if (isBoth)
                    credentialUse = 3;
                else
                    credentialUse = 1;
            }

            // Base flags are 16 without default credentials and 64 with them; outbound then adds
            // 8, so an outbound call with useDefaultCredentials false sends 24.
            if (!useDefaultCredentials)
            {
                flags = 16U;
            }
            else
                flags = 64U;
            if (credentialUse == 2)
                flags = flags | 8U;
            // Both bits of 12288 must be set in protocols to take this path: 12288 does, while
            // 4096 alone goes to the else branch.
            if ((protocols & 12288) == 12288)
            {
                // Every field of credentials is cleared, then t gets 5 and avz gets flags,
                // overwriting the earlier avz = 0.
                yC credentials = default;
                CERT_CONTEXT** certArray;
                uint allProtocols = 16380u;
                credentials.U = 0U;
                credentials.h = 0U;
                credentials.E = null;
                credentials.avx = null;
                credentials.F = 0U;
                credentials.avy = null;
                credentials.n = 0U;
                credentials.avz = 0U;
                credentials.I = 0U;
                credentials.j = null;
                credentials.t = 5U;
                credentials.avz = flags;
                // certArray holds the address of the local certPtr, so this one-element array is
                // valid only until the method returns; the acquire call below runs while it still
                // is.
                if (certContext != System.IntPtr.Zero)
                {
                    var certPtr = (CERT_CONTEXT*)certContext;
                    certArray = &certPtr;
                    if ((*(nint*)certArray) != 0U)
                    {
                        credentials.h = 1U;
                        credentials.E = certArray;
                    }
                }

                // j points at the stack-local tlsParameters before its fields are filled; that
                // works because the pointer refers to the same storage the later assignments
                // write.
                credentials.I = 1U;
                var tlsParameters = new yq();
                credentials.j = &tlsParameters;
                tlsParameters.B = null;
                // Y receives every bit of 16380 that protocols leaves clear: protocols 12288 gives
                // 16380 & ~12288 = 4092.
                tlsParameters.Y = allProtocols & ~((uint)(protocols));
                tlsParameters.H = 0U;
                tlsParameters.t = System.IntPtr.Zero;
                tlsParameters.a = flags;
                status = SecurityBase.AcquireCredentialsHandle(null, packageName, credentialUse, null, &credentials, 0U, 0U, credHandle, &expiry);
            }
            else
            {
                // Otherwise a yu is filled: q = 4, avu takes protocols unchanged, t the flags and
                // R the minimum cipher strength, with l/d for the certificate and h/E for the
                // cipher list when present.
                var schannelCred = new yu();
                schannelCred.K = null;
                schannelCred.l = 0U;
                schannelCred.O = 0U;
                schannelCred.h = 0U;
                schannelCred.v = 0;
                schannelCred.avv = 0U;
                schannelCred.c = null;
                schannelCred.d = null;
                schannelCred.E = null;
                schannelCred.avw = 0U;
                schannelCred.q = 4U;
                schannelCred.avu = protocols;
                schannelCred.t = flags;
                schannelCred.R = minimumCipherStrength;
                if (certContext != System.IntPtr.Zero)
                {
                    var certPtr = (CERT_CONTEXT*)certContext;
                    CERT_CONTEXT** certArray = &certPtr;
                    if ((*(nint*)certArray) != 0U)
                    {
                        schannelCred.l = 1U;
                        schannelCred.d = certArray;
                    }
                }

                // cipherList must not be null on this path; an empty string or "*" leaves h at 0
                // and E null.
                uint[] algIdArray = null;
                string ciphers;
                ciphers = cipherList;
                if (ciphers.Length > 0 && !ciphers.Equals("*"))
                {
                    string[] cipherNames = ciphers.Split(';');
                    var algIds = new System.Collections.ArrayList();
                    bool byName;
                    // The mode is decided once for the whole list: if "CALG_" appears anywhere,
                    // ignoring case, every entry is looked up by name, otherwise every entry is
                    // parsed as hex.
                    byName = ciphers.ToUpper().IndexOf("CALG_", System.StringComparison.Ordinal) >= 0;
                    foreach (string cipher in cipherNames)
                    {
                        // In hex mode a lowercase "0x" prefix is dropped and the rest parsed with
                        // HexNumber, so "0x6610;6801" gives 26128 and 26625; an empty entry, such
                        // as one after a trailing ';', makes uint.Parse throw FormatException out
                        // of the method.
                        if (!byName)
                            algIds.Add(uint.Parse(cipher.StartsWith("0x", System.StringComparison.Ordinal) ? cipher.Substring(2) : cipher, System.Globalization.NumberStyles.HexNumber));
                        else
                        {
                            string cipherName = cipher.Trim().ToUpper();
                            uint algId = 0U;
                            // In name mode, names TryGetAlgorithmId doesn't recognize are skipped
                            // without error, so an all-unknown list yields an empty array.
                            if (TryGetAlgorithmId(cipherName, ref algId)) algIds.Add(algId);
                        }
                    }

                    algIdArray = (uint[])algIds.ToArray(typeof(uint));
                    // h gets the count of ids that made it into the array, which is 0 when none
                    // were recognized.
                    schannelCred.h = (uint)algIdArray.Length;
                }

                // fixed on a null or empty array yields a null pointer, so E stays null both when
                // no list was given and when the list produced no ids; the array stays pinned
                // through the acquire call.
                fixed (uint* algIdPtr = algIdArray)
                {
                    if (algIdArray != null) schannelCred.E = algIdPtr;
                    status = SecurityBase.AcquireCredentialsHandle(null, packageName, credentialUse, null, &schannelCred, 0U, 0U, credHandle, &expiry);
                }
            }

            // A nonzero status frees the newly created handle and throws with yb.T(status)
            // appended.
            if (status != 0)
            {
                if (credHandle != null)
                {
                    SecurityBase.FreeCredentialsHandle(credHandle);
                    credHandle = null;
                }

                string message = "Could not acquire security credentials: " + yb.T(status);
                throw new NSSystemException(message);
            }

            return credHandle;
        }

        internal static string GetOidName(string oid)
        {
            // Exact, case-sensitive comparison down the chain where the first match wins; an OID
            // not listed, including one that merely extends a listed prefix such as
            // "1.2.840.113549.1.1.99", comes back unchanged, and a null oid throws.
            if (oid.Equals("1.2.840.113549")) return "RSA";
            else if (oid.Equals("1.2.840.113549.1")) return "PKCS";
            else if (oid.Equals("1.2.840.113549.2")) return "RSA_HASH";
            else if (oid.Equals("1.2.840.113549.3")) return "RSA_ENCRYPT";
            else if (oid.Equals("1.2.840.113549.1.1")) return "PKCS_1";
            else if (oid.Equals("1.2.840.113549.1.2")) return "PKCS_2";
            else if (oid.Equals("1.2.840.113549.1.3")) return "PKCS_3";
            else if (oid.Equals("1.2.840.113549.1.4")) return "PKCS_4";
            else if (oid.Equals("1.2.840.113549.1.5")) return "PKCS_5";
            else if (oid.Equals("1.2.840.113549.1.6")) return "PKCS_6";
            else if (oid.Equals("1.2.840.113549.1.7")) return "PKCS_7";
            else if (oid.Equals("1.2.840.113549.1.8")) return "PKCS_8";
            else if (oid.Equals("1.2.840.113549.1.9")) return "PKCS_9";
            else if (oid.Equals("1.2.840.113549.1.10")) return "PKCS_10";
            else if (oid.Equals("1.2.840.113549.1.12")) return "PKCS_12";
            else if (oid.Equals("1.2.840.113549.1.1.2")) return "RSA_MD2";
            else if (oid.Equals("1.2.840.113549.1.1.3")) return "RSA_MD4";
            else if (oid.Equals("1.2.840.113549.1.1.4")) return "RSA_MD5";
            else if (oid.Equals("1.2.840.113549.1.1.1")) return "RSA_RSA";
            else if (oid.Equals("1.2.840.113549.1.1.2")) return "RSA_MD2RSA";
            else if (oid.Equals("1.2.840.113549.1.1.3")) return "RSA_MD4RSA";
            else if (oid.Equals("1.2.840.113549.1.1.4")) return "RSA_MD5RSA";
            else if (oid.Equals("1.2.840.113549.1.1.5")) return "RSA_SHA1RSA";
            else if (oid.Equals("1.2.840.113549.1.1.6")) return "RSA_SETOAEP_RSA";
            else if (oid.Equals("1.2.840.113549.1.1.11")) return "RSA_SHA256RSA";
            else if (oid.Equals("1.2.840.113549.1.1.12")) return "RSA_SHA384RSA";
            else if (oid.Equals("1.2.840.113549.1.1.13")) return "RSA_SHA512RSA";
            else if (oid.Equals("1.2.840.113549.1.1.14")) return "RSA_SHA224RSA";
            else if (oid.Equals("1.2.840.113549.1.3.1")) return "RSA_DH";
            else if (oid.Equals("1.2.840.113549.1.7.1")) return "RSA_data";
            else if (oid.Equals("1.2.840.113549.1.7.2")) return "RSA_signedData";
            else if (oid.Equals("1.2.840.113549.1.7.3")) return "RSA_envelopedData";
            else if (oid.Equals("1.2.840.113549.1.7.4")) return "RSA_signEnvData";
            else if (oid.Equals("1.2.840.113549.1.7.5")) return "RSA_digestedData";
            else if (oid.Equals("1.2.840.113549.1.7.5")) return "RSA_hashedData";
            else if (oid.Equals("1.2.840.113549.1.7.6")) return "RSA_encryptedData";
            else if (oid.Equals("1.2.840.113549.1.9.1")) return "RSA_emailAddr";
            else if (oid.Equals("1.2.840.113549.1.9.2")) return "RSA_unstructName";
            else if (oid.Equals("1.2.840.113549.1.9.3")) return "RSA_contentType";
            else if (oid.Equals("1.2.840.113549.1.9.4")) return "RSA_messageDigest";
            else if (oid.Equals("1.2.840.113549.1.9.5")) return "RSA_signingTime";
            else if (oid.Equals("1.2.840.113549.1.9.6")) return "RSA_counterSign";
            else if (oid.Equals("1.2.840.113549.1.9.7")) return "RSA_challengePwd";
            else if (oid.Equals("1.2.840.113549.1.9.8")) return "RSA_unstructAddr";
            else if (oid.Equals("1.2.840.113549.1.9.9")) return "RSA_extCertAttrs";
            else if (oid.Equals("1.2.840.113549.1.9.15")) return "RSA_SMIMECapabilities";
            else if (oid.Equals("1.2.840.113549.1.9.15.1")) return "RSA_preferSignedData";
            else if (oid.Equals("1.2.840.113549.3.2")) return "RSA_RC2CBC";
            else if (oid.Equals("1.2.840.113549.3.4")) return "RSA_RC4";
            else if (oid.Equals("1.2.840.113549.3.7")) return "RSA_DES_EDE3_CBC";
            else if (oid.Equals("1.2.840.113549.3.9")) return "RSA_RC5_CBCPad";
            else if (oid.Equals("1.2.840.10046")) return "ANSI_x942";
            else if (oid.Equals("1.2.840.10046.2.1")) return "ANSI_x942_DH";
            else if (oid.Equals("1.2.840.10040")) return "X957";
            else if (oid.Equals("1.2.840.10040.4.1")) return "X957_DSA";
            else if (oid.Equals("1.2.840.10040.4.3")) return "DATA_STRUCTURE";
            else if (oid.Equals("2.5")) return "DS";
            else if (oid.Equals("2.5.8")) return "DSALG";
            else if (oid.Equals("2.5.8.1")) return "DSALG_CRPT";
            else if (oid.Equals("2.5.8.2")) return "DSALG_HASH";
            else if (oid.Equals("2.5.8.3")) return "DSALG_SIGN";
            else if (oid.Equals("2.5.8.1.1")) return "DSALG_RSA";
            else if (oid.Equals("1.3.14")) return "OIW";
            else if (oid.Equals("1.3.14.3.2")) return "OIWSEC";
            else if (oid.Equals("1.3.14.3.2.2")) return "OIWSEC_md4RSA";
            else if (oid.Equals("1.3.14.3.2.3")) return "OIWSEC_md5RSA";
            else if (oid.Equals("1.3.14.3.2.4")) return "OIWSEC_md4RSA2";
            else if (oid.Equals("1.3.14.3.2.6")) return "OIWSEC_desECB";
            else if (oid.Equals("1.3.14.3.2.7")) return "OIWSEC_desCBC";
            else if (oid.Equals("1.3.14.3.2.8")) return "OIWSEC_desOFB";
            else if (oid.Equals("1.3.14.3.2.9")) return "OIWSEC_desCFB";
            else if (oid.Equals("1.3.14.3.2.10")) return "OIWSEC_desMAC";
            else if (oid.Equals("1.3.14.3.2.11")) return "OIWSEC_rsaSign";
            else if (oid.Equals("1.3.14.3.2.12")) return "OIWSEC_dsa";
            else if (oid.Equals("1.3.14.3.2.13")) return "OIWSEC_shaDSA";
            else if (oid.Equals("1.3.14.3.2.14")) return "OIWSEC_mdc2RSA";
            else if (oid.Equals("1.3.14.3.2.15")) return "OIWSEC_shaRSA";
            else if (oid.Equals("1.3.14.3.2.16")) return "OIWSEC_dhCommMod";
            else if (oid.Equals("1.3.14.3.2.17")) return "OIWSEC_desEDE";
            else if (oid.Equals("1.3.14.3.2.18")) return "OIWSEC_sha";
            else if (oid.Equals("1.3.14.3.2.19")) return "OIWSEC_mdc2";
            else if (oid.Equals("1.3.14.3.2.20")) return "OIWSEC_dsaComm";
            else if (oid.Equals("1.3.14.3.2.21")) return "OIWSEC_dsaCommSHA";
            else if (oid.Equals("1.3.14.3.2.22")) return "OIWSEC_rsaXchg";
            else if (oid.Equals("1.3.14.3.2.23")) return "OIWSEC_keyHashSeal";
            else if (oid.Equals("1.3.14.3.2.24")) return "OIWSEC_md2RSASign";
            else if (oid.Equals("1.3.14.3.2.25")) return "OIWSEC_md5RSASign";
            else if (oid.Equals("1.3.14.3.2.26")) return "OIWSEC_sha1";
            else if (oid.Equals("1.3.14.3.2.27")) return "OIWSEC_dsaSHA1";
            else if (oid.Equals("1.3.14.3.2.28")) return "OIWSEC_dsaCommSHA1";
            else if (oid.Equals("1.3.14.3.2.29")) return "OIWSEC_sha1RSASign";
            else if (oid.Equals("1.3.14.7.2")) return "OIWDIR";
            else if (oid.Equals("1.3.14.7.2.1")) return "OIWDIR_CRPT";
            else if (oid.Equals("1.3.14.7.2.2")) return "OIWDIR_HASH";
            else if (oid.Equals("1.3.14.7.2.3")) return "OIWDIR_SIGN";
            else if (oid.Equals("1.3.14.7.2.2.1")) return "OIWDIR_md2";
            else if (oid.Equals("1.3.14.7.2.3.1")) return "OIWDIR_md2RSA";
            else if (oid.Equals("2.16.840.1.101.2.1")) return "INFOSEC";
            else if (oid.Equals("2.16.840.1.101.2.1.1.1")) return "INFOSEC_sdnsSignature";
            else if (oid.Equals("2.16.840.1.101.2.1.1.2")) return "INFOSEC_mosaicSignature";
            else if (oid.Equals("2.16.840.1.101.2.1.1.3")) return "INFOSEC_sdnsConfidentiality";
            else if (oid.Equals("2.16.840.1.101.2.1.1.4")) return "INFOSEC_mosaicConfidentiality";
            else if (oid.Equals("2.16.840.1.101.2.1.1.5")) return "INFOSEC_sdnsIntegrity";
            else if (oid.Equals("2.16.840.1.101.2.1.1.6")) return "INFOSEC_mosaicIntegrity";
            else if (oid.Equals("2.16.840.1.101.2.1.1.7")) return "INFOSEC_sdnsTokenProtection";
            else if (oid.Equals("2.16.840.1.101.2.1.1.8")) return "INFOSEC_mosaicTokenProtection";
            else if (oid.Equals("2.16.840.1.101.2.1.1.9")) return "INFOSEC_sdnsKeyManagement";
            else if (oid.Equals("2.16.840.1.101.2.1.1.10")) return "INFOSEC_mosaicKeyManagement";
            else if (oid.Equals("2.16.840.1.101.2.1.1.11")) return "INFOSEC_sdnsKMandSig";
            else if (oid.Equals("2.16.840.1.101.2.1.1.12")) return "INFOSEC_mosaicKMandSig";
            else if (oid.Equals("2.16.840.1.101.2.1.1.13")) return "INFOSEC_SuiteASignature";
            else if (oid.Equals("2.16.840.1.101.2.1.1.14")) return "INFOSEC_SuiteAConfidentiality";
            else if (oid.Equals("2.16.840.1.101.2.1.1.15")) return "INFOSEC_SuiteAIntegrity";
            else if (oid.Equals("2.16.840.1.101.2.1.1.16")) return "INFOSEC_SuiteATokenProtection";
            else if (oid.Equals("2.16.840.1.101.2.1.1.17")) return "INFOSEC_SuiteAKeyManagement";
            else if (oid.Equals("2.16.840.1.101.2.1.1.18")) return "INFOSEC_SuiteAKMandSig";
            else if (oid.Equals("2.16.840.1.101.2.1.1.19")) return "INFOSEC_mosaicUpdatedSig";
            else if (oid.Equals("2.16.840.1.101.2.1.1.20")) return "INFOSEC_mosaicKMandUpdSig";
            else if (oid.Equals("2.16.840.1.101.2.1.1.21")) return "INFOSEC_mosaicUpdatedInteg";
            else if (oid.Equals("1.2.840.10045.2.1")) return "IdEcPublicKey";
            else return oid;
        }

        internal static bool ContainsDistinguishedName(string dn, string text)
        {
            // Matches first on dn exactly as written; only if that fails does it rebuild dn with
            // its comma-separated parts in reverse order and search text for that form.
            if (text.IndexOf(dn, System.StringComparison.Ordinal) >= 0) return true;
            // Example: "CN=a, O=b" is rebuilt char by char; each char goes in at insertPos, an
            // unquoted ',' resets insertPos to 0 and puts ", " at the front, and spaces right
            // after a comma are dropped, giving "O=b, CN=a".
            var reversed = new System.Text.StringBuilder();
            int insertPos = 0;
            bool inQuotes = false;
            for (int i = 0; i < dn.Length; i++)
            {
                char c = dn[i];
                // This empty branch drops spaces at the start of each part, while insertPos is
                // still 0.
                if (insertPos == 0 && c == ' ')
                {
                }
                else if (!inQuotes && c == ',')
                {
                    insertPos = 0;
                    reversed.Insert(0, ", ");
                }
                else
                {
                    // Double quotes toggle inQuotes, so a comma inside "..." stays part of its
                    // value; backslashes get no special treatment.
                    if (c == '"') inQuotes = !inQuotes;
                    reversed.Insert(insertPos++, c);
                }
            }

            // The reversed form uses ", " between parts, so a text separating them with a bare ','
            // matches only through the direct search above.
            return text.IndexOf(reversed.ToString(), System.StringComparison.Ordinal) >= 0;
        }

        internal static bool TryGetAlgorithmId(string name, ref uint algId)
        {
            // Trims and upper-cases before comparing, so " calg_aes_256 " matches; an unknown name
            // returns false and leaves algId as passed in.
            string upper = name.Trim().ToUpper();
            if (upper.Equals("CALG_3DES"))
            {
                algId = 26115u;
                return true;
            }
            else if (upper.Equals("CALG_3DES_112"))
            {
                algId = 26121u;
                return true;
            }
            else if (upper.Equals("CALG_AES"))
            {
                algId = 26129u;
                return true;
            }
            else if (upper.Equals("CALG_AES_128"))
            {
                algId = 26126u;
                return true;
            }
            else if (upper.Equals("CALG_AES_192"))
            {
                algId = 26127u;
                return true;
            }
            else if (upper.Equals("CALG_AES_256"))
            {
                algId = 26128u;
                return true;
            }
            else if (upper.Equals("CALG_AGREEDKEY_ANY"))
            {
                algId = 43523u;
                return true;
            }
            else if (upper.Equals("CALG_CYLINK_MEK"))
            {
                algId = 26124u;
                return true;
            }
            else if (upper.Equals("CALG_DES"))
            {
                algId = 26113u;
                return true;
            }
            else if (upper.Equals("CALG_DESX"))
            {
                algId = 26116u;
                return true;
            }
            else if (upper.Equals("CALG_DH_EPHEM"))
            {
                algId = 43522u;
                return true;
            }
            else if (upper.Equals("CALG_DH_SF"))
            {
                algId = 43521u;
                return true;
            }
            else if (upper.Equals("CALG_DSS_SIGN"))
            {
                algId = 8704u;
                return true;
            }
            else if (upper.Equals("CALG_ECDH"))
            {
                algId = 43525u;
                return true;
            }
            else if (upper.Equals("CALG_ECDH_EPHEM"))
            {
                algId = 44550u;
                return true;
            }
            else if (upper.Equals("CALG_ECDSA"))
            {
                algId = 8707u;
                return true;
            }
            else if (upper.Equals("CALG_ECMQV"))
            {
                algId = 40961u;
                return true;
            }
            else if (upper.Equals("CALG_HASH_REPLACE_OWF"))
            {
                algId = 32779u;
                return true;
            }
            else if (upper.Equals("CALG_HUGHES_MD5"))
            {
                algId = 40963u;
                return true;
            }
            else if (upper.Equals("CALG_HMAC"))
            {
                algId = 32777u;
                return true;
            }
            else if (upper.Equals("CALG_KEA_KEYX"))
            {
                algId = 43524u;
                return true;
            }
            else if (upper.Equals("CALG_MAC"))
            {
                algId = 32773u;
                return true;
            }
            else if (upper.Equals("CALG_MD2"))
            {
                algId = 32769u;
                return true;
            }
            else if (upper.Equals("CALG_MD4"))
            {
                algId = 32770u;
                return true;
            }
            else if (upper.Equals("CALG_MD5"))
            {
                algId = 32771u;
                return true;
            }
            else if (upper.Equals("CALG_NO_SIGN"))
            {
                algId = 8192u;
                return true;
            }
            else if (upper.Equals("CALG_OID_INFO_CNG_ONLY"))
            {
                // The two CALG_OID_INFO names take uint.MaxValue and uint.MaxValue - 1.
                algId = uint.MaxValue;
                return true;
            }
            else if (upper.Equals("CALG_OID_INFO_PARAMETERS"))
            {
                algId = 4294967294u;
                return true;
            }
            else if (upper.Equals("CALG_PCT1_MASTER"))
            {
                algId = 19460u;
                return true;
            }
            else if (upper.Equals("CALG_RC2"))
            {
                algId = 26114u;
                return true;
            }
            else if (upper.Equals("CALG_RC4"))
            {
                algId = 26625u;
                return true;
            }
            else if (upper.Equals("CALG_RC5"))
            {
                algId = 26125u;
                return true;
            }
            else if (upper.Equals("CALG_RSA_KEYX"))
            {
                algId = 41984u;
                return true;
            }
            else if (upper.Equals("CALG_RSA_SIGN"))
            {
                algId = 9216u;
                return true;
            }
            else if (upper.Equals("CALG_SCHANNEL_ENC_KEY"))
            {
                algId = 19463u;
                return true;
            }
            else if (upper.Equals("CALG_SCHANNEL_MAC_KEY"))
            {
                algId = 19459u;
                return true;
            }
            else if (upper.Equals("CALG_SCHANNEL_MASTER_HASH"))
            {
                algId = 19458u;
                return true;
            }
            else if (upper.Equals("CALG_SEAL"))
            {
                algId = 26626u;
                return true;
            }
            else if (upper.Equals("CALG_SHA"))
            {
                // CALG_SHA and CALG_SHA1 set the same value, so either spelling selects it.
                algId = 32772u;
                return true;
            }
            else if (upper.Equals("CALG_SHA1"))
            {
                algId = 32772u;
                return true;
            }
            else if (upper.Equals("CALG_SHA_256"))
            {
                algId = 32780u;
                return true;
            }
            else if (upper.Equals("CALG_SHA_384"))
            {
                algId = 32781u;
                return true;
            }
            else if (upper.Equals("CALG_SHA_512"))
            {
                algId = 32782u;
                return true;
            }
            else if (upper.Equals("CALG_SKIPJACK"))
            {
                algId = 26122u;
                return true;
            }
            else if (upper.Equals("CALG_SSL2_MASTER"))
            {
                algId = 19461u;
                return true;
            }
            else if (upper.Equals("CALG_SSL3_MASTER"))
            {
                algId = 19457u;
                return true;
            }
            else if (upper.Equals("CALG_SSL3_SHAMD5"))
            {
                algId = 32776u;
                return true;
            }
            else if (upper.Equals("CALG_TEK"))
            {
                algId = 26123u;
                return true;
            }
            else if (upper.Equals("CALG_TLS1_MASTER"))
            {
                algId = 19462u;
                return true;
            }
            else if (upper.Equals("CALG_TLS1PRF"))
            {
                algId = 32778u;
                return true;
            }

            return false;
        }

        // import-export-delete methods ------------------------------------------------------------------

        internal unsafe static void ImportPrivateKey(string keyName, byte[] keyData, int keyLength, uint flags, int keyUsage)
        {
            // A missing name, zero keyLength or null keyData returns without doing anything and
            // without an error.
            if (keyName == null || keyName.Length == 0 || keyLength == 0 || keyData == null) return;
            nint provider = System.IntPtr.Zero;
            nint key = System.IntPtr.Zero;
            // Applied after import through the "Export Policy" property.
            uint exportPolicy = 3u;
            flags |= 1024u; //NCRYPT_OVERWRITE_KEY_FLAG
            try
            {
                // The name's chars are pinned and passed as the single buffer of type 45; cbBuffer
                // counts two bytes per char plus two, so "k1" gives 6.
                fixed (char* namePtr = keyName.ToCharArray())
                {
                    BCryptBuffer[] buffers = new BCryptBuffer[1];
                    buffers[0].BufferType = 45u;
                    buffers[0].pvBuffer = (System.IntPtr)namePtr;
                    buffers[0].cbBuffer = (uint)(keyName.Length * 2 + 2);
                    fixed (BCryptBuffer* buffersPtr = buffers)
                    {
                        var bufferDesc = new NCryptBufferDesc();
                        bufferDesc.ulVersion = 0u;
                        bufferDesc.pBuffers = buffersPtr;
                        bufferDesc.cBuffers = 1u;
                        // Order matters: open the provider, import the PKCS8 bytes, set export
                        // policy and key usage, then finalize; each nonzero status throws and
                        // skips the rest, and the finally block frees whatever handles were
                        // opened.
                        uint status = WinSSL.NCryptOpenStorageProvider(ref provider, "Microsoft Software Key Storage Provider");
                        if (status != 0)
                        {
                            string message = "Could not open storage provider: " + yb.T((int)status);
                            throw new NSSystemException(message);
                        }

                        // Only keyLength bytes of keyData are described to the import, so keyData
                        // may be longer; flags, including the overwrite bit, are passed as int.
                        status = WinSSL.NCryptImportKey(provider, System.IntPtr.Zero, "PKCS8_PRIVATEKEY", &bufferDesc, ref key, keyData, keyLength, (int)flags);
                        if (status != 0)
                        {
                            string message = "Could not import key: " + yb.T((int)status);
                            throw new NSSystemException(message);
                        }

                        // Property values are the four bytes from BitConverter.GetBytes in the
                        // machine's byte order; both properties use the same 2147483648 flag.
                        status = WinSSL.NCryptSetProperty.Invoke(key, "Export Policy", System.BitConverter.GetBytes(exportPolicy), 4, 2147483648u);
                        if (status != 0)
                        {
                            string message = "Could not set export policy property : " + yb.T((int)status);
                            throw new NSSystemException(message);
                        }

                        status = WinSSL.NCryptSetProperty.Invoke(key, "Key Usage", System.BitConverter.GetBytes(keyUsage), 4, 2147483648u);
                        if (status != 0)
                        {
                            string message = "Could not set key usage property : " + yb.T((int)status);
                            throw new NSSystemException(message);
                        }

                        // Finalization comes after both properties are set; a failure here still
                        // frees both handles.
                        status = WinSSL.NCryptFinalizeKey(key, 0);
                        if (status != 0)
                        {
                            string message = "Could not finalize the key : " + yb.T((int)status);
                            throw new NSSystemException(message);
                        }
                    }
                }
            }
            finally
            {
                // The key is freed before its provider, and both run even when a step above threw.
                if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                if (provider != System.IntPtr.Zero) WinSSL.NCryptFreeObject(provider);
            }
        }

        internal static byte[] ExportPrivateKey(string keyName)
        {
            nint provider = System.IntPtr.Zero;
            nint key = System.IntPtr.Zero;
            byte[] result = null;
            try
            {
                uint status = WinSSL.NCryptOpenStorageProvider(ref provider, "Microsoft Software Key Storage Provider");
                if (status != 0)
                {
                    string message = "Could not open storage provider: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                // Opens the key by name with both trailing arguments 0, unlike DeleteKey, which
                // passes its flags here.
                status = WinSSL.NCryptOpenKey(provider, ref key, keyName, 0, 0);
                if (status != 0)
                {
                    string message = "Could not open key: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                // The export writes into a fixed 12000-byte buffer; size reports how many bytes
                // were written, and result is trimmed to exactly that many.
                var buffer = new byte[12000];
                int size = 0;
                status = WinSSL.NCryptExportKey.Invoke(key, System.IntPtr.Zero, "PKCS8_PRIVATEKEY", System.IntPtr.Zero, buffer, buffer.Length, out size, 0);
                if (status != 0)
                {
                    string message = "Could not export key: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                result = new byte[size];
                System.Array.Copy(buffer, 0, result, 0, size);
                // Returning inside try still runs the finally block, which frees key and provider.
                return result;
            }
            finally
            {
                if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                if (provider != System.IntPtr.Zero) WinSSL.NCryptFreeObject(provider);
            }
        }

        internal static void DeleteKey(string keyName, uint flags)
        {
            nint provider = System.IntPtr.Zero;
            nint key = System.IntPtr.Zero;
            try
            {
                uint status = WinSSL.NCryptOpenStorageProvider(ref provider, "Microsoft Software Key Storage Provider");
                if (status != 0)
                {
                    string message = "Could not open storage provider: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                // flags go to the open call only; the delete itself is given 0.
                status = WinSSL.NCryptOpenKey(provider, ref key, keyName, 0, (int)flags);
                if (status != 0)
                {
                    string message = "Could not open key: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                status = WinSSL.NCryptDeleteKey(key, 0);
                if (status != 0)
                {
                    string message = "Could not delete key: " + yb.T((int)status);
                    throw new NSSystemException(message);
                }

                // Clearing key after a successful delete keeps the finally block from passing the
                // deleted key's handle to NCryptFreeObject; on any failure above, key is still set
                // and gets freed.
                key = System.IntPtr.Zero;
            }
            finally
            {
                if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                if (provider != System.IntPtr.Zero) WinSSL.NCryptFreeObject(provider);
            }
        }

        // enumerate key names methods -------------------------------------------------------------------

        internal static nint OpenStorageProvider()
        {
            // Returns an open provider handle that the caller owns and must release with
            // FreeObject, for example after enumerating with EnumerateNextKey.
            nint provider = System.IntPtr.Zero;
            uint status = WinSSL.NCryptOpenStorageProvider(ref provider, "Microsoft Software Key Storage Provider");
            if (status != 0)
            {
                string message = "Could not open storage provider: " + yb.T((int)status);
                throw new NSSystemException(message);
            }

            return provider;
        }

        internal static bool EnumerateNextKey(nint provider, ref nint enumState, uint flags, ref string keyName, ref string algorithm, ref int keyLength, ref int keyUsage)
        {
            nint keyNamePtr = System.IntPtr.Zero;
            // enumState is updated by each call, so the same variable must be passed every time to
            // move through the keys; the result is status == 0, so false ends the enumeration.
            uint status = WinSSL.NCryptEnumKeys(provider, ref keyNamePtr, ref enumState, (int)flags);
            if (keyNamePtr != System.IntPtr.Zero)
            {
                // The pointer is read as an NCryptKeyName; its name and algorithm strings become
                // managed strings when assigned to the ref outputs below.
                var keyNameInfo = (NCryptKeyName)System.Runtime.InteropServices.Marshal.PtrToStructure(keyNamePtr, typeof(NCryptKeyName));
                nint key = System.IntPtr.Zero;
                var lengthBytes = new byte[4];
                var usageBytes = new byte[4];
                int resultSize = 0;
                // If the key can't be opened or either property can't be read, the method returns
                // true without touching the ref outputs, so the caller keeps the previous values
                // and the enumeration continues.
                if (WinSSL.NCryptOpenKey(provider, ref key, keyNameInfo.pszName, 0, 0) != 0)
                {
                    if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                    return true;
                }

                if (WinSSL.NCryptGetProperty(key, "Length", lengthBytes, 4, ref resultSize, 0) != 0)
                {
                    if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                    return true;
                }

                if (WinSSL.NCryptGetProperty(key, "Key Usage", usageBytes, 4, ref resultSize, 0) != 0)
                {
                    if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                    return true;
                }

                WinSSL.NCryptFreeObject(key);
                keyName = keyNameInfo.pszName;
                algorithm = keyNameInfo.pszAlgid;
                // Both properties are assembled little-endian from four bytes: {0x00, 0x08, 0x00,
                // 0x00} gives 2048.
                keyLength = lengthBytes[0] | lengthBytes[1] << 8 | lengthBytes[2] << 16 | lengthBytes[3] << 24;
                keyUsage = usageBytes[0] | usageBytes[1] << 8 | usageBytes[2] << 16 | usageBytes[3] << 24;
            }

            // When keyNamePtr is zero the refs stay unchanged and the result depends only on
            // status.
            return status == 0;
        }

        internal static void FreeObject(nint handle)
        {
            // Releases any NCrypt handle passed in, such as the provider from OpenStorageProvider.
            WinSSL.NCryptFreeObject(handle);
        }


        // check if a key container exists for a given key name
        internal static bool KeyExists(string keyName)
        {
            nint provider = System.IntPtr.Zero;
            nint key = System.IntPtr.Zero;
            try
            {
                // Any failure to open the provider or the key reports false rather than throwing;
                // the finally block frees handles after either return.
                if (WinSSL.NCryptOpenStorageProvider(ref provider, "Microsoft Software Key Storage Provider") != 0) return false;
                // The key is opened with flags 0, the same way ExportPrivateKey opens keys.
                if (WinSSL.NCryptOpenKey(provider, ref key, keyName, 0, 0) != 0) return false;
                return true;
            }
            finally
            {
                if (key != System.IntPtr.Zero) WinSSL.NCryptFreeObject(key);
                if (provider != System.IntPtr.Zero) WinSSL.NCryptFreeObject(provider);
            }
        }
    }
}
