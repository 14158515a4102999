/*
 * Loads one XML configuration file from the data folder into a document and hands that same
 * document to three cursor objects for options, services and templates, so edits made through any
 * of them land in one tree. Nothing reaches disk until SaveUpdates writes the tree back to the
 * file it came from, or SaveToAlternativeLocation writes it elsewhere.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// LandetroComms object
	/// </summary>
	[Guid("55FC1A5E-D12B-4bf9-9168-3A22F35859D6")]
	public class LandetroComms: ILandetroComms
	{

		private XmlDocument			_xmlDoc;
		private ILandetroCommsConfig		_Configuration;
		private ILandetroCommsServices	_Services;
		private ILandetroCommsTemplates	_Templates;
		protected string			_xmlFile = "toolcfg_gficomms.xml";

		public LandetroComms()
		{
			_xmlDoc = new XmlDocument();
			try
			{
				_xmlFile = Config.DataFolder + _xmlFile;
				_xmlDoc			= new XmlDocument();
				// If loading fails, the catch leaves the three cursor fields null, so the
				// accessors below return null.
				_xmlDoc.Load(_xmlFile);
			
				_Configuration	= new LandetroCommsConfig(_xmlDoc);
				_Services		= new LandetroCommsServices(_xmlDoc);
				_Templates		= new LandetroCommsTemplates(_xmlDoc);
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
			}			
		}

		/// <summary>
		/// Configuration accessor method
		/// </summary>
		public ILandetroCommsConfig Configuration	
		{
			get {return _Configuration;}
		}

		/// <summary>
		/// Services accessor method
		/// </summary>
		public ILandetroCommsServices Services		
		{
			get {return _Services;}
		}

		/// <summary>
		/// Templates accessor method
		/// </summary>
		public ILandetroCommsTemplates Templates
		{
			get {return _Templates;}
		}


		/// <summary>
		/// Save all updates to LANDETRO Comms data
		/// </summary>
		/// <returns>0, or the HResult of the logged error when saving fails</returns>
		public long	SaveUpdates()
		{
			try
			{
				_xmlDoc.Save(_xmlFile);

				return 0;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				return ex.HResult;
			}
		}
		
		/// <summary>
		/// Save LANDETRO Comms data to specified path
		/// </summary>
		/// <param name="path">Alternative path</param>
		/// <returns>true if operation succeed, false if not</returns>
		public bool SaveToAlternativeLocation(string path)
		{
			try
			{
				// Writes the in-memory tree, including unsaved edits, without changing the path
				// that SaveUpdates uses.
				_xmlDoc.Save(path);
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Get path to toolcfg_gficomms.xml file
		/// </summary>
		/// <returns>path</returns>
		public string GetXMLPath()
		{
			return _xmlFile;
		}

		/// <summary>
		/// Gets last write time of this configuration 
		/// </summary>
		public long LastWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(_xmlFile);
					// Returns DateTime ticks, so two readings differ when the file was rewritten
					// between them; any exception yields 0.
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}
	}
}
