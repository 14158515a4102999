/*
 * Exposes a COM class with two runtime-dispatched methods and an OnData event, plus the plumbing
 * that connects .NET handlers to that event. Subscribing through the event provider finds a
 * connection point on the COM object the first time it is needed, advises one new sink helper per
 * handler, and keeps the helpers in a list. Each sink forwards incoming OnData calls to its stored
 * delegate. Unsubscribing unadvises the matching sink, and removing the last one releases the
 * connection point so the provider starts over. Add and remove calls are serialised by locking the
 * provider instance.
 */
namespace SNMPWALKOPLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Neither method has a managed body; the runtime dispatches each call to the COM object and
    /// marshals the string arguments as BSTRs.
    /// </summary>
    [TypeLibType(((short) (2)))]
    [ClassInterface(((short) (0)))]
    [Guid("70585428-73BF-4701-8C4D-E704E483802E")]
    [ComSourceInterfaces("SNMPWALKOPLib._ISnmpWalkOPCOMEvents\0\0")]
    [ComImport()]
    public class SnmpWalkOPCOMClass : ISnmpWalkOPCOM, SnmpWalkOPCOM, _ISnmpWalkOPCOMEvents_Event
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MainSnmpWalkOid([MarshalAs(UnmanagedType.BStr)] string sHost, [MarshalAs(UnmanagedType.BStr)] string sCommunity, [MarshalAs(UnmanagedType.BStr)] string sOID, int lTimeout, int lRetries, int lSnmpVersion, [MarshalAs(UnmanagedType.BStr)] string sMutexName);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopSnmpWalkSoftly();
    }
    
    /// <summary>
    /// The DispId values here match those on the class, so a call by ID reaches the same member
    /// either way.
    /// </summary>
    [TypeLibType(((short) (4160)))]
    [Guid("CB76CED1-2FB6-4B5C-9DBD-F06A3B4C2804")]
    [ComImport()]
    public interface ISnmpWalkOPCOM
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MainSnmpWalkOid([MarshalAs(UnmanagedType.BStr)] string sHost, [MarshalAs(UnmanagedType.BStr)] string sCommunity, [MarshalAs(UnmanagedType.BStr)] string sOID, int lTimeout, int lRetries, int lSnmpVersion, [MarshalAs(UnmanagedType.BStr)] string sMutexName);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopSnmpWalkSoftly();
    }
    
    /// <summary>
    /// Handler shape for OnData: the three BSTR arguments of a callback reach managed code as
    /// strings.
    /// </summary>
    [TypeLibType(((short) (16)))]
    [ComVisible(false)]
    public delegate void _ISnmpWalkOPCOMEvents_OnDataEventHandler([MarshalAs(UnmanagedType.BStr)] string strDataName, [MarshalAs(UnmanagedType.BStr)] string strDataType, [MarshalAs(UnmanagedType.BStr)] string strDataValue);
    
    /// <summary>
    /// Outgoing interface the COM object calls; the sink helper implements it so that it can be
    /// advised to the connection point.
    /// </summary>
    [TypeLibType(((short) (4096)))]
    [InterfaceType(((short) (2)))]
    [Guid("19397BBB-01BC-4EF5-A187-CC1603EFB9CD")]
    [ComImport()]
    public interface _ISnmpWalkOPCOMEvents
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnData([MarshalAs(UnmanagedType.BStr)] string strDataName, [MarshalAs(UnmanagedType.BStr)] string strDataType, [MarshalAs(UnmanagedType.BStr)] string strDataValue);
    }
    
    [ClassInterface(((short) (0)))]
    public sealed class _ISnmpWalkOPCOMEvents_SinkHelper : _ISnmpWalkOPCOMEvents
    {
        
        /// <summary>
        /// Stays null until add_OnData sets it, which happens after Advise, so a callback arriving
        /// in between is dropped by the null check in OnData.
        /// </summary>
        public _ISnmpWalkOPCOMEvents_OnDataEventHandler m_OnDataDelegate;
        
        /// <summary>
        /// Cookie returned by Advise, later passed to Unadvise to detach this sink.
        /// </summary>
        public int m_dwCookie;
        
        public void OnData(string strDataName, string strDataType, string strDataValue)
        {
            if ((this.m_OnDataDelegate != null))
            {
                this.m_OnDataDelegate(strDataName, strDataType, strDataValue);
                return;
            }
        }
        internal _ISnmpWalkOPCOMEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnDataDelegate = null;
        }
    }
    
    internal sealed partial class _ISnmpWalkOPCOMEvents_EventProvider : _ISnmpWalkOPCOMEvents_Event, IDisposable
    {
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per added handler, in the order they were added; it is null before Init
        /// runs and after the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means the provider is not initialised, and add_OnData uses this to decide
        /// whether to call Init.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            UCOMIConnectionPoint connectionPoint;
            Guid eventsIid;
            connectionPoint = null;
            // Builds the interface ID used to look up the connection point from a fixed 16-byte
            // table.
            eventsIid = new Guid(new byte[] {
                        187,
                        123,
                        57,
                        25,
                        188,
                        1,
                        245,
                        78,
                        161,
                        135,
                        204,
                        22,
                        3,
                        239,
                        185,
                        205});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
            this.m_ConnectionPoint = ((UCOMIConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnData(_ISnmpWalkOPCOMEvents_OnDataEventHandler handler)
        {
            Object connectionPoint;
            // Locks the provider itself, so concurrent add and remove calls on the same provider
            // run one at a time.
            System.Threading.Monitor.Enter(connectionPoint = this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ISnmpWalkOPCOMEvents_SinkHelper sinkHelper;
                sinkHelper = new _ISnmpWalkOPCOMEvents_SinkHelper();
                int cookie;
                cookie = 0;
                // Every call advises its own sink, so adding the same delegate twice yields two
                // sinks and two callbacks per event.
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnDataDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally
            {
                System.Threading.Monitor.Exit(connectionPoint);
            }
        }
        
        public void remove_OnData(_ISnmpWalkOPCOMEvents_OnDataEventHandler handler)
        {
            Object connectionPoint;
            System.Threading.Monitor.Enter(connectionPoint = this);
            try
            {
                int count;
                // Reached when nothing was ever added, or after the last handler has already been
                // removed.
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                count = this.m_aEventSinkHelpers.Count;
                int i;
                i = 0;
                if ((0 < count))
                {
                    do 
                    {
                        _ISnmpWalkOPCOMEvents_SinkHelper sinkHelper;
                        sinkHelper = ((_ISnmpWalkOPCOMEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality picks the sink, and only the first match in list order
                        // is removed, so a handler added twice must be removed twice.
                        if (((sinkHelper.m_OnDataDelegate != null) 
                                    && sinkHelper.m_OnDataDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal. With two sinks, count is 2, so one
                            // sink remains and the connection point is kept. With one sink, count
                            // is 1 and the code falls through to tear down.
                            if ((count > 1))
                            {
                                break;
                            }
                            // Releasing and nulling both the connection point and the list sends
                            // the next add_OnData back through Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                    while ((i < count));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(connectionPoint);
            }
        }
        
        public _ISnmpWalkOPCOMEvents_EventProvider(object connectionPointContainer)
        {
            // The cast happens here, so an object without the container interface fails at
            // construction rather than on the first subscribe.
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(connectionPointContainer));
        }
        
        public void Dispose()
        {
            // Runs the finalization logic directly, then suppresses the finalizer so it does not
            // run a second time.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
