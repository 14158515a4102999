/*
 * Serves localized strings from a module strings XML file. SetModule picks a module element by id,
 * GetString looks an id up inside it and falls back to the "General" module, and GetFormatedString
 * passes the result through string.Format. SetModule must run before any lookup.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	[Guid("6a6b3b73-5dbd-3b7a-831e-76033eb43454")]
	public class ResStrings: IResStrings
	{
		protected string module;
		protected XmlDocument doc;
		/// <summary>
		/// Module element chosen by the last SetModule call; if the id was not found it is null,
		/// lookups then throw, and the catch returns an empty string.
		/// </summary>
		protected XmlNode moduleNode;

        public ResStrings() 
		{
			try
			{
				doc = new XmlDocument();
				doc.Load( Config.ModuleStringsFile );
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_HIGH, "Exiting..." );
		}

		public void SetModule(string module)
		{
			try
			{
				string query = "modulestrings/module[@id=\""+ module +"\"]";
				moduleNode = doc.SelectSingleNode( query );
				this.module = module;
			}
			catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "module=" + module + "; Exception caught: " + e.Message );
			}
		}

		public string GetFormatedString(string id, params object[] args)
		{
			try
			{
				// When the format string and args do not match, string.Format throws, and an empty
				// string is returned after logging.
				string formatStr = GetString( id );
				return string.Format( formatStr, args );
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "id=" + id + "; Exception caught: " + e.Message );
			}
			return "";
		}

		public string GetString(string id)
		{
			try
			{
				string query = "string[@id=\""+ id +"\"]";
				XmlNode resNode = moduleNode.SelectSingleNode( query );
				if( null == resNode ) {
					// General is the end of the fallback chain, which also stops the recursive
					// call below from repeating.
					if( "General" == module ) {	// if it is not also general, return empty string
						return "";
					}
					// The current module is saved and restored around the fallback, so the
					// caller's module choice is unchanged after a General lookup.
					string remModule = module;
					SetModule( "General" );
					string res = GetString( id );
					SetModule( remModule );
					return res;
				}
				return resNode.InnerText;
			}
			catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "id=" + id + "; Exception caught: " + e.Message );
			}
			return "";
		}
	}
}
