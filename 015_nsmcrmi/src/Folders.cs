/*
 * Keeps the folder tree of toolcfg_folders.xml in memory and walks it with a cursor, the way Rules
 * walks the rules. A folder holds Name, Description and the same property groups as a rule; a
 * group marked inherited="1" takes its values from the parent folder, and at the top from the
 * folder defaults. Copies made with the copy constructor share the document, so edits made through
 * any of them are saved by SaveUpdates on any other. Name, parent and delete changes are passed to
 * the database through DbStatOp, as Rules does for checks.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using GarreNo;

namespace nsmcrmi
{
	[Guid("5c0f3b1e-8d2a-4f6e-9b7a-3e1d2c4b5a60")]
	public class Folders
	{
		private const string FoldersPath = "NSMConfiguration/Configuration[@Section=\"Folders\"]/Folders";
		protected string foldersFile = "\\toolcfg_folders.xml";
		protected XmlDocument doc;
		protected XmlNodeList nodes;
		protected XmlNode curNode;
		protected int index;
		private Rules rules;
		private DbStatOp _dbOperation;

		public Folders()
		{
			try
			{
				foldersFile = Config.DataFolder + foldersFile;
				doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(foldersFile);
				_dbOperation = new DbStatOp();
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// A second cursor over the same document, positioned on the same folder.
		/// </summary>
		public Folders(Folders source)
		{
			foldersFile = source.foldersFile;
			doc = source.doc;
			curNode = source.curNode;
			rules = source.rules;
			_dbOperation = source._dbOperation;
		}

		/// <summary>
		/// The rules that CopyCurFolder copies with a folder.
		/// </summary>
		public Rules RulesObject
		{
			get { return rules; }
			set { rules = value; }
		}

		/// <summary>
		/// Selects the folders whose parentid is parentId, or every folder for -1, and returns the
		/// first one's id; 0 means there is none.
		/// </summary>
		public long MoveFirstFolder(long parentId = -1)
		{
			try
			{
				string query = FoldersPath + "/Folder";
				if (parentId != -1)
				{
					query += "[@parentid=\"" + Convert.ToString(parentId) + "\"]";
				}
				nodes = doc.SelectNodes(query);
				index = -1;
				return MoveNextFolder();
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
			return 0;
		}

		public long MoveNextFolder()
		{
			try
			{
				index++;
				if (nodes == null || index >= nodes.Count)
				{
					return 0;
				}
				curNode = nodes[index];
				return Convert.ToInt64(curNode.Attributes["id"].InnerText);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
			return 0;
		}

		public bool MoveToFolderById(long id)
		{
			try
			{
				curNode = doc.SelectSingleNode(FoldersPath + "/Folder[@id=\"" + Convert.ToString(id) + "\"]");
				return curNode != null;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "id=" + id + "; Exception caught: " + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Finds a folder of the given parent by its name, compared case-insensitively, makes it
		/// current and returns its id, or 0 (the cursor is then unchanged).
		/// </summary>
		public long MoveToFolderByNameInFolder(string name, long folderId)
		{
			try
			{
				XmlNodeList children = doc.SelectNodes(FoldersPath + "/Folder[@parentid=\"" + Convert.ToString(folderId) + "\"]");
				foreach (XmlNode child in children)
				{
					XmlNode nameNode = child.SelectSingleNode("Name");
					if (nameNode != null && nameNode.InnerText.ToUpper() == name.ToUpper())
					{
						curNode = child;
						return Convert.ToInt64(child.Attributes["id"].InnerText);
					}
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "name=" + name + "; Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Reads a property of the current folder, directly under it or in one of its groups. A
		/// group marked inherited="1" gives the parent folder's value, or the folder defaults' for
		/// a folder at the top.
		/// </summary>
		public string GetFolderProperty(string name)
		{
			try
			{
				XmlNode node = curNode.SelectSingleNode(name);
				if (node != null)
				{
					return node.InnerText;
				}
				node = curNode.SelectSingleNode("*/" + name);
				if (node == null)
				{
					return "";
				}
				XmlAttribute inherited = node.ParentNode.Attributes["inherited"];
				if (inherited == null || inherited.InnerText != "1")
				{
					return node.InnerText;
				}
				long parentId = Convert.ToInt64(GetFolderAttribute("parentid"));
				if (parentId != 0)
				{
					Folders parent = new Folders(this);
					if (parent.MoveToFolderById(parentId))
					{
						return parent.GetFolderProperty(name);
					}
				}
				return new FolderDefaults().GetFolderProperty(name);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "name=" + name + "; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// Writes a property directly under the folder (empty group) or in the named group, which is
		/// created marked inherited="1" as for rules. A new name is passed to the database.
		/// </summary>
		public void SetFolderProperty(string group, string name, string val)
		{
			try
			{
				XmlNode parent = curNode;
				if (group != "")
				{
					parent = curNode.SelectSingleNode(group);
					if (parent == null)
					{
						parent = doc.CreateElement(group);
						XmlAttribute inherit = doc.CreateAttribute("inherited");
						inherit.InnerText = "1";
						parent.Attributes.Append(inherit);
						curNode.AppendChild(parent);
					}
				}
				XmlNode node = parent.SelectSingleNode(name);
				if (node == null)
				{
					node = doc.CreateElement(name);
					node.AppendChild(doc.CreateCDataSection(""));
					parent.AppendChild(node);
				}
				else if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				node.ChildNodes[0].InnerText = val;
				if (group == "" && name == "Name")
				{
					_dbOperation.EditFolder(CurId, Convert.ToInt64(GetFolderAttribute("parentid")), val);
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "name=" + name + "group=" + group + "val=" + val + "; Exception caught: " + e.Message);
			}
		}

		public string GetGroupProperty(string group, string property)
		{
			try
			{
				XmlNode node = curNode.SelectSingleNode(group);
				if (node == null || node.Attributes[property] == null)
				{
					return "";
				}
				return node.Attributes[property].InnerText;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "group=" + group + "property=" + property + "; Exception caught: " + e.Message);
			}
			return "";
		}

		public void SetGroupProperty(string group, string property, string val)
		{
			try
			{
				XmlNode node = curNode.SelectSingleNode(group);
				if (node == null)
				{
					node = doc.CreateElement(group);
					curNode.AppendChild(node);
				}
				SetAttribute(node, property, val);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "group=" + group + "property=" + property + "val=" + val + "; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// A missing attribute gives an empty string; parentid reads "0" for a folder without one.
		/// </summary>
		public string GetFolderAttribute(string name)
		{
			try
			{
				if (curNode.Attributes[name] != null)
				{
					return curNode.Attributes[name].InnerText;
				}
				return name == "parentid" ? "0" : "";
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "name=" + name + "; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// Writes any attribute; setting parentid places a new folder, so the folder is added to
		/// the database, as SetRuleAttribute does for checks.
		/// </summary>
		public void SetFolderAttribute(string name, string val)
		{
			try
			{
				SetAttribute(curNode, name, val);
				if (name == "parentid")
				{
					_dbOperation.AddFolder(CurId, Convert.ToInt64(val), GetFolderProperty("Name"));
				}
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "name=" + name + "val=" + val + "; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Appends an empty folder with the next id, makes it current and returns its id, or 0.
		/// </summary>
		public long AddFolder()
		{
			try
			{
				XmlNode node = doc.CreateElement("Folder");
				long id = Append(node);
				curNode = node;
				return id;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Copies the current folder under newParentId with its subfolders and, through
		/// RulesObject, their rules; the copy becomes current and its id is returned, or 0.
		/// </summary>
		public long CopyCurFolder(long newParentId)
		{
			try
			{
				long sourceId = CurId;
				XmlNode source = curNode;
				XmlNode copy = source.CloneNode(true);
				long id = Append(copy);
				curNode = copy;
				SetFolderAttribute("parentid", Convert.ToString(newParentId));

				if (rules != null)
				{
					rules.FilterFolderId = sourceId;
					long[] ruleIds = new long[rules.Count];
					for (int i = 0; i < ruleIds.Length; i++)
					{
						ruleIds[i] = (i == 0) ? rules.MoveFirstRule() : rules.MoveNextRule();
					}
					foreach (long ruleId in ruleIds)
					{
						if (rules.CopyRule(ruleId) != 0)
						{
							rules.SetRuleAttribute("parent", Convert.ToString(id));
						}
					}
				}

				Folders children = new Folders(this);
				for (long childId = children.MoveFirstFolder(sourceId); childId > 0; childId = children.MoveNextFolder())
				{
					if (childId != id)
					{
						new Folders(children).CopyCurFolder(id);
					}
				}
				curNode = copy;
				return id;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
			return 0;
		}

		/// <summary>
		/// Removes the folder from the document and the database; its subfolders and rules are the
		/// caller's to delete.
		/// </summary>
		public bool DeleteFolder(long id)
		{
			try
			{
				if (!MoveToFolderById(id))
				{
					return false;
				}
				_dbOperation.DeleteFolder(id);
				curNode.ParentNode.RemoveChild(curNode);
				return true;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "id=" + id + "; Exception caught: " + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Places the current folder under destId.
		/// </summary>
		public void MoveFolder(long destId)
		{
			try
			{
				SetAttribute(curNode, "parentid", Convert.ToString(destId));
				_dbOperation.EditFolder(CurId, destId, GetFolderProperty("Name"));
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
		}

		public long SaveUpdates()
		{
			try
			{
				doc.Save(foldersFile);
				return 0;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
			return -1;
		}

		private long CurId
		{
			get { return Convert.ToInt64(curNode.Attributes["id"].InnerText); }
		}

		/// <summary>
		/// Gives the folder the next id (nextid is read from the document each time, so copies of
		/// this object share it), appends it under Folders and returns the id.
		/// </summary>
		private long Append(XmlNode folder)
		{
			XmlNode root = doc.SelectSingleNode(FoldersPath);
			long id = Convert.ToInt64(root.Attributes["nextid"].InnerText);
			SetAttribute(folder, "id", Convert.ToString(id));
			root.AppendChild(folder);
			root.Attributes["nextid"].InnerText = Convert.ToString(id + 1);
			return id;
		}

		private void SetAttribute(XmlNode node, string name, string val)
		{
			XmlAttribute attr = node.Attributes[name];
			if (attr == null)
			{
				attr = doc.CreateAttribute(name);
				node.Attributes.Append(attr);
			}
			attr.InnerText = val;
		}
	}

	/// <summary>
	/// The defaults a new folder starts with, and what a top folder's inherited groups read: the
	/// first Folder of the DefaultFolder section of toolcfg_confdefaults.xml, read like RuleDefaults.
	/// </summary>
	[Guid("b2e4d6f8-1a3c-4e5f-8a7b-9c0d1e2f3a4b")]
	public class FolderDefaults
	{
		protected XmlNode curNode = null;

		public FolderDefaults()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(Config.DataFolder + "\\toolcfg_confdefaults.xml");
				curNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"DefaultFolder\"]/Folders/Folder");
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError, "Exception caught: " + e.Message);
			}
		}

		public string GetFolderProperty(string name)
		{
			XmlNode node = curNode.SelectSingleNode(name);
			if (node == null)
			{
				node = curNode.SelectSingleNode("*/" + name);
			}
			return node == null ? "" : node.InnerText;
		}

		public string GetGroupProperty(string group, string property)
		{
			XmlNode node = curNode.SelectSingleNode(group);
			if (node == null || node.Attributes[property] == null)
			{
				return "";
			}
			return node.Attributes[property].InnerText;
		}
	}
}
