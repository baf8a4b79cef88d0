using System;
using System.Drawing;
using System.Text;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Class which manages the Pin or collapse ribbon button
    /// </summary>
    public class RibbonContentAreaPinButtonUIElement : ButtonUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for RibbonContentAreaPinButtonUIElement
        /// </summary>
        /// <param name="parent"></param>
        internal RibbonContentAreaPinButtonUIElement( UIElement parent)
            : base( parent )
        {}
        #endregion Constructor

        #region Base Override

            #region ButtonClick

        /// <summary>
        /// Method called when the button is clicked
        /// </summary>
        protected override bool ButtonClick()
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
			{
                // 1.  If the Ribbon is pinned, clicking on the Collapse Ribbon button should cause it to be collapsed.
                // 2.  If the Ribbon is collapsed, clicking on the Expand Ribbon button should cause it to be expanded.
				ribbon.DisplayMode = ribbon.IsMinimized_Legacy ? RibbonDisplayMode.Pinned : RibbonDisplayMode.Minimized;
			}

			// The click is reported as unhandled even though it changes the display mode.
			return false;
        }

            #endregion ButtonClick

            #region ButtonStyle

        /// <summary>
        /// Indicates what style button should be drawn
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.RibbonQATButton; }
        }

            #endregion ButtonStyle

            #region InitAppearance

        private Color cachedImageForeColor = Color.Empty;
        /// <summary>
        /// Sets the appearance for this element
        /// </summary>
        /// <param name="appearanceData"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            // Role and Office 2013 defaults are resolved before the base, so the base only fills
            // properties that are still requested.
            this.ResolveAppearance( ref appearanceData, ref requestedProps );

            base.InitAppearance( ref appearanceData, ref requestedProps );

            if(appearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                // cache the most recent color
                if(!appearanceData.ForeColor.Equals(this.cachedImageForeColor))
                {
                    this.cachedImageForeColor = appearanceData.ForeColor;
                    Bitmap image = appearanceData.GetImage(null) as Bitmap;

                    Infragistics.Win.DrawUtility.ReplaceColor(ref image, Color.Magenta, cachedImageForeColor);
                    appearanceData.Image = image;
                    this.ImageElement.Image = image;
                }
            }
        }

            #endregion InitAppearance

            #region OnMouseHover and OnMouseLeave

        /// <summary>
        /// Called when mouse hovers over this instance.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            if ( this.ToolbarsManager != null && !this.ToolbarsManager.Customizing )
            {
                Rectangle controlsRect = Rectangle.Empty;
                Point toolTipPoint = System.Windows.Forms.Control.MousePosition;
                // Default tooltip position is 20 pixels below the cursor; it is used when the
                // element has no control.
                toolTipPoint.Offset( 0, 20 );

                UIElement managerUIElement = null;

                // The tooltip is placed under the nearest ribbon area, tab page or group ancestor,
                // in that order, 5 pixels below its bottom edge.
                managerUIElement = this.GetAncestor( typeof( RibbonAreaUIElement ) );

                if ( null == managerUIElement )
                    managerUIElement = this.GetAncestor( typeof( RibbonTabPageUIElement ) );

                if ( null == managerUIElement )
                    managerUIElement = this.GetAncestor( typeof( RibbonGroupUIElement ) );

                System.Windows.Forms.Control ctrl = this.Control;

                if ( ctrl != null )
                {
                    if ( null != managerUIElement )
                    {
                        controlsRect = ctrl.RectangleToScreen( managerUIElement.Rect );
                        toolTipPoint = ctrl.PointToScreen( new Point( this.Rect.Left, managerUIElement.Rect.Bottom + 5 ) );
                    }
                    else
                        toolTipPoint = ctrl.PointToScreen( this.Rect.Location );
                }

                // Immediate mode shows the tooltip without the usual delay; OnMouseLeave turns it
                // off again.
                this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

                string toolTipText = this.ToolTipText;
                this.ToolbarsManager.DisplayToolTipHelper( toolTipText,
                    string.Empty, string.Empty, string.Empty, true, controlsRect, toolTipPoint );
            }
            base.OnMouseHover();
        }
        /// <summary>
        /// Called when mouse leaves this instance.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if ( manager != null )
            {
                manager.ImmediateToolTipDisplayMode = false;
                manager.HideToolTip();
            }

            base.OnMouseLeave();
        }

            #endregion OnMouseHover and OnMouseLeave

            #region PositionChildElements

        /// <summary>
        /// Creates and positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Child elements are rebuilt on every layout; the image element is added only when an
            // image resolves.
            this.childElementsCollection = null;

            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ForeColor;

            this.InitAppearance( ref appearanceData, ref requestedProps );

            Image image = appearanceData.GetImage( null );

            if ( image != null )
            {
                this.ImageElement.Rect = this.RectInsideBorders;
                this.ChildElements.Add( this.ImageElement );
            }

            base.PositionChildElements();
        }

            #endregion PositionChildElements

            #region WantsMouseHoverNotification

        /// <summary>
        /// Returns true if element wants notification.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // No tooltip while the button is pressed or while the toolbars are being
                // customized.
                if ( this.IsPressed )
                    return false;

                if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
                    return false;

                return true;
            }
        }

            #endregion WantsMouseHoverNotification

        #endregion Base Override

        #region DrawTheme

        /// <summary>
        /// Draws the appearance of this element using visual styles
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // Never uses visual styles, so the button always draws with its resolved appearance.
            return false;
        }

        #endregion DrawTheme

        #region UIRole

        /// <summary>
        /// [Experimental] Gets the role that is applied to the element. Used to resolve the appearance of the owning element.
        /// </summary>
        /// <value>May return null if the element has no associated role. In this case the System role should be used.</value>
        /// <seealso cref="UIElement.UIRole"/>
        /// <seealso cref="AppearanceBase.UIRole"/>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager == null )
                    return null;

                return StyleUtils.GetRole( manager, StyleUtils.Role.ToolbarItemButton );
            }
        }

        #endregion UIRole

        #region Private/Internal Properties

            #region ImageElement

        private ImageUIElement imageElement;

        private ImageUIElement ImageElement
        {
            get
            {

                if ( this.imageElement == null )
				{
					this.imageElement = new ImageUIElement( this, null );

				}

				return this.imageElement;
            }
        }

            #endregion ImageElement

            #region DefaultSize
        /// <summary>
        /// Default Size for RibbonContentAreaPinButtonUIElement
        /// </summary>
        internal Size DefaultSize
        {
            get
            {
                // Default size is 30x18 pixels.
                return new Size( 30, 18 );
            }
        }

            #endregion DefaultSize

            #region Ribbon

        /// <summary>
        /// referance to Ribbon
        /// </summary>
        internal Ribbon Ribbon
        {
            get
            {
                Ribbon ribbon = this.GetContext( typeof( Ribbon ) ) as Ribbon;

                if ( ribbon != null )
                    return ribbon;

                return null;
            }
        }
            #endregion Ribbon

            #region ToolbarsManager

        /// <summary>
        /// returns the ultra toolbars manager
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

				if ( ribbon == null )
					return null;

                return ribbon.ToolbarsManager;
            }
        }

            #endregion ToolbarsManager

            #region ToolTipText
        /// <summary>
        /// Gets the tooltip text based on whether the ribbon is minimized or not
        /// </summary>
        private string ToolTipText
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                if ( ribbon != null )
                {
                    // 1.  If the Ribbon is collapsed, clicking on the button expands it.
                    if ( ribbon.IsMinimized_Legacy )
                        return SR.GetString( "RibbonPinButton_Expand_TooltipText" );

                    // 2.  If the Ribbon is pinned, clicking on the button collapses it.
                    return SR.GetString( "RibbonPinButton_Minimize_TooltipText" );
                }

                return string.Empty;
            }
        }

            #endregion ToolTipText

            #region ResolveAppearance
        private void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            Ribbon ribbon = this.Ribbon;

			AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			Infragistics.Win.AppStyling.UIRole uiRole = this.UIRole;
			bool isHotTracked = this.IsHotTracked;
			bool isPressed = this.IsMouseDown;

			// Role states are resolved most specific first, with pressed, then hover, then normal,
			// so earlier states take the properties first.
			if ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter )
			{
				if ( uiRole != null )
				{
					if ( isPressed )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Pressed );

					if ( isHotTracked )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.MouseOver );

					uiRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
				}
			}

			// Office 2013 defaults run last and only fill properties that are still requested and
			// unset.
			this.ResolveAppearanceDefaultsForOffice2013Ribbon( ref appearance, ref requestedProps, isPressed, isHotTracked );
        }

        private void ResolveAppearanceDefaultsForOffice2013Ribbon( ref AppearanceData appearance, ref AppearancePropFlags requestedProps
			, bool isPressed, bool isHotTracked)
            {
            // The arrow image depends on whether the tab popup is open.
            if ( (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image )
			{
				// Image
				UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
                Ribbon r = this.Ribbon;
                Image image = null;
                if (r != null)
                {
                    // The pin image is shown while the tab popup is open and the collapse image
                    // otherwise.
                    if (r.IsTabPopupOpen)
                        image = ultraToolbarsManager.Office2013RibbonPinButtonPinBitmap;
                    else
                        image = ultraToolbarsManager.Office2013RibbonPinButtonCollapseBitmap;
                }
                if (image != null)
                {
                    appearance.Image = image;
					// The XOR clears the Image flag only because the enclosing check already
					// confirmed that it is set.
					requestedProps ^= AppearancePropFlags.Image;
                }
			}
                
			// This dereferences ToolbarsManager with no null check, so a hot-tracked button needs
			// a ribbon with a manager.
			if ( isHotTracked && ! isPressed && ! this.ToolbarsManager.IsDesignMode && ( requestedProps & AppearancePropFlags.BackColor ) > 0 
				&& appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
                {
                appearance.BackColor = Office2013ColorTable.Colors.ButtonHighlightGradientDark;
                requestedProps &= ~AppearancePropFlags.BackColor;
                }

			// The pressed back colour applies when no back colour was supplied yet; hover yields
			// to it, so pressed wins when both are true.
			if ( isPressed && ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
				appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
                {
                appearance.BackColor = Office2013ColorTable.Colors.ButtonPressedGradientDark;
                requestedProps &= ~AppearancePropFlags.BackColor;
                }

			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
                {
                appearance.BackColor = Office2013ColorTable.Colors.ButtonBackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
                }

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                {
                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                {
                if ( isPressed || isHotTracked )
                    appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
                else
                    appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;

                requestedProps &= ~AppearancePropFlags.ForeColor;
                }

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
                {
                appearance.ImageHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
                }

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
                {
                    appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
                }
            }

            #endregion ResolveAppearance

        #endregion Private/Internal Properties
    }   
}
