/*
 * Runs one monitoring check on demand. It sends the rule's XML over a named pipe to the engine
 * service and shows each response as a formatted line in a read-only rich text box. The caller
 * must set CheckId, CrmiRules and _Strings before the form loads, because Load builds the request
 * from them and the error path reads strings. Responses arrive on the pipe's listening thread, so
 * every screen update goes through Control.Invoke. When the response marked as last arrives, a
 * summary of the email, SMS and network recipients is appended, the Cancel button becomes OK, and
 * the pipe is disconnected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using CommInterface;
using nsmcrmi;
using System.Xml;
using GarreNo;
using CommPipesLib;
namespace chkstatusmon
{
	public class MonitorNowDlg : System.Windows.Forms.Form
	{
		// monitor id
		long _CheckId;
		// rules class
		Rules _CrmiRules;
		// Name of the service
		string _NsmServiceName;
		// Internal name of the service
		string _NsmServiceInternalName;
		
		/// <summary>
		/// Fields left at their default values mean "use the control's default": a null or empty
		/// font, a size of zero or less, and a null or empty color.
		/// </summary>
		private struct TextFormat
		{
			public string font;
			public float fontSize;
			public string color;
			public bool bold;
			public bool underline;
			public bool italic;
		};

		/// <summary>
		/// Used by FormatLists to turn user and group ids into display names.
		/// </summary>
		Groups _Groups = new Groups();
		/// <summary>
		/// Must be assigned before the form loads, because the connection error line and the ending
		/// summary both read from it.
		/// </summary>
		public ResStrings _Strings;

		/// <summary>
		/// Created in Load before the connection attempt, so it is non-null in Closing even when
		/// connecting failed.
		/// </summary>
		NamedPipe _Pipe;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RichTextBox edStatus;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Write-only. It selects which rule in CrmiRules is sent and summarised.
		/// </summary>
		public long CheckId
		{
			set { _CheckId = value;}
		}

		public Rules CrmiRules
		{
			set { _CrmiRules = value;}
		}

		
		/// <summary>
		/// The internal service name is what IsServiceRunning compares against; the display name
		/// appears in the connection error message.
		/// </summary>
		public MonitorNowDlg()
		{
			InitializeComponent();
			
			// Get branding information
			Branding crmiBranding = new Branding();
			_NsmServiceInternalName = crmiBranding.GetProperty("NsmServiceInternal");
			_NsmServiceName = crmiBranding.GetProperty("NsmService");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonitorNowDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.edStatus = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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

		private void MonitorNowDlg_Load(object sender, System.EventArgs e)
		{
			_Pipe = new NamedPipe("nsmMonitorNowPipe");
			// setup the callback for received data
			_Pipe.OnData +=new CommPipesLib.OnPipeDataDelegate(this.OnPipeData);

			// A failure while connecting, writing or starting to listen is logged and shown as a
			// red bold line after a blank line. In that case no responses arrive, so the button
			// stays labelled Cancel.
			try
			{
				// try to connect
				_Pipe.Connect();
				// write data to the server -- xml request form
				_Pipe.Write(BuildRequestXML());
				// Start a thread in order to recieve the response
				_Pipe.StartListen();
			}
			catch(Exception exc)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, exc.Message);
				AddStatusLineThr(" ");
				AddStatusLineThr(_Strings.GetFormatedString("IDS_ERROR_CONNECTING_ENGINE", _NsmServiceName), "red", true, false, false);
			}
		}
    
		/// <summary>
		/// Set the text format and Add the line to the text
		/// </summary>
		private void AddStatusLine(string line, TextFormat format)
		{
            string text2Add = "";
            // Collapsing the selection to the end of the text means the format set next applies
            // only to the text inserted below.
            edStatus.Select(edStatus.Text.Length, 0);
            SetTextFormat(format);

            // Add a line feed at the beginning of 
            // the message if it is not the first line
            if(edStatus.Text.Length > 0)
                text2Add += '\n';

			// The newline is added only when the box already has text, so the first line has no
			// leading blank. Passing "" later produces an empty line.
			edStatus.SelectedText = text2Add + line;
		}

		/// <summary>
		/// Set the font TextFormat for the edStatus control
		/// </summary>
		private void SetTextFormat(TextFormat format)
		{
			// The struct arrives by value, so the defaults filled in here do not reach the
			// caller's copy.
			FontStyle fontStyle = 0;
			// undefined font
			if(format.font == null || format.font.Length <= 0)
				format.font = edStatus.Font.Name;
			// undefined font size
			if(format.fontSize <= 0.0)
				format.fontSize = edStatus.Font.Size;
			
			// Style
			if(format.bold)
				fontStyle |= FontStyle.Bold;
			if(format.italic)
				fontStyle |= FontStyle.Italic;
			if(format.underline)
				fontStyle |= FontStyle.Underline;
			
			// create a new font
			edStatus.SelectionFont = new Font(format.font, format.fontSize, fontStyle);

			// Color names such as "red" or "blue" are resolved with Color.FromName.
			if((format.color != null && format.color.Length > 0))
				edStatus.SelectionColor = Color.FromName(format.color);
			else
				edStatus.SelectionColor = System.Drawing.SystemColors.WindowText;
		}

		// delegate used for adding a new line to the info window
		private delegate void AddLineDelegate(string line, TextFormat format);

		/// <summary>
		/// Invoke blocks the calling thread until the UI thread has added the line. This keeps
		/// lines in order when called from the pipe thread, and also works when called on the UI
		/// thread itself.
		/// </summary>
		private void AddStatusLineThr(string line, TextFormat format)
		{
			AddLineDelegate d;
			object[] args = new object[2];

			d = new AddLineDelegate(AddStatusLine);
			args[0] = line;
			args[1] = format;
			this.Invoke(d, args);
		}

		/// <summary>
		/// The font and size stay unset, so the control's own font and size are used.
		/// </summary>
		private void AddStatusLineThr(string line, string color, bool bold, bool underline, bool italic)
		{
			TextFormat format = new TextFormat();
			format.color = color;
			format.bold = bold;
			format.underline = underline;
			format.italic = italic;

			AddStatusLineThr(line, format);
		}

		private void AddStatusLineThr(string line)
		{
			TextFormat format = new TextFormat();
			AddStatusLineThr(line, format);
		}

		private bool IsNSMServiceRunning()
		{
			return IsServiceRunning(_NsmServiceInternalName);
		}

		/// <summary>
		/// Names are compared without regard to case. The method returns false when the service is
		/// not found, is not running, or the enumeration throws (that exception is logged).
		/// </summary>
		private bool IsServiceRunning(string serviceInternalName)
		{
			ServiceController[] services;
			bool bRunning = false;
			
			try
			{
				services = ServiceController.GetServices();
				for(int i=0;i<services.Length;i++)
				{
					if(String.Compare(services[i].ServiceName, serviceInternalName, true) == 0 && 
						services[i].Status == ServiceControllerStatus.Running)
					{
						bRunning =  true;
						break;
					}
				}
			}
			catch(Exception exc)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, exc.Message);
			}
			return bRunning;
		}

		private void MonitorNowDlg_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Disconnects when the dialog closes, including when the user cancels before the last
		/// response has arrived.
		/// </summary>
		private void MonitorNowDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				_Pipe.Disconnect();
			}
			finally
			{
			}
		}

		/// <summary>
		/// Closing comes from the button's DialogResult of Cancel, so nothing is needed here.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		// called when the line of test is received
		// context is called from a non-UI thread
		private void OnPipeData(string data)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities in the received data are not fetched.
			xmlDoc.XmlResolver = null;

			String strMessage = "";
			TextFormat tfFormat = new TextFormat();
			bool bLast = false;

			try
			{
				GFILog.LogEntry(GFILogType.DebugLog, "Data: " + data);
				xmlDoc.LoadXml(data);
				
				// Expected shape: a Response element with a lastMessage attribute, containing a
				// Message element whose text is the line and whose attributes give its format. A
				// missing Message is logged, adds an empty line and ends the session.
				XmlNode xmlMessage = xmlDoc.SelectSingleNode("./Response/Message");
				if(xmlMessage != null)
				{
					strMessage = xmlMessage.InnerText;
					// extract the font
					ExtractFont(xmlMessage, ref tfFormat);
				}
				else
				{
					GFILog.LogEntry(GFILogType.ErrorLog, "The response xml is invalid");
					bLast = true;
				}
				
				// A missing Response element or lastMessage attribute also ends the session. Any
				// value other than "1" means more messages follow.
				XmlNode xmlResponse = xmlDoc.SelectSingleNode("./Response");
				if(xmlResponse != null && xmlResponse.Attributes["lastMessage"] != null)
				{
					bLast = (xmlResponse.Attributes["lastMessage"].InnerText == "1");
				}
				else
				{
					GFILog.LogEntry(GFILogType.ErrorLog, "The response xml is invalid");
					bLast = true;
				}

                // Add the status line
                AddStatusLineThr(strMessage, tfFormat);
				// On the last message, the notification summary is appended and the button is
				// relabeled. The button is relabeled on the UI thread.
				if(bLast)
				{
                    // Runs on the pipe thread, and each summary line is marshalled to the UI
                    // thread separately.
                    AddEndingInformation();
					// change the cancel button to OK
					this.Invoke(new MethodInvoker(SetButtonToOK));
					// we are done with the pipe
					_Pipe.Disconnect();
				}
			}
			catch(Exception exc)
			{
				// Malformed XML or a non-numeric fontSize lands here. The pipe is dropped without
				// the summary, and the button is not relabelled.
				GFILog.LogEntry(GFILogType.ErrorLog, exc.Message);
				_Pipe.Disconnect();
			}
        }

		/// <summary>
		/// Must run on the UI thread. DialogResult stays Cancel, but setting AcceptButton lets
		/// Enter close the dialog as well as Esc.
		/// </summary>
		private void SetButtonToOK()
		{
			btnOK.Text = "OK";
			this.AcceptButton = btnOK;
		}

		private void ExtractFont(XmlNode xmlMessage, ref TextFormat textFormat)
		{
			if(xmlMessage.Attributes["font"] != null)
			{
				textFormat.font = xmlMessage.Attributes["font"].InnerText;
			}
			if(xmlMessage.Attributes["fontSize"] != null)
			{
				textFormat.fontSize = (float)Convert.ToDouble(xmlMessage.Attributes["fontSize"].InnerText);
			}
			if(xmlMessage.Attributes["bold"] != null)
			{
				textFormat.bold = (xmlMessage.Attributes["bold"].InnerText == "1");
			}
			if(xmlMessage.Attributes["underline"] != null)
			{
				textFormat.underline = (xmlMessage.Attributes["underline"].InnerText == "1");
			}
			if(xmlMessage.Attributes["italic"] != null)
			{
				textFormat.italic = (xmlMessage.Attributes["italic"].InnerText == "1");
			}
			if(xmlMessage.Attributes["color"] != null)
			{
				textFormat.color = xmlMessage.Attributes["color"].InnerText;
			}
		}

		/// <summary>
		/// The id is the current time as HHmmssfff; for example, 14:05:09.123 gives "140509123".
		/// The rule XML is inserted as it is. If the check id is not found, an empty string is
		/// returned and Load writes that to the pipe.
		/// </summary>
		private string BuildRequestXML()
		{
			string strRequest = "";
			
			// XML
			string strHeader = "<Request id=\"{0}\">\n";
			string strTail = "</Request>";

			strRequest = String.Format(strHeader, DateTime.Now.ToString("HHmmssfff"));
			if(_CrmiRules.MoveToRuleById(_CheckId))
			{
				strRequest += _CrmiRules.GetRuleXML() + "\n";
				strRequest += strTail;
				return strRequest;
			}
			else
				return "";
		}

		/// <summary>
		/// The loop runs once and adds a single blank line. The email, SMS and network sections
		/// follow in that order.
		/// </summary>
		private void AddEndingInformation()
		{
			// Add some empty lines
			for(int i = 0; i < 1; i++)
			{
				AddStatusLineThr("");
			}
		
			// add final informational lines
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
		/// The recipients are listed only if the rule exists, NotifyOnFailure is "1", the email
		/// channel flag is "1" and the formatted list is non-empty. Otherwise a red placeholder is
		/// shown. The Rules cursor is moved to the check before its properties are read.
		/// </summary>
		private void AddEmailNotifications()
		{
			bool bContainErrors = true;
			// Add the failure notifications
			if( _CrmiRules.MoveToRuleById(_CheckId) &&
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1" )
			{
				string rgUsersAndGroups = FormatLists(_CrmiRules.GetRuleProperty("SendFailureEmailGroup"));
				if(rgUsersAndGroups.Trim().Length > 0)
				{
					bContainErrors = false;
					AddStatusLineThr(rgUsersAndGroups);
				}
			}
			if(bContainErrors)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Same conditions as the email section, using the SMS property names.
		/// </summary>
		private void AddSMSNotifications()
		{
			bool bContainErrors = true;
			// Add the failure notifications
			if( _CrmiRules.MoveToRuleById(_CheckId) &&
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1" )
			{
				string rgUsersAndGroups = FormatLists(_CrmiRules.GetRuleProperty("SendFailureSMSGroup"));
				if(rgUsersAndGroups.Trim().Length > 0)
				{
					bContainErrors = false;
					AddStatusLineThr(rgUsersAndGroups);
				}
			}
			if(bContainErrors)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Same conditions again, using the network message property names.
		/// </summary>
		private void AddNetworkNotifications()
		{
			bool bContainErrors = true;
			// Add the failure notifications
			if( _CrmiRules.MoveToRuleById(_CheckId) &&
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1" )
			{
				string rgUsersAndGroups = FormatLists(_CrmiRules.GetRuleProperty("SendFailureMessageGroup"));
				if(rgUsersAndGroups.Trim().Length > 0)
				{
					bContainErrors = false;
					AddStatusLineThr(rgUsersAndGroups);
				}
			}
			if(bContainErrors)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">", "red", true, false, false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Expects "userIds;groupIds" with comma-separated ids, and lists groups before users, each
		/// indented by three spaces. For example, "5,7;2" gives group 2's name, then the names of
		/// users 5 and 7. Input without exactly one ';', such as "", gives an empty result, and the
		/// caller then shows the placeholder.
		/// </summary>
		private string FormatLists(string usersAndGroupsList)
		{
			String[] rgLists = usersAndGroupsList.Split(";".ToCharArray());
			if(rgLists.Length != 2)
				return String.Empty;

			string strUsersAndGroup = String.Empty;

			// split users and goups
			String[] rgUsers = rgLists[0].Split(",".ToCharArray());
			String[] rgGroups = rgLists[1].Split(",".ToCharArray());

			long nId;
			foreach (string strGroupId in rgGroups)
			{
				// Empty segments, such as those produced by ";" or a trailing comma, are skipped.
				// A non-numeric id makes Convert.ToInt64 throw.
				if(strGroupId.Trim().Length == 0)
					continue;

				nId = Convert.ToInt64(strGroupId);
				// Ids that do not match a known group or user are silently left out.
				if(_Groups.MoveToGroupById(nId))
				{	
					if(strUsersAndGroup.Length != 0)
						strUsersAndGroup += '\n';
					strUsersAndGroup += "   ";
					strUsersAndGroup += _Groups.GetGroupProperty("Name");
				}
			}

			foreach(string strUserId in rgUsers)
			{
				if(strUserId.Trim().Length == 0)
					continue;

				nId = Convert.ToInt64(strUserId);
				if(_Groups.MoveToUserById(nId))
				{
					if(strUsersAndGroup.Length != 0)
						strUsersAndGroup += '\n';
					strUsersAndGroup += "   ";
					strUsersAndGroup += _Groups.GetUserProperty("Name");
				}
			}
			return strUsersAndGroup;
		}
	}
}
