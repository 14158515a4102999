/*
 * Stores monitoring settings as child elements of the MonitoringOptions section of their own XML
 * file, using the same get, create-on-set and save pattern as the logging options. Each instance
 * works on its own loaded copy, and only SaveUpdates writes changes to disk.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	[Guid("4a0d2597-e88c-3463-bf21-8686e8e02858")]
	public class MonitoringOptions: IMonitoringOptions
	{
		// configuration node reference
		protected XmlNode nodeConf;
		// our Xml parser
		protected XmlDocument doc;
		
		// config file
		protected string monitorFile = @"\toolcfg_monitoringoptions.xml";
		

        public MonitoringOptions() 
		{
			try
			{
				monitorFile = Config.DataFolder + monitorFile;
				doc = new XmlDocument();
				doc.Load( monitorFile );
				
				// Property names given to the methods below are XPath expressions resolved from
				// this node.
				nodeConf = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"MonitoringOptions\"]");

			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_HIGH, "Exiting..." );
		}		

		public string GetProperty( string name )
		{
			try
			{
				XmlNode returnNode = nodeConf.SelectSingleNode( name );

				// if the result is null, it is a (possible) error in the code, but return empty
				// string in order to not crash the app
				if( null == returnNode )
				{
					return "";
				}
			
				return returnNode.InnerText;
			}catch( Exception e )
			{
				// Exceptions, such as a null section after a failed load or an invalid XPath name,
				// are logged, and the value reads as an empty string.
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Name=" + name + 
					"; Exception caught: " + e.Message );
			}
			return "";
		}

		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode returnNode = nodeConf.SelectSingleNode( name );

				// An absent setting gets a new element with an empty CDATA child, so the value
				// below always has a first child to land in.
				if( null == returnNode )
				{
					returnNode = doc.CreateElement( name );
					XmlCDataSection tmpCData = doc.CreateCDataSection("");
					returnNode.AppendChild( tmpCData );
					nodeConf.AppendChild( returnNode );
				}
				if( null == returnNode.FirstChild )
				{
					returnNode.AppendChild( doc.CreateCDataSection("") );
				}
				returnNode.ChildNodes[0].InnerText = val;
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Name=" + name +
					"; Val=" + val + "; Exception caught: " + e.Message );
			}
		}

		/// <summary>
		/// Return value 0 means saved, and -1 means the exception was logged instead.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save( monitorFile );
				return 0;
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			return -1;
		}
	}
}
