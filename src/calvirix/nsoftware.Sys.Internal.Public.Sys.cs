/*
 * Reads Windows network configuration through the IP Helper API and turns it into managed values.
 * IPHelperMethods holds the native entry points and the operations built on them: releasing or
 * renewing an adapter lease, resolving a peer's MAC address, reading DNS and network parameters,
 * and listing adapters. Adapter listing chooses between the newer addresses-style records and the
 * older adapter-info records by OS version and a v4-only switch. IPHelperConvert flattens either
 * kind into an AdapterInfo made of strings. ResolveIpHelper lays out the in-out record that
 * ResolveIpNetEntry2 fills during MAC lookup.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

using nsoftware.Sys.Internal.Public;

namespace calvirix {
    /// <summary>
    /// exposes the neighbor resolution in-out data structure.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class ResolveIpHelper : IPStructBase {
     #region Constants & Offsets
      /// <summary>
      /// Byte offsets into the record, each starting at the end of the previous field. With S =
      /// SockAddrInet.StructSize, the interface index sits at S, the LUID at S+4, the 32-byte
      /// physical address at S+12, its length at S+44, the state at S+48 and the flags at S+52, and
      /// the record totals S+60 bytes.
      /// </summary>
      internal static int ADDRESS = 0;
      internal static int INTERFACE_INDEX = ADDRESS + SockAddrInet.StructSize;
      internal static int INTERFACE_LUID = INTERFACE_INDEX + 4;
      internal static int PHYSICAL_ADDRESS = INTERFACE_LUID + 8;
      internal static int PHYSICAL_ADDRESS_LENGTH = PHYSICAL_ADDRESS + 32;
      internal static int STATE = PHYSICAL_ADDRESS_LENGTH + 4;
      internal static int FLAGS = STATE + 4;
      /// <summary>
      /// FLAGS is a 1-byte union; the reachability time is a ULONG aligned to 4 bytes, so it
      /// starts 4 bytes after FLAGS.
      /// </summary>
      internal static int REACHABILITY_TIME = FLAGS + 4;
      internal static int STRUCT_SIZE = REACHABILITY_TIME + 4;

     #endregion
   
      public ResolveIpHelper() : base() {
      }
      
      protected override int Size {
         get { return STRUCT_SIZE; }
      }

     #region Accessor Methods 
      
      [System.Runtime.CompilerServices.SpecialName]
      internal SockAddrInet GetAddress() {
        return new SockAddrInet(ReadStruct(ADDRESS, SockAddrInet.StructSize));
      }
               
      [System.Runtime.CompilerServices.SpecialName]
      internal void SetRemoteAddress(IPAddress value) {
        // GetAddress returns a copy of the bytes, so the changed address is written back into
        // the record.
        SockAddrInet address = GetAddress();
        address.SetAddress(value);
        WriteStruct(ADDRESS, address.GetBytes());
      }
      
      [System.Runtime.CompilerServices.SpecialName]
      internal void SetInterfaceIndex(int value) {
        WriteInt32(INTERFACE_INDEX, value);
      }
               
      [System.Runtime.CompilerServices.SpecialName]
      internal byte[] GetPhysicalAddress() {
        // Reads only as many bytes as the stored length gives, so the array is sized by what the
        // resolution call reported rather than by the full 32-byte field.
        return ReadBString(PHYSICAL_ADDRESS, GetPhysicalAddressLength());
      }
      
      [System.Runtime.CompilerServices.SpecialName]
      internal int GetPhysicalAddressLength() {
        return ReadInt32(PHYSICAL_ADDRESS_LENGTH);
      }
      
     #endregion

    }

  /// <summary>
  /// Provides static methods for all IP Helper API calls.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal sealed class IPHelperMethods {
    #region "DllImports - Helper"

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int GetNetworkParams(IntPtr buffer, ref int buflen);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int GetAdaptersInfo(IntPtr buffer, ref int buflen);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern uint GetAdaptersAddresses(uint family, uint flags, IntPtr reserved, IntPtr buffer, ref uint buflen);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int IpReleaseAddress(IntPtr buffer);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int GetPerAdapterInfo(int interfaceIndex, IntPtr buffer, ref int buflen);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int IpRenewAddress(IntPtr buffer);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int SendARP(int destAddr, int srcAddr, byte[] destMac, ref int length);

    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int ResolveIpNetEntry2(IntPtr buffer, IntPtr reserved);
		
    [DllImport("IPHlpAPI.dll", CharSet = CharSet.Auto)]
    internal static extern int GetInterfaceInfo(IntPtr buffer, ref int buflen);

    #endregion



    /// <summary>
    /// A utility method for releasing or renewing the IP address of a given adapter.
    /// </summary>
    internal static void IpAction(String name, bool release) {
      // Compares upper-cased names with an ordinal substring search and acts on the first adapter
      // that matches. A nonzero native result becomes a CSystemException, and finding no adapter
      // throws.
      IPInterfaceInfoHelper ipah = new IPInterfaceInfoHelper();
      name = name.ToUpper();
      for (int i = 0; i < ipah.GetSize(); i++) {
        IPAdapterIndexMap ai = ipah.GetItems()[i];
        if (ai.GetAdapterName().ToUpper().IndexOf(name,StringComparison.Ordinal) > 0) {
          // found
          int ret = 0;
          if (release)
            ret = IpReleaseAddress((IntPtr)(StructBase)ipah.GetItems()[i]);
          else 
            ret = IpRenewAddress((IntPtr)(StructBase)ipah.GetItems()[i]);
          if (ret != 0)
            throw new CSystemException(ret);
          return;
        }
      }
      throw new Exception("Could not find an adapter matching the given name.");
    }


    /// <summary>
    /// Returns the MAC address associated with the IP address.
    /// </summary>
    internal static String GetMacAddress(string ipAddr, string localIpAddr) {
      // ipAddr may be a literal or a host name. localIpAddr, when given and parseable, selects the
      // adapter and source address that own it; without it, the first listed adapter is used. The
      // result is dash-separated upper-case hex with two digits per byte.
      IPAddress remip;
      if (!IPAddress.TryParse(ipAddr, out remip))
        remip = null;

      IPAddress locip;
      if (!((localIpAddr != null) && (localIpAddr.Length > 0)) || !IPAddress.TryParse(localIpAddr, out locip))
        locip = null;
      int size;
      byte[] ba;
      int ret;
      StringBuilder sb;

      // A host name is resolved through DNS, and the first address returned is used.
      if (remip == null) {
        // try to resolve it from hostname
        IPHostEntry ipHost = Dns.Resolve(ipAddr);
        if (ipHost.AddressList.Length == 0)
          throw new Exception("Cannot resolve IP address \"" + ipAddr + "\".");
        remip = ipHost.AddressList[0];
      }

      // Thirty-two bytes matches the physical-address field in ResolveIpHelper; SendARP also takes
      // size by reference and rewrites it with the number of bytes it filled.
      size = 32;
      ba = new byte[size];
      ret = 0;

      // A major version above 5 uses ResolveIpNetEntry2, which accepts either address family.
      if (Environment.OSVersion.Version.Major > 5) {
        ResolveIpHelper rih = new ResolveIpHelper();
        ArrayList aia = new ArrayList();
        GetAdaptersAddressList(aia,false);
        foreach (AdapterInfo ai in aia) {
          if (locip != null) {
            if (locip.AddressFamily == AddressFamily.InterNetwork) {
              if (ai.IpAddress != locip.ToString())
                continue;
            } else {
              if (ai.IpV6Address != locip.ToString())
                continue;
            }
          }
          rih.SetInterfaceIndex((int) (Int16) ai.Index);
          break;
        }

        rih.SetRemoteAddress(remip);
				IntPtr locPtr = IntPtr.Zero;
		
				if(locip != null)
					locPtr = IPStructBase.ToIPAddrPtr(locip);

        // The local address, when known, is passed as a native copy that is freed right after the
        // call.
        ret = ResolveIpNetEntry2(rih.Pointer, locPtr);

				if(locPtr != IntPtr.Zero)
					Marshal.FreeHGlobal(locPtr);

        // On success, the reported length bounds the copy into ba and becomes the size used for
        // formatting.
        if (ret == 0) {
          size = rih.GetPhysicalAddressLength();
          Array.Copy(rih.GetPhysicalAddress(), ba, size);
        }
      } else {
        // XP & 2003 - IPv4 only
        if (remip.AddressFamily == AddressFamily.InterNetwork) {
          // Both addresses go to SendARP as packed 32-bit values, and local stays 0 when no source
          // address was given.
          int ip = (int) remip.Address;
          int local = 0;
          if (locip != null) {
            local = (int) locip.Address;
          }
          ret = SendARP(ip, local, ba, ref size);
        } else {
          throw new Exception("IPv6 MAC address resolution is only supported in Windows 6 (Vista) and higher.");
        }
      }

      if (ret != 0)
        throw new CSystemException(ret);

      sb = new StringBuilder();
      // For example, the bytes 00 1A 2B give "00-1A-2B". Values below 16 get a leading zero
      // because {1:X} alone would print a single digit such as "A". A size of 0 yields an empty
      // string.
      if (size > 0) {
        sb.Append(String.Format("{0}{1:X}", ba[0] < 16 ? "0" : "", ba[0]));
        for (int i = 1; i < size; i++)
          sb.Append(String.Format("-{0}{1:X}", ba[i] < 16 ? "0" : "", ba[i]));
      }

      return sb.ToString();
    }

    /// <summary>
    /// Prefers the current DNS server, then the head of the configured list, and returns null when
    /// neither exists.
    /// </summary>
    internal static String GetDnsServer() {
      NetworkParamsHelper nph = new NetworkParamsHelper();
      if (nph.GetCurrentDnsServer() != null) {
        return nph.GetCurrentDnsServer().GetAddress().GetS();
      } else if (nph.GetDnsServerList() != null) {
        return nph.GetDnsServerList().GetAddress().GetS();
      } else {
        return null;
      }
    }



    /// <summary>
    /// Copies the host, domain, node type and flag fields straight across; the DNS data splits into
    /// one primary server and a space-separated list of the rest.
    /// </summary>
    internal static NetworkParameters GetNetworkParameters() {
      NetworkParamsHelper nph = new NetworkParamsHelper();
      NetworkParameters locInfo = new NetworkParameters();
      locInfo.hostName = nph.GetHostName();
      locInfo.domainName = nph.GetDomainName();
      locInfo.nodeType = nph.GetNodeType();

      IPAddrStringHelper dnsenum = nph.GetCurrentDnsServer();
      // When a current server exists, it becomes the primary, and otherDNSServers is built from
      // the whole configured list, head included.
      if (dnsenum != null) {
        locInfo.dnsServer = dnsenum.GetAddress().GetS();
        dnsenum = nph.GetDnsServerList();
      } else {
        dnsenum = nph.GetDnsServerList();
        // In this branch the first listed server has already been reported, so it is skipped.
        if (dnsenum != null) {
          locInfo.dnsServer = dnsenum.GetAddress().GetS();
          dnsenum = dnsenum.GetNext();
        }
      }

      locInfo.otherDNSServers = GetIpListString(dnsenum);

      locInfo.scopeId = nph.GetScopeId();
      locInfo.routingEnabled = nph.GetRoutingEnabled();
      locInfo.proxyEnabled = nph.GetProxyEnabled();
      locInfo.dnsEnabled = nph.GetDnsEnabled();

      return locInfo;
    }

    /// <summary>
    /// Clears list first, so it holds only this call's adapters. On a major version above 4 without
    /// v4only, it walks the addresses-style records; otherwise it walks the older adapter-info
    /// records. Each node is converted and appended in list order.
    /// </summary>
    internal static void GetAdaptersAddressList(IList list, bool v4only) {
      if ((Environment.OSVersion.Version.Major > 4) && !v4only) {
        IPAdapterAddressHelper pIP2 = new IPAdapterAddressHelper();
        list.Clear();
        for (IPAdapterAddressHelper pAdapt = pIP2; pAdapt != null; pAdapt = pAdapt.GetNext()) {
          list.Add(IPHelperConvert.ConvertAdapterAddress(pAdapt));
        }
      } else {
        IPAdapterHelper pIP = new IPAdapterHelper();
        list.Clear();
        for (IPAdapterHelper pAdapt = pIP; pAdapt != null; pAdapt = pAdapt.GetNext()) {
          list.Add(IPHelperConvert.ConvertAdapterAddress(pAdapt));
        }
      }
    }
    
    internal static String GetIpListString(IPAddrStringHelper ipAddr) {
      return GetIpListString(ipAddr, true);
    }

    /// <summary>
    /// clude controls whether the head's own address is included. The walk then follows GetNext and
    /// stops at null or at a node whose next pointer equals its own. For example, A→B→C gives "A B
    /// C" with clude true and "B C" with false. A null or zero-pointer input returns "".
    /// </summary>
    internal static String GetIpListString(IPAddrStringHelper ipAddr, bool clude) {
      if (ipAddr == null)
        return "";

      if (ipAddr.Pointer == IntPtr.Zero)
        return "";

      StringBuilder sb = new StringBuilder();
      if (clude) {
        if (ipAddr.GetAddress() != null) {
          sb.Append(ipAddr.GetAddress().GetS());
        }
      }

      while ((ipAddr.GetNext() != null) && (ipAddr.GetNext().Pointer != ipAddr.Pointer)) {
        ipAddr = ipAddr.GetNext();
        if (ipAddr.GetAddress() != null) {
          if (sb.Length > 0)
            sb.Append(" ");
          sb.Append(ipAddr.GetAddress().GetS());
        }
      }

      return sb.ToString();
    }


	}

  /// <summary>
  /// Provides static methods for converting Windows IP Helper API structures and enums
  /// to managed equivalents.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal sealed class IPHelperConvert {
    /// <summary>
    /// Converts an adapter structure to an AdapterInfo structure.
    /// </summary>
    internal static AdapterInfo ConvertAdapterAddress(object pInfo) {
      // Dispatches on the runtime record type; any other object yields a default AdapterInfo.
      if (pInfo is IPAdapterHelper) {
        return ConvertAdapter((IPAdapterHelper)pInfo);
      } else if (pInfo is IPAdapterAddressHelper) {
        return ConvertAdapterAddress((IPAdapterAddressHelper)pInfo);
      } else {
        return new AdapterInfo();
      }
    }

    private static AdapterInfo ConvertAdapterAddress(IPAdapterAddressHelper pInfo) {
      AdapterInfo locInfo = new AdapterInfo();

      locInfo.AdapterName = pInfo.GetAdapterName();
      // The cases are IANA interface type numbers. Unlisted types are reported as their decimal
      // value, so 53 becomes "53".
      switch (pInfo.GetIfType()) {
        case 6:
          locInfo.AdapterType = "ETHERNET";
          break;
        case 9:
          locInfo.AdapterType = "TOKENRING";
          break;
        case 23:
          locInfo.AdapterType = "PPP";
          break;
        case 24:
          locInfo.AdapterType = "LOOPBACK";
          break;
        case 37:
          locInfo.AdapterType = "ATM";
          break;
        case 71:
          locInfo.AdapterType = "WIRELESS";
          break;
        case 131:
          locInfo.AdapterType = "TUNNEL";
          break;
        case 144:
          locInfo.AdapterType = "FIREWIRE";
          break;
        case 1:
          locInfo.AdapterType = "OTHER";
          break;
        default:
          locInfo.AdapterType = pInfo.GetIfType().ToString() ?? "";
          break;
      }

      locInfo.Description = pInfo.GetDescription();
      locInfo.OperStatus = convertOperStatus(pInfo.GetOperStatus());

      byte[] physicalAddress = pInfo.GetPhysicalAddress();
      StringBuilder sb = new StringBuilder();
      // Uses the same dash-separated hex formatting as GetMacAddress, bounded by the reported
      // length rather than by the array size.
      for (int i = 0; i < pInfo.GetPhysicalAddressLength(); i++) {
        sb.Append(
            String.Format(
            "{0}{1}{2:X}",
            i > 0 ? "-" : "",
            physicalAddress[i] < 16 ? "0" : "",
            physicalAddress[i]));
      }
      locInfo.PhysicalAddress = sb.ToString();

      locInfo.Index = pInfo.GetIfIndex();
      locInfo.Luid = pInfo.GetLuid();
      // Sorts unicast addresses into slots. The first IPv4 address becomes IpAddress, and each
      // IPv6 link-local address overwrites the last, so the final one wins. The first other IPv6
      // address becomes IpV6Address. Everything else, including later IPv4 addresses, is appended
      // to OtherIPAddresses, with a matching DAD state appended to OtherDadStates.
      IPAdapterUnicastHelper pUnicast = pInfo.GetFirstUnicastAddress();
      for (; pUnicast != null;
        pUnicast = pUnicast.GetNext()) {
        if ((locInfo.IpAddress.Length == 0) && (pUnicast.GetAddress().AddressFamily == AddressFamily.InterNetwork)) {
          locInfo.IpAddress = pUnicast.GetAddress().ToString();

          locInfo.DadState = convertDad(pUnicast.GetDad());
          // LeaseExpires is now plus the valid lifetime, and LeaseObtained is that expiry minus
          // the preferred lifetime.
          DateTime locExp = DateTime.Now.AddSeconds(pUnicast.GetValidLifetime());
          locInfo.LeaseExpires = locExp.ToString();
          locInfo.LeaseObtained =
              locExp.Subtract(TimeSpan.FromSeconds(pUnicast.GetPreferredLifetime()))
              .ToString();
          if ((locInfo.SubnetMask.Length == 0) && (pUnicast.GetOnLinkPrefixLength() < 32)) {
            UInt32 u = ~((UInt32.MaxValue) >> (int)pUnicast.GetOnLinkPrefixLength());
            locInfo.SubnetMask += ((u >> 24) & 0xFF) + ".";
            locInfo.SubnetMask += ((u >> 16) & 0xFF) + ".";
            locInfo.SubnetMask += ((u >> 8) & 0xFF) + ".";
            locInfo.SubnetMask += ((u >> 0) & 0xFF).ToString();
          }
        } else if ((pUnicast.GetAddress().AddressFamily == AddressFamily.InterNetworkV6) && (pUnicast.GetAddress().IsIPv6LinkLocal)) {
          locInfo.IpV6LinkLocalAddress = pUnicast.GetAddress().ToString();
          locInfo.IpV6LinkLocalDadState = convertDad(pUnicast.GetDad());
        } else if ((locInfo.IpV6Address.Length == 0) && (pUnicast.GetAddress().AddressFamily == AddressFamily.InterNetworkV6)) {
          locInfo.IpV6Address = pUnicast.GetAddress().ToString();
          locInfo.IpV6DadState = convertDad(pUnicast.GetDad());
        } else {
          if (locInfo.OtherIPAddresses.Length > 0) {
            locInfo.OtherIPAddresses += " "; locInfo.OtherDadStates += " ";
          }
          locInfo.OtherIPAddresses += pUnicast.GetAddress().ToString();
          locInfo.OtherDadStates += convertDad(pUnicast.GetDad());
        }
      }

      // With no global IPv6 address, the link-local one fills IpV6Address and its DAD state.
      if ((locInfo.IpV6Address.Length == 0) && (locInfo.IpV6LinkLocalAddress.Length > 0)) {
        locInfo.IpV6Address = locInfo.IpV6LinkLocalAddress;
        locInfo.IpV6DadState = locInfo.IpV6LinkLocalDadState;
      }

      // Flag bit 0x0004 is read as DHCP enabled.
      locInfo.DhcpEnabled = ((pInfo.GetFlags() & 0x0004) == 0x0004);


      // DNS servers are appended in list order, separated by single spaces.
      IPAdapterAddressEntryHelper pDnsAddress = pInfo.GetFirstDnsServerAddress();
      for (; pDnsAddress != null;
          pDnsAddress = pDnsAddress.GetNext()) {
        if (locInfo.DnsServers.Length > 0)
          locInfo.DnsServers += " ";
        locInfo.DnsServers += pDnsAddress.GetAddress().ToString();
      }

      locInfo.ZoneId = pInfo.GetZoneIndices()[1];

      // get OS-specific info and convert 
      if (pInfo.GetStructSize() >= IPAdapterAddressHelper.ExtendedStructSize) {
        if (pInfo.GetDhcpv4Server() != null) {
          locInfo.DhcpServers = pInfo.GetDhcpv4Server().ToString();
        }
        locInfo.UsesWINS = (pInfo.GetFirstWINSServerAddress() != null);
        // At most two WINS entries are kept, as primary and secondary.
        if (locInfo.UsesWINS) {
          locInfo.PrimaryWINSServer = pInfo.GetFirstWINSServerAddress().GetAddress().ToString();
          if (pInfo.GetFirstWINSServerAddress().GetNext() != null)
            locInfo.SecondaryWINSServer = pInfo.GetFirstWINSServerAddress().GetNext().GetAddress().ToString();
        }

        IPAdapterAddressEntryHelper pGateway = pInfo.GetFirstGatewayAddress();
        for (; pGateway != null; pGateway = pGateway.GetNext()) {
          if (locInfo.Gateways.Length > 0)
            locInfo.Gateways += " ";
          locInfo.Gateways += pGateway.GetAddress().ToString();
        }
      }

      return locInfo;
    }

    /// <summary>
    /// Older adapter-info records carry one IP list whose head is both the primary address and the
    /// source of the subnet mask.
    /// </summary>
    private static AdapterInfo ConvertAdapter(IPAdapterHelper adapter) {
      AdapterInfo locInfo = new AdapterInfo();

      locInfo.AdapterName = adapter.GetAdapterName();
      locInfo.ComboIndex = adapter.GetComboIndex();
      switch (adapter.GetIfType()) {
        case 6:
          locInfo.AdapterType = "ETHERNET";
          break;
        case 9:
          locInfo.AdapterType = "TOKENRING";
          break;
        case 15:
          locInfo.AdapterType = "FDDI";
          break;
        case 23:
          locInfo.AdapterType = "PPP";
          break;
        case 24:
          locInfo.AdapterType = "LOOPBACK";
          break;
        case 28:
          locInfo.AdapterType = "SLIP";
          break;
        case 1:
          locInfo.AdapterType = "OTHER";
          break;
        default:
          locInfo.AdapterType = adapter.GetIfType().ToString() ?? "";
          break;
      }

      locInfo.Description = adapter.GetDescription();

      byte[] physicalAddress = adapter.GetAddress();
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < adapter.GetAddressLength(); i++) {
        sb.Append(
            String.Format(
            "{0}{1}{2:X}",
            i > 0 ? "-" : "",
            physicalAddress[i] < 16 ? "0" : "",
            physicalAddress[i]));
      }
      locInfo.PhysicalAddress = sb.ToString();
      locInfo.Index = adapter.GetIndex();
      locInfo.DhcpEnabled = adapter.IsDhcpEnabled();

      IPAddrStringHelper ip = adapter.GetIpAddressList();
      if (ip != null) {
        if (ip.GetAddress() != null) {
          locInfo.IpAddress = ip.GetAddress().GetS();
        }
        if (ip.GetIpMask() != null) {
          locInfo.SubnetMask = ip.GetIpMask().GetS();
        }

        // Passing false skips the head, which is already in IpAddress, so only the extra addresses
        // land here.
        locInfo.OtherIPAddresses = IPHelperMethods.GetIpListString(ip, false);
      }

      locInfo.Gateways = IPHelperMethods.GetIpListString(adapter.GetGatewayList());
      locInfo.DhcpServers = IPHelperMethods.GetIpListString(adapter.GetDhcpServer());

      // get DNS Server, method 1
      try {
        // Per-adapter DNS is tried first. Any exception from that query falls back to the
        // machine-wide primary and other DNS servers, joined by a space.
        IPPerAdapterHelper info2 = new IPPerAdapterHelper(locInfo.Index);
        locInfo.DnsServers = IPHelperMethods.GetIpListString(info2.GetDnsServerList());
      } catch {
        NetworkParameters codeInfo = IPHelperMethods.GetNetworkParameters();
        locInfo.DnsServers = codeInfo.dnsServer + " " + codeInfo.otherDNSServers;
      }

      // UsesWINS follows HasWINS, and each server is filled only when its entry exists.
      locInfo.UsesWINS = adapter.HasWINS();
      if (adapter.HasWINS()) {
        if (adapter.GetPrimaryWINSServer() != null) {
          locInfo.PrimaryWINSServer = adapter.GetPrimaryWINSServer().GetAddress().GetS();
        }
        if (adapter.GetSecondaryWINSServer() != null) {
          locInfo.SecondaryWINSServer = adapter.GetSecondaryWINSServer().GetAddress().GetS();
        }
      }
      // Lease times come from the record itself, unlike the addresses-style path, which derives
      // them from lifetimes.
      locInfo.LeaseObtained = adapter.GetLeaseObtainedTime().ToString();
      locInfo.LeaseExpires = adapter.GetLeaseExpiresTime().ToString();

      return locInfo;
    }

    /// <summary>
    /// Maps each named state to its name and any other value to an empty string; convertOperStatus
    /// follows the same rule for interface status.
    /// </summary>
    private static String convertDad(NlDadState source) {
      switch (source) {
        case NlDadState.Invalid:
          return "Invalid";
        case NlDadState.Tentative:
          return "Tentative";
        case NlDadState.Duplicate:
          return "Duplicate";
        case NlDadState.Deprecated:
          return "Deprecated";
        case NlDadState.Preferred:
          return "Preferred";
      }
      return "";
    }

    private static String convertOperStatus(IfOperStatus status) {
      switch (status) {
        case IfOperStatus.IfOperStatusUp: 
          return "Up";
        case IfOperStatus.IfOperStatusDown: 
          return "Down";
        case IfOperStatus.IfOperStatusTesting: 
          return "Testing";
        case IfOperStatus.IfOperStatusUnknown: 
          return "Unknown";
        case IfOperStatus.IfOperStatusDormant: 
          return "Dormant";
        case IfOperStatus.IfOperStatusNotPresent: 
          return "NotPresent";
        case IfOperStatus.IfOperStatusLowerLayerDown: 
          return "LowerLayerDown";
        default: 
          return ""; 
      }
    }//convertOperStatus

  }

}
