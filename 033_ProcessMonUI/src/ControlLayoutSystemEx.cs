/*
 * Extends the docking layout so that pinning or unpinning the selected dock panel also resizes the
 * process list and the status box, and swaps a context-menu entry between showing and hiding the
 * options area. The constructor asks the owning UI for its controls. The menu entry is only
 * updated after SetContextMenuActionsCollection has supplied a collection; before that, a click
 * only resizes.
 */
using System.Windows.Forms;
using System.Drawing;
using CommInterface;
using TD.SandDock;

namespace ProcessMonUI
{
	public class ControlLayoutSystemEx : ControlLayoutSystem
	{
		private ProcessMonUI m_ProcessMonUI;
		private ListView m_lvProcessList;
		private RichTextBox m_rtbStatus;
		private Button m_btnOptions;
		private ActionsCollection m_cmActionsColl;

		public ControlLayoutSystemEx( ProcessMonUI pm, int desiredWidth, int desiredHeight, DockControl[] controls, DockControl selectedControl ) : base( desiredWidth, desiredHeight, controls, selectedControl )
		{
			m_ProcessMonUI = pm ;
			// The owning UI fills these fields by reference, so they point at its own live
			// controls and resizing them here changes its layout directly.
			m_ProcessMonUI.GetControlLayoutSystemExRequiredObjects( ref m_lvProcessList , ref m_rtbStatus , ref m_btnOptions ) ;
		}

		public void SetContextMenuActionsCollection( ActionsCollection cmActionsColl ) 
		{
			m_cmActionsColl = cmActionsColl ;
		}
		
		protected override void OnPinButtonClick()
		{
			// When collapsing, the panel width minus 15 is added to both controls, and the else
			// branch subtracts the same amount. For example, a 200-wide panel grows a 400-wide
			// list to 585. The branches only cancel out if the panel width is the same on both
			// clicks.
			if ( ! (SelectedControl.LayoutSystem.Collapsed) ) 
			{
				// resize m_lvProcessList
				m_lvProcessList.Size = new Size( m_lvProcessList.Size.Width + ( SelectedControl.Size.Width - 15 ) , m_lvProcessList.Size.Height ) ;
				// resize m_rtbStatus 
				m_rtbStatus.Size = new Size( m_rtbStatus.Size.Width + ( SelectedControl.Size.Width - 15 ) , m_rtbStatus.Size.Height ) ;
				// hide options area
				this.SelectedControl.LayoutSystem.Collapsed = true ;
				if ( m_cmActionsColl != null )
				{
					// update actions collection
					m_cmActionsColl.Clear() ;
					// Clearing first leaves exactly one entry, and its handler reverses the state
					// just entered.
					m_cmActionsColl.Add( "refresh" , "Show options area" , false , new EventOnAction( m_ProcessMonUI.OnShowOptionsArea ) ) ;
				}
			}
			else
			{
				// resize m_lvProcessList
				m_lvProcessList.Size = new Size( m_lvProcessList.Size.Width - ( SelectedControl.Size.Width - 15 ) , m_lvProcessList.Size.Height ) ;
				// resize m_rtbStatus 
				m_rtbStatus.Size = new Size( m_rtbStatus.Size.Width - ( SelectedControl.Size.Width - 15 ) , m_rtbStatus.Size.Height ) ;
				// show options area
				this.SelectedControl.LayoutSystem.Collapsed = false ;
				this.SelectedControl.Focus() ;
				if ( m_cmActionsColl != null )
				{
					// update actions collection
					m_cmActionsColl.Clear() ;
					// This mirrors the collapse branch, so the menu entry now offers to hide the
					// area again.
					m_cmActionsColl.Add( "refresh" , "Hide options area" , false , new EventOnAction( m_ProcessMonUI.OnHideOptionsArea ) ) ;
				}
			}
		}
	}
}
