namespace InetProtocols.Protocols.IMAP
{
	/// <summary>
	/// IMAP fetch commans returned item.
	/// </summary>
	public class IMAP_FetchItem
	{
		private int    m_UID           = 0;
		private int    m_Size          = 0;
		private byte[] m_Data          = null;
		private bool   m_HeadersOnly   = true;
		private bool   m_NewMessage    = false;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="size"></param>
		/// <param name="data"></param>
		/// <param name="headersOnly"></param>
		/// <param name="isNewMessage"></param>
		internal IMAP_FetchItem(int uid,int size,byte[] data,bool headersOnly,bool isNewMessage)
		{   
			m_UID  = uid;
			m_Size = size;
			m_Data = data;
			m_HeadersOnly = headersOnly;
			m_NewMessage  = isNewMessage;
		}

		#region properties Implementation

		/// <summary>
		/// Gets item UID.
		/// </summary>
		public int UID
		{
			get{ return m_UID; }
		}

		/// <summary>
		/// Gets item size in bytes.
		/// </summary>
		public int Size
		{
			get{ return m_Size; }
		}

		/// <summary>
		/// Gets item data.
		/// </summary>
		public byte[] Data
		{
			get{ return m_Data; }
		}

		/// <summary>
		/// If true item contains only headers for specified message otherwise whole message.
		/// </summary>
		public bool HeadersOnly
		{
			get{ return m_HeadersOnly; }
		}
		
		/// <summary>
		/// If true then message is recenltly recieved i.e first generation.
		/// </summary>
		public bool IsNewMessage
		{
			get{ return m_NewMessage; }
		}

		#endregion

	}
}
