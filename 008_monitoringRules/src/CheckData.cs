/*
 * What cut, copy and drag carry from the checks list: the folder the items came from, the ids of
 * the checks and of the folders, and whether a paste copies them or moves them.
 */
using System;

namespace monitoringRules
{
	[Serializable]
	public class CheckData
	{
		public string FolderID = "";
		public long[] ChecksIDs = new long[0];
		public long[] FoldersIDs = new long[0];
		public bool IsCopy = true;
	}
}
