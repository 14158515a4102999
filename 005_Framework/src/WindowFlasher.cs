using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Framework
{
	/// <summary>
	/// Allows a window to be flashed (caption and taskbar button)
	/// - a default number of times
	/// - for a specified number of flashes
	/// - continuously until the window comes to the foreground
	/// </summary>
	public class WindowFlasher
	{
		public static bool FlashWindow( IntPtr hWnd )
		{
			FLASHINFO fInfo = new FLASHINFO();

			fInfo.cbSize = Convert.ToUInt32( Marshal.SizeOf( typeof( FLASHINFO ) ) );
			fInfo.hwnd = hWnd;
			fInfo.dwFlags = FLASHW_CAPTION | FLASHW_TRAY;
			fInfo.uCount = 3;
			fInfo.dwTimeout = 0;

			return ( FlashWindowEx( ref fInfo ) == BOOL.TRUE );
		}

		public static bool FlashWindow( IntPtr hWnd, int flashCount )
		{
			FLASHINFO fInfo = new FLASHINFO();

			fInfo.cbSize = Convert.ToUInt32( Marshal.SizeOf( typeof( FLASHINFO ) ) );
			fInfo.hwnd = hWnd;
			fInfo.dwFlags = FLASHW_CAPTION | FLASHW_TRAY;
			fInfo.uCount = ( uint )flashCount;
			fInfo.dwTimeout = 0;

			return ( FlashWindowEx( ref fInfo ) == BOOL.TRUE );
		}

		public static bool FlashWindow( IntPtr hWnd, bool flashUntilForeground )
		{
			FLASHINFO fInfo = new FLASHINFO();

			fInfo.cbSize = Convert.ToUInt32( Marshal.SizeOf( typeof( FLASHINFO ) ) );
			fInfo.hwnd = hWnd;
			fInfo.dwFlags = ( flashUntilForeground ) ? FLASHW_ALL + FLASHW_TIMERNOFG : FLASHW_CAPTION + FLASHW_TRAY;
			fInfo.uCount = 5;
			fInfo.dwTimeout = 0;

			return ( FlashWindowEx( ref fInfo ) == BOOL.TRUE );
		}

		[DllImport( "User32", EntryPoint = "FlashWindowEx" )]
		private static extern BOOL User32FlashWindowEx( ref FLASHINFO pfwi );

		// User32 exists only on Windows; under Mono elsewhere nothing flashes.
		private static BOOL FlashWindowEx( ref FLASHINFO pfwi )
		{
			try
			{
				return User32FlashWindowEx( ref pfwi );
			}
			catch( DllNotFoundException )
			{
				return BOOL.FALSE;
			}
		}

		[StructLayout( LayoutKind.Sequential )]
				private struct FLASHINFO
		{
			public UInt32 cbSize;
			public IntPtr hwnd;
			public Int32 dwFlags;
			public UInt32 uCount;
			public Int32 dwTimeout;
		}

		private enum BOOL
		{
			FALSE = 0,
			TRUE = 1
		}

		private const int FLASHW_STOP = 0; //Stop flashing
		private const int FLASHW_CAPTION = 1; //Flash the window caption 
		private const int FLASHW_TRAY = 2; //Flash the task bar button
		private const int FLASHW_ALL = ( FLASHW_CAPTION | FLASHW_TRAY ); //Flash both 
		private const int FLASHW_TIMER = 4; //Flash continuously, until FLASHW_STOP 
		private const int FLASHW_TIMERNOFG = 12; //Flash continuously, until the window comes to the foreground 
	}
}
