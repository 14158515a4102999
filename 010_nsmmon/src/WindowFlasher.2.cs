using System;
using System.Runtime.InteropServices;

namespace nsmmon
{
	public class WindowFlasher
	{
		#region Win32 API structs n' stuff

		/// <summary>
		/// Native BOOL returned by FlashWindowEx, compared against TRUE.
		/// </summary>
		private enum BOOL : int
		{
			FALSE = 0,
			TRUE = 1
		}

		[StructLayout(LayoutKind.Sequential)]
			private struct FLASHINFO
		{
			public uint cbSize;
			public IntPtr hwnd;
			public int dwFlags;
			public uint uCount;
			public int dwTimeout;
		}

		// Stop flashing. The system restores the window to its original state.
		private const int FLASHW_STOP		= 0;
		// Flash the window caption.
		private const int FLASHW_CAPTION	= 1;
		// Flash the taskbar button.
		private const int FLASHW_TRAY		= 2;
		// Flash both the window caption and taskbar button.
		// This is equivalent to setting the FLASHW_CAPTION | FLASHW_TRAY flags.
		private const int FLASHW_ALL		= 3;
		// Flash continuously, until the FLASHW_STOP flag is set.
		private const int FLASHW_TIMER		= 4;
		// Flash continuously until the window comes to the foreground.
		private const int FLASHW_TIMERNOFG	= 12;

		[DllImport("User32")]
		private static extern BOOL FlashWindowEx(ref FLASHINFO pfwi);

		#endregion

		#region Public methods

		/// <summary>
		/// Flashes a window until it receives focus.
		/// </summary>
		/// <param name="hWnd">The window handle.</param>
		/// <returns><b>true</b> if the window was flashed, otherwise <b>false</b>.</returns>
		public static bool FlashWindow(IntPtr hWnd)
		{
			FLASHINFO fInfo = new FLASHINFO();
			// cbSize must equal the marshaled structure size or the native call rejects the
			// structure.
			fInfo.cbSize = (uint)Marshal.SizeOf(typeof(FLASHINFO));
			fInfo.hwnd = hWnd;
			fInfo.dwFlags = FLASHW_ALL;
			// A timeout of 0 selects the default cursor blink rate between flashes.
			fInfo.uCount = 3;
			fInfo.dwTimeout = 0;

			return (FlashWindowEx(ref fInfo) == BOOL.TRUE);
		}

		/// <summary>
		/// Flashes a window a certain number of times.
		/// </summary>
		/// <param name="hWnd">The window handle.</param>
		/// <param name="flashCount">The number of times to flash the window.</param>
		/// <returns><b>true</b> if the window was flashed, otherwise <b>false</b>.</returns>
		public static bool FlashWindow(IntPtr hWnd, int flashCount)
		{
			FLASHINFO fInfo = new FLASHINFO();
			fInfo.cbSize = (uint)Marshal.SizeOf(typeof(FLASHINFO));
			fInfo.hwnd = hWnd;
			fInfo.dwFlags = FLASHW_ALL;
			fInfo.uCount = (uint)flashCount;
			fInfo.dwTimeout = 0;

			return (FlashWindowEx(ref fInfo) == BOOL.TRUE);
		}

		/// <summary>
		/// Flashes or stops flashing a window.
		/// </summary>
		/// <param name="hWnd">The window handle.</param>
		/// <param name="flashUntilForeground">true- Flashes the window until it receives focus.  false- Simply flashes the window once.</param>
		/// <returns><b>true</b> if the window was flashed, otherwise <b>false</b>.</returns>
		public static bool FlashWindow(IntPtr hWnd, bool flashUntilForeground)
		{
			FLASHINFO fInfo = new FLASHINFO();
			fInfo.cbSize = (uint)Marshal.SizeOf(typeof(FLASHINFO));
			fInfo.hwnd = hWnd;
			// FLASHW_TIMERNOFG (12) ORed with FLASHW_ALL (3) gives 15: caption and taskbar keep
			// flashing until the window reaches the foreground, and uCount is then ignored.
			fInfo.dwFlags = (flashUntilForeground ? FLASHW_ALL | FLASHW_TIMERNOFG : FLASHW_ALL);
			// Without the timer flag the window flashes 5 times.
			fInfo.uCount = 5;
			fInfo.dwTimeout = 0;

			return (FlashWindowEx(ref fInfo) == BOOL.TRUE);
		}

		#endregion
	}
}
