using System;
using System.Runtime.InteropServices;

namespace rtmmon.VirtualListView
{
    #region Windows Messaging

    /// <summary>
    /// Window message codes used when checking reflected notifications.
    /// </summary>
    public enum WindowsMessage : uint
    {
        /// <summary>
        /// A window receives the WM_NOTIFY message from a common control (WINDOWS 3.1X)
        /// </summary>
        WM_NOTIFY = 0x4e,

        /// <summary>
        /// Start of the range of private window messages.
        /// </summary>
        WM_USER = 0x400,

        /// <summary>
        /// A window receives this message when it has the keyboard focus (WINDOWS 3.1X)
        /// </summary>
        WM_SETFOCUS = 0x07,

        /// <summary>
        /// Reflection requires the WM_USER message range
        /// </summary>
        WM_REFLECT = WM_USER + 0x1c00,
    }

    #endregion

    #region List View Messages

    /// <summary>
    /// List-view and header message codes, each an offset from its own base value.
    /// </summary>
    public enum ListViewMessages
    {
        /// <summary>
        /// The beginning of messages
        /// </summary>
        LVM_FIRST = 0x1000,

        /// <summary>
        /// Get total number of items in list.
        /// </summary>
        LVM_GETITEMCOUNT = (LVM_FIRST + 4),

        /// <summary>
        /// Set callback mask bits and enable items to have callback state attributes or images stored externally for owner data objects.
        /// </summary>
        LVM_SETCALLBACKMASK = (LVM_FIRST + 11),

        /// <summary>
        /// Get item index and relationship with a specified item that has a given state.
        /// </summary>
        LVM_GETNEXTITEM = (LVM_FIRST + 12),

        /// <summary>
        /// Set item state to indicate whether it is selected.
        /// </summary>
        LVM_SETITEMSTATE = (LVM_FIRST + 43),

        /// <summary>
        /// Get the state of an item (such as whether it is selected).
        /// </summary>
        LVM_GETITEMSTATE = (LVM_FIRST + 44),
        
        /// <summary>
        /// Set the number of Items in List.
        /// </summary>
        LVM_SETITEMCOUNT = (LVM_FIRST + 47),

        /// <summary>
        /// Gets the bounding rectangle of a sub-item.
        /// </summary>
        LVM_GETSUBITEMRECT = (LVM_FIRST + 56),
        
        /// <summary>
        /// Gets the handle to the header control used by the ListView control.
        /// </summary>
        LVM_GETHEADER = (LVM_FIRST + 31),
        
        /// <summary>
        /// Ensures that a ListView item is either entirely visible, or at least partially visible.
        /// </summary>
        LVM_ENSUREVISIBLE = (LVM_FIRST + 19),

        /// <summary>
        /// Retrieves the number of selected items in the list view.
        /// </summary>
        LVM_GETSELECTEDCOUNT = (LVM_FIRST + 50),

        /// <summary>
        /// The message's minimum value.
        /// </summary>
        HDM_FIRST = 0x1200,
        
        /// <summary>
        /// Sets image list.
        /// </summary>
        HDM_SETIMAGELIST = (HDM_FIRST + 8),

        /// <summary>
        /// Sets the attributes of the specified item in a header control.
        /// </summary>
        HDM_SETITEM = (HDM_FIRST + 12)
    }

    #endregion

    #region List View Styles

    /// <summary>
    /// Window style bits; the owner-data bit is OR-ed into CreateParams.Style.
    /// </summary>
    public enum ListViewStyles : short 
    {
        LVS_OWNERDATA = 0x1000,
        LVS_SORTASCENDING = 0x0010,
        LVS_SORTDESCENDING = 0x0020,
        LVS_SHAREIMAGELISTS = 0x0040,
        LVS_NOLABELWRAP = 0x0080,
        LVS_AUTOARRANGE = 0x0100,
    }

    /// <summary>
    /// Flags passed as lParam with LVM_SETITEMCOUNT.
    /// </summary>
    public enum ListViewStylesICF : uint 
    {
        LVSICF_NOINVALIDATEALL = 1,
        LVSICF_NOSCROLL = 2,
    }

    #endregion

    #region List View Notices

    /// <summary>
    /// Notification codes are negative, counting down from each range's first value. Example:
    /// LVN_GETDISPINFOW = -100 - 77 = -177.
    /// </summary>
    public enum ListViewNotices : int
    {
        LVN_FIRST  = -100,
        NM_CUSTOMDRAW = -12,
        LVN_LAST   = -199,
        /// <summary>
        /// Notifies the parent of a list-view control that the user has begun dragging an item with the left mouse button. A drag image list is automatically created and returned by the control. This notification message sends the NMLISTVIEW structure.
        /// </summary>
        LVN_BEGINDRAG = (LVN_FIRST - 9),
        /// <summary>
        /// Notifies the parent of a list-view control that the user has begun dragging an item with the right mouse button. This notification message sends the NMLISTVIEW structure.
        /// </summary>
        LVN_BEGINRDRAG = (LVN_FIRST - 11),
        LVN_GETDISPINFOA = (LVN_FIRST - 50),
        LVN_GETDISPINFOW = (LVN_FIRST - 77),
        LVN_SETDISPINFOA = (LVN_FIRST - 51),
        LVN_SETDISPINFOW = (LVN_FIRST - 78),
        LVN_ODCACHEHINT = (LVN_FIRST - 13),
        LVN_ODFINDITEMW = (LVN_FIRST - 79),

        NM_FIRST = 0,
    }

    #endregion

    #region Header Control Messages

    public enum ListViewHeaderMask : uint
    {
        HDI_IMAGE  = 0x0020,
        HDI_FORMAT = 0x0004
    }

    #endregion

    #region List View Flags

    public enum ListViewHeaderFlags : uint
    {
        HDF_LEFT   = 0x0000,
        HDF_RIGHT  = 0x0001,
        HDF_IMAGE  = 0x0800,
        HDF_BITMAP_ON_RIGHT = 0x1000,
        HDF_STRING = 0x4000
    }

    #endregion

    #region List View Masks

    /// <summary>
    /// Bits in LVITEM.mask telling which fields are filled in or wanted.
    /// </summary>
    public enum ListViewItemMask : short
    {
        LVIF_TEXT  = 0x0001,
        LVIF_IMAGE = 0x0002,
        LVIF_PARAM = 0x0004,
        LVIF_STATE = 0x0008,
        LVIF_INDENT = 0x0010,
        LVIF_NORECOMPUTE = 0x0800,
        LVIF_GROUPID = 0x0100,
        LVIF_COLUMNS = 0x0200
    }

    [Flags()]
    public enum ListViewCallBackMask : uint
    {
        LVIS_FOCUSED       = 0x0001,
        LVIS_SELECTED      = 0x0002,
        LVIS_CUT           = 0x0004,
        LVIS_DROPHILITED   = 0x0008,
        LVIS_GLOW          = 0x0010,
        LVIS_ACTIVATING    = 0x0020,
        LVIS_OVERLAYMASK   = 0x0F00,
        LVIS_STATEIMAGEMASK = 0xF000,
    }

    public enum LVNI : int
    {
        ALL = 0x0000,
        FOCUSED = 0x0001,
        SELECTED = 0x0002,
        CUT = 0x0004,
        DROPHILITED = 0x0008,
        ABOVE = 0x0100,
        BELOW = 0x0200,
        TOLEFT = 0x0400,
        TORIGHT = 0x0800
    }

    #endregion

    #region Custom Draw

    /// <summary>
    /// Custom-draw stages; the item stages are the base stages with the CDDS_ITEM bit set.
    /// </summary>
    public enum CDDS : int
    {
        CDDS_PREPAINT = 0x0001,
        CDDS_POSTPAINT = 0x0002,
        CDDS_PREERASE = 0x0003,
        CDDS_POSTERASE = 0x0004,
        CDDS_ITEM = 0x10000,
        CDDS_ITEMPREPAINT = (CDDS_ITEM | CDDS_PREPAINT),
        CDDS_ITEMPOSTPAINT = (CDDS_ITEM | CDDS_POSTPAINT),
        CDDS_ITEMPREERASE = (CDDS_ITEM | CDDS_PREERASE),
        CDDS_ITEMPOSTERASE = (CDDS_ITEM | CDDS_POSTERASE),
        CDDS_SUBITEM = 0x20000
    }

    /// <summary>
    /// Return values of a custom-draw notification, put in Message.Result.
    /// </summary>
    public enum CDRF : int
    {
        CDRF_DODEFAULT = 0x00000000,
        CDRF_NEWFONT = 0x00000002,
        CDRF_SKIPDEFAULT = 0x00000004,
        CDRF_NOTIFYPOSTPAINT = 0x00000010,
        CDRF_NOTIFYITEMDRAW = 0x00000020
    }

    #endregion

    #region Delegates

    /// <summary>
    /// Callbacks the owner implements to supply virtual rows on demand; each returns its answer
    /// through the out parameter.
    /// </summary>
    public delegate void QueryItemTextHandler(Int32 item, Int32 subItem, out String text);
    public delegate void QueryItemImageHandler(Int32 item, Int32 subItem, out Int32 imageIndex);
    public delegate void QueryItemIndentHandler(Int32 item, out Int32 itemIndent);
    public delegate void QueryItemColorHandler(Int32 idx, out System.Drawing.Color textColor, out System.Drawing.Color textBackground);
    public delegate void QueryItemHandler(Int32 idx, out System.Windows.Forms.ListViewItem item);

    /// <summary>
    /// Header image index meaning no image.
    /// </summary>
    public enum HeaderItemImageState
    {
        INVALID = -1
    }

    #endregion

    #region Structures

    /// <summary>
    /// These structures mirror native layouts field for field, so field order and types must not
    /// change or marshalling will misread memory.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)] 
    public struct POINT
    {
        int x, y;
    }

    public struct NMLISTVIEW
    {
        public NMHDR    hdr;
        public int      iItem;
        public int      iSubItem;
        public uint     uNewState;
        public uint     uOldState;
        public uint     uChanged;
        public POINT	ptAction;
        public IntPtr   lParam;
    }        

    public struct NMHDR 
    {
	    public IntPtr hwndFrom;
        public IntPtr	idFrom;
        public int	code;
    }

    public struct LVDISPINFO
    {
        public NMHDR hdr;
        public LVITEM item;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Unicode charset to go with the Unicode display request handled in OnDispInfoNotice.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct LVITEM
    {
        public UInt32   mask; 
        public Int32    iItem; 
        public Int32    iSubItem; 
        public UInt32   state; 
        public UInt32   stateMask; 
        public IntPtr   pszText; 
        public Int32    cchTextMax; 
        public Int32    iImage; 
        public IntPtr   lParam; 
        public Int32    iIndent;
        public Int32    iGroupId;
        public UInt32   cColumns; 
        public IntPtr	puColumns;
    }

    public struct HDITEM
    {
        public uint		mask;
        public int		cxy;
        public IntPtr	pszText;
        public IntPtr	hbm;
        public int		cchTextMax;
        public int		fmt;
        public IntPtr	lParam;
        public int		iImage;
        public int		iOrder;
        public uint		type;
        public IntPtr	pvFilter;
    }

    public struct NMCUSTOMDRAW
    {
        public NMHDR hdr;
        public int dwDrawStage;
        public IntPtr hdc;
        public RECT rc;
        public int dwItemSpec;
        public int uItemState;
        public int lItemlParam;
    }

    public struct NMLVCUSTOMDRAW
    {
        public NMCUSTOMDRAW nmcd;
        public int clrText;
        public int clrTextBk;
        public int iSubItem;
        public int dwItemType;
        public int clrFace;
        public int iIconEffect;
        public int iIconPhase;
        public int iPartId;
        public int iStateId;
        public RECT rcText;
        public int uAlign;
    }

    #endregion

    #region WindowsFunctions

    // A collection of custom function calls
    public struct WindowsFunction
    {
        /// <summary>
        /// CharSet.Auto binds to the Unicode SendMessageW on current Windows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }

    #endregion
}
