/*
 * Wraps one XML element as a tool, reads its attributes, and walks its child tool elements through
 * a cursor held in the nodes and index fields. GetFirstChildTool sets index to 0 and
 * GetNextChildTool advances it. Each child comes back as a new wrapper that is walked the same
 * way. Errors are logged and yield "", 0 or null.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// Tool class
	/// </summary>
	[Guid("baff1e03-a291-308d-8e19-3a9a426306bd")]
	public class FxTool
	{
		protected XmlNode			curNode;
		protected XmlNodeList		nodes;
		protected int				index;


		internal FxTool(XmlNode node)
		{
			try
			{
				curNode			= node;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
			}
			
			LANDETROLog.LogEntry(LANDETROLogType.debug, "Exiting...");
		}

		/// <summary>
		/// Get tool property value
		/// </summary>
		/// <param name="name">Property name</param>
		/// <returns>Property content</returns>
		public string GetProperty(string name)
		{
			try
			{	
				XmlNode	prop = curNode.Attributes[name];
				if (null == prop)
					return "";

				return prop.InnerText;	
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.error, "Name=" + name + "; Exception caught: " + ex.Message);
			}
			return "";
		}

		/// <summary>
		/// Get count of child tools
		/// </summary>
		/// <returns>get count of child tools</returns>
		public long ChildToolsCount
		{
			get
			{
				try
				{
					// Reading the count refreshes nodes as a side effect, so the first and next
					// methods index into the current child list.
					nodes = curNode.SelectNodes("tool");
					
					return nodes.Count;
				}
				catch (Exception ex)
				{
					LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				}
				return 0;
			}
		}

		/// <summary>
		/// Get first child tool
		/// </summary>
		/// <returns>get first child tool</returns>
		public FxTool GetFirstChildTool()
		{
			try
			{
				if (this.ChildToolsCount < 1)
					return null;

				index = 0;

				FxTool tmpTool = new FxTool(nodes[0]);

				return tmpTool;						
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
			}
			return null;
		}

		/// <summary>
		/// Get next child tool
		/// </summary>
		/// <returns>get next child tool</returns>
		public FxTool GetNextChildTool() 
		{
			try
			{
				// The index is incremented before the bound check. With three children, successive
				// calls give nodes[1], nodes[2], and then null, because 3 >= 3. GetFirstChildTool
				// must run first, since index otherwise carries on from its last value.
				if(++index >= this.ChildToolsCount)
					return null;
				
				FxTool tmpTool = new FxTool(nodes[index]);
				return tmpTool;						
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
			}
			return null;
		}
	}
}
