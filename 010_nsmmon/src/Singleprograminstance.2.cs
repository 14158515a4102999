using System;
using System.Collections;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels.Tcp;
using GarreNo;

namespace nsmmon
{
	public delegate void SingleInstanceEventHandler(object sender, string command);
	/// <summary>
	/// Verifies a program is running only in one instance. 
	/// </summary>
	public class SingleProgramInstance : MarshalByRefObject, IDisposable
	{

		/// <summary>
		/// True only in the process that created the mutex; it decides both channel registration
		/// and cleanup.
		/// </summary>
		bool _owned = false;
		Mutex _processSync = null;
		protected string _mutexName = "SingleInstanceTst" ;

		protected TcpChannel _channel = null;
		protected string _url = null;
		protected int _port = 0;

		public event SingleInstanceEventHandler CommandFromAnotherInstance;

		public SingleProgramInstance(string identifier, int port)
		{			
			try
			{
				_port = port;
				_mutexName += identifier;
				// Passing true requests initial ownership, and _owned reports whether it was
				// granted.
				_processSync = new Mutex(true, _mutexName, out _owned);
				_url = string.Format("tcp://127.0.0.1:{0}/{1}", _port, _mutexName);
				if (_owned)
				{
					IDictionary channelProperties = new Hashtable();
					channelProperties["port"] = _port;
					// Binding to loopback keeps the command channel reachable only from this
					// machine.
					channelProperties["bindTo"] = "127.0.0.1";
					channelProperties["secure"] = true;
					channelProperties["impersonate"] = false;
					_channel = new TcpChannel(channelProperties, null, null);					
					// Register the channel.
					ChannelServices.RegisterChannel(_channel);
					// Publishes this object under the mutex name, matching the URI path in _url
					// that other instances connect to.
					RemotingServices.Marshal(this, _mutexName);					
				}
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				if (_owned)
				{
					_processSync.ReleaseMutex();
					_owned = false;
				}
			}
		}
		~SingleProgramInstance()
		{
			// The finalizer thread does not own the mutex, so only the channel is released here.
			if (_owned)
			{
				ChannelServices.UnregisterChannel(_channel);
				_owned = false;
			}
		}
		public override object InitializeLifetimeService()
		{
			return null;
		}
		/// <summary>
		/// Is true if the caller is first instance.
		/// </summary>
		public bool IsSingleInstance
		{
			get { return _owned; }
		}
		private void Release()
		{
			if (_owned)
			{
				// ReleaseMutex must run on the owning thread; Release does nothing when the mutex
				// was never owned.
				_processSync.ReleaseMutex();
				ChannelServices.UnregisterChannel(_channel);
				_owned = false;
			}
		}
		/// <summary>
		/// Give up some commands to another instance.
		/// </summary>
		/// <param name="args">Parameter to give to the other instance.</param>
		/// <returns>True if the command could be sent, otherwise false.</returns>
		public bool SendCommandToPreviousInstance(string args)
		{
			try
			{
				IDictionary clientProperties = new Hashtable();
				clientProperties["secure"] = true;
				// A temporary client channel is registered for this single call and unregistered
				// afterwards.
				TcpClientChannel cl = new TcpClientChannel(clientProperties, null);
				ChannelServices.RegisterChannel(cl);

				object o = Activator.GetObject(typeof(SingleProgramInstance),_url);
				SingleProgramInstance spi = o as SingleProgramInstance;
				if (spi != null)
				{
					try
					{
						// Run executes in the first instance through the remoting proxy and raises
						// its event there.
						spi.Run(args);
					}
					catch (Exception ex)
					{
						LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
					}

				}
				ChannelServices.UnregisterChannel(cl);
				// True means the call was attempted; a failure inside Run is logged but still
				// returns true.
				return true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
				return false;
			}
		}
		/// <summary>
		/// Give some arguments to the other instance making it execute command.
		/// </summary>
		public void Run(string command)
		{
			OnCommandFromAnotherInstance(this, command);
		}

		protected virtual void OnCommandFromAnotherInstance(object sender, string command)
		{
			try
			{
				if (CommandFromAnotherInstance != null)
					CommandFromAnotherInstance(sender, command);
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}
		}

		public void Dispose()
		{
			Release();
			GC.SuppressFinalize(this);
		}
	}
}
