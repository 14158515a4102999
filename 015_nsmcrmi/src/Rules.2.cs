/*
 * Loads the rules XML file from the data folder into one in-memory document and gives cursor-style
 * access to its Rule elements. Setting FilterType or FilterFolderId selects a node list, and
 * MoveFirstRule and MoveNextRule walk it. The Move and Add calls set the current rule that every
 * getter and setter acts on. Edits stay in memory until SaveUpdates writes the file back, while
 * renames, moves, parent changes and deletes are also sent to DbStatOp. Reads of
 * ErrorFrequencyUnit and ErrorFrequencyNumber fall back to folder, check type and default values.
 * Most members log exceptions and return "", 0 or false instead of throwing.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using GarreNo;


namespace nsmcrmi
{
	/// <summary>
	/// Implements IRules interface.
	/// </summary>
	[Guid("A9639A91-0119-377e-9aac-B594545C70F6")]
	public class Rules : IRules
	{
		/// <summary>
		/// Rule type used by the current filter; "*" selects every rule, and it becomes null once
		/// FilterFolderId is set.
		/// </summary>
		protected string filterType;
		/// <summary>
		/// Rules selected by the last filter change; index is the cursor position within this list.
		/// </summary>
		protected XmlNodeList nodes;
		/// <summary>
		/// Current Rule element that all property and attribute accessors read and write; a filter
		/// change clears it until a Move or Add call sets it again.
		/// </summary>
		protected XmlNode curNode;
		protected XmlDocument doc;
		protected int index;
		protected Folders folders;
		/// <summary>
		/// Holds only a file name until the constructor prefixes the data folder; the full path is
		/// then reused by SaveUpdates.
		/// </summary>
		protected string checksFile = @"\toolcfg_rules.xml";
		/// <summary>
		/// Next free rule id, read from the nextid attribute; AddRule and CopyRule consume it and
		/// write the incremented value back to that attribute.
		/// </summary>
		protected Int64 nextId = 0;
		/// <summary>
		/// Folder filter; 0 means the list is not limited to one folder.
		/// </summary>
		protected Int64 folderId = 0;
		private DbStatOp _dbOperation;


		/// <summary>Class constructor.</summary>
		public Rules()
		{
			try
			{
				// The path must be completed before Load, because Save later writes to the same
				// path.
				checksFile = Config.DataFolder + checksFile;
				doc = new XmlDocument();
				doc.Load(checksFile);
				// If the Rules element or its nextid attribute is missing, the exception skips the
				// remaining steps, so folders, the node list and the database helper stay unset.
				XmlNode node = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules");
				nextId = System.Convert.ToInt64(node.Attributes["nextid"].InnerText);
				this.folders = new Folders();
				// Going through the property rather than the field also builds the node list and
				// resets the cursor.
				this.FilterType = "*";
				this._dbOperation = new DbStatOp();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			GFILog.LogEntry(GFILogType.Info, "Exiting...");
		}


		/// <summary>Class destructor.</summary>
		~Rules()
		{
		}


		/// <summary>
		/// Folder collection that GetRuleProperty uses to resolve inherited values; a caller may
		/// replace it.
		/// </summary>
		public Folders Folders
		{
			get 
			{
				try
				{
					return this.folders;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
				return null;
			}
			set 
			{
				try
				{
					this.folders = value;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
			}
		}


		public string FilterType
		{
			get 
			{
				try
				{
					return this.filterType;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
				return "";
			}
			// Changing the type filter also clears any folder filter. For example, "X" selects
			// Rule[@type="X"], while "*" selects every Rule.
			set 
			{
				try
				{
					this.folderId = 0;
					this.filterType = value;
					string selection;
					if("*" == this.filterType)
						selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule";
					else
						selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule[@type=""" + this.filterType + @"""]";
					this.nodes = doc.SelectNodes(selection);
					this.index = 0;
					this.curNode = null;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
			}
		}


		/// <summary>
		/// A missing node list raises inside the try, so the result is 0 instead of an exception.
		/// </summary>
		public Int64 Count
		{
			get 
			{
				try
				{
					return this.nodes.Count;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
				return 0;
			}
		}


		/// <summary>
		/// Reads a child of the current rule's Check element; a missing element gives "".
		/// </summary>
		public string GetCheckProperty(string name)
		{
			try
			{
				XmlNode node = this.curNode.SelectSingleNode("Check/" + name);
				if (node == null)
					return "";
				return node.InnerText;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Name=" + name + "; Exception caught: " + ex.Message);
			}
			return "";
		}


		/// <summary>
		/// Creates the Check element and the named element, with an empty CDATA child, when they
		/// are absent, then stores the value in that CDATA.
		/// </summary>
		public void SetCheckProperty(string name, string val)
		{
			try
			{
				XmlNode node = this.curNode.SelectSingleNode("Check/" + name);
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);                    
					XmlNode parent = this.curNode.SelectSingleNode("Check");
					if (parent == null)
					{
						parent = doc.CreateElement("Check");
						this.curNode.AppendChild(parent);
					}
					parent.AppendChild(node);
				}
				// The value goes into the element's first child. An existing element with no child
				// node raises here, the error is logged, and nothing is stored.
				node.ChildNodes[0].InnerText = val;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Name=" + name + " ;Val=" + val + "Exception caught: " + ex.Message);
			}
		}


		/// <summary>
		/// Returns the id of the first filtered rule and makes it current, or returns 0 when the
		/// filter matched nothing.
		/// </summary>
		public Int64 MoveFirstRule()
		{
			try
			{
				if(Count < 1)
					return 0;
				this.index = 0;
				this.curNode = this.nodes[0];
				return System.Convert.ToInt32(this.curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return 0;
		}


		public Int64 MoveNextRule()
		{
			try
			{
				// The index moves before the bounds check. Past the end, every call returns 0 and
				// curNode keeps the last rule.
				this.index++;
				if(this.index >= Count)
					return 0;
				this.curNode = this.nodes[this.index];
				return System.Convert.ToInt32(this.curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return 0;
		}


		/// <summary>
		/// Appends a Rule under Rules, typed with the current filter and given the next id, then
		/// makes it current. With nextId 12, the rule gets id "12", nextid becomes "13", and 12 is
		/// returned.
		/// </summary>
		public Int64 AddRule()
		{
			try
			{
				XmlNode root = doc.SelectSingleNode(@"NSMConfiguration/Configuration[@Section=""Rules""]/Rules");
				XmlNode newCheck = doc.CreateElement("Rule");
				XmlAttribute idAttrib = doc.CreateAttribute("id");
				idAttrib.InnerText = System.Convert.ToString(nextId++);
				XmlAttribute typeAttrib = doc.CreateAttribute("type");
				typeAttrib.InnerText = this.filterType;
				newCheck.Attributes.Append(typeAttrib);
				newCheck.Attributes.Append(idAttrib);
				root.AppendChild(newCheck);
				root.Attributes["nextid"].InnerText = System.Convert.ToString(nextId);
				this.curNode = newCheck;
				return nextId - 1;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return 0;
		}


		/// <summary>
		/// Writes the whole document back to the data-folder file. The result is 0 on success and
		/// -1 when the save fails.
		/// </summary>
		public Int64 SaveUpdates()
		{
			try
			{
				// Saves the whole document, including rules changed through any cursor or filter.
				doc.Save(this.checksFile);
				return 0;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return -1;
		}


		/// <summary>
		/// Searches every rule regardless of the filter and leaves the index alone; when nothing
		/// matches, curNode ends up null.
		/// </summary>
		public bool MoveToRuleById(Int64 id)
		{
			try
			{
				string selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule[@id=""" + System.Convert.ToString(id) + @"""]";
				this.curNode = doc.SelectSingleNode(selection);
				if(this.curNode == null)
					return false;
				return true;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "id=" + id + "; Exception caught: " + ex.Message);
			}
			return false;
		}


		/// <summary>
		/// Finds the first rule whose parent attribute equals FolderId and whose Name matches,
		/// ignoring case, and returns its id or 0. FolderId 0 matches only rules with parent="0".
		/// </summary>
		public Int64 MoveToRuleByNameInFolder(string name, Int64 FolderId)
		{
			try
			{
				string ucName = name.ToUpper();
				string selection = "NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules/Rule[@parent=\"" + System.Convert.ToString(FolderId) + "\"]";                
				try
				{
					XmlNodeList nodes = doc.SelectNodes(selection);
					// Cleared first so that a failed search leaves no current rule.
					this.curNode = null;
					for(int i = 0; i < nodes.Count; i++)
					{
						XmlNode node = nodes[i].SelectSingleNode("Name");
						if((node != null) && (ucName == node.InnerText.ToUpper()))
						{
							this.curNode = nodes[i];
							break;
						}
					}
					if(this.curNode == null)
						return 0;
					return System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText);
				}
				catch(XPathException xpe)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + xpe.Message);
				}
				if(this.curNode == null)
					return 0;
				return System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "; Exception caught: " + ex.Message);
			}
			return 0;
		}


		/// <summary>
		/// Starts at the first Rule and follows NextSibling, so every later node under Rules is
		/// tested, not just the filtered list.
		/// </summary>
		public Int64 MoveToRuleByName(string name)
		{
			try
			{
				string ucName = name.ToUpper();
				string selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule";                
				try
				{
					this.curNode = doc.SelectSingleNode(selection);
					while(this.curNode != null)
					{
						XmlNode node = this.curNode.SelectSingleNode("Name");
						if((node != null) && (ucName == node.InnerText.ToUpper()))
							break;
						this.curNode = this.curNode.NextSibling;
					}
					if(this.curNode == null)
						return 0;
					return System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText);
				}
				catch(XPathException xpe)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + xpe.Message);
				}
				if(this.curNode == null)
					return 0;
				return System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText);
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "; Exception caught: " + ex.Message);
			}
			return 0;
		}


		/// <summary>
		/// Looks up the rule by id across the whole section. When asked, it removes the database
		/// record before taking the element out of the document.
		/// </summary>
		private bool InternalDeleteCheck(Int64 id, bool bDeleteFromDb)
		{
			try
			{
				string selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule[@id=""" + System.Convert.ToString(id) + @"""]";
				this.curNode = doc.SelectSingleNode(selection);
				if(this.curNode != null)
				{
					if(bDeleteFromDb)
						_dbOperation.DeleteCheck(System.Convert.ToInt64(GetRuleAttribute("id")));
					this.curNode.ParentNode.RemoveChild(this.curNode);
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "id=" + System.Convert.ToString(id) + "; Exception caught: " + ex.Message);
			}
			return false;
		}


		/// <summary>
		/// Removes the rule from both the database and the in-memory document; SaveUpdates must
		/// still be called to persist the file.
		/// </summary>
		public bool DeleteCheck(Int64 id)
		{
			return this.InternalDeleteCheck(id, true);
		}


		/// <summary>
		/// Type attribute of the current rule; "" when the attribute is absent or there is no
		/// current rule. The setter creates the attribute on demand.
		/// </summary>
		public string CurType
		{
			get
			{
				try
				{
					if(this.curNode.Attributes["type"] == null)                    
						return "";
					return this.curNode.Attributes["type"].InnerText;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
				return "";
			}
			set 
			{
				try
				{
					XmlAttribute attrib = this.curNode.Attributes["type"];
					if(attrib == null)
					{
						attrib = doc.CreateAttribute("type");
						this.curNode.Attributes.Append(attrib);
					}
					attrib.InnerText = value;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
			}
		}


		/// <summary>
		/// Unlike CurType, this property catches nothing, so a null current rule throws to the
		/// caller.
		/// </summary>
		public string CurSubtype
		{
			get
			{
				if(this.curNode.Attributes["subtype"] == null)
					return "";				
				return this.curNode.Attributes["subtype"].InnerText;
			}
			set 
			{
				XmlAttribute attrib = this.curNode.Attributes["subtype"];
				if(attrib == null)
				{
					attrib = doc.CreateAttribute("subtype");
					this.curNode.Attributes.Append(attrib);
				}
				attrib.InnerText = value;
			}
		}


		/// <summary>
		/// Treats "0" as unset. The lookup goes to the check type named by CurType, then to the
		/// rule defaults, and finally to "0". For example, "3" is returned as is, while "0" with a
		/// check type value of "0" and an empty default yields "0".
		/// </summary>
		private string GetErrorFrequencyUnit(string curVal)
		{
			if(curVal != "0")
				return curVal;
			else
			{
				string ret = "0";
				// we check the check type for overrides
				CheckTypes checkTypes = new CheckTypes();
				checkTypes.MoveCheckTypeByName(this.CurType);
				ret = checkTypes.GetCheckTypeProperty("ErrorFrequencyUnit");
				if((ret == "") || (ret == null) || (ret == "0"))
				{
					// check type setting is 0 (non overriding) or not set, so check default in check types xml file
					RuleDefaults defaults = new RuleDefaults();
					ret = defaults.GetRuleProperty("ErrorFrequencyUnit");
					if((ret == "") || (ret == null))
						ret = "0";
				}
				return ret;
			}
		}


		/// <summary>
		/// Same fallback chain as GetErrorFrequencyUnit, applied to ErrorFrequencyNumber.
		/// </summary>
		private string GetErrorFrequencyNumber(string curVal)
		{
			if(curVal != "0")
				return curVal;
			else
			{
				string ret = "0";
				// we check the check type for overrides
				CheckTypes checkTypes = new CheckTypes();
				checkTypes.MoveCheckTypeByName(this.CurType);
				ret = checkTypes.GetCheckTypeProperty("ErrorFrequencyNumber");
				if((ret == "") || (ret == null) || (ret == "0"))
				{
					// check type setting is 0 (non overriding) or not set, so check default in check types xml file
					RuleDefaults defaults = new RuleDefaults();
					ret = defaults.GetRuleProperty("ErrorFrequencyNumber");
					if((ret == "") || (ret == null))
						ret = "0";
				}
				return ret;
			}
		}


		public string GetRuleProperty(string name)
		{
			try
			{
				XmlNode node;
				Folders folders;
				
				// we get the value of the rule
				node = this.curNode.SelectSingleNode(name);
				if(node == null)
				{
					// the value does not exist in the rule, so we try a grouped rule names.
					node = this.curNode.SelectSingleNode("*/" + name);
					if(node == null)
					{
						// if it still does not exist
						if(name == "ErrorFrequencyUnit")	
							return this.GetErrorFrequencyUnit("0");
						else if(name == "ErrorFrequencyNumber")
							return this.GetErrorFrequencyNumber("0");
					}
					else
					{
						// if value exists, we check if it is inherited, and if so we search the folder values
						if((node.ParentNode.Attributes["inherited"] != null) && (node.ParentNode.Attributes["inherited"].InnerText == "1"))
						{
							// inherited, so we get the value from the parent folders if we have
							folders = this.folders;
							// Falls back to a fresh folder collection when none was assigned.
							if(folders == null)
								folders = new Folders();
							// we try to find the parent folder from where we should inherit data.
							if((node.ParentNode.ParentNode.Attributes["parent"] != null) && folders.MoveToFolderById(System.Convert.ToInt64(node.ParentNode.ParentNode.Attributes["parent"].InnerText)))
							{
								// from this folder we get the data specified in name
								string ret = folders.GetFolderProperty(name);
								// For other names, an empty folder value is returned as is rather
								// than the rule's own value.
								if((ret != "") && (ret != null))
								{
									if(name == "ErrorFrequencyUnit")			
										return this.GetErrorFrequencyUnit(ret);
									else if(name == "ErrorFrequencyNumber")
										return this.GetErrorFrequencyNumber(ret);
									else
										return ret;
								}
								else if(name == "ErrorFrequencyUnit")
									return this.GetErrorFrequencyUnit("0");
								else if(name == "ErrorFrequencyNumber")
									return this.GetErrorFrequencyNumber("0");
								else
									return ret;
							}
							else
							{
								// we don't find the data in the folder, so we set the check from defaults.
								if(name == "ErrorFrequencyUnit")			
									return this.GetErrorFrequencyUnit("0");
								else if(name == "ErrorFrequencyNumber")
									return this.GetErrorFrequencyNumber("0");
							}
						}
					}
					// we get non inherited data or a grouped rule
					string val = node.InnerText;
					if(name == "ErrorFrequencyUnit")			
						return this.GetErrorFrequencyUnit(val);
					else if(name == "ErrorFrequencyNumber")
						return this.GetErrorFrequencyNumber(val);
					else
						return val;
				}
				// A direct child of the rule takes priority over grouped values.
				string cVal = node.InnerText;
				if(name == "ErrorFrequencyUnit")			
					return this.GetErrorFrequencyUnit(cVal);
				else if(name == "ErrorFrequencyNumber")
					return this.GetErrorFrequencyNumber(cVal);
				else
					return cVal;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "; Exception caught: " + ex.Message);
			}
			return "";
		}


		/// <summary>
		/// An empty group addresses a direct child of the rule. Setting Name also updates the
		/// database record with the rule's parent, or 0 when it has none, before the XML changes.
		/// </summary>
		public void SetRuleProperty(string group, string name, string val)
		{
			try
			{
				XmlNode node;
				if("" == group)
				{
					node = this.curNode.SelectSingleNode(name);
					if("Name" == name)
					{
						string parentId = GetRuleAttribute("parent");
						Int64 parent = 0;
						if("" != parentId)
							parent = System.Convert.ToInt64(parentId);
						_dbOperation.EditCheck(System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText), parent, val);
					}
				}
				else
					node = this.curNode.SelectSingleNode(group + "/" + name);
				// Missing elements are created with an empty CDATA child, so the final assignment
				// always has a child to write to.
				if(node == null)
					if("" == group)
					{
						node = doc.CreateElement(name);
						XmlCDataSection cdata = doc.CreateCDataSection("");
						node.AppendChild(cdata);                    
						this.curNode.AppendChild(node);
					}
					else
					{
						XmlNode parent = this.curNode.SelectSingleNode(group);
						if(parent == null)
						{
							// A group created here is marked inherited="1", so GetRuleProperty
							// reads its values from the parent folder until that mark is changed.
							parent = doc.CreateElement(group);
							XmlAttribute inherited = doc.CreateAttribute("inherited");
							inherited.InnerText = "1";
							parent.Attributes.Append(inherited);
							this.curNode.AppendChild(parent);
						}
						node = doc.CreateElement(name);
						XmlCDataSection cdata = doc.CreateCDataSection("");
						node.AppendChild(cdata);                    
						parent.AppendChild(node);
					}
				node.ChildNodes[0].InnerText = val;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "group=" + group + "val=" + val + "; Exception caught: " + ex.Message);
			}
		}


		/// <summary>
		/// Reads an attribute of a group element, such as ("Frequency", "inherited"); a missing
		/// group or attribute gives "".
		/// </summary>
		public string GetGroupProperty(string group, string property)
		{
			try
			{
				XmlNode node = this.curNode.SelectSingleNode(group);
				if(node == null)
					return "";
				XmlAttribute attrib = node.Attributes[property];
				if(attrib == null)
					return "";
				return attrib.InnerText;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "group=" + group + "property=" + property + "; Exception caught: " + ex.Message);
			}
			return "";
		}


		/// <summary>
		/// Unlike SetRuleProperty, a group created here gets no inherited attribute.
		/// </summary>
		public void SetGroupProperty(string group, string property, string val)
		{
			try
			{
				XmlNode groupNode = this.curNode.SelectSingleNode(group);
				if(groupNode == null)
				{
					groupNode = doc.CreateElement(group);
					this.curNode.AppendChild(groupNode);
				}
				XmlAttribute attrib = groupNode.Attributes[property];
				if(attrib == null)
				{
					attrib = doc.CreateAttribute(property);
					groupNode.Attributes.Append(attrib);
				}
				attrib.InnerText= val;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "property=" + property + "group=" + group + "val=" + val + "; Exception caught: " + ex.Message);
			}
		}


		public Int64 FilterFolderId
		{
			get 
			{
				try
				{
					return this.folderId;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
				return 0;
			}
			// Clears the type filter and selects rules by their parent attribute; 0 selects every
			// rule.
			set 
			{
				try
				{
					this.folderId = value;
					this.filterType = null;
					string selection;
					if(0 == this.folderId)
						selection = @"NSMConfiguration/Configuration[@Section=""Rules""]/Rules/Rule";
					else
						selection = "NSMConfiguration/Configuration[@Section=\"Rules\"]/Rules/Rule[@parent=\"" + System.Convert.ToString(this.folderId) + "\"]";
					this.nodes = doc.SelectNodes(selection);
					this.index = 0;
					this.curNode = null;
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
				}
			}
		}


		/// <summary>
		/// A missing attribute is logged at info level and reported as "".
		/// </summary>
		public string GetRuleAttribute(string name)
		{
			try
			{
				if(this.curNode.Attributes[name] != null)
					return this.curNode.Attributes[name].InnerText;
				GFILog.LogEntry(GFILogType.Info, "Attribute " + name + " not set.");
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "; Exception caught: " + ex.Message);
			}
			return "";
		}


		/// <summary>
		/// Writes the new parent to the XML first, then updates the database record with that
		/// folder and the rule's resolved Name.
		/// </summary>
		public void MoveRule(Int64 folderId)
		{
			try
			{
				XmlAttribute attrib = this.curNode.Attributes["parent"];
				if(attrib == null)
				{
					attrib = doc.CreateAttribute("parent");
					this.curNode.Attributes.Append(attrib);
				}
				attrib.InnerText = System.Convert.ToString(folderId);
				_dbOperation.EditCheck(System.Convert.ToInt64(this.curNode.Attributes["id"].InnerText), folderId, this.GetRuleProperty("Name"));
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
		}


		/// <summary>
		/// Setting "parent" registers the rule in the database through AddCheck. A value that is
		/// not a number raises after the attribute was already written.
		/// </summary>
		public void SetRuleAttribute(string name, string val)
		{
			try
			{
				XmlAttribute attrib = this.curNode.Attributes[name];
				if(attrib == null)
				{
					attrib = doc.CreateAttribute(name);
					this.curNode.Attributes.Append(attrib);
				}
				attrib.InnerText = val;
				if("parent" == name)
					_dbOperation.AddCheck(System.Convert.ToInt64(this.GetRuleAttribute("id")), System.Convert.ToInt64(val), this.GetRuleProperty("Name"));
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "name=" + name + "val=" + val + "; Exception caught: " + ex.Message);
			}
		}


		/// <summary>
		/// Removes each filtered rule from the document only, leaving database records untouched.
		/// It returns true even when individual deletions fail.
		/// </summary>
		public bool DeleteAllFilteredRules()
		{
			try
			{
				Int64 ruleId = MoveFirstRule();
				while(0 != ruleId)
				{
					InternalDeleteCheck(ruleId, false);
					ruleId = MoveNextRule();
				}
				return true;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return false;
		}


		/// <summary>
		/// Deep-copies the source rule, including its type, parent and properties, under a new id
		/// appended to Rules, and makes the copy current. With nextId 20, the copy gets id "20" and
		/// 20 is returned. The copy is not registered in the database.
		/// </summary>
		public Int64 CopyRule(Int64 sourceId)
		{
			GFILog.LogEntry(GFILogType.Info, ">>");
			try
			{
				if(MoveToRuleById(sourceId))
				{
					XmlNode newCheck = curNode.CloneNode(true);
					GFILog.LogEntry(GFILogType.Info, "Clone rule... " + (newCheck == null).ToString());
					XmlNode root = doc.SelectSingleNode(@"NSMConfiguration/Configuration[@Section=""Rules""]/Rules");
					GFILog.LogEntry(GFILogType.Info, "Get checks node... " + (root == null).ToString());
					XmlAttribute idAttrib = newCheck.Attributes["id"];
					GFILog.LogEntry(GFILogType.Info, "Get new node id attribute... " + (idAttrib == null).ToString());
					idAttrib.InnerText = System.Convert.ToString(nextId++);
					GFILog.LogEntry(GFILogType.Info, "Append child...");
					root.AppendChild(newCheck);
					GFILog.LogEntry(GFILogType.Info, "Set next id to " + this.nextId.ToString());
					root.Attributes["nextid"].InnerText = System.Convert.ToString(nextId);
					GFILog.LogEntry(GFILogType.Info, "New current node...");
					this.curNode = newCheck;
					GFILog.LogEntry(GFILogType.Info, "<<");
					return nextId - 1;
				}
				else
					GFILog.LogEntry(GFILogType.Error, "Source rule id to copy from not found");
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			GFILog.LogEntry(GFILogType.Info, "<<");
			return 0;
		}


		/// <summary>
		/// Replaces each child value in the given group with GetRuleProperty evaluated on the live
		/// current rule, so inherited and default values are written out. The first child, usually
		/// the CDATA, takes the value when present; otherwise the element's own text does.
		/// </summary>
		private void UpdateChildsNodesData(XmlDocument xmlDoc, string xPath)
		{
			XmlNode node = xmlDoc.SelectSingleNode(xPath);
			if(node != null)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					if(childNode.ChildNodes[0] != null)
						childNode.ChildNodes[0].InnerText = this.GetRuleProperty(childNode.Name);
					else
						childNode.InnerText = this.GetRuleProperty(childNode.Name);
				}
			}
		}


		/// <summary>
		/// Works on a detached copy of the current rule, so the resolved values never change the
		/// stored document. Only the listed groups are resolved, and "" is returned when there is
		/// no current rule.
		/// </summary>
		public string GetRuleXML()
		{
			try
			{
				if(this.curNode != null)
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(this.curNode.OuterXml);
					this.UpdateChildsNodesData(xmlDoc, "Rule/TargetComputerGroup");
					this.UpdateChildsNodesData(xmlDoc, "Rule/Frequency");
					this.UpdateChildsNodesData(xmlDoc, "Rule/ErrorFrequency");
					this.UpdateChildsNodesData(xmlDoc, "Rule/Threshold");
					this.UpdateChildsNodesData(xmlDoc, "Rule/Logon");
					this.UpdateChildsNodesData(xmlDoc, "Rule/ActionsNotifications");
					this.UpdateChildsNodesData(xmlDoc, "Rule/ActionsRun");
					this.UpdateChildsNodesData(xmlDoc, "Rule/ActionsReboot");
					this.UpdateChildsNodesData(xmlDoc, "Rule/Dependencies");
					this.UpdateChildsNodesData(xmlDoc, "Rule/Maintenance");
					return xmlDoc.OuterXml;
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + ex.Message);
			}
			return "";
		}
	}
}
