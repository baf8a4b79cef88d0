using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region NavigationAreaUIElement Class

	/// <summary>
	/// The UIElement used to display the navigation area of an <see cref="UltraExplorerBar"/>.
	/// </summary>
	public class NavigationAreaUIElement : UIElement
	{
		/// <summary>
		/// Constructor. Initializes a new instance of 
		/// <see cref="NavigationAreaUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		public NavigationAreaUIElement(  UIElement parent ) : base( parent )
		{
		}

		#region PositionChildElements

		// Override PositionChildElements and set the child element's rect
		//
		/// <summary>
		/// Positions the child elements of the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection elements = this.ChildElements;

			// need to do this in order to ensure the positioning of the 
			// child is correct
			childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;


            Rectangle groupRect = Rectangle.Empty;
            NavigationGroupHeaderAreaUIElement topHeader = UIElement.ExtractExistingElement(elements,typeof(NavigationGroupHeaderAreaUIElement),true) as NavigationGroupHeaderAreaUIElement;

            if (topHeader == null)
                topHeader = new NavigationGroupHeaderAreaUIElement(this);

            groupRect = rect;
            // Headers start at the top, with a height taken from the cached navigation pane
            // metrics.
            groupRect.Height      = this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;

            topHeader.Rect        = groupRect;

			this.ChildElements.Add( topHeader );

            // only add the overflow button area if it is supposed to be visible
			if (this.ExplorerBar.NavigationOverflowButtonAreaVisible)
			{
				NavigationOverflowButtonAreaUIElement overflowButtonArea  = UIElement.ExtractExistingElement(elements,typeof(NavigationOverflowButtonAreaUIElement),true) as NavigationOverflowButtonAreaUIElement;

				if (overflowButtonArea == null)
					overflowButtonArea = new NavigationOverflowButtonAreaUIElement(this);

                groupRect = rect;
                // The overflow area sits directly below the headers. Its height is 0 if the area
                // is hidden, but then this branch does not run.
                groupRect.Y += this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;
                groupRect.Height = this.ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;

                overflowButtonArea.Rect = groupRect;

				this.ChildElements.Add( overflowButtonArea );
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

		#endregion NavigationAreaUIElement Class
}
