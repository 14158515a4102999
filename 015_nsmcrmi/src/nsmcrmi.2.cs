/*
 * Loads several XML configuration files into in-memory documents and exposes them through
 * cursor-style accessors: a first/next pair walks a node list, a shared index and current-node
 * field remember the position, and property getters read child elements of whatever node is
 * current. Only the alerting options class writes back; it edits its document in memory and
 * persists it when SaveUpdates is called. File locations come from a static configuration class
 * that reads an XML file beside the assembly and two registry keys once, before any XML class
 * builds its path. Most members catch errors, log them and return empty strings, zeros, nulls or
 * false. A separate class sends add, edit and delete requests for checks and folders to a native
 * library through an unmanaged buffer.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

using System.Xml;
using System.IO;

using Microsoft.Win32;

using GarreNo;

using System.Windows.Forms;

namespace nsmcrmi
{
    /// <summary>
    /// Keeps one loaded document for the alerting options file. The mail server list, the cursor
    /// and the next id all point into that document, and nothing reaches disk until SaveUpdates is
    /// called.
    /// </summary>
    [GuidAttribute("9F525AF1-9E5B-3bd2-B7E1-AA246FC44535")]
    public class AlertingOptions : IAlertingOptions
    {
        /// <summary>
        /// Starts as a file name with a leading separator; the constructor prefixes the data folder
        /// to it, and both load and save use the resulting path.
        /// </summary>
        protected string alertFile = "\\toolcfg_alertingoptions.xml";
        /// <summary>
        /// Cached result of the server query. AddMailServer and RemoveCurrentMailServer re-run the
        /// query after changing the document, so Count and the walk see the change.
        /// </summary>
        protected XmlNodeList mailServers;
        protected XmlNode confNode;
        /// <summary>
        /// The server node that the Get, Set and Remove mail server members act on. It is set by
        /// the move methods and by AddMailServer.
        /// </summary>
        protected XmlNode curMailServer;
        protected XmlDocument doc;
        /// <summary>
        /// Position of curMailServer within mailServers during a first/next walk.
        /// </summary>
        protected int index;
        /// <summary>
        /// Next id to hand out. It is loaded from the nextid attribute and written back there on
        /// each add.
        /// </summary>
        protected long nextId = 0;

        public AlertingOptions()
        {
            

            // A failure stops at the failing step. Fields assigned before it keep their values and
            // the rest stay null or zero, so later members fall into their own catch blocks and
            // return empty results.
            try
            {
 
                 // Config's static constructor runs on this first use, so the data folder has been
                 // read from the registry before this path is built.
                 alertFile = Config.DataFolder + alertFile;
                doc = new XmlDocument();
                doc.Load(alertFile);
                // All property access goes through this one section node. Names passed to
                // GetProperty and SetProperty are XPath expressions relative to it.
                confNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]");
                mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");
                XmlNode node = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers");
                // A missing nextid attribute throws here, which leaves nextId at 0.
                nextId = Convert.ToInt64(node.Attributes["nextid"].InnerText);

            }
       
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
            }
            
            GFILog.LogEntry(GFILogType.gltDetail, "Exiting...");
        }
        //   IAlertingOptions prototype
        public string GetProperty(string name)
        {
            try
            {
                // Returns the text of the first match. A missing element gives an empty string, so
                // an absent property looks the same as an empty one.
                XmlNode node = confNode.SelectSingleNode(name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "property name=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }

        //   IAlertingOptions prototype
        public void SetProperty(string name, string val)
        {
            try
            {
                // The name is used both as the lookup XPath and as the element name when one is
                // created. A path containing separators can be read, but CreateElement rejects it
                // and the catch logs the failure.
                XmlNode node = confNode.SelectSingleNode(name);
                if (node == null)
                {
                    node = doc.CreateElement(name);
                    XmlCDataSection data = doc.CreateCDataSection("");
                    node.AppendChild(data);
                    confNode.AppendChild(node);
                }
                else if (node.ChildNodes.Count == 0)
                    node.AppendChild(doc.CreateCDataSection(""));
                // A new or empty element gets one empty CDATA child so this line has something to
                // write into, and the value is then stored as CDATA.
                node.ChildNodes[0].InnerText = val;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property name=" + name + "; val=" + val + "Exception caught: " + e.Message);
            } 
        }
        /// <summary>
        /// Returns 0 when the list was never loaded; the first/next methods use this as their
        /// bound.
        /// </summary>
        public long MailServersCount
        {
            get
            {
                try
                {
                    return mailServers.Count;
                }
                catch (Exception e)
                {
                    GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Starts a walk by resetting index, and returns the first server's id. It returns 0 when
        /// there are no servers or the id cannot be read, and ids outside int range also end in the
        /// catch with 0.
        /// </summary>
        public long MoveFirstMailServer()
        {
            try
            {
                if (MailServersCount < 1)
                {
                    return 0;
                }
                index = 0;
                curMailServer = mailServers[0];
                return Convert.ToInt32(curMailServer.Attributes["id"].InnerText);
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Increments index before the bounds check, so every call past the end returns 0 and
        /// leaves curMailServer on the last server. Example: with 2 servers, MoveFirst sets index
        /// 0, the first MoveNext moves to index 1 and returns the second id, and the next call
        /// reaches index 2 and returns 0.
        /// </summary>
        public long MoveNextMailServer()
        {
            try
            {
                if (++index >= MailServersCount)
                {
                    return 0;
                }
                curMailServer = mailServers[index];
                return Convert.ToInt32(curMailServer.Attributes["id"].InnerText);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return 0;
            }
        }
 
        /// <summary>
        /// Example: with nextid="5", the new Server gets id="5", nextid becomes "6" in the
        /// document, and 5 is returned. The new node also becomes curMailServer, so
        /// SetMailServerProperty can fill it at once; index is left unchanged.
        /// </summary>
        public long AddMailServer()
        {
            try
            {
                XmlNode MailSevers = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers");
                XmlNode node = doc.CreateElement("Server");

                XmlAttribute attr = doc.CreateAttribute("id");
                attr.InnerText = Convert.ToString(nextId++);
                node.Attributes.Append(attr);
                MailSevers.AppendChild(node);
                MailSevers.Attributes["nextid"].InnerText = Convert.ToString(nextId);
                curMailServer = node;
                // Re-queried so that the count and the walk include the new node.
                mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");
                return nextId - 1;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return 0;
            }
        }
    /// <summary>
    /// Detaches the current node but leaves curMailServer referring to it and index unchanged.
    /// Reads and writes act on the detached node until a move method runs.
    /// </summary>
    public void RemoveCurrentMailServer()
    {
        try
        {
            curMailServer.ParentNode.RemoveChild(curMailServer);
            mailServers = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server");
        }
        catch (Exception e)
        {
            GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
        }
    }

        /// <summary>
        /// Reads relative to curMailServer. Before any move or add, curMailServer is null and the
        /// catch returns an empty string.
        /// </summary>
        public string GetMailServerProperty(string name)
        {
            try
            {
                XmlNode node = curMailServer.SelectSingleNode(name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }

        

        /// <summary>
        /// A newly created element gets an empty CDATA child so the value is stored as CDATA. For
        /// an existing element, the value goes into its first child.
        /// </summary>
        public void SetMailServerProperty(string name, string val)
        {
            try
            {
                XmlNode node = curMailServer.SelectSingleNode(name);
                if (node == null)
                {
                    node = doc.CreateElement(name);
                   XmlCDataSection data = doc.CreateCDataSection("");
                    node.AppendChild(data);
                    curMailServer.AppendChild(node);
                }
                node.ChildNodes[0].InnerText = val;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + ";Val=" + val + "Exception caught: " + e.Message);
            } 
        }

        /// <summary>
        /// Writes the whole in-memory document back to the path it was loaded from. Returns 0 on
        /// success, or -1 after logging a failure.
        /// </summary>
        public int SaveUpdates()
        {
            try
            {
                doc.Save(alertFile);
                return 0;
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return -1;
            }
        }
        /// <summary>
        /// Sets only curMailServer and not index, so a later MoveNextMailServer continues from the
        /// last walk position. When no server has the id, the cursor becomes null and false is
        /// returned.
        /// </summary>
        public bool MoveToMailServerById(long id)
        {
            string xPath = "NSMConfiguration/Configuration[@Section=\"AlertingOptions\"]/EmailServers/Server[@id=\"" + Convert.ToString(id) + "\"]";
            curMailServer = doc.SelectSingleNode(xPath);
            if (curMailServer == null) return false;
            return true;
        }
    }

    /// <summary>
    /// Read-only view of the branding section, loaded from the general folder. Names are XPath
    /// expressions relative to the section node.
    /// </summary>
    [GuidAttribute("19EE92AA-25B5-3613-B5FB-2E67976B52B4")]
    public class Branding : IBranding
    {
        protected string brandingFile = "\\branding.xml";
        protected XmlNode nodeMain;
        protected XmlDocument doc;

        public Branding()
        {
            try
            {
                brandingFile = Config.GeneralFolder + brandingFile;
                doc = new XmlDocument();
                doc.Load(brandingFile);
                nodeMain = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Branding\"]");
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
            }
            GFILog.LogEntry(GFILogType.gltDetail, "Exiting...");
        }
        public string GetProperty(string name)
        {
            try
            {
                // Returns an empty string for a missing element, and also when loading failed and
                // nodeMain is null.
                XmlNode node = nodeMain.SelectSingleNode(name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }
    }

    /// <summary>
    /// Read-only catalogue of check definitions. It uses the same first/next cursor as the mail
    /// servers, plus getters that read fixed sub-paths under the current check.
    /// </summary>
    [GuidAttribute("78C5D4B1-DFE0-3324-98E2-4E565A6444CF")]
    public class CheckTypes : ICheckTypes
    {
        protected string checkTypesFile = "\\toolcfg_checktypes.xml";
        protected XmlNodeList nodes;
        protected XmlNode curNode;
        protected XmlDocument doc;
        protected int index;

        public CheckTypes()
        {
            try
            {
                checkTypesFile = Config.DataFolder + checkTypesFile;
                doc = new XmlDocument();
                doc.Load(checkTypesFile);
                nodes = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check");
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
            }

            GFILog.LogEntry(GFILogType.gltDetail, "Exiting...");
        }

        public long Count
        {
            get
            {
                try
                {
                    return nodes.Count;
                }
                catch (Exception e)
                {
                    GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same contract as the mail server walk: returns the id of the first check, or 0.
        /// </summary>
        public long MoveFirst()
        {
            try
            {
                if (Count < 1)
                {
                    return 0;
                }
                index = 0;
                curNode = nodes[0];
                return Convert.ToInt32(curNode.Attributes["id"].InnerText);
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Increments index before the bounds check; past the end, every call returns 0 and curNode
        /// stays on the last check.
        /// </summary>
        public long MoveNext()
        {
            try
            {
                if (++index >= Count)
                {
                    return 0;
                }
                curNode = nodes[index];
                return Convert.ToInt32(curNode.Attributes["id"].InnerText);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return 0;
            }

        }
        /// <summary>
        /// Positions the cursor without touching index. A miss sets curNode to null, so the
        /// property getters return empty strings until the next successful move.
        /// </summary>
        public bool MoveCheckTypeById(long id)
        {
            try
            {
                string xPath = "NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check[@id=\"" + Convert.ToString(id) + "\"]";
                curNode = doc.SelectSingleNode(xPath);
                if (curNode == null) return false;
                return true;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "id=" + Convert.ToString(id) + "Exception caught: " + e.Message);
                return false;
            }

        }
        /// <summary>
        /// Matches the type attribute and returns the id of the first match, or 0 when there is
        /// none. The name goes between double quotes in the XPath, so a name containing a double
        /// quote makes the expression invalid and lands in the catch.
        /// </summary>
        public long MoveCheckTypeByName(string name)
        {
            try
            {
                string xPath = "NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check[@type=\"" + name + "\"]";
                curNode = doc.SelectSingleNode(xPath);
                if (curNode == null) return 0;
                return Convert.ToInt64(curNode.Attributes["id"].InnerText);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Name=" + name + "Exception caught: " + e.Message);
                return 0;
            }

        }
        /// <summary>
        /// The name is appended to a fixed path, so a name given as a nested path reaches deeper
        /// elements.
        /// </summary>
        public string GetInitProperty(string name)
        {
            try
            {
                XmlNode node = curNode.SelectSingleNode("TabPageProperties/Initialization/RecordInitialization/" + name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }
        /// <summary>
        /// Same lookup as GetInitProperty, but under the check's SampleDefaults element.
        /// </summary>
        public string GetSampleProperty(string name)
        {
            try
            {
                XmlNode node = curNode.SelectSingleNode("SampleDefaults/" + name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }
        public string GetCheckTypeProperty(string name)
        {
            try
            {
                XmlNode node = curNode.SelectSingleNode(name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "Exception caught: " + e.Message);
                return "";
            }
        }
        /// <summary>
        /// Same lookup, under TabPageProperties. GetInitProperty reaches one branch of this subtree
        /// directly.
        /// </summary>
        public string GetTabPageProperty(String name)
        {
            try
            {
                XmlNode node = curNode.SelectSingleNode("TabPageProperties/" + name);
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Property=" + name + "; Exception caught: " + e.Message);
                return "";
            }
        }
        /// <summary>
        /// Reads an attribute of the current check element itself, rather than a child element.
        /// </summary>
        public string GetCheckTypeAttribute(string name)
        {
            try
            {
                XmlAttribute node = curNode.Attributes[name];
                if (node == null) return "";
                return node.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Name=" + name + "; Exception caught: " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// Builds a new wrapper on each access, so each caller gets its own child cursor. A missing
        /// Categories node yields a category with no children rather than null.
        /// </summary>
        public CheckTypesCategory RootCategory
        {
            get
            {
                try
                {
                    XmlNode node = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"CheckDefinitionCategories\"]/Categories");
                    CheckTypesCategory cat = new CheckTypesCategory(node);
                    return (cat);
                }

                catch (Exception e)
                {
                    GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Wraps one category element and walks its Category children. Each child returned by a move is
    /// a new wrapper whose own children can be walked in turn, which allows a depth-first traversal
    /// of the tree.
    /// </summary>
    public class CheckTypesCategory
    {
        protected XmlNodeList nodes;
        /// <summary>
        /// The wrapped element. curNode, below, is the child last moved to, and GetAttribute reads
        /// from that child.
        /// </summary>
        protected XmlNode thisNode;
        protected XmlNode curNode;
        protected int index;
        public CheckTypesCategory(XmlNode node)
        {
            try
            {
                thisNode = node;
                if (thisNode != null)
                    nodes = node.SelectNodes("Category");
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
            }

            GFILog.LogEntry(GFILogType.gltDetail, "Exiting...");
        }

        public long ChildrenCount
        {
            get
            {
                try
                {
                    if (nodes == null)
                    {
                        return 0;
                    }
                    return nodes.Count;
                }
                catch (Exception e)
                {
                    GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Returns null both when there are no children and on error.
        /// </summary>
        public CheckTypesCategory MoveFirstChild()
        {
            try
            {
                if (ChildrenCount < 1)
                {
                    return null;
                }
                index = 0;
                curNode = nodes[0];

                if (curNode == null)
                {
                    return null;
                }

                CheckTypesCategory cat = new CheckTypesCategory(curNode);
                return cat;
            }

            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Increments index before the bounds check, as the other walks do. Returns null past the
        /// last child.
        /// </summary>
        public CheckTypesCategory MoveNextChild()
        {
            try
            {
                if (++index >= ChildrenCount)
                {
                    return null;
                }
                curNode = nodes[index];

                if (curNode == null)
                {
                    return null;
                }


                CheckTypesCategory cat = new CheckTypesCategory(curNode);
                return cat;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return null;
            }

        }
        /// <summary>
        /// Reads from the child the cursor is on, not from the wrapped element. A category's
        /// attributes are therefore read through its parent right after MoveFirstChild or
        /// MoveNextChild returns it, and a fresh root wrapper returns an empty string.
        /// </summary>
        public string GetAttribute(string name)
        {
            try
            {
                if (curNode == null)
                {
                    return "";
                }
                XmlAttribute attr = curNode.Attributes[name];
                if (attr == null)
                {
                    return "";
                }
                return attr.InnerText;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Name=" + name + "Exception caught: " + e.Message);
                return "";
            }

        }
    }

    public class sCheckInfoCodec
    {
    }

    /// <summary>
    /// Static settings, resolved once by the static constructor on the first use of any member.
    /// Every XML class above builds its file path from these folders.
    /// </summary>
    internal class Config
    {

        public static string DataFolder;
        public static string DebugFolder;
        public static bool Debug;
        public static string Build;
        public static string GeneralFolder;
        public static string HomeFolder;
        /// <summary>
        /// Holds only the file name until the static constructor prefixes it with the assembly's
        /// folder.
        /// </summary>
        public static string CrmiiniFilePath = "\\crmiini.xml";
        public static string RegistryHome;
        public static string RegistryConfig;
        public static string ModuleStringsFile;

        static Config()
        {
            try
            {
                HomeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                CrmiiniFilePath = HomeFolder + CrmiiniFilePath;

                XmlDocument doc = new XmlDocument();
                doc.Load(CrmiiniFilePath);
                XmlNode regNode = doc.SelectSingleNode("Initialization/Registry/Regroot");

                // The path attribute of the Regroot element names the base key under LocalMachine.
                // "Config" is appended with no separator added, so the attribute's value decides
                // the resulting subkey name.
                RegistryHome = regNode.Attributes["path"].InnerText;
                RegistryConfig = RegistryHome + "Config";

                RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryConfig);
                DataFolder = key.GetValue("DataDir").ToString();
                DebugFolder = key.GetValue("LogDir").ToString();

                // Only a value of exactly 1 enables debug; a missing value converts to 0.
                if (1 == Convert.ToInt32(key.GetValue("Debug")))
                    Debug = true;
                else
                    Debug = false;
                key.Close();

                key = Registry.LocalMachine.OpenSubKey(RegistryHome);
                Build = key.GetValue("Build").ToString();
                key.Close();


                GeneralFolder = DataFolder + "\\General";
                ModuleStringsFile = GeneralFolder + "\\modulestrings.xml";

                // Logging is initialised only when every step above succeeded. An earlier failure
                // jumps to the message box and skips it.
                GFILog.InitializeLogging();
            }

            catch (Exception e)
            {
                // After a failure, the remaining fields stay null, and the XML classes build their
                // paths with the folder part missing.
                MessageBox.Show("Exception raised when initialiazing application: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Sends check and folder changes to a native library. Each instance owns one unmanaged buffer,
    /// every operation marshals its request into that buffer, and each operation brackets its save
    /// with its own Initialize and Uninitialize calls.
    /// </summary>
    internal class DbStatOp
    {
        /// <summary>
        /// Allocated in the constructor and released in the finalizer.
        /// </summary>
        private IntPtr _ptrStruct;

        [DllImport("dbstatop.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int GetStatusMessage(int statId, StringBuilder strStatusText);

        [DllImport("dbstatop.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int Initialize(IntPtr pv);

        [DllImport("dbstatop.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int Uninitialize();

        [DllImport("dbstatop.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int SaveCheckInfo(IntPtr pv);

        public DbStatOp()
        {
            try
            {
                _ptrStruct = Marshal.AllocHGlobal(544);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, e.Message);
            }
        }

        ~DbStatOp()
        {
            try
            {
                Marshal.FreeHGlobal(_ptrStruct);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, e.Message);
            }
        }

        /// <summary>
        /// The native call fills a buffer with a capacity of 100 characters; the text it wrote is
        /// returned.
        /// </summary>
        public static string GetStatusMessage(int statusId)
        {
            StringBuilder sb = new StringBuilder(100);
            try
            {
                int ret = GetStatusMessage(statusId, sb);
                return Convert.ToString(sb);
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, "Exception caught: " + e.Message);
                return "";
            }
        }

        /// <summary>
        /// The public add, edit and delete methods differ only in the arguments they pass to
        /// DbOperation. True selects a folder, and the instruction is 1 for add, 2 for edit and 3
        /// for delete; deletes pass parent 0 and an empty name.
        /// </summary>
        public bool AddCheck(long checkId, long parentId, string name)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(false, 1, checkId, parentId, name);
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        public bool AddFolder(long folderId, long parentId, string name)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(true, 1, folderId, parentId, name);
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        public bool DeleteCheck(long checkId)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(false, 3, checkId, 0, "");
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        public bool DeleteFolder(long folderId)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(true, 3, folderId, 0, "");
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        public bool EditCheck(long checkId, long parentId, string name)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(false, 2, checkId, parentId, name);
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        public bool EditFolder(long folderId, long parentId, string name)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool result = DbOperation(true, 2, folderId, parentId, name);
            GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", result);
            return result;
        }

        private bool DbOperation(bool folderOperation, int operation, long Id, long parentId, string name)
        {
            GFILog.LogEntry(GFILogType.gltDetail, ">>");
            bool initialized = false;
            try
            {
                // A null name becomes empty, so that name.Length and the encoding below can run.
                if (name == null) name = "";
                GFILog.LogEntry(GFILogType.gltDetail, "Initialize");
                // Called with a null pointer, and its return value is not read. The initialized
                // flag records that Uninitialize is owed if a later step throws.
                Initialize(new IntPtr(0));
                initialized = true;

                // The name is written as single-byte ISO-8859-1 into a zero-filled 512-byte array.
                // For example, "Web" becomes three bytes followed by 509 zero bytes. A name longer
                // than 512 characters throws and reaches the catch.
                Encoding encoding = Encoding.GetEncoding("iso8859-1");
                byte[] vals = new byte[512];
                encoding.GetBytes(name, 0, name.Length, vals, 0);

                GFILog.LogEntry(GFILogType.gltDetail, "Build comm structure...");
                sNetCheckInfo info = new sNetCheckInfo();
                info.iID = Id;
                // iType is 0 for folders and 1 for checks.
                info.iType = folderOperation ? 0 : 1;
                info.iParentID = parentId;
                info.vals = vals;
                info.dInstruction = operation;

                GFILog.LogEntry(GFILogType.gltDetail, "Marshal comm structure...");
                // Copies the managed struct into the instance's buffer, which the native save then
                // reads.
                Marshal.StructureToPtr(info, _ptrStruct, true);

                GFILog.LogEntry(GFILogType.gltDetail, "SaveCheckInfo...");
                int ret = SaveCheckInfo(_ptrStruct);
                // Only a return value of 1 counts as success. Other codes are logged and become
                // false, without a dialog.
                if (ret != 1)
                {
                    GFILog.LogEntry(GFILogType.gltError, " (folderOp {0}, operation {1}, id {2}, parentId {3}, name {4}) Error: An error occured in the database module {5}",
                        folderOperation, operation, Id, parentId, name, ret);
                }

                GFILog.LogEntry(GFILogType.gltDetail, "UnInitialize");
                // Cleared before the call so that, if Uninitialize itself throws, the catch does
                // not call it a second time.
                initialized = false;
                Uninitialize();
                GFILog.LogEntry(GFILogType.gltDetail, "<< {0}", ret);
                return ret == 1;
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.gltError, " (folderOp {0}, operation {1}, id {2}, parentId {3}, name {4}) Error {5}",
                    folderOperation, operation, Id, parentId, name, e.Message);
                // Unlike a non-1 return code, an exception also shows an error dialog before false
                // is returned.
                if (initialized) Uninitialize();
                MessageBox.Show(null, "An error occurred while saving to the database!\n\n Please check that the database is properly configured.", "Northwind Network Server Monitor - Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GFILog.LogEntry(GFILogType.gltDetail, "<< false");
                return false;
            }
        }
    }

   
}
