#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupToolUIElement Class

	/// <summary>
	/// An element representing an instance of a popup tool.
	/// </summary>
	public class PopupToolUIElement : ToolUIElement, IPopupElement
	{
		private bool mouseDownSinceLastClick;

		private bool ignoreNextClick;

		private bool isMouseOver;

		private DateTime lastClickProcessedTime = DateTime.MinValue;


		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PopupToolUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="popupTool">The <see cref="ToolBase"/> the element is to display.</param>
		internal PopupToolUIElement( UIElement parent, ToolBase popupTool ) : base( parent, popupTool )
		{
		}

		#endregion // Constructor

		#region BorderSides

		/// <summary>
		/// Returns the sides of the element that contain a border.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return 0;

				// if we are being customized in place, show all borders
				//
				if ( manager.CustomizingTool( this.Tool ) )
					return Border3DSide.All;

				// The SystemMenuTool never shows a border.
				if ( this.Tool is SystemMenuTool )
					return 0;

				return base.BorderSides;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the style of the border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.Tool is SystemMenuTool )
					return UIElementBorderStyle.None;

                UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return UIElementBorderStyle.Default;

                    // In high contrast mode use a system-drawn border
                    switch ( this.ToolbarsManager.StyleResolved )
                    {
                        case ToolbarStyle.ScenicRibbon:
                        case ToolbarStyle.Office2010:
                        case ToolbarStyle.Office2013:
                            {
                                if ( Utilities.IsHighContrast == true )
                                    return UIElementBorderStyle.Solid;
                            }
                            break;
                    }                    

				PopupToolBase popupTool = this.Tool.PopupTool;

				// if the dropdown is open
				//
				if ( popupTool != null && popupTool.IsOpen )
				{
					if ( manager.IsNonOffice2000Style )
						return UIElementBorderStyle.Solid;

					// In normal toolbars, alter the border style so it appears raised
					//
					return UIElementBorderStyle.Raised;
				}

				return base.BorderStyle;
			}
		}

		#endregion BorderStyle
		
		#region ClipSelf

		/// <summary>
		/// Indicates whether the element should clip the area occupied by its child elements when it paints
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				Infragistics.Win.Corners roundCorners = this.CalculateRoundCorners();
				if (roundCorners != Corners.None)
					return true;

				return base.ClipSelf;
			}
		}

		#endregion //ClipSelf.

        #region IsHotTrackedSegmentedOffice2013RibbonButton
        /// <summary>
        /// True for an Office 2013 segmented button that is hot-tracked but not open or opening.
        /// The background of such a button is then painted by its dropdown part rather than by this
        /// element.
        /// </summary>
        internal bool IsHotTrackedSegmentedOffice2013RibbonButton()
        {
            PopupToolBase popupTool = this.Tool.PopupTool;

            if (popupTool != null && 
                popupTool.ButtonStyle == UIElementButtonStyle.Office2013Button &&
                popupTool.DrawAsActive)
            {
                DropDownArrowStyle arrowStyle = popupTool.DropDownArrowStyleResolved;

                bool isSegmentedButton = arrowStyle == DropDownArrowStyle.Segmented || arrowStyle == DropDownArrowStyle.SegmentedStateButton;

                if (isSegmentedButton)
                {
                    UIElementButtonState buttonState = this.ButtonState;

                    bool isButtonDroppedDown = popupTool.IsOpen || popupTool.IsOpening;

                    if (isButtonDroppedDown == false)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion //IsHotTrackedSegmentedOffice2013RibbonButton

        #region DrawBackColor

        /// <summary>
        /// Draws the elements background
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            PopupToolBase popupTool = this.Tool.PopupTool;
            if (this.IsHotTrackedSegmentedOffice2013RibbonButton() && popupTool != null)
            {
                bool isStateButton = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton;

                // Don't paint a background here for a segmented button.
                // This will be handled by the PopupToolDropDownButtonUIElement
                if (isStateButton == false || popupTool.Checked == false)
                {
                    return;
                }
            }

			base.DrawBackColor(ref drawParams);

            if (popupTool != null)
            {
                if (popupTool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton)
                {
                    UIElementButtonState buttonState = this.ButtonState;

                    bool isButtonDroppedDown = popupTool.IsOpen || popupTool.IsOpening;
                    bool isButtonPressed = ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown);
                    bool isStateButton = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton;
                    bool isChecked = isStateButton && popupTool.Checked;

                    // The overlay is not drawn while the button is dropped down.
                    if (isButtonDroppedDown == false)
                        DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams,
                            this.Enabled, isButtonPressed, isStateButton, isChecked, this.IsMouseOver);
                }
            }

            // The outer glow is drawn only over a fully opaque back color, and never for disabled
            // tools, tools inside a button group, or in high contrast mode.
            if (drawParams.AppearanceData.BackColor.A == 255)
            {
                if (popupTool != null &&
                    ( popupTool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton || 
                      popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton || 
                      popupTool.ButtonStyle == UIElementButtonStyle.Office2010Button ) )
                {
                    // In high contrast mode we should not draw a glow here.
                    if (popupTool.EnabledResolved == true && this.IsInButtonGroup == false && Utilities.IsHighContrast == false)
                    {
                        Rectangle outerGlowRect = this.RectAdjustedForGlow;

						Color color = Color.Empty;
						
						this.GetGlowColors( popupTool.DropDownArrowStyleResolved, out color );

						DrawUtility.DrawGlowGradient( outerGlowRect, GlowOrientation.Bottom,
							drawParams.Graphics, color, ToolBase.OuterGlowColor, 50, 0, 100 );
					}
				}
			}

            if ( popupTool != null &&
                popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton &&
                popupTool.IsSegmentedDropDownArrowStyle == false &&
                popupTool.IsOpen == true )
            {
                ButtonToolUIElement.DrawScenicRibbonPressedShadow( ref drawParams, this.Rect );
            }
		}

		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the border for this element.
		/// </summary>
		/// <param name="drawParams">Indicates information needed to render an element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
            // In high contrast mode, use the default implementation to draw the borders.
            switch ( this.ToolbarsManager.StyleResolved )
            {
                case ToolbarStyle.ScenicRibbon:
                case ToolbarStyle.Office2010:
                case ToolbarStyle.Office2013:
                    {
                        if ( Utilities.IsHighContrast == true )
                        {
                            base.DrawBorders( ref drawParams );
                            return;
                        }
                    }
                    break;
            }

			UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2010Button:
					{
						if ( this.ShouldDrawRoundedBorders( true ) )
						{
							Infragistics.Win.Corners corners = this.CalculateRoundCorners();

                            if (buttonStyle == UIElementButtonStyle.ScenicRibbonButton)
                            {
                                DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, this.ButtonState, corners);
                            }
                            else if (buttonStyle == UIElementButtonStyle.Office2010Button)
                            {
                                DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, this.ButtonState, this.Tool.EnabledResolved, corners);
                            }
                            else
                                DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, this.ButtonState, this.Tool.EnabledResolved, corners);
						}

						// In RibbonButtonGroup buttons, draw separators between the buttons in the group.
						//
						if ( this.ShouldDrawGroupButtonSeparators )
						{
							RibbonButtonGroupUIElement group = this.GetRibbonButtonGroupUIElement();
							if ( group != null )
							{
								// Position in the group comes from comparing edges with the group
								// rectangle, so a button flush with both edges counts as first and
								// last and gets no separators.
								bool firstButtonInGroup = this.Rect.Left == group.Rect.Left;
								bool lastButtonInGroup = this.Rect.Right == group.Rect.Right;
								Rectangle r = this.RectInsideBorders;
								Graphics g = drawParams.Graphics;

								// Draw dark separator on right edge of all but the last button in the group.
								//
								if ( lastButtonInGroup == false )
								{
									Pen darkPen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorDark );
									Point pt1 = new Point( r.Right - 1, r.Top + 1 );
									Point pt2 = new Point( r.Right - 1, r.Bottom - 2 );
									g.DrawLine( darkPen, pt1, pt2 );
								}

								// Draw light separator on left edge of all but the first button in the group.
								int lightPenEndOffset = group.HasOnlyButtons ? 1 : 0;

								if ( firstButtonInGroup == false )
								{
									Pen lightPen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorLight );
									Point pt3 = new Point( r.Left + lightPenEndOffset, r.Top + 1 );
									Point pt4 = new Point( r.Left + lightPenEndOffset, r.Bottom - 2 );
									g.DrawLine( lightPen, pt3, pt4 );
								}
							}
						}

						return;
					}

                case UIElementButtonStyle.WindowsVistaToolbarButton:
                    if (this.ShouldDrawRoundedBorders(true))
                    {
                        Infragistics.Win.Corners corners = this.CalculateRoundCorners();

                        DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, corners);
                    }

                    return;
			}

			base.DrawBorders( ref drawParams );
		}

        #endregion DrawBorders

        #region GetNonClientHitTestCode

        /// <summary>
        /// Indicates if the region the mouse cursor is hovering over is or isn't a part of the non-client area
        /// </summary>
        /// <param name="point">Mouse location in client coordinates</param>
        /// <returns>
        /// HTCLIENT (1) if the point is within the client area, otherwise HTSYSMENU (3) for a system menu tool
        /// on a ribbon tab item toolbar.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            PopupToolBase tool = this.PopupTool;
            // 3 and 1 are the Win32 HTSYSMENU and HTCLIENT codes. A system menu tool on a ribbon
            // tab item toolbar reports itself as the system menu area of the window.
            if (tool is SystemMenuTool && (tool.Owner is RibbonTabItemToolbar))
                return 3;

            return 1;
        }
        #endregion //GetNonClientHitTestCode
		#region InitAppearance

        /// <summary>
        /// Initializes the appearance for the specified context.
        /// </summary>
        /// <param name="appearance">Appearance being constructed</param>
        /// <param name="requestedProps">Bit array of properties being resolved.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;

            switch (buttonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2013Button:
                case UIElementButtonStyle.Office2010Button:
                    {
                        object resolveAppearanceInfo = null;
                        UIElementButtonType ribbonButtonType = UIElementButtonType.Normal;
                        UIElementButtonState ribbonButtonState = this.ButtonState;

                        #region Select Button Type

                        switch ( this.PopupTool.DropDownArrowStyleResolved )
                        {
                            case DropDownArrowStyle.None:
                            case DropDownArrowStyle.Standard:
                                {
                                    ribbonButtonType = UIElementButtonType.StateButton;
                                    // An open Scenic dropdown drops MouseOver so it shows a
                                    // pressed look rather than a hot-tracked one.
                                    if ( UIElementButtonStyle.ScenicRibbonButton == buttonStyle && this.PopupTool.IsOpen )
                                        ribbonButtonState &= ~UIElementButtonState.MouseOver;
                                }
                                break;
                            case DropDownArrowStyle.Segmented:
                            case DropDownArrowStyle.SegmentedStateButton:
                                {
                                    ribbonButtonType = UIElementButtonType.Normal;
                                }
                                break;
                        }

                        #endregion // Select Button Type

                        resolveAppearanceInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo( ribbonButtonType, ribbonButtonState );

                        // An open popup is drawn active even when the tool no longer tracks the
                        // mouse.
                        bool drawAsActive = this.Tool.DrawAsActive || this.PopupTool.IsOpen;
                        this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, this.PopupTool.Checked, resolveAppearanceInfo );
                    }
                    break;

                default:
                    {
                        if ( this.PopupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
                        {
                            bool blnPressed = buttonStyle == UIElementButtonStyle.WindowsVistaToolbarButton && PopupTool.Checked == true;

                            this.Tool.ResolveAppearance(ref appearance, ref requestedProps, this.Tool.DrawAsActive, blnPressed);
                        }
                        else
                        {
                            // Let the base initialize the appearance
                            //
                            base.InitAppearance( ref appearance, ref requestedProps );
                        }
                    }
                    break;
            }

            // Don't resolve the border color for tools on a quick access toolbar above the ribbon.
            QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
            // Clearing the flag after resolving leaves the border color unresolved for the caller.
            if (qat != null && qat.Location == QuickAccessToolbarLocation.Above)
                requestedProps &= ~AppearancePropFlags.BorderColor;
        }

        #endregion //InitAppearance

        #region OnAfterDraw

        /// <summary>
        /// Raises the AfterDraw event.
        /// </summary>
        /// <param name="drawParams">Parameters for drawing the element</param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			// Give the manager an opportunity to draw any necessary selection
			//
			if ( manager.CustomizingTool( this.Tool ) )
				manager.DrawToolSelectionRect( this, ref drawParams, this.Tool );

            if (this.Tool != null)
                this.Tool.DrawToolInsertionBar(this, ref drawParams);
		}

        #endregion OnAfterDraw

        #region OnClick

        /// <summary>
        /// Called when a click action is detected by the 
        /// active interaction interface
        /// </summary>
        protected internal override void OnClick()
        {
            // The dropdown is handled in the OnMouseDown method, so this only determines
            // whether the dropdown should be closed.
            this.DoClickProcessing();
        }

        #endregion OnClick

        #region OnDoubleClick

        /// <summary>
        /// Called when the element is double clicked.
        /// </summary>
        /// <param name="adjustableArea">Indicates if we are in an adjustable area.</param>
        protected internal override void OnDoubleClick( bool adjustableArea )
		{
			base.OnDoubleClick( adjustableArea );

            this.DoClickProcessing();
        }

        #endregion OnDoubleClick

        #region OnMouseDown

        /// <summary>
		/// Called when the left mouse button is pressed and the mouse is over the element.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">True if the mouse is in an area that is currently being repositioned by a toolbar container.</param>
        /// <param name="captureMouseForElement">Indicates the ui element that should be used to capture the mouse.</param>
        /// <returns>true to capture the mouse.</returns>
        protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.ToolbarsManager == null )
				return true;	// No manager, capture mouse.

			// Let the toolbars manager know if the left button has been pressed.
			//
			this.ToolbarsManager.LeftButtonDownOnMenuItem =
				( e.Button & MouseButtons.Left ) == MouseButtons.Left;

			this.mouseDownSinceLastClick = true;

            // If we are in customize mode then do nothing
            if (this.ToolbarsManager.Customizing == true)
                return true;

			// We only want to drop down here if this is the left mouse button.
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && this.PopupTool != null)
			{
				// Pressing on an open popup closes it, and pressing on a closed one opens it. The
				// click that follows is then told to be ignored, so DoClickProcessing does not act
				// on the same press a second time.
				if (this.PopupTool.IsOpen)
				{
					// If the popup is open, close it.
					//
					this.PopupTool.ClosePopup();

					// Ignore the click that follows so the popup is not reopened.
					//
					if (this.ToolbarsManager.ActiveTool == this.Tool &&
						(this.Tool.OwnerIsToolbarInternal || this.Tool.OwnerIsRibbonGroup))
					{
						( (UltraToolbarsDockArea)this.Control ).IgnoreNextMouseClick = true;
						this.ignoreNextClick = true;
					}
				}
				else
				{
					// attempt to activate this tool first
					//
					if ( this.ToolbarsManager.ActiveTool != this.Tool )
						this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

					// This could have been cancelled so check here.
					//
					if ( this.ToolbarsManager.ActiveTool == this.Tool )
					{
						this.DropDownPopupMenu( false, true, true );

						if (this.Tool.OwnerIsToolbarInternal || this.Tool.OwnerIsRibbonGroup)
						{
							( (UltraToolbarsDockArea)this.Control ).IgnoreNextMouseClick = true;
							this.ignoreNextClick = true;
						}
					}
				}
			}

			// Only pass the event to the base class for the right mouse button.
			return (e.Button & MouseButtons.Right) == MouseButtons.Right &&
				base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

        #endregion OnMouseDown

        #region OnMouseHover

        /// <summary>
        /// Called when the mouse pointer comes to a rest within the display area of the element.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            if (this.Tool != null && this.Tool.ShouldDisplayToolTip)
            {
                // Let the manager know we should be displaying immediately even though
                // we arrived here via the mouse hover notification.
                //
                this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
                this.Tool.DisplayToolTip();
            }
        }

        #endregion OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            this.isMouseOver = false;

            if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
				return;

            this.Tool.HideToolTip();

		    this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			
            base.OnMouseLeave();
        }

        #endregion OnMouseLeave

        #region OnMouseEnter
        /// <summary>
        /// Called when the mouse enters the element (i.e. when it hovers
        /// over the element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            this.isMouseOver = true;

            // Don't do this when we're in customize mode
            //
			if ( this.ToolbarsManager.Customizing )
				return;

			// Check for modal operations such as editing another tool.
			//
			if ( null != this.ToolbarsManager.ToolBeingEdited && false == this.ToolbarsManager.CanHotTrackWhileInEditMode )
				return;

			// Hot-tracking onto this tool while its toolbar holds capture closes the sibling
			// submenus or the quick customize dropdown. Capture release is blocked meanwhile and
			// always restored by finally.
			if ( this.Tool.OwnerIsToolbarInternal &&
				this.Tool.OwningToolbarInternal.Equals( this.ToolbarsManager.ToolbarWithCapture ) )
			{
				// Capture must not be released while pending submenu dropdowns are cancelled.
				//
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;
				bool closedQuickCustomizeDropDown = false;

				try
				{
					this.Tool.OwningToolbarInternal.CancelPendingSubmenuDropDowns();

					if (null != this.Tool.OwningToolbarInternal.QuickCustomizeTool &&
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen)
					{
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);
						closedQuickCustomizeDropDown = true;
					}
					else
						this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools(this.Tool);
				}
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}

                // Don't do any of the below if AutoDrop isn't set
                //
                if (this.Tool.OwningToolbarInternal.AutoDropDownMode == true)
                {
                    // We need to check if a close is pending and if so
                    // we need to cancel it
                    //
                    if ( this.PopupTool != null && this.PopupTool.IsMenuAgentCreated )
                    {
                        ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup(this.PopupTool.MenuAgent);
                    }

                    // In auto drop-down mode entering the tool opens it. The delay flag is true
                    // only when a quick customize dropdown was just closed.
                    if ((PopupTool == null || PopupTool.IsOpen == false))
                        this.DropDownPopupMenu( closedQuickCustomizeDropDown, false, true );
                }

            }

            base.OnMouseEnter();
        }
        #endregion OnMouseEnter

        #region OnMouseMove

        /// <summary>
		/// Called when the mouse moves over the element.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			if ( manager.Customizing )
				return;

			// Display tooltip for the element
			//
			if ( null != this.Tool )
			{				
				this.Tool.DisplayToolTip();
			}

			base.OnMouseMove (e);
		}

        #endregion OnMouseMove

        #region OnMouseUp

        /// <summary>
		/// Called when the left mouse button is released and the mouse is over the element.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		/// <returns>True to release the captured mouse.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// only bubble a click up if the mouse is over the element
			//
			if ( this.Rect.Contains ( new Point( e.X, e.Y ) ) )
                this.DoClickProcessing();

			return base.OnMouseUp( e );
		}

        #endregion OnMouseUp

        #region Region

        /// <summary>
		/// Returns a Region that specifies the area for the element.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				Infragistics.Win.Corners corners = this.CalculateRoundCorners();

				if ( corners != Infragistics.Win.Corners.None )
					return Infragistics.Win.DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, corners );

				return base.Region;
			} 
		}

        #endregion Region

        #region WantsMouseHoverNotification

        /// <summary>
        /// Indicates whether the element is interested in receiving mouse hover notification.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get 
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                // We shouldn't display when customizing.
                //
                if (toolbarsManager == null || toolbarsManager.Customizing == true)
                    return false;

                return this.PopupTool != null && this.PopupTool.ShouldDisplayToolTip;
            }
        }

        #endregion WantsMouseHoverNotification

        #region IPopupElement Implementation

        void IPopupElement.ShowDropdown(bool delay)
        {
            // Keeps the popup open when it is already open, and auto-closes it only outside
            // customize mode.
            this.DropDownPopupMenu(delay, true, !this.ToolbarsManager.Customizing);
        }
        #endregion //IPopupElement Implementation
		#region PositionChildElements

		/// <summary>
		/// Positions the children of the element.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// We depend on the ToolbarsManager so if we don't have one
			// we'll blow off.
			//
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
			{
				// Without a manager no child elements are kept.
				this.ChildElements.Clear();
				return;
			}

            // See what tool we're servicing
            //
            PopupToolBase popupTool = this.PopupTool;
			
			if ( popupTool == null )
				return;

			bool drawArrow = popupTool.DisplayDropDownArrow;
			bool drawSplitButton = drawArrow && popupTool.DisplayDropDownArrowSegmented;

			ToolBase tool = this.Tool;

			bool isInRibbonGroup = tool.IsLargeRibbonTool;
			Rectangle borderRect;
			// Active, split or open tools lay out children over the full rect, because their
			// border is drawn by the children or overdrawn.
			if ( tool.DrawAsActive  || drawSplitButton || tool.PopupTool.IsOpen )
				borderRect = this.Rect;
			else
				borderRect = this.RectInsideBorders;

            Rectangle mainButtonRect = Rectangle.Empty;
            Rectangle arrowRect   = Rectangle.Empty;
			Rectangle splitButtonRect = Rectangle.Empty;
            Size      arrowSize   = Size.Empty;

			UIElementsCollection childElements = this.ChildElements;
			// Existing children are pulled out by type and reused; anything not re-added below is
			// discarded.
			this.childElementsCollection = null;

			// We need to determine if we are going to use a button or a plain 
			// text object to delimit the tools text.
			//
			TextUIElement		textElement	  = null;
			ArrowUIElement		arrowElement  = null;
			ButtonToolUIElement  buttonElement = null;
			PopupToolDropDownButtonUIElement popupMenuToolDropDownButtonElement = null;

			bool buttonCommandTool = tool.IsVertical;

			// Text only and no split button: a plain text element and arrow let this element's own
			// border act as the button face.
			if ( false == drawSplitButton && false == tool.InstanceDisplaysImage &&
				tool.InstanceDisplaysText )
			{
				// Don't use a button, use a text element so the original border of
				// the tool is used to draw the button.
				//
				// Check the existing element array
				//
				textElement	= 
					(TextUIElement)Infragistics.Win.UIElement.ExtractExistingElement( childElements, typeof(TextUIElement), true);

				// Create a new one if we didn't find one
				//
				if ( textElement == null )
				{
					textElement = new TextUIElement ( this, tool.CaptionResolved );

					textElement.ShouldUseTypographicFormatString = tool.OwnerIsRibbonGroup;
				}
				else
				{
					// Reset the text
					//
					textElement.Text = tool.CaptionResolved;
				}

                // Initialize the text related properties
                textElement.HotkeyPrefix = tool.HotkeyPrefix;
				textElement.Vertical     = buttonCommandTool;

				textElement.MultiLine = true;

				// Initialize the arrow.
				//
				if ( drawArrow )
				{
					ArrowUIElement.ArrowOrientation arrowOrientation;

					if ( buttonCommandTool)
						arrowOrientation = ArrowUIElement.ArrowOrientation.Left;
					else
						arrowOrientation = ArrowUIElement.ArrowOrientation.Down;

					arrowElement = 
						(ArrowUIElement)Infragistics.Win.UIElement.ExtractExistingElement( childElements, typeof(ArrowUIElement), true );

					if ( arrowElement == null )
						arrowElement = new ArrowUIElement ( this, manager, arrowOrientation, popupTool.ArrowSize );
					else
					{
						arrowElement.Initialize( arrowOrientation, popupTool.ArrowSize );
					}

                    arrowSize = arrowElement.Image.Size;

					if ( buttonCommandTool )
					{
                        // Create a smaller rect for the main ui element
                        mainButtonRect = borderRect;
                        mainButtonRect.Height -= arrowSize.Width;

						// Create a rect for the arrow element
						arrowRect = borderRect;
						arrowRect.Width = arrowSize.Width;

                        // Position it at the bottom of the element
						arrowRect.Height = arrowSize.Height;
						// Vertical layout: the arrow sits near the bottom, e.g. with border rect
						// height 40 and arrow width 5, main height 35 places the arrow at Y+30.
						arrowRect.Y = arrowRect.Y + ( mainButtonRect.Height - 4) - 1;

                        // Center the arrow horizontally
                        arrowRect.X = arrowRect.X + ((borderRect.Width - arrowRect.Width) / 2);
					}
					else
					{
						// Create a smaller rect for the main ui element
                        mainButtonRect = borderRect;
                        mainButtonRect.Width -= arrowSize.Width;

						// Create a rect for the arrow element
						arrowRect = borderRect;
						arrowRect.Height = arrowSize.Height;
						arrowRect.Width  = arrowSize.Width;

                        // Position it at the right of the element
						arrowRect.X = arrowRect.X + mainButtonRect.Width - 4 - 1;

                        // Center the arrow vertically
						arrowRect.Y = arrowRect.Y + ((borderRect.Height - arrowRect.Height) / 2);
					}
				}
				else
					mainButtonRect = borderRect;
			}
			else
			{
				bool isPressed = tool.IsPressed;

                // Check the existing element array
				//
				buttonElement = 
					(ButtonToolUIElement)Infragistics.Win.UIElement.ExtractExistingElement( childElements, typeof(ButtonToolUIElement), true );

				if ( buttonElement == null )
				{
					buttonElement = new ButtonToolUIElement( this, tool, UIElementButtonType.Normal );
				}
				else
				{
 					// Keeps the image in its pressed state while the existing button is held down
 					// under the mouse.
 					if(	buttonElement.IsMouseDownAndOver)
						isPressed = true;

					// It already existed, so just reinitialize it
					//
					buttonElement.InitializeElement(tool);

                    // Reset its button type
                    //
                    buttonElement.ButtonType = UIElementButtonType.Normal;
				}

				if ( tool is SystemMenuTool )
					buttonElement.Style = UIElementButtonStyle.Borderless;

				if ( popupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
				{
					buttonElement.InitializeCheckState(popupTool.Checked);
					buttonElement.ButtonType = UIElementButtonType.StateButton;
				}
				else
				{
                    // Make sure it isn't checked
                    //
                    buttonElement.InitializeCheckState( false );
					buttonElement.ButtonType = UIElementButtonType.Normal;
				}

				buttonElement.MultiLine = true;

                // Calculate the main button area
				//
				mainButtonRect = borderRect;

				if ( drawArrow )
				{
					popupMenuToolDropDownButtonElement = 
						(PopupToolDropDownButtonUIElement)Infragistics.Win.UIElement.ExtractExistingElement( childElements, typeof(PopupToolDropDownButtonUIElement), true );

					if ( popupMenuToolDropDownButtonElement == null )
						popupMenuToolDropDownButtonElement = new PopupToolDropDownButtonUIElement( this, tool );
					else
						popupMenuToolDropDownButtonElement.InitializeElement( tool );

					arrowSize = manager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, popupTool.ArrowSize).Size;

					splitButtonRect = borderRect;

					if ( isInRibbonGroup == false )
					{
						// The drop down button sits at the right side of the tool
						splitButtonRect.Width = arrowSize.Width + 4;
						splitButtonRect.Width = manager.AdjustWidthForTouchMode( splitButtonRect.Width, false );
						splitButtonRect.X = borderRect.Right - splitButtonRect.Width;
						mainButtonRect.Width -= splitButtonRect.Width;
					}
					else
					{
						// The drop down button of a large ribbon tool sits below the image
						UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( this.Tool.ButtonStyle, UIElementButtonState.Normal, this.BorderSides, this, true );
						int imageAreaHeight = tool.ImageSizeResolved.Height + 4 + borderWidths.Top + borderWidths.Bottom;
						int textAreaHeight = tool.LargeRibbonButtonTextInfo.TotalTextSize.Height + 2 + borderWidths.Left + borderWidths.Right;
						// In a large ribbon tool the arrow part takes the height below the image
						// area. When spare height exists half of it goes back to the main button,
						// e.g. 80 high, image 40 and text 30 leaves 10 spare, so the arrow part is
						// 40 - 5 = 35.
						int extraHeight = borderRect.Height - ( imageAreaHeight + textAreaHeight );

						splitButtonRect.Height = borderRect.Height - imageAreaHeight;

						if ( extraHeight > 0 )
							splitButtonRect.Height -= extraHeight / 2;

						splitButtonRect.Y = borderRect.Bottom - splitButtonRect.Height;
						mainButtonRect.Height -= splitButtonRect.Height;
					}

					// The main button grows one pixel so its border overlaps the arrow part's and
					// only one line shows between them.
					if ( manager.IsNonOffice2000Style )
					{
						if ( this.Tool.IsLargeRibbonTool )
							mainButtonRect.Height++;
						else
							mainButtonRect.Width++;
					}
				}

				// A large ribbon tool with an arrow shows its caption elsewhere, so the button
				// carries no text.
				bool displayText = tool.InstanceDisplaysText && ( isInRibbonGroup == false || drawArrow == false );

				buttonElement.UseTextPlacement = displayText;

                // Check if we should initialize the Text property of the button
                //
                if ( displayText ) 
				{
                    buttonElement.Text = tool.CaptionResolved;

                    // Use the tool's caption placement so that the elements can be
                    // positioned correctly
                    //
                    buttonElement.TextPlacement = tool.CaptionPlacement;
                    buttonElement.HotkeyPrefix = tool.HotkeyPrefix;
                    buttonElement.Vertical = buttonCommandTool;
                    buttonElement.ImageAndTextElement.TranslateAlignments = buttonElement.Vertical;
                }
                else
				{
					buttonElement.Text = null;
				}


				// Check if we should initialize the Image property of the button
				//
				buttonElement.Image = null;

				if ( tool.InstanceDisplaysImage ) 
				{

					// Initialize an AppearanceData struct to pass to the 
					// tools ResolveAppearance proc
					//
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha | AppearancePropFlags.ImageBackground;
					Image image = null;

                    // Resolve the tool's appearance for the current context
					//
					tool.ResolveAppearance( ref appData, ref requestedProps, tool.DrawAsActive, isPressed );

					if ( appData.Image != null )
						image = appData.GetImage( tool.ImageList );

					// If we were unable to resolve a specific image to use, 
					// use the default image of the tool.
					if (image == null && tool.InstanceDisplaysText == false)
					{
						image = tool.DefaultImage;
					}

					if ( null != image )
					{
						buttonElement.Image = image;

						if ( tool is SystemMenuTool )
							buttonElement.ImagePadding = Size.Empty;
						else if ( tool.OwnerIsRibbonGroup )
                            buttonElement.ImagePadding = new Size(1, 2);
						else
                            buttonElement.ImagePadding = new Size(2, 2);

						if (tool is SystemMenuTool)
						{
							if (((SystemMenuTool)tool).MenuSource == SystemMenuSource.DockWithinContainerForm)
							{
								buttonElement.ScaledImageSize = SystemInformation.SmallIconSize;
							}
							else
							{
								buttonElement.ScaleImage = ScaleImage.Default;
							}
						}
						else
						{
							buttonElement.ScaledImageSize = tool.ImageSizeResolved;
							buttonElement.ScaleImage = manager.ShouldScaleImage( image.Size, buttonElement.ScaledImageSize ) 
								? ScaleImage.Always 
								: ScaleImage.Default;
						}

						if ( tool.EnabledResolved )
						{
							buttonElement.ReserveShadowSpace = manager.ShouldToolImagesReserveShadowSpace && !( tool is SystemMenuTool );
							buttonElement.ShadowImage = buttonElement.ReserveShadowSpace && ( popupTool.IsOpen || popupTool.DrawAsActive );
						}
						else
						{
							buttonElement.ReserveShadowSpace = false;
							buttonElement.ShadowImage = false;
						}

						buttonElement.ImageAndTextElement.ImageElement.ColorMaps = tool.GetColorRemapTable( appData.Image, true, false );
					}
				}
			}

			// Position the elements
			//
			if ( textElement != null )
				textElement.Rect = mainButtonRect;

			if ( null != arrowElement )
				arrowElement.Rect = arrowRect;

			if ( buttonElement != null )
				buttonElement.Rect = mainButtonRect;

			if(popupMenuToolDropDownButtonElement != null)
				popupMenuToolDropDownButtonElement.Rect = splitButtonRect;

            // Add them to the collection
            //
			if ( textElement != null )
				this.ChildElements.Add ( textElement );

			if ( arrowElement != null )
				this.ChildElements.Add ( arrowElement );

			if ( buttonElement != null )
				this.ChildElements.Add ( buttonElement );

			if ( popupMenuToolDropDownButtonElement != null )
				this.ChildElements.Add( popupMenuToolDropDownButtonElement );

            // Moves an open dropdown to follow the element after a relayout, using the same
            // exclusion rectangle as when it was opened.
            if (popupTool.IsOpen)
            {
                Control control = this.Control;
                if (null == control || control.IsDisposed || control.Disposing)
                    return;

				Rectangle screenRect = control.RectangleToScreen( this.Rect );

				if (popupTool.OverlapMenuBorders)
					screenRect = PopupToolUIElement.GetMenuDropDownExclusionRect(screenRect, this.GetMenuDropDownPosition());

				popupTool.RepositionDropDown( this.GetMenuDropDownPoint(), screenRect );
            }
		}

        #endregion PositionChildElements
		#region Properties

		#region PopupTool

		/// <summary>
		/// Returns the <see cref="PopupToolBase"/> instance being displayed by the element.
		/// </summary>
		public PopupToolBase PopupTool
		{
			get
			{
				return this.Tool.PopupTool;
			}
		}

		#endregion PopupTool

		#region ButtonState

		/// <summary>
		/// Returns the <see cref="UIElementButtonState"/> that most accurately
		/// represents the button element's effective state.
		/// </summary>
		private UIElementButtonState ButtonState
		{
			// DroppedDown is reported only for non-segmented arrow styles, since with a segmented
			// arrow only the arrow part shows as pressed. MouseOver is reported while the tool is
			// active, open or opening, even when the pointer is elsewhere.
			get
			{
				UIElementButtonState state = UIElementButtonState.Normal;

				PopupToolBase popupTool = this.PopupTool;

				if ( popupTool != null )
				{
					switch ( popupTool.DropDownArrowStyleResolved )
					{
						case DropDownArrowStyle.None:
						case DropDownArrowStyle.Standard:
							{
								if ( popupTool.IsOpen || popupTool.IsOpening )
									state |= UIElementButtonState.DroppedDown;
							}
							break;

						case DropDownArrowStyle.Segmented:
						case DropDownArrowStyle.SegmentedStateButton:
							break;
					}

                    if (popupTool.DrawAsActive || popupTool.IsOpen || popupTool.IsOpening)
						state |= UIElementButtonState.MouseOver;
				}

				return state;
			}
		}

		#endregion ButtonState

        #region ClipSelfInternal

        /// <summary>
        /// Gets a bool indicating whether the element should clip the area occupied by its child elements when it paints
        /// </summary>
        internal bool ClipSelfInternal
        {
            get
            {
                return this.ClipSelf;
            }
        }
        #endregion //ClipSelfInternal

        #region IsMouseOver

        internal bool IsMouseOver
        {
            get
            {
                return this.isMouseOver;
            }
        }

        #endregion // IsMouseOver

        #region IsInButtonGroup
        private bool IsInButtonGroup
        {
            get
            {
                RibbonButtonGroupUIElement buttonGroup = this.GetRibbonButtonGroupUIElement();
                return buttonGroup != null;
            }
        }
        #endregion // IsInButtonGroup

        #region ShouldDrawRoundedBorders
        /// <summary>
        /// checkSegmentedStyle false lets segmented tools be judged by their state; true leaves the
        /// state test to non-segmented tools only, so a segmented tool gets rounded borders here
        /// only as a PopupRibbonGroupTool.
        /// </summary>
        private bool ShouldDrawRoundedBorders( bool checkSegmentedStyle )
        {
            ToolBase tool = this.Tool;
            if ( tool == null )
                return false;

            if ( this.Tool.ButtonStyle == UIElementButtonStyle.Office2013Button )
                return false;

            bool isWindowsVistaToolbarButton = this.Tool.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton;
            bool isOffice2007RibbonButton = this.Tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton;
            bool isScenicRibbonButton = this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;
            bool isOffice2010Button = this.Tool.ButtonStyle == UIElementButtonStyle.Office2010Button;

            if ( !isOffice2007RibbonButton &&
                !isScenicRibbonButton &&
                !isOffice2010Button &&
                !isWindowsVistaToolbarButton )
                return false;

            if ( ( isScenicRibbonButton || isOffice2010Button ) && Utilities.IsHighContrast == true )
                return false;

            // A tool on the main menu bar is drawn like a normal flat button.
            if ( isWindowsVistaToolbarButton && tool.IsOnMainMenuBar )
                return false;

            PopupToolBase popupTool = this.Tool.PopupTool;
            if ( popupTool == null )
                return false;

            // If the checkSegmentedStyle parameter is false, don't check the drop down arrow style.
            if ( !checkSegmentedStyle || !this.PopupTool.IsSegmentedDropDownArrowStyle )
            {
                UIElementButtonState buttonState = this.ButtonState;

                // && binds tighter than ||, so this reads as (active and dropped down) or
                // hot-tracked. ButtonState adds MouseOver while the popup is open or opening, so
                // an open popup always qualifies.
                if (popupTool.DrawAsActive && (buttonState & UIElementButtonState.DroppedDown) != 0 ||
					(buttonState & UIElementButtonState.MouseOver) != 0)
                {
                    return true;
                }
            }

            if ( popupTool is PopupRibbonGroupTool )
                return true;

            return false;
        }
        #endregion // ShouldDrawRoundedBorders

        #region ShouldDrawGroupButtonSeparators
        internal bool ShouldDrawGroupButtonSeparators
		{
			get
			{
				PopupToolBase popupTool = this.PopupTool;

				if ( popupTool == null )
					return false;

				switch ( popupTool.ButtonStyle )
				{
					// Show separators for the ribbon button styles
					// 
					case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.ScenicRibbonButton: 
                    case UIElementButtonStyle.Office2010Button: 
                    case UIElementButtonStyle.Office2013Button:
						break;

					default:
						return false;
				}

				if ( !this.IsInButtonGroup )
					return false;

				// Separators are drawn only in the plain state; Indeterminate is masked out so it
				// alone does not hide them.
				if ( ( this.ButtonState & ~UIElementButtonState.Indeterminate ) != UIElementButtonState.Normal )
					return false;

				return true;
			}
		} 
        #endregion // ShouldDrawGroupButtonSeparators

		#endregion Properties
		#region Methods

		#region ForwardOnMouseDown

		/// <summary>
		/// Exposes the OnMouseDown method.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		internal bool ForwardOnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return this.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
        #endregion // ForwardOnMouseDown

		#endregion Methods

		/// <summary>
		/// Rounded corners apply only when ShouldDrawRoundedBorders(false) allows them. A tool
		/// outside a button group rounds every corner, or only the left side for a segmented Scenic
		/// ribbon button, where the arrow segment holds the right side. Inside a group only the
		/// outer edges of the group are rounded.
		/// </summary>
		private Corners CalculateRoundCorners()
		{
			if ( this.ShouldDrawRoundedBorders( false ) == false )
				return Corners.None;

			PopupToolBase popupTool = this.PopupTool;

			// See what rounded corners are needed.
			Corners corners = Corners.None;

			bool firstButtonInGroup = false;
			bool lastButtonInGroup = false;

			RibbonButtonGroupUIElement buttonGroup = this.GetRibbonButtonGroupUIElement();
			if ( buttonGroup == null )
			{
				// If this is a segmented dropdown arrow style, only the left side is rounded.
				if ( popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton && popupTool.IsSegmentedDropDownArrowStyle )
					corners = ( Corners.TopLeft | Corners.BottomLeft );
				else
					corners = Corners.All;
			}
			else
			{
				corners = Corners.None;
				firstButtonInGroup = this.Rect.Left == buttonGroup.Rect.Left;
                if (firstButtonInGroup)
                    corners |= Corners.TopLeft | Corners.BottomLeft;

                lastButtonInGroup = this.Rect.Right == buttonGroup.Rect.Right;
                // popupTool cannot be null here, since ShouldDrawRoundedBorders returns false
                // without it, so only the position in the group decides the right corners.
                if ( lastButtonInGroup )
					corners |= Corners.TopRight | Corners.BottomRight;
			}

			return corners;
		}

		/// <summary>
		/// Opens the popup under this element. While customizing only PopupMenuTool instances may
		/// drop down; otherwise the tool must become the active tool first, and if activation is
		/// refused nothing opens. Both the hosting control and the dropdown owner must be live,
		/// undisposed controls.
		/// </summary>
		private void DropDownPopupMenu( bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown )
		{
			PopupToolBase popupTool = this.PopupTool;

			if ( null == popupTool )
				return;

			if ( null == this.ToolbarsManager )
                return;

            // Only allow the popup to dropdown while customizing if this
            // is a popupMenuTool
            if (this.ToolbarsManager.Customizing == true)
            {
                if ( (this.Tool is PopupMenuTool) == false )
                    return;
            }
            else
            {
                if ( this.ToolbarsManager.ActiveTool != this.Tool )
                    this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );

                // if we still don't have the active tool then blow off
                //
                if (this.ToolbarsManager.ActiveTool != this.Tool)
                    return;
            }

            // Instruct the tool to attach itself to its underlying Tool instance (if any)
            // so that its dynamic state (e.g. visible, enabled) is reflected
            //
            this.Tool.AttachToUnderlyingTool ();

			Control control = null;
			control = popupTool.GetDropDownOwner(this);

			Control c = this.Control;
			if ( c == null || c.IsDisposed || c.Disposing )
				return;

			if ( control == null || control.IsDisposed || control.Disposing )
				return;

			// The exclusion rectangle is in screen coordinates; with OverlapMenuBorders it is
			// shrunk by one pixel on the axis facing the menu so the menu border can sit over the
			// tool border.
			Rectangle menuBorderRect = c.RectangleToScreen( this.Rect );

			if (this.PopupTool.OverlapMenuBorders)
				menuBorderRect = PopupToolUIElement.GetMenuDropDownExclusionRect(menuBorderRect, this.GetMenuDropDownPosition());

			popupTool.DropDown(control, 
				this.GetMenuDropDownPoint(), 
				menuBorderRect, 
				this.GetMenuDropDownPosition(), 
				delay, 
				closeIfAlreadyOpen, 
				this.ToolbarsManager.RightAlignedMenusResolved, 
				autocloseDropdown, 
				null);
		}


        // This method is used in the DropDownPopupMenu method as well as in the PositionChildElements method
		internal static Rectangle GetMenuDropDownExclusionRect( Rectangle rect, DropDownPosition dropdownPosition )
		{
			// Placement below (or above) shrinks the height by one pixel on each side, e.g. a 40x22 rect becomes
			// 40x20; left or right placement shrinks the width instead.
			if ( dropdownPosition == DropDownPosition.BelowExclusionRect )
				return Rectangle.Inflate( rect, 0, -1 );

			return Rectangle.Inflate( rect, -1, 0 );
		}

		private Point GetMenuDropDownPoint()
		{
			Control control = this.Control;
			if ( control != null && !control.IsDisposed && !control.Disposing )
			{
				bool menuBordersOverlapped = this.PopupTool.OverlapMenuBorders;

				Point point;

				if ( this.PopupTool is TaskPaneToolbarMenuTool )
				{
					// The task pane menu is aligned with the right side of the element.
					if ( menuBordersOverlapped == false )
					{
						// A task pane menu is right-aligned to the element, so its left edge is
						// the element's right edge minus the menu's required width. With
						// overlapped borders it starts one pixel higher to share the bottom border
						// line.
						return control.PointToScreen( new Point( 
							this.Rect.Right - this.PopupTool.MenuAgent.CalculateRequiredDropDownSize().Width,
							this.Rect.Bottom ) );
					}
					else
					{
						return control.PointToScreen( new Point(
							this.Rect.Right - this.PopupTool.MenuAgent.CalculateRequiredDropDownSize().Width, 
							this.Rect.Bottom - 1 ) );
					}
				}
				else
				{
					point = this.PopupTool.GetDropDownPoint( this.Rect );
					return control.PointToScreen( point );
				}
			}

			// Returned when the control is gone; callers still pass it through as the dropdown
			// point.
			return Point.Empty;
		}

		/// <summary>
		/// Vertically arranged tools drop their menu to the side, on the left when menus are
		/// right-aligned; all others drop below, or above when there is no room.
		/// </summary>
		private DropDownPosition GetMenuDropDownPosition()
		{
			// Determines whether we will use the above/below placement
			// or left/right placement.
			if ( this.Tool.IsArrangedVertically )
			{
				bool popUpAlignRight = this.ToolbarsManager.RightAlignedMenusResolved; 

				if ( popUpAlignRight )
					return DropDownPosition.LeftOfExclusionRect;

				return DropDownPosition.RightOfExclusionRect;
			}

			return DropDownPosition.BelowExclusionRect;
		}

		/// <summary>
		/// Looks only at the parent and the grandparent for a ribbon button group; deeper ancestors
		/// are not searched.
		/// </summary>
		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement()
		{
            UIElement parentElement = this.Parent;

            RibbonButtonGroupUIElement ribbonButtonGroupUIElement = parentElement as RibbonButtonGroupUIElement;
			if ( ribbonButtonGroupUIElement != null )
				return ribbonButtonGroupUIElement;

            if ( parentElement == null )
                return null;

            parentElement = parentElement.Parent;

            return parentElement as RibbonButtonGroupUIElement;
		}

        /// <summary>
        /// Decides whether a click should close the open dropdown; the opening itself happens in
        /// OnMouseDown. Runs only when the manager recorded a left button down on a menu item, and
        /// clears that flag so one press is processed once even when OnClick, OnDoubleClick and
        /// OnMouseUp all arrive for it.
        /// </summary>
        private void DoClickProcessing()
        {
            if ( this.PopupTool == null )
                return;

            DateTime now = DateTime.Now;
            DateTime lastClick = this.lastClickProcessedTime;

            UltraToolbarsManager manager = this.ToolbarsManager;

            if ( manager == null )
                return;

            if ( manager.LeftButtonDownOnMenuItem == false )
                return;

            // reset it to false after we check it
            manager.LeftButtonDownOnMenuItem = false;

            // The finally block stamps the processing time and clears mouseDownSinceLastClick on
            // every path past this point, including the early return for a too-fast click, so the
            // next click measures from here.
            try
            {
                // If we didn't get a genuine mouse down then ignore clicks that come too fast.
                //
                if ( mouseDownSinceLastClick == false )
                {
                    // Without a real mouse down since the last processed click, a click arriving
                    // within the system double-click time (for example 300 ms after the previous
                    // one when DoubleClickTime is 500) is dropped as a repeat.
                    TimeSpan delayBetweenClicks = now.Subtract(lastClick);

                    if (delayBetweenClicks.TotalMilliseconds < SystemInformation.DoubleClickTime)
                        return;
                }

                if (this.Tool.OwnerIsToolbarInternal == true)
                {
                    // ignoreNextClick is set by OnMouseDown when that same press opened or closed
                    // the popup; skipping the close here keeps the press from undoing its own
                    // action.
                    if (this.ignoreNextClick == false && 
						this.PopupTool.IsOpen && 
						( this.Tool.OwningToolbarInternal.Equals( this.ToolbarsManager.ToolbarWithCapture ) ||
						  this.Tool.OwningToolbarInternal.ToolbarType == ToolbarType.Popup ) )
                    {
                        this.PopupTool.MenuAgent.CloseDropDown( false );                        
                    }
                }
				// Let the Ribbon group deal with it if it has the capture.
				else if( this.Tool.OwnerIsRibbonGroup && 
					this.ignoreNextClick == false && this.PopupTool.IsOpen && 
					this.Tool.OwningRibbonGroup.Equals( this.ToolbarsManager.RibbonGroupWithCapture ) )
				{
					this.PopupTool.MenuAgent.CloseDropDown( false );
				}
            }
            finally
            {
                this.lastClickProcessedTime = DateTime.Now;
                this.mouseDownSinceLastClick = false;
            }

            // Cleared only after a click has passed the guards above; an early return leaves it
            // set for the next click.
            this.ignoreNextClick = false;
        }
	}

	#endregion PopupToolUIElement Class
}
