/*
 * Supplies an MSHTML host UI handler in which every method does nothing: each void member returns
 * at once and each out parameter is set to null. It keeps no state, so its methods may be called
 * in any order.
 */
using System;
using MsHtmHstInterop;

namespace BrowserInterop
{
    /// <summary>
    /// The interface is implemented explicitly, so these members can be reached only through an
    /// IDocHostUIHandler reference.
    /// </summary>
    public class DocHostUIHandle : IDocHostUIHandler
    {
        void IDocHostUIHandler.EnableModeless(int fEnable) 
        {
            return;
        }

        /// <summary>
        /// A null ppDORet means no replacement object is handed back for pDO.
        /// </summary>
        void IDocHostUIHandler.FilterDataObject(MsHtmHstInterop.IDataObject pDO, out MsHtmHstInterop.IDataObject ppDORet) 
        {
            ppDORet = null;
        }

        void IDocHostUIHandler.GetDropTarget(MsHtmHstInterop.IDropTarget pDropTarget, out MsHtmHstInterop.IDropTarget ppDropTarget) 
        {
            ppDropTarget = null;
        }

        /// <summary>
        /// The script-visible external object is reported as null, so none is offered.
        /// </summary>
        void IDocHostUIHandler.GetExternal(out object ppDispatch) 
        {
            ppDispatch = null;
        }

        void MsHtmHstInterop.IDocHostUIHandler.GetHostInfo(ref MsHtmHstInterop._DOCHOSTUIINFO pInfo) 
        {
            return;
        }

        void IDocHostUIHandler.GetOptionKeyPath(out string pchKey, uint dw) 
        {
            pchKey = null;
        }

        void IDocHostUIHandler.HideUI() 
        {
            return;
        }

        void IDocHostUIHandler.OnDocWindowActivate(int fActivate) 
        {
            return;
        }

        void IDocHostUIHandler.OnFrameWindowActivate(int fActivate) 
        {
            return;
        }

        void IDocHostUIHandler.ResizeBorder(ref MsHtmHstInterop.tagRECT prcBorder, MsHtmHstInterop.IOleInPlaceUIWindow pUIWindow, int fRameWindow) 
        {
            return;
        }

        void IDocHostUIHandler.ShowContextMenu(uint dwID, ref MsHtmHstInterop.tagPOINT ppt, object pcmdtReserved, object pdispReserved) 
        {
            return;
        }

        void IDocHostUIHandler.ShowUI(uint dwID, MsHtmHstInterop.IOleInPlaceActiveObject pActiveObject, MsHtmHstInterop.IOleCommandTarget pCommandTarget, MsHtmHstInterop.IOleInPlaceFrame pFrame, MsHtmHstInterop.IOleInPlaceUIWindow pDoc) 
        {
            return;
        }

        void IDocHostUIHandler.TranslateAccelerator(ref MsHtmHstInterop.tagMSG lpmsg, ref Guid pguidCmdGroup, uint nCmdID) 
        {
            return;
        }

        /// <summary>
        /// ppchURLOut is an IntPtr passed by value, so nothing is written back to the caller.
        /// </summary>
        void IDocHostUIHandler.TranslateUrl(uint dwTranslate, ref ushort pchURLIn, IntPtr ppchURLOut) 
        {
            return;
        }

        void IDocHostUIHandler.UpdateUI()
        {
            return;
        }
    }
}
