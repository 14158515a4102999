using System;
using System.Collections;

namespace InetProtocols.Protocols.POP3
{
	/// <summary>
	/// POP3 message collection.
	/// </summary>
	public class POP3_MessagesInfo
	{        
		private Hashtable m_pMessages = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public POP3_MessagesInfo()
		{
			m_pMessages = new Hashtable();
		}

		#region internal Add

		/// <summary>
		/// Add new message.
		/// </summary>
		/// <param name="messageID">Message ID.</param>
		/// <param name="messageNr">Message number.</param>
		/// <param name="messageSize">Message(TOP etc. not included) size.</param>
		internal void Add(string messageID,int messageNr,long messageSize)
		{
			m_pMessages.Add(messageNr,new POP3_MessageInfo(messageID,messageNr,messageSize));
		}

		#endregion


		#region method GetMessageInfo

		/// <summary>
		/// Gets message info.
		/// </summary>
		/// <param name="nr">Message number.</param>
		/// <returns></returns>
		public POP3_MessageInfo GetMessageInfo(int nr)
		{
			if(m_pMessages.ContainsKey(nr)){
				return (POP3_MessageInfo)m_pMessages[nr];
			}
			else{
				throw new Exception("No such message !");
			}
		}

		#endregion


		#region Properties Implementation

		/// <summary>
		/// Gets messages total size.
		/// </summary>
		public long TotalSize
		{
			get{ return 0; }
		}

		/// <summary>
		/// Gets total number of messages.
		/// </summary>
		public int Count
		{
			get{ return m_pMessages.Count; }
		}

		/// <summary>
		/// Gets array of messages.
		/// </summary>
		public POP3_MessageInfo[] Messages
		{
			get{
				POP3_MessageInfo[] list = new POP3_MessageInfo[m_pMessages.Count];
				m_pMessages.Values.CopyTo(list,0);

				return list;
			}
		}

		#endregion

	}
}
