/*
 * Keeps one running copy per identifier and relays text commands from later copies to the first.
 * The constructor tries to create and take a named mutex. Only the process that gets it registers
 * an IPC server channel and publishes itself. A later process's SendCommandToPreviousInstance then
 * calls Run on that published object through a remoting proxy, which raises
 * CommandFromAnotherInstance inside the first process. Release frees the mutex and channel, and
 * only in the owner.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Threading;

namespace nsmmon
{

    public delegate void SingleInstanceEventHandler(object sender,string command);

	#region SingleProgramInstance Class
	public class SingleProgramInstance : MarshalByRefObject , IDisposable	
	{
		public event SingleInstanceEventHandler CommandFromAnotherInstance;
		
		protected string _mutexName = "SingleInstanceTst";
		private Mutex _processSync = null;
		private bool _owned = false;
		protected TcpChannel _channel;
		private IpcChannel _ipcChannel;
		protected string _url;
		protected int _port;

		public SingleProgramInstance(string identifier, int port) 
		{
            try
            {
                _port = port;
                _mutexName += identifier;
                // _owned is true only when this call created the mutex with initial ownership; if
                // the mutex already existed, this process is a later copy.
                _processSync = new Mutex(true, _mutexName, out _owned);
                string portName = String.Format("{0}{1}", _mutexName, _port);
                _url = String.Format("ipc://{0}/{1}", portName, _mutexName);
                // Mono does not share a named mutex between processes, so every copy owns it
                // there; a copy is not the first when an instance already answers at _url.
                if (_owned && PreviousInstanceAnswers())
                    _owned = false;
                if (_owned)
                {
                    IDictionary channelProperties = new Hashtable();
                    channelProperties["portName"] = portName;
                    using (WindowsIdentity currentUser = WindowsIdentity.GetCurrent())
                    {
                        // Setting the current account name as the authorized group limits
                        // connections to processes running as the same user.
                        channelProperties["authorizedGroup"] = currentUser.Name;
                    }
                    _ipcChannel = new IpcChannel(channelProperties, null, null);
                    ChannelServices.RegisterChannel(_ipcChannel);
                    // Publishes this object under the mutex name as its URI, which is the path
                    // part of _url.
                    RemotingServices.Marshal(this, _mutexName);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the caller still decides by IsSingleInstance,
                // which reports _owned.
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.gltError, ex.Message);
            }
		}
		~SingleProgramInstance() 
		{
			Release();
		}
		
		public bool IsSingleInstance 
		{
			get 
			{
				return _owned;
			}
		}

		private void Release()
		{
			// Only the owner holds the mutex and the server channel; clearing _owned makes a
			// second call do nothing.
			if (_owned)
			{
				try
				{
					_processSync.ReleaseMutex();
				}
				catch (ApplicationException)
				{
					// The calling thread (such as the finalizer thread) does not own the mutex;
					// the system frees it when the owning thread ends.
				}
				ChannelServices.UnregisterChannel(_ipcChannel);				
				_owned = false;
			}
		}

		public bool SendCommandToPreviousInstance(string args) 
		{
			try
			{
				// A client channel with default settings exists only for this call and is
				// unregistered afterwards, so a later call can register one again.
				IpcChannel lChannel = new IpcChannel();
				ChannelServices.RegisterChannel(lChannel);
				Object obj = Activator.GetObject(typeof(SingleProgramInstance), _url);
				// If called more than once for the same URL, this method returns the same proxy.
				SingleProgramInstance sip = obj as SingleProgramInstance;
				if (sip != null)
				{
					try
					{
						// Through the proxy, Run executes in the owning process and raises that
						// process's event, not this one's.
						sip.Run(args );
					}
					catch (Exception ex)
					{  
						//no destination  
                        GarreNo.GFILog.LogEntry(GarreNo.GFILogType.gltError, ex.Message);
					}
				}
				ChannelServices.UnregisterChannel(lChannel);
				// Returns true even when the remote call failed, since that failure is caught and
				// logged above; false comes only from a failure in the channel or proxy setup.
				return true;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return false;
		}

        private bool PreviousInstanceAnswers()
        {
            IpcClientChannel lChannel = new IpcClientChannel();
            ChannelServices.RegisterChannel(lChannel);
            try
            {
                SingleProgramInstance sip = (SingleProgramInstance)Activator.GetObject(typeof(SingleProgramInstance), _url);
                return sip.IsSingleInstance;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                ChannelServices.UnregisterChannel(lChannel);
            }
        }

        public void Run(string command)
        {
            OnCommandFromAnotherInstance(this, command );
        }

        // The published object stays connected for the life of the owning process.
        public override object InitializeLifetimeService()
        {
            return null;
        }

        protected virtual void OnCommandFromAnotherInstance(object sender, string command)
        {
            try
            {
                // Does nothing when there is no subscriber. A handler's exception is logged here
                // and does not reach the remote caller.
                if (this.CommandFromAnotherInstance != null)
                    CommandFromAnotherInstance(sender, command);
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.gltError, ex.Message);
            }
        }
		#region IDisposable Members
		public void Dispose()
		{
            Release();
			// Release has already run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
	#endregion
}
