/*
 * Keeps one users-and-groups XML file in memory and offers a cursor-style interface over it. A
 * filtered user list and the group list are walked with MoveFirst/MoveNext, or a cursor is placed
 * by id or name, and the Get/Set property methods then read or write child elements of whichever
 * user or group node the cursor holds. Add and remove methods edit the same document, and nothing
 * reaches disk until SaveUpdates writes the whole document back. Each instance loads its own copy
 * of the file, so separate instances do not see each other's unsaved edits.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
namespace nsmcrmi
{
[Guid("d95777c5-0ccb-328c-90ca-94daac6494cc")]
	public class Groups: IGroups
	{
		// the filter for the users (instead of use MoveNextUser/MoveToFirstUser)
		protected string filterGroup;
		
		// cache the user's nodes; the name says it;)
		protected XmlNodeList nodesUsers;
		/// <summary>
		/// Group list selected in the constructor and again when a group is added or removed; unlike
		/// the user list, no filter applies to it.
		/// </summary>
		protected XmlNodeList nodesGroups;
		
		// current user (when using getProperty and setProperty)
		protected XmlNode curUser;
		/// <summary>
		/// Group cursor used by the group property methods; it stays null until a Move or Add
		/// method sets it.
		/// </summary>
		protected XmlNode curGroup;
		
		// config file
		protected string usersGroupsFile = @"\toolcfg_usersandgroups.xml";
		// our Xml parser
		protected XmlDocument doc;
	
		// last position
		protected int indexUser;
		/// <summary>
		/// Positions inside nodesUsers and nodesGroups; they only move forward, so a new walk has
		/// to start with MoveFirstUser or MoveFirstGroup.
		/// </summary>
		protected int indexGroup;
		
		/// <summary>
		/// Next ids to hand out, copied from the nextid attributes of the Users and Groups elements
		/// and written back there, so ids keep rising across saves.
		/// </summary>
		protected long nextUserId = 0;
		protected long nextGroupId = 0;

        public Groups( ) 
		{
			try
			{
				// The path is the data folder joined directly to the backslash-prefixed file name.
				usersGroupsFile = Config.DataFolder + usersGroupsFile;
				doc = new XmlDocument();
				doc.Load(usersGroupsFile);

				XmlNode userNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users");
				// A missing Users element or nextid attribute throws here and ends up in the catch
				// below.
				nextUserId = Convert.ToInt64( userNode.Attributes["nextid"].InnerText );

				XmlNode groupNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups");
				nextGroupId = Convert.ToInt64( groupNode.Attributes["nextid"].InnerText );

				// Assigning "*" runs the setter below, which fills nodesUsers with every user;
				// MoveFirstUser and UsersCount rely on that list.
				UsersFilterByGroup = "*";

				
				nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");
				

			}catch( Exception e )
			{
				// Load and lookup failures are only logged, so construction still completes;
				// nodesUsers and nodesGroups can then remain null.
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_HIGH, "Exiting..." );
		}		

		/// <summary>
		/// Points the cursor at the first user of the filtered list and returns its id, or returns
		/// 0 when the list is empty; 0 is the end marker callers loop on.
		/// </summary>
		public long MoveFirstUser()
		{
			if( UsersCount < 1 )
			{
				return 0;
			}

			indexUser = 0;
			curUser = nodesUsers[0];
			return Convert.ToInt32( curUser.Attributes["id"].InnerText );
		}

		public long MoveNextUser()
		{
			// Pre-increment: with 3 users, the calls after MoveFirstUser return the ids at
			// positions 1 and 2 and then 0, and every later call keeps returning 0.
			if( ++indexUser >= UsersCount )
			{
				return 0;
			}
			curUser = nodesUsers[indexUser];
			return Convert.ToInt32( curUser.Attributes["id"].InnerText );			
		}

		public long MoveToUserByName( string name )
		{
			// Both sides are upper-cased, so the match ignores case; for example "admin" finds a
			// user whose Name is "Admin".
			string nameUp = name.ToUpper();
			string query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User";

			try
			{
				// Starts at the first User element and walks its following siblings, comparing
				// each Name child; the cursor ends on the match or on null.
				curUser = doc.SelectSingleNode( query );
				while( null != curUser )
				{
					XmlNode retNode = curUser.SelectSingleNode( "Name" );
					
					if( null != retNode )
					{
						if( nameUp == retNode.InnerText.ToUpper() )
						{
							break;
						}
					}
					curUser = curUser.NextSibling;
				}
				if( null == curUser )
				{
					return 0;
				}
				return Convert.ToInt64( curUser.Attributes["id"].InnerText );
			}catch( System.Xml.XPath.XPathException e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			if( null == curUser )
			{
				return 0;
			}
			return Convert.ToInt64( curUser.Attributes["id"].InnerText );
		}

		public bool MoveToUserById( long id )
		{
			// The id is matched against the text of the id attribute; on no match curUser becomes
			// null and false is returned.
			string query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[@id=\"" +
				Convert.ToString( id ) + "\"]";
			curUser = doc.SelectSingleNode( query );
			if( null == curUser )
			{
				return false;
			}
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
				string query;
				if( "*" == filterGroup ) {
					query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User";
				} 
				else {
					// Users refer to groups by id in their Group children, so the group's id is
					// looked up by name first; for example the filter "Ops" on a group with id 3
					// selects the users that have a Group child with text 3.
					string groupQuery = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group[Name=" + 
						XPathLiteral( filterGroup ) + "]";
					XmlNode groupNode = doc.SelectSingleNode( groupQuery );
					if( null == groupNode ) {
						query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[false()]";
					}
					else {
						query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users/User[Group=\"" +
							groupNode.Attributes["id"].InnerText + "\"]";
					}
				}

				nodesUsers = doc.SelectNodes( query );

				// The cursor is reset but not placed, so MoveFirstUser has to run before any user
				// property call.
				indexUser = 0;
				curUser = null;
			}
		}

		// Quotes a name as an XPath string literal; a name holding both quote kinds becomes a
		// concat() of its parts.
		private static string XPathLiteral( string s )
		{
			if( null == s )
				s = "";
			if( s.IndexOf('"') < 0 )
				return "\"" + s + "\"";
			if( s.IndexOf('\'') < 0 )
				return "'" + s + "'";
			return "concat(\"" + s.Replace("\"", "\",'\"',\"") + "\")";
		}

		public long UsersCount { 
			get
			{
				return nodesUsers.Count;
			}
		}

		public string GetUserProperty(string name)
		{
			// The name is an XPath evaluated relative to the current user, usually a child element
			// name; an absent element reads as an empty string.
			XmlNode node = curUser.SelectSingleNode( name );
			
			if( null == node )
			{
				return "";
			}

			return node.InnerText;			
		}


		public void SetUserProperty(string name, string val)
		{
			XmlNode node = curUser.SelectSingleNode( name );
			
			if( null == node )
			{
				// A missing element is created with an empty CDATA child, so the assignment below
				// always has a first child to write into.
				node = doc.CreateElement( name );
				XmlCDataSection tmpCData = doc.CreateCDataSection("");
				node.AppendChild( tmpCData );
				curUser.AppendChild( node );
			}
			if( 0 == node.ChildNodes.Count )
			{
				node.AppendChild( doc.CreateCDataSection("") );
			}
			node.ChildNodes[0].InnerText = val;
		}

		public string GetUserAttribute( string name )
		{
			return curUser.Attributes[name].InnerText;
		}

		

		/// <summary>
		/// Walks the group list loaded in the constructor, with the same 0-as-end convention as the
		/// user walk.
		/// </summary>
		public long MoveFirstGroup()
		{
			if( GroupsCount < 1 )
			{
				return 0;
			}

			indexGroup = 0;
			curGroup = nodesGroups[0];
			return Convert.ToInt32( curGroup.Attributes["id"].InnerText );
		}

		public long MoveNextGroup()
		{
			if( ++indexGroup >= GroupsCount )
			{
				return 0;
			}
			curGroup = nodesGroups[indexGroup];
			return Convert.ToInt32( curGroup.Attributes["id"].InnerText );			
		}

		public string GetGroupProperty(string name)
		{
			// Same lookup as GetUserProperty, relative to the current group.
			XmlNode node = curGroup.SelectSingleNode( name );

			if( null == node )
			{
				return "";
			}
			
			return node.InnerText;			
		}


		public void SetGroupProperty(string name, string val)
		{
			// Same create-on-write rule as SetUserProperty, applied to the current group.
			XmlNode node = curGroup.SelectSingleNode( name );
			if( null == node )
			{
				node = doc.CreateElement( name );
				XmlCDataSection tmpCData = doc.CreateCDataSection("");
				node.AppendChild( tmpCData );
				curGroup.AppendChild( node );
			}
			if( 0 == node.ChildNodes.Count )
			{
				node.AppendChild( doc.CreateCDataSection("") );
			}
			node.ChildNodes[0].InnerText = val;
		}

		public string GetGroupAttribute( string name )
		{
			return curGroup.Attributes[name].InnerText;
		}

		public long MoveToGroupByName( string name )
		{
			string nameUp = name.ToUpper();
			string query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group";

			try
			{
				// Same case-insensitive sibling walk as MoveToUserByName, over Group elements.
				curGroup = doc.SelectSingleNode( query );
				while( null != curGroup )
				{
					XmlNode retNode = curGroup.SelectSingleNode( "Name" );
					
					if( null != retNode ) {
						if( nameUp == retNode.InnerText.ToUpper() ) {
							break;
						}
					}
					curGroup = curGroup.NextSibling;
				}
				if( null == curGroup ) {
					return 0;
				}
				return Convert.ToInt64( curGroup.Attributes["id"].InnerText );
			}catch( System.Xml.XPath.XPathException e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			if( null == curGroup )
			{
				return 0;
			}
			return Convert.ToInt64( curGroup.Attributes["id"].InnerText );
		}


		public bool MoveToGroupById( long id )
		{
			string query = "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group[@id=\"" +
				Convert.ToString( id ) + "\"]";
			// On no match curGroup is set to null, so the group property methods need a true
			// result first.
			curGroup = doc.SelectSingleNode( query );
			if( null == curGroup )
			{
				return false;
			}
			return true;
		}

		public long GroupsCount
		{ 
			get
			{
				return nodesGroups.Count;
			}
		}

		public int SaveUpdates( )
		{
			// Writes the whole document, including edits made by every method here, over the file
			// it was loaded from; save errors are not caught here and reach the caller.
			doc.Save( usersGroupsFile );
			return 0;
		}

		public long AddUser()
		{
			XmlNode usersNode = doc.SelectSingleNode( "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Users" );
			XmlNode userNode = doc.CreateElement( "User" );

			XmlAttribute attrId = doc.CreateAttribute( "id" );
			// Post-increment: with nextid 7 the new user gets id 7, the counter and the nextid
			// attribute become 8, and 7 is returned.
			attrId.InnerText = Convert.ToString( nextUserId ++ );
			userNode.Attributes.Append( attrId );

			usersNode.AppendChild( userNode );
			usersNode.Attributes["nextid"].InnerText = Convert.ToString( nextUserId );
			UsersFilterByGroup = filterGroup;

			// The new, empty user becomes the cursor, so SetUserProperty can fill it in straight
			// away.
			curUser = userNode;

			return nextUserId - 1;
		}

		public long AddGroup()
		{
			XmlNode groupsNode = doc.SelectSingleNode( "NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups" );
			XmlNode groupNode = doc.CreateElement( "Group" );

			XmlAttribute attrId = doc.CreateAttribute( "id" );
			// Same id scheme as AddUser: the current value is used and nextid is stored one
			// higher.
			attrId.InnerText = Convert.ToString( nextGroupId ++ );
			groupNode.Attributes.Append( attrId );

			groupsNode.AppendChild( groupNode );
			groupsNode.Attributes["nextid"].InnerText = Convert.ToString( nextGroupId );
			nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");

			curGroup = groupNode;

			return nextGroupId - 1;
		}

		public void RemoveCurrentUser()
		{
			// Detaches the node from the document and reselects the user list; curUser still refers
			// to it afterwards.
			XmlNode removedUser = curUser;
			curUser.ParentNode.RemoveChild( curUser );
			UsersFilterByGroup = filterGroup;
			curUser = removedUser;
			
		}

		public void RemoveCurrentGroup()
		{
			curGroup.ParentNode.RemoveChild( curGroup );
			nodesGroups = doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"UsersAndGroups\"]/Groups/Group");
		}

		public void AddCurrentUserToGroup( long groupId )
		{
			string groupIdTxt = Convert.ToString( groupId );
			// Matches a Group child whose text node, including CDATA text, equals the id, so
			// membership is stored as one Group child per group id.
			string addQuery = "child::Group[child::text()=\"" + groupIdTxt + "\"]";

			XmlNode groupNode = curUser.SelectSingleNode( addQuery );
			if( null != groupNode ) {	// no double group
				return;
			}


			// construct new XML group child
			groupNode = doc.CreateElement( "Group" );
			// The id is stored as CDATA text, which both the text() test above and the
			// UsersFilterByGroup query match.
			XmlCDataSection tmpCData = doc.CreateCDataSection("");
			tmpCData.InnerText = groupIdTxt;
			groupNode.AppendChild( tmpCData );
			curUser.AppendChild( groupNode );
		}

		public void RemoveCurrentUserFromGroup( long groupId )
		{
			string groupIdTxt = Convert.ToString( groupId );
			string delQuery = "child::Group[child::text()=\"" + groupIdTxt + "\"]";
			
			// select the group with the given ID
			XmlNode groupNode = curUser.SelectSingleNode( delQuery );
			if( null == groupNode )	// no xml group, no delete
			{
				return;
			}

			curUser.RemoveChild( groupNode );	// delete it
		}

	}
}
