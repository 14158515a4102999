/*
 * Shows a modal window that sends the rule chosen by CheckId from the supplied Rules to the engine
 * as an XML request over a named pipe, then prints the XML replies into a read-only rich text box.
 * On Load the dialog connects, writes the request and starts listening. Each reply goes to
 * OnPipeData, which reads the message text and its formatting and hands the line to the UI thread
 * through Invoke. When a reply is marked last or is malformed, it appends a summary of the email,
 * SMS and network recipients, turns Cancel into OK and disconnects. CheckId, CrmiRules and
 * _Strings must be set before the dialog is shown, because Load and the reply handler read them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess ;
using System.Xml;
using System.Threading;
using nsmcrmi;
using GarreNo;
using CommPipesLib;

namespace monitoringRules
{
	public class MonitorNowDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RichTextBox edStatus;

		/// <summary>
		/// Id of the rule to run, set through CheckId; it is used to build the request and again to
		/// look up the rule's notification settings.
		/// </summary>
		private long		_CheckId ;
		private Rules		_CrmiRules ;
		/// <summary>
		/// Lookup for group and user ids; FormatLists moves its cursor once for each id it
		/// resolves.
		/// </summary>
		private Groups		_Groups = new Groups() ;
		/// <summary>
		/// Display name, used only in the connection error text; the internal name is the one
		/// IsServiceRunning compares against installed service names.
		/// </summary>
		private string	 	_NsmServiceName;
		private string	 	_NsmServiceInternalName;
		public ResStrings   _Strings;

		/// <summary>
		/// Created on Load, written once, then listened on; its OnData callback is why every UI
		/// write goes through Invoke.
		/// </summary>
		private NamedPipe _Pipe;
		/// <summary>
		/// Formatting for one status line; an empty font, a size of zero or less, or an empty color
		/// tells SetTextFormat to use the text box defaults.
		/// </summary>
		private struct TextFormat
		{
			public string font;
			public float  fontSize;
			public string color;
			public bool   bold;
			public bool   underline;
			public bool   italic;
		}
		public long		CheckId { set { _CheckId = value ; } }
		public Rules 	CrmiRules { set { _CrmiRules = value ; } }

	
		private System.ComponentModel.Container components = null;

		public MonitorNowDlg()
		{
			InitializeComponent();	

			Branding branding = new Branding();
			_NsmServiceInternalName = branding.GetProperty("NsmServiceInternal");
			_NsmServiceName = branding.GetProperty("NsmService");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonitorNowDlg));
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
			this.edStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			// The handler is attached before listening starts, so every reply read after
			// StartListen reaches OnPipeData.
			_Pipe = new NamedPipe("nsmMonitorNowPipe");
			_Pipe.OnData += new OnPipeDataDelegate(this.OnPipeData);

			try
			{
				_Pipe.Connect();

				// The processing notice is added only after connect, write and listen have all
				// succeeded, so a failure at any step shows only the error line.
				_Pipe.Write(BuildRequestXML());
				_Pipe.StartListen() ;
			
				AddStatusLineThr( _Strings.GetString( "IDS_PROCESSING" ) ) ;
				AddStatusLineThr("");
			}
			catch ( Exception  ex )
			{
				GFILog.LogEntry(GFILogType.GENERAL,  ex.Message) ;
				AddStatusLineThr(" ");
				AddStatusLineThr(_Strings.GetFormatedString("IDS_ERROR_CONNECTING_ENGINE",_NsmServiceName),
					"red",true,false,false);
			}
		}

		/// <summary>
		/// Collapses the selection at the end of the text, sets its format, then replaces the empty
		/// selection so the new text takes that format; the newline goes first and only when the
		/// box already has text, so the first line has no blank above it.
		/// </summary>
		private void AddStatusLine (string line, TextFormat format)
		{
			string endChar="";
			
			edStatus.Select(edStatus.Text.Length,0);
			SetTextFormat(format);
			
			if (edStatus.Text.Length>0) endChar="\n";
			
			edStatus.SelectedText = endChar + line;
		}

		/// <summary>
		/// Missing font name or non-positive size fall back to the box's font; the color name goes
		/// through Color.FromName, so "red" or "blue" as used here give those colors, and an empty
		/// name gives WindowText.
		/// </summary>
		private void SetTextFormat(TextFormat format)
		{
			System.Drawing.FontStyle newFormat = FontStyle.Regular ;
			if (format.font==null || format.font.Length <= 0)
				format.font = edStatus.Font.Name;
			if (format.fontSize<=0.0)
				format.fontSize = edStatus.Font.Size;
			if (format.bold)
				newFormat = newFormat | System.Drawing.FontStyle.Bold ;
			if (format.italic)
				newFormat = newFormat | System.Drawing.FontStyle.Italic ;
			if (format.underline)
				newFormat = newFormat | System.Drawing.FontStyle.Underline ;
			
			edStatus.SelectionFont = new System.Drawing.Font(format.font, 
														format.fontSize,
														newFormat);
			if (format.color!=null && format.color.Length>0)
				edStatus.SelectionColor = System.Drawing.Color.FromName(format.color);
			else
				edStatus.SelectionColor = System.Drawing.SystemColors.WindowText;
		}

		private delegate void AddLineDelegate ( string line, TextFormat format ) ;

		/// <summary>
		/// Control.Invoke runs AddStatusLine on the UI thread and blocks until it is done, so pipe
		/// callbacks can write lines in order.
		/// </summary>
		private void AddStatusLineThr(string line, TextFormat format)
		{
			AddLineDelegate dem = new AddLineDelegate( this.AddStatusLine ) ;
			Invoke( dem, new object[]{line, format} ) ;
		}

		/// <summary>
		/// Default font and size, with the given color and styles.
		/// </summary>
		private void AddStatusLineThr(string line, string color, bool bold, 
			bool underline, bool italic)
		{
			TextFormat format;
			format.color     = color;
			format.bold      = bold;
			format.underline = underline;
			format.italic    = italic;
			
			format.font = "";
			format.fontSize = 0; 

			AddStatusLineThr(line, format);
		}

		/// <summary>
		/// Plain line: default font and size, WindowText color, no styles.
		/// </summary>
		private void AddStatusLineThr(string line)
		{
			TextFormat format;
			format.color     = "";
			format.bold      = false;
			format.underline = false;
			format.italic    = false;
			format.font = "";
			format.fontSize = 0;
			
			AddStatusLineThr(line, format);
		}


		private bool IsNSMServiceRunning(){
			return IsServiceRunning(_NsmServiceInternalName);
		}
		/// <summary>
		/// Looks through all installed services for a case-insensitive name match and returns true
		/// only if that service is Running; no match, or an exception (which is logged), gives
		/// false.
		/// </summary>
		private bool IsServiceRunning(string serviceInternalName)
		{
			//get the state of the service
			bool bIsRunning = false;
			
			try
			{
				ServiceController[] services = ServiceController.GetServices();
				for (int i=0;i<services.Length;i++)
				{
					if (string.Compare(services[i].ServiceName, serviceInternalName, true) == 0)
					{
						if ((int)services[i].Status== (int)ServiceControllerStatus.Running )
						{
							bIsRunning = true;
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.GENERAL, ex.Message);
			}
			return bIsRunning;
		}

		private void MonitorNowDlg_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Disconnects whenever the window closes, whether by Cancel or after the run has ended.
		/// </summary>
		private void MonitorNowDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				_Pipe.Disconnect();
			}
			finally
			{}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs on the UI thread after the last reply; the button gets the OK label and also
		/// becomes the accept button, while its DialogResult stays Cancel.
		/// </summary>
		private void SetFinishedButton()
		{
			btnOK.Text = "OK";
			AcceptButton = btnOK;
		}

		/// <summary>
		/// Expects a Response root with a lastMessage attribute and a Message child, e.g.
		/// &lt;Response lastMessage="1"&gt;&lt;Message color="red"
		/// bold="1"&gt;x&lt;/Message&gt;&lt;/Response&gt; shows x in bold red and then finishes. A
		/// missing Message or a missing lastMessage is logged and treated as the last reply, so the
		/// run still ends; the line is appended anyway, empty when Message was absent.
		/// </summary>
		private void OnPipeData( string data )
		{
			XmlDocument doc = new XmlDocument() ;
			// With no resolver, external DTDs or entities named in a reply are not fetched.
			doc.XmlResolver = null ;
			string message = "";
			TextFormat textFormat = new TextFormat ();
			bool lastMessage = false;

			try
			{
				GFILog.LogEntry( GFILogType.FUNCTION , "Data: " + data );
				doc.LoadXml( data ) ;
				// Both paths start at the document node, so Response has to be the root element.
				XmlNode xmlMessage = doc.SelectSingleNode("./Response/Message");
				if (xmlMessage!=null)
				{
					message = xmlMessage.InnerText;
					ExtractFont(xmlMessage, ref textFormat)	;
				}
				else
				{
					GFILog.LogEntry(GFILogType.GENERAL, "The response xml is invalid");
					lastMessage = true;
				}

				XmlNode xmlPrefix=doc.SelectSingleNode("./Response");
				if(xmlPrefix!=null && xmlPrefix.Attributes["lastMessage"]!=null)
					lastMessage = xmlPrefix.Attributes["lastMessage"].InnerText == "1";
				else
				{
					GFILog.LogEntry(GFILogType.GENERAL, "The response xml is invalid");
					lastMessage = true;
				}
				
				AddStatusLineThr(message, textFormat);
				if (lastMessage)
				{
					AddEndingInformation();
					Invoke( new MethodInvoker( this.SetFinishedButton ) ) ;
					_Pipe.Disconnect();

				}

			}
			catch ( Exception  ex )
			{
				// A parse or pipe error is logged and ends the session by disconnecting; no line
				// is shown to the user.
				GFILog.LogEntry(GFILogType.GENERAL,  ex.Message) ;
				_Pipe.Disconnect();
			}
		}

		private void ExtractFont(XmlNode xmlMessage, ref TextFormat textFormat)
		{
			if (xmlMessage.Attributes["font"]!=null)
				textFormat.font = xmlMessage.Attributes["font"].InnerText;
			if (xmlMessage.Attributes["fontSize"]!=null)
				textFormat.fontSize = (float)System.Convert.ToDouble(xmlMessage.Attributes["fontSize"].InnerText);
			if (xmlMessage.Attributes["bold"]!=null)
				textFormat.bold = (xmlMessage.Attributes["bold"].InnerText=="1");
			if (xmlMessage.Attributes["underline"]!=null)
				textFormat.underline = (xmlMessage.Attributes["underline"].InnerText=="1");
			if (xmlMessage.Attributes["italic"]!=null)
				textFormat.italic = (xmlMessage.Attributes["italic"].InnerText=="1");
			if (xmlMessage.Attributes["color"]!=null)
				textFormat.color = xmlMessage.Attributes["color"].InnerText;
		}

		/// <summary>
		/// The request id is the current time as hours, minutes, seconds and milliseconds, e.g.
		/// 14:05:09.123 gives "140509123". If the rule id is not found, an empty string is returned
		/// in place of a request.
		/// </summary>
		private string BuildRequestXML()
		{
			string RequestXP	= "<Request id=\"{0}\">\n" ; 
			string EndRequestNODE= "</Request>" ;
			
			string strXMLs = string.Format(RequestXP,DateTime.Now.ToString("HHmmssfff"));
			
			if( !_CrmiRules.MoveToRuleById( _CheckId ) )
				return "";
		
			strXMLs = strXMLs + _CrmiRules.GetRuleXML() + "\n";
			strXMLs = strXMLs + EndRequestNODE;
			
			return strXMLs;
		}

		/// <summary>
		/// Appended after the last reply: one blank line, a bold blue info heading, then a bold
		/// underlined heading for each channel followed by that channel's recipients.
		/// </summary>
		private void AddEndingInformation()
		{
			for(int i=0; i<1; i++)
				AddStatusLineThr("");
			AddStatusLineThr(_Strings.GetString("IDS_MONITOR_NOW_INFO"), "blue",true,false,false);
			AddStatusLineThr("");
			AddStatusLineThr(_Strings.GetString("IDS_MONITOR_NOW_NOTIFY_GROUPS"));
			AddStatusLineThr("");
			AddStatusLineThr(_Strings.GetString("IDS_EMAIL_NOTIFICATIONS"), "", true,true,false);
			AddEmailNotifications();
			AddStatusLineThr(_Strings.GetString("IDS_SMS_NOTIFICATIONS"), "", true,true,false);
			AddSMSNotifications();
			AddStatusLineThr(_Strings.GetString("IDS_NETWORK_NOTIFICATIONS"), "", true,true,false);
			AddNetworkNotifications();
		}

		/// <summary>
		/// Recipients are listed only when the rule is found, NotifyOnFailure is "1" and the email
		/// group is enabled; otherwise, or when no id resolves to a name, a red placeholder is
		/// shown. Each section ends with a blank line.
		/// </summary>
		private void AddEmailNotifications()
		{
			bool noNotification = true;
			if (_CrmiRules.MoveToRuleById(_CheckId) && 
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1")
			{
				string formatedList = FormatLists(_CrmiRules.GetRuleProperty("SendFailureEmailGroup"));
				if (formatedList.Trim().Length!=0)
				{
					noNotification = false;
					AddStatusLineThr(formatedList);
				}
			}
			if (noNotification)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">",
					"red",true,false,false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Same steps as the email section, using the SMS group properties.
		/// </summary>
		private void AddSMSNotifications()
		{
			bool noNotification = true;
			if (_CrmiRules.MoveToRuleById(_CheckId) && 
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1")
			{
				string formatedList = FormatLists(_CrmiRules.GetRuleProperty("SendFailureSMSGroup"));
				if (formatedList.Trim().Length!=0)
				{
					noNotification = false;
					AddStatusLineThr(formatedList);
				}
			}
			if (noNotification)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">",
					"red",true,false,false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Same steps as the email section, using the message group properties.
		/// </summary>
		private void AddNetworkNotifications()
		{
			bool noNotification = true;
			if (_CrmiRules.MoveToRuleById(_CheckId) && 
				_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" &&
				_CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1")
			{
				string formatedList = FormatLists(_CrmiRules.GetRuleProperty("SendFailureMessageGroup"));
				if (formatedList.Trim().Length!=0)
				{
					noNotification = false;
					AddStatusLineThr(formatedList);
				}
			}
			if (noNotification)
				AddStatusLineThr("<" + _Strings.GetString("IDS_NO_NOTIFICATION") + ">",
					"red",true,false,false);
			AddStatusLineThr("");
		}

		/// <summary>
		/// Input is two comma lists joined by one semicolon, user ids first and group ids second;
		/// "5,7;2" gives group 2's name and then users 5 and 7, each on its own line indented three
		/// spaces. Any other number of semicolons gives an empty string, ids that do not resolve
		/// are left out, blank tokens are skipped, and a non-numeric token makes Convert.ToInt64
		/// throw.
		/// </summary>
		private string FormatLists(string usersAndGroupsList)
		{
			string[] ids = usersAndGroupsList.Split(";".ToCharArray());
			if (ids.Length!=2)
				return string.Empty;
			string retNames = string.Empty;
			string[] userIds = ids[0].Split(",".ToCharArray());
			string[] groupIds = ids[1].Split(",".ToCharArray());
			foreach(string groupToken in groupIds)
			{
				if(groupToken.Trim().Length==0)
					continue;
				long groupId = System.Convert.ToInt64(groupToken);
				if (_Groups.MoveToGroupById(groupId))
				{
					if (retNames.Length!=0)
						retNames += "\n";
					retNames += "   ";
					retNames += _Groups.GetGroupProperty("Name");
				}
			}
			foreach(string userToken in userIds)
			{
				if(userToken.Trim().Length==0)
					continue;
				long userId = System.Convert.ToInt64(userToken);
				if (_Groups.MoveToUserById(userId))
				{
					if (retNames.Length!=0)
						retNames += "\n";
					retNames += "   ";
					retNames += _Groups.GetUserProperty("Name");
				}
			}
			return retNames;
		}
	}
}
