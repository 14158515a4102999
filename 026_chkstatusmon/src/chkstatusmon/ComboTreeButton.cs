namespace chkstatusmon
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The drop-down button and the click that picks a folder.
	/// </summary>
	public partial class ComboTree
	{
		// Button at the right end, in the space OnPaintBackground leaves free
		protected virtual void OnPaintComboButton(PaintEventArgs pevent)
		{
			Rectangle cr = ClientRectangle;
			_ButtonRectangle = new Rectangle(cr.Right - 19, cr.Top + 2, 17, cr.Height - 4);
			ControlPaint.DrawComboButton(pevent.Graphics, _ButtonRectangle, DroppedDown ? ButtonState.Pushed : ButtonState.Normal);
		}

		// A click on a node keeps it selected and closes the drop panel
		private void _TreeControl_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && _TreeControl.GetNodeAt(e.X, e.Y) != null)
			{
				DroppedDown = false;
				Invalidate();
			}
		}
	}
}
