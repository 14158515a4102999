/*
 * Moves an exported configuration into a local installation. ImportData reads one exported XML
 * document and writes each section out as a separate configuration file under the destination's
 * Data folder. It also records folders and checks in an OLE DB database, keyed by this machine's
 * computer id. The source document, the open connection and the license key live in fields, so
 * OpenSourceXml, OpenConnectionToDatabase and LoadLicense must run before the section importers
 * that read them. ImportTables copies action and status-change history from another database,
 * RewriteFoldersAndChecksToDb refills folder and check rows from already written files, and
 * ClearDatabase removes this computer's rows.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ImportExp
{
	/// <summary>
	/// Summary description for Import.
	/// </summary>
	public class Import
	{
		/// <summary>
		/// Parsed export set by OpenSourceXml; the section importers and GetFolderTargetHost query
		/// it, so it must be loaded before any of them runs.
		/// </summary>
		private XmlDocument _xmlDocSource = null;
		/// <summary>
		/// Shared destination connection, opened by OpenConnectionToDatabase or
		/// RewriteFoldersAndChecksToDb and closed by CloseConnectionToDatabase; the folder, check
		/// and computer-id helpers all run their commands on it.
		/// </summary>
		private OleDbConnection _dbConnection = null;

		/// <summary>
		/// Set by LoadLicense, either from the licensing file or to the literal "evaluation", and
		/// passed to LicenseCheck.ProcessDataEx by ImportFolders and ImportChecks.
		/// </summary>
		private string _LicenseKey = null;

		/// <summary>
		/// Backing multicast delegate for OnStatus; null until a handler is added.
		/// </summary>
		private OnStatusDelegate _onStatus;

		public Import()
		{
		}

		public event OnStatusDelegate OnStatus
		{
			// Add and remove are synchronized on the instance, so two threads subscribing at once
			// cannot lose one of the combined delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_onStatus = (OnStatusDelegate) Delegate.Combine(_onStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_onStatus = (OnStatusDelegate) Delegate.Remove(_onStatus, value);
			}
		}
		
		/// <summary>
		/// Raises OnStatus with a progress value; ImportData sends 10 through 90 in steps of ten
		/// and then 100. With no subscribers it does nothing.
		/// </summary>
		private void SetStatus(int status)
		{			
			if(_onStatus != null)
				_onStatus(status);
		}

		/// <summary>
		/// Deletes this computer's rows from six tables, each filtered by the id GetComputerId
		/// returns for the machine name. On success the result is the code from opening the
		/// connection; any exception turns it into Constants.ERROR_EXCEPTION.
		/// </summary>
		public int ClearDatabase(string destinationFolder)
		{
			Trace.WriteLine("ClearDatabase >>");
			int nRes = 0;

			try
			{
				nRes = OpenConnectionToDatabase(destinationFolder);

				// The id is an integer, so appending it to the SQL text gives, for id 3, DELETE
				// FROM CHECKS WHERE COMPUTERID = 3.
				int nComputerID = GetComputerId(_dbConnection);

				OleDbCommand com = new OleDbCommand("", _dbConnection);
        

				com.CommandText = "DELETE FROM CHECKS WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();

				com.CommandText = "DELETE FROM FOLDERS WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();

				com.CommandText = "DELETE FROM ACTIONS WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();
				
				com.CommandText = "DELETE FROM [STATISTICS] WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();
				
				com.CommandText = "DELETE FROM STATUSCHANGES WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();

				com.CommandText = "DELETE FROM SERVICESTATE WHERE COMPUTERID = " + nComputerID;
				com.ExecuteNonQuery();
				CloseConnectionToDatabase();
			}
			catch(Exception e)
			{
				Trace.WriteLine("ClearDatabase " + e.Message);
				nRes = Constants.ERROR_EXCEPTION;
			}

			Trace.WriteLine("ClearDatabase <<");
			return nRes;
		}


		/// <summary>
		/// Runs the full import in a fixed order: load the export, open the destination, clear this
		/// computer's folders and checks, read the license, then write each section file. Returns 0
		/// on success, the first non-zero step code otherwise, or Constants.ERROR_EXCEPTION when
		/// something throws.
		/// </summary>
		public int ImportData(string sourceFile, string destinationFolder)
		{
			Trace.WriteLine("ImportData >>");
			int nRes = 0;

			try
			{
				nRes = OpenSourceXml(sourceFile);

				// If the export cannot be loaded, no connection is opened and nothing else runs.
				if(nRes == 0)
					nRes = OpenConnectionToDatabase(destinationFolder);

				if(nRes == 0)
				{
					// Clearing comes before folders and checks are inserted again further down, so
					// the new rows replace this computer's old ones. LoadLicense runs next because
					// ImportFolders and ImportChecks read _LicenseKey.
					ClearTables();

					// Load License
					LoadLicense(destinationFolder + "\\Data\\toolcfg_licensing.xml");
					
					SetStatus(10);

					// Each ternary keeps an earlier failure: once nRes is non-zero, the remaining
					// option steps are not called. Example: if ImportMonitoringOptions returns
					// ERROR_IMPORT_OPTIONS, the remote monitoring, SMS, users, logging and
					// LandetroComms files are left untouched.
					nRes = (nRes == 0) ? ImportAlertingOptions(destinationFolder + "\\Data\\toolcfg_alertingoptions.xml") : nRes;
					
					SetStatus(20);

					nRes = (nRes == 0) ? ImportMonitoringOptions(destinationFolder + "\\Data\\toolcfg_monitoringoptions.xml") : nRes;

					SetStatus(30);
					
					nRes = (nRes == 0) ? ImportRemoteMonitoringOptions(destinationFolder + "\\Data\\toolcfg_remotemonitoringoptions.xml") : nRes;
					
					SetStatus(40);

					nRes = (nRes == 0) ? ImportSmsProviders(destinationFolder + "\\Data\\toolcfg_smsproviders.xml") : nRes;
					
					SetStatus(50);

					nRes = (nRes == 0) ? ImportUsersAndGroups(destinationFolder + "\\Data\\toolcfg_usersandgroups.xml") : nRes;
					
					SetStatus(60);

					nRes = (nRes == 0) ? ImportLoggingOptions(destinationFolder + "\\Data\\toolcfg_logging.xml") : nRes;
				
					SetStatus(70);

					// Unlike the other option sections, LandetroComms is written without a
					// wrapping root element.
					nRes = (nRes == 0) ? ImportLandetroComms(destinationFolder + "\\Data\\toolcfg_gficomms.xml") : nRes;
					
					SetStatus(80);

					// Folders, checks and dta run even after an earlier failure. The first
					// failure is the returned code.
					int nStep = ImportFolders(destinationFolder + "\\Data\\toolcfg_folders.xml");
					nRes = (nRes == 0) ? nStep : nRes;

					SetStatus(90);
					
					nStep = ImportChecks(destinationFolder + "\\Data\\toolcfg_rules.xml");
					nRes = (nRes == 0) ? nStep : nRes;
					
					// import the dta - Databse Tool Alerting isnt required for version 70c, but there
					// may be some MSM alerting setup in the dta that is required here
					nStep = ImportDta( destinationFolder + "\\Data\\nsm.dta" );
					nRes = (nRes == 0) ? nStep : nRes;

					// Closed only on this path; if an earlier step throws, the catch below runs
					// and SetStatus(100) is not sent.
					CloseConnectionToDatabase();			

					SetStatus(100);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("ImportData " + e.Message);
				nRes = Constants.ERROR_EXCEPTION;
			}

			Trace.WriteLine("ImportData << " + nRes);
			return nRes;
		}



		/// <summary>
		/// Reads the LicenseKey node from the destination's licensing file. A missing file,
		/// unreadable XML or absent node all end in the literal key "evaluation", so _LicenseKey is
		/// never null after this call.
		/// </summary>
		private void LoadLicense(string licenseKeyFile)
		{
			try
			{
				XmlDocument xmlLicense = new XmlDocument();
				// A null resolver stops Load from fetching external DTDs or entities; the other
				// document loads below set it the same way.
				xmlLicense.XmlResolver = null;

				xmlLicense.Load(licenseKeyFile);

				XmlNode licenseNode = xmlLicense.SelectSingleNode("NSMConfiguration/Configuration/LicenseKey");

				if(licenseNode != null)
				{
					_LicenseKey = licenseNode.InnerText;
					Trace.WriteLine("LoadLicense The license key was read from file: " + licenseKeyFile);
					return;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("LoadLicense Exception " + e.Message);
			}

			Trace.WriteLine("LoadLicense Error loading license. Evaluation will be used.");

			_LicenseKey = "evaluation";
		}

		/// <summary>
		/// Creates a fresh _xmlDocSource on each call. When loading fails it returns
		/// ERROR_OPEN_XML_FILE, and ImportData then stops.
		/// </summary>
		private int OpenSourceXml(string sourceFile)
		{
			_xmlDocSource = new XmlDocument();
			_xmlDocSource.XmlResolver = null;

			try
			{
				_xmlDocSource.Load(sourceFile);
			}
			catch(Exception e)
			{
				Trace.WriteLine("ImportData (SourceFile=" + sourceFile + ") Exception: " + e.Message);
				return Constants.ERROR_OPEN_XML_FILE;
			}

			return Constants.SUCCESS;
		}

		/// <summary>
		/// Gets the connection string stored in Data\nsmdatabase.dta under the destination folder
		/// through DatabaseUtils.LoadConnectionString. That call sits outside the try, so its
		/// exceptions reach the caller's catch instead of becoming ERROR_OPEN_DATABASE_FILE.
		/// </summary>
		private int OpenConnectionToDatabase(string destinationFolder)
		{
			string connectionString = DatabaseUtils.LoadConnectionString(destinationFolder + "\\Data\\nsmdatabase.dta");

			try
			{
				// The new connection replaces _dbConnection even when Open then fails.
				_dbConnection = new OleDbConnection(connectionString);
				_dbConnection.Open();
			}
			catch(Exception e)
			{
				Trace.WriteLine("OpenConnectionToDatabase Exception: " + e.Message);
				return Constants.ERROR_OPEN_DATABASE_FILE;
			}

			return Constants.SUCCESS;
		}

		private void CloseConnectionToDatabase()
		{
			// Does nothing if no connection has been created yet.
			if(_dbConnection != null)
				_dbConnection.Close();

		}

		// Deletes the checks and folders of this computer
		private void ClearTables()
		{
			// Exceptions are only logged, so a failed delete does not stop ImportData or
			// RewriteFoldersAndChecksToDb.
			try
			{
				int nComputerID = GetComputerId(_dbConnection);
				OleDbCommand command = new OleDbCommand("", _dbConnection);			

				command.CommandText = "DELETE FROM CHECKS WHERE COMPUTERID = " + nComputerID;
				command.ExecuteNonQuery();

				command.CommandText = "DELETE FROM FOLDERS WHERE COMPUTERID = " + nComputerID;
				command.ExecuteNonQuery();

			}
			catch(Exception e)
			{
				Trace.WriteLine("ClearTables Exception: " + e.Message);
			}
		}

		/// <summary>
		/// Wraps the export's Folders section in a version 6 root, reshapes the folders in that
		/// copy and saves it to destinationFile, then inserts the source folders into the database.
		/// Returns INCOMPLETE_DATA_SOURCE when the section is missing, and ERROR_CAN_T_SAVED_XML
		/// when building or saving the file throws.
		/// </summary>
		private int ImportFolders(string destinationFile)
		{
			XmlNode folders	= _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"Folders\"]");
		
			if(folders != null)
			{
				Trace.WriteLine("ImportFolders Make the xml file...");

				string bareFoldersXml = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>"+
				"<NSMConfiguration Version=\"6\">";

				// OuterXml keeps the Configuration element with its Section attribute, which the
				// XPath in BuildNewFolderName and GetParentFolderProperty matches.
				bareFoldersXml += folders.OuterXml;

				bareFoldersXml +="</NSMConfiguration>";

				Trace.WriteLine("ImportFolders Save the folders xml file...");

				try
				{	
					int nRes = 0;
					int nLicenseEval = 0;
					int nDaysLeft = 0;
					int nIpsLeft = 0;
					int nEdition = 0;
		
					bool limitedLicense = false;
	
					// A key that fails validation leaves limitedLicense false, so hierarchies are
					// still flattened. Only a valid key with a non-zero edition keeps them as they
					// are.
					nRes = LicenseCheck.ProcessDataEx(_LicenseKey, ref nLicenseEval, ref nDaysLeft, ref nIpsLeft, ref nEdition);

					if(nRes == Constants.LICENSE_KEY_VALID)
					{
						limitedLicense = (nEdition != 0);
					}
					
					XmlDocument xmlDoc = new XmlDocument();

					xmlDoc.LoadXml(bareFoldersXml);

					// Maps folder id to its combined name; filled in the first pass and read in
					// the second.
					Hashtable parentFolders = new Hashtable();

					XmlNodeList arFolders = xmlDoc.SelectNodes("NSMConfiguration/Configuration/Folders/Folder");

					// First pass: computes combined names and resolves inherited values while the
					// parentid chains are still intact. The second pass resets parentid to 0, so
					// merging the two passes would cut the chains that BuildNewFolderName and
					// GetParentFolderProperty walk.
					foreach(XmlNode folder in arFolders)
					{
						if(limitedLicense == false)
						{
							// 7.5sp2 Fix for multiple parents per folder in Export
							if((folder.Attributes["parentid"] != null) && (folder.Attributes["parentid"].InnerText != "0"))
							{
								XmlNode folderName = folder.SelectSingleNode("Name");
								
								string folderId = folder.Attributes["id"].InnerText;

								// Build full name by parent names + name
								parentFolders[folderId] = BuildNewFolderName(xmlDoc, folderId);

								// Resolve the inherited properties from the parents
								foreach (XmlNode inheritedCategory in folder.ChildNodes)
								{
									// A category marked inherited="1" that has child elements gets
									// each child's text replaced by the value found up the parent
									// chain. The flattened folder then carries concrete values
									// instead of pointing to a parent it no longer has.
									bool inherited = (inheritedCategory.Attributes["inherited"]   != null) && 
													 (inheritedCategory.Attributes["inherited"].InnerText == "1");

									if((inherited == true) && (inheritedCategory.ChildNodes.Count > 0))
									{
										foreach (XmlNode property in inheritedCategory.ChildNodes)
										property.InnerText = GetParentFolderProperty(xmlDoc, folder.Attributes["parentid"].InnerText, inheritedCategory.Name, property.Name);
									}
								}
							}
						}
					}

					// Second pass: every folder ends up with a parentid attribute. Under an
					// unlimited license, each non-root folder becomes a root named by its full
					// path.
					foreach(XmlNode folder in arFolders)
					{
						// 7.6 with this license cant export groups and subgroups
						if(folder.Attributes["parentid"] == null)
						{	
							// Be sure that all root groups have a parentid
							XmlAttribute parentAttr = xmlDoc.CreateAttribute("parentid");

							// RewriteFoldersAndChecksToDb later reads parentid on every folder of
							// the saved file; adding it here to root folders that lack it makes
							// that read succeed.
							folder.Attributes.Append(parentAttr);
						
							parentAttr.InnerText = "0";
						}
						else if((limitedLicense == false) && (folder.Attributes["parentid"].InnerText != "0"))
						{
							// Reset parentid
							folder.Attributes["parentid"].InnerText = "0";

							// Change Name to show hierarchy
							string folderId = folder.Attributes["id"].InnerText;

							// Hashtable returns null for an id that has no stored combined name,
							// and the folder's Name is then left unchanged.
							if(parentFolders[folderId] != null)
							{
								XmlNode folderName = folder.SelectSingleNode("Name");
								folderName.InnerText = parentFolders[folderId].ToString();
							}
						}
					}

					// Only this file receives the flattened tree.
					xmlDoc.Save(destinationFile);
				}
				catch(Exception e)
				{
					Trace.WriteLine("ImportFolders (DestinationFile=" + destinationFile + ") Exception: " + e.Message);
					return Constants.ERROR_CAN_T_SAVED_XML;
				}

				Trace.WriteLine("ImportFolders Clear folders table...");
				
				// The rows come from the source section, not from xmlDoc, so the database keeps
				// the original ids, parentids and names. This call is outside the try above; an
				// exception here reaches ImportData's catch and becomes ERROR_EXCEPTION.
				ImportFoldersInDatabase(folders);
			}
			else
			{
				Trace.WriteLine("ImportFolders Source xml doesn't contain folders information");
				return Constants.INCOMPLETE_DATA_SOURCE;
			}

			Trace.WriteLine("ImportFolders Success.");
			return Constants.SUCCESS;
		}

		/// <summary>
		/// Builds a folder's name from its ancestors' names joined with underscores. It recurses
		/// through parentid until an id has no matching folder, which is normally id "0". Example:
		/// folder 7 "Web" sits under folder 2 "Servers", whose parentid is 0. The call for 0
		/// returns "", folder 2 gives "Servers", and folder 7 gives "Servers_Web". A missing folder
		/// or Name element gives "".
		/// </summary>
		private string BuildNewFolderName(XmlDocument xmlFoldersDocument, string id)
		{
			XmlNode folder = xmlFoldersDocument.SelectSingleNode("/NSMConfiguration/Configuration[@Section=\"Folders\"]/Folders/Folder[@id=\"" + id + "\"]");

			if(folder == null)
				return "";

			XmlNode folderName = folder.SelectSingleNode("Name");

			if(folderName == null)
				return "";

			string parentId   = (folder.Attributes["parentid"] != null) ? folder.Attributes["parentid"].InnerText : "0";
			string folderNameValue = folderName.InnerText;

			string parentFolders  = BuildNewFolderName(xmlFoldersDocument, parentId);

			return (parentFolders.Length > 0) ? parentFolders + "_" + folderNameValue : folderNameValue;
		}


		/// <summary>
		/// Returns the text of categoryName/propertyName on folder id. While that category is
		/// marked inherited="1" and parentid is not 0, it climbs to the parent. A root folder whose
		/// category is inherited returns its own text. A missing folder or property, or any
		/// exception, yields "".
		/// </summary>
		private string GetParentFolderProperty(XmlDocument xmlFoldersDocument, string id, string categoryName, string propertyName)
		{
			try
			{
				XmlNode folder = xmlFoldersDocument.SelectSingleNode("/NSMConfiguration/Configuration[@Section=\"Folders\"]/Folders/Folder[@id=\"" + id + "\"]");

				if(folder == null)
					return "";

				XmlNode property = folder.SelectSingleNode(categoryName + "/" + propertyName);

				if(property == null)
					return "";

				if((property.ParentNode.Attributes["inherited"] != null) &&
				   (property.ParentNode.Attributes["inherited"].InnerText == "1"))
				{
					// This is how to change parent
					string parentId = (folder.Attributes["parentid"] != null) ? folder.Attributes["parentid"].InnerText : "0";

					if(parentId != "0")
					{
						return GetParentFolderProperty(xmlFoldersDocument, parentId, categoryName, propertyName);
					}
				}

				return property.InnerText;
			}
			catch(Exception e)
			{
				Trace.WriteLine("Id=" + id + " categoryName=" + categoryName + " propertyName=" + propertyName + "; Exception: " + e.Message);
			}

			return "";
		}

		/// <summary>
		/// Inserts one FOLDERS row per Folder child. A missing id or parentid defaults to "0", and
		/// a missing Name to an empty name. One command object is reused, so Parameters.Clear must
		/// run before each set of four parameters.
		/// </summary>
		private void ImportFoldersInDatabase(XmlNode xmlFolders)
		{
			OleDbCommand com = new OleDbCommand("", _dbConnection);
			
			XmlNodeList folders  = xmlFolders.SelectNodes("Folders/Folder");
			int			nComputerId = GetComputerId(_dbConnection);

			Trace.WriteLine("ImportFolders Save folders to database... " + folders.Count);

			foreach(XmlNode folder in folders)
			{
				string Name = "";
				string Id = "0";
				string ParentId = "0";

				XmlNode name = folder.SelectSingleNode("Name");

				if(name != null)
					Name = name.InnerText;

				if(folder.Attributes["id"] != null)
					Id = folder.Attributes["id"].InnerText;

				if(folder.Attributes["parentid"] != null )
					ParentId = folder.Attributes["parentid"].InnerText;

				// OLE DB binds ? placeholders by position, so the parameter names are only labels
				// and the Add order must match the column list.
				com.CommandText = "INSERT INTO FOLDERS(FOLDERID, FOLDERNAME, PARENTID, COMPUTERID) VALUES(?, ?, ?, ?)";
				com.Parameters.Clear();
				com.Parameters.Add(new OleDbParameter("@FOLDERID", Id));
				com.Parameters.Add(new OleDbParameter("@FOLDERNAME", Name));
				com.Parameters.Add(new OleDbParameter("@PARENTID", ParentId));
				com.Parameters.Add(new OleDbParameter("@COMPUTERID", nComputerId));

				com.ExecuteNonQuery();
			}
			
		}

		/// <summary>
		/// Requires a valid license; otherwise nothing is written and RULES_AMOUNT_EXCEEDED is
		/// returned. With a valid key it trims checks to the licensed target count, fixes script
		/// paths, saves the Rules section wrapped in a version 6 root, and inserts the remaining
		/// checks. Returns SUCCESS, or RULES_AMOUNT_EXCEEDED when any check was dropped; the file
		/// and rows are still written in that case.
		/// </summary>
		private int ImportChecks(string destinationFile)
		{
			XmlNode checks	= _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"Rules\"]");
				
			if(checks != null)
			{
				int nResult = Constants.SUCCESS;

				Trace.WriteLine("ImportChecks Make the xml file...");

				string bareChecksXml = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>"+
				"<NSMConfiguration Version=\"6\">";

				bareChecksXml += checks.OuterXml;

				bareChecksXml +="</NSMConfiguration>";

				Trace.WriteLine("ImportChecks Save the check xml file...");

				try
				{
					int nRes = 0;
					int nLicenseEval = 0;
					int nDaysLeft = 0;
					int nIpsLeft = 0;
					int nEdition = 0;
		
					nRes = LicenseCheck.ProcessDataEx(_LicenseKey, ref nLicenseEval, ref nDaysLeft, ref nIpsLeft, ref nEdition);

					if( nRes == Constants.LICENSE_KEY_VALID)
					{

						XmlDocument xmlDoc = new XmlDocument();

						xmlDoc.LoadXml(bareChecksXml);

						XmlNode rulesNode = xmlDoc.SelectSingleNode("/NSMConfiguration/Configuration/Rules");
						XmlNodeList arChecks = rulesNode.SelectNodes("./Rule");

						// Remove the checks whose targets exceed the licensed amount
						if(nIpsLeft != -1)
						{		
							ArrayList checkTargets = new ArrayList();
							
							foreach(XmlNode check in arChecks)
							{
								string checkTarget = GetCheckTarget(check);

								// If target exists in the list allow to import the check else count it as removed
								if(checkTargets.IndexOf(checkTarget.ToLower()) == -1)
								{
									if(checkTargets.Count < nIpsLeft)
									{
										checkTargets.Add(checkTarget.ToLower());
									}
									else
									{
										rulesNode.RemoveChild(check);
										nResult = Constants.RULES_AMOUNT_EXCEEDED;
									}
								}
							}
						}

						// Ensure that the scripts have the correct path.
						foreach(XmlNode check in arChecks)
						{
							UpdateScriptsPaths(xmlDoc, check);
						}

						xmlDoc.Save(destinationFile);

						// Read back from the trimmed document, so the database gets only the
						// checks that survived the limit. Folders, by contrast, are inserted from
						// the source.
						XmlNode xmlChecks = xmlDoc.SelectSingleNode("/NSMConfiguration/Configuration/Rules");

						Trace.WriteLine("ImportChecks Clear folders table...");

						ImportChecksInDatabase(xmlChecks);
					}
					else
					{
						Trace.WriteLine("ImportChecks Invalid license key!");
						// Logs every value ProcessDataEx returned so a rejected key can be
						// diagnosed from the trace.
						Trace.WriteLine(string.Format("ImportChecks Eval {0} Days {1} Ips {2} Edition {3} Result {4}",
							nLicenseEval, nDaysLeft, nIpsLeft, nEdition, nRes));
						return Constants.RULES_AMOUNT_EXCEEDED;
					}
				}
				catch(Exception e)
				{
					Trace.WriteLine("ImportChecks (DestinationFile=" + destinationFile + ") Exception: " + e.Message);
					return Constants.ERROR_CAN_T_SAVED_XML;
				}

				return nResult;
			}
			else
			{
				Trace.WriteLine("ImportChecks Source xml doesn't contain checks information");
				return Constants.INCOMPLETE_DATA_SOURCE;
			}
		}

		/// <summary>
		/// When information about the source machine is set check for the checks script.
		/// If not found try to use same as destination machine.
		/// </summary>
		/// <param name="xmlCheck"></param>
		private void UpdateScriptsPaths(XmlDocument xmlDoc, XmlNode xmlCheck)
		{
			XmlNode scriptLocation = xmlCheck.SelectSingleNode("./Check/VBScriptLocation");

			if(scriptLocation != null)
			{
				// Check for file
				if(!File.Exists(scriptLocation.InnerText))
				{
					string file = Path.GetFileName(scriptLocation.InnerText);

					if(file.Length > 0)
						if(scriptLocation.ChildNodes.Count > 0)
							scriptLocation.ChildNodes[0].InnerText = file;
						else
							scriptLocation.InnerText = file;
				}
			}
		}

		/// <summary>
		/// Inserts one CHECKS row per Rule, taking the parent id from the parent attribute (folders
		/// use parentid). Missing values default to "0" or an empty name. Exceptions are logged and
		/// swallowed, so ImportChecks still returns its own result, and rows inserted before the
		/// failure remain.
		/// </summary>
		private void ImportChecksInDatabase(XmlNode xmlChecks)
		{
			try
			{
				OleDbCommand com = new OleDbCommand("", _dbConnection);
				
				XmlNodeList checks  = xmlChecks.SelectNodes("./Rule");
				int nComputerId		= GetComputerId(_dbConnection);

				Trace.WriteLine("ImportChecks Save checks to database... " + checks.Count);

				foreach(XmlNode check in checks)
				{
					string checkName	= "";
					string checkId		= "0";
					string parentId		= "0";

					XmlNode name = check.SelectSingleNode("Name");

					if(name != null)
						checkName = name.InnerText;

					if(check.Attributes["id"] != null)
						checkId = check.Attributes["id"].InnerText;

					if(check.Attributes["parent"] != null )
						parentId = check.Attributes["parent"].InnerText;

					com.CommandText = "INSERT INTO CHECKS(CHECKID, CHECKNAME, PARENTID, COMPUTERID) VALUES(?, ?, ?, ?)";
					com.Parameters.Clear();
					com.Parameters.Add(new OleDbParameter("@CHECKID", checkId));
					com.Parameters.Add(new OleDbParameter("@CHECKNAME", checkName));
					com.Parameters.Add(new OleDbParameter("@PARENTID", parentId));
					com.Parameters.Add(new OleDbParameter("@COMPUTERID", nComputerId));

					com.ExecuteNonQuery();
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("ImportChecksInDatabase Exception: " + e.Message);
			}
		}

		/// <summary>
		/// Returns the TargetComputer text found under any child element of the check. When that
		/// element's container is marked inherited="1", it returns the target of the check's parent
		/// folder instead. A check without TargetComputer yields "". Any exception, such as a
		/// missing inherited or parent attribute, is logged and also yields "".
		/// </summary>
		private string GetCheckTarget(XmlNode check)
		{
			try
			{
				//<TargetComputer>IP 10.10.1.227</TargetComputer>
				XmlNode target = check.SelectSingleNode("*/TargetComputer");

				if(target != null)
				{
					// Check if we should look for the target in the parent.
					if(target.ParentNode.Attributes["inherited"].InnerText == "1")
					{
						string parentTarget = GetFolderTargetHost(check.Attributes["parent"].InnerText);
						return parentTarget;
					}

					return target.InnerText;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("GetCheckTarget Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// Looks the folder up in the source export, not in a wrapped copy. It follows parentid
		/// upward while the folder's TargetComputerGroup is marked inherited="1". A root folder
		/// with an inherited group returns its own text; a missing folder or target returns "".
		/// </summary>
		public string GetFolderTargetHost(string id)
		{
			try
			{
				XmlNode folder	= _xmlDocSource.SelectSingleNode("/nsmexport/Configuration[@Section=\"Folders\"]/Folders/Folder[@id=\"" + id + "\"]");

				if(folder == null)
					return "";

				// Now find out the target attribute
				//<TargetComputer>IP 10.10.1.227</TargetComputer>
				XmlNode target = folder.SelectSingleNode("./TargetComputerGroup/TargetComputer");

				if(target == null)
					return "";
				
				// Check if we should look for the target in the parent.
				if((target.ParentNode.Attributes["inherited"] != null) &&
				   (target.ParentNode.Attributes["inherited"].InnerText == "1"))
				{
					// This is how to change parent
					string parentId = (folder.Attributes["parentid"] != null) ? folder.Attributes["parentid"].InnerText : "0";

					if(parentId != "0")
					{
						string parentTarget = GetFolderTargetHost(parentId);
						return parentTarget;
					}
				}

				return target.InnerText;
			}
			catch(Exception e)
			{
				Trace.WriteLine("Id=" + id + "; Exception caught: " + e.Message);
			}

			return "";
		}

		/// <summary>
		/// Writes one export section to destinationFile, overwriting it. With innerXml false, the
		/// whole Configuration element is wrapped in a version 7 root. With innerXml true, only the
		/// section's contents follow the declaration, so they must form exactly one top-level
		/// element; otherwise LoadXml throws and ERROR_CAN_T_SAVED_XML is returned.
		/// </summary>
		private int ImportOptionsEx(string section, string destinationFile, bool innerXml)
		{
			XmlNode options	= _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"" + section + "\"]");
				
			if(options != null)
			{
				Trace.WriteLine("ImportOptions " + section + " Make the xml file...");

				string barOptions = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>";

				if(innerXml)
				{
					barOptions += options.InnerXml;
				}
				else
				{
					barOptions += "<NSMConfiguration Version=\"7\">";

					barOptions += options.OuterXml;

					barOptions +="</NSMConfiguration>";
				}

				Trace.WriteLine("ImportOptions " + section + " Save the options xml file...");

				try
				{
					XmlDocument xmlDoc = new XmlDocument();

					// Parsing the string first rejects malformed content, and Save then writes
					// with the encoding named in the declaration.
					xmlDoc.LoadXml(barOptions);
					xmlDoc.Save(destinationFile);
				}
				catch(Exception e)
				{
					Trace.WriteLine("ImportOptions (DestinationFile=" + destinationFile + ", Source=" + section + ") Exception: " + e.Message);
					return Constants.ERROR_CAN_T_SAVED_XML;
				}
			}
			else
			{
				Trace.WriteLine("ImportOptions Source xml doesn't contain information for section " + section);
				// ImportLandetroComms relies on this exact code to detect an older export and fall
				// back to conversion.
				return Constants.ERROR_IMPORT_OPTIONS;
			}

			Trace.WriteLine("ImportOptions " + section + " Success.");
			return Constants.SUCCESS;
		}

		private int ImportOptions(string section, string destinationFile)
		{
			// This wrapped form is used by every option section except LandetroComms.
			return ImportOptionsEx(section, destinationFile, false);
		}

		private int ImportAlertingOptions(string destinationFile)
		{
			return ImportOptions("AlertingOptions", destinationFile);
		}

		private int ImportMonitoringOptions(string destinationFile)
		{
			return ImportOptions("MonitoringOptions", destinationFile);
		}

		private int ImportRemoteMonitoringOptions(string destinationFile)
		{
			return ImportOptions("RemoteMonitoringOptions", destinationFile);
		}
		
		private int ImportSmsProviders(string destinationFile)
		{
			return ImportOptions("SmsProviders", destinationFile);
		}

		private int ImportUsersAndGroups(string destinationFile)
		{
			return ImportOptions("UsersAndGroups", destinationFile);
		}

		private int ImportLoggingOptions(string destinationFile)
		{
			return ImportOptions("LoggingOptions", destinationFile);
		}		

		private int ImportLandetroComms(string destinationFile)
		{
			// Any result other than ERROR_IMPORT_OPTIONS, including a save failure, is returned as
			// it is.
			int nRes = ImportOptionsEx("LandetroComms", destinationFile, true);

			// Older exports have no LandetroComms section. The comms file already at
			// destinationFile is edited instead of replaced.
			if(nRes == Constants.ERROR_IMPORT_OPTIONS)
				return ImportLandetroCommsFromVersion60(destinationFile);

			return nRes;
		}

		/// <summary>
		/// Decodes the dta section's text as base64 and writes the bytes to destinationFile,
		/// replacing any existing file. Invalid base64 or a write error returns
		/// ERROR_CAN_T_SAVED_XML; a missing section returns ERROR_IMPORT_OPTIONS.
		/// </summary>
		private int ImportDta(string destinationFile)
		{
			XmlNode dtaNode = _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"dta\"]");
				
			if(dtaNode != null)
			{
				Trace.WriteLine("ImportDta Make the dta file...");

				string dtaContent = dtaNode.InnerText;

				Trace.WriteLine("ImportDta Save the dta file...");

				try
				{
					// The whole payload is decoded into memory before the file is created, so a
					// decoding failure leaves any existing file untouched.
					byte[]		bytes = Convert.FromBase64String(dtaContent);

					FileStream fStream = new FileStream(destinationFile, FileMode.Create, FileAccess.Write);
					fStream.Write(bytes, 0, bytes.Length);
					fStream.Flush();
					fStream.Close();
				}
				catch(Exception e)
				{
					Trace.WriteLine("ImportDta Exception while saving the dta file. " + e.Message);
					return Constants.ERROR_CAN_T_SAVED_XML;
				}
			}
			else
			{
				Trace.WriteLine("ImportDta Source xml doesn't contain information for section 'dta'");
				return Constants.ERROR_IMPORT_OPTIONS;
			}

			Trace.WriteLine("ImportDta DTA Success.");
			return Constants.SUCCESS;
		}

		/// <summary>
		/// Edits the comms file already at destinationFile, using the export's AlertingOptions and
		/// SmsProviders sections. It selects the SMS service by UseGSM. It then copies either the
		/// provider settings or the GSM port, init string and baud rate into that service's
		/// properties, and saves the file over itself. A missing file, selectedservice option or
		/// non-GSM service returns ERROR_NEW_SECURITY_COMM; any other exception returns
		/// ERROR_EXCEPTION.
		/// </summary>
		private int ImportLandetroCommsFromVersion60(string destinationFile)
		{
			Trace.WriteLine("ImportLandetroCommsFromVersion60 >>");

			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;

				try
				{
					xmlDoc.Load(destinationFile);
				}
				catch(Exception e)
				{
					Trace.WriteLine("ImportLandetroCommsFromVersion60  Error failed to open the destination file. " + e.Message);
					return Constants.ERROR_NEW_SECURITY_COMM;
				}


				// Set the provider
				XmlNode alertingNode  = _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"AlertingOptions\"]");

				bool useGsm = false;

				// AlertingOptions is required: without that section, alertingNode is null, this
				// line throws, and the method returns ERROR_EXCEPTION.
				XmlNode useGsmNode = alertingNode.SelectSingleNode("UseGSM");

				if(useGsmNode != null)
					useGsm = useGsmNode.InnerText == "1";

				// first select the service in the destination
				XmlNode selectedServiceNode = xmlDoc.SelectSingleNode("gficomms/sms/config/option[@name=\"selectedservice\"]");

				if(selectedServiceNode != null)
				{
					// The value attribute is created when absent so the assignment below has a
					// target.
					if(selectedServiceNode.Attributes["value"] == null)
					{
						XmlAttribute selectedServiceValueAtt = xmlDoc.CreateAttribute("value");
						selectedServiceNode.Attributes.Append(selectedServiceValueAtt);
					}

					if(useGsm == false)
						selectedServiceNode.Attributes["value"].InnerText = "NSM 5.x/6.0 SMS server";
					else
						selectedServiceNode.Attributes["value"].InnerText = "In-built GSM SMS Server";
				}
				else
				{
					Trace.WriteLine("ImportLandetroCommsFromVersion60  Error failed to set the selected device.");
					return Constants.ERROR_NEW_SECURITY_COMM;
				}


				// ok then if not gsm then copy any 6.0 service settings into the comms file
				if(useGsm == false)
				{
					XmlNode pServiceNode  = xmlDoc.SelectSingleNode("gficomms/sms/services/service[@name=\"NSM 5.x/6.0 SMS server\"]");

					if(pServiceNode != null)
					{
						// select the properties element
						XmlNode propertiesNode = pServiceNode.SelectSingleNode("./properties"); 

						// now select the property elements within the properties element
						string providerName = "";

						// Copies each named alerting option that exists in the export into a
						// property of the same name. The value under the first name in
						// Constants.AlertingOptions is kept as providerName for the provider
						// lookup below.
						foreach(string propertyName in Constants.AlertingOptions)
						{
							XmlNode propertyValueNode  = alertingNode.SelectSingleNode("./" + propertyName); 

							if(propertyValueNode != null)
								SetLandetroCommsValue(xmlDoc, propertiesNode, propertyName, propertyValueNode.InnerText);

							if(propertyName == Constants.AlertingOptions[0])
								providerName = propertyValueNode.InnerText;
						}

						// now lets use the first name ony in this case
						// search the options file 
						XmlNode selectedProviderNode  = _xmlDocSource.SelectSingleNode("nsmexport/Configuration[@Section=\"SmsProviders\"]/Provider[ProviderName=\"" + providerName + "\"]");

						if(propertiesNode != null)
						{
							// Overwrites the first option's property with the matching provider's
							// id attribute, replacing the name copied above. NewProvidersOptions
							// is indexed by each position of OldProvidersOptions, so the two
							// arrays pair up by index.
							SetLandetroCommsValue(xmlDoc, propertiesNode, Constants.AlertingOptions[0], selectedProviderNode.Attributes["id"].InnerText);

							// we now copy any values over in this way ensuring that there is no modifications
							for(int n=0; n<Constants.OldProvidersOptions.Length; n++)
							{
								string propertyValueOld	= Constants.OldProvidersOptions[n];
								string propertyValueNew	= Constants.NewProvidersOptions[n];

								// we now copy any values over in this way ensuring that there is no modifications
								XmlNode propertyNode  = selectedProviderNode.SelectSingleNode("./" + propertyValueOld); 

								if(propertyNode != null)
									SetLandetroCommsValue(xmlDoc, propertiesNode, propertyValueNew, propertyNode.InnerText);
							}
						}
					}
					else
					{
						Trace.WriteLine("ImportLandetroCommsFromVersion60  Error failed to get information.");
						return Constants.ERROR_NEW_SECURITY_COMM;
					}
				}
				else
				{
					// Copy the GSM Settings
					XmlNode pServiceNode  = xmlDoc.SelectSingleNode("gficomms/sms/services/service[@name=\"In-built GSM SMS Server\"]");

					if(pServiceNode != null)
					{
						XmlNode propertiesNode = pServiceNode.SelectSingleNode("./properties"); 

						XmlNode alertingComPortNode = alertingNode.SelectSingleNode("GSMPort"); 

						if(alertingComPortNode != null)
							SetLandetroCommsValueById(xmlDoc, propertiesNode, "[comport]", alertingComPortNode.InnerText.Substring(3));
						
						XmlNode alertingInitStrNode = alertingNode.SelectSingleNode("GSMInitString"); 

						if(alertingInitStrNode != null)
							SetLandetroCommsValueById(xmlDoc, propertiesNode, "[initstr]", alertingInitStrNode.InnerText);

						XmlNode alertingBaudRateNode = alertingNode.SelectSingleNode("GSMBaudRate"); 

						if(alertingBaudRateNode != null)
							SetLandetroCommsValueById(xmlDoc, propertiesNode, "[baudrate]", alertingBaudRateNode.InnerText);
					}
				}

				// Reached only when every required node was found; the early returns above leave
				// the file unchanged.
				xmlDoc.Save(destinationFile);
			}
			catch(Exception e)
			{
				Trace.WriteLine("ImportLandetroCommsFromVersion60  Exception " + e.Message);
				return Constants.ERROR_EXCEPTION;
			}

			Trace.WriteLine("ImportLandetroCommsFromVersion60  <<");
			return Constants.SUCCESS;
		}


		/// <summary>
		/// Sets the value attribute of the property element with the given name under properties.
		/// The element and its name and value attributes are created when absent, so repeated calls
		/// with one name update a single element.
		/// </summary>
		private void SetLandetroCommsValue(XmlDocument xmlDoc, XmlNode properties, string name, string propertyValue)
		{

			// SMS REGION
			XmlNode propertyNode = properties.SelectSingleNode("./property[@name=\"" + name + "\"]"); 

			// IF IT DOESNT EXIST THEN YOU HAVE TO CREATE IT!
			if(propertyNode == null)
			{
				propertyNode = xmlDoc.CreateElement("property");

				XmlAttribute propertyIdAtt = xmlDoc.CreateAttribute("name");
				propertyIdAtt.InnerText = name;
				
				propertyNode.Attributes.Append(propertyIdAtt);

				properties.AppendChild(propertyNode);
			}

			if(propertyNode.Attributes["value"] == null)
			{
				XmlAttribute selectedServiceValueAtt = xmlDoc.CreateAttribute("value");

				propertyNode.Attributes.Append(selectedServiceValueAtt);
			}

			propertyNode.Attributes["value"].InnerText = propertyValue;
		}

		// Only required for the comm GSM settings
		private void SetLandetroCommsValueById(XmlDocument xmlDoc, XmlNode properties, string id, string propertyValue)
		{

			// SMS REGION
			XmlNode propertyNode = properties.SelectSingleNode("./property[@id=\"" + id + "\"]"); 

			// Unlike SetLandetroCommsValue, a property with no matching id is never created; the
			// value is simply not stored.
			if(propertyNode != null)
			{
				if(propertyNode.Attributes["value"] == null)
				{
					XmlAttribute selectedServiceValueAtt = xmlDoc.CreateAttribute("value");

					propertyNode.Attributes.Append(selectedServiceValueAtt);
				}

				propertyNode.Attributes["value"].InnerText = propertyValue;
			}
		}


		/// <summary>
		/// Returns the Data Source part of a connection string: the text after DATA SOURCE=,
		/// matched ignoring case, up to the next semicolon. |DataDirectory| is replaced by the
		/// AppDomain's DataDirectory value, or by its base directory if that is unset, without
		/// trailing slashes. Doubled backslashes become single and outer backslashes are trimmed.
		/// Example: Data Source=|DataDirectory|\Db\rulestat.mdb with base C:\App\ gives
		/// C:\App\Db\rulestat.mdb. Without a Data Source it returns "".
		/// </summary>
		private string ExctractDbPathFromConn(string connectionString)
		{
			string DATA_SOURCE = "DATA SOURCE=";
			int nPos = connectionString.ToUpper().IndexOf(DATA_SOURCE);

			if(nPos >= 0)
			{
				nPos += DATA_SOURCE.Length;
				string[] parts = connectionString.Substring(nPos).Split(";".ToCharArray());

				// |DataDirectory| is the home folder, as the database connection reads it.
				if(parts.Length > 0)
					return parts[0].Replace("|DataDirectory|", (AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/', '\\')).Replace(@"\\", "\\").Trim("\\".ToCharArray());
			}
			return "";
		}

		/// <summary>
		/// Replaces the destination's ACTIONS and STATUSCHANGES rows with those of a source
		/// database found in sourceFolder. The source is the connection string stored in
		/// nsmdatabase.dta there, or else a local rulestat.mdb opened through the Jet 4.0 provider.
		/// Nothing is imported when that string equals the destination's. Returns 0,
		/// ERROR_OPEN_DATABASE_FILE or ERROR_EXCEPTION.
		/// </summary>
		public int ImportTables(string sourceFolder, string destinationFolder)
		{
			Trace.WriteLine("ImportTables >>");
			int nRes = 0;

			try
			{
				if(nRes == 0)
					nRes = OpenConnectionToDatabase(destinationFolder);

				if(nRes == 0)
				{

					string sourceConnectionString = null;
					
					bool	isAccess	= true;
					string	accessPath	= "";
					
					if(	File.Exists(sourceFolder + @"\\nsmdatabase.dta") )
					{
						sourceConnectionString = DatabaseUtils.LoadConnectionString(sourceFolder + @"\\nsmdatabase.dta");
					 
						// Check for database type
						isAccess = sourceConnectionString.ToUpper().IndexOf("PROVIDER=MICROSOFT.JET.OLEDB.4.0") >= 0;

						// Check for mdb
						accessPath = ExctractDbPathFromConn(sourceConnectionString);
						// Applies when the stored string points at the destination's own
						// Db\rulestat.mdb, compared ignoring case after the same backslash
						// trimming. The rulestat.mdb found in sourceFolder is then used instead,
						// if present, so the source data is read rather than the destination file.
						if(String.Compare(accessPath, destinationFolder.Replace(@"\\", "\\").Trim("\\".ToCharArray()) + @"\Db\rulestat.mdb", true) == 0)
						{
							// Then Ok file exists
							if(File.Exists(sourceFolder + @"\\rulestat.mdb"))
								sourceConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sourceFolder + @"\\rulestat.mdb;Persist Security Info=False";
						}
					}					
					else if(File.Exists(sourceFolder + @"\\rulestat.mdb"))
					{
						sourceConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sourceFolder + @"\\rulestat.mdb;Persist Security Info=False";
					}
					else
					{
						Trace.WriteLine("ImportTables Error Failed to find the source database.");
						return Constants.ERROR_OPEN_DATABASE_FILE;
					}
				
				
					// Compares the raw strings, ignoring case only; see SameConnection.
					if(SameConnection(_dbConnection.ConnectionString, sourceConnectionString))
					{
						// Don't import our own database it is too risky if we have any unsaved entries etc.
						Trace.WriteLine("ImportTables Same connection string, we won't import anything");
						return Constants.SUCCESS;
					}

						OleDbConnection srcDbConnection = new OleDbConnection(sourceConnectionString);

						try
						{
							srcDbConnection.Open();
						}
						catch(Exception e)
						{
							Trace.WriteLine("ImportTables Failed to open the source database. Exception: " + e.Message);
							return Constants.ERROR_OPEN_DATABASE_FILE;
						}

					
					Trace.WriteLine("ImportTables Import Clear tables...");

					
					// These deletes have no COMPUTERID filter, so both tables are emptied for
					// every computer before the copy.
					OleDbCommand dstCom = new OleDbCommand("DELETE FROM [ACTIONS]", _dbConnection);
					dstCom.ExecuteNonQuery();

					dstCom.CommandText = "DELETE FROM [STATUSCHANGES]";
					dstCom.ExecuteNonQuery();


					Trace.WriteLine("ImportTables Import ACTIONS");

					// The adapter loads the whole source table into a DataSet before any row is
					// inserted.
					OleDbDataAdapter cmdTable = new OleDbDataAdapter("SELECT * FROM [ACTIONS]", srcDbConnection);
					DataSet tableActions = new DataSet();
					cmdTable.Fill(tableActions, "ACTIONS");

					foreach(DataRow row in tableActions.Tables[0].Rows) 
					{	
						// DATETIME is passed as an OLE Automation date double. A null DATETIME
						// fails the cast and ends the import with ERROR_EXCEPTION.
						double oaDate = ((DateTime)row["DATETIME"]).ToOADate();

						dstCom.CommandText = "INSERT INTO [ACTIONS]([CHECKID], [DATETIME], [DESCRIPTION]) VALUES (?, ?, ?)";
						dstCom.Parameters.Clear();
						dstCom.Parameters.Add(new OleDbParameter("@CHECKID", row["CHECKID"]));
						dstCom.Parameters.Add(new OleDbParameter("@DATETIME", oaDate));
						dstCom.Parameters.Add(new OleDbParameter("@DESCRIPTION", row["DESCRIPTION"]));

						dstCom.ExecuteNonQuery();
					}


					Trace.WriteLine("ImportTables Import STATUSCHANGES");

					OleDbDataAdapter adapterStatus = new OleDbDataAdapter("SELECT * FROM [STATUSCHANGES]", srcDbConnection);
					DataSet tableStatus = new DataSet();

					adapterStatus.Fill(tableStatus, "STATUSCHANGES");

					foreach(DataRow row in tableStatus.Tables[0].Rows) 
					{	
						double oaDate = ((DateTime)row["DATETIME"]).ToOADate();	
						
						dstCom.CommandText = "INSERT INTO [STATUSCHANGES]([CHECKID], [DATETIME], [STATID], [EXPLANATION]) VALUES (?, ?, ?, ?)";
						dstCom.Parameters.Clear();
						dstCom.Parameters.Add(new OleDbParameter("@CHECKID", row["CHECKID"]));
						dstCom.Parameters.Add(new OleDbParameter("@DATETIME", oaDate));
						dstCom.Parameters.Add(new OleDbParameter("@STATID", row["STATID"]));
						dstCom.Parameters.Add(new OleDbParameter("@EXPLANATION", row["EXPLANATION"]));
						dstCom.ExecuteNonQuery();
					}

					srcDbConnection.Close();

					CloseConnectionToDatabase();
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("ImportTables " + e.Message);
				nRes = Constants.ERROR_EXCEPTION;
			}

			Trace.WriteLine("ImportTables << " + nRes);
			return nRes;
		}

		/// <summary>
		/// True only for strings that are equal apart from letter case. The same database written
		/// with different spacing or key order counts as different.
		/// </summary>
		private bool SameConnection(string connection1, string connection2)
		{
			if(String.Compare(connection1, connection2, true) == 0)
				return true;

			return false;
		}

		private int GetComputerId(OleDbConnection dbConnection)
		{
			OleDbCommand cmd = new OleDbCommand("", dbConnection);

			cmd.CommandText = "SELECT COMPUTERID FROM COMPUTERS WHERE NAME = ?";
			cmd.Parameters.Add(new OleDbParameter("@NAME", Environment.MachineName));

			try
			{
				object con = cmd.ExecuteScalar();

				if(con != null)
					return (int)con;

				cmd.CommandText = "INSERT INTO [COMPUTERS] ([NAME]) VALUES (?)";
				cmd.ExecuteNonQuery();

				// The recursive call runs the SELECT again to read the id the database gave the
				// new row.
				return GetComputerId(dbConnection);
			}
			catch(Exception e)
			{
				Trace.WriteLine("GetComputerId  Exception " + e.Message);
			} 

			return 0;
		}		

		/// <summary>
		/// Refills this computer's FOLDERS and CHECKS rows from toolcfg_folders.xml and
		/// toolcfg_rules.xml in sourceFolder, using the given connection string rather than one
		/// read from a file. Both files must exist before the connection is opened. The tables are
		/// cleared before the files are parsed, so a parse failure returns ERROR_CAN_T_LOAD_XML
		/// after the rows are already gone.
		/// </summary>
		public int RewriteFoldersAndChecksToDb(string sourceFolder, string connectionString)
		{
			Trace.WriteLine("RewriteFoldersAndChecksToDb >>");
			int nRes = 0;

			try
			{
				// Folders
				if(!File.Exists(sourceFolder + @"\toolcfg_folders.xml"))
				{
					Trace.WriteLine("RewriteFoldersAndChecksToDb Error: The folders file is missing, \\toolcfg_folders.xml");
					return Constants.ERROR_CAN_T_LOAD_XML;
				}

				// Checks
				if(!File.Exists(sourceFolder + @"\toolcfg_rules.xml"))
				{
					Trace.WriteLine("RewriteFoldersAndChecksToDb Error: The checks file is missing, \\toolcfg_rules.xml");
					return Constants.ERROR_CAN_T_LOAD_XML;
				}

				_dbConnection = new OleDbConnection(connectionString);

				try
				{
					_dbConnection.Open();
				}
				catch(Exception e)
				{
					Trace.WriteLine("RewriteFoldersAndChecksToDb Failed to open the source database. Exception: " + e.Message);
					return Constants.ERROR_OPEN_DATABASE_FILE;
				}


				int nComputerId = GetComputerId(_dbConnection);

					ClearTables();



					// Just rewrite folders and checks for some distributed datbases

					XmlDocument xmlFolders = new XmlDocument();
					XmlDocument xmlChecks  = new XmlDocument();
					xmlFolders.XmlResolver = null;
					xmlChecks.XmlResolver  = null;


					try
					{
						xmlFolders.Load(sourceFolder + @"\toolcfg_folders.xml");
					}
					catch(Exception e)
					{
						Trace.WriteLine("RewriteFoldersAndChecksToDb Failed to open the folders xml. " + e.Message);
						return Constants.ERROR_CAN_T_LOAD_XML;
					}

					try
					{
					xmlChecks.Load(sourceFolder + @"\toolcfg_rules.xml");
					}
					catch(Exception e)
					{
						Trace.WriteLine("RewriteFoldersAndChecksToDb Failed to open the rules xml. " + e.Message);
						return Constants.ERROR_CAN_T_LOAD_XML;
					}



					OleDbCommand dstCom = new OleDbCommand("", _dbConnection);



					Trace.WriteLine("RewriteFoldersAndChecksToDb Import FOLDERS");

					// Each folder must have id and parentid attributes and a Name element. A
					// missing one throws and yields ERROR_EXCEPTION, keeping rows inserted
					// earlier. Files saved by ImportFolders give every folder a parentid.
					XmlNodeList arFolders = xmlFolders.SelectNodes("NSMConfiguration/Configuration/Folders/Folder");

					foreach(XmlNode folder in arFolders)
					{
						XmlNode folderName = folder.SelectSingleNode("./Name");

						dstCom.CommandText = "INSERT INTO FOLDERS(FOLDERID, FOLDERNAME, PARENTID, COMPUTERID) VALUES(?, ?, ?, ?)";
						dstCom.Parameters.Clear();
						dstCom.Parameters.Add(new OleDbParameter("@FOLDERID", folder.Attributes["id"].InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@FOLDERNAME", folderName.InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@PARENTID", folder.Attributes["parentid"].InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@COMPUTERID", nComputerId));

						dstCom.ExecuteNonQuery();
					}


					Trace.WriteLine("RewriteFoldersAndChecksToDb Import CHECKS");

					// Each check needs id and parent attributes and a Name element in the same
					// way.
					XmlNodeList arChecks = xmlChecks.SelectNodes("NSMConfiguration/Configuration/Rules/Rule");

					foreach(XmlNode check in arChecks)
					{
						XmlNode checkName = check.SelectSingleNode("./Name");

						dstCom.CommandText = "INSERT INTO CHECKS(CHECKID, CHECKNAME, PARENTID, COMPUTERID) VALUES(?, ?, ?, ?)";
						dstCom.Parameters.Clear();
						dstCom.Parameters.Add(new OleDbParameter("@CHECKID", check.Attributes["id"].InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@CHECKNAME", checkName.InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@PARENTID", check.Attributes["parent"].InnerText));
						dstCom.Parameters.Add(new OleDbParameter("@COMPUTERID", nComputerId));

						dstCom.ExecuteNonQuery();
					}


					CloseConnectionToDatabase();
	

			}
			catch(Exception e)
			{
				Trace.WriteLine("RewriteFoldersAndChecksToDb " + e.Message);
				nRes = Constants.ERROR_EXCEPTION;
			}

			Trace.WriteLine("RewriteFoldersAndChecksToDb << " + nRes);
			return nRes;
		}
	}
}
