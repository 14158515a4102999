// Stands in for the SNMP walk COM server that 036 drives through its interop (003_SNMPWALKOPLib), which
// Mono cannot create and no registry serves. A managed walker with the members 036 calls: a GetNext walk
// over UDP (SNMP v1 or v2c) from an OID to the end of its subtree, reporting each variable's name, type
// and value through OnData and always ending with the "#$$#Finished" row. Names are given as the Windows
// SNMP manager gives them, from a MIB: here the OID files ("name" "1.3.6...") of MibFolder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SNMPWALKOPLib
{
	public delegate void _ISnmpWalkOPCOMEvents_OnDataEventHandler(string strDataName, string strDataType, string strDataValue);

	public class SnmpWalkOPCOMClass
	{
		public const string FinishedName = "#$$#Finished";
		const string Mib2 = "1.3.6.1.2.1";

		public event _ISnmpWalkOPCOMEvents_OnDataEventHandler OnData;

		/// <summary>
		/// Folder of OID files used to name the variables; none leaves the names numeric.
		/// </summary>
		public string MibFolder;

		private volatile bool m_bStop;
		private Dictionary<string, string> m_Names;

		public void StopSnmpWalkSoftly()
		{
			m_bStop = true;
		}

		/// <summary>
		/// Walks sOID on sHost:161. lSnmpVersion 1 is SNMP v1, 2 is v2c; lTimeout is in milliseconds and
		/// each request is tried lRetries more times before a timeout ends the walk. sMutexName is unused.
		/// </summary>
		public void MainSnmpWalkOid(string sHost, string sCommunity, string sOID, int lTimeout, int lRetries, int lSnmpVersion, string sMutexName)
		{
			string strRoot = sOID.Trim().Trim('.');
			try
			{
				LoadNames();
				using (UdpClient udp = new UdpClient())
				{
					udp.Client.ReceiveTimeout = lTimeout;
					udp.Connect(IPAddress.Parse(sHost.Trim()), 161);
					string strCurrent = strRoot;
					int nRequestId = new Random().Next(1, 0x7fffffff);
					while (!m_bStop)
					{
						byte[] request = EncodeGetNext(lSnmpVersion == 2 ? 1 : 0, sCommunity, ++nRequestId, strCurrent);
						byte[] reply = Exchange(udp, request, lRetries, nRequestId);
						if (reply == null)
						{
							Push("walk.Error", "OCTET STRING", "Request timed out: no answer from " + sHost + " (wrong community or unreachable host).");
							break;
						}
						Variable v = DecodeResponse(reply);
						// v1 ends with an error status (noSuchName), v2c with endOfMibView.
						if (v.ErrorStatus != 0 || v.Type == "endOfMibView" || !InSubtree(v.Oid, strRoot) || CompareOids(v.Oid, strCurrent) <= 0)
							break;
						if (m_bStop)
							break;
						Push(Name(v.Oid), v.Type, v.Value);
						strCurrent = v.Oid;
					}
				}
			}
			catch (Exception e)
			{
				Push("walk.Error", "OCTET STRING", e.Message);
			}
			Push(FinishedName, "", "");
		}

		private void Push(string strName, string strType, string strValue)
		{
			if (OnData != null)
				OnData(strName, strType, strValue);
		}

		private byte[] Exchange(UdpClient udp, byte[] request, int nRetries, int nRequestId)
		{
			for (int i = 0; i <= nRetries && !m_bStop; i++)
			{
				udp.Send(request, request.Length);
				try
				{
					while (true)
					{
						IPEndPoint from = null;
						byte[] reply = udp.Receive(ref from);
						if (DecodeResponse(reply).RequestId == nRequestId)
							return reply;
					}
				}
				catch (SocketException)
				{
				}
			}
			return null;
		}

		static bool InSubtree(string strOid, string strRoot)
		{
			return strOid.StartsWith(strRoot + ".");
		}

		/// <summary>
		/// Orders OIDs arc by arc as numbers.
		/// </summary>
		private static int CompareOids(string a, string b)
		{
			string[] x = a.Split('.'), y = b.Split('.');
			for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
			{
				int c = ulong.Parse(x[i]).CompareTo(ulong.Parse(y[i]));
				if (c != 0)
					return c;
			}
			return x.Length.CompareTo(y.Length);
		}

		private void LoadNames()
		{
			m_Names = new Dictionary<string, string>();
			if (MibFolder == null || !Directory.Exists(MibFolder))
				return;
			Regex line = new Regex("^\\s*\"([^\"]+)\"\\s+\"([0-9.]+)\"");
			foreach (string file in Directory.GetFiles(MibFolder))
				foreach (string text in File.ReadAllLines(file))
				{
					Match m = line.Match(text);
					if (m.Success)
						m_Names[m.Groups[2].Value.Trim('.')] = m.Groups[1].Value;
				}
		}

		/// <summary>
		/// The name of each arc the MIB knows, numbers for the rest; below mib-2 the path starts under
		/// mib-2, e.g. 1.3.6.1.2.1.2.2.1.2.10 gives interfaces.ifTable.ifEntry.ifDescr.10.
		/// </summary>
		private string Name(string strOid)
		{
			string[] arcs = strOid.Split('.');
			StringBuilder name = new StringBuilder();
			string strPrefix = "";
			for (int i = 0; i < arcs.Length; i++)
			{
				strPrefix = i == 0 ? arcs[0] : strPrefix + "." + arcs[i];
				if (strPrefix.Length <= Mib2.Length && Mib2.StartsWith(strPrefix) && InSubtree(strOid, Mib2))
					continue;
				string arc;
				if (m_Names == null || !m_Names.TryGetValue(strPrefix, out arc))
					arc = arcs[i];
				name.Append(name.Length > 0 ? "." : "").Append(arc);
			}
			return name.ToString();
		}

		// ---- BER encoding of a GetNext request and decoding of the response ----

		static byte[] Tlv(int tag, byte[] content)
		{
			List<byte> b = new List<byte> { (byte)tag };
			if (content.Length < 128)
				b.Add((byte)content.Length);
			else
			{
				List<byte> len = new List<byte>();
				for (int n = content.Length; n > 0; n >>= 8)
					len.Insert(0, (byte)n);
				b.Add((byte)(0x80 | len.Count));
				b.AddRange(len);
			}
			b.AddRange(content);
			return b.ToArray();
		}

		static byte[] Concat(params byte[][] parts)
		{
			List<byte> b = new List<byte>();
			foreach (byte[] p in parts)
				b.AddRange(p);
			return b.ToArray();
		}

		static byte[] Integer(long value)
		{
			List<byte> b = new List<byte>();
			do
			{
				b.Insert(0, (byte)value);
				value >>= 8;
			} while (!(value == 0 && b[0] < 0x80) && !(value == -1 && b[0] >= 0x80));
			return Tlv(0x02, b.ToArray());
		}

		static byte[] Oid(string strOid)
		{
			string[] arcs = strOid.Split('.');
			List<byte> b = new List<byte> { (byte)(40 * int.Parse(arcs[0]) + (arcs.Length > 1 ? int.Parse(arcs[1]) : 0)) };
			for (int i = 2; i < arcs.Length; i++)
			{
				ulong arc = ulong.Parse(arcs[i]);
				List<byte> sub = new List<byte> { (byte)(arc & 0x7f) };
				for (arc >>= 7; arc > 0; arc >>= 7)
					sub.Insert(0, (byte)(0x80 | (arc & 0x7f)));
				b.AddRange(sub);
			}
			return Tlv(0x06, b.ToArray());
		}

		/// <summary>
		/// SNMP message: version (0 = v1, 1 = v2c), community and a GetNext PDU for one OID.
		/// </summary>
		private static byte[] EncodeGetNext(int nVersion, string strCommunity, int nRequestId, string strOid)
		{
			byte[] varbind = Tlv(0x30, Concat(Oid(strOid), new byte[] { 0x05, 0x00 }));
			byte[] pdu = Tlv(0xA1, Concat(Integer(nRequestId), Integer(0), Integer(0), Tlv(0x30, varbind)));
			return Tlv(0x30, Concat(Integer(nVersion), Tlv(0x04, Encoding.ASCII.GetBytes(strCommunity)), pdu));
		}

		private class Variable
		{
			public int RequestId;
			public int ErrorStatus;
			public string Oid;
			public string Type;
			public string Value;
		}

		static int ReadTlv(byte[] data, ref int pos, out int tag)
		{
			tag = data[pos++];
			int len = data[pos++];
			if ((len & 0x80) != 0)
			{
				int n = len & 0x7f;
				len = 0;
				for (int i = 0; i < n; i++)
					len = (len << 8) | data[pos++];
			}
			return len;
		}

		static long ReadInteger(byte[] data, int pos, int len, bool bUnsigned)
		{
			long v = (!bUnsigned && (data[pos] & 0x80) != 0) ? -1 : 0;
			for (int i = 0; i < len; i++)
				v = (v << 8) | data[pos + i];
			return v;
		}

		static string ReadOid(byte[] data, int pos, int len)
		{
			StringBuilder s = new StringBuilder();
			s.Append(data[pos] / 40).Append('.').Append(data[pos] % 40);
			ulong arc = 0;
			for (int i = 1; i < len; i++)
			{
				arc = (arc << 7) | (ulong)(data[pos + i] & 0x7f);
				if ((data[pos + i] & 0x80) == 0)
				{
					s.Append('.').Append(arc);
					arc = 0;
				}
			}
			return s.ToString();
		}

		/// <summary>
		/// Reads the request id, error status and first variable of a Response PDU.
		/// </summary>
		private static Variable DecodeResponse(byte[] data)
		{
			Variable v = new Variable();
			int pos = 0, tag, len;
			ReadTlv(data, ref pos, out tag);						// message
			len = ReadTlv(data, ref pos, out tag); pos += len;		// version
			len = ReadTlv(data, ref pos, out tag); pos += len;		// community
			ReadTlv(data, ref pos, out tag);						// PDU
			len = ReadTlv(data, ref pos, out tag); v.RequestId = (int)ReadInteger(data, pos, len, false); pos += len;
			len = ReadTlv(data, ref pos, out tag); v.ErrorStatus = (int)ReadInteger(data, pos, len, false); pos += len;
			len = ReadTlv(data, ref pos, out tag); pos += len;		// error index
			ReadTlv(data, ref pos, out tag);						// variable bindings
			ReadTlv(data, ref pos, out tag);						// first binding
			len = ReadTlv(data, ref pos, out tag); v.Oid = ReadOid(data, pos, len); pos += len;
			len = ReadTlv(data, ref pos, out tag);
			switch (tag)
			{
				case 0x02: v.Type = "INTEGER"; v.Value = ReadInteger(data, pos, len, false).ToString(); break;
				case 0x04: v.Type = "OCTET STRING"; v.Value = OctetString(data, pos, len); break;
				case 0x05: v.Type = "NULL"; v.Value = ""; break;
				case 0x06: v.Type = "OBJECT IDENTIFIER"; v.Value = len > 0 ? ReadOid(data, pos, len) : ""; break;
				case 0x40: v.Type = "IpAddress"; v.Value = len == 4 ? new IPAddress(new byte[] { data[pos], data[pos + 1], data[pos + 2], data[pos + 3] }).ToString() : ""; break;
				case 0x41: v.Type = "Counter32"; v.Value = ReadInteger(data, pos, len, true).ToString(); break;
				case 0x42: v.Type = "Gauge32"; v.Value = ReadInteger(data, pos, len, true).ToString(); break;
				case 0x43: v.Type = "TimeTicks"; v.Value = ReadInteger(data, pos, len, true).ToString(); break;
				case 0x44: v.Type = "Opaque"; v.Value = Hex(data, pos, len); break;
				case 0x46: v.Type = "Counter64"; v.Value = ((ulong)ReadInteger(data, pos, len, true)).ToString(); break;
				case 0x80: v.Type = "noSuchObject"; v.Value = ""; break;
				case 0x81: v.Type = "noSuchInstance"; v.Value = ""; break;
				case 0x82: v.Type = "endOfMibView"; v.Value = ""; break;
				default: v.Type = "0x" + tag.ToString("X2"); v.Value = Hex(data, pos, len); break;
			}
			return v;
		}

		static string Hex(byte[] data, int pos, int len)
		{
			return BitConverter.ToString(data, pos, len).Replace('-', ' ');
		}

		/// <summary>
		/// Text when every byte is printable, else the bytes in hex.
		/// </summary>
		static string OctetString(byte[] data, int pos, int len)
		{
			for (int i = pos; i < pos + len; i++)
				if ((data[i] < 0x20 || data[i] > 0x7e) && data[i] != '\r' && data[i] != '\n' && data[i] != '\t')
					return Hex(data, pos, len);
			return Encoding.ASCII.GetString(data, pos, len);
		}
	}
}
