/*
 * Wraps one XML element as a tool entry, reads its attributes, and steps through its direct child
 * elements named tool. ChildToolsCount both counts those children and stores the node list that
 * GetFirstChildTool and GetNextChildTool index into, so every step works on a fresh selection.
 * Each child is returned as a separate FxTool with its own position. Exceptions are logged and
 * become an empty string, zero or null.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("baff1e03-a291-308d-8e19-3a9a426306bd")]
    public class FxTool
    {
        protected XmlNode curNode;
        protected XmlNodeList nodes;
        protected int index;

        internal FxTool(XmlNode node)
        {
            try
            {
                this.curNode = node;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            GFILog.LogEntry(GFILogType.info, "Exiting...");
        }

        public string GetProperty(string name)
        {
            try
            {
                // An absent attribute reads as an empty string; a null current node throws here,
                // and that is logged and also gives an empty string.
                XmlNode xmlNode = this.curNode.Attributes[name];
                return xmlNode == null ? "" : xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Name=" + name + "; Exception caught: " + ex.Message);
            }
            return "";
        }

        public long ChildToolsCount
        {
            get
            {
                try
                {
                    // Refreshes nodes on each read, so edits to the document between calls are
                    // seen.
                    this.nodes = this.curNode.SelectNodes("tool");
                    return (long)this.nodes.Count;
                }
                catch (Exception ex)
                {
                    GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                }
                return 0;
            }
        }

        public FxTool GetFirstChildTool()
        {
            try
            {
                if (this.ChildToolsCount < 1L)
                    return (FxTool)null;
                this.index = 0;
                return new FxTool(this.nodes[0]);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            return (FxTool)null;
        }

        public FxTool GetNextChildTool()
        {
            try
            {
                // index starts at 0, so calling this before GetFirstChildTool skips to the second
                // child. After the end is reached, every further call keeps returning null.
                this.index = this.index + 1;
                if ((long)this.index >= this.ChildToolsCount)
                    return (FxTool)null;
                return new FxTool(this.nodes[this.index]);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            return (FxTool)null;
        }
    }
}
