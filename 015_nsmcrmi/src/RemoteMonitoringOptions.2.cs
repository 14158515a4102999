/*
 * Wraps the remote monitoring options XML file in the data folder. The constructor loads it and
 * caches the options section, the WebServerUsers/User elements and the next free user id.
 * GetProperty and SetProperty work on the section. A user cursor (curUser), moved by
 * MoveFirstUser, MoveNextUser, MoveToUserById or AddUser, is the target of the user property
 * methods and RemoveCurrentUser. Edits stay in memory until SaveUpdates writes the whole document;
 * errors are logged and turned into "", 0, false or -1.
 */
using System;
using System.Xml ;
using GarreNo ;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	/// <summary>
	/// Summary description for RemoteMonitoringOptions.
	/// </summary>
	[Guid("f5be1aa5-8e1d-38b9-84fc-c0d39b37f71c")]
    public class RemoteMonitoringOptions : nsmcrmi.IRemoteMonitoringOptions
	{
		protected System.Xml.XmlNode nodeConf ;
		protected System.Xml.XmlDocument doc ;
		protected System.Xml.XmlNode curUser ;
		protected int indexUser;
		protected System.Xml.XmlNodeList users;

		protected string remoteMonitorFile = "\\toolcfg_remotemonitoringoptions.xml";
		protected long nextUserId = 0;
		public RemoteMonitoringOptions() 
		{
			try
			{
				remoteMonitorFile = Config.DataFolder + remoteMonitorFile;
				doc = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs that
				// the file references.
				doc.XmlResolver = null;
				doc.Load( remoteMonitorFile );
				nodeConf = doc.SelectSingleNode( "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]" );

				users = doc.SelectNodes( "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]/WebServerUsers/User" );
				System.Xml.XmlNode usersNode = doc.SelectSingleNode( "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]/WebServerUsers" );
				// The nextid attribute on WebServerUsers is the id that AddUser hands out next.
				nextUserId = System.Convert.ToInt64( usersNode.Attributes["nextid"].InnerText) ;
			}
			catch( Exception e )
			{
				// If loading fails the fields stay null, so later calls throw inside their own try
				// blocks and return their default values.
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
			GFILog.LogEntry(GFILogType.MethodExits, "Exiting...");		
		}
		public string GetProperty( string name )
		{
			try
			{
				System.Xml.XmlNode node = nodeConf.SelectSingleNode( name );
				
				if( null == node )
					return "";
				else
					return node.InnerText;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Name=" + name + "; Exception caught: " + e.Message ) ;		
			}

			return "";
		}
		/*
			SetProperty
		*/
		public void SetProperty( string name , string val )
		{
			try
			{
				// if it doesn't find it, it creates it
				System.Xml.XmlNode node = nodeConf.SelectSingleNode( name );
				if( null == node )
				{
					node = doc.CreateElement( name );
					System.Xml.XmlCDataSection cdata = doc.CreateCDataSection( "" );
					node.AppendChild( cdata );
					nodeConf.AppendChild( node );
				}

				node.ChildNodes[0].InnerText = val;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error ,  "Name=" + name + "Val=" + val + "; Exception caught: " + e.Message ) ;		
			}
		}
		public int SaveUpdates()
		{
			try
			{
				doc.Save( remoteMonitorFile );
				return 0;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
			return -1;
		}
		public long UsersCount
		{
			get
			{
				try
				{
					return users.Count ;
				}
				catch( Exception e )
				{
					GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
				}
				return 0;
			}
		} 
		/// <summary>
		/// Resets the cursor to the first user and returns its id attribute; 0 means there are no
		/// users or the read failed.
		/// </summary>
		public long MoveFirstUser()
		{
			try
			{
				if( UsersCount < 1 )
					return 0;

				indexUser = 0;
				curUser = users[indexUser];
				return System.Convert.ToInt32( curUser.Attributes["id"].InnerText );
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
			return 0;
		} 
		public long MoveNextUser()
		{
			try
			{
				// indexUser is advanced before the bound check, so after the last user each
				// further call returns 0.
				if( ++indexUser >= UsersCount )
					return 0;

				curUser = users[indexUser];
				return System.Convert.ToInt32( curUser.Attributes["id"].InnerText );
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}

			return 0;
		}
		/// <summary>
		/// Takes the id from nextUserId and writes the increased counter back to nextid; e.g. with
		/// nextid "5" the new User gets id "5", nextid becomes "6" and 5 is returned. The new user
		/// becomes current, so SetUserProperty can fill it in.
		/// </summary>
		public long AddUser()
		{
			try
			{
				System.Xml.XmlNode usersNode = doc.SelectSingleNode( "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]/WebServerUsers" );
				System.Xml.XmlNode userNode = doc.CreateElement( "User" );
				System.Xml.XmlAttribute attr;
				attr = doc.CreateAttribute( "id" );
				attr.InnerText = System.Convert.ToString( nextUserId++ );
				userNode.Attributes.Append( attr );
				usersNode.AppendChild( userNode );
				usersNode.Attributes["nextid"].InnerText = System.Convert.ToString( nextUserId ); 

				curUser = userNode;

				return (nextUserId-1);
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
			return 0;
		}

		public void RemoveCurrentUser()
		{
			try
			{
				curUser.ParentNode.RemoveChild( curUser );
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
		}
		public string GetUserProperty( string name )
		{
			try
			{
				System.Xml.XmlNode node = curUser.SelectSingleNode( name );
				
				if( null == node )
					return "";
				else
					return node.InnerText;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Name=" + name + "; Exception caught: " + e.Message ) ;		
			}

			return "";
		}
		public void SetUserProperty( string name , string val )
		{
			try
			{
				// if it doesn't find it, it creates it
				System.Xml.XmlNode node = curUser.SelectSingleNode( name );
				if( null == node )
				{
					node = doc.CreateElement( name );
					System.Xml.XmlCDataSection cdata = doc.CreateCDataSection( "" );
					node.AppendChild( cdata );
					curUser.AppendChild( node );
				}

				node.ChildNodes[0].InnerText = val;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Name=" + name + "Val=" + val + "; Exception caught: " + e.Message ) ;		
			}
		}

		/// <summary>
		/// Only curUser changes here, not indexUser, so a following MoveNextUser continues from the
		/// earlier list position.
		/// </summary>
		public bool MoveToUserById( long id ) 
		{
			try
			{
				string sXPath = "NSMConfiguration/Configuration[@Section=\"RemoteMonitoringOptions\"]/WebServerUsers/User[@id=\"" + System.Convert.ToString( id ) + "\"]";
				curUser = doc.SelectSingleNode( sXPath );

				if( null == curUser )
					return false;
				else
					return true;
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "id=" + id + "; Exception caught: " + e.Message ) ;		
			}

			return false;
		}

	}
}
