/*
 * Provides the COM-visible classes behind several XML configuration files in Config.DataFolder.
 * Settings serves per-module strings, SmsProviders walks and edits provider entries, NsmStorage
 * keeps name/value strings in a DES-encrypted file, and StatusMessages hands status lookups to
 * DbStatOp. Settings and SmsProviders load their document in the constructor, and NsmStorage loads
 * it in Load. Changes stay in memory until SaveUpdates or Save writes the whole document back.
 * Lookups go through a current node (the module node, the current provider or the Storage
 * section), which must be selected before the getters and setters can use it. Most failures are
 * logged through GFILog and returned as "", 0, -1 or false.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// SetModule must be called first, because GetString and SetString search only under the module
	/// node it selects.
	/// </summary>
	[Guid("04DBD2D3-3EED-468c-ACB4-100A2E88D9B4")]
	public class Settings: ISettings
	{
		protected string module;
		/// <summary>
		/// The leading separator lets the constructor put Config.DataFolder straight in front of
		/// it. SaveUpdates later writes to that same combined path.
		/// </summary>
		protected string settingsFile="\\toolcfg_settings.xml";
		protected XmlDocument doc;
		/// <summary>
		/// Null until SetModule finds a match. Until then GetString and SetString fail inside their
		/// try blocks, log the error, and return "" or do nothing.
		/// </summary>
		protected XmlNode moduleNode;

		public Settings()
		{
			try
			{
                settingsFile = Config.DataFolder + settingsFile;
				doc = new XmlDocument();

				// A failed load is only logged, so the object is still built. Later lookups then
				// find no nodes, or fail and are logged in turn.
				doc.Load(settingsFile);
			}

			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

		    GFILog.LogEntry(GFILogType.ltMethodExit, "Exiting...");
		}

		public void SetModule(string module)
		{
			try
			{
				// Example: module "rules" gives modulestrings/module[@id="rules"]. The path is
				// relative to the document node, so modulestrings has to be the root element.
				string xpath="modulestrings/module[@id=\"" + module + "\"]";
				// An unknown module gives null without throwing, so moduleNode becomes null while
				// this.module is still updated.
				moduleNode=doc.SelectSingleNode(xpath);
				this.module=module;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "module="+module+"; Exception caught: "+ex.Message);
			}
		}

		public string GetFormatedString(string id, params object[] args)
		{
			try
			{
				// A missing id gives "" here, and formatting "" gives "". A template with a
				// placeholder beyond the args, such as {2} with two args, throws FormatException,
				// which is logged and also returns "".
				string stringTemplate=GetString(id);
				return string.Format(stringTemplate, args);
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "id="+id+"; Exception caught: "+ex.Message);
			}
			return "";
		}

		public string GetString(string id)
		{
			try
			{
				// Relative to moduleNode, so only string elements directly under the selected
				// module match.
				string xpath="string[@id=\"" + id + "\"]";
				XmlNode node=moduleNode.SelectSingleNode(xpath);
				// A missing id leaves node null and throws here. The catch turns that into a
				// logged error and "".
				return node.InnerText;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "id="+id+"; Exception caught: "+ex.Message);
			}
			return "";
		}

		public void SetString(string id, string val)
		{
			try
			{
				string xpath="string[@id=\"" + id + "\"]";
				XmlNode stringNode=moduleNode.SelectSingleNode(xpath);
				// A missing entry is created as a string element with an id attribute and an empty
				// CDATA child, added at the end of the module.
				if(stringNode==null)
				{
					stringNode=doc.CreateElement("string");
                    XmlCDataSection cdata = doc.CreateCDataSection("");
					stringNode.AppendChild(cdata);
					XmlAttribute attr=doc.CreateAttribute("id");
					attr.InnerText=id;
					stringNode.Attributes.Append(attr);
					moduleNode.AppendChild(stringNode);
				}
				// Covers an existing element with no children, such as an empty string element, so
				// that ChildNodes[0] below exists.
				if(stringNode.ChildNodes.Count==0)
					stringNode.AppendChild(doc.CreateCDataSection(""));
				// Only the first child is written. When that child is CDATA, the value is stored
				// unescaped inside it.
				stringNode.ChildNodes[0].InnerText=val;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "id="+id+"val="+val+"; Exception caught: "+ex.Message);
			}
		}

		/// <summary>
		/// Returns 0 on success, or -1 after logging a failure.
		/// </summary>
		public long SaveUpdates()
		{
			try
			{
				doc.Save(settingsFile);
				return 0;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

			return -1;
		}
	}

	/// <summary>
	/// Iterates over and edits the Provider elements of the SmsProviders section using a cursor
	/// (index and curNode) over a cached node list. New ids come from the section's nextid
	/// attribute.
	/// </summary>
	[Guid("dfadafdf-63a3-3d87-b6e4-4179f3ae37e3")]
	public class SmsProviders: ISmsProviders
	{
		protected string providersFile="\\toolcfg_smsproviders.xml";
		protected XmlDocument doc;
		protected XmlNodeList nodes;
		protected XmlNode curNode;
		protected int index;
		/// <summary>
		/// AddProvider gives the current value to the new provider, then increments it and writes
		/// it back to nextid, so the counter carries over through a save.
		/// </summary>
		protected long nextId=0;

		public SmsProviders()
		{
			try
			{
                providersFile = Config.DataFolder + providersFile;
				doc = new XmlDocument();

				doc.Load(providersFile);

				// Read next value id
				XmlNode nodeConf=doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"SmsProviders\"]");
				// Example: nextid="5" makes the next AddProvider return 5. A missing section or
				// attribute throws here and leaves nodes null, which Count then reports as 0.
				nextId=Convert.ToInt64(nodeConf.Attributes["nextid"].InnerText);

				// Save all providers nodes
				string xpath="NSMConfiguration/Configuration[@Section=\"SmsProviders\"]/Provider";
				// Count and the Move methods read this list, and AddProvider and
				// RemoveCurrentProvider re-run the query after changing the tree.
				nodes=doc.SelectNodes(xpath);
				index=0;
				curNode=null;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

            GFILog.LogEntry(GFILogType.ltMethodExit, "Exiting...");
		}

		/// <summary>
		/// Resets the cursor to the first Provider and returns its id attribute. 0 signals no
		/// providers or a logged error.
		/// </summary>
		public long MoveFirstProvider()
		{
			try
			{
				if(Count<1)
					return 0; //failed

				index=0;
				curNode=nodes[0];
				// The id is parsed as Int32, so here it must fit in an int.
				return Convert.ToInt32(curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

			return 0;
		}

		public long MoveNextProvider()
		{
			try
			{
				// Increments before checking the bound. With Count 3 and index 2, index becomes 3
				// and 0 is returned. Index stays past the end, so later calls also return 0 until
				// MoveFirstProvider resets it.
				if(++index>=Count)
					return 0; //failed

				curNode=nodes[index];
				return Convert.ToInt32(curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

			return 0; //failed
		}		

		/// <summary>
		/// Needs a current provider. Unlike its neighbours it catches nothing, so a null curNode
		/// throws to the caller.
		/// </summary>
		public string GetProperty(string name)
		{
			// name is evaluated as an XPath relative to the provider, so a plain element name such
			// as ProviderName selects that child.
			XmlNode valNode=curNode.SelectSingleNode(name);
			if(valNode==null)
				return "";
			return valNode.InnerText;
		}

		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode valNode=curNode.SelectSingleNode(name);
				if(valNode==null)
				{
					// The missing child is created with an empty CDATA section and added at the
					// end of the provider.
					valNode=doc.CreateElement(name);
                    XmlCDataSection cdata = doc.CreateCDataSection("");
					valNode.AppendChild(cdata);
					curNode.AppendChild(valNode);
				}
				if(valNode.ChildNodes.Count==0)
					valNode.AppendChild(doc.CreateCDataSection(""));
				// Same write rule as Settings.SetString: the value goes into the first child node.
				valNode.ChildNodes[0].InnerText=val;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "name="+name+"val="+val+"; Exception caught: "+ex.Message);
			}
		}

		/// <summary>
		/// Returns the matching provider's id and makes it current, or returns 0 when no
		/// ProviderName matches.
		/// </summary>
		public long MoveToProviderByName(string name)
		{
			try
			{
				// Both sides are upper-cased, so "abc" matches a ProviderName of "ABC".
				string xname=name.ToUpper();
				//xpath query execution does not support case insensitive comparisons,
				//so we will look for matching names comparing in client
				string xpath="NSMConfiguration/Configuration[@Section=\"SmsProviders\"]/Provider";
				try
				{
					// Starts at the first Provider and walks NextSibling, not the cached list.
					// Siblings without a ProviderName child are skipped.
					curNode=doc.SelectSingleNode(xpath);
					while(curNode!=null)
					{
						XmlNode nameNode=curNode.SelectSingleNode("ProviderName");
						if(nameNode!=null)
						{
							if(xname==nameNode.InnerText.ToUpper())
							{
								break;
							}
						}
						curNode=curNode.NextSibling;
					}
					// Reached the end without a match, so curNode is left null and property calls
					// need a new Move first.
					if(curNode==null)
						return 0;

					return Convert.ToInt64(curNode.Attributes["id"].InnerText);
				}
				catch(XPathException ex)
				{
                    GFILog.LogEntry(GFILogType.ltError, "Exception caught: " + ex.Message);
				}

				// Reached only after an XPathException was logged. curNode then keeps whatever
				// value it held before the throw.
				if(curNode==null)
					return 0;

				return Convert.ToInt64(curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "name="+name+"; Exception caught: "+ex.Message);
			}
			return 0;
		}

		public bool MoveToProviderById(long id)
		{
			try
			{
				// Example: id 7 gives .../Provider[@id="7"]. The match is on the attribute's exact
				// text, so an attribute of "07" would not match.
				string xpath="NSMConfiguration/Configuration[@Section=\"SmsProviders\"]/Provider[@id=\"" + Convert.ToString(id) + "\"]";

				curNode=doc.SelectSingleNode(xpath);
				// On no match curNode becomes null, not the previous provider.
				if(curNode==null)
					return false;

				return true;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "id="+Convert.ToString(id)+"; Exception caught: "+ex.Message);

			}
			return false;
		}

		/// <summary>
		/// Adds an empty Provider element at the end of the section, makes it current and returns
		/// its new id. Returns 0 after a logged failure.
		/// </summary>
		public long AddProvider()
		{
			try
			{
				// Get Settings node
				XmlNode nodeConf=doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"SmsProviders\"]");
			
				// Add provider node
				XmlNode nodeProvider=doc.CreateElement("Provider");

				// Add new attribute
				XmlAttribute attr=doc.CreateAttribute("id");
				// Post-increment: with nextId 5 the attribute gets "5" and nextId becomes 6.
				attr.InnerText=Convert.ToString(nextId++);
				nodeProvider.Attributes.Append(attr);

				// Append node to appropriate place
				nodeConf.AppendChild(nodeProvider);
				// Re-queried so that Count and MoveNextProvider include the new node. index is not
				// changed.
				nodes=doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"SmsProviders\"]/Provider");

				// Stores the advanced counter in the document, so after SaveUpdates a reload
				// continues from 6 in the example above.
				nodeConf.Attributes["nextid"].InnerText=Convert.ToString(nextId);

				curNode=nodeProvider;

				// nextId has already been advanced, so subtracting 1 gives the id just assigned.
				return nextId-1;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}
			return 0;
		}

		/// <summary>
		/// curNode is not cleared and still refers to the detached node, so properties set on it
		/// are not saved.
		/// </summary>
		public void RemoveCurrentProvider()
		{
			try
			{
				// We will leave some id-s empty on removal
				curNode.ParentNode.RemoveChild(curNode);
				// index is not adjusted, so the next MoveNextProvider counts from the old position
				// in the shorter list.
				nodes=doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"SmsProviders\"]/Provider");
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}
		}

		/// <summary>
		/// Same contract as Settings.SaveUpdates, but writes to the providers file.
		/// </summary>
		public long SaveUpdates()
		{
			try
			{
				doc.Save(providersFile);
				return 0;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
			}

			return -1; //failed
		}

		/// <summary>
		/// Size of the cached Provider list. Returns 0 when the list was never built.
		/// </summary>
		public long Count
		{
			get
			{
				try
				{
					return nodes.Count;
				}
				catch(Exception ex)
				{
				    GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+ex.Message);
				}

				return 0;
			}
		}
	}

	/// <summary>
	/// Holds no state. Each lookup is passed on to DbStatOp.
	/// </summary>
	[Guid("660ADC1C-E121-4611-A16E-7C46EA4AC849")]
	public class StatusMessages: IStatusMessages
	{
		public StatusMessages()
		{

		}

		public string GetStatusName(int statusId)
		{
			// Check Params
		    GFILog.LogEntry(GFILogType.ltMethodExit, "Params: statusId="+Convert.ToString(statusId));

			// The result, and any exception, come straight from DbStatOp.GetStatusMessage. Nothing
			// is caught here.
			return DbStatOp.GetStatusMessage(statusId);
		}
	}

	/// <summary>
	/// Keeps name/value strings in the Storage section of an encrypted XML file. The constructor
	/// only creates an empty document, so Load must succeed before the value methods can find the
	/// section.
	/// </summary>
	[Guid("70fb82f7-c27a-358b-96d6-2eb537390234")]
	public class NsmStorage: INsmStorage
	{
		protected string storageFile="\\nsm.dta";
		protected const int chunkSize=1024*10;
		/// <summary>
		/// The DES key and IV every caller loads and saves the storage with (DES refuses an
		/// all-zero key as weak).
		/// </summary>
		public static readonly byte[] Key = { 0x15, 0x2B, 0x5e, 0x19, 0x1E, 0x19, 0x5e, 0x5C };
		public static readonly byte[] IV = { 0x6e, 0x73, 0x6d, 0x64, 0x61, 0x74, 0x61, 0x31 };
		protected XmlDocument doc;
		/// <summary>
		/// Set by Load. It is null before Load, and also when the decrypted document has no Storage
		/// section; in that case the value methods log the error and return "" or false.
		/// </summary>
		protected XmlNode nodeConf;

		public NsmStorage()
		{
			try
			{
                // Fixes the single path that both Load and Save use.
                storageFile = Config.DataFolder + storageFile;
				doc = new XmlDocument();
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Exception caught: " + ex.Message);
			}

            GFILog.LogEntry(GFILogType.ltMethodExit, "Exiting...");
		}

		/// <summary>
		/// Decrypts the file with DES, using param1 as the key and param2 as the IV, parses the
		/// result into doc and selects the Storage section. Returns 0, or -1 after logging any
		/// failure, including a missing file or a key that does not match.
		/// </summary>
		public int Load(byte[] param1, byte[] param2)
		{
			try
			{
				using(FileStream fs=new FileStream( storageFile, FileMode.Open, FileAccess.Read))
				{
					DES cryptic=new DESCryptoServiceProvider();
					ICryptoTransform to=cryptic.CreateDecryptor(param1, param2);

					CryptoStream cs=new CryptoStream(fs, to, CryptoStreamMode.Read);

					// Decryption runs as the parser reads, so decryption and parse errors both
					// land in this try and give -1.
					doc.Load(cs);
					nodeConf=doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Storage\"]");

					cs.Close();
					fs.Close();
				}
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+e.Message);
				return -1;
			}
			return 0; //success
		}

		/// <summary>
		/// Serialises doc to memory and encrypts it with param1 as the key and param2 as the IV.
		/// The file is opened only after that, so a failure before that point leaves the existing
		/// file untouched.
		/// </summary>
		public int Save(byte[] param1, byte[] param2)
		{
			try
			{
				MemoryStream ms=new MemoryStream();
				MemoryStream encrypted=new MemoryStream();
				DES cryptic=new DESCryptoServiceProvider();
				ICryptoTransform to=cryptic.CreateEncryptor(param1, param2);

				CryptoStream cs=new CryptoStream(encrypted, to, CryptoStreamMode.Write);

				doc.Save(ms);

				ms.WriteTo(cs);
				// Closing the CryptoStream flushes the final padded block into encrypted. ToArray
				// must come after this, or the last block would be missing; ToArray still works on
				// the closed MemoryStream.
				cs.Close();
				ms.Close();
				byte[] data=encrypted.ToArray();
				// FileMode.Create truncates any existing file, so the file is replaced in full.
				using(FileStream fs=new FileStream( storageFile, FileMode.Create, FileAccess.Write))
				{
					fs.Write(data, 0, data.Length);
					fs.Close();
				}
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ltError, "Exception caught: "+e.Message);
				return -1;
			}
			return 0; //success
		}

		/// <summary>
		/// Returns "" both for a missing name and when Load has not set nodeConf.
		/// </summary>
		public string GetValue(string name)
		{
			try
			{
				XmlNode valNode=nodeConf.SelectSingleNode("string[@id=\"" + name + "\"]");
				if(valNode==null)
					return "";

				return valNode.InnerText;
			}
			catch(Exception ex)
			{
			    GFILog.LogEntry(GFILogType.ltError, "Name="+name+"; Exception caught: "+ex.Message);
			}
			
			return "";
		}

		public void SetValue(string name, string val)
		{
			 try
			 {
				// A missing entry is created with an id attribute and an empty CDATA child, and
				// val then goes into the first child. The change reaches disk only through Save.
				XmlNode stringNode=nodeConf.SelectSingleNode("string[@id=\"" + name + "\"]");
				
				if(stringNode==null)
				{
					stringNode=doc.CreateElement("string");

					XmlAttribute attr=doc.CreateAttribute("id");
					attr.InnerText=name;
					stringNode.Attributes.Append(attr);

                    XmlCDataSection cdata = doc.CreateCDataSection("");
					stringNode.AppendChild(cdata);

					nodeConf.AppendChild(stringNode);
				}

				if(stringNode.ChildNodes.Count==0)
					stringNode.AppendChild(doc.CreateCDataSection(""));
				stringNode.ChildNodes[0].InnerText=val;
			}
			catch(Exception ex)
			{
                GFILog.LogEntry(GFILogType.ltError, "Name=" + name + "Val=" + val + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when a matching element existed and was removed, and false for no
		/// match or a logged failure.
		/// </summary>
		public bool RemoveValue(string name)
		{
			try
			{
				XmlNode stringNode=nodeConf.SelectSingleNode("string[@id=\"" + name + "\"]");
				
				if(stringNode==null)
					return false;

				nodeConf.RemoveChild(stringNode);
 
				return true;
			}
			catch(Exception ex)
			{
                GFILog.LogEntry(GFILogType.ltError, "Name=" + name + "; Exception caught: " + ex.Message);
			}
			return false;
		}
	}


	/// <summary>
	/// Declares the ole32 CreateStreamOnHGlobal call, which wraps an HGLOBAL memory block in a COM
	/// stream. With fDeleteOnRelease true, the block is freed when the stream is released.
	/// </summary>
	public class StreamInterop
	{
		[DllImport("ole32.dll")]
		public static extern int CreateStreamOnHGlobal( 
			IntPtr hGlobal, 
			bool fDeleteOnRelease, 
			out UCOMIStream ppstm );

	}
}
