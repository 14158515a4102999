/*
 * Runs the DNS lookup, whois and traceroute jobs end to end against servers on loopback, plus
 * option and parsing checks on two of their UI controls. While a lookup runs, LocalDns answers UDP
 * queries on port 53 from a fixed table of records. Lookup creates that server only around the
 * DnsLookup call, so each lookup gets a fresh socket. Whois starts a one-shot TCP server thread on
 * port 43 and runs the client on the test thread. It then stops the listener and joins the thread
 * before reading what the server received. Trace collects traceroute events and sets the job's
 * stop flag itself after the second completed round.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A DNS responder on 127.0.0.1:53 for the zone example.test: A, CNAME, MX, NS, PTR and "no such name".
	/// </summary>
	class LocalDns : IDisposable
	{
		/// <summary>
		/// Bound when the object is built, so no second LocalDns can bind port 53 while this one
		/// lives; closing it in Dispose is also what ends Serve.
		/// </summary>
		UdpClient m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 53));
		Thread m_Thread;

		public LocalDns()
		{
			// A background thread, so a Serve loop still blocked in Receive never keeps the test
			// process alive.
			m_Thread = new Thread(Serve) { IsBackground = true };
			m_Thread.Start();
		}

		static byte[] Name(string name)
		{
			List<byte> b = new List<byte>();
			foreach (string label in name.Split('.'))
			{
				b.Add((byte)label.Length);
				b.AddRange(Encoding.ASCII.GetBytes(label));
			}
			b.Add(0);
			return b.ToArray();
		}

		/// <summary>
		/// Appends one answer record: the owner name, then two bytes of type, class 1 (Internet), a
		/// 32-bit TTL of 60 seconds and a two-byte data length, then the data. The type is written
		/// into one byte, which holds for the types 1, 2, 5, 12 and 15 used here.
		/// </summary>
		static void Record(List<byte> r, string owner, int type, byte[] data)
		{
			r.AddRange(Name(owner));
			r.AddRange(new byte[] { 0, (byte)type, 0, 1, 0, 0, 0, 60, (byte)(data.Length >> 8), (byte)data.Length });
			r.AddRange(data);
		}

		/// <summary>
		/// Answers one query per datagram until the socket is closed; Receive then throws and the
		/// catch returns, ending the thread.
		/// </summary>
		void Serve()
		{
			IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
			while (true)
			{
				byte[] q;
				try { q = m_Udp.Receive(ref from); } catch { return; }
				// The question starts after the 12-byte header; each label is read by its length
				// byte until the terminating zero, leaving i on that zero.
				int i = 12;
				List<string> labels = new List<string>();
				while (q[i] != 0) { labels.Add(Encoding.ASCII.GetString(q, i + 1, q[i])); i += q[i] + 1; }
				// Lower-cased so the table below matches names regardless of case.
				string name = string.Join(".", labels.ToArray()).ToLower();
				// QTYPE is the two bytes after the zero; only its low byte is read, which is
				// enough for every type answered here.
				int type = q[i + 2];
				List<byte> answers = new List<byte>();
				int count = 0;
				// Names in the zone exist unless they start with "nosuch"; an existing name with
				// no matching record gets an empty success rather than a name error.
				bool known = name.EndsWith("example.test") && !name.StartsWith("nosuch");
				// The reverse name lies outside example.test, so it is marked known explicitly.
				if (name == "10.2.0.192.in-addr.arpa" && type == 12) { Record(answers, name, 12, Name("www.example.test")); count++; known = true; }
				// For alias.example.test an A query gets the CNAME first and then, through the
				// next line, www's A record, so count reaches 2.
				if (name == "alias.example.test" && type == 1) { Record(answers, name, 5, Name("www.example.test")); count++; }
				if ((name == "www.example.test" || name == "alias.example.test") && type == 1) { Record(answers, "www.example.test", 1, new byte[] { 192, 0, 2, 10 }); count++; }
				if (name == "example.test" && type == 1) { Record(answers, name, 1, new byte[] { 192, 0, 2, 1 }); count++; }
				if (name == "example.test" && type == 15)
				{
					List<byte> mx = new List<byte> { 0, 10 };
					mx.AddRange(Name("mail.example.test"));
					Record(answers, name, 15, mx.ToArray()); count++;
				}
				if (name == "example.test" && type == 2) { Record(answers, name, 2, Name("ns1.example.test")); count++; }
				// Header: the query ID echoed, 0x81 sets the response and recursion-desired bits,
				// and the fourth byte sets recursion-available with response code 0, or 3 for a
				// missing name; then one question, count answers (a single byte) and no authority
				// or additional records.
				List<byte> reply = new List<byte> { q[0], q[1], 0x81, (byte)(known ? 0x80 : 0x83), 0, 1, 0, (byte)count, 0, 0, 0, 0 };
				// Copies the question back as received: the name through its zero byte at i plus
				// four bytes of type and class, hence k < i + 5.
				for (int k = 12; k < i + 5; k++) reply.Add(q[k]);
				reply.AddRange(answers);
				m_Udp.Send(reply.ToArray(), reply.Count, from);
			}
		}

		/// <summary>
		/// Frees port 53 for the next LocalDns and makes the blocked Receive throw, which ends
		/// Serve.
		/// </summary>
		public void Dispose()
		{
			m_Udp.Close();
		}
	}

	/// <summary>
	/// The DNS lookup, whois and traceroute jobs, through the operations libraries as their tools drive
	/// them, against servers on 127.0.0.1.
	/// </summary>
	public class NetToolsTests
	{
		/// <summary>
		/// Collects what one lookup reports; Text joins the data with no separators so tests can
		/// search the whole output.
		/// </summary>
		class DnsRun
		{
			public List<string> Data = new List<string>();
			public List<string> Errors = new List<string>();
			public string Text { get { return string.Join("", Data.ToArray()); } }
		}

		/// <summary>
		/// Wires the job's events into a DnsRun, sets host, mode and servers, lets the test set its
		/// options, then runs the lookup on the test thread. Data entries read "format:text", or
		/// just the text when format is empty; errors raised with the stopped flag get a "stopped:"
		/// prefix.
		/// </summary>
		static DnsRun Lookup(string host, bool reverse, string servers, Action<DNSLookupOP.DnsLookupThreadClass> options)
		{
			DnsRun run = new DnsRun();
			DNSLookupOP.DnsLookupThreadClass lookup = new DNSLookupOP.DnsLookupThreadClass();
			lookup.OnData += (format, text) => run.Data.Add(format == "" ? text : format + ":" + text);
			lookup.OnError += (message, stopped) => run.Errors.Add((stopped ? "stopped:" : "") + message);
			lookup.m_strHostname = host;
			lookup.m_bReverseDNSLookup = reverse;
			lookup.m_strDnsServers = servers;
			options(lookup);
			// The server lives only for this call, so a test may call Lookup twice without two
			// sockets on port 53.
			using (new LocalDns())
				lookup.DnsLookup();
			return run;
		}

		[Fact]
		public void DnsLookupListsAddressesAndMailExchangers()
		{
			DnsRun run = Lookup("example.test", false, "127.0.0.1", l => { l.m_bBasicInformation = true; l.m_bMXRecords = true; });
			Assert.Empty(run.Errors);
			Assert.Contains("192.0.2.1", run.Text);
			Assert.Contains("mail.example.test (preference 10)", run.Text);
			Assert.DoesNotContain("Name servers", run.Text);
			// The expected output ends with an fsFinal entry followed by a termination entry with
			// empty text.
			Assert.StartsWith("fsFinal:", run.Data[run.Data.Count - 2]);
			Assert.Equal("ThreadIsTerminated:", run.Data[run.Data.Count - 1]);
		}

		[Fact]
		public void DnsLookupGivesAliasesHostAndNameServers()
		{
			DnsRun run = Lookup("alias.example.test", false, "127.0.0.1", l => { l.m_bAliases = true; l.m_bHostInformation = true; });
			Assert.Contains("alias.example.test", run.Text);
			Assert.Contains("Name: www.example.test", run.Text);
			run = Lookup("example.test", false, "127.0.0.1", l => l.m_bNSRecords = true);
			Assert.Contains("ns1.example.test", run.Text);
		}

		[Fact]
		public void DnsReverseLookupFindsTheName()
		{
			DnsRun run = Lookup("192.0.2.10", true, "127.0.0.1", l => l.m_bBasicInformation = true);
			Assert.Empty(run.Errors);
			Assert.Contains("www.example.test", run.Text);
		}

		[Fact]
		public void DnsLookupOfAnUnknownNameReportsIt()
		{
			// The server answers names starting "nosuch" with response code 3.
			DnsRun run = Lookup("nosuch.example.test", false, "127.0.0.1", l => l.m_bBasicInformation = true);
			Assert.Contains("nosuch.example.test could not be resolved", string.Join("", run.Errors.ToArray()));
			Assert.DoesNotContain("Addresses", run.Text);
		}

		[Fact]
		public void DnsLookupAsksEachListedServerInTurn()
		{
			// Both entries reach the same LocalDns, so one round of answers per server gives two
			// end-of-round entries.
			DnsRun run = Lookup("example.test", false, "127.0.0.1 localhost", l => l.m_bBasicInformation = true);
			Assert.Equal(2, run.Data.FindAll(d => d.StartsWith("fsEndRound:")).Count);
			Assert.Contains("End of answers from localhost", run.Text);
		}

		[Fact]
		public void DnsLookupStopsWhenAsked()
		{
			// The stop flag is set before the lookup starts: one stopped error is expected, no
			// final entry, but still the termination entry.
			DnsRun run = Lookup("example.test", false, "127.0.0.1", l => { l.m_bBasicInformation = true; l.m_bThreadStopped = true; });
			Assert.Single(run.Errors);
			Assert.StartsWith("stopped:", run.Errors[0]);
			Assert.DoesNotContain(run.Data, d => d.StartsWith("fsFinal:"));
			Assert.Equal("ThreadIsTerminated:", run.Data[run.Data.Count - 1]);
		}

		/// <summary>
		/// A whois server on 127.0.0.1:43 that answers each query line with reply(query), or stays silent.
		/// </summary>
		static List<string> Whois(string query, Func<string, string> reply, Action<WhoisClientOP.WhoisClientFunctionalityClass> setup, out string received)
		{
			// Bound and listening before the client runs, so the client's connect succeeds even if
			// the thread has not reached Accept yet.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 43);
			listener.Start();
			// Written by the server thread and read only after Join.
			string got = null;
			Thread server = new Thread(() =>
			{
				// Any socket error, such as Accept failing once the listener is stopped, is
				// swallowed so the thread ends quietly.
				try
				{
					using (TcpClient client = listener.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						byte[] buffer = new byte[256];
						// A single Read of up to 256 bytes is taken as the whole query line.
						int n = stream.Read(buffer, 0, buffer.Length);
						got = Encoding.ASCII.GetString(buffer, 0, n);
						string answer = reply(got);
						// A null reply keeps the connection open for 3 seconds without answering,
						// longer than the 500 ms timeout the timeout test sets.
						if (answer == null)
							Thread.Sleep(3000);
						else
						{
							byte[] bytes = Encoding.ASCII.GetBytes(answer);
							stream.Write(bytes, 0, bytes.Length);
						}
					}
				}
				catch { }
			});
			server.Start();
			List<string> events = new List<string>();
			WhoisClientOP.WhoisClientFunctionalityClass whois = new WhoisClientOP.WhoisClientFunctionalityClass(query);
			whois.OnData += text => events.Add(text);
			whois.OnError += text => events.Add("error:" + text);
			whois.m_strWhoisServer = "127.0.0.1";
			setup(whois);
			// Whois runs synchronously; once it returns, the listener is stopped and the thread
			// given up to 10 seconds to finish.
			whois.Whois();
			listener.Stop();
			server.Join(10000);
			received = got;
			return events;
		}

		[Fact]
		public void WhoisQueriesTheGivenServer()
		{
			string received;
			List<string> events = Whois("www.example.test", q => "Domain Name: EXAMPLE.TEST\r\n", w => { }, out received);
			Assert.Equal("example.test\r\n", received);
			Assert.Equal(new[] { "Domain Name: EXAMPLE.TEST\r\n", "ThreadIsTerminated" }, events.ToArray());
		}

		[Fact]
		public void WhoisReportsATimeoutAndARefusedConnection()
		{
			string received;
			List<string> events = Whois("example.test", q => null, w => w.m_nTimeout = 500, out received);
			Assert.Contains("error:Timed out while receiving data.", events);
			Assert.Equal("ThreadIsTerminated", events[events.Count - 1]);

			// the server is gone, so the connection is refused
			WhoisClientOP.WhoisClientFunctionalityClass whois = new WhoisClientOP.WhoisClientFunctionalityClass("example.test");
			events.Clear();
			whois.OnData += text => events.Add(text);
			whois.OnError += text => events.Add("error:" + text);
			whois.m_strWhoisServer = "127.0.0.1";
			whois.Whois();
			Assert.Equal(new[] { "error:Could not query the whois server 127.0.0.1.", "ThreadIsTerminated" }, events.ToArray());
		}

		[Fact]
		public void WhoisStopsWhenAsked()
		{
			WhoisClientOP.WhoisClientFunctionalityClass whois = new WhoisClientOP.WhoisClientFunctionalityClass("example.test");
			List<string> events = new List<string>();
			whois.OnData += text => events.Add(text);
			whois.OnError += text => events.Add("error:" + text);
			whois.m_strWhoisServer = "127.0.0.1";
			// The flag is set before Whois runs, so only the stop error and the termination event
			// are expected.
			whois.m_bThreadStopped = true;
			whois.Whois();
			Assert.Equal(new[] { "error:Operation stopped by the user.", "ThreadIsTerminated" }, events.ToArray());
		}

		static List<string> Trace(Action<TracerouteOP.TracerouteFunctionalityClass> setup)
		{
			List<string> events = new List<string>();
			TracerouteOP.TracerouteFunctionalityClass trace = new TracerouteOP.TracerouteFunctionalityClass();
			trace.m_strHostName = "127.0.0.1";
			trace.m_nTimeoutMS = 1000;
			trace.OnData += (hop, ms, detail, timeout, message, ip, name) =>
			{
				events.Add(detail ? message : hop + " " + ip + " " + name);
				if (message == "One traceroute complete." && events.FindAll(e => e == message).Count == 2)
					trace.m_bThreadStopped = true;
			};
			setup(trace);
			trace.TracerouteHost();
			return events;
		}

		[Fact]
		public void TracerouteReachesTheLocalHost()
		{
			List<string> events = Trace(t => { });
			// Loopback answers at the first hop, and its address resolves to localhost.
			Assert.Equal("1 127.0.0.1 localhost", events[0]);
			Assert.Equal(new[] { "One traceroute complete.", "Traceroute finished.", "ThreadIsTerminated" }, events.GetRange(events.Count - 3, 3).ToArray());
		}

		[Fact]
		public void TracerouteLeavesAddressesUnresolvedWhenAsked()
		{
			// With resolution off the name is empty, leaving the trailing space.
			Assert.Equal("1 127.0.0.1 ", Trace(t => t.m_bDoNotResolveIPs = true)[0]);
		}

		[Fact]
		public void TracerouteRepeatsUntilStopped()
		{
			// The trace repeats after 1 second; Trace stops the job after the second round, so
			// exactly two first-hop lines are expected.
			List<string> events = Trace(t => { t.m_bRepeatTraceroute = true; t.m_nRepeatAfter_seconds = 1; });
			Assert.Equal(2, events.FindAll(e => e == "1 127.0.0.1 localhost").Count);
			Assert.Equal("ThreadIsTerminated", events[events.Count - 1]);
		}

		[Fact]
		public void TracerouteChecksumIsTheFoldedOnesComplement()
		{
			TracerouteOP.TracerouteFunctionalityClass trace = new TracerouteOP.TracerouteFunctionalityClass();
			// 0xFFFF + 0xFFFF + 0xA5F5 = 0x2A5F3; folding the carry gives 0xA5F3 + 0x2 = 0xA5F5,
			// and its ones' complement is 0x5A0A.
			Assert.Equal(0x5A0A, trace.BuildChecksum(new ushort[] { 0xFFFF, 0xFFFF, 0xA5F5 }, 3));
			// A single zero word sums to 0, whose complement is 0xFFFF.
			Assert.Equal(0xFFFF, trace.BuildChecksum(new ushort[] { 0 }, 1));
		}

		[Fact]
		public void TracerouteOptionsKeepTimeoutAboveTheIconThresholds()
		{
			TracerouteUI.TracerouteUIPluginControl control = new TracerouteUI.TracerouteUIPluginControl();
			PropertyDescriptorCollection props = control.bagForProperties.GetProperties();
			// Values set through the property bag are adjusted: a 500 ms timeout reads back as
			// 601, a 700 ms slow-response threshold as 599, and 0 timeout steps as 3.
			props["Return timeout after (ms):"].SetValue(control.bagForProperties, 500);
			Assert.Equal(601, props["Return timeout after (ms):"].GetValue(control.bagForProperties));
			props["Slow response icon after (ms):"].SetValue(control.bagForProperties, 700);
			Assert.Equal(599, props["Slow response icon after (ms):"].GetValue(control.bagForProperties));
			props["Timeout steps before stop:"].SetValue(control.bagForProperties, 0);
			Assert.Equal(3, props["Timeout steps before stop:"].GetValue(control.bagForProperties));
		}

		[Fact]
		public void DnsToolTellsAddressesFromNames()
		{
			DNSLookupUI.DNSLookupUIPluginControl control = new DNSLookupUI.DNSLookupUIPluginControl();
			Assert.True(control.HostNameIsAnIPAddress("192.0.2.10"));
			Assert.False(control.HostNameIsAnIPAddress("192.0.2.300"));
			Assert.False(control.HostNameIsAnIPAddress("www.example.test"));
			Assert.False(control.HasNoInvalidCharacters("exa$mple.test"));
			Assert.True(control.HasNoInvalidCharacters("ns-1.example.test"));
		}
	}
}
