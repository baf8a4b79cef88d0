using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Infragistics.Shared;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A class that represents the caption area in a floating toolbar window.
    /// </summary>
    public class FloatingToolbarCaptionAreaUIElement : UIElement
    {
        private FloatingToolbarWindowBase floatingToolbarWindow;
        private FloatingToolbarCloseButtonUIElement closeBtn;
        private QuickCustomizeToolUIElement quickCustomizeElement;
        MouseButtons lastMouseUpOrDownButton;


        internal FloatingToolbarCaptionAreaUIElement(UIElement parent, FloatingToolbarWindowBase floatingToolbarWindow)
            : base(parent)
        {
            this.floatingToolbarWindow = floatingToolbarWindow;
        }

        /// <summary>
        /// Returns 3.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get { return 3; }
        }

        /// <summary>
        /// Returns the Cursor for the element.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                // The size-all cursor is shown only while this element holds mouse capture, which
                // happens during a left-button drag of the floating toolbar.
                if (this.ControlElement.ElementWithMouseCapture == this)
                    return Cursors.SizeAll;
                return base.Cursor;
            }
        }

        /// <summary>
        /// Overridden.  Initializes the elements appearance.  
        /// </summary>
        /// <param name="appearance">AppearanceData that should be modified to reflect state of element.</param>
        /// <param name="requestedProps">Properties that should be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;
            if (mgr == null)
                return;

            // Style resolution is checked first so the role can claim properties before the
            // style-based defaults below fill in whatever is still requested.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(mgr);
			bool applyFontName = true;
			bool applyFontSize = true;
			bool applyFontBold = true;

			// let the UIRole have precedence if there is one
			//
			if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
			{
				Infragistics.Win.AppStyling.UIRole role = this.UIRole;
				
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				// A font property that the role has set and that is no longer requested is left
				// alone, so the fixed Tahoma, 8.25 point, bold defaults below do not overwrite a
				// styled font.
				if ( 0 == ((AppearancePropFlags.FontData & AppearancePropFlags.FontName) & requestedProps) && 
					appearance.HasPropertyBeenSet( AppearancePropFlags.FontData & AppearancePropFlags.FontName) )
					applyFontName = false;

				if ( 0 == ((AppearancePropFlags.FontData & AppearancePropFlags.FontSize) & requestedProps) && 
					appearance.HasPropertyBeenSet( AppearancePropFlags.FontData & AppearancePropFlags.FontSize) )
					applyFontSize = false;

				if ( 0 == ((AppearancePropFlags.FontData & AppearancePropFlags.FontBold) & requestedProps) && 
					appearance.HasPropertyBeenSet( AppearancePropFlags.FontData & AppearancePropFlags.FontBold) )
					applyFontBold = false;
			}

            bool supportThemes = !this.ControlElement.IsPrint && this.ControlElement.UltraControl.SupportThemes &&
                XPThemes.ThemesSupported && XPThemes.AppControlsThemeThemed;

            // Each default is applied only if the property is still requested and unset, then
            // cleared from requestedProps so later resolution does not assign it again.
            if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    appearance.BackColor = SystemColors.ActiveCaption;
                else if (this.ToolbarsManager.MSColors != null)
                    appearance.BackColor = this.ToolbarsManager.MSColors.FloatingToolbarCaption;
                else if (supportThemes)
                    appearance.BackColor = SystemColors.ControlDark;
                else
                    appearance.BackColor = SystemColors.ControlDark;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.ForeColor) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    appearance.ForeColor = SystemColors.ActiveCaptionText;
                else if (this.ToolbarsManager.MSColors != null)
                    appearance.ForeColor = this.ToolbarsManager.MSColors.FloatingToolbarCaptionText;
                else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
                    appearance.ForeColor = SystemColors.ControlLightLight;
                else if (supportThemes)
                    appearance.ForeColor = ControlPaint.Light(SystemColors.ControlText);
                else
                    appearance.ForeColor = ControlPaint.Light(SystemColors.ControlText);

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
            if (0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

			// apply font settings
			//
			if ( applyFontBold )
				appearance.FontData.Bold = DefaultableBoolean.True;

			if ( applyFontName )
				appearance.FontData.Name = "Tahoma";

			if ( applyFontSize )
				appearance.FontData.SizeInPoints = 8.25F;
        }

        /// <summary>
        /// Overridden.  Called when the capture has been aborted and allows the element to perform needed cleanup.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // When capture is lost mid-drag, the drag must be ended here; otherwise the manager
            // would still treat the toolbar as being dragged.
            if (this.ToolbarsManager.IsToolbarBeingDragged(this.floatingToolbarWindow.Toolbar))
            {
                this.ToolbarsManager.OnDragToolbarEnd();
            }

            base.OnCaptureAborted();
        }

        /// <summary>
        /// Overridden. Called when the element needs to clean itself up.
        /// </summary>
        protected override void OnDispose()
        {
            if (null != this.closeBtn)
                this.closeBtn.ElementClick -= new UIElementEventHandler(this.OnClose);
            base.OnDispose();
        }

        /// <summary>
        /// Overridden.  Called when the left mouse button is double clicked on this element.  This will restore the toolbar to it's last docked location.
        /// </summary>
        /// <param name="adjustableArea">This element is not adjustable.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // The button saved on the last mouse down or up is checked, so only a left-button
            // double click docks the toolbar again.
            if ((this.lastMouseUpOrDownButton & MouseButtons.Left) == MouseButtons.Left)
                this.ProcessDoubleClick();
        }

        /// <summary>
        /// Overridden.  Called when the mouse button goes down over this element
        /// </summary>
        /// <PARAM name="e">MouseEventArgs</PARAM>
        /// <param name="adjustableArea">True if click is over an adjustable area</param>
        /// <PARAM name="captureMouseForElement">Pass a reference to your element to capture the mouse</PARAM>.
        /// <returns>True to stop processing</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The button is recorded before anything else so OnDoubleClick can tell which button
            // produced the double click.
            this.SaveMouseButton(e.Button);

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Capturing the mouse keeps move events coming to this element while the toolbar
                // is dragged beyond the caption.
                captureMouseForElement = this;

                Point mouseP = Control.MousePosition;
                // The drag start point is passed in dock area client coordinates, converted from
                // the screen position of the mouse.
                mouseP = this.floatingToolbarWindow.DockArea.PointToClient( mouseP );
                this.ToolbarsManager.OnDragToolbarBegin(this.floatingToolbarWindow.Toolbar, mouseP);

                // Returning true stops further processing of the left-button press once the drag
                // has begun.
                return true;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Overridden.  Called when the mouse is moved over this element
        /// </summary>
        /// <PARAM name="e">MouseEventArgs</PARAM>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            if (this.ToolbarsManager.IsToolbarBeingDragged(this.floatingToolbarWindow.Toolbar))
            {
                // If the toolbar is still marked as dragged but this element no longer holds
                // capture, the button was released elsewhere, so the drag is ended instead of
                // moved.
                if (this.ControlElement.ElementWithMouseCapture == this)
                {
                    this.ToolbarsManager.OnDragToolbarMove();
                    return;
                }
                else
                {
                    // Initiate dock end when the mouse button is no longer down.
                    //
                    this.ToolbarsManager.OnDragToolbarEnd();
                }
            }
        }

        /// <summary>
        /// Overridden.  Called when the mouse button is released over this element.
        /// </summary>
        /// <PARAM name="e">MouseEventArgs</PARAM>
        /// <returns>True to stop processing</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            this.SaveMouseButton(e.Button);
            // Releasing any button ends a drag in progress for this toolbar.
            if (this.ToolbarsManager.IsToolbarBeingDragged(this.floatingToolbarWindow.Toolbar))
                this.ToolbarsManager.OnDragToolbarEnd();

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Retrieves the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element. Derived classes should override this and return the AppStyling UIRole which applies to that element. Default value is <b>null</b>.
        /// </summary>
        /// <value>
        /// Returns <see cref="Infragistics.Win.AppStyling.StyleUtils.Role"/>.<see cref="Infragistics.Win.AppStyling.StyleUtils.Role.ToolbarFloatingCaption"/>
        /// </value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.ToolbarFloatingCaption);

                return null;
            }
        }

        /// <summary>
        /// Called when the child elements need to be positioned.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rect = this.Rect;
            UIElementsCollection childElements = this.ChildElements;

            // Clearing the collection before re-adding children means only the elements added
            // below remain children; the previous collection is held in childElements so the
            // existing text element can be reused rather than recreated.
            this.childElementsCollection = null;

            // CLOSE BUTTON
            //
            if ( false == this.floatingToolbarWindow.Toolbar.IsMainMenuBar 
                && this.floatingToolbarWindow.Toolbar.SettingsResolved.AllowHidingResolved )
            {
                Rectangle tempRect = rect;
                tempRect.Height = rect.Height - 1;

                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    tempRect.Height--;

                // The button is square, sized from the caption height. For example, a caption 18
                // pixels high gives a 17x17 button, or 16x16 under Office2000.
                tempRect.Width = tempRect.Height;
                tempRect.X = rect.Right - tempRect.Width;

                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    tempRect.X--;

                // Centre the shorter button vertically. For example, a height of 16 in an 18 pixel
                // caption moves it down by (18 - 16) / 2 = 1 pixel.
                if (tempRect.Height < rect.Height)
                    tempRect.Y += (rect.Height - tempRect.Height) / 2;

                this.CloseBtn.Rect = tempRect;
                this.CloseBtn.Initialize(this.ToolbarsManager);

                this.ChildElements.Add(this.CloseBtn);

                // Narrow the text area so it ends where the close button starts; the quick
                // customize element below is then positioned against this narrowed rectangle
                // rather than the full caption.
                rect.Width = tempRect.Left - rect.Left;
            }

            // QUICK CUSTOMIZE ELEMENT
            //
            if (this.floatingToolbarWindow.Toolbar.ShowQuickCustomizeTool)
            {
                Rectangle tempRect = rect;
                tempRect.Height = rect.Height - 1;

                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    tempRect.Height--;

                tempRect.Width = tempRect.Height;

                if (tempRect.Height < rect.Height)
                    tempRect.Y += (rect.Height - tempRect.Height) / 2;

                // Office2000 puts the quick customize element at the left edge and shifts the text
                // right by its width plus a 2 pixel gap; other styles put it at the right edge and
                // shorten the text instead.
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                {
                    tempRect.X = rect.Left + 1;
                    rect.X += tempRect.Width + 2;
                    rect.Width -= tempRect.Width + 2;
                }
                else
                {
                    tempRect.X = rect.Right - tempRect.Width;

                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                        tempRect.X--;

                    rect.Width = tempRect.Left - rect.Left;
                }

                this.QuickCustomizeElement.Rect = tempRect;
                this.ChildElements.Add(this.QuickCustomizeElement);
            }

            TextUIElement textElem = (TextUIElement)UIElement.ExtractExistingElement(
                childElements, typeof(TextUIElement), true);

            if (null == textElem)
                textElem = new TextUIElement(this, this.floatingToolbarWindow.Toolbar.Text);
            else
                textElem.Text = this.floatingToolbarWindow.Toolbar.Text;

            // Ampersands in the toolbar text are not drawn as mnemonic underlines in the caption.
            textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

            // Nudges the caption text one pixel down for Office2000 and one pixel up for other
            // styles so it lines up with the buttons.
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                rect.Offset(0, 1);
            else
                rect.Offset(0, -1);

            textElem.Rect = rect;

            this.ChildElements.Add(textElem);
        }

        /// <summary>
        /// Returns the toolbars manager that owns the floating toolbar.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.floatingToolbarWindow.Toolbar.ToolbarsManager; }
        }

        private FloatingToolbarCloseButtonUIElement CloseBtn
        {
            get
            {
                // The close button is created once and its click handler attached once; OnDispose
                // detaches the same handler.
                if (null == this.closeBtn)
                {
                    this.closeBtn = new FloatingToolbarCloseButtonUIElement(this);
                    this.closeBtn.ElementClick += new UIElementEventHandler(this.OnClose);
                }

                return this.closeBtn;
            }
        }

        private QuickCustomizeToolUIElement QuickCustomizeElement
        {
            get
            {
                // The quick customize element is created once from the toolbar's quick customize
                // tool and reused on later layouts.
                if (null == this.quickCustomizeElement)
                {
                    ToolBase quickCustomizeTool = this.floatingToolbarWindow.Toolbar.QuickCustomizeTool;
                    this.quickCustomizeElement =
                        quickCustomizeTool.GetToolbarUIElement(this, null, quickCustomizeTool.DrawAsActive, false) as QuickCustomizeToolUIElement;
                }

                return this.quickCustomizeElement;
            }
        }

        private void OnClose(object sender, UIElementEventArgs e)
        {
            this.floatingToolbarWindow.Toolbar.Visible = false;
            this.floatingToolbarWindow.Close();
            this.floatingToolbarWindow.Dispose();

            // A tearaway toolbar also informs its owning tearaway tool after its floating window
            // is closed.
            if (this.floatingToolbarWindow.Toolbar.ToolbarType == ToolbarType.Tearaway )
            {
                TearawayToolBase tearawayTool = this.floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool as TearawayToolBase;
                if ( null != tearawayTool )
                    tearawayTool.OnTearawayToolbarClosed( );
            }
        }

        /// <summary>
        /// Only the left and right buttons are kept; any other button pressed alone leaves None.
        /// </summary>
        private void SaveMouseButton(MouseButtons mouseButtons)
        {
            this.lastMouseUpOrDownButton = MouseButtons.None;

            if ((mouseButtons & MouseButtons.Left) == MouseButtons.Left)
                lastMouseUpOrDownButton |= MouseButtons.Left;

            if ((mouseButtons & MouseButtons.Right) == MouseButtons.Right)
                lastMouseUpOrDownButton |= MouseButtons.Right;
        }

        internal void ProcessDoubleClick()
        {
            UltraToolbar toolbar = this.floatingToolbarWindow.Toolbar;

            if (toolbar != null)
            {
                // At design time the enabled, locked and allow-floating checks are skipped, so the
                // toolbar can always be redocked.
                if (!this.ToolbarsManager.IsDesignMode)
                {
                    if (!this.ToolbarsManager.Enabled || this.ToolbarsManager.LockToolbars)
                        return;

                    // For a toolbar that is not floating, this leaves it where it is when floating
                    // is not allowed.
                    if (toolbar.DockedPosition != DockedPosition.Floating &&
                        !toolbar.SettingsResolved.AllowFloatingResolved)
                        return;
                }

                // The last docked position is tried first and a new position is used only if that
                // fails; the ToolbarModified event fires only when one of them succeeds.
                if (toolbar.RestoreLastDockedPosition() || toolbar.SetNewDockedPosition())
                {
                    ToolbarModifiedEventArgs e = new ToolbarModifiedEventArgs(toolbar, ToolbarChangeType.Docked);
                    this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolbarModified, e);
                }
            }
        }
    }

    /// <summary>
    /// A class that implements an UI element that represents the form close button in the floating toolbar window caption bar.
    /// </summary>
    public class FloatingToolbarCloseButtonUIElement : ButtonUIElement
    {
        private UltraToolbarsManager manager;
        private bool toolTipDisplayed = false;

        private AccessibleObject accessibilityObject;

        internal FloatingToolbarCloseButtonUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Initializes the element with the toolbars manager that owns it.
        /// </summary>
        /// <param name="manager">The owning toolbars manager.</param>
        protected internal void Initialize(UltraToolbarsManager manager)
        {
            // The manager is set during the parent's layout; members here that use it need this
            // call to have been made first.
            this.manager = manager;
        }

        /// <summary>
        /// Returns the button style used to draw the button element.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // A button style from the role wins over the style-based mapping below unless the
                // role returns Default.
                Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.manager);

                if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                {
                    Infragistics.Win.AppStyling.UIRole role = this.UIRole;

                    UIElementButtonStyle buttonStyle = role.GetButtonStyle(null);

                    if (buttonStyle != UIElementButtonStyle.Default)
                        return buttonStyle;
                }

                // Office2000 maps to the plain form caption button, and styles not listed use the
                // Windows XP caption button style.
                switch (this.manager.StyleResolved)
                {
                    case ToolbarStyle.Office2010:
                        return UIElementButtonStyle.Office2010FloatingToolbarCaptionArea;
                    case ToolbarStyle.Office2013:
                        return UIElementButtonStyle.Office2013FloatingToolbarCaptionArea;
                    case ToolbarStyle.Office2000:
                        return UIElementButtonStyle.FormCaptionButton;
                    case ToolbarStyle.WindowsVista:
                        return UIElementButtonStyle.WindowsVistaFormCaptionButton;
                    default:
                        return UIElementButtonStyle.WindowsXPFormCaptionButton;
                }
            }
        }
       
        /// <summary>
        /// Overridden. Used to draw the element's background color.
        /// </summary>
        /// <param name="drawParams">Data params describing how the element should be drawn.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);

            // A pressed Office2010 button draws a highlight glow over the base back color, so it
            // looks like an up button and never appears sunk in.
            if (this.ButtonStyle == UIElementButtonStyle.Office2010FloatingToolbarCaptionArea)
            {
                if (this.ButtonState == UIElementButtonState.PressedElement)
                    // Office 2010 toolbar buttons don't have an up/down state.  They instead always appear up.
                    // Rather than let a 'pressed' element draw how it would have normally, we want to draw like an 'up' element.
                {
                    DrawUtility.DrawGlowGradient(this.Rect, GlowOrientation.Bottom, drawParams.Graphics, Office2010ColorTable.Colors.ButtonHighlightGlow, Color.Transparent, 75, 0, 100);
                    return;
                }
            }       
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Rounded borders are drawn only for the Vista and Office2010 caption styles while the
            // mouse is over or down and high contrast is off; in every other case the base border
            // is drawn.
            if (this.ShouldDrawRoundedBorders)
            {
                if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaFormCaptionButton)
                {
                    Corners corners = Corners.TopRight | Corners.TopLeft | Corners.BottomRight | Corners.BottomLeft;
                    DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners);
                    return;
                }

                if (this.ButtonStyle == UIElementButtonStyle.Office2010FloatingToolbarCaptionArea)
                {
                    DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, UIElementButtonState.PressedElement, true, Corners.TopRight | Corners.TopLeft | Corners.BottomRight | Corners.BottomLeft);
                    return;
                }
            }

            base.DrawBorders(ref drawParams);
        }

        /// <summary>
        /// Used to draw the image on the button.
        /// </summary>
        /// <param name="drawParams">Data params describing how the element should be drawn.</param>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            // No image is drawn when the manager supplies no close button bitmap.
            Image image = this.manager.FloatingToolbarCloseButtonBitmap;

            if (image != null)
            {
                Rectangle rect = this.RectInsideButtonBorders;

                if (this.manager.IsNonOffice2000Style)
                    rect.Offset(1, 1);
                else
                {
                    rect.Offset(-1, 0);

                    // Under Office2000 the glyph shifts one pixel down and right while the button
                    // is both selected and pressed, giving a pushed look.
                    if ((this.ButtonState & (UIElementButtonState.Selected | UIElementButtonState.PressedElement)) == (UIElementButtonState.Selected | UIElementButtonState.PressedElement))
                        rect.Offset(1, 1);
                }

                ImageAttributes imageAttr = new ImageAttributes();

                Color color = drawParams.AppearanceData.ForeColor;

                // Magenta pixels in the bitmap are replaced by the resolved fore color, so the
                // glyph follows the appearance; when the fore color is itself magenta no remap is
                // set.
                if (color != Color.Magenta)
                {
                    ColorMap[] map = new ColorMap[1];
                    map[0] = new ColorMap();

                    map[0].NewColor = color;
                    map[0].OldColor = Color.Magenta;
                    imageAttr.SetRemapTable(map);
                }

                Rectangle sourceRect = new Rectangle(new Point(0, 0), image.Size);
                Rectangle destinationRect = sourceRect;

                // The image is centred in the area inside the borders. For example, a 9 pixel
                // image in a 15 pixel area starts (15 - 9) / 2 = 3 pixels in.
                destinationRect.Offset(rect.Left + (rect.Width - image.Width) / 2, rect.Top + (rect.Height - image.Height) / 2);

                drawParams.DrawImage(image, destinationRect, new Rectangle(sourceRect.Location, destinationRect.Size), imageAttr);
            }
        }

        /// <summary>
        /// Overridden. Used to draw the element using the Windows themes (XPThemes).
        /// </summary>
        /// <param name="drawParams">Data params describing how the element should be drawn.</param>
        /// <returns></returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Returning false keeps theme drawing off, so the button always goes through the
            // style-based drawing methods.
            return false;
        }

        /// <summary>
        /// Overridden.  Initializes the elements appearance.  
        /// </summary>
        /// <param name="appearance">AppearanceData that should be modified to reflect state of element.</param>
        /// <param name="requestedProps">Properties that should be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.manager);
            Infragistics.Win.AppStyling.UIRole role = this.UIRole;
            ToolbarStyle style = this.manager.StyleResolved;

            // While the mouse is over the button, the Selected role state is resolved first so
            // hover values win over the Normal state resolved later.
            if (this.IsMouseOver)
            {
                if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Selected);
                }
            }

            // The pressed and selected check comes before the any-of check, so a button that is
            // both gets the mouse down color rather than the hover color.
            if (AppearancePropFlags.BackColor == (AppearancePropFlags.BackColor & requestedProps) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                this.manager.IsNonOffice2000Style)
            {
                // Check to see if the button is both pressed and selected
                if ((this.ButtonState & (UIElementButtonState.Selected | UIElementButtonState.PressedElement)) == (UIElementButtonState.Selected | UIElementButtonState.PressedElement))
                {
                    // Set the background color to the appropriate color
                    if (style == ToolbarStyle.OfficeXP)
                        appearance.BackColor = XPItemColor.HighlightMouseDown;
                    else
                        appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveHighlight;

                    // Remove this property from the requested list
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
                else if ((this.ButtonState & (UIElementButtonState.Selected | UIElementButtonState.PressedElement)) != 0)
                {
                    // Set the background color to the appropriate color
                    if (style == ToolbarStyle.OfficeXP)
                        appearance.BackColor = XPItemColor.HighlightMouseOver;
                    else
                        appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;

                    // Remove this property from the requested list
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
            }

            // The Normal role state fills in whatever is still requested after the hover colours
            // have been applied.
            if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
            {
                role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
            }

            // Check for the button style and then resolve it with the defaults.
            if (!this.manager.IsNonOffice2000Style &&
                (AppearancePropFlags.BackColor == (AppearancePropFlags.BackColor & requestedProps)) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // Set the default foreground color so that the button text is visible.
            if (style == ToolbarStyle.Office2000)
            {
                if ((AppearancePropFlags.ForeColor == (AppearancePropFlags.ForeColor & requestedProps)) &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = SystemColors.ControlText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }
            else if (this.manager.IsNonOffice2000Style && style != ToolbarStyle.ScenicRibbon && style != ToolbarStyle.WindowsVista)
            {
                if ((AppearancePropFlags.ForeColor == (AppearancePropFlags.ForeColor & requestedProps)) &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    // The exclusive or gives MenuText when the mouse is over or down but not both;
                    // Office2010 and Office2013 also use it when both hold.
                    if (this.IsMouseOver ^ this.IsMouseDown ||
                        ((ToolbarStyle.Office2010 == style || ToolbarStyle.Office2013 == style) && IsMouseDownAndOver))
                    {
                        appearance.ForeColor = SystemColors.MenuText;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                }
            }

            // Set the default border color if no one else has set it
            if ((AppearancePropFlags.BorderColor == (AppearancePropFlags.BorderColor & requestedProps)) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                this.manager.IsNonOffice2000Style)
            {
                if (style == ToolbarStyle.WindowsVista || style == ToolbarStyle.ScenicRibbon || style == ToolbarStyle.Office2010 || style == ToolbarStyle.Office2013)
                {
                    if (this.IsMouseOver || this.IsMouseDown)
                        appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorderHighlight;
                    else
                        appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorder;
                }
                else if (style == ToolbarStyle.OfficeXP)
                    appearance.BorderColor = XPItemColor.HighlightBorder;
                else
                    appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;

                // Remove this property from the requested list
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // Draw different Border Colors at each corner for the Windows Vista style
            if ((AppearancePropFlags.BorderColor2 == (AppearancePropFlags.BorderColor2 & requestedProps)) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) &&
                style == ToolbarStyle.WindowsVista)
            {
                // Under Windows Vista, BorderColor2 is set only while the mouse is over or down,
                // but it is cleared from the request in every case so nothing else fills it.
                if (this.IsMouseOver || this.IsMouseDown)
                    appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;

                // Remove this property from the requested list
                requestedProps &= ~AppearancePropFlags.BorderColor2;
            }
        }

        /// <summary>
        /// Called when a mouse down action occurs on the element.
        /// </summary>
        /// <param name="e">Mouse event.</param>
        /// <param name="adjustableArea">True if click is over an adjustable area.</param>
        /// <param name="captureMouseForElement">Pass a reference to your element to capture the mouse.</param>
        /// <returns></returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Pressing the button hides any tooltip it is showing and turns off immediate display
            // mode.
            this.HideToolTip();
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Overridden.  Called when the mouse moves over this element and remains there for the appropriate period of time.  Used by the element to show a tool tip.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            // Hovering turns on immediate display mode, which DisplayToolTip needs before it shows
            // anything.
            this.manager.ImmediateToolTipDisplayMode = true;
            this.DisplayToolTip();
        }

        /// <summary>
        /// Overridden. Called when the mouse leaves the control or a associated child tracking area by a distance greater than SystemIformation values for rectangle determined by <see cref="TrackingOriginX"/>and <see cref="TrackingOriginY"/>.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Leaving hides the tooltip and marks the children for re-layout so hover visuals are
            // dropped.
            base.OnMouseLeave();
            this.HideToolTip();
            this.DirtyChildElements();
        }

        /// <summary>
        /// Overridden.  Called when the mouse is moved over this element.
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            this.DisplayToolTip();
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Retrieves the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element. Derived classes should override this and return the AppStyling UIRole which applies to that element. Default value is <b>null</b>.
        /// </summary>
        /// <value>
        /// Returns <see cref="Infragistics.Win.AppStyling.StyleUtils.Role"/>.<see cref="Infragistics.Win.AppStyling.StyleUtils.Role.ToolbarCloseButton"/>
        /// </value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if (null != this.manager)
                    return StyleUtils.GetRole(this.manager, StyleUtils.Role.ToolbarCloseButton);

                return null;
            }
        }

        /// <summary>
        /// Returns 'true' to indicate that this element wants to receive mouse hover notification.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }

        /// <summary>
        /// Returns whether this element is an accessible element.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the AccessibleObject for this element. 
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (null == this.accessibilityObject)
                {
                    // The accessible object is created once and named with the close window
                    // tooltip text.
                    this.accessibilityObject = new ButtonUIElementBase.ButtonElementAccessibleObject(this, this.ToolbarsManager.CloseWindowTooltip).AccessibleObject;
                }

                return this.accessibilityObject;
            }
        }

        /// <summary>
        /// The toolbars manager that owns the element.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.manager; }
        }

        private void DisplayToolTip()
        {
            // The tooltip is shown at most once per hover and only when the text is not null or
            // empty; moving the mouse again does not show it twice.
            if (false == this.toolTipDisplayed &&
                this.manager.ImmediateToolTipDisplayMode)
            {
                string toolTip = this.manager.CloseWindowTooltip;
                if (toolTip != null && toolTip.Length > 0)
                {
                    this.manager.DisplayToolTip(toolTip);
                    toolTipDisplayed = true;
                }
            }
        }

        private void HideToolTip()
        {
            if (this.toolTipDisplayed)
            {
                this.manager.HideToolTip();
                toolTipDisplayed = false;
            }
            // Immediate display mode is turned off even when no tooltip was shown, so the next
            // hover has to set it again.
            this.manager.ImmediateToolTipDisplayMode = false;
        }

        internal bool ShouldDrawRoundedBorders
        {
            get
            {
                if (this.ButtonStyle != UIElementButtonStyle.WindowsVistaFormCaptionButton &&
                    this.ButtonStyle != UIElementButtonStyle.Office2010FloatingToolbarCaptionArea)
                    return false;

                // Do not apply the rounded borders if the user has a High Contrast display mode.
                if (true == Utilities.IsHighContrast)
                    return false;

                if (this.IsMouseOver || this.IsMouseDown)
                    return true;

                return false;
            }
        }
    }
}
