#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

#endregion //Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region NavigatorListMetrics

	/// <summary>
	/// The sizes the navigator's list lays its items out with: item and column sizes, the spacing, and
	/// whether scroll buttons are needed because the items do not all fit.
	/// </summary>
	internal class NavigatorListMetrics
	{
		private const int ImageWidth = 16;
		private const int MinColumnWidth = 100;
		private NavigatorList list;

		public NavigatorListMetrics( NavigatorList list )
		{
			this.list = list;
		}

		internal int InterColumnSpacing { get { return 8; } }

		internal int InterItemSpacing { get { return 2; } }

		internal int VerticalItemPadding { get { return 2; } }

		internal Size OuterColumnPadding { get { return new Size( 4, 4 ); } }

		// An item is as high as its font or its image, whichever is higher, with a margin.
		internal int ItemHeight
		{
			get { return Math.Max( this.list.Font.Height, ImageWidth ) + 4; }
		}

		internal int PaddedItemHeight
		{
			get { return this.ItemHeight + this.InterItemSpacing; }
		}

		// A column is as wide as its widest item text, beside the image.
		internal int ColumnWidth
		{
			get
			{
				int width = MinColumnWidth;
				for ( int i = 0; i < this.list.ItemCount; i++ )
				{
					string text = this.list.Items.ValueListItems[ i ].DisplayText;
					width = Math.Max( width, TextRenderer.MeasureText( text ?? string.Empty, this.list.Font ).Width + ImageWidth + 12 );
				}
				return width;
			}
		}

		internal int PaddedColumnWidth
		{
			get { return this.ColumnWidth + this.InterColumnSpacing; }
		}

		internal int GetNumColumns( bool constrained )
		{
			int rows = Math.Max( 1, constrained ? this.list.MaxItemsPerColumnResolved : this.list.MaxItemsPerColumn );
			int columns = ( this.list.ItemCount + rows - 1 ) / rows;
			return Math.Max( 1, Math.Min( this.list.MaxColumns, columns ) );
		}

		internal int NumItemsInFirstColumn
		{
			get { return Math.Max( 1, Math.Min( this.list.ItemCount, this.list.MaxItemsPerColumn ) ); }
		}

		// The item slots of all the columns that fit.
		private int Slots
		{
			get { return Math.Max( 1, this.list.MaxColumnsResolved ) * Math.Max( 1, this.list.MaxItemsPerColumnResolved ); }
		}

		internal bool ScrollButtonsRequired
		{
			get { return this.list.ItemCount > this.Slots; }
		}

		// With scroll buttons, two slots hold the buttons instead of items.
		internal int MaxVisibleItemsResolved
		{
			get { return this.ScrollButtonsRequired ? this.Slots - 2 : this.Slots; }
		}

		internal bool ScrollButtonUpRequired
		{
			get { return this.ScrollButtonsRequired && this.list.FirstVisibleItemIndex > 0; }
		}

		internal bool ScrollButtonDownRequired
		{
			get { return this.ScrollButtonsRequired && this.list.LastVisibleItemIndex < this.list.ItemCount - 1; }
		}
	}

	#endregion NavigatorListMetrics

	#region NavigatorListUIElement

	/// <summary>
	/// The main element of the navigator's list: the columns the visible items are laid out in.
	/// </summary>
	internal class NavigatorListUIElement : ControlUIElementBase
	{
		private List<NavigatorListColumnUIElement> columns = new List<NavigatorListColumnUIElement>();

		public NavigatorListUIElement( NavigatorList list, UltraDockManager dockManager ) : base( list, dockManager )
		{
		}

		private NavigatorList List
		{
			get { return (NavigatorList)this.Control; }
		}

		internal int ColumnCount
		{
			get { return this.columns.Count; }
		}

		internal NavigatorListColumnUIElement FirstColumn
		{
			get { return this.columns.Count == 0 ? null : this.columns[ 0 ]; }
		}

		internal NavigatorListColumnUIElement LastColumn
		{
			get { return this.columns.Count == 0 ? null : this.columns[ this.columns.Count - 1 ]; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.List.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		internal int GetVisibleIndexFromListIndex( int listIndex )
		{
			foreach ( NavigatorListColumnUIElement column in this.columns )
			{
				if ( column.ContainsItem( listIndex ) )
					return column.GetVisibleIndexFromListIndex( listIndex );
			}
			return -1;
		}

		// The item at the same row in the next or previous column; the item itself when there is none.
		internal int GetIndexOfItemAtEquivalentIndex( int listIndex, bool nextColumn )
		{
			for ( int i = 0; i < this.columns.Count; i++ )
			{
				if ( !this.columns[ i ].ContainsItem( listIndex ) )
					continue;

				int target = nextColumn ? i + 1 : i - 1;
				if ( target < 0 || target >= this.columns.Count )
					return listIndex;

				return this.columns[ target ].GetIndexOfItemAtVisibleIndex( this.columns[ i ].GetVisibleIndexFromListIndex( listIndex ) );
			}
			return listIndex;
		}

		// Fills the columns slot by slot from the first visible item; the up button takes the first
		// slot and the down button the last one when the list is scrolled that way.
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			this.columns.Clear();

			NavigatorList list = this.List;
			NavigatorListMetrics metrics = list.Metrics;
			int rows = Math.Max( 1, list.MaxItemsPerColumnResolved );
			int columnCount = Math.Max( 1, list.MaxColumnsResolved );
			bool upButton = metrics.ScrollButtonUpRequired;
			bool downButton = metrics.ScrollButtonDownRequired;

			Rectangle work = this.RectInsideBorders;
			work.Inflate( -metrics.OuterColumnPadding.Width, -metrics.OuterColumnPadding.Height );

			int index = list.FirstVisibleItemIndex;
			for ( int c = 0; c < columnCount && index < list.ItemCount; c++ )
			{
				Rectangle columnRect = new Rectangle( work.X + c * metrics.PaddedColumnWidth, work.Y, metrics.ColumnWidth, work.Height );
				NavigatorListColumnUIElement column = new NavigatorListColumnUIElement( this );
				column.Rect = columnRect;

				for ( int r = 0; r < rows && index < list.ItemCount; r++ )
				{
					Rectangle slot = new Rectangle( columnRect.X, columnRect.Y + metrics.VerticalItemPadding + r * metrics.PaddedItemHeight, columnRect.Width, metrics.ItemHeight );

					if ( c == 0 && r == 0 && upButton )
						column.AddScrollButton( list.GetCachedScrollButton( column, true ), slot );
					else if ( c == columnCount - 1 && r == rows - 1 && downButton )
						column.AddScrollButton( list.GetCachedScrollButton( column, false ), slot );
					else
						column.AddItem( index++, slot );
				}

				this.columns.Add( column );
				this.ChildElements.Add( column );
			}
		}
	}

	#endregion NavigatorListUIElement

	#region NavigatorListColumnUIElement

	/// <summary>
	/// A column of the navigator's list. It draws its items and selects and activates the one clicked.
	/// </summary>
	internal class NavigatorListColumnUIElement : UIElement
	{
		private List<int> items = new List<int>();
		private List<Rectangle> itemRects = new List<Rectangle>();

		public NavigatorListColumnUIElement( UIElement parent ) : base( parent )
		{
		}

		private NavigatorList List
		{
			get { return this.Control as NavigatorList; }
		}

		internal void AddItem( int listIndex, Rectangle rect )
		{
			this.items.Add( listIndex );
			this.itemRects.Add( rect );
		}

		internal void AddScrollButton( NavigatorListScrollButtonUIElement button, Rectangle rect )
		{
			button.Rect = rect;
			this.ChildElements.Add( button );
		}

		internal bool ContainsItem( int listIndex )
		{
			return this.items.Contains( listIndex );
		}

		internal int GetVisibleIndexFromListIndex( int listIndex )
		{
			return this.items.IndexOf( listIndex );
		}

		// The item at the row, or the column's last item when the column is shorter.
		internal int GetIndexOfItemAtVisibleIndex( int visibleIndex )
		{
			if ( this.items.Count == 0 )
				return -1;

			return this.items[ Math.Max( 0, Math.Min( visibleIndex, this.items.Count - 1 ) ) ];
		}

		private int ItemFromPoint( Point point )
		{
			for ( int i = 0; i < this.itemRects.Count; i++ )
			{
				if ( this.itemRects[ i ].Contains( point ) )
					return this.items[ i ];
			}
			return -1;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			NavigatorList list = this.List;
			if ( null == list )
				return;

			for ( int i = 0; i < this.items.Count; i++ )
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				list.ResolveItemAppearance( ref appearance, ref flags, this.items[ i ] );

				Rectangle rect = this.itemRects[ i ];
				if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && appearance.BackColor != Color.Transparent )
				{
					using ( SolidBrush brush = new SolidBrush( appearance.BackColor ) )
						drawParams.Graphics.FillRectangle( brush, rect );
				}

				Image image = appearance.GetImage( list.NavigatorForm.DockManager.ImageList );
				if ( null != image )
					drawParams.Graphics.DrawImage( image, rect.X + 2, rect.Y + ( rect.Height - 16 ) / 2, 16, 16 );

				Rectangle textRect = new Rectangle( rect.X + 22, rect.Y, Math.Max( 0, rect.Width - 24 ), rect.Height );
				Color foreColor = appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ? appearance.ForeColor : SystemColors.ControlText;
				TextRenderer.DrawText( drawParams.Graphics, list.Items.ValueListItems[ this.items[ i ] ].DisplayText, list.Font, textRect, foreColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine );
			}
		}

		// A press selects the item under the mouse; releasing on it activates it.
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			int index = this.ItemFromPoint( new Point( e.X, e.Y ) );
			if ( index >= 0 && null != this.List )
				this.List.SelectedIndex = index;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			int index = this.ItemFromPoint( new Point( e.X, e.Y ) );
			if ( index >= 0 && null != this.List && this.List.SelectedIndex == index )
				this.List.ActivateSelectedItem();

			return base.OnMouseUp( e );
		}
	}

	#endregion NavigatorListColumnUIElement

	#region NavigatorListScrollButtonUIElement

	/// <summary>
	/// The button that scrolls the navigator's list up or down by one item.
	/// </summary>
	internal class NavigatorListScrollButtonUIElement : UIElement
	{
		private ScrollButton direction;

		public NavigatorListScrollButtonUIElement( UIElement parent, ScrollButton direction ) : base( parent )
		{
			this.direction = direction;
		}

		private NavigatorList List
		{
			get { return this.Control as NavigatorList; }
		}

		// The list keeps one up and one down button and moves them to the column that needs them.
		internal void Reparent( UIElement newParent )
		{
			this.parentElement = newParent;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.List )
				this.List.ResolveScrollButtonAppearance( ref appearance, ref requestedProps, false, false );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			ControlPaint.DrawScrollButton( drawParams.Graphics, rect.X + ( rect.Width - rect.Height ) / 2, rect.Y, rect.Height, rect.Height, this.direction, ButtonState.Flat );
		}

		protected internal override void OnClick()
		{
			if ( null != this.List )
				this.List.Scroll( this.direction == ScrollButton.Up );
		}
	}

	#endregion NavigatorListScrollButtonUIElement
}
