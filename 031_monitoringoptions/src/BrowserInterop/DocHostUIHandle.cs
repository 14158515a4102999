/*
 * Supplies an MSHTML document host UI handler in which every method does nothing: out parameters
 * are set to null, and ref or in parameters are left as they were received.
 * MonitoringOptionsControl creates one instance and attaches it to the browser's loaded document
 * through ICustomDoc.SetUIHandler. After that, MSHTML directs its host UI callbacks here. No
 * member keeps state, so one instance can serve any number of calls.
 */
using System; 
using System.Runtime.InteropServices; 
using System.Windows.Forms; 


using System.Resources;
using MsHtmHstInterop;
 

namespace BrowserInterop 
{ 
	public class DocHostUIHandle: MsHtmHstInterop.IDocHostUIHandler
	{
		void  MsHtmHstInterop.IDocHostUIHandler.EnableModeless(int  fEnable)
		{
		}
        
		void  MsHtmHstInterop.IDocHostUIHandler.FilterDataObject(MsHtmHstInterop.IDataObject  pDO, out MsHtmHstInterop.IDataObject  ppDORet)
		{
			// Out parameters must be assigned before returning, and null hands back no replacement
			// data object.
			ppDORet = null;
		}

		void  MsHtmHstInterop.IDocHostUIHandler.GetDropTarget(MsHtmHstInterop.IDropTarget  pDropTarget, out MsHtmHstInterop.IDropTarget  ppDropTarget)
		{
			ppDropTarget = null;
		}

		void  MsHtmHstInterop.IDocHostUIHandler.GetExternal(out object  ppDispatch)
		{
			ppDispatch = null;
		}

		/// <summary>
		/// pInfo is returned exactly as the caller filled it, so no host flags are added.
		/// </summary>
		void  MsHtmHstInterop.IDocHostUIHandler.GetHostInfo(ref MsHtmHstInterop._DOCHOSTUIINFO  pInfo)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.GetOptionKeyPath(out string  pchKey , uint   dw)
		{
			pchKey = null;
		}

		void  MsHtmHstInterop.IDocHostUIHandler.HideUI()
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.OnDocWindowActivate(int  fActivate)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.OnFrameWindowActivate( int  fActivate)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.ResizeBorder(ref MsHtmHstInterop.tagRECT prcBorder, MsHtmHstInterop.IOleInPlaceUIWindow  pUIWindow, int  fRameWindow)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.ShowContextMenu(uint   dwID, ref MsHtmHstInterop.tagPOINT  ppt, System.Object  pcmdtReserved, System.Object  pdispReserved)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.ShowUI(uint   dwID, MsHtmHstInterop.IOleInPlaceActiveObject  pActiveObject, MsHtmHstInterop.IOleCommandTarget  pCommandTarget, MsHtmHstInterop.IOleInPlaceFrame  pFrame, MsHtmHstInterop.IOleInPlaceUIWindow  pDoc)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.TranslateAccelerator(ref MsHtmHstInterop.tagMSG  lpmsg, ref System.Guid  pguidCmdGroup , uint  nCmdID)
		{
		}


		/// <summary>
		/// ppchURLOut is never written, so no translated URL is produced.
		/// </summary>
		void  MsHtmHstInterop.IDocHostUIHandler.TranslateUrl(uint   dwTranslate , ref ushort  pchURLIn, System.IntPtr  ppchURLOut)
		{
		}

		void  MsHtmHstInterop.IDocHostUIHandler.UpdateUI()
		{
		}
	}
} 
