/*
 * Plain holder for ICMP echo fields, packed into bytes in header order before sending.
 */
using System;
using System.Net.Sockets;

namespace TracerouteOP
{
	public class ICMPPacket
	{
		public byte Type;	
		public byte SubCode;
		public UInt16 CheckSum;
		public UInt16 Identifier;
		public UInt16 SequenceNumber;
		public byte[] DataContents;					// can be anything
	}
}
