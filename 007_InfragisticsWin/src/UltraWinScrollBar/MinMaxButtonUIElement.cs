using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Min/max <see cref="UIElement"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <c>MinMaxButtonUIElement</c> is the element that when clicked will set the scrollbar value to either its minimum or maximum value.
	/// </para>
	/// </remarks>
    public class MinMaxButtonUIElement : ButtonUIElementBase
    {
        #region Private Members

		// now we have 2 buttons at each end of the scrollbar - 1 for each direction
        private ScrollButton	direction;

        #endregion //Private Members

		#region Contructor
		/// <summary>
		/// Initializes an instance of the <c>MinMaxButtonUIElement</c> class using
		/// the specified <c>ScrollBarUIElement</c> and <c>ScrollButton</c> enumeration.
		/// </summary>
		/// <param name="parent">Parent of this <c>MinMaxButtonUIElement</c>.</param>
		/// <param name="direction"><see cref="ScrollButton"/> enumeration either <c>Up</c>,
		/// <c>Down</c>, <c>Left</c> or <c>Right</c>.</param>
        public MinMaxButtonUIElement( ScrollBarUIElement parent, ScrollButton direction )
			: base( parent )
        {
            // Up and Left go to one end and Down and Right to the other, which is why each end has
            // a button for each orientation.
            this.direction = direction;
        }
        #endregion //Constructor

        #region Private Methods

        #region Reset

        /// <summary>
        /// Reset the save information for the button element.
        /// </summary>
	    /// <param name="direction">Button Action</param>
		protected internal void Reset( ScrollButton direction )
		{
			// Lets the element be reused for another direction without being created again.
			this.direction      = direction;
		}
        #endregion Reset

        #endregion Private Methods
        //------------------------------------------------------------------------------
        #region External Interface

		#region Direction
		/// <summary>
		/// Indicates the <see cref="ScrollButton"/> this <see cref="MinMaxButtonUIElement"/> represents.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This member returns a value of type <see cref="ScrollButton"/>, representing whether
		/// the current <c>MinMaxButtonUIElement</c> takes the user to the maximum or minimum range value for the scroll bar.
		/// </para>
		/// </remarks>
		public ScrollButton Direction
		{
			get
			{
				return this.direction;
			}
		}
		#endregion Direction
		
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

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle
		#endregion External Interface

		//-------------------------------------------------------------------------------
		#region Controller Interface

		#region ScrollInfo

		private ScrollBarInfo ScrollInfo
		{
			get 
			{ 
				// These helpers cast without a null check, so the element must sit under a
				// ScrollBarUIElement or they throw.
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollInfo; 
			}	
		}
		#endregion ScrollInfo

		#region ScrollLook

		private ScrollBarLook ScrollLook
		{
			get 
			{ 
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollLook; 
			}	
		}
		#endregion ScrollLook

		#region ScrollBarItem
		private ScrollBarItem ScrollBarItem
		{
			get
			{
				// Anything outside the four directions falls back to the Up item, so appearance
				// and role always resolve.
				switch ( this.Direction )
				{
					case ScrollButton.Down:
						return ScrollBarItem.MinMaxDown;
					case ScrollButton.Left:
						return ScrollBarItem.MinMaxLeft;
					case ScrollButton.Right:
						return ScrollBarItem.MinMaxRight;
					case ScrollButton.Up:
					default:
						return ScrollBarItem.MinMaxUp;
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

		#region DrawForeground
		
		/// <summary>
		/// Called to draw the foreground of minmax arrow ui element. 
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// A custom image replaces the drawn arrow.
			if ( drawParams.AppearanceData.Image is Image )
				return;
			
			Rectangle rect                  = this.Rect;
			UIElement parent				= this.GetAncestor( typeof(ScrollBarUIElement) );
			ScrollBarUIElement sbParent		= parent as ScrollBarUIElement;
			ScrollBarLook look				= sbParent != null ? sbParent.ScrollLook : null;
			ScrollBarViewStyle viewStyle	= look != null ? look.ViewStyle : ScrollBarViewStyle.Default;

			// The Windows 8 style draws its own flat arrow and ignores button state and style.
			if ( viewStyle == ScrollBarViewStyle.Windows8 )
			{
				drawParams.DrawWindows8ArrowIndicator( this.direction, rect, Size.Empty, false, true );
				return;
			}
			drawParams.DrawArrowIndicator(this.direction, 
                                          rect,
                                          rect.Size,
                                          this.ButtonState,
                                          this.ButtonStyle,  
                                          this.ButtonType,
                                          true, true);

        }
		#endregion DrawForeground

		#region InitAppearance
		/// <summary>
		/// Called when drawing and by HitTest to setup the current appearance attributes.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> (passed by reference)</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> (passed by reference)</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarItem sbItem = this.ScrollBarItem;

			// The scroll bar style settings are resolved first, so they take precedence over what
			// the base fills in.
			this.StyleInfo.ResolveAppearance(sbItem, this.ButtonState, ref appearance, ref requestedProps);				

            base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance
		#endregion Controller Interface
		//------------------------------------------------------------------------------
		#region Misc Overrides

		#region OnClick
		/// <summary>
        /// On click process.
        /// </summary>
		/// <remarks>
		/// <para class="body">Occurs when the left button is pressed and released (i.e. a click).</para>
		/// </remarks>
		protected override internal void OnClick()
        {
            // Clicks fire only when the left button began the press.
            if( this.leftButtonDown )
            {
                this.FireClickEvent();
            }
        }
		#endregion OnClick
		#region DrawTheme

		/// <summary>
		/// called to draw the appearance using theme.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// get the scrollbarinfo
			ScrollBarInfo scrollbar = this.ScrollInfo;

			// we only work if we have one
			if ( scrollbar == null )
				return false;

			// draw the thumb
			bool drawnUsingTheme = XPThemes.ScrollBar.DrawScrollThumb ( scrollbar.Orientation,
																		ref drawParams,
																		this.Rect,
																		drawParams.InvalidRect,
																		this.ButtonState,
																		false );

			// draw the image and foreground if we have drawn using theme
			if ( drawnUsingTheme )
			{
				// The themed background covers the whole rect, so the image and arrow are painted
				// again on top of it.
				this.DrawImage( ref drawParams );
				this.DrawForeground( ref drawParams );
			}

			// False lets the caller fall back to non-themed drawing.
			return drawnUsingTheme;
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
			// BackColor for appearances that are specific to ScrollBarItem.MinMax... appearance settings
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
					// Only these styles take the base default colors; for any other style a
					// BackColor from the MinMax item appearance is kept.
					base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
					break;
			}
			
			// only force simpleui.Control when we use it
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor 
				&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Falls back to the system control color only when nothing else has set BackColor,
				// and clears the request so no later step sets it again.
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
			// Clicking the button takes focus only when SetFocusOnClick is on.
			if ( !this.ScrollInfo.SetFocusOnClick )
				return;

			base.OnControlFocus( ref controlElement );
		}

		#endregion OnControlFocus

		// JAS 5/30/5 Style Support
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

		#region OverlayOrientation

		/// <summary>
		/// Returns Orientation.Vertical
		/// </summary>
		internal override Orientation OverlayOrientation
		{
			get
			{
				// Image overlays are always vertical, whatever the orientation of the scroll bar.
				return Orientation.Vertical;
			}
		}

		#endregion //OverlayOrientation
        #endregion //Misc Overrides
    }
}
