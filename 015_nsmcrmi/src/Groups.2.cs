/*
 * Loads the users-and-groups XML file into one in-memory document and lets a caller walk, look up,
 * edit, add and remove User and Group elements through two cursors, curUser and curGroup. Users
 * are walked through a list filtered by group membership, rebuilt whenever UsersFilterByGroup is
 * set, while groups are walked through an unfiltered list. Most members act on the current cursor,
 * so a Move or Add call must come first. New ids come from nextid counters read at load time and
 * written back into the document, and edits stay in memory until SaveUpdates writes the whole
 * document to the file.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Xml;
using System.Xml.XPath;

namespace nsmcrmi
{
	[Guid("d95777c5-0ccb-328c-90ca-94daac6494cc")]
	public class Groups : IGroups
	{
		protected string usersGroupsFile = "\\toolcfg_usersandgroups.xml";
		/// <summary>
		/// Either "*" for all users or the name of a group whose members make up nodesUsers.
		/// </summary>
		protected string filterGroup;
		protected XmlNodeList nodesUsers;
		protected XmlNodeList nodesGroups;
		protected XmlNode curUser;
		protected XmlNode curGroup;
		protected XmlDocument doc;
		/// <summary>
		/// Position in nodesUsers used by MoveNextUser; the lookups by name or id leave it
		/// unchanged.
		/// </summary>
		protected int indexUser;
		protected int indexGroup;
		/// <summary>
		/// Next user id to hand out; mirrors the nextid attribute of the Users element and AddUser
		/// keeps the two in step.
		/// </summary>
		protected long nextUserId = 0;
		protected long nextGroupId = 0;

		/// <summary>
		/// Both counters are read before the "*" filter fills nodesUsers with every user. Any
		/// failure, such as a missing file or a missing nextid attribute, is logged and the
		/// remaining setup is skipped, leaving the lists null so both counts read 0.
		/// </summary>
		public Groups()
		{
			try
			{
				usersGroupsFile = Config.DataFolder + usersGroupsFile;
				doc = new XmlDocument();
				doc.Load(usersGroupsFile);
				XmlNode nodeUsers = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users");
				nextUserId = Convert.ToInt64(((XmlElement)nodeUsers).Attributes["nextid"].InnerText);
				XmlNode nodeGroups = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups");
				nextGroupId = Convert.ToInt64(((XmlElement)nodeGroups).Attributes["nextid"].InnerText);
				this.UsersFilterByGroup = "*";
				nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info,"Exiting...");
		}

		/// <summary>
		/// Resets the position to 0, points curUser at the first user in the filtered list and
		/// returns that user's id, or 0 when the list is empty.
		/// </summary>
		public long MoveFirstUser()
		{
			if(UsersCount < 1)
				return 0;
			indexUser = 0;
			curUser = (XmlElement)nodesUsers[0];
			return Convert.ToInt32(((XmlElement)curUser).Attributes["id"].InnerText);
		}

		/// <summary>
		/// Advances before reading, so after a filter change, which resets the position to 0, the
		/// first user is reached only through MoveFirstUser. Past the end it returns 0, and since
		/// the position keeps growing, every further call returns 0 as well.
		/// </summary>
		public long MoveNextUser()
		{
			if((++indexUser) >= UsersCount)
				return 0;
			curUser = (XmlElement)nodesUsers[indexUser];
			return Convert.ToInt32(((XmlElement)curUser).Attributes["id"].InnerText);
		}

		/// <summary>
		/// Searches every user, not only the filtered list, comparing names case-insensitively
		/// through ToUpper, so "admin" matches "ADMIN". The walk starts at the first User and
		/// follows NextSibling. Returns the id, or 0 with curUser left null when no name matches.
		/// </summary>
		public long MoveToUserByName(string name)
		{
			string uppercaseName = name.ToUpper();
			string strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User";
			XmlNode nodeUserName;

			try
			{
				curUser = doc.SelectSingleNode(strQuery);
				while(curUser != null)
				{
					nodeUserName = curUser.SelectSingleNode("Name");
					if((nodeUserName != null)&&
						(uppercaseName == nodeUserName.InnerText.ToUpper()))
						break;
					curUser = curUser.NextSibling;
				}
				if(curUser == null)
					return 0;
				
				return Convert.ToInt64(((XmlElement)curUser).Attributes["id"].InnerText);
			}
			catch(XPathException e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
			// After a logged XPath error, the result comes from wherever the walk stopped, and is
			// 0 if curUser is null.
			if(curUser == null)
				return 0;
			return Convert.ToInt64(((XmlElement)curUser).Attributes["id"].InnerText);
		}

		/// <summary>
		/// Matches the id attribute as exact text, so 7 finds id="7" but not id="07"; the filter is
		/// ignored, and curUser becomes null when nothing matches.
		/// </summary>
		public bool MoveToUserById(long id)
		{
			string strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[@id=\"" +
				Convert.ToString(id) +
				"\"]";

			curUser = doc.SelectSingleNode(strQuery);
			if(curUser == null)
				return false;
			return true;
		}

		public string UsersFilterByGroup
		{
			get
			{
				return filterGroup;
			}
			set
			{
				filterGroup = value;
				string strQuery;

				// For a named group, the name is resolved to its id, then users whose Group child
				// holds that id are selected. If no group has that name, no user is selected.
				if("*" == filterGroup)
					strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User";
				else
				{
					// The name is quoted through XPathLiteral so names containing quotes still
					// form a valid query. Unlike MoveToGroupByName, this match is case-sensitive.
					string strGroupQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group[Name=" +
						XPathLiteral(filterGroup) +
						"]";
					XmlNode groupNode = doc.SelectSingleNode(strGroupQuery);
	
					if(groupNode == null)
						strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[false()]";
					else
						strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[Group=\"" +
							((XmlElement)groupNode).Attributes["id"].InnerText +
							"\"]";
				}
				// A user is selected when any of its Group children holds the group's id. Clearing
				// curUser after the list is rebuilt means MoveFirstUser or a lookup must run
				// before the per-user methods.
				nodesUsers = doc.SelectNodes(strQuery);
				indexUser = 0;
				curUser = null;
			}
		}

		/// <summary>
		/// A string without a double quote becomes "a'b", one with a double quote but no apostrophe
		/// becomes 'a"b', and one with both, e.g. a"b'c, is split around each double quote into
		/// concat("a",'"',"b'c"). Null is treated as empty and gives "".
		/// </summary>
		private static string XPathLiteral(string s)
		{
			if(s == null)
				s = "";
			if(s.IndexOf('"') < 0)
				return "\"" + s + "\"";
			if(s.IndexOf('\'') < 0)
				return "'" + s + "'";
			return "concat(\"" + s.Replace("\"", "\",'\"',\"") + "\")";
		}

		/// <summary>
		/// Counts only the filtered list, and reads 0 until the constructor has filled it.
		/// </summary>
		public long UsersCount
		{
			get
			{
				return nodesUsers == null ? 0 : nodesUsers.Count;
			}
		}

		/// <summary>
		/// The name is an XPath relative to the current user, such as a child element name; a
		/// missing node gives "". A current user must be set first.
		/// </summary>
		public string GetUserProperty(string name)
		{
			XmlNode node = curUser.SelectSingleNode(name);
			if(node == null)
				return "";
			return node.InnerText;
		}
		
		/// <summary>
		/// A missing property is created as an element holding one empty CDATA section, then
		/// filled. An existing empty element first gets an empty CDATA child the same way.
		/// </summary>
		public void SetUserProperty(string name, string val)
		{
			XmlNode node = curUser.SelectSingleNode(name);
			if(node == null)
			{
				node = doc.CreateElement(name);
				XmlCDataSection cdata = doc.CreateCDataSection("");
				node.AppendChild(cdata);
				curUser.AppendChild(node);
			}
			if(node.ChildNodes.Count == 0)
				node.AppendChild(doc.CreateCDataSection(""));
			// The value goes into the element's first child, which is the CDATA section whenever
			// this method created the element.
			node.ChildNodes[0].InnerText = val;
		}

		/// <summary>
		/// The attribute must exist on the current user, since the indexer yields null for a
		/// missing one and reading its text then throws.
		/// </summary>
		public string GetUserAttribute(string name)
		{
			return ((XmlElement)curUser).Attributes[name].InnerText;
		}

		/// <summary>
		/// Works like MoveFirstUser, but over every group, because the group list is never
		/// filtered.
		/// </summary>
		public long MoveFirstGroup()
		{
			if(GroupsCount < 1)
				return 0;
			indexGroup = 0;
			curGroup = (XmlElement)nodesGroups[0];
			return Convert.ToInt32(((XmlElement)curGroup).Attributes["id"].InnerText);
		}

		/// <summary>
		/// Advances before reading, like MoveNextUser, and keeps returning 0 past the end.
		/// </summary>
		public long MoveNextGroup()
		{
			if((++indexGroup) >= GroupsCount)
				return 0;
			curGroup = (XmlElement)nodesGroups[indexGroup];
			return Convert.ToInt32(((XmlElement)curGroup).Attributes["id"].InnerText);
		}

		public string GetGroupProperty(string name)
		{
			XmlNode node = curGroup.SelectSingleNode(name);
			if(node == null)
				return "";
			return node.InnerText;
		}
		
		/// <summary>
		/// Follows the same creation steps as SetUserProperty, applied to the current group.
		/// </summary>
		public void SetGroupProperty(string name, string val)
		{
			XmlNode node = curGroup.SelectSingleNode(name);
			if(node == null)
			{
				node = doc.CreateElement(name);
				XmlCDataSection cdata = doc.CreateCDataSection("");
				node.AppendChild(cdata);
				curGroup.AppendChild(node);
			}
			if(node.ChildNodes.Count == 0)
				node.AppendChild(doc.CreateCDataSection(""));
			node.ChildNodes[0].InnerText = val;
		}

		public string GetGroupAttribute(string name)
		{
			return ((XmlElement)curGroup).Attributes[name].InnerText;
		}

		/// <summary>
		/// Compares names case-insensitively like MoveToUserByName and leaves the group list
		/// position unchanged; returns 0 with curGroup null when no name matches.
		/// </summary>
		public long MoveToGroupByName(string name)
		{
			string uppercaseName = name.ToUpper();
			string strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group";
			XmlNode nodeGroupName;

			try
			{
				curGroup = doc.SelectSingleNode(strQuery);
				while(curGroup != null)
				{
					nodeGroupName = curGroup.SelectSingleNode("Name");
					if((nodeGroupName != null)&&
						(uppercaseName == nodeGroupName.InnerText.ToUpper()))
						break;
					curGroup = curGroup.NextSibling;
				}
				if(curGroup == null)
					return 0;
				
				return Convert.ToInt64(((XmlElement)curGroup).Attributes["id"].InnerText);
			}
			catch(XPathException e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
			if(curGroup == null)
				return 0;
			return Convert.ToInt64(((XmlElement)curGroup).Attributes["id"].InnerText);
		}

		/// <summary>
		/// Matches the id attribute as exact text and leaves curGroup null when nothing matches.
		/// </summary>
		public bool MoveToGroupById(long id)
		{
			string strQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group[@id=\"" +
				Convert.ToString(id) +
				"\"]";

			curGroup = doc.SelectSingleNode(strQuery);
			if(curGroup == null)
				return false;
			return true;
		}

		public long GroupsCount
		{
			get
			{
				return nodesGroups == null ? 0 : nodesGroups.Count;
			}
		}

		/// <summary>
		/// Writes the whole document, including the counters and every in-memory edit, back to the
		/// file it was loaded from. An exception from Save reaches the caller; otherwise the result
		/// is always 0.
		/// </summary>
		public int SaveUpdates()
		{
			doc.Save(usersGroupsFile);
			return 0;
		}

		/// <summary>
		/// With nextid 5, the new User gets id="5", the nextid attribute becomes 6 and 5 is
		/// returned. The user has no Group child yet, so under a named filter it is missing from
		/// the refreshed list even though curUser points at it.
		/// </summary>
		public long AddUser()
		{
			XmlNode nodeConf = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users");
			XmlNode nodeU = doc.CreateElement("User");
			XmlAttribute attr = doc.CreateAttribute("id");
			attr.InnerText = Convert.ToString(nextUserId++);
			nodeU.Attributes.Append(attr);
			nodeConf.AppendChild(nodeU);
			((XmlElement)nodeConf).Attributes["nextid"].InnerText = Convert.ToString(nextUserId);
			// Re-applying the filter rebuilds nodesUsers so UsersCount includes the new user; it
			// also clears curUser, which is why the assignment comes after it.
			UsersFilterByGroup = filterGroup;
			curUser = nodeU;
			return nextUserId-1;
		}

		/// <summary>
		/// Uses the same id scheme as AddUser, e.g. nextid 3 gives Group id="3" and returns 3; the
		/// group list is then selected again so GroupsCount includes it.
		/// </summary>
		public long AddGroup()
		{
			XmlNode nodeBlocks = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups");
			XmlNode nodeG = doc.CreateElement("Group");
			XmlAttribute attr = doc.CreateAttribute("id");
			attr.InnerText = Convert.ToString(nextGroupId++);
			nodeG.Attributes.Append(attr);
			nodeBlocks.AppendChild(nodeG);
			((XmlElement)nodeBlocks).Attributes["nextid"].InnerText = Convert.ToString(nextGroupId);
			nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");
			curGroup = nodeG;
			return nextGroupId-1;
		}
		
		/// <summary>
		/// Removal does not touch the group references held by users, or nextid. The user or group
		/// list is selected again; the cursor still refers to the removed node.
		/// </summary>
		public void RemoveCurrentUser()
		{
			XmlNode removedUser = curUser;
			curUser.ParentNode.RemoveChild(curUser);
			// The filter setter clears curUser, so the removed node is put back into the cursor
			// afterwards.
			UsersFilterByGroup = filterGroup;
			curUser = removedUser;
		}

		/// <summary>
		/// The group position is not reset, so MoveNextGroup continues from the old index in the
		/// shorter list.
		/// </summary>
		public void RemoveCurrentGroup()
		{
			curGroup.ParentNode.RemoveChild(curGroup);
			nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");
		}

		/// <summary>
		/// Membership is a Group child holding the id in a CDATA section. The check keeps one such
		/// child per id, so adding group 4 twice leaves a single child for 4. The id is not checked
		/// against existing groups.
		/// </summary>
		public void AddCurrentUserToGroup(long groupId)
		{
			string strId = Convert.ToString(groupId);
			string strQuery = "child::Group[child::text()=\"" +
				strId +
				"\"]";

			if(null != curUser.SelectSingleNode(strQuery))
				return;

			XmlNode node = doc.CreateElement("Group");
			XmlCDataSection cdata = doc.CreateCDataSection("");
			cdata.InnerText = strId;
			node.AppendChild(cdata);
			curUser.AppendChild(node);
		}

		/// <summary>
		/// Removes the first Group child holding this id and does nothing when the user is not a
		/// member.
		/// </summary>
		public void RemoveCurrentUserFromGroup(long groupId)
		{
			string strId = Convert.ToString(groupId);
			string strQuery = "child::Group[child::text()=\"" +
				strId +
				"\"]";

			XmlNode node = curUser.SelectSingleNode(strQuery);
			if(node == null)
				return;
			curUser.RemoveChild(node);
		}
	}
}
