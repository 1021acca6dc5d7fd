using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace calvirix
{
    /// <summary>
    /// IP_ADDR_STRING: an entry of a linked list of IPv4 addresses held as text.
    /// Next (pointer), IpAddress char[16], IpMask char[16], Context DWORD.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAddrStringHelper : IPStructBase
    {
        private static readonly int NEXT = 0;
        private static readonly int IP_ADDRESS = NEXT + IntPtr.Size;
        private static readonly int IP_MASK = IP_ADDRESS + 16;
        private static readonly int CONTEXT = IP_MASK + 16;
        internal static readonly int StructSize = Align(CONTEXT + 4, IntPtr.Size);

        internal IPAddrStringHelper(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        protected override int Size
        {
            get { return StructSize; }
        }

        public SockAddrInet GetAddress()
        {
            return ReadAddressString(IP_ADDRESS);
        }

        public SockAddrInet GetIpMask()
        {
            return ReadAddressString(IP_MASK);
        }

        /// <summary>
        /// The next entry, or null at the end of the list.
        /// </summary>
        public IPAddrStringHelper GetNext()
        {
            IntPtr next = ReadIntPtr(NEXT);
            return next == IntPtr.Zero ? null : new IPAddrStringHelper(next, Owner);
        }
    }

    /// <summary>
    /// IP_ADAPTER_INFO, as returned by GetAdaptersInfo (IPv4 only).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAdapterHelper : IPStructBase
    {
        private static readonly int NEXT = 0;
        private static readonly int COMBO_INDEX = NEXT + IntPtr.Size;
        // char AdapterName[MAX_ADAPTER_NAME_LENGTH + 4]
        private static readonly int ADAPTER_NAME = COMBO_INDEX + 4;
        // char Description[MAX_ADAPTER_DESCRIPTION_LENGTH + 4]
        private static readonly int DESCRIPTION = ADAPTER_NAME + 260;
        private static readonly int ADDRESS_LENGTH = DESCRIPTION + 132;
        // BYTE Address[MAX_ADAPTER_ADDRESS_LENGTH]
        private static readonly int ADDRESS = ADDRESS_LENGTH + 4;
        private static readonly int INDEX = ADDRESS + 8;
        private static readonly int TYPE = INDEX + 4;
        private static readonly int DHCP_ENABLED = TYPE + 4;
        private static readonly int CURRENT_IP_ADDRESS = Align(DHCP_ENABLED + 4, IntPtr.Size);
        private static readonly int IP_ADDRESS_LIST = CURRENT_IP_ADDRESS + IntPtr.Size;
        private static readonly int GATEWAY_LIST = IP_ADDRESS_LIST + IPAddrStringHelper.StructSize;
        private static readonly int DHCP_SERVER = GATEWAY_LIST + IPAddrStringHelper.StructSize;
        private static readonly int HAVE_WINS = DHCP_SERVER + IPAddrStringHelper.StructSize;
        private static readonly int PRIMARY_WINS_SERVER = Align(HAVE_WINS + 4, IntPtr.Size);
        private static readonly int SECONDARY_WINS_SERVER = PRIMARY_WINS_SERVER + IPAddrStringHelper.StructSize;
        // time_t (64-bit)
        private static readonly int LEASE_OBTAINED = Align(SECONDARY_WINS_SERVER + IPAddrStringHelper.StructSize, 8);
        private static readonly int LEASE_EXPIRES = LEASE_OBTAINED + 8;
        private static readonly int STRUCT_SIZE = LEASE_EXPIRES + 8;

        /// <summary>
        /// Queries the adapter list; this object is its first entry.
        /// </summary>
        public IPAdapterHelper() : base()
        {
            Query((IntPtr buffer, ref int length) => IPHelperMethods.GetAdaptersInfo(buffer, ref length));
        }

        private IPAdapterHelper(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public IPAdapterHelper GetNext()
        {
            IntPtr next = ReadIntPtr(NEXT);
            return next == IntPtr.Zero ? null : new IPAdapterHelper(next, Owner);
        }

        public int GetComboIndex()
        {
            return ReadInt32(COMBO_INDEX);
        }

        public string GetAdapterName()
        {
            return ReadAnsiString(ADAPTER_NAME);
        }

        public string GetDescription()
        {
            return ReadAnsiString(DESCRIPTION);
        }

        public int GetAddressLength()
        {
            return ReadInt32(ADDRESS_LENGTH);
        }

        public byte[] GetAddress()
        {
            return ReadBString(ADDRESS, 8);
        }

        public int GetIndex()
        {
            return ReadInt32(INDEX);
        }

        public int GetIfType()
        {
            return ReadInt32(TYPE);
        }

        public bool IsDhcpEnabled()
        {
            return ReadInt32(DHCP_ENABLED) != 0;
        }

        public IPAddrStringHelper GetIpAddressList()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, IP_ADDRESS_LIST), Owner);
        }

        public IPAddrStringHelper GetGatewayList()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, GATEWAY_LIST), Owner);
        }

        public IPAddrStringHelper GetDhcpServer()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, DHCP_SERVER), Owner);
        }

        public bool HasWINS()
        {
            return ReadInt32(HAVE_WINS) != 0;
        }

        public IPAddrStringHelper GetPrimaryWINSServer()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, PRIMARY_WINS_SERVER), Owner);
        }

        public IPAddrStringHelper GetSecondaryWINSServer()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, SECONDARY_WINS_SERVER), Owner);
        }

        public DateTime GetLeaseObtainedTime()
        {
            return FromTimeT(ReadInt64(LEASE_OBTAINED));
        }

        public DateTime GetLeaseExpiresTime()
        {
            return FromTimeT(ReadInt64(LEASE_EXPIRES));
        }

        private static DateTime FromTimeT(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }

    /// <summary>
    /// IP_ADAPTER_ADDRESSES, as returned by GetAdaptersAddresses (IPv4 and IPv6).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAdapterAddressHelper : IPStructBase
    {
        // AF_UNSPEC; GAA_FLAG_INCLUDE_WINS_INFO | GAA_FLAG_INCLUDE_GATEWAYS
        private const uint FAMILY = 0;
        private const uint FLAGS = 0x0040 | 0x0080;

        private static readonly int LENGTH = 0;
        private static readonly int IF_INDEX = 4;
        private static readonly int NEXT = 8;
        private static readonly int ADAPTER_NAME = NEXT + IntPtr.Size;
        private static readonly int FIRST_UNICAST_ADDRESS = ADAPTER_NAME + IntPtr.Size;
        private static readonly int FIRST_ANYCAST_ADDRESS = FIRST_UNICAST_ADDRESS + IntPtr.Size;
        private static readonly int FIRST_MULTICAST_ADDRESS = FIRST_ANYCAST_ADDRESS + IntPtr.Size;
        private static readonly int FIRST_DNS_SERVER_ADDRESS = FIRST_MULTICAST_ADDRESS + IntPtr.Size;
        private static readonly int DNS_SUFFIX = FIRST_DNS_SERVER_ADDRESS + IntPtr.Size;
        private static readonly int DESCRIPTION = DNS_SUFFIX + IntPtr.Size;
        private static readonly int FRIENDLY_NAME = DESCRIPTION + IntPtr.Size;
        // BYTE PhysicalAddress[MAX_ADAPTER_ADDRESS_LENGTH]
        private static readonly int PHYSICAL_ADDRESS = FRIENDLY_NAME + IntPtr.Size;
        private static readonly int PHYSICAL_ADDRESS_LENGTH = PHYSICAL_ADDRESS + 8;
        private static readonly int FLAGS_FIELD = PHYSICAL_ADDRESS_LENGTH + 4;
        private static readonly int MTU = FLAGS_FIELD + 4;
        private static readonly int IF_TYPE = MTU + 4;
        private static readonly int OPER_STATUS = IF_TYPE + 4;
        private static readonly int IPV6_IF_INDEX = OPER_STATUS + 4;
        // ULONG ZoneIndices[16]
        private static readonly int ZONE_INDICES = IPV6_IF_INDEX + 4;
        private static readonly int FIRST_PREFIX = Align(ZONE_INDICES + 64, IntPtr.Size);
        // The fields from here on exist from Windows Vista (IP_ADAPTER_ADDRESSES_LH).
        private static readonly int TRANSMIT_LINK_SPEED = Align(FIRST_PREFIX + IntPtr.Size, 8);
        private static readonly int RECEIVE_LINK_SPEED = TRANSMIT_LINK_SPEED + 8;
        private static readonly int FIRST_WINS_SERVER_ADDRESS = RECEIVE_LINK_SPEED + 8;
        private static readonly int FIRST_GATEWAY_ADDRESS = FIRST_WINS_SERVER_ADDRESS + IntPtr.Size;
        private static readonly int IPV4_METRIC = FIRST_GATEWAY_ADDRESS + IntPtr.Size;
        private static readonly int IPV6_METRIC = IPV4_METRIC + 4;
        private static readonly int LUID = Align(IPV6_METRIC + 4, 8);
        private static readonly int DHCPV4_SERVER = LUID + 8;
        private static readonly int COMPARTMENT_ID = DHCPV4_SERVER + SocketAddressSize;
        private static readonly int NETWORK_GUID = COMPARTMENT_ID + 4;
        private static readonly int CONNECTION_TYPE = NETWORK_GUID + 16;
        private static readonly int TUNNEL_TYPE = CONNECTION_TYPE + 4;
        private static readonly int DHCPV6_SERVER = Align(TUNNEL_TYPE + 4, IntPtr.Size);
        // BYTE Dhcpv6ClientDuid[MAX_DHCPV6_DUID_LENGTH]
        private static readonly int DHCPV6_CLIENT_DUID = DHCPV6_SERVER + SocketAddressSize;
        private static readonly int DHCPV6_CLIENT_DUID_LENGTH = Align(DHCPV6_CLIENT_DUID + 130, 4);
        private static readonly int DHCPV6_IAID = DHCPV6_CLIENT_DUID_LENGTH + 4;
        private static readonly int FIRST_DNS_SUFFIX = Align(DHCPV6_IAID + 4, IntPtr.Size);
        private static readonly int STRUCT_SIZE = Align(FIRST_DNS_SUFFIX + IntPtr.Size, 8);

        /// <summary>
        /// Queries the adapter list; this object is its first entry.
        /// </summary>
        public IPAdapterAddressHelper() : base()
        {
            Query((IntPtr buffer, ref int length) =>
            {
                uint size = (uint)length;
                int ret = (int)IPHelperMethods.GetAdaptersAddresses(FAMILY, FLAGS, IntPtr.Zero, buffer, ref size);
                length = (int)size;
                return ret;
            });
        }

        private IPAdapterAddressHelper(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        /// <summary>
        /// The structure length from which the Vista fields up to Dhcpv4Server (WINS servers,
        /// gateways, LUID, DHCPv4 server) are present.
        /// </summary>
        public static int ExtendedStructSize
        {
            get { return COMPARTMENT_ID; }
        }

        /// <summary>
        /// The Length field: the size of the structure the system returned.
        /// </summary>
        public int GetStructSize()
        {
            return ReadInt32(LENGTH);
        }

        public IPAdapterAddressHelper GetNext()
        {
            IntPtr next = ReadIntPtr(NEXT);
            return next == IntPtr.Zero ? null : new IPAdapterAddressHelper(next, Owner);
        }

        public int GetIfIndex()
        {
            return ReadInt32(IF_INDEX);
        }

        public string GetAdapterName()
        {
            return Marshal.PtrToStringAnsi(ReadIntPtr(ADAPTER_NAME)) ?? "";
        }

        public string GetDescription()
        {
            return Marshal.PtrToStringUni(ReadIntPtr(DESCRIPTION)) ?? "";
        }

        public IPAdapterUnicastHelper GetFirstUnicastAddress()
        {
            IntPtr first = ReadIntPtr(FIRST_UNICAST_ADDRESS);
            return first == IntPtr.Zero ? null : new IPAdapterUnicastHelper(first, Owner);
        }

        public IPAdapterAddressEntryHelper GetFirstDnsServerAddress()
        {
            return IPAdapterAddressEntryHelper.At(ReadIntPtr(FIRST_DNS_SERVER_ADDRESS), Owner);
        }

        public byte[] GetPhysicalAddress()
        {
            return ReadBString(PHYSICAL_ADDRESS, 8);
        }

        public int GetPhysicalAddressLength()
        {
            return ReadInt32(PHYSICAL_ADDRESS_LENGTH);
        }

        public int GetFlags()
        {
            return ReadInt32(FLAGS_FIELD);
        }

        public int GetIfType()
        {
            return ReadInt32(IF_TYPE);
        }

        public IfOperStatus GetOperStatus()
        {
            return (IfOperStatus)ReadInt32(OPER_STATUS);
        }

        public int[] GetZoneIndices()
        {
            int[] result = new int[16];
            for (int i = 0; i < result.Length; i++)
                result[i] = ReadInt32(ZONE_INDICES + i * 4);
            return result;
        }

        public IPAdapterAddressEntryHelper GetFirstWINSServerAddress()
        {
            return IPAdapterAddressEntryHelper.At(ReadIntPtr(FIRST_WINS_SERVER_ADDRESS), Owner);
        }

        public IPAdapterAddressEntryHelper GetFirstGatewayAddress()
        {
            return IPAdapterAddressEntryHelper.At(ReadIntPtr(FIRST_GATEWAY_ADDRESS), Owner);
        }

        public long GetLuid()
        {
            return ReadInt64(LUID);
        }

        public IPAddress GetDhcpv4Server()
        {
            return ReadSocketAddress(DHCPV4_SERVER);
        }
    }

    /// <summary>
    /// IP_ADAPTER_UNICAST_ADDRESS: an entry of an adapter's unicast address list.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAdapterUnicastHelper : IPStructBase
    {
        private static readonly int NEXT = 8;
        private static readonly int ADDRESS = NEXT + IntPtr.Size;
        private static readonly int PREFIX_ORIGIN = ADDRESS + SocketAddressSize;
        private static readonly int SUFFIX_ORIGIN = PREFIX_ORIGIN + 4;
        private static readonly int DAD_STATE = SUFFIX_ORIGIN + 4;
        private static readonly int VALID_LIFETIME = DAD_STATE + 4;
        private static readonly int PREFERRED_LIFETIME = VALID_LIFETIME + 4;
        private static readonly int LEASE_LIFETIME = PREFERRED_LIFETIME + 4;
        // UINT8, from Windows Vista
        private static readonly int ON_LINK_PREFIX_LENGTH = LEASE_LIFETIME + 4;
        private static readonly int STRUCT_SIZE = Align(ON_LINK_PREFIX_LENGTH + 1, 8);

        internal IPAdapterUnicastHelper(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public IPAdapterUnicastHelper GetNext()
        {
            IntPtr next = ReadIntPtr(NEXT);
            return next == IntPtr.Zero ? null : new IPAdapterUnicastHelper(next, Owner);
        }

        public IPAddress GetAddress()
        {
            return ReadSocketAddress(ADDRESS);
        }

        public NlDadState GetDad()
        {
            return (NlDadState)ReadInt32(DAD_STATE);
        }

        /// <summary>
        /// Seconds the address stays valid (0xFFFFFFFF: infinite).
        /// </summary>
        public uint GetValidLifetime()
        {
            return (uint)ReadInt32(VALID_LIFETIME);
        }

        public uint GetPreferredLifetime()
        {
            return (uint)ReadInt32(PREFERRED_LIFETIME);
        }

        public int GetOnLinkPrefixLength()
        {
            return ReadByte(ON_LINK_PREFIX_LENGTH);
        }
    }

    /// <summary>
    /// IP_ADAPTER_DNS_SERVER_ADDRESS / IP_ADAPTER_WINS_SERVER_ADDRESS / IP_ADAPTER_GATEWAY_ADDRESS:
    /// entries of the same shape (Length, Reserved, Next, SOCKET_ADDRESS Address).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAdapterAddressEntryHelper : IPStructBase
    {
        private static readonly int NEXT = 8;
        private static readonly int ADDRESS = NEXT + IntPtr.Size;
        private static readonly int STRUCT_SIZE = Align(ADDRESS + SocketAddressSize, 8);

        private IPAdapterAddressEntryHelper(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        internal static IPAdapterAddressEntryHelper At(IntPtr pointer, StructBase owner)
        {
            return pointer == IntPtr.Zero ? null : new IPAdapterAddressEntryHelper(pointer, owner);
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public IPAdapterAddressEntryHelper GetNext()
        {
            return At(ReadIntPtr(NEXT), Owner);
        }

        public IPAddress GetAddress()
        {
            return ReadSocketAddress(ADDRESS);
        }
    }

    /// <summary>
    /// FIXED_INFO, as returned by GetNetworkParams.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class NetworkParamsHelper : IPStructBase
    {
        // char HostName[MAX_HOSTNAME_LEN + 4]
        private static readonly int HOST_NAME = 0;
        // char DomainName[MAX_DOMAIN_NAME_LEN + 4]
        private static readonly int DOMAIN_NAME = HOST_NAME + 132;
        private static readonly int CURRENT_DNS_SERVER = Align(DOMAIN_NAME + 132, IntPtr.Size);
        private static readonly int DNS_SERVER_LIST = CURRENT_DNS_SERVER + IntPtr.Size;
        private static readonly int NODE_TYPE = DNS_SERVER_LIST + IPAddrStringHelper.StructSize;
        // char ScopeId[MAX_SCOPE_ID_LEN + 4]
        private static readonly int SCOPE_ID = NODE_TYPE + 4;
        private static readonly int ENABLE_ROUTING = SCOPE_ID + 260;
        private static readonly int ENABLE_PROXY = ENABLE_ROUTING + 4;
        private static readonly int ENABLE_DNS = ENABLE_PROXY + 4;
        private static readonly int STRUCT_SIZE = Align(ENABLE_DNS + 4, IntPtr.Size);

        public NetworkParamsHelper() : base()
        {
            Query((IntPtr buffer, ref int length) => IPHelperMethods.GetNetworkParams(buffer, ref length));
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public string GetHostName()
        {
            return ReadAnsiString(HOST_NAME);
        }

        public string GetDomainName()
        {
            return ReadAnsiString(DOMAIN_NAME);
        }

        /// <summary>
        /// The CurrentDnsServer pointer; null when it is not set.
        /// </summary>
        public IPAddrStringHelper GetCurrentDnsServer()
        {
            IntPtr current = ReadIntPtr(CURRENT_DNS_SERVER);
            return current == IntPtr.Zero ? null : new IPAddrStringHelper(current, Owner);
        }

        /// <summary>
        /// The head of the DNS server list; null when no server is configured (its address is
        /// empty).
        /// </summary>
        public IPAddrStringHelper GetDnsServerList()
        {
            IPAddrStringHelper list = new IPAddrStringHelper(IntPtr.Add(Pointer, DNS_SERVER_LIST), Owner);
            return list.GetAddress() == null ? null : list;
        }

        public int GetNodeType()
        {
            return ReadInt32(NODE_TYPE);
        }

        public string GetScopeId()
        {
            return ReadAnsiString(SCOPE_ID);
        }

        public bool GetRoutingEnabled()
        {
            return ReadInt32(ENABLE_ROUTING) != 0;
        }

        public bool GetProxyEnabled()
        {
            return ReadInt32(ENABLE_PROXY) != 0;
        }

        public bool GetDnsEnabled()
        {
            return ReadInt32(ENABLE_DNS) != 0;
        }
    }

    /// <summary>
    /// IP_PER_ADAPTER_INFO, as returned by GetPerAdapterInfo for one interface index.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPPerAdapterHelper : IPStructBase
    {
        private static readonly int AUTOCONFIG_ENABLED = 0;
        private static readonly int AUTOCONFIG_ACTIVE = AUTOCONFIG_ENABLED + 4;
        private static readonly int CURRENT_DNS_SERVER = AUTOCONFIG_ACTIVE + 4;
        private static readonly int DNS_SERVER_LIST = CURRENT_DNS_SERVER + IntPtr.Size;
        private static readonly int STRUCT_SIZE = DNS_SERVER_LIST + IPAddrStringHelper.StructSize;

        public IPPerAdapterHelper(int interfaceIndex) : base()
        {
            Query((IntPtr buffer, ref int length) => IPHelperMethods.GetPerAdapterInfo(interfaceIndex, buffer, ref length));
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public IPAddrStringHelper GetDnsServerList()
        {
            return new IPAddrStringHelper(IntPtr.Add(Pointer, DNS_SERVER_LIST), Owner);
        }
    }

    /// <summary>
    /// IP_ADAPTER_INDEX_MAP: an interface index and its adapter name (WCHAR[MAX_ADAPTER_NAME]).
    /// It is what IpReleaseAddress and IpRenewAddress take.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPAdapterIndexMap : IPStructBase
    {
        private static readonly int INDEX = 0;
        private static readonly int NAME = INDEX + 4;
        internal static readonly int StructSize = NAME + 128 * 2;

        internal IPAdapterIndexMap(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        protected override int Size
        {
            get { return StructSize; }
        }

        public string GetAdapterName()
        {
            return ReadUnicodeString(NAME);
        }
    }

    /// <summary>
    /// IP_INTERFACE_INFO, as returned by GetInterfaceInfo: a count followed by that many
    /// IP_ADAPTER_INDEX_MAP entries.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class IPInterfaceInfoHelper : IPStructBase
    {
        private static readonly int NUM_ADAPTERS = 0;
        private static readonly int ADAPTER = NUM_ADAPTERS + 4;
        private static readonly int STRUCT_SIZE = ADAPTER + IPAdapterIndexMap.StructSize;

        public IPInterfaceInfoHelper() : base()
        {
            Query((IntPtr buffer, ref int length) => IPHelperMethods.GetInterfaceInfo(buffer, ref length));
        }

        protected override int Size
        {
            get { return STRUCT_SIZE; }
        }

        public int GetSize()
        {
            return ReadInt32(NUM_ADAPTERS);
        }

        public IPAdapterIndexMap[] GetItems()
        {
            IPAdapterIndexMap[] items = new IPAdapterIndexMap[GetSize()];
            for (int i = 0; i < items.Length; i++)
                items[i] = new IPAdapterIndexMap(IntPtr.Add(Pointer, ADAPTER + i * IPAdapterIndexMap.StructSize), Owner);
            return items;
        }
    }

    /// <summary>
    /// One network adapter's configuration as text, built from IP_ADAPTER_ADDRESSES or
    /// IP_ADAPTER_INFO. Multi-valued fields are space-separated.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class AdapterInfo
    {
        public string AdapterName { get; set; } = "";

        public string AdapterType { get; set; } = "";

        public string Description { get; set; } = "";

        public string OperStatus { get; set; } = "";

        public string PhysicalAddress { get; set; } = "";

        public int Index { get; set; }

        public int ComboIndex { get; set; }

        public long Luid { get; set; }

        public int ZoneId { get; set; }

        public string IpAddress { get; set; } = "";

        public string SubnetMask { get; set; } = "";

        public string DadState { get; set; } = "";

        public string IpV6Address { get; set; } = "";

        public string IpV6DadState { get; set; } = "";

        public string IpV6LinkLocalAddress { get; set; } = "";

        public string IpV6LinkLocalDadState { get; set; } = "";

        public string OtherIPAddresses { get; set; } = "";

        public string OtherDadStates { get; set; } = "";

        public string LeaseObtained { get; set; } = "";

        public string LeaseExpires { get; set; } = "";

        public bool DhcpEnabled { get; set; }

        public string DhcpServers { get; set; } = "";

        public string DnsServers { get; set; } = "";

        public string Gateways { get; set; } = "";

        public bool UsesWINS { get; set; }

        public string PrimaryWINSServer { get; set; } = "";

        public string SecondaryWINSServer { get; set; } = "";
    }

    /// <summary>
    /// The host's network parameters (FIXED_INFO) as text.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class NetworkParameters
    {
        public string hostName = "";

        public string domainName = "";

        public int nodeType;

        public string dnsServer = "";

        public string otherDNSServers = "";

        public string scopeId = "";

        public bool routingEnabled;

        public bool proxyEnabled;

        public bool dnsEnabled;
    }
}
