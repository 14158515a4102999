/*
 * Declares a managed counterpart of the Win32 header item structure. Its field order and types
 * follow the native layout, so reordering fields would break marshalling.
 */
using System;

namespace GroupsTool
{
    #region const
        
        #region win32
        
        internal struct HDITEM
        {
            public uint mask;
            public int cxy;
            public IntPtr pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public IntPtr lParam;
            public int iImage;
            public int iOrder;
            public uint type;
            public IntPtr pvFilter;
        }

        #endregion

        #endregion
}
