/*
 * Reads and writes logging settings held as child elements of one Configuration section in the
 * logging XML file. Edits stay in memory until SaveUpdates writes the whole file. Missing settings
 * read as empty strings and are created on their first write.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	[Guid("89a81b02-c2e0-3078-8918-246fa90f8a1e")]
	public class LoggingOptions: ILoggingOptions
	{
		// configuration node reference
		protected XmlNode confNode;
		// our Xml parser
		protected XmlDocument doc;
		
		// config file
		protected string loggingFile = @"\toolcfg_logging.xml";
		

        public LoggingOptions() 
		{
			try
			{
				loggingFile = Config.DataFolder + loggingFile;
				doc = new XmlDocument();
				doc.Load( loggingFile );
				
				// Every property name below is an XPath evaluated relative to this section node.
				confNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"LoggingOptions\"]");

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
				XmlNode returnNode = confNode.SelectSingleNode( name );

				// if the result is null, it is a (possible) error in the code, but return empty
				// string in order to not crash the app
				if( null == returnNode )
				{
					return "";
				}
			
				return returnNode.InnerText;
			}catch( Exception e )
			{
				// Any exception, including a null section node after a failed load, is logged with
				// the property name, and the value reads as an empty string.
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Property=" + name + 
					"; Exception caught: " + e.Message );
			}
			return "";
		}

		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode returnNode = confNode.SelectSingleNode( name );

				// A missing setting is created as an element holding an empty CDATA child, so the
				// assignment below always finds a first child to write into.
				if( null == returnNode )
				{
					returnNode = doc.CreateElement( name );
					XmlCDataSection tmpCData = doc.CreateCDataSection("");
					returnNode.AppendChild( tmpCData );
					confNode.AppendChild( returnNode );
				}
				if( null == returnNode.FirstChild )
				{
					returnNode.AppendChild( doc.CreateCDataSection("") );
				}
				returnNode.ChildNodes[0].InnerText = val;
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Property=" + name +
					"; Val=" + val + "; Exception caught: " + e.Message );
			}
		}

		/// <summary>
		/// 0 means the file was saved; -1 means the failure was logged.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save( loggingFile );
				return 0;
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			return -1;
		}
	}
}
