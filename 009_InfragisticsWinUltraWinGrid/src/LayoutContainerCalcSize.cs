using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A layout container that only measures: it reports the rectangle it was initialized with
	/// and places nothing, so preferred sizes can be calculated without moving an element.
	/// </summary>
	internal class LayoutContainerCalcSize : ILayoutContainer
	{
		private Rectangle containerRect = Rectangle.Empty;

		internal LayoutContainerCalcSize( )
		{
		}

		internal LayoutContainerCalcSize( Size size )
		{
			this.Initialize( size );
		}

		internal void Initialize( )
		{
			this.Initialize( Rectangle.Empty );
		}

		internal void Initialize( Size size )
		{
			this.Initialize( new Rectangle( Point.Empty, size ) );
		}

		internal void Initialize( Rectangle rect )
		{
			this.containerRect = rect;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
		}

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.containerRect;
		}
	}
}
