namespace InetProtocols.Protocols.POP3
{
	/// <summary>
	/// POP3 message info.
	/// </summary>
	public class POP3_MessageInfo
	{
        private string m_sMessageID    = "";
		private int m_iMessageNum	   = 0;
		private long m_lMessageSize	   = 0;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="sMessageID"></param>
		/// <param name="iMessageNum"></param>
		/// <param name="lMessageSize"></param>
		public POP3_MessageInfo(string sMessageID,int iMessageNum,long lMessageSize)
		{
            m_sMessageID = sMessageID;
			m_iMessageNum = iMessageNum;
			m_lMessageSize = lMessageSize;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets mesage ID.
		/// </summary>
		public string MessageID
		{
			get{ return m_sMessageID; }
		}

		/// <summary>
		/// Gets message number, messages start from 1.
		/// </summary>
		public int MessageNum
		{
			get{ return m_iMessageNum; }
		}

		/// <summary>
		/// Gets message(TOP etc. not included) size in bytes.
		/// </summary>
		public long MessageSize
		{
			get{ return m_lMessageSize; }
		}

		#endregion


	}

}
