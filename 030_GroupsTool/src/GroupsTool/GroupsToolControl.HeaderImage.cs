using System.Windows.Forms;

namespace GroupsTool
{
	public partial class GroupsToolControl
	{
		/// <summary>
		/// Shows image imageIndex of imageListArrows (0 ascending, 1 descending, 2 none) beside the
		/// column's caption.
		/// </summary>
		private void SetHeaderImage(ColumnHeader column, int imageIndex)
		{
			nsmmon.ListSorter.SetHeaderImage(column, imageIndex);
		}
	}
}
