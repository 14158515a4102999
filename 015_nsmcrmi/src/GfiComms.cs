/*
 * Loads one XML settings file from the data folder and shares that single XmlDocument among three
 * cursor objects, for configuration options, services and templates. Edits made through any of
 * them change only the document in memory. SaveUpdates writes the document back to the file it
 * came from, and SaveToAlternativeLocation writes a copy somewhere else. LastWriteTime reads the
 * file's timestamp from disk, so a caller can tell whether the file has changed.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("55FC1A5E-D12B-4bf9-9168-3A22F35859D6")]
    public class GfiComms : IGfiComms
    {
        private XmlDocument _xmlDoc;
        private IGfiCommsConfig _Configuration;
        private IGfiCommsServices _Services;
        private IGfiCommsTemplates _Templates;
        protected string _xmlFile = "\\toolcfg_gficomms.xml";

        public GfiComms()
        {
            // Created before the try, so _xmlDoc is not null even if building the path or loading
            // the file fails.
            this._xmlDoc = new XmlDocument();
            try
            {
                this._xmlFile = Config.DataFolder + this._xmlFile;
                this._xmlDoc = new XmlDocument();
                this._xmlDoc.Load(this._xmlFile);
                // If Load throws, none of these three helpers is built, so Configuration, Services
                // and Templates return null.
                this._Configuration = (IGfiCommsConfig)new GfiCommsConfig(this._xmlDoc);
                this._Services = (IGfiCommsServices)new GfiCommsServices(this._xmlDoc);
                this._Templates = (IGfiCommsTemplates)new GfiCommsTemplates(this._xmlDoc);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
        }

        public IGfiCommsConfig Configuration => this._Configuration;

        public IGfiCommsServices Services => this._Services;

        public IGfiCommsTemplates Templates => this._Templates;

        /// <summary>
        /// Returns 0 on success; when saving fails the error is logged and its HResult is returned.
        /// </summary>
        public long SaveUpdates()
        {
            try
            {
                this._xmlDoc.Save(this._xmlFile);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return ex.HResult;
            }
            return 0;
        }

        /// <summary>
        /// Writes to the given path without changing _xmlFile, so SaveUpdates and LastWriteTime
        /// keep using the original file.
        /// </summary>
        public bool SaveToAlternativeLocation(string path)
        {
            try
            {
                this._xmlDoc.Save(path);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public string GetXMLPath() => this._xmlFile;

        public long LastWriteTime
        {
            get
            {
                try
                {
                    // Ticks are 100-nanosecond units. Any exception is swallowed without logging
                    // and reported as 0.
                    return System.IO.File.GetLastWriteTime(this._xmlFile).Ticks;
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }
    }
}
