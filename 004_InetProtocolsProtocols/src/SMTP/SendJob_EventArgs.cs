namespace InetProtocols.Protocols.SMTP
{
	/// <summary>
	/// This class provides data for EmailSended event.
	/// </summary>
	public class SendJob_EventArgs
	{
		public SendJob_EventArgs(string jobID,string[] to) : this(jobID,to,null)
		{			
		}

		private string m_JobID  = "";
		private string[] m_To   = null;
		private string[] m_DefEmails = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="jobID">Job id what send this event.</param>
		/// <param name="to">Recipent email addresses.</param>
		/// <param name="defectiveEmails">If some error sending, that addresses defective email addresses are included.</param>
		public SendJob_EventArgs(string jobID,string[] to,string[] defectiveEmails)
		{
			m_JobID = jobID;
			m_To    = to;
			m_DefEmails = defectiveEmails;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets JobID.
		/// </summary>
		public string JobID
		{
			get{ return m_JobID; }
		}

		/// <summary>
		/// Gets recipent addresses.
		/// </summary>
		public string[] To
		{
			get{ return m_To; }
		}

		/// <summary>
		/// Gets defective email addresses.
		/// </summary>
		public string[] DeffectiveEmails
		{
			get{ return m_DefEmails; }
		}

		#endregion

	}
}
