/*
 * A combo-box-style control that paints the selected TreeView node on its own face and shows the
 * whole tree in a borderless, topmost form placed just below it. Clicking the control or pressing
 * Alt+Down sets DroppedDown, which sizes and places the drop-down form before showing it. The form
 * hides itself when it deactivates, and painting brings _IsDropDown back in step with the form's
 * visibility. Arrow keys and the mouse wheel move the selection through the tree in depth-first
 * order via FindNextNode and FindPrevNode, without opening the drop-down. On a compatible OS a
 * theme handle is reopened on each paint and closed on the next paint or on dispose.
 */
namespace chkstatusmon
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	/// <summary>
	/// ComboTreeBox Control.
	/// </summary>
	public partial class ComboTree : Control
	{
		#region Variables
		// Drop Panel
		protected Form _DropDownForm;
		protected TreeView _TreeControl;

		// Drawing
		protected Rectangle _ButtonRectangle;

		// Drop Panel State
		private bool _IsDropDown;
		/// <summary>
		/// Height in pixels of the drop-down form. Its width always follows the control's client
		/// width (see OnDropDownSizeChanged).
		/// </summary>
		private int _DropDownHeight = 120;
		/// <summary>
		/// Zero means no theme handle is open. Each paint on a compatible OS replaces it, and
		/// Dispose closes it.
		/// </summary>
		private IntPtr _hTheme = IntPtr.Zero;

		private ImageList _ImageList;
		private Form _OwnerForm;
		/// <summary>
		/// Set once in the constructor. It gates opening the theme handle and the flat highlight
		/// border in OnPaintBackground.
		/// </summary>
		private bool _IsCompatibleOS;
		#endregion

		#region Structures / Enumerations

		/// <summary>
		/// Fields are laid out in declaration order with no padding so the struct can be passed by
		/// reference to the SendMessage import below.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
		public struct TV_HITTESTINFO
		{
			public System.Drawing.Point pt;
			public TVHit flags;
			public IntPtr hItem;
		}
		
		[Flags]
		public enum TVHit
		{
			NoWhere = 0x0001,
			OnItemIcon = 0x0002,
			OnItemLabel = 0x0004,
			OnItemIndent = 0x0008,
			OnItemButton = 0x0010,
			OnItemRight = 0x0020,
			OnItemStateIcon = 0x0040,
			/// <summary>
			/// Combines the icon, label and state-icon bits: 0x0002 | 0x0004 | 0x0040 = 0x0046.
			/// </summary>
			OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon),
			Above = 0x0100,
			Below = 0x0200,
			ToRight = 0x0400,
			ToLeft = 0x0800,
		}
		
		public enum TreeViewMessages
		{
			TV_FIRST = 0x1100,
			/// <summary>
			/// 0x1100 + 17 = 0x1111.
			/// </summary>
			TVM_HITTEST = (TV_FIRST + 17),
		}
		#endregion

		#region Interops
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, int wParam, ref TV_HITTESTINFO lParam);
		#endregion

		#region Constructors
		public ComboTree()
		{
			// ------------- Init properties ------------------------------------
			// Detect compatible OS
			OperatingSystem os = System.Environment.OSVersion;
			Version vs = os.Version;
			// Version 5.1 or later is required, so a version such as 6.0 passes
			// and themed drawing is on there.
			_IsCompatibleOS = ((vs.Major > 5 || (vs.Major == 5 && vs.Minor >= 1)) && 
				(os.Platform == PlatformID.Win32NT));

			// Enable optimized painting (CPU, resources)
			ControlStyles cts = ControlStyles.DoubleBuffer |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.FixedHeight |
				ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw;
			// With UserPaint and AllPaintingInWmPaint, all drawing goes through OnPaint, which
			// calls OnPaintBackground itself. FixedHeight keeps the height from being scaled.
			this.SetStyle(cts, true);
			this.SetStyle(ControlStyles.Selectable, true);

			// Create drop down panel used to host list
			_DropDownForm = new Form();
			// Borderless, manually placed, topmost and hidden from the taskbar, so the form acts
			// as a popup. Its ControlDark back colour shows as a one-pixel frame around the tree.
			_DropDownForm.FormBorderStyle = FormBorderStyle.None;
			_DropDownForm.StartPosition = FormStartPosition.Manual;
			_DropDownForm.TopMost = true;
			_DropDownForm.ShowInTaskbar = false;
			_DropDownForm.BackColor = SystemColors.ControlDark;

			// Get notified when the drop down panel lose the focus
			_DropDownForm.Deactivate += new EventHandler(OnDropDownLostFocus);
			
			// TreeView shown in drop down panel
			_TreeControl = new TreeView();
			// The (1,1) offset, together with the tree being sized 2 pixels smaller than the form
			// in OnDropDownSizeChanged, leaves that one-pixel frame on every side.
			_TreeControl.Location = new System.Drawing.Point(1, 1);
			_TreeControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			_TreeControl.BorderStyle = BorderStyle.None;
			_TreeControl.MouseUp += new MouseEventHandler(_TreeControl_MouseUp);
			// Hovering selects the node under the cursor. Enter or Escape in the tree hands focus
			// back to the parent.
			_TreeControl.MouseMove += new MouseEventHandler(_TreeControl_MouseMove);
			_TreeControl.KeyUp += new KeyEventHandler(_TreeControl_KeyUp);
			_DropDownForm.Controls.Add(_TreeControl);
		}
		#endregion		

		#region Overriden methods
		// Dispose unmanaged resources
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The theme handle is released only on an explicit dispose, not from a finalizer.
				if((_hTheme != IntPtr.Zero) == true)
					VisualStyle.NativeMethods.CloseThemeData(_hTheme);
				if(_DropDownForm != null)
					_DropDownForm.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		#region Properties
		[Browsable(false)]
		public TreeNodeCollection Nodes
		{
			get { return _TreeControl.Nodes; }
		}

		[DefaultValue(false)]
		[Browsable(false)]
		public bool DroppedDown
		{
			get { return _IsDropDown; }
			set 
			{ 		
				// The form can be hidden by its Deactivate handler without passing through this
				// setter, which leaves _IsDropDown reading true. Without this resync, setting true
				// again would count as unchanged and the form would not reopen.
				if(_IsDropDown != _DropDownForm.Visible) _IsDropDown = _DropDownForm.Visible;
				if(value != _IsDropDown)
				{
					_IsDropDown = value;
					if (_IsDropDown == true)
						ShowDropDownForm();
					else
						HideDropDownForm();
				}
			}
		}
		
		[DefaultValue(120)]
		public int DropDownHeigth
		{
			get { return _DropDownHeight; }
			set 
			{ 
				// Resizes the form at once, even while it is hidden. ShowDropDownForm sizes it
				// again before showing.
				if(value != _DropDownHeight)
				{
					_DropDownHeight = value;
					OnDropDownSizeChanged();
				}
			}
		}

		[Browsable(false)]
		public ImageList ImageList
		{
			get { return _ImageList; }
			set
			{
				_ImageList = value;
				// The same list supplies the icon drawn for the selected node on the control face.
				_TreeControl.ImageList = value;
			}
		}

		[Browsable(false)]
		public TreeNode SelectedNode
		{
			get { return _TreeControl.SelectedNode; }
			set { _TreeControl.SelectedNode = value; }
		}

		[Browsable(false)]
		public TreeView TreeControl
		{
			get { return _TreeControl; }
		}

		public Form OwnerForm
		{
			get { return _OwnerForm; }
			set { _OwnerForm = value; }
		}
		#endregion

		#region Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			// check for and handle Classic and Royale Visual Theme
			if(_IsCompatibleOS == true)
			{
				if(_hTheme != IntPtr.Zero)
					VisualStyle.NativeMethods.CloseThemeData(_hTheme);
				// The previous handle is closed first, so at most one theme handle is held at a
				// time.
				_hTheme = VisualStyle.NativeMethods.OpenThemeData(Handle, "COMBOBOX");
			}

			// Draw
			OnPaintBackground(e);
			// Background first, then button, then text, so the label is drawn over the focus
			// highlight.
			OnPaintComboButton(e);
			OnPaintItem(e);

			// Sync
			if(_DropDownForm.Visible != _IsDropDown)
				_IsDropDown = _DropDownForm.Visible;
		}

		// Background
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Rectangle cr = ClientRectangle;

			// Borders
			g.FillRectangle(SystemBrushes.Window, cr);
			// The width and height are reduced by 1 because DrawRectangle draws its right and
			// bottom edges on those coordinates. Without the reduction they would fall outside the
			// client area.
			if(_IsCompatibleOS == true && VisualStyle.NativeMethods.IsThemeActive() == true)
				g.DrawRectangle(SystemPens.Highlight, cr.Left, cr.Top, cr.Width - 1, cr.Height - 1);
			else
				ControlPaint.DrawBorder3D(g, cr.X, cr.Y, cr.Width, cr.Height, Border3DStyle.Sunken);

			// Focus
			if(Focused == true || DroppedDown == true)
			{
				if(ImageList == null)
				{
					// For a control 121 pixels wide, the band runs from x 4 with width 96, leaving
					// about 21 pixels free on the right for the button.
					g.FillRectangle(SystemBrushes.Highlight, new Rectangle(cr.Left + 4, cr.Top + 4, cr.Width - 25, cr.Height - 8));
					ControlPaint.DrawFocusRectangle(g, new Rectangle(cr.Left + 3, cr.Top + 3, cr.Width - 23, cr.Height - 6));
				}
				else
				{
					int icon_size = 16;
					// With an icon, the band starts past the 16-pixel icon at x 22. For a
					// 121-pixel control its width is 121 − 16 − 27 = 78.
					g.FillRectangle(SystemBrushes.Highlight, new Rectangle(cr.Left + icon_size + 6, cr.Top + 4, cr.Width - icon_size - 27, cr.Height - 8));
					ControlPaint.DrawFocusRectangle(g, new Rectangle(cr.Left + icon_size + 6, cr.Top + 3, cr.Width - icon_size - 26, cr.Height - 6));
				}
			}
		}

		// Paint selected item
		protected virtual void OnPaintItem(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Rectangle cr = ClientRectangle;

			// Painting has a side effect: when nothing is selected but the tree has nodes, the
			// first root node becomes selected. As a result, the face never shows blank while
			// nodes exist.
			if(_TreeControl.SelectedNode == null && _TreeControl.Nodes.Count > 0)
				_TreeControl.SelectedNode = _TreeControl.Nodes[0];

			if(_TreeControl.SelectedNode != null)
			{
				// Base
				Font f = new Font("Microsoft Sans Serif", 8.25f);
				SolidBrush br;
				if(Focused == true || DroppedDown == true)
					br = new SolidBrush(SystemColors.HighlightText);
				else
					br = new SolidBrush(SystemColors.WindowText);
				StringFormat fmt = new StringFormat();
				fmt.Alignment = StringAlignment.Near;

				// Draw
				if(ImageList != null)
				{
					// Extended
					int icon_size = 16;
					// An index of −1 or one beyond the image count draws no icon, but the text
					// still starts at the icon offset.
					if(_TreeControl.SelectedNode.ImageIndex >= 0 && 
						_TreeControl.SelectedNode.ImageIndex < ImageList.Images.Count)
						g.DrawImage(ImageList.Images[_TreeControl.SelectedNode.ImageIndex], 4, 3, icon_size, icon_size);
					g.DrawString(_TreeControl.SelectedNode.Text, f, br, icon_size + 6, 4, fmt);
				}
				else
				{
					// Minimal
					g.DrawString(_TreeControl.SelectedNode.Text, f, br, 2, 4, fmt);
				}
				// The font, brush and format are created on every paint and released here.
				fmt.Dispose();
				br.Dispose();
				f.Dispose();
			}
		}
		#endregion

		#region Events

		// Hide drop down panel if it lose the focus
		private void OnDropDownLostFocus(object sender, EventArgs e)
		{
			// Only hides the form. _IsDropDown catches up on the next paint or DroppedDown
			// assignment.
			_DropDownForm.Hide();
		}

		// Called when the control lose the focus
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		// Called when the control got the focus
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		// Called when the control recieves a click
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Handle only left mouse button
			if(e.Button != MouseButtons.Left)
				return;

			// Give Focus
			Focus();

			// A click while the drop-down is visible does not close it. When it is hidden, the
			// control opens only if the cursor's current position still lies inside the client
			// area.
			if(_DropDownForm.Visible == false)
			{
				base.OnMouseDown(e);

				// Mouse in the combo box?
				Point ms = Control.MousePosition;
				ms = PointToClient(ms);
				if(ClientRectangle.Contains(ms) == true)
					DroppedDown = true; // Open dropdown
			}
		}

		// Hook to keyboard actions
		private void _TreeControl_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				// Marking the key handled and moving focus to the parent ends keyboard interaction
				// with the drop-down tree.
				Parent.Focus();
			}
		}

		// Select on mouse move
		private void _TreeControl_MouseMove(object sender, MouseEventArgs e)
		{
			// GetNodeAt returns null over empty space, which leaves the selection unchanged.
			TreeNode node = _TreeControl.GetNodeAt(e.X, e.Y);
			if(node != null)
				_TreeControl.SelectedNode = node;
		}
		#endregion

		#region Keyboard/Mouse Navigation
		// Better scroll items
		protected void OnPrevScrollItems()
		{
			// With nothing selected, both scroll directions select the first root node instead of
			// moving.
			if(SelectedNode == null)
			{
				if(_TreeControl.Nodes.Count > 0)
				{
					SelectedNode = _TreeControl.Nodes[0];
					Invalidate();
				}
				return;
			}

			// Iter
			TreeNode node = FindPrevNode(_TreeControl);
			if(node != null)
			{
				SelectedNode = node;
				Invalidate();
			}
		}
		
		protected void OnNextScrollItems()
		{
			if(SelectedNode == null)
			{
				if(_TreeControl.Nodes.Count > 0)
				{
					SelectedNode = _TreeControl.Nodes[0];
					Invalidate();
				}
				return;
			}

			// Iter
			TreeNode node = FindNextNode(_TreeControl);
			if(node != null)
			{
				SelectedNode = node;
				Invalidate();
			}
		}
		#endregion

		#region Mouse Interactions
		// Process special keys
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Alt+Down arrives as a system key-down, hence the second message code. Returning true
			// consumes the arrows so the form does not use them to move focus.
			if(msg.Msg == 0x100 /*WM_KEYDOWN*/ || msg.Msg == 0x0104 /*WM_SYSKEYDOWN*/)
			{
				switch (keyData)
				{
					case Keys.Right:
					case Keys.Down:
						OnNextScrollItems();
						return true;
 
					case Keys.Left:
					case Keys.Up:
						OnPrevScrollItems();
						return true;

					case Keys.Alt | Keys.Down:
						// This only opens the drop-down. No key combination here closes it.
						DroppedDown = true;
						return true;

					default: 
						break;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// Change selected item (wheel button)
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// A positive delta (wheel up) moves to the previous node. A zero delta is treated the
			// same way.
			if(e.Delta >= 0)
				OnPrevScrollItems();
			else
				OnNextScrollItems();
		}
		#endregion

		#region Drawing
		// Show Droppanel
		protected virtual void ShowDropDownForm()
		{
			// Size and position are both recomputed from the current client rectangle, so the
			// drop-down follows the control after it moves or resizes.
			OnDropDownSizeChanged();
			OnDropDownFormLocation();
			_DropDownForm.Show();
		}
		
		// Hide drop panel
		protected virtual void HideDropDownForm()
		{
			if(_DropDownForm != null)
				_DropDownForm.Hide();
		}

		// Called when the drop down size had changed
		protected virtual void OnDropDownSizeChanged()
		{
			if(_DropDownForm != null)
			{
				_DropDownForm.Size = new Size(ClientRectangle.Width, _DropDownHeight);

				// Normalize Inner Controls
				_TreeControl.Size = new Size(_DropDownForm.Width - 2, _DropDownForm.Height - 2);
			}
		}

		// Called when dropdown location changed
		protected virtual void OnDropDownFormLocation()
		{
			if(_DropDownForm != null)
			{
				Rectangle rc = RectangleToScreen(ClientRectangle);				
				// Converted to screen coordinates because the drop-down is a separate top-level
				// form. It is placed one pixel below the control's bottom edge.
				_DropDownForm.Location = new Point(rc.X, rc.Bottom + 1);
			}
		}
		#endregion

		#region Helper functions
		// Search for next node
		public static TreeNode FindNextNode(TreeView tree)
		{
			// Pre-order successor: the selected node's first child, else its next sibling, else
			// the next sibling of the nearest ancestor that has one. At the very last node, the
			// walk reaches a root with no successor and returns firstnode, so the selection does
			// not move.
			if(tree != null && tree.Nodes.Count > 0 )
			{
				// Local copy
				TreeNode inode = tree.SelectedNode;
				TreeNode firstnode = tree.SelectedNode;

				if(inode == null)
					return null;

				// If contains sub items, just return it
				if(inode.Nodes.Count > 0)
					return inode.Nodes[0];
				
				// Walk until a parent has next item
				while(inode != null)
				{
					// Go to root node
					if(inode.Parent == null)
					{
						// Return next node
						if(inode.Index < tree.Nodes.Count - 1)
							return tree.Nodes[(inode.Index + 1)];

						// Return last node
						if((object)inode != (object)firstnode)
							return firstnode;

						// Reached only when the selected node is the last root and has no
						// children, so it returns itself.
						return inode;
					}
					TreeNode child = inode;
					inode = inode.Parent;
					if(child.Index < inode.Nodes.Count - 1)
						return inode.Nodes[(child.Index + 1)];
				}
			}
			return null;
		}

		// Search for previous node
		public static TreeNode FindPrevNode(TreeView tree)
		{
			// Pre-order predecessor: the previous sibling's deepest last descendant, else the
			// parent. For roots A (children A1, A2, where A2 has child A2a) and B, selecting B
			// returns A2a. The first root returns itself.
			if(tree != null && tree.Nodes.Count > 0 )
			{
				// Local copy
				TreeNode inode = tree.SelectedNode;
				TreeNode firstnode = tree.SelectedNode;

				if(inode == null)
					return null;
				else if(inode.Parent == null)
				{
					// Return prev node (parent)
					if(inode.Index > 0 && inode.Index < tree.Nodes.Count)
					{
						// Better move
						TreeNode next = tree.Nodes[inode.Index - 1];
						inode = next;
						if(next.Nodes.Count > 0)
						{
							do 
							{
								inode = inode.Nodes[inode.Nodes.Count -1];
							} while (inode.Nodes.Count != 0);
						}
						return inode;
					}
					// First root node: the selection stays where it is.
					return inode;
				}
				else
				{
					// Return prev node (parent)
					if(inode.Index > 0 && inode.Index < inode.Parent.Nodes.Count)
					{
						// Better move
						TreeNode next = inode.Parent.Nodes[inode.Index - 1];
						inode = next;
						if(next.Nodes.Count > 0)
						{
							do 
							{
								inode = inode.Nodes[inode.Nodes.Count -1];
							} while (inode.Nodes.Count != 0);
						}
						return inode;
					}
					// First child of its parent: moving back steps up to the parent.
					return inode.Parent;
				}
			}
			return null;
		}

		// Find a TreeNode getting per Text property
		public static TreeNode FindNodeByText(TreeNodeCollection nodes, string value)
		{
			// Searches depth-first, checking each node before its children, and returns the first
			// match. Text is compared with ==, which is an ordinal, case-sensitive comparison.
			TreeNode found = null;
			foreach(TreeNode node in nodes)
			{
				// Item found ?!
				if(node.Text == value)
					return node;

				// Try in the sub items
				if(node.Nodes.Count > 0)
				{
					if((found = FindNodeByText(node.Nodes, value)) != null)
						return found;
				}
			}
			return null;
		}

		// Find a TreeNode getting per Tag property
		public static TreeNode FindNodeByTag(TreeNodeCollection nodes, object value)
		{
			TreeNode found = null;
			foreach(TreeNode node in nodes)
			{
				// Item found ?!
				if(node.Tag != null && node.Tag.Equals(value) == true)
					return node;

				// Try in the sub items
				if(node.Nodes.Count > 0)
				{
					if((found = FindNodeByTag(node.Nodes, value)) != null)
						return found;
				}
			}
			return null;
		}
		
		// Wrapper
		public TreeNode FindNodeByText(string value)
		{
			return FindNodeByText(this._TreeControl.Nodes, value);
		}
		public TreeNode FindNodeByTag(object value)
		{
			return FindNodeByTag(this._TreeControl.Nodes, value);
		}
		
		/// <summary>Select a TreeNode item with the tag specified.</summary>
		/// <param name="value">Tag</param>
		public bool SelectNodeByTag(object value)
		{
			// When no node matches, the selection is cleared. The next paint then selects the
			// first root node again.
			_TreeControl.SelectedNode = this.FindNodeByTag(value);
			return (_TreeControl.SelectedNode != null);
		}
		#endregion
	}
}
