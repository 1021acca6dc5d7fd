/*
 * Supplies Win32 helpers for library loading, memory moves, file-time conversion and formatting,
 * system time, last-error text, OS version and product type. Most wrappers check
 * Environment.OSVersion.Platform on each call and forward to a Kernel32.dll import on Win32NT or a
 * coredll.dll import on WinCE, throwing SystemException elsewhere. The version and server queries
 * support Win32NT only. FormatFileTime chains two conversions, from UTC file time to local file
 * time to SYSTEMTIME fields, before formatting. GetOSVersionParts prefers RtlGetVersion, found at
 * run time, and falls back to GetVersionEx, and GetOSVersion packs its result into one integer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using nsoftware.Sys.Internal.Public;

namespace calvirix
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class Win32Native
	{
		/// <summary>
		/// Combined in GetLastErrorMessage so that the system allocates the message and leaves
		/// inserts unexpanded.
		/// </summary>
		private const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
		private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		
		/// <summary>
		/// These public raw imports have no platform dispatch and bind to kernel32.dll, so they
		/// target Win32NT. GetOSVersionParts uses all three to look up RtlGetVersion at run time.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="LoadLibrary")] public static extern IntPtr LoadLibrary(string fileName);
		[DllImport("kernel32.dll", EntryPoint="GetProcAddress")] public static extern IntPtr GetProcAddress(IntPtr module, string procName);
		[DllImport("kernel32.dll", EntryPoint="FreeLibrary")] public static extern bool FreeLibrary(IntPtr module);
		[DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
		private static extern unsafe int RtlMoveMemoryNt(byte* destination, byte* source, int length);
		[DllImport("kernel32.dll", EntryPoint="FileTimeToLocalFileTime")]
		private static extern unsafe bool FileTimeToLocalFileTimeNt(MYFILETIME* fileTime, MYFILETIME* localFileTime);
		[DllImport("coredll.dll", EntryPoint="FileTimeToLocalFileTime")]
		private static extern unsafe bool FileTimeToLocalFileTimeCe(MYFILETIME* fileTime, MYFILETIME* localFileTime);
		[DllImport("kernel32.dll", EntryPoint="FileTimeToSystemTime")]
		private static extern unsafe bool FileTimeToSystemTimeNt(MYFILETIME* fileTime, SYSTEMTIME* systemTime);
		[DllImport("coredll.dll", EntryPoint="FileTimeToSystemTime")] private static extern unsafe bool FileTimeToSystemTimeCe(MYFILETIME* fileTime, SYSTEMTIME* systemTime);
		[DllImport("kernel32.dll", EntryPoint="GetSystemTime")] private static extern bool GetSystemTimeNt(ref SYSTEMTIME systemTime);
		[DllImport("coredll.dll", EntryPoint="GetSystemTime")] private static extern bool GetSystemTimeCe(ref SYSTEMTIME systemTime);
		[DllImport("kernel32.dll", EntryPoint="SystemTimeToFileTime")] private static extern bool SystemTimeToFileTimeNt(ref SYSTEMTIME systemTime, ref MYFILETIME fileTime);
		[DllImport("coredll.dll", EntryPoint="SystemTimeToFileTime")] private static extern bool SystemTimeToFileTimeCe(ref SYSTEMTIME systemTime, ref MYFILETIME fileTime);
        /// <summary>
        /// Before the call, the caller must set OSVersionInfoSize to the marshaled struct size, as
        /// IsServer and GetOSVersionParts do.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVersionEx")]
        internal static extern bool GetVersionEx(ref Win32Native.OsVersionInfoEx versionInfo);
		[DllImport("kernel32.dll", EntryPoint="GetLastError")] private static extern int GetLastErrorNt();
		[DllImport("coredll.dll", EntryPoint="GetLastError")] private static extern int GetLastErrorCe();
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, EntryPoint="FormatMessage")]
		private static extern int FormatMessageNt (int flags, IntPtr source, int messageId, int languageId, ref String buffer, int size, IntPtr arguments); 
		[DllImport("coredll.dll", CharSet=CharSet.Auto, EntryPoint="FormatMessage")]
		private static extern int FormatMessageCe (int flags, IntPtr source, int messageId, int languageId, ref String buffer, int size, IntPtr arguments);
		
		
		/// <summary>
		/// Index 0 is a placeholder so that SYSTEMTIME.wMonth, which runs from 1 to 12, indexes the
		/// array directly; for example, wMonth 3 gives "Mar".
		/// </summary>
		private static string[] MonthNames = {"", "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul",
									   "Aug", "Sep", "Oct", "Nov", "Dec"};
		
		

		/// <summary>
		/// Converts a UTC file time to local time, splits it into SYSTEMTIME fields and fills the
		/// placeholders of format as {0} day, {1} short month name, {2} year, {3} hour, {4} minute
		/// and {5} second. For example, "{0} {1} {3}:{4:00}" with day 5, month 3, hour 9 and minute
		/// 7 gives "5 Mar 9:07". If either conversion fails, the result is an empty string.
		/// </summary>
		internal unsafe static string FormatFileTime(MYFILETIME fileTime, string format)
		{
			MYFILETIME localFileTime;
			SYSTEMTIME systemTime;

			// Both locals are filled by the native calls through their addresses. fileTime is a
			// by-value struct parameter, so the caller's value is not modified.
			if (!FileTimeToLocalFileTime(&fileTime, &localFileTime)) return "";
			if (!FileTimeToSystemTime(&localFileTime, &systemTime)) return "";

			return String.Format(format, systemTime.wDay, MonthNames[systemTime.wMonth], systemTime.wYear, systemTime.wHour, systemTime.wMinute, systemTime.wSecond);
		}

		
		/// <summary>
		/// Copies length bytes from source to destination. Win32NT uses RtlMoveMemory and returns
		/// its result, WinCE copies forward one byte at a time and returns 0, and other platforms
		/// throw.
		/// </summary>
		internal unsafe static int MoveMemory(byte* destination, byte* source, int length)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return RtlMoveMemoryNt(destination, source, length);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				for (int i = 0; i < length; i++) destination[i] = source[i];
				return 0;
			}
			else
			{
				string message = String.Format("RtlMoveMemory not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}
		
		
		
		/// <summary>
		/// Converts a UTC file time to a local file time through the platform's import, and both
		/// pointers must refer to valid MYFILETIME storage.
		/// </summary>
		internal unsafe static bool FileTimeToLocalFileTime(MYFILETIME* fileTime, MYFILETIME* localFileTime)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return FileTimeToLocalFileTimeNt(fileTime, localFileTime);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return FileTimeToLocalFileTimeCe(fileTime, localFileTime);
			}
			else
			{
				string message = String.Format("FileTimeToLocalFileTime not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}


		/// <summary>
		/// Splits a file time into SYSTEMTIME fields; FormatFileTime calls it on the already
		/// localized value.
		/// </summary>
		internal unsafe static bool FileTimeToSystemTime(MYFILETIME* fileTime, SYSTEMTIME* systemTime)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return FileTimeToSystemTimeNt(fileTime, systemTime);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return FileTimeToSystemTimeCe(fileTime, systemTime);
			}
			else
			{
				string message = String.Format("FileTimeToSystemTime not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}


		
		/// <summary>
		/// Fills systemTime with the current UTC time through the platform import.
		/// </summary>
		internal static bool GetSystemTime(ref SYSTEMTIME systemTime)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return GetSystemTimeNt(ref systemTime);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return GetSystemTimeCe(ref systemTime);
			}
			else
			{
				string message = String.Format("GetSystemTime not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}


		
		/// <summary>
		/// Converts SYSTEMTIME fields back to a file time, and the bool reports whether the native
		/// conversion succeeded.
		/// </summary>
		internal static bool SystemTimeToFileTime(ref SYSTEMTIME systemTime, ref MYFILETIME fileTime)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				return SystemTimeToFileTimeNt(ref systemTime, ref fileTime);
			}
			else if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				return SystemTimeToFileTimeCe(ref systemTime, ref fileTime);
			}
			else
			{
				string message = String.Format("SystemTimeToFileTime not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}


		/// <summary>
		/// Reads the calling thread's last Win32 error, which GetLastErrorMessage formats.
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
		
		
		/// <summary>
		/// Private dispatch used only by GetLastErrorMessage.
		/// </summary>
		private static int FormatMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments)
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
		
		
		/// <summary>
		/// Returns the system text for the current last error as FormatMessage marshals it back.
		/// Unlike Win32Helper.GetErrorMessage, it neither trims trailing CR/LF nor appends the hex
		/// code.
		/// </summary>
		internal static String GetLastErrorMessage()
		{
			int flags = FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS;
			
			String message = "";
			int length = FormatMessage(flags, IntPtr.Zero, GetLastError(), 0, ref message, 0, IntPtr.Zero);

			return message;
		}
		

		
		/// <summary>
		/// Works on Win32NT only and throws SystemException on other platforms. Returns true for
		/// any ProductType other than 1, and also returns true when GetVersionEx fails.
		/// </summary>
		internal static bool IsServer()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				Win32Native.OsVersionInfoEx info = new Win32Native.OsVersionInfoEx();
				info.OSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32Native.OsVersionInfoEx));
				if (GetVersionEx(ref info)) return info.ProductType != 1;
				return true;
			}
			else
			{
				string message = String.Format("FormatMessage not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}

		}
		
		

		
		/// <summary>
		/// Packs the major version into the high 16 bits and the minor into the low 16 bits,
		/// dropping the build number. For example, 6.1 gives (6 &lt;&lt; 16) | 1 = 393217, so
		/// packed values compare by major first and then by minor.
		/// </summary>
		internal static int GetOSVersion()
		{
			int[] ver = GetOSVersionParts();
			return (ver[0] << 16) | (ver[1] & 0xFFFF);
		}
		


		/// <summary>
		/// Returns major, minor and build as a three-element array, on Win32NT only. RtlGetVersion
		/// is tried first through a delegate bound at run time, and any exception in that path is
		/// swallowed. GetVersionEx is tried next, and if it also fails, SystemException is thrown.
		/// </summary>
		internal static int[] GetOSVersionParts()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// best to try to use RtlGetVersion first...
				try {
					IntPtr ntdll = LoadLibrary("");
					if (ntdll != IntPtr.Zero) { 
						IntPtr Proc = GetProcAddress(ntdll, "RtlGetVersion");
						if (Proc != IntPtr.Zero) {
							Win32Native.RtlGetVersionDelegate GetVersion = (Win32Native.RtlGetVersionDelegate)Marshal.GetDelegateForFunctionPointer(Proc, typeof(Win32Native.RtlGetVersionDelegate));
							Win32Native.RtlOsVersionInfo vi = new Win32Native.RtlOsVersionInfo();
							// A bound delegate returning status 0 counts as success, and any other
							// status falls through to GetVersionEx.
							if (GetVersion != null && GetVersion(ref vi) == 0) {
								return new int[3] { vi.MajorVersion, vi.MinorVersion, vi.BuildNumber };
							}
						}
						FreeLibrary(ntdll);
					}
				}
				catch {}

				// if that fails, use GetVersionEx
				Win32Native.OsVersionInfoEx info = new Win32Native.OsVersionInfoEx();
				// GetVersionEx needs the size field set before the call.
				info.OSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32Native.OsVersionInfoEx));
	
				if (GetVersionEx(ref info)) return new int[3] { info.MajorVersion, info.MinorVersion, info.BuildNumber };
				
				// if both fails, abort
				throw new SystemException(String.Format("Failed to get Win32NT version ({0})",
				                                        Environment.OSVersion.ToString()));
			}
			else
			{
				string message = String.Format("FormatMessage not supported on current operating system ({0}).",
				                         Environment.OSVersion.ToString());
				throw new SystemException(message);
			}
		}



		/// <summary>
		/// Marshaled in field order to mirror the native extended version structure. CSDVersion is
		/// a fixed 128-character inline string, and ProductType is the byte that IsServer tests.
		/// </summary>
		internal struct OsVersionInfoEx
		{
			public int OSVersionInfoSize;
			public int MajorVersion;
			public int MinorVersion;
			public int BuildNumber;
			public int PlatformId;
	
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)] public string CSDVersion;
	
			public short ServicePackMajor;
			public short ServicePackMinor;
			public short SuiteMask;
			public byte ProductType;
			public byte Reserved;
		}

		/// <summary>
		/// Layout used with RtlGetVersion: the same leading fields as OsVersionInfoEx, without the
		/// service pack, suite and product fields.
		/// </summary>
		internal struct RtlOsVersionInfo
		{
			public int OSVersionInfoSize;
			public int MajorVersion;
			public int MinorVersion;
			public int BuildNumber;
			public int PlatformId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)] public string CSDVersion;
		}

		/// <summary>
		/// Signature bound to the RtlGetVersion function pointer; the int return is the status that
		/// GetOSVersionParts compares with 0.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		private delegate int RtlGetVersionDelegate(ref Win32Native.RtlOsVersionInfo versionInfo);
	}
}
