using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region NavigationGroupHeaderAreaUIElement

	/// <summary>
	/// Class representing the NavigationGroupHeaderAreaUIElement.
	/// </summary>
	public class NavigationGroupHeaderAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor. 
		/// </summary>
		public NavigationGroupHeaderAreaUIElement( UIElement parent) : base( parent )
		{
		}

		#endregion // Constructor

		#region PositionChildElements
		/// <summary>
		/// Positions the UI elements for visible NavigationGroup header items.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection elements = this.ChildElements;

			// need to do this in order to ensure the positioning of the 
			// child is correct
			childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			Rectangle rectChild = Rectangle.Empty;

            UltraExplorerBarGroup navView = null;

            // iterate over the visible groups
            for (int i = 0; i < this.ExplorerBar.VisibleGroups.Count; i++)
            {
                navView = this.ExplorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;
        
                // An empty virtual rectangle marks a group that has no header in the pane; it is
                // skipped.
                if (navView.VirtualRectNavigationGroupHeaderArea == Rectangle.Empty)
                        continue;

                GroupUIElement groupUIElement = UIElement.ExtractExistingElement(elements, typeof(GroupUIElement), true) as GroupUIElement;

                if (groupUIElement == null)
                    groupUIElement = new GroupUIElement(this, navView);
                else
                    groupUIElement.InitializeElement(navView);
                
                rectChild = navView.VirtualRectNavigationGroupHeaderArea;

                // The virtual rectangles are relative to this element, so they are offset to its
                // position.
                rectChild.Offset(rect.Left, rect.Top);

                groupUIElement.Rect = rectChild;

                this.ChildElements.Add(groupUIElement);
            }
		}

		#endregion // PositionChildElements

		#region ExplorerBar
		/// <summary>
		/// Public property for UltraExplorerBar this element belongs to.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get { return this.Control as UltraExplorerBar; }
		}
		#endregion
	}

		#endregion // NavigationGroupHeaderAreaUIElement
}
