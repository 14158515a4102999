/*
 * Keeps one loaded XML rules document in memory and walks it with a cursor. FilterType or
 * FilterFolderId selects a node list, MoveFirstRule and MoveNextRule step through it, and every
 * getter and setter then reads or edits the rule held in curNode. Edits stay in memory until
 * SaveUpdates writes the whole document back. New and copied rules take ids from a counter that is
 * mirrored in the Rules element's nextid attribute. Name, parent and delete changes are also
 * passed to _dbOperation. Property reads fall back from the rule to its folder, and for error
 * frequency fields to check-type and rule defaults.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// The fixed Guid attribute keeps the COM-visible identity of the class the same across builds.
	/// </summary>
	[Guid("a9639a91-0119-377e-9aac-b594545c70f6")]
	public class Rules : IRules
	{
		/// <summary>
		/// Starts as a file name with a leading backslash; the constructor prefixes
		/// Config.DataFolder, so afterwards it holds the full path SaveUpdates writes to.
		/// </summary>
		protected string checksFile = "\\toolcfg_rules.xml";
		protected string filterType;
		/// <summary>
		/// Node list for the current filter, replaced on each FilterType or FilterFolderId
		/// assignment; index is the cursor position within it.
		/// </summary>
		protected XmlNodeList nodes;
		/// <summary>
		/// The rule every property, attribute and group accessor works on; it is null after a
		/// filter change until a Move, Add or Copy method sets it, and accessors called before then
		/// fall into their catch blocks and return empty values.
		/// </summary>
		protected XmlNode curNode;
		protected XmlDocument doc;
		/// <summary>
		/// Next id to hand out, read from the nextid attribute at load; AddRule and CopyRule
		/// post-increment it and write it back to that attribute.
		/// </summary>
		protected long nextId = 0;
		protected int index;
		/// <summary>
		/// Folder filter; 0 means no folder filter, and assigning FilterType resets it to 0.
		/// </summary>
		protected long folderId = 0;
        protected Folders folders;
        private DbStatOp _dbOperation;

		/// <summary>
		/// If loading the file or reading nextid throws, the exception is only logged, and folders,
		/// the filter and _dbOperation stay unset because they are assigned after those steps.
		/// </summary>
		public Rules()
		{
			try
			{
				checksFile = Config.DataFolder + checksFile;
				doc = new XmlDocument();
				// With no resolver, external DTDs or entities referenced by the file are not
				// fetched while loading.
				doc.XmlResolver = null;
				doc.Load(checksFile);
				XmlNode node;
				node = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules");
				nextId = Convert.ToInt64(node.Attributes["nextid"].InnerText);
                folders = new Folders();
				// Assigning the property rather than the field runs the query, so the instance
				// starts with every rule selected and no current rule.
				FilterType = "*";
                _dbOperation = new DbStatOp();
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message );
			}
			LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,"Exiting...");
		}

		/// <summary>
		/// GetRuleProperty uses this instance for inherited lookups; if it is null, GetRuleProperty
		/// creates a fresh Folders for each lookup.
		/// </summary>
		public Folders Folders
		{
			get
			{
                try
                {
                    return folders;
                }
                catch (Exception e)
                {
                    LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
                }
                return null;
			}
            set
            {
                try
                {
                    folders = value;
                }
                catch (Exception e)
                {
                    LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
                }
            }
		}


		public string FilterType
		{
			get
			{
				try
				{
					return filterType;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}
				return "";
			}
			set
			{
				try
				{
					// A type filter replaces any folder filter.
					folderId = 0;
					filterType = value;
					string query;		
					// '*' selects all rules; any other value must equal the type attribute
					// exactly, e.g. 'Disk' selects only Rule elements with type="Disk".
					if ("*" == filterType)
					{
						query = "NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules/Rule";
					}
					else
					{
						query = "NSMConfiguration/" +
							"Configuration[@Section=\"Rules\"]/Rules/Rule[@type=\"" +
							filterType+
							"\"]";
					}   
					nodes = doc.SelectNodes(query);		
					// The cursor is reset, so MoveFirstRule must be called before reading
					// properties of the new selection.
					index = 0;
					curNode = null;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}   
			}
		}

		public long Count
		{
			//gets count of checks for the current filter
			get
			{
				try
				{
					return nodes.Count;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}
				return 0;
			} 
		}

		/// <summary>
		/// Reads only from the rule's Check child, with no folder or default fallback; a missing
		/// element gives an empty string.
		/// </summary>
		public string GetCheckProperty(string name)
		{
			try
			{
				XmlNode node;
				node = curNode.SelectSingleNode("Check/" + name);
				if (node == null)
				{
					return "";
				}
				return node.InnerText;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Name=" + name + "; Exception caught: " + e.Message);
			}
			return "";
		}

		public void SetCheckProperty(string name, string val)
		{
			try
			{
				XmlNode node;
				node = curNode.SelectSingleNode("Check/"+name);
				// A missing value element is created holding an empty CDATA section, and a Check
				// parent is created if needed, so the write below always has a first child.
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cs = doc.CreateCDataSection("");
					node.AppendChild(cs);
					XmlNode node1 = curNode.SelectSingleNode("Check");
					if (node1 == null) 
					{
						node1 = doc.CreateElement("Check");
						curNode.AppendChild(node1);
					}                        
					node1.AppendChild(node);
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				// Writing through the first child keeps the value inside the CDATA section.
				node.ChildNodes[0].InnerText = val;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Name=" + name + " ;Val=" + val +
					"Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Returns the id of the first filtered rule, or 0 for an empty selection; 0 also serves as
		/// the end marker, so callers loop while the result is nonzero.
		/// </summary>
		public long MoveFirstRule()
		{
			try
			{
				if (Count < 1 )
				{
					return 0; 
				}
				index = 0;
				curNode = nodes[0];
				return Convert.ToInt32(curNode.Attributes["id"].InnerText);
			}
			catch(Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}

			return 0;
		}

		public long MoveNextRule()
		{
			try
			{
				// The index keeps advancing past the end, so repeated calls keep returning 0 until
				// MoveFirstRule or a filter change resets it.
				index++;
				if (index >= Count)
				{
					return 0;
				}
				curNode = nodes[index];
				return Convert.ToInt32(curNode.Attributes["id"].InnerText);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Appends an empty rule under Rules with the current filter type and the next id, makes it
		/// current and returns that id. Example: with nextid 12 the rule gets id 12, the counter
		/// and attribute become 13, and 13 - 1 = 12 is returned.
		/// </summary>
		public long AddRule()
		{
			try
			{
				XmlNode root;
				XmlNode node;
				XmlAttribute idAttr;
				XmlAttribute typeAttr;
				root = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules");
				node = doc.CreateElement("Rule");
				idAttr = doc.CreateAttribute ("id");
				idAttr.InnerText = Convert.ToString(nextId++);
				typeAttr = doc.CreateAttribute ("type");
				typeAttr.InnerText = filterType;
				node.Attributes.Append(typeAttr);
				node.Attributes.Append(idAttr);
				root.AppendChild(node);
				// Updating the attribute as well as the field makes the counter persist when the
				// document is saved.
				root.Attributes["nextid"].InnerText = Convert.ToString(nextId);				
				curNode = node;
				return nextId - 1;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Writes the whole in-memory document over the file; it returns 0 on success and -1 when
		/// the save failed (logged).
		/// </summary>
		public long SaveUpdates()
		{
			try
			{
				doc.Save(checksFile);
				return 0;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}
			return -1;
		}

		/// <summary>
		/// Searches all rules regardless of the filter; a failed lookup sets curNode to null,
		/// clearing the current rule.
		/// </summary>
		public bool MoveToRuleById(long id)
		{
			try
			{
				string query;
				query = "NSMConfiguration/" +
					"Configuration[@Section=\"Rules\"]/Rules/Rule[@id=\"" +
					Convert.ToString(id)+
					"\"]";
				curNode = doc.SelectSingleNode(query);
				if (curNode == null)
				{
					return false;
				}
				return true;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"id=" + id +
					"; Exception caught: " + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Compares the Name child case-insensitively among rules whose parent attribute equals the
		/// folder id and returns the first match's id, or 0. Example: 'web check' matches a Name of
		/// 'Web Check' because both sides are upper-cased.
		/// </summary>
		public long MoveToRuleByNameInFolder(string name, long FolderId)
		{
			try
			{                                      
				string uname = name.ToUpper();
				string query = "NSMConfiguration/" +
					"Configuration[@Section=\"Rules\"]/Rules/" +
                    "Rule[@parent=\"" + Convert.ToString(FolderId) + "\"]";
				// XPath errors are logged and fall through to the same not-found or id result
				// below; other exceptions go to the outer catch.
				try
				{
					XmlNodeList nodes;
					nodes = doc.SelectNodes(query);
					curNode = null;
					for (int i = 0; i < nodes.Count; i++)
					{
						XmlNode node;
						node = nodes[i].SelectSingleNode("Name");	
						if (node != null && uname == node.InnerText.ToUpper())
						{
							curNode = nodes[i];
							break;
						}
					}
					if (curNode == null)
					{
						return 0;
					}
					return Convert.ToInt64(curNode.Attributes["id"].InnerText);
				}
				catch (System.Xml.XPath.XPathException e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + 
						e.Message);
				}            
				if (curNode == null)
				{
					return 0;
				}
				return Convert.ToInt64(curNode.Attributes["id"].InnerText);            
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name="+name+
					"; Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Searches across all folders, starting at the first Rule and following sibling links, and
		/// returns the first case-insensitive name match or 0.
		/// </summary>
		public long MoveToRuleByName(string name)
		{
			try
			{                                      
				string uname = name.ToUpper();
				string query = "NSMConfiguration/" +
					"Configuration[@Section=\"Rules\"]/Rules/" +
					"Rule";
				try
				{
					curNode = doc.SelectSingleNode(query);
					while (curNode != null)
					{
						XmlNode node;
						node = curNode.SelectSingleNode("Name");	
						if (node != null && uname == node.InnerText.ToUpper())
						{
							break;
						}
						curNode = curNode.NextSibling;						
					}
					if (curNode == null)
					{
						return 0;
					}
					return Convert.ToInt64(curNode.Attributes["id"].InnerText);
				}
				catch (System.Xml.XPath.XPathException e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + 
						e.Message);
				}            
				if (curNode == null)
				{
					return 0;
				}
				return Convert.ToInt64(curNode.Attributes["id"].InnerText);            
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name="+name+
					"; Exception caught: " + e.Message);
			}
			return 0;
		}

        /// <summary>
        /// Finds the rule by id in the whole document, optionally passes its id to
        /// _dbOperation.DeleteCheck while curNode still holds it, then removes it from the XML;
        /// returns false when no rule has that id.
        /// </summary>
        private bool InternalDeleteCheck(long id, bool bDeleteFromDb)
		{
			try
			{
				string query;
				query = "NSMConfiguration/" +
					"Configuration[@Section=\"Rules\"]/Rules/Rule[@id=\"" + Convert.ToString(id) +
					"\"]";
				curNode = doc.SelectSingleNode(query);
				if (curNode != null)
				{
                    if (bDeleteFromDb)
                    {
                        _dbOperation.DeleteCheck(Convert.ToInt64(this.GetRuleAttribute("id")));
                    }
                    // curNode keeps pointing at the detached node, so accessors act on a rule no
                    // longer in the document until the next move.
                    curNode.ParentNode.RemoveChild(curNode);
					return true;
				}
				return false;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"id=" + Convert.ToString(id) +
					"; Exception caught: " + e.Message);
			}    
			return false;
		}

        /// <summary>
        /// The public delete always includes the _dbOperation call; DeleteAllFilteredRules uses the
        /// XML-only path.
        /// </summary>
        public bool DeleteCheck(long id)
        {
            return this.InternalDeleteCheck(id, true);
        }
		
		public string CurType
		{
			get
			{
				try
				{
					// An absent type attribute reads as an empty string; the setter creates the
					// attribute on demand.
					if (curNode.Attributes["type"] == null)
					{
						return "";
					}
					return curNode.Attributes["type"].InnerText;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);					
				}
				return "";
			}
			set
			{
				try
				{
					XmlAttribute attr;
					attr = curNode.Attributes["type"];
					if (attr == null)
					{
						attr = doc.CreateAttribute("type");
						curNode.Attributes.Append(attr);
					}
					attr.InnerText = value;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Works like CurType for the subtype attribute but has no try block, so exceptions reach
		/// the caller.
		/// </summary>
		public string CurSubtype
		{
			get
			{
				if (curNode.Attributes["subtype"] == null)
				{
					return "";
				}
				return curNode.Attributes["subtype"].InnerText;
			}
			set
			{
				XmlAttribute attr;
				attr = curNode.Attributes["subtype"];
				if (attr == null)
				{
					attr = doc.CreateAttribute("subtype");
					curNode.Attributes.Append(attr);
				}
				attr.InnerText = value;
			}
		}

		/// <summary>
		/// Any value other than '0', including an empty string, is returned as is. '0' falls back
		/// to the check type's ErrorFrequencyUnit for CurType, then to RuleDefaults, and finally to
		/// '0'. Example: type gives '' and defaults give '5', so the result is '5'.
		/// </summary>
		private string GetErrorFrequencyUnit(string curVal)
		{
			if (curVal != "0")
			{
				return curVal;
			}
			string retVal = "0";
			CheckTypes types;
			types = new CheckTypes();
			types.MoveCheckTypeByName(CurType);
			retVal = types.GetCheckTypeProperty("ErrorFrequencyUnit");
			if (retVal == "" || retVal == null || retVal == "0")
            {
				RuleDefaults rd;
				rd = new RuleDefaults();
				retVal = rd.GetRuleProperty("ErrorFrequencyUnit");
				if (retVal == "" || retVal == null)
                {
					retVal="0";
                }
			}
			return retVal;
		}

		/// <summary>
		/// Same fallback chain as GetErrorFrequencyUnit, for ErrorFrequencyNumber.
		/// </summary>
		private string GetErrorFrequencyNumber(string curVal)
		{
			if (curVal != "0")
			{
				return curVal;
			}
			string retVal = "0";
			CheckTypes types;
			types = new CheckTypes();
			types.MoveCheckTypeByName(CurType);
			retVal = types.GetCheckTypeProperty("ErrorFrequencyNumber");
			if (retVal == "" || retVal == null || retVal == "0")
			{
				RuleDefaults rd;
				rd = new RuleDefaults();
				retVal = rd.GetRuleProperty("ErrorFrequencyNumber");
				if (retVal == "" || retVal == null)
				{
					retVal="0";
				}
			}
			return retVal;
		}
		/// <summary>
		/// Looks first for a direct child of the rule, then for a child of any group element. When
		/// that group's inherited attribute is '1', the value comes from the rule's parent folder
		/// instead. The error frequency names also pass through the type and default fallbacks.
		/// Other names found nowhere give an empty string.
		/// </summary>
		public string GetRuleProperty(string name)
		{
			try
			{
				XmlNode node;
				node = curNode.SelectSingleNode(name);
				if (node == null)
				{
					node = curNode.SelectSingleNode(@"*/" + name);
					if (node == null)
					{
						if (name == "ErrorFrequencyUnit")
						{
							return GetErrorFrequencyUnit("0");
						}
						else if (name == "ErrorFrequencyNumber")
						{
							return GetErrorFrequencyNumber("0");
						}
					}
					else if (node.ParentNode.Attributes["inherited"] != null && node.ParentNode.Attributes["inherited"].InnerText == "1")
					{
						Folders curFolders;
						curFolders = folders;
						if (curFolders == null)
						{
							curFolders = new Folders();
						}
						if (node.ParentNode.ParentNode.Attributes["parent"] != null && curFolders.MoveToFolderById(Convert.ToInt64(node.ParentNode.ParentNode.Attributes["parent"].InnerText)))
						{
							string val;
							val = curFolders.GetFolderProperty(name);
							if (val == "" || val == null)
							{
								if (name == "ErrorFrequencyUnit")
								{
									return GetErrorFrequencyUnit("0");
								}
								else if (name == "ErrorFrequencyNumber")
								{
									return GetErrorFrequencyNumber("0");
								}
								else
								{
									return val;
								}
							}
							else
							{
								return val;
							}
						}
						// When the folder is not found, the error frequency names use their
						// fallback chain, while other names drop through to the rule's own stored
						// value below.
						if (name == "ErrorFrequencyUnit")
						{
							return GetErrorFrequencyUnit("0");
						}
						else if (name == "ErrorFrequencyNumber")
						{
							return GetErrorFrequencyNumber("0");
						}
					}
					string curNodeVal;
					curNodeVal = node.InnerText;
					if (name == "ErrorFrequencyUnit")
					{
						return GetErrorFrequencyUnit(curNodeVal);
					}
					else if (name == "ErrorFrequencyNumber")
					{
						return GetErrorFrequencyNumber(curNodeVal);
					}
					else
					{
						return curNodeVal;
					}
				}
				string curNodeValB;
				curNodeValB = node.InnerText;
				if (name == "ErrorFrequencyUnit")
				{
					return GetErrorFrequencyUnit(curNodeValB);
				}
				else if (name == "ErrorFrequencyNumber")
				{
					return GetErrorFrequencyNumber(curNodeValB);
				}
				else
				{
					return curNodeValB;
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name=" + name +
					"; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// An empty group writes a direct child of the rule, otherwise a child of the named group;
		/// missing elements are created with an empty CDATA section before val is written into it.
		/// </summary>
		public void SetRuleProperty(string group, string name, string val)
		{
			try
			{
				XmlNode node;
				if ("" == group)
				{
					node = curNode.SelectSingleNode(name);
                    if ("Name" == name)
                    {
                        // we're changing the rule name
                        // we need to update the name in the database
                        string strParent = this.GetRuleAttribute("parent");
                        long parentId = 0;
                        // A rule with no parent attribute is reported to EditCheck as folder 0.
                        if (string.Empty != strParent)
                        {
                            parentId = Convert.ToInt64(strParent);
                        }
                       _dbOperation.EditCheck(Convert.ToInt64(curNode.Attributes["id"].InnerText), parentId, val);
                    }
				}
				else
				{
					node = curNode.SelectSingleNode(group + "/" + name);
				}
				if (node == null)
				{
					if ("" == group)
					{
						node = doc.CreateElement(name);
						XmlCDataSection cs = doc.CreateCDataSection("");
						node.AppendChild(cs);
						curNode.AppendChild(node);
					}
					else
					{
						XmlNode group1 = curNode.SelectSingleNode(group);
						if (group1 == null) 
						{
							// A group created here is marked inherited="1", so GetRuleProperty
							// keeps taking that group's values from the folder until the flag is
							// changed with SetGroupProperty.
							group1 = doc.CreateElement(group);
							XmlAttribute inherit;
							inherit = doc.CreateAttribute("inherited");
							inherit.InnerText = "1";
							group1.Attributes.Append(inherit);
							curNode.AppendChild(group1);
						}                        
						node = doc.CreateElement(name);
						XmlCDataSection cs = doc.CreateCDataSection("");
						node.AppendChild(cs);
						group1.AppendChild(node);
					}
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				node.ChildNodes[0].InnerText = val;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name=" + name + 
					"group=" + group +
					"val=" + val +
					"; Exception caught: " + e.Message);
			}        
		}

		/// <summary>
		/// Reads one attribute of a group element, such as the inherited flag; an absent group or
		/// attribute gives an empty string.
		/// </summary>
		public string GetGroupProperty(string group, string property)
		{
			try
			{
				XmlNode node;
				node = curNode.SelectSingleNode(group);
				if (node == null)
				{
					return "";
				}
				XmlAttribute attr;
				attr = node.Attributes[property];
				if (attr == null)
				{
					return "";
				}
				return attr.InnerText;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"group="+group+
					"property="+ property +
					"; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// Creates the group element on demand with no other attributes and sets one attribute;
		/// e.g. ('Frequency', 'inherited', '0') makes GetRuleProperty read Frequency values from
		/// the rule itself.
		/// </summary>
		public void SetGroupProperty(string group, string property, string val)
		{
			try
			{
				XmlNode node;
				node = curNode.SelectSingleNode(group);
				if (node == null)
				{
					node = doc.CreateElement(group);
					curNode.AppendChild(node);
				}
				XmlAttribute attr;
				attr = node.Attributes[property];
				if (attr == null)
				{
					attr = doc.CreateAttribute(property);
					node.Attributes.Append(attr);
				}
				attr.InnerText = val;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"property="+property +
					"group=" + group +
					"val=" + val +
					"; Exception caught: " + e.Message);
			}
		}

		public long FilterFolderId
		{
			get
			{
				try
				{
					return folderId;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}
				return 0;
			}
			set
			{
				try
				{
					folderId = value;
					// A folder filter clears the type filter, so the two never apply together.
					filterType = null;
					string query;		
					// 0 selects every rule; otherwise rules are matched on their parent attribute,
					// e.g. 7 selects Rule elements with parent="7".
					if (0 == folderId)
					{
						query = "NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules/Rule";
					}
					else
					{
						query = "NSMConfiguration/" +
							"Configuration[@Section=\"Rules\"]/Rules/Rule[@parent=\"" +
							Convert.ToString(folderId)+
							"\"]";
					}   
					nodes = doc.SelectNodes(query);		
					index = 0;
					curNode = null;
				}
				catch (Exception e)
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
				}   
			}
		}

		/// <summary>
		/// A missing attribute gives an empty string and only a debug log entry; SetRuleProperty
		/// relies on this to treat a rule without a parent as folder 0.
		/// </summary>
		public string GetRuleAttribute(string name)
		{
			try
			{
				if (curNode.Attributes[name] != null)
				{
					return curNode.Attributes[name].InnerText;
				}
				LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
					"Attribute " + name + " not set.");
				return "";
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name=" + name +
					"; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// The XML parent is set before _dbOperation.EditCheck receives the id, the new folder and
		/// the resolved Name, so the XML change remains even if that call throws.
		/// </summary>
		public void MoveRule(long folderId)
		{
			try
			{
				XmlAttribute attr;
				attr = curNode.Attributes["parent"];
				if (attr == null)
				{
					attr = doc.CreateAttribute("parent");
					curNode.Attributes.Append(attr);
				}
				attr.InnerText = Convert.ToString(folderId);
                _dbOperation.EditCheck(Convert.ToInt64(curNode.Attributes["id"].InnerText), folderId,
                    GetRuleProperty("Name"));
            }
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Writes or creates any attribute; for 'parent' it also calls _dbOperation.AddCheck with
		/// the id, the new parent and the Name, whereas MoveRule calls EditCheck. A non-numeric
		/// parent is written before the conversion throws.
		/// </summary>
		public void SetRuleAttribute(string name, string val)
		{
			try
			{
				XmlAttribute attr;
				attr = curNode.Attributes[name];
				if (attr == null)
				{
					attr = doc.CreateAttribute(name);
					curNode.Attributes.Append(attr);
				}
				attr.InnerText = val;
                if ("parent" == name)
                {
                   _dbOperation.AddCheck(Convert.ToInt64(this.GetRuleAttribute("id")),
                       Convert.ToInt64(val), this.GetRuleProperty("Name"));
                }
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"name=" + name +
					"val=" + val +
					"; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Each delete re-finds the rule by id and replaces curNode, but MoveNextRule reads from
		/// nodes by index, so the walk continues through the filtered list; no _dbOperation calls
		/// are made.
		/// </summary>
		public bool DeleteAllFilteredRules()
		{
			try
			{
				long curRuleId;
				curRuleId = MoveFirstRule();
				while (0 != curRuleId)
				{
					InternalDeleteCheck(curRuleId, false);
					curRuleId = MoveNextRule();
				}
				return true;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"Exception caught: " + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Deep-clones the source rule with its type, parent and children, gives the clone the next
		/// id, appends it under Rules, makes it current and returns the new id, or 0 if the source
		/// is missing. Example: copying rule 4 with nextid 20 creates rule 20 and sets nextid to
		/// 21.
		/// </summary>
		public long CopyRule(long sourceId)
		{
			LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,">>");
			try
			{
				if (MoveToRuleById(sourceId))
				{
					XmlNode rule;
					rule=curNode.CloneNode(true);
					// These debug entries log True when the value just fetched is null.
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"Clone rule... " + (rule == null));
					XmlNode root;
					root = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules");
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"Get checks node... " + (root == null));
					XmlAttribute idAttr;
					idAttr = rule.Attributes["id"];
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"Get new node id attribute... " + (idAttr == null));
					idAttr.InnerText = Convert.ToString(nextId++);
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"Append child...");
					root.AppendChild(rule);
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"Set next id to " + nextId);
					root.Attributes["nextid"].InnerText = Convert.ToString(nextId);				
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,
						"New current node...");
					curNode = rule;
					LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,"<<");
					return nextId - 1;
				}
				else
				{
					LANDETROLog.LogEntry(LANDETROLogType.kLogError,
						"Source rule id to copy from not found");
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"Exception caught: " + e.Message);
			}
			LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,"<<");
			return 0;
		}

		/// <summary>
		/// Overwrites each child of the selected group in the copied document with
		/// GetRuleProperty's resolved value. GetRuleProperty reads from curNode, not xmlDoc, so
		/// folder and default values replace the stored ones. A child's first node is written when
		/// present, otherwise its own text.
		/// </summary>
		private void UpdateChildsNodesData(XmlDocument xmlDoc, string xPath)
		{
			XmlNode xmlNode = xmlDoc.SelectSingleNode(xPath);
			if (xmlNode != null)
			{
				foreach(XmlNode node in xmlNode.ChildNodes)
				{
					if (node.ChildNodes[0] != null)
					{
						node.ChildNodes[0].InnerText = GetRuleProperty(node.Name);
					}
					else
					{
						node.InnerText = GetRuleProperty(node.Name);
					}
				}
			}
		}

		/// <summary>
		/// Returns the current rule's XML with inherited and default values filled in, leaving the
		/// loaded document unchanged; an empty string means there is no current rule or an error
		/// occurred.
		/// </summary>
		public string GetRuleXML()
		{
			try
			{
				if (curNode != null)
				{
					// Load the rule xml in a new document
					XmlDocument xmlDoc = new XmlDocument();
					// Must use LOAD XML and not LOAD which will load
					// the node from file
					xmlDoc.LoadXml(curNode.OuterXml);

					// Update all the child nodes with the values from the environment
					UpdateChildsNodesData(xmlDoc, "Rule/TargetComputerGroup");
					UpdateChildsNodesData(xmlDoc, "Rule/Frequency");
					UpdateChildsNodesData(xmlDoc, "Rule/ErrorFrequency");
					UpdateChildsNodesData(xmlDoc, "Rule/Threshold");
					UpdateChildsNodesData(xmlDoc, "Rule/Logon");
					UpdateChildsNodesData(xmlDoc, "Rule/ActionsNotifications");
					UpdateChildsNodesData(xmlDoc, "Rule/ActionsRun");
					UpdateChildsNodesData(xmlDoc, "Rule/ActionsReboot");
					UpdateChildsNodesData(xmlDoc, "Rule/Dependencies");
					UpdateChildsNodesData(xmlDoc, "Rule/Maintenance");
                                        
					return xmlDoc.OuterXml;
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"Exception caught: " + e.Message);
			}
			return "";
		}
	}
}
