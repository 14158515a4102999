using System;
using System.Net;
using System.Net.Sockets;

namespace TracerouteOP
{

	//
	// a delegate declaration for raising events
	//
	public delegate void OnDataDelegate(int nHop, int nTime_ms, bool bDetailMessage, bool bTimeout, string strMessage, string strRouterIPAddress, string strRouterName);


	//
	// Main traceroute functionality class
	//
	public class TracerouteFunctionalityClass
	{	
		// event that is raised intermittently to update user interface with latest hop data recieved
		public event OnDataDelegate OnData;

		// Max timeout before the next data sent, in milliseconds
		public int m_nTimeoutMS = 300;

		// Max number of time outs allowed before giving up on the destination
		public int m_nTimeoutSteps = 3;

		// Max number of hops to destination
		public int m_nMaxTTL = 225;

		/// <summary>
		/// Return value GetPackSize uses to signal that the packed length did not match the
		/// expected size.
		/// </summary>
		private const int SOCKET_ERROR = -1;
		/// <summary>
		/// ICMP type 8 is an echo request; routers that drop the packet because its TTL ran out
		/// answer the sender.
		/// </summary>
		private const int ICMP_ECHOQUERY = 8;
		
		/// <summary>
		/// Empty means no router has been recorded for this run. A timeout also resets it, so two
		/// silent hops are never taken as a repeat.
		/// </summary>
		private string m_strLastRouter = "";			// Last router determined so as to avoid endless loop

		//
        public string m_strHostName = "";				// The destination to trace
        /// <summary>
        /// When true, hops are reported by address only and the reverse lookups after each reply
        /// are skipped.
        /// </summary>
        public bool m_bDoNotResolveIPs = false;			// yn flag wether not to resolve ips to names
		/// <summary>
		/// Checked before every hop and every receive attempt. Setting it from another thread ends
		/// the trace, which then raises "ThreadIsTerminated".
		/// </summary>
		public bool m_bThreadStopped = false;				// thread stoptter flag. This will be set to terminate the thread
		/// <summary>
		/// Shared by every hop in a run and reset only at the start of each run, so timeouts add up
		/// across hops rather than per hop.
		/// </summary>
		public int m_nTimeoutStepsIndex = 0;				// counter that keeps track of timeouts so far. This will be compared against nTimeoutSteps


		//
		public int m_nRepeatAfter_seconds;		// time in seconds to repeat the traceroute (to measure network overload, decrease, etc. as time goes by)
		/// <summary>
		/// When false, the outer loop runs once and then marks the thread as stopped.
		/// </summary>
		public bool m_bRepeatTraceroute;		// flag set if the user wishes to repeat the traceroute again and again...

		//
		// Event trigger. Trigger the "OnData" event
		//
		public void OnDataPusher(int nHop, int nTime_ms, bool bDetailMessage, 
			bool bTimeout, string strMessage, 
			string strRouterIPAddress, string strRouterName)
		{
			// if someone is listening to our event, fire it
			if (OnData != null)
			{
				// Raised on the tracing thread, so listeners that update a user interface must
				// hand the call over themselves.
				OnData(nHop, nTime_ms, bDetailMessage, bTimeout, strMessage, strRouterIPAddress, strRouterName);
			}
		}


		//
		// Traceroute routine
		//
		public void TracerouteHost()
		{
// Messages with the text "ThreadIsTerminated" mark the end of this method on every exit path that
// raises events.
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, ">>");
			
			bool bTracerouteComplete = false;
			
			// Outer loop to restart traceroute as necessary
			while (!m_bThreadStopped)
			{
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "Start a new Traceroute run on specified host.");
				
				bTracerouteComplete = false;
				// Cleared for each run so the loop check does not compare against the last router
				// of the previous run.
				m_strLastRouter = "";

				IPHostEntry IPHost;
				IPHostEntry LocalHost;
				int nLength = 0;
				int nStartTime = 0;
				int nResponseTime = 0;
				Socket socket = null;

				// Get target host
				try
				{
					// A name that fails to resolve ends the whole method, even when the trace is
					// set to repeat.
					IPHost = Dns.GetHostByName(m_strHostName);
				}
				catch (Exception ex)
				{
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "<< Host not found. Could not Dns.GetHostByName on " + m_strHostName + ". Try caught: " + ex.Message);
					
					OnDataPusher(0, 0, true, false, "Host not found.", "", "");
					OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");
					return;
				}
				// Only the first resolved address is traced. Port 0 is used because ICMP has no
				// ports.
				IPEndPoint RemoteEp = new IPEndPoint(IPHost.AddressList[0], 0);
				EndPoint Remote = (EndPoint)RemoteEp;

				// Get local host name to be sent as the packet data contents
				LocalHost = Dns.GetHostByName(Dns.GetHostName());
				// ReceiveFrom overwrites this endpoint with the address of whoever answered, which
				// is then reported as the hop.
				IPEndPoint SendFromEp = new IPEndPoint(LocalHost.AddressList[0], 0);
				EndPoint sendFrom = (EndPoint)SendFromEp;
				
				//
				// Create an ICMP packet
				//
				nLength = 0;
				ICMPPacket packet = new ICMPPacket();
				packet.Type = ICMP_ECHOQUERY;
				packet.SubCode = 0;
				// The checksum field must be zero while the checksum is computed over the packed
				// bytes, and is filled in afterwards.
				packet.CheckSum = UInt16.Parse("0");
				// The receive loop compares against this value (45 at byte 24, 0 at byte 25), so
				// both must change together.
				packet.Identifier  = UInt16.Parse("45");
				packet.SequenceNumber = UInt16.Parse("0");
				int nPingData = 32;
				packet.DataContents = new Byte [nPingData];
				
				// Generate our data to send
				for (int i = 0; i < nPingData; i++)
				{
					packet.DataContents[i] = (byte)'#';
				}

				// Figure out how much data to send
				nLength = nPingData + 8;	// 8 (four 16 bit words in the header 8B) + 32 B of data we will send and we will recieve back
				// 8-byte header plus 32 data bytes gives 40 bytes.
				Byte[] byData = new Byte [nLength];	// array of bytes to hold the data we will send

				// Pack our raw packet into 'Data'
				int nPacketSize = 0;
				// The packet is packed twice: first to compute the checksum, then again once the
				// checksum is set.
				nPacketSize = GetPackSize(packet, byData, nLength, nPingData);

				//
				if (nPacketSize == SOCKET_ERROR)
				{					
					OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");

					return;
				}

				double doSize = Convert.ToDouble (nPacketSize);

				// Calculate the checksum for the packet
				double doHalf = System.Math.Ceiling(doSize/2);				
				// Rounds up so an odd length still gives a last word. For 40 bytes this gives 20
				// words.
				int nHalf = Convert.ToInt32(doHalf);

				UInt16 [] arrByPackets = new ushort[nHalf]; // arr [0 .. size/2]	

				// cast our packet into an array
				int nArray = 0;
				for (int i = 0; i < nHalf; i++)
				{
					// Words are read in the same byte order BitConverter used to write the header.
					// The ones' complement sum is therefore consistent with the bytes as sent.
					arrByPackets[i] = BitConverter.ToUInt16(byData, nArray);
					nArray += 2;
				}

				// Finally calculate the checksum
				UInt16 nCheckSum = BuildChecksum(arrByPackets, nHalf);
				packet.CheckSum = nCheckSum;

				// Now that the checksum is correct in the packet, pack it again for transmission
				Byte[] byData2 = new Byte [nLength];
				nPacketSize = GetPackSize(packet, byData2, nLength, nPingData);

				// Bail if the packet can't be prepared correctly
				if (nPacketSize == SOCKET_ERROR)
				{					
					OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");
					return;
				}

				m_nTimeoutStepsIndex = 0;
				string strHostNameLookup = "";
				
				// Loop until we reach the target (or an error of some kind)
				for (int i = 1; i <= m_nMaxTTL; i++)
				{			
					if (CheckIfThreadIsStopped())
						return;
					
					// Receives go into this buffer and 256 bytes covers an IP header plus the
					// reply.
					byte[] RecvBuffer = new byte[256];

					// A new socket is created every time we 
					// choose a remote to send to because we need to change the IP TTL and there
					// MIGHT be another socket option that doesn't require us to create a whole 
					// new socket but setting that option didn't work but I'm sure one exists.

					try
					{
						// A raw ICMP socket usually needs administrator rights. If creation fails
						// here the error is reported and the trace ends.
						// The previous hop's socket is closed before its replacement is created.
						if (socket != null)
							socket.Close();
						socket = new Socket (AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
						// The TTL equals the hop number, so hop i expires at the i-th router,
						// which then reports back.
						socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.IpTimeToLive, i);
						// Set new timeout 
						socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_nTimeoutMS);
						// Without a receive timeout, ReceiveFrom could block forever on a silent
						// hop and the stop flag would never be checked.
						socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_nTimeoutMS);
					}
					catch (Exception ex)
					{
						if (socket != null)
							socket.Close();
						OnDataPusher(0, 0, true, false, "Socket error: " + ex.Message, "", "");
						OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");
						return;
					}
					
					DateTime dtTestInitiated = DateTime.Now;
					nLength = 0;
					
					// Send the packet
					try
					{
						// Get length of the current environment tick count, in milliseconds
						nStartTime = System.Environment.TickCount;
						
						// send the data from socket

						if ((nLength = socket.SendTo(byData2, nPacketSize, 0, Remote)) == SOCKET_ERROR)
						{	
							OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");

							return;
						}

						// Recieve data from external host to newly created socket
						Byte [] RecvData = new Byte[256];
						nLength = 0;
						
						bool bIcmpPacket = false;
						
						int nCurrentTicks = 0;

						// The loop ends on the first handled reply, or once the shared timeout
						// count reaches its limit.
						while (bIcmpPacket == false &&
							m_nTimeoutStepsIndex < m_nTimeoutSteps)
						{
							if (CheckIfThreadIsStopped())
								return;				

							// Get data from the sender
							nLength = socket.ReceiveFrom(RecvBuffer, RecvBuffer.Length, 0, ref sendFrom);
							
							// If we recieved an ICMP response, break out and handle it
							if (RecvBuffer[24] == 45 && RecvBuffer[25] == 0)
							{
								// Is this the same as the last router found? If so, we're
								//  probably about to fall into an endless loop
								if (m_strLastRouter == ((IPEndPoint)sendFrom).Address.ToString())
								{
									// The same router answering twice in a row is taken as the end
									// of the route; the check after the loop raises "One traceroute
									// complete.".
                                    bTracerouteComplete = true;

                                    break;
								}

								// get response time and elapsed time
								nResponseTime = System.Environment.TickCount - nStartTime;

								if (nResponseTime == 0)
								{
									// A reply within the same tick would read as 0 ms, so it is
									// reported as 1 ms.
									nResponseTime = 1;
								}

								// A reply slower than the timeout is reported as a timeout even
								// though an answer arrived.
								if (nResponseTime < m_nTimeoutMS)
								{
									strHostNameLookup = "";

								if (!m_bDoNotResolveIPs)
								{
										// figure out a host name from the ip address
										try
										{
											IPHostEntry hhost = Dns.Resolve(((IPEndPoint)sendFrom).Address.ToString());
											strHostNameLookup = hhost.HostName;
										}
										catch
										{
										}
									}

									// raise event to display the hop data to user
									OnDataPusher(i, nResponseTime, false, false, "", ((IPEndPoint)sendFrom).Address.ToString(), strHostNameLookup);

									// Recorded so the next hop can detect a repeat of this router.
									m_strLastRouter = ((IPEndPoint)sendFrom).Address.ToString();
								}
								else
								{	
									// raise event to notify of a timeout hop
									m_nTimeoutStepsIndex++;
									// Timeout events carry the destination address, not the silent
									// router's address.
									OnDataPusher(i, m_nTimeoutMS, true, true, "Request timed out.", RemoteEp.Address.ToString(), "");
									m_strLastRouter = "";
								}	
							
								// no need to continue inner loop waiting for a response
								bIcmpPacket = true;
								break;
							}
							else	// no ICMP response was recieved (yet if received at all)
							{								
								// With a receive timeout set, ReceiveFrom throws rather than
								// returning -1, which lands in the outer catch as a timeout.
								if (nLength == SOCKET_ERROR)
								{
									// raise event to notify of a unrecoverable socket error (bail)
									OnDataPusher(i, 0, true, false, "Socket Eror.", "", "");
									bIcmpPacket = true;
									
									break;
								}
								else if (nLength > 0)	
								{
									// A response was recieved, but we probably should not be trying to parse it.  
									// Break out of the loop so we can increment and try again.
									if (m_strLastRouter == ((IPEndPoint)sendFrom).Address.ToString())
									{
                                        // As in the matching branch above, the check after the
                                        // loop raises "One traceroute complete.".
                                        bTracerouteComplete = true;
                                        
                                        break;
									}
									
									strHostNameLookup = "";

									// get response time and elapsed time
                                    nResponseTime = System.Environment.TickCount - nStartTime;
									
									if (!m_bDoNotResolveIPs)
									{
										// figure out a host name from the ip address
										try
										{
											IPHostEntry hhost = Dns.Resolve(((IPEndPoint)sendFrom).Address.ToString());
											strHostNameLookup = hhost.HostName;
										}
										catch
										{
										}
									}

									if (nResponseTime == 0)
									{
										nResponseTime = 1;
									}


									if (nResponseTime < m_nTimeoutMS)
									{
										// let the user know of the router step data
										OnDataPusher(i, nResponseTime, false, false, "", ((IPEndPoint)sendFrom).Address.ToString(), strHostNameLookup);

										m_strLastRouter = ((IPEndPoint)sendFrom).Address.ToString();
									}
									else
									{
										// let the user know of the timed out step
										m_nTimeoutStepsIndex++;
										OnDataPusher(i, m_nTimeoutMS, true, true, "Request timed out.", RemoteEp.Address.ToString(), "");
										m_strLastRouter = "";
									}
									
									bIcmpPacket = true;
									
									break;
								}
								else	// if (nLength >= 0) - we kept receiving 0 bytes of data or timeout occurred
								{	
									// A zero-length read is retried until the elapsed ticks pass
									// the timeout.
									nCurrentTicks = System.Environment.TickCount - nStartTime;
									
									// If have not received the response packet, and the max tick 
									// count is lass than the current tick count
									//
									// let the user know the request has timed out on this hop
									if (nCurrentTicks > m_nTimeoutMS)
									{
										m_nTimeoutStepsIndex++;
										OnDataPusher(i, m_nTimeoutMS, true, true, "Request timed out.", RemoteEp.Address.ToString(), "");
										m_strLastRouter = "";
										bIcmpPacket = true;
									}
								}
							}
						}

						// If the remote router IP is the same as the last one, or our receieve buffer was empty again, do not repeat current step again
						if (bTracerouteComplete || m_nTimeoutStepsIndex >= m_nTimeoutSteps)	
						{
							// Also reached when the timeout count hits its limit, so several
							// silent hops end a run early.
							OnDataPusher(0, 0, true, false, "One traceroute complete.", "", "");
							bTracerouteComplete = true;

							break;
						}	
					}
					catch
					{
						// Any exception in sending or receiving, including a receive timeout,
						// counts as one timed-out hop.
						m_nTimeoutStepsIndex++;
						OnDataPusher(i, m_nTimeoutMS, true, true, "Request timed out.", RemoteEp.Address.ToString(), "");
						m_strLastRouter = "";
						
						if (m_nTimeoutStepsIndex >= m_nTimeoutSteps)
						{
							OnDataPusher(0, 0, true, false, "One traceroute complete.", "", "");
							bTracerouteComplete = true;
							break;
						}
					}
				}
				
				// The last hop's socket is closed; earlier ones were closed as each hop began.
				if (socket != null)
					socket.Close();

				if (!(m_bRepeatTraceroute) || m_bThreadStopped)
				{
					m_bThreadStopped = true;
					break;					
				}
				
				// wait for repeating

				// the following loop checks the thread stopper 10x a second to help the loop stop much faster
				for (int i = (m_nRepeatAfter_seconds * 1000); (m_bThreadStopped == false && i > 100); i -= 100)
				{					
					// For example, 5 seconds gives 49 sleeps of 100 ms, about 4.9 s, while a stop
					// request is seen within 100 ms.
					System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(100));
				}

GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "One traceroute completed.");
			}

			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "Traceroute finished.");
			
			// Reached only through the outer loop ending normally; earlier returns raise
			// "ThreadIsTerminated" alone.
			OnDataPusher(0, 0, true, false, "Traceroute finished.", "", "");							

			OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");

GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "<<");
		}


		//
		// Converts our ICMP packet struct to a packed byte array for sending to the remote
		//
		public int GetPackSize(ICMPPacket packet, Byte [] Buffer, int PacketSize, int PingData)
		{
			// Returns the byte count written, or -1 when it differs from PacketSize.
			int result = 0;
			int index = 0;

			// Each of these serve as temporary holders before
			// they get swapped into the buffer array

			Byte[] type = new Byte[1];
			// Fields are copied in ICMP header order: type, code, checksum, identifier, sequence,
			// data.
			type[0] = packet.Type;
			
			Byte[] code = new Byte[1];
			code[0] = packet.SubCode;
				
			// GetBytes writes in machine byte order.
			Byte[] cksum = System.BitConverter.GetBytes(packet.CheckSum);
			Byte[] Id = System.BitConverter.GetBytes(packet.Identifier);
			Byte[] seq = System.BitConverter.GetBytes(packet.SequenceNumber);

			// Copy bytes into our packed holding
			Array.Copy (type, 0, Buffer, index, type.Length);
			index += type.Length;

			Array.Copy (code, 0, Buffer, index, code.Length);
			index += code.Length;
			
			Array.Copy (cksum, 0, Buffer, index, cksum.Length);
			index += cksum.Length;
			
			Array.Copy (Id, 0, Buffer, index, Id.Length);
			index += Id.Length;
			
			Array.Copy (seq, 0, Buffer, index, seq.Length);
			index += seq.Length;

			// Copy the DataContains array into the Buffer at the correct offset
			Array.Copy (packet.DataContents, 0, Buffer, index, PingData);
			index += PingData;

			// Check to see if the index equals expected size

			if (index != PacketSize)
			{
				result = -1;
				return result;
			}

			// Return the number of bytes successfully copied into Buffer
			result = index;
			return result;
		}

        //
        // Calculate packet checksum
        //
        public UInt16 BuildChecksum(UInt16[] buffer, int size)
        {
			// An int holds the sum of up to 32768 16-bit words without overflow.
			int nCheckSum = 0;
			int nStartHere = 0;

			while (size > 0)
			{
				UInt16 tmp = buffer[nStartHere];

				nCheckSum += Convert.ToInt32(buffer[nStartHere]);
				nStartHere++;

				size--;
			}

			// Folds carries back in, e.g. 0x2A5F3 becomes 0x2 + 0xA5F3 = 0xA5F5.
			nCheckSum = (nCheckSum >> 16) + (nCheckSum & 0xffff);
			// A second fold covers a carry produced by the first.
			nCheckSum += (nCheckSum >> 16);
			// The ones' complement of 0xA5F5 is 0x5A0A.
			return (UInt16)~nCheckSum;
		
        }


		//
		// Returns the current DNS server
		//
		protected string GetCurrentDnsServer()
		{
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, ">>");
			
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;
			// DHCP-assigned servers are checked first, then static ones, then each network
			// interface.
			regKey = regKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters");
			string dns="";
			string [] arrdns;
			string strDns;
			// Check for dynamic network

			///////////////////////////////////////
			//////  Registry path: "SYSTEM\CurrentControlSet\Services\Tcpip\Parameters"       --> Under this key, we have two values "DhcpNameServer" and "NameServer"
			///////   Under DhcpNameServer: (note it supports, up to two DNS entries, so we split and get only the first and ingore the rest of IPs.
			///////   Under NameServer: (note it supports, up to two DNS entries, so we split and get only the first and ingore the rest of IPs.
			///////   If the key "NameServer" is empty (i.e. static IP network is assigned to machine) and the key "DhcpNameServer" is empty (i.e. DHCP is not assigned to the machine)
			///////	  Continue reading from this registry path: "System\CurrentControlSet\Services\Tcpip\Parameters\Interfaces"
			///////   Under each key (folder) in this path, read only the data for the key "NameServer"      
			///////////////////////////////////////
			try
			{
				// GetValue returns null for a missing value, so ToString throws and the value is
				// treated as empty.
				strDns = regKey.GetValue("DhcpNameServer").ToString();
			}
			catch
			{
				strDns = "";
			}

			if(strDns!=null && strDns!="")		// dynamic ip (DHCP)
			{
				// Several servers are separated by spaces; only the first is returned.
				arrdns=strDns.Split(" ".ToCharArray());
				dns = arrdns[0];
				regKey.Close();
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "<< DHCP network found.");
			
				return dns;
			}

			// Check for static network
			try
			{
				strDns = regKey.GetValue("NameServer").ToString();
			}
			catch
			{
				strDns = "";
			}
			
			if(strDns!=null && strDns!="")		// static ip (DHCP is not used)
			{
				arrdns=strDns.Split(" ".ToCharArray());
				dns = arrdns[0];
				regKey.Close();
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "<< Static IP network found.");
			
				return dns;
			}
			
			
			regKey.Close();
			regKey=Microsoft.Win32.Registry.LocalMachine;
			regKey	= regKey.OpenSubKey("System\\CurrentControlSet\\Services\\Tcpip\\Parameters\\Interfaces");
			string[] subkeys = regKey.GetSubKeyNames();
			
			for(int i=0; i<subkeys.Length;i++)
			{
				Microsoft.Win32.RegistryKey tmpKey;
				tmpKey = regKey.OpenSubKey(subkeys[i]);
				string strTmpDns;
				try
				{
					strTmpDns = tmpKey.GetValue("NameServer").ToString();
				}
				catch
				{
					strTmpDns = "";
				}
				
				if(strTmpDns!="")
				{
					// Per-interface values are split on commas, unlike the space-separated values
					// above.
					arrdns = strTmpDns.ToString().Split(",".ToCharArray());
					dns=arrdns[0];

					// An empty first entry moves on to the next interface.
					if(dns!="")
					{
						tmpKey.Close();
						break;
					}
				}

				tmpKey.Close();
			}
			
			regKey.Close();

			if(dns!="")
			{
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "<< Static IP network found.");
			
				return dns;
			}
			
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lError, "This computer has no configured DNS Server!");
			// Callers must handle this when no source yields a server.
			throw new Exception("This computer has no configured DNS Server!");
		}


		/// <summary>
		/// Raises "ThreadIsTerminated" itself, so callers only need to return when it yields true.
		/// </summary>
		private bool CheckIfThreadIsStopped()
		{
			// If the thread is signaled to terminate, finish immediately!
			if (m_bThreadStopped)
			{
GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lTraceAll, "Traceroute thread stopped gracefully.");

				// let the test manager know we're done here............
				OnDataPusher(0, 0, true, false, "ThreadIsTerminated", "", "");

				return true;
			}
			return false;
		}

	}
}
