/*
 * Holds Win32 constants, notification codes and struct layouts for driving a native list view and
 * its header control through messages, including owner-data (virtual) mode and custom draw. It
 * also declares delegates through which item text, images, indent and colors can be requested on
 * demand by index. Structs without layout attributes rely on C#'s default sequential layout, so
 * field order must match the native headers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace chkstatusmon.VirtualListView
{
	public enum WindowsMessage : uint
	{
		WM_SETFOCUS     = 0x0007,
		WM_NOTIFY       = 0x004e,
		WM_USER         = 0x0400,
		/// <summary>
		/// A reflected notification arrives as WM_REFLECT plus the original code; for example,
		/// WM_NOTIFY arrives as 0x204E.
		/// </summary>
		WM_REFLECT      = 0x2000
	}
	
	public enum WndProcReturn
	{
		Return,
		Base
	}
	
	/// <summary>
	/// List view message codes are offsets from 0x1000; for example, LVM_SETITEMCOUNT is 0x1000 +
	/// 47 = 0x102F. Header messages start at 0x1200.
	/// </summary>
	public enum ListViewMessages : int
	{
		LVM_FIRST               = 0x1000,
		LVM_GETITEMCOUNT        = LVM_FIRST + 4,
		LVM_SETCALLBACKMASK     = LVM_FIRST + 11,
		LVM_GETNEXTITEM         = LVM_FIRST + 12,
		LVM_SETITEMSTATE        = LVM_FIRST + 43,
		LVM_GETITEMSTATE        = LVM_FIRST + 44,
		LVM_SETITEMCOUNT        = LVM_FIRST + 47,
		LVM_GETSUBITEMRECT      = LVM_FIRST + 56,		
		LVM_GETHEADER           = LVM_FIRST + 31,		
		LVM_ENSUREVISIBLE       = LVM_FIRST + 19,
		LVM_GETSELECTEDCOUNT    = LVM_FIRST + 50,
		
		// Common header control messages

		HDM_FIRST               = 0x1200,
		HDM_SETIMAGELIST        = HDM_FIRST + 8,
		HDM_SETITEM             = HDM_FIRST + 4
	}

	public enum ListViewNotices : int
	{
		/// <summary>
		/// Notification codes are negative offsets; for example, LVN_GETDISPINFOW is -100 - 77 =
		/// -177. The A and W pairs are the ANSI and Unicode variants.
		/// </summary>
		NM_FIRST                = 0-0,
		LVN_FIRST               = 0-100, // listview
		LVN_LAST                = 0-199,

		// NM_* common control notifications

		NM_CUSTOMDRAW           = NM_FIRST-12,
		
		// LVN_* listview notifications
		
		LVN_BEGINDRAG           = LVN_FIRST-9,
		LVN_BEGINRDRAG          = LVN_FIRST-11,
		LVN_GETDISPINFOA        = LVN_FIRST-50,
		LVN_GETDISPINFOW        = LVN_FIRST-77,
		LVN_SETDISPINFOA        = LVN_FIRST-51,
		LVN_SETDISPINFOW        = LVN_FIRST-78,
		LVN_ODCACHEHINT         = LVN_FIRST-13,
		LVN_ODFINDITEMW         = LVN_FIRST-79
	}

	public enum ListViewItemMask : short
	{
		LVIF_TEXT               = 0x0001,
		LVIF_IMAGE              = 0x0002,
		LVIF_PARAM              = 0x0004,
		LVIF_STATE              = 0x0008,
		LVIF_INDENT             = 0x0010,
		LVIF_NORECOMPUTE        = 0x000800,
		LVIF_GROUPID            = 0x000100,
		LVIF_COLUMNS            = 0x000200
	}
	
	/// <summary>
	/// State bits that can be combined. The overlay and state-image masks each cover four bits
	/// holding an index, not single flags.
	/// </summary>
	[Flags()]
	public enum ListViewCallBackMask : uint
	{
		LVIS_FOCUSED            = 0x0001,
		LVIS_SELECTED           = 0x0002,
		LVIS_CUT                = 0x0004,   
		LVIS_DROPHILITED        = 0x0008,   
		LVIS_GLOW               = 0x0010,   
		LVIS_ACTIVATING         = 0x0020,   
		LVIS_OVERLAYMASK        = 0x0F00,   
		LVIS_STATEIMAGEMASK     = 0xF000   
	}

	public enum ListViewHeaderMask : uint
	{
		HDI_IMAGE               = 0x00000020,
		HDI_FORMAT              = 0x00000004
	}

	public enum ListViewHeaderFlags : uint
	{
		HDF_LEFT                = 0x0000,
		HDF_RIGHT               = 0x0001,
		HDF_BITMAP_ON_RIGHT     = 0x1000,
		HDF_STRING              = 0x4000,
		HDF_IMAGE               = 0x0800
	}

	public enum ListViewStyles : short
	{
		LVS_OWNERDATA           = 0x1000,
		LVS_SORTASCENDING       = 0x0010,
		LVS_SORTDESCENDING      = 0x0020,
		LVS_SHAREIMAGELISTS     = 0x0040,   
		LVS_NOLABELWRAP         = 0x0080,   
		LVS_AUTOARRANGE         = 0x0100
	}

	public enum ListViewStylesICF : uint
	{
		LVSICF_NOINVALIDATEALL  = 0x00000001,
		LVSICF_NOSCROLL         = 0x00000002		
	}

	/// <summary>
	/// Flags for LVM_GETNEXTITEM that select which neighbouring or matching item to search for.
	/// </summary>
	public enum LVNI : int
	{
		ALL                     = 0x0000,
		FOCUSED                 = 0x0001,
		SELECTED                = 0x0002,
		CUT                     = 0x0004,
		DROPHILITED             = 0x0008,
		ABOVE                   = 0x0100,
		BELOW                   = 0x0200,
		TOLEFT                  = 0x0400,
		TORIGHT                 = 0x0800
	}
	
	/// <summary>
	/// Values returned to a custom-draw notification. Returning CDRF_NOTIFYITEMDRAW at the
	/// pre-paint stage requests a notification for each item.
	/// </summary>
	public enum CDRF : int
	{
		CDRF_DODEFAULT          = 0,
		CDRF_NEWFONT            = 2,
		CDRF_SKIPDEFAULT        = 4,
		CDRF_NOTIFYPOSTPAINT    = 16,
		CDRF_NOTIFYITEMDRAW     = 32
	}

	/// <summary>
	/// The IntPtr fields change size with process bitness, so the offset of code differs between
	/// 32-bit and 64-bit processes.
	/// </summary>
	public struct NMHDR
	{
		public IntPtr hwndFrom;
		public IntPtr idFrom;
		public Int32 code;
	}

	/// <summary>
	/// The header comes first, matching the block that the lParam of a display-info notification
	/// points to.
	/// </summary>
	public struct LVDISPINFO
	{
		public NMHDR hdr;
		public LVITEM item;
	}
	
	public struct NMCUSTOMDRAW
	{
		public NMHDR hdr;
		public Int32 dwDrawStage; 
		public IntPtr hdc;
		public RECT rc; 
		public Int32 dwItemSpec; // this is control specific, but it's how to specify an item.  valid only with CDDS_ITEM bit set 
		public Int32 uItemState; 
		public Int32 lItemlParam; 
	} 

	/// <summary>
	/// Four ints in left, top, right, bottom order, matching the Win32 RECT layout.
	/// </summary>
	public struct RECT
	{
		public int left; 
		public int top; 
		public int right; 
		public int bottom; 
	}

	public struct POINT
	{
		private long x; 
		private long y; 
	}

	/// <summary>
	/// Each handler receives the item index (and the column for per-subitem queries) and must set
	/// every out parameter before returning.
	/// </summary>
	public delegate void QueryItemTextHandler(int item, int subItem, out string text); 
	public delegate void QueryItemHandler(int idx, out ListViewItem item); 
	public delegate void QueryItemImageHandler(int item, int subItem, out int imageIndex); 
	public delegate void QueryItemIndentHandler(int item, out int itemIndent); 
	public delegate void QueryItemColorHandler(int idx, out Color textColor, out Color textBackground);
}
