/*
 * Runs one check on demand and shows the engine's replies as they arrive. On load the dialog opens
 * a named pipe, writes a request built from the selected rule and starts listening. Each reply
 * reaches OnPipeData, which parses the message text and its formatting attributes and appends them
 * to the read-only box through Invoke. When a reply is final or malformed, it adds a summary of
 * who would be notified on failure, turns Cancel into OK and disconnects. CheckId, CrmiRules and
 * _Strings must be set before the form loads, because Load reads all three.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Summary description for MonitorNowDlg.
	/// </summary>
	public class MonitorNowDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Matches AddStatusLine so that Control.Invoke can call it with an object array of
		/// arguments.
		/// </summary>
		delegate void AddLineDelegate(String line, TextFormat format);
		/// <summary>
		/// Id of the check to run; BuildRequestXML and the three notification methods use it to
		/// move _CrmiRules to the right rule.
		/// </summary>
		private long _CheckId;
		/// <summary>
		/// Acts as a cursor: MoveToRuleById changes which rule GetRuleProperty reads, so every
		/// reader repositions first.
		/// </summary>
		private nsmcrmi.Rules _CrmiRules;
		/// <summary>
		/// Used only by FormatLists to turn group and user ids into display names.
		/// </summary>
		private nsmcrmi.Groups _Groups = new nsmcrmi.Groups();
		/// <summary>
		/// Display name, shown in the connection error text.
		/// </summary>
		private string _NsmServiceName;
		/// <summary>
		/// Compared case-insensitively with installed service names in IsServiceRunning.
		/// </summary>
		private string _NsmServiceInternalName;
		/// <summary>
		/// Write-only and read by Load, so the caller must assign it before the form loads.
		/// </summary>
		public long CheckId
		{
			set { _CheckId = value;					}
		}
		 
		public nsmcrmi.Rules CrmiRules
		{
			set { _CrmiRules = value;				}
		}
		 

		/// <summary>
		/// Localized text source, read without checks by Load and the summary methods, so it must
		/// be assigned before the form loads.
		/// </summary>
		public nsmcrmi.ResStrings _Strings;

		// keep apropriate pipe instance for the current page 
		CommPipesLib.NamedPipe _Pipe;
		
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RichTextBox edStatus;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MonitorNowDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// get NSM service and its internal name from branding file
			nsmcrmi.Branding brand = new nsmcrmi.Branding();
			_NsmServiceInternalName = brand.GetProperty("NsmServiceInternal");
			_NsmServiceName = brand.GetProperty("NsmService");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = 
				new System.Resources.ResourceManager(typeof(MonitorNowDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.edStatus = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(319, 334);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Cancel";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// edStatus
			// 
			this.edStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.edStatus.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.edStatus.Location = new System.Drawing.Point(10, 10);
			this.edStatus.Name = "edStatus";
			this.edStatus.ReadOnly = true;
			this.edStatus.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.edStatus.Size = new System.Drawing.Size(384, 314);
			this.edStatus.TabIndex = 0;
			this.edStatus.Text = "";
			// 
			// MonitorNowDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(402, 366);
			this.Controls.Add(this.edStatus);
			this.Controls.Add(this.btnOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "MonitorNowDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Monitor Now...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MonitorNowDlg_Closing);
			this.Load += new System.EventHandler(this.MonitorNowDlg_Load);
			this.Closed += new System.EventHandler(this.MonitorNowDlg_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The data handler is attached before Connect and StartListen, so it is in place by the
		/// time any reply can be delivered.
		/// </summary>
		private void MonitorNowDlg_Load(object sender, System.EventArgs e)
		{
			// init pipe
			_Pipe = new CommPipesLib.NamedPipe("nsmMonitorNowPipe");
			_Pipe.OnData += new CommPipesLib.OnPipeDataDelegate(OnPipeData);

			// Any failure in connecting or writing lands in the catch, which logs it and shows a red
			// bold error instead of the processing line. Listening starts only after the processing
			// lines, so the replies follow them.
			try
			{
				// connect to pipe
				_Pipe.Connect ();

				// send the check XML
				_Pipe.Write(BuildRequestXML());
				
				// processing
				AddStatusLineThr(_Strings.GetString("IDS_PROCESSING"));
				// The blank line separates the processing notice from the replies that follow.
				AddStatusLineThr("");

				// start listenning for data
				_Pipe.StartListen();
			}

			catch(Exception eConnect)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, eConnect.Message);
				AddStatusLineThr(" ");
				AddStatusLineThr(_Strings.GetFormatedString("IDS_ERROR_CONNECTING_ENGINE", _NsmServiceName), "red", true, false, false);
			}
		}

		/// <summary>
		/// text format
		/// </summary>
		struct TextFormat
		{
			/// <summary>
			/// A default TextFormat means plain text: SetTextFormat replaces a null or empty font
			/// with the box's font, a size of zero or less with the box's size, and an empty colour
			/// with WindowText.
			/// </summary>
			public String font;
			public float fontSize;
			public String color;
			public bool bold;
			public bool underline;
			public bool italic;
		};

		/// <summary>
		/// Collapses the selection to the end of the text and formats that empty selection, so the
		/// inserted text takes the format. A newline is added only when text already exists, so "A"
		/// then "B" gives "A\nB" with no leading break.
		/// </summary>
		void AddStatusLine(String line, TextFormat format)
		{
			String newline = "";
			edStatus.Select( edStatus.Text.Length, 0 );

			SetTextFormat( format );

			if( edStatus.Text.Length > 0 )
				newline = "\n";

			edStatus.SelectedText = newline + line;
		}

		/// <summary>
		/// Combines the flags with OR, so bold plus underline gives Bold|Underline, and zero means
		/// Regular.
		/// </summary>
		void SetTextFormat( TextFormat format )
		{
			FontStyle fontStyle = 0;

			if( format.font == null || format.font.Length <= 0 )
				format.font = edStatus.Font.Name;
			
			if( format.fontSize <= 0 )
				format.fontSize = edStatus.Font.Size;

			if( format.bold )
				fontStyle |= FontStyle.Bold;

			if( format.italic )
				fontStyle |= FontStyle.Italic;

			if( format.underline )
				fontStyle |= FontStyle.Underline;

			edStatus.SelectionFont = new Font( format.font, format.fontSize, fontStyle );

		// Resetting to WindowText when no colour is given stops the colour of an earlier red or
		// blue line from carrying over to plain lines.
		if( format.color != null && format.color.Length > 0)
			edStatus.SelectionColor = Color.FromName( format.color );
		else
			edStatus.SelectionColor = SystemColors.WindowText;
		}

		/// <summary>
		/// Invoke runs AddStatusLine on the thread that owns the form and waits for it to finish,
		/// so the callback thread never edits the control directly.
		/// </summary>
		void AddStatusLineThr( String line, TextFormat format )
		{
			AddLineDelegate add = new AddLineDelegate( AddStatusLine );
			Invoke( add, new Object[] { line, format } );
		}

		/// <summary>
		/// Font and size stay at their defaults, so SetTextFormat uses the box's own font and size.
		/// </summary>
		void AddStatusLineThr(String line, String color, bool bold, bool underline, bool italic)
		{
			TextFormat format = new TextFormat();

			format.color = color;
			format.bold = bold;
			format.underline = underline;
			format.italic = italic;

			AddStatusLineThr( line, format );
		}

		void AddStatusLineThr(String line)
		{
			AddStatusLineThr( line, new TextFormat() );
		}

		bool IsNSMServiceRunning()
		{
			return IsServiceRunning(_NsmServiceInternalName);
		}

		/// <summary>
		/// Returns true only if a service whose name matches case-insensitively is in the Running
		/// state. Any exception while enumerating services is logged and reported as false.
		/// </summary>
		bool IsServiceRunning(string serviceInternalName)
		{
			try
			{
				bool bServiceStarted = false;
				System.ServiceProcess.ServiceController [] services = System.ServiceProcess.ServiceController.GetServices();
				for( int i = 0; i < services.Length; i++)
				{
					if( String.Compare( services[i].ServiceName, serviceInternalName, true) == 0)
					{
						if( services[i].Status ==  System.ServiceProcess.ServiceControllerStatus.Running)
						{
							bServiceStarted = true;
							break;
						}
					}
				}

				return bServiceStarted;
			}
			catch(Exception nsmServiceException)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, nsmServiceException.Message);
				return false;
			}
		}


		private void MonitorNowDlg_Closed(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Closes the pipe as soon as the dialog begins to close, whichever button or key was used.
		/// </summary>
		private void MonitorNowDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_Pipe.Disconnect();
		}

		/// <summary>
		/// The dialog closes through the button's DialogResult of Cancel, set in the designer, so
		/// the handler does nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		// data callback for the pipe
		private void OnPipeData(string data)
		{
			// load response xml 
			System.Xml.XmlDocument response = new System.Xml.XmlDocument();
			String message = String.Empty;
			TextFormat textFormat = new TextFormat();
			bool lastMessage = false;
			
			try
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Data: " + data);
				// Malformed XML throws here; the catch logs it and disconnects without adding the
				// notification summary.
				response.LoadXml(data);

				// extract the message (default format)
				System.Xml.XmlNode xmlMessageNode = response.SelectSingleNode("./Response/Message");

				// Without a Message element the text stays empty and the reply is treated as
				// final.
				if (xmlMessageNode != null)
				{
					message = xmlMessageNode.InnerText;

					ExtractFont(xmlMessageNode, ref textFormat);
				}
				else
				{
					GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, "The response xml is invalid");
					lastMessage = true;
				}	
				
				// extract last message attribute
				System.Xml.XmlNode xmlResponseNode = response.SelectSingleNode("./Response");
				
				// Only an attribute value of exactly "1" ends the run, and a missing attribute
				// also ends it. This assignment replaces the flag set above, so a reply with no
				// Message but lastMessage="0" keeps listening.
				if (xmlResponseNode != null && xmlResponseNode.Attributes["lastMessage"] != null)
					lastMessage = (xmlResponseNode.Attributes["lastMessage"].InnerText == "1");
				else
				{
					GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, "The response xml is invalid");
					lastMessage = true;
				}
				 
				// show the message
				AddStatusLineThr(message, textFormat); 
				 // if the message contains last message flag then disconnect client
				if (lastMessage)
				{
					// The summary comes after the final message. Relabelling the button and making
					// it AcceptButton lets Enter close the dialog too.
					AddEndingInformation();
					Invoke(new MethodInvoker(SetOkButton));
					_Pipe.Disconnect();
				}
			}
			catch(Exception eShowData)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, eShowData.Message);
				_Pipe.Disconnect();
			}
		}

		private void SetOkButton()
		{
			btnOK.Text = "OK";
			AcceptButton = btnOK;
		}

		/// <summary>
		/// Only attributes that are present overwrite the defaults, and the flags become true only
		/// for "1". fontSize is parsed in the current culture, so "10" gives 10f, and an unparsable
		/// value throws into OnPipeData's catch.
		/// </summary>
		private void ExtractFont(System.Xml.XmlNode xmlMessage, ref TextFormat textFormat)
		{
			if (xmlMessage.Attributes["font"] != null)
				textFormat.font = xmlMessage.Attributes["font"].InnerText;

			if (xmlMessage.Attributes["fontSize"] != null)
				textFormat.fontSize = (float)Convert.ToDouble(xmlMessage.Attributes["fontSize"].InnerText);

			if (xmlMessage.Attributes["bold"] != null)
				textFormat.bold = (xmlMessage.Attributes["bold"].InnerText == "1");

			if (xmlMessage.Attributes["underline"] != null)
				textFormat.underline = (xmlMessage.Attributes["underline"].InnerText == "1");

			if (xmlMessage.Attributes["italic"] != null)
				textFormat.italic = (xmlMessage.Attributes["italic"].InnerText == "1");
			
			if (xmlMessage.Attributes["color"] != null)
				textFormat.color = xmlMessage.Attributes["color"].InnerText;
		}

		private string BuildRequestXML()
		{
			// template
			string xmlBuilder = "<Request id=\"{0}\">\n";
			string xmlEndBuilder = "</Request>";

			// The id is the current time of day, so 14:05:09.123 gives "140509123".
			string newXml = String.Format(xmlBuilder, DateTime.Now.ToString("HHmmssfff"));
		
			// If the check id is not found the method returns an empty string, and Load still
			// writes that empty string to the pipe.
			if( _CrmiRules.MoveToRuleById( _CheckId) )
			{
			 newXml += _CrmiRules.GetRuleXML() + "\n";
			 newXml += xmlEndBuilder;

			 return newXml;
			}
	

			return "";
		}

		/// <summary>
		/// Order of output: the blue info heading, the groups notice, then for each channel an
		/// underlined heading followed by its recipients.
		/// </summary>
		private void AddEndingInformation()
		{
			// add empty line for space
			for(int i = 0; i < 1; i++)
				AddStatusLineThr("");

			AddStatusLineThr(_Strings.GetString("IDS_MONITOR_NOW_INFO"), "blue", true, false, false);
			AddStatusLineThr("");

			
			AddStatusLineThr(_Strings.GetString("IDS_MONITOR_NOW_NOTIFY_GROUPS"));
			AddStatusLineThr("");
			AddStatusLineThr(_Strings.GetString("IDS_EMAIL_NOTIFICATIONS"), "", true, true, false);

			AddEmailNotifications();
			AddStatusLineThr(_Strings.GetString("IDS_SMS_NOTIFICATIONS"), "", true, true, false);
			AddSMSNotifications();
			AddStatusLineThr(_Strings.GetString("IDS_NETWORK_NOTIFICATIONS"), "", true, true, false);
			AddNetworkNotifications();
		}

		/// <summary>
		/// Expects "users;groups", for example "5,7;3", which gives group 3's name, then users 5
		/// and 7, each on its own line indented by three spaces. A string without exactly one ';'
		/// gives an empty result, and ids that are not found are skipped.
		/// </summary>
		string FormatLists(string usersAndGroupsList)
		{
			//[users],[groups];
			string[] groupsAndUsers = usersAndGroupsList.Split(";".ToCharArray() );

			if( groupsAndUsers.Length != 2)
				return string.Empty;

			string retStr = string.Empty;
			// extract users
			string [] users = groupsAndUsers[0].Split(",".ToCharArray());
			// extract groups
			string [] groups = groupsAndUsers[1].Split(",".ToCharArray());

			// pass all groups one by one and expand them
			foreach( string strGroup in groups)
			{
				// Skips the empty pieces that come from an empty side or a trailing comma, as in
				// ";3". A non-numeric id makes Convert.ToInt64 throw.
				if( strGroup.Trim().Length == 0 )
					continue;

				long groupID = Convert.ToInt64(strGroup);

				// expand group and get its name
				if( _Groups.MoveToGroupById( groupID ))
				{
					// append line break if this is not the first entry
					if(retStr.Length != 0)
						retStr += "\n";

					// append indentation
					retStr += "   ";
					retStr += _Groups.GetGroupProperty("Name");
				}
			}

			// pass all users one by one and expand them
			foreach( string strUser in users)
			{
				if( strUser.Trim().Length == 0 )
					continue;

				long userID = Convert.ToInt64(strUser);
				
				// expand user and get its name
				if( _Groups.MoveToUserById( userID ))
				{
					// append line break if this is not the first entry
					if(retStr.Length != 0)
						retStr += "\n";

					// append indentation
					retStr += "   ";
					retStr += _Groups.GetUserProperty("Name");
				}
			}

			return retStr;
		}

		/// <summary>
		/// Shows the red no-notification line when the rule is missing, NotifyOnFailure is not "1",
		/// the email group is disabled, or the list resolves to nothing. It always ends with a
		/// blank line.
		/// </summary>
		void AddEmailNotifications()
		{
			bool bNoNotification = true;
			// move to the rule with the correct id to obtain xml information
			if( _CrmiRules.MoveToRuleById( _CheckId ) )
			{
				// if notifications are enabled
				if( _CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" )
				{
					// enumerate recipents of the e-mail notification
					if( _CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1" )
					{
						string displayLists = FormatLists( _CrmiRules.GetRuleProperty("SendFailureEmailGroup"));
						// if not empty display them
						if( displayLists.Trim().Length != 0 )
						{
							bNoNotification = false;
							AddStatusLineThr( displayLists );
						}
					}
				}
			}

			// print no notification string
			if( bNoNotification )
			{
				AddStatusLineThr( "<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			}

			AddStatusLineThr("");
		}

		/// <summary>
		/// Same as the email case, but reads the SMS enable flag and SMS recipient list.
		/// </summary>
		void AddSMSNotifications()
		{
			bool bNoNotification = true;
			// move to the rule with the correct id to obtain xml information
			if( _CrmiRules.MoveToRuleById( _CheckId ) )
			{
				// if notifications are enabled
				if( _CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" )
				{
					// enumerate recipents of the SMS notification
					if( _CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1" )
					{
						string displayLists = FormatLists( _CrmiRules.GetRuleProperty("SendFailureSMSGroup"));
						// if not empty display them
						if( displayLists.Trim().Length != 0 )
						{
							bNoNotification = false;
							AddStatusLineThr( displayLists );
						}
					}
				}
			}

			// print no notification string
			if( bNoNotification )
			{
				AddStatusLineThr( "<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			}

			AddStatusLineThr("");
		}

		/// <summary>
		/// Same as the email case, but reads the network message enable flag and recipient list.
		/// </summary>
		void AddNetworkNotifications()
		{
			bool bNoNotification = true;
			// move to the rule with the correct id to obtain xml information
			if( _CrmiRules.MoveToRuleById( _CheckId ) )
			{
				// if notifications are enabled
				if( _CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" )
				{
					// enumerate recipents of the network message notification
					if( _CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1" )
					{
						string displayLists = FormatLists( _CrmiRules.GetRuleProperty("SendFailureMessageGroup"));
						// if not empty display them
						if( displayLists.Trim().Length != 0 )
						{
							bNoNotification = false;
							AddStatusLineThr( displayLists );
						}
					}
				}
			}

			// print no notification string
			if( bNoNotification )
			{
				AddStatusLineThr( "<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			}

			AddStatusLineThr("");
		}
	}

	
}
