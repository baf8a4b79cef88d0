/*
 * Draws and drives the ribbon's form caption buttons and the caption text shown in the ribbon's
 * caption area. Each button gets its Ribbon and SystemButtonId from the caption area parent, and
 * the id then decides the button style, styling role, enabled state, tooltip and which ribbon
 * click handler runs. Appearance comes from the ribbon's ResolveCaptionButtonAppearance before the
 * base class fills the rest; drawing then goes through the theme, a glow over the back colour, and
 * the image. The display options button is built differently: its image lives in a child
 * ImageUIElement laid out in PositionChildElements and recoloured in InitAppearance, so DrawImage
 * skips it. The caption element takes its text from the ribbon on each layout, and both elements
 * publish UI Automation providers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Button element for one ribbon caption button; which button it is comes only from the id
    /// passed in, and every id-based branch below keys off it.
    /// </summary>
    public class RibbonCaptionButtonUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Identifies the button; also stored as PrimaryContext so lookups such as
        /// GetDescendant(type, SystemButtonId.RibbonDisplayOptions) in the display options menu
        /// agent can find this element.
        /// </summary>
        private SystemButtonId id;
        /// <summary>
        /// Owning ribbon; may be null, which is why most members check it, and it can be swapped
        /// later through InitializeElement.
        /// </summary>
        private Ribbon ribbon;
        internal RibbonCaptionButtonUIElement( RibbonCaptionAreaUIElement parent, Ribbon ribbon, SystemButtonId id )
            : base( parent )
        {
            this.ribbon = ribbon;
            this.id = id;
            // Making the id the primary context lets ancestors and the automation stub retrieve it
            // without a reference to this class.
            this.PrimaryContext = id;
        }
        /// <summary>
        /// Border shape for the current button style, used by Region to clip the button to that
        /// outline.
        /// </summary>
        private UIElementBorderStyle BorderStyleRegion
        {
            get { return Ribbon.RibbonMetrics.GetBorderStyleRegion( ButtonStyle ); }
        }
        private ImageUIElement imageElement;
        /// <summary>
        /// Created once on first use and then reused by every layout pass; only the display options
        /// button adds it as a child.
        /// </summary>
        private ImageUIElement ImageElement
        {
            get
            {
                if( this.imageElement == null )
                    this.imageElement = new ImageUIElement( this, null );
                return this.imageElement;
            }
        }
        /// <summary>
        /// Hands the click to the ribbon with this button's id, so the ribbon decides whether to
        /// close, minimize, open the options menu and so on; true is returned even when there is no
        /// ribbon.
        /// </summary>
        protected override bool ButtonClick()
        {
            if ( null != this.ribbon )
                this.ribbon.OnFormCaptionButtonClicked( this.id );
            return true;
        }

        /// <summary>
        /// Only the display options button remaps the style: if the metrics ask for
        /// FormCaptionButton it becomes ButtonTool under the listed toolbar styles and
        /// OfficeXPButton under any other; every other style passes through unchanged.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                if ( this.id == SystemButtonId.RibbonDisplayOptions )
                {
                    Ribbon ribbon = this.ribbon;
                    UIElementButtonStyle btnStyle = ribbon != null ?
                        ribbon.Metrics.FormCaptionButtonStyle : base.ButtonStyle;

                    if ( btnStyle == UIElementButtonStyle.FormCaptionButton )
                    {
                        if ( ribbon != null )
                        {
                            switch ( ribbon.ToolbarsManager.StyleResolved )
                            {
                                    // The 2000/2003 styles use regular button styles instead of 
                                    // the Windows 7 caption style. Also the Visual Studio style uses
                                    // the button styles.
                                    //
                                case ToolbarStyle.Office2000:
                                // Together with the Office2000 label above, any of these styles
                                // falls through to ButtonTool; for example ScenicRibbon yields
                                // ButtonTool, while a style not listed reaches the OfficeXPButton
                                // return.
                                case ToolbarStyle.Office2003:
                                case ToolbarStyle.VisualStudio2005:
                                case ToolbarStyle.OfficeXP:
                                case ToolbarStyle.ScenicRibbon:
                                    return UIElementButtonStyle.ButtonTool;
                            }
                        }
                        return UIElementButtonStyle.OfficeXPButton;
                    }
                    return btnStyle;
                }

                // Non-options buttons use the ribbon's metric style, or the base style when no
                // ribbon is attached.
                if ( this.ribbon == null )
                    return base.ButtonStyle;
                return this.ribbon.Metrics.FormCaptionButtonStyle;
            }
        }
        /// <summary>
        /// Keeps drawing inside the element's own rectangle so the glow gradient does not spill
        /// onto neighbouring caption buttons.
        /// </summary>
        protected override bool ClipSelf { get { return true; } }
        /// <summary>
        /// Last fore colour the display options image was recoloured with; a new colour triggers
        /// recolouring, and PositionChildElements resets it to force one.
        /// </summary>
        private Color cachedImageForeColor = Color.Empty;
        /// <summary>
        /// The base back colour is drawn first and the glow layered on top; the glow is skipped in
        /// high contrast, for Menu and Office2013Button styles, and for ids the ribbon marks as
        /// glow-suppressed.
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            base.DrawBackColor( ref drawParams );

            // In a HC mode, we don't need the glow textures. Skin has been changed to support drawing the base appearance.
            if ( Utilities.IsHighContrast )
                return;

            UIElementButtonStyle style = this.ButtonStyle;
            if ( (style == UIElementButtonStyle.Menu || style == UIElementButtonStyle.Office2013Button) )
                return;

            // SuppressGlow is similar to SuppressImage but causes no glow and just draws a one
            // pixel border.
            //
            if (this.ribbon != null)
            {
                if (this.ribbon.SuppressGlowDictionary[this.id])
                    return;
            }

            Color glowColor = Color.Empty;
            // Pressed is checked before hover, so a button that is both pressed and hovered gets
            // the pressed glow.
            if ( this.IsMouseDown )
                glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
            else if ( this.IsMouseOver )
                glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;

            // Neither pressed nor hovered leaves the colour empty, so an idle button draws only
            // its base back colour.
            if ( glowColor.IsEmpty )
                return;

            DrawUtility.DrawGlowGradient( this.Rect, GlowOrientation.Bottom,
                drawParams.Graphics, glowColor, ToolBase.OuterGlowColor,
                50, 0, 100 );
        }
        /// <summary>
        /// Draws the appearance image, or the manager's default caption image when none is set,
        /// centred inside the button borders.
        /// </summary>
        protected override void DrawImage( ref UIElementDrawParams drawParams )
        {
            // The display options image is drawn by its child ImageUIElement, so drawing it here
            // too would paint it twice.
            if ( this.id == SystemButtonId.RibbonDisplayOptions )
                return;

            UltraToolbarsManager ultraToolbarsManager = drawParams.ControlElement.UltraControl as UltraToolbarsManager;
            if ( ultraToolbarsManager != null )
            {
                System.Windows.Forms.ImageList imageList = this.ribbon != null ? this.ribbon.ImageList : null;
                Image image = drawParams.AppearanceData.GetImage( imageList );
                // Remembered because only the default image is recoloured; an image supplied
                // through the appearance is drawn with its own colours.
                bool isDefaultImage = image == null;
                if ( isDefaultImage )
                    image = ultraToolbarsManager.GetCaptionButtonImage( this.id, false );

                if ( image != null )
                {
                    AnimatedImageManager.AnimateImage( image, this );

                    using ( ImageAttributes ia = new ImageAttributes() )
                    {
                        // Map magenta to the foreground color. Otherwise ensure pixel is
                        // not translated.
                        //
                        if ( isDefaultImage )
                        {
                            // Magenta pixels in the default image are replaced: with the
                            // appearance fore colour for Scenic in high contrast or for
                            // Office2013, otherwise with black.
                            ColorMap cm = new ColorMap();
                            cm.OldColor = Color.Magenta;

                            if ( this.ribbon != null
                                && this.ribbon.Style == RibbonStyle.Scenic
                                && Infragistics.Win.Utilities.IsHighContrast )
                            {
                                cm.NewColor = drawParams.AppearanceData.ForeColor;
                            }
                            else
                                // If we use the default color of black then on a dark caption background we
                                // aren't drawing a visible image.
                                //
                                if (this.ribbon != null 
                                && this.ribbon.Style == RibbonStyle.Office2013)
                            {
                                cm.NewColor = drawParams.AppearanceData.ForeColor;
                            }
                            else
                                cm.NewColor = Color.Black;

                            ia.SetRemapTable( new ColorMap[] { cm } );
                        }

                        // Determine the image position.
                        //
                        Rectangle parentRect = this.RectInsideButtonBorders;
                        // Centring example: a 24 wide area at X 0 and a 16 wide image give X = 0 +
                        // (24 - 16) / 2 = 4; integer division drops odd half pixels.
                        Size imageSize = image.Size;
                        Rectangle imageRect = new Rectangle(
                            parentRect.X + ( parentRect.Width - imageSize.Width ) / 2,
                            parentRect.Y + ( parentRect.Height - imageSize.Height ) / 2,
                            imageSize.Width, imageSize.Height );

                        // Draw the image.
                        //
                        if ( ( this.ButtonState & UIElementButtonState.Disabled ) == 0 )
                            drawParams.DrawImage( image, imageRect, true, ia );
                        else
                        {
                            // The disabled copy is built with the same remap table, so a default
                            // image is recoloured before greying, and it is disposed right after
                            // drawing.
                            using ( Image im = DrawUtility.CreateDisabledImage( image, Color.Transparent, ia ) )
                            {
                                drawParams.DrawImage( im, imageRect, true, ia );
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returning true means the themed drawing replaced normal drawing; false sends the button
        /// down the non-themed path.
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            Ribbon ribbon = this.ribbon;
            // The quick access toolbar is shared across
            // forms so we need to go against its active dock area and not
            // the owner of the ribbon.
            //
            UltraToolbarsManager tlbMgr = ribbon.ToolbarsManager;

            // this could be the case if the ribbon is being preloaded
            if ( tlbMgr == null )
                return base.DrawTheme( ref drawParams );

            // The border style chooses the path: the display options button and Flat always use
            // normal drawing, XPContentArea draws a themed window button, and anything else defers
            // to the base.
            ToolbarFormBorderStyle style = tlbMgr.CurrentToolbarFormBorderStyle;

            if ( this.id == SystemButtonId.RibbonDisplayOptions )
                return false;

            if (style == ToolbarFormBorderStyle.Flat)
                return false;

            if ( style == ToolbarFormBorderStyle.XPContentArea )
            {
                // Maps this id onto the themed window's system button type so the OS theme part
                // matches the button.
                ThemedWindow.SystemButtonType stb = Ribbon.RibbonMetrics.GetThemedWindowSystemButtonType( this.id );

                UIElementButtonState ebs = this.ButtonState;
                Rectangle rect = this.Rect;

                // Passing the ribbon's active caption state makes the themed button follow the
                // caption's active or inactive look.
                bool isActive = ribbon.DrawCaptionAsActive;
                XPThemes.Window.DrawButton( stb, ebs, false, ref drawParams, rect, drawParams.InvalidRect, isActive );
                return true;
            }

            return base.DrawTheme( ref drawParams );
        }
        /// <summary>
        /// A button the ribbon reports as disabled for its id is disabled regardless of the base
        /// value; the setter only changes the base value.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (this.ribbon != null && !this.ribbon.IsFormCaptionButtonEnabled(this.id))
                    return false;

                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Requests for a type that int can be assigned to, such as object or int, get the id as an
        /// int; other types fall back to the base lookup.
        /// </summary>
        public override object GetContext( Type type, bool checkParentElementContexts )
        {
            if ( type != null && type.IsAssignableFrom( typeof( int ) ) )
                return (int)this.id;

            return base.GetContext( type, checkParentElementContexts );
        }

        /// <summary>
        /// Works out whether the button looks active, lets the ribbon resolve its caption button
        /// appearance, fills the remaining properties from the base, then recolours the display
        /// options image if the fore colour changed.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            bool isActive = this.isActiveTool;
            switch ( this.ButtonStyle )
            {
                case UIElementButtonStyle.OfficeXPButton:
                case UIElementButtonStyle.RibbonButton:
                case UIElementButtonStyle.Menu:
                case UIElementButtonStyle.Office2013Button:
                    // For these styles, pressing on the button and then dragging off it drops the
                    // active look, so it does not stay highlighted while the pointer is elsewhere.
                    if ( isActive && this.IsMouseDown && !this.IsMouseOver )
                        isActive = false;
                    break;
                case UIElementButtonStyle.WindowsSeven:
                    break;
                case UIElementButtonStyle.WindowsVista:
                    break;
            }

            // An open display options menu forces the active look for the Office2013 style even
            // after the pointer leaves.
            if(ButtonStyle == UIElementButtonStyle.Office2013Button && this.id == SystemButtonId.RibbonDisplayOptions)
            {
                // if the options menu is open try to keep the button active.
                if(this.ribbon != null && 
                    this.ribbon.RibbonDisplayOptionsMenuAgent.IsOpen)
                {
                    isActive = true;
                }
            }

            UIElementButtonState state = this.ButtonState;

            // Both the adjusted isActive and the raw isActiveTool are passed, so the ribbon sees
            // the hover state before and after the adjustments above.
            if ( this.ribbon != null )
                this.ribbon.ResolveCaptionButtonAppearance( ref appearanceData, ref requestedProps, this.UIRole, isActive, this.IsMouseDown, this.isActiveTool, false, this.ButtonStyle, (int)this.id );

            base.InitAppearance( ref appearanceData, ref requestedProps );

            // Recolouring runs only when the fore colour differs from the cached one, so repeated
            // appearance passes with the same colour do not reprocess the bitmap.
            if(appearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                // cache the most recent color
                if(!appearanceData.ForeColor.Equals(this.cachedImageForeColor) &&
                    this.id == SystemButtonId.RibbonDisplayOptions)
                {
                    this.cachedImageForeColor = appearanceData.ForeColor;
                    Bitmap image = appearanceData.GetImage(null) as Bitmap;

                    // Magenta in the image is replaced with the current fore colour, and the
                    // result goes both to the appearance and to the child image element that
                    // actually draws it.
                    Infragistics.Win.DrawUtility.ReplaceColor(ref image, Color.Magenta, cachedImageForeColor);
                    appearanceData.Image = image;
                    this.ImageElement.Image = image;
                }
            }
        }
        /// <summary>
        /// Reports every point as client area so the form does not apply its own non-client
        /// behaviour to presses on the button.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode( Point point )
        {
            return NativeWindowMethods.HTCLIENT;
        }
        protected internal override void OnMouseEnter()
        {
            // Feeds InitAppearance; cleared again in OnMouseLeave.
            this.isActiveTool = true;
            base.OnMouseEnter();
        }
        protected internal override void OnMouseHover()
        {
            // The ribbon shows the tooltip for this id; OnMouseLeave hides it through the toolbars
            // manager.
            if ( this.ribbon != null )
                this.ribbon.DisplayFormCaptionToolTip( this.id );

            base.OnMouseHover();
        }
        protected internal override void OnMouseLeave()
        {
            if ( this.ribbon != null && this.ribbon.ToolbarsManager != null )
                this.ribbon.ToolbarsManager.HideToolTip();

            this.isActiveTool = false;
            base.OnMouseLeave();

        }
        /// <summary>
        /// True while the pointer is over the button, between OnMouseEnter and OnMouseLeave.
        /// </summary>
        private bool isActiveTool = false;

        /// <summary>
        /// For the display options button only, rebuilds the children so the image element is the
        /// sole child, filling the inside of the borders; other buttons only run the base layout.
        /// </summary>
        protected override void PositionChildElements()
        {
            if(this.id == SystemButtonId.RibbonDisplayOptions)
            {
                // Discarding the collection stops the image element being added again on every
                // layout pass.
                this.childElementsCollection = null;

                AppearanceData appearanceData = new AppearanceData();
                AppearancePropFlags propFlags = 
                    AppearancePropFlags.Image | 
                    AppearancePropFlags.ImageHAlign | 
                    AppearancePropFlags.ImageVAlign |
                    AppearancePropFlags.ForeColor;

                // reset the cached color so the image is recolored
                this.cachedImageForeColor = Color.Empty;

                // The cache was cleared just before, so this call always recolours the image with
                // the resolved fore colour.
                InitAppearance(ref appearanceData, ref propFlags);

                Image image = appearanceData.GetImage(null);

                // With no image resolved, no child is added and the button shows no image.
                if(image != null)
                {
                    this.ImageElement.Image = image;

                    Size parentSize = this.ribbon.Metrics.GetCaptionButtonSize(SystemButtonId.RibbonDisplayOptions);
                    
                    // as a temporary solution we will set the rect each time.
                    // eventually we could just set image's rect in the button's
                    // poisiton elements each time we resolve the image
                    this.imageElement.Rect = this.RectInsideBorders;
                    this.ChildElements.Add(this.imageElement);
                }
            }

            base.PositionChildElements();
        }
        /// <summary>
        /// Clips the element to the border outline of its style on all four corners rather than to
        /// a plain rectangle.
        /// </summary>
        public override Region Region
        {
            get
            {
                return DrawUtility.CreateBorderRegion( this.Rect, this.BorderStyleRegion, Corners.All );
            }
        }
        /// <summary>
        /// Maps each id to its own caption button role for app styling; an id not listed falls back
        /// to the close button's role.
        /// </summary>
        public override Win.AppStyling.UIRole UIRole
        {
            get
            {
                switch ( this.id )
                {
                    case SystemButtonId.Close:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionCloseButton );
                    case SystemButtonId.Minimize:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMinimizeButton );
                    case SystemButtonId.Restore:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionRestoreButton );
                    case SystemButtonId.Maximize:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionMaximizeButton );
                    case SystemButtonId.ContextHelp:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionContextHelpButton );
                    case SystemButtonId.RibbonDisplayOptions:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionDisplayOptionsButton );
                    default:
                        return StyleUtils.GetRole( this.ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionCloseButton );
                }
            }
        }
        /// <summary>
        /// Hover notifications are needed for OnMouseHover to show the caption tooltip.
        /// </summary>
        protected override bool WantsMouseHoverNotification { get { return true; } }
        protected override bool IsButtonStyleMouseActive { get { return true; } }
        /// <summary>
        /// Rebinds the element to a ribbon without creating a new one; the id stays the same.
        /// </summary>
        internal void InitializeElement( Ribbon ribbon )
        {
            this.ribbon = ribbon;
        }

        /// <summary>
        /// The provider exposes the button to UI Automation as an invokable button.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new RibbonCaptionButtonUIElementUiaProviderStub(this).Provider;
        }

        /// <summary>
        /// Check the CreateUIAutomationProvider to see what this means.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Provider for the ribbon caption button
        /// </summary>
        public class RibbonCaptionButtonUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub, System.Windows.Automation.Provider.IInvokeProvider
        {
            /// <summary>
            /// Automation stub that names the button by its id and lets UI Automation click it.
            /// </summary>
            internal RibbonCaptionButtonUIElementUiaProviderStub(UIElement ribbonCaptionButtonUIElement)
                : base(ribbonCaptionButtonUIElement)
            {

            }

            /// <summary>
            /// It is recommended that controls do not use names and each control just defines an automation id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                // The automation id is the id's enum name, so each caption button gets a distinct,
                // stable id.
                return this.Id.ToString();
            }

            /// <summary>
            /// Return the type of control
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// It is recommended that controls do not use names and each control just defines an automation id.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return this.Id.ToString();
            }

            /// <summary>
            /// False because the button is not keyboard focusable
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            /// <summary>
            /// Gets the id stored in the data context.
            /// </summary>
            private SystemButtonId Id
            {
                get
                {
                    // Read through the element's context rather than a stored field, so the stub
                    // holds only the element reference.
                    return (SystemButtonId)this.UIElement.GetContext(typeof(SystemButtonId));
                }
            }

            /// <summary>
            /// Invoking runs the same click path as a mouse click, reaching ButtonClick and the
            /// ribbon.
            /// </summary>
            void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
            {
                ButtonUIElementBase buttonElement = this.UIElement as ButtonUIElementBase;

                buttonElement.PerformClick();
            }
        }
    }
    /// <summary>
    /// Caption text element of the caption area; shows the ribbon's current caption as formatted
    /// text.
    /// </summary>
    public class RibbonCaptionUIElement : FormattedLinkLabel.FormattedTextUIElement
    {
        internal RibbonCaptionUIElement( RibbonCaptionAreaUIElement parent )
            : base( parent )
        {
            // Keeps the caption on a single line.
            this.WrapText = DefaultableBoolean.False;
        }
        /// <summary>
        /// Located through the element's context, so it is null when no ribbon is in the ancestor
        /// chain.
        /// </summary>
        private Ribbon Ribbon
        {
            get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
        }
        /// <summary>
        /// Lets the ribbon resolve only a fixed subset of the requested properties, hides the
        /// others during that call, and then restores them for the base class.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
            {
                // Only the properties that the caption area resolves are passed
                // to the ribbon. The other requested properties are saved before
                // and restored after resolving.
                const AppearancePropFlags toBeResolved =
                    (AppearancePropFlags)601883128L;

                // The complement of the resolved set within the wider mask, so every requested bit
                // is either given to the ribbon or held back.
                const AppearancePropFlags toBeSuppressed =
                    (AppearancePropFlags)137438953471L ^ toBeResolved;

                // Example: a request holding one bit inside toBeResolved and one outside keeps the
                // outside bit here, the ribbon sees only the inside one, and it is ORed back
                // afterwards.
                AppearancePropFlags savedFlags = requestedProps & toBeSuppressed;

                requestedProps &= ~savedFlags;

                ribbon.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );

                // Held-back bits return only after the ribbon call, so the base InitAppearance
                // below can still resolve them.
                requestedProps |= savedFlags;
            }

            base.InitAppearance( ref appearance, ref requestedProps );

            // Remove the properties that the caption element does not use
            // from the list of properties that need to be resolved.
            requestedProps &= ~(AppearancePropFlags)65011720L;
        }
        /// <summary>
        /// The caption text is refreshed from the ribbon on each layout, so a changed caption shows
        /// up after the next layout pass.
        /// </summary>
        protected override void PositionChildElements()
        {
            Ribbon ribbon = this.Ribbon;

            if ( ribbon != null )
                this.Value = ribbon.CurrentCaptionValue;

            base.PositionChildElements();
        }
        /// <summary>
        /// The ribbon adjusts the base GDI text flags for the caption.
        /// </summary>
        protected internal override GdiDrawStringFlags GdiDrawStringFlags
        {
            get
            {
                return this.Ribbon.GetGdiDrawStringFlagsForCaption( base.GdiDrawStringFlags );
            }
        }

        /// <summary>
        /// Exposes the caption to UI Automation as a title bar.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new RibbonCaptionUIElementUiaProviderStub(this).Provider;
        }

        /// <summary>
        /// Check the CreateUIAutomationProvider to see what this means.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Provider for the ribbon caption
        /// </summary>
        public class RibbonCaptionUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            /// <summary>
            /// Automation stub for the caption; the id is the fixed string "Caption" since there is
            /// only one caption per caption area.
            /// </summary>
            internal RibbonCaptionUIElementUiaProviderStub(UIElement captionUIElement)
                : base(captionUIElement)
            {

            }

            /// <summary>
            /// It is recommended that controls do not use names and each control just defines an automation id.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "Caption";
            }

            /// <summary>
            /// Return the type of control
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // Reported as a title bar so automation clients treat the caption as the window's
                // title area.
                return System.Windows.Automation.ControlType.TitleBar;
            }

            /// <summary>
            /// False because the caption is not keyboard focusable
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }
        }
    }
}
