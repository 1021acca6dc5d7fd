/*
 * Reads Windows DNS data through dnsapi and turns it into text reports and per-record callbacks. A
 * cache dump walks the resolver cache's linked list of entries and, for each typed entry, reruns a
 * query limited to local data so that the cached records come back as full DNS records. A direct
 * lookup runs a standard query for one name and type. Both paths go through the private query
 * helper, which copies each native record and its type-specific data into a DNSRecordWithData
 * before the native list is freed. That wrapper then renders a record either as a labeled text
 * block or as a list of field values, with the layout chosen by record type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace nsoftware.Sys.Internal.Public
{
	// -------------------------------------------------------------------------------------------

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class CDNSAPIDLL
	{
		/// <summary>
		/// reference
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/
		/// </summary>
		private const string DNSAPI = "dnsapi";

		/// <summary>
		/// Flushes the resolver cache
		/// </summary>
		/// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/nf-windns-dnsflushresolvercache
		/// </remarks>
		[DllImport(DNSAPI, EntryPoint = "DnsFlushResolverCache")]
		public static extern bool DnsFlushResolverCache();

		/// <summary>
		/// Retrieves a list of all entries in the DNS resolver cache
		/// </summary>
		/// <remarks>
		/// DnsGetCacheDataTable()
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/nf-windns-dnsgetcachedatatable
		/// </remarks>
		[DllImport(DNSAPI, EntryPoint = "DnsGetCacheDataTable")]
		extern static private int _DnsGetCacheDataTable(ref IntPtr pEntry);

		/// <summary>
        /// DnsQuery_W function
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/nf-windns-dnsquery_a
        /// https://www.pinvoke.net/default.aspx/dnsapi/DnsQuery_W.html?diff=y
        ///
        /// Used to retrieves the specified records from a DNS server.
		/// </summary>
		[DllImport(DNSAPI, EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode)]
		extern static private int DnsQuery(string pszName, DNSTypes wType, QueryOptions options, int aipServers, ref IntPtr ppQueryResults, int pReserved);

		/// <summary>
		/// (DnsQuery)
        ///
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/nf-windns-dnsrecordlistfree
		/// </summary>
		/// <remarks>The DnsRecordListFree function frees an entire linked list of DNS resource records.
		/// such as the list returned by the DnsQuery or DnsRecordSetDetach function.
		/// </remarks>
		[DllImport(DNSAPI, CharSet = CharSet.Auto)]
		extern static private void DnsRecordListFree(IntPtr pRecordList, int freeType);

        /// <summary>
		/// (DnsGetCacheDataTable)
		/// </summary>
        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/nf-windns-dnsfree
        /// </remarks>
		[DllImport(DNSAPI, CharSet = CharSet.Auto)]
		extern static private void DnsFree(IntPtr pVoid, int freeType);

		// .............................................................................

		#region Helpers
		public delegate void DNSEntryCallback(string recordName, int recordType, int timeToLive, int dataLength, string section, string recordValue, string recordInfo, ArrayList recordFieldList);

		/// <summary>
		/// Cache dump with no callback, so only the returned text is produced.
		/// </summary>
		public static string DnsGetCacheDataTable()
		{
			return CDNSAPIDLL.DnsGetCacheDataTable(null);
		}

		/// <summary>
		/// Walks the resolver cache list and, for each entry with a nonzero type, queries
		/// DnsQuery_W with DNS_QUERY_NO_WIRE_QUERY, so no wire query is sent. Each entry block
		/// holds the name, a dashed rule, then each record's ToString, with blank lines between
		/// records and between blocks. Returns an empty string when the cache table is empty. When
		/// callBack is set, it gets, for each record, the joined field text and the details text
		/// wrapped in line breaks, with a null field list.
		/// </summary>
		public static string DnsGetCacheDataTable(DNSEntryCallback callBack)
		{
			IntPtr entryPtr = IntPtr.Zero;
			IntPtr nextPtr = IntPtr.Zero;
			StringBuilder sb = new StringBuilder();
			// The native return code is not checked; an empty table shows up as entryPtr staying
			// zero.
			CDNSAPIDLL._DnsGetCacheDataTable(ref entryPtr);
			if (entryPtr != IntPtr.Zero)
			{
				nextPtr = entryPtr;
				do {
                    // Each node is copied into a managed struct, including its name as a managed
                    // string, so that nothing read here depends on the list after it is released
                    // below.
                    DNS_CACHE_ENTRY entry = (DNS_CACHE_ENTRY)Marshal.PtrToStructure(nextPtr, typeof(DNS_CACHE_ENTRY));
                    // An entry with type 0 gets no lookup and no text, but the walk still follows
                    // its pNext.
                    if (entry.wType != 0)
					{
						DNSRecordWithData[] records = null;
						// A failed lookup for one entry leaves records null, so that entry is left
						// out of the text and the walk carries on.
						try
						{
							records = GetDNSRecords(entry.pszName, (DNSTypes) (int) entry.wType, QueryOptions.DNS_QUERY_NO_WIRE_QUERY);
						}
						catch (Win32Exception)
						{
						}
						if(records != null)
						{
							string crlf = Environment.NewLine;
							// The blank-line separator is added only once text already exists, so
							// the report never starts with an empty line.
							if (sb.Length > 0)
								sb.Append(crlf);
							sb.Append(entry.pszName).Append("\r\n");
							sb.Append("----------------------------------------").Append("\r\n");
							// A successful but empty result still prints the name and rule,
							// followed by a line such as "No records of type MX".
							if (records.Length > 0)
							{
								for (int i = 0; i < records.Length; i++)
								{
									if (i > 0)
										sb.Append(crlf);
									DNSRecordWithData record = records[i];
									string recordDetails = record.ToString();
									sb.Append(recordDetails).Append("\r\n");
									if (callBack != null)
									{
										string recordValue = record.GetFieldsString();
										string section = GetSectionText(record.Record.flags);
										int recordLength = record.Record.wDataLength;
										// The unsigned TTL is cast to int, so a value above
										// 2147483647 would reach the callback as a negative
										// number.
										int recordTTL = (int) record.Record.dwTtl;
										int recordType = record.Record.wType;
										string recordName = record.Record.pName;
										callBack(recordName, recordType, recordTTL, recordLength, section, recordValue, "\r\n" + recordDetails + "\r\n", null);
									}
								}
							}
							else
							{
								sb.Append("No records of type " + GetTypeText((DNSTypes) entry.wType)).Append("\r\n");
							}
						}
					}
					// The link comes from the managed copy; a zero link ends the walk.
					nextPtr = entry.pNext;
				} while (nextPtr != IntPtr.Zero);
				// Released once, after every node has been copied; no node pointer is used after
				// this point.
				CDNSAPIDLL.DnsRecordListFree(entryPtr, 0);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Runs a DNS_QUERY_STANDARD query for one name, with dType cast directly to a type code,
		/// for example 15 for MX. Each record goes to callBack with null value text, null details,
		/// and the values from GetFields as the list argument. If callBack is null or no records
		/// come back, nothing is reported, but query errors are still thrown.
		/// </summary>
		public static void GetDNSRecords(string domain, int dType, DNSEntryCallback callBack)
		{
			DNSRecordWithData[] records = null;
			try
			{
				records = GetDNSRecords(domain, (DNSTypes) dType, QueryOptions.DNS_QUERY_STANDARD);
			}
			catch (Win32Exception ex)
			{
				// A Win32 error is rethrown as a plain Exception whose message starts with the
				// native code in brackets, such as "[123] " followed by the system text. The
				// ErrorText default text is appended only when the system text is null or empty. A
				// NotSupportedException from a non-NT platform is not caught here and passes
				// through unchanged.
				string message = "[" + ex.NativeErrorCode.ToString() + "] ";
				message += ex.Message;
				if (ex.Message == null || !(ex.Message.Length > 0))
				    message += ErrorText.Default.Get().ToString();
				throw new Exception(message);
			}
			if (records != null)
			{
				if (records.Length > 0 && callBack != null)
				{
					for (int i = 0; i < records.Length; i++)
					{
						DNSRecordWithData record = records[i];
						if (callBack != null)
						{
							string recordValue = null;
							string section = GetSectionText(record.Record.flags);
							int recordLength = record.Record.wDataLength;
							int recordTTL = (int) record.Record.dwTtl;
							int recordType = record.Record.wType;
							string recordName = record.Record.pName;
							callBack(recordName, recordType, recordTTL, recordLength, section, recordValue, null, record.GetFields());
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a type code into the part of its enum name after the last underscore, so 5 gives
		/// "CNAME" and 0x1C gives "AAAA". A code with no enum member comes back as invariant
		/// decimal text, so 42 gives "42". Because ALL and ANY share 0xFF, that code yields one of
		/// those two names.
		/// </summary>
		private static string GetTypeText(DNSTypes dType)
		{
			string name = System.Enum.GetName(typeof(DNSTypes), dType);
			if (name == null)
				return ((int) dType).ToString(CultureInfo.InvariantCulture);
			int idx = name.LastIndexOf("_", StringComparison.Ordinal);
			if (idx >= 0)
				name = name.Substring(idx + 1);
			return name;
		}

		/// <summary>
		/// Maps record flags to a section label by testing masks in a fixed order. DNSRecordFlags
		/// members have the values 0 to 3, so ADDITIONAL (3) is tested first, since its mask covers
		/// the bits of AUTHORITY (2) and ANSWER (1). Traced on the low two bits: 3 gives
		/// "Additional", 2 gives "Authority", 1 gives "Answer", and 0 reaches the QUESTION test,
		/// whose mask of 0 matches.
		/// </summary>
		private static string GetSectionText(uint flags)
		{
			if ((flags & ((uint)DNSRecordFlags.DNSREC_ADDITIONAL)) == ((uint)DNSRecordFlags.DNSREC_ADDITIONAL))
			{
				return "Additional";
			}
			else if ((flags & ((uint)DNSRecordFlags.DNSREC_AUTHORITY)) == ((uint)DNSRecordFlags.DNSREC_AUTHORITY))
			{
				return "Authority";
			}
			else if ((flags & ((uint)DNSRecordFlags.DNSREC_ANSWER)) == ((uint)DNSRecordFlags.DNSREC_ANSWER))
			{
				return "Answer";
			}
			else if ((flags & ((uint)DNSRecordFlags.DNSREC_QUESTION)) == ((uint) DNSRecordFlags.DNSREC_QUESTION))
			{
				return "Question";
			}
			else
			{
				return "UNKNOWN";
			}
		}
		
		/// <summary>
		/// Calls DnsQuery_W with no server list and a zero reserved argument, and turns any nonzero
		/// return code into a Win32Exception. It then walks the returned list by pNext, wrapping
		/// each node together with its address. Returns an empty array when the call succeeds but
		/// yields no list. On platforms other than Win32NT it throws NotSupportedException before
		/// any native call is made.
		/// </summary>
		private static DNSRecordWithData[] GetDNSRecords(string domain, DNSTypes dType, QueryOptions options)
		{
			IntPtr pRecord = IntPtr.Zero;
			IntPtr nextPtr = IntPtr.Zero;
			if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
			{
				throw new NotSupportedException();
			}
			DNSRecord record;
			ArrayList records = new ArrayList();
			int rc = DnsQuery(domain, dType, options, 0, ref pRecord, 0);
			if (rc != 0)
			{
				throw new Win32Exception(rc);
			}
			if (pRecord != IntPtr.Zero)
			{
				// Every node and its data block are copied while the list is still allocated; once
				// the walk ends the whole list is freed with free type 1, so no pointer into it is
				// kept.
				nextPtr = pRecord;
				do {
					// DNS record.
					record = (DNSRecord)Marshal.PtrToStructure(nextPtr, typeof(DNSRecord));
					// Add
					records.Add(new DNSRecordWithData(record, nextPtr));
					nextPtr = record.pNext;
				} while (nextPtr != IntPtr.Zero);
				// Free record list
				DnsRecordListFree(pRecord, 1);
			}
			// Converts the untyped list into the typed array that callers iterate.
			return (DNSRecordWithData[]) records.ToArray(typeof(DNSRecordWithData));
		}

		/// <summary>
		/// Pairs a managed copy of a record header with the type-specific data read from the native
		/// memory that follows the header. Data holds a boxed struct whose type matches the record
		/// type, or null for types with no case in the constructor, and GetFields depends on that
		/// pairing when it casts Data back.
		/// </summary>
		private sealed class DNSRecordWithData
		{
			public DNSRecord Record;
            public object Data;

			public DNSRecordWithData(DNSRecord record, IntPtr pRecord)
			{
				Data = null;
				Record = record;
				// The data block begins right after the header, so the pointer moves forward by
				// the marshaled size of DNSRecord. That header is two pointers, two 16-bit fields
				// and three 32-bit fields: 24 bytes in a 32-bit process and 32 bytes in a 64-bit
				// one.
				pRecord = new IntPtr(pRecord.ToInt64() + Marshal.SizeOf(record));
				switch ((DNSTypes) record.wType)
				{
				case DNSTypes.DNS_TYPE_A:
					Data = (DNS_A_DATA) Marshal.PtrToStructure(pRecord, typeof(DNS_A_DATA));
					break;
				// All of these name-type records share one layout, a single host-name string.
				case DNSTypes.DNS_TYPE_NS:
				case DNSTypes.DNS_TYPE_MD:
				case DNSTypes.DNS_TYPE_MF:
				case DNSTypes.DNS_TYPE_CNAME:
				case DNSTypes.DNS_TYPE_MB:
				case DNSTypes.DNS_TYPE_MG:
				case DNSTypes.DNS_TYPE_MR:
				case DNSTypes.DNS_TYPE_PTR:
					Data = (DNS_PTR_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_PTR_DATA));
					break;
				// These three types are read through the text-data layout.
				case DNSTypes.DNS_TYPE_HINFO:
				case DNSTypes.DNS_TYPE_X25:
				case DNSTypes.DNS_TYPE_ISDN:
					Data = (DNS_TXT_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_TXT_DATA));
					break;
				case DNSTypes.DNS_TYPE_MINFO:
				case DNSTypes.DNS_TYPE_RP:
					Data = (DNS_MINFO_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_MINFO_DATA));
					break;
				case DNSTypes.DNS_TYPE_MX:
				case DNSTypes.DNS_TYPE_AFSDB:
				case DNSTypes.DNS_TYPE_RT:
					Data = (DNS_MX_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_MX_DATA));
					break;
				// NULL data is read by hand: a 32-bit byte count at offset 0, then that many bytes
				// starting at offset 4, stored as dash-separated hex text. For example, bytes 0x0A
				// and 0xFF become "0A-FF", and a count of 0 gives an empty string.
				case DNSTypes.DNS_TYPE_NULL:
					DNS_NULL_DATA nullData = new DNS_NULL_DATA();
					nullData.dwByteCount = (uint) Marshal.ReadInt32(pRecord);
					byte[] nullBytes = new byte[nullData.dwByteCount];
					Marshal.Copy(new IntPtr(pRecord.ToInt64() + 4), nullBytes, 0, nullBytes.Length);
					nullData.pData = BitConverter.ToString(nullBytes);
					Data = nullData;
					break;
				case DNSTypes.DNS_TYPE_SOA:
					Data = (DNS_SOA_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_SOA_DATA));
					break;
				case DNSTypes.DNS_TYPE_WKS:
					Data = (DNS_WKS_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_WKS_DATA));
					break;
				case DNSTypes.DNS_TYPE_AAAA:
					Data = (DNS_AAAA_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_AAAA_DATA));
					break;
				case DNSTypes.DNS_TYPE_ATMA:
					Data = (DNS_ATMA_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_ATMA_DATA));
					break;
				case DNSTypes.DNS_TYPE_WINSR:
					Data = (DNS_WINSR_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_WINSR_DATA));
					break;
				case DNSTypes.DNS_TYPE_SRV:
					Data = (DNS_SRV_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_SRV_DATA));
					break;
				case DNSTypes.DNS_TYPE_TKEY:
					Data = (DNS_TKEY_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_TKEY_DATA));
					break;
				case DNSTypes.DNS_TYPE_TSIG:
					Data = (DNS_TSIG_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_TSIG_DATA));
					break;
				case DNSTypes.DNS_TYPE_WINS:
					Data = (DNS_WINS_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_WINS_DATA));
					break;
				case DNSTypes.DNS_TYPE_LOC:
					Data = (DNS_LOC_DATA)Marshal.PtrToStructure(pRecord, typeof(DNS_LOC_DATA));
					break;
				// Types with no case here, such as TEXT, leave Data null, and GetFields adds no
				// values for them.
				default:
					Data = null;
					break;
				}
			}

			/// <summary>
			/// Renders five labeled header lines plus one data line whose label is padded to 22
			/// characters. Every line ends with "\r\n" except the data line, which ends with
			/// Environment.NewLine.
			/// </summary>
			public override string ToString()
			{
				StringBuilder result = new StringBuilder();
                string typeText = CDNSAPIDLL.GetTypeText((DNSTypes) Record.wType);
                result.Append("Record Name . . . . . : " + Record.pName).Append("\r\n");
				result.Append("Record Type . . . . . : " + Record.wType.ToString() + "(" + typeText + ")").Append("\r\n");
				result.Append("Time To Live  . . . . : " + Record.dwTtl.ToString()).Append("\r\n");
				result.Append("Data Length . . . . . : " + Record.wDataLength.ToString()).Append("\r\n");
                result.Append("Section . . . . . . . : " + CDNSAPIDLL.GetSectionText(Record.flags)).Append("\r\n");

				// Label record data fields
				string label = typeText + " Record ";
				// Padding trace: "MX Record " is 10 characters long, so positions 10 to 21 are
				// filled in turn with "." at even positions and " " at odd ones, giving 22
				// characters before ": ". A label that is already 22 characters or longer is left
				// unchanged.
				for (int i = 0; i < 22; i++)
				{
					if (i >= label.Length)
						label += ((i % 2) == 0) ? "." : " ";
				}
				label += ": ";

            	// Append record field(s)
            	result.Append(label);
            	result.Append(GetFieldsString());
            	result.Append(Environment.NewLine);

				return result.ToString();
			}

            /// <summary>
            /// Joins the GetFields values with ", ", so an SRV record could give "host, 10, 5, 443,
            /// 0". The result is an empty string when the type contributes no fields.
            /// </summary>
            public string GetFieldsString()
            {
                StringBuilder record = new StringBuilder();
                ArrayList fields = GetFields();
                for (int i = 0; i < fields.Count; i++)
                {
                    if (i > 0)
                        record.Append(", ");
                    record.Append(fields[i]);
                }
                return record.ToString();
            }

			/// <summary>
			/// Returns the record's data as boxed values in a fixed order for each type. The casts
			/// of Data assume the constructor filled it for the same type code. Types with an empty
			/// case, or with no case at all, return an empty list.
			/// </summary>
			public ArrayList GetFields()
			{
				ArrayList fields = new ArrayList();
				switch ((DNSTypes) Record.wType)
				{
				case DNSTypes.DNS_TYPE_A:
					fields.Add(new IPAddress(((DNS_A_DATA) Data).IpAddress).ToString());
					break;
				case DNSTypes.DNS_TYPE_NS:
				case DNSTypes.DNS_TYPE_MD:
				case DNSTypes.DNS_TYPE_MF:
				case DNSTypes.DNS_TYPE_CNAME:
				case DNSTypes.DNS_TYPE_MB:
				case DNSTypes.DNS_TYPE_MG:
				case DNSTypes.DNS_TYPE_MR:
				case DNSTypes.DNS_TYPE_PTR:
					fields.Add(((DNS_PTR_DATA) Data).pNameHost);
					break;
				case DNSTypes.DNS_TYPE_HINFO:
				case DNSTypes.DNS_TYPE_X25:
				case DNSTypes.DNS_TYPE_ISDN:
					// The text layout contributes one string, taken from pStringArray.
					fields.Add(((DNS_TXT_DATA) Data).pStringArray);
					break;
				case DNSTypes.DNS_TYPE_MINFO:
				case DNSTypes.DNS_TYPE_RP:
					// Both mailbox names are added, in this order.
					fields.Add(((DNS_MINFO_DATA) Data).pNameMailbox);
              		fields.Add(((DNS_MINFO_DATA) Data).pNameErrorsMailbox);
					break;
				case DNSTypes.DNS_TYPE_MX:
				case DNSTypes.DNS_TYPE_AFSDB:
				case DNSTypes.DNS_TYPE_RT:
					fields.Add(((DNS_MX_DATA) Data).pNameExchange);
					break;
				case DNSTypes.DNS_TYPE_NULL:
					fields.Add(((DNS_NULL_DATA) Data).pData);
					break;
				case DNSTypes.DNS_TYPE_SOA:
					// Only the primary server name is listed; the other SOA fields are marshaled
					// but not added.
					fields.Add(((DNS_SOA_DATA) Data).pNamePrimaryServer);
					break;
				case DNSTypes.DNS_TYPE_WKS:
					// Uses the same address conversion as A records, followed by the protocol and
					// bit-mask values.
					fields.Add(new IPAddress(((DNS_WKS_DATA) Data).IpAddress).ToString());
					fields.Add(((DNS_WKS_DATA) Data).chProtocol);
                    fields.Add(((DNS_WKS_DATA) Data).BitMask);
					break;
				case DNSTypes.DNS_TYPE_AAAA:
					// Builds the 16-byte address one word at a time. The words hold bytes in network
					// order in memory, so on a little-endian machine the low byte of each word comes
					// first. For example, an IP6Word1 read as 0x0120 produces ip[0] = 0x20 and
					// ip[1] = 0x01.
					DNS_IP6_ADDRESS ip6 = ((DNS_AAAA_DATA) Data).Ip6Address;
					byte[] ip = new byte[16];
					ip[0] = (byte) ((ip6.IP6Word1 >> 0x00) & 0xFF);
					ip[1] = (byte) ((ip6.IP6Word1 >> 0x08) & 0xFF);
					ip[2] = (byte) ((ip6.IP6Word2 >> 0x00) & 0xFF);
					ip[3] = (byte) ((ip6.IP6Word2 >> 0x08) & 0xFF);
					ip[4] = (byte) ((ip6.IP6Word3 >> 0x00) & 0xFF);
					ip[5] = (byte) ((ip6.IP6Word3 >> 0x08) & 0xFF);
					ip[6] = (byte) ((ip6.IP6Word4 >> 0x00) & 0xFF);
					ip[7] = (byte) ((ip6.IP6Word4 >> 0x08) & 0xFF);
					ip[8] = (byte) ((ip6.IP6Word5 >> 0x00) & 0xFF);
					ip[9] = (byte) ((ip6.IP6Word5 >> 0x08) & 0xFF);
					ip[10] = (byte) ((ip6.IP6Word6 >> 0x00) & 0xFF);
					ip[11] = (byte) ((ip6.IP6Word6 >> 0x08) & 0xFF);
					ip[12] = (byte) ((ip6.IP6Word7 >> 0x00) & 0xFF);
					ip[13] = (byte) ((ip6.IP6Word7 >> 0x08) & 0xFF);
					ip[14] = (byte) ((ip6.IP6Word8 >> 0x00) & 0xFF);
					ip[15] = (byte) ((ip6.IP6Word8 >> 0x08) & 0xFF);
					fields.Add(new IPAddress(ip).ToString());
					break;
				case DNSTypes.DNS_TYPE_ATMA:
					fields.Add(((DNS_ATMA_DATA) Data).AddressType);
					fields.Add(((DNS_ATMA_DATA) Data).Address);
					break;
				case DNSTypes.DNS_TYPE_WINSR:
					DNS_WINSR_DATA winsr = (DNS_WINSR_DATA) Data;
					fields.Add(winsr.dwMappingFlag);
					fields.Add(winsr.dwLookupTimeout);
					fields.Add(winsr.dwCacheTimeout);
					fields.Add(winsr.pNameResultDomain);
					break;
				case DNSTypes.DNS_TYPE_SRV:
					DNS_SRV_DATA srv = (DNS_SRV_DATA) Data;
					// SRV order is target name, priority, weight, port, then the padding field.
					fields.Add(srv.pNameNext);
					fields.Add(srv.wPriority);
					fields.Add(srv.wWeight);
					fields.Add(srv.wPort);
					fields.Add(srv.Pad);
					break;
				// This type and the ones after it through NIMLOC add no values.
				case DNSTypes.DNS_TYPE_TEXT:
					break;
				case DNSTypes.DNS_TYPE_NSAP:
					break;
				case DNSTypes.DNS_TYPE_NSAPPTR:
					break;
				case DNSTypes.DNS_TYPE_SIG:
					break;
				case DNSTypes.DNS_TYPE_KEY:
					break;
				case DNSTypes.DNS_TYPE_PX:
					break;
				case DNSTypes.DNS_TYPE_GPOS:
					break;
				// LOC data is filled by the constructor but produces no fields here.
				case DNSTypes.DNS_TYPE_LOC:
					break;
				case DNSTypes.DNS_TYPE_NXT:
					break;
				case DNSTypes.DNS_TYPE_EID:
					break;
				case DNSTypes.DNS_TYPE_NIMLOC:
					break;
				}
				return fields;
			}
		}
		#endregion

		// .............................................................................

		#region Structures

		[StructLayout(LayoutKind.Sequential)]
		private struct DNSRecord
		{
			/// <summary>
			/// Mirrors the native record header. Field order and sizes must match, because the
			/// constructor finds the data block at Marshal.SizeOf of this struct. pNext links the
			/// list and is zero on the last node.
			/// </summary>
			public IntPtr pNext;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pName;
			public ushort wType;
			public ushort wDataLength;
			/// <summary>
			/// Read by GetSectionText to pick the section label.
			/// </summary>
			public uint flags;
			public uint dwTtl;
			public uint dwReserved;
		}

        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ne-windns-_dns_record_flags
        /// </remarks>
        private enum DNSRecordFlags
		{
			/// <summary>
			/// These members take the implicit values 0 to 3, which GetSectionText uses as bit
			/// masks.
			/// </summary>
			DNSREC_QUESTION,
			DNSREC_ANSWER,
			DNSREC_AUTHORITY,
			DNSREC_ADDITIONAL
		}

        /// <summary>
        /// DNS_TYPE_  :  DNS query type
        ///
        /// https://docs.microsoft.com/en-us/windows/desktop/DNS/dns-constants#DNS_TYPE_
        /// </summary>
        private enum DNSTypes
		{
			/// <summary>
			/// Type codes passed to DnsQuery_W and compared against wType; every value fits in the
			/// 16-bit wType.
			/// </summary>
			DNS_TYPE_A = 0x1,
			DNS_TYPE_NS = 0x2,
			DNS_TYPE_MD = 0x3,
			DNS_TYPE_MF = 0x4,
			DNS_TYPE_CNAME = 0x5,
			DNS_TYPE_SOA = 0x6,
			DNS_TYPE_MB = 0x7,
			DNS_TYPE_MG = 0x8,
			DNS_TYPE_MR = 0x9,
			DNS_TYPE_NULL = 0xA,
			DNS_TYPE_WKS = 0xB,
			DNS_TYPE_PTR = 0xC,
			DNS_TYPE_HINFO = 0xD,
			DNS_TYPE_MINFO = 0xE,
			DNS_TYPE_MX = 0xF,
			DNS_TYPE_TEXT = 0x10,
			DNS_TYPE_RP = 0x11,
			DNS_TYPE_AFSDB = 0x12,
			DNS_TYPE_X25 = 0x13,
			DNS_TYPE_ISDN = 0x14,
			DNS_TYPE_RT = 0x15,
			DNS_TYPE_NSAP = 0x16,
			DNS_TYPE_NSAPPTR = 0x17,
			DNS_TYPE_SIG = 0x18,
			DNS_TYPE_KEY = 0x19,
			DNS_TYPE_PX = 0x1A,
			DNS_TYPE_GPOS = 0x1B,
			DNS_TYPE_AAAA = 0x1C,  /* RFC 1886 IPv6 address           */
			DNS_TYPE_LOC = 0x1D,
			DNS_TYPE_NXT = 0x1E,
			DNS_TYPE_EID = 0x1F,
			DNS_TYPE_NIMLOC = 0x20,
			DNS_TYPE_SRV = 0x21,
			DNS_TYPE_ATMA = 0x22,
			DNS_TYPE_NAPTR = 0x23,
			DNS_TYPE_KX = 0x24,
			DNS_TYPE_CERT = 0x25,
			DNS_TYPE_A6 = 0x26, /* draft-ietf-ipngwg-dns-lookups IPv6 address */
			DNS_TYPE_DNAME = 0x27, /* draft-ietf-dnsind-dname redirection */
			DNS_TYPE_SINK = 0x28,
			DNS_TYPE_OPT = 0x29, /* draft-ietf-dnsind-edns0 EDNS0 option type */
			DNS_TYPE_DS = 0x2B,
			DNS_TYPE_RRSIG = 0x2E,
			DNS_TYPE_NSEC = 0x2F,
			DNS_TYPE_DNSKEY = 0x30, /* RFC 3755 DNS security */
			DNS_TYPE_DHCID = 0x31,
			DNS_TYPE_UINFO = 0x64,
			DNS_TYPE_UID = 0x65,
			DNS_TYPE_GID = 0x66,
			DNS_TYPE_UNSPEC = 0x67,
			DNS_TYPE_ADDRS = 0xF8,
			DNS_TYPE_TKEY = 0xF9,
			DNS_TYPE_TSIG = 0xFA,
			DNS_TYPE_IXFR = 0xFB,
			DNS_TYPE_AXFR = 0xFC,
			DNS_TYPE_MAILB = 0xFD,
			DNS_TYPE_MAILA = 0xFE,
			DNS_TYPE_ALL = 0xFF,
			/// <summary>
			/// Has the same value as DNS_TYPE_ALL, so name lookups for 0xFF can return either of
			/// the two.
			/// </summary>
			DNS_TYPE_ANY = 0xFF,

			DNS_TYPE_WINS = 0xFF01,
			DNS_TYPE_WINSR = 0xFF02
		}

        /// <summary>
		/// DNS_QUERY_  :  DNS Query Options
		/// </summary>
		/// <remarks>
		/// https://docs.microsoft.com/en-us/windows/desktop/DNS/dns-constants
		/// </remarks>
		private enum QueryOptions
		{
			/// <summary>
			/// Accepts truncated responses, so no TCP fallback is attempted.
			/// </summary>
            DNS_QUERY_ACCEPT_TRUNCATED_RESPONSE = 0x00000001,
			/// <summary>
			/// Bypass Cache
			/// </summary>
            DNS_QUERY_BYPASS_CACHE = 0x00000008,
			/// <summary>
			/// Do not modify or delete TTLs of entries in the returned resource record set.
			/// </summary>
            DNS_QUERY_DONT_RESET_TTL_VALUES = 0x00100000,
			/// <summary>
			/// Do not query cache and do not query HOSTS file.
			/// </summary>
            DNS_QUERY_NO_HOSTS_FILE = 0x00000040,
			/// <summary>
			/// Do not send the query to the local machine.
			/// </summary>
            DNS_QUERY_NO_LOCAL_NAME = 0x00000020,
            /// <summary>
            /// Do not attempt non-wire resolution through NetBT.
            /// </summary>
            DNS_QUERY_NO_NETBT = 0x00000080,
			/// <summary>
			/// Do not use recursion for this query.
			/// </summary>
            DNS_QUERY_NO_RECURSION = 0x00000004,
			/// <summary>
			/// Only return data from the cache, the HOSTS file, or resolved locally as a NetBT name.
			/// </summary>
            DNS_QUERY_NO_WIRE_QUERY = 0x00000010,
			/// <summary>
			/// Reserved.
			/// </summary>
            DNS_QUERY_RESERVED = -0x01000000,
			/// <summary>
			/// On WIN9X and NT platforms, force name query to go out via the LAN adapter (no queries will go the RAS adapters).
			/// On XP and Higher, query records from DNS Server and return raw DNS message buffers.
			/// </summary>
            DNS_QUERY_RETURN_MESSAGE = 0x00000200,
			/// <summary>
			/// Use standard DNS query.
			/// </summary>
            DNS_QUERY_STANDARD = 0x00000000,
			/// <summary>
			/// Treat given name as fully qualified.
			/// </summary>
            DNS_QUERY_TREAT_AS_FQDN = 0x00001000,
			/// <summary>
			/// Use TCP only to send the query.
			/// </summary>
            DNS_QUERY_USE_TCP_ONLY = 0x00000002,
			/// <summary>
			/// Pack query for wire transmission if it is not wire format. Do not free the packed query structure when the call completes.
			/// </summary>
            DNS_QUERY_WIRE_ONLY = 0x00000100
		}

		// -------------------------------------------------------------------------------------

		/// <summary>
        /// DNS_AAAA_DATA
        /// </summary>
        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_aaaa_data
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_ip6_address
        /// </remarks>
		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_AAAA_DATA
		{
            /// <summary>
            /// Holds only the IPv6 address, so its layout is the same as DNS_IP6_ADDRESS.
            /// </summary>
            public DNS_IP6_ADDRESS Ip6Address;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_ATMA_DATA
		{
			/// <summary>
			/// An address-type byte followed by a pointer to the address string.
			/// </summary>
			public byte AddressType;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Address;
		}

        /// <summary>
        /// DNS_A_DATA
        /// </summary>
        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_a_data
        /// </remarks>
		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_A_DATA
		{
			/// <summary>
			/// The IPv4 address as it sits in memory, passed unchanged to IPAddress.
			/// </summary>
			public uint IpAddress;
		}

		/// <summary>
		/// DNS_CACHE_ENTRY
		/// </summary>
		/// <remarks>
		/// Undocumented structure
		/// </remarks>
		[StructLayout(LayoutKind.Sequential), EditorBrowsable(EditorBrowsableState.Never)]
		private struct DNS_CACHE_ENTRY
		{
			/// <summary>
			/// Node of the cache table. pNext links to the next entry and is zero on the last one;
			/// pszName and wType are what the cache walk uses to query each entry again.
			/// </summary>
			public IntPtr pNext;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pszName;
			public ushort wType;
			public ushort wDataLength;
			public uint dwFlags;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_IP6_ADDRESS
		{
			/// <summary>
			/// Eight 16-bit words making 16 bytes, split into bytes in order by the AAAA case in
			/// GetFields.
			/// </summary>
			public ushort IP6Word1;
			public ushort IP6Word2;
			public ushort IP6Word3;
			public ushort IP6Word4;
			public ushort IP6Word5;
			public ushort IP6Word6;
			public ushort IP6Word7;
			public ushort IP6Word8;
		}

        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_key_data
        /// </remarks>
		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_KEY_DATA
		{
			public ushort wFlags;
			public byte chProtocol;
			public byte chAlgorithm;
			public byte Key;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_LOC_DATA
		{
			public ushort wVersion;
			public ushort wSize;
			public ushort wHorPrec;
			public uint dwLatitude;
			public uint dwLongitude;
			public uint dwAltitude;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_MINFO_DATA
		{
			/// <summary>
			/// Two name strings, added in order for MINFO and RP records.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameMailbox;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameErrorsMailbox;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_MX_DATA
		{
			/// <summary>
			/// The exchange name comes first, then preference and padding; only the name is
			/// reported.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameExchange;
			public ushort wPreference;
			public ushort wPad;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_NULL_DATA
		{
			/// <summary>
			/// Filled by hand in the constructor rather than by marshaling, so pData holds hex text
			/// built from the raw bytes.
			/// </summary>
			public uint dwByteCount;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pData;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_NXT_DATA
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameNext;
			public byte bTypeBitMap;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_PTR_DATA
		{
			/// <summary>
			/// One host-name string, shared by every name-type record.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameHost;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_SIG_DATA
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameSigner;
			public ushort wTypeCovered;
			public byte chAlgorithm;
			public byte chLabelCount;
			public uint dwOriginalTtl;
			public uint dwExpiration;
			public uint dwTimeSigned;
			public ushort wKeyTag;
			public ushort Pad;
			public byte Signature;
		}

        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_soa_data
        /// </remarks>
		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_SOA_DATA
		{
			/// <summary>
			/// Two name strings followed by five 32-bit counters.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNamePrimaryServer;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameAdministrator;
			public uint dwSerialNo;
			public uint dwRefresh;
			public uint dwRetry;
			public uint dwExpire;
			public uint dwDefaultTtl;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_SRV_DATA
		{
			/// <summary>
			/// Target name first, then three 16-bit values and padding, added in this order by
			/// GetFields.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameNext;
			public ushort wPriority;
			public ushort wWeight;
			public ushort wPort;
			public ushort Pad;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_TKEY_DATA
		{
			/// <summary>
			/// Marshaled for TKEY records, but GetFields adds no values for them.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameAlgorithm;
			public IntPtr pAlgorithmPacket;
			public IntPtr pKey;
			public IntPtr pOtherData;
			public uint dwCreateTime;
			public uint ExpireTime;
			public ushort wMode;
			public ushort wError;
			public ushort wKeyLength;
			public ushort wOtherLength;
			public char cAlgNameLength;
			public bool bPacketPointers;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_TSIG_DATA
		{
			/// <summary>
			/// Marshaled for TSIG records, but GetFields adds no values for them.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameAlgorithm;
			public IntPtr pAlgorithmPacket;
			public IntPtr pKey;
			public IntPtr pOtherData;
			public ulong i64CreateTime;
			public ushort wFudgeTime;
			public ushort wOriginalXid;
			public ushort wError;
			public ushort wKeyLength;
			public ushort wOtherLength;
			public char cAlgNameLength;
			public bool bPacketPointers;
		}

        /// <remarks>
        /// https://docs.microsoft.com/en-us/windows/desktop/api/windns/ns-windns-_dns_txt_data
        /// </remarks>
		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_TXT_DATA
		{
			/// <summary>
			/// A count followed by one marshaled string; GetFields uses only the string.
			/// </summary>
			public uint dwStringCount;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pStringArray;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_WINSR_DATA
		{
			/// <summary>
			/// Three 32-bit values followed by a domain name, all added in order by GetFields.
			/// </summary>
			public uint dwMappingFlag;
			public uint dwLookupTimeout;
			public uint dwCacheTimeout;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pNameResultDomain;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_WINS_DATA
		{
			/// <summary>
			/// Marshaled for WINS records, but GetFields adds no values for them.
			/// </summary>
			public uint dwMappingFlag;
			public uint dwLookupTimeout;
			public uint dwCacheTimeout;
			public uint cWinsServerCount;
			public uint WinsServers;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DNS_WKS_DATA
		{
			/// <summary>
			/// IPv4 address, protocol and bit mask, added in this order by GetFields.
			/// </summary>
			public uint IpAddress;
			public char chProtocol;
			public byte BitMask;
		}
		#endregion
	}
}
