using System.Windows.Forms;

namespace EnumerateComputersUI
{
	/// <summary>
	/// Images of imageListArrows beside a column caption.
	/// </summary>
	public enum SHDIMAGEIND
	{
		SHDII_ASCENDING = 0,
		SHDII_DESCENDING = 1,
		SHDII_BLANK = 2
	}

	public partial class EnumerateComputersUIPluginControl
	{
		/// <summary>
		/// Shows image nImageIndex of the header image list beside the column's caption.
		/// </summary>
		private void SetHeaderImage(ColumnHeader column, int nImageIndex)
		{
			nsmmon.ListSorter.SetHeaderImage(column, nImageIndex);
		}
	}
}
