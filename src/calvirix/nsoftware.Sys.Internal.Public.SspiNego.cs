/*
 * Wraps a Windows SSPI client context for Kerberos or another named package. It holds a credential
 * handle and a context handle, builds them through the Sspi base helpers, and then signs, verifies
 * and reports the authenticated name over that context. A caller sets credentials and may choose
 * the package, then calls InitializeSecurityContext with each incoming packet until the handshake
 * ends, and finally calls Dispose. When the static cache switch is on, a credential found in the
 * shared NegoCredentialCache under the user-domain-target key is borrowed by reference count
 * instead of being acquired anew. DsGetDcName lookups give the local domain or a target's domain.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using nsoftware.Sys.Internal.Public;

namespace calvirix {
  internal sealed class SspiNego : Sspi  {
 
#pragma warning disable 1591

	  #region DllImports
    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern uint DsGetDcName(
      string computerName,
      string domainName,
      IntPtr domainGuid,
      string siteName,
      uint flags,
      out IntPtr pDomainControllerInfo);

    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int NetApiBufferFree(IntPtr hBuffer);
	  #endregion

    private const uint DS_RETURN_DNS_NAME = 0x40000000;
    /// <summary>
    /// Attribute ids for QueryContextAttributes: SECPKG_ATTR_NAMES fills the SecPkgContext_Names
    /// read by GetNegoSSPIUser, and SECPKG_ATTR_NATIVE_NAMES fills the native-names struct read by
    /// GetSSPIUser.
    /// </summary>
    private const uint SECPKG_ATTR_NAMES = 1;
    private const uint SECPKG_ATTR_NATIVE_NAMES = 13;

    #region Statics/Singleton

    /// <summary>
    /// These statics are shared by every SspiNego in the process, so toggling the cache changes the
    /// next InitializeSecurityContext call on any instance.
    /// </summary>
    private static bool useCache = false;
    private static NegoCredentialCache credCache = new NegoCredentialCache(); 
    private static int credTTL = 3600;

    public static void SetUseCredentialCache(bool value) {
      useCache = value;
    }

    public static bool GetUseCredentialCache() {
      return useCache;
    }

    public static void CleanCredentialCache() {
      credCache.CleanUp();      
    }

    public static int GetCredentialCacheTTL() {
      return credTTL;
    }

    public static void SetCredentialCacheTTL(int value) {
      credTTL = value;
    }

    /// <summary>
    /// Returns the DNS name of the local computer's domain. controllerName works as an optional out
    /// slot: pass a one-element array to also receive the controller's name, or null to skip it.
    /// </summary>
    public static string GetLocalDomain(string[] controllerName) {
      IntPtr pDCI = IntPtr.Zero;
      try
      {
        // With null computer and domain names, DsGetDcName locates a controller for the local
        // computer's domain; a nonzero result is a Win32 error code and becomes a SystemException.
        uint res = DsGetDcName(null, null, IntPtr.Zero, null, DS_RETURN_DNS_NAME, out pDCI);
        if (res != 0)
        {
          string msg = string.Format("Could not query for the Domain Controller information ({0:X8}): {1}", res, SspiHelper.GetErrorMessage((int)res));
          throw new SystemException(msg);
        }
        DOMAIN_CONTROLLER_INFO dci = (DOMAIN_CONTROLLER_INFO)Marshal.PtrToStructure(pDCI, typeof(DOMAIN_CONTROLLER_INFO));
        if (controllerName != null && controllerName.Length > 0)
        {
          // Backslashes are trimmed from both ends, so "\\DC1" becomes "DC1".
          controllerName[0] = dci.DomainControllerName.Trim('\\');
        }
        return dci.DomainName;
      } finally {
        if (pDCI != IntPtr.Zero) NetApiBufferFree(pDCI);
      }
    }
    
    #endregion // Statics

    private SecHandle hContext = null;
    private SecHandle hCredential = null;

    private String _username = null;
    private String _password = null;
    private String _domain = null;
    private String _target = null;
    /// <summary>
    /// Non-null only when hCredential was borrowed from the shared cache; Dispose uses this to
    /// decide whether the credential belongs to this instance.
    /// </summary>
    private NegoCacheEntry _cacheEntry = null;
    private string seqPackage = "Kerberos";

    public bool IsKerberos() {
      return (seqPackage == "Kerberos");
    }
    
    public void SetSecurityPackage(string secPackage) {
      seqPackage = secPackage;
    }      

    public SspiNego() {

    }

    /// <summary>
    /// A borrowed credential is not freed here. Only the context is deleted and the cache reference
    /// is released, which leaves the handle to NegoCredentialCache.CleanUp. An owned credential and
    /// context are both handed to Sspi.Dispose.
    /// </summary>
    public override void Dispose() {
      if (_cacheEntry != null) {
        if (hContext != null) {
          SecurityBase.DeleteSecurityContext(hContext);
          hContext = null;
        }

        _cacheEntry.Release();
        _cacheEntry = null;
        
        hCredential = null;
      } else {
        Sspi.Dispose(ref hCredential, ref hContext);
      }

      return;
    }

    public void SetCredentials(string user, string dom, string pass) {
      _username = user;
      _password = pass;
      _domain = dom;
    }

    /// <summary>
    /// Prepares the handles without consuming a server packet. On a cache hit it takes one
    /// reference, reuses the cached credential and starts from an empty context handle, returning
    /// before Sspi.Initialize runs. Otherwise it builds the handles whenever either one is missing.
    /// </summary>
    public void InitializeSecurityContext(string target, bool csm) {
      _target = target;

      if (hCredential == null)
      {
        if (useCache)
        {
          // The lookup key joins user, domain and target, so the same user against a different
          // target misses.
          _cacheEntry = credCache.Get(_username, _domain, _target);
          if (_cacheEntry != null)
          {
            _cacheEntry.AddRef();
            hCredential =  _cacheEntry.GetCredential();
            hContext = new SecHandle();
            return;
          }          
        }
      }

      // If not using cache, or if ticket was not cached, lets create a new one.
      if (hContext == null || hCredential == null) {
        Sspi.Initialize(target, seqPackage, _username, _domain, _password, csm, ref hContext, ref hCredential);
      }      
    }


    /// <summary>
    /// Returns an empty string before any context exists. Kerberos reads the client name from the
    /// native names; any other package reads the user name from the names attribute.
    /// </summary>
    public String GetAuthenticatedUser()
    {
      if (hContext == null) return "";
      
      if (IsKerberos()) {
        return GetSSPIUser();
      } else {
        return GetNegoSSPIUser();
      }
    }

    /// <summary>
    /// The returned token handle belongs to the caller, who releases it through CloseSecurityToken;
    /// IntPtr.Zero means there is no context yet.
    /// </summary>
    public IntPtr GetSecurityToken() {
      if (hContext == null) return IntPtr.Zero;

      IntPtr ret = IntPtr.Zero;
      int lResult = SecurityBase.QuerySecurityContextToken(hContext, out ret);
      if (lResult != SecurityBase.SEC_E_OK) {
        string msg = string.Format("Error consuming security token ({0:X8}): {1}",
            lResult, SspiHelper.GetLastErrorMessage());
        throw new SystemException(msg);
      }
      return ret;
    }

    public void CloseSecurityToken(IntPtr token) {
      if (token == IntPtr.Zero) return;
      SecurityBase.CloseHandle(token);
    }

    /// <summary>
    /// Consume buffers to complete handshake operation
    /// </summary>
    public bool InitializeSecurityContext(string target, bool mutual, bool csm, byte[] pPacket, out byte[] data) {
      // Missing handles are built first, so this overload alone can drive the whole handshake;
      // Sspi.Initialize then consumes pPacket and hands back the next outgoing token in data.
      data = null;
      if (hCredential == null || hContext == null)
      {
        InitializeSecurityContext(target, csm);
      }

      return Sspi.Initialize(seqPackage, target, mutual, pPacket, csm, ref hCredential, ref hContext, out data);
    }

    /// <summary>
    /// Sign buffer 
    /// </summary>
    public byte[] MakeSignature(byte[] data)
    {
      return SignData(data, 0);
    }

    /// <summary>
    /// Verify Signature buffer 
    /// </summary>
    public void VerifySignature(byte[] token, byte[] nonce)
    {
      VerifySignData(token, 0, nonce);
    }

    /// <summary>
    /// Returns the domain of the controller that serves target, falling back to the local
    /// computer's domain when that lookup fails. Unlike GetLocalDomain, it does not report the
    /// controller name.
    /// </summary>
    public string GetDom(string target)
    {
      IntPtr pDCI = IntPtr.Zero;
      try
      {
        uint res = DsGetDcName(target, null, IntPtr.Zero, null, DS_RETURN_DNS_NAME, out pDCI);
        if(res != 0)
        {
          res = DsGetDcName(null, null, IntPtr.Zero, null, DS_RETURN_DNS_NAME, out pDCI);
        }
        if (res != 0)
        {
          string msg = string.Format("Could not query for the Domain Controller information ({0:X8}): {1}", res, SspiHelper.GetErrorMessage((int)res));
          throw new SystemException(msg);
        }
        DOMAIN_CONTROLLER_INFO dci = (DOMAIN_CONTROLLER_INFO)Marshal.PtrToStructure(pDCI, typeof(DOMAIN_CONTROLLER_INFO));
        return dci.DomainName;
      } finally {
        if (pDCI != IntPtr.Zero) NetApiBufferFree(pDCI);
      }
    }

    /// <summary>
    /// Sign buffer internal method
    /// </summary>
    internal byte[] SignData(byte[] data, uint sequenceNumber) {
      // Two buffers go to MakeSignature: the message as data, and a 16384-byte scratch area that
      // receives the signature token. hContext is used without a null check, so the context must
      // already exist.
      unsafe {
        SecBufferDesc desc;
        SecBuffer[] buffers = new SecBuffer[2];

        byte[] resultData = null;
        byte[] outData = new byte[16384];

        fixed (SecBuffer* pArray = buffers) {
          // Pinning keeps the arrays in place while native code holds their addresses. An empty
          // data array pins to a null pointer with length 0, and a null array throws at
          // data.Length.
          fixed(byte* dataBuff = data, outBuff = outData) {
          
            buffers[0] = new SecBuffer();
            buffers[0].pvBuffer = dataBuff;
            buffers[0].cbBuffer = data.Length;
            buffers[0].BufferType = SecurityBase.SECBUFFER_DATA;


            buffers[1] = new SecBuffer();
            buffers[1].pvBuffer = outBuff;
            buffers[1].cbBuffer = outData.Length;
            buffers[1].BufferType = SecurityBase.SECBUFFER_TOKEN;
  
            desc.cBuffers = 2;
            desc.pBuffers = pArray;
            desc.ulVersion = 0;
  
            int result = SecurityBase.MakeSignature(hContext, 0, &desc, sequenceNumber);
            if (result < 0) {
              string msg = string.Format("Error Signing Data ({0:X8}): {1}", result, SspiHelper.GetLastErrorMessage());
              throw new SystemException(msg);
            }
  
            // MakeSignature sets cbBuffer to the token size it wrote, so only that prefix of the
            // scratch area is returned; for example, a 16-byte token yields a 16-byte array.
            resultData = new byte[buffers[1].cbBuffer];
            Array.Copy(outData, 0, resultData, 0, resultData.Length);

            return resultData;
          }
        }
      }
    }

    /// <summary>
    /// Verify Signature buffer internal method
    /// </summary>
    internal void VerifySignData(byte[] data, uint sequenceNumber, byte[] nonce) {
      unsafe {
        SecBufferDesc desc;
        SecBuffer[] pBuffers = new SecBuffer[2];

        fixed(SecBuffer *ptr = pBuffers) {
          fixed (byte* dataBuf = data, nonceBuf = nonce) {
            pBuffers[0] = new SecBuffer();
            pBuffers[0].pvBuffer = dataBuf;
            pBuffers[0].cbBuffer = data.Length;
            pBuffers[0].BufferType = SecurityBase.SECBUFFER_DATA;
    
            pBuffers[1] = new SecBuffer();
            pBuffers[1].pvBuffer = nonceBuf;
            pBuffers[1].cbBuffer = nonce.Length;
            pBuffers[1].BufferType = SecurityBase.SECBUFFER_TOKEN;
    
            desc.cBuffers = 2;
            desc.pBuffers = ptr;
            desc.ulVersion = 0;
            uint qop = 0;
    
            int iResult = SecurityBase.VerifySignature(hContext, &desc, sequenceNumber, ref qop);
            if (iResult < 0) {
              string msg = string.Format("Error Verifying Signature ({0:X8}): {1}", iResult, SspiHelper.GetLastErrorMessage());
              throw new SystemException(msg);
            }
          }
        }
      }
    }

    private unsafe int QueryContextAttributes(SecHandle hContext, uint ulAttribute, ref SecPkgContext_NativeNames SecPackContextNames) {
      fixed (void* psecPackContextNames = &SecPackContextNames) {
        return SecurityBase.QueryContextAttributes(hContext, ulAttribute, psecPackContextNames);
      }
    }

    private unsafe int QueryContextAttributes(SecHandle hContext, uint ulAttribute, ref SecPkgContext_Names SecPackContextNames) {
      fixed (void* psecPackContextNames = &SecPackContextNames) {
        return SecurityBase.QueryContextAttributes(hContext, ulAttribute, psecPackContextNames);
      }
    }

    private unsafe string GetSSPIUser() {
      SecPkgContext_NativeNames names;
      names = new SecPkgContext_NativeNames();
      
      int iResult = QueryContextAttributes(hContext, SECPKG_ATTR_NATIVE_NAMES, ref names);
      if (iResult != SecurityBase.SEC_E_OK) {
        string msg = string.Format("Could not query for authenticated user name ({0:X8}): {1}", iResult, SspiHelper.GetErrorMessage(iResult));
        throw new SystemException(msg);
      }
      
      // PtrToStringAnsi copies the string before the finally block runs, so both native name
      // buffers can be freed even on the return path.
      try {
        if (names.sClientName != IntPtr.Zero) {
          return Marshal.PtrToStringAnsi(names.sClientName);
        }
      }
      finally {
        if (names.sClientName != IntPtr.Zero)
          SecurityBase.FreeContextBuffer((void*)names.sClientName);

        if (names.sServerName != IntPtr.Zero)
          SecurityBase.FreeContextBuffer((void*)names.sServerName);
      }
      return "";
    }

    private unsafe string GetNegoSSPIUser() {
      SecPkgContext_Names creds;
      creds = new SecPkgContext_Names();
      
      int iResult = QueryContextAttributes(hContext, SECPKG_ATTR_NAMES, ref creds);
      if (iResult != SecurityBase.SEC_E_OK) {
        string msg = string.Format("Could not query for authenticated user name ({0:X8}): {1}", iResult, SspiHelper.GetErrorMessage(iResult));
        throw new SystemException(msg);
      }
      
      try {
        if (creds.sUserName != IntPtr.Zero) {
          return Marshal.PtrToStringAnsi(creds.sUserName);
        }
      }
      finally {
        if (creds.sUserName != IntPtr.Zero)
          SecurityBase.FreeContextBuffer((void*)creds.sUserName);
      }
      return "";
    }    

  }
  
#pragma warning restore 1591
  
  internal sealed class NegoCredentialCache
  {
    private ArrayList mCache = new ArrayList();

    public NegoCacheEntry Get(string user, string dom, string target)
    {
      lock(this)
      {
        string hash = NegoCacheEntry.Hash(user, dom, target);
        // Linear search that returns the first entry whose key matches and which is still valid;
        // expired entries stay in the list until CleanUp.
        foreach(NegoCacheEntry e in mCache) {
          if (hash == e.GetID() && e.IsValid())
          {
            return e;
          }
        }
      }
      
      return null;
    }

    // Removes old items
    public void CleanUp()
    {
      lock(this)
      {
        // Walking backward keeps the indexes of unvisited items stable while RemoveAt shifts later
        // ones down.
        for (int i = mCache.Count - 1; i >= 0; i--)
        {
          NegoCacheEntry e = (NegoCacheEntry)mCache[i];
          // An entry is dropped when it is expired or invalidated, or when no instance holds a
          // reference even though it is still valid. Its credential handle is freed after removal.
          if (!e.IsValid() || !e.IsUsed())
          {
            mCache.RemoveAt(i);
            e.Cleanup();
          }
        }
      }
    }
  }

  internal sealed class NegoCacheEntry
  {
    private string mID;
    private SecHandle mCredential;
    private int mReference;
    private bool mIsValid;
    private DateTime mExpireTime;
    private object mLock;

    public string GetID() { return mID; }
    public SecHandle GetCredential() { return mCredential; }

    public int AddRef()
    {
      lock(mLock)
      {
        mReference += 1;
        return mReference;
      }
    }

     public void Release()
    {
      lock (mLock)
      {
        mReference -= 1;
      }
    }

    public bool IsUsed()
    {
      lock(mLock)
      {
        return mReference > 0;
      }
    }

    public bool IsValid()
    {
      lock(mLock)
      {
        return mIsValid && mExpireTime > DateTime.Now;
      }
    }
    
    public static string Hash(string user, string dom, string target)
    {
      // For example, ("u", "d", "t") gives "u-d-t", and a null part formats as empty, so (null,
      // "d", "t") gives "-d-t".
      return string.Format("{0}-{1}-{2}", user, dom, target);
    }

    public void Cleanup() 
    {
      lock(mLock)
      {
        // Frees the handle once and marks the entry invalid; a second call finds a null handle and
        // does nothing.
        if (mCredential != null)
        {
          SecurityBase.FreeCredentialsHandle(mCredential);
          mCredential = null;
          mIsValid = false;
        }
      }
    }

  }


}
