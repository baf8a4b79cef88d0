/*
 * Builds the right-click menu for an UltraScrollBar. The constructor creates seven command items,
 * split by separators, and wires each to a handler. Each time the menu opens, OnPopup records the
 * mouse position in the bar's client coordinates and enables "scroll here" only when that point
 * lies inside the client rectangle. It also relabels the six directional items for vertical or
 * horizontal orientation. Each handler picks Up/Left or Down/Right from the current orientation,
 * calls the matching ScrollBarInfo operation, then calls EndScroll.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// An object that displays scrollbar-related commands when a scrollbar is right-clicked
	/// </summary>
	[ToolboxItem( false )]
	public class ScrollContextMenu : IGContextMenu
	{
		/// <summary>
		/// The owning scroll bar, assigned only in the constructor after a null check; the handlers
		/// still test it before use.
		/// </summary>
		private UltraScrollBar				scrollBar;
		/// <summary>
		/// Mouse location in the scroll bar's client coordinates, captured by OnPopup and read by
		/// OnScrollHere; it is Point.Empty when the bar was disposing at popup time.
		/// </summary>
		private System.Drawing.Point	position = new System.Drawing.Point( 0, 0 );
		private MenuItem					scrollHereMenuItem;
		private MenuItem					topLeftEdgeMenuItem;
		private MenuItem					bottomRightEdgeMenuItem;
		private MenuItem					pageUpLeftMenuItem;
		private MenuItem					pageDownRightMenuItem;
		private MenuItem					scrollUpLeftMenuItem;
		private MenuItem					scrollDownRightMenuItem;
		/// <summary>
		/// Set by Dispose and reported through IsDisposed.
		/// </summary>
		private bool						isDisposed;

		internal ScrollContextMenu( UltraScrollBar scrollBar )
		{
			this.Style = MenuStyle.System;

			// A null scroll bar is rejected before any menu item is built.
			if ( scrollBar == null )
				throw new ArgumentNullException();

			this.scrollBar = scrollBar;

			// Items start with the vertical labels; OnPopup overwrites all six directional labels
			// on every popup, so a horizontal bar still shows Left/Right text.
			this.scrollHereMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuScrollHere" ),
				new EventHandler( this.OnScrollHere ) );

			this.topLeftEdgeMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuTop" ),
				new EventHandler( this.OnTopLeftEdge ) );

			this.bottomRightEdgeMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuBottom" ),
				new EventHandler( this.OnBottomRightEdge ) );

			this.pageUpLeftMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuPageUp" ),
				new EventHandler( this.OnPageUpLeft ) );

			this.pageDownRightMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuPageDown" ),
				new EventHandler( this.OnPageDownRight ) );

			this.scrollUpLeftMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuScrollUp" ),
				new EventHandler( this.OnScrollUpLeft ) );

			this.scrollDownRightMenuItem =
				new IGMenuItem( SR.GetString( "ScrollContextMenuScrollDown" ),
				new EventHandler( this.OnScrollDownRight ) );

			// Resulting order: scroll here, separator, two edge items, separator, two page items,
			// separator, two line items. The trailing comma in the initializer adds no element.
			this.MenuItems.AddRange( new MenuItem[] 
				{ 
					this.scrollHereMenuItem,		new IGMenuItem( "-" ),
					this.topLeftEdgeMenuItem,		this.bottomRightEdgeMenuItem,
					new IGMenuItem( "-" ),
					this.pageUpLeftMenuItem,		this.pageDownRightMenuItem,
					new IGMenuItem( "-" ),
					this.scrollUpLeftMenuItem,		this.scrollDownRightMenuItem,
					
				} );
		}

		/// <summary>
		/// Returns or sets a value indicating whether 
		/// control's elements are aligned to support 
		/// locales using right-to-left fonts.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			// The menu always reports the scroll bar's RightToLeft; the getter never reads back
			// the value the setter passes to the base class.
			get { return this.scrollBar.RightToLeft; }
			set
			{
				// Not settable. The scroll bar determines the context menu's RightToLeft..
				base.RightToLeft = value;
			}
		}

		/// <summary>
		/// Allows the derived class to initialize elements.
		/// </summary>
		protected override void OnPopup( System.EventArgs e )
		{
			if ( this.scrollBar != null )
			{
				// When the bar is going away, PointToClient is not called; the position is cleared
				// and "scroll here" is disabled instead.
				if ( this.scrollBar.Disposing || this.scrollBar.IsDisposed )
				{
					this.position = System.Drawing.Point.Empty;
					this.scrollHereMenuItem.Enabled = false;
				}
				else
				{
					this.position = this.scrollBar.PointToClient( Control.MousePosition );
					// For example, on a vertical bar whose client rectangle is 17x200, a cursor
					// mapping to (5, 250) lies outside it, so "scroll here" is disabled for this
					// popup.
					this.scrollHereMenuItem.Enabled = this.scrollBar.ClientRectangle.Contains( this.position );
				}

				// Get menu items to match the orientation using string resource localization.
				bool isVertical = this.scrollBar.Orientation == Orientation.Vertical;
				this.topLeftEdgeMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuTop" : "ScrollContextMenuLeftEdge" );
				this.bottomRightEdgeMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuBottom" : "ScrollContextMenuRightEdge" );
				this.pageUpLeftMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuPageUp" : "ScrollContextMenuPageLeft" );
				this.pageDownRightMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuPageDown" : "ScrollContextMenuPageRight" );
				this.scrollUpLeftMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuScrollUp" : "ScrollContextMenuScrollLeft" );
				this.scrollDownRightMenuItem.Text = SR.GetString( isVertical ? "ScrollContextMenuScrollDown" : "ScrollContextMenuScrollRight" );
			}

			// The base popup runs only after the item texts and enabled state are updated.
			base.OnPopup( e );
		}

		/// <summary>
		/// Overridden. Releases the unmanaged resources used by the <see cref="System.Windows.Forms.Menu"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources. </param>
		protected override void Dispose( bool disposing )
		{
			// The flag is set before base disposal, so IsDisposed already returns true while the
			// base class tears down.
			this.isDisposed = true;
			
			base.Dispose( disposing );
		}
		#region Public

		/// <summary>
		/// Returns true if the object has been disposed.
		/// </summary>
		public bool IsDisposed
		{
			get { return this.isDisposed; }
		}

		/// <summary>
		/// Read-only. Returns the scroll bar that owns the menu
		/// </summary>
		public UltraScrollBar UltraScrollBar
		{
			get { return this.scrollBar; }
		}

		#endregion Public

		#region Private

		private void OnScrollHere( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			// Uses the point captured when the menu opened rather than the current cursor, which
			// by now is over the menu item.
			this.scrollBar.ScrollHere( this.position );
		}

		private void OnTopLeftEdge( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			// Vertical maps to Up and horizontal to Left; that direction is passed to
			// MinMaxButtonPressed.
			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			scrollInfo.MinMaxButtonPressed( direction );
			// EndScroll closes the scroll operation that this single command started; every
			// handler pairs its scroll call with it.
			scrollInfo.EndScroll();
		}

		private void OnBottomRightEdge( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			// Vertical maps to Down and horizontal to Right for the far-edge command.
			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			scrollInfo.MinMaxButtonPressed( direction );
			scrollInfo.EndScroll();
		}

		private void OnPageUpLeft( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			// LargeIncrement moves one page in the chosen direction.
			scrollInfo.LargeIncrement( direction );
			scrollInfo.EndScroll();
		}

		private void OnPageDownRight( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			scrollInfo.LargeIncrement( direction );
			scrollInfo.EndScroll();
		}

		private void OnScrollUpLeft( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			// SmallIncrement moves one line in the chosen direction, unlike the page handlers,
			// which use LargeIncrement.
			scrollInfo.SmallIncrement( direction );
			scrollInfo.EndScroll();
		}

		private void OnScrollDownRight( Object sender, EventArgs e )
		{
			if ( this.scrollBar == null )
				return;

			ScrollButton direction = this.scrollBar.Orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right;

			ScrollBarInfo scrollInfo = this.scrollBar.ScrollBarInfo;

			scrollInfo.SmallIncrement( direction );
			scrollInfo.EndScroll();
		}
		#endregion Private
	}
}
