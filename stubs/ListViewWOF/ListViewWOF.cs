// Stands in for ListViewWOF, the flicker-free list view the traceroute results (038) were built
// with (outside code, in no registry): a double-buffered ListView that redraws one row on request.
namespace System.Windows.Forms
{
	public class ListViewWOF : ListView
	{
		public ListViewWOF()
		{
			DoubleBuffered = true;
		}

		/// <summary>
		/// Redraws the row at the given index after its texts or icon changed.
		/// </summary>
		public void UpdateItem(int index)
		{
			if (index >= 0 && index < Items.Count)
				RedrawItems(index, index, true);
		}
	}
}
