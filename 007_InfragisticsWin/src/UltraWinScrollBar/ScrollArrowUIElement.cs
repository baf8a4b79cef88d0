using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The UIElement that represents one of the ScrollArrows.
	/// </summary>
	public class ScrollArrowUIElement : ScrollButtonUIElement
    {
        #region Private Members

        private ScrollButton scrollButton = ScrollButton.Up;

        #endregion //Private Members

        #region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="ScrollArrowUIElement"/>
		/// </summary>
		/// <param name="parent">Parent of this <c>ScrollArrowUIElement</c>.</param>
		/// <param name="scrollButtonType">Type of scroll button to represent this </param>
        public ScrollArrowUIElement( ScrollBarUIElement parent, ScrollButton scrollButtonType )
			: base( parent, scrollButtonType, 50, 200 ) 
        {
            this.scrollButton = scrollButtonType;
        }
        #endregion //Constructor

        //------------------------------------------------------------------------------
        #region External Interface

		/// <summary>
		/// Indicates the <see cref="ScrollButton"/> this <see cref="ScrollArrowUIElement"/> represents.
		/// </summary>
		public ScrollButton Direction
		{
			get
			{
				return this.scrollButton;
			}
		}
		#endregion External Interface
		//-------------------------------------------------------------------------------
		#region Controller Interface
		#region ButtonStyle

		/// <summary> 
		/// Returns the ButtonStyle for this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <c>UIElementButtonStyle</c> is determindd by taking the maximum value of the <c>ButtonStyle</c> of the UI element and its ancestors.</para>
		/// </remarks>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				ScrollBarStyleInfo info		= this.StyleInfo;

				if ( info != null )
					return info.ButtonStyleResolved;

				// This line is reached only when info is null.
				return ScrollBarInfo.GetButtonStyleResolved( this.ScrollInfo, this.GetComponentRole(), null, default(ScrollBarViewStyle) );
			}
		}
		#endregion ButtonStyle

		#region DrawsImageBackground
		/// <summary>
		/// Returns true since we paint the button background around the image.
		/// </summary>
		protected override bool DrawsImageBackground
		{
			get
			{
				// The button background is painted around the image, so the image does not supply
				// its own.
				return true;
			}
		}
		#endregion //DrawsImageBackground

		#region ScrollInfo

		private ScrollBarInfo ScrollInfo
		{
			get 
			{ 
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollInfo; 
			}	
		}
		#endregion ScrollInfo

		#region ScrollBarItem
		private ScrollBarItem ScrollBarItem
		{
			get
			{
				switch ( this.scrollButton )
				{
					case ScrollButton.Down:
						return ScrollBarItem.ArrowDown;
					case ScrollButton.Left:
						return ScrollBarItem.ArrowLeft;
					case ScrollButton.Right:
						return ScrollBarItem.ArrowRight;
					case ScrollButton.Up:
					default:
						return ScrollBarItem.ArrowUp;
				}
			}
		}
		#endregion ScrollBarItem

		#region StyleInfo

		private ScrollBarStyleInfo StyleInfo
		{
			get 
			{ 
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).StyleInfo; 
			}	
		}
		#endregion StyleInfo

		#region InitAppearance
		/// <summary>
		/// Called when drawing and by HitTest to setup the current appearance attributes.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> (passed by reference)</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> (passed by reference)</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarItem sbItem = this.ScrollBarItem;

			this.StyleInfo.ResolveAppearance(sbItem, this.ButtonState, ref appearance, ref requestedProps);				

            base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance
		#endregion Controller Interface

        //------------------------------------------------------------------------------
        #region Misc Overrides
        #region OnMouseUp

        /// <summary>
        /// Handles when the mouse is released.
        /// </summary>
		/// <remarks>
		/// <para class="body">If the mouse has been captured for the element, ReleaseCapture is implicitly called.</para>
		/// </remarks>
		/// <returns>Returns true attribute if the UIElement handled the method so that the base class will not.</returns>
		protected override internal bool OnMouseUp( MouseEventArgs e )
        {
            // Only a press that began on this button ends the scroll, so releasing the mouse after
            // a press elsewhere leaves the scroll state alone.
            if ((this.ButtonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
            {
                bool handled = base.OnMouseUp(e);

                // If the element is captured, the ScrollUpdated is called when the user releases the mouse
                // button. The element is released when the user clicks on an element not in the UIScrollBar. 
                // However, when the user releases the mouse button the element is still capture. 
                // Release it now.
                ScrollBarInfo scrollInfo = this.ScrollInfo;

                if (scrollInfo != null)
                    scrollInfo.EndScroll();

                return handled;
            }

            return base.OnMouseUp(e);
        }
        #endregion OnMouseUp

        #region OnCaptureAborted
        protected internal override void OnCaptureAborted()
        {
            // call the base, just in case
            if ((this.ButtonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
            {
                // When capture is lost during a press, the scroll is ended and the pressed state
                // cleared, so the button does not stay stuck pressed or keep repeating.
                base.OnCaptureAborted();

                // If the element is captured, the ScrollUpdated is called when the user releases the mouse
                // button. The element is released when the user clicks on an element not in the UIScrollBar. 
                // However, when the user releases the mouse button the element is still capture. 
                // Release it now.
                ScrollBarInfo scrollInfo = this.ScrollInfo;

                if (scrollInfo != null)
                    scrollInfo.EndScroll();

                this.ResetButtonState();

                // AS 4/27/05
                this.leftButtonDown = false;

                return;
            }

            base.OnCaptureAborted();
        }
        #endregion OnCaptureAborted

        #region DrawImage
		/// <summary>
		/// Wherein the image for this element is drawn. Will not be called if there is no
		/// image.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			this.DrawScrollArrowImageHelper(ref drawParams);		
		}
		#endregion //DrawImage

		#region DrawForeground
		
		/// <summary>
		/// Called to draw the foreground of the scroll arrow ui element. 
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.Image is Image )
				return;

			base.DrawForeground (ref drawParams);

			return;
		}
		#endregion DrawForeground

		#region DrawTheme

		/// <summary>
		/// called to draw the appearance using theme.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollButton sb;

			// In right-to-left layout the left and right glyphs are swapped so the themed arrow
			// points the way the button scrolls; up and down stay the same.
			if ( drawParams.RightToLeft )
			{
				switch (this.Direction)
				{
					case ScrollButton.Left:
						sb = ScrollButton.Right;
						break;
					case ScrollButton.Right:
						sb = ScrollButton.Left;
						break;
					default:
						sb = this.Direction;
						break;

				}
			}
			else
			{
				sb = this.Direction;
			}

			// draw the button
			return XPThemes.ScrollBar.DrawScrollButton(	sb,
														ref drawParams,
														this.Rect,
														drawParams.InvalidRect,
														this.ButtonState );
		}
		#endregion DrawTheme

		#region InitializeDefaultAppearance
		/// <summary>
		/// Sets the default backcolor.
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// when the button style is not any of these, we will not resolve any appearance - in order preserve the 
			// BackColor for appearances that are specific to ScrollBarItem.ArrowSomething... appearance settings
			// and we will override the base class implementation to not preset the claculated basecolor for the appearance
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				// JJD 5/18/07
				// Take the same approach vista ui style
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010ScrollbarButton:
				case UIElementButtonStyle.Office2013ScrollbarButton:
					// Same rule as the min/max button: other styles keep the BackColor from the
					// arrow item appearance.
					base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
					break;
			}
			
			// only force simpleui.Control when we use it
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor 
				&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Defaults to the system control color only when BackColor was requested but not
				// set.
				appearanceData.BackColor = SystemColors.Control;

				// turn the prop off
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
		}
		#endregion InitializeDefaultAppearance

		#region OnControlFocus

		/// <summary>
		/// Provides access to the OnControlFocus event of the control element
		/// </summary>
		/// <param name="controlElement">The control's main UI element</param>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			if ( !this.ScrollInfo.SetFocusOnClick )
				return;

			base.OnControlFocus( ref controlElement );
		}

		#endregion OnControlFocus

		#region UIRole

		/// <summary>
		/// Gets the associated <see cref="UIRole"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return this.StyleInfo.GetRole(this.ScrollBarItem);
			}
		}
		#endregion //UIRole		

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Indicates if the button is active for the viewstyle. If so, the button state may be aligned with the MouseDown and MouseOver states
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				bool retVal = base.IsButtonStyleMouseActive;

				// SSP 2/27/07
				// Apply Office 2007 like behavior for Outlook2007 and ScenicRibbon view styles as well.
				// 
				if ( ! retVal )
				{
					// These view styles track mouse-over and pressed states even when the base
					// reports them as inactive.
					switch ( this.StyleInfo.ViewStyleResolved )
					{
						case ScrollBarViewStyle.Office2007:
						case ScrollBarViewStyle.Outlook2007:
						case ScrollBarViewStyle.WindowsVista:
						case ScrollBarViewStyle.ScenicRibbon:
						case ScrollBarViewStyle.Office2010:
						case ScrollBarViewStyle.Office2013:
						case ScrollBarViewStyle.Windows8:
							retVal = true;
							break;
					}
				}

				return retVal;
			}
		}
		#endregion //IsButtonStyleMouseActive

		#region OverlayOrientation
		/// <summary>
		/// Returns Orientation.Vertical
		/// </summary>
		internal override Orientation OverlayOrientation
		{
			get
			{
				return Orientation.Vertical;
			}
		}
		#endregion //OverlayOrientation

		// SSP 1/6/06 Office 2007 UI Role Support
		// 
		#region DrawBackColor

		/// <summary>
		/// Overridden. Draws the back color and, for the ScenicRibbon view style, the scrollbar track shadow.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor( ref drawParams );

			// Only the ScenicRibbon style adds the track shadow, drawn after the back color and
			// inside the borders.
			if ( ScrollBarViewStyle.ScenicRibbon == this.StyleInfo.ViewStyleResolved )
				ScrollTrackUIElement.DrawScenicRibbonScrollbarTrackShadow( ref drawParams, this.StyleInfo, this.RectInsideBorders );
		}
		#endregion // DrawBackColor	
        #endregion //Misc Overrides
    }
}
