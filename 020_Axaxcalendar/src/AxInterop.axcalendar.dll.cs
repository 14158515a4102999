/*
 * Hosts a COM calendar control, identified by its CLSID, inside Windows Forms and exposes it
 * through .NET methods and events. AxHost calls AttachInterfaces to store the control's interface
 * in ocx, and CreateSink then connects an event sink to it; DetachSink breaks that connection.
 * Each public method checks ocx and passes its arguments through unchanged, so none of them work
 * until the control has been created. Events travel the other way: the COM control calls the
 * multicaster, which calls the host's internal Raise methods, which fire the .NET events with the
 * host as sender.
 */
namespace Axaxcalendar
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Represents the AxCalendarActiveXControl ActiveX control.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{0deb30c2-004d-4ae2-a307-8864cf8d1ca8}")]
    [DefaultEventAttribute("OnChanged")]
    [DesignTimeVisibleAttribute(true)]
    public class AxCalendarActiveXControl : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, and every forwarding method throws
        /// InvalidActiveXStateException while it is null.
        /// </summary>
        private axcalendar._DCalendarActiveXControl ocx;
        
        /// <summary>
        /// COM event sink, created in CreateSink with this host as its parent.
        /// </summary>
        private AxCalendarActiveXControlEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection to the control's event interface; DetachSink calls Disconnect on it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxCalendarActiveXControl() : 
                base("0deb30c2-004d-4ae2-a307-8864cf8d1ca8")
        {
            // Registers AboutBox as the handler AxHost uses when it is asked to show the control's
            // about box.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Occurs when the value of the ActiveX property changes.
        /// </summary>
        public event System.EventHandler OnChanged;
        
        /// <summary>
        /// Occurs when the state changes.
        /// </summary>
        public event System.EventHandler ReadyStateChange;
        
        /// <summary>
        /// AboutBox Delegate
        /// </summary>
        public virtual void AboutBox()
        {
            // Calling this before the control is created throws instead of dereferencing a null
            // ocx.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Calls the ActiveX object method SetWindowEnabled.
        /// </summary>
        public virtual void SetWindowEnabled(short enabled)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetWindowEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetWindowEnabled(enabled);
        }
        
        /// <summary>
        /// Calls the ActiveX object method GetSelection.
        /// </summary>
        public virtual short GetSelection(short hour, short day)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetSelection(hour, day);
        }
        
        /// <summary>
        /// Calls the ActiveX object method SetSelection.
        /// </summary>
        public virtual void SetSelection(short hour, short day, short selected)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSelection(hour, day, selected);
        }
        
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxCalendarActiveXControlEventMulticaster(this);
                // Subscribes the multicaster to _DCalendarActiveXControlEvents on ocx, so this
                // depends on AttachInterfaces having set ocx first; if anything throws, the
                // exception is discarded and no events reach the .NET handlers.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(axcalendar._DCalendarActiveXControlEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // Any exception from disconnecting is discarded, including the one thrown when
                // CreateSink never assigned cookie.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object from GetOcx does not implement _DCalendarActiveXControl, the cast
                // throws and the catch leaves ocx null, so later method calls throw
                // InvalidActiveXStateException.
                this.ocx = ((axcalendar._DCalendarActiveXControl)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        internal void RaiseOnOnChanged(object sender, System.EventArgs e)
        {
            // The event is null when no handler is subscribed, and in that case the COM
            // notification is dropped.
            if ((this.OnChanged != null))
            {
                this.OnChanged(sender, e);
            }
        }
        
        internal void RaiseOnReadyStateChange(object sender, System.EventArgs e)
        {
            if ((this.ReadyStateChange != null))
            {
                this.ReadyStateChange(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Handles event multicasting.
    /// </summary>
    public class AxCalendarActiveXControlEventMulticaster : axcalendar._DCalendarActiveXControlEvents
    {
        /// <summary>
        /// Host whose internal Raise methods receive every event this sink handles.
        /// </summary>
        private AxCalendarActiveXControl parent;
        
        public AxCalendarActiveXControlEventMulticaster(AxCalendarActiveXControl parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// This delegates the event to the AxHost wrapper.
        /// </summary>
        public virtual void OnChanged()
        {
            System.EventArgs e = new System.EventArgs();
            // Passes the host, not the multicaster, as sender, so handlers see the control they
            // subscribed to.
            this.parent.RaiseOnOnChanged(this.parent, e);
        }
        
        /// <summary>
        /// This delegates the event to the AxHost wrapper.
        /// </summary>
        public virtual void ReadyStateChange()
        {
            System.EventArgs e = new System.EventArgs();
            // Uses the same path for the ready-state notification, and the EventArgs carries no
            // data.
            this.parent.RaiseOnReadyStateChange(this.parent, e);
        }
    }
}
