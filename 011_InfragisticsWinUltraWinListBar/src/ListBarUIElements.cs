/*
 * Lays out a list bar. The control element stacks one element per group, each one header tall, and
 * gives the selected group whatever height the other headers leave. Each group element then places
 * its caption at the top and, only while its group is selected, as many item elements as fit,
 * starting at FirstItemIndex. Group elements come from each group's UIElement, while the caption
 * and item elements are reused from the previous layout when they can be found there.
 * LastItemIndex records the last item placed, or FirstItemIndex minus one when none is placed.
 */
#region Using directives

using System;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListBar
{
	#region UltraListBarUIElement

	/// <summary>
	/// The main element of an <see cref="UltraListBar"/>: the groups stacked from the top, the
	/// selected one taking the height the others leave.
	/// </summary>
	public class UltraListBarUIElement : ControlUIElementBase
	{
		public UltraListBarUIElement( UltraListBar listBar ) : base( listBar, listBar )
		{
		}

		protected override void PositionChildElements( )
		{
			UltraListBar listBar = (UltraListBar)this.Control;
			// Clearing first keeps each group element from being added twice when layout runs
			// again.
			this.ChildElements.Clear( );

			Rectangle rect = this.RectInsideBorders;
			int headerHeight = GroupUIElement.GetHeaderHeight( listBar );
			int count = listBar.Groups.Count;
			int top = rect.Top;

			for ( int i = 0; i < count; i++ )
			{
				Group group = listBar.Groups[i];
				// With a 200 pixel area, a 19 pixel header and 4 groups, the selected group gets
				// Max(19, 200 - 3 * 19) = 143. The Max keeps it at least one header tall when the
				// area is too small.
				int height = group.Selected ? Math.Max( headerHeight, rect.Height - ( count - 1 ) * headerHeight ) : headerHeight;

				GroupUIElement groupElement = group.UIElement;
				groupElement.Rect = new Rectangle( rect.Left, top, rect.Width, height );
				this.ChildElements.Add( groupElement );
				top += height;
			}
		}
	}

	#endregion // UltraListBarUIElement

	#region GroupUIElement

	/// <summary>
	/// The element of a <see cref="Group"/>: its caption and, while it is selected, the items that
	/// fit, starting at <see cref="FirstItemIndex"/>.
	/// </summary>
	public class GroupUIElement : UIElement
	{
		private Group group;
		private int firstItemIndex;
		private int lastItemIndex = -1;

		public GroupUIElement( UIElement parent, Group group ) : base( parent )
		{
			this.group = group;
			this.PrimaryContext = group;
		}

		public Group Group
		{
			get { return this.group; }
		}

		internal int FirstItemIndex
		{
			get { return this.firstItemIndex; }
			// Negative values are clamped to 0.
			set { this.firstItemIndex = Math.Max( 0, value ); }
		}

		internal int LastItemIndex
		{
			get { return this.lastItemIndex; }
		}

		internal static int GetHeaderHeight( UltraListBar listBar )
		{
			// A font height of 13 gives a header 19 pixels tall.
			return listBar.Font.Height + 6;
		}

		// Large images are shown only by LargeImage groups.
		internal void SetupFlags( ref bool isFlatMode, ref bool extraSmallImages )
		{
			UltraListBar listBar = this.group.Control;
			isFlatMode = null != listBar && ( (IUltraControl)listBar ).IsFlatMode;
			extraSmallImages = GroupStyle.LargeImage == this.group.Style;
		}

		protected override void PositionChildElements( )
		{
			// The previous children are held aside so ExtractExistingElement can reuse them
			// instead of creating new elements.
			System.Collections.ArrayList oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			UltraListBar listBar = this.group.Control;
			// Without a control the header has zero height.
			int headerHeight = null != listBar ? GetHeaderHeight( listBar ) : 0;

			TextUIElement header = (TextUIElement)ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
			if ( null == header )
				header = new TextUIElement( this, this.group.Text );
			header.Text = this.group.Text;
			header.Rect = new Rectangle( rect.Left, rect.Top, rect.Width, Math.Min( headerHeight, rect.Height ) );
			this.ChildElements.Add( header );

			// This value means no item was placed, and it stays so for groups that are not
			// selected.
			this.lastItemIndex = this.firstItemIndex - 1;
			if ( ! this.group.Selected || null == listBar )
				return;

			Rectangle available = new Rectangle( rect.Left, rect.Top + headerHeight, rect.Width, rect.Height - headerHeight );
			bool largeIcons = GroupStyle.LargeImage == this.group.Style;
			ItemsCollection items = this.group.Items;

			for ( int i = this.firstItemIndex; i < items.Count && available.Height > 0; i++ )
			{
				Item item = items[i];
				ItemUIElement itemElement = (ItemUIElement)ExtractExistingElement( oldElements, typeof( ItemUIElement ), true, item );
				if ( null == itemElement )
					itemElement = new ItemUIElement( this, item );

				Rectangle itemRect = itemElement.GetSizeAndPosition( true, largeIcons, available );
				// An item that runs past the bottom is dropped, unless it is the first one, so at
				// least one item always shows even if clipped.
				if ( itemRect.Bottom > available.Bottom && i > this.firstItemIndex )
					break;

				itemElement.AdjustSizeAndPosition( true, largeIcons, available );
				this.ChildElements.Add( itemElement );
				this.lastItemIndex = i;
				// The remaining space starts at this item's bottom edge.
				available = new Rectangle( available.Left, itemRect.Bottom, available.Width, available.Bottom - itemRect.Bottom );
			}
		}
	}

	#endregion // GroupUIElement
}
