/*
 * Holds Win32 constants for list-view hit testing and for notify and reflected messages, plus the
 * NMHDR notification header struct.
 */
using System;

namespace ZALNERO.Common.UI {
	
	internal class NativeMethods {

		public const int LVM_HITTEST = 4114;

		public const int NM_DBLCLK = -3;

		public const int WM_NOTIFY = 78;

		public const int WM_REFLECT = 8192;

		public const int WM_USER = 1024;

		public NativeMethods() {
		}

		public struct NMHDR {

			public IntPtr hwndFrom;

			public UIntPtr idFrom;

			public int code;
		}
	}
}
