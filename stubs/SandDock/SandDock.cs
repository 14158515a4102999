// Stands in for TD.SandDock, the third-party docking library the tool panes were built with (no
// registry serves it). Only the types and members 028, 029, 033, 036, 038 and 040 use. A DockContainer
// lays its DockControls out with plain Windows Forms: a caption bar with a pin button over the selected
// DockControl; the pin (or Collapsed = true) folds the pane to a narrow strip, and back.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	public enum DockingHints
	{
		None,
		Default
	}

	public class SandDockManager : Component
	{
		public DockingHints DockingHints;
		public Control OwnerForm;
		public Rendering.EverettRenderer Renderer;
	}

	public abstract class LayoutSystemBase
	{
		internal DockContainer m_Container;

		internal abstract void Attach(DockContainer container);
	}

	public class SplitLayoutSystem : LayoutSystemBase
	{
		private LayoutSystemBase[] m_Children;

		public SplitLayoutSystem(int desiredWidth, int desiredHeight) : this(desiredWidth, desiredHeight, Orientation.Horizontal, new LayoutSystemBase[0])
		{
		}

		/// <summary>
		/// Width, height and orientation are ignored in this stub, so children are not split side
		/// by side as in the library. Attach also leaves the container showing only the last
		/// ControlLayoutSystem it reaches.
		/// </summary>
		public SplitLayoutSystem(int desiredWidth, int desiredHeight, Orientation orientation, LayoutSystemBase[] children)
		{
			m_Children = children;
		}

		internal override void Attach(DockContainer container)
		{
			m_Container = container;
			foreach (LayoutSystemBase child in m_Children)
				child.Attach(container);
		}
	}

	public class ControlLayoutSystem : LayoutSystemBase
	{
		private DockControl[] m_Controls;
		private DockControl m_Selected;
		private bool m_bCollapsed;

		public bool LockControls;

		public ControlLayoutSystem(int desiredWidth, int desiredHeight, DockControl[] controls) : this(desiredWidth, desiredHeight, controls, controls.Length > 0 ? controls[0] : null)
		{
		}

		/// <summary>
		/// The desired size is ignored and no tab strip is drawn for several DockControls. Only the
		/// selected one is shown, while the library shows a tab for each.
		/// </summary>
		public ControlLayoutSystem(int desiredWidth, int desiredHeight, DockControl[] controls, DockControl selectedControl)
		{
			m_Controls = controls;
			m_Selected = selectedControl;
			foreach (DockControl control in controls)
				control.m_LayoutSystem = this;
		}

		public DockControl SelectedControl
		{
			get { return m_Selected; }
		}

		/// <summary>
		/// True folds the pane to the strip that holds only the pin button.
		/// </summary>
		public bool Collapsed
		{
			get { return m_bCollapsed; }
			set
			{
				m_bCollapsed = value;
				if (m_Container != null)
					m_Container.UpdateCollapsed(this);
			}
		}

		protected virtual void OnPinButtonClick()
		{
			Collapsed = !Collapsed;
		}

		internal void PinButtonClick()
		{
			OnPinButtonClick();
		}

		internal override void Attach(DockContainer container)
		{
			m_Container = container;
			container.m_ControlLayout = this;
		}
	}

	public class DockContainer : Control
	{
		internal const int CaptionHeight = 20;
		internal const int StripWidth = 20;

		internal ControlLayoutSystem m_ControlLayout;
		private LayoutSystemBase m_LayoutSystem;
		private int m_nExpandedWidth;

		public Guid Guid;
		public SandDockManager Manager;
		public DockingHints DockingHints;
		public bool Sizable;
		/// <summary>
		/// Width limits in pixels (the library's own ints, not Control's sizes).
		/// </summary>
		public new int MaximumSize;
		public new int MinimumSize;

		public DockContainer()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public LayoutSystemBase LayoutSystem
		{
			get { return m_LayoutSystem; }
			set
			{
				m_LayoutSystem = value;
				m_ControlLayout = null;
				if (value != null)
					value.Attach(this);
				PerformLayout();
			}
		}

		private Rectangle PinRectangle
		{
			get { return new Rectangle(Width - 18, 3, 14, 14); }
		}

		internal void UpdateCollapsed(ControlLayoutSystem layout)
		{
			if (layout.Collapsed)
			{
				if (Width > StripWidth)
					m_nExpandedWidth = Width;
				Width = StripWidth;
			}
			else if (m_nExpandedWidth > 0)
			{
				Width = m_nExpandedWidth;
			}
			PerformLayout();
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (m_ControlLayout == null || m_ControlLayout.SelectedControl == null)
				return;
			foreach (Control control in Controls)
			{
				DockControl dock = control as DockControl;
				if (dock == null)
					continue;
				dock.Visible = dock == m_ControlLayout.SelectedControl && !m_ControlLayout.Collapsed;
				dock.SetBounds(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_ControlLayout == null || m_ControlLayout.SelectedControl == null)
				return;
			Graphics g = e.Graphics;
			Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
			g.FillRectangle(SystemBrushes.ActiveCaption, caption);
			if (!m_ControlLayout.Collapsed)
				g.DrawString(m_ControlLayout.SelectedControl.Text, Font, SystemBrushes.ActiveCaptionText, 4, 4);
			// Only a pin button is drawn in this stub; the library also draws a close button for a
			// Closable DockControl.
			Rectangle pin = PinRectangle;
			g.FillRectangle(SystemBrushes.Control, pin);
			g.DrawRectangle(SystemPens.ControlDark, pin);
			// The pin points down when the pane is open and sideways when it is folded.
			if (m_ControlLayout.Collapsed)
				g.DrawLine(SystemPens.ControlText, pin.Left + 3, pin.Top + 7, pin.Right - 3, pin.Top + 7);
			else
				g.DrawLine(SystemPens.ControlText, pin.Left + 7, pin.Top + 3, pin.Left + 7, pin.Bottom - 3);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_ControlLayout != null && PinRectangle.Contains(e.Location))
				m_ControlLayout.PinButtonClick();
		}
	}

	public class DockControl : Panel
	{
		internal ControlLayoutSystem m_LayoutSystem;

		public Guid Guid;
		public bool Closable = true;
		public string TabText = "";
		public string ToolTipText = "";

		public ControlLayoutSystem LayoutSystem
		{
			get { return m_LayoutSystem; }
		}
	}
}

namespace TD.SandDock.Rendering
{
	public class EverettRenderer
	{
	}
}
