/*
 * Wraps one XML element as a menu entry, lets a caller read its attributes, and walks its direct
 * child elements named menu one at a time. GetFirstChildMenu resets the cursor and
 * GetNextChildMenu advances it. Both go through ChildMenusCount, whose getter also refreshes the
 * cached node list they index into. Each child comes back as a new FxMenu with its own cursor, so
 * walking a child leaves the parent's position alone.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("28938783-312e-3d79-ba20-d6219b4db205")]
    public class FxMenu
    {
        protected XmlNode curNode;
        protected XmlNodeList nodes;
        protected int index;

        internal FxMenu(XmlNode node)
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
                // A missing attribute gives an empty string, and so does a null current node,
                // because the resulting exception is caught.
                XmlNode xmlNode = this.curNode.Attributes[name];
                return xmlNode == null ? "" : xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Name=" + name + "; Exception caught: " + ex.Message);
            }
            return "";
        }

        public long ChildMenusCount
        {
            get
            {
                try
                {
                    // Re-selects on every read, so nodes always matches the list that the count
                    // came from.
                    this.nodes = this.curNode.SelectNodes("menu");
                    return (long)this.nodes.Count;
                }
                catch (Exception ex)
                {
                    GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                }
                return 0;
            }
        }

        public FxMenu GetFirstChildMenu()
        {
            try
            {
                if (this.ChildMenusCount < 1L)
                    return (FxMenu)null;
                // Resets the position so that a new walk can begin after an earlier one ran to the
                // end.
                this.index = 0;
                return new FxMenu(this.nodes[0]);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            return (FxMenu)null;
        }

        public FxMenu GetNextChildMenu()
        {
            try
            {
                this.index = this.index + 1;
                // Example: with three child menus, the first call returns index 0, the next two
                // calls return 1 and 2, and the fourth finds 3 not below 3 and returns null.
                if ((long)this.index >= this.ChildMenusCount)
                    return (FxMenu)null;
                return new FxMenu(this.nodes[this.index]);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
            }
            return (FxMenu)null;
        }
    }
}
