/*
 * A POP3 checker, exposed to COM, that connects to one server over plain TCP or an SSL socket and
 * logs in. It then either compares the mailbox's message count with a threshold or searches the
 * messages for a given subject. Callers configure it through SetPop3Server, SetAuthentication,
 * SetMailCount or the properties, then call StartPop3Check or CheckEmailRouteMessage. Each run
 * goes through Connect, POP3Authenticate, then STAT, RETR and DELE commands, and ends in
 * Disconnect. Results are integer codes, 1 for success and a negative value naming the failing
 * step, with a localized or server text left in Explanation. m_bEnableSSL decides which of the two
 * socket fields every command uses, and the APOP key read from the greeting is shared between
 * Connect and POP3Authenticate.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Reflection;

using Org.Mentalis.Security.Ssl;
using Org.Mentalis.Security.Certificates;
using nsmcrmi;

namespace InetProtocols.Protocols.POP3
{
	/// <summary>
	/// Summary description for POP3.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None),
	ProgId("InetProtocols.Protocols.POP3.POP3_Client"),
	Guid("D598F2D6-2794-4a51-B481-F86EA242D579")]
	public class POP3_Client : IPOP3_Client
	{	
		/// <summary>
		/// Server, port and receive timeout are read by Connect. m_bEnableSSL is also read by every
		/// command to choose between m_SecureSocket and m_Socket, so it should not change while a
		/// session is open.
		/// </summary>
		private string     m_sServer;
		private int        m_iPort;
		private int        m_iTimeout;
		private bool       m_bEnableSSL;

		/// <summary>
		/// Gates the login step in StartPop3Check. SetAuthentication and SetMailCount both turn it
		/// on, since a STAT count needs a logged-in session.
		/// </summary>
		private bool       m_bAuthenticate;
		private string     m_sUsername;
		private string     m_sPassword;

		/// <summary>
		/// SetMailCount stores the operator trimmed and upper-cased so that it matches the case
		/// labels in CheckMailThreshold. m_sExplanation carries the text for the latest result.
		/// </summary>
		private string     m_sOperator;
		private int        m_iMailsThreshold;
		private string     m_sExplanation;
		/// <summary>
		/// Resource lookup for the localized explanation texts, bound to a module in the
		/// constructor.
		/// </summary>
		private ResStrings m_Res;

		/// <summary>
		/// Only one of m_Socket and m_SecureSocket is used per session, as chosen by m_bEnableSSL.
		/// m_Connected stops Connect from opening a second connection, and Disconnect clears both
		/// flags.
		/// </summary>
		private Socket       m_Socket;
		private SecureSocket m_SecureSocket;
		private bool         m_Connected;
		private bool         m_Authenticated;

		/// <summary>
		/// Timestamp taken from the server greeting with its angle brackets, or empty. A non-empty
		/// value makes POP3Authenticate try APOP first.
		/// </summary>
		private String     m_APOPHashKey;

		/// <summary>
		/// When set, Connect fails with -19 unless OnVerify recorded CertificateStatus.Ok for the
		/// SSL chain.
		/// </summary>
		private bool m_bCheckCertificate = false;
		private CertificateStatus m_CertificateStatus;
		
		/// <summary>
		/// Set by SetMailCount. StartPop3Check compares the STAT count only if both this flag and
		/// m_bAuthenticate are true.
		/// </summary>
		private bool m_bCheckMailCount = false;
		
		/// <summary>
		/// Debug logging switch. Nothing in this class sets it to true, so as shown CustomLogEntry
		/// writes nothing and the constructor leaves m_sCustomLogPath unset.
		/// </summary>
		private bool       m_bCustomDebugMode = false;
		private string     m_sCustomLogPath;
		private string     m_sCustomLogFile = "\\POP3Debug.txt";
		private StreamWriter m_LogStream;

		public POP3_Client()
		{
			if (m_bCustomDebugMode)
			{
				// The log directory is taken from the executing assembly's CodeBase, which is a
				// URI. Substring(6) drops its first six characters so the rest can serve as a
				// local path.
				m_sCustomLogPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Substring(6);
			}
			
			// Explanation texts are looked up by ID in this module, so the module must be set
			// before any GetString call.
			m_Res = new nsmcrmi.ResStrings();
			m_Res.SetModule("impl_pop3check");
		}
		
		/// <summary>
		/// Appends one timestamped line per call, opening and closing the file each time. The lock
		/// keeps concurrent calls on the same instance from writing at once.
		/// </summary>
		private void CustomLogEntry(string sMessage)
		{
			lock (this)
			{
				if (m_bCustomDebugMode)
				{
					m_LogStream = new StreamWriter((m_sCustomLogPath + m_sCustomLogFile), true);
					m_LogStream.WriteLine("{0},{1}", System.DateTime.Now.ToString(), sMessage);
					m_LogStream.Close();
				}
			}
		}
		
		/// <summary>
		/// Only stores values; nothing connects until one of the check methods runs.
		/// </summary>
		public void SetPop3Server(string sServer, int iPort, int iTimeout, bool bEnableSSL, bool bCheckCertificate)
		{
			m_sServer 				= sServer;
			m_iPort 				= iPort;
			m_iTimeout 				= iTimeout;
			m_bEnableSSL 			= bEnableSSL;
			m_bCheckCertificate 	= bCheckCertificate;
		}
		
		public void SetAuthentication(string sUsername, string sPassword)
		{
			m_bAuthenticate 		= true;
			m_sUsername 			= sUsername;
			m_sPassword 			= sPassword;
		}
		
		/// <summary>
		/// Enabling a count check also enables login. The operator is normalized here, so "
		/// lessThan " becomes "LESSTHAN".
		/// </summary>
		public void SetMailCount(string sOperator, int iMailsThreshold)
		{
			m_bAuthenticate 		= true;
			m_bCheckMailCount 		= true;
			m_sOperator 			= sOperator.Trim().ToUpper();
			m_iMailsThreshold 		= iMailsThreshold;
		}
		
		/// <summary>
		/// Runs one complete check and returns 1 on success or a negative code. The codes are -14
		/// for a missing username, -13 when the count fails the threshold, the codes of Connect,
		/// POP3Authenticate or GetNumberOfMailsFound, or Disconnect's result. iNumberOfMailsFound
		/// stays -1 unless STAT succeeded.
		/// </summary>
		public int StartPop3Check(ref int iNumberOfMailsFound)
		{
			iNumberOfMailsFound 	= -1;
			int iRetVal 			= 0;
			
			m_sExplanation 			= "";
			// Clearing the key means a greeting without a timestamp cannot reuse a key from an
			// earlier session.
			m_APOPHashKey 			= "";
			
			// A username is required only when login is enabled. Without login the check just
			// connects and disconnects.
			if (m_bAuthenticate && (m_sUsername == null || m_sUsername.Length == 0))
			{
				m_sExplanation = m_Res.GetString("IDS_NOUSERNAME");
				return -14;
			}
			
			// Each failure path closes the connection with a throwaway message string, so
			// m_sExplanation keeps the text of the step that failed.
			iRetVal = Connect(ref m_sExplanation);
			if (iRetVal != 1)
			{
				string sReason = "";
				Disconnect(ref sReason);
				return iRetVal;
			}
			
			 
			if (m_bAuthenticate)
			{
				iRetVal = POP3Authenticate(ref m_sExplanation);
				if (iRetVal != 1)
				{
					string sReason = "";
					Disconnect(ref sReason);
					return iRetVal;
				}
			}
			 
			
			
			if (m_bAuthenticate && m_bCheckMailCount)
			{
				iRetVal = GetNumberOfMailsFound(ref m_sExplanation);
				
				if (iRetVal < 0)
				{
					string sReason = "";
					Disconnect(ref sReason);
					return iRetVal;
				}
				else
				{
					iNumberOfMailsFound = iRetVal;
					
					string sOperatorString = "";
					string sNot = "";
					string sReason = "";
					
					// The explanation is built from the count, an optional negation, the operator
					// text and the threshold. For NOTEQUALTO the operator text is the equal-to
					// text, so the negation is added when the check passes. For example, 3 mails
					// with NOTEQUALTO and a threshold of 5 passes and is filled with 3, the
					// negation, the equal-to text and 5.
					if (CheckMailThreshold(iNumberOfMailsFound, ref sOperatorString))
					{
						if (m_sOperator.Equals("NOTEQUALTO"))
						{
							sNot = m_Res.GetString("IDS_NOT");
						}
						else
						{
							sNot = "";
						}
							
						m_sExplanation = string.Format(m_Res.GetString("IDS_MAILCOUNT"), iNumberOfMailsFound, sNot, sOperatorString, m_iMailsThreshold);
					}
					else 
					{
						// On failure the negation choice is inverted. NOTEQUALTO with 5 mails and
						// a threshold of 5 fails and gets no negation, while LESSTHAN with 7 mails
						// and a threshold of 5 fails and gets the negation text.
						if (m_sOperator.Equals("NOTEQUALTO"))
						{
							sNot = "";
						}
						else
						{
							sNot = m_Res.GetString("IDS_NOT");
						}
							
						m_sExplanation = string.Format(m_Res.GetString("IDS_MAILCOUNT"), iNumberOfMailsFound, sNot, sOperatorString, m_iMailsThreshold);
							
						// The threshold text is already in m_sExplanation, so Disconnect is given
						// a separate string.
						Disconnect(ref sReason);
						return -13;
					}
				}
			}

			// On success m_sExplanation keeps the text of the last step that ran, unless
			// Disconnect fails and replaces it with the exception text.
			iRetVal = Disconnect(ref m_sExplanation);
			return iRetVal;
		}
		
		/// <summary>
		/// Always logs in, then retrieves messages from the highest number down, comparing each
		/// first Subject header case-insensitively with sSubject. On the first match it optionally
		/// deletes the message and returns Disconnect's result. Other returns are -15 for no
		/// username, -16 for not found, -18 for a refused DELE, -17 for any exception, or codes
		/// from the connect, login and STAT steps.
		/// </summary>
		public int CheckEmailRouteMessage(string sSubject, bool bDeleteMail)
		{
			try
			{
				int iRetVal = 0;
				string sReason = "";
				
				m_sExplanation = "";
				
				if (m_sUsername == null || m_sUsername.Length == 0)
				{
					m_sExplanation = m_Res.GetString("IDS_NOUSERNAME");
					return -15;
				}
				
				iRetVal = Connect(ref m_sExplanation);
				if (iRetVal != 1)
				{
					sReason = "";
					Disconnect(ref sReason);
					return iRetVal;
				}
			
				iRetVal = POP3Authenticate(ref m_sExplanation);
				if (iRetVal != 1)
				{
					sReason = "";
					Disconnect(ref sReason);
					return iRetVal;
				}
				
				// Normalized once, so each header only needs an equality test after the same
				// lower-casing and trimming.
				sSubject = sSubject.ToLower().Trim();
				
				
				// STAT supplies the highest message number. A negative value is an error code that
				// is passed through, and its text is moved into m_sExplanation.
				int nMails = GetNumberOfMailsFound(ref sReason);
				if (nMails < 0)
				{
					m_sExplanation = sReason;
					sReason = "";
					Disconnect(ref sReason);
					return nMails;
				}
				
			
				// Counting down from the STAT total checks the highest-numbered messages first. A
				// total of zero skips the loop and ends with -16.
				for(int i=nMails;i>0;i--)
				{
					string SubjectFromMail = "";
					string sLineBuffer = "";
					bool bSubjectObtained = false;
					
					if (m_bEnableSSL)
					{
						Core.SendLine(m_SecureSocket,"RETR " + i);
						sLineBuffer = Core.ReadLine(m_SecureSocket);
					}
					else
					{
						Core.SendLine(m_Socket,"RETR " + i);
						sLineBuffer = Core.ReadLine(m_Socket);
					}
					
					// A refused RETR has no multi-line body, so the message is skipped without
					// reading more lines.
					if (!sLineBuffer.StartsWith("+OK"))
						continue;
					
					// The response is read through to the lone dot line even after the subject is
					// found, so no leftover message lines remain before the next command's reply.
					// Only the first line starting with "subject:" counts, and Remove(0,8) drops
					// that prefix.
					while (sLineBuffer.TrimEnd() != ".")
					{
						if (m_bEnableSSL)
							sLineBuffer = Core.ReadLine(m_SecureSocket);
						else
							sLineBuffer = Core.ReadLine(m_Socket);
						
						if (!bSubjectObtained && sLineBuffer.ToLower().StartsWith("subject:"))
						{
							SubjectFromMail = sLineBuffer.Remove(0,8).ToLower().Trim();
							bSubjectObtained = true;
						}
					}
					
					// For example, "  Route Test " in the header and "route test" as the argument
					// both normalize to "route test" and match.
					if(sSubject.Equals(SubjectFromMail))
					{
						if (bDeleteMail)
						{	
							if (m_bEnableSSL)
							{
								Core.SendLine(m_SecureSocket,"DELE " + i);
								sLineBuffer = Core.ReadLine(m_SecureSocket);
							}
							else
							{
								Core.SendLine(m_Socket,"DELE " + i);
								sLineBuffer = Core.ReadLine(m_Socket);
							}
						
							if (!sLineBuffer.StartsWith("+OK"))
							{
								m_sExplanation = sLineBuffer;
								sReason = "";
								Disconnect(ref sReason);
								return -18;
							}
							else
							{
								m_sExplanation = m_Res.GetString("IDS_MAIL_FOUNDDELETED");
							}
						}
						else
						{
							m_sExplanation = m_Res.GetString("IDS_MAIL_FOUND");
						}
						
						// The found text in m_sExplanation survives unless Disconnect fails.
						iRetVal = Disconnect(ref m_sExplanation);
						return iRetVal;
					}
				}
				
				m_sExplanation = m_Res.GetString("IDS_MAIL_NOTFOUND");
				sReason = "";
				Disconnect(ref sReason);
				return -16;
			}
			catch(Exception ex)
			{
				// Any exception closes the connection and is reported as -17 with the exception
				// message.
				m_sExplanation = ex.Message;
				
				string sCloseReason = "";
				Disconnect(ref sCloseReason);
				
				return -17;
			}
		
		}

		/// <summary>
		/// Opens the connection once per session and reads the greeting. If already connected, it
		/// only sets the connection text. Returns 1, -1 if the SSL connect fails, -2 if the plain
		/// connect fails, -19 if the certificate is rejected, or -3 for any other exception.
		/// </summary>
		private int Connect(ref string sMessage)
		{
			try
			{
				if (!m_Connected)
				{			
					string sLineBuffer = "";
					
					if (m_bEnableSSL)
					{
						// Starts as an error status, so a certificate check fails unless OnVerify
						// records Ok.
						m_CertificateStatus	= CertificateStatus.OtherError;
						
						// SSL 3 with manual verification. The library passes the server chain to
						// OnVerify, which records the status instead of rejecting the connection,
						// and the chain is checked against the server name in CommonName.
						SecurityOptions sslSecOptions = new SecurityOptions(SecureProtocol.Ssl3);
						sslSecOptions.AllowedAlgorithms = SslAlgorithms.SECURE_CIPHERS;
						sslSecOptions.Entity = ConnectionEnd.Client;
						sslSecOptions.VerificationType = CredentialVerification.Manual;
						sslSecOptions.Verifier = new CertVerifyEventHandler(this.OnVerify);
						sslSecOptions.Flags = SecurityFlags.Default;
						sslSecOptions.CommonName = m_sServer;
						m_SecureSocket	= new SecureSocket(AddressFamily.InterNetwork,SocketType.Stream, 
							ProtocolType.Tcp,  sslSecOptions);	
						// m_iTimeout becomes the socket receive timeout in milliseconds.
						m_SecureSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_iTimeout);
						
						try
						{
							CustomLogEntry("Connecting to POP3 server on port "+m_iPort+"...");
						
							// Only the first resolved address is tried.
							IPEndPoint endpoint = new IPEndPoint(System.Net.Dns.Resolve(m_sServer).AddressList[0],m_iPort);
							m_SecureSocket.Connect(endpoint);
						}
						catch(Exception ex)
						{
							CustomLogEntry("Exception occured while connecting: " + ex.Message);
							sMessage = ex.Message; 
							
							return -1;
						}
						
						// Marked as connected as soon as the connect call succeeds, before the
						// greeting is checked.
						m_Connected = true;
		
						sLineBuffer = Core.ReadLine(m_SecureSocket);
						CustomLogEntry("Reply: " + sLineBuffer);
						// The status matters only when m_bCheckCertificate is set; otherwise the
						// session continues whatever OnVerify recorded.
						if (m_bCheckCertificate && (int)m_CertificateStatus != (int)CertificateStatus.Ok)
						{
							sMessage = "Certificate is NOT valid: " +  m_CertificateStatus.ToString();
							return -19;
						}
					}
					else 
					{
						m_Socket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
						m_Socket.ReceiveTimeout = m_iTimeout;

						try
						{
							CustomLogEntry("Connecting to POP3 server on port "+m_iPort+"...");
						
							IPEndPoint endpoint = new IPEndPoint(System.Net.Dns.Resolve(m_sServer).AddressList[0],m_iPort);
							m_Socket.Connect(endpoint);
						}
						catch(Exception ex)
						{
							CustomLogEntry("Exception occured while connecting: " + ex.Message);
							sMessage = ex.Message; 
							
							return -2;
						}
						
						m_Connected = true;
		
						sLineBuffer = Core.ReadLine(m_Socket);
						CustomLogEntry("Reply: " + sLineBuffer);
					}
					
					
					// A greeting such as "+OK ready <12.34@mail>" yields the key "<12.34@mail>".
					// The last '<' and the last '>' bound the substring, with length set to their
					// distance plus one so both brackets are kept. A greeting without +OK leaves
					// the key empty, and Connect still returns 1.
					if (sLineBuffer.StartsWith("+OK")) 
					{
						if (sLineBuffer.IndexOf("<") > -1 && sLineBuffer.IndexOf(">") > -1)
						{
							CustomLogEntry("APOP hash key is supported.");
							m_APOPHashKey = sLineBuffer.Substring(sLineBuffer.LastIndexOf("<"),sLineBuffer.LastIndexOf(">")-sLineBuffer.LastIndexOf("<")+1);
						}
						else
						{
							m_APOPHashKey = "";
						}
					}
				}
				
				sMessage = m_Res.GetString("IDS_CONNECTION"); 
				return 1;
			}
			catch(Exception ex)
			{
				CustomLogEntry("Exception occured in Connect(): " + ex.Message);
				sMessage = ex.Message; 
				return -3;
			}
		}


		/// <summary>
		/// Sends QUIT if the socket is still connected, then closes it and clears the session
		/// flags. No reply to QUIT is read. Only the socket matching the current m_bEnableSSL is
		/// closed. Returns 1, or -4 with the exception text.
		/// </summary>
		private int Disconnect(ref string sMessage)
		{
			try
			{
				if (m_bEnableSSL)
				{
					if (m_SecureSocket != null)
					{
						if (m_SecureSocket.Connected)
						{
							Core.SendLine(m_SecureSocket,"QUIT");
						}
						
						m_SecureSocket.Close();
					}
					
				}
				else
				{
					if (m_Socket != null)
					{
						if (m_Socket.Connected)
						{
							Core.SendLine(m_Socket,"QUIT");
						}
						
						m_Socket.Close();
					}
				}

				// Clearing m_Connected lets the next Connect open a fresh socket.
				m_Connected = false;
				m_Authenticated = false;
				
				
				return 1;
			}
			catch(Exception ex)
			{
				sMessage = ex.Message; 
				
				return -4;
			}
		
		}

		/// <summary>
		/// Logs in and returns 1 with the authentication text, or a negative code with the server's
		/// reply. With an APOP key it sends the MD5 of key plus password and falls back to USER and
		/// PASS if refused; otherwise it sends USER then PASS. Codes are -6 and -7 for a refused
		/// SSL PASS and USER, -8 and -9 for the plain ones, and -10 for an exception.
		/// </summary>
		private int POP3Authenticate(ref string sMessage)
		{		
			try
			{
				if (m_APOPHashKey != null && m_APOPHashKey.Length > 0)
				{
					byte[] DataIn = Encoding.ASCII.GetBytes(m_APOPHashKey + m_sPassword);

					MD5 hashcode = new MD5CryptoServiceProvider();

					byte[] DataOut = hashcode.ComputeHash(DataIn);
					
					// BitConverter gives a dash-separated form such as "AB-01-..."; lower-casing
					// and removing the dashes gives the 32-character hex digest sent with APOP.
					string sHashText = BitConverter.ToString(DataOut).ToLower().Replace("-","");

					string sLineBuffer = "";
					if (m_bEnableSSL)
					{
						CustomLogEntry("Request: APOP " + m_sUsername + " " + sHashText);
						Core.SendLine(m_SecureSocket,"APOP " + m_sUsername + " " + sHashText);
						sLineBuffer = Core.ReadLine(m_SecureSocket);
						CustomLogEntry("Reply: " + sLineBuffer);
					}
					else 
					{
						CustomLogEntry("Request: APOP " + m_sUsername + " " + sHashText);
						Core.SendLine(m_Socket,"APOP " + m_sUsername + " " + sHashText);
						sLineBuffer = Core.ReadLine(m_Socket);
						CustomLogEntry("Reply: " + sLineBuffer);
					}
				
					if (sLineBuffer.StartsWith("+OK")) 
					{
						m_Authenticated = true;
						CustomLogEntry("POP3 Authentication with APOP OK");
					}
					else 
					{
						// In this fallback the USER reply is not checked; only the PASS reply
						// decides the result.
						CustomLogEntry("Reply: " + sLineBuffer);
						// Try authenticate with username\password method
						if (m_bEnableSSL)
						{
							CustomLogEntry("Request: USER " + m_sUsername);
							Core.SendLine(m_SecureSocket,"USER " + m_sUsername);
							sLineBuffer = Core.ReadLine(m_SecureSocket);
							CustomLogEntry("Reply: " + sLineBuffer);
							// The password is masked in the log line while the real value is sent.
							CustomLogEntry("Request: PASS ********");
							Core.SendLine(m_SecureSocket,"PASS " + m_sPassword);
							sLineBuffer = Core.ReadLine(m_SecureSocket);
							CustomLogEntry("Reply: " + sLineBuffer);
							if (sLineBuffer.StartsWith("+OK")) 
							{
								m_Authenticated = true;
								CustomLogEntry("POP3 Authentication OK");
							}
							else 
							{
								sMessage = sLineBuffer;
								return -6;
							}
						}
						else 
						{
							CustomLogEntry("Request: USER " + m_sUsername);
							Core.SendLine(m_Socket,"USER " + m_sUsername);
							sLineBuffer = Core.ReadLine(m_Socket);
							CustomLogEntry("Reply: " + sLineBuffer);
							
							CustomLogEntry("Request: PASS ********");
							Core.SendLine(m_Socket,"PASS " + m_sPassword);
							sLineBuffer = Core.ReadLine(m_Socket);
							CustomLogEntry("Reply: " + sLineBuffer);
							if (sLineBuffer.StartsWith("+OK")) 
							{
								m_Authenticated = true;
								CustomLogEntry("POP3 Authentication OK");
							}
							else 
							{
								sMessage = sLineBuffer;
								return -8;
							}
						}
					}
				}
				else if (m_bEnableSSL)
				{
					string sLineBuffer = "";
					
					CustomLogEntry("Request: USER " + m_sUsername);
					Core.SendLine(m_SecureSocket,"USER " + m_sUsername);
					sLineBuffer = Core.ReadLine(m_SecureSocket);
					CustomLogEntry("Reply: " + sLineBuffer);
						
					if (sLineBuffer.StartsWith("+OK")) 
					{
						CustomLogEntry("Request: PASS ********");
						Core.SendLine(m_SecureSocket,"PASS " + m_sPassword);
						sLineBuffer = Core.ReadLine(m_SecureSocket);
						CustomLogEntry("Reply: " + sLineBuffer);
						
						if (sLineBuffer.StartsWith("+OK")) 
						{
							m_Authenticated = true;
							CustomLogEntry("POP3 Authentication OK");
						}
						else 
						{
							sMessage = sLineBuffer;
							return -6;
						}
					}
					else 
					{
						sMessage = sLineBuffer;
						return -7;
					}
				}
				else 
				{
					string sLineBuffer = "";
					
					CustomLogEntry("Request: USER " + m_sUsername);
					Core.SendLine(m_Socket,"USER " + m_sUsername);
					sLineBuffer = Core.ReadLine(m_Socket);
					CustomLogEntry("Reply: " + sLineBuffer);
						
					if (sLineBuffer.StartsWith("+OK")) 
					{
						CustomLogEntry("Request: PASS ********");
						Core.SendLine(m_Socket,"PASS " + m_sPassword);
						sLineBuffer = Core.ReadLine(m_Socket);
						CustomLogEntry("Reply: " + sLineBuffer);
						
						if (sLineBuffer.StartsWith("+OK")) 
						{
							m_Authenticated = true;
							CustomLogEntry("POP3 Authentication OK");
						}
						else 
						{
							sMessage = sLineBuffer;
							return -8;
						}
					}
					else 
					{
						sMessage = sLineBuffer;
						return -9;
					}
				}
				
				sMessage = m_Res.GetString("IDS_AUTHENTICATION"); 
				return 1;
			}
			catch(Exception ex)
			{
				CustomLogEntry("An exception occured in POP3Authenticate(): " + ex.Message);
				sMessage = ex.Message; 
				return -10;
			}
		}

		/// <summary>
		/// Tests the count against the threshold and returns the localized operator word through
		/// sOperatorString. NOTEQUALTO reuses the equal-to word, and StartPop3Check adds the
		/// negation. An unknown operator returns false with a fixed English text, so StartPop3Check
		/// reports -13.
		/// </summary>
		private bool CheckMailThreshold(int iMailsFound, ref string sOperatorString)
		{
			switch (m_sOperator)
			{
				case "EQUALTO" :
					sOperatorString = m_Res.GetString("IDS_EQUALTO");
					return (iMailsFound == m_iMailsThreshold);
				case "NOTEQUALTO" :
					sOperatorString = m_Res.GetString("IDS_EQUALTO");
					return (iMailsFound != m_iMailsThreshold);
				case "LESSTHAN" :
					sOperatorString = m_Res.GetString("IDS_LESSTHAN");
					return (iMailsFound < m_iMailsThreshold);
				case "LESSTHANOREQUALTO" :
					sOperatorString = m_Res.GetString("IDS_LESSTHANOREQUALTO");
					return (iMailsFound <= m_iMailsThreshold);
				case "GREATERTHAN" :
					sOperatorString = m_Res.GetString("IDS_GREATERTHAN");
					return (iMailsFound > m_iMailsThreshold);
				case "GREATERTHANOREQUALTO" :
					sOperatorString = m_Res.GetString("IDS_GREATERTHANOREQUALTO");
					return (iMailsFound >= m_iMailsThreshold);
				default:
					sOperatorString = "[The operator string is not valid]";
					return false;
			}
		}
	
		/// <summary>
		/// Sends STAT and returns the count from the second field of "+OK count size", so "+OK 2
		/// 320" gives 2. Returns -11 with the reply for a negative response, or -12 if sending,
		/// reading or parsing throws.
		/// </summary>
		private int GetNumberOfMailsFound(ref string sMessage)
		{
			try
			{
				if (m_bEnableSSL)
				{
					Core.SendLine(m_SecureSocket,"STAT");
				}
				else 
				{
					Core.SendLine(m_Socket,"STAT");
				}
				
				string sLineBuffer = "";
				
				if (m_bEnableSSL)
				{
					sLineBuffer = Core.ReadLine(m_SecureSocket);
				}
				else 
				{
					sLineBuffer = Core.ReadLine(m_Socket);
				}
				
						
				// +OK xx no-of-messages mail-drop-size-in-octets
				if (sLineBuffer.StartsWith("+OK")) 
				{
					// Limiting the split to three parts puts everything after the count into the
					// last element; only index 1 is used.
					string[] splittedResponse = sLineBuffer.Split(new char[]{' '},3);
					return (Int32.Parse(splittedResponse[1]));
				}
				else
				{
					sMessage = sLineBuffer;
					return -11;
				}
			}
			catch (Exception ex)
			{
				sMessage = ex.Message; 
				return -12;
			}
		}
		
		/// <summary>
		/// Combines UIDL and LIST. Each LIST line "number size" becomes an entry keyed by message
		/// number, with its unique id looked up in the UIDL table. Returns null on failure:
		/// iErrorCode becomes -11 for a refused LIST or -12 for an exception. A refused UIDL leaves
		/// iErrorCode unchanged and puts the reply in sMessage.
		/// </summary>
		private POP3_MessagesInfo GetMessagesInfo(ref int iErrorCode,ref string sMessage)
		{
			try
			{
				POP3_MessagesInfo pInfo = new POP3_MessagesInfo();

				// We need UIDL for message iD-s.
				Hashtable uidList = GetUidlList(ref sMessage);
				if (uidList == null){
					return null;
				}

				// LIST
				if (m_bEnableSSL){
					Core.SendLine(m_SecureSocket,"LIST");
				}
				else {
					Core.SendLine(m_Socket,"LIST");
				}
				string sReponse = "";
				if (m_bEnableSSL){
					sReponse = Core.ReadLine(m_SecureSocket);
				}
				else {
					sReponse = Core.ReadLine(m_Socket);
				}
				if (sReponse.StartsWith("+OK")) {
					/* RFC 1939.
					C: LIST
					S: +OK  2 messages (320 octets)
					S: 1 120
					S: 2 200
					S: .					 
				*/
					while (true){
						if (m_bEnableSSL){
							sReponse = Core.ReadLine(m_SecureSocket);
						}
						else {
							sReponse = Core.ReadLine(m_Socket);
						}
						
						// We readed all lines.
						if (sReponse.Trim() == "."){
							break;
						}
												
						// Parse info
						string[] parts = sReponse.Trim().Split(' ');
						// A number that LIST reports but UIDL did not gives a null lookup, so
						// ToString throws and the -12 path is taken.
						int    messageNr   = Convert.ToInt32(parts[0]);
						long   messageSize = Convert.ToInt64(parts[1]);

						// Add message info
						pInfo.Add(uidList[messageNr].ToString(),messageNr,messageSize);
					}
				}				
				else {
					iErrorCode = -11; 
					sMessage = sReponse;
					return null;
				}
				
				return pInfo;
			}
			catch (Exception x){
				iErrorCode = -12; 
				sMessage = x.Message;
				return null;
			}
		}

		/// <summary>
		/// Gets uidl list of messages.
		/// </summary>
		/// <returns></returns>
		private Hashtable GetUidlList(ref string sMessage)
		{
			/* RFC 1939 7.
			Sample POP3 Message-ID Session
				S:  <wait for connection on TCP port 110>
				C:  <open connection>
				S:  +OK POP3 server readyC:  APOP mrose c4c9334bac560ecc979e58001b3e22fb
				S:  +OK maildrop locked and ready
				C:  UIDL
				S:  +OK
				S:  1 whqtswO00WBw418f9t5JxYwZ
				S:  2 QhdPYR:00WBw1Ph7x7
				S:  .
				C:  QUIT

				S:  +OK dewey POP3 server signing off (maildrop empty)
				C:  <close connection>
				S:  <wait for next connection>
			 */

			Hashtable uidIndexList = new Hashtable();

			// UIDL         
			string response = "";
			// Builds a table from message number to unique id from lines of the form "number id".
			// It returns null with the reply in sMessage if UIDL is refused. A repeated number
			// makes Hashtable.Add throw, and this method does not catch it.
			if (m_bEnableSSL){
				Core.SendLine(m_SecureSocket,"UIDL");
				response = Core.ReadLine(m_SecureSocket);
			}
			else {
				Core.SendLine(m_Socket,"UIDL");
				response = Core.ReadLine(m_Socket);
			}

			// UIDL succeful, gets unique-id listing.
			if(response.StartsWith("+OK")){                
				while(true){
					if (m_bEnableSSL){
						response = Core.ReadLine(m_SecureSocket);
					}
					else {
						response = Core.ReadLine(m_Socket);
					}
                    
					// We readed all lines.
					if(response.Trim() == "."){
						break;
					}
				
					// Parse info
					string[] parts = response.Trim().Split(' ');
					int    messageNr = Convert.ToInt32(parts[0]);
					string uid       = parts[1];

					// Store, message nr location in list is message nr, because messageNR starts from 1.
					uidIndexList.Add(messageNr,uid);
				}
			}
			else{
				sMessage = response;
				return null;
			}

			return uidIndexList;
		}

        
		/// <summary>
		/// Gets message from POP3 server and stores it to specified stream.
		/// </summary>
		/// <param name="nr">Message number.</param>
		/// <param name="socket">Socket to store message.</param>
		private void GetMessage(int nr,Socket socket)
		{
			// Streams a retrieved message to another socket line by line, writing CRLF after each
			// line and stopping at a lone dot or at the end of the stream. It needs a connected,
			// authenticated session and always uses the plain socket. A refused RETR throws with
			// the server reply.
			if(!m_Connected){
                throw(new Exception("You must connect first !"));
			}
			if(!m_Authenticated){                
                throw(new Exception("You must authenticate first !"));
			}

			Core.SendLine(m_Socket,"RETR " + nr.ToString());
			string line = Core.ReadLine(m_Socket);

			if(line.StartsWith("+OK")){
				NetworkStream serverStream = new NetworkStream(m_Socket);
				NetworkStream receiverStream = new NetworkStream(socket);
				

				byte[] realCrLF = new byte[2]{13,10};
				StreamLineReader s = new StreamLineReader(serverStream);
				while(true){
					byte[] lineBuf = s.ReadLine();
					if(lineBuf == null){
						break;
					}
					// Message over.
					if(lineBuf.Length == 1 && lineBuf[0] == '.'){
						break;
					}

					// Store message
					receiverStream.Write(lineBuf,0,lineBuf.Length);
					receiverStream.Write(realCrLF,0,realCrLF.Length);
				}
			}
			else{				
				throw(new Exception("Server returned:" + line));
			}
		}

		/// <summary>
		/// Gets mesage with specified nr.
		/// </summary>
		/// <param name="nr">Message number.</param>
		/// <returns></returns>
		private byte[] GetMessage(int nr)
		{
			// Reads the whole RETR response up to the closing dot line and returns the bytes after
			// Core.DoPeriodHandling. It has the same preconditions and errors as the streaming
			// overload.
			if(!m_Connected){
                throw(new Exception("You must connect first !"));
			}
			if(!m_Authenticated){                
                throw(new Exception("You must authenticate first !"));
			}

			Core.SendLine(m_Socket,"RETR " + nr.ToString());
			string line = Core.ReadLine(m_Socket);

			if(line.StartsWith("+OK")){				
				return Core.DoPeriodHandling(Core.ReadData(m_Socket,"\r\n.\r\n",".\r\n"),false).ToArray();
			}
			else{				
				throw(new Exception("Server returned:" + line));
			}
		}

		/// <summary>
		/// Deletes specified message.
		/// </summary>
		/// <param name="messageNr">Message number which to delete.</param>
		private void DeleteMessage(int messageNr)
		{
			// In POP3 the server removes marked messages only at QUIT, and RSET clears the marks.
			// A refused DELE throws with the reply.
			if(!m_Connected){
                throw(new Exception("You must connect first !"));
			}
			if(!m_Authenticated){                
                throw(new Exception("You must authenticate first !"));
			}

			Core.SendLine(m_Socket,"DELE " + messageNr.ToString());
			string response = Core.ReadLine(m_Socket);

			// Some error.
			if(!response.StartsWith("+OK")){				
				throw(new Exception("Server returned:" + response));
			}			
		}

		/// <summary>
		/// Gets first nLines message headers and first nLines of message body.
		/// </summary>
		/// <param name="nr">Message number.</param>
		/// <param name="nLines">Number of lines in message body.</param>
		/// <returns></returns>
		private byte[] GetTopOfMessage(int nr,int nLines)
		{
			// Works like the RETR byte overload but asks for the headers and nLines body lines, so
			// "TOP 3 0" returns the headers only.
			if(!m_Connected){
                throw(new Exception("You must connect first !"));
			}
			if(!m_Authenticated){                
                throw(new Exception("You must authenticate first !"));
			}

			Core.SendLine(m_Socket,"TOP " + nr.ToString() + " " + nLines.ToString());
			string line = Core.ReadLine(m_Socket);

			if(line.StartsWith("+OK")){
				return Core.DoPeriodHandling(Core.ReadData(m_Socket,"\r\n.\r\n",".\r\n"),false).ToArray();
			}
			else{				
				throw(new Exception("Server returned:" + line));
			}
		}

		/// <summary>
		/// Resets all marked messages for deletion.
		/// </summary>
		private void Reset()
		{
			// Asks the server to unmark messages flagged by DELE in this session; the reply is not
			// read here.
			if (m_bEnableSSL)
			{
				Core.SendLine(m_SecureSocket,"RSET");	
			}
			else 
			{
				Core.SendLine(m_Socket,"RSET");
			}
		}
		
		public string Server
		{
			get{ return m_sServer; }
			set{ m_sServer = value; }
		}
		
		public int Port
		{
			get{ return m_iPort; }
			set{ m_iPort = value; }
		}
		
		public int Timeout
		{
			get{ return m_iTimeout; }
			set{ m_iTimeout = value; }
		}
		
		public bool EnableSSL
		{
			get{ return m_bEnableSSL; }
			set{ m_bEnableSSL = value; }
		}
		
		public bool CheckCertificate
		{
			get{ return m_bCheckCertificate; }
			set{ m_bCheckCertificate = value; }
		}
		
		/// <summary>
		/// Turning this off after SetAuthentication or SetMailCount skips both login and the count
		/// check in StartPop3Check. CheckEmailRouteMessage logs in regardless.
		/// </summary>
		public bool Authenticate
		{
			get{ return m_bAuthenticate; }
			set{ m_bAuthenticate = value; }
		}
		
		public string Username
		{
			get{ return m_sUsername; }
			set{ m_sUsername = value; }
		}
		
		public string Password
		{
			get{ return m_sPassword; }
			set{ m_sPassword = value; }
		}
		
		public bool CheckMailCount
		{
			get{ return m_bCheckMailCount; }
			set{ m_bCheckMailCount = value; }
		}
		
		/// <summary>
		/// Stored as given, without the trimming and upper-casing SetMailCount applies. The value
		/// must already be one of the upper-case names CheckMailThreshold matches, such as
		/// "LESSTHAN", or the count check fails.
		/// </summary>
		public string Operator
		{
			get{ return m_sOperator; }
			set{ m_sOperator = value; }
		}
		
		public int MailsThreshold
		{
			get{ return m_iMailsThreshold; }
			set{ m_iMailsThreshold = value; }
		}
		
		/// <summary>
		/// Read-only; holds the text for the most recent StartPop3Check or CheckEmailRouteMessage
		/// result.
		/// </summary>
		public string Explanation
		{
			get { return m_sExplanation; }
		}

		/// <summary>
		/// Verification callback installed by Connect. It records the chain status for the server
		/// name so Connect can test it against m_bCheckCertificate, and it does not stop the
		/// handshake itself.
		/// </summary>
		private void OnVerify(SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e)
		{
			m_CertificateStatus	= chain.VerifyChain(socket.CommonName, AuthType.Server);
		}

	}
}
