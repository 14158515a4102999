/*
 * Wraps the Win32 FlashWindowEx call that flashes a window's caption and taskbar button. Each
 * overload fills a FLASHINFO with the structure's size, the window handle, flags and a count, and
 * leaves the timeout at 0. Each reports true only when the native call returns exactly 1. MainForm
 * uses the bool overload to point the user to the running window when another launch asks it to
 * show.
 */
using System;
using System.Runtime.InteropServices;

namespace nsmmon
{
	public class WindowFlasher
	{
		private const int FLASHW_STOP = 0; //Stop flashing. The system restores the window to its original stae.
		private const int FLASHW_CAPTION = 1; //Flash the window caption.
		private const int FLASHW_TRAY = 2; //Flash the taskbar button.
		private const int FLASHW_ALL = 3; //Flash both the window caption and taskbar button.
		private const int FLASHW_TIMER = 4; //Flash continuously, until the FLASHW_STOP flag is set.
		private const int FLASHW_TIMERNOFG = 12; //Flash continuously until the window comes to the foreground.
       
		//BOOL FlashWindowEx(P_FLASHWINDOWINFO pfwi);
		[DllImport("User32")]
		private static extern BOOL FlashWindowEx(ref FLASHINFO  pfwi);

        /// <summary>
        /// Mirrors the native int result; any nonzero value other than 1 compares unequal to TRUE
        /// and therefore yields false.
        /// </summary>
        private enum BOOL : int
		{ 
			FALSE = 0, 
			TRUE = 1 
		} 

        /// <summary>
        /// Field order and sizes must match the native FLASHWINFO, because the API reads the memory
        /// as that layout.
        /// </summary>
        private struct FLASHINFO 
        {
            public uint cbSize;
            public System.IntPtr hwnd;
            public Int32 dwFlags;
            public uint uCount;
            public Int32 dwTimeout;
        }

        public static bool FlashWindow(IntPtr hWnd)
        {
            //Create the FLASHWINFO struct
	        FLASHINFO frWindow = new FLASHINFO();
	        // Marshal.SizeOf gives the unmanaged size: 20 bytes in a 32-bit process, and 32 in a
	        // 64-bit one because the handle is aligned to 8 and the end is padded.
	        frWindow.cbSize = (UInt32)Marshal.SizeOf(typeof(FLASHINFO));
	        frWindow.hwnd = hWnd;
	        frWindow.dwFlags = FLASHW_ALL;
	        frWindow.uCount = FLASHW_ALL;
	        frWindow.dwTimeout = 0; //Use default cursor blink rate

	        return (WindowFlasher.FlashWindowEx(ref frWindow) == BOOL.TRUE);
        }

        public static bool FlashWindow(IntPtr hWnd, int flashCount)
        {
            //Create the FLASHWINFO struct
	        FLASHINFO frWindow = new FLASHINFO();
	        frWindow.cbSize = (UInt32)Marshal.SizeOf(typeof(FLASHINFO));
	        frWindow.hwnd = hWnd;
	        frWindow.dwFlags = FLASHW_ALL;
	        // The cast wraps a negative count, so -1 becomes 4294967295.
	        frWindow.uCount = (UInt32)flashCount; //leave to 0 to flash until it goes to foreground
	        frWindow.dwTimeout = 0; //Use default cursor blink rate

	        //Flash the window
	        return (WindowFlasher.FlashWindowEx(ref frWindow) == BOOL.TRUE);
        }

        public static bool FlashWindow(IntPtr hWnd, bool flashUntilForeground)
        {
            //Create the FLASHWINFO struct
	        FLASHINFO frWindow = new FLASHINFO();
	        frWindow.cbSize = (UInt32)Marshal.SizeOf(typeof(FLASHINFO));
	        frWindow.hwnd = hWnd;
	        // True gives 12 | 3 = 15, which flashes caption and taskbar until the window reaches
	        // the foreground; false gives 3 with a count of 5.
	        frWindow.dwFlags = flashUntilForeground ? FLASHW_TIMERNOFG | FLASHW_ALL : FLASHW_ALL;
	        frWindow.uCount = 5; //leave to 0 to flash until it goes to foreground
	        frWindow.dwTimeout = 0; //Use default cursor blink rate
	
	        //Flash the window
	        return (WindowFlasher.FlashWindowEx(ref frWindow) == BOOL.TRUE);
        }
	}
}
