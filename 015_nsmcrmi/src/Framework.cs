/*
 * Loads one XML configuration file from the data folder when the object is built, and hands out
 * two wrappers over it: a tool tree read from Configuration/ToolsTree and a main menu read from
 * Configuration/MainMenuConfig. Each wrapper is built on first access and then cached, so later
 * reads return the same instance. Failures are logged instead of being thrown.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("df68afcc-a2d4-3ef5-815c-cd92075566c8")]
    public class Framework
    {
        /// <summary>
        /// Starts with a backslash because the constructor appends it directly to
        /// Config.DataFolder.
        /// </summary>
        protected string frameFile = "\\toolcfg_frameconfig.xml";
        protected XmlDocument doc;
        protected FxTool mainTool;
        protected FxMenu mainMenu;

        public Framework()
        {
            try
            {
                // If any step here fails, the error is logged and construction still completes;
                // the getters below may then return null, or a wrapper whose node is null.
                this.frameFile = Config.DataFolder + this.frameFile;
                this.doc = new XmlDocument();
                this.doc.Load(this.frameFile);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            GFILog.LogEntry(GFILogType.info, "Exiting...");
        }

        public FxTool MainTool
        {
            get
            {
                try
                {
                    if (this.mainTool == null)
                    {
                        XmlNode xmlNode = this.doc.SelectSingleNode("Configuration/ToolsTree");
                        // A missing ToolsTree element still produces an FxTool around a null node,
                        // and that instance is cached; its lookups then log and return empty or
                        // zero.
                        this.mainTool = new FxTool(xmlNode);
                    }
                    return this.mainTool;
                }
                catch (Exception ex)
                {
                    GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                }
                return (FxTool)null;
            }
        }

        public FxMenu MainMenu
        {
            get
            {
                try
                {
                    if (this.mainMenu == null)
                    {
                        XmlNode xmlNode = this.doc.SelectSingleNode("Configuration/MainMenuConfig");
                        this.mainMenu = new FxMenu(xmlNode);
                    }
                    return this.mainMenu;
                }
                catch (Exception ex)
                {
                    GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                }
                return (FxMenu)null;
            }
        }
    }
}
