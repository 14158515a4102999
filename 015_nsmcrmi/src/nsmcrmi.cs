/*
 * Loads XML settings files from folders that the static Config class finds once, through an XML
 * file beside the assembly and registry keys under HKEY_LOCAL_MACHINE. AlertingOptions and
 * EngineOptions keep an XmlDocument in memory, let callers read and write child elements of one
 * configuration node, and write to disk only when SaveUpdates is called. AlertingOptions,
 * CheckTypes and CheckTypesCategory work as cursors: a Move call sets a current node that the
 * later getters read. DbStatOp sends add, edit and delete records for checks and folders to a
 * native library through an unmanaged buffer. Almost every member logs exceptions and returns a
 * default value instead of throwing.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using GarreNo;

namespace nsmcrmi
{
	//
	// IAlertingOptions / AlertingOptions
	//
	[GuidAttribute("9f525af1-9e5b-3bd2-b7e1-aa246fc44535")]
	public class AlertingOptions : IAlertingOptions
	{
		/// <summary>
		/// Every Server element under EmailServers, in document order; the Move methods index into
		/// it, and AddMailServer and RemoveCurrentMailServer re-run the query so it matches the
		/// document again.
		/// </summary>
		protected XmlNodeList mailServers;

		/// <summary>
		/// The AlertingOptions configuration element; GetProperty and SetProperty resolve names
		/// relative to it.
		/// </summary>
		protected XmlNode		confNode;
		/// <summary>
		/// The server the cursor is on; set by the Move methods and AddMailServer, and read by the
		/// mail server property methods.
		/// </summary>
		protected XmlNode		curMailServer;
		protected XmlDocument	doc;
		/// <summary>
		/// Position of curMailServer in mailServers.
		/// </summary>
		protected int			index;
		
		/// <summary>
		/// Starts as the bare file name and becomes the full path once the constructor prefixes
		/// Config.DataFolder; SaveUpdates writes back to the same path.
		/// </summary>
		protected string alertFile = "\\toolcfg_alertingoptions.xml" ;
		/// <summary>
		/// Id for the next added server, seeded from the nextid attribute of EmailServers and kept
		/// equal to it by AddMailServer.
		/// </summary>
		protected Int64 nextId = 0 ;

		
		public AlertingOptions()
		{
			try
			{
				// Reading Config.DataFolder runs the static Config constructor first if it has not
				// run yet.
				alertFile = Config.DataFolder + alertFile ;

				// If the load or any query below throws, the remaining fields stay null and nextId
				// stays 0; later members then reach their catch blocks and return their defaults.
				doc = new XmlDocument();
				doc.Load(alertFile);
				
				confNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]");
				mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");

				XmlNode nodeMailServers = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers");
				// nextid must be present and numeric; otherwise confNode and mailServers are
				// already set but nextId stays 0.
				nextId = Convert.ToInt64(nodeMailServers.Attributes["nextid"].InnerText) ;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}

			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Exiting...");
		}

		#region IAlertingOptions Members

		//
		// General Properties
		//
		public string GetProperty(string name)
		{
			try
			{
				// name is an XPath relative to the configuration node, so "A/B" reaches a nested
				// element; a missing element gives "" exactly as a failure does.
				XmlNode node = confNode.SelectSingleNode(name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "property name=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}
		
		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode node = confNode.SelectSingleNode(name);
				// A missing element is created with an empty CDATA child so the assignment below
				// has a node to write into; the value is then stored as CDATA text.
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);
					confNode.AppendChild(node);
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				// val goes into the first child; an existing empty element first gets an empty
				// CDATA child like a new one. Changes stay in memory until
				// SaveUpdates.
				node.ChildNodes[0].InnerText = val;
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property name=" + name + "; val=" + val + "Exception caught: " + e.Message);
			}
		}

		//
		// Email Server Properties
		//
		public long MailServersCount
		{
			get
			{
				try
				{
					return (mailServers.Count);
				}
				catch(Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
				}
				return 0;
			}
		}
		
		public long MoveFirstMailServer()
		{
			try
			{
				// With no servers the cursor is left as it was and 0 is returned.
				if (MailServersCount < 1)
					return (0);

				index = 0;
				curMailServer = mailServers[0];
				// The id attribute is converted to a 32-bit number and widened to long.
				return (Convert.ToInt32(curMailServer.Attributes["id"].InnerText));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (0);
		}
		
		public long MoveNextMailServer()
		{
			try
			{
				// index is incremented even at the end, so once 0 is returned further calls keep
				// returning 0 until MoveFirstMailServer resets index.
				if ((++index) >= MailServersCount)
					return (0);

				curMailServer = mailServers[index];
				return (Convert.ToInt32(curMailServer.Attributes["id"].InnerText));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (0);
		}

		public Int64 AddMailServer()
		{
			try
			{
				XmlNode nodeMailServers = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers");
				
				XmlNode node = doc.CreateElement("Server");
					XmlAttribute nodeAttr = doc.CreateAttribute("id");
					// With nextid="7" the new server gets id 7, nextId becomes 8, the attribute
					// below is set to 8 and 7 is returned.
					nodeAttr.InnerText = Convert.ToString(nextId++);
					node.Attributes.Append(nodeAttr);

				// The empty Server element is appended last, so the re-query below places it at
				// the end of mailServers.
				nodeMailServers.AppendChild(node);

				nodeMailServers.Attributes["nextid"].InnerText = Convert.ToString(nextId);

				// The new node becomes current so SetMailServerProperty can fill it at once; index
				// is not moved, so a later MoveNextMailServer continues from the old position.
				curMailServer = node;
				mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");
				return (nextId - 1);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (0);
		}
		
		public void RemoveCurrentMailServer()
		{
			try
			{
				// After removal the cursor still refers to the detached node, so writes to it no
				// longer reach the document.
				curMailServer.ParentNode.RemoveChild(curMailServer);
				// Re-query so MailServersCount drops by one; index keeps its value and now refers
				// to the server that followed the removed one.
				mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
		}

		public string GetMailServerProperty(string name)
		{
			try
			{
				// Names resolve relative to the current server element; with no current server the
				// call ends in the catch block and returns "".
				XmlNode node = curMailServer.SelectSingleNode(name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}

		public void SetMailServerProperty(string name, string val)
		{
			try
			{
				// Same create-then-write rule as SetProperty, applied beneath the current server
				// element.
				XmlNode node = curMailServer.SelectSingleNode(name);
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);
					curMailServer.AppendChild(node);
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				node.ChildNodes[0].InnerText = val;
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + ";Val=" + val + "Exception caught: " + e.Message);
			}
		}
		
		//
		// Save To Disk Updates
		//
		public int SaveUpdates()
		{
			try
			{
				// Writes the whole in-memory document, with added, edited and removed servers,
				// over the file it came from; 0 means success and -1 failure.
				doc.Save(alertFile);
				return 0;
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (-1);
		}

		public bool MoveToMailServerById(Int64 id)
		{
			// The id is matched as text, so 7 matches id="7" but not id="07".
			string xpath = "NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server[@id=\"" + Convert.ToString(id) + "\"]"; 
			curMailServer = doc.SelectSingleNode(xpath);
			// On a miss curMailServer becomes null, so mail server property calls return "" or
			// change nothing until the cursor is moved again.
			if (curMailServer == null)
				return (false);
			else
				return (true);
		}
		
		#endregion
	}	//	End of AlertingOptions class definition


	//******************************************************************************
	//	IBranding / Branding
	//
	[GuidAttribute("19ee92aa-25b5-3613-b5fb-2e67976b52b4")]
	public class Branding : IBranding
	{
		protected XmlNode		nodeMain;
		protected XmlDocument	doc;

		/// <summary>
		/// Becomes GeneralFolder plus this name, which places it in the General subfolder of the
		/// data folder.
		/// </summary>
		protected string brandingFile = "\\branding.xml" ;
		
		public Branding()
		{
			try
			{
				brandingFile = Config.GeneralFolder + brandingFile ;

				doc = new XmlDocument();
				doc.Load(brandingFile);
				
				// There is no setter or save here, so branding values come only from the file as
				// loaded.
				nodeMain = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Branding\"]");
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}

			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Exiting...");
		}

		#region IBranding Members

		//**************************************************************************
		//	GetProperty
		//
		public string GetProperty(string name)
		{
			try
			{
				// name is an XPath relative to the Branding element; a missing element and a
				// failed load both give "".
				XmlNode node = nodeMain.SelectSingleNode(name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}
		
		#endregion
	}	//	End of Branding class definition


	[GuidAttribute("78c5d4b1-dfe0-3324-98e2-4e565a6444cf")]
	public class CheckTypes : ICheckTypes
	{
		/// <summary>
		/// Every Check element under Checks, in document order; it is queried once and never
		/// refreshed.
		/// </summary>
		protected XmlNodeList	nodes;

		/// <summary>
		/// Current Check element shared by all the getters; set by MoveFirst, MoveNext and the two
		/// MoveCheckTypeBy methods.
		/// </summary>
		protected XmlNode		curNode;
		protected XmlDocument	doc;
		protected int			index;

		protected string checkTypesFile = "\\toolcfg_checktypes.xml" ;

		public CheckTypes()
		{
			try
			{
				checkTypesFile = Config.DataFolder + checkTypesFile ;

				doc = new XmlDocument();
				doc.Load(checkTypesFile);
				
				nodes = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check");
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}

			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Exiting...");
		}
		#region ICheckTypes Members

		public long Count
		{
			get
			{
				try
				{
					return (nodes.Count);
				}
				catch(Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
				}
				return 0;
			}
		}
		
		public long MoveFirst()
		{
			try
			{
				if (Count < 1)
					return (0);

				index = 0;
				curNode = nodes[0];
				return (Convert.ToInt32(curNode.Attributes["id"].InnerText));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (0);
		}
		
		public long MoveNext()
		{
			try
			{
				// index grows even past the end, so after the first 0 every call returns 0 until
				// MoveFirst.
				if ((++index) >= Count)
					return (0);

				curNode = nodes[index];
				return (Convert.ToInt32(curNode.Attributes["id"].InnerText));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (0);
		}

		public bool MoveCheckTypeById(long id)
		{
			try
			{
				// The id is matched as text; on a miss curNode becomes null and the getters return
				// "". index is untouched, so MoveNext continues from the list position, not from
				// the found node.
				string xpath = "NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check[@id=\"" + Convert.ToString(id) + "\"]"; 
				curNode = doc.SelectSingleNode(xpath);
				if (curNode == null)
					return (false);
				else
					return (true);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "id=" + Convert.ToString(id) + "Exception caught: " + e.Message);
			}
			return (false);
		}
		
		public long MoveCheckTypeByName(string name)
		{
			try
			{
				// Finds the first Check whose type attribute equals name and returns its id, or 0
				// when none matches.
				string xpath = "NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check[@type=\"" + name + "\"]";
				curNode = doc.SelectSingleNode(xpath);
				if (curNode == null)
					return (0);
				else
					return (Convert.ToInt64(curNode.Attributes["id"].InnerText));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Name=" + name + "Exception caught: " + e.Message);
			}
			return (0);
		}

		public string GetInitProperty(string name)
		{
			try
			{
				// Initialization values live under
				// TabPageProperties/Initialization/RecordInitialization of the current check.
				XmlNode node = curNode.SelectSingleNode("TabPageProperties/Initialization/RecordInitialization/" + name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}

		public string GetSampleProperty(string name)
		{
			try
			{
				// Sample defaults live under the SampleDefaults child of the current check.
				XmlNode node = curNode.SelectSingleNode("SampleDefaults/" + name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}

		public string GetCheckTypeProperty(string name)
		{
			try
			{
				XmlNode node = curNode.SelectSingleNode(name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}

		public string GetTabPageProperty(string name)
		{
			try
			{
				XmlNode node = curNode.SelectSingleNode("TabPageProperties/" + name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "; Exception caught: " + e.Message);
			}
			return ("");
		}
		
		public string GetCheckTypeAttribute(string name)
		{
			try
			{
				// Reads an attribute of the current Check element itself, such as type or id, not
				// a child element.
				XmlAttribute attr = curNode.Attributes[name];
				if (attr == null)
					return ("");
				else
					return (attr.InnerText);

			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Name=" + name + "; Exception caught: " + e.Message);
			}
			return ("");

		}
		
		public CheckTypesCategory	RootCategory
		{
			get 
			{
				try
				{
					// Each call builds a new wrapper with its own cursor; if Categories is missing
					// the wrapper holds null and reports no children.
					XmlNode nodeRoot = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"CheckDefinitionCategories\"]/Categories");

					CheckTypesCategory result = new CheckTypesCategory(nodeRoot);
					return (result);
				}
				catch(Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
				}
				return (null);
			}
		}

		#endregion
	}

	/// <summary>
	/// Walks the category tree one level at a time: each instance wraps one node and moves over its
	/// direct Category children, and each child it returns is a new instance for the next level
	/// down.
	/// </summary>
	public class CheckTypesCategory
	{
		protected XmlNode		thisNode;
		/// <summary>
		/// The child under the cursor; GetAttribute reads this node, not thisNode.
		/// </summary>
		protected XmlNode		curNode;
		protected XmlNodeList	nodes;
		protected int			index;

		public CheckTypesCategory(XmlNode node)
		{
			try
			{
				thisNode = node;
				if (thisNode != null)
				{
					// Only direct Category children are selected; deeper levels are reached
					// through the instances returned by MoveFirstChild and MoveNextChild.
					nodes = thisNode.SelectNodes("Category");
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}

			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Exiting...");
		}

		public long ChildrenCount
		{
			get
			{
				try
				{
					if (nodes == null)
						return (0);
					return (nodes.Count);
				}
				catch(Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
				}
				return 0;
			}
		}
		public CheckTypesCategory MoveFirstChild()
		{
			try
			{
				if (ChildrenCount < 1)
					return (null);

				index = 0;
				curNode = nodes[0];
				if (curNode == null)
					return null;
				else
					return (new CheckTypesCategory(curNode));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (null);
		}
			
		public CheckTypesCategory MoveNextChild()
		{
			try
			{
				// As in the other cursors, index grows past the end, so null keeps coming back
				// until MoveFirstChild.
				if ((++index) >= ChildrenCount)
					return (null);

				curNode = nodes[index];
				if (curNode == null)
					return null;
				else
					return (new CheckTypesCategory(curNode));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (null);
		}

		public string GetAttribute(string name)
		{
			try
			{
				// Before MoveFirstChild there is no current child and "" is returned; to read a
				// category's own attributes, call GetAttribute on its parent after moving to it.
				if (curNode == null)
					return ("");
				XmlAttribute attr = curNode.Attributes[name];
				if (attr == null)
					return ("");
				else
					return (attr.InnerText);

			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Name=" + name + "Exception caught: " + e.Message);
			}
			return ("");
		}
	}


	public class sCheckInfoCodec
	{
		public sCheckInfoCodec()
		{
		}
	}

	//
	// Static config data
	//
	internal class Config
	{
		/// <summary>
		/// All fields are filled once by the static constructor on first use of Config; if it fails
		/// partway, fields after the failure stay null and Debug stays false.
		/// </summary>
		public static string DataFolder;
		public static string DebugFolder;
		public static bool	 Debug;
		public static string Build;
		public static string GeneralFolder;
		public static string HomeFolder;

		/// <summary>
		/// Becomes the full path of this file in the folder holding the executing assembly.
		/// </summary>
		public static string CrmiiniFilePath = "\\crmiini.xml";
		public static string RegistryHome;
		public static string RegistryConfig;
		public static string ModuleStringsFile;

		static Config()
		{
			try
			{
				//
				// Get the home folder from the location of this assembly
				//
				HomeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				CrmiiniFilePath = HomeFolder + CrmiiniFilePath;
				XmlDocument conf = new XmlDocument();
				conf.Load(CrmiiniFilePath);
				XmlNode regGroot = conf.SelectSingleNode("Initialization/Registry/Regroot");
				// The path attribute of Initialization/Registry/Regroot is taken as a key path
				// under HKEY_LOCAL_MACHINE.
				RegistryHome = regGroot.Attributes["path"].InnerText;


				//
				// Get info at startup once
				//
				RegistryConfig = RegistryHome + "Config";

				// Config is appended with no separator, so the path attribute needs a trailing
				// backslash for Config to be a subkey, e.g. "Software\A\" gives
				// "Software\A\Config".
				Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryConfig);
				// ToString on a missing DataDir or LogDir value throws and ends setup here.
				DataFolder = regConfig.GetValue("DataDir").ToString();
				DebugFolder = regConfig.GetValue("LogDir").ToString();


				// Debug is true only for a value of 1; an absent value converts to 0 and gives
				// false.
				if (1 == Convert.ToInt32(regConfig.GetValue("Debug")))
					Debug = true;
				else
					Debug = false;
				regConfig.Close();

				Microsoft.Win32.RegistryKey regHome = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryHome);
				Build = regHome.GetValue("Build").ToString();
				regHome.Close();

				//	
				// compose inherited settings
				//
				GeneralFolder = DataFolder + "\\General";
				// GeneralFolder and the files under it, such as branding.xml and this one, all
				// derive from DataDir.
				ModuleStringsFile = GeneralFolder + "\\modulestrings.xml";

				//
				// initialize logging
				//
				LANDETROLog.InitializeLogging();

			}
			catch(Exception e)
			{
				// Logging starts last, so a failure before it is shown in a message box rather
				// than logged; the exception is not rethrown, and paths built later from a null
				// DataFolder keep only their "\name" suffix.
				System.Windows.Forms.MessageBox.Show("Exception raised when initialiazing application: " + e.Message);
			}
		}
		
	}

	/// <summary>
	/// Each public method maps to a folder flag and an operation code; DbOperation packs them into
	/// an sNetCheckInfo structure in unmanaged memory and passes it to SaveCheckInfo in
	/// dbstatop.dll.
	/// </summary>
	internal class DbStatOp
	{
		/// <summary>
		/// Unmanaged block of 544 bytes allocated once per instance, reused by every DbOperation
		/// call and released by the finalizer.
		/// </summary>
		private IntPtr	_ptrStruct;
	
		[DllImport("dbstatop.dll")]
		private static extern int GetStatusMessage(int statId, StringBuilder strStatusText);
		
		[DllImport("dbstatop.dll")]
		private static extern int Initialize(IntPtr pv);

		[DllImport("dbstatop.dll")]
		private static extern int Uninitialize();
	
		[DllImport("dbstatop.dll")]
		private static extern int SaveCheckInfo(IntPtr pv);

		public DbStatOp()
		{
			try
			{
				_ptrStruct = System.Runtime.InteropServices.Marshal.AllocHGlobal(544);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, e.Message);
			}
		}

		~DbStatOp()
		{
			try
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(_ptrStruct);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, e.Message);
			}
		}

		public static string GetStatusMessage(int statusId)
		{
			// The native call writes the status text into this builder, which holds 100
			// characters; on an exception "" is returned.
			StringBuilder sb = new StringBuilder(100); 
			try
			{
				// This two-argument call binds to the native import, not to this one-argument
				// method.
				GetStatusMessage(statusId, sb);
				return (Convert.ToString(sb));
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return ("");
		}
		
		//
		// Add branch or item
		//
		public bool AddCheck(long checkId, long parentId, string name) 
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			// Add, edit and delete pass operation codes 1, 2 and 3; the first argument is true for
			// folders and false for checks.
			bool bRet = DbOperation(false, 1, checkId, parentId, name);
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}
		
		public bool AddFolder(long folderId, long parentId, string name)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			bool bRet = DbOperation(true, 1, folderId, parentId, name);
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}
		//
		// Delete branch or item
		//
		public bool DeleteCheck(long checkId)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			// Delete sends parent id 0 and an empty name, so only the id and the type identify the
			// record.
			bool bRet = DbOperation(false, 3, checkId, 0, "");
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}
		
		public bool DeleteFolder(long folderId)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			bool bRet = DbOperation(true, 3, folderId, 0, "");
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}
		
		//
		// Edit branch or item
		//
		public bool EditCheck(long checkId, long parentId, string name)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			bool bRet = DbOperation(false, 2, checkId, parentId, name);
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}
		
		public bool EditFolder(long folderId, long parentId, string name)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			bool bRet = DbOperation(true, 2, folderId, parentId, name);
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", bRet);
			return (bRet);
		}

		//**********************************************************************************
		//	DbOperation
		//
		private bool DbOperation(bool folderOperation, Int32 operation, long Id, long parentId, string name)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, ">>");
			bool initialized = false;
			try
			{
				// A null name becomes "" so GetBytes below gets a string.
				if (name == null)
					name = "";

				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Initialize");
				// The native module is initialized and uninitialized around every single
				// operation; the result of Initialize is not checked.
				Initialize(new System.IntPtr(0));
				initialized = true;
			
				// The name is written as ISO-8859-1 into a fixed 512-byte array, one byte per
				// character; "Web" fills three bytes and the other 509 stay zero, while a name
				// over 512 characters makes GetBytes throw and ends in the catch block.
				Encoding ascii = Encoding.GetEncoding("iso8859-1");
				byte[] vals = new byte[512];
				ascii.GetBytes(name, 0, name.Length, vals, 0);

				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Build comm structure...");
				sNetCheckInfo nsInfo = new sNetCheckInfo();
				nsInfo.iID = Id;
				// iType is 0 for a folder and 1 for a check; dInstruction carries the operation
				// code from the public wrapper.
				nsInfo.iType = folderOperation ? 0 : 1;
				nsInfo.iParentID = parentId;	

				nsInfo.vals = vals;	//iso8859-1 encoding for name
				nsInfo.dInstruction = operation;

				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Marshal comm structure...");
				// Copies the structure into the instance's unmanaged block, replacing what the
				// previous call wrote there.
				Marshal.StructureToPtr(nsInfo, _ptrStruct, true);

			
				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "SaveCheckInfo...");
				int dbRet = SaveCheckInfo(_ptrStruct);
				// Only a result of 1 counts as success; any other value is logged with the full
				// request and reported as false.
				if (dbRet != 1)
				{
					LANDETROLog.LogEntry(LANDETROLogType.ERROR, " (folderOp {0}, operation {1}, id {2}, parentId {3}, name {4}) Error: An error occured in the database module {5}", folderOperation, operation, Id, parentId, name, dbRet);
				}
			
				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "UnInitialize");
				initialized = false;
				Uninitialize();

				LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< {0}", dbRet);
				return (dbRet == 1);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, " (folderOp {0}, operation {1}, id {2}, parentId {3}, name {4}) Error {5}", folderOperation, operation, Id, parentId, name, e.Message);
				if (initialized)
					Uninitialize();
				// Unlike a non-1 result, an exception also shows a modal error box to the user
				// before false is returned.
				System.Windows.Forms.MessageBox.Show(null, "An error occurred while saving to the database!\n\n Please check that the database is properly configured.", "LANDETRO Network Server Monitor - Configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "<< false");
			return (false);
		}
	}	//	End of DBStatOp class definition


	//*******************************************************************************
	//	IEngineOptions / EngineOptions
	//
	[GuidAttribute("26198f05-0891-3f10-a350-e74cec143474")]
	public class EngineOptions : IEngineOptions
	{
		/// <summary>
		/// The EngineOptions configuration element; property names resolve relative to it.
		/// </summary>
		protected XmlNode	nodeConf;
		protected XmlDocument	doc;

		protected string engineFile = "\\toolcfg_engineoptions.xml";
		
		public EngineOptions()
		{
			try
			{
				// Same rule as the other loaders: a failed load leaves nodeConf null and every
				// later call returns its default.
				engineFile = Config.DataFolder + engineFile ;

				doc = new XmlDocument();
				doc.Load(engineFile);
				
				nodeConf = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"EngineOptions\"]");
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}

			LANDETROLog.LogEntry(LANDETROLogType.DEBUG, "Exiting...");
		}

		#region IEngineOptions Members

		//**************************************************************************
		//	GetProperty
		//
		public string GetProperty(string name)
		{
			try
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if (node == null)
					return ("");
				else
					return (node.InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "; Exception caught: " + e.Message);
			}
			return ("");
		}
		
		//**************************************************************************
		//	SetProperty
		//
		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);
					nodeConf.AppendChild(node);
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				// val goes into the first child; new elements and existing empty elements get an
				// empty CDATA child above.
				node.ChildNodes[0].InnerText = val;
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Property=" + name + "; val=" + val + "; Exception caught: " + e.Message);
			}
		}
		
		//**************************************************************************
		//	SaveUpdates
		//
		public int SaveUpdates()
		{
			try
			{
				// Writes the in-memory document back over the loaded file; 0 means success and -1
				// failure.
				doc.Save(engineFile);
				return 0;
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ERROR, "Exception caught: " + e.Message);
			}
			return (-1);
		}
		
		#endregion
	}	//	End of EngineOptions class definition
}
