namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Runtime;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

    /// <summary>
    /// Represents the element that displays a toolbar. This object is derived from <see cref="UIElement"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body">This object positions the individual UI elements of a toolbar, including the tools, the grab handle, the separators and the navigation buttons.</para>
    /// </remarks>
    /// <seealso cref="UltraToolbarsManager"/>
    public class ToolbarUIElement : UIElement
    {
		private UltraToolbarsDockArea ultraToolbarsDockArea;
		private MouseButtons lastMouseUpOrDownButton;

        // 
        // 
        // Initializes a new instance of the ToolbarUIElement class.
        // 
        // 
        // <param name="parent">Specifies the element that is passed as the parent of the ToolbarUIElement in this constructor.</param>
        // <param name="toolbar"><see cref="Toolbar"/> object that this element is representing.</param>
        // <param name="ultraToolbarsDockArea">The <see cref="UltraToolbarsDockArea"/> owner of the Toolbar</param>
        internal ToolbarUIElement(UIElement parent, UltraToolbarBase toolbar, UltraToolbarsDockArea ultraToolbarsDockArea)
            : base(parent)
        {
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
            this.PrimaryContext = toolbar;
        }

        #region BorderSides

        /// <summary>
        /// Specifies the border sides of this UIElement
        /// </summary>
        public override Border3DSide BorderSides 
        {
            get
            {
                // If this is the footer on the app menu popup, make sure we dont draw a 3-D border
                //
                ApplicationMenuFooterToolbar footer = this.ToolbarInternal as ApplicationMenuFooterToolbar;
                // The Scenic application menu footer keeps only a top border, separating it from
                // the menu above.
                if (footer != null && footer.RibbonStyle == RibbonStyle.Scenic)
                    return Border3DSide.Top;
                
                return base.BorderSides;
            }
        }
        #endregion //BorderSides

        #region BorderStyle
        /// <summary>
        /// Returns the BorderStyle of the UIElement
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used internally to specify the border style of this UIElement. Overriden here in derived classes so the return
        /// value can be determined. For example, a UIElement which represents a toolbar will usually have a border style other than "None".</p>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraToolbarBase toolbar = this.ToolbarInternal;

                ApplicationMenuFooterToolbar footer = toolbar as ApplicationMenuFooterToolbar;
                if (footer != null)
                {
                    // These footer ribbon styles always use a solid border, checked before any
                    // docking rule.
                    if (footer.RibbonStyle == RibbonStyle.Scenic || footer.RibbonStyle == RibbonStyle.Office2013 || footer.RibbonStyle == RibbonStyle.Office2010)
                        return UIElementBorderStyle.Solid;
                }

                // In these styles, a main toolbar that is not the menu bar gets a dotted border
                // under high contrast. Otherwise the docking rule below applies.
                if (toolbar.ToolbarType == ToolbarType.Main && false == toolbar.IsMainMenuBarInternal)
                {
                    UltraToolbarsManager manager = this.ToolbarsManager;
                    if (null != manager)
                    {
                        switch (manager.StyleResolved)
                        {
                            case ToolbarStyle.ScenicRibbon:
                            case ToolbarStyle.Office2010:
                            case ToolbarStyle.Office2013:
                                if ( Infragistics.Win.Utilities.IsHighContrast)
                                    return UIElementBorderStyle.Dotted;
                                break;
                        }   
                    }
                }

                // A floating toolbar never draws its own border here. A docked one uses the
                // resolved docked border style.
                if (this.ultraToolbarsDockArea.DockedPosition != DockedPosition.Floating)
                    return toolbar.BorderStyleDockedResolved;
                else
                    return UIElementBorderStyle.None;
            }
        }
        #endregion

        #region ClipSelf

        /// <summary>
        /// Gets a value indicating whether to clip the children of the element
        /// </summary>
        /// <value>true if any part of the child element is outside this element's rectangle. Otherwise, false.</value>
        /// <remarks>
        /// <para class="body">The default behavior is to not clip the children.</para>
        /// <para class="body">If this property returns true, then each child element will have its <see cref="IsVisibleInContext"/>
        /// property checked using the context passed to this element. If IsVisibleInContext returns false for that context,
        /// then the child will not be drawn and will not handle input that occurs at its rectangle.</para>
        /// </remarks>
        protected override bool ClipSelf
        {
            get
            {
                // If we are drawing rounded corners, then we need to prevent the toolbar from appearing on top of the rounded
                // corners
                //
                if (this.DrawRoundedCorners)
                    return true;

                return base.ClipSelf;
            }
        }

        #endregion // ClipSelf

        #region ContinueDescendantSearch
        /// <summary>
        /// Allows derived classes to select whether or not to keep expanding the hierarchy.  
        /// </summary>
        /// <param name="type">Specifies the type of the element.</param>
        /// <param name="contexts">An array of one or more contexts objects.</param>
        /// <returns>A boolean value that determines if the continuation of the 
        /// search should be performed.</returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // Keep searching unless the first toolbar found in the contexts is unrelated
            // to the toolbar of this element.
            //
            if (null == contexts)
                return true;

            UltraToolbarBase toolbar = null;
            for (int i = 0; i < contexts.Length; i++)
            {
                // A tool context is judged by its owning toolbar.
                if (contexts[i] is ToolBase)
                    toolbar = ((ToolBase)contexts[i]).OwningToolbarInternal;
                else
                    toolbar = contexts[i] as UltraToolbarBase;

                if (null != toolbar)
                {
                    if (toolbar == this.ToolbarInternal)
                        return true;

                    if (null != toolbar.RootToolbars)
                    {
                        for (int j = 0; j < toolbar.RootToolbars.Length; j++)
                        {
                            if (toolbar.RootToolbars[j] == this.ToolbarInternal)
                                return true;
                        }
                    }

                    if (null != this.ToolbarInternal.RootToolbars)
                    {
                        for (int j = 0; j < this.ToolbarInternal.RootToolbars.Length; j++)
                        {
                            if (this.ToolbarInternal.RootToolbars[j] == toolbar)
                                return true;
                        }
                    }

                    // Besides identity and root toolbars, the two toolbars are related when either
                    // is the other's underlying toolbar.
                    return toolbar.UnderlyingToolbar == this.ToolbarInternal || toolbar == this.ToolbarInternal.UnderlyingToolbar;
                }
            }

            return true;
        }
        #endregion //ContinueDescendantSearch

        #region DrawBackColor

        /// <summary>
        /// Draws the background of the toolbar.
        /// </summary>
        /// <param name="drawParams">The draw parameters that are being used to draw the element</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (null == this.ToolbarsManager)
                return;

            // A floating toolbar with tools, when MSColors is available, gets a separate gradient
            // per tool row. The first row is extended by the top padding and the last by the
            // bottom padding, so a single row gets both.
            if (this.ToolbarsManager.MSColors != null && null != this.Toolbar
                && this.Toolbar.DockedPosition == DockedPosition.Floating && this.Toolbar.Tools.Count > 0)
            {
                Rectangle rect = this.RectInsideBorders;

                UltraToolbarBase.ToolAreaInformation areaInfo = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.Toolbar, rect);

                UltraToolbarBase.ToolbarToolRow[] rows = areaInfo.ToolbarMetrics.GetToolRows();

                // Apply the gradient to each row of tools, with the padding added
                // to the first and the last row.
                //
                int top = rect.Y;

                for (int i = 0; i < rows.Length; i++)
                {
                    Rectangle r = new Rectangle(rect.X, top, rect.Width, rows[i].Size.Height);

                    if (i == 0)
                        r.Height += this.Toolbar.SettingsResolved.PaddingTopResolved;
                    if (i == rows.Length - 1)
                        r.Height += this.Toolbar.SettingsResolved.PaddingBottomResolved;

                    drawParams.DrawBackColor(ref drawParams.AppearanceData, r, r, this.Enabled, this.ToolbarsManager.GradientBlend);

                    top += r.Height;
                }
            }
            else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.VisualStudio2005)
            {
                // Use the whole element rectangle instead of the area inside the borders.
                // Since the borders are drawn over it later, it is better to just draw the whole area.
                Rectangle thisRect = this.Rect;
                drawParams.DrawBackColor(ref drawParams.AppearanceData, thisRect, thisRect, this.Enabled, this.ToolbarsManager.GradientBlend);
            }
            else
                base.DrawBackColor(ref drawParams);

			// Do not draw the rounded corners for the main menu
			if (this.DrawRoundedCorners && this.Toolbar != null && false == this.Toolbar.IsMainMenuBar)
            {
                Rectangle rc = this.Rect;
                drawParams.Graphics.DrawLine(drawParams.GetPen(DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.ToolbarCornerShadowLight),
                    new Point(rc.Left, rc.Top + 1), new Point(rc.Left + 1, rc.Top));

                Pen underlinePen = drawParams.GetPen(DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.ToolbarUnderline);

                if (this.Toolbar.IsVertical)
                    drawParams.Graphics.DrawLine(underlinePen,
                        new Point(rc.Right - 1, rc.Top + 1), new Point(rc.Right - 1, rc.Bottom));
                else
                    drawParams.Graphics.DrawLine(underlinePen,
                        new Point(rc.Left + 2, rc.Bottom - 1), new Point(rc.Right, rc.Bottom - 1));
            }
        }

        #endregion // DrawBackColor

        #region InitAppearance
        /// <summary>
        /// Overridden. Returns appearance settings for toolbar's element.
        /// </summary>
        /// <param name="appearance">The appearance data to resolve.</param>
        /// <param name="requestedProps">The properties that are requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ToolbarsManager.ResolveToolbarAppearance(this.ToolbarInternal, ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region OnAfterDraw

        /// <summary>
        /// Called after the UIElement is actually drawn on the screen
		/// to draw the selection rectangle while the toolbar is selected during customization.
        /// </summary>
        /// <param name="drawParams">The draw parameters that are being used to draw the element</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null != manager && manager.Customizing &&
				null != manager.CustomizeDialog && manager.CustomizeDialog.SelectedObject == this.ToolbarInternal )
			{
				// The selection rectangle is drawn 1 pixel inside the element while this toolbar
				// is selected in the customize dialog.
				manager.DrawToolSelectionRect( Rectangle.Inflate( this.Rect, -1, -1 ), 
					ref drawParams );
			}
			
			base.OnAfterDraw( ref drawParams );
		}

		#endregion // OnAfterDraw

        #region OnDoubleClick

        /// <summary>
		/// Overridden. Called when the mouse is double clicked. 
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			this.ProcessDoubleClick();
		}

		#endregion // OnDoubleClick

        #region OnMouseDown

        /// <summary>
		/// Called when a mouse down event is initiated when the mouse is in this element.  This method is intended to be overridden. 
		/// </summary>
		/// <param name="e">The event parameters.</param>
		/// <param name="adjustableArea">True if the mouse point passed into the method is in the adjustable area of the element.</param>
		/// <param name="captureMouseForElement">An element whose OnMouseUp method will be called even if the mouse wasn't released while over it.</param>
		/// <returns>True if the event was handled and processing should stop.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The button is recorded before any handling, because ProcessDoubleClick later reads
			// it to decide whether to toggle.
			this.SaveMouseButton( e.Button );

			// Dragging may start from anywhere on the toolbar, not only from the grab handle,
			// so the toolbar may become undocked or redocked.
			//
			{
				if ( null != this.Toolbar )
				{
					// With toolbars locked, only a floating toolbar can still be dragged.
					if ( ! this.ToolbarsManager.LockToolbars ||
						this.Toolbar.DockedPosition == DockedPosition.Floating )
					{
						if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
						{
							UltraToolbarsDockAreaUIElement dockAreaElem = 
								this.GetAncestor( 
								typeof( UltraToolbarsDockAreaUIElement ) ) as UltraToolbarsDockAreaUIElement;

							// Toolbars on a popup area are never dragged from here.
							if ( null != dockAreaElem && false == dockAreaElem.IsPopupArea )
							{
                                // The dock area element captures the mouse, so it receives the
                                // mouse up and the move events even when the cursor leaves this
                                // toolbar.
                                captureMouseForElement = dockAreaElem;

								// A popup toolbar on a task pane drags its owning task pane
								// toolbar.
								UltraToolbar toolbarToDrag = this.Toolbar.OwningTaskPaneToolbar == null ? this.Toolbar : this.Toolbar.OwningTaskPaneToolbar;
								
								// The offset is computed from the current docked rectangle before
								// dragging begins, because the toolbar's state and size may change
								// once the drag starts.
								Point dragOffset = ToolbarUIElement.GetToolbarDragOffset( toolbarToDrag, 
									this, new Point( e.X, e.Y ) );
								
								// Notify the dock area manager that we beginning drag the toolbar.
								// This is so it can monitor the mouse move events.
								//
								dockAreaElem.OnDragToolbarBegin( toolbarToDrag );

								// Notify the toolbars manager that dragging is starting for this toolbar
								// so it can initialize variables accordingly and track the items
								//
								this.ToolbarsManager.OnDragToolbarBegin( 
									toolbarToDrag, dragOffset );

								// Returning true stops further handling, so the base class does
								// not process this press.
								return true;
							}
						}
					}
				}
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		
        #endregion //OnMouseDown
		
        #region OnMouseUp

        /// <summary>
		/// Called when a mouse up event is initiated when the mouse cursor was over this element.  This method is intended to be overridden. 
		/// </summary>
		/// <param name="e">The event parameters.</param>
		/// <returns>True if the event was handled and processing should stop.</returns>
		/// <remarks>Generally, this method should only be overridden if the element that handled the MouseDown event was specified as the element to receive the MouseUp event.</remarks>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			this.SaveMouseButton( e.Button );

			return base.OnMouseUp (e);
		}

		#endregion //OnMouseUp

        #region Region
        /// <summary>
        /// Gets the region for the ToolbarUIElement
        /// </summary>
        public override Region Region
        {
            get
            {
                // Small triangles are cut from the corners so that the parent shows through: one
                // pixel at the top corners, two or three pixels at the bottom corners. A main menu
                // keeps its top corners and its horizontal bottom left corner, and keeps the
                // bottom right corner unless it is vertical.
                if (this.DrawRoundedCorners)
                {
                    Rectangle thisRect = this.Rect;
                    Region r = base.Region;
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                    // Do not draw the rounded corners for the main menu
                    bool isMainMenu = this.ToolbarInternal.IsMainMenuBarInternal;

                    if (false == isMainMenu)
                    {
                        path.AddPolygon(
                          new Point[] {
										  new Point(thisRect.Left, thisRect.Top + 1),
										  new Point(thisRect.Left, thisRect.Top),
										  new Point(thisRect.Left + 1, thisRect.Top)});
                        path.CloseFigure();
                    }

                    if (false == isMainMenu)
                    {

                        path.AddPolygon(
                          new Point[] {
										  new Point(thisRect.Right, thisRect.Top),
										  new Point(thisRect.Right - 1, thisRect.Top),
										  new Point(thisRect.Right, thisRect.Top + 1)});
                        path.CloseFigure();
                    }

                    if (false == isMainMenu || this.ToolbarInternal.IsVertical)
                    {
                        path.AddPolygon(
                          new Point[] {
								  new Point(thisRect.Right, thisRect.Bottom), 
								  new Point(thisRect.Right,thisRect.Bottom - 2), 
								  new Point(thisRect.Right - 3,thisRect.Bottom)});
                        path.CloseFigure();
                    }

					if (this.ToolbarInternal.IsVertical)
					{
						path.AddPolygon(
						  new Point[] {
								  new Point(thisRect.Left, thisRect.Bottom), 
								  new Point(thisRect.Left,thisRect.Bottom - 2), 
								  new Point(thisRect.Left + 2,thisRect.Bottom)});
						path.CloseFigure();
					}
                    else
                    {
                        // Do not draw the rounded corners for the main menu
                        if (false == isMainMenu)
                        {
                            path.AddPolygon(
                              new Point[] {
                                  new Point(thisRect.Left, thisRect.Bottom), 
                                  new Point(thisRect.Left,thisRect.Bottom - 3), 
                                  new Point(thisRect.Left + 3,thisRect.Bottom)});
                            path.CloseFigure();
                        }
                    }

                    r.Exclude(path);

                    // The path is only needed to exclude the corners and is disposed once the
                    // region has been built.
                    path.Dispose();

                    return r;
                }
                else
                {
                    return base.Region;
                }
            }
        }
        #endregion //Region

        #region UIRole
        /// <summary>
        /// Returns the role of the toolbar that this element represents.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarBase toolbar = this.ToolbarInternal;
                if (toolbar != null)
                    return toolbar.UIRole;

                return null;
            }
        }
        #endregion //UIRole

        #region WantsInputNotification
		/// <summary>
		/// Implemented to determine if input notification should be sent to the control. Returns false when there is no toolbar
		/// or the toolbar prevents input notification for the specified input type.
		/// </summary>
		/// <param name="inputType">Indicates the input method for which this request is made.</param>
		/// <param name="point">Indicates the <see cref="System.Drawing.Point"/> of a mouse position in the elements coordinate system (i.e. the same as <see cref="Rect"/>) or <see cref="System.Drawing.Point.Empty"/> to indicate the request is not being made for a specific point (i.e. keyboard input)</param>
		/// <returns>Indicates whether input notification should be sent to the control.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
            // No notification is sent when there is no toolbar, and the toolbar may refuse
            // notification for each input type.
            return ( null != this.ToolbarInternal ) && 
                    false == this.ToolbarInternal.PreventMouseInputNotification(inputType);
        }
		#endregion // WantsInputNotification

        #region PositionChildElements 

        /// <summary>
        /// Positions the child elements contained by this element.
        /// </summary>
        protected override void PositionChildElements()
		{
			Rectangle toolRect = new Rectangle( 0, 0, 0, 0 );

			Rectangle toolbarElementInnerRect = this.RectInsideBorders;

			bool vertical = this.ToolbarInternal.IsVertical;

			// Tools start at the upper left corner of the ToolbarUIElement ( or the left of the ToolbarUIElement if the toolbar is vertical ).
			UltraToolbarBase.ToolAreaInformation toolsAreaInfo = UltraToolbarBase.ToolAreaInformation.FromToolbar( this.ToolbarInternal, this.Rect );
			Rectangle toolSpace = toolsAreaInfo.ToolArea;
			Point currentToolLocation = toolsAreaInfo.FirstToolLocation;

			// Since we are most probabaly reusing UIElements get and clear collection once and remove remaining elements directly from the collection
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			bool isFloating = this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating;


			// Create a grab handle if GrabHandleWidth is not 0.
			if ( 0 < this.ToolbarInternal.GrabHandleWidth && null != this.Toolbar )
			{
				GrabHandleUIElement grabHandle = (GrabHandleUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( GrabHandleUIElement ), true );

				if ( null == grabHandle )
					grabHandle = new GrabHandleUIElement( this, this.Toolbar, this.ultraToolbarsDockArea );
				else
					grabHandle.InitializeElement( this.Toolbar );

				grabHandle.Rect = toolsAreaInfo.GrabHandleArea;
				this.ChildElements.Add( grabHandle );
			}

			// Create a navigation button if navigation RecentHistoryButtonWidth is not 0.
			if ( this.ToolbarInternal.NavigationToolbarRecentHistoryButtonWidth > 0 )
			{
				NavigationToolbarRecentHistoryButtonUIElement NavigationRecentHistoryButtonElement = 
					(NavigationToolbarRecentHistoryButtonUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( NavigationToolbarRecentHistoryButtonUIElement ), true );

				if ( null == NavigationRecentHistoryButtonElement )
					NavigationRecentHistoryButtonElement = new NavigationToolbarRecentHistoryButtonUIElement( this );

				NavigationRecentHistoryButtonElement.Rect = new Rectangle( toolsAreaInfo.NavigationToolbarRecentFilesButtonArea.X, toolsAreaInfo.NavigationToolbarRecentFilesButtonArea.Y,toolsAreaInfo.NavigationToolbarRecentFilesButtonArea.Width,toolsAreaInfo.NavigationToolbarRecentFilesButtonArea.Height );
				this.ChildElements.Add( NavigationRecentHistoryButtonElement );
			}

			if ( this.ToolbarInternal.NavigationToolbarButtonAreaWidth > 0 )
			{
				NavigationToolbarButtonAreaUIElement NavigationButtonArea = 
					(NavigationToolbarButtonAreaUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( NavigationToolbarButtonAreaUIElement ), true );

				if ( null == NavigationButtonArea )
					NavigationButtonArea = new NavigationToolbarButtonAreaUIElement( this );

				NavigationButtonArea.Rect = new Rectangle( toolsAreaInfo.NavigationToolbarButtonArea.X, toolsAreaInfo.NavigationToolbarButtonArea.Y,toolsAreaInfo.NavigationToolbarButtonArea.Width,toolsAreaInfo.NavigationToolbarButtonArea.Height  );
				this.ChildElements.Add( NavigationButtonArea );
			}

			// Create a ToolbarToolUIElement for each tool in the UltraToolbar.
			int toolSpacing = this.ToolbarInternal.ToolSpacingResolved;

			UltraToolbarBase.ToolbarToolRow[] rows = toolsAreaInfo.ToolbarMetrics.GetToolRows( );

			// This centring is skipped only when the toolbar's tearaway owner is a control
			// container.
			if ( ( null == this.ToolbarInternal.TearawayToolOwnerInternal 
				|| ! this.ToolbarInternal.TearawayToolOwnerInternal.IsControlContainer )
				)
			{
				if ( this.ToolbarInternal.IsVertical )
				{
					// Remove the extra space so that the tools are centered within the toolbar.
					int widthDiff = this.Rect.Width - toolsAreaInfo.ToolbarMetrics.Size.Height;
					if ( widthDiff > 1 )
					{
						toolSpace.Width -= widthDiff;
						toolSpace.X -= widthDiff / 2;

						currentToolLocation.X -= widthDiff / 2;
					}
				}
				else
				{
					int heightDiff = this.Rect.Height - toolsAreaInfo.ToolbarMetrics.Size.Height;

					// if navigation toolbar buttonarea (back arrow) is visible, Don't make the size of toolbar same as our calculated height.
					// We need to account for the height of NavigationButton AreaHeight.
					// Since tools are centered vertically, for hidden buttons also.
					// Change the calculation of height diff, also change the top location where tools are displayed
					//
					if ( this.ToolbarInternal.NavigationToolbarButtonAreaHeight > 0 && rows.Length == 1)
					{
						// With a navigation button area and a single row, the difference is
						// measured against that row's height plus the top and bottom padding.
						// Tools are then centred between the paddings rather than against the full
						// metrics height.
						heightDiff = this.Rect.Height - rows[0].Size.Height - ( this.ToolbarInternal.PaddingBottomResolved + this.ToolbarInternal.PaddingTopResolved );
					}

					// Half of the extra height moves the tools down and the whole of it is removed
					// from the tool area. Rect.Height 40 with a content height of 30 gives 10, a
					// top moved by 5 and a height reduced by 10.
					if ( heightDiff > 1 )
					{
						toolSpace.Height -= heightDiff;
						toolSpace.Y += heightDiff / 2;

						currentToolLocation.Y += heightDiff / 2;
					}
				}
			}

			int lastToolEnd;

			// lastToolEnd is the start position along the row axis. Every row, including a wrapped
			// one, begins from this same value.
			if ( vertical )
				lastToolEnd = currentToolLocation.Y;
			else
				lastToolEnd = currentToolLocation.X;

			int toolCount = 0;

			List<UIElement> alignedRightElems = new List<UIElement>( 10 );

			for ( int j = 0; j < rows.Length; j++ )
			{
				if ( vertical )
					currentToolLocation.Y = lastToolEnd;
				else
					currentToolLocation.X = lastToolEnd;

				Size rowSize = rows[j].Size;

				if ( rows[j].NeedsHorizontalSeparator )
				{
					// Create a ToolSeparatorUIElement
					ToolSeparatorUIElement separatorElem = (ToolSeparatorUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( ToolSeparatorUIElement ), true );

					if ( null == separatorElem )
						separatorElem = new ToolSeparatorUIElement( this );

					separatorElem.Initialize( vertical, this.ToolbarsManager.StyleResolved );

					Rectangle sepRect = toolbarElementInnerRect;

					if ( vertical )
					{
						// A separator between vertical rows is 6 wide, placed just left of the
						// current column, and the column moves left by 6 to make room.
						sepRect.X = currentToolLocation.X - 6;
						sepRect.Y = currentToolLocation.Y;
						sepRect.Width = 6;
						sepRect.Height = toolSpace.Height - 2;

						currentToolLocation.X -= 6;
					}
					else
					{
						// A separator between horizontal rows is 5 high and spans the tool area
						// minus 2, and the next row starts 5 lower.
						sepRect.X = currentToolLocation.X;
						sepRect.Y = currentToolLocation.Y;
						sepRect.Width = toolSpace.Width - 2;
						sepRect.Height = 5;

						// If not in office 2000 style, then move it down by one pixel 
						// so it appear vertically centered in the previous row and
						// next row border.
						//
						if ( this.ToolbarsManager.IsNonOffice2000Style )
							sepRect.Y++;

						currentToolLocation.Y += 5;
					}

					separatorElem.Rect = sepRect;

					this.ChildElements.Add( separatorElem );
				}

				ToolBase[] row = rows[j].GetTools();

				int rowWidth = 0;

				// Stores the elements which are aligned to the right.
				// 
				alignedRightElems.Clear();

				// Whether tool widths are limited to the toolbar's tool area.
				// 
				bool restrictToolWidth = this.ToolbarInternal.RestrictToolToToolbarWidth;

				// Create ToolbarToolUIElement in the order that we got the elements from GetToolRows contained in rows.
				for ( int i = 0; i < row.Length; i++ )
				{
					rowWidth = Math.Max( rowWidth, row[i].Height );

					if ( row[i].VisibleResolved )
					{
						UIElement existingChild = null;
						UIElement newChild = null;
						

						if ( this.ToolbarInternal.IsVertical )
						{
							// Tools are matched to existing elements by element type and by the
							// tool itself as context, so a reused element stays bound to the same
							// tool.
							existingChild = (UIElement)UIElement.ExtractExistingElement( oldChildElements, 
								row[i].GetVerticalToolbarUIElementType( ), true, row[i] );

							newChild = row[i].GetVerticalToolbarUIElement( this, existingChild, 
								row[i].DrawAsActive, row[i].IsPressed );
						}
						else
						{
							existingChild = (UIElement)UIElement.ExtractExistingElement( oldChildElements, 
								row[i].GetToolbarUIElementType( ), true, row[i] );

							newChild = row[i].GetToolbarUIElement( this, existingChild,
								row[i].DrawAsActive, row[i].IsPressed );
						}

						// Only set the rectangles and enabled states if the new child is not null.
						// A tool may not provide an element, in which case GetToolbarUIElement
						// returns null.
						//
						if ( null != newChild )
						{						
							// Instead of drawing disabled tools smaller on one or two pixels, make their
							// hit area rectangles smaller.
							newChild.Enabled = row[i].EnabledResolved;

							if ( row[i] == this.ToolbarInternal.CloseWindowTool 
								&& row[i] is SystemActionTool )
							{
								if ( vertical )
									currentToolLocation.Y = currentToolLocation.Y;
								else
									currentToolLocation.X = currentToolLocation.X;
							}

							// Set the tool positions to conform to the docking 
							// position specified within the ToolbarUIElement.
							if ( 0 == i )
							{
								if ( vertical )
									toolRect.Y = currentToolLocation.Y;
								else
									toolRect.X = currentToolLocation.X;
							}
							else
							{
								// Draw a tool separator if first tool in group.
								if ( row[i].IsFirstInGroupResolved )
								{
									ToolSeparatorUIElement separatorElem = (ToolSeparatorUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( ToolSeparatorUIElement ), true );

									if ( null == separatorElem )
										separatorElem = new ToolSeparatorUIElement( this );

									// A separator inside a row is oriented opposite to the row
									// separators, so the flag is negated here. It is 6 wide in a
									// horizontal row and 5 high in a vertical row, and it spans
									// the row height plus 1.
									separatorElem.Initialize( ! vertical, this.ToolbarsManager.StyleResolved );

									Rectangle sepRect = toolbarElementInnerRect;

									if ( vertical )
									{
										sepRect.X = currentToolLocation.X - ( rowSize.Height + 1);
										sepRect.Y = currentToolLocation.Y;
										sepRect.Width = rowSize.Height + 1;
										sepRect.Height = 5;

										currentToolLocation.Y += 5;
									}
									else
									{
										sepRect.X = currentToolLocation.X;
										sepRect.Y = currentToolLocation.Y - 1;

										sepRect.Width = 6;
										sepRect.Height = rowSize.Height + 1;

										currentToolLocation.X += 6;
									}

									separatorElem.Rect = sepRect;

									this.ChildElements.Add( separatorElem );

									if ( row[i].AlignRightOnToolbar || alignedRightElems.Count > 0 )
										alignedRightElems.Add( separatorElem );
								}

								if ( vertical )
									toolRect.Y = currentToolLocation.Y + toolSpacing;
								else
									toolRect.X = currentToolLocation.X + toolSpacing;
							}

							int toolWidth = row[i].WidthResolved;

							if ( vertical )
							{
								// When tool width is restricted, a tool is never longer than the
								// tool area's extent along the row.
								if ( restrictToolWidth )
									toolWidth = Math.Min( toolWidth, toolsAreaInfo.ToolArea.Height );

								// In a vertical toolbar a tool's width along the row is its
								// Height, and its extent down the column is its resolved width.
								// Rows grow leftwards, so X is the row's right edge minus the row
								// height.
								toolRect.X = currentToolLocation.X - rowSize.Height;

								// For QuickCustomizeTool make it fill up the whole width or height.
								// 
								if ( row[i] is QuickCustomizeTool )
								{
									toolRect.Y = toolbarElementInnerRect.Bottom - toolWidth;
									toolRect.X = toolbarElementInnerRect.X;
									toolRect.Width = Math.Max( 22, toolbarElementInnerRect.Width );
								}
								else
									toolRect.Width = row[i].Height;

								toolRect.Height = toolWidth;

								// If the tool is smaller than the row, then center it.
								//
								if ( toolRect.Width < rowSize.Height )
								    toolRect.Offset( (rowSize.Height - toolRect.Width) / 2, 0 );

								// Store the tool position for the next call.
								currentToolLocation.Y = toolRect.Bottom;
							}
							else
							{
								if ( restrictToolWidth )
									toolWidth = Math.Min( toolWidth, toolsAreaInfo.ToolArea.Width );

								toolRect.Y = currentToolLocation.Y;

								toolRect.Width = toolWidth;

								// For QuickCustomizeTool make it fill up the whole width or height.
								// 
								if ( row[i] is QuickCustomizeTool )
								{
									toolRect.X = toolbarElementInnerRect.Right - toolWidth;
									toolRect.Y = toolbarElementInnerRect.Y;
									toolRect.Height = Math.Max( 22, toolbarElementInnerRect.Height );
								}
								else
									toolRect.Height = row[i].Height;

								// If the tool is smaller than the row, then center it.
								//
								if ( toolRect.Height < rowSize.Height )
								    toolRect.Offset( 0, (rowSize.Height - toolRect.Height) / 2 );

								// Store the tool position for the next call.
								currentToolLocation.X = toolRect.Right;
							}

							newChild.Rect = toolRect;

							this.ChildElements.Add( newChild );

							if ( row[i].AlignRightOnToolbar || alignedRightElems.Count > 0 )
								alignedRightElems.Add( newChild );

							// Don't count the quick customize tool
							if ( !( row[i] is QuickCustomizeTool ) )
								toolCount++;
						}
					}
				} // for i loop ends here

				// Offset floating aligned tools to the right.
				//
				if ( alignedRightElems.Count > 0 )
				{
					Size sizeDelta = Size.Empty;

					if ( vertical )
					{
						if ( toolSpace.Bottom > currentToolLocation.Y )
							sizeDelta.Height = toolSpace.Bottom - currentToolLocation.Y;
					}
					else
					{
						if ( toolSpace.Right > currentToolLocation.X )
							sizeDelta.Width = toolSpace.Right - currentToolLocation.X;
					}

					foreach ( UIElement elem in alignedRightElems )
						elem.Offset( sizeDelta.Width, sizeDelta.Height, false );
				}

				// A docked toolbar that doesn't wrap its tools shows only one row,
				// and so does a popup toolbar on a task pane.
				if ( ( ! isFloating &&
					(
					!this.ToolbarsManager.Customizing
					|| ( this.ToolbarsManager.CustomizeDialog != null 
					&& !this.ToolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools )
					)
					&& 
					!this.ToolbarInternal.WrapTools
					) 
					|| null != this.ToolbarInternal.OwningTaskPaneToolbar
					)
				{
					// Quit out of the loop since we have displayed all the tools.
					//
					break;
				}
				else
				{
					// Vertical rows stack leftwards, so the next row starts one row height further
					// left. Horizontal rows stack downwards.
					if ( vertical )
						currentToolLocation.X -= rowSize.Height;		    
					else
						currentToolLocation.Y += rowSize.Height;
				}
			}

			UltraToolbarBase toolbar = this.Toolbar;

			// A navigation toolbar is not an UltraToolbar, so ToolbarInternal is used for it
			// instead.
			if ( null == toolbar && this.ToolbarInternal is NavigationToolbar )
				toolbar = this.ToolbarInternal;


			// The placeholder is added only while customizing and only when no countable tool was
			// placed.
			if ( toolbar != null &&
                // If there are no tools, AND if we are not in Customize mode, we should not draw the 
                // UIElement that indicates that there are no tools. That UIElement is just supposed to 
                // help when you are customizing. 
				(toolCount == 0 && this.ToolbarsManager.Customizing == true) )
			{
				EmptyToolbarToolUIElement emptyElem = (EmptyToolbarToolUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( EmptyToolbarToolUIElement ), true );

				if ( null == emptyElem )
					emptyElem = new EmptyToolbarToolUIElement( this, toolbar );
				else
					emptyElem.InitializeElement( toolbar );

				if ( vertical )
				{
					toolRect.X = toolsAreaInfo.FirstToolLocation.X - 16;
					toolRect.Y = toolsAreaInfo.FirstToolLocation.Y;
				}
				else
				{
					toolRect.X = toolsAreaInfo.FirstToolLocation.X;
					toolRect.Y = toolsAreaInfo.FirstToolLocation.Y;
				}

				// The placeholder is 16 by 16, clipped to the inner rectangle. It is centred
				// horizontally when vertical and vertically when horizontal. When vertical it sits
				// 16 left of the first tool location, because columns grow leftwards.
				toolRect.Width = 16;
				if ( toolRect.Right > toolbarElementInnerRect.Right )
					toolRect.Width = toolbarElementInnerRect.Right - toolRect.X;
				else if ( toolRect.Width < toolbarElementInnerRect.Width & vertical )
					toolRect.X = toolbarElementInnerRect.X + ( toolbarElementInnerRect.Width - toolRect.Width ) / 2;
				
				toolRect.Height = 16;
				if ( toolRect.Bottom > toolbarElementInnerRect.Bottom )
					toolRect.Height = toolbarElementInnerRect.Bottom - toolRect.Y;
				else if ( toolRect.Height < toolbarElementInnerRect.Height && ! vertical )
					toolRect.Y = toolRect.Y + ( toolbarElementInnerRect.Height - toolRect.Height ) / 2;

				emptyElem.Rect = toolRect;

				this.ChildElements.Add( emptyElem );
			}
		}

        #endregion // PositionChildElements 

        #region Toolbar

		/// <summary>
		/// Returns the <see cref="UltraToolbar"/> object for this ToolbarUIElement.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return this.PrimaryContext as UltraToolbar;
			}
		}
        #endregion //Toolbar
        
        #region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> object for this ToolbarUIElement.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			// ToolbarInternal must not be null here. Several callers dereference it before null
			// checks elsewhere.
			get{ return this.ToolbarInternal.ToolbarsManager; }
		}
		#endregion //ToolbarsManager

        #region ToolbarInternal
        internal UltraToolbarBase ToolbarInternal
        {
            get { return this.PrimaryContext as UltraToolbarBase; }
        }
        #endregion //ToolbarInternal

		#region DrawRoundedCorners

		/// <summary>
		/// Rounded corners are drawn only for a docked UltraToolbar that is not on a task pane,
		/// whose manager has MSColors, and whose style is not WindowsVista.
		/// </summary>
		private bool DrawRoundedCorners
		{
			get
			{
				// Use this.Toolbar instead of this.PrimaryContext, since a derived Toolbar object may
				// not be the actual element type of the primary context
				//
				UltraToolbar toolbar = this.Toolbar;

				if (null == toolbar)
					return false;

				// We do not want to draw the rounded corners for the popup
				// toolbar that is put on a task pane.
				// 
				if ( null != toolbar.OwningTaskPaneToolbar )
					return false;

				if ( toolbar.DockedPosition == DockedPosition.Floating )
					return false;

				UltraToolbarsManager manager = toolbar.ToolbarsManager;
				if (null == manager)
					return false;

				if (null == manager.MSColors)
					return false;
				
				ToolbarStyle effectiveStyle = manager.StyleResolved;
				if ( ToolbarStyle.WindowsVista == effectiveStyle )
					return false;

				return true;
			}
		}

		#endregion // DrawRoundedCorners

        #region InitializeElement
        internal void InitializeElement(UltraToolbarBase toolbar)
        {
            this.PrimaryContext = toolbar;
        }
        #endregion //InitializeElement
		#region ProcessDoubleClick
		internal void ProcessDoubleClick()
		{
			if ( null == this.ToolbarsManager )
				return;

			UltraToolbar toolbar = this.Toolbar;

			if ( null == toolbar )
				return;
            
            // The toolbar holding bumped tools never toggles.
            if ( toolbar.IsBumpedToolsToolbar )
                return;

			// A popup toolbar on a task pane toggles its owning task pane toolbar rather than
			// itself.
			if ( null != toolbar.OwningTaskPaneToolbar ) 
				toolbar = toolbar.OwningTaskPaneToolbar;

			// In design mode a double-click toggles even when the manager is disabled, toolbars
			// are locked or floating is not allowed.
			if ( false == this.ToolbarsManager.IsDesignMode )
			{
				if ( ! this.ToolbarsManager.Enabled || this.ToolbarsManager.LockToolbars )
					return;

				// Can't do double click stuff for toolbar if dragging for that toolbar
				// is not allowed.
				//
				if ( DockedPosition.Floating != toolbar.DockedPosition &&
					! toolbar.SettingsResolved.AllowFloatingResolved )
					return;
			}

			// Toggle the docking state of the toolbar.
			this.ToolbarsManager.OnDragToolbarEnd( );

			// The toggle happens only when the last recorded press or release included the left
			// button.
			if ( ( this.lastMouseUpOrDownButton & MouseButtons.Left ) == MouseButtons.Left )
			{
				if ( toolbar.DockedPosition == DockedPosition.Floating )
				{
					// Docking first tries the last docked position, then a new one.
					// ToolbarModified fires only if one of them succeeds.
					if ( toolbar.RestoreLastDockedPosition( ) 
						|| toolbar.SetNewDockedPosition( ) )
					{
						ToolbarModifiedEventArgs e2 = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked );
						this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, e2 );
					}
				}
				else
				{
					toolbar.DockedPosition = DockedPosition.Floating;
					ToolbarModifiedEventArgs e2 = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Undocked );

					// Point.Empty is treated as no saved floating location, and the window keeps
					// its position.
					if ( toolbar.FloatingLocation != Point.Empty )
					{
						FloatingToolbarWindowBase window = this.ToolbarsManager.GetFloatingWindow( toolbar );
						if ( null != window )
							window.Location = toolbar.FloatingLocation;
					}

					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, e2 );
				}
			}	
		}
		#endregion // ProcessDoubleClick
        
        #region GetToolbarDragOffset

        /// <summary>
        /// Returns the point, relative to the toolbar being dragged, at which the cursor holds it
        /// during the drag. OnMouseDown passes this value to the manager when dragging begins.
        /// </summary>
        internal static Point GetToolbarDragOffset(UltraToolbar toolbarBeingDragged, 
            UIElement toolbarElement, Point dragPoint)
		{
			// If the toolbar is floating then when the user drags the mouse just a little ways, make sure
			// that the toolbar is not docked because if it is restored when it gets docked and if it was
			// a horizontal that will change the size of the toolbar and change the mouse capture thereby
			// making the toolbar stick to the mouse.
			// 
			if (DockedPosition.Floating == toolbarBeingDragged.DockedPosition)
				return new Point(Math.Max(20, toolbarBeingDragged.FloatingSize.Width / 2), 
					4 + toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2);

			if ( toolbarBeingDragged.IsVertical )
			{
				// A vertical docked toolbar floats horizontally, so the cursor is centred across
				// the floating window. The Y value is the smaller of half the caption height and
				// the press's distance from the element's top.
				return new System.Drawing.Point( toolbarBeingDragged.CalculateFloatingWindowSize().Width / 2,
					Math.Min( 
					    toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2, 
						dragPoint.Y - toolbarElement.Rect.Y ) );
			}
			else
			{
				// Only a toolbar that fills the entire row is scaled to its floating width. Any
				// other toolbar keeps the raw offset from the element's top left corner.
				if ( toolbarBeingDragged.SettingsResolved.FillEntireRowResolved )
				{
					System.Drawing.Size floatingWindowSize = toolbarBeingDragged.CalculateFloatingWindowSize();

					// Make sure that we don't divide with 0 denominator when calculating
					// mouse offset as a toolbarElement.Rect.Width can be 0.
					//
					floatingWindowSize.Width = Math.Max( 10, floatingWindowSize.Width );

					// The press point's offset within the docked element is scaled to the floating
					// window's width. For example, an element 400 wide pressed 100 from its left,
					// with a floating width of 200, gives 100 * 200 / 400 = 50, so the cursor
					// keeps its relative position on the narrower window. Math.Max(1, ...) keeps
					// the divisor above zero for an element of width 0, and Math.Min caps the
					// result at the floating width.
					return new System.Drawing.Point( Math.Min(floatingWindowSize.Width, 
						( dragPoint.X - toolbarElement.Rect.X ) * floatingWindowSize.Width / 
						Math.Max( 1, toolbarElement.Rect.Width ) ),
						dragPoint.Y - toolbarElement.Rect.Y );
				}

				return new Point( dragPoint.X - toolbarElement.Rect.X, 
					dragPoint.Y - toolbarElement.Rect.Y );
			}
		}
        #endregion // GetToolbarDragOffset
        
        #region SaveMouseButton

		/// <summary>
		/// Only the left and right buttons are recorded. A middle or extra button alone leaves
		/// None, so a following double-click does not toggle.
		/// </summary>
		private void SaveMouseButton( MouseButtons mouseButtons )
		{
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ( ( MouseButtons.Left & mouseButtons ) == MouseButtons.Left )
				this.lastMouseUpOrDownButton |= MouseButtons.Left;

			if ( ( MouseButtons.Right & mouseButtons ) == MouseButtons.Right )
				this.lastMouseUpOrDownButton |= MouseButtons.Right;
		}

		#endregion //SaveMouseButton

		#region UIA

        /// <summary>
		/// Indicates whether this element represents an element in the UI Automation tree.
		/// </summary>
        /// <seealso cref="UIAutomationProvider"/>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        /// <summary>
		/// Returns the automation provider for this element.
		/// </summary>
        /// <seealso cref="IsUiaElement"/>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                UltraToolbarBase toolbar = this.GetContext(typeof(UltraToolbarBase)) as UltraToolbarBase;

                // The owning task pane toolbar, when present, provides the automation object in
                // place of this toolbar.
                Infragistics.Win.UIAutomation.IProvideUIAutomation provider = toolbar != null ? toolbar.OwningTaskPaneToolbar ?? toolbar as Infragistics.Win.UIAutomation.IProvideUIAutomation : null;

                if (provider == null)
                    return null;

                return provider.UIAutomationProvider;
            }
        }

		#endregion //UIA
    }
}
