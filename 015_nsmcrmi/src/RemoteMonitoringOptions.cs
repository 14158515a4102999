/*
 * Loads the remote monitoring settings file from the data folder into one XML document. Callers
 * read and write named settings under its RemoteMonitoringOptions section, and per-user settings
 * under WebServerUsers. A user cursor, curUser, is set by MoveFirstUser, MoveNextUser, AddUser or
 * MoveToUserById, and must be set before the user property calls or RemoveCurrentUser. Edits stay
 * in memory until SaveUpdates writes the whole document back. Every method catches and logs its
 * own exceptions and returns an empty or zero value instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using GarreNo;

namespace nsmcrmi
{
	[Guid("f5be1aa5-8e1d-38b9-84fc-c0d39b37f71c")]
	public class RemoteMonitoringOptions : IRemoteMonitoringOptions
	{
		protected XmlNode nodeConf = null;
		protected XmlDocument doc = null;
		protected string remoteMonitorFile = "\\toolcfg_remotemonitoringoptions.xml";
		protected XmlNode curUser = null;
		protected int indexUser = 0;
		/// <summary>
		/// Captured once when loading; AddUser and RemoveCurrentUser change the document but not
		/// this list, so UsersCount and the move methods see only the load-time users.
		/// </summary>
		protected XmlNodeList users = null;
		/// <summary>
		/// Mirrors the nextid attribute of WebServerUsers, so ids keep rising across saves.
		/// </summary>
		protected long nextUserId = 0;

		public RemoteMonitoringOptions() 
		{
			try 
			{
				remoteMonitorFile = Config.DataFolder + remoteMonitorFile;

				doc = new XmlDocument();
				// With no resolver, loading fetches no external DTDs or entities.
				doc.XmlResolver = null;
				doc.Load(remoteMonitorFile);

				nodeConf = doc.SelectSingleNode(
						"NSMConfiguration/"+
						"Configuration[@Section=\"RemoteMonitoringOptions\"]"
						);
				users = doc.SelectNodes(
						"NSMConfiguration/"+
						"Configuration[@Section=\"RemoteMonitoringOptions\"]/"+
						"WebServerUsers/User"
						);
				XmlNode node = doc.SelectSingleNode(
						"NSMConfiguration/"+
						"Configuration[@Section=\"RemoteMonitoringOptions\"]/"+
						"WebServerUsers"
						);
				// If WebServerUsers or its nextid attribute is missing this throws, leaving
				// nextUserId at 0 while nodeConf and users are already set.
				nextUserId = Convert.ToInt64(node.Attributes["nextid"].InnerText);
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}
			GFILog.LogEntry(GFILogType.Exit, "Exiting...");
		}

		#region IRemoteMonitoringOptions Members

		public string GetProperty(string name)
		{
			try 
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if (node == null)
					return "";
				else
					return node.InnerText;
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Exception,
					"Name=" + name+"; "+
					"Exception caught: "+e.Message);
			}

			return "";
		}

		public void SetProperty(string name, string val)
		{
			try 
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if (node == null)
				{
					// A new setting gets an empty CDATA child so the next line always has a first
					// child to write into.
					node = doc.CreateElement(name);
					XmlCDataSection c = doc.CreateCDataSection("");
					node.AppendChild(c);
					nodeConf.AppendChild(node);
				}
				if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				
				node.ChildNodes[0].InnerText = val;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Name=" + name+
					"Val=" + val+"; "+
					"Exception caught: "+e.Message);
			}

		}

		public int SaveUpdates()
		{
			try 
			{
				// Saves to the path it was loaded from; 0 means success, -1 a logged failure.
				doc.Save(remoteMonitorFile);
				return 0;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}

			return -1;
		}

		public long UsersCount
		{
			get 
			{
				try 
				{
					return users.Count;
				}
				catch(Exception e)
				{
					GFILog.LogEntry(GFILogType.Exception, 
						"Exception caught: "+e.Message);
				}
				return 0;
			}
		}

		public long MoveFirstUser()
		{
			try 
			{
				if (UsersCount < 1)
					return 0;

				indexUser = 0;
				curUser = users[0];
				return Convert.ToInt32(curUser.Attributes["id"].InnerText);
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}
			return 0;
		}

		public long MoveNextUser()
		{
			try 
			{
				// With three users the cursor visits 1 and 2, then 3 >= 3 ends the walk returning
				// 0.
				if (++indexUser >= UsersCount)
					return 0;

				curUser = users[indexUser];
				return Convert.ToInt32(curUser.Attributes["id"].InnerText);
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}
			return 0;
		}

		public long AddUser()
		{
			try 
			{
				XmlNode nodeUsers = doc.SelectSingleNode(
						"NSMConfiguration/Configuration[@Section=" +
						"\"RemoteMonitoringOptions\"]/WebServerUsers");
				XmlNode newUser = doc.CreateElement("User");
				XmlAttribute a2 = doc.CreateAttribute("id");
				// With nextUserId 5 the new user gets id 5, nextid becomes 6 and the method
				// returns 6 - 1 = 5; the new user also becomes the cursor.
				a2.InnerText = Convert.ToString(nextUserId++);
				newUser.Attributes.Append(a2);
				nodeUsers.AppendChild(newUser);
				nodeUsers.Attributes["nextid"].InnerText = Convert.ToString(nextUserId);
				curUser = newUser;
				return nextUserId - 1;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}

			return 0;
		}

		public void RemoveCurrentUser()
		{
			try 
			{
				curUser.ParentNode.RemoveChild(curUser);
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}
		}

		public string GetUserProperty(string name)
		{
			try 
			{
				XmlNode node = curUser.SelectSingleNode(name);
				
				if (node == null)
					return "";
				else
					return node.InnerText;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception,
					"Name=" + name+"; "+
					"Exception caught: "+e.Message);
			}
			return "";
		}

		public void SetUserProperty(string name, string val)
		{
			try 
			{
				XmlNode node = curUser.SelectSingleNode(name);
				if (node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection c = doc.CreateCDataSection("");
					node.AppendChild(c);
					curUser.AppendChild(node);
				}
				if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				
				node.ChildNodes[0].InnerText = val;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Name=" + name+
					"Val=" + val+"; "+
					"Exception caught: "+e.Message);
			}
		}

		public bool MoveToUserById(long id)
		{
			try 
			{
				// For id 7 this matches User[@id="7"]; because it searches the document, it also
				// finds users added since loading.
				string xPath = "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]"+
					"/WebServerUsers/User[@id=\"" + Convert.ToString(id) + "\"]";

				curUser = doc.SelectSingleNode(xPath);
				// On a miss curUser becomes null, so the user property calls then fail inside
				// their try and return empty or do nothing.
				if (curUser == null)
					return false;

				return true;
			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"id=" + id+"; "+
					"Exception caught: "+e.Message);
			}
			return false;
		}
		#endregion
	}
}
