/*
 * Describes one menu or toolbar entry: its text, image and enabled, group-start, default and
 * checked flags, plus nested sub-actions. Click handlers attach through OnAction and run when
 * DoAction is called, each receiving the item as sender.
 */
using System.Drawing;

namespace CommInterface
{
	/// <summary>
	/// Summary description for ActionItem.
	/// </summary>
	/// 

	public class ActionItem
	{
		public string Name
		{
			get { return strName; }
			set { strName = value; }
		}
        public string Caption
        {
			get { return strCaption; }
			set	{ strCaption = value; }
		}
		public string Hint
		{
			get { return strHint; }
			set	{ strHint = value; }
		}
		public bool Enabled
		{
			get { return bEnabled; }
			set	{ bEnabled = value;	}
		}
		public bool StartsGroup
		{
			get { return bStartsGroup; }
			set	{ bStartsGroup = value;	}
		}
		public Image ItemImage
		{
			get { return imgIcon;	}
			set	{ imgIcon = value; }
		}

		/// <summary>
		/// Read-only: the collection is created with the item, so submenus are added to it, never
		/// swapped out.
		/// </summary>
		public ActionsCollection SubActions
		{
			get { return actionsSubmenus;	}
		}

		public bool Default
		{
			get { return bDefault; }
			set	{ bDefault = value;	}
		}

		public bool Checked
		{
			get { return bChecked; }
			set	{ bChecked = value;	}
		}

		private string strName = "";
		private string strCaption = "";
		private string strHint = "";
		private bool bEnabled = true;
		private bool bStartsGroup = false;
		private Image imgIcon;
		private bool bDefault = false;
		private bool bChecked = false;
		private ActionsCollection actionsSubmenus = new ActionsCollection();

		/// <summary>
		/// Backing delegate for OnAction; its add and remove lock on the item, so concurrent
		/// subscriptions do not overwrite each other.
		/// </summary>
		private event EventOnAction OnEvent;

		public event EventOnAction OnAction
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { OnEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { OnEvent -= value; }
		}

		/// <summary>
		/// Does nothing when no OnAction handler is subscribed, for example an
		/// item added with a null OnClick or through Add().
		/// </summary>
		public void DoAction()
		{
			// Copying to a local keeps the null check and the call on the same delegate, even if a
			// handler is removed in between.
			EventOnAction handler = OnEvent;
			if (handler != null)
				handler(this);
		}
	}
}
