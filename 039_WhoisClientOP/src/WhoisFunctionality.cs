/*
 * Runs one whois lookup over TCP port 43 and reports the outcome only through two events. The
 * constructor normalises the query and reads a receive timeout from settings. Whois then picks a
 * server with FigureOutWhoisServer, unless one was put in m_strWhoisServer beforehand, and
 * resolves it, connects, sends the query, reads until the server closes the connection and raises
 * OnData with the text. Failures are logged and become an OnError message, and the exit paths send
 * the literal "ThreadIsTerminated" through OnData as an end marker that the caller must not treat
 * as response text. Another thread may set m_bThreadStopped; Whois looks at it only between steps,
 * through CheckIfThreadIsStopped.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Resources;
using nsmcrmi;
using GarreNo;

namespace WhoisClientOP
{
	/// <summary>
	/// Summary description for WhoisClientFunctionalityClass.
	/// </summary>
	public class WhoisClientFunctionalityClass
	{
		string m_strRequest = "";
		/// <summary>
		/// Set from outside to cancel a running Whois. It is polled only between steps, so a
		/// blocked Receive keeps waiting until data arrives or the receive timeout runs out.
		/// </summary>
		public bool	m_bThreadStopped = false;
		/// <summary>
		/// Whois server host name or address text. When it is empty, Whois fills it from
		/// FigureOutWhoisServer; setting it before calling Whois skips that detection.
		/// </summary>
		public string m_strWhoisServer = "";
		/// <summary>
		/// Holds the message texts raised through OnError, looked up under the module name set in
		/// the constructor.
		/// </summary>
		protected ResStrings m_resStrings = new ResStrings();
		/// <summary>
		/// Socket receive timeout in milliseconds, 15000 unless the constructor's settings lookup
		/// replaces it. .NET treats a value of 0 as no timeout.
		/// </summary>
		public int m_nTimeout = 15000;

		/// <summary>
		/// Gets response text and, on the exit paths, the "ThreadIsTerminated" end marker.
		/// </summary>
		public event OnDataDelegateWhois	OnData;
		public event OnErrorDelegateWhois	OnError;

		public WhoisClientFunctionalityClass(string p_strRequest)
		{
			m_strRequest = p_strRequest.Trim() + "\r\n";
			if ( m_strRequest.StartsWith("www.") )
			{
				m_strRequest = m_strRequest.Remove(0, 4);
			}

			m_resStrings.SetModule("plwhoisclientop");
			// Keeps the default so that any failure below, such as a missing setting, non-numeric
			// text or an out-of-range number, leaves 15000 ms in place.
			int nOldTimeout = m_nTimeout;
			try
			{
				Settings resConfig = new Settings();
				resConfig.SetModule("plwhoisclientop");
				m_nTimeout = Convert.ToInt32(resConfig.GetString("SocketReceiveFromTimeout").Trim());
			}
			catch
			{
				m_nTimeout = nOldTimeout;
			}
		}

		/// <summary>
		/// Records which step of Whois failed so that the outer catch can pick the message.
		/// CouldNotSolveHost and SocketReceiveFromTimeout get their own messages, and every other
		/// value falls back to the generic query-failed text. SocketReceiveFromTimeout is set for
		/// any Receive exception, not only for timeouts.
		/// </summary>
		internal enum WhoisError
		{
			NoError,
			CouldNotSolveHost,
			SocketReceiveFromTimeout,
			CouldNotCreateSocket,
			CouldNotOpenSocket,
			MiscSocketError
		}
		
		/// <summary>
		/// Runs the whole lookup on the calling thread and returns nothing; network failures are
		/// caught and turned into OnError messages instead of escaping.
		/// </summary>
		public void Whois()
		{
			// CheckIfThreadIsStopped has already raised the stop message and the end marker, so
			// each stop check here only has to return.
			if ( CheckIfThreadIsStopped() )
			{
				return;
			}				
			
			if ( m_strWhoisServer == "" )
			{
				// The query still carries its CRLF at this point; FigureOutWhoisServer trims it
				// off. With true passed, the server comes from the "<last
				// label>.whois-servers.net" lookup.
				m_strWhoisServer = FigureOutWhoisServer(m_strRequest, true);	
			}

			Socket whoisSocket = null;
			IPEndPoint hostEndPoint;
			IPHostEntry hostEntry;

			string strResponse = "";
			// Characters outside 7-bit ASCII are encoded as '?', so a name must already be in
			// ASCII form to be queried as typed.
			Byte[] sendBytes = Encoding.ASCII.GetBytes(m_strRequest);

			WhoisError wError = WhoisError.NoError;

			if ( CheckIfThreadIsStopped() )
			{
				return;
			}				
			
			try
			{
				try
				{
					// When FigureOutWhoisServer returned an address string, resolving it gives
					// back that address without a name lookup.
					hostEntry = Dns.Resolve(m_strWhoisServer);
				}
				catch (Exception resolveerror)
				{
					GFILog.LogEntry(GFILogType.error, "Error. Could not perform DNS resolve for hostname " + m_strWhoisServer + " using this PC's currently configured first DNS Server. Complete error caught by try is " + resolveerror.Message + "..");
					wError = WhoisError.CouldNotSolveHost;
					// Each inner catch logs its own detail, sets wError and rethrows with the
					// original as inner exception, so socket cleanup and user-facing reporting
					// happen once, in the outer catch.
					throw new Exception("Error caught above. Complete error message is: " + resolveerror.Message, resolveerror);
				}

				// Only the first resolved address is tried, on the standard whois port 43. An
				// empty address list throws here and reaches the outer catch with wError still
				// NoError, which gives the generic message.
				hostEndPoint = new IPEndPoint(hostEntry.AddressList[0], 43);

				try
				{
					// The socket is IPv4 only, so the address taken above has to be an IPv4
					// address for Connect to succeed.
					whoisSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				}
				catch (Exception createorerror)
				{
					GFILog.LogEntry(GFILogType.error, "Error. Could not create new Tcp socket. Complete error caught by try is " + createorerror.Message + "..");
					wError = WhoisError.CouldNotCreateSocket;
					throw new Exception("Error caught above. Complete error message is: " + createorerror.Message, createorerror);
				}

				if ( CheckIfThreadIsStopped() )
				{
					return;
				}
				
				try
				{
					// The timeout bounds each Receive call only; Connect and Send are not limited
					// by it.
					whoisSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_nTimeout);
				}
				catch (Exception socketoptionerror)
				{
					GFILog.LogEntry(GFILogType.error, "Error. Could not set Tcp socket timeout. Complete error caught by try is " + socketoptionerror.Message + "..");
					wError = WhoisError.MiscSocketError;
					throw new Exception("Error caught above. Complete error message is: " + socketoptionerror.Message, socketoptionerror);
				}

				try
				{
					whoisSocket.Connect(hostEndPoint);
				}
				catch (Exception conerror)
				{
					GFILog.LogEntry(GFILogType.error, "Error. Could not connect tcp socket to  " + hostEntry.AddressList[0] + ", using port 43. Complete error caught by try is " + conerror.Message + "..");
					wError = WhoisError.CouldNotOpenSocket;
					throw new Exception("Error caught above. Complete error message is: " + conerror.Message, conerror);
				}

				// This path returns without raising OnError, so the caller sees only the end
				// marker.
				if (!whoisSocket.Connected)
				{
					wError = WhoisError.CouldNotOpenSocket;
					OnDataPusher("ThreadIsTerminated");
					GFILog.LogEntry(GFILogType.error, "Error. Socket does not connect, or socket closed connection. Details: remote host is: " + hostEntry.AddressList[0] + ", using port 43. After socket.Connect is called socket.Connected = false..");
					return;
				}

				if ( CheckIfThreadIsStopped() )
				{
					return;
				}
				
				try
				{
					// The flags value 0 is SocketFlags.None.
					whoisSocket.Send(sendBytes, 0);
				}
				catch (Exception senderror)
				{
					GFILog.LogEntry(GFILogType.error, "Error. socket.Send to  " + hostEntry.AddressList[0] + ", using port 43 failed. Complete error caught by try is " + senderror.Message + "..");
					// wError stays NoError here, so the outer catch reports it as a failed query.
					throw new Exception("Error caught above. Complete error message is: " + senderror.Message, senderror);
				}
        
				try
				{
					// Reads 256-byte chunks until Receive returns 0, which happens once the server
					// closes its side; whois servers close after the reply, so this is how the end
					// of the response is found. ASCII is one byte per character, so a chunk
					// boundary never splits a character, and bytes above 127 decode as '?'.
					Byte[] recbytes = new Byte[256];
					int numbytes;
					while ((numbytes = whoisSocket.Receive(recbytes, 0, recbytes.Length, 0)) > 0)
					{
						strResponse += Encoding.ASCII.GetString(recbytes, 0, numbytes);  
					}
				}
				catch (Exception recvproblem)
				{
					GFILog.LogEntry(GFILogType.error, "Error. At least one socket.Receive operation caught error " + recvproblem.Message + "..");
					// Chunks read before the failure stay in strResponse, and the outer catch
					// shows that partial text.
					wError = WhoisError.SocketReceiveFromTimeout;
					throw new Exception("Error caught above. Complete error message is: " + recvproblem.Message, recvproblem);
				}

				// Shutdown comes before Close so both directions end before the handle is
				// released. On exception paths the socket is closed in the outer catch.
				whoisSocket.Shutdown(SocketShutdown.Both);
				whoisSocket.Close();
				whoisSocket = null;

				// The response is complete here, but a stop request still takes precedence and
				// discards it.
				if ( CheckIfThreadIsStopped() )
				{
					return;
				}
				
			}
			catch (Exception generalprobs)
			{
				// whoisSocket is set to null after a normal close, so this closes only a socket
				// left open by an exception.
				if ( whoisSocket != null )
				{
					whoisSocket.Close();
					whoisSocket = null;
				}
				// When the stop flag is set, error messages are suppressed and only the end marker
				// goes out.
				if ( !m_bThreadStopped )
				{
					GFILog.LogEntry(GFILogType.error, "Error. An error appeared in the operations of determining Whois server's IP address, sending over a tcp socket whois request or receiving whois query results over a tcp socket. Try caught error " + generalprobs.Message + ". Check the above logs for more information..");
					if ( wError == WhoisError.CouldNotSolveHost )
					{
						GFILog.LogEntry(GFILogType.error, "Error. Could not resolve host {0}..", m_strWhoisServer);
						OnErrorPusher(m_resStrings.GetFormatedString("IDS_CouldNotResolve", m_strWhoisServer));
					}
					else if ( wError == WhoisError.SocketReceiveFromTimeout )
					{
						GFILog.LogEntry(GFILogType.error, "Error. Timeout receivig data from {0}. Your current socket receive from timeout is {1}..", m_strWhoisServer, m_nTimeout);
						//There might be some data. In order to present some info to the user, we try to show what we have recievec so far.
						try
						{
							// Partial data is raised before the timeout error; a handler exception
							// here is swallowed so that the error and the end marker still follow.
							OnDataPusher(strResponse);
						}
						catch
						{
						}
						OnErrorPusher(m_resStrings.GetString("IDS_TimeoutReceivingData"));
					}
					else
						OnErrorPusher(m_resStrings.GetFormatedString("IDS_CouldNotQuery", m_strWhoisServer));
				}
				// Sent whether or not the stop flag is set, so this path always ends with the
				// marker.
				OnDataPusher("ThreadIsTerminated");
				return;
			}
			if ( CheckIfThreadIsStopped() )
			{
				return;
			}				

			// Response text and end marker arrive as two separate OnData calls, in this order.
			OnDataPusher(strResponse);
			OnDataPusher("ThreadIsTerminated");
		}

		/// <summary>
		/// Chooses a whois server for the request. With bUseNewMethod true it returns an address
		/// string when the guessed host resolves, or a host name otherwise. With false it returns a
		/// host name from a fixed table tested in order, where the first match wins.
		/// </summary>
		private string FigureOutWhoisServer(string request, bool bUseNewMethod)
		{
			request = request.Trim().ToLower();

			if ( bUseNewMethod )
			{
				/*
				We're operating by taking the TLD (last) side of a domain name such as http://www.dot.com (say) and figure out 
				the most problably name of the receiving whois server.
				In the above case if we wouldn't find any errors along the execution, after this first step whoisserver should be 
				com.whois-servers.net. To determine weather it indeed resolves or not, we're implementing the second step.
				*/
				
				//Detemine where the request is from based on what TLD it ends, such as request.EndsWith(".xxx")
				string[] strRequestBitsParts = request.Split('.');
				string strFirstGuessParrentZoneTld = "";
				try
				{
					if ( strRequestBitsParts.Length > 0 )
					{
						// Example: "mail.example.org" splits into "mail", "example" and "org",
						// giving "org.whois-servers.net". A request with no dots uses the whole
						// request as the label.
						strFirstGuessParrentZoneTld = strRequestBitsParts[(strRequestBitsParts.Length - 1)] + ".whois-servers.net";
					}
					else
					{
						strFirstGuessParrentZoneTld = "com.whois-servers.net";
					}
				}
				catch
				//Sets it to the default value in the case of a problem durring the parsing
				{ 
					strFirstGuessParrentZoneTld = "com.whois-servers.net"; 
				}	
				
				try
				{
					//We do some precautions in the case that DNS GetHostByName returned value is empty for some odd reason
					//To be sure that we're initialized, set the IPHostEntry's value to null.
					IPHostEntry IPparentzonetld = null;

					// A blocking DNS lookup. Returning the first address as text makes Whois
					// connect to that address; any lookup failure returns the .com server name,
					// which Whois then resolves itself.
					IPparentzonetld = Dns.GetHostByName(strFirstGuessParrentZoneTld);
					if ( IPparentzonetld.AddressList.Length > 0 )
					{
						string strIPofParentZone = IPparentzonetld.AddressList[0].ToString().Trim();
						return strIPofParentZone;
					}
					else
					//We seth it to the value prior to testing with Dns.GetHostByName
					{
						return strFirstGuessParrentZoneTld;
					}
				}
				catch
				{
					return "com.whois-servers.net";
				}
			}
			else
			{
				// IndexOf(...) == 0 is a starts-with test on the lowercased request for address
				// prefixes, while CheckRegex finds its pattern anywhere in the request, not only
				// at the end. Because the chain stops at the first match, a broader pattern placed
				// earlier takes precedence over a narrower one placed later.
				string strHostNameAllocationAuthority;

				//European (/e.g./ BE/NL) allocations.
				if (request.IndexOf("24.132") == 0 || request.IndexOf("24.133") == 0 || request.IndexOf("24.134") == 0 || request.IndexOf("24.135") == 0) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}
				else if (request.IndexOf("62.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}
				else if (request.IndexOf("193.") == 0 || request.IndexOf("194.") == 0 || request.IndexOf("195.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}
				else if (request.IndexOf("212.") == 0 || request.IndexOf("213.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}  
				else if (request.IndexOf("213.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.aunic.net";
				}		

						// Asian-Pacific allocations.
				else if (request.IndexOf("24.192") == 0 || request.IndexOf("24.193") == 0 || request.IndexOf("24.194") == 0 || request.IndexOf("24.194") == 0 || request.IndexOf("24.135") == 0) 
				{
					strHostNameAllocationAuthority = "whois.apnic.net";
				}
				else if (request.IndexOf("61.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.apnic.net";
				}  
				else if (request.IndexOf("169.2") == 0) 
				{
					strHostNameAllocationAuthority = "whois.apnic.net";
				}				
				else if (request.IndexOf("202.") == 0 || request.IndexOf("203") == 0) 
				{
					strHostNameAllocationAuthority = "whois.apnic.net";
				}  
				else if (request.IndexOf("210.") == 0 || request.IndexOf("211") == 0) 
				{
					strHostNameAllocationAuthority = "whois.apnic.net";
				}  
				else if (request.IndexOf("192.72.") == 0) 
				{
					strHostNameAllocationAuthority = "whois.iii.org.tw";
				}		

						//All other IPv4 space goes to the InterNIC for now.
				else if (IPSplit(request)) 
				{
					strHostNameAllocationAuthority = "whois.arin.net";
				}		
				else if (CheckRegex("\\.6bone", request)) 
				{
					strHostNameAllocationAuthority = "whois.6bone.net";
				}
				else if (CheckRegex("\\.gb.com", request) || CheckRegex("\\.gb.net", request) || CheckRegex("\\.uk.com", request) || CheckRegex("\\.uk.net", request)) 
				{
					strHostNameAllocationAuthority = "whois.nomination.net";
				}  
				else if (CheckRegex("\\.com", request) || CheckRegex("\\.org", request) || CheckRegex("\\.edu", request) || CheckRegex("\\.net", request)) 
				{
					strHostNameAllocationAuthority = "whois.networksolutions.com";
				}		
				else if (CheckRegex("\\.gov", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.gov";
				}		
				else if (CheckRegex("\\.int", request)) 
				{
					strHostNameAllocationAuthority = "whois.isi.edu";
				}
				else if (CheckRegex("\\.mil", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.mil";
				}		 

						//TLD specific whois servers
				else if (CheckRegex("\\.ac", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.ac";
				}
				else if (CheckRegex("\\.ad", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.al", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.am", request)) 
				{
					strHostNameAllocationAuthority = "whois.amnic.net";
				}     
				else if (CheckRegex("\\.as", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.as";
				}      
				else if (CheckRegex("\\.at", request)) {
					strHostNameAllocationAuthority = "whois.univie.ac.at";
				}     
				else if (CheckRegex("\\.net\\.au", request)) {
					strHostNameAllocationAuthority = "whois.connect.com.au";
				}    
				else if (CheckRegex("\\.au", request)) 
				{
					strHostNameAllocationAuthority = "whois.aunic.net";
				}      
				else if (CheckRegex("\\.az", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ba", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.be", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.bq", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}     
				else if (CheckRegex("\\.by", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.br", request)) {
					strHostNameAllocationAuthority = "whois.nic.br";
				}      
				else if (CheckRegex("\\.ca", request)) {
					strHostNameAllocationAuthority = "whois.cdnnet.ca";
				}      
				else if (CheckRegex("\\.cc", request)) {
					strHostNameAllocationAuthority = "whois.nic.cc";
				}      
				else if (CheckRegex("\\.ch", request)) {
					strHostNameAllocationAuthority = "whois.nic.ch";
				}      
				else if (CheckRegex("\\.ck", request)) {
					strHostNameAllocationAuthority = "whois.ck-nic.org.ck";
				}      
				else if (CheckRegex("\\.ac\\.cn", request)) {
					strHostNameAllocationAuthority = "whois.cnc.ac.cn";
				}   
				else if (CheckRegex("\\.cn", request)) {
					strHostNameAllocationAuthority = "whois.cnnic.net.cn";
				}    
				else if (CheckRegex("\\.uk\\.co", request)) 
				{
					strHostNameAllocationAuthority = "whois.uk.co";
				}      
				else if (CheckRegex("\\.co", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.cy", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.cz", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.de", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.dk", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.dz", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ee", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.eg", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.es", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.fi", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.fo", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.fr", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.fr";
				}      
				else if (CheckRegex("\\.ga", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.gb", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ge", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.gl", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.gm", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.gr", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.hk", request)) {
					strHostNameAllocationAuthority = "whois.hknic.net.hk";
				}      
				else if (CheckRegex("\\.hr", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.hu", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ba", request))     {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ie", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.il", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.in", request)) 
				{
					strHostNameAllocationAuthority = "whois.ncst.ernet.in";
				}      
				else if (CheckRegex("\\.is", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.it", request)) {
					strHostNameAllocationAuthority = "whois.nic.it";
				}      
				else if (CheckRegex("\\.jo", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.jp", request)) {
					strHostNameAllocationAuthority = "whois.nic.ad.jp";
				}      
				else if (CheckRegex("\\.kr", request)) {
					strHostNameAllocationAuthority = "whois.krnics.net";
				}      
				else if (CheckRegex("\\.li", request)) {
					strHostNameAllocationAuthority = "whois.nic.li";
				}      
				else if (CheckRegex("\\.lk", request)) {
					strHostNameAllocationAuthority = "whois.nik.lk";
				}      
				else if (CheckRegex("\\.lt", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.lu", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.lv", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ma", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.mc", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.md", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.mk", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.mm", request)) {
					strHostNameAllocationAuthority = "whois.nic.mm";
				}      
				else if (CheckRegex("\\.mt", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.mx", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.mx";
				}      
				else if (CheckRegex("\\.nl", request)) 
				{
					strHostNameAllocationAuthority = "whois.domain-registry.nl";
				}      
				else if (CheckRegex("\\.no", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.nu", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.nu";
				}      
				else if (CheckRegex("\\.nz", request)) {
					strHostNameAllocationAuthority = "tardis.patho.gen.nz";
				}    
				else if (CheckRegex("\\.pl", request)) 
				{
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.pk", request)) {
					strHostNameAllocationAuthority = "whois.pknic.net.pk";
				}    
				else if (CheckRegex("\\.pt", request)) {
					strHostNameAllocationAuthority = "whois.dns.pt";
				}      
				else if (CheckRegex("\\.ro", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ru", request)) {
					strHostNameAllocationAuthority = "whois.ripn.net";
				}      
				else if (CheckRegex("\\.se", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic-se.se";
				}      
				else if (CheckRegex("\\.sg", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.net.sg";
				}    
				else if (CheckRegex("\\.sh", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.sh";
				}      
				else if (CheckRegex("\\.sk", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.sm", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.su", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.th", request)) 
				{
					strHostNameAllocationAuthority = "whois.thnic.net";
				}      
				else if (CheckRegex("\\.tj", request)) 
				{
					strHostNameAllocationAuthority = "whois.nic.tj";
				}      
				else if (CheckRegex("\\.tn", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}    
				else if (CheckRegex("\\.to", request)) {
					strHostNameAllocationAuthority = "whois.tonic.to";
				}      
				else if (CheckRegex("\\.tr", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.tw", request)) {
					strHostNameAllocationAuthority = "whois.twnic.net";
				}      
				else if (CheckRegex("\\.ua", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.ac\\.uk", request)) {
					strHostNameAllocationAuthority = "whois.jas.net";
				}   
				else if (CheckRegex("\\.uk", request)) {
					strHostNameAllocationAuthority = "whois.nic.uk";
				}      
				else if (CheckRegex("\\.us", request)) 
				{
					strHostNameAllocationAuthority = "whois.isi.edu";
				}      
				else if (CheckRegex("\\.va", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.yu", request)) {
					strHostNameAllocationAuthority = "whois.ripe.net";
				}      
				else if (CheckRegex("\\.za", request)) 
				{
					strHostNameAllocationAuthority = "whois.frd.ac.za";
				}    
				else 
				{
				//		The default TLD is .com, if wasn't one of these, it might be a valid InterNIC TLD, e.g. .aero or .biz
					strHostNameAllocationAuthority = "whois.networksolutions.com";
				}

				return strHostNameAllocationAuthority;
			}
		}

		/*
		 * IPSplit - Check to see if the IP has proper octets
		 */
		private bool IPSplit(string ip) {
			bool b = true;
			string regPat = ".";
			char[] regPatC = regPat.ToCharArray();
			string[] ipparts = null;
			try {
				ipparts = ip.Split(regPatC);
				if (ipparts.Length != 4) {
					return false;
				}
				for (int i = 0; i <= 3; i++) {
					if (ipparts[i] == "") {
						return false;
					}
					string x = ipparts[i];
					for (int y = 0; y<x.Length; y++) {
						char c = x[y];
						if (!(Char.IsDigit(c))) {
							return false; 
						}
					}
					// String.Compare orders the parts as text, not as numbers. Example: "10"
					// compares below "255" because '1' sorts before '2'.
					if (String.Compare(ipparts[i], "0") < 0 || String.Compare(ipparts[i], "255") > 0) {
						return false;
					}
				}
			}
			catch {
				return false;
			}
			return b;
		}   

		/// <summary>
		/// Builds a new, unanchored Regex on each call, so the match succeeds wherever the pattern
		/// occurs: "\\.com" matches both "a.com" and "a.community.org".
		/// </summary>
		private bool CheckRegex(string ToFind, string FindIn) 
		{
			Regex findit = new Regex(ToFind);
			Match matchit = findit.Match(FindIn);
			return matchit.Success;
		}

		/// <summary>
		/// Raises OnData if a handler is attached; with none, the text is dropped. Handlers run
		/// synchronously on the thread running Whois, so a slow handler delays the lookup.
		/// </summary>
		public void OnDataPusher(string strResponse)
		{
			if (OnData != null)
			{
				OnData(strResponse);
			}
		}

		/// <summary>
		/// Raises OnError if a handler is attached, otherwise drops the message; it runs
		/// synchronously like OnDataPusher.
		/// </summary>
		public void OnErrorPusher(string strMessage)
		{
			if (OnError != null)
			{
				OnError(strMessage);
			}
		}

		/// <summary>
		/// Returns true when a stop was requested, after logging it and raising the stop message
		/// and the end marker. Each call made while the flag is set raises those events again, so
		/// callers return on the first true.
		/// </summary>
		private bool CheckIfThreadIsStopped()
		{
			if ( m_bThreadStopped )
			{
				GFILog.LogEntry(GFILogType.error, "The operational thread found out it should return gracefully. Stopping thread..");
				OnErrorPusher(m_resStrings.GetString("IDS_OperationStopped"));
				OnDataPusher("ThreadIsTerminated");
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Handler signature for OnData, which gets response text or the "ThreadIsTerminated" marker.
	/// </summary>
	public delegate void OnDataDelegateWhois(string strResponse);
	/// <summary>
	/// Handler signature for OnError, which gets a message text taken from the resource strings.
	/// </summary>
	public delegate void OnErrorDelegateWhois(string strMessage);
}
