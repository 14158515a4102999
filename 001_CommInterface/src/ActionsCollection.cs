using System;
using System.Collections;
using System.Drawing;

namespace CommInterface
{
	public delegate void EventOnUpdate(object sender);
	public delegate void EventOnAction(object sender);

	/// <summary>
	/// Summary description for ActionsCollection.
	/// </summary>
	/// 
	public class ActionsCollection : CollectionBase
	{
		public void Add(ActionItem action)
		{
			List.Add(action);
		}

		/// <summary>
		/// Add a new empty item to the list
		/// </summary>
		/// <returns>the added ActionItem</returns>
		public ActionItem Add()
		{
			ActionItem action = new ActionItem();
			Add(action);
			return action;
		}

		/// <summary>
		/// Add a item to the list with the specify parameters
		/// </summary>
		/// <param name="Name">the specify name of item</param>
		/// <param name="Caption">the specify caption of item</param>
		/// <param name="StartsGroup">mark if the item Starts group in menu</param>
		/// <returns>the added ActionItem</returns>
		public ActionItem Add(string Name, string Caption, bool StartsGroup)
		{
			return Add(Name, Caption, StartsGroup, (EventOnAction)null);
		}

		/// <summary>
		/// Add a item to the list with the specify parameters
		/// </summary>
		/// <param name="Name">the specify name of item</param>
		/// <param name="Caption">the specify caption of item</param>
		/// <returns>the added ActionItem</returns>
		public ActionItem Add(string Name, string Caption, EventOnAction OnClick)
		{
			return Add(Name, Caption, false, OnClick);
		}

		/// <summary>
		/// Add a item to the list with the specify parameters
		/// </summary>
		/// <param name="Name">the specify name of item</param>
		/// <param name="Caption">the specify caption of item</param>
		/// <param name="StartsGroup">mark if the item Starts group in menu</param>
		/// <returns>the added ActionItem</returns>
		public ActionItem Add(string Name, string Caption, bool StartsGroup, EventOnAction OnClick)
		{
			// Added to the list before its fields are set, so the caller gets back the same
			// instance that is stored.
			ActionItem action = new ActionItem();
			Add(action);
			action.Name = Name;
			action.Caption = Caption;
			action.StartsGroup = StartsGroup;
			// Subscribing a null OnClick adds no handler, so the item is stored with no action
			// attached.
			action.OnAction += OnClick;
			return action;
		}

		public ActionItem Add(string Name, string Caption, bool StartsGroup, Image image, EventOnAction OnClick)
		{
			ActionItem action = new ActionItem();
			Add(action);
			action.Name = Name;
			action.Caption = Caption;
			action.StartsGroup = StartsGroup;
			action.ItemImage = image;
			action.OnAction += OnClick;
			return action;
		}

		public void Remove(ActionItem action)
		{
			List.Remove(action);
		}

		/// <summary>
		/// Returns the first item whose name matches, or null if none does; names are not kept
		/// unique. An item whose Name was set to null throws here.
		/// </summary>
		public ActionItem Find(string name)
		{
			ActionItem action = null;
			foreach (ActionItem item in List)
				if (item.Name.Equals(name))
				{
					action = item;
					break;
				}
			return action;
		}

		private event EventOnUpdate OnUpdateEvent;

		public event EventOnUpdate OnUpdate
		{
			// The add and remove accessors lock the collection instance, so subscribing from
			// several threads does not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { OnUpdateEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { OnUpdateEvent -= value; }
		}

		/// <summary>
		/// Raises OnUpdate on the calling thread; with no subscribers this does nothing.
		/// </summary>
		public void DoUpdate()
		{
			if (OnUpdateEvent != null)
			{
				OnUpdateEvent(this);
			}
		}

		/// <summary>
		/// Lets the host check whether anyone listens before it relies on update notifications.
		/// </summary>
		public bool HasUpdateHandle()
		{
			return OnUpdateEvent != null;
		}
	}
}
