/*
 * Draws and drives one toolbar or ribbon button bound to a single tool. The border, border style,
 * button state, clipping and corner getters read the tool, its popup tool, the owning toolbars
 * manager and any enclosing ribbon button group, and use them to choose the look for each button
 * style. Painting runs through DrawBackColor, DrawBorders, DrawImageBackground and DrawForeground,
 * while InitAppearance adjusts the appearance before handing it to the tool's ResolveAppearance.
 * Mouse up and ButtonClick both end in DoClickProcessing, which shares the mouseDownSinceLastClick
 * flag and lastClickProcessedTime with OnMouseDown to drop repeated clicks that arrive within the
 * double-click time when no mouse press came in between. For large ribbon tools,
 * PositionChildElements splits the button into an image area and up to two lazily created caption
 * line elements.
 */
#region Using directives

using Infragistics.Win.Notifications;
using Infragistics.Shared;
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for toolbar buttons
	/// </summary>
	public class ButtonToolUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Set at the start of OnMouseDown and cleared in the finally block of DoClickProcessing;
		/// while it is true the double-click-time duplicate check is skipped, so a click that
		/// follows a real mouse press is never filtered as a repeat.
		/// </summary>
		private bool mouseDownSinceLastClick = false;
		/// <summary>
		/// Stamped in the finally block of DoClickProcessing whenever a call gets past its
		/// left-button and manager checks. Starting at DateTime.MinValue makes the first measured
		/// gap enormous, so the first click always passes the duplicate filter.
		/// </summary>
		private DateTime lastClickProcessedTime = DateTime.MinValue;
		/// <summary>
		/// Created on first use by TextElementLine1 and TextElementLine2; these hold the first and
		/// second caption lines when PositionChildElements lays out a large ribbon button's text
		/// itself instead of letting the base place it.
		/// </summary>
		private Infragistics.Win.TextUIElement textElementLine1;
		private Infragistics.Win.TextUIElement textElementLine2;

		/// <summary>
		/// Assigned only through InitializeElement. ButtonStyle and ToolbarsManager read straight
		/// through it, so those members, and everything that calls them, need a tool to be
		/// assigned.
		/// </summary>
		private ToolBase tool = null;

		/// <summary>
		/// Hands the button type to the base element, then binds the tool through
		/// InitializeElement, which also makes the tool the element's primary context.
		/// </summary>
		internal ButtonToolUIElement( UIElement parent, ToolBase tool, Infragistics.Win.UIElementButtonType buttonType)
			:
			base( parent, buttonType )
		{			
			this.InitializeElement( tool );			
		}
 
		/// <summary>
		/// Narrows the sides drawn when the tool's popup shows a drop-down arrow that is either
		/// open or not segmented, so that the button's border lines up with its parent element's
		/// border. A system menu tool gets no sides, and every other case falls back to the base
		/// sides.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
                if (this.tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool)
                    return (Border3DSide)0;

                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (mgr != null &&
                    this.tool != null)
                {
                    // A popup tool only affects the sides when it shows a drop-down arrow; without
                    // an arrow, or when the arrow is segmented and the popup is closed, the base
                    // sides apply.
                    PopupToolBase popupTool = this.tool.PopupTool;

                    if (popupTool != null && popupTool.DisplayDropDownArrow)
                    {
                        if (popupTool.IsOpen || !popupTool.DisplayDropDownArrowSegmented)
                        {
                            switch (this.ButtonStyle)
                            {
                                case UIElementButtonStyle.Office2007RibbonButton:
                                case UIElementButtonStyle.ScenicRibbonButton:
                                case UIElementButtonStyle.Office2010RibbonButton:
                                    // Masking with the four edge flags keeps only Top, Bottom,
                                    // Right and Left from the parent's sides and drops Middle if
                                    // the parent value carries it.
                                    return this.Parent.BorderSides & (Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Right | Border3DSide.Left);

                                case UIElementButtonStyle.Office2013RibbonButton:
                                    // Office2013 ribbon buttons copy the parent's sides exactly,
                                    // with no mask applied.
                                    return this.Parent.BorderSides;

                                default:
                                    // For the other styles, non-Office2000 managers take the
                                    // parent's sides without the Right edge, while Office2000
                                    // takes all of the parent's sides.
                                    if (mgr.IsNonOffice2000Style)
                                        return this.Parent.BorderSides & (Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Left);
                                    else
                                        return this.Parent.BorderSides;
                            }
                        }
                    }
                }

                return base.BorderSides;
			}
		}
		
		/// <summary>
		/// The checks run in priority order. A missing manager gives Default, a system menu tool
		/// gives None, and a system action tool on a toolbar gives Raised. A Scenic ribbon manager
		/// under high contrast gives Solid. An open popup gives the parent's style for
		/// non-Office2000 managers and InsetSoft for Office2000. Everything else, including a null
		/// tool, uses the base style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (this.tool != null)
				{
                    UltraToolbarsManager mgr = this.ToolbarsManager;

                    if (mgr == null)
                        return UIElementBorderStyle.Default;

					if (this.tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool)
						return UIElementBorderStyle.None;

                    // Only system action tools whose owner is a toolbar get the raised border; the
                    // same tool type under another owner continues through the checks that follow.
                    if (this.tool is Infragistics.Win.UltraWinToolbars.SystemActionTool && this.tool.OwnerIsToolbarInternal)
                        return Infragistics.Win.UIElementBorderStyle.Raised;

                    if (mgr.StyleResolved == ToolbarStyle.ScenicRibbon
                        && Infragistics.Win.Utilities.IsHighContrast)
                        return UIElementBorderStyle.Solid;

					PopupToolBase popupTool = this.tool.PopupTool;

                    // When the popup is open, the non-Office2000 branch borrows the parent's
                    // border style so that this button and its parent element draw with the same
                    // border.
                    if (popupTool != null && popupTool.IsOpen)
                    {
                        if (mgr.IsNonOffice2000Style)
                            return this.Parent.BorderStyle;
                        else
                            return UIElementBorderStyle.InsetSoft;
                    }
				}

				return base.BorderStyle;
			}
		}

		/// <summary>
		/// Always returns true, whether or not DoClickProcessing accepted the click. Passing a null
		/// MouseEventArgs makes DoClickProcessing skip its base mouse-up step, but it still
		/// requires the left-button flag, runs the duplicate filter and fires the tool click.
		/// </summary>
		protected override bool ButtonClick()
		{
			// by default forward this call on to the tool's OnToolClick
			//
			DoClickProcessing( null );
	
			return true;
		}

		/// <summary>
		/// System menu tools drop Pressed, HotTracked and Chevron. OfficeXP toolbar buttons use the
		/// base state unchanged, and an open or active popup adds HotTracked. Otherwise HotTracked
		/// follows the tool's DrawAsActive rather than the mouse position the base recorded.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				if (this.tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool)
					return base.ButtonState & ~(UIElementButtonState.Pressed | UIElementButtonState.HotTracked | UIElementButtonState.Chevron);

                if (this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton)
                    return base.ButtonState;
				
				PopupToolBase popupTool = this.tool.PopupTool;
				
				if ( popupTool != null )
				{
					// An open or active popup forces the hot-tracked look on this button, whatever
					// the tool's own activity.
					if ( popupTool.IsOpen ||
						popupTool.DrawAsActive )
						
						return base.ButtonState | UIElementButtonState.HotTracked;
				}

				// Tool activity drives hot tracking. An active tool gains HotTracked, and an
				// inactive one has it stripped before the getter returns.
				bool isActive = this.Tool.DrawAsActive;
					
				if ( isActive)
				{
                    // The && terms bind tighter than ||, so HotTracked is added when the style is
                    // none of the four ribbon styles, or when the base state lacks Pressed. A
                    // pressed ribbon button skips this and returns its base state as it is.
                    if (this.tool.ButtonStyle != UIElementButtonStyle.Office2007RibbonButton &&
                        this.tool.ButtonStyle != UIElementButtonStyle.Office2013RibbonButton &&
                        this.tool.ButtonStyle != UIElementButtonStyle.ScenicRibbonButton &&
                        this.tool.ButtonStyle != UIElementButtonStyle.Office2010RibbonButton ||
						((base.ButtonState & UIElementButtonState.Pressed) != UIElementButtonState.Pressed))
					{
						return base.ButtonState | UIElementButtonState.HotTracked;
					}
				}
				else
				{
					if ( this.IsMouseOver && ! this.tool.EnabledResolved )
					{
						// remove the MouseOver flag because otherwise when using, say, Office2K style,
						// it will render in the disabled tool as outset w/ a shadow.
						//
						this.buttonStateValue ^= UIElementButtonState.HotTracked;
					}
				}

                // Inactive tools always lose HotTracked here, so a button under the mouse whose
                // tool the manager has not activated does not draw as hot.
                if ( isActive == false )
                    return base.ButtonState & ~UIElementButtonState.HotTracked;

                return base.ButtonState;
			}

			set
			{
				base.ButtonState = value;
			}
		}

		/// <summary>
		/// Because the style comes from the tool, every style branch in this class follows the
		/// tool's setting and not a value stored on the element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.tool.ButtonStyle;
			}
		}

        /// <summary>
        /// Any rounded corner turns on self-clipping, so painting stays inside the rounded shape
        /// that Region reports. Square buttons keep the base rule.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                Corners corners = this.CalculateRoundCorners();

                if (corners != Corners.None)
                    return true;

                return base.ClipSelf;
            }
        }

		/// <summary>
		/// Paints in stages. First a popup pass may paint its own fill and return, or suppress the
		/// base fill. Then comes the base fill, followed by the style overlays: an Office2007 glow,
		/// a Scenic shadow for checked buttons and an Office2010 glow. A system menu tool returns
		/// before any painting.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			ToolBase							tool		= this.tool;
			// The popup here is the tool itself cast to PopupToolBase, not tool.PopupTool as in
			// the other members, so this pass runs only when the bound tool is a popup tool.
			Infragistics.Win.UltraWinToolbars.PopupToolBase popupTool	= tool as Infragistics.Win.UltraWinToolbars.PopupToolBase;

			// If it's a SystemMenuTool we don't need to do any drawing.
			//			
			if ( tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool )
				return;

            // Cleared only in the large-ribbon and Office2013 popup branch, when the fill has
            // already been painted over the whole popup element or is left to the ribbon button
            // group.
            bool callBaseDrawBackColor = true;

			Rectangle rect = this.Rect;

			if ( popupTool != null )
			{
                if (this.ButtonStyle == Infragistics.Win.UIElementButtonStyle.WindowsVistaToolbarButton)
                {
                    // parentElement is the base field holding this element's parent. The Vista
                    // overlay path runs only when that parent is the popup tool's element, and it
                    // returns before the base fill and both glow passes.
                    PopupToolUIElement popupToolElement = parentElement as PopupToolUIElement;
                    if (popupToolElement != null)
                    {
                        // draw regular back color
                        drawParams.DrawBackColor(drawParams.InvalidRect);

                        bool isOpen = popupTool.IsOpen || popupTool.IsOpening;
                        // The main button counts as hovered only while the popup is neither open
                        // nor opening, so an open popup keeps the arrow side highlighted.
                        bool isMouseOverMainButton = isOpen == false && this.IsMouseOver;
                        bool isPopupToolButtonChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;

                        // over the arrow portion if not over the main button
                        if (popupTool.IsSegmentedDropDownArrowStyle && isOpen == false &&
                            popupTool.DrawAsActive && popupToolElement.IsMouseOver && !isMouseOverMainButton &&
                            isPopupToolButtonChecked == false && !this.IsMouseDown && this.Enabled)
                        {
                            DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams, true /* isActive */, this.IsMouseDown /*isButtonPressed*/,
                                popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton, isPopupToolButtonChecked, popupToolElement.IsMouseOver);

                            // draw the segmented dropdown arrow overlay
                            using (Brush brush = new SolidBrush(WindowsVistaColorTable.Colors.SplitButtonExtraHightlightOverlayColor))
                            {
                                // The extra highlight covers only the upper half of this element.
                                // For a rect 23 pixels high, integer division gives an 11-pixel
                                // band.
                                Rectangle extraHighlightBounds = this.Rect;
                                extraHighlightBounds.Height /= 2;
                                drawParams.Graphics.FillRectangle(brush, extraHighlightBounds);
                            }
                        }

                        return;
                    }
                }
                else if (tool.ButtonStyle != Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton &&
                    tool.ButtonStyle != Infragistics.Win.UIElementButtonStyle.Office2013RibbonButton &&
                    tool.ButtonStyle != Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton &&
                    tool.ButtonStyle != Infragistics.Win.UIElementButtonStyle.Office2010RibbonButton)
                {
                    // For non-ribbon styles, a popup button is filled only while the tool is
                    // pressed or the mouse is down over it. It is never filled while its popup is
                    // open; otherwise it returns with no fill and no overlays.
                    if (!tool.IsPressed && !this.IsMouseDownAndOver)
                        return;

                    if (popupTool.IsOpen)
                        return;
                }
                else
                {
                    PopupToolUIElement popupToolElement = parentElement as PopupToolUIElement;
                    if (popupTool != null && popupToolElement != null)
                    {
                        // Only large ribbon tools and Office2013 ribbon buttons take this path.
                        // Small popup buttons in the other ribbon styles keep the normal base
                        // fill.
                        if (tool.IsLargeRibbonTool || this.ButtonStyle == UIElementButtonStyle.Office2013RibbonButton)
                        {
                            bool isMouseDownAndLargeRibbonTool = this.IsMouseDown;
                            bool isPopupToolButtonChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;

                            // When the parent reports a hot-tracked segmented Office2013 button,
                            // the base fill is skipped unless this is a checked state button or
                            // the mouse is over this element itself.
                            if (popupToolElement.IsHotTrackedSegmentedOffice2013RibbonButton())
                            {
                                // leave the drawing to the ribbon button group
                                if (!isPopupToolButtonChecked && !this.IsMouseOver)
                                    callBaseDrawBackColor = false;
                            }
                            else
                            if ((isPopupToolButtonChecked || isMouseDownAndLargeRibbonTool))
                            {
                                // if user pressing on SegmentedStateButton button, fill in the complete area of the outer parent with onMouseDown look and feel
                                rect = popupToolElement.Rect;
                                // The fill rect grows to cover the whole popup element. This
                                // enlarged rect is also the one the Office2007 and Office2010 glow
                                // passes use further down.
                                drawParams.DrawBackColor(ref drawParams.AppearanceData, /*backColorRect*/rect, drawParams.InvalidRect, this.Enabled);
                                callBaseDrawBackColor = false;
                            }
                        }
                    }
                }
			}

			if ( callBaseDrawBackColor )
				base.DrawBackColor( ref drawParams );

            // The glow needs a fully opaque back colour, alpha 255. It is drawn only on an enabled
            // Office2007 ribbon button that is outside any button group, and never under high
            // contrast.
            if ( drawParams.AppearanceData.BackColor.A == 255 && 
                 this.tool.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton &&
				 this.tool.EnabledResolved &&
				 this.IsInButtonGroup == false &&
                (Infragistics.Win.Utilities.IsHighContrast == false) )
			{
				Color glowColor = Color.Empty;

				// Mouse down and over wins first. An unpressed button glows when it is active,
				// hovered or mouse-down, and a pressed button takes the checked glow, the
				// highlighted one while hovered. Color.Empty means no glow.
				if (this.IsMouseDownAndOver )
					glowColor = Infragistics.Win.Office2007ColorTable.Colors.ButtonPressedGlow;

				else if (!this.IsPressed)
				{
					if (this.tool.DrawAsActive || this.IsMouseOver || this.IsMouseDown)
						glowColor = Infragistics.Win.Office2007ColorTable.Colors.ButtonHighlightGlow;
				}
				else if ( this.IsPressed )
				{
					if( this.IsMouseOver )
						glowColor = Infragistics.Win.Office2007ColorTable.Colors.ButtonHighlightCheckedGlow;
					else
						glowColor = Infragistics.Win.Office2007ColorTable.Colors.ButtonCheckedGlow;
				}

				if ( glowColor.IsEmpty == false )
					DrawUtility.DrawGlowGradient(rect, GlowOrientation.Top, drawParams.Graphics, 
						glowColor, ToolBase.OuterGlowColor, 50, 0, 100 );
			}

			// Special case for dropped State Buttons in ScenicRibbon.
			//
            if (this.tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
			{
				// the scenic ribbon style state buttons get an additional shadow 
				// at the bottom of the button - i.e. it looks like it's dropped - 
				// when checked. normally a chevron popup like the Options tool
				// would appear occur 'dropped' since it is followed by a popup.
				// however when there is no drop down, it looks strange so we'll 
				// draw the shadow
				//
				bool isChecked = false;
				// A state button counts as checked only in the Button display style, and a popup
				// tool counts only while its popup is closed.
				StateButtonTool stateTool = tool as Infragistics.Win.UltraWinToolbars.StateButtonTool;

				if ( stateTool != null )
				{
					isChecked = stateTool.Checked && stateTool.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Button;
				}
				else if ( popupTool != null )
				{
					isChecked = popupTool.Checked && popupTool.IsOpen == false;
				}

				if ( isChecked )
				{
					// Uses this.Rect, not the possibly enlarged fill rect, so the shadow stays
					// within this element even when the fill covered the popup element.
					DrawScenicRibbonPressedShadow( ref drawParams, this.Rect );
				}
			}

            // The conditions match the Office2007 glow, but only unpressed buttons glow. Large
            // ribbon tools pass a different gradient argument from small ones.
            if (drawParams.AppearanceData.BackColor.A == 255 &&
				this.tool.ButtonStyle == UIElementButtonStyle.Office2010RibbonButton &&
				this.tool.EnabledResolved &&
				this.IsInButtonGroup == false &&
                (Infragistics.Win.Utilities.IsHighContrast == false) )
			{
				Color glowColor = Color.Empty;

				if ( !this.IsPressed )
				{
					if ( this.tool.DrawAsActive || this.IsMouseOver || this.IsMouseDown)
						glowColor = Infragistics.Win.Office2010ColorTable.Colors.ButtonHighlightGlow;
				}

				if ( glowColor.IsEmpty == false )
				{
					if (this.Tool.IsLargeRibbonTool)
						DrawUtility.DrawGlowGradient(rect, GlowOrientation.Top, drawParams.Graphics, 
							glowColor, Color.Transparent, 19, 55, 100 );
					else
						DrawUtility.DrawGlowGradient(rect, GlowOrientation.Top, drawParams.Graphics, 
							glowColor, Color.Transparent, 70, 55, 100 );
				}
			}
		}

		/// <summary>
		/// Picks one of three paths. Vista toolbar buttons draw rounded borders when wanted and
		/// stop. Ribbon styles draw rounded borders and group separators and stop; this always
		/// holds for Office2007, and for the other three only outside high contrast. All other
		/// cases go to the open-popup or base border path.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
            // If it's a SystemMenuTool we don't need to do any drawing
            //
            if (this.tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool)
                return;

            PopupToolBase popupTool = this.tool.PopupTool;
            bool drawRibbonBorders = false;

            switch (this.ButtonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                    drawRibbonBorders = true;
                    break;

                case UIElementButtonStyle.Office2010RibbonButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2013RibbonButton:
                    // Under high contrast, Office2010, Scenic and Office2013 buttons fall through
                    // to the ordinary border path below.
                    drawRibbonBorders = Infragistics.Win.Utilities.IsHighContrast == false;
                    break;

                case UIElementButtonStyle.WindowsVistaToolbarButton:
                    if (this.ShouldDrawRoundedBorders)
                    {
                        Corners roundCorners = this.CalculateRoundCorners();
                        DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams, roundCorners);
                    }
                    // Vista buttons return here even when no rounded border is drawn, so
                    // DrawBorders never gives them the base border.
                    return;
            }

            if (drawRibbonBorders)
            {
                if (this.ShouldDrawRoundedBorders)
                {
                    // Reads the overridden ButtonState, so that getter's hot-tracking rules decide
                    // which border look each ribbon renderer draws.
                    UIElementButtonState state = this.ButtonState;
                    Corners roundCorners = this.CalculateRoundCorners();

                    if (this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton)
                    {
                        DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams, state, roundCorners);
                    }
                    else if (this.ButtonStyle == Infragistics.Win.UIElementButtonStyle.Office2010RibbonButton)
                    {
                        DrawUtility.DrawOffice2010ButtonBorders(ref drawParams, state, this.tool.EnabledResolved, roundCorners);
                    }
                    else
                    {
                        DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, state, this.tool.EnabledResolved, roundCorners);
                        // A footer-toolbar button whose state value is zero gets a second pass in
                        // the plain button border colour, so it shows a border even at rest.
                        if ((state == 0) && (this.tool.Owner is ApplicationMenuFooterToolbar))
                        {
                            DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, roundCorners, Office2007ColorTable.Colors.ButtonBorderColor, Office2007ColorTable.Colors.ButtonBorderColor, Color.Transparent);
                        }
                    }
                }

                if (this.ShouldDrawGroupButtonSeparators)
                {
                    RibbonButtonGroupUIElement parentButtonGroupUIElement = this.GetRibbonButtonGroupUIElement();

                    if (parentButtonGroupUIElement != null)
                    {
                        // A button sits at the left or right end of its group when its edge
                        // matches the group element's edge exactly. An end button skips the
                        // separator on that side.
                        bool isLeft = this.Rect.Left == parentButtonGroupUIElement.Rect.Left;
                        bool isRight = this.Rect.Right == parentButtonGroupUIElement.Rect.Right;
                        Rectangle rectToDraw = this.RectInsideBorders;
                        Graphics graphics = drawParams.Graphics;

                        bool isScenic = this.Tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;
                        bool isOffice2010 = this.Tool.ButtonStyle == UIElementButtonStyle.Office2010RibbonButton;
                        bool isOffice2013 = this.Tool.ButtonStyle == UIElementButtonStyle.Office2013RibbonButton;

                        // A button that is not at the right end draws a dark line one pixel in
                        // from its inner right edge. For Scenic, 2010 and 2013 the line runs from
                        // two pixels below the top to three above the bottom, so an inner rect
                        // from 0 to 22 gives a line from 2 to 19. Office2007 uses one and two
                        // pixels, and the three newer styles add a light line one pixel further
                        // left.
                        if (!isRight)
                        {
                            Pen darkGroupSeparatorPen;
                            Point top;
                            Point bottom;
                            if (isScenic)
                            {
                                darkGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorDark);
                                top = new Point(rectToDraw.Right - 1, rectToDraw.Top + 2);
                                bottom = new Point(rectToDraw.Right - 1, rectToDraw.Bottom - 3);
                            }
                            else if (isOffice2010)
                            {
                                darkGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorDark);
                                top = new Point(rectToDraw.Right - 1, rectToDraw.Top + 2);
                                bottom = new Point(rectToDraw.Right - 1, rectToDraw.Bottom - 3);
                            }
                            else if (isOffice2013)
                            {
                                darkGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2013ColorTable.Colors.ButtonGroupSeparatorDark);
                                top = new Point(rectToDraw.Right - 1, rectToDraw.Top + 2);
                                bottom = new Point(rectToDraw.Right - 1, rectToDraw.Bottom - 3);
                            }
                            else
                            {
                                darkGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorDark);
                                top = new Point(rectToDraw.Right - 1, rectToDraw.Top + 1);
                                bottom = new Point(rectToDraw.Right - 1, rectToDraw.Bottom - 2);
                            }

                            graphics.DrawLine(darkGroupSeparatorPen, top, bottom);

                            if (isScenic)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);
                                Point secondLineTop = new Point(rectToDraw.Right - 2, rectToDraw.Top + 2);
                                Point secondLineBottom = new Point(rectToDraw.Right - 2, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, secondLineTop, secondLineBottom);
                            }
                            else if (isOffice2010)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);
                                Point secondLineTop = new Point(rectToDraw.Right - 2, rectToDraw.Top + 2);
                                Point secondLineBottom = new Point(rectToDraw.Right - 2, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, secondLineTop, secondLineBottom);
                            }
                            else if (isOffice2013)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2013ColorTable.Colors.ButtonGroupSeparatorLight);
                                Point secondLineTop = new Point(rectToDraw.Right - 2, rectToDraw.Top + 2);
                                Point secondLineBottom = new Point(rectToDraw.Right - 2, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, secondLineTop, secondLineBottom);
                            }
                        }

                        if (!isLeft)
                        {
                            // When the group holds only buttons, the light line on the left shifts
                            // one pixel inward, from Left to Left + 1.
                            bool onlyButtons = parentButtonGroupUIElement.HasOnlyButtons;
                            int onlyButtonsOffset = onlyButtons ? 1 : 0;
                            if (isScenic)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);
                                Point top = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Top + 2);
                                Point bottom = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, top, bottom);
                            }
                            else if (isOffice2010)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);
                                Point top = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Top + 2);
                                Point bottom = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, top, bottom);
                            }
                            else if (isOffice2013)
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2013ColorTable.Colors.ButtonGroupSeparatorLight);
                                Point top = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Top + 2);
                                Point bottom = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Bottom - 3);
                                graphics.DrawLine(lightGroupSeparatorPen, top, bottom);
                            }
                            else
                            {
                                Pen lightGroupSeparatorPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2007ColorTable.Colors.ButtonGroupSeparatorLight);

                                Point top = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Top + 1);
                                Point bottom = new Point(rectToDraw.Left + onlyButtonsOffset, rectToDraw.Bottom - 2);
                                graphics.DrawLine(lightGroupSeparatorPen, top, bottom);
                            }
                        }
                    }
                }

                // Ribbon styles stop here, so the base border never paints over the rounded
                // borders and separators.
                return;
            }

			// An open popup under a non-Office2000 manager calls drawParams.DrawBorders directly
			// instead of the base element's DrawBorders. An Office2000 manager, a missing manager
			// or a closed popup takes the base path.
			if ( popupTool != null && 
				 popupTool.IsOpen )
			{
				// get the ultra toolbars manager instance for this toolbarsmanager
				//
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				// if it's in an office2000 style let the base draw the border.
				//
				if ( toolbarsManager != null && toolbarsManager.IsNonOffice2000Style )
				{	
					drawParams.DrawBorders( );
					return;
				}
			}

			base.DrawBorders( ref drawParams );
		}

		/// <summary>
		/// Only tools without a popup get the base image background. System menu and system action
		/// tools draw none.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// If it's a SystemMenuTool we don't need to do any drawing.
			//			
			if ( tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool ||
                 tool is Infragistics.Win.UltraWinToolbars.SystemActionTool )
				return;

			if ( this.tool != null && this.tool.PopupTool != null )
				return;

			base.DrawImageBackground( ref drawParams );
		}

		/// <summary>
		/// The base foreground is painted first, so the customization selection rect and the
		/// insertion bar land on top of it. Popup tools stop right after the base foreground.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// If it's a SystemMenuTool we don't need to do any drawing.
			//			
			if ( tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool )
				return;

			base.DrawForeground( ref drawParams );

			if ( this.tool != null && this.tool.PopupTool != null )
				return;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// if something went wrong there just exit...
			//
			if ( toolbarsManager == null )
				return;

			// The selection rect is drawn only for the tool the manager reports as being
			// customized, while the insertion bar call is made for every non-popup tool.
			// OnAfterDraw issues the same two calls.
			if ( toolbarsManager.CustomizingTool( this.tool ) )
			{
				toolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.tool );
			}
	
			if( null != this.tool )
			{
				this.tool.DrawToolInsertionBar( this, ref drawParams );
			}
		}

		/// <summary>
		/// Returning false reports that no themed drawing took place, leaving rendering to this
		/// element's own background, border and foreground methods.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		/// <summary>
		/// Four steps run in order. First, the Office2000 pressed-look hatch for a held state
		/// button. Next, the ribbon popup adjustments, which choose the
		/// ResolveAppearanceRibbonButtonInfo and may set colours directly. Then the high-contrast
		/// border colours, and finally the tool's ResolveAppearance. After that, active non-ribbon
		/// buttons may get a darkened back colour.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraToolbarsManager mgr = this.ToolbarsManager;
            if (mgr == null)
                return;

			// Applies under Office2000 style to a state button held down while the mouse is away,
			// as long as the tool is not a system menu tool. Each value set here is removed from
			// requestedProps, so later resolution keeps it.
			if ( mgr.StyleResolved == ToolbarStyle.Office2000 &&
				 (this.tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool ) == false &&				 
				 this.IsStateButtonDown &&
				 this.IsMouseOver == false &&
				 this.IsMouseOver == false )
			{
				// make us look pressed when the toolbarmgr is in Office2000 style
				//
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2 = Color.White;
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~( AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );
			}
            
            // The state comes from the overridden ButtonState getter, so the hot-tracking rules
            // there carry into the info built below.
            UIElementButtonState state = this.ButtonState;
			bool isActive = tool.DrawAsActive;
			object info = null;

            switch (this.ButtonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2010RibbonButton:
                case UIElementButtonStyle.Office2013RibbonButton:
                    // A ribbon button held down while the mouse has moved off it counts as
                    // inactive, unless the popup branch below replaces isActive.
                    if (isActive && this.IsMouseDown && !this.IsMouseOver)
                        isActive = false;

                    PopupToolBase popupTool = this.tool != null ? this.tool.PopupTool : null;
                    PopupToolUIElement popupToolUIElement = this.parentElement as PopupToolUIElement;
                    if (popupTool != null && popupToolUIElement != null)
                    {
                        bool isPopupToolOpen = ( popupTool.IsOpen || popupTool.IsOpening );
						bool popupToolIsActive = popupTool.DrawAsActive || isPopupToolOpen;
                        // For a popup button inside a popup element, activity comes from the popup
                        // being active, open or opening, and this replaces the tool's own value.
                        isActive = popupToolIsActive;
                        bool isMouseOverMainButton = isPopupToolOpen == false && this.IsMouseOver;
                        bool isMainButtonDown = this.IsMouseDown;
                        bool isPopupToolButtonChecked = popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && popupTool.Checked;

                        // over the arrow portion if not over the main button
                        bool isOverDropArea = popupTool.IsSegmentedDropDownArrowStyle &&
                            popupToolIsActive &&
                            ( popupToolUIElement.IsMouseOver || isPopupToolOpen ) &&
                            this.ButtonStyle != Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton &&
                            isMouseOverMainButton == false;

						// An open segmented Scenic popup always counts as over the drop area, even
						// though the Scenic style is left out of the hover test just above.
						if (isOverDropArea == false &&
							popupTool.IsOpen &&
							popupTool.IsSegmentedDropDownArrowStyle &&
							popupTool.ButtonStyle == Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton)
						{
							isOverDropArea = true;
						}

                        // Branch order decides the look. A checked segmented state button, except
                        // a Scenic one over the drop area, loses HotTracked unless its main part
                        // is hovered. Next, a pressed main button keeps its state, and the drop
                        // area gets a flat highlight. Failing those, the back colour goes
                        // transparent unless an Office2013 segmented hot track sits under the
                        // mouse on the main part.
                        if (isPopupToolButtonChecked &&
                            ( isOverDropArea == false ||
                              popupTool.ButtonStyle != Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton ))
                        {
                            // If the mouse is not over the button itself then the button is not hot tracked.
                            // This is just a segmented button that's in a checked state.
                            //
                            if (!isMouseOverMainButton)
                                state &= ~UIElementButtonState.HotTracked;

                            info = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, state);
                        }
                        else if (isMainButtonDown)
                        {
                            info = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, state);
                        }
                        else if (isOverDropArea)
                        {
                            // Each value is filled only if it was requested and has not been set
                            // already. Since the flag is known to be present, XOR clears it from
                            // requestedProps.
                            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                            {
                                UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;
                                // A PopupToolHighlightColor from the style overrides the built-in
                                // colour-table highlight for the drop area when it is not empty.
                                Color customColor = ultraToolbarsManager != null ? (Color)StyleUtils.GetCachedPropertyVal(ultraToolbarsManager, StyleUtils.CustomProperty.PopupToolHighlightColor, Color.Empty, Color.Empty, Color.Empty) : Color.Empty;

                                if (!customColor.IsEmpty)
                                    appearance.BackColor = customColor;
                                else if ( this.ButtonStyle == Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton)
                                    appearance.BackColor =Infragistics.Win.ScenicRibbonColorTable.Colors.ButtonHighlightLightenColor;
                                else if ( this.ButtonStyle == Infragistics.Win.UIElementButtonStyle.Office2010RibbonButton)
                                    appearance.BackColor = Office2010ColorTable.Colors.ButtonHighlightBorderInner;
                                else if ( this.ButtonStyle == UIElementButtonStyle.Office2013RibbonButton)
                                    appearance.BackColor = Office2013ColorTable.Colors.ButtonHighlightBorderInner;
                                else
                                    appearance.BackColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;

                                requestedProps ^= AppearancePropFlags.BackColor;
                            }

                            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                            {
                                appearance.BackGradientStyle = GradientStyle.None;
                                requestedProps ^= AppearancePropFlags.BackGradientStyle;
                            }

                            if ((requestedProps & AppearancePropFlags.BackHatchStyle) == AppearancePropFlags.BackHatchStyle &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackHatchStyle))
                            {
                                appearance.BackHatchStyle = BackHatchStyle.None;
                                requestedProps ^= AppearancePropFlags.BackHatchStyle;
                            }
                        }
                        else if (!popupToolUIElement.IsHotTrackedSegmentedOffice2013RibbonButton() ||
                            !isMouseOverMainButton )
                        {
                            if ((requestedProps & AppearancePropFlags.BackColorAlpha) == AppearancePropFlags.BackColorAlpha &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
                            {
                                appearance.BackColorAlpha = Alpha.Transparent;
                                requestedProps ^= AppearancePropFlags.BackColorAlpha;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            // Any path that built no info gets it here from the state, with HotTracked removed for
            // inactive tools. This covers non-ribbon styles and the ribbon branches that only
            // adjust colours.
            if ( info == null )
            {
                if ( ! isActive )
                {
				    state &= ~UIElementButtonState.HotTracked;
                }

                info = new ToolBase.ResolveAppearanceRibbonButtonInfo(this.ButtonType, state );
                
            }

            bool isMouseDownAndOver = this.IsMouseDownAndOver;
            bool toolIsPressed = this.tool.IsPressed;

            // For BorderColor, a pressed tool without the mouse down and over it gives
            // Transparent, mouse down and over gives ControlDark, and a hot-tracked button gives
            // HighlightText. BorderColor2 follows only the first two rules, and those two cannot
            // both hold.
            if (Utilities.IsHighContrast)
			{
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
					 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					if ( toolIsPressed && ! isMouseDownAndOver )
					{
						appearance.BorderColor = Color.Transparent;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					else if ( isMouseDownAndOver )
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					else if ( this.IsHotTracked )
					{
						appearance.BorderColor = SystemColors.HighlightText;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
				}

				if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != 0 &&
					 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
				{
					if ( toolIsPressed && ! isMouseDownAndOver )
					{
						appearance.BorderColor2 = Color.Transparent;
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}

					if ( isMouseDownAndOver )
					{
						appearance.BorderColor2 = SystemColors.ControlDark;
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
				}
			}

			// The pressed flag passed to the tool is true when the tool is pressed or the mouse is
			// down over this element. requestedProps now lists only the values that the earlier
			// steps left unset.
			tool.ResolveAppearance(false, ref appearance, ref requestedProps, isActive, toolIsPressed | isMouseDownAndOver, info);

			UIElementButtonStyle buttonStyle = this.Tool.ButtonStyle;

			bool applyExtraColorChange;

			// Ribbon and Vista styles are excluded from the darkening step that follows.
			switch (buttonStyle)
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010RibbonButton:
				case UIElementButtonStyle.Office2013RibbonButton:
					applyExtraColorChange = false;
					break;

				default:
					applyExtraColorChange = true;
					break;
			}

			// Darkening applies to active buttons in non-Office2000 styles in two cases: when the
			// mouse is down over the button, or when the mouse is over a pressed tool that has no
			// popup.
			if ( isActive && mgr.IsNonOffice2000Style &&
				 applyExtraColorChange &&
				 ( isMouseDownAndOver ||
				 ( this.IsMouseOver &&
				 toolIsPressed && this.tool.PopupTool == null ) ) )
			{
				// for non-office 2000, if the popup tool is open or if the mouse 
				// or if the mouse is down and over us then reset the color to 
				// darken the backcolor and/or make it pressed
				//
				if ( appearance.BackColor == XPItemColor.HighlightMouseOver ||
					 appearance.BackColor == XPItemColor.HighlightStateToolPressed )
				{
					appearance.BackColor = XPItemColor.HighlightMouseDown;
				}
				else
				{
                    if (mgr.StyleResolved != ToolbarStyle.VisualStudio2005)
					    appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 25 );
                    else
                        appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 30 );
				}
			}

            // For a quick access toolbar placed above the ribbon, BackColorAlpha is removed from
            // requestedProps after the tool has resolved the appearance.
            QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
            if (qat != null &&
                qat.Location == QuickAccessToolbarLocation.AboveRibbon)
            {
                requestedProps &= ~ ( AppearancePropFlags.BackColorAlpha );
            }
		}

		/// <summary>
		/// Tools on a toolbar that belongs to a task pane toolbar report false. All others,
		/// including an element with no tool, report true.
		/// </summary>
		protected override bool IsShadowImageSupported
		{
			get
			{
				// We don't want to adjust images for the TaskPaneToolbar.
				//
				if (null != this.tool && this.tool.OwnerIsToolbarInternal &&
					null != this.tool.OwningToolbarInternal.OwningTaskPaneToolbar)
				{
					return false;
				}

				return true;
			}
		}

		protected internal override void OnClick()
		{
			base.OnClick();
		}

		/// <summary>
		/// Double clicks on a disabled tool are swallowed here, while a null tool still reaches the
		/// base handler.
		/// </summary>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			if ( this.tool != null && this.tool.EnabledResolved == false )
				return;

			base.OnDoubleClick (adjustableArea);
		}

		/// <summary>
		/// Popup tools and a missing manager skip this pass. Otherwise it draws the customization
		/// selection rect and the insertion bar after the element itself has painted.
		/// </summary>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
            if (this.tool != null && this.tool.PopupTool != null)
                return;

			UltraToolbarsManager			toolbarsManager = this.ToolbarsManager;

			// if something went wrong there just exit...
			//
			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.CustomizingTool( this.tool ) )
			{
				toolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.tool );
			}
	
			if( null != this.tool )
			{
				this.tool.DrawToolInsertionBar( this, ref drawParams );
			}
		}

		/// <summary>
		/// For tools whose underlying tool is not a StateButtonTool, a state change dirties the
		/// parent's child elements, but only outside drawing. The argument passed is true only when
		/// the tool has a popup.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			if( !(this.tool.UnderlyingTool is Infragistics.Win.UltraWinToolbars.StateButtonTool) )
			{	
				// Mark the elements as dirty only if we are not drawing
				if ( !this.IsDrawing )
				{ 
					// We only need to dirty the child elements if this element has a popup
					this.Parent.DirtyChildElements(tool.PopupTool != null);
				}
			}
		}

		/// <summary>
		/// Marks a real mouse press before any early return, so presses during customization or on
		/// a disabled tool still disable the next duplicate check. After that it activates the
		/// tool, and for popups whose arrow is not segmented it forwards the press to a parent
		/// popup element instead of the base.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{	
			this.mouseDownSinceLastClick = true;

			// get the ultra toolbars manager instance for this toolbarsmanager
			// if it's null just exit
			//
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( toolbarsManager == null ||
				 toolbarsManager.Customizing )
				return true;

            if ( this.tool.EnabledResolved == false )
                return true;

			// make this the active tool
			//
			if (toolbarsManager.ActiveTool != this.tool )
				toolbarsManager.InternalSetActiveTool( this.tool, true, true, true );

            // With a non-segmented arrow the button and the arrow act as one target, so the parent
            // PopupToolUIElement handles the press. A parent of any other type falls through to
            // the base.
            if (this.tool.PopupTool != null &&
                this.tool.PopupTool.DisplayDropDownArrowSegmented == false)
            {
                if ( this.Parent is PopupToolUIElement )
                    return ((PopupToolUIElement)this.Parent).ForwardOnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		
		/// <summary>
		/// Popup tools go straight to the base. A disabled tool shows its tool tip and then returns
		/// without calling the base. An enabled tool shows its tip, becomes the active tool, and
		/// closes the owning toolbar's open quick-customize menu or its other open submenus before
		/// the base runs.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// get the ultra toolbars manager instance for this toolbarsmanager
			// if it's null just exit
			//
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( toolbarsManager == null ||
				 toolbarsManager.Customizing )
				return;

            if (this.tool != null && this.tool.PopupTool != null)
            {
                base.OnMouseEnter();
                return;
            }
            
			if ( this.tool != null )
				this.tool.DisplayToolTip();

			if ( this.tool != null )
			{			
				if ( this.tool.EnabledResolved )
				{
					toolbarsManager.InternalSetActiveTool( this.tool, true, false );
					ToolBase activeTool = toolbarsManager.ActiveTool;
					
					// InternalSetActiveTool may not take effect, so the active tool is read back.
					// If it is not this tool, submenus stay as they are and the base is skipped.
					if ( activeTool == null || !activeTool.Equals(this.tool) )
						return;

					// AllowToolbarCaptureRelease stays false while menus close and is restored in
					// the finally block, even if closing throws.
					toolbarsManager.AllowToolbarCaptureRelease = false;
					try
					{
						if ( this.tool.OwnerIsToolbarInternal )
						{
                            if (this.tool.OwningToolbarInternal.QuickCustomizeTool != null && this.tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen)
							{
								this.tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);
							}
							else
							{
								tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.tool, true );
							}
						}
					}
					finally
					{
						toolbarsManager.AllowToolbarCaptureRelease = true;
					}

				}
				else
					return;
			}

			base.OnMouseEnter();

		}

		/// <summary>
		/// Does nothing while the mouse is down. Otherwise it sets ImmediateToolTipDisplayMode,
		/// which OnMouseLeave clears again, and shows the tip itself only when no tool is active.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			if (this.IsMouseDown) return;

			UltraToolbarsManager mgr = this.ToolbarsManager;

			if (null == mgr)
				return;

			mgr.ImmediateToolTipDisplayMode = true;

			if (mgr.ActiveTool == null)
			{
				if (this.tool != null)
					this.tool.DisplayToolTip();
			}
		}

		/// <summary>
		/// During customization, and for popup tools, only the base runs. Otherwise it clears
		/// ForceDrawAsActive, hides the tool tip and leaves immediate tip mode. Disabled tools
		/// return before the base, and enabled tools that are still active, directly or through
		/// their underlying tool, are deactivated unless the owner holds capture.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.Customizing )
			{
				base.OnMouseLeave();
				return;
			}

			if ( this.tool != null && this.tool.PopupTool != null )
			{
				base.OnMouseLeave();
				return;
			}
		
			if ( tool != null )
				tool.ForceDrawAsActive = false;

			if ( this.tool != null )
			{
				this.tool.HideToolTip();

				toolbarsManager.ImmediateToolTipDisplayMode = false;

				if ( this.tool.EnabledResolved == false )
					return;
			}

			base.OnMouseLeave();

			if (null != this.tool && this.tool.EnabledResolved)
			{
				ToolBase activeTool = toolbarsManager.ActiveTool;
				if (activeTool == this.tool || activeTool == this.tool.UnderlyingTool)
					this.tool.DeactivateToolUnlessOwnerHasCapture();
			}
		}

		/// <summary>
		/// With no active tool, only the tool tip is shown and the base is not called. With an
		/// active tool, the tip and the base run only when that tool is this one.
		/// </summary>
		protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			// if something went wrong there just exit...
			//
			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.Customizing )
				return;
	
			ToolBase activeTool = toolbarsManager.ActiveTool;

			if ( activeTool == null )
			{
				if ( this.tool != null )
					this.tool.DisplayToolTip();
			}
			else
			{
				if ( !activeTool.Equals( this.tool ) )
					return;

				this.tool.DisplayToolTip();
				
				base.OnMouseMove(e);
			}
		}

		/// <summary>
		/// A release inside this element's rect goes through DoClickProcessing, which calls the
		/// base OnMouseUp itself. A release outside only runs the base, so no tool click fires.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// get the ultra toolbars manager instance for this toolbarsmanager
			// if it's null just exit
			//
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( toolbarsManager == null ||
				 toolbarsManager.Customizing )
				return true;

			if ( this.tool.EnabledResolved == false )
				return true;

			// only send the click message to the main element if we are in this element
			//
			if ( this.Rect.Contains( new Point( e.X, e.Y ) ) )
				return this.DoClickProcessing( e );
            else
                return base.OnMouseUp (e);
		}

		/// <summary>
		/// Custom layout applies only to large ribbon tools with no resolved drop-down arrow, an
		/// ImageAndTextUIElement descendant and cached caption info. The image element keeps the
		/// upper part and the caption takes the lower part as one or two centred lines. In every
		/// other case the base layout stands.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements ();

            // perform any positioning of child elements that are text
            //				
            ToolBase tool = this.tool;

            if (tool == null)
                return;

            bool isLargeRibbonTool = tool.IsLargeRibbonTool;

            if (false == isLargeRibbonTool)
                return;

            PopupToolBase popupTool = tool.PopupTool;

            if (popupTool != null && 
                popupTool.DropDownArrowStyleResolved != DropDownArrowStyle.None)
                return;

            ImageAndTextUIElement imageElem = this.GetDescendant(typeof(ImageAndTextUIElement)) as ImageAndTextUIElement;

            if (imageElem == null)
                return;

            ToolBase.LargeRibbonButtonTextInfoCache cache = tool.LargeRibbonButtonTextInfo;

            if (cache == null)
                return;

            // we'll handle the layout.
            this.UseTextPlacement = false;

            // clear this value since we're handling the text.
            this.Text = null;

            // the image element has already been rendered in relation to the available area of 
            // the button but we need to assign space to the text element so recalc the image
            // element's height.
            //
            Infragistics.Win.UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths(
                ButtonStyle, Infragistics.Win.UIElementButtonState.Normal, this.BorderSides, this, true);

            // Four pixels of padding are added to the image height and two to the text height,
            // plus the button's top and bottom border widths measured for the Normal state.
            int imageHeight = tool.ImageSizeResolved.Height + 4 + borders.Top;
            int textHeight = cache.TotalTextSize.Height + 2 + borders.Bottom;
            Rectangle outer = this.Rect;
            Rectangle imageRect = outer;
            Rectangle textRect = outer;
            // For example, a 32-pixel image with a top border of 1 gives imageHeight 37, and
            // 26-pixel text with a bottom border of 1 gives textHeight 29. In a 70-pixel button
            // extrasHeight is 4, so the text rect is 70 − 37 − 2 = 31 high at Bottom − 31, and the
            // image keeps the top 39 pixels.
            int extrasHeight = outer.Height - (imageHeight + textHeight);
            textRect.Height = outer.Height - imageHeight;
            // Half of any spare height goes to the image area, and the text stays flush with the
            // bottom. When the space is short, extrasHeight is negative and the text takes
            // everything below imageHeight.
            if (extrasHeight > 0)
                textRect.Height -= extrasHeight / 2;
            textRect.Y = outer.Bottom - textRect.Height;
            imageRect.Height -= textRect.Height;

            // reassign the image element's rect
            imageElem.Rect = imageRect;

            // With no caption lines, only the image rect is reassigned and no text elements are
            // added.
            if (cache.LineCount == 0)
                return;

            Rectangle totalTextRect = new Rectangle(Point.Empty, cache.TotalTextSize);
            DrawUtility.AdjustHAlign(HAlign.Center, ref totalTextRect, textRect);
            DrawUtility.AdjustVAlign(VAlign.Middle, ref totalTextRect, textRect);

            Rectangle line1Rect = new Rectangle(Point.Empty, cache.Line1Size);
            DrawUtility.AdjustHAlign(HAlign.Center, ref line1Rect, totalTextRect);
            DrawUtility.AdjustVAlign(VAlign.Top, ref line1Rect, totalTextRect);

            Rectangle line2Rect = new Rectangle(Point.Empty, cache.Line2Size);
            DrawUtility.AdjustHAlign(HAlign.Center, ref line2Rect, totalTextRect);
            DrawUtility.AdjustVAlign(VAlign.Bottom, ref line2Rect, totalTextRect);

            // need to set the line elements
            TextElementLine1.Text = cache.Line1;
            TextElementLine1.Rect = line1Rect;
            this.ChildElements.Add(TextElementLine1);

            if (cache.LineCount == 2)
            {
                TextElementLine2.Text = cache.Line2;
                TextElementLine2.Rect = line2Rect;
                this.ChildElements.Add(TextElementLine2);
            }
		}

		/// <summary>
		/// Rounded buttons report a Rounded1 border region limited to the corners that
		/// CalculateRoundCorners picked, which matches the clipping turned on in ClipSelf.
		/// </summary>
		public override Region Region
		{
			get
			{
                Corners corners = this.CalculateRoundCorners();

                if (corners != Corners.None)
                {
                    return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, corners);
                }

				return base.Region;
			}
		}

		/// <summary>
		/// Hover notifications are declined during customization and for tools with a popup. A
		/// missing manager also declines them.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
                // If the UltraToolbarsManager is in customize mode we don't want Tools' ToolTips to be shown. 
                //
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager == null || toolbarsManager.Customizing)
					return false;

                return this.tool == null || this.tool.PopupTool == null;
			}
		}

		/// <summary>
		/// Returns the tool's ribbon-group role when the tool sits on a ribbon group and its
		/// toolbar role otherwise. With no tool it returns null.
		/// </summary>
		public override UIRole UIRole
		{
            get
            {
                ToolBase t = this.tool;

                if (t != null)
                {
                    if (t.OwnerIsRibbonGroup)
                        return t.UIRoleOnRibbonGroups;
                    else
                        return t.UIRoleOnToolbars;
                }

                return null;
            }
		}

		/// <summary>
		/// Gets the provider which returns the NotificationBadgeDescriptor associated with this element given the RectangularMask.
		/// </summary>
		/// <seealso cref="NotificationBadgeDescriptor"/>
		/// <seealso cref="RectangularMask"/>
		/// <seealso cref="NotificationAttributeResolverHelper"/>
		/// <seealso cref="SupportsNotificationsAttribute"/>
		protected override INotificationBadgeProvider NotificationBadgeProvider
		{
			// The bound tool itself serves as the notification badge provider for this element.
			get { return this.Tool; }
		}

		/// <summary>
		/// Gets the Tool that is associated with this UIElement.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		/// <summary>
		/// Read through the tool on every access, so it always follows the tool's current manager;
		/// members in this class still test the result for null.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.tool.ToolbarsManager;
			}
		}

		/// <summary>
		/// Created on first use with this element as its parent and with the tool's hotkey prefix.
		/// Typographic formatting is turned on only for tools owned by a ribbon group.
		/// </summary>
		private TextUIElement TextElementLine1
		{
			get
			{
				if ( this.textElementLine1 == null )
				{

					this.textElementLine1 = new Infragistics.Win.TextUIElement( this, null );
					
					textElementLine1.HotkeyPrefix = this.tool.HotkeyPrefix;
					textElementLine1.MultiLine = true;
					textElementLine1.ShouldUseTypographicFormatString = this.tool.OwnerIsRibbonGroup;
				}

				return this.textElementLine1;
			}
		}

		private TextUIElement TextElementLine2
		{
			get
			{
				if ( this.textElementLine2 == null )
				{					

					this.textElementLine2 = new Infragistics.Win.TextUIElement( this, null );
					
					textElementLine2.HotkeyPrefix = this.tool.HotkeyPrefix;
					textElementLine2.MultiLine = true;
					textElementLine2.ShouldUseTypographicFormatString = this.tool.OwnerIsRibbonGroup;
				}

				return this.textElementLine2;
			}
		}

		/// <summary>
		/// Resets the button state and dirties the parent's children so they repaint. It then runs
		/// OnMouseLeave so the tool tip and the activation state unwind as they would on a real
		/// leave.
		/// </summary>
		internal void ClearMouseOver()
		{
			this.ResetButtonState();
			this.Parent.DirtyChildElements();

			this.OnMouseLeave();
		}

		internal static void DrawScenicRibbonPressedShadow( ref UIElementDrawParams drawParams, Rectangle rect )
		{
			// The gradient spans a 4-pixel band starting one pixel above the rect, fading from
			// alpha 60 black to transparent. Only a 2-pixel strip starting one pixel below the top
			// is filled, inset one pixel at each side. For a rect at Y = 10 the gradient runs over
			// 9 to 13 and the strip covers rows 11 and 12.
			Rectangle shadowRect = new Rectangle( rect.X + 1, rect.Y - 1, rect.Width - 2, 4 );

			using ( LinearGradientBrush gradBrush = new LinearGradientBrush(shadowRect, Color.FromArgb( 60, Color.Black ),
				Color.FromArgb( 0, Color.Black ), LinearGradientMode.Vertical ) )
			{
				Rectangle topUnderline = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 2, 2 );
				drawParams.Graphics.FillRectangle( gradBrush, topUnderline );
			}
		}

		/// <summary>
		/// Performs the initialization of the element.
		/// </summary>
		internal void InitializeElement( ToolBase tool )
		{
			// The tool becomes the base PrimaryContext before it is stored. A non-null tool then
			// copies its ribbon-group ownership into the image-and-text child's typographic
			// setting.
			base.PrimaryContext = tool;

			this.tool = tool;

            if (this.tool != null)
                this.ImageAndTextElement.ShouldUseTypographicFormatString = this.tool.OwnerIsRibbonGroup;
		}

        /// <summary>
        /// Returns None whenever ShouldDrawRoundedBorders is false, which limits the result to
        /// Office2007, Vista, Scenic and Office2010 buttons. A button in a group rounds only the
        /// corners on the group's outer ends, and the right end only when it has no popup. A popup
        /// button outside a group rounds its left pair, or its top pair for a large ribbon popup.
        /// Otherwise all corners are rounded.
        /// </summary>
        private Corners CalculateRoundCorners()
        {
            if (false == this.ShouldDrawRoundedBorders )
                return Corners.None;

            Corners corners = Corners.All;

            switch (this.ButtonStyle)
            {
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.WindowsVistaToolbarButton:
                case UIElementButtonStyle.ScenicRibbonButton:
                case UIElementButtonStyle.Office2010RibbonButton:
                    {
                        PopupToolBase popupTool = this.tool.PopupTool;
                        bool isLeft = false;
                        bool isRight = false;

                        RibbonButtonGroupUIElement parentButtonGroupUIElement = this.GetRibbonButtonGroupUIElement();

                        if (parentButtonGroupUIElement != null)
                        {
                            corners = Corners.None;
                            isLeft = this.Rect.Left == parentButtonGroupUIElement.Rect.Left;

                            if (isLeft)
                                corners |= Corners.TopLeft | Corners.BottomLeft;

                            isRight = this.Rect.Right == parentButtonGroupUIElement.Rect.Right;

                            // For example, a button alone in its group shares both of the group's
                            // edges, so it gets all four corners without a popup but only the left
                            // pair with one.
                            if (isRight && popupTool == null)
                                corners |= Corners.TopRight | Corners.BottomRight;
                        }
                        else if (popupTool != null)
                        {
                            if (false == tool.PopupTool.IsLargeRibbonTool)
                                corners = Corners.TopLeft | Corners.BottomLeft;
                            else
                                corners = Corners.TopLeft | Corners.TopRight;
                        }
                    }
                    break;
            }

            return corners;
        }

		/// <summary>
		/// Returns true only after OnToolClick has run and the control is still alive. The checks
		/// that can stop the click come in order: left button, manager, customizing, disabled tool,
		/// system menu tool, and non-segmented drop-down popups. Then, when e is given, the base
		/// mouse-up clears capture, and the duplicate filter follows. Last come the click count,
		/// activation, closing all popups and OnToolClick.
		/// </summary>
		private bool DoClickProcessing( MouseEventArgs e )
		{
			bool returnValue = false;

			// Both times are read before any early return, and the finally block replaces the
			// stored stamp. For example, with a 500 ms double-click time, a click 300 ms after the
			// last processed one is dropped unless OnMouseDown ran in between, while one at 600 ms
			// goes through.
			Int64 nowTicks = DateTime.Now.Ticks;
			Int64 lastTicks = this.lastClickProcessedTime.Ticks;

			// If the left button wasn't pressed, don't treat it like a left click.
			//
			if (!this.leftButtonDown)
				return returnValue;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if (null == toolbarsManager)
				return false;

			try
			{
				// if something went wrong there just exit...
				//
				if ( toolbarsManager.Customizing )
					return returnValue;

				if ( this.tool.EnabledResolved == false )
					return returnValue;


                if (tool is Infragistics.Win.UltraWinToolbars.SystemMenuTool)
					return returnValue;


				// A popup with a non-segmented drop-down arrow never fires a tool click from here,
				// because the whole button acts for the popup.
				PopupToolBase popupTool = this.tool.PopupTool;

                if (popupTool != null && popupTool.DisplayDropDownArrow && popupTool.DisplayDropDownArrowSegmented == false)
                    return returnValue;

				if (e != null)
					returnValue = base.OnMouseUp(e);		// Basically the MouseUp event will clear the MouseCaptureTool and set pressedState to normal

				// if the mousedown happened before us then skip this
				// cross small timeframe duplicate event check
				//
				if ( !this.mouseDownSinceLastClick )
				{
					// If the user spams toolbars with keyboard accelerators then 
					// tools are being clicked more the once, which screws 
					// up multi-click handling, so ignore clicks that come within 
					// the double click time of the last one.
					if (TimeSpan.FromTicks(nowTicks - lastTicks).TotalMilliseconds < SystemInformation.DoubleClickTime)
						return returnValue;
				}

				// call the notification method on this tool
				//
				this.tool.IncrementClickCount( );

				if ( toolbarsManager.ActiveTool != this.tool )
				{
					// If a modal state keeps the tool from becoming active, the click is
					// abandoned. By then the click count has already been incremented.
					toolbarsManager.InternalSetActiveTool( this.tool, true, true, true );

					// we we are unable to activate the tool because we have a modal
					// dialog then exit
					//
					if ( toolbarsManager.ActiveTool != this.tool )
						return returnValue;
				}

				// All popups close before OnToolClick runs, so the click handler starts with no
				// popups open.
				toolbarsManager.PopupManager.CloseAllPopups(true, true);

                this.DirtyChildElements();

				// call the on tool click virtual method
				//
				tool.OnToolClick( );

				returnValue = true;

				// The click handler may dispose the control, so the control is checked before this
				// element is touched again. The method then returns false even though the click
				// ran.
				if ( toolbarsManager == null || this.Control == null )
					return false;

				if (this.Control.IsDisposed)
					return false;

				// since this is a transient only the mouse-up will be important to us
				// clear our state because we might not get the mouse-down if we have
				// entered a modal state
				//
				this.ResetButtonState();

				// check again for the active tool since the virtual click method
				// can have activated a modal state
				//
				if ( toolbarsManager.ActiveTool == this.tool )
				{
					// If the pointer, converted to the control's client coordinates, has left this
					// element's rect after the click, InternalSetActiveTool is called again for
					// this tool with false as its second argument.
					Control ctl = this.Control;
					if ( ctl != null && ! ctl.IsDisposed && ! ctl.Disposing )
					{
						Point clientPoint = ctl.PointToClient( Control.MousePosition );
						if ( ! this.Rect.Contains( clientPoint ) )
							toolbarsManager.InternalSetActiveTool( this.tool, false, true );
					}
				}
			}
			finally
			{
				// record the last time we processed a click
				//
				this.lastClickProcessedTime = DateTime.Now;

				// clear the flag after we processed the click
				//
				this.mouseDownSinceLastClick = false;
			}

			return returnValue;
		}

		/// <summary>
		/// Looks at most two levels up, first the direct parent and then the grandparent. Any
		/// deeper nesting is not treated as being in a group.
		/// </summary>
		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement()
		{
			RibbonButtonGroupUIElement parentGroup = this.Parent as RibbonButtonGroupUIElement;

			if ( parentGroup != null )
				return parentGroup;
			else if ( this.Parent != null && this.Parent.Parent != null )
				return this.Parent.Parent as RibbonButtonGroupUIElement;

			return null;
		}

        private bool IsInButtonGroup
        {
            get
            {
                // A button counts as grouped whenever a ribbon button group sits as its parent or
                // grandparent.
                RibbonButtonGroupUIElement parentButtonGroupUIElement = this.GetRibbonButtonGroupUIElement();

                return parentButtonGroupUIElement != null;
            }
        }
		
		/// <summary>
		/// Indicates whether the UIElement has Rounded corners.
		/// </summary>
		internal bool ShouldDrawRoundedBorders
		{
			// Only Office2007, Vista, Scenic and Office2010 styles qualify, and only outside high
			// contrast. A popup tool must use a segmented arrow, and it is rounded straight away
			// while open or opening. Otherwise footer-toolbar buttons, active tools and state
			// buttons held down are rounded, so an idle plain button draws no rounded border.
			get
			{
				if ( this.tool == null )
					return false;

				switch ( this.tool.ButtonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2010RibbonButton:
						if ( Infragistics.Win.Utilities.IsHighContrast )
							return false;
						break;

					default:
						return false;
				}

				PopupToolBase popupTool = this.tool.PopupTool;

				if ( popupTool != null )
				{
					if ( !popupTool.IsSegmentedDropDownArrowStyle )
						return false;

					if ( popupTool.IsOpen || popupTool.IsOpening )
						return true;
				}

				if ( this.Tool.Owner is ApplicationMenuFooterToolbar ||
					 this.Tool.DrawAsActive  ||
					 this.IsStateButtonDown )
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Indicates whether the button separators should be drawn between the buttons of the parent
		/// </summary>
		internal bool ShouldDrawGroupButtonSeparators
		{
			// Only idle grouped buttons draw separators. Any state bit other than MouseCaptured
			// turns them off, and so does a popup tool. Office2007 and Scenic buttons then always
			// draw them, while other styles draw them only when the tool is the first in its
			// group.
			get
			{
				ToolBase tool = this.tool;
				if ( tool == null )
					return false;	

				if ( !this.IsInButtonGroup )
					return false;

				// If it's a normal button, make sure no button state (such as mouse over) is applied and draw with separators
				UIElementButtonState drawState = this.ButtonState & ~UIElementButtonState.MouseCaptured;
				if ( drawState != UIElementButtonState.Normal )
					return false;

				if ( this.tool != null && this.tool.PopupTool != null )
					return false;

				// Draw all buttons with separators. 
				switch ( tool.ButtonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.ScenicRibbonButton:
						return true;
					default:
						return tool.IsFirstInGroupResolved;
				}
			}
		}
	}
}
