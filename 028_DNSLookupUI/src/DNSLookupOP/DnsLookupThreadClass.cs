/*
 * Runs a DNS lookup on a worker thread and reports it as formatted text chunks. DnsLookup picks
 * the servers, LookupOnServer frames each server's answers, and ReverseLookup or ForwardLookup
 * issue the queries and turn records into lines through Data. The caller sets the public fields
 * before starting the thread and may set m_bThreadStopped at any time. Stopped is checked between
 * steps, so a query already sent still completes. After the outer try/catch, a Data call with
 * "ThreadIsTerminated" signals the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DnsClient;
using DnsClient.Protocol;

namespace DNSLookupOP
{
	/// <summary>
	/// Text for the lookup panel: p_strTextFormat is "fsBold", "fsBoldUndeline", "fsEndRound", "fsFinal",
	/// "ThreadIsTerminated" or anything else for plain text.
	/// </summary>
	public delegate void OnDataDelegate(string p_strTextFormat, string p_strSelectedtext);
	/// <summary>
	/// bOperationStoppedByUser is true only for the stop notice sent from Stopped.
	/// </summary>
	public delegate void OnErrorDelegate(string p_strMessage, bool bOperationStoppedByUser);

	/// <summary>
	/// Looks a host name (or, reversed, an address) up on the system's DNS servers or on each server
	/// of a space-separated list in turn, and streams the records the options ask for through OnData.
	/// DnsLookup is the thread body; setting m_bThreadStopped ends it.
	/// </summary>
	public class DnsLookupThreadClass
	{
		public event OnDataDelegate OnData;
		public event OnErrorDelegate OnError;

		public string m_strHostname = "";
		public bool m_bThreadStopped = false;
		public bool m_bReverseDNSLookup = false;
		public bool m_bBasicInformation = false;
		public bool m_bHostInformation = false;
		public bool m_bAliases = false;
		public bool m_bMXRecords = false;
		public bool m_bNSRecords = false;
		/// <summary>
		/// "" asks the system's servers; otherwise names or addresses separated by spaces.
		/// </summary>
		public string m_strDnsServers = "";

		public void DnsLookup()
		{
			try
			{
				if (m_strDnsServers.Trim() == "")
				{
					// With no list, one client asks the system's servers with caching off and a
					// 5-second timeout; the library's default retry count applies here, unlike the
					// single retry set for listed servers.
					LookupOnServer(new LookupClient(new LookupClientOptions { UseCache = false, Timeout = TimeSpan.FromSeconds(5) }), "the system's DNS servers");
				}
				else
				{
					foreach (string strServer in m_strDnsServers.Split(' '))
					{
						if (strServer.Trim() == "" || Stopped())
							continue;
						IPAddress address;
						try
						{
							// A name that is not an address is resolved through the system
							// resolver and only its first address is used; a failure reports an
							// error and moves on to the next server.
							if (!IPAddress.TryParse(strServer.Trim(), out address))
								address = Dns.GetHostAddresses(strServer.Trim())[0];
						}
						catch (Exception e)
						{
							Error("Could not resolve the DNS server " + strServer + ": " + e.Message + "\n");
							continue;
						}
						LookupClientOptions options = new LookupClientOptions(address) { UseCache = false, Timeout = TimeSpan.FromSeconds(5), Retries = 1 };
						LookupOnServer(new LookupClient(options), strServer.Trim());
					}
				}
				// fsFinal is sent only when the run was not stopped; a stopped run ends with the
				// stop notice from Stopped instead.
				if (!Stopped())
					Data("fsFinal", "\nDNS lookup finished.\n\n");
			}
			catch (Exception e)
			{
				Error("DNS lookup failed: " + e.Message + "\n");
			}
			Data("ThreadIsTerminated", "");
		}

		private void LookupOnServer(LookupClient client, string strServer)
		{
			Data("fsBoldUndeline", "\nAnswers from " + strServer + "\n");
			try
			{
				// A reverse lookup needs m_strHostname to be an address; IPAddress.Parse throws
				// otherwise, and the catch below reports this as a failed query.
				if (m_bReverseDNSLookup)
					ReverseLookup(client);
				else
					ForwardLookup(client);
			}
			catch (Exception e)
			{
				Error("The query to " + strServer + " failed: " + e.Message + "\n");
			}
			if (!Stopped())
				Data("fsEndRound", "End of answers from " + strServer + ".\n");
		}

		private void ReverseLookup(LookupClient client)
		{
			IDnsQueryResponse response = client.QueryReverse(IPAddress.Parse(m_strHostname));
			List<string> names = new List<string>();
			foreach (PtrRecord ptr in response.Answers.PtrRecords())
				names.Add(TrimDot(ptr.PtrDomainName));
			// With no PTR records, NotResolved reports the response error or "no records found".
			if (names.Count == 0)
			{
				NotResolved(response);
				return;
			}
			Data("fsBold", "Host names of " + m_strHostname + ":\n");
			foreach (string name in names)
				Data("", "    " + name + "\n");
		}

		private void ForwardLookup(LookupClient client)
		{
			// A and AAAA are queried first because the address list and the CNAME aliases come
			// from them; a null means stopped, and the server's output ends there.
			IDnsQueryResponse a = Query(client, QueryType.A);
			if (a == null)
				return;
			IDnsQueryResponse aaaa = Query(client, QueryType.AAAA);
			if (aaaa == null)
				return;
			List<string> addresses = new List<string>();
			foreach (ARecord r in a.Answers.ARecords())
				addresses.Add(r.Address.ToString());
			foreach (AaaaRecord r in aaaa.Answers.AaaaRecords())
				addresses.Add(r.Address.ToString());
			List<string> aliases = new List<string>();
			string strCanonical = m_strHostname;
			// Each CNAME in the A answer adds an alias, and strCanonical ends as the last record's
			// target: records www→web and web→host give aliases [www, web] and canonical host.
			foreach (CNameRecord r in a.Answers.CnameRecords())
			{
				aliases.Add(TrimDot(r.DomainName));
				strCanonical = TrimDot(r.CanonicalName);
			}
			// Only NXDOMAIN with nothing found counts as unresolved; a name that exists but has no
			// addresses still prints, its lists showing "(none)".
			if (addresses.Count == 0 && aliases.Count == 0 && a.Header.ResponseCode == DnsHeaderResponseCode.NotExistentDomain)
			{
				NotResolved(a);
				return;
			}
			if (m_bBasicInformation)
			{
				Data("fsBold", "Addresses:\n");
				Lines(addresses);
			}
			if (m_bHostInformation && !Stopped())
			{
				Data("fsBold", "Host information:\n");
				Data("", "    Name: " + strCanonical + "\n");
				// HINFO is queried only here; the Name line has already been printed, so a stop at
				// this point leaves no CPU line.
				IDnsQueryResponse hinfo = Query(client, QueryType.HINFO);
				if (hinfo != null)
					foreach (HInfoRecord r in hinfo.Answers.HInfoRecords())
						Data("", "    CPU: " + r.Cpu + ", OS: " + r.OS + "\n");
			}
			if (m_bAliases && !Stopped())
			{
				Data("fsBold", "Aliases:\n");
				Lines(aliases);
			}
			if (m_bMXRecords && !Stopped())
			{
				IDnsQueryResponse mx = Query(client, QueryType.MX);
				if (mx != null)
				{
					Data("fsBold", "Mail exchangers (MX):\n");
					List<string> lines = new List<string>();
					foreach (MxRecord r in mx.Answers.MxRecords())
						lines.Add(TrimDot(r.Exchange) + " (preference " + r.Preference + ")");
					Lines(lines);
				}
			}
			if (m_bNSRecords && !Stopped())
			{
				IDnsQueryResponse ns = Query(client, QueryType.NS);
				if (ns != null)
				{
					Data("fsBold", "Name servers (NS):\n");
					List<string> lines = new List<string>();
					foreach (NsRecord r in ns.Answers.NsRecords())
						lines.Add(TrimDot(r.NSDName));
					Lines(lines);
				}
			}
		}

		/// <summary>
		/// Null when the lookup was stopped.
		/// </summary>
		private IDnsQueryResponse Query(LookupClient client, QueryType type)
		{
			if (Stopped())
				return null;
			return client.Query(m_strHostname, type);
		}

		private void NotResolved(IDnsQueryResponse response)
		{
			// A response without an error but with no records still counts as unresolved.
			string strReason = response.HasError ? response.ErrorMessage : "no records found";
			Error(m_strHostname + " could not be resolved (" + strReason + ").\n");
		}

		private void Lines(List<string> lines)
		{
			// An empty list prints one "(none)" line, and the loop then adds nothing.
			if (lines.Count == 0)
				Data("", "    (none)\n");
			foreach (string line in lines)
				Data("", "    " + line + "\n");
		}

		private static string TrimDot(DnsString name)
		{
			// Drops the trailing root dot of a fully qualified name, e.g. "mail.example.com."
			// becomes "mail.example.com".
			return name.Value.TrimEnd('.');
		}

		/// <summary>
		/// True once a stop was asked for; tells the user the first time.
		/// </summary>
		private bool Stopped()
		{
			// OnError is cleared after the stop notice, so the notice is sent only once, and every
			// later Error call in the run stays silent.
			if (m_bThreadStopped && OnError != null)
			{
				OnError("\nOperation stopped by the user.\n", true);
				OnError = null;
			}
			return m_bThreadStopped;
		}

		private void Data(string strFormat, string strText)
		{
			// Without a subscriber, output is dropped silently.
			if (OnData != null)
				OnData(strFormat, strText);
		}

		private void Error(string strMessage)
		{
			if (OnError != null)
				OnError(strMessage, false);
		}
	}
}
