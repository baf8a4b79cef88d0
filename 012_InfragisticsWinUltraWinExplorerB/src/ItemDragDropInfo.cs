namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ItemDragDropInfo Class

	/// <summary>
	/// Holds the state of a drag of an item, along with its current drop target. Reset restores the
	/// defaults for the next drag.
	/// </summary>
	internal class ItemDragDropInfo
	{

		#region Private Members

		// the item being dragged
		private UltraExplorerBarItem dragItem; 

		// the current drop item
		private UltraExplorerBarItem dropItem; 

		// the current drop group
		private UltraExplorerBarGroup dropGroup; 

		// the current drop position in regard to the drop item
		private ItemPosition dropPosition = ItemPosition.Next; 

		// the current drag action
		private ItemDragAction dragAction = ItemDragAction.Move; 
		
		// whether the current hittest position allows a drop
		private bool allowDrop = true; 

		#endregion Private Members

		#region Constructor

		internal ItemDragDropInfo()
		{
		}

		#endregion Constructor

		#region Properties

		#region DragItem

		internal UltraExplorerBarItem DragItem
		{
			get { return this.dragItem; }
			set { this.dragItem = value; }
		}
		#endregion DragItem

		#region DropItem

		internal UltraExplorerBarItem DropItem
		{
			get { return this.dropItem; }
			set { this.dropItem = value; }
		}
		#endregion DropItem

		#region AllowDrop

		internal bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value;}
		}
		#endregion AllowDrop

		#region DropGroup

		internal UltraExplorerBarGroup DropGroup 
		{
			// An item target takes priority, so DropGroup reads null whenever a DropItem is set.
			get 
			{ 
				// if there is a drop item then no drop group is published
				//
				if (this.dropItem != null)
					return null;

				return this.dropGroup;
			}

			set { this.dropGroup = value; }
		}
		#endregion DropGroup

		#region DropPosition

		internal ItemPosition DropPosition
		{
			get { return this.dropPosition; }
			set { this.dropPosition = value;}
		}
		#endregion DropPosition

		#region DragAction

		internal ItemDragAction DragAction
		{
			get { return this.dragAction; }
			set { this.dragAction = value; }
		}
		#endregion DragAction

		#region IsCurrentDropPositionValid

		internal bool IsCurrentDropPositionValid
		{
			get
			{
				// if the source or target are null then drop is not valid
				//
				if (this.DragItem == null ||
					this.DropItem == null)
					return false;

				// if the drag and drop item are within the same group and
				// their index's are adjacent to each other then the drop really
				// woun't change any persisted state
				if (this.DragItem.Group == this.DropItem.Group)
				{
					// Dropping right before the item that follows the dragged item, or right after
					// the one that precedes it, leaves the order unchanged. Such drops are
					// reported as invalid.
					if (this.DropPosition == ItemPosition.Previous)
					{
						if (this.DragItem.VisibleIndex == this.DropItem.VisibleIndex - 1)
							return false;
					}
					else if (this.DropPosition == ItemPosition.Next)
					{
						if (this.DragItem.VisibleIndex == this.DropItem.VisibleIndex + 1)
							return false;
					}
				}
			
				return true;
			}
		}
		#endregion IsCurrentDropPositionValid	
	
		#endregion Properties

		#region Reset

		internal void Reset()
		{
			this.dragItem = null;
			this.dropItem = null;
			this.dropGroup = null;
			this.dropPosition = ItemPosition.Next;
			this.dragAction = ItemDragAction.Move;
			this.allowDrop = true;
		}		
		#endregion Reset


	}
	#endregion ItemDragDropInfo Class

}
