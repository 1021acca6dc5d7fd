using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace calvirix
{
    /// <summary>
    /// A view of a native structure in unmanaged memory. The object either owns the memory it
    /// allocated (freed when it is collected) or points into memory owned by another StructBase,
    /// which it keeps alive. Casting to IntPtr gives the structure's address.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal abstract class StructBase
    {
        private IntPtr pointer;

        private IntPtr allocated;

        private readonly StructBase owner;

        protected StructBase()
        {
        }

        protected StructBase(IntPtr pointer, StructBase owner)
        {
            this.pointer = pointer;
            this.owner = owner;
        }

        ~StructBase()
        {
            Free();
        }

        public IntPtr Pointer
        {
            get { return pointer; }
        }

        /// <summary>
        /// The object that owns the memory this structure lives in.
        /// </summary>
        protected StructBase Owner
        {
            get { return owner ?? this; }
        }

        public static explicit operator IntPtr(StructBase value)
        {
            return value.pointer;
        }

        /// <summary>
        /// Replaces the memory with a zeroed block of the given size owned by this object.
        /// </summary>
        protected void Allocate(int size)
        {
            Free();
            allocated = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, allocated, size);
            pointer = allocated;
        }

        private void Free()
        {
            if (allocated != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(allocated);
                allocated = IntPtr.Zero;
            }
        }

        protected int ReadInt32(int offset)
        {
            return Marshal.ReadInt32(pointer, offset);
        }

        protected void WriteInt32(int offset, int value)
        {
            Marshal.WriteInt32(pointer, offset, value);
        }

        protected long ReadInt64(int offset)
        {
            return Marshal.ReadInt64(pointer, offset);
        }

        protected byte ReadByte(int offset)
        {
            return Marshal.ReadByte(pointer, offset);
        }

        protected IntPtr ReadIntPtr(int offset)
        {
            return Marshal.ReadIntPtr(pointer, offset);
        }

        /// <summary>
        /// Copies length bytes starting at offset out of the structure.
        /// </summary>
        protected byte[] ReadStruct(int offset, int length)
        {
            byte[] data = new byte[length];
            Marshal.Copy(IntPtr.Add(pointer, offset), data, 0, length);
            return data;
        }

        protected void WriteStruct(int offset, byte[] data)
        {
            Marshal.Copy(data, 0, IntPtr.Add(pointer, offset), data.Length);
        }

        /// <summary>
        /// Reads a byte string (a BYTE array field) of the given length.
        /// </summary>
        protected byte[] ReadBString(int offset, int length)
        {
            return ReadStruct(offset, length);
        }

        /// <summary>
        /// Reads a NUL-terminated char array embedded in the structure.
        /// </summary>
        protected string ReadAnsiString(int offset)
        {
            return Marshal.PtrToStringAnsi(IntPtr.Add(pointer, offset)) ?? "";
        }

        /// <summary>
        /// Reads a NUL-terminated WCHAR array embedded in the structure.
        /// </summary>
        protected string ReadUnicodeString(int offset)
        {
            return Marshal.PtrToStringUni(IntPtr.Add(pointer, offset)) ?? "";
        }
    }

    /// <summary>
    /// Base of the IP Helper API structures. The 0-argument constructor allocates a zeroed buffer
    /// of Size bytes; the other one views a structure inside a buffer returned by the API.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal abstract class IPStructBase : StructBase
    {
        internal const int ERROR_BUFFER_OVERFLOW = 111;

        internal const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// SOCKET_ADDRESS: LPSOCKADDR lpSockaddr, INT iSockaddrLength, padded to pointer alignment.
        /// </summary>
        internal static readonly int SocketAddressSize = Align(IntPtr.Size + 4, IntPtr.Size);

        protected delegate int BufferQuery(IntPtr buffer, ref int length);

        protected IPStructBase()
        {
            Allocate(Size);
        }

        protected IPStructBase(IntPtr pointer, StructBase owner) : base(pointer, owner)
        {
        }

        /// <summary>
        /// Size in bytes of the native structure.
        /// </summary>
        protected abstract int Size { get; }

        internal static int Align(int offset, int alignment)
        {
            return (offset + alignment - 1) / alignment * alignment;
        }

        /// <summary>
        /// Runs an IP Helper call that fills a caller-supplied buffer. When the buffer is too small
        /// the call reports the size it needs; the buffer is reallocated to that size and the call
        /// repeated. A nonzero result is raised as a CSystemException.
        /// </summary>
        protected void Query(BufferQuery query)
        {
            int length = Size;
            int ret = query(Pointer, ref length);
            if (ret == ERROR_BUFFER_OVERFLOW || ret == ERROR_INSUFFICIENT_BUFFER)
            {
                Allocate(length);
                ret = query(Pointer, ref length);
            }
            if (ret != 0)
                throw new CSystemException(ret);
        }

        /// <summary>
        /// Reads a SOCKET_ADDRESS field; null when it holds no address.
        /// </summary>
        protected IPAddress ReadSocketAddress(int offset)
        {
            IntPtr sockaddr = ReadIntPtr(offset);
            int length = ReadInt32(offset + IntPtr.Size);
            if (sockaddr == IntPtr.Zero || length <= 0)
                return null;
            byte[] data = new byte[Math.Max(length, SockAddrInet.StructSize)];
            Marshal.Copy(sockaddr, data, 0, Math.Min(length, data.Length));
            return new SockAddrInet(data).GetAddress();
        }

        /// <summary>
        /// Reads an IP_ADDRESS_STRING / IP_MASK_STRING field (char[16]); null when it is empty or
        /// not an address.
        /// </summary>
        protected SockAddrInet ReadAddressString(int offset)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ReadAnsiString(offset), out address))
                return null;
            SockAddrInet value = new SockAddrInet(new byte[SockAddrInet.StructSize]);
            value.SetAddress(address);
            return value;
        }

        /// <summary>
        /// Copies the address into a newly allocated SOCKADDR_INET. The caller frees it with
        /// Marshal.FreeHGlobal.
        /// </summary>
        public static IntPtr ToIPAddrPtr(IPAddress address)
        {
            SockAddrInet value = new SockAddrInet(new byte[SockAddrInet.StructSize]);
            value.SetAddress(address);
            IntPtr result = Marshal.AllocHGlobal(SockAddrInet.StructSize);
            Marshal.Copy(value.GetBytes(), 0, result, SockAddrInet.StructSize);
            return result;
        }
    }

    /// <summary>
    /// SOCKADDR_INET: a SOCKADDR_IN or SOCKADDR_IN6 held in managed bytes. The family is a
    /// little-endian USHORT at offset 0; an IPv4 address is at offset 4, an IPv6 address at
    /// offset 8 with its scope id at offset 24.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class SockAddrInet
    {
        internal const int StructSize = 28;

        private const int AF_INET = 2;

        private const int AF_INET6 = 23;

        private readonly byte[] data;

        public SockAddrInet(byte[] data)
        {
            this.data = data;
        }

        public byte[] GetBytes()
        {
            return data;
        }

        /// <summary>
        /// The address, or null for a family other than IPv4/IPv6.
        /// </summary>
        public IPAddress GetAddress()
        {
            int family = data[0] | (data[1] << 8);
            if (family == AF_INET && data.Length >= 8)
            {
                byte[] address = new byte[4];
                Array.Copy(data, 4, address, 0, 4);
                return new IPAddress(address);
            }
            if (family == AF_INET6 && data.Length >= 28)
            {
                byte[] address = new byte[16];
                Array.Copy(data, 8, address, 0, 16);
                long scope = (uint)(data[24] | (data[25] << 8) | (data[26] << 16) | (data[27] << 24));
                return new IPAddress(address, scope);
            }
            return null;
        }

        /// <summary>
        /// Stores the address (port 0) and its family, clearing the rest.
        /// </summary>
        public void SetAddress(IPAddress value)
        {
            Array.Clear(data, 0, data.Length);
            byte[] address = value.GetAddressBytes();
            if (value.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                data[0] = AF_INET6;
                Array.Copy(address, 0, data, 8, 16);
                int scope = (int)value.ScopeId;
                data[24] = (byte)scope;
                data[25] = (byte)(scope >> 8);
                data[26] = (byte)(scope >> 16);
                data[27] = (byte)(scope >> 24);
            }
            else
            {
                data[0] = AF_INET;
                Array.Copy(address, 0, data, 4, 4);
            }
        }

        /// <summary>
        /// The address as text, or an empty string when there is none.
        /// </summary>
        public string GetS()
        {
            IPAddress address = GetAddress();
            return address == null ? "" : address.ToString();
        }
    }
}
