/*
 * Holds one list row as an image index and three strings, plus an ArrayList wrapper whose Add,
 * Remove and indexer take and return ItemData; SortComparer orders these rows by column.
 */
using System.Collections;

namespace nsmmon
{
	/// <summary>
	/// itemdata class
	/// </summary>
	public class ItemData
	{
		public int ImageIndex = -1;
		public string Date = "";
		public string Type = "";
		public string Description = "";
		
		public ItemData()
		{
			
		}
	}
	
	/// <summary>
	/// itemdata list
	/// </summary>
	public class ItemDataList : ArrayList
	{
		public void Add(ItemData item)
		{
			base.Add(item);
		}
		public void Remove(ItemData item)
		{
			base.Remove(item);
		}
		/// <summary>
		/// Hides the object indexer; the getter casts, so a non-ItemData stored through the base
		/// Add(object) throws InvalidCastException when read.
		/// </summary>
		public new ItemData this[int index]
		{
			get { return (ItemData)base[index]; }
			set { base[index] = value; }
		}
	}
}
