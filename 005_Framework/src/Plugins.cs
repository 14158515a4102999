/*
 * Keeps the loaded plugins as FrameworkPlugin records, each pairing a CommInterface.IPlugin
 * instance with its ID, file name, initialization flag, tree node and multiple-instance flag,
 * inside a FrameworkPlugins collection that adds, removes and looks them up by ID.
 */
using System;
using System.Windows.Forms;
using GarreNo;

namespace Framework
{
	public delegate void OnDataDelegate(uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError);
	
	public class FrameworkPlugin
	{
		private CommInterface.IPlugin pluginInstance = null;
		private string strID = "";
		private string strPluginFileName = "";
		private bool bInitialized = false;

		private TreeNode _TreeNode = null;
		private bool _HasMultipleInstances = false;

		public FrameworkPlugin()
		{
		}

		public CommInterface.IPlugin Instance
		{
			get { return pluginInstance; }
			set	{ pluginInstance = value; }
		}

		public string PluginID
		{
			get { return strID; }
			set { strID = value; }
		}

		public string PluginFileName
		{
			get { return strPluginFileName; }
			set { strPluginFileName = value; }
		}

		public bool Initialized
		{
			get { return bInitialized; }
			set { bInitialized = value; }
		}

		public TreeNode TreeNode
		{
			get { return _TreeNode; }
			set { _TreeNode = value; }
		}

		public bool HasMultipleInstances
		{
			get { return _HasMultipleInstances; }
			set { _HasMultipleInstances = value; }
		}
	}



	public class FrameworkPlugins : System.Collections.CollectionBase
	{
		public void Add( FrameworkPlugin pluginToAdd )
		{
			this.List.Add( pluginToAdd );
		}

		public void Remove( FrameworkPlugin pluginToRemove )
		{
			// Removes the first entry equal to the argument; CollectionBase throws
			// ArgumentException when it is absent.
			this.List.Remove( pluginToRemove );
		}

		/// <summary>
		/// Scans in insertion order and returns the first plugin whose ID matches exactly, so with
		/// duplicate IDs later entries are never found; returns null when nothing matches.
		/// </summary>
		public FrameworkPlugin Find( string pluginID ) 	
		{
			FrameworkPlugin foundPlugin = null;

			foreach( FrameworkPlugin fplugin in this.List )
			{
				if( fplugin.PluginID.Equals( pluginID ) )
				{
					foundPlugin = fplugin;
					break;
				}
			}

			return( foundPlugin );
		}
	}
}
