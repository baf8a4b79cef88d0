using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The element for the UltraToolbarsDockArea control.
    /// </summary>
	public class UltraToolbarsDockAreaUIElement : ControlUIElementBase
    {
        // Windows hit test codes used by the resize areas.
        private const int HitTestLeft = 10;
        private const int HitTestRight = 11;
        private const int HitTestTop = 12;
        private const int HitTestTopLeft = 13;
        private const int HitTestTopRight = 14;
        private const int HitTestBottom = 15;
        private const int HitTestBottomLeft = 16;
        private const int HitTestBottomRight = 17;

        private UltraToolbarsDockArea ultraToolbarsDockArea;        
        private UltraToolbar toolbarBeingDragged;

        // Flag to determine if we are the popup dock area versus the
        // area in the form.
        //
        private bool isPopupArea = false;

        private UltraToolbarsDockAreaResizeUIElement [] resizeAreas;

		/// <summary>
		/// Initializes a new <see cref="UltraToolbarsDockAreaUIElement"/>
		/// </summary>
		/// <param name="ultraToolbarsDockArea"></param>
		/// <param name="isPopupArea"></param>
		internal UltraToolbarsDockAreaUIElement( UltraToolbarsDockArea ultraToolbarsDockArea, bool isPopupArea ) 
            : base( ultraToolbarsDockArea, ultraToolbarsDockArea.ToolbarsManager )
        {
            this.ultraToolbarsDockArea = ultraToolbarsDockArea;

            this.isPopupArea = isPopupArea;
        }

        
		/// <summary>
		/// Overriden to adjust the mouse message info if the active area is the
		/// caption button top area for the QAT.
		/// </summary>
		/// <param name="clientPt"></param>
		/// <returns></returns>
		protected override Point AdjustMousePosition(Point clientPt)
		{
			// This only applies when the form is maximized and the QAT sits above a visible
			// ribbon. Points inside the top band over the QAT top area are moved down to that
			// band's lower edge at 2 + caption padding. For example, a caption padding of 6 sends
			// a point at Y = 3 to Y = 8. Points below the band are left unchanged.
			if ( this.ultraToolbarsDockArea.IsRibbonVisibleInDockArea &&
				this.ToolbarsManager != null &&
				this.ToolbarsManager.CurrentFormWindowState == FormWindowState.Maximized &&
				QuickAccessToolbarLocation.AboveRibbon == this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location)
			{
				int caption = this.ToolbarsManager.Ribbon.Metrics.CaptionAreaPaddingTopResolved;

				if (clientPt.Y < 2 + caption)
				{
					UIElement elem = this.ElementFromPoint(clientPt, false, UIElementInputType.Unknown);

					// if the client point is over the qat then adjust the point so that it is
					// over the caption button top area since that is the only part that is 
					// from the underlying form.
					//
					if (elem is QatTopAreaUIElement)
					{
						clientPt.Y = 2 + caption;
					}
				}
			}
			return clientPt;
		}

		/// <summary>
		/// Returns the resolved setting of the TouchMetricsEnabled property of the 
		/// ToolbarsManager if the toolbars manager is available. Otherwise the
		/// base implementation is used.
		/// </summary>
		public override bool AreTouchMetricsEnabled
		{
			get
			{
				if (null != this.ToolbarsManager)
					return this.ToolbarsManager.TouchMetricsEnabledResolved;

				return base.AreTouchMetricsEnabled;
			}
		}

        /// <summary>
        /// Called to draw the background color.
        /// </summary>
        /// <param name="drawParams">Parameters passed to the member indicating what and how to paint.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (!ToolbarsManagerUtilities.DrawRegionedAreaForGlass(this.ultraToolbarsDockArea, this, ref drawParams))
                base.DrawBackColor(ref drawParams);
        }

        /// <summary>
        /// Method for drawing the background image.
        /// </summary>
        /// <param name="drawParams">Parameters passed to the member indicating what and how to paint.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            if (!ToolbarsManagerUtilities.DrawRegionedBackgroundImageForGlass(this.ultraToolbarsDockArea, this, ref drawParams))
                base.DrawImageBackground(ref drawParams);
        }

        /// <summary>
		/// Member of IBorderProvider. Indicates the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Overrides the base implementation in order to return 5. Toolbar does not always
		/// create elements for floating toolbars and so, we are overriding this method to
		/// return a value greater than 0.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// This returns a non-zero capacity even when no child elements are created for
				// floating toolbars.
				return 5;
			}
		}

		/// <summary>
        /// Overridden. Returns the default value of the ToolTip.DisplayStyle property.
		/// </summary>
        protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
        {
            get
            {
                UltraToolbarsManager tbsManager = this.ToolbarsManager;

                if (null != tbsManager && tbsManager.StyleResolved == ToolbarStyle.Office2007)
                    return ToolTipDisplayStyle.Office2007;

                return base.DefaultToolTipDisplayStyle;
            }
        }

        /// <summary>
		/// Overriden. Retrieved the glyph that should be used for glyph of the specified type.
        /// </summary>
        /// <param name="glyphType">Specifies the type of the glyth.</param>
        /// <param name="glyphInfo">Output parameter that needs to be set to the glyph corresponding to the specifie type.</param>
        /// <returns>Returns true is a glyph is available for the specified type, false otherwise.</returns>
        public override bool GetGlyphInfo(GlyphType glyphType, out GlyphInfoBase glyphInfo)
        {
            ComponentRole role = this.ComponentRole;

            if (null != role)
            {
                ResolutionOrderInfo roi = role.GetResolutionOrderInfo();

                // A style set through application styling takes precedence for check box and radio
                // glyphs. If it supplies none, the toolbar style built-ins are used.
                if (roi.UseStyleBefore || roi.UseStyleAfter)
                {
                    switch (glyphType)
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = role.CheckBoxGlyphInfo;
                            break;
                        case GlyphType.RadioButton:
                            glyphInfo = role.RadioButtonGlyphInfo;
                            break;
                        default:
                            glyphInfo = null;
                            break;
                    }

                    if (null != glyphInfo)
                        return true;
                }
            }


            // Styles other than the four listed have no glyph of their own. The method then
            // returns false and glyphInfo is left null.
            switch ( this.ToolbarsManager.StyleResolved )
            {
                case ToolbarStyle.Office2007:
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                            break;
                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
                            break;
                        default:
                            glyphInfo = null;
                            break;
                    }
                    break;
                case ToolbarStyle.ScenicRibbon:
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
                            break;
                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
                            break;
                        default:
                            glyphInfo = null;
                            break;
                    }
                    break;
                case ToolbarStyle.Office2010:
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2010CheckBoxGlyphInfo;
                            break;
                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2010RadioButtonGlyphInfo;
                            break;
                        default:
                            glyphInfo = null;
                            break;
                    }
                    break;
                case ToolbarStyle.Office2013:
                    switch ( glyphType )
                {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2013CheckBoxGlyphInfo;
                            break;
                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2013RadioButtonGlyphInfo;
                            break;
                        default:
                            glyphInfo = null;
                            break;
                    }
                    break;
                default:
                    glyphInfo = null;
                    break;
            }
                
            return null != glyphInfo;
        }

        /// <summary>
		/// Overridden. Retrieved the appearance data for this element.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// With no manager the appearance is left unresolved.
			if ( null == this.ToolbarsManager )
				return;
        

            this.ToolbarsManager.ResolveDockAreaAppearance( this.ultraToolbarsDockArea, ref appearance, ref requestedProps ); 
        }

        /// <summary>
		/// Overriden. Invoked after the element has been drawn.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
			UltraToolbarsManager tbsManager = this.ToolbarsManager;
            // Resize rectangles are drawn only while customizing and while a tool is being
            // resized. The drawing is done by the manager.
            if ( null != tbsManager && tbsManager.Customizing && null != tbsManager.ToolBeingResized )
			{
				// it's not the responsibility of this instance to draw the rectangles,
				// so we'll delegate to the ToolbarsManager.
				//
				tbsManager.OnDrawToolResizeRect( this.Control, ref drawParams );
			}
		}
		
		/// <summary>
		/// Overriden. Invoked when mouse capture has been aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
            // When the capture is lost, an active toolbar drag is ended only if the manager still
            // reports this same toolbar as being dragged. The field is then always cleared, so a
            // stale toolbar never carries over to the next capture.
            if ( null != this.toolbarBeingDragged && null != this.ToolbarsManager && 
				this.ToolbarsManager.IsToolbarBeingDragged( this.toolbarBeingDragged ) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			this.toolbarBeingDragged = null;

            UltraToolbarsManager tbsManager = this.ToolbarsManager;
            // Tool drag and tool resize operations exist only while customizing, so either one is
            // ended here as well.
            if ( null != tbsManager && tbsManager.Customizing )
			{
				if ( null != tbsManager.ToolBeingDragged )
					tbsManager.OnDragToolEnd();

				if ( null != tbsManager.ToolBeingResized )
					tbsManager.OnResizeToolEnd();
			}

			base.OnCaptureAborted();
		}

		/// <summary>
		/// Overriden. Invoked when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			if ( this.ToolbarsManager == null )
				return;

			// Pending closeups are left alone while customizing.
			if ( this.ToolbarsManager.Customizing )
				return;

			// Only process menus that have a single 'root' Toolbar
			if ( ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating && 
				ultraToolbarsDockArea.DockRows.Count == 1 &&
				ultraToolbarsDockArea.DockRows[0].Toolbars.Count == 1 )
			{
				// Handle the situation where the menu contains a single root Toolbar that has multiple 'root' parents.
				UltraToolbarBase dockedToolbar = ultraToolbarsDockArea.DockRows[0].Toolbars[0];
				if ( dockedToolbar != null && dockedToolbar.RootToolbars != null )
				{
					foreach ( UltraToolbarBase ultraToolbar in dockedToolbar.RootToolbars )
					{
						// if we're the ones with a pending customize, then we should cancel it. otherwise,
						// it might close the existing customize list
						if ( ultraToolbar != null && ultraToolbar.QuickCustomizeTool != null && ultraToolbar.QuickCustomizeTool.IsOpen )
						{
							this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup( ultraToolbar.QuickCustomizeTool.MenuAgent );
							break;
						}
					}
				}
			}

			base.OnMouseEnter();
		}

        /// <summary>
		/// Overriden. Invoked when the mouse is moved over the control while it's captured.
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            if (null != this.toolbarBeingDragged && null != this.ToolbarsManager && this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged))
            {
                // The drag goes on only while this element still holds the capture. If the capture
                // has moved to another element, the drag is ended rather than left running.
                if (this.ControlElement.ElementWithMouseCapture == this )
                    this.ToolbarsManager.OnDragToolbarMove();
                else
                    this.ToolbarsManager.OnDragToolbarEnd();
            }
            else
                this.toolbarBeingDragged = null;
        }

		/// <summary>
		/// Overriden. Invoked when a mouse up message is received.
		/// </summary>
		/// <param name="e"></param>
		/// <returns>True if ShowContextMenu property should be set to true.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Mouse up always finishes the drag and clears the reference, even when the manager
			// has already ended it.
			if ( null != this.toolbarBeingDragged && null != this.ToolbarsManager && this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged) )
				this.ToolbarsManager.OnDragToolbarEnd();

			this.toolbarBeingDragged = null;

			return base.OnMouseUp( e );
		}


		/// <summary>
		/// Overriden. Gets called before a message is passed to the control for
		/// processing.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns></returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
            // In design mode a mouse down first selects the component in the designer.
            if ( this.ToolbarsManager.IsDesignMode )
			    this.ToolbarsManager.EnsureComponentIsSelectedInDesigner();

			if ((msgInfo.Buttons & MouseButtons.Right) == MouseButtons.Right)
			{
				// Right-clicking in the dock area while in customize mode displays the toolbar list
				if ( this.ToolbarsManager.Customizing && 
					this.ToolbarsManager.CustomizeDialog.ShouldDisplayToolbarList)
				{
					Point clientPt = new Point(msgInfo.X, msgInfo.Y);
					Point screenPt = this.Control.PointToScreen(clientPt);
					this.ToolbarsManager.CustomizeDialog.DisplayToolbarList(screenPt);
					return true;
				}

				// NOTE: DOUBLE NEGATIVE
				// Only execute the following if we are not customizing
				//
				if ( !(
					this.ToolbarsManager.Customizing || 
					this.ToolbarsManager.IsDesignMode || 
					!this.ToolbarsManager.Enabled
					))
				{
                    Point msgClientMousePt = new Point(msgInfo.X, msgInfo.Y);

					UIElement isThereControlUnderCursor = this.ElementFromPoint( msgClientMousePt, false, UIElementInputType.OwnerInput );

                    ToolBase toolUnderCursor = isThereControlUnderCursor == null ? null : isThereControlUnderCursor.GetContext(typeof(ToolBase)) as ToolBase;

                    if (toolUnderCursor is QatQuickCustomizeTool)
                    {
                        QatQuickCustomizeTool tool = (QatQuickCustomizeTool)toolUnderCursor;
                        
                        // if the group that the mouse is over has a pending kick then allow the 
                        // user to show the popup versus telling them to open up the ribbon.
                        //
                        if (tool.Toolbar != null && !tool.Toolbar.ToolsHaveBeenBumped)
                            return false;
                    }

					// Empty space shows the list only when OnlyShowToolbarListForTools is off.
					bool shouldDisplayContextMenu = toolUnderCursor != null || !ultraToolbarsDockArea.OnlyShowToolbarListForTools;

					// If the owning item is a RibbonMenuAgentBase, we shouldn't try to figure this out, and let the ToolbarsManager
					// do it so we can get the correct tool for the Ribbon since not all tools have to be contained in a group.
					if (this.ultraToolbarsDockArea.OwningMenuAgent != null && 
						this.ultraToolbarsDockArea.OwningMenuAgent is RibbonMenuAgentBase)
					{
						// Ribbon menu agents always show the list, and the manager resolves the
						// tool itself.
						shouldDisplayContextMenu = true;
					}

					// We don't want to show the context menu if we're currently trying to edit the
					// text of a combo editor in place.
					// 
					if ( toolUnderCursor != null && toolUnderCursor.IsToolInEditMode &&
						isThereControlUnderCursor is EditorWithTextDisplayTextUIElement )
						shouldDisplayContextMenu = false;

					// No toolbar list over the caption buttons, the auto hide bar or the mdi parent menu bar.
					//
					if ( isThereControlUnderCursor != null &&
						isThereControlUnderCursor.GetAncestor(typeof(RibbonCaptionButtonUIElement)) != null )
						shouldDisplayContextMenu = false;

					if ( isThereControlUnderCursor != null )
					{
						if ( isThereControlUnderCursor.GetAncestor(typeof(RibbonAutoHideBarUIElement)) != null )
							shouldDisplayContextMenu = false;

						UltraToolbarBase toolbarUnderCursor = isThereControlUnderCursor.GetContext(typeof(UltraToolbarBase)) as UltraToolbarBase;

						if ( toolbarUnderCursor is MdiParentMainMenuBar )
							shouldDisplayContextMenu = false;
					}

					if (shouldDisplayContextMenu)
					{
						// When no tool was hit, the group is taken first from a caption area
						// ancestor and then from a group button ancestor. Its root popup tool, or
						// the underlying group's root popup tool, becomes the context tool.
						if (toolUnderCursor == null && isThereControlUnderCursor != null)
						{
							// If the quick access toolbar is located within the caption button area, then there may be another
							// element that is closer (such as the ribbon area element), causing us to miss the RibbonGroup
							// that we should be getting the popup tool from.  If that happens, let's make a search to see if
							// our RibbonGroup is getting the quick access toolbar so that we can correctly get the popup tool
							// to display.
							RibbonGroup group = null;
							RibbonGroupCaptionAreaUIElement groupCaptionUIElem = isThereControlUnderCursor.GetAncestor(typeof(RibbonGroupCaptionAreaUIElement)) as RibbonGroupCaptionAreaUIElement;
							if (groupCaptionUIElem != null)
								group = groupCaptionUIElem.Group;

							if (group == null)
							{
								RibbonGroupButtonUIElement groupButtonElem = isThereControlUnderCursor.GetAncestor(typeof(RibbonGroupButtonUIElement)) as RibbonGroupButtonUIElement;
								if (groupButtonElem != null)
									group = groupButtonElem.Group;
							}

							// We need to look for the root popup tool
							if (group != null && group.OwningPopupTool == null)
							{
								toolUnderCursor = group.GetRootPopupTool();
							}
							else if (group != null && group.UnderlyingGroup != null)
							{
								toolUnderCursor = group.UnderlyingGroup.GetRootPopupTool();
							}
						}

                        // The list is shown at the screen point of the click, and the message is
                        // consumed.
                        this.ToolbarsManager.ShowToolbarListPopup(Control.PointToScreen(msgClientMousePt), toolUnderCursor, Control);

						return true;
					}
				}
			}

			return base.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>
		/// Called to retrieve the role for this element
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( this.ultraToolbarsDockArea != null )
					return this.ultraToolbarsDockArea.UIRole;

				return null;
			}
		}

		/// <summary>
		/// Overriden. Called to position the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
            bool isAutoHideRibbon = this.ultraToolbarsDockArea.IsAutoHideRibbon;

			DockedPosition position = this.ultraToolbarsDockArea.DockedPosition;

			if ( position == DockedPosition.Floating && !isAutoHideRibbon )
			{
				this.PositionChildElementsFloating();
				return;
			}

			Rectangle r = new Rectangle(0, 0, 0, 0);
			
			UIElementsCollection childElements = this.ChildElements;

			// The old children were captured above so ExtractExistingElement can reuse them.
			// Clearing the collection here makes this pass rebuild the list from scratch, and any
			// element that is not re-added drops out. Capturing must happen before clearing.
			this.childElementsCollection = null;

			Rectangle availableRect = this.RectInsideBorders;
			UltraToolbarsManager manager = this.ToolbarsManager;
			UltraToolbarsManager mdiManager = manager != null ? manager.MdiParentManagerInternal : null;

			bool paintBrushRegionInTitleBar = false;

			// use the rounded logic if we are on an mdi child and the parent is rounded or we are in the parent and we are rounded
			if (mdiManager == null || (!mdiManager.IsFormRounded && manager.IsFormRounded))
				mdiManager = manager;

			if (mdiManager != null && mdiManager.IsFormRounded)
			{
				if ( this.ultraToolbarsDockArea.ContainsResizingArea || position == DockedPosition.Top)
				{
					paintBrushRegionInTitleBar = true;

					// This is the square size of the corner resize areas, in pixels.
					int resizeWidth = 8;

					// The dock area at index 1 of GetDockAreas is treated as the bottom area.
					UltraToolbarsDockArea bottomArea = manager.GetDockAreas()[1];

					switch (position)
					{
						case DockedPosition.Left:
						{
							int width = manager.RoundedFormBorderWidth;

							// Position the left resize area
							//
							this.InitBorderElement(0, HitTestLeft, new Rectangle(availableRect.X, availableRect.Y, width, availableRect.Height));

							// A bottom corner is added to a side area only when the bottom area is
							// the outermost one and is exactly one border high. In that case the
							// corner extends below this area's own bottom, by width minus
							// resizeWidth.
							if (bottomArea != null && bottomArea.IsOutermostDockArea && bottomArea.Size.Height == width)
								this.InitBorderElement(1, HitTestBottomLeft, new Rectangle(availableRect.X, availableRect.Bottom + width - resizeWidth, resizeWidth, resizeWidth));
							else
								this.UnInitBorderElement(1);

							// Adjust rect accordingly since child elements are positioned within
							// the RectInsideBorders
							//
							availableRect.X += width;
							// Child elements are laid out to the right of the border strip.
							availableRect.Width -= width;
							break;
						}
						case DockedPosition.Right:
						{
							int width = manager.RoundedFormBorderWidth;

							// Position the right resize area
							//
							this.InitBorderElement(0, HitTestRight, new Rectangle(availableRect.Right - width, availableRect.Y, width, availableRect.Height));

							if (bottomArea != null && bottomArea.IsOutermostDockArea && bottomArea.Size.Height == width)
								this.InitBorderElement(1, HitTestBottomRight, new Rectangle(availableRect.Right - resizeWidth, availableRect.Bottom + width - resizeWidth, resizeWidth, resizeWidth));
							else
								this.UnInitBorderElement(1);

							// Adjust rect accordingly since child elements are positioned within
							// the RectInsideBorders
							//
							availableRect.Width -= width;
							break;
						}
						case DockedPosition.Top:
						case DockedPosition.Bottom:
						{
							UltraToolbarsDockArea leftDockArea = mdiManager.GetValidDockArea( DockedPosition.Left );
							UltraToolbarsDockArea rightDockArea = mdiManager.GetValidDockArea( DockedPosition.Right );

							bool leftAreaContainsResizing = (null != leftDockArea) && leftDockArea.ContainsResizingArea;
							bool rightAreaContainsResizing = (null != rightDockArea) && rightDockArea.ContainsResizingArea;

							int width = manager.RoundedFormBorderWidth;

							if (position == DockedPosition.Top)
							{
								int topBorderHeight;

								// With a glass area the top resize strip uses a fixed height
								// instead of the border width.
								if ( this.ToolbarsManager.HasGlassArea )
									topBorderHeight = 4;
								else
									topBorderHeight = width;

								// Position the top resize area
								//
								this.InitBorderElement(0, HitTestTop, new Rectangle(availableRect.X, availableRect.Top, availableRect.Width, topBorderHeight));

								// Position top corners
								//
								if (leftAreaContainsResizing)
									this.InitBorderElement(3, HitTestTopLeft, new Rectangle(availableRect.X, availableRect.Y, resizeWidth, resizeWidth));
								else
									this.UnInitBorderElement(3);

								if (rightAreaContainsResizing)
									this.InitBorderElement(4, HitTestTopRight, new Rectangle(availableRect.Right - resizeWidth, availableRect.Y, resizeWidth, resizeWidth));
								else
									this.UnInitBorderElement(4);
							}
							else
							{
								// The bottom edge strip uses slot 0, the same slot as the top
								// edge, and is dropped when the manager excludes a bottom resize
								// area.
								if ( this.ToolbarsManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
									// Position the bottom resize area
									//
									this.InitBorderElement(0, HitTestBottom, new Rectangle(availableRect.X, availableRect.Bottom - width, availableRect.Width, width));
								else
									this.UnInitBorderElement(0);

								// Position bottom corners
								//
								if (leftAreaContainsResizing)
									this.InitBorderElement(3, HitTestBottomLeft, new Rectangle(availableRect.X, availableRect.Bottom - resizeWidth, resizeWidth, resizeWidth));
								else
									this.UnInitBorderElement(3);

								if (rightAreaContainsResizing)
									this.InitBorderElement(4, HitTestBottomRight, new Rectangle(availableRect.Right - resizeWidth, availableRect.Bottom - resizeWidth, resizeWidth, resizeWidth));
								else
									this.UnInitBorderElement(4);
							}

							// Position left/right resize areas
							//
							if (position != DockedPosition.Top && bottomArea.Size.Height <= width)
							{
								this.UnInitBorderElement(1);
								this.UnInitBorderElement(2);
							}
							else
							{
								if ( leftAreaContainsResizing )
									// Position the left resize area
									//
									this.InitBorderElement(1, HitTestLeft, new Rectangle(availableRect.X, availableRect.Y, width, availableRect.Height));
								else
									this.UnInitBorderElement(1);

								if ( rightAreaContainsResizing )
									// Position the right resize area
									//
									this.InitBorderElement(2, HitTestRight, new Rectangle(availableRect.Right - width, availableRect.Y, width, availableRect.Height));
								else
									this.UnInitBorderElement(2);
							}

							// Adjust rect accordingly since child elements are positioned within
							// the RectInsideBorders
							//
							if ( leftAreaContainsResizing )
							{
								availableRect.Width -= width;
								availableRect.X += width;
							}
							if (rightAreaContainsResizing)
								availableRect.Width -= width;

							// The height is reduced only when the bottom strip was actually
							// created above.
							if (position == DockedPosition.Bottom && this.ToolbarsManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
								availableRect.Height -= width;
							break;
						}
					}
				}
				else
				{
					// If there are resizing areas defined for this area, uninitialize them as 
					// they are not relevant.
					//
					if (this.resizeAreas != null)
					{
						for (int i = 0, count = this.resizeAreas.Length; i < count; i++)
						{
							this.UnInitBorderElement(i);
						}
					}

					int width = manager.RoundedFormBorderWidth;

					// `&&` binds tighter than `||`. Strips are placed on any top area, or on a
					// bottom area that is taller than the border width.
					if (position == DockedPosition.Top ||
						position == DockedPosition.Bottom && this.ultraToolbarsDockArea.Size.Height > width)
					{
						// Check the left/right docked positions to see if we need to set
						// start and end x values to offset the creation of resize areas.
						//
						UltraToolbarsDockArea leftDockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Left);

						if (leftDockArea != null && leftDockArea.ContainsResizingArea)
						{
							// Position left resize area
							//
							this.InitBorderElement(1, HitTestLeft, new Rectangle(availableRect.X, availableRect.Y, width, availableRect.Height));

							// Adjust rect accordingly since child elements are positioned within
							// the RectInsideBorders
							//
							availableRect.Width -= width;
							availableRect.X += width;
						}
						else
							this.UnInitBorderElement(1);

						UltraToolbarsDockArea rightDockArea = this.ToolbarsManager.GetValidDockArea(DockedPosition.Right);

						if (rightDockArea != null && rightDockArea.ContainsResizingArea)
						{
							// Position right resize area
							//
							this.InitBorderElement(2, HitTestRight, new Rectangle(availableRect.Right - width, availableRect.Y, width, availableRect.Height));

							// Adjust rect accordingly since child elements are positioned within
							// the RectInsideBorders
							//
							availableRect.Width -= width;
						}
						else
							this.UnInitBorderElement(2);
					}
				}
			}
            
			// Ribbon...
			if (paintBrushRegionInTitleBar || this.ToolbarsManager != null && this.ToolbarsManager.HasRibbon && this.ToolbarsManager.Ribbon.VisibleResolved)
			{
                // Only the top area or an auto hide ribbon area shows the ribbon.
                bool includeRibbon = position == DockedPosition.Top;

                includeRibbon |= isAutoHideRibbon;
				
                if (includeRibbon)
				{
                    RibbonAreaUIElement ribbonArea = ExtractExistingElement(childElements, typeof(RibbonAreaUIElement), true) as RibbonAreaUIElement;

					if (ribbonArea == null)
						ribbonArea = new RibbonAreaUIElement(this);

					r = availableRect;

                    // The ribbon spans the full width inside the borders, which includes the
                    // extra widths of the left and the right dock areas. When the ribbon is
                    // auto hidden this only applies to a sizable form border.
                    //
                    if (isAutoHideRibbon)
                    {
                        switch (this.ToolbarsManager.CurrentToolbarFormBorderStyle)
                        {
                            case ToolbarFormBorderStyle.Sizable:
                                r.X = this.RectInsideBorders.X;
                                r.Width = this.RectInsideBorders.Width;
                                break;
                        }
                    }
                    else
                    {
                        r.X = this.RectInsideBorders.X;
                        r.Width = this.RectInsideBorders.Width;
                    }
                        
                    // The ribbon never gets more height than is left. Whatever height it takes is
                    // removed from the top of availableRect before the later elements are laid
                    // out.
                    r.Height = Math.Min( r.Height, this.ToolbarsManager.Ribbon.Metrics.GetRibbonHeight(isAutoHideRibbon) );
					
					ribbonArea.Rect = r;

					this.ChildElements.Add(ribbonArea);

					// The stacking order is ribbon, navigation toolbar, MDI parent menu bar, then
					// dock rows. Each one starts where the previous one ended.
					availableRect.Y += r.Height;
					availableRect.Height -= r.Height;
				}
			}

			// Navigation Toolbar...
			if (this.ToolbarsManager != null && this.ToolbarsManager.HasNavigationToolbar && this.ToolbarsManager.NavigationToolbar.VisibleResolved)
			{
				if (position == DockedPosition.Top)
				{
                    NavigationToolbarUIElement ntbArea = ExtractExistingElement(childElements, typeof(NavigationToolbarUIElement), true) as NavigationToolbarUIElement;

					if (ntbArea == null)
                        ntbArea = new NavigationToolbarUIElement(this, this.ToolbarsManager.NavigationToolbar, this.ultraToolbarsDockArea);
					else
						ntbArea.InitializeElement(this.ToolbarsManager.NavigationToolbar);
					
					r = availableRect;
					r.X = availableRect.X;
					r.Width = availableRect.Width;
					// The navigation toolbar is clipped to the remaining height in the same way as
					// the ribbon.
					r.Height = Math.Min( r.Height, this.ToolbarsManager.NavigationToolbar.Height);
					
					ntbArea.Rect = r;

					this.ChildElements.Add(ntbArea);

					availableRect.Y += r.Height;
					availableRect.Height -= r.Height;
				}
			}

			if (this.ultraToolbarsDockArea.IsMdiParentMenuBarInDockArea)
			{
				// Get the toolbar
				MdiParentMainMenuBar parentMainMenuBar = this.ultraToolbarsDockArea.ToolbarsManager.MdiParentMainMenuBar;

				// Create a ToolbarUIElement
				ToolbarUIElement mdiParentMenuBarUIElt = ExtractExistingElement(childElements, typeof(ToolbarUIElement), true, parentMainMenuBar) as ToolbarUIElement;

				if (mdiParentMenuBarUIElt == null)
					mdiParentMenuBarUIElt = new ToolbarUIElement(this, parentMainMenuBar, this.ultraToolbarsDockArea);

				//  Set its rectangle
				r = availableRect;

				r.Height = Math.Min(r.Height, parentMainMenuBar.Height);

				mdiParentMenuBarUIElt.Rect = r;

				// Add the UIElement as the last child element
				this.ChildElements.Add(mdiParentMenuBarUIElt);

				// Adjust the availableRect
				availableRect.Y += r.Height;
				availableRect.Height -= r.Height;
			}

			// Rows start at the docked edge and move toward the content. Right and bottom areas
			// count down from their far edge, while left and top areas count up.
			int topLeft, toolbarLogicalLength;
			switch (position)
			{
				case DockedPosition.Right:
					topLeft = availableRect.Right;
					break;
				case DockedPosition.Left:
					topLeft = availableRect.Left;
					break;
				case DockedPosition.Bottom:
					topLeft = availableRect.Bottom;
					break;
				default:
					topLeft = availableRect.Top;
					break;
			}
			foreach ( DockRow dockRow in this.ultraToolbarsDockArea.DockRows )
			{
				int rowPadding = dockRow.Padding;
				// If we are in microsoft color scheme then divide the padding between two docked rows.
				//
				int fillPadding = ( null != this.ToolbarsManager.MSColors ) ? (rowPadding + 1) / 2 : rowPadding;
				
				toolbarLogicalLength = dockRow.CachedLogicalHeight;

				// Rows with no cached height are skipped and take up no space, because topLeft is
				// not moved for them.
				if ( toolbarLogicalLength == 0 )
					continue;

				int toolbarPhysicalLength;
				
				Rectangle [] positions = dockRow.CachedToolbarPositions;

				bool expanded = false;	// true if any toolbar has been expanded

				// Create an element for each visible toolbar
				for ( int i = 0; i < dockRow.Toolbars.Count; i ++ )
				{
                    toolbarLogicalLength = positions[i].Height;
					UltraToolbarBase toolbarBase = dockRow.Toolbars[i];

                    if ( ! toolbarBase.VisibleResolved )
                        continue;

					// A bumped toolbar means its tools did not all fit. The last toolbar on that
					// visual line then stretches to fill the rest of the row.
					expanded = toolbarBase.ToolsHaveBeenBumped;

					// expand the last toolbar if this row has been bumped and the toolbar
					// does not already expand to fill the entire row.  this should be checked
					// for every toolbar (a bump may be caused by an eligible toolbar that is
					// not last). 
					bool expandLast = expanded &&
										( i == dockRow.Toolbars.Count - 1 || positions[ i ].Y != positions[ i + 1 ].Y ) &&
										! toolbarBase.FillEntireRowResolved;


					Infragistics.Win.UIElement toolbarElement;
                    if (toolbarBase is UltraTaskPaneToolbar) 
                    {
                        toolbarElement = (TaskPaneToolbarUIElement)ExtractExistingElement(childElements, typeof(TaskPaneToolbarUIElement), true);

                        if (toolbarElement == null) 
                            // Pass in the ultraToolbarsDockArea so we can figure out
                            // if the task pane toolbar is being displayed in a vertical docked pane.
                            // 
                            toolbarElement = new TaskPaneToolbarUIElement(this, (UltraTaskPaneToolbar)toolbarBase, this.ultraToolbarsDockArea);
                        else
                            ((TaskPaneToolbarUIElement)toolbarElement).InitializeElement((UltraTaskPaneToolbar)toolbarBase);
                    }
                    else 
                    {
                        toolbarElement = (ToolbarUIElement)ExtractExistingElement(childElements, typeof(ToolbarUIElement), true);

                        if (toolbarElement == null) 
                            toolbarElement = new ToolbarUIElement(this, toolbarBase, this.ultraToolbarsDockArea);
                        else
                            ((ToolbarUIElement)toolbarElement).InitializeElement(toolbarBase);
                    }

					// Set its location
					//
					int toolbarAbsoluteLocation;
					if (IsVertical)
						toolbarAbsoluteLocation = availableRect.Y;
					else
						toolbarAbsoluteLocation = availableRect.X;

					// If this toolbar takes up the entire row, its location is the same as 
					// the dockrow's
					if ( toolbarBase.FillEntireRowResolved )
					{
						if (IsVertical)
							toolbarPhysicalLength = availableRect.Height;
						else
							toolbarPhysicalLength = availableRect.Width;
					}
					else
					{
						toolbarAbsoluteLocation += positions[i].X;
						toolbarPhysicalLength = positions[i].Width;
					}

					// Set the element rect for this toolbarBase.
					if ( IsVertical )
					{
                        r.Width = toolbarLogicalLength;
                        r.Height = toolbarPhysicalLength;

						// An expanded toolbar, or one longer than the space left, is cut to end
						// exactly at the far edge of availableRect.
						if ( expandLast || r.Height > availableRect.Height )
							r.Height = availableRect.Bottom - toolbarAbsoluteLocation;
					}
					else
					{
						r.Width = toolbarPhysicalLength;
						r.Height = toolbarLogicalLength;

						if ( expandLast || r.Width > availableRect.Width )
							r.Width = availableRect.Right - toolbarAbsoluteLocation;
					}

					int delta = positions[i + 1].Y - positions[i].Y;

					switch ( this.ultraToolbarsDockArea.DockedPosition )
					{
						case DockedPosition.Right:
							// On the right side the toolbar is placed to the left of the current
							// edge, with half the padding rounded down. For example, topLeft 200,
							// thickness 26 and padding 3 give X = 173.
							r.X = topLeft - (toolbarLogicalLength + dockRow.Padding/2);
							r.Y = toolbarAbsoluteLocation;
							
							topLeft -= delta;
							break;
						case DockedPosition.Left:
							// On the leading edges the odd pixel of padding goes before the
							// toolbar. A padding of 3 gives an offset of 2 on the left or top, but
							// only 1 on the right or bottom.
							r.X = topLeft + (dockRow.Padding + 1)/2;
							r.Y = toolbarAbsoluteLocation;

							topLeft += delta;
							break;
						case DockedPosition.Bottom:
							r.X = toolbarAbsoluteLocation;
							r.Y = topLeft - (dockRow.Padding/2 + r.Height);

							topLeft -= delta;
							break;
						default:
							r.X = toolbarAbsoluteLocation;
							r.Y = topLeft + (dockRow.Padding+1)/2;

							topLeft += delta;
							break;
					}

					toolbarElement.Rect = r;

					this.ChildElements.Add(toolbarElement);
				} // for each dockRow.Toolbar

				// After a row, the edge moves by the row thickness plus fillPadding. For a top
				// area starting at 0 with a 26 pixel row and fillPadding 2, the next row starts at
				// 28.
				switch ( this.ultraToolbarsDockArea.DockedPosition )
				{
					case DockedPosition.Right:
						topLeft -= toolbarLogicalLength + fillPadding;
						break;
					case DockedPosition.Left:
						topLeft += toolbarLogicalLength + fillPadding;
						break;
					case DockedPosition.Bottom:
						topLeft -= toolbarLogicalLength + fillPadding;
						break;
					default:
						topLeft += toolbarLogicalLength + fillPadding;
						break;
				}
			}

			// Add design time buttons...
			if (this.ultraToolbarsDockArea.DisplayDesignerButtons)
			{
				Rectangle buttonRect = availableRect;
				// Slot 0 is New Toolbar, 1 is Show/Hide Ribbon, 2 is Office 2007 compatibility and
				// 3 is the mini toolbar. Slots 1 and 2 are left out when their conditions fail,
				// and then take no space.
				for (int i = 0; i < 4; i++)
				{
					string caption = null;
					Size buttonSize = Size.Empty;
					Infragistics.Win.UltraWinTabs.ImageAndTextButtonExUIElement buttonUIElement = null;

					if (i == 0)
					{
						buttonUIElement = ExtractExistingElement(childElements, typeof(Design.NewToolbarButtonUIElement), true, null) as Design.NewToolbarButtonUIElement;

						if (buttonUIElement == null)
							buttonUIElement = new Design.NewToolbarButtonUIElement(this);

						caption = SR.GetString("NewToolbarButtonCaption");
						buttonSize = this.ToolbarsManager.NewToolbarButtonSize;
					}
					else if (i == 1)
					{
						if (this.ToolbarsManager.SupportsOffice2007ViewStyle)
						{
							buttonUIElement = ExtractExistingElement(childElements, typeof(Design.ShowRibbonButtonUIElement), true, null) as Design.ShowRibbonButtonUIElement;

							if (buttonUIElement == null)
								buttonUIElement = new Design.ShowRibbonButtonUIElement(this);

							if (this.ToolbarsManager.Ribbon.Visible == false)
								caption = SR.GetString("ShowRibbonButtonCaption");
							else
								caption = SR.GetString("HideRibbonButtonCaption");

							buttonSize = this.ToolbarsManager.ShowRibbonButtonSize;
						}
					}
					else if (i == 2)
					{
						if (this.ToolbarsManager.Ribbon.Visible && this.ToolbarsManager.SupportsOffice2007ViewStyle)
						{
							buttonUIElement = ExtractExistingElement(childElements, typeof(Design.Office2007UICompatibilityButtonUIElement), true, null) as Design.Office2007UICompatibilityButtonUIElement;

							if (buttonUIElement == null)
								buttonUIElement = new Design.Office2007UICompatibilityButtonUIElement(this);

							if (this.ToolbarsManager.Office2007UICompatibility == false)
								caption = SR.GetString("EnableOffice2007UICompatibility");
							else
								caption = SR.GetString("DisableOffice2007UICompatibility");

							buttonSize = this.ToolbarsManager.ToggleOffice2007CompatibilityButtonSize;
						}
					}
					else if (i == 3)
					{
						buttonUIElement = ExtractExistingElement(childElements, typeof(Design.DesignMiniToolbarButtonUIElement), true, null) as Design.DesignMiniToolbarButtonUIElement;

						if (buttonUIElement == null)
							buttonUIElement = new Design.DesignMiniToolbarButtonUIElement(this);

						caption = SR.GetString("DesignMiniToolbar");
						buttonSize = this.ToolbarsManager.DesignMiniToolbarButtonSize;
					}

					if (buttonUIElement != null)
					{
						buttonUIElement.ImageAndTextElement.Text = caption;
						buttonUIElement.Style = UIElementButtonStyle.Button3D;
						buttonUIElement.ImageAndTextElement.UseTextPlacement = false;
						buttonUIElement.ImageAndTextElement.TextHAlign = HAlign.Center;
						buttonUIElement.ImageAndTextElement.TextVAlign = VAlign.Middle;
						buttonUIElement.ImageAndTextElement.ImageHAlign = HAlign.Left;
						buttonUIElement.ImageAndTextElement.ImageVAlign = VAlign.Middle;

						// Buttons are laid out left to right along the bottom of the area.
						//
						Rectangle rectCur = new Rectangle(buttonRect.X + 4, buttonRect.Bottom - buttonSize.Height, buttonSize.Width, buttonSize.Height);
						buttonRect.X += buttonSize.Width + 4;
						buttonRect.Width -= buttonSize.Width + 4;

						// The FlatNonDocked flag is added to the existing button state, not set in
						// place of it.
						buttonUIElement.ButtonState = buttonUIElement.ButtonState | UIElementButtonState.FlatNonDocked;
						buttonUIElement.Rect = rectCur;

						this.ChildElements.Add(buttonUIElement);
					}
				}
			}

			// Add the resize areas.
			//
			if ( (paintBrushRegionInTitleBar || 
				  mdiManager != null && mdiManager.IsFormRounded) && 
				  resizeAreas != null)
			{
				// If we are drawing into the glass area only the top elements are added.
				//
				bool drawingResizingInGlassRect = this.ToolbarsManager.HasGlassArea;

				for (int i = 0; i < resizeAreas.Length; i++)
				{
					if ( resizeAreas[i] != null )
					{
						if ( drawingResizingInGlassRect == false || 
							drawingResizingInGlassRect && null != this.resizeAreas[i] && this.resizeAreas[i].IsTop )
						{
							this.ChildElements.Add( resizeAreas[i] );
						}
					}
				}
			}
		}


		/// <summary>
		/// This method is similar to PositionChildElements but is for when this element
		/// contains the toolbar that is currently being displayed in a pop up window
		/// </summary>
		protected void PositionChildElementsFloating()
		{
			UIElementsCollection existingElements = this.ChildElements;
			this.childElementsCollection = null;

			// since we have smart area's, each floating window will be in a separate docked 
			// area so we do not need to create a separate UIElement for each toolbar

		    if (ultraToolbarsDockArea.OwningMenuAgent is RibbonTabMenuAgent)
			{
				RibbonTabMenuAgent menuAgent = ultraToolbarsDockArea.OwningMenuAgent as RibbonTabMenuAgent;

                RibbonTabPageUIElement tabPageUIElement = (RibbonTabPageUIElement)ExtractExistingElement(existingElements, typeof(RibbonTabPageUIElement), true);

                if (tabPageUIElement == null)
                    tabPageUIElement = new RibbonTabPageUIElement(this);

                tabPageUIElement.Initialize(menuAgent.Ribbon.SelectedTab);
                tabPageUIElement.Rect = this.RectInsideBorders;
                this.ChildElements.Add(tabPageUIElement);
			}
			else if (ultraToolbarsDockArea.OwningMenuAgent is RibbonGroupMenuAgent)
			{
                RibbonGroupMenuAgent menuAgent = ultraToolbarsDockArea.OwningMenuAgent as RibbonGroupMenuAgent;

                RibbonTabPageUIElement tabPageUIElement = (RibbonTabPageUIElement)ExtractExistingElement(existingElements, typeof(RibbonTabPageUIElement), true, menuAgent.Group);

                if (tabPageUIElement == null)
                    tabPageUIElement = new RibbonTabPageUIElement(this);

                tabPageUIElement.Initialize(menuAgent.Group.Tab, menuAgent);
                tabPageUIElement.Rect = this.RectInsideBorders;

                this.ChildElements.Add(tabPageUIElement);
            }
            else if (ultraToolbarsDockArea.OwningMenuAgent is BackStageMenuAgent) 
            {
                    BackStageMenuAgent menuAgent = ultraToolbarsDockArea.OwningMenuAgent as BackStageMenuAgent;

                    BackStageMainUIElement backStageMainUIElement = (BackStageMainUIElement)ExtractExistingElement(existingElements, typeof(BackStageMainUIElement), true);

                    if (backStageMainUIElement == null)
                        backStageMainUIElement = new BackStageMainUIElement(this, menuAgent.ApplicationMenu2010);

                    backStageMainUIElement.Rect = this.RectInsideBorders;
                    this.ChildElements.Add(backStageMainUIElement);
                }
			else
			{
				// A floating area is expected to hold one row with one toolbar.
				DockRow dockRow = ultraToolbarsDockArea.DockRows[0];
				UltraToolbarBase toolbarBeingDisplayed = dockRow.Toolbars[0];

				Infragistics.Win.UIElement toolbarElement;

				if (toolbarBeingDisplayed is UltraTaskPaneToolbar)
				{
					toolbarElement = (TaskPaneToolbarUIElement)ExtractExistingElement(existingElements, typeof(TaskPaneToolbarUIElement), true);

					if (toolbarElement == null)
						toolbarElement = new TaskPaneToolbarUIElement(this, toolbarBeingDisplayed as UltraTaskPaneToolbar, ultraToolbarsDockArea);
					else
						((TaskPaneToolbarUIElement)toolbarElement).InitializeElement(toolbarBeingDisplayed as UltraTaskPaneToolbar);
				}
				else
				{
					toolbarElement = (ToolbarUIElement)ExtractExistingElement(existingElements, typeof(ToolbarUIElement), true);

					if (toolbarElement == null)
						toolbarElement = new ToolbarUIElement(this, toolbarBeingDisplayed, ultraToolbarsDockArea);
					else
						((ToolbarUIElement)toolbarElement).InitializeElement(toolbarBeingDisplayed);
				}

				Rectangle rect = this.RectInsideBorders;

				// A tearaway owner that is a control container shifts the toolbar by one pixel
				// instead. Otherwise, a floating caption shrinks the rect by one pixel at the top
				// and one at the bottom.
				if ( null == toolbarBeingDisplayed.TearawayToolOwnerInternal ||
					 !toolbarBeingDisplayed.TearawayToolOwnerInternal.IsControlContainer )
				{
					// Floating toolbars with a caption get a slightly smaller rect
					//
					if (toolbarBeingDisplayed.ShowFloatingWindowCaption)
						rect.Inflate(0, -1);
					else
						rect.Inflate(0, 0);
				}
				else
				{
					rect.Offset(1, 1);
				}

				toolbarElement.Rect = rect;
				this.ChildElements.Add(toolbarElement);
			}
		}		

		/// <summary>
		/// Slots 0 to 4 hold the resize areas. The array is created on first use. An existing
		/// element in a slot is reused and only its rect changes, so the hit test code given here
		/// is applied only when the element is created.
		/// </summary>
		private void InitBorderElement(int index, int hitTestCode, Rectangle rect)
		{
			if (this.resizeAreas == null)
				this.resizeAreas = new UltraToolbarsDockAreaResizeUIElement[5];

			if (this.resizeAreas[index] == null)
			{
				this.resizeAreas[index] = new UltraToolbarsDockAreaResizeUIElement(this, this.ultraToolbarsDockArea, hitTestCode);
			}

			this.resizeAreas[index].Rect = rect;
		}

		/// <summary>
		/// Internal method used to invalidate the resize areas. This is done when a mdi child is activated.
		/// </summary>
		internal void InvalidateResizeAreas( )
		{
			if (this.resizeAreas != null )
			{
				for ( int i = 0; i < this.resizeAreas.Length; i ++ )
				{
					if (this.resizeAreas[i] != null)
					{
						resizeAreas[i].Invalidate();
					}
				}
			}
        }

		/// <summary>
		/// Called when a Toolbar that is grabbed begins to be dragged.
		/// </summary>
		/// <param name="toolbar"></param>
		internal void OnDragToolbarBegin( UltraToolbar toolbar )
		{
			// The drag only becomes active once the manager also reports this toolbar as being
			// dragged. The mouse handlers check both.
			this.toolbarBeingDragged = toolbar;
		}

		internal void TransferToolbarDragCapture( UltraToolbarsDockAreaUIElement dockAreaToReceiveCapture )
		{
			// Only the element that currently holds the mouse capture and has a drag in progress
			// may hand the drag on. In every other case the call does nothing.
			if ( this.toolbarBeingDragged == null || this != ControlElementWithMouseCapture )
				return;

			if ( dockAreaToReceiveCapture == null )
				return;

			UltraToolbar toolbar = this.toolbarBeingDragged;
			// Clear the field before TerminateCapture. OnCaptureAborted ends the toolbar drag
			// whenever this field is still set, and the drag has to survive the handoff to the
			// other dock area.
			this.toolbarBeingDragged = null;
			this.TerminateCapture();
			// The receiving area records the toolbar first and then takes the capture, so its
			// mouse move and mouse up handlers see a drag in progress from the first message.
			dockAreaToReceiveCapture.OnDragToolbarBegin( toolbar );
			dockAreaToReceiveCapture.CaptureMouseForElement( (UIElement)dockAreaToReceiveCapture );
		}

		/// <summary>
		/// This is safe when the array or slot is empty. The element is disposed before its slot is
		/// cleared, so a later InitBorderElement creates a new one.
		/// </summary>
		private void UnInitBorderElement(int index)
		{
			if (this.resizeAreas == null)
				return;

			if (this.resizeAreas[index] == null)
				return;

			this.resizeAreas[index].Dispose();
			this.resizeAreas[index] = null;
		}

		/// <summary>
		/// Returns a bool indicating if the dock area displayed by this element is vertically oriented.
		/// </summary>
		public bool IsVertical
		{
			get
			{
				return this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Left ||
					this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Right;
			}
		}

		/// <summary>
		/// Returns the UltraToolbarsManager control associated with this instance.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{ 
				return this.ultraToolbarsDockArea.ToolbarsManager;
			}
		}

		// Flag to determine if we are the popup dock area versus the
		// area in the form.
		//
		internal bool IsPopupArea
		{
			get { return this.isPopupArea; }
		}
    }
}
