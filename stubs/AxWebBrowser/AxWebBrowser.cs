// Stands in for the Internet Explorer browser ActiveX as its interop wrapper AxSHDocVw.AxWebBrowser
// (made by aximp from shdocvw.dll), which Mono cannot host. It shows the page it is told to navigate
// to as plain lines of text: block tags start a line, <a href> is a link, a <frame> or <iframe>
// shows the page its src names. Navigate and a followed link raise BeforeNavigate2 (with the URL;
// cancel stops the navigation), then load the page and raise NavigateComplete2. Its window coming
// on screen raises VisibleChanged.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object pDisp;
		public object uRL;
		public object flags;
		public object targetFrameName;
		public object postData;
		public object headers;
		public bool cancel;

		public DWebBrowserEvents2_BeforeNavigate2Event(object pDisp, object uRL, object flags, object targetFrameName, object postData, object headers, bool cancel)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
			this.flags = flags;
			this.targetFrameName = targetFrameName;
			this.postData = postData;
			this.headers = headers;
			this.cancel = cancel;
		}
	}

	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}

	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	public class AxWebBrowser : Panel, ISupportInitialize
	{
		/// <summary>
		/// The loaded page as the host code sees it: it only hands it a UI handler.
		/// </summary>
		class HtmlDocument : MsHtmHstInterop.ICustomDoc
		{
			public MsHtmHstInterop.IDocHostUIHandler UIHandler;

			public void SetUIHandler(MsHtmHstInterop.IDocHostUIHandler pUIHandler)
			{
				UIHandler = pUIHandler;
			}
		}

		static readonly Regex Tag = new Regex(@"<(/?)(\w+)([^>]*)>", RegexOptions.Singleline);
		static readonly Regex Skipped = new Regex(@"<(head|script|style)\b.*?</\1>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
		static readonly Regex Attribute = new Regex(@"\b(href|src)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);

		private string m_Location = "";
		private HtmlDocument m_Document;
		private AxHost.State m_OcxState;
		private ArrayList m_Lines = new ArrayList();

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public AxWebBrowser()
		{
			AutoScroll = true;
			BackColor = SystemColors.Window;
		}

		public AxHost.State OcxState
		{
			get { return m_OcxState; }
			set { m_OcxState = value; }
		}

		public string LocationURL
		{
			get { return m_Location; }
		}

		public object Document
		{
			get { return m_Document; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			DWebBrowserEvents2_BeforeNavigate2Event before = new DWebBrowserEvents2_BeforeNavigate2Event(this, URL, Flags, TargetFrameName, PostData, Headers, false);
			if (BeforeNavigate2 != null)
				BeforeNavigate2(this, before);
			if (before.cancel)
				return;
			m_Location = URL;
			m_Document = new HtmlDocument();
			Show(Render(URL, 0));
			if (NavigateComplete2 != null)
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, URL));
		}

		/// <summary>
		/// Loads the current page again.
		/// </summary>
		public void Refresh2(ref object Level)
		{
			Show(Render(m_Location, 0));
		}

		static string Read(string url)
		{
			try
			{
				if (url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
					return new WebClient().DownloadString(url);
				return File.ReadAllText(new Uri(url).LocalPath);
			}
			catch (Exception e)
			{
				return "<p>The page cannot be displayed: " + WebUtility.HtmlEncode(url) + "</p><p>" + WebUtility.HtmlEncode(e.Message) + "</p>";
			}
		}

		/// <summary>
		/// A link or frame source as a full URL: relative ones are taken from the page's folder.
		/// </summary>
		static string Resolve(string page, string href)
		{
			if (Regex.IsMatch(href, @"^[a-zA-Z][a-zA-Z0-9+.-]+:"))
				return href;
			try
			{
				return new Uri(new Uri(page.Replace('\\', '/')), href).ToString();
			}
			catch (UriFormatException)
			{
				return href;
			}
		}

		/// <summary>
		/// The page as lines; each line is an ArrayList: its text, then [start, length, url] per link.
		/// </summary>
		static ArrayList Render(string url, int depth)
		{
			ArrayList lines = new ArrayList();
			ArrayList line = new ArrayList();
			string text = "";
			int linkStart = -1;
			string linkUrl = null;
			string html = Skipped.Replace(Read(url.Replace('\\', '/')), "");
			int at = 0;
			foreach (Match m in Tag.Matches(html + "<br>"))
			{
				string words = Regex.Replace(WebUtility.HtmlDecode(html.Substring(at, Math.Min(m.Index, html.Length) - at)), @"\s+", " ");
				if (text.Length == 0)
					words = words.TrimStart();
				text += words;
				at = Math.Min(m.Index + m.Length, html.Length);
				string name = m.Groups[2].Value.ToLower();
				bool closing = m.Groups[1].Value == "/";
				Match attr = Attribute.Match(m.Groups[3].Value);
				string target = attr.Success ? Resolve(url, attr.Groups[2].Value.Trim('"', '\'')) : null;
				if (name == "a" && !closing && target != null)
				{
					linkStart = text.Length;
					linkUrl = target;
				}
				else if (name == "a" && closing && linkUrl != null)
				{
					line.AddRange(new object[] { linkStart, text.Length - linkStart, linkUrl });
					linkUrl = null;
				}
				else if (name == "td" || name == "th")
					text += text.Length > 0 ? "   " : "";
				else if (Regex.IsMatch(name, "^(br|p|div|tr|li|h[1-6]|table|hr|frame|iframe|title)$"))
				{
					if (text.Trim().Length > 0)
					{
						line.Insert(0, text.TrimEnd());
						lines.Add(line);
					}
					line = new ArrayList();
					text = "";
					linkUrl = null;
					if ((name == "frame" || name == "iframe") && !closing && target != null && depth < 4)
						lines.AddRange(Render(target, depth + 1));
				}
			}
			return lines;
		}

		/// <summary>
		/// The browser window coming on screen counts as its becoming visible.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			OnVisibleChanged(EventArgs.Empty);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Show(m_Lines);
		}

		void Show(ArrayList lines)
		{
			m_Lines = lines;
			SuspendLayout();
			Controls.Clear();
			int y = 8;
			foreach (ArrayList line in lines)
			{
				LinkLabel label = new LinkLabel();
				label.Text = (string)line[0];
				label.Links.Clear();
				for (int i = 1; i + 2 < line.Count; i += 3)
					label.Links.Add((int)line[i], Math.Min((int)line[i + 1], label.Text.Length - (int)line[i]), line[i + 2]);
				label.LinkClicked += new LinkLabelLinkClickedEventHandler(label_LinkClicked);
				label.AutoSize = true;
				label.MaximumSize = new Size(Math.Max(ClientSize.Width - 24, 100), 0);
				label.Location = new Point(8, y);
				Controls.Add(label);
				y += label.PreferredHeight + 4;
			}
			ResumeLayout();
		}

		private void label_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			object missing = null;
			Navigate((string)e.Link.LinkData, ref missing, ref missing, ref missing, ref missing);
		}
	}
}
