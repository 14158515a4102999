/*
 * Serves text strings from the file named by Config.ModuleStringsFile, grouped by module.
 * SetModule selects the current module node, GetString searches it and falls back to the General
 * module, and GetFormatedString fills placeholders in the text found. SetModule must run before
 * any lookup, since lookups read moduleNode.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;

namespace nsmcrmi
{
	[Guid("6a6b3b73-5dbd-3b7a-831e-76033eb43454")]
	public class ResStrings : IResStrings
	{
		protected string module;
		protected XmlDocument doc;
		protected XmlNode moduleNode;

		public ResStrings()
		{
			try
			{
				doc = new XmlDocument();
				doc.Load(Config.ModuleStringsFile);
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info,"Exiting...");
		}

		/// <summary>
		/// The id is placed inside double quotes in the query. If the query throws, the error is
		/// logged and both fields keep their earlier values; an unknown id still sets module but
		/// leaves moduleNode null.
		/// </summary>
		public void SetModule(string module)
		{
			try
			{
				string strQuery = "modulestrings/module[@id=\"" + 
					module +
					"\"]";
				moduleNode = doc.SelectSingleNode(strQuery);
				this.module = module;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"module=" + module + "; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// For example, a stored text "{0} of {1}" with arguments 3 and 5 gives "3 of 5". A missing
		/// id formats as "", and a format error, such as {2} with two arguments, is logged and
		/// gives "".
		/// </summary>
		public string GetFormatedString(string id, params object[] args) 
		{
			string strRetFormat;
			string strAux;
			
			try
			{
				strRetFormat = GetString(id);
				strAux = string.Format(strRetFormat, args);
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"id=" + id + "; Exception caught: " + e.Message);
				strAux = "";
			}

			return strAux;
		}

		public string GetString(string id)
		{
			string strRet;

			try
			{
				string strQuery = "string[@id=\"" + 
					id +
					"\"]";
				// When moduleNode is null this call throws, and the catch returns "" without
				// trying General.
				XmlNode node = moduleNode.SelectSingleNode(strQuery);
				if(node == null)
				{
					// General is the last resort, so the recursion stops after one fallback level.
					if("General" == this.module)
						return "";

					// The current module is saved and restored around the fallback, so later calls
					// search it first again; e.g. an id missing from "Alerts" but present in
					// General returns General's text, and the module is "Alerts" once more.
					string strAux = this.module;
					SetModule("General");
					string strRetStringId = GetString(id);
					SetModule(strAux);
					return strRetStringId;
				}

				strRet = node.InnerText;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"id=" + id + "; Exception caught: " + e.Message);
				strRet = "";
			}

			return strRet;
		}
	}
}
