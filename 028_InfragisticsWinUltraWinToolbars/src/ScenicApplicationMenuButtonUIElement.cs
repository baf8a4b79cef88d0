/*
 * Styles and lays out the ribbon's application (File) menu button, changing its shape, borders,
 * colors and image placement with the toolbars manager's resolved style (ScenicRibbon, Office2010,
 * Office2013 or other) and with the button's state (hot-tracked, focused, menu open).
 * InitAppearance is the central resolver. It layers app-style role appearances, the ribbon's File
 * menu button appearances and per-style defaults, clearing each flag in requestedProps once a
 * value is chosen, then passes the rest to the base class. PositionChildElements,
 * GetImageForFileMenuButton and InitAppearanceInternal all go through that resolver. BorderStyle,
 * ClipSelf, DrawBorders and Region share one bypass for ApplicationMenuControl hosts and high
 * contrast. DrawBorders and Region also share one corner table, so the painted outline follows the
 * clip shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars {
    /// <summary>
    /// Button element whose look depends on the resolved toolbar style; painting, clipping and
    /// layout overrides below all read the same style and state inputs.
    /// </summary>
    public class ScenicApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase {
        /// <summary>
        /// Mask of the top, left and right edges, leaving the bottom edge open.
        /// </summary>
        private const Border3DSide TopLeftRight = Border3DSide.Top | 
                                                            Border3DSide.Left | 
                                                            Border3DSide.Right;
        internal ScenicApplicationMenuButtonUIElement(UIElement parent) : base(parent) {}

        /// <summary>
        /// The ApplicationMenuControl check comes first, so inside that control there is no border
        /// even in high contrast. High contrast gets a plain solid line. Every other case uses
        /// Rounded1, whose corners DrawBorders and Region then pick per style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle {
            get {
                if (Control is ApplicationMenuControl)
                    return UIElementBorderStyle.None;

                if(Utilities.IsHighContrast)
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.Rounded1;
            }
        }

        /// <summary>
        /// Returns true if clipping should be done automatically to prevent the element's childelements from being painted over
        /// the element's border regardless of the element's clipping setting.
        /// </summary>
        protected override bool ClipSelf { 
            get {
                // Self-clipping is turned off in the same two cases where Region returns null and
                // DrawBorders defers to the base. Elsewhere it stays on, so child elements cannot
                // paint over the rounded border.
                if (Control is ApplicationMenuControl || Utilities.IsHighContrast)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Only the Office2010 style forces the three-sided border with an open bottom; every other
        /// style keeps the base class's sides.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides {
            get {
                UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
                // With no toolbars manager the style falls back to Default, which takes the
                // base-sides branch below.
                ToolbarStyle style = ultraToolbarsManager != null ? ultraToolbarsManager.StyleResolved : ToolbarStyle.Default;

                if (style != ToolbarStyle.Office2010)
                    return base.BorderSides;

                // always draw three sides for Office 2010 File menu button
                return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
            }
        }

        protected override void DrawBorders(ref UIElementDrawParams drawParams) {
            // Same bypass as BorderStyle and Region: hosted in an ApplicationMenuControl or in
            // high contrast, the base class draws a plain border.
            if (Control is ApplicationMenuControl || Utilities.IsHighContrast) {
                base.DrawBorders(ref drawParams);
                return;
            }

            UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
            ToolbarStyle style = ultraToolbarsManager != null ? ultraToolbarsManager.StyleResolved : ToolbarStyle.Default;

            // Corner table shared with Region: Office2010 rounds both top corners, ScenicRibbon
            // rounds only the top-right one, and any other style, such as Office2013, keeps square
            // corners.
            Corners corners = Corners.None;

            if (style == ToolbarStyle.Office2010)
                corners = Corners.Top;
            else if (style == ToolbarStyle.ScenicRibbon)
                corners = Corners.TopRight;

            UIElementBorderStyle borderStyle = this.BorderStyle;
            Rectangle rect = this.Rect;
            // Outer border pass in BorderColor, using the sides from BorderSides, so Office2010
            // leaves the bottom edge open.
            drawParams.DrawBorders(borderStyle, this.BorderSides, corners, drawParams.AppearanceData.BorderColor, Color.Empty, rect, drawParams.InvalidRect);

            Color borderColor2 = drawParams.AppearanceData.BorderColor2;

            // BorderColor2 is empty unless some source resolved it, such as the Office2010 and
            // Office2013 defaults below; when it is empty, only the single outer border is drawn.
            if (!borderColor2.IsEmpty) {
                // The inner rectangle is inset one pixel on the left, right and top. For rect
                // (0,0,60,24) it becomes (1,1,58,24). Height is left as is, so the rectangle moves
                // down one pixel instead of shrinking from the bottom.
                Rectangle inner = rect;
                inner.X++;
                inner.Width -= 2;
                inner.Y++;

                // The inner pass always uses these three sides, whatever BorderSides returned.
                Border3DSide borderSides = Border3DSide.Left | 
                                           Border3DSide.Top | 
                                           Border3DSide.Right;

                drawParams.DrawBorders(borderStyle, borderSides, corners, borderColor2, Color.Empty, inner, drawParams.InvalidRect);
            }
        }

        /// <summary>
        /// Sets the specified appearance's properties with default values from the control or 
        /// any other relevant source for the specified request properties. Once each request 
        /// is resolved, the prop id flag for that property is removed to indicate that it has 
        /// been resolved. As the array is traversed, if all the prop id flags have been set to zero 
        /// the processing is complete, and we return out of the routine.
        /// </summary>
        /// <param name="appearance">Target UI appearance initializer</param>
        /// <param name="requestedProps">Flags indicating which properties have been requested for this initialization pass</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            Ribbon ribbon = this.Ribbon;

            // The resolution order decides whether the app-style role is asked before the
            // control-level appearances, after them, or both.
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            AppStyling.UIRole role = this.UIRole;
            // Without a manager this assumes ScenicRibbon, which selects the scenic default colors
            // further down.
            ToolbarStyle resolved = this.ToolbarsManager != null ? this.ToolbarsManager.StyleResolved : ToolbarStyle.ScenicRibbon;
            // True when the button is hot-tracked, or when ribbon focus sits on the application
            // menu item; see DrawAsActive.
            bool drawAsActive = this.DrawAsActive;
            // True when either application menu on the ribbon is open; the && pairs bind before
            // the ||.
            bool drawAsActive2 = ribbon != null && (ribbon.HasApplicationMenu2010 && ribbon.ApplicationMenu2010.IsOpen
                || ribbon.HasApplicationMenu && ribbon.ApplicationMenu.IsOpen);

            // In each role pass the more specific states are asked first, HotTracked then Pressed,
            // with Normal last as the fallback for whatever is still requested.
            if (order.UseStyleBefore && role != null) {
                if (drawAsActive)
                    role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

                if (drawAsActive2)
                    role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

                role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
            }

            #region UseControlInfo

            // The ribbon's own File menu button appearances merge in priority order: hot track,
            // then active (menu open), then the general appearance. Each one only supplies
            // properties still requested.
            if (order.UseControlInfo) {
                if (ribbon != null) {
                    // The hot-track appearance is ignored in design mode, so design-time rendering
                    // uses the normal or active look.
                    if (this.IsHotTracked && ribbon.HasFileMenuButtonHotTrackAppearance && !this.ToolbarsManager.IsDesignMode)
                        ribbon.FileMenuButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

                    // This reads the element's own ApplicationMenu and ApplicationMenu2010
                    // properties, not the ribbon's Has checks used for drawAsActive2.
                    if (ApplicationMenu2010.IsOpen || ApplicationMenu.IsOpen) {
                        if (ribbon.HasFileMenuButtonActiveAppearance)
                            ribbon.FileMenuButtonActiveAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if (ribbon.HasFileMenuButtonAppearance)
                        ribbon.FileMenuButtonAppearance.MergeData(ref appearance, ref requestedProps);
                }

                // An explicit ribbon button image overrides everything after it. XOR clears the
                // Image bit here because the test has just confirmed the bit is set. For example,
                // Image|ForeColor becomes ForeColor.
                if ((requestedProps & AppearancePropFlags.Image) != 0 && ribbon != null && ribbon.ApplicationMenuButtonImage != null) {
                    appearance.Image = ribbon.ApplicationMenuButtonImage;
                    requestedProps = requestedProps ^ AppearancePropFlags.Image;
                }
            }

            #endregion // UseControlInfo

            // Second role pass for orders that place the app style after control info; same state
            // priority as before.
            if (order.UseStyleAfter && role != null) {
                if (drawAsActive)
                    role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

                if (drawAsActive2)
                    role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

                role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
            }

            #region Defaults

            // Per-style default colors. Any style other than Office2010 or Office2013, including
            // Default, gets the scenic colors.
            if (resolved == ToolbarStyle.Office2010)
                ResolveFileMenuButtonDefaultColorsForOffice2010Ribbon(ref appearance, ref requestedProps);
            else if (resolved == ToolbarStyle.Office2013)
                ResolveFileMenuButtonDefaultColorsForOffice2013Ribbon(ref appearance, ref requestedProps);
            else
                ResolveApplicationMenuButtonColorsForScenicRibbon(ref appearance, ref requestedProps);

            // Last-resort image from the toolbars manager, used only if Image is still requested
            // and no earlier source set it.
            if (ribbon != null && (requestedProps & AppearancePropFlags.Image) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image)) {
                appearance.Image = ribbon.ToolbarsManager.GetApplicationMenuButtonImage(false, false);
                requestedProps &= ~AppearancePropFlags.Image;
            }

            // ImageHAlign defaults to Left. It is centered when the resolved caption is null or
            // empty in the Office2010, Office2013 and ScenicRibbon styles, while other styles keep
            // Left. The switch reads the style through ribbon.ToolbarsManager, not the resolved
            // local.
            if ((requestedProps & AppearancePropFlags.ImageHAlign) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign)) {
                appearance.ImageHAlign = HAlign.Left;

                if (ribbon != null) {
                    switch (ribbon.ToolbarsManager.StyleResolved) {
                        case ToolbarStyle.Office2010 :
                        case ToolbarStyle.Office2013 : 
                            if (String.IsNullOrEmpty(ribbon.FileMenuButtonCaptionResolved))
                                appearance.ImageHAlign = HAlign.Center;
                            break;
                        case ToolbarStyle.ScenicRibbon :
                            // If there is no caption, center the image horizontally
                            if (String.IsNullOrEmpty(ribbon.FileMenuButtonCaptionResolved))
                                appearance.ImageHAlign = HAlign.Center;
                            break;
                    }
                }

                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            if ((requestedProps & AppearancePropFlags.ImageVAlign) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign)) {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }

            // Text defaults to white when no appearance source supplied a fore color.
            if ((requestedProps & AppearancePropFlags.ForeColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor)) {
                appearance.ForeColor = Color.White;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            // This depends on appearance.Image, so it must run after the image steps above. When
            // the caller did not request Image, appearance.Image may still be null, and the text
            // is centered. PositionChildElements requests both, so with an image present the text
            // is placed Left.
            if ((requestedProps & AppearancePropFlags.TextHAlign) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign)) {
                if (appearance.Image != null)
                    appearance.TextHAlign = HAlign.Left;
                else
                    appearance.TextHAlign = HAlign.Center;

                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign)) {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            #endregion //Defaults

            // Whatever flags remain after all the steps above go to the base class for its own
            // defaults.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void OnAfterDraw(ref UIElementDrawParams drawParams) {
            if (this.IsSelected) {
                // The selection rectangle is drawn one pixel inside the border area, before the
                // base class's after-draw work runs.
                this.ToolbarsManager.DrawToolSelectionRect(Rectangle.Inflate(this.RectInsideBorders, -1, -1), ref drawParams);
            }

            base.OnAfterDraw(ref drawParams);
        }

        protected override void PositionChildElements() {
            // The current children are held in a local so that an existing ImageAndTextUIElementEx
            // can be pulled out of them after the field is cleared.
            UIElementsCollection childElements = base.ChildElements;
            childElementsCollection = null;

            AppearanceData appearance = new AppearanceData();
            Ribbon ribbon = this.Ribbon;
            ToolbarStyle style = this.ToolbarsManager != null ? this.ToolbarsManager.StyleResolved : ToolbarStyle.ScenicRibbon;
            // Only the six properties the child element needs are requested; colors and borders
            // are resolved separately when painting.
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ImageHAlign
                    | AppearancePropFlags.ForeColor;

            // The caption comes from the ribbon, not from the appearance, and is null when there
            // is no ribbon.
            string caption = ribbon != null ? ribbon.FileMenuButtonCaptionResolved : null;

            this.InitAppearance(ref appearance, ref flags);

            Image image = null;

            // The image is resolved against the ribbon's ImageList, so without a ribbon no image
            // is shown even if the appearance has one.
            if (ribbon != null)
                image = appearance.GetImage(ribbon.ImageList);

            // The existing child is reused when one is found; a new one is created only on the
            // first layout or after it was removed.
            ImageAndTextUIElementEx imageElement = (ImageAndTextUIElementEx)UIElement.ExtractExistingElement(childElements, typeof(ImageAndTextUIElementEx), true);

            if (imageElement == null)
                imageElement = new ImageAndTextUIElementEx(this);

            imageElement.Image = image;
            imageElement.Text = caption;
            imageElement.Rect = this.RectInsideBorders;

            // Text placement is switched off for captions that are blank. ScenicRibbon treats null
            // or whitespace-only as blank. Office2010 and Office2013 only treat a non-null
            // whitespace-only caption as blank. For example, "  " turns it off in all three
            // styles, while null turns it off only in ScenicRibbon.
            switch (style) {
                case ToolbarStyle.ScenicRibbon :
                    // don't draw text in the middle of the image when there is no caption.
                    if (caption == null || caption.Trim() == String.Empty)
                        imageElement.UseTextPlacement = false;
                    break;
                case ToolbarStyle.Office2010 :
                case ToolbarStyle.Office2013 :
                    if (caption != null && caption.Trim() == string.Empty)
                        imageElement.UseTextPlacement = false;
                    break;
            }

            // The image is drawn at its native size; the alignments resolved above place it within
            // the inner rectangle.
            imageElement.ScaleImage = ScaleImage.Never;
            imageElement.TextVAlign = appearance.TextVAlign;
            imageElement.TextHAlign = appearance.TextHAlign;
            imageElement.ImageVAlign = appearance.ImageVAlign;
            imageElement.ImageHAlign = appearance.ImageHAlign;

            // The child must be in the collection before the base layout runs.
            base.ChildElements.Add(imageElement);

            base.PositionChildElements();
        }

        public override System.Drawing.Region Region {
            get {
                // Returning null here leaves the element without a shaped region in the same cases
                // where the border and clipping bypass apply.
                if (Control is ApplicationMenuControl || Utilities.IsHighContrast)
                    return null;

                UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
                // Without a manager this assumes ScenicRibbon, while DrawBorders assumes Default;
                // the corner set below therefore follows this fallback only here.
                ToolbarStyle style = ultraToolbarsManager != null ? ultraToolbarsManager.StyleResolved : ToolbarStyle.ScenicRibbon;

                Corners corners = Corners.None;

                if (style == ToolbarStyle.Office2010)
                    corners = Corners.Top;
                else if (style == ToolbarStyle.ScenicRibbon)
                    corners = Corners.TopRight;

                // The region uses the same border style and corner table as DrawBorders, so the
                // clip shape matches the drawn outline.
                return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle, corners);
            }
        }
        
        /// <summary>
        /// Two paths. When not hot-tracked, the button counts as active only if ribbon focus sits
        /// on the application menu item. When hot-tracked, it is active unless it is hosted in an
        /// ApplicationMenuControl, has no manager, or the manager is customizing; those checks
        /// apply only to the hot-tracked path.
        /// </summary>
        private bool DrawAsActive {
            get {
                if (this.IsHotTracked == false) {
                    Ribbon ribbon = this.Ribbon;

                    if (ribbon != null && null != ribbon.ItemWithFocus && RibbonItemType.ApplicationMenu == ribbon.ItemWithFocus.ItemType)
                    {
                        return true;
                    }
                    
                    return false;
                }

                if (this.Control is ApplicationMenuControl)
                    return false;

                UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
                if (ultraToolbarsManager == null || ultraToolbarsManager.Customizing)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Scenic defaults: with no ribbon nothing is set, and every flag stays requested for the
        /// base class. Active state uses the hot-tracked gradient colors. In both states the dark
        /// color goes to BackColor and the light one to BackColor2, the reverse of the Office2010
        /// resolver.
        /// </summary>
        private void ResolveApplicationMenuButtonColorsForScenicRibbon(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            Ribbon ribbon = this.Ribbon;

            if (ribbon == null)
                return;

            if (this.DrawAsActive) {
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuButtonHotTrackedBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuButtonHotTrackedBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }
            else {
                // NormalAppearance
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuButtonBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuButtonBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }

            // The glass gradient, border color and single border apply in both states; no
            // BorderColor2 is set here, so DrawBorders draws one border unless another source
            // supplies it.
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)) {
                appearance.BackGradientStyle = GradientStyle.GlassTop20Bright;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)) {
                appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuButtonBorder;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        /// <summary>
        /// Office2010 defaults with state priority: hot-tracked (outside design mode), then either
        /// menu open, then normal. Ribbon focus does not change the back colors here; it only
        /// affects BorderColor2.
        /// </summary>
        private void ResolveFileMenuButtonDefaultColorsForOffice2010Ribbon(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            Ribbon ribbon = this.Ribbon;
            RibbonItem itemInFocus = ribbon != null ? ribbon.ItemWithFocus : null;
            bool isApplicationMenuItem = itemInFocus != null && itemInFocus.ItemType == RibbonItemType.ApplicationMenu;
            // Whether the ribbon's active application menu is open; this is false when there is no
            // ribbon.
            bool applicationMenuActive = ribbon != null ? ribbon.ActiveApplicationMenu.IsOpen : false;

            if (this.IsHotTracked && !this.ToolbarsManager.IsDesignMode) {
                // HotTrackAppearance
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ButtonHotTrackedBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010ButtonHotTrackedBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }
            else if (this.ApplicationMenu.IsOpen || this.ApplicationMenu2010.IsOpen) {
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ButtonPressedGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010ButtonPressedGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }
            else {
                // NormalAppearance
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ButtonBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010ButtonBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }

            // A forward-diagonal gradient between the light BackColor and the dark BackColor2
            // chosen above.
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)) {
                appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)) {
                appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010ButtonOuterBorder;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)) {
                // The inner border becomes white at alpha 192 of 255 (about 75%) when ribbon focus
                // is on the application menu item and the active menu is closed. Otherwise it
                // takes the table's inner border color. DrawBorders paints this as the inset
                // second border.
                appearance.BorderColor2 = isApplicationMenuItem && !applicationMenuActive ? Color.FromArgb(192, Color.White) : Office2010ColorTable.Colors.ApplicationMenu2010ButtonInnerBorder;
                requestedProps &= ~AppearancePropFlags.BorderColor2;
            }
        }

        /// <summary>
        /// Same logic and state priority as the Office2010 resolver, but reading
        /// Office2013ColorTable entries. Their names still carry ApplicationMenu2010.
        /// </summary>
        private void ResolveFileMenuButtonDefaultColorsForOffice2013Ribbon(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            Ribbon ribbon = this.Ribbon;
            RibbonItem itemInFocus = ribbon != null ? ribbon.ItemWithFocus : null;
            bool isApplicationMenuItem = itemInFocus != null && itemInFocus.ItemType == RibbonItemType.ApplicationMenu;
            bool applicationMenuActive = ribbon != null ? ribbon.ActiveApplicationMenu.IsOpen : false;

            if (this.IsHotTracked && !this.ToolbarsManager.IsDesignMode) {
                // HotTrackAppearance
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010ButtonHotTrackedBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2013ColorTable.Colors.ApplicationMenu2010ButtonHotTrackedBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }
            else if (this.ApplicationMenu.IsOpen || this.ApplicationMenu2010.IsOpen) {
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010ButtonPressedGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2013ColorTable.Colors.ApplicationMenu2010ButtonPressedGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }
            else {
                // NormalAppearance
                if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) {
                    appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010ButtonBackColorGradientLight;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)) {
                    appearance.BackColor2 = Office2013ColorTable.Colors.ApplicationMenu2010ButtonBackColorGradientDark;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)) {
                appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)) {
                appearance.BorderColor = Office2013ColorTable.Colors.ApplicationMenu2010ButtonOuterBorder;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2)) {
                // Same focus rule as Office2010: white at alpha 192 while the application menu
                // item has focus and the menu is closed.
                appearance.BorderColor2 = isApplicationMenuItem && !applicationMenuActive ? Color.FromArgb(192, Color.White) : Office2013ColorTable.Colors.ApplicationMenu2010ButtonInnerBorder;
                requestedProps &= ~AppearancePropFlags.BorderColor2;
            }
        }

        /// <summary>
        /// Returns the image to be used for the File menu button by calling <see cref="InitAppearance"/>.
        /// </summary>
        /// <returns>The image to be used for the File menu button.</returns>
        internal Image GetImageForFileMenuButton() {
            // Only Image is requested, so the full resolution chain runs but resolves nothing
            // else. The result is null when there is no ribbon.
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Image;

            this.InitAppearance(ref appearance, ref flags);

            Image image = null;

            Ribbon ribbon = this.Ribbon;
            if (ribbon != null)
                image = appearance.GetImage(ribbon.ImageList);

            return image;
        }

        /// <summary>
        /// Gives code outside the class access to the protected resolver, with identical results.
        /// </summary>
        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            this.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
