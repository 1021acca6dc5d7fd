using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace calvirix
{
    /// <summary>
    /// FILETIME: 100-nanosecond intervals since 1601-01-01 (UTC), low and high 32 bits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MYFILETIME
    {
        public uint dwLowDateTime;

        public uint dwHighDateTime;
    }

    /// <summary>
    /// Win32 SYSTEMTIME.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SYSTEMTIME
    {
        public ushort wYear;

        public ushort wMonth;

        public ushort wDayOfWeek;

        public ushort wDay;

        public ushort wHour;

        public ushort wMinute;

        public ushort wSecond;

        public ushort wMilliseconds;
    }

    /// <summary>
    /// A Win32 error (GetLastError / IP helper result code) with its system message.
    /// </summary>
    internal sealed class CSystemException : Win32Exception
    {
        public CSystemException(int error) : base(error)
        {
        }
    }

    /// <summary>
    /// A failed native security (CryptoAPI, CNG, SSPI) call.
    /// </summary>
    internal sealed class NSSystemException : SystemException
    {
        public NSSystemException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// CRYPT_DATA_BLOB / CERT_NAME_BLOB: a byte count and a pointer to the bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_BLOB
    {
        public int cbData;

        public IntPtr pbData;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_BIT_BLOB
    {
        public int cbData;

        public IntPtr pbData;

        public int cUnusedBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_ALGORITHM_IDENTIFIER
    {
        public IntPtr pszObjId;

        public CRYPT_BLOB Parameters;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_PUBLIC_KEY_INFO
    {
        public CRYPT_ALGORITHM_IDENTIFIER Algorithm;

        public CRYPT_BIT_BLOB PublicKey;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_EXTENSION
    {
        public IntPtr pszObjId;

        public bool fCritical;

        public CRYPT_BLOB Value;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CERT_INFO
    {
        public int dwVersion;

        public CRYPT_BLOB SerialNumber;

        public CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;

        public CRYPT_BLOB Issuer;

        public MYFILETIME NotBefore;

        public MYFILETIME NotAfter;

        public CRYPT_BLOB Subject;

        public CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;

        public CRYPT_BIT_BLOB IssuerUniqueId;

        public CRYPT_BIT_BLOB SubjectUniqueId;

        public int cExtension;

        public IntPtr rgExtension;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CERT_CONTEXT
    {
        public int dwCertEncodingType;

        public byte* pbCertEncoded;

        public int cbCertEncoded;

        public CERT_INFO* pCertInfo;

        public IntPtr hCertStore;
    }

    /// <summary>
    /// crypt32 calls of CryptoApiHelper: C = CertNameToStr, H = CertAddCertificateContextToStore,
    /// d = CertAddEncodedCertificateToStore, b = PFXImportCertStore.
    /// </summary>
    internal static unsafe class nW
    {
        [DllImport("crypt32.dll", EntryPoint = "CertNameToStrW", CharSet = CharSet.Unicode)]
        public static extern int C(int encodingType, ref CRYPT_BLOB name, uint strType, char* psz, int csz);

        [DllImport("crypt32.dll", EntryPoint = "CertAddCertificateContextToStore", SetLastError = true)]
        public static extern bool H(IntPtr store, CERT_CONTEXT* context, int disposition, CERT_CONTEXT** storeContext);

        [DllImport("crypt32.dll", EntryPoint = "CertAddEncodedCertificateToStore", SetLastError = true)]
        public static extern bool d(IntPtr store, int encodingType, byte* encoded, int length, int disposition, ref CERT_CONTEXT* storeContext);

        [DllImport("crypt32.dll", EntryPoint = "PFXImportCertStore", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr b(CRYPT_BLOB* pfx, string password, uint flags);
    }

    /// <summary>
    /// Memory copy of the native helpers: W copies count bytes from source to destination.
    /// </summary>
    internal static unsafe class yE
    {
        public static void W(byte* destination, IntPtr source, int count)
        {
            Buffer.MemoryCopy((void*)source, destination, count, count);
        }

        public static void W(byte* destination, byte* source, int count)
        {
            Buffer.MemoryCopy(source, destination, count, count);
        }
    }

    /// <summary>
    /// SCH_CREDENTIALS (version 5): t version, U credential format, h/E certificates, avx root
    /// store, F/avy mappers, n session lifespan, avz flags, I/j TLS parameters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct yC
    {
        public uint t;

        public uint U;

        public uint h;

        public CERT_CONTEXT** E;

        public void* avx;

        public uint F;

        public void* avy;

        public uint n;

        public uint avz;

        public uint I;

        public yq* j;
    }

    /// <summary>
    /// TLS_PARAMETERS: B ALPN ids, Y disabled protocols, H/t disabled crypto, a flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct yq
    {
        public uint alpnIdCount;

        public void* B;

        public uint Y;

        public uint H;

        public IntPtr t;

        public uint a;
    }

    /// <summary>
    /// SCHANNEL_CRED (version 4): q version, l/d certificates, K root store, O/c mappers, h/E
    /// algorithms, avu enabled protocols, R/v cipher strengths, avv session lifespan, t flags,
    /// avw credential format.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct yu
    {
        public uint q;

        public uint l;

        public CERT_CONTEXT** d;

        public void* K;

        public uint O;

        public void* c;

        public uint h;

        public uint* E;

        public int avu;

        public int R;

        public int v;

        public uint avv;

        public uint t;

        public uint avw;
    }

    /// <summary>
    /// An SSPI credential or context handle; null where none is held.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal sealed class SecHandle
    {
        public IntPtr dwLower = IntPtr.Zero;

        public IntPtr dwUpper = IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct SecBuffer
    {
        public int cbBuffer;

        public int BufferType;

        public void* pvBuffer;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct SecBufferDesc
    {
        public int ulVersion;

        public int cBuffers;

        public SecBuffer* pBuffers;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SecPkgContext_Names
    {
        public IntPtr sUserName;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SecPkgContext_NativeNames
    {
        public IntPtr sClientName;

        public IntPtr sServerName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct DOMAIN_CONTROLLER_INFO
    {
        public string DomainControllerName;

        public string DomainControllerAddress;

        public int DomainControllerAddressType;

        public Guid DomainGuid;

        public string DomainName;

        public string DnsForestName;

        public int Flags;

        public string DcSiteName;

        public string ClientSiteName;
    }

    /// <summary>
    /// SEC_WINNT_AUTH_IDENTITY (Unicode) for explicit SSPI credentials.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SEC_WINNT_AUTH_IDENTITY
    {
        public string User;

        public int UserLength;

        public string Domain;

        public int DomainLength;

        public string Password;

        public int PasswordLength;

        public int Flags;
    }

    /// <summary>
    /// The SSPI calls (secur32.dll) and their constants.
    /// </summary>
    internal static unsafe class SecurityBase
    {
        public const int SEC_E_OK = 0;

        public const int SEC_I_CONTINUE_NEEDED = 0x00090312;

        public const int SECBUFFER_DATA = 1;

        public const int SECBUFFER_TOKEN = 2;

        [DllImport("secur32.dll", EntryPoint = "AcquireCredentialsHandleW", CharSet = CharSet.Unicode)]
        private static extern int AcquireCredentialsHandleNative(string principal, string package, int credentialUse, void* logonId, void* authData, IntPtr getKeyFn, IntPtr getKeyArgument, [In, Out] SecHandle credential, ulong* expiry);

        public static int AcquireCredentialsHandle(string principal, string package, int credentialUse, void* logonId, void* authData, uint getKeyFn, uint getKeyArgument, SecHandle credential, ulong* expiry)
        {
            return AcquireCredentialsHandleNative(principal, package, credentialUse, logonId, authData, (IntPtr)getKeyFn, (IntPtr)getKeyArgument, credential, expiry);
        }

        [DllImport("secur32.dll", EntryPoint = "InitializeSecurityContextW", CharSet = CharSet.Unicode)]
        public static extern int InitializeSecurityContext([In] SecHandle credential, [In] SecHandle context, string target, int contextReq, int reserved1, int targetDataRep, SecBufferDesc* input, int reserved2, [In, Out] SecHandle newContext, SecBufferDesc* output, out int contextAttributes, ulong* expiry);

        [DllImport("secur32.dll")]
        public static extern int FreeCredentialsHandle([In] SecHandle credential);

        [DllImport("secur32.dll")]
        public static extern int DeleteSecurityContext([In] SecHandle context);

        [DllImport("secur32.dll")]
        public static extern int QuerySecurityContextToken([In] SecHandle context, out IntPtr token);

        [DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
        public static extern int QueryContextAttributes([In] SecHandle context, uint attribute, void* buffer);

        [DllImport("secur32.dll")]
        public static extern int MakeSignature([In] SecHandle context, uint qop, SecBufferDesc* message, uint sequenceNumber);

        [DllImport("secur32.dll")]
        public static extern int VerifySignature([In] SecHandle context, SecBufferDesc* message, uint sequenceNumber, ref uint qop);

        [DllImport("secur32.dll")]
        public static extern int FreeContextBuffer(void* buffer);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr handle);
    }

    /// <summary>
    /// Text of Win32/SSPI error codes.
    /// </summary>
    internal static class SspiHelper
    {
        public static string GetErrorMessage(int code)
        {
            return new Win32Exception(code).Message;
        }

        public static string GetLastErrorMessage()
        {
            return GetErrorMessage(Marshal.GetLastWin32Error());
        }
    }

    /// <summary>
    /// Base of the SSPI authenticators: acquires the credentials of a package and runs the
    /// InitializeSecurityContext exchange token by token.
    /// </summary>
    internal abstract unsafe class Sspi : IDisposable
    {
        private const int ISC_REQ_MUTUAL_AUTH = 0x2;

        private const int ISC_REQ_CONNECTION = 0x800;

        private const int SECURITY_NATIVE_DREP = 0x10;

        public abstract void Dispose();

        /// <summary>
        /// Frees the credential and deletes the context; both become null.
        /// </summary>
        public static void Dispose(ref SecHandle credential, ref SecHandle context)
        {
            if (context != null)
            {
                SecurityBase.DeleteSecurityContext(context);
                context = null;
            }
            if (credential != null)
            {
                SecurityBase.FreeCredentialsHandle(credential);
                credential = null;
            }
        }

        /// <summary>
        /// Acquires outbound credentials of the package, for the given user (the logged-on user
        /// when user is empty), and starts with an empty context.
        /// </summary>
        public static void Initialize(string target, string package, string user, string domain, string password, bool csm, ref SecHandle context, ref SecHandle credential)
        {
            SecHandle newCredential = new SecHandle();
            ulong expiry;
            int status;
            if (user != null && user.Length > 0)
            {
                SEC_WINNT_AUTH_IDENTITY identity = new SEC_WINNT_AUTH_IDENTITY();
                identity.User = user;
                identity.UserLength = user.Length;
                identity.Domain = domain ?? "";
                identity.DomainLength = identity.Domain.Length;
                identity.Password = password ?? "";
                identity.PasswordLength = identity.Password.Length;
                identity.Flags = 2;
                IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SEC_WINNT_AUTH_IDENTITY)));
                try
                {
                    Marshal.StructureToPtr(identity, buffer, false);
                    status = SecurityBase.AcquireCredentialsHandle(null, package, 2, null, (void*)buffer, 0U, 0U, newCredential, &expiry);
                }
                finally
                {
                    Marshal.DestroyStructure(buffer, typeof(SEC_WINNT_AUTH_IDENTITY));
                    Marshal.FreeHGlobal(buffer);
                }
            }
            else
                status = SecurityBase.AcquireCredentialsHandle(null, package, 2, null, null, 0U, 0U, newCredential, &expiry);
            if (status != SecurityBase.SEC_E_OK)
                throw new SystemException(string.Format("Could not acquire credentials ({0:X8}): {1}", status, SspiHelper.GetErrorMessage(status)));
            credential = newCredential;
            context = new SecHandle();
        }

        /// <summary>
        /// One step of the exchange: hands the server's token (null at the start) to the package
        /// and answers the token to send. True while the package needs another server token.
        /// </summary>
        public static bool Initialize(string package, string target, bool mutual, byte[] packet, bool csm, ref SecHandle credential, ref SecHandle context, out byte[] data)
        {
            byte[] output = new byte[16384];
            int request = ISC_REQ_CONNECTION | (mutual ? ISC_REQ_MUTUAL_AUTH : 0);
            bool first = context == null || (context.dwLower == IntPtr.Zero && context.dwUpper == IntPtr.Zero);
            SecHandle newContext = new SecHandle();
            int attributes;
            ulong expiry;
            int status;
            fixed (byte* outPtr = output)
            fixed (byte* inPtr = packet)
            {
                SecBuffer outBuffer = new SecBuffer();
                outBuffer.cbBuffer = output.Length;
                outBuffer.BufferType = SecurityBase.SECBUFFER_TOKEN;
                outBuffer.pvBuffer = outPtr;
                SecBufferDesc outDesc = new SecBufferDesc();
                outDesc.cBuffers = 1;
                outDesc.pBuffers = &outBuffer;
                SecBuffer inBuffer = new SecBuffer();
                inBuffer.cbBuffer = packet != null ? packet.Length : 0;
                inBuffer.BufferType = SecurityBase.SECBUFFER_TOKEN;
                inBuffer.pvBuffer = inPtr;
                SecBufferDesc inDesc = new SecBufferDesc();
                inDesc.cBuffers = 1;
                inDesc.pBuffers = &inBuffer;
                status = SecurityBase.InitializeSecurityContext(credential, first ? null : context, target, request, 0, SECURITY_NATIVE_DREP, packet != null ? &inDesc : null, 0, newContext, &outDesc, out attributes, &expiry);
                if (status < 0)
                    throw new SystemException(string.Format("Could not initialize the security context ({0:X8}): {1}", status, SspiHelper.GetErrorMessage(status)));
                data = new byte[outBuffer.cbBuffer];
                Array.Copy(output, data, data.Length);
            }
            context = newContext;
            return status == SecurityBase.SEC_I_CONTINUE_NEEDED;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct BCryptBuffer
    {
        public uint cbBuffer;

        public uint BufferType;

        public IntPtr pvBuffer;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct NCryptBufferDesc
    {
        public uint ulVersion;

        public uint cBuffers;

        public BCryptBuffer* pBuffers;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct NCryptKeyName
    {
        public string pszName;

        public string pszAlgid;

        public int dwLegacyKeySpec;

        public int dwFlags;
    }

    /// <summary>
    /// The crypt32 store and CNG key storage (ncrypt.dll) calls of CryptoApiHelper.
    /// </summary>
    internal static unsafe class WinSSL
    {
        public delegate uint NCryptSetPropertyFunction(IntPtr handle, string property, byte[] input, int size, uint flags);

        public delegate uint NCryptExportKeyFunction(IntPtr key, IntPtr exportKey, string blobType, IntPtr parameters, byte[] output, int size, out int result, int flags);

        public static readonly NCryptSetPropertyFunction NCryptSetProperty = NCryptSetPropertyNative;

        public static readonly NCryptExportKeyFunction NCryptExportKey = NCryptExportKeyNative;

        [DllImport("crypt32.dll", EntryPoint = "CertOpenStore", SetLastError = true)]
        private static extern IntPtr CertOpenStoreNative(IntPtr provider, int encodingType, IntPtr cryptProvider, int flags, ref CRYPT_BLOB para);

        public static IntPtr CertOpenStore(int provider, int encodingType, IntPtr cryptProvider, int flags, CRYPT_BLOB para)
        {
            return CertOpenStoreNative((IntPtr)provider, encodingType, cryptProvider, flags, ref para);
        }

        [DllImport("ncrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint NCryptOpenStorageProvider(ref IntPtr provider, string providerName, int flags = 0);

        [DllImport("ncrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint NCryptImportKey(IntPtr provider, IntPtr importKey, string blobType, NCryptBufferDesc* parameters, ref IntPtr key, byte[] data, int size, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSetProperty", CharSet = CharSet.Unicode)]
        private static extern uint NCryptSetPropertyNative(IntPtr handle, string property, byte[] input, int size, uint flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptExportKey", CharSet = CharSet.Unicode)]
        private static extern uint NCryptExportKeyNative(IntPtr key, IntPtr exportKey, string blobType, IntPtr parameters, byte[] output, int size, out int result, int flags);

        [DllImport("ncrypt.dll")]
        public static extern uint NCryptFinalizeKey(IntPtr key, int flags);

        [DllImport("ncrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint NCryptOpenKey(IntPtr provider, ref IntPtr key, string keyName, int legacyKeySpec, int flags);

        [DllImport("ncrypt.dll")]
        public static extern uint NCryptDeleteKey(IntPtr key, int flags);

        [DllImport("ncrypt.dll")]
        public static extern uint NCryptFreeObject(IntPtr handle);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptEnumKeys", CharSet = CharSet.Unicode)]
        private static extern uint NCryptEnumKeysNative(IntPtr provider, string scope, ref IntPtr keyName, ref IntPtr enumState, int flags);

        public static uint NCryptEnumKeys(IntPtr provider, ref IntPtr keyName, ref IntPtr enumState, int flags)
        {
            return NCryptEnumKeysNative(provider, null, ref keyName, ref enumState, flags);
        }

        [DllImport("ncrypt.dll", CharSet = CharSet.Unicode)]
        public static extern uint NCryptGetProperty(IntPtr handle, string property, byte[] output, int size, ref int result, int flags);
    }

    /// <summary>
    /// Base of the output streams: writes to the stream the subclass opens.
    /// </summary>
    internal abstract class OutputStreamBase : IDisposable
    {
        protected Stream stream;

        public void Write(byte[] data, int offset, int count)
        {
            stream.Write(data, offset, count);
        }

        public void Close()
        {
            if (stream != null)
                stream.Close();
            stream = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// A file by its path.
    /// </summary>
    internal sealed class FileEntry
    {
        private readonly string path;

        public FileEntry(string path)
        {
            this.path = path;
        }

        public string GetPath()
        {
            return path;
        }

        public static Stream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }
    }

    /// <summary>
    /// NL_DAD_STATE: duplicate address detection state of a unicast address.
    /// </summary>
    internal enum NlDadState
    {
        Invalid = 0,
        Tentative = 1,
        Duplicate = 2,
        Deprecated = 3,
        Preferred = 4
    }

    /// <summary>
    /// IF_OPER_STATUS: operational status of an interface.
    /// </summary>
    internal enum IfOperStatus
    {
        IfOperStatusUp = 1,
        IfOperStatusDown = 2,
        IfOperStatusTesting = 3,
        IfOperStatusUnknown = 4,
        IfOperStatusDormant = 5,
        IfOperStatusNotPresent = 6,
        IfOperStatusLowerLayerDown = 7
    }
}
