/*
 * Manages the vertical and horizontal scroll bars of an IScrollableControl, which most members
 * cast directly to UltraTree. Each ScrollBarInfo is created on first read of VerticalScroll or
 * HorizontalScroll, and its Scroll event is routed through OnVerticalScroll or OnHorizontalScroll.
 * Those handlers refuse to scroll until edit mode has exited, then let control.OnScroll adjust the
 * position and store the result. Each bar's visibility changes the other's metrics, so every show
 * or hide of one recalculates the other. Dirty flags postpone RecalcVScroll and RecalcHScroll
 * until VScrollRect or HScrollRect is read, and Dispose releases both bars.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinTree
{
	#region ScrollbarControl class

	/// <summary>
	/// ScrollbarControl is responsible for managing horizontal and vertical scrollbars for the scrollable controls.
	/// For internal use only.
	/// </summary>
	public class ScrollbarControl : IDisposable
	{
		#region Member Variables

		/// <summary>
		/// Stay null until first read of the matching accessor; most members treat null as "no bar"
		/// and do nothing.
		/// </summary>
		private ScrollBarInfo hscrollBar;
		private ScrollBarInfo vscrollBar;

		private IScrollableControl control;

		/// <summary>
		/// Cached vertical position; the VScrollPosition getter pushes it back into the bar
		/// whenever they differ, so this value wins over the bar's own Value.
		/// </summary>
		private int			vscrollPos;
		private int			hscrollPos;
		/// <summary>
		/// Kept apart from the bars; the visibility getters also require the bar to exist.
		/// </summary>
		private bool		isVScrollBarVisible;
		private bool		isHScrollBarVisible;

		/// <summary>
		/// Start true so the first read of VScrollRect or HScrollRect recalculates ranges.
		/// </summary>
		private bool		dirtyVScrollBar = true;
		private bool		dirtyHScrollBar = true;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Throws on null, and the field is assigned only here, so control is non-null for the
		/// object's lifetime.
		/// </summary>
		internal ScrollbarControl( IScrollableControl control )
		{
			if ( control == null )
				throw new ArgumentNullException();

			this.control = control;
		}

		#endregion Constructor

		#region Methods

		internal void ShowVerticalScroll( bool show )
		{
			if ( control == null )
				return;

			// Cleared before the early return, so even a call that leaves visibility unchanged
			// marks the vertical metrics as current for VScrollRect.
			SetVScrollbarDirty( false );

			if ( show == isVScrollBarVisible )
				return;

			//	set the scroll bar visibility option
			if ( show )
			{
				// The ranges are set first, which also makes the bar if it is not there yet.
				RecalcVScroll();

				if ( !this.VScrollVisible )
				{
					this.VScrollVisible = true;
				}
			}
			else if ( null != vscrollBar )
			{
				// Position is reset while the bar still exists; the setter writes only when the
				// value differs from the cached vscrollPos.
				VScrollPosition = 0;
				this.VScrollVisible = false;
			}

			// scrollbars have effect on the other and vice versa
			if ( this.HScrollVisible )
				RecalcHScroll();

			// Any real visibility change ends by asking the control to refresh through
			// DirtyControl.
			this.control.DirtyControl();
		}

		internal void ShowHorizontalScroll( bool show )
		{
			if ( control == null )
				return;

			SetHScrollbarDirty( false );

			if ( show == isHScrollBarVisible )
				return;

			//	set the scroll bar visibility option
			if ( show == true  )
			{
				RecalcHScroll();
				this.HScrollVisible = true;
			}
			else if ( null != hscrollBar )
			{
				// Reset before the flag is cleared, because the HScrollPosition setter ignores
				// values unless the bar is visible or horizontal auto-scroll is resolved on.
				HScrollPosition = 0;
				this.HScrollVisible = false;
			}

			// scrollbars have effect on the other and vice versa
			if ( this.VScrollVisible )
				RecalcVScroll();

			this.control.DirtyControl();
		}

		internal ScrollBarInfo VerticalScroll
		{
			get
			{
				if ( null == vscrollBar && control != null )
				{
					// The control is cast straight to Control and UltraTree here, so it must be an
					// UltraTree.
					vscrollBar = new ScrollBarInfo( (Control)this.control, Orientation.Vertical,
						((UltraTree)this.control).Appearances );
					vscrollBar.ScrollBarLook = ((UltraTree)this.control).ScrollBarLook;
					vscrollBar.Scroll += new ScrollEventHandler( OnVerticalScroll );

					// By default, auto-disable horizontal and vertical scrollbars.
					//
					vscrollBar.AutoDisable = true;
				}

				return vscrollBar;
			}
		}

		internal void OnVerticalScroll( object sender, ScrollEventArgs arg )
		{
			if ( null != vscrollBar && null != control )
			{
				UltraTree tree = this.control as UltraTree;

                // When edit mode cannot be exited, NewValue is forced back to the current value
                // and the scroll is cancelled, so the thumb stays put.
                if ( !tree.VerifyEditModeExited() )
                {
                    arg.NewValue = vscrollBar.Value;
                    vscrollBar.CancelScroll();
                    return;
                }

                try
                {
                    if ( null != tree )
                        tree.IsScrollingVertically = true;

					int pos = VScrollPosition;
					// OnScroll gets the current position by ref and may change it; the result goes
					// through the VScrollPosition setter, which ignores values above
					// MaximumDragValue.
					control.OnScroll( ScrollBarType.vertical, arg, ref pos );
					VScrollPosition = pos;
                }
                finally
                {
                    if ( null != tree )
                        tree.IsScrollingVertically = false;
                }
			}
		}

		internal ScrollBarInfo HorizontalScroll
		{
			get
			{
				if ( null == hscrollBar && control != null )
				{
					hscrollBar = new ScrollBarInfo( (Control)this.control, Orientation.Horizontal,
						((UltraTree)this.control).Appearances );
					hscrollBar.ScrollBarLook = ((UltraTree)this.control).ScrollBarLook;
					hscrollBar.Scroll += new ScrollEventHandler( OnHorizontalScroll );

					// By default, auto-disable horizontal and vertical scrollbars.
					//
					hscrollBar.AutoDisable = true;
				}

				return hscrollBar;
			}
		}

		internal void OnHorizontalScroll( object obj, ScrollEventArgs arg )
		{
			if ( null != hscrollBar && null != control )
			{
				UltraTree tree = this.control as UltraTree;

                if ( !tree.VerifyEditModeExited() )
                {
                    arg.NewValue = hscrollBar.Value;
                    hscrollBar.CancelScroll();
                    return;
                }

				// Same flow as the vertical handler but without an IsScrollingVertically-style
				// flag.
				int pos = HScrollPosition;
				control.OnScroll( ScrollBarType.horizontal, arg, ref pos );
				HScrollPosition = pos;
			}
		}

		/// <summary>
		/// Reading VerticalScroll creates the bar if needed. After a new Maximum, the cached
		/// position is clamped so a shrunk range leaves no stale value. SmallChange and LargeChange
		/// are forced to at least 1; for example MinSize 0 gives SmallChange 1.
		/// </summary>
		internal void RecalcVScroll()
		{
			Rectangle r = this.control.RectInsideBorders;

			this.VerticalScroll.Maximum = this.control.MaxSize( ScrollBarType.vertical );
			if ( vscrollPos > this.VerticalScroll.MaximumDragValue )
				vscrollPos = this.VerticalScroll.MaximumDragValue;

			int minRowHeight = (int)this.control.MinSize( ScrollBarType.vertical );
			int largerChange = (int)this.control.LargeChange( ScrollBarType.vertical );

			this.VerticalScroll.SmallChange = Math.Max( 1, minRowHeight );
			
			this.VerticalScroll.LargeChange = Math.Max( 1, largerChange );
		}

		internal void RecalcHScroll()
		{
			UltraTree tree = this.control as UltraTree;
			bool isStd = tree.IsViewStyleStandard;
			// Standard view style adds 5 to the horizontal Maximum; other styles add nothing.
			int indentHack = isStd ? 5 : 0;

			Rectangle rScroll = this.control.RectInsideBorders;

			this.HorizontalScroll.Maximum = 
				this.control.MaxSize( ScrollBarType.horizontal ) + indentHack;

			// Use ScrollBarLook to determine the scroll bar dimensions.
			//
			UltraTree utree = this.control as UltraTree;
			int vscrollWidth;
			if ( null != utree )
			{
				ScrollBarLook scrollBarLook = utree.GetScrollBarLookIfAllocated( );
				vscrollWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(
					scrollBarLook, utree.ComponentRole );
			}
			else
				vscrollWidth = SystemInformation.VerticalScrollBarWidth;

			// The vertical bar's width is taken off only while that bar exists and is visible.
			int barsWidth = null != vscrollBar && isVScrollBarVisible 
				? rScroll.Width - vscrollWidth
				: rScroll.Width;

			// Example: width 200, visible vertical bar 17, standard style gives 183 * 0.9 = 164.7,
			// which Convert.ToInt32 rounds to 165. Math.Max keeps the result from going below 0
			// when the area is narrower than the bar.
			float scaleFactor = tree.IsViewStyleStandard ? 0.9f : 1.0f;
			this.HorizontalScroll.LargeChange = 
				Math.Max( Convert.ToInt32( barsWidth * scaleFactor ), 0 );

			// Taken straight from MinSize, cast to int.
			this.HorizontalScroll.SmallChange =
				(int)this.control.MinSize( ScrollBarType.horizontal );
		}

		/// <summary>
		/// These setters only store the flag; VScrollRect and HScrollRect consume it.
		/// </summary>
		internal void SetVScrollbarDirty( bool dirty )
		{
			this.dirtyVScrollBar = dirty;
		}

		internal void SetHScrollbarDirty( bool dirty )
		{
			this.dirtyHScrollBar = dirty;
		}

		#endregion Methods

		#region Properties

		internal bool VScrollVisible
		{
			get
			{
				return null != vscrollBar && isVScrollBarVisible;
			}
			// No-op if the bar is not created or the value is unchanged. Horizontal LargeChange
			// depends on vertical visibility, hence the RecalcHScroll. Metrics version is bumped
			// only when columns auto-fit.
			set
			{
				// If no scroll bar present or nothing changes, do nothing
				if ( null == vscrollBar || value == this.isVScrollBarVisible )
					return;

				this.isVScrollBarVisible = value;

                // scrollbars have effect on the other and vice versa
                if (this.isHScrollBarVisible)
                    this.RecalcHScroll();

                UltraTree tree = this.control as UltraTree;

				// Bump the metric version to re-calc the col scroll position
				// in SetupUIElementForDraw method based on autoFit.
				// 
				if ( tree.ColumnSettings.SettingsResolved.AutoFitColumns )
					tree.BumpMetricsVersion( );
			}
		}

		internal bool HScrollVisible
		{
			get
			{
				return null != hscrollBar && isHScrollBarVisible;
			}
			// Dirties the visible-nodes manager's max top node index and recalculates the vertical
			// bar, whose metrics depend on this one.
			set
			{
				if ( null == hscrollBar || value == this.isHScrollBarVisible )
					return;
				
				this.isHScrollBarVisible = value;

				UltraTree tree = control as UltraTree;
				tree.VisibleNodesManager.DirtyMaxTopNodeVisibleIndex( );

				if ( this.isVScrollBarVisible )
					this.RecalcVScroll( );
			}
		}

		internal int HScrollPosition
		{
			// Reads the bar's Value directly; hscrollPos is not consulted.
			get
			{
				if( null != this.hscrollBar )
					return this.hscrollBar.Value;

				return 0;
			}
			set
			{
				if ( null != this.hscrollBar )
				{
					// Writes happen only when visible or auto-scrolling horizontally, and then
					// clamp into [Minimum, MaximumDragValue]; for example min 0, max 300, value
					// 350 stores 300.
					if ( this.isHScrollBarVisible ||
						((UltraTree)control).AutoScrollHorizontalResolved )
					{
						int min = this.hscrollBar.Minimum;
						int max = this.hscrollBar.MaximumDragValue;
						
						// Range check value
						//
						int newValue = value < min ? min : value > max ? max : value;

						this.hscrollPos = newValue;
						this.hscrollBar.Value = newValue;
						this.control.DirtyControl();
					}
				}
			}
		}

		internal int VScrollPosition
		{
			get
			{
				if ( null != vscrollBar )
				{
					if ( this.vscrollPos != this.vscrollBar.Value )
						this.vscrollBar.Value = vscrollPos;

					return vscrollBar.Value;
				}

				return 0;
			}
			set
			{
				// Values above MaximumDragValue are dropped rather than clamped, and so are values
				// equal to the cache. Negatives become 0; for example max 100 and cache 10: 150 is
				// ignored, while -5 stores 0.
				if ( null != vscrollBar && value <= this.vscrollBar.MaximumDragValue && this.vscrollPos != value )
				{
					if ( value < 0 )
						value = 0;

					this.vscrollPos = value;
					this.vscrollBar.Value = value;
					this.control.DirtyControl();
				}
			}
		}

		internal Rectangle VScrollRect
		{
			get
			{
				// Hidden bar yields an empty rectangle; a dirty bar is recalculated before its
				// size is used.
				if ( !this.isVScrollBarVisible )
					return new Rectangle( 0, 0, 0, 0 );

				// If the vertical scroll bar is dirty, recalc it.
				//
				if ( dirtyVScrollBar )
				{
					SetVScrollbarDirty( false );
					RecalcVScroll( );
				}

                Rectangle rScroll = this.control.RectInsideBorders;

				int	cx, cy;

				// Use ScrollBarLook to determine the scroll bar dimensions.
				//
				UltraTree utree = this.control as UltraTree;
				if ( null != utree )
				{
					ScrollBarLook scrollBarLook = utree.GetScrollBarLookIfAllocated( );
					cx = ScrollBarLook.GetVerticalScrollBarWidthResolved(
						scrollBarLook, utree.ComponentRole );
					cy = ScrollBarLook.GetHorizontalScrollBarHeightResolved(
						scrollBarLook, utree.ComponentRole );
				}
				else
				{
					cy = SystemInformation.HorizontalScrollBarHeight;
					cx = SystemInformation.VerticalScrollBarWidth;
				}

                // Right edge of the inside-borders area, shortened by the horizontal bar's height
                // when that bar shows. Example: inside rect (0,0,300,200), cx = cy = 17, both
                // visible gives (283,0,17,183).
                Rectangle retVal = new Rectangle(
                    rScroll.Right - cx,
                    rScroll.Top,
                    cx,
                    this.isHScrollBarVisible ? rScroll.Height - cy : rScroll.Height);

                return retVal;
			}
		}

		internal Rectangle HScrollRect
		{
			get
			{
				if ( !this.isHScrollBarVisible )
					return new Rectangle( 0, 0, 0, 0 );
					
				// If the horizontal scroll bar is dirty, recalc it.
				//
				if ( dirtyHScrollBar )
				{
					RecalcHScroll( );
					SetHScrollbarDirty( false );
				}

                Rectangle rScroll = this.control.RectInsideBorders;

				int	cx, cy;

				// Use ScrollBarLook to determine the scroll bar dimensions.
				//
				UltraTree utree = this.control as UltraTree;
				if ( null != utree )
				{
					ScrollBarLook scrollBarLook = utree.GetScrollBarLookIfAllocated( );
					cx = ScrollBarLook.GetVerticalScrollBarWidthResolved(
						scrollBarLook, utree.ComponentRole );
					cy = ScrollBarLook.GetHorizontalScrollBarHeightResolved(
						scrollBarLook, utree.ComponentRole );
				}
				else
				{
					cy = SystemInformation.HorizontalScrollBarHeight;
					cx = SystemInformation.VerticalScrollBarWidth;
				}

                // Bottom edge, narrowed by the vertical bar's width when that shows; the same
                // example gives (0,183,283,17).
                Rectangle retVal = new Rectangle(
                    rScroll.Left,
                    rScroll.Bottom - cy,
                    this.isVScrollBarVisible ? rScroll.Width - cx : rScroll.Width,
                    cy);

                return retVal;
			}
		}

		#endregion Properties

		#region Scrolling Methods

		// Methods for scrolling either vertically or horizontally depending on
		// the way the mouse wheel is moved.
		//
		internal void ScrollVertical( ScrollEventType type )
		{
			// vscrollBar is dereferenced directly, so the bar must already exist. Dispatch happens
			// only when the value would change, with a null sender, and the stored position comes
			// from OnVerticalScroll.
			int newValue = this.CalculateNewScrollBarValue( this.vscrollBar, type );
			if ( newValue != this.vscrollBar.Value )
			{
				ScrollEventArgs newArgs = new ScrollEventArgs( type, newValue );
				OnVerticalScroll( null, newArgs );
			}
		}

		/// <summary>
		/// Clamps steps to [Minimum, MaximumDragValue]; for example value 95, SmallChange 10,
		/// MaximumDragValue 100 gives 100. Any other event type returns the current Value, which
		/// callers treat as no change.
		/// </summary>
		private int CalculateNewScrollBarValue( ScrollBarInfo scrollbar, ScrollEventType type )
		{
			switch ( type )
			{
				case ScrollEventType.SmallDecrement:
					return Math.Max( scrollbar.Minimum, scrollbar.Value - scrollbar.SmallChange );
				case ScrollEventType.SmallIncrement:
					return Math.Min( scrollbar.MaximumDragValue, scrollbar.Value + scrollbar.SmallChange );
				case ScrollEventType.LargeDecrement:
					return Math.Max( scrollbar.Minimum, scrollbar.Value - scrollbar.LargeChange );
				case ScrollEventType.LargeIncrement:
					return Math.Min( scrollbar.MaximumDragValue, scrollbar.Value + scrollbar.LargeChange );
			}

			return scrollbar.Value;
		}

		internal void ScrollHorizontal( ScrollEventType type )
		{
			int newValue = this.CalculateNewScrollBarValue( this.hscrollBar, type );
			if ( newValue != this.hscrollBar.Value )
			{
				// Unlike the vertical path, the position is set before dispatch, so
				// OnHorizontalScroll starts from the new value.
				this.HScrollPosition = newValue;
				ScrollEventArgs newArgs = new ScrollEventArgs( type, newValue );
				OnHorizontalScroll( null, newArgs );
			}
		}

		#endregion // Scrolling Methods

		#region LargeVerticalChange

		internal int LargeVerticalChange
		{
			get
			{
				// Requires the vertical bar to have been created.
				return this.vscrollBar.LargeChange;
			}
		}

		#endregion // LargeVerticalChange

		#region Intersection Rectangle

		internal bool ShowIntersectionElement
		{
			get
			{
				// True only when both bars exist and both are visible.
				if ( null == this.hscrollBar || null == vscrollBar )
					return false;

				return this.isHScrollBarVisible && this.isVScrollBarVisible;
			}
		}

		internal Rectangle IntersectionElementRect
		{
			get
			{
				if ( this.ShowIntersectionElement )
				{
					Rectangle r = this.control.RectInsideBorders;
					int cx, cy;

					// Use ScrollBarLook to determine the scroll bar dimensions.
					//
					UltraTree utree = this.control as UltraTree;
					if ( null != utree )
					{
						ScrollBarLook scrollBarLook = utree.GetScrollBarLookIfAllocated( );
						cx = ScrollBarLook.GetVerticalScrollBarWidthResolved(
							scrollBarLook, utree.ComponentRole );
						cy = ScrollBarLook.GetHorizontalScrollBarHeightResolved(
							scrollBarLook, utree.ComponentRole );
					}
					else
					{
						cy = SystemInformation.HorizontalScrollBarHeight;
						cx = SystemInformation.VerticalScrollBarWidth;
					}

					// Bottom-right corner left by the two bars; the earlier example gives
					// (283,183,17,17).
					Rectangle rect = new Rectangle(
						r.Right - cx,
						r.Bottom - cy,
						cx, cy );

					return rect;
				}

				return new Rectangle( 0, 0, 0, 0 );
			}
		}

		#endregion // Intersection Rectangle

        #region IDisposable Members

        /// <summary>
        /// Disposes the scroll bars.
        /// </summary>
        public void Dispose()
        {
            // Each bar is disposed and nulled, so later members see "no bar" and a second Dispose
            // does nothing.
            if ( null != hscrollBar )
            {
                hscrollBar.Dispose();
                hscrollBar = null;
            }

            if ( null != vscrollBar )
            {
                vscrollBar.Dispose();
                vscrollBar = null;
            }
        }

        #endregion

		internal void SetHScrollPosition( int hScrollPosiiton )
		{
			if ( null == this.hscrollBar )
				return;

			if ( null == this.control )
				return;

			// Skips HScrollPosition's visibility check and range clamp, writing the cache and bar
			// value directly.
			this.hscrollPos = hScrollPosiiton;
			this.hscrollBar.Value = hScrollPosiiton;
			this.control.DirtyControl( );
		}
	}

	#endregion ScrollbarControl class
}
