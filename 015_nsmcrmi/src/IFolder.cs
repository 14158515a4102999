/*
 * Declares a folder contract: reading and writing named properties and attributes, and adding,
 * saving, deleting and moving between folders by name, id or sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	
	#region Repair Folder
	/// <summary>
	/// The fixed GUID sets this interface's COM identity, so changing it makes a different
	/// interface for COM clients.
	/// </summary>
	[Guid("7fd07aaa-099c-31c6-ac0a-25f6f68e67d4")]
	public interface IFolder
	{
		#region Properties
		string GetFolderProperty(string name);

		void SetFolderProperty(string group, string name, string val);

		string GetFolderAttribute(string attribute);

		void SetFolderAttribute(string attribute, string val);

		long AddFolder();

		long SaveUpdates();

		long MoveToFolderByName(string name);

		bool MoveToFolderById(long id);

		bool DeleteFolder(long id);

		long Count
		{
			get;
		}

		long MoveFirstFolder();
		
		long MoveNextFolder();
		#endregion
	}
	#endregion
}
