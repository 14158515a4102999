using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
 
namespace ImportExp
{
	// provides methods for exporting monitoring check data from N.S.M.
	public class Export
	{
  		private OnStatusDelegate m_Status;
  		/// <summary>
		/// event for callback on progress
		/// </summary>
  		public event OnStatusDelegate OnStatus 
		{
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add 
				{ m_Status = (OnStatusDelegate)System.Delegate.Combine(m_Status, value); }
    			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
				remove 
				{ m_Status = (OnStatusDelegate)System.Delegate.Remove(m_Status, value); }
  		}
  		
		/// <summary>
		/// fires callback events
		/// </summary>
		/// <param name="status">% complete indicator</param>
  		private void SetStatus(int status)
  		{
    			if (m_Status != null)
      			m_Status(status);
  		}
  	
		/// <summary>
		/// exports monitoring check data from the configuration files and the dta file
		/// and writes a xml file containing this information 
		/// </summary>
		/// <param name="sourceFolder">the path for the location of the files</param>
		/// <param name="destinationFile">the fullname to which the export should be writen to</param>
		/// <returns>0 if sucess, error codes otherwise</returns>
  		public int ExportData(string sourceFolder, string destinationFile)
  		{
    			Trace.WriteLine("ExportData >>");

    			int ret = 0;

    			try
    			{
      				if (!Directory.Exists(sourceFolder))
      					ret = Constants.RET_SOURCE_FOLDER_MISSING;
      				else
      				{
      				string exportData = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><nsmexport>";
				ret = ExportFolders(sourceFolder, ref exportData);
				
				SetStatus(10);					
			      	ret = ((ret == 0)?ExportChecks(sourceFolder, ref exportData):ret);
		      		SetStatus(20);
		        	ret = ((ret == 0)?ExportAlertingOptions(sourceFolder, ref exportData):ret);
			        SetStatus(30);
			        ret = ((ret == 0)?ExportMonitoringOptions(sourceFolder, ref exportData):ret);
			        SetStatus(40);		        	
			        ret = ((ret == 0)?ExportRemoteMonitoringOptions(sourceFolder, ref exportData):ret);
			        SetStatus(50);
			        ret = ((ret == 0)?ExportSMSProviders(sourceFolder, ref exportData):ret);
			        SetStatus(60);
			        ret = ((ret == 0)?ExportLandetroComms(sourceFolder, ref exportData):ret);
			        SetStatus(70);
			        ret = ((ret == 0)?ExportUsersAndGroups(sourceFolder, ref exportData):ret);
			        SetStatus(80);
			        ret = ((ret == 0)?ExportLogging(sourceFolder, ref exportData):ret);
			        SetStatus(90);
			        ret = ((ret == 0)?ExportDtaFile(sourceFolder, ref exportData):ret);
				
      				exportData += "</nsmexport>";
      				XmlDocument xDoc = new XmlDocument();
      				xDoc.LoadXml(exportData);
      				xDoc.Save(destinationFile);
      				SetStatus(100);      				
      				}
    			}
    			catch (Exception e)
    			{
      				Trace.WriteLine("ExportData << " + e.Message);
      				ret = Constants.RET_EXCEPTION;
    			}

    			Trace.WriteLine("ExportData << " + ret.ToString());
    			return ret;
  		}
     
		/// <summary>
		/// exports folders information from toolcfg_folders.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportFolders(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.FoldersFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}
		
		/// <summary>
		/// exports monitoring checks information from toolcfg_rules.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportChecks(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.ChecksFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}
		
		/// <summary>
		/// exports alerting options information from toolcfg_alertingoptions.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportAlertingOptions(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.AlertingOptionsFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}

		/// <summary>
		/// exports monitoring options information from toolcfg_monitoringoptions.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportMonitoringOptions(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.MonitoringOptionsFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}

		/// <summary>
		/// exports remote monitoring information from toolcfg_remotemonitoringoptions.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportRemoteMonitoringOptions(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.RemotemonitoringOptionsFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}

		/// <summary>
		/// exports SMS providers information from toolcfg_smsproviders.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportSMSProviders(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.SMSProvidersFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}
		
		/// <summary>
		/// exports Landetro comms information from toolcfg_gficomms.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportLandetroComms(string sourceFolder, ref string exportXml)
		{
			try
			{
				if (File.Exists(sourceFolder + Constants.LandetroCommsFileName))
				{
					XmlDocument xDoc = new XmlDocument();
					xDoc.Load(sourceFolder + Constants.LandetroCommsFileName);
					XmlNode xNode = xDoc.SelectSingleNode("gficomms");
					exportXml += "<Configuration Section=\"LandetroComms\">";
					exportXml += xNode.OuterXml;
					exportXml += "</Configuration>";
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("ExportXML throw XMLException: " + e.Message);
		   		return Constants.RET_FAIL_OPEN_FILE;
			}
					
			return Constants.RET_SUCCESS;
		}		
		
		/// <summary>
		/// exports usersandgroups information from toolcfg_usersandgroups.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportUsersAndGroups(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.UsersAndGroupsFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}		
		
		/// <summary>
		/// exports logging options information from toolcfg_logging.xml in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing files</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, 1 otherwise</returns>
		private int ExportLogging(string sourceFolder, ref string exportXml)
		{
			if (ExportXML(sourceFolder + Constants.LoggingFileName, ref exportXml))
				return Constants.RET_SUCCESS;
			return Constants.RET_FAIL_OPEN_FILE;
		}
		/// <summary>
		/// exports base64 encoded string from nsm.dta file in a pre-defined string format
		/// </summary>
		/// <param name="sourceFolder">the path of the folder containing dta file</param>
		/// <param name="exportXML">the destination string to which the exported information is 
		/// appended to</param>
		/// <returns>0 if successful, error codes otherwise</returns>		
		private int ExportDtaFile(string sourceFolder, ref string exportXml)
		{
			string data = "";
			int ret = 0;
			
			ret = GetEncodedString(sourceFolder + Constants.DtaFileName, ref data);
			
			exportXml += "<Configuration Section=\"dta\">";
			exportXml += data;
			exportXml += "</Configuration>";
			
			return ret;
		}
		
		/// <summary>
		/// Concatenates the OuterXML of the configuration node of a file to the exportXml string
		/// that will be returned by ExportData
		/// </summary>
		/// <param name="fileName">the filename from within we need to gather the information</param>
		/// <param name="exportXml">the information to which the new information is appended to</param>
		/// <returns>true in case of successful operation, false otherwise</returns>
		private bool ExportXML(string fileName, ref string exportXml)
		{
			try
			{			
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(fileName);				
				XmlNode xNode = xDoc.SelectSingleNode("NSMConfiguration/Configuration");
				exportXml += xNode.OuterXml;
			}
			catch (Exception e)
			{
				Trace.WriteLine("ExportXML throw XMLException: " + e.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Reads a file and returns the base64 encoded string of the file
		/// </summary>
		/// <param name="fileName">source file name</param>
		/// <param name="data">destination string</param>
		/// <returns>0 in case of successful operation, error codes otherwise</returns>
		private int GetEncodedString(string fileName, ref string data)
		{
			FileStream fs;
			byte[] binaryData;
			try
			{
				fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				binaryData = new byte[fs.Length];
				long bytesRead = fs.Read(binaryData, 0, (int)fs.Length);
				fs.Close();
			}
			catch (Exception e)
			{
				Trace.WriteLine("GetEncodedString throw XMLException: " + e.Message);
				return Constants.RET_FAIL_OPEN_FILE;
			}
			
			try
			{
				data = Convert.ToBase64String(binaryData, 0, binaryData.Length);
			}
			catch (ArgumentNullException)
			{
				return Constants.RET_EXCEPTION;
			}
			return Constants.RET_SUCCESS;
		}
	}	
} 
