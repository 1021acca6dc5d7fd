/*
 * Wraps Win32 memory, timing, last-error, message formatting and QoS (qWAVE) calls so callers need
 * not know whether they run on desktop Windows or Windows CE. The platform wrappers check
 * Environment.OSVersion.Platform on every call and forward to the Kernel32.dll import on Win32NT
 * or the coredll.dll import on WinCE. Other platforms raise SystemException, except the
 * performance counter wrappers, which return false. The QoS wrappers also require Win32NT with
 * major version 6 or higher. SetSocketQos builds on them: it creates a QoS handle on first use,
 * moves a flow from an old socket to a new one and can apply a DSCP value, keeping the handle and
 * flow id in caller-owned ref variables.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using nsoftware.Sys.Internal.Public;

using System.Net;
using System.Net.Sockets;

namespace calvirix
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class Win32Helper
	{
		/// <summary>
		/// Passed by reference to QOSCreateHandle, and SetSocketQos fills it as 1.0 before the
		/// call. Sequential layout keeps the two 16-bit fields in declared order for marshaling.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct QosVersion {
			public UInt16 MajorVersion;
			public UInt16 MinorVersion;
		}

		/// <summary>
		/// Flag given to LocalAlloc so that AllocHLocal returns zero-filled memory.
		/// </summary>
		private const int LMEM_ZEROINIT = 0x00000040;
		/// <summary>
		/// With this flag FormatMessage allocates the output itself, which is why GetErrorMessage
		/// passes a size of 0.
		/// </summary>
		private const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
		private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;


		/// <summary>
		/// Each native function is imported twice, from Kernel32.dll for Win32NT and from
		/// coredll.dll for WinCE. The private imports are reached only through the
		/// platform-checking wrappers below.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint="LocalAlloc")]
		private static extern IntPtr LocalAllocNt(int flags, int size);
		[DllImport("coredll.dll", EntryPoint="LocalAlloc")]
		private static extern IntPtr LocalAllocCe(int flags, int size);
		

		[DllImport("Kernel32.dll", EntryPoint="LocalFree")]
		private static extern IntPtr LocalFreeNt(IntPtr memory);
		[DllImport("coredll.dll", EntryPoint="LocalFree")] private static extern IntPtr LocalFreeCe(IntPtr memory); 
		
		
		[DllImport("Kernel32.dll", EntryPoint="QueryPerformanceCounter")]
		private static extern bool QueryPerformanceCounterNt(ref Int64 count);
		[DllImport("coredll.dll", EntryPoint="QueryPerformanceCounter")]
		private static extern bool QueryPerformanceCounterCe(ref Int64 count);


		[DllImport("Kernel32.dll", EntryPoint="QueryPerformanceFrequency")]
		private static extern bool QueryPerformanceFrequencyNt(ref Int64 frequency);
		[DllImport("coredll.dll", EntryPoint="QueryPerformanceFrequency")]
		private static extern bool QueryPerformanceFrequencyCe(ref Int64 frequency);


		[DllImport("Kernel32.dll", EntryPoint="GetLastError")] private static extern int GetLastErrorNt();
		[DllImport("coredll.dll", EntryPoint="GetLastError")] private static extern int GetLastErrorCe();


		[DllImport("Kernel32.dll", EntryPoint="SetLastError")] private static extern void SetLastErrorNt(int errorCode);
		[DllImport("coredll.dll", EntryPoint="SetLastError")] private static extern void SetLastErrorCe(int errorCode);


		[DllImport("Kernel32.dll", CharSet=CharSet.Auto, EntryPoint="FormatMessage")]
		private static extern int FormatMessageNt (int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments);
		[DllImport("coredll.dll", CharSet=CharSet.Auto, EntryPoint="FormatMessage")]
		private static extern int FormatMessageCe (int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments);



		/// <summary>
		/// Allocates size zero-initialized bytes with LocalAlloc for the current platform. A zero
		/// pointer from the allocator becomes a CSystemException carrying GetLastError, so a
		/// returned pointer is never zero. Release it with FreeHLocal.
		/// </summary>
		internal static IntPtr AllocHLocal(int size)
		{
			IntPtr result = IntPtr.Zero;

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                result = LocalAllocNt(LMEM_ZEROINIT, size);
            }
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				result = LocalAllocCe(LMEM_ZEROINIT, size);
			}
			else
			{
				string message = String.Format("AllocHLocal not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			
			if (result == IntPtr.Zero)
			{
				throw new CSystemException(GetLastError());
			}
			
			return result;
		}



		/// <summary>
		/// Releases memory from AllocHLocal and clears the caller's variable. LocalFree returns
		/// zero on success, and that result is written back into memory: success leaves it
		/// IntPtr.Zero, while a nonzero return keeps a value and triggers CSystemException. A
		/// pointer that is already zero skips the free and does not throw, so a second call on the
		/// same variable does nothing.
		/// </summary>
		internal static void FreeHLocal(ref IntPtr memory)
		{
			if (memory != IntPtr.Zero)
			{
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
	            {
	                memory = LocalFreeNt(memory);
	            }
				else if (Environment.OSVersion.Platform == PlatformID.WinCE)
				{
					memory = LocalFreeCe(memory);
				}
				else
				{
					string message = String.Format("FreeHLocal not supported on current operating system ({0}).",
					                         Environment.OSVersion.ToString());
					throw new SystemException(message);
				}
			}

			if (memory != IntPtr.Zero)
			{
				throw new CSystemException(GetLastError());
			}
		}


		
		/// <summary>
		/// Unlike most wrappers here, returns false on a platform that is neither Win32NT nor WinCE
		/// instead of throwing, leaving count untouched. Otherwise it returns the native result.
		/// </summary>
		internal static bool QueryPerformanceCounter(ref Int64 count)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return QueryPerformanceCounterNt(ref count);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return QueryPerformanceCounterCe(ref count);
			}

			return false;
		}



		/// <summary>
		/// Follows the same platform rule as QueryPerformanceCounter. A counter difference divided
		/// by this frequency gives seconds: 3000000 ticks at 10000000 per second is 0.3 s.
		/// </summary>
		internal static bool QueryPerformanceFrequency(ref Int64 frequency)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return QueryPerformanceFrequencyNt(ref frequency);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return QueryPerformanceFrequencyCe(ref frequency);
			}

			return false;
		}
		

		
		/// <summary>
		/// Reads the calling thread's last Win32 error. AllocHLocal, FreeHLocal, GetErrorMessage
		/// and the SetSocketQos exceptions all depend on it, so read it before another native call
		/// can overwrite it.
		/// </summary>
		internal static int GetLastError()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return GetLastErrorNt();
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return GetLastErrorCe();
			}
			else
			{
				string message = String.Format("GetLastError not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}



		internal static void SetLastError(int errorCode)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				SetLastErrorNt(errorCode);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				SetLastErrorCe(errorCode);
			}
			else
			{
				string message = String.Format("SetLastError not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}


		/// <summary>
		/// Writes 0 only when the current last error is nonzero, so nothing is written when the
		/// error is already clear. On an unsupported platform GetLastError throws before anything
		/// is set.
		/// </summary>
		internal static void ClearLastError()
		{
			if (GetLastError() != 0)
			{
				SetLastError(0);
			}
		}
		


		/// <summary>
		/// The string is passed by ref so the marshaled text comes back in buffer. The return value
		/// is the character count that GetErrorMessage uses for trimming.
		/// </summary>
		internal static int FormatMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return FormatMessageNt(flags, source, messageId, languageId, ref buffer, size, arguments);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return FormatMessageCe(flags, source, messageId, languageId, ref buffer, size, arguments);
			}
			else
			{
				string message = String.Format("FormatMessage not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}

		// QOS/QWave
		[DllImport("qwave.dll", CharSet=CharSet.Auto, EntryPoint="QOSCreateHandle")]
		private static extern bool QOSCreateHandleNative(ref Win32Helper.QosVersion version, ref IntPtr qosHandle);

		/// <summary>
		/// The QoS wrappers refuse anything but Win32NT with OSVersion major 6 or above, throwing
		/// SystemException before qwave.dll is touched. On success qosHandle receives the handle
		/// used by the flow calls and by QOSCloseHandle.
		/// </summary>
		internal static bool QOSCreateHandle(ref Win32Helper.QosVersion version, ref IntPtr qosHandle)
		{
			if (Environment.OSVersion.Version.Major < 6 || !(Environment.OSVersion.Platform == PlatformID.Win32NT)) 
			{
				string message = String.Format("QOSCreateHandle not supported on current operating system ({0}).", Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			return QOSCreateHandleNative(ref version, ref qosHandle);
		}


		[DllImport("qwave.dll", CharSet=CharSet.Auto, EntryPoint="QOSCloseHandle")]
		private static extern bool QOSCloseHandleNative(IntPtr qosHandle);

		/// <summary>
		/// Uses the same OS gate as QOSCreateHandle. SetSocketQos never closes the handle it
		/// creates, so whoever holds qosHandle calls this.
		/// </summary>
		internal static bool QOSCloseHandle(IntPtr qosHandle)
		{
			if (Environment.OSVersion.Version.Major < 6 || !(Environment.OSVersion.Platform == PlatformID.Win32NT)) 
			{
				string message = String.Format("QOSCloseHandle not supported on current operating system ({0}).", Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			return QOSCloseHandleNative(qosHandle);
		}


		[DllImport("qwave.dll", CharSet=CharSet.Auto, EntryPoint="QOSAddSocketToFlow")]
		private static extern bool QOSAddSocketToFlowNative(IntPtr qosHandle, IntPtr socket, byte[] destAddr, Int16 trafficType, Int32 flags, ref Int32 flowId);

		/// <summary>
		/// Copies the SocketAddress into a plain byte array, one byte per index up to Size, because
		/// the native call takes the raw address bytes. flowId is passed by ref so the native call
		/// can hand back the id of the new flow.
		/// </summary>
		internal static bool QOSAddSocketToFlow(IntPtr qosHandle, Socket socket, SocketAddress destAddr, Int16 trafficType, Int32 flags, ref Int32 flowId)
		{
			if (Environment.OSVersion.Version.Major < 6 || !(Environment.OSVersion.Platform == PlatformID.Win32NT)) 
			{
				string message = String.Format("QOSAddSocketToFlow not supported on current operating system ({0}).", Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			byte[] sockbuffer = new byte[destAddr.Size];
			for (int i = 0; i < sockbuffer.Length; i++)
				sockbuffer[i] = destAddr[i];
			return QOSAddSocketToFlowNative(qosHandle, socket.Handle, sockbuffer, trafficType, flags, ref flowId);
		}


		[DllImport("qwave.dll", CharSet=CharSet.Auto, EntryPoint="QOSRemoveSocketFromFlow")]
		private static extern bool QOSRemoveSocketFromFlowNative(IntPtr qosHandle, IntPtr socket, Int32 flowId, Int32 reserved);

		/// <summary>
		/// Detaches the socket's handle from the given flow. reserved is forwarded unchanged, and
		/// SetSocketQos passes 0.
		/// </summary>
		internal static bool QOSRemoveSocketFromFlow(IntPtr qosHandle, Socket socket, Int32 flowId, Int32 reserved)
		{
			if (Environment.OSVersion.Version.Major < 6 || !(Environment.OSVersion.Platform == PlatformID.Win32NT)) 
			{
				string message = String.Format("QOSRemoveSocketFromFlow not supported on current operating system ({0}).", Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			return QOSRemoveSocketFromFlowNative(qosHandle, socket.Handle, flowId, reserved);
		}


		[DllImport("qwave.dll", CharSet=CharSet.Auto, EntryPoint="QOSSetFlow")]
		private static extern bool QOSSetFlowNative(IntPtr qosHandle, Int32 flowId, Int32 operation, Int32 size, byte[] buffer, Int32 flags, IntPtr overlapped);

		/// <summary>
		/// Sends the whole buffer with its length as the size, flags 0 and no overlapped structure.
		/// </summary>
		internal static bool QOSSetFlow(IntPtr qosHandle, Int32 flowId, Int32 operation, byte[] buffer)
		{
			if (Environment.OSVersion.Version.Major < 6 || !(Environment.OSVersion.Platform == PlatformID.Win32NT)) 
			{
				string message = String.Format("QOSSetFlow not supported on current operating system ({0}).", Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
			return QOSSetFlowNative(qosHandle, flowId, operation, buffer.Length, buffer, 0, IntPtr.Zero);
		}


		// public QOS/QWave handling and support
		internal static void SetSocketQos(Socket oldSocket, Socket socket, ref IntPtr qosHandle, Int16 trafficType, ref Int32 flowId)
		{
			// This overload has no explicit destination and no DSCP value, so the socket's
			// RemoteEndPoint becomes the flow destination.
			SetSocketQos(oldSocket, socket, null, ref qosHandle, trafficType, ref flowId);
		}


		internal static void SetSocketQos(Socket oldSocket, Socket socket, EndPoint destination, ref IntPtr qosHandle, Int16 trafficType, ref Int32 flowId)
		{
			// This overload leaves the DSCP value at 0, so only the traffic type is applied.
			SetSocketQos(oldSocket, socket, destination, ref qosHandle, trafficType, ref flowId, 0);
		}


		/// <summary>
		/// Moves QoS tagging from oldSocket to socket. The handle is created on first use and
		/// stored in qosHandle so the caller keeps it across calls. Any existing flow on oldSocket
		/// is removed and flowId reset before socket joins a new flow of trafficType, and a
		/// positive dscpValue is then applied to that flow. Failures throw Exception with the last
		/// Win32 error code in the text.
		/// </summary>
		internal static void SetSocketQos(Socket oldSocket, Socket socket, EndPoint destination, ref IntPtr qosHandle, Int16 trafficType, ref Int32 flowId, int dscpValue)
		{
			// With nothing to apply, returns before any handle is created, so qosHandle and flowId
			// stay as they were, including any flow still on oldSocket.
			if (trafficType == 0 && dscpValue == 0) return;

			if (qosHandle == IntPtr.Zero)
			{
                Win32Helper.QosVersion version;
				// Requests QoS version 1.0.
				version.MajorVersion =  1; version.MinorVersion =  0;
	            if (!QOSCreateHandle(ref version, ref qosHandle))
	            {
					throw new Exception("Could not initialize the QOS/QWave subsystem (error "+GetLastError().ToString()+").");
	            }
			}

			if ((oldSocket != null) && (flowId != 0))
    		{
                // The removal result is ignored and flowId is cleared either way, so the old flow
                // id is never carried over to the new socket.
                QOSRemoveSocketFromFlow(qosHandle, oldSocket, flowId, 0); // ignore errors here
	        	flowId = 0;
    		}

			// A null socket only detaches oldSocket's flow, and the handle stays open in
			// qosHandle.
			if (socket == null) return;

			// Without a destination the socket must already have a remote endpoint, because
			// RemoteEndPoint.Serialize() supplies the flow address. The flag value 2 is passed
			// unchanged to QOSAddSocketToFlow.
			if (!QOSAddSocketToFlow(qosHandle, socket, (destination != null) ? destination.Serialize() : socket.RemoteEndPoint.Serialize(), trafficType, 2, ref flowId))
	    	{
    			// Cleared before throwing so that the caller's flowId holds no value from the
    			// failed call.
    			flowId = 0;
				throw new Exception("Could not set QOS parameters on socket (error "+GetLastError().ToString()+").");
	    	}

			if (dscpValue > 0)
			{
                // The DSCP value is sent as its 4-byte BitConverter form in machine byte order
                // with operation code 2; for example, 46 becomes 2E 00 00 00 on a little-endian
                // machine. If this step fails, the flow stays added and flowId stays set.
                if (!QOSSetFlow(qosHandle, flowId, 2, BitConverter.GetBytes(dscpValue)))
                {
                    throw new Exception("Could not set QOS DSCP Value on socket (error " + GetLastError().ToString() + ").");
                }
			}
		}




		
		
		
		/// <summary>
		/// Formats the current thread's last error; GetErrorMessage defines the output shape.
		/// </summary>
		internal static string GetLastErrorMessage()
		{
			return GetErrorMessage(Win32Helper.GetLastError());
		}
		
		
		
		/// <summary>
		/// Asks the system message table for the text of errorCode and returns it as "text
		/// (0xCODE)"; for example, code 255 yields the suffix "(0xFF)". A null result or a zero
		/// length falls back to "Unknown error.".
		/// </summary>
		internal static string GetErrorMessage(int errorCode)
		{
			int flags = FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS;

			string r = "";
			// The return value L is the number of characters written into r.
			int L = Win32Helper.FormatMessage(flags, IntPtr.Zero, errorCode, 0, ref r, 0, IntPtr.Zero);
			
			// Both checks guard the trim loop below, which indexes r[L - 1].
			if ((r != null) && (L > 0))
			{
				// Remove any carriage return / line feeds from the end
				while (r[L - 1] == '\r' || r[L - 1] == '\n') L--;
				// L now excludes trailing CR/LF, so a 20-character result ending in "\r\n" gives L
				// = 18 and an 18-character substring.
				r = r.Substring(0, L);
			}
			else
			{
				r = "Unknown error.";
			}
			
			return String.Format("{0} (0x{1:X})", r, errorCode);
		}
		
		
		
		
		/// <summary>
		/// Copies length bytes from unmanaged memory into a new managed array, and the source must
		/// have at least length readable bytes. A zero source returns null, while a nonzero source
		/// with length 0 returns an empty array.
		/// </summary>
		internal static byte[] CopyBytes(IntPtr source, int length)
		{
			if (source == IntPtr.Zero) return null;

			byte[] r = new byte[length];
			System.Runtime.InteropServices.Marshal.Copy(source, r, 0, length);

			return r;
		}
	}
}
