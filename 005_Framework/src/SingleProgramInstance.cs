using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Security.Permissions;
using System.Runtime.Remoting.Channels.Tcp;
using GarreNo;

namespace Framework
{
	//Defines a delegate for handling events from over the channel.
	public delegate void SingleInstanceEventHandler(Object sender, string command);
	
	/// <summary>
	/// 
	/// This class enforces that only a single instance of a particular
	/// process can run concurrently. If a second process is created,
	/// it will chain off the process that started first
	/// 
	/// Implementing Process:
	/// 
	/// if (instance.IsSingleInstance)
	/// {
	///		Application.Run(new StartupForm(args));
	/// }
	///	
	/// </summary>
	public class SingleProgramInstance: MarshalByRefObject, IDisposable
	{
		private Mutex _processSync;
		private bool _owned = false;
		protected TcpChannel _channel;
		protected string _url;
		protected string _mutexName = "SingleInstanceTst";
		protected int _port;

		//Defines a particular message type that will be received over the channel
		public event SingleInstanceEventHandler CommandFromAnotherInstance;

		/// <param name="port">
		///		The port on which this instance will listen for messages from other instances
		/// </param>
		public SingleProgramInstance( string identifier , int port ) 
		{
   			try
			{

				_port     = port;
				_mutexName = _mutexName + identifier;
			
				//Try to create or reopen the mutex that is used 
				//to test for a running process.
				_processSync   = new Mutex( true , _mutexName , out _owned );

			     //The url that is used to connect to the existing instance.
			     _url = string.Format( "tcp://127.0.0.1:{0}/{1}" , _port , _mutexName );                
				//If owns this process, i.e. first instance, 
				//register remoting using RemotingConfiguration.  
				//In addition to the channel registration the object itself
				//must be marshalled.  This can happen automatically if the
				//object derives from the System.MarshalByRefObject class...
				if ( _owned )
				{
					IDictionary channelProperties = new Hashtable();
					channelProperties["port"] = _port;
					channelProperties["bindTo"] = "127.0.0.1";
					channelProperties["rejectRemoteRequests"] = true;

					BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
					serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

					_channel = new TcpChannel( channelProperties , null , serverProvider );
					ChannelServices.RegisterChannel( _channel );
					RemotingServices.Marshal( this , _mutexName );
				}
			}
			catch(System.Exception exc)
			{
				// Mono does not share a named mutex between processes, so there every start owns
				// it. The port is shared: when another instance already listens on it, this start
				// is not the first.
				if ( _channel == null )
					_owned = false;
				GFILog.LogEntry(GFILogType.Error,exc.Message);
			}

		}

		~SingleProgramInstance()
		{
			Release();
		}

		/// <summary>
		///		The marshalled object lives as long as the process; with the default lease it
		///		would be disconnected after five idle minutes and later starts could not reach it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <value>
		///		Indicates in this is the first instance of the Remoting process
		/// </value>
		public bool IsSingleInstance
		{
			get { return _owned; }
		}


		/// <summary>
		///		Releases all resources of the process and disconnects
		///		from the signaling channel
		/// </summary>
		private void Release()
		{
			//Release resources and unregister channel if this
			//is the first instance of the application
			if ( _owned )
			{
				try
				{
					_processSync.ReleaseMutex();
				}
				catch ( ApplicationException )
				{
					// The finalizer thread does not own the mutex; it is freed when its owner ends.
				}
				ChannelServices.UnregisterChannel( _channel );
				_owned = false;
			}
		}
		
		/// <summary>
		///		Sends the commandline arguments from a previous submission to
		///		the waiting instance of the process
		/// 
		///		The current instance can then respond to the command or perform
		///		some action
		/// </summary>
		public bool SendCommandToPreviousInstance( string args )
		{
			try
			{
				TcpChannel channel = new TcpChannel();
				ChannelServices.RegisterChannel( channel );
                
				//Create a client by connecting to the WkoObject 
				//which lives in the first instance as a singleton.  
				//Therefore all clients are communicating
				//with this one object
				object objFirstInstance = Activator.GetObject( typeof ( SingleProgramInstance ) , _url );

				//Call a method on the object that lives in the first instance.
				SingleProgramInstance instanceToCallfrom = objFirstInstance as SingleProgramInstance;
				if ( instanceToCallfrom != null )
				{
					try
					{
						instanceToCallfrom.Run( args );
					}
					catch(System.Exception exc)
					{
						GFILog.LogEntry(GFILogType.Error,exc.Message);
					}
				}


				ChannelServices.UnregisterChannel( channel );
				return true;
			}
			catch(Exception e)
			{
				Trace.WriteLine( e );
			}
			return false;
		}

		/// <summary>
		/// 
		///		Used to call a method on the remoting object that resides in the 
		///		first process (the process that will be doing the waiting)
		///		handles
		/// 
		/// </summary>
		public void Run( string command )
		{
			OnCommandFromAnotherInstance( this , command );
		}


		/// <summary>
		/// 
		///		Fires the CommandFromAnotherInstance Event if there any
		///		EventHanlder registed with CommandFromAnotherInstance
		/// 
		/// </summary>
		protected virtual void OnCommandFromAnotherInstance( object sender , string command )
		{
			try
			{
				if ( CommandFromAnotherInstance != null )
					CommandFromAnotherInstance( sender , command );
			}
			catch(System.Exception exc)
			{
				GFILog.LogEntry(GFILogType.Error,exc.Message);
			}
		}
		/// <summary>
		/// Releases all the resources owned by the SingleProgramInstance class.
		/// </summary>
		public void Dispose()
		{
			Release();
			System.GC.SuppressFinalize(this);
		}

	}
}
