/*
 * Holds a length pair and an unmanaged buffer that Dispose frees with FreeHGlobal.
 */
using System;

namespace calvirix
{
	internal struct NativeStringBuffer : IDisposable
	{
		public ushort Length;
		public ushort MaximumLength;
		public IntPtr Buffer;
		
		public void Dispose() 
		{
			 System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
		}
	}
}
