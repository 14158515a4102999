/*
 * Declares P/Invoke entry points into uxtheme.dll for drawing with the active visual theme, plus
 * the part and state numbers for a combo box drop-down button. The usual order is to check
 * IsThemeActive, get a handle from OpenThemeData for a window and class list, draw with that
 * handle, then release it with CloseThemeData. The rectangles use the RECT type imported from the
 * VirtualListView namespace.
 */
using System;
using rtmmon.VirtualListView;

namespace VisualStyle
{
	internal sealed class NativeMethods
	{
		/// <summary>
		/// Part number for the combo box drop-down button, passed as partId together with a handle
		/// opened for the combo box theme class.
		/// </summary>
		public const int CP_DROPDOWNBUTTON = 1;

		/// <summary>
		/// State numbers for that part, passed as stateId to choose the normal, hot, pressed or
		/// disabled look.
		/// </summary>
		public const int CBXS_NORMAL = 1;
		public const int CBXS_HOT = 2;
		public const int CBXS_PRESSED = 3;
		public const int CBXS_DISABLED = 4;

		// UxTheme

		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern bool IsThemeActive();

		/// <summary>
		/// Returns IntPtr.Zero when no theme data matches the class list; a non-zero handle has to
		/// be released with CloseThemeData.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern IntPtr OpenThemeData (IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string classList);
		
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void CloseThemeData (IntPtr hTheme);
		
		/// <summary>
		/// Both rectangles are passed by ref, so a clip rectangle has to be supplied even when no
		/// clipping is wanted.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void DrawThemeBackground (IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, ref RECT clipRect);

		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void DrawThemeEdge (IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect );
		
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void DrawThemeIcon (IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, IntPtr hIml, int imageIndex );

		/// <summary>
		/// A charCount of -1 tells the API the string is null-terminated, so the whole text is
		/// drawn.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]		
		public static extern void DrawThemeText (IntPtr hTheme, IntPtr hDC, int partId, int stateId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string text, int charCount, uint textFlags, uint textFlags2, ref RECT rect);

		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void DrawThemeParentBackground (IntPtr hWnd, IntPtr hDC, ref RECT rect);

		/// <summary>
		/// Unlike the other string parameters, which use LPTStr, these are always marshalled as
		/// wide strings.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("uxtheme.dll")]
		public static extern void SetWindowTheme (IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string subAppName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string subIdList);
	}
}
