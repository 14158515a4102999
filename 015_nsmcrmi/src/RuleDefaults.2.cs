/*
 * Reads and edits the default rule settings in toolcfg_confdefaults.xml in the data folder. The
 * constructor loads the document and points curNode at the first Rule under the DefaultCheck
 * section. Every other method works on that node, and none of them moves it. Properties are child
 * elements, which may be nested under group elements that carry their settings as attributes.
 * Changes stay in memory until SaveUpdates writes the file.
 */
namespace nsmcrmi
{
	using System;
	using System.Xml ;
	using GarreNo ;
	using System.Runtime.InteropServices ;

	[Guid("04a413ae-3608-35c5-850b-f82c0799d7ad")]
    public class RuleDefaults
	{
		protected System.Xml.XmlNodeList nodes ;
		protected System.Xml.XmlNode curNode ;
		protected System.Xml.XmlDocument doc ;
		
		// file
		protected string ruleDefaultsFile = "\\toolcfg_confdefaults.xml";

		public RuleDefaults()
		{
			try
			{
				ruleDefaultsFile = Config.DataFolder + ruleDefaultsFile;
				doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load( ruleDefaultsFile );

				string myPath = "NSMConfiguration/Configuration[@Section=\"DefaultCheck\"]/Rules/Rule" ;
				nodes = doc.SelectNodes( myPath );
				curNode = nodes[0];
			}
			catch( Exception e )
			{
				GFILog.LogEntry( GFILogType.Error , "Exception caught: " + e.Message ) ;		
			}
			GFILog.LogEntry(GFILogType.MethodExits, "Exiting...");		
		}
		/// <summary>
		/// Tries a direct child first, then a child of any child element, so a property stored
		/// under a group is found without naming the group; with no match it returns "".
		/// </summary>
		public string GetRuleProperty( string name ) 
		{
			System.Xml.XmlNode chld = curNode.SelectSingleNode( name );
			if( null == chld )
			{
				chld = curNode.SelectSingleNode( "*/" + name );
				if( null == chld )
					return "" ;
				else
					return chld.InnerText ;
			}
			else
				return chld.InnerText ;

		}
		/// <summary>
		/// An empty group writes a direct child of the rule, and otherwise the value goes under
		/// group/name. A missing group is created with inherited="1", and a missing property gets
		/// an empty CDATA section whose text then receives val.
		/// </summary>
		public void SetRuleProperty( string group , string name , string val ) 
		{
			System.Xml.XmlNode chld ;

			if( "" == group )
				chld = curNode.SelectSingleNode( name );
			else
				chld = curNode.SelectSingleNode( group + "/" + name );

			if( null == chld )
			{
				// no group... so just add on the same level
				if( "" == group )
				{
					chld = doc.CreateElement( name );
					System.Xml.XmlCDataSection cdata = doc.CreateCDataSection( "");
					chld.AppendChild(cdata);
					curNode.AppendChild( chld );
				}
				else
				{
					// otherwise if the group doesn't exist, create it with inherited attribute "1"
					System.Xml.XmlNode myGroup = curNode.SelectSingleNode( group );
					if( null == myGroup )
					{
						myGroup = doc.CreateElement( group );
						System.Xml.XmlAttribute att = doc.CreateAttribute("inherited");
						att.InnerText = "1";
						myGroup.Attributes.Append(att);

						curNode.AppendChild( myGroup );
					}

					chld = doc.CreateElement( name );
					System.Xml.XmlCDataSection cdata = doc.CreateCDataSection( "");
					chld.AppendChild(cdata);
					myGroup.AppendChild( chld );
				}
			}
			
			chld.ChildNodes[0].InnerText = val ;
		}

		/// <summary>
		/// No exception is caught here, so a failed save throws, and 0 is the only value returned.
		/// </summary>
		public long SaveUpdates() 
		{
			doc.Save( ruleDefaultsFile );
			return 0;
		}

		public string GetGroupProperty( string group , string property ) 
		{
			System.Xml.XmlNode myGroup = curNode.SelectSingleNode( group );
			if( null == myGroup )
				return "";
			else
			{
				System.Xml.XmlAttribute att = myGroup.Attributes[property];
				if( null == att )
					return "" ;
				else
					return att.InnerText ;
			}
				
		}

		/// <summary>
		/// A group created here gets no inherited attribute; only the named attribute is added or
		/// overwritten.
		/// </summary>
		public void SetGroupProperty( string group , string property , string val ) 
		{
			System.Xml.XmlNode myGroup = curNode.SelectSingleNode( group );
			if( null == myGroup )
			{
				myGroup = doc.CreateElement( group );
				curNode.AppendChild( myGroup );
			}

			System.Xml.XmlAttribute att = myGroup.Attributes[property];
			if( null == att )
			{
				att = doc.CreateAttribute(property) ;
				myGroup.Attributes.Append(att);
			}

			att.InnerText = val ;
		}

	}
}
