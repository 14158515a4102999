namespace InetProtocols.Protocols.SMTP
{
	/// <summary>
	/// This class provides data for PartOfMessage event.
	/// </summary>
	public class PartOfMessage_EventArgs
	{       
		private string m_JobID          = "";
		private long   m_SentBlockSize  = 0;
		private long   m_TotalSent      = 0;
		private long   m_MessageSize    = 0;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="jobID"></param>
		/// <param name="sentBlockSize"></param>
		/// <param name="totalSent"></param>
		/// <param name="messageSize"></param>
		public PartOfMessage_EventArgs(string jobID,long sentBlockSize,long totalSent,long messageSize)
		{
			m_JobID = jobID;
			m_SentBlockSize = sentBlockSize;
			m_TotalSent     = totalSent;
			m_MessageSize   = messageSize;
		}

		#region Properties implementation

		/// <summary>
		/// Gets JobID.
		/// </summary>
		public string JobID
		{
			get{ return m_JobID; }
		}

		/// <summary>
		/// Gets current sent block size in bytes.
		/// </summary>
		public long SentBlockSize
		{
			get{ return m_SentBlockSize; }
		}

		/// <summary>
		/// Gets ammount of bytes sent first time.
		/// </summary>
		public long TotalSent
		{
			get{ return m_TotalSent; }
		}

		/// <summary>
		/// Gets total message size in bytes.
		/// </summary>
		public long MessageSize
		{
			get{ return m_MessageSize; }
		}

		#endregion

	}
}
