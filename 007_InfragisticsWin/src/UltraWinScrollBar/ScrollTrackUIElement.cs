using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinScrollBar
{
    #region ScrollTrackUIElement

    /// <summary>
	/// A <see cref="UIElement"/> that represents the scroll track area of a <see cref="ScrollBarUIElement"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This inherits from <see cref="UIElement"/> so it is not interactive. It can be found in 
	/// the <see cref="UIElement"/> tree as a child of <see cref="ScrollBarUIElement"/>.</p>
	/// <p class="body">Hierarchy:  <see cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>, then <see cref="ScrollBarUIElement"/>,  <see cref="ScrollTrackUIElement"/>, and last  <see cref="ScrollThumbUIElement"/> or one of the scroll track elements: <see cref="ScrollTrackSubAreaUIElement"/>.</p>
	/// <seealso cref="ScrollThumbUIElement"/>
	/// <seealso cref="ScrollTrackSubAreaUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// <seealso cref="ScrollBarUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// </remarks>
	public class ScrollTrackUIElement : UIElement
	{
		#region Private Vars

		ScrollThumbUIElement			scrollThumbElement;
		ScrollTrackSubAreaUIElement		scrollTrackLeftUp;
		ScrollTrackSubAreaUIElement		scrollTrackRightDown;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The owning UIElement</param>
		public ScrollTrackUIElement( ScrollBarUIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions any child elements that this element may have.  This method will be called when
		/// the sizing metrics change or the position of the element changes. Derived classes should override
		/// this to provide positioning logic that is specific to a derived UIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are rebuilt on every layout. Each early return below leaves the track
			// with no thumb and no page areas.
			this.ChildElements.Clear();

			Rectangle clientRect = this.RectInsideBorders;

			ScrollBarInfo scrollInfo = this.ScrollInfo;

			// If the control is not enabled, don't allow any scrolling. At design time
			// ScrollBarInfo will return null. Check for null.
			//
			// Also check for Disposed. If the measurements aren't set because of
			// disposal reasons, then it will cause an exception.
			//
			if (this.Enabled == false || this.Disposed == true || scrollInfo == null)
				return;

			// Enforce the minimum thumb size.
			//
			if ( Orientation.Vertical == scrollInfo.Orientation && clientRect.Height < this.StyleInfo.MinThumbHeightResolved )
				return;
			// When the track is shorter than the minimum thumb size, nothing is placed. For
			// example, a 6-pixel track with an 8-pixel minimum gets no thumb.
			if ( Orientation.Horizontal == scrollInfo.Orientation && clientRect.Width < this.StyleInfo.MinThumbWidthResolved )
				return;
            
            // The thumb element is reused across layouts, so its drag flag and focus timer survive
            // a re-layout in the middle of a drag.
            if ( this.scrollThumbElement == null )
				this.scrollThumbElement = new ScrollThumbUIElement( this );
			
            Rectangle thumbRect = scrollInfo.GetScrollThumbRect( clientRect );
			
			this.scrollThumbElement.Rect = thumbRect;
			
			// add thumb element to element collection
			this.ChildElements.Add( this.scrollThumbElement );
			
			// When scroll bar is focused and it has focus cues enabled, the scroll thumb should 
			// flash with a dithering pattern, just like it used to in version 4.
			// Start and stop the keyboard focus timer.
			// 
			if ( scrollInfo.ShowsFocus )
				this.scrollThumbElement.StartTimer();
			else
				this.scrollThumbElement.StopTimer();

			// now, position sub areas - the areas between the thumb and the edges of the
			// parent element rect.
			// up/left track - if thumb and the window's edge are not the same
			bool horizontal = this.ScrollInfo.Orientation == Orientation.Horizontal;
			ScrollButton direction = horizontal ? ScrollButton.Left : ScrollButton.Up;
			if ( this.scrollTrackLeftUp == null )
				this.scrollTrackLeftUp = new ScrollTrackSubAreaUIElement( this, direction, true );
			else
				this.scrollTrackLeftUp.Reset( direction, true );

			// Ensure that the AutoRepeatDelay and PriorityScrolling of the scroll track
			// match the scroll info.
			// 
			this.scrollTrackLeftUp.AutoRepeatDelay 	= scrollInfo.AutoRepeatDelay;
			// Repeat settings are copied on every layout, because the sub areas are reused and the
			// scroll info values can change between layouts.
			this.scrollTrackLeftUp.PriorityScrolling = this.ScrollInfo.PriorityScrolling;

			if ( horizontal )
			{
				// A page area is added only where there is a gap between the thumb and the track
				// edge. For example, with a client width of 100 and the thumb at 30 to 50, the
				// left area is 0 to 30 and the right area is 50 to 100.
				if ( thumbRect.Left > clientRect.Left )
				{
					Size rectSize = new Size( thumbRect.Left - clientRect.Left, clientRect.Height );
					this.scrollTrackLeftUp.Rect = new Rectangle( clientRect.Location, rectSize );
					this.ChildElements.Add( this.scrollTrackLeftUp );
				}
			}
			else
			{
				if ( thumbRect.Top > clientRect.Top )
				{
					Size rectSize = new Size( clientRect.Width, thumbRect.Top - clientRect.Top );
					this.scrollTrackLeftUp.Rect = new Rectangle( clientRect.Location, rectSize );
					this.ChildElements.Add( this.scrollTrackLeftUp );
				}
			}
			
			// down/right track - if thumb and the window's edge are not the same
			direction = horizontal ? ScrollButton.Right : ScrollButton.Down;
			if ( this.scrollTrackRightDown == null )
				this.scrollTrackRightDown = new ScrollTrackSubAreaUIElement( this, direction, false );
			else
				this.scrollTrackRightDown.Reset( direction, false );
        
			// Ensure that the AutoRepeatDelay and PriorityScrolling of the scroll track
			// match the scroll info.
			// 
			this.scrollTrackRightDown.AutoRepeatDelay 	= scrollInfo.AutoRepeatDelay;
			this.scrollTrackRightDown.PriorityScrolling = this.ScrollInfo.PriorityScrolling;
			
			if ( horizontal )
			{
				if ( thumbRect.Right < clientRect.Right )
				{
					Size rectSize = new Size( clientRect.Right - thumbRect.Right, clientRect.Height );
					Point location = new Point( thumbRect.Right, clientRect.Top );
					this.scrollTrackRightDown.Rect = new Rectangle( location, rectSize );
					this.ChildElements.Add( this.scrollTrackRightDown );
				}
			}
			else
			{
				if ( thumbRect.Bottom < clientRect.Bottom )
				{
					Size rectSize = new Size( clientRect.Width, clientRect.Bottom - thumbRect.Bottom );
					Point location = new Point( clientRect.Left, thumbRect.Bottom );
					this.scrollTrackRightDown.Rect = new Rectangle( location, rectSize );
					this.ChildElements.Add( this.scrollTrackRightDown );
				}
			}
		}
		
		#endregion PositionChildElements
		
		#region InitAppearance
		/// <summary>
		/// Sets initial appearance properties based on the state of the element.
		/// <para/>
		/// <p class="body">Elements determine how they should look by filling the "appearance" input parameter 
		/// based on their state.  When they are finished with the appearance, they then call AppearanceData.Merge 
		/// to overlay another appearance onto the input appearance.  ControlUIElements and their child elements get 
		/// the merged appearance from the control.  Once all appearance values have been initialized, the resolution 
		/// order to resolve the actual appearance in the order they get resolved is as follows:
		/// <p class="body">Property Resolution occurs in the following order: <ol>
		/// <li>Control's Appearance</li>
		/// <li>ControlUIElement's Appearance (for example: DropDownUIElement)</li>
		/// <li>UIElement's Appearance as it goes down the tree building up the appearance.</li>
		/// <li>Values will also resolved from Implicit Appearances throughout.</li>
		/// </ol></p>
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The track resolves its appearance with no button state, because it never acts as a
			// button itself.
			this.StyleInfo.ResolveAppearance( ScrollBarItem.Track, 0, ref appearance, ref requestedProps );
		}
		#endregion InitAppearance
		#region DrawBackColor
		/// <summary>
		/// Overriden. Draws the background color for the track. If theme can't be drawn,
		/// calls the base class draw back color method to draw the hatched background.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			GradientStyle gradientStyle = drawParams.AppearanceData.BackGradientStyle;

			// With no two-color gradient in effect and a back color equal to the system Control
			// color, the classic 50% hatch is drawn instead of a solid fill. The colors are
			// compared by ARGB, because Color equality also compares names, and a named system
			// color would not equal a plain color of the same value.
			if ( gradientStyle == GradientStyle.None 
				|| gradientStyle == GradientStyle.Default
				|| ! drawParams.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
                Color backColor = drawParams.AppearanceData.GetBackColor( this.Enabled );
				if ( backColor != Color.Empty && backColor.ToArgb() == SystemColors.Control.ToArgb() )
				{
					// The hatch style brush uses ControlLightLight for the foreground color.
					Brush brush = drawParams.CreateHatchBrush( HatchStyle.Percent50, SystemColors.ControlLightLight, backColor );
					drawParams.Graphics.FillRectangle( brush, this.RectInsideBorders );
					brush.Dispose();
					// Returning here skips the base fill and the ribbon shadow.
					return;
				}
			}

			base.DrawBackColor( ref drawParams );

            // The shadow is drawn on top of the base fill, and only for the ScenicRibbon view
            // style.
            if (this.StyleInfo.ViewStyleResolved == ScrollBarViewStyle.ScenicRibbon)
                ScrollTrackUIElement.DrawScenicRibbonScrollbarTrackShadow(ref drawParams, this.StyleInfo, this.RectInsideBorders);
        }
		#endregion DrawBackColor
		#region DrawTheme

		/// <summary>
		/// Used to draw the element using UxTheme when the appearance 
		/// doesn't have a background image.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams instance</param>
		/// <returns>True if the element was drawn successfully, false if some other drawing routine should be employed</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// When the track is enabled and has children, the thumb and page areas draw it. The
			// whole themed track is drawn only when the track is empty or disabled.
			if ( this.Enabled && this.HasChildElements )
				return false;

            ScrollBarInfo info = this.ScrollInfo;

			if ( info == null )
				return false;

			// Use InvalidRect.
			// 
			Rectangle invalidRect = drawParams.InvalidRect;
            
            return XPThemes.ScrollBar.DrawScrollTrack( info.Orientation, true, ref drawParams,
                this.Rect, invalidRect, UIElementButtonState.Inactive );
			
		}

		#endregion DrawTheme

		#region UIRole

		/// <summary>
		/// Returns this element's UIRole
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.StyleInfo.GetRole( ScrollBarItem.Track ); }
		}

		#endregion UIRole

		#endregion Base Class Overrides

		#region Private/Internal Methods/Properties

        #region ScrollInfo

		/// <summary>
		/// Returns the ScrollBarInfo instance corresponding to the owner control.
		/// </summary>
		private ScrollBarInfo ScrollInfo
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).ScrollInfo;
			}
		}

		#endregion ScrollInfo

        #region ScrollLook

		/// <summary>
		/// Returns the ScrollBarLook instance corresponding to the owner control.
		/// </summary>
		private ScrollBarLook ScrollLook
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).ScrollLook;
			}
		}

		#endregion ScrollLook

		#region StyleInfo

		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ( (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) ) ).StyleInfo;
			}
		}
		
		#endregion // StyleInfo

		#region DrawScenicRibbonScrollbarTrackShadow
        
		/// <summary>
		/// Draws a 3-pixel gradient along the leading edge, running from black at alpha 25 to fully
		/// transparent.
		/// </summary>
		internal static void DrawScenicRibbonScrollbarTrackShadow(ref UIElementDrawParams drawParams, 
			ScrollBarStyleInfo styleInfo, 
			Rectangle rectInsideBorders)
		{
            Rectangle rectShadow = rectInsideBorders;
			Rectangle rectMask = rectInsideBorders;
			LinearGradientMode gradientMode;
			if (styleInfo.Orientation == Orientation.Vertical)
			{
				// The shadow is shifted one pixel outward. For example, an inner rect starting at
				// X 10 gives a shadow spanning X 9 to 11.
				rectShadow.X--;
				rectShadow.Width = 3;		// 3 is used for the gradient
				rectMask.Width = 2;			// We don't want to paint on the center line
				gradientMode = LinearGradientMode.Horizontal;
			}
			else
			{
				rectShadow.Y--;
				rectShadow.Height = 3;		// 3 is used for the gradient
				rectMask.Height = 2;		// We don't want to paint on the center line
				gradientMode = LinearGradientMode.Vertical;
			}
            
			using(LinearGradientBrush shadowBrush = new LinearGradientBrush(
				rectShadow,
				Color.FromArgb(25, Color.Black), Color.FromArgb(0, Color.Black),
				gradientMode))
			{
				// Add a slight 3D line where the scroll bar overlaps the client area
                drawParams.Graphics.FillRectangle(shadowBrush, rectShadow);
			}
		}

        #endregion // DrawScenicRibbonScrollbarTrackShadow

		#endregion Private/Internal Methods/Properties
	}

	#endregion ScrollTrackUIElement
}
