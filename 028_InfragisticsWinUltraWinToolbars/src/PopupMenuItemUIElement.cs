using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represent a user interface element which provides the functionality of a <see cref="MenuItemBase"/>.
    /// </summary>
    /// <seealso cref="MenuItemBase"/>
    public class PopupMenuItemUIElement : UIElement, IPopupElement, IProvideToolElementResizeInfo
    {
        #region Member Variables

        private bool mouseDownSinceLastClick;
        private DateTime lastClickProcessedTime = DateTime.MinValue;

        private DefaultableBoolean isOnBackStage;
        private DefaultableBoolean isOnBackStageNavigationMenu;
        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupMenuItemUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent user interface element.</param>
        /// <param name="menuItemContext"><see cref="MenuItemBase"> instance</see> that will be provided as the primary context for the new instance.</param>
        protected internal PopupMenuItemUIElement(UIElement parent, object menuItemContext)
            : base(parent)
        {
            // Verify that the context supplied is a valid context
            //
            if (!(menuItemContext is MenuItemBase))
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_InvalidMenuItemContext"), "menuItemContext");

            // Assign the inputted context to the new popup menu item
            //
            this.PrimaryContext = menuItemContext;
        }

        #endregion // Constructor

        #region Properties

        #region AccessibilityInstance

        /// <summary>
        /// Retrieves the custom <see cref="AccessibleObject"/> for this element 
        /// if an accessibility wrapper exists.
        /// </summary>
        /// <returns><b>null</b> if there is no accessibility wrapper associated with this element</returns>
        /// <remarks>
        /// <para class="body">This method is called when accessibility tools such as Microsoft Active Accessibility (MSAA) 
        /// and UI Automation need to access to information about an element in the UI. The return value is a .NET Framework 
        /// object that implements the <see cref="AccessibleObject"/> interface.</para>
        /// <para class="body">For more information see <see cref="Control.AccessibilityObject"/></para>
        /// </remarks>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.MenuItem == null)
                    return null;
                return this.MenuItem.AccessibilityObject;
            }
        }

        #endregion AccessibilityInstance

        #region BorderSides

		/// <summary>
		/// Overridden. Returns the sides to draw the borders on.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if ( this.MenuItem.IsBeingCustomized )
					return Border3DSide.All;

				// Items on the navigation menu of the back stage are drawn differently
				// so they get no borders here.
				// 
				if ( this.IsOnBackStageNavigationMenu )
					return default( Border3DSide );

				if ( this.IsOnBackStage )
				{
					if ( this.IsLabelHeader )
						return Border3DSide.Bottom;
					
					return Border3DSide.All;
				}

				UltraToolbarsManager ptMgr = this.ToolbarsManager;

				// A non-Office2000 label header draws top and bottom lines, except the first item,
				// which draws only the bottom.
				if ( this.IsLabelHeader && ptMgr.IsNonOffice2000Style )
				{
					if ( this.MenuItem.Index == 0 )
						return Border3DSide.Bottom;

					return Border3DSide.Top | Border3DSide.Bottom;
				}

				// Office2000 basic mode draws an edge only where this rarely used item meets a
				// recently used neighbour, which frames groups of hidden items.
				if ( ! this.MenuItem.RecentlyUsed && !ptMgr.AlwaysShowMenusExpandedResolved && ptMgr.StyleResolved == ToolbarStyle.Office2000 )
				{
					Border3DSide ret = default( Border3DSide );
					if ( this.IsAdjacentToolRecentlyUsed( true ) )
						ret |= Border3DSide.Top;
					if ( this.IsAdjacentToolRecentlyUsed( false ) )
						ret |= Border3DSide.Bottom;

					return ret;
				}
				
				if ( this.MenuItem.DrawAsActive && ptMgr.IsNonOffice2000Style )
					return Border3DSide.All;
				return default( Border3DSide );
			}
		}

		#endregion // BorderSides

		#region BorderStyle

        /// <summary>
        /// Overridden. Indicates the border style for the element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if ( this.IsOnBackStageNavigationMenu )
                    return UIElementBorderStyle.None;
				
                if ( this.IsOnBackStage )
                {
                    if ( this.IsLabelHeader )
                        return UIElementBorderStyle.Dotted;

                    return UIElementBorderStyle.Rounded1;
                }

                UltraToolbarsManager ptMgr = this.ToolbarsManager;

                switch ( ptMgr.StyleResolved )
                {
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
                        if ( Infragistics.Win.Utilities.IsHighContrast )
                            return UIElementBorderStyle.Solid;
                        break;
                }

                if ( this.IsLabelHeader && ptMgr.IsNonOffice2000Style )
                    return UIElementBorderStyle.Solid;

                if ( this.MenuItem.DrawAsActive )
                {
                    if ( ptMgr.IsNonOffice2000Style )
                        return UIElementBorderStyle.Solid;

                    return UIElementBorderStyle.None;
                }

                if ( ! this.MenuItem.RecentlyUsed && ptMgr.StyleResolved == ToolbarStyle.Office2000 )
                    return UIElementBorderStyle.InsetSoft;

                return UIElementBorderStyle.None;
            }
        }

        #endregion // BorderStyle

        #region ClipSelf

        /// <summary>
        /// Indicates whether the element should clip the portion of itself that falls outside the borders.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // The back stage in Office2013 display style never clips, so its decorations can
                // extend past the element.
                if (this.IsOnBackStage && this.ToolbarsManager.Ribbon.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013)
                    return false;
				
                if ( this.IsOnBackStageNavigationMenu && this.MenuItem.DrawAsActive )
                    return true;

                UltraToolbarsManager ptMgr = this.ToolbarsManager;

                if ( ptMgr.StyleResolved == ToolbarStyle.Office2007 &&
                    this.MenuItem.DrawAsActive )
                    return true;
                
                // These conditions match the rounded regions returned by Region, so clipping
                // follows those shapes.
                if ( ( ptMgr.StyleResolved == ToolbarStyle.WindowsVista &&
                    this.MenuItem.DrawAsActive ) || this.MenuItem.DrawAsPressed )
                    return true;

                return base.ClipSelf;
            }
        }

        #endregion	// ClipSelf

        #region Cursor

        /// <summary>
        /// Returns a <see cref="System.Windows.Forms.Cursor"/> object that is used by the <see cref="System.Windows.Forms.Control"/> class to display the cursor representing this <see cref="IUIElementCursorSupport"/>
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                System.Windows.Forms.Control ctl = this.Control;
                UltraToolbarsManager ptMgr = this.ToolbarsManager;

                // When in customize mode and the mouse is over the resize area of the tool,
                // then display the tool resize cursor
                //
                if (ptMgr.Customizing &&
                    ctl != null &&
                    !ctl.IsDisposed &&
                    !ctl.Disposing &&
                    this.PointInAdjustableArea(ctl.PointToClient(System.Windows.Forms.Cursor.Position)))
                {
                    return ptMgr.CustomizeToolResizeCursorEW;
                }

                return base.Cursor;
            }
        }

        #endregion // Cursor

        #region DrawBackColor

        /// <summary>
        /// Draws the <see cref="UIElement.BackColor"/> to the current <paramref name="drawParams"/> context.
        /// </summary>
        /// <param name="drawParams"></param>
        /// <seealso cref="UIElement.BackColor"/>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (this.IsLabelHeader)
            {
                drawParams.DrawBackColor(this.RectInsideBorders);
                return;
            }

            // DrawBackColorBeforeIconArea decides whether the base background is painted under or
            // over the icon area background.
            if (this.DrawBackColorBeforeIconArea)
                base.DrawBackColor(ref drawParams);

            UltraToolbarsManager ptMgr = this.ToolbarsManager;
            MenuAgentBase ma = this.MenuAgent;

            // Check to see if the item is the always show full menu's as items are not
            // highlighted if so.
            //
            if (!this.MenuItem.DrawAsActive)
            {
                if (!(null != this.MenuItem.Tool && this.MenuItem.Tool.IsOnBackStage))
                {
                    bool isBasicMenuMode = !this.MenuItem.RecentlyUsed && !ptMgr.AlwaysShowMenusExpandedResolved;
                    ToolbarsManagerUtilities.DrawIconAreaBackColor(ref drawParams, isBasicMenuMode,
                        drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, ma, this.MenuItem);
                }
            }

            if (!this.DrawBackColorBeforeIconArea)
                base.DrawBackColor(ref drawParams);

            bool isVistaStyle = ptMgr.StyleResolved == ToolbarStyle.WindowsVista;
            bool drawState = !isVistaStyle && this.MenuItem.DrawStateUsingCheckmark;
            
            if ( ptMgr.IsNonOffice2000Style && this.MenuItem.DrawAsPressed && !drawState && !this.IsOnBackStageNavigationMenu )
            {
                // Since we know that the Image area is activated, we can be quite certain that
                // the first child element will be the ImageHolder.
                //
                UIElement ime = null;

                ime = (UIElement)UIElement.ExtractExistingElement( this.ChildElements,
                    typeof(Infragistics.Win.ImageAndTextUIElementEx), false);

                if ( isVistaStyle && null == ime )
                {
                    ime = (UIElement)UIElement.ExtractExistingElement( this.ChildElements,
                        typeof(CheckMarkUIElement), false);
                }

                if (null != ime)
                {
                    AppearanceData iba = new AppearanceData();
                    AppearancePropFlags iflag = AppearancePropFlags.AllRender;

                    this.ResolveMenuItemCheckMarkAppearance(this.MenuItem.Tool, ref iba, ref iflag,
						this.MenuItem.DrawAsActive);
                    Rectangle irect = ime.Rect;
                    
                    // Vista draws the pressed image background 1 pixel narrower.
                    if (isVistaStyle)
                        irect.Width -= 1;

                    Rectangle invalidRect = drawParams.InvalidRect;
                    invalidRect.Intersect(irect);

                    // For now base it on whether the add-remove space is visible.
                    //
                    if (ma.ShouldShowAddRemoveCheckColumn(this.MenuItem) && ma.ShouldShowImages(this.MenuItem))
                        drawParams.DrawBackColor(ref iba, irect, invalidRect, true, ptMgr.CheckColumnGradientBlend);
                    else
                        drawParams.DrawBackColor(ref iba, irect, invalidRect, true, ptMgr.GradientBlend);
                }
            }

            // Office-2000 style draws the background for the entire IconArea again here.
            //
            if (ptMgr.StyleResolved == ToolbarStyle.Office2000 && this.MenuItem.DrawAsActive)
            {
                if (ma.ShouldShowImages(this.MenuItem) || ma.ShouldShowAddRemoveCheckColumn(this.MenuItem))
                {
                    AppearanceData Office2000IconAreaInfo = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.ForeColor |
                        AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor;

                    this.MenuItem.ResolveAppearance(ref Office2000IconAreaInfo, ref flags, false);

                    // Note - the CheckColumn area is drawn using a special selected
                    // color which is different from the IconArea. So if the user has
                    // not show the images, then we do not want to draw the IconArea
                    //
                    bool hasImage = false;
                    if (this.MenuItem.DisplayImage && Office2000IconAreaInfo.Image != null)
                    {
                        Image image = Office2000IconAreaInfo.GetImage(this.MenuItem.ImageList);
                        if (image != null)
                            hasImage = true;
                    }

                    if (hasImage || ma.ShouldShowAddRemoveCheckColumn(this.MenuItem))
                    {
                        // Draw in the IconArea except the CheckBox column, if shown.
                        // this is done because this is normally covered by the Image Element
                        //
                        Rectangle actionAreaRect = this.RectInsideBorders;

                        // Either the image area or the check area may be hidden. So the
                        // width of the region that we draw in depends upon which one is 
                        // shown
                        //
                        if (hasImage)
                        {
                            Rectangle iarect = this.MenuItem.GetImageRect(this);
                            // The Office2000 active icon fill covers the image or check column
                            // plus 2 pixels, and its invalid rect grows by 1 pixel.
                            actionAreaRect.Width = iarect.Width + 2;
                        }
                        else
                        {
                            actionAreaRect.Width = ptMgr.CheckMarkElementSize.Width + 2;
                        }

                        // Increase the selection region.
                        //
                        Rectangle invRect = actionAreaRect;
                        invRect.Inflate(1, 1);

                        drawParams.DrawBackColor(ref Office2000IconAreaInfo,
                            actionAreaRect, invRect, true);
                    }
                }
            }

            if ( this.IsSegmentedPopupTool )
            {
                if ( ptMgr.StyleResolved == ToolbarStyle.Office2007 )
                {
                    if ( this.MenuItem.DrawAsActive && ! this.MenuItem.IsOpen )
                    {
                        Rectangle bgRect = this.GetArrowElementRect( );
                        drawParams.InvalidRect.Intersect( bgRect );

                        using ( SolidBrush brush = new SolidBrush( Office2007ColorTable.Colors.ButtonHighlightBorderInner ) )
                            drawParams.Graphics.FillRectangle( brush, bgRect );
                    }
                }
                else if ( ptMgr.StyleResolved == ToolbarStyle.Office2000
                    || this.MenuItem.DrawAsActive && ( this.MenuItem.IsOpen || this.MenuItem.MenuAgent.IsDropdownPending ) && !this.MenuItem.MenuAgent.IsCloseUpPending )
                {
                    Rectangle bgRect = this.GetArrowElementRect();
                    Rectangle invRect = drawParams.InvalidRect;
                    invRect.Intersect( bgRect );

                    AppearanceData appData = new AppearanceData();
                    if ( ptMgr.IsNonOffice2000Style )
                    {
                        AppearancePropFlags flags = AppearancePropFlags.AllRender;
                        ptMgr.ResolveMenuItemCheckMarkAppearance( this.MenuItem.Tool.OwningMenuInternal,
                            ref appData, ref flags, this.MenuItem.DrawAsActive );
                    }
                    else if ( ptMgr.StyleResolved == ToolbarStyle.Office2000 )
                    {
                        AppearancePropFlags flags = AppearancePropFlags.ForeColor |
                            AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor;
                        this.MenuItem.ResolveAppearance( ref appData, ref flags, false );
                    }

                    drawParams.DrawBackColor( ref appData, bgRect, invRect, true );
                }
            }
        }

		#endregion //DrawBackColor

		#region DrawBorders

        /// <summary>
        /// Draws the non-client bits of the element. This method is called after the <see cref="DrawBackColor"/>.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams) 
        {
            UltraToolbarsManager ptMgr = this.ToolbarsManager;

            if ( this.IsOnBackStage && this.ToolbarsManager.Ribbon.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010 )
            {
                if ( this.IsOnBackStageNavigationMenu )
                {
                    if ( this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed )
                    {
                        if ( !this.MenuItem.DrawAsButtonOnNavigationMenu )
                        {
		                    const Border3DSide borderSides = Border3DSide.Top | Border3DSide.Bottom;
                            AppearanceData appData = drawParams.AppearanceData;

                            // Since the borders are being drawn inset in DrawBorders method, adjust the rect.
                            // 
                            Rectangle noBorderRect = this.Rect;
                            // The navigation strip draws an outer line from Y+1, and an inner line
                            // 1 pixel further in only while the submenu is closed.
                            noBorderRect.Y++;
                            noBorderRect.Height--;
                            drawParams.DrawBorders( UIElementBorderStyle.Solid,
                                borderSides, appData.BorderColor, noBorderRect, noBorderRect );

                            if ( ! this.MenuItem.IsOpen )
                            {
                                noBorderRect.Y++;
                                noBorderRect.Height -= 2;
                                drawParams.DrawBorders( UIElementBorderStyle.Solid,
                                    borderSides, appData.BorderColor2, noBorderRect, noBorderRect );
                            }
                        }
                        else
                        {
                            const Border3DSide borderSides = Border3DSide.All;
                            AppearanceData appData = drawParams.AppearanceData;
                            Rectangle noBorderRect = this.GetActiveNonPopupRect(this.Rect);
                            drawParams.DrawBorders(UIElementBorderStyle.Rounded4,
                                borderSides, appData.BorderColor, noBorderRect, noBorderRect);
                        }

						AppearanceData appDataMenu = new AppearanceData();
						AppearancePropFlags flagsMenu = AppearancePropFlags.BorderColor;

						NavigationMenu navigationMenu = this.ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu;
						navigationMenu.ResolveAppearance(navigationMenu.UIRole, ref appDataMenu, ref flagsMenu);

						// The curved edge is drawn in the navigation menu's border color, and the
						// method returns, skipping the base borders.
						NavigationMenu.DrawCurvedEdge(ref drawParams, this.Rect, appDataMenu.BorderColor);

						return;

                    }
                }

                if ( this.MenuItem.IsPopup && this.MenuItem.IsOpen )
                {
                    ActivePopupNotchUIElement popupNotch = (ActivePopupNotchUIElement)this.GetDescendant( typeof( ActivePopupNotchUIElement ) );
                    if ( null != popupNotch )
                    {
                        Graphics g = drawParams.Graphics;
                        Point[] noptPoints = popupNotch.CreatePointsArray( popupNotch.Rect );
                        // The notch outline is drawn by hand, with its middle point moved 1 pixel
                        // left.
                        Point secondPoint = new Point( noptPoints[1].X - 1, noptPoints[1].Y );
                        Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BorderColor );
                        g.DrawLine( pen, noptPoints[0], secondPoint );
                        g.DrawLine( pen, secondPoint, noptPoints[2] );
                    }
                }

                base.DrawBorders( ref drawParams );
                return;
            }

            switch ( ptMgr.StyleResolved )
            {
                    case ToolbarStyle.ScenicRibbon:
                        {
                            if ( Infragistics.Win.Utilities.IsHighContrast )
                            {
                                base.DrawBorders( ref drawParams );
                                return;
                            }
                        }
                        break;

                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
                        {
                            if ( this.IsLabelHeader )
                            {
                                Border3DSide borderSides = this.BorderSides;
                                AppearanceData appData = drawParams.AppearanceData;
                                Rectangle noBorderRect = this.Rect;
                                // Office2007-like label headers draw two stacked lines:
                                // BorderColor, then BorderColor2 1 pixel lower.
                                noBorderRect.Height -= 1;
                                drawParams.DrawBorders( UIElementBorderStyle.Solid,
                                    borderSides, appData.BorderColor, noBorderRect, noBorderRect );
                                noBorderRect.Y++;
                                drawParams.DrawBorders( UIElementBorderStyle.Solid,
                                    borderSides, appData.BorderColor2, noBorderRect, noBorderRect );
                                return;
                            }

                            break;
                        }
            }

            if ( this.IsSegmentedPopupTool )
            {
                Border3DSide borderSides = Border3DSide.Left;
                Rectangle arrowElemRect = this.GetArrowElementRect();
                Rectangle invRect = drawParams.InvalidRect;
                invRect.Intersect( arrowElemRect );

                if ( ! this.MenuItem.DrawAsActive && ptMgr.StyleResolved == ToolbarStyle.Office2007 )
                {
                    if ( null == base.GetAncestor( typeof( ApplicationMenuRightAreaUIElement ) )
                        && null == base.GetAncestor( typeof( ApplicationMenuLeftAreaUIElement ) ) )
                    {
                        // An inactive segmented separator in Office2007 is shortened by 4 pixels
                        // top and bottom, and it is not drawn inside application menu areas.
                        arrowElemRect.Inflate( 0, -4 );
                        drawParams.DrawBorders( UIElementBorderStyle.TwoColor,
                            borderSides, ( Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight ),
                            Office2007ColorTable.Colors.PopupMenuSegmentedBorderLight, Office2007ColorTable.Colors.PopupMenuSegmentedBorderDark, Color.Empty,
                            arrowElemRect, invRect );
                    }
                }
                else
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.AllRender;
                    this.MenuItem.ResolveAppearance( ref appData, ref flags, ptMgr.StyleResolved != ToolbarStyle.Office2000 );

                    UIElementBorderStyle borderStyle;
                    if ( ptMgr.StyleResolved == ToolbarStyle.Office2000 )
                    {
                        if ( this.MenuItem.DrawAsActive )
                        {
                            borderSides = Border3DSide.All;
                            if ( this.MenuItem.MenuAgent.IsCloseUpPending
                                || ! this.MenuItem.IsOpen && ! this.MenuItem.MenuAgent.IsDropdownPending )
                                borderStyle = UIElementBorderStyle.RaisedSoft;
                            else
                                borderStyle = UIElementBorderStyle.InsetSoft;
                        }
                        else
                        {
                            borderStyle = UIElementBorderStyle.Inset;
                            arrowElemRect.Inflate( 1, 1 );
                        }

                        // Avoid an empty 3D base color when the borders get drawn.
                        //
                        if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
                            appData.BorderColor3DBase = SystemColors.Control;
                    }
                    else
                        borderStyle = UIElementBorderStyle.Solid;

                    drawParams.DrawBorders( borderStyle, borderSides, appData.BorderColor, appData.BorderColor3DBase, arrowElemRect, invRect );
                }                
            }

            bool drawerd = this.MenuItem.DrawAsActive;

            switch (this.MenuItem.ButtonStyle)
            {
				case UIElementButtonStyle.Office2007RibbonButton:
					if ( drawerd )
					{
						Infragistics.Win.UIElementButtonState state = drawerd ? UIElementButtonState.StateButtonDown : UIElementButtonState.Normal;
						DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams,
							state, this.MenuItem.Enabled );
					}

					this.DrawBorderAroundImage( ref drawParams );
					break;

                case UIElementButtonStyle.ScenicRibbonButton:
                    if (drawerd)
                        DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams,
                            UIElementButtonState.StateButtonDown);
                    this.DrawBorderAroundImage(ref drawParams);
                    break;

                case UIElementButtonStyle.Office2010Button:
                    if (drawerd)
                    {
						UIElementButtonState state = drawerd ? UIElementButtonState.StateButtonDown : UIElementButtonState.Normal;
						DrawUtility.DrawOffice2010ButtonBorders(ref drawParams,
							state, this.MenuItem.Enabled);
                    }
                    this.DrawBorderAroundImage(ref drawParams);
                    break;

                case UIElementButtonStyle.WindowsVistaToolbarButton:
                    if ( drawerd )
                        DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams );
                    UIElement ime = null;
                    if ( this.MenuItem.DrawAsPressed && !this.MenuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
                    {
                        ime = (UIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( Infragistics.Win.ImageAndTextUIElementEx ), false );
                        if ( null == ime )
                            ime = (UIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( CheckMarkUIElement ), false );
                        if ( null != ime )
                        {
                            AppearanceData iba = new AppearanceData( );
                            AppearancePropFlags iflag = AppearancePropFlags.AllRender;
                            ptMgr.ResolveMenuItemCheckMarkAppearance( this.MenuItem.Tool.OwningMenuInternal, ref iba, ref iflag,
                                this.MenuItem.DrawAsActive );
                            Rectangle irect = ime.Rect;
                            Rectangle invalidRect = drawParams.InvalidRect;
                            invalidRect.Intersect( irect );
                            drawParams.DrawBorders( UIElementBorderStyle.Rounded1, Border3DSide.All, iba.BorderColor, irect, invalidRect );
                        }
                    }
                    break;

				default:
					base.DrawBorders( ref drawParams );

					// Only draw the border around the image for the Office 2007 like styles.
					//
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
						
							this.DrawBorderAroundImage( ref drawParams );
							break;
					}

					break;
            }
		}

        /// <summary>
        /// Indicates whether the element's back color is drawn before the icon area background.
        /// </summary>
        protected virtual bool DrawBackColorBeforeIconArea
        {
            get
            {
                return true;
            }
        }

        private Rectangle OwningMenuItemAreaRectInsideBorders
        {
            get
            {
                MenuItemAreaUIElement miae = (MenuItemAreaUIElement)this.GetAncestor( typeof(MenuItemAreaUIElement ) );
                return null == miae ? this.Rect : miae.RectInsideBorders;
            }
        }

        #endregion // DrawBorders

        #region DrawForeground
        /// <summary>
        /// Overridden. Default drawing method for rendering the foreground portion of an element.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            UltraToolbarsManager tm = this.ToolbarsManager;
            if (tm.ShouldDisplayInsertionPoint(this.MenuItem.Tool, this))
            {
                UltraToolbarsManager.DrawToolDragInsertionPoint(
                    false, tm.DrawInsertionPointAtFarEnd,
                    this, ref drawParams);
            }
        }

        #endregion DrawForeground

        #region DrawImageBackground

        /// <summary>
        /// Draws the background of the element's image.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            base.DrawImageBackground(ref drawParams);

            // Exit in the header, since the header areas don't have an icon part
            //
            if (this.IsLabelHeader)
                return;

            // Check to see if the item is the always show full menu's as items are not
            // highlighted if so.
            //
            if (!this.MenuItem.DrawAsActive)
            {
                bool isBasicMenuMode = !this.MenuItem.RecentlyUsed && !this.ToolbarsManager.AlwaysShowMenusExpandedResolved;
                ToolbarsManagerUtilities.DrawIconAreaImageBackground(ref drawParams, isBasicMenuMode, 
                    this.MenuItem.Enabled, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, 
                    this.MenuAgent, this.MenuItem );
            }
        }

        #endregion DrawImageBackground

        #region GetContext

		/// <summary>
		/// Overridden. Returns an object that is mapped to the specifed 
		/// type or null if that type is not mapped to any context 
		/// in the current element's context collection.
		/// </summary>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			object ret = this.MenuItem.GetContext( type );
			if ( null != ret )
				return ret;

			return base.GetContext( type, checkParentElementContexts );
		}


		#endregion //GetContext

		#region InitAppearance
		/// <summary>
		/// Called to request from the element to supply whatever
		/// appearance properties it knows about.
		/// </summary>
		/// <param name="appearance">Appearance object to populate with any properties supplied by the element</param>
		/// <param name="requestedProps">Flags that identify the properties being requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearanceInternal(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region IsAccessibleElement

        /// <summary>
        /// Returns a flag indicating if this element is accessible and should 
        /// participate in accessibility processing.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return this.AccessibilityInstance != null;
            }
        }

		#endregion //IsAccessibleElement

		#region OnClick

		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
		}

        #endregion //OnClick

        #region OnDoubleClick

        /// <summary>
        /// Called when the mouse is double-clicked.
        /// </summary>
        /// <param name="adjustableArea">Indicates whether the mouse is in the row select area or not.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            this.OnClick();
        }

		#endregion // OnDoubleClick

		#region OnAfterDraw

		/// <summary>
		/// Called after the drawing of a particular element is finished 
		/// but before the element is flagged as valid. This method is not 
		/// called for clipped elements.
		/// </summary>
		/// <param name="drawParams">On input contains relevant information about the UIElement being drawn.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager ptMgr = this.ToolbarsManager;

			// Draw the selection outline around the item while it's being customized.
			//
			if (this.MenuItem.IsBeingCustomized)
				ptMgr.DrawToolSelectionRect(this, ref drawParams, this.MenuItem.Tool);

			if ( ptMgr.ShouldDisplayInsertionPoint( this.MenuItem.Tool, this ) )
			{
				UltraToolbarsManager.DrawToolDragInsertionPoint( false,
					ptMgr.DrawInsertionPointAtFarEnd, this, ref drawParams );
			}
		}

		#endregion //OnAfterDraw

		#region OnMouseDown

		/// <summary>
		/// Called when the left, right xor middle button of the mouse is pressed.
		/// </summary>
		/// <param name="e">MouseEventArgs that contains event data.</param>
		/// <param name="adjustableArea">Flag that indicates whether mouse was in resize capable area.</param>
		/// <param name="captureMouseForElement">An output parameter to indicate mouse should be captured for the specified element.</param>
		/// <returns>Boolean indicating whether another element should be immediately re-preappraised as a result of this call.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraToolbarsManager ptMgr = this.ToolbarsManager;

			ptMgr.LeftButtonDownOnMenuItem = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;
			this.mouseDownSinceLastClick = true;

			// Exit right away if in customize mode
			//
			if (ptMgr.Customizing)
				return true;

            MenuAgentBase ma = this.MenuAgent;

            // If another tool of the same menu is in edit mode, exit its edit mode.
            //
            if ( ptMgr.ToolBeingEdited != null &&
                ( ptMgr.ToolBeingEdited != this.MenuItem.Tool ) )
            {
                // Edit mode is forced to end only for a tool in the same menu, the same
                // application menu area, or the same back stage. An editor elsewhere is left
                // alone.
                if (
                    ( ptMgr.ToolBeingEdited.OwnerIsMenuInternal
                      && ptMgr.ToolBeingEdited.OwningMenuInternal == ma.PopupTool )
                      || ( ptMgr.ToolBeingEdited.OwnerIsApplicationMenuArea
                      && ptMgr.ToolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.MenuAgent == ma )
                      || ( ptMgr.ToolBeingEdited.IsOnBackStage && this.IsOnBackStage )
                    )
                {
	                ptMgr.ForceExitEditMode();

					if ( !this.MenuItem.IsActive )
					{
						this.MenuItem.Activate( );

						// The hosting control's children are dirtied so the newly activated item
						// repaints at once.
						PopupControlBase pcb = this.PopupControl;
						if ( null != pcb && null != pcb.ControlElement )
							pcb.ControlElement.DirtyChildElements( );
					}
                }
            }
                    
            // The base handler runs after any other tool's edit mode has ended and before the
            // drop-down. Its return value is passed back unchanged.
            bool doBase = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // Drop down the popup if it's a popup menu tool
            //
            if ( MouseButtons.Left == e.Button 
                && this.MenuItem.IsPopup )
            {
            	bool doDropDown = true;
            	if ( this.IsSegmentedPopupTool )
            	{
            		Rectangle arrowElemRect = this.GetArrowElementRect();
            		// On a segmented item, a press outside a non-empty arrow area does not drop
            		// down; that part acts as a button. An empty arrow rect means no arrow was
            		// laid out, and the whole item drops down.
            		if ( ! arrowElemRect.IsEmpty && ! arrowElemRect.Contains( e.X, e.Y ) )
            			doDropDown = false;
            	}

            	if ( doDropDown )
            	{            
            		if ( ! this.MenuItem.IsActive )
            			this.MenuItem.Activate();

					// Items on the back stage don't support drop down here.
					// 
					if ( this.MenuItem.IsActive
						&& !this.IsOnBackStage )
					{
						// Pending delayed requests are cleared first, so a queued hover drop-down
						// or close-up cannot undo this immediate drop-down.
						ptMgr.DropdownCloseupManager.ClearPendingRequests( );
						ma.CancelPendingSubmenuDropDowns( );
						ma.CancelPendingFullMenuDisplay( );

						this.DropdownPopupItem( false, false );
					}
				}
			}

			return doBase;
		}

		#endregion //OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the UIElement.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraToolbarsManager ptMgr = this.ToolbarsManager;

			if ( ptMgr.Customizing )
				return;
			
			// Call the base class method.
			//
			base.OnMouseEnter();

			if ( null != this.MenuItem && this.MenuItem.CanDisplayToolTip )
				this.MenuItem.DisplayToolTip( );

			MenuAgentBase ma = this.MenuAgent;

			// While an editor in this menu, application menu area or back stage is active,
			// hovering does not move activation. That keeps focus on the editor.
			if ( ptMgr.ToolBeingEdited != null &&
				ptMgr.ToolBeingEdited.OwnerIsMenuInternal &&
				ptMgr.ToolBeingEdited.OwningMenuInternal == ma.PopupTool )
				return;

			if ( null != ptMgr.ToolBeingEdited && ptMgr.ToolBeingEdited.OwnerIsApplicationMenuArea
				&& ptMgr.ToolBeingEdited.OwningApplicationMenuArea.ApplicationMenu.MenuAgent == ma )
				return;

			if ( null != ptMgr.ToolBeingEdited
				&& ptMgr.ToolBeingEdited.IsOnBackStage && this.IsOnBackStage )
				return;

			// Activate the item, as considered this as being entered.
			//
			this.MenuItem.Activate( );
			// Activate can refuse, for example on a disabled item. Nothing further happens then.
			if ( ! this.MenuItem.IsActive )
				return;

			// Mark the child elements dirty, to indicate that they must be repainted
			// They will draw themselves differently when active
			//
			this.DirtyChildElements( );

			this.Parent.Invalidate( );

			if ( this.IsOnBackStage )
				return;

			// Entering an item closes any sibling submenus and cancels pending drop-downs and
			// close-ups for this menu. The parent menu's pending drop-downs are cancelled too, so
			// its timer cannot open a different branch.
			ma.CloseOpenSubmenuTools( this.MenuItem, true );
			
			ma.CancelPendingSubmenuDropDowns( );

			ptMgr.DropdownCloseupManager.CancelPendingCloseup( ma );

			if ( null != ma.PopupTool && ma.PopupTool.OwnerIsMenuInternal )
				ma.PopupTool.OwningMenuInternal.MenuAgent.CancelPendingSubmenuDropDowns( );
			else if ( null != ma.PopupTool && ma.PopupTool.OwnerIsApplicationMenuArea )
				ma.PopupTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.CancelPendingSubmenuDropDowns( );

			// Until the show-full-menu timer has expired, each hover restarts it with the long
			// delay.
			if ( ! ma.IsShowFullMenuTimerExpired )
			{
				ma.CancelPendingFullMenuDisplay( );
				ma.ShowFullMenu( ma.ShowFullMenuDelayLong );
			}
			
			// If the item is a popup item then schedule a behind -the scenes
			// drop down request. This will cause the next level of items to
			// also dirty themselves and guarantee that they respond with enabled/
			// disabled appearance when mouse exits them
			//
			if (this.MenuItem.Enabled && this.MenuItem.IsPopup)
			{                
				// The check on IsMenuAgentCreated avoids creating a menu agent just to cancel a
				// close-up.
				if ( this.MenuItem.Tool.PopupTool.IsMenuAgentCreated )
				{
					ptMgr.DropdownCloseupManager.CancelPendingCloseup( this.MenuItem.Tool.PopupTool.MenuAgent );
				}

                ma.CancelPendingFullMenuDisplay();

				// Hover schedules a delayed drop-down (delay=true) and never toggles an open
				// submenu shut (closeIfAlreadyOpen=false).
				this.DropdownPopupItem( true, false );
			}
		}

		#endregion //OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Overridden.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraToolbarsManager ptMgr = this.ToolbarsManager;
			if ( ptMgr != null && this.MenuItem != null && this.MenuItem.CanDisplayToolTip )
			{
				// Once a tooltip has shown, further tooltips appear immediately. OnMouseLeave
				// turns this mode off.
				ptMgr.ImmediateToolTipDisplayMode = true;

				ToolBase tool = this.MenuItem.Tool;
				
				bool isRibbonTool = false;
				if ( null != tool )
                    isRibbonTool = tool.OwnerIsApplicationMenu2010ContentArea;
                
                // Hover shows the tooltip only when no tool is active, except for tools in the
                // 2010 application menu content area, which always show it.
                if ( null == ptMgr.ActiveTool || isRibbonTool )
                {
                    this.MenuItem.DisplayToolTip( );
                }
			}

			base.OnMouseHover( );
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the UIElement.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraToolbarsManager ptMgr = this.ToolbarsManager;

			// Don't do anything if in customize mode
			//
			if ( null == ptMgr || ptMgr.Customizing )
				return;
			
			// Call the base class method.
			//
			base.OnMouseLeave();

			// Hide the tool tip for the menu item.
			//
			if ( null != this.MenuItem )
				this.MenuItem.HideToolTip( );
			ptMgr.ImmediateToolTipDisplayMode = false;

			// If the menu in which this menu item lives is not open
			// then there is no need of doing anything.
			//
			if ( this.MenuAgent.IsOpen )
			{
				// Deactivate and dirty the child elements of this item
				// so they get repainted
				//
				this.MenuItem.Deactivate();
				this.DirtyChildElements( );
			}
		}

		#endregion //OnMouseLeave

		#region OnMouseUp

		/// <summary>
		/// Called when the left, right xor middle button of the mouse is released.
		/// </summary>
		/// <param name="e">MouseEventArgs that contains event data.</param>
		/// <returns>Boolean indicating whether another element should be immediately re-preappraised as a result of this call.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			bool ret = false;
			Point pt = new Point(e.X, e.Y);
			Rectangle rect = this.Rect;

			// Only do the processing if the mouse was released within the bounds of the 
			// element.
			//
			if ( !rect.Contains(pt) )
				return base.OnMouseUp( e );

			ret = DoClickProcessing( e );

			return ret;
		}


		#endregion //OnMouseUp

		#region PointInAdjustableArea

		/// <summary>
		/// Returns a bool indicating if the specified mouse position is within an 'adjustable area' of the item.
		/// </summary>
		/// <param name="point">Mouse point</param>
		/// <returns>Boolean indicating whether the mouse pointer is positioned over an 'adjustable area' of the item</returns>
		public override bool PointInAdjustableArea(Point point)
		{
			return null != this.MenuItem.Tool
				&& this.MenuItem.Tool.CanSetToolWidth
				&& this.MenuItem.IsBeingCustomized
				&& UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left
				| ToolResizeEdges.Right, this.Rect, point );
		}


		#endregion //PointInAdjustableArea

        #region RectInsideBorders


		/// <summary>
		/// Rectangle inside the borders of the element
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rectInsideBorders = base.RectInsideBorders;

				if ( this.IsLabelHeader && 
					ToolbarStyle.Office2007 == this.ToolbarsManager.StyleResolved )
				{
					if ( this.MenuItem.Index != 0 )
					{
						// In Office2007, headers after the first item lose 1 pixel top and bottom
						// to their two lines. The first item loses 1 pixel at the bottom only.
						rectInsideBorders.Y += 1;
						rectInsideBorders.Height -= 2;
					}
					else
						rectInsideBorders.Height -= 1;
				}

				return rectInsideBorders;
			}
		}


		#endregion // RectInsideBorders

		#region Region


		/// <summary>
		/// Returns the UIElement's region.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				UltraToolbarsManager ptMgr = this.ToolbarsManager;

				if ( this.IsOnBackStageNavigationMenu )
				{
					if ( this.MenuItem.DrawAsPressed || this.MenuItem.DrawAsActive )
					{
						if ( this.MenuItem.DrawAsButtonOnNavigationMenu )
						{
							return DrawUtility.CreateBorderRegion( this.GetActiveNonPopupRect( this.Rect ), UIElementBorderStyle.Rounded4 );
						}
						else
						{
							// A navigation menu item drawn as a strip excludes its top pixel,
							// matching DrawBorders, which starts its lines at Y+1.
							Rectangle rect = this.Rect;
							rect.Y += 1;
							rect.Height -= 1;
							return DrawUtility.CreateBorderRegion( rect, UIElementBorderStyle.Solid );
						}
					}
				}

                if ( ptMgr.StyleResolved == ToolbarStyle.Office2007 &&
                    this.MenuItem.DrawAsActive )
                {
                    return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1 );
                }

                if ( ( ptMgr.StyleResolved == ToolbarStyle.WindowsVista
                    && this.MenuItem.DrawAsActive )
                    || this.MenuItem.DrawAsPressed )
                {
                    return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1 );
                }

				return base.Region;
			}
		}

		#endregion // Region

		#region UIRole

        /// <summary>
        /// Returns the UIRole of the element, if any.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                MenuItemBase menuItem = this.MenuItem;
                if (menuItem != null)
                    return menuItem.UIRole;
                return null;
            }
        }

		#endregion  // UIRole

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if this element needs to be notified when the mouse hovers over it.
		/// </summary>
		protected override bool WantsMouseHoverNotification 
		{
			get
			{
				UltraToolbarsManager ptMgr = this.ToolbarsManager;
                if (ptMgr == null || ptMgr.Customizing)
					return false;

				// Return true if the menu item can display tool tips in which case 
				// it'll display them in OnMouseHover.
				// 
				if ( base.WantsMouseHoverNotification )
					return true;
				
				return null != this.MenuItem && this.MenuItem.CanDisplayToolTip;
			}
		}

		#endregion // WantsMouseHoverNotification

        #region DrawsFocusRect
        protected override bool DrawsFocusRect
        {
            get
            {
                if ( this.ShouldDrawFocus() )
                    return true;

                return base.DrawsFocusRect;
            }
        }
        #endregion DrawsFocusRect

        #region ForceDrawsFocusRect
        protected override bool ForceDrawsFocusRect
        {
            get
            {
                if (this.ShouldDrawFocus())
                    return true;

                return base.ForceDrawsFocusRect;
            }
        }
        #endregion ForceDrawsFocusRect

        #region DrawFocus

        /// <summary>
        /// Default drawing method for rendering any focus rectangle needed.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            if (this.ShouldDrawFocus())
            {
                // The back stage keyboard focus rect excludes the top pixel.
                Rectangle rectTemp = this.Rect;
                rectTemp.Y += 1;
                rectTemp.Height -= 1;

                drawParams.DrawFocusRectangle(rectTemp);
            }
            else
                base.DrawFocus(ref drawParams);
        }

        #endregion DrawFocus

        #region ShouldDrawFocus
        private bool ShouldDrawFocus()
        {
            MenuItemBase item = this.MenuItem;

            PopupToolBase pt = item == null ? null : item.Tool as PopupToolBase;

            if (pt != null)
            {
                // Focus is forced only for popup tools that the back stage keyboard navigation
                // manager marks as focused.
                BackStageMenuAgent backStageMenuAgent = this.PopupControl.MenuAgent as BackStageMenuAgent;
                BackStageMenuAgent.KeyboardNavigationManager kbManager = null != backStageMenuAgent && backStageMenuAgent.HasKeyNavigationManager ? backStageMenuAgent.KeyNavigationManager : null;                
                if (null != kbManager && kbManager.ShouldDrawFocused(pt))
                    return true;
            }

            return false;
        }
        #endregion ShouldDrawFocus
        #region NotificationBadgeProvider

        /// <summary>
        /// Override of the <see cref="UIElement.NotificationBadgeProvider"/> property.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Returns the underlying <see cref="MenuItemBase"/> instance, if one exists.
        /// </para>
        /// </remarks>
        protected override INotificationBadgeProvider NotificationBadgeProvider
        {
            get
            {
                MenuItemBase menuItem = this.MenuItem;
                if (menuItem == null) 
                    return null;
                return menuItem;
            }
        }

        #endregion //NotificationBadgeProvider

        #endregion // Properties

        #region Methods

        #region ClickableItem

        void IPopupElement.ShowDropdown(bool delay)
        {
            if (this.MenuItem.IsPopup)
                this.DropdownPopupItem(delay, true);
        }

        #endregion // ClickableItem

        #region IProvideToolElementResizeInfo

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            get { return false; }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            get
            {
                return null != this.MenuItem.Tool
                    && this.MenuItem.Tool.CanSetToolWidth
                    && this.MenuItem.IsBeingCustomized;
            }
        }

        #endregion // IProvideToolElementResizeInfo

        #region IsLabelHeader

        internal bool IsLabelHeader { get { return this.MenuItem.IsLabelHeader; } }

        #endregion // IsLabelHeader

        #region IsOnBackStage

        internal bool IsOnBackStage
        {
            get
            {
                // The back stage flags are cached on first access only when a tool exists. With no
                // tool they stay Default and are checked again on each access.
                if ( DefaultableBoolean.Default == this.isOnBackStage
                    && null != this.MenuItem.Tool )
                {
                    this.isOnBackStage = this.MenuItem.Tool.IsOnBackStage
                        ? DefaultableBoolean.True : DefaultableBoolean.False;
                }

                return DefaultableBoolean.True == this.isOnBackStage;
            }
        }

        #endregion // IsOnBackStage

        #region IsOnBackStageNavigationMenu

        internal bool IsOnBackStageNavigationMenu
        {
            get
            {
                if ( DefaultableBoolean.Default == this.isOnBackStageNavigationMenu
                    && null != this.MenuItem.Tool )
                {
                    this.isOnBackStageNavigationMenu = this.MenuItem.Tool.OwnerIsApplicationMenu2010NavigationMenu
                        ? DefaultableBoolean.True : DefaultableBoolean.False;
                }

                return DefaultableBoolean.True == this.isOnBackStageNavigationMenu;
            }
        }

        #endregion // IsOnBackStageNavigationMenu

        #region IsSegmentedPopupTool

        /// <summary>
        /// Returns true if the item is a popup item and the drop down style is segmented.
        /// </summary>
        internal bool IsSegmentedPopupTool
        {
            get
            {
                return this.MenuItem.IsPopup
                    && null != this.MenuItem.MenuAgent
                    && ( DropDownArrowStyle.Segmented == this.MenuItem.DropDownArrowStyle
                    || DropDownArrowStyle.SegmentedStateButton == this.MenuItem.DropDownArrowStyle );
            }
        }

        #endregion // IsSegmentedPopupTool

        #region MenuAgent

        /// <summary>
        /// Returns the MenuAgent of the menu item, or of the owning popup control if the item has none.
        /// </summary>
        internal MenuAgentBase MenuAgent
        {
            get
            {
                MenuAgentBase retValue = null;

                if (null != this.MenuItem)
                    retValue = this.MenuItem.MenuAgent;

                // The item's own agent is preferred, and the popup control's agent is the
                // fallback.
                return retValue ?? this.PopupControl.MenuAgent;
            }
        }

        #endregion //MenuAgent

        #region MenuItem

        /// <summary>
        /// Returns the popup menu item represented by this element.
        /// </summary>
        /// <seealso cref="MenuItemBase"/>
        internal MenuItemBase MenuItem { get { return this.PrimaryContext as MenuItemBase; } }

        #endregion // MenuItem

        #region PopupControl

        internal PopupControlBase PopupControl
        {
            get
            {
                // On a dock area, the hosting popup control is found by walking parent controls,
                // and null is returned if none exists. ToolbarsManager dereferences this directly.
                if (this.Control is UltraToolbarsDockArea)
                {
                    // The menu may no longer be on the dock area at this time. Instead we can use the
                    // parent to determine if a PopupControl is being used to host this tool.
                    //
                    Control parent = this.Control.Parent;
                    while (parent != null)
                    {
                        if (parent is PopupControlBase)
                            return (PopupControlBase)parent;

                        parent = parent.Parent;
                    }

                    return null;

                }

                return (PopupControlBase)this.Control;
            }
        }

        #endregion // PopupControl

        #region ToolbarsManager

        /// <summary>
        /// Returns the toolbars manager
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager { get { return this.PopupControl.ToolbarsManager; } }

        #endregion // ToolbarsManager

        #region Private? Methods

        #region DoClickProcessing

        private bool DoClickProcessing(MouseEventArgs e)
        {
            bool ret = false;

            // Both timestamps are read before any early return. The finally block always restamps
            // lastClickProcessedTime and clears mouseDownSinceLastClick, even when an editor,
            // customizing or a disabled item ends processing early.
            DateTime tmNow = DateTime.Now;
            DateTime tmLast = this.lastClickProcessedTime;
            UltraToolbarsManager ptMgr = this.ToolbarsManager;

            // Only a mouse-up that follows a left press on a menu item counts as a click. The flag
            // is cleared right away, so a second mouse-up without a new press does nothing.
            if ( !ptMgr.LeftButtonDownOnMenuItem )
                return ret;

            // Reset the mouse button pressed flag.
            //
            ptMgr.LeftButtonDownOnMenuItem = false;

            try
            {
                // A double click delivers a second mouse-up without a fresh mouse-down reaching
                // this path as a new press. When no mouse-down has happened since the last
                // processed click and less than the system double-click time has passed, the up is
                // dropped, so one double click never fires the item twice.
                if ( !this.mouseDownSinceLastClick )
                {
                    // If the amount between this click and the previous click is less 
                    // than the doubleclick time, then exit the method. This simulates the
                    // 'click' after the doubleclick. Ideally we would have wanted to simply
                    // handle the doubleclick but the only way to get a doubleclick from the
                    // ui element is to override WProc and look for WM_LBUTTONDBLCLK which
                    // is not something that we want to do.
                    //
                    // The observer item when the doubleclick occurs is that the OnMouseDown
                    // gets called on the second click. And then OnMouseUp gets called which
                    // is what is resulting in the 'click' being reported on the second click.
                    // To work around this we are using the following mechanism.
                    //
                    if ( tmNow.Subtract( tmLast ).TotalMilliseconds < SystemInformation.DoubleClickTime )
                        return ret;
                }
				
                // Exit right away if in customize mode
                //
                if ( ptMgr.Customizing )
                    return ret;

                // If the item is not enabled, then exit the method
                //
                if ( !this.MenuItem.Enabled )
                    return ret;

                // Items with an editor enter edit mode instead of clicking, and they return before
                // the click count, the close-up and OnClick. A tool-less item only sets
                // IsInEditMode. Focus is given only if edit mode was really entered.
                if ( null != this.MenuItem.Editor )
                {
                    if ( null != this.MenuItem.Tool )
                        this.MenuItem.Tool.EnterEditMode( EnterEditModeSource.ClickOnLabel, false, true );
                    else
                        this.MenuItem.IsInEditMode = true;

                    if ( this.MenuItem.IsInEditMode && this.MenuItem.Editor.CanFocus )
                        this.MenuItem.Editor.Focus( );

                    return ret;
                }

				// If e is null, the base OnClick runs instead of the base OnMouseUp, and the
				// result stays false.
				if (null != e )
					ret = base.OnMouseUp( e );
				else
					base.OnClick();

				this.MenuItem.IncrementClickCount( );

				// Activate the item if it not already done so
				// as this item is being interacted with..
				//
				if ( !this.MenuItem.IsActive )
					this.MenuItem.Activate();

				if ( this.MenuItem.IsActive )
				{
					// Non-popup items close menus when clicked. A segmented popup splits the
					// click: a hit on the arrow area drops the submenu down, and a hit anywhere
					// else acts as a plain click and closes the menus. With a null e the click
					// always counts as outside the arrow.
					bool closeUpAllMenus = !this.MenuItem.IsPopup;
					bool dropDownPopup = false;
					if ( this.IsSegmentedPopupTool )
					{
						if ( null != e && this.GetArrowElementRect().Contains( e.X, e.Y ) )
						{
							dropDownPopup = true;
						} 
						else
							closeUpAllMenus = true;
					}

					// An add/remove item toggles in place. Its children are dirtied so the check
					// mark repaints, and the menu stays open. OnClick still runs below.
					if ( this.MenuItem is AddRemoveToolMenuItem )
						this.DirtyChildElements( true );
					else 
						if ( closeUpAllMenus )
						{
							// We need to close all the menus if the popup menu tool 
							// does not know about this click.
							//
							if ( this.MenuItem.CloseAllMenusWhenClicked )
							{
								ToolBase tool = this.MenuItem.Tool;
								// Popups are closed only when the tool allows it, or when there is
								// no tool. Hotkey mode is exited in both cases.
								if ( null == tool || tool.ClosesApplicationMenuOnToolClick )
									ptMgr.PopupManager.CloseAllPopups( true );			
								// We should also exit hotkey mode
								//
								ptMgr.ExitHotkeyMode( );

								// The mini toolbar window is closed unless the clicked tool itself
								// lives on that mini toolbar.
								if ( ptMgr.HasMiniToolbar && ptMgr.MiniToolbar.Window != null && (tool==null ||(tool.UltimateOwner!= ptMgr.MiniToolbar)) )
								    ptMgr.MiniToolbar.Window.Close();
							}
							else
								this.MenuAgent.CloseDropDown( false );
						}
						
                        if ( dropDownPopup )
                            this.DropdownPopupItem( false, false );
                        else
                            this.MenuItem.OnClick( );

						// When no popup remains open, the active tool is cleared with the internal
						// flag set, and capture release is allowed. Otherwise the menu bar would
						// stay active and keep holding the mouse.
						if ( null == ptMgr.CurrentPopupControl )
						{
							// Set the active tool to null. Note - we need to set the 
							// internal flag to true so that the menu doesn't remain
							// active.
							//
							ptMgr.InternalSetActiveTool( null, false, true );

							// Release the mouse capture.
							//
							ptMgr.AllowToolbarCaptureRelease = true;
							ptMgr.ToolOwnerWithCapture = null;
						}
				}
            }
            finally
            {
                // Update the time stamp at which the last click was processed.
                //
                this.lastClickProcessedTime = DateTime.Now;
                this.mouseDownSinceLastClick = false;
            }

            return ret;
        }

		#endregion // DoClickProcessing

        #region DrawBorderAroundImage

        private void DrawBorderAroundImage( ref UIElementDrawParams drawParams )
        {
            // If the item is checked and not drawn using the checkmark, then 
            // draw the border around the image.
            //
            if ( this.MenuItem.DrawAsPressed && !this.MenuItem.DrawStateUsingCheckmark )
            {
                UIElement ime = (UIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(Infragistics.Win.ImageAndTextUIElementEx), false);

                // If the element was not found, then exit the method
                //
                if (null != ime)
                {
                    // Make sure that we are drawing within the clipping region.
                    // This may not always be true as we adjust the ImageArea
                    // border to align with the IconArea depending on whether images
                    // are shown.
                    //
                    Rectangle irect = ime.Rect;
                    Rectangle invalidRect = drawParams.InvalidRect;
                    invalidRect.Intersect(irect);

                    MenuAgentBase ma = this.MenuAgent;
                    if (!ma.ShouldShowAddRemoveCheckColumn(this.MenuItem) ||
                        !ma.ShouldShowImages(this.MenuItem))
                    {
                        if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013 )
                        {
                            drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All,
                                Office2013ColorTable.Colors.ContextMenuImageBorderColor, irect, invalidRect );
                        }
                        else
                        {
                            drawParams.DrawBorders(UIElementBorderStyle.Rounded1, Border3DSide.All,
                                Color.FromArgb(242, 149, 54), irect, invalidRect);
                        }
                    }
                }
            }
		}
		
		#endregion // DrawBorderAroundImage

		#region DropdownPopupItem

        private void DropdownPopupItem(bool delay, bool closeIfAlreadyOpen)
        {
            if (!this.MenuItem.IsPopup)
                return;

            Control popupControl = this.PopupControl;

            if (popupControl == null || popupControl.IsDisposed || popupControl.Disposing)
                return;

            Control control = this.Control;
            if (control == null || control.IsDisposed || control.Disposing)
                return;

            UltraToolbarsManager tm = this.ToolbarsManager;

            // The drop-down position and the right-aligned flag must match GetMenuDropDownPoint.
            // Otherwise the submenu opens on the wrong side of its exclusion rect.
            bool rightAligned = tm.RightAlignedMenusResolved;

            // We want to have the menus actually pop out of the right edge of the element
            // when they are right-aligned so what's being drawn is consistent with what
            // we would expect.
            //
            this.MenuItem.DropDown( popupControl,
                control.PointToScreen( this.GetMenuDropDownPoint( ) ),
                control.RectangleToScreen(this.GetMenuDropDownExclusionRect()), 
                rightAligned ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect,
                delay, closeIfAlreadyOpen,
                rightAligned,
                // To prevent the tooltip of the tool that owns the popup tool from getting displayed,
                // we want to hide the tooltip.
                //
                !tm.Customizing );
		}

		#endregion // DropdownPopupItem

        #region GetArrowElementRect

        private Rectangle GetArrowElementRect( )
        {
            // The arrow rect is Rectangle.Empty until child elements exist and include an
            // ArrowUIElement. When they do, it is the full-height strip MenuitemArrowAreaWidth
            // wide at the right edge, not the arrow glyph's own rect. For example, with Rect X=0,
            // Width=200 and an arrow area width of 20, the strip is X=180, Width=20.
            if ( null != this.childElementsCollection && 0 < this.childElementsCollection.Count )
            {
                MenuAgentBase ma = this.MenuAgent;
                if ( null != ma )
                {
                    UIElement elem = (UIElement)Infragistics.Win.UIElement.ExtractExistingElement( 
                        this.childElementsCollection, typeof( ArrowUIElement ), false );
                    if ( null != elem )
                        return new Rectangle( this.Rect.Right - ma.Metrics.MenuitemArrowAreaWidth, this.Rect.Y,
                            ma.Metrics.MenuitemArrowAreaWidth, this.Rect.Height );
                }
            }

            return Rectangle.Empty;
        }	

		#endregion // GetArrowElementRect

        #region GetMenuDropDownPoint

        private Point GetMenuDropDownPoint()
        {
            UltraToolbarsManager tm = this.ToolbarsManager;

            // Submenus of application menu left-area items open inside the ribbon drop-down rect.
            // The top is aligned with the item, then moved up by any overflow and clamped to the
            // rect top. For example, rect Y=0 and Bottom=400, item top 350 and menu height 100
            // give delta=50, so Y=300.
            if ( this.MenuItem.Tool != null && this.MenuItem.Tool.OwningApplicationMenuArea is ApplicationMenuLeftArea )
            {
                Rectangle rect = tm.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect;
                PopupControlContainerToolBase menuTool = this.MenuItem.Tool.PopupTool as PopupControlContainerToolBase;
                if ( null == menuTool )
                    return rect.Location;

                Size menuSize;
                if ( null != menuTool.MenuAgent.PopupControl )
                    menuSize = menuTool.MenuAgent.PopupControl.Size;
                else
                {
                    // A temporary popup control is created only to measure the size, and it is
                    // disposed immediately.
                    using ( PopupControlBase popupControl = menuTool.MenuAgent.GetPopupControl( ) )
                        menuSize = popupControl.Size;
                }

                Point newRectLoc = new Point( rect.X, this.Rect.Top );

                // Adjust the rect to make sure the menu doesn't fall out of the ribbon dropdown.
                // 
                int delta = newRectLoc.Y + menuSize.Height - rect.Bottom;
                if ( 0 < delta )
                    newRectLoc.Y -= delta;
                if ( newRectLoc.Y < rect.Y )
                    newRectLoc.Y = rect.Y;

                return newRectLoc;

            }

            // Right-aligned menus open from the left edge of the exclusion rect, and others open
            // from its right edge.
            if ( tm.RightAlignedMenusResolved )
                return new Point( this.GetMenuDropDownExclusionRect().Left, this.Rect.Top );
            else
                return new Point( this.GetMenuDropDownExclusionRect().Right, this.Rect.Top );
        }	

		#endregion // GetMenuDropDownPoint

        #region GetMenuDropDownExclusionRect

        private Rectangle GetMenuDropDownExclusionRect()
        {
            Rectangle menuItemRect;

            // In non-Office2000 styles the exclusion is the whole owning menu control shrunk by 1
            // pixel, so the submenu sits beside the menu rather than overlapping it. Office2000
            // excludes only the item.
            if (this.ToolbarsManager.IsNonOffice2000Style)
            {
                PopupMenuControlUIElement menuCtrlElem = this.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement;
                if (menuCtrlElem != null)
                {
                    menuItemRect = menuCtrlElem.Rect;
                    menuItemRect.Inflate(-1, -1);
                }
                else
                {
                    menuItemRect = this.Rect;
                }
            }
            else
            {
                menuItemRect = this.Rect;
            }

            return menuItemRect;
        }		

		#endregion // GetMenuDropDownExclusionRect

        #region GetActiveNonPopupRect
        private Rectangle GetActiveNonPopupRect(Rectangle rect)
        {
            const int xInflation = 5;
			// Special case the ListToolMenuItem elements.
			// 
            int yInflation = this.MenuItem is ListToolMenuItem ? 0 : 3;

            // The rect is shrunk by 5 pixels horizontally and 3 vertically per side, or 0
            // vertically for list tool items. For example, 200x30 becomes 190x24.
            return new Rectangle(rect.X + xInflation, rect.Y + yInflation, rect.Width - 2 * xInflation, rect.Height - 2 * yInflation);
        }
        #endregion GetActiveNonPopupRect

        #endregion // Private? Methods

        #region PositionChildElements

        /// <summary>
        /// Positions child elements
        /// </summary>
        protected override void PositionChildElements()
		{
            MenuAgentBase ma = this.MenuAgent;
            // Layout is skipped while the item belongs to a different menu agent than the one this
            // element resolves. This guards against stale elements during reuse.
            if ( null == ma || null == this.MenuItem || this.MenuItem.MenuAgent != ma )
                return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// An active item outside the back stage lays out children over the full Rect including
			// borders. Otherwise it uses the inside of the borders.
			Rectangle rectFull = this.MenuItem.DrawAsActive && ! this.IsOnBackStage ? this.Rect : rectInsideBorders;

			Rectangle imageElementRect = this.MenuItem.GetImageRect(this);

			// Since undocked toolbar has control borders (which are 2 pixels wide)
			// we need this variable to determine what x-coordinate to start
			// positioning any child elements
			//
			int imageAreaOccupiedWidth = imageElementRect.Width;

			// Determine if we need to draw this item in the caption button area
			//
			bool isLabelHeader = this.IsLabelHeader;

			// The old children are kept and the collection is reset. Each Extract call with true
			// removes a reused element from oldElements, so one instance never ends up added
			// twice.
			UIElementsCollection oldElements = this.ChildElements;

			// Clear the collection
			//
			this.childElementsCollection = null;

			UltraToolbarsManager tm = this.ToolbarsManager;

			// Create an add-remove column and associate it with the menu items, if applicable
			//
			if ( ma.ShouldShowAddRemoveCheckColumn( this.MenuItem ) && ! isLabelHeader )
			{
				Size checkMarkElementSize = tm.CheckMarkElementSize;

                if (this.MenuItem.IsCheckedAsVisible)
                {
					Rectangle rect = this.Rect;
					rect.Size = checkMarkElementSize;

					// Left offset by 1 pixel. The rest is to center the element.
					rect.Offset( 1, ( this.Rect.Height - checkMarkElementSize.Height ) / 2 );
					
					CheckMarkUIElement ce = (CheckMarkUIElement)
						UIElement.ExtractExistingElement( oldElements, typeof( CheckMarkUIElement ), true );

					if ( null == ce )
						ce = new CheckMarkUIElement( this, tm );

					ce.Initialize( this.MenuItem.DrawAsActive );
					ce.Rect = rect;

					// Add the element to the child elements collection
                    //
                    this.ChildElements.Add(ce);
                }

				// Move the image element rect based on the width used by the add-remove area.
				// 
				int addRemoveColWidth = checkMarkElementSize.Width + 1;

                // Two empty pixels are added to the area covered by the add-remove button in non
                // office2000 style.
                //
                if ( tm.IsNonOffice2000Style )
					addRemoveColWidth += 1;
        			
				imageElementRect.X += addRemoveColWidth;
				imageElementRect.Width -= addRemoveColWidth;
			}

			// Setup the Image columns, if there will be a visible image in the column
			//
			if ( !isLabelHeader )
			{
				// In non-Office2000 styles a checkmark-state item shows a check mark in the image
				// slot only when pressed. When unpressed, the slot stays empty but is still
				// reserved.
				if ( tm.IsNonOffice2000Style && this.MenuItem.DrawStateUsingCheckmark )
				{
					if ( this.MenuItem.DrawAsPressed )
					{
						CheckMarkUIElement cme = (CheckMarkUIElement)
							UIElement.ExtractExistingElement(oldElements,
							typeof(CheckMarkUIElement), true);

						if ( null == cme )
							cme = new CheckMarkUIElement( this, tm );

						cme.Initialize( this.MenuItem.DrawAsActive );

						cme.Rect = imageElementRect;
						this.ChildElements.Add( cme );
					}
				}
				else if ( tm.StyleResolved == ToolbarStyle.Office2000 &&
					this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed )
				{
					// Office2000Area uses special shading (fade in/fade out)
					// so we'll provide a special UIElement to do that
					//
					PopupMenuItemImageAreaUIElement off2k =
						(PopupMenuItemImageAreaUIElement)
						UIElement.ExtractExistingElement(oldElements,
						typeof(PopupMenuItemImageAreaUIElement), true);

					if ( null == off2k )
						off2k = new PopupMenuItemImageAreaUIElement(this);

					off2k.Rect = imageElementRect;
					this.ChildElements.Add(off2k);
				}
				else if ( ma.ShouldShowImages( this.MenuItem ) && 
					this.MenuItem.DisplayImage )
				{
					// Get the appearance to check to see if an image actually exists
					//
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image;

					this.MenuItem.ResolveAppearance( ref appData, ref flags, this.MenuItem.DrawAsActive );
					
					if ( null != appData.Image )
					{
						Image img = appData.GetImage(this.MenuItem.ImageList);

						if (img != null)
						{
							UIElement ie;

							// Non Office2000, Image is maintained in an ImageAndTextUIElement
							// Office2000 uses special Image elements to render the imagearea
							//
							if (tm.IsNonOffice2000Style)
							{
								ie = (UIElement)UIElement.ExtractExistingElement(oldElements,
									typeof(Infragistics.Win.ImageAndTextUIElementEx), true);

								if ( null == ie )
									ie = new Infragistics.Win.ImageAndTextUIElementEx( this );
								
								Infragistics.Win.ImageAndTextUIElementEx itbb = ie as Infragistics.Win.ImageAndTextUIElementEx;
								itbb.Image = img;

								if ( tm.StyleResolved == ToolbarStyle.OfficeXP )
								{
									itbb.ReserveShadowSpace = true;
									itbb.ShadowImage = this.MenuItem.DrawAsActive;
								}
								else
								{
									itbb.ReserveShadowSpace = false;
									itbb.ShadowImage = false;
								}

								itbb.ImageHAlign = HAlign.Center;
								itbb.ImageVAlign = VAlign.Middle;
								itbb.UseTextPlacement = false;

								Size imageBaseSize = ma.GetImageBaseSize( this.MenuItem );
								itbb.ScaledImageSize = imageBaseSize;
								// An image is scaled only when the manager says its size differs
								// enough from the agent's base size. Otherwise it is drawn at
								// native size.
								itbb.ScaleImage = tm.ShouldScaleImage( img.Size, imageBaseSize ) ? ScaleImage.Always : ScaleImage.Never;

                                if (this.MenuItem.Tool != null)
								    itbb.ImageElement.ColorMaps = this.MenuItem.Tool.GetColorRemapTable( appData.Image, false, false );

                                // If the item is checked and not drawn using the checkmark, then draw the border
                                // around the image which positioning the child elements.
                                //
                                if ( this.MenuItem.DrawAsPressed && !ma.ShouldShowAddRemoveCheckColumn(this.MenuItem) &&
                                    ToolbarStyle.WindowsVista != tm.StyleResolved
                                )
                                {
                                    switch ( tm.StyleResolved )
                                    {
                                        case ToolbarStyle.Office2007:
                                        case ToolbarStyle.ScenicRibbon:
                                        case ToolbarStyle.Office2010:
                                        case ToolbarStyle.Office2013:

                                            // If Office2007, then draw no border (we draw the border on the entire
                                            // toolbar instead.
                                            //
                                            itbb.BorderStyle = UIElementBorderStyle.None;
                                            break;

                                        default:
                                            itbb.BorderStyle = UIElementBorderStyle.Solid;

                                            // Inflate the element rect out by one pixel to make room
                                            // for the border.
                                            //
                                            imageElementRect.Inflate(1, 1);
                                            break;
                                    }
                                }
                                else
                                {
                                    itbb.BorderStyle = UIElementBorderStyle.None;
                                }
							}
							else
							{
								// Office 2000 Style
								//
								ie = (PopupMenuItemImageAreaUIElement)UIElement.ExtractExistingElement(oldElements,
									typeof(PopupMenuItemImageAreaUIElement), true);

								if ( null == ie )
									ie = new PopupMenuItemImageAreaUIElement(this);
							}

							// Add the element to list of children & position it
							//
							ie.Rect = imageElementRect;
							this.ChildElements.Add(ie);
						}
					} 
					else if ( IsOnBackStageNavigationMenu && !ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu.ReserveImageSpace )
						imageAreaOccupiedWidth = 0;
				}
				else
					if ( ! ma.ShouldShowImages( this.MenuItem )
						&& ! ma.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
				{
					imageAreaOccupiedWidth = 0;
				}
				// For the back stage we don't want to reserve the image area
				// if only the text is specified.
				// 
				else if ( IsOnBackStageNavigationMenu && !ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu.ReserveImageSpace 
					&& ( !ma.ShouldShowImages( this.MenuItem ) || ! this.MenuItem.DisplayImage ) )
					imageAreaOccupiedWidth = 0;
			}
			else
				// For the header the text starts after the text padding only.
				//
				imageAreaOccupiedWidth = ma.Metrics.MenuitemTextPaddingLeft;

			// The area to position the text and extra elements occupies the entire
			// inside of the borders. Because in non-office style the whole item has the border and
			// the image and additional padding for image area is shown
			//
			Rectangle textArea = rectFull;

			// If this is the header we don't need to account for the image column, since text element
			// is the only child element. It would throw off the centering if we include ImageRect here
			//
			if ( !isLabelHeader )
			{
				// With only the check column shown, only the text padding is added. Image paddings
				// apply whenever images are shown.
				if ( ma.ShouldShowAddRemoveCheckColumn(this.MenuItem) &&
					!ma.ShouldShowImages(this.MenuItem))
				{
					imageAreaOccupiedWidth += ma.Metrics.MenuitemTextPaddingLeft;
				}
				else
				{
					imageAreaOccupiedWidth += 
						ma.Metrics.MenuitemImagePaddingLeft + 
						ma.Metrics.MenuitemImagePaddingRight + 
						ma.Metrics.MenuitemTextPaddingLeft;
				}

				// Add two extra pixels to allow for the focusrect region in office2000 style.
				//
				if ( tm.StyleResolved == ToolbarStyle.Office2000 && ! this.MenuItem.DrawAsActive
					&& ma.ShouldShowImages( this.MenuItem ) && ! ma.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
					imageAreaOccupiedWidth += 2;
			}

			// Move the rect by the image area occupied width assigned above
			//
			textArea.X += imageAreaOccupiedWidth;
			textArea.Width -= imageAreaOccupiedWidth;

			// If the tool is not visible on menus, there is no need to position child elements 
			// as the item is not going to be drawn.
			//
			if (ma.EnforceIsVisibleOnMenus && null != this.MenuItem.Tool &&
				( ! this.MenuItem.Tool.IsVisibleOnMenus || !this.MenuItem.Tool.IsVisibleOnMenu(ma.PopupTool as PopupMenuTool)) )
			{
				return;
			}

			// Position the text element associated with the item.
			//
			this.PositionTextAreaElements( textArea, rectFull, oldElements );
		}

		#endregion // PositionChildElements
		
		#region PositionTextAreaElements

		/// <summary>
		/// Positions the text and editor elements
		/// </summary>
		/// <param name="rectText">Text Rect</param>
		/// <param name="rectFull">Full Rect just inside the borders</param>
        /// <param name="oldElements">UIElement collection. May be null if no existing ui elements can be reused</param>
		protected virtual void PositionTextAreaElements(Rectangle rectText, Rectangle rectFull, UIElementsCollection oldElements)
		{
			// Variables
			//
            MenuAgentBase ma = this.MenuAgent;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			UltraToolbarsManager ptMgr = this.ToolbarsManager;

            // Create the description element and make space for it below the text.
            // 
            if ( null != this.MenuItem.Tool || this.MenuItem is RibbonDisplayOptionMenuItem )
            {
                FormattedLinkLabel.ParsedFormattedTextValue descriptionValue = this.MenuItem.FormattedDescriptionOnMenu;
                if ( null != descriptionValue )
                {
                    AppearanceData textAppData = new AppearanceData( );
                    AppearancePropFlags textApFlags =
                        AppearancePropFlags.FontData |
                        AppearancePropFlags.ForeColor;

                    this.InitAppearance( ref textAppData, ref textApFlags );
                
                    Size descriptionSize = descriptionValue.CalcSize( this.Control, 
                        ref textAppData, rectText.Width );

                    // The description takes height from the bottom of the text rect, plus 8 pixels
                    // of spacing when at least 8 remain. For example, height 40 with a description
                    // of 14 gives 26, then 18, and the description starts at the new bottom.
                    rectText.Height -= descriptionSize.Height;
                    if ( rectText.Height >= 8 )
                        rectText.Height -= 8;

                    // Move up the text element to make space for the description element
                    // and the description with little above and below it for spacing.
                    // 
                    Rectangle newDescRect = new Rectangle( rectText.X, rectText.Bottom, descriptionSize.Width, descriptionSize.Height );

                    PopupMenuItemDescriptionUIElement descElem = 
                        (PopupMenuItemDescriptionUIElement)UIElement.ExtractExistingElement( 
                            oldElements, typeof( PopupMenuItemDescriptionUIElement ), true );

                    if ( null == descElem )
                        descElem = new PopupMenuItemDescriptionUIElement( this );

                    descElem.Value = descriptionValue;
                    descElem.Rect = newDescRect;

                    this.ChildElements.Add( descElem );
                }
            }

			// First add the text
			//
			string text = this.MenuItem.Text;

			TextUIElement uieText = (TextUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

            if ( null == uieText )
                uieText = new TextUIElement( this, text );
            else
                uieText.Text = text;

            // Support prefixing item hotkeys with '_'.
            //
            uieText.HotkeyPrefix = this.MenuItem.HotkeyPrefix;

			// Set the multi-line property so if the TextUIElement.Rect's height is greater than its text,
			// then the text gets drawn centered vertically.
			//
			uieText.MultiLine = true;

			// MultiLine is set so the text centers vertically in a tall rect, for example one that
			// shares its space with a description.
			uieText.Rect = rectText;
			this.ChildElements.Add( uieText );

			// Calculate the text area occupied by the text.
			//
			Size textSizeOccupied = Size.Empty;

			if ( null != text && text.Length > 0 )
				textSizeOccupied = this.MenuItem.GetTextSize( );

			// Next take care the edit control of the item, if required
			//
			if ( null != this.MenuItem.Editor )
			{
				ToolEditorAreaUIElement editArea = (ToolEditorAreaUIElement)
					UIElement.ExtractExistingElement( oldElements, typeof( ToolEditorAreaUIElement ), true );

				if ( null == editArea )
					editArea = new ToolEditorAreaUIElement( this, this.MenuItem.Tool );

				if ( null != editArea )
				{
					// Prevent the menu from moving its width around.
					//
					if ( null != text && text.Length > 0 )
					{
						// The editor starts 2 pixels after the measured label text, so editing
						// does not make the menu change width.
						rectText.X += textSizeOccupied.Width + 2;
						rectText.Width -= textSizeOccupied.Width + 2;
					}

					// Don't show the edit box if there is no room for it.
					//
					if ( ! rectText.IsEmpty )
					{
                        if (this.IsOnBackStageNavigationMenu && !this.MenuItem.DrawAsButtonOnNavigationMenu && this.ToolbarsManager.Ribbon.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010)
                        {
                            const int inflateWidth = 2;
                            const int inflateHeight = 4;
                            rectText.Inflate( -inflateWidth, -inflateHeight );

                            const int heightOffset = 1;
                            rectText.Y += heightOffset;
                            rectText.Height -= heightOffset;
                        }

						editArea.Rect = rectText;
						this.ChildElements.Add( editArea );
					}
				}

				return;
			}
			else 
				if ( null == this.MenuItem.Editor 
				&& ! ToolbarsManagerUtilities.IsNullOrEmpty( this.MenuItem.ShortcutText ) )
			{
                // Extract has already removed the reused main TextUIElement, so this call gets a
                // second old text element if one exists.
                TextUIElement shortcutElement = (TextUIElement)
                    UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

                if ( null == shortcutElement )
                    shortcutElement = new TextUIElement( this, this.MenuItem.ShortcutText );
                else
                    shortcutElement.Text = this.MenuItem.ShortcutText;

				shortcutElement.TextHAlign = HAlign.Left;

                AppearanceData appData = new AppearanceData( );
                AppearancePropFlags apFlags = AppearancePropFlags.FontData |
                    AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;

                this.MenuItem.ResolveAppearance( ref appData, ref apFlags, this.MenuItem.DrawAsActive );
                int width = this.MenuItem.MeasureString( ref appData, null, this.MenuItem.ShortcutText ).Width;

                Rectangle shortcutAreaRect = rectFull;
                // The shortcut is right-aligned just before the arrow column and extends to the
                // inside border. It is added only if it starts at or after the end of the measured
                // label, so it never overlaps the label.
                shortcutAreaRect.X = shortcutAreaRect.Right - ma.Metrics.MenuitemArrowAreaWidth - width;
				shortcutAreaRect.Width = rectInsideBorders.Right - shortcutAreaRect.Left;
                shortcutAreaRect.Height = rectText.Height;

                shortcutElement.Rect = shortcutAreaRect;
                
                // Only add the element if it doesn't overlap with the text element
                //
                if ( shortcutAreaRect.Left >=
                    rectText.Left + textSizeOccupied.Width )
                    this.ChildElements.Add( shortcutElement );
            }

			if ( this.MenuItem.IsPopup )
			{
				// Back stage popups show a notch at the right edge only while open in Office2010
				// display style, and they get no arrow. The notch is parented to this element's
				// parent, not to this element.
				if ( null != this.MenuItem.Tool && this.MenuItem.Tool.IsOnBackStage )
				{
					PopupToolBase popupTool = this.MenuItem.Tool.PopupTool;

					if ( null != popupTool && popupTool.IsOpen
						&& popupTool.ToolbarsManagerInControl.Ribbon.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010
                        )
					{
						ActivePopupNotchUIElement notchElement = (ActivePopupNotchUIElement)UIElement.ExtractExistingElement(
							oldElements, typeof(ActivePopupNotchUIElement), true);

						if (null == notchElement)
							notchElement = new ActivePopupNotchUIElement(this.parentElement, ptMgr.Ribbon.ApplicationMenu2010, popupTool);

                        Size notchElementSize = this.MenuItem.Tool.OwnerIsApplicationMenu2010NavigationMenu 
                            ? ActivePopupNotchUIElement.DefaultSizeOnNavigationMenu 
                            : ActivePopupNotchUIElement.DefaultSizeOnContentArea;

                        int notchElementX = this.Rect.Right - notchElementSize.Width;
                        
                        // Center the notch vertically.
                        // 
                        int notchElementY = this.Rect.Top + this.Rect.Height / 2 - notchElementSize.Height / 2;

                        notchElement.Rect = new Rectangle(new Point(notchElementX, notchElementY), notchElementSize);
                        ChildElements.Add(notchElement);
					}
				}
				else
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.ForeColor | 
						AppearancePropFlags.ForeColorDisabled;

					this.MenuItem.ResolveAppearance( ref appData, ref flags, this.MenuItem.DrawAsActive );

					ArrowUIElement.ArrowOrientation arrowOrientation;
					ArrowUIElement.ArrowSize arrowSize;

                    if ( this is AddRemoveButtonsUIElement )
					{
						arrowOrientation = ArrowUIElement.ArrowOrientation.Down;
						arrowSize = ArrowUIElement.ArrowSize.Small;
					}
					else
					{
						arrowOrientation = ArrowUIElement.ArrowOrientation.Right;
						arrowSize = ArrowUIElement.ArrowSize.Medium;
					}

					// Create the arrow element
					//
					ArrowUIElement arrowElement = (ArrowUIElement)
						UIElement.ExtractExistingElement( oldElements, typeof( ArrowUIElement ), true );
					if ( null == arrowElement )
						arrowElement = new ArrowUIElement( this, ptMgr, arrowOrientation, arrowSize );
					else
						arrowElement.Initialize( arrowOrientation, arrowSize );

                    // Get the size of the arrowelement rect and the ui element
                    // itself in case it is not palced in the exact center
                    //
                    Size elementSize = arrowElement.Image.Size; 

					Rectangle arrowRect = rectFull;
					// The arrow is centered in the arrow column and placed 1 pixel below vertical
					// center. For example, Right=200, an area of 20 and a 6-pixel glyph give
					// X=184.
					arrowRect.X = 
						rectFull.Right - 
						ma.Metrics.MenuitemArrowAreaWidth / 2 - 
						elementSize.Width / 2;

					arrowRect.Width = elementSize.Width;
					arrowRect.Y += ( rectFull.Height - elementSize.Height ) / 2 + 1;
					arrowRect.Height = elementSize.Height;
					
					// For the arrow element
					//
					arrowElement.Rect = arrowRect;
					this.ChildElements.Add( arrowElement );

					// An open submenu follows the item when its layout changes.
					if ( this.MenuItem.IsOpen )
					{
						Control ctrl = this.Control;
						if ( null != ctrl && !ctrl.IsDisposed && !ctrl.Disposing )
							this.MenuItem.RepositionDropDown( ctrl.PointToScreen( this.GetMenuDropDownPoint( ) ),
								ctrl.RectangleToScreen( this.GetMenuDropDownExclusionRect( ) ) );
					}
				}
			}
		}

		#endregion // PositionTextAreaElements	

		#region ResolveMenuItemCheckMarkAppearance

		/// <summary>
		/// Resolves the appearance used for displaying the check mark.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="drawAsActive"></param>
		protected virtual void ResolveMenuItemCheckMarkAppearance( ToolBase tool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			this.ToolbarsManager.ResolveMenuItemCheckMarkAppearance( tool.OwningMenuInternal, ref appearance, ref requestedProps, drawAsActive );
		}

		#endregion // ResolveMenuItemCheckMarkAppearance

		#region GetImageRect

		internal Rectangle GetImageRect( )
		{
			bool dummy;
			return this.GetImageRect( out dummy );
		}

        internal Rectangle GetImageRect(out bool hasImage)
        {
			hasImage = false;

			MenuAgentBase ma = this.MenuAgent;
			if ( null == ma || null == this.MenuItem || this.MenuItem.MenuAgent != ma )
                return Rectangle.Empty;

			Rectangle ret = this.MenuItem.GetImageRect( this );

			if ( ! this.IsLabelHeader )
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

                // Account for the width of the add/remove check column.
                // 
                if ( ma.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
                {
					int checkWidth = tm.CheckMarkElementSize.Width + 1;
					if ( tm.IsNonOffice2000Style )
						checkWidth += 1;
					ret.X += checkWidth;
					ret.Width -= checkWidth;
                }

                // Checkmark-state items report an image slot without resolving an image: always in
                // non-Office2000 styles, and only when pressed in Office2000.
                if (this.MenuItem.DrawStateUsingCheckmark)
                {
                    if (tm.IsNonOffice2000Style || this.MenuItem.DrawAsPressed)
                    {
						hasImage = true;
                        return ret;
                    }
                }

                if (ma.ShouldShowImages(this.MenuItem) && this.MenuItem.DisplayImage)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.Image;

                    this.MenuItem.ResolveAppearance(ref appData, ref flags, this.MenuItem.DrawAsActive);

                    if (null != appData.Image)
                    {
                        Image img = appData.GetImage(this.MenuItem.ImageList);

                        // If the item is checked and not drawn using the checkmark, then 
                        // the border is drawn around the image.
                        //
                        if ( null != img && tm.IsNonOffice2000Style && 
                            this.MenuItem.DrawAsPressed && 
                            !ma.ShouldShowAddRemoveCheckColumn(this.MenuItem ) )
                        {
                            ret.Inflate(1, 1);
                        }

                        if (img != null)
                            hasImage = true;
                    }
                }
			}

            return ret;
        }

		#endregion // GetImageRect

		#region InitAppearanceInternal

		internal void InitAppearanceInternal(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );

			// Font and fore colors are cleared from the request after resolving, so the parent
			// chain cannot override them later.
			requestedProps &= ~( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled );
		}

		#endregion // InitAppearanceInternal

		#region InitializeElement

		internal void InitializeElement( MenuItemBase menuItem, UIElement parentElement )
		{
			this.SetParent( parentElement );
			this.PrimaryContext = menuItem;
		}

		#endregion // InitializeElement

		#region IsAdjacentToolRecentlyUsed

		private bool IsAdjacentToolRecentlyUsed( bool searchBackwards )
		{
			// If the item is at the top of the chain then show a margin
			//
			int idxItem = this.MenuItem.Index;
			// The first item, a missing collection, or an index out of range counts as adjacent to
			// a recently used item. That yields a border edge in Office2000 basic mode.
			if ( 0 == idxItem )
				return true;

			MenuItemsCollection itemsCol = this.MenuItem.ParentCollection;
			if ( null == itemsCol )
				return true;

			if ( searchBackwards )
			{
				if ( idxItem > 0 )
					return itemsCol[ idxItem - 1 ].RecentlyUsed; 
			}
			else
			{
				if ( idxItem < itemsCol.Count - 1 )
					return itemsCol[ idxItem + 1 ].RecentlyUsed; 
			}

			return true;
		}

		#endregion // IsAdjacentToolRecentlyUsed

        #endregion // Methods
    }
}
