namespace Infragistics.Win.UltraWinExplorerBar
{
	#region GroupDragDropInfo Class
	
	/// <summary>
	/// Holds the state of a drag of a group and its current drop target. Reset restores the
	/// defaults for the next drag.
	/// </summary>
	internal class GroupDragDropInfo
	{

		#region Private Members

		// the group being dragged
		private UltraExplorerBarGroup dragGroup; 

		// the current drop group
		private UltraExplorerBarGroup dropGroup; 
		
		// the current drop position in regard to the drop group
		private ItemPosition dropPosition = ItemPosition.Next; 
		
		// whether the current hittest position allows a drop
		private bool allowDrop = true; 

		#endregion Private Members

		#region Constructor

		internal GroupDragDropInfo()
		{
		}
		#endregion Constructor

		#region Properties
		#region DragGroup

		internal UltraExplorerBarGroup DragGroup
		{
			get { return this.dragGroup; }
			set { this.dragGroup = value; }
		}
		#endregion DragGroup

		#region DropGroup

		internal UltraExplorerBarGroup DropGroup 
		{
			get { return this.dropGroup; }

			set { this.dropGroup = value; }
		}
		#endregion DropGroup

		#region AllowDrop

		internal bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value;}
		}
		#endregion AllowDrop

		#region DropPosition

		internal ItemPosition DropPosition
		{
			get { return this.dropPosition; }
			set { this.dropPosition = value;}
		}
		#endregion DropPosition

		#region IsCurrentDropPositionValid

		internal bool IsCurrentDropPositionValid
		{
			get
			{
				// if the source or target are null then drop is not valid
				//
				if (this.DragGroup == null ||
					this.DropGroup == null)
					return false;

				// if the source and target are the same then just return
				if (this.DragGroup == this.DropGroup)
					return false;

			
				// A drop that keeps the group in the same visible position is invalid, because it
				// would not change the order.
				if (this.DropPosition == ItemPosition.Previous)
				{
					if (this.DragGroup.VisibleIndex == this.DropGroup.VisibleIndex - 1)
						return false;
				}
				else if (this.DropPosition == ItemPosition.Next)
				{
					if (this.DragGroup.VisibleIndex == this.DropGroup.VisibleIndex + 1)
						return false;
				}

			
				return true;
			}
		}
		#endregion IsCurrentDropPositionValid	
	
		#endregion Properties

		#region Reset

		internal void Reset()
		{
			this.dragGroup = null;
			this.dropGroup = null;
			this.dropPosition = ItemPosition.Next;
			this.allowDrop = true;
		}		
		#endregion Reset
	}
	#endregion GroupDragDropInfo Class
}
