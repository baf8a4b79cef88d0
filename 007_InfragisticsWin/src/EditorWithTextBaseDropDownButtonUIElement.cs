/*
 * Acts as the drop-down button inside a text editor element. It keeps the parent embeddable
 * element and a pushed flag, and takes its button style, width, borders, arrow and colors from
 * that parent's display style and owner. A left-button press first raises the parent's mouse-down
 * event, then enters edit mode for that element if needed, focuses the owner control, and either
 * drops the editor down or closes it up. InitAppearance branches per display style: each branch
 * fills only properties still flagged in requestedPropFlags and clears the flags it fills. With
 * the WindowsVista style and an owner that must select from a list, PositionChildElements puts a
 * text element inside the button and DrawForeground draws the arrow at its trailing edge.
 */
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement used for the drop down button of an editor.
	/// </summary>
    public class EditorWithTextBaseDropDownButtonUIElement : DropDownButtonUIElement
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentElement">Parent</param>
        public EditorWithTextBaseDropDownButtonUIElement(EmbeddableUIElementBase parentElement)
            : base (parentElement)
        {
            // The parent is stored once and is read by nearly every member for its Owner,
            // OwnerContext, Editor and edit-mode state, so the button has no behavior of its own
            // apart from this element.
            this.editorElement = parentElement;
        }

        /// <summary>
        /// Returns a value indicating whether to draw the button aligned to the left.
        /// </summary>
        protected virtual bool AlignedLeft
        {
            get
            {
                // GetAncestor walks up the element tree. When no
                // EditorWithTextAndDropDownUIElementBase is found, c is null and the button counts
                // as right-aligned. DrawBorders inverts this value again in right-to-left drawing.
                EditorWithTextAndDropDownUIElementBase c = (this.GetAncestor(typeof(EditorWithTextAndDropDownUIElementBase))) as EditorWithTextAndDropDownUIElementBase;
                return c != null && c.ButtonAlignment == ButtonAlignment.Left;
            }
        }

        /// <summary>
		/// Indicates whether the button looks flat or 3D.
		/// </summary>
        public override UIElementButtonStyle ButtonStyle
		{
			get
			{
                // The parent is cast and its DisplayStyle is read with no null check. The
                // WindowsVista, Office2010 and Office2013 display styles each map straight to
                // their matching button style before the Standard case is considered.
                ISupportsActiveBorders c = this.editorElement as ISupportsActiveBorders;

                EmbeddableElementDisplayStyle d = c.DisplayStyle;

                if (d == EmbeddableElementDisplayStyle.WindowsVista)
                    return UIElementButtonStyle.WindowsVistaButton;

                if (d == EmbeddableElementDisplayStyle.Office2010)
                    return UIElementButtonStyle.Office2010Button;

                if (d == EmbeddableElementDisplayStyle.Office2013)
                    return UIElementButtonStyle.Office2013Button;


                // Only the Standard display style consults the owner. Every display style not
                // matched above, such as Office2000, OfficeXP, Office2003, VisualStudio2005 and
                // Office2007, falls through to Flat at the end.
                if(d == EmbeddableElementDisplayStyle.Standard)
                {
                    UIElementButtonStyle e = UIElementButtonStyle.Button3D;
                    // GetButtonStyle returns false when the owner supplies no style of its own. In
                    // that case the style utilities resolve from Default with Button3D as the
                    // fallback. When it returns true, the out value e is used as given.
                    if (!this.editorElement.Owner.GetButtonStyle(this.editorElement.OwnerContext, out e))
                        return Infragistics.Win.AppStyling.StyleUtilities.GetResolvedButtonStyle(this, UIElementButtonStyle.Default, UIElementButtonStyle.Button3D);
                    else
                        return e;
                }

                // Flat is the result for any display style that the checks above do not name.
                return UIElementButtonStyle.Flat;
			}
		}
        		
		/// <summary>
		/// Indicates whether the button is in the pushed state.
		/// </summary>
		public bool Pushed
		{
			get
			{
				// The pushed flag is read by DrawBorders, DrawForeground, InitAppearance and
				// IsPressed. Inside this class it is written only through this setter.
				return pushed;				
			}
			set
			{
				// The setter only stores the new value. No invalidation or redraw is requested
				// here, so a change shows only when the element is next painted.
				if ( pushed != value )
				{
					// Enter pushed state
					pushed = value;
					
				}				
			}
		}

        /// <summary>
        /// Returns true if the border element should be drawn with an active
        /// keyboard and mouse handling.
        /// </summary>
        internal bool ShouldDrawActiveBorders
        {
            get
            {
                // The result depends on the display style. Outside Standard, the owner's
                // DrawAsActive answer wins when it is False or True. Default falls through to the
                // hot-tracking and edit-mode test below, which is the only test the Standard style
                // uses.
                ISupportsActiveBorders isupports = editorElement as ISupportsActiveBorders;
                

                // Outside the standard style the owner may force the active state on or off.
                //
                if ( isupports.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
                {
                    // If to mark the element as not hot tracked/active then don't draw with the hot tracked/active borders.
                    if ( DefaultableBoolean.False == editorElement.Owner.DrawAsActive( editorElement.OwnerContext ) )
                        return false;

                    // If to mark the element as hot tracked/active then draw with the hot tracked/active borders.
                    //
                    if ( DefaultableBoolean.True == editorElement.Owner.DrawAsActive( editorElement.OwnerContext ) )
                        return true;
                }


                // IsHotTrackingEnabled is asked only after the owner override, so an explicit
                // DrawAsActive answer takes effect even when hot tracking is off.
                bool hotTracking = editorElement.Owner.IsHotTrackingEnabled( editorElement.OwnerContext );
                // && binds tighter than ||, so edit mode alone is enough. For example, in the
                // Standard style with the mouse elsewhere, an element in edit mode still gets
                // active borders.
                if ( isupports.IsMouseOver && hotTracking || editorElement.IsInEditMode )
				{
                    return true;
				}

                return false;
            }
        }

        /// <summary>
        /// Return the width of the ButtonUIElement when drawn by an editor.
        /// </summary>
        internal int ButtonWidth
        {
            get
            {
                // The owner's display style is used here, not the button display style derived in
                // DrawBorders and InitAppearance, so the two can disagree for the same element.
                EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);

                return EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth(displayStyle, this);
            }			
        }


        /// <summary>
        /// Returns the width of the drop down button with the specified display style
        /// </summary>
        /// <param name="displayStyle">Display style</param>
        /// <param name="element">Element</param>
        /// <returns><see cref="EditorWithTextBaseDropDownButtonUIElement"/> width</returns>
        public static int GetButtonWidth(EmbeddableElementDisplayStyle displayStyle, UIElement element)
        {
            // In Standard the button is exactly as wide as a system vertical scroll bar. Every
            // other style starts from defaultDropDownButtonWidth scaled for DPI and rounded up.
            int result = 0;                

            if (displayStyle == EmbeddableElementDisplayStyle.Standard)
            {
                result = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                result = EditorWithTextBaseDropDownButtonUIElement.defaultDropDownButtonWidth;
                // Math.Ceiling keeps a fractional scaled width from rounding down. For example, a
                // scaling factor of 1.25 gives 14 * 1.25 = 17.5, which becomes 18.
                result = (int)Math.Ceiling(result * DrawUtility.DpiAwareScalingFactor);
            }

            // A null element skips the touch check. With touch metrics on, Math.Max can only widen
            // the button to the touch element width, never narrow it. For example, 18 against a
            // touch width of 30 gives 30.
            if ( null != element && element.AreTouchMetricsEnabled)
            {
               result = Math.Max( result, Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize().Width );              
            }             

            return result;
        }

		#region EditorElement

        /// <summary>
        /// Returns the UIElement which contains this button.
        /// </summary>
        public EmbeddableUIElementBase EditorElement
		{
			get
			{
				// This is the same element that was passed to the constructor, typed as the base
				// embeddable element.
				return editorElement;
			}
		}
		#endregion

		#region MouseEventHandling

        /// <summary>
        /// Called when the user presses down a mouse button while the mouse is over the element.
        /// </summary>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Left-button presses and the drop-down toggle are handled in OnMouseDownHelper. Only
			// the paths that helper does not consume reach the base class.
			return this.OnMouseDownHelper(e, adjustableArea, ref captureMouseForElement);
		}

        /// <summary>
        /// Called when the user releases a mouse button while the mouse is over the element.
        /// </summary>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// OnMouseUpHelper handles left-button releases without calling the base class.
			return this.OnMouseUpHelper(e);
		}

		/// <summary>
		/// Called when dealing with mouse events for the drop down button.
		/// </summary>
		private bool OnMouseDownHelper( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// flag holds whether the parent's mouse-down event reports the press as handled. Every
			// path that does not drop the editor down returns it.
			bool flag = false;

			// Notify cell about mouse event
			flag = this.editorElement.RaiseMouseDownEvent( this, e, true);

			// A disabled owner gets base handling only: no edit mode and no drop-down.
			if( !editorElement.Owner.IsEnabled( editorElement.OwnerContext) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Only the left button toggles the drop-down. All other buttons fall through to the
			// base call at the end.
			if( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
                // The editor is cast to EditorWithText and used without a null check. One editor
                // can serve several elements, which is why ElementBeingEdited is compared with
                // this element below.
                EditorWithText editor = editorElement.Editor as EditorWithText;
				if( false == editor.IsDroppedDown )
				{
				    // editingElement is true only when the editor is in edit mode for this very
				    // element. Edit mode on another element sharing the editor counts as not
				    // editing.
				    bool editingElement = editor.IsInEditMode && editorElement == editor.ElementBeingEdited;

    				if( !editingElement )
    				{
                        // Editor is currently not in edit mode and the editor element being acted
                        // upon is not the element that's being edited. We want to ensure both of
                        // these conditions before entering edit mode. We need to enter edit mode
                        // here because we need to some stuff after we enter edit mode. The
                        // EnterEditModeOnClick will return false for combo's so forcing this code
                        // to execute here.
                        // 
                        editor.EnterEditMode(editorElement);

                        // if we're in edit mode for this element, make sure the edit box has focus
                        if ( editor.IsInEditMode == true && editor.ElementBeingEdited == editorElement )
                        {
                            // Focus moves to the owner control only when the editor's text box
                            // does not already have it. If the control refuses focus, edit mode is
                            // cancelled again so the list never drops down without focus.
                            if ( ! editor.TextBox.Focused )
                            {
							    // GetControl can return null. In that case the focus step is
							    // skipped and edit mode is kept.
							    System.Windows.Forms.Control parentControl = editorElement.Owner.GetControl( editorElement.OwnerContext );
					            if ( parentControl != null )
						            if ( ! parentControl.Focus() )
						            {
							            // After ExitEditMode, IsInEditMode is false, so the check
							            // below returns flag and the drop-down is skipped.
							            editor.ExitEditMode( true, true );
						            }
                            }
                            
                        }
                        
                        // This covers both an edit-mode entry that did not take effect for this
                        // element and a focus failure that cancelled it. In either case the press
                        // ends with the event's own result.
                        if ( editor.IsInEditMode == false || editor.ElementBeingEdited != editorElement )
                            return flag;
    				}

    				// verify the editor element is in edit mode
    				if ( editor.IsInEditMode == true && editor.ElementBeingEdited == editorElement )
    				{
    					// Drop down the combo list
    					if ( editor.IsInEditMode )
    						editor.DropDown();

    					// Once DropDown has been requested, the press is reported as handled no
    					// matter what the mouse-down event returned.
    					return true;
    				}
    				else
    					return flag;
				}
				else
				{
					// If the combo is dropped down then it should get closed up when the dropdown button is clicked.
					//
					if ( null != editor && editor.IsInEditMode && editor.IsDroppedDown 
						&& editor.ElementBeingEdited == editorElement )
						editor.CloseUp( );

					// The press closes the list only when the open drop-down belongs to this
					// element. Either way, the result of the mouse-down event is returned and the
					// base class is not called.
					return flag;
				}
			}
			// Right and middle presses, for example, reach the base button handling here after the
			// mouse-down event has already been raised above.
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

        /// <summary>
        /// Called when the user releases a mouse button while the mouse is over one of the element's resizing areas.
        /// </summary>
        private bool OnMouseUpHelper( System.Windows.Forms.MouseEventArgs e)
        {
            // This is a bit test, so a release that includes the left button together with others
            // is still treated as a left release.
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                // The mouse-up event is raised on the parent with this button as the source.
                // Returning false skips the base class's release handling for left releases.
                this.editorElement.RaiseMouseUpEvent(this, e, true);

                return false;
            }

            // Non-left releases keep the base button behavior.
            return base.OnMouseUp(e);
        }

        #endregion //MouseEventHandling

        #region OnDoubleClickHelper

        /// <summary>
        /// Called when the user double clicks on the element.
        /// </summary>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // The parent's double-click event is raised before the base handling runs, so
            // listeners see it first.
            this.editorElement.RaiseDoubleClickEvent(this, true);

            base.OnDoubleClick(adjustableArea);
        }

        #endregion //OnDoubleClickHelper

        #region DrawBackColor

        /// <summary>
        /// Draws the borders of the element.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            ISupportsActiveBorders isupports = editorElement as ISupportsActiveBorders;

			// ButtonStyle is computed once and reused. The Windows8Button check and the
			// display-style lookup both depend on it.
			UIElementButtonStyle buttonStyle = this.ButtonStyle;
            
            // The display style is derived from the element and its button style. It can therefore
            // differ from the owner's display style that DrawForeground and ButtonWidth use.
            EmbeddableElementDisplayStyle displayStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle( editorElement, buttonStyle );

			// Rectangle is a struct, so rect is a copy. The adjustments below do not change
			// drawParams.ElementDrawingRect.
			Rectangle rect = drawParams.ElementDrawingRect;

            // The Windows8Button style draws at most one rectangle and returns, so none of the
            // display-style branches below run for it.
            if ( buttonStyle == UIElementButtonStyle.Windows8Button )
            {
                Color borderColor = drawParams.AppearanceData.BorderColor;
                // An alpha of 0 means a fully transparent border color, and nothing is drawn.
                if (borderColor.A > 0)
                {
                    Pen borderPen = drawParams.GetPen(DrawCache.PenType.Solid, borderColor);
                    // Graphics.DrawRectangle covers Width + 1 by Height + 1 pixels. Shrinking by
                    // one keeps the outline inside the element. For example, a 14 x 20 rect is
                    // drawn as 13 x 19.
                    rect.Width -= 1;
                    rect.Height -= 1;
                    drawParams.Graphics.DrawRectangle(borderPen, rect);
                }

                return;
            }

            // After the base borders, Standard continues on but matches none of the style branches
            // below, so nothing more is drawn for it.
            if ( displayStyle == EmbeddableElementDisplayStyle.Standard )
            {
                base.DrawBorders( ref drawParams );
            }

			// With the Vista style in a drop down list the base class draws the borders.
			if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
			{
				// The WindowsVista check uses the nearest embeddable ancestor. When that owner
				// must select from a list, the whole border is left to the base class and the
				// custom drawing below is skipped.
				EmbeddableUIElementBase embeddable = this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

				if (embeddable != null && embeddable.Owner.MustSelectFromList(embeddable.OwnerContext))
				{
					base.DrawBorders( ref drawParams );

					return;
				}
			}

            // These three system-color pens give the 3D edges of the Office2000 style: a light
            // edge, a face-colored edge and a dark edge.
            Pen participationLine = drawParams.GetPen( DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight );
            Pen shadowLine = drawParams.GetPen( DrawCache.PenType.Control, SystemColors.Control );
            Pen borderLine = drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark );

            Graphics graphics = drawParams.Graphics;

			// The inner edge is the side facing the text: the right edge when the button is
			// aligned left, otherwise the left edge.
			bool alignedLeft = this.AlignedLeft;

			// In right-to-left drawing the element is mirrored, so the inner edge moves to the
			// other side.
			if ( drawParams.RightToLeft )
				alignedLeft = !alignedLeft;

            // Office2000 draws a sunken frame when pushed (dark top, light bottom), a raised frame
            // when active (light top, dark bottom), and invisible edges otherwise.
            if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
            {
                if (pushed)
                {
                    // Rectangle.Right and Bottom lie one past the last pixel, hence the -1. For
                    // example, Left 0 and Width 14 give Right 14, so the last drawn column is 13.
                    graphics.DrawLine(borderLine, rect.Left, rect.Top, rect.Right - 1, rect.Top);
                    graphics.DrawLine(participationLine, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
					if (alignedLeft)
					{
						// The inner edge gets two lines: a face-colored line on the outermost
						// column and a second line one pixel further in that stops one row short
						// of the bottom.
						graphics.DrawLine(shadowLine, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
						graphics.DrawLine(borderLine, rect.Right - 2, rect.Top, rect.Right - 2, rect.Bottom - 2);
					}
					else
					{
						graphics.DrawLine(shadowLine, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
						graphics.DrawLine(borderLine, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);
					}
					// This right-edge line is drawn last. When the button is aligned left it
					// overwrites the face-colored line just drawn on the same column.
					graphics.DrawLine(participationLine, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
				}
				else
				{
                    // A button that is not pushed gets raised edges only while
                    // ShouldDrawActiveBorders holds.
                    if (this.ShouldDrawActiveBorders)
                    {
						graphics.DrawLine(participationLine, rect.Left, rect.Top, rect.Right - 1, rect.Top);
						graphics.DrawLine(borderLine, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
						if (alignedLeft)
						{
						    graphics.DrawLine(shadowLine, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
							graphics.DrawLine(participationLine, rect.Right - 2, rect.Top, rect.Right - 2, rect.Bottom - 2);
						}
						else
						{
							graphics.DrawLine(shadowLine, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
							graphics.DrawLine(participationLine, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);
						}
						// As in the pushed case, this right-edge line is drawn after the
						// inner-edge lines and wins on column Right - 1.
						graphics.DrawLine(borderLine, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
					}
					else
					{
                        // Draw the borders with the back color of the editor so they are invisible.
                        // 
                        Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
                        // All four edges are painted with the back color, so anything previously
                        // drawn on the border pixels is covered and the frame looks flat.
                        graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
                        graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
                        graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                        graphics.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
					}
                }
            }
			else if (  displayStyle == EmbeddableElementDisplayStyle.OfficeXP || displayStyle == EmbeddableElementDisplayStyle.Office2003 
				|| displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
            {
                // The OfficeXP, Office2003 and VisualStudio2005 styles draw a single separator
                // line on the inner edge, and only while active.
                if ( this.ShouldDrawActiveBorders )
				{
					// XPItemColor.HighlightBorder is the OfficeXP color. Office2003 and
					// VisualStudio2005 each replace it with their own tool border color.
					Color border = XPItemColor.HighlightBorder;
                    
                    if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
                        border = Office2003Colors.ToolBorder;
                    else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
                        border = VisualStudio2005ColorTable.Colors.ToolBorder;

                    Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, border );

					if (alignedLeft)
					{
						graphics.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
					}
					else
					{
						graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
					}
				}
				else
				{
					// Draw the borders with the back color of the editor so they are invisible. 
					//
                    Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor );
                    // When the button is inactive, the edges are painted in the back color so no
                    // separator shows.
                    graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
                    graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
                    graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                    graphics.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
				}
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.Office2007
                 || displayStyle == EmbeddableElementDisplayStyle.WindowsVista
                )
			{
				// For Office2007 and WindowsVista, the border color comes from InitAppearance. The
				// Office2007 branch there sets it to Transparent when the button is neither
				// pressed, hot nor active, so an idle button gets no border here.
				Color borderColor = drawParams.AppearanceData.BorderColor;

				if ( borderColor.IsEmpty || borderColor == Color.Transparent )
					return;

				// Only draw border along the inner left or inner right.
				System.Windows.Forms.Border3DSide borderSides = alignedLeft? System.Windows.Forms.Border3DSide.Right : System.Windows.Forms.Border3DSide.Left;

				// Mirror this so it looks right in RTL contexts.
				drawParams.MirrorBorderSidesIfNeeded( ref borderSides );

				// Draw the outside border.
				drawParams.DrawBorders( UIElementBorderStyle.Solid, borderSides );

				// The inner border draws only when BorderColor2 is set and not transparent. The
				// Office2007 appearance gives it a color only when the button is pressed or hot.
				Color borderColor2 = drawParams.AppearanceData.BorderColor2;

				if ( borderColor2.IsEmpty || borderColor2 == Color.Transparent )
					return;

				// Inset the drawing rectangle and draw the inside border.
				Rectangle rectInset = drawParams.Element.Rect;
				// X and Y move in by one while Width and Height shrink by one, so the right and
				// bottom edges stay put. For example, (10, 0, 14, 20) becomes (11, 1, 13, 19),
				// still ending at 24 and 20.
				rectInset = new Rectangle( rectInset.X + 1, rectInset.Y + 1, rectInset.Width - 1, rectInset.Height - 1 );
				drawParams.DrawBorders( UIElementBorderStyle.Solid, System.Windows.Forms.Border3DSide.All, borderColor2, rectInset, drawParams.Element.ClipRect );
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
				|| displayStyle == EmbeddableElementDisplayStyle.Office2010 
				|| displayStyle == EmbeddableElementDisplayStyle.Office2013 )
			{
				// These three styles draw a full solid frame in the appearance's border color.
				// InitAppearance makes that color Transparent when the button is idle.
				drawParams.DrawBorders( UIElementBorderStyle.Solid, System.Windows.Forms.Border3DSide.All );
			}
        }

        /// <summary>
        /// Draws the foreground of the element.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
			// The owner's display style is used here rather than the button display style.
			EmbeddableElementDisplayStyle displayStyle = this.editorElement.Owner.GetDisplayStyle( this.editorElement.OwnerContext );
			

			if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
            {
                // Office2000 draws the arrow over the whole element rect. A pushed button uses the
                // MouseDownAndOver state and any other button uses MouseOver, whatever the real
                // mouse position.
                Rectangle rect = this.Rect;
                if ( pushed )
                {					
					drawParams.DrawArrowIndicator(System.Windows.Forms.ScrollButton.Down, rect, rect.Size, UIElementButtonState.MouseDownAndOver, UIElementButtonStyle.Button, this.ButtonType, true, false);
				}
				else
				{
					drawParams.DrawArrowIndicator(System.Windows.Forms.ScrollButton.Down, rect, rect.Size, UIElementButtonState.MouseOver, UIElementButtonStyle.Button, this.ButtonType, true, false);
				}
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista
				&& this.GetAncestor(typeof(EmbeddableUIElementBase)) is EmbeddableUIElementBase
				&& ((EmbeddableUIElementBase)this.GetAncestor(typeof(EmbeddableUIElementBase))).Owner.MustSelectFromList(
					((EmbeddableUIElementBase)this.GetAncestor(typeof(EmbeddableUIElementBase))).OwnerContext
				)
				)
			{
				// In this case the button spans the whole editor, because PositionChildElements
				// puts the text element inside it. The arrow is therefore confined to a strip one
				// button wide at the trailing edge.
				Rectangle rect = this.RectInsideBorders;
				int buttonSize = GetButtonWidth(displayStyle, this);

				// Left to right, the strip starts two pixels plus one button width before the
				// right edge. For example, X 0, width 100 and buttonSize 14 give X = 100 - 16 =
				// 84. Right to left, it starts one pixel left of the inside rect.
				if (!drawParams.RightToLeft)
					rect.X = rect.Right - (buttonSize + 2);
				else
					rect.X = rect.Left - 1;

				rect.Width = buttonSize;
 
				// This arrow is always drawn in the MouseDownAndOver state, whether or not the
				// button is actually pressed.
				drawParams.DrawArrowIndicator(
					System.Windows.Forms.ScrollButton.Down,
					rect,
					rect.Size,
					UIElementButtonState.MouseDownAndOver,
					UIElementButtonStyle.Button,
					this.ButtonType,
					true,
					false);
			}
			else
				base.DrawForeground(ref drawParams);
		}

		#endregion //DrawBackColor

		#region InitAppearance
        /// <summary>
        /// Initializes an appearance object based on the element.
        /// </summary>
        /// <param name="appearance">Appearance object to be intialized</param>
        /// <param name="requestedPropFlags">Flags that indicate which properties are being requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			// Each bit in requestedPropFlags marks a property still to be resolved. A branch sets
			// a property only when its bit is set and then clears it, so later resolvers cannot
			// overwrite it.
			UIElementButtonStyle buttonStyle = this.ButtonStyle;
			EmbeddableElementDisplayStyle displayStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle( this.editorElement, buttonStyle );

			if ( UIElementButtonStyle.Windows8Button == buttonStyle )
			{
                // The Windows8Button path guards against a null editorElement and returns early.
                // It therefore skips the edit-mode opacity and image steps at the end.
                EditorWithCombo ewt = null != this.editorElement ? this.editorElement.Editor as EditorWithCombo : null;
                bool isDroppedDown = null != ewt && ewt.IsDroppedDown;
                ButtonUIElementBase.ResolveWindow8ButtonAppearanceUltimateDefaults( ref appearance, 
					ref requestedPropFlags, this.ButtonState, true, isDroppedDown );
				return;
			}

            // Outside the standard style the themed background is made transparent
            // unless the ThemedElementAlpha has already been set.
            if (
                displayStyle != EmbeddableElementDisplayStyle.Standard 
                && (requestedPropFlags & AppearancePropFlags.ThemedElementAlpha) != 0
                && !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
            {
                // Outside Standard, the themed background is made fully transparent unless an
                // earlier resolver has already set ThemedElementAlpha.
                appearance.ThemedElementAlpha   = Alpha.Transparent;
                
                requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
            }
            
            // Style and control appearance are resolved first, so the fixed colors below apply
            // only to properties whose flags are still set afterwards. This branch does not
            // return: for these three styles the block after the Office2013 check runs as well.
            if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
				displayStyle == EmbeddableElementDisplayStyle.Office2003
				|| displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
            {
                // Setup the appearance using the control's cached appearance.
				//
				this.ResolveStyleAndControlAppearance(ref appearance, ref requestedPropFlags);
				
				// The button counts as active when ShouldDrawActiveBorders holds or when the
				// utilities say to draw the parent as active.
				if ( this.ShouldDrawActiveBorders || UltraWinEditors.Utilities.DrawAsActive( this.editorElement ) )
				{
                    // Setup the back color if a color has not already been specified
					// ---------------------------------------------------------------
					if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP )
					{
						if ( (requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
						{
							// OfficeXP uses one flat color: the mouse-over highlight normally and
							// the mouse-down highlight while pushed.
							if ( !pushed )
								appearance.BackColor = XPItemColor.HighlightMouseOver;
							else
								appearance.BackColor	= XPItemColor.HighlightMouseDown;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
						}
					}
					else if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
					{
						// An open drop-down is styled like a press. The pressed case puts the dark
						// color first and the light color second, reversing the vertical gradient.
						if ( !pushed && !editorElement.Editor.IsDroppedDown )
						{
							if ( (requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
								appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
							if ( (requestedPropFlags & AppearancePropFlags.BackColor2) != 0 )
								appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
						}
						else
						{
							if ( (requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
								appearance.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
							if ( (requestedPropFlags & AppearancePropFlags.BackColor2) != 0 )
								appearance.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
						}

						if ( (requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

						// These flags are cleared even when they were not requested. Clearing a
						// bit that is already clear changes nothing.
						requestedPropFlags &= ~(AppearancePropFlags.BackColor 
							| AppearancePropFlags.BackColor2 
						| AppearancePropFlags.BackGradientStyle
							);
					}
					else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
					{
						if ( (requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
						{
							// VisualStudio2005 uses a single color, with the gradient style set to
							// None, and switches to the mouse-down color while pushed or dropped
							// down.
							if ( !pushed && !editorElement.Editor.IsDroppedDown )
								appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
							else
								appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
						}
						
						if ( (requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
							appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;

						requestedPropFlags &= ~(AppearancePropFlags.BackColor 
							| AppearancePropFlags.BackGradientStyle);
					}
					// ---------------------------------------------------------------
					
					// Setup the foreground color if a color has not already been specified
					// --------------------------------------------------------------------
					if ( pushed )
					{
						// Control can be a non-Ultra control, and then ultraControlBase is null.
						// In that case only the ThemesSupported test can choose HighlightText.
						UltraControlBase ultraControlBase = this.Control as UltraControlBase;

						// HighlightText is used as the pushed fore color when OS themes are
						// unsupported, or, in OfficeXP and VisualStudio2005, when the control does
						// not use OS themes.
						if( ( displayStyle != EmbeddableElementDisplayStyle.Office2003 && null != ultraControlBase && ! ultraControlBase.UseOsThemesResolved ) ||  !XPThemes.ThemesSupported )
							if ( (requestedPropFlags & AppearancePropFlags.ForeColor) != 0 )
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}
					}
					// --------------------------------------------------------------------
				}
				else if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
				{				
					// An inactive Office2003 button uses the toolbar gradient rather than the
					// highlight gradient.
					if ( ( requestedPropFlags & AppearancePropFlags.BackColor ) != 0 )
						appearance.BackColor = Office2003Colors.ToolbarGradientLight;
					if ( ( requestedPropFlags & AppearancePropFlags.BackColor2 ) != 0 )
						appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;

					if ( (requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
						appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

					requestedPropFlags &= ~(AppearancePropFlags.BackColor 
						| AppearancePropFlags.BackColor2 
						| AppearancePropFlags.BackGradientStyle
						);
				}
				else if ( displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 )
				{
					// An inactive VisualStudio2005 button uses the drop-down button gradient.
					if ( (requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
						appearance.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
					if ( (requestedPropFlags & AppearancePropFlags.BackColor2) != 0 )
						appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;

					if ( (requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0 )
						appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

					requestedPropFlags &= ~(AppearancePropFlags.BackColor 
						| AppearancePropFlags.BackColor2 
						| AppearancePropFlags.BackGradientStyle
						);
				}
				else
					base.InitAppearance(ref appearance, ref requestedPropFlags);
			}
			else if ( displayStyle == EmbeddableElementDisplayStyle.Office2007 )
			{
				// The Office2007 styling depends on four states, applied in priority order:
				// pressed, then hot, then active, then idle. For example, a mouse over a button
				// that is neither pushed nor dropped down picks the Active colors.
				this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

				bool isInEditMode	= this.editorElement.IsInEditMode;
				// isPressed counts an open drop-down only while the parent is in edit mode, so an
				// editor dropped down for another element does not press this button.
				bool isPressed		= this.pushed || ( isInEditMode && this.editorElement.Editor.IsDroppedDown );
				bool drawAsActive	= UltraWinEditors.Utilities.DrawAsActive( this.editorElement, buttonStyle );
				// Edit mode counts as hot tracking only while the owner control contains the
				// focus. A null control turns it off.
				bool isHotTracking	= isInEditMode;
				if ( isHotTracking )
				{
					System.Windows.Forms.Control control = this.editorElement.Owner.GetControl( this.editorElement.OwnerContext );
					isHotTracking = null != control && control.ContainsFocus;
				}
				bool isMouseOver	= this.IsMouseOver;
				bool isHotTrack		= isHotTracking || isMouseOver;

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
				{
					if ( isPressed )
						appearance.BackColor		= Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
					else if ( isHotTrack )
						appearance.BackColor		= Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
					else if ( drawAsActive )
						appearance.BackColor		= Office2007ColorTable.Colors.EditorButtonGradientDark;
					else
						appearance.BackColor		= Office2007ColorTable.Colors.EditorBackColor;

					requestedPropFlags &= ~AppearancePropFlags.BackColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor2 ) )
				{
					// BackColor2 is set only in a pressed, hot or active state. An idle button
					// leaves the flag set, so a later resolver can still supply it.
					Color bkColor2 = Color.Empty;

					if ( isPressed )
						bkColor2	= Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
					else if ( isHotTrack )
						bkColor2	= Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
					else if ( drawAsActive )
						bkColor2	= Office2007ColorTable.Colors.EditorButtonGradientLight;

					if ( ! bkColor2.IsEmpty )
					{
						appearance.BackColor2	= bkColor2;

						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
					}
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackGradientStyle )
					&& ( isPressed || isHotTrack || drawAsActive ) )
				{
					// The glass gradient is applied only in a non-idle state. An idle button keeps
					// the BackGradientStyle flag for later resolution.
					appearance.BackGradientStyle	= Infragistics.Win.GradientStyle.GlassTop50Bright;

					requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
				{
					appearance.BackColorDisabled			= Office2007ColorTable.Colors.EditorBackColorDisabled;

					requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
				{
					// In high-contrast mode, a hovered or hot-tracked arrow uses HighlightText so
					// it remains visible. Otherwise the style's arrow color is used.
					if ( Utilities.IsHighContrast && ( isMouseOver || isHotTracking || this.editorElement.IsHotTracking ) )
						appearance.ForeColor				= SystemColors.HighlightText;
					else
						appearance.ForeColor				= Office2007ColorTable.Colors.EditorDropDownButtonArrow;

					requestedPropFlags &= ~AppearancePropFlags.ForeColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
				{
					appearance.ForeColorDisabled			= Office2007ColorTable.Colors.EditorForeColorDisabled;

					requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BorderColor ) )
				{
					Color brColor = Color.Empty;

					if ( isPressed )
						brColor		= Office2007ColorTable.Colors.EditorButtonPressedBorder;
					else if ( isHotTrack )
						brColor		= Office2007ColorTable.Colors.EditorButtonActiveBorder;
					else if ( drawAsActive )
						brColor		= Office2007ColorTable.Colors.EditorBorder;
					else
						brColor		= Color.Transparent;

					// This border color is always set here, with Transparent when idle.
					// DrawBorders then skips the outer border for an idle button.
					appearance.BorderColor				= brColor;

					requestedPropFlags &= ~AppearancePropFlags.BorderColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BorderColor2 ) )
				{
					Color brColor2 = Color.Empty;
					if ( isPressed )
						brColor2	= Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
					else if ( isHotTrack )
						brColor2	= Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
					else
						brColor2	= Color.Transparent;

					// The inner border color is opaque only when pressed or hot. An active idle
					// button gets Transparent, and DrawBorders then draws no inner border.
					appearance.BorderColor2				= brColor2;

					requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
				}
			}

			if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista )
			{
				this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

				bool isInEditMode	= this.editorElement.IsInEditMode;
				bool isPressed		= this.pushed || ( isInEditMode && this.editorElement.Editor.IsDroppedDown );
				
				// WindowsVista leaves all state-based color choices to the shared Vista button
				// resolver. It passes the enabled state, mouse-down, pressed and mouse-over flags.
				ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( 
					ref appearance, ref requestedPropFlags, 
					this.Enabled, this.IsMouseDown, true, 
					isPressed, this.IsMouseOver );
			}

			// ScenicRibbon follows the same priority order as Office2007 using its own color
			// table. Its idle back color is Transparent, and it does not set BorderColor2.
			if ( EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle )
			{
				this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

				bool isInEditMode	= this.editorElement.IsInEditMode;
				bool isPressed		= this.pushed || ( isInEditMode && this.editorElement.Editor.IsDroppedDown );
				bool drawAsActive	= UltraWinEditors.Utilities.DrawAsActive( this.editorElement, buttonStyle );
				bool isHotTracking	= isInEditMode;
				if ( isHotTracking )
				{
					System.Windows.Forms.Control control = this.editorElement.Owner.GetControl( this.editorElement.OwnerContext );
					isHotTracking = null != control && control.ContainsFocus;
				}
				bool isMouseOver	= this.IsMouseOver;
				bool isHotTrack		= isHotTracking || isMouseOver;

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
				{
					if ( isPressed )
						appearance.BackColor		= ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
					else if ( isHotTrack )
						appearance.BackColor		= ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
					else if ( drawAsActive )
						appearance.BackColor		= ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
					else
						appearance.BackColor		= Color.Transparent;

					requestedPropFlags &= ~AppearancePropFlags.BackColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor2 ) )
				{
					Color bkColor2 = Color.Empty;

					if ( isPressed )
						bkColor2	= ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
					else if ( isHotTrack )
						bkColor2	= ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
					else if ( drawAsActive )
						bkColor2	= ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

					if ( ! bkColor2.IsEmpty )
					{
						appearance.BackColor2	= bkColor2;

						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
					}
				}
				
				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackGradientStyle )
					&& ( isPressed || isHotTrack || drawAsActive ) )
				{
					appearance.BackGradientStyle	= Infragistics.Win.GradientStyle.GlassTop50Bright;

					requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
				{
                    // The disabled back color is Transparent, so a disabled button shows what lies
                    // behind it.
                    appearance.BackColorDisabled			= Color.Transparent;

					requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
				{
					if ( Utilities.IsHighContrast && ( isMouseOver || isHotTracking || this.editorElement.IsHotTracking ) )
						appearance.ForeColor				= SystemColors.HighlightText;
					else
						appearance.ForeColor				= ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;

					requestedPropFlags &= ~AppearancePropFlags.ForeColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
				{
					appearance.ForeColorDisabled			= ScenicRibbonColorTable.Colors.EditorForeColorDisabled;

					requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BorderColor ) )
				{
					Color brColor = Color.Empty;

					if ( isPressed )
						brColor		= ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
					else if ( isHotTrack )
						brColor		= ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
					else if ( drawAsActive )
						brColor		= ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
					else
						brColor		= Color.Transparent;

					appearance.BorderColor				= brColor;

					requestedPropFlags &= ~AppearancePropFlags.BorderColor;
				}
			}

			// Office2010 follows the same pattern as ScenicRibbon, with one addition: a drop-down
			// list that is drawn as active counts as hot.
			if ( displayStyle == EmbeddableElementDisplayStyle.Office2010 )
			{
				this.ResolveStyleAndControlAppearance( ref appearance, ref requestedPropFlags );

				bool isInEditMode	= this.editorElement.IsInEditMode;
				bool isPressed		= this.pushed || ( isInEditMode && this.editorElement.Editor.IsDroppedDown );
				bool drawAsActive	= UltraWinEditors.Utilities.DrawAsActive( this.editorElement, buttonStyle );
				bool isHotTracking	= isInEditMode;
				if ( isHotTracking )
				{
					System.Windows.Forms.Control control = this.editorElement.Owner.GetControl( this.editorElement.OwnerContext );
					isHotTracking = null != control && control.ContainsFocus;
				}

				bool isMouseOver	= this.IsMouseOver;
				bool isHotTrack		= isHotTracking || isMouseOver;
				// isDropDownList stays false when the editor is neither a combo editor nor a mask
				// editor.
				bool isDropDownList = false;
				EditorWithCombo combo = this.editorElement.Editor as EditorWithCombo;
				if (combo != null)
					isDropDownList = combo.IsDropDownList(this.editorElement.Owner, this.editorElement.OwnerContext);
				EditorWithMask mask = this.editorElement.Editor as EditorWithMask;
				if (mask != null)
					isDropDownList = mask.IsDropDownList(this.editorElement.Owner, this.editorElement.OwnerContext);

				// For example, in a drop-down list drawn as active but with no mouse over it and
				// no focus, the button still takes the Active colors rather than the
				// HotTrackEditor colors.
				if (isHotTrack == false && drawAsActive && isDropDownList)
					isHotTrack = true;


				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
				{
					if ( isPressed )
					{
						appearance.BackColor		= Office2010ColorTable.Colors.EditorButtonPressedGradientDark;
					}
					else if ( isHotTrack )
						appearance.BackColor		= Office2010ColorTable.Colors.EditorButtonActiveGradientDark;
					else if ( drawAsActive )
						appearance.BackColor		= Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
					else
						appearance.BackColor		= Color.Transparent;

					requestedPropFlags &= ~AppearancePropFlags.BackColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColor2 ) )
				{
					Color bkColor2 = Color.Empty;

					if ( isPressed )
						bkColor2	= Office2010ColorTable.Colors.EditorButtonPressedGradientLight;
					else if ( isHotTrack )
						bkColor2	= Office2010ColorTable.Colors.EditorButtonActiveGradientLight;
					else if ( drawAsActive )
						bkColor2	= Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

					if ( ! bkColor2.IsEmpty )
					{
						appearance.BackColor2	= bkColor2;

						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
					}
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackGradientStyle )
					&& ( isPressed || isHotTrack || drawAsActive ) )
				{
					appearance.BackGradientStyle	= Infragistics.Win.GradientStyle.GlassTop50Bright;

					requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
				{
					appearance.BackColorDisabled			= Color.Transparent;

					requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
				{
					// Unlike Office2007, this check uses isHotTrack, so a drop-down list promoted
					// to hot also gets HighlightText in high-contrast mode.
					if ( Utilities.IsHighContrast && ( isMouseOver || isHotTrack || this.editorElement.IsHotTracking ) )
						appearance.ForeColor				= SystemColors.HighlightText;
					else
						appearance.ForeColor				= Office2010ColorTable.Colors.EditorDropDownButtonArrow;

					requestedPropFlags &= ~AppearancePropFlags.ForeColor;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
				{
					appearance.ForeColorDisabled			= Office2010ColorTable.Colors.EditorForeColorDisabled;

					requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
				}

				// -------------------------
				if ( 0 != ( requestedPropFlags & AppearancePropFlags.BorderColor ) )
				{
					Color brColor = Color.Empty;

					if ( isPressed )
					{
						brColor		= Office2010ColorTable.Colors.EditorButtonPressedBorder;
					}
					else if ( isHotTrack )
					{
						brColor		= Office2010ColorTable.Colors.EditorButtonActiveBorder;
					}
					else if ( drawAsActive )
					{
						brColor		= Office2010ColorTable.Colors.EditorButtonHotTrackEditorBorder;
					}
					else
					{
						brColor		= Color.Transparent;
					}


					appearance.BorderColor				= brColor;

					requestedPropFlags &= ~AppearancePropFlags.BorderColor;
				}
			}

            // Office2013 repeats the Office2010 logic with its own color table. The else block
            // below runs for every display style except Office2013, after whichever style branch
            // above applied. It fills only the properties still requested.
            if( displayStyle == EmbeddableElementDisplayStyle.Office2013 )
            {
                this.ResolveStyleAndControlAppearance(ref appearance, ref requestedPropFlags);


                bool isInEditMode = this.editorElement.IsInEditMode;
                bool isPressed = this.pushed || (isInEditMode && this.editorElement.Editor.IsDroppedDown);
                bool drawAsActive = UltraWinEditors.Utilities.DrawAsActive(this.editorElement, buttonStyle);
                bool isHotTracking = isInEditMode;
                if (isHotTracking)
                {
                    System.Windows.Forms.Control control = this.editorElement.Owner.GetControl(this.editorElement.OwnerContext);
                    isHotTracking = null != control && control.ContainsFocus;
                }

                bool isMouseOver = this.IsMouseOver;
                bool isHotTrack = isHotTracking || isMouseOver;

                bool isDropDownList = false;
                EditorWithCombo combo = this.editorElement.Editor as EditorWithCombo;
                if (combo != null)
                    isDropDownList = combo.IsDropDownList(this.editorElement.Owner, this.editorElement.OwnerContext);
                EditorWithMask mask = this.editorElement.Editor as EditorWithMask;
                if (mask != null)
                    isDropDownList = mask.IsDropDownList(this.editorElement.Owner, this.editorElement.OwnerContext);

                if (isHotTrack == false && drawAsActive && isDropDownList)
                    isHotTrack = true;


                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.BackColor))
                {
                    if (isPressed)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.EditorButtonPressedGradientDark;
                    }
                    else if (isHotTrack)
                        appearance.BackColor = Office2013ColorTable.Colors.EditorButtonActiveGradientDark;
                    else if (drawAsActive)
                        appearance.BackColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
                    else
                        appearance.BackColor = Color.Transparent;

                    requestedPropFlags &= ~AppearancePropFlags.BackColor;
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.BackColor2))
                {
                    Color bkColor2 = Color.Empty;

                    if (isPressed)
                        bkColor2 = Office2013ColorTable.Colors.EditorButtonPressedGradientLight;
                    else if (isHotTrack)
                        bkColor2 = Office2013ColorTable.Colors.EditorButtonActiveGradientLight;
                    else if (drawAsActive)
                        bkColor2 = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

                    if (!bkColor2.IsEmpty)
                    {
                        appearance.BackColor2 = bkColor2;

                        requestedPropFlags &= ~AppearancePropFlags.BackColor2;
                    }
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.BackGradientStyle)
                    && (isPressed || isHotTrack || drawAsActive))
                {
                    appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;

                    requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = Color.Transparent;

                    requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.ForeColor))
                {
                    if (Utilities.IsHighContrast
                        && (isMouseOver || isHotTrack || this.editorElement.IsHotTracking))
                        appearance.ForeColor = SystemColors.HighlightText;
                    else
                    {
                        appearance.ForeColor = Office2013ColorTable.Colors.EditorDropDownButtonArrow;
                    }
                    
                    requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.ForeColorDisabled))
                {
                    appearance.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;

                    requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
                }

                // -------------------------
                if (0 != (requestedPropFlags & AppearancePropFlags.BorderColor))
                {
                    Color brColor = Color.Empty;

                    if (isPressed)
                    {
                        brColor = Office2013ColorTable.Colors.EditorButtonPressedBorder;
                    }
                    else if (isHotTrack)
                    {
                        brColor = Office2013ColorTable.Colors.EditorButtonActiveBorder;
                    }
                    else if (drawAsActive)
                    {
                        brColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorBorder;
                    }
                    else
                    {
                        brColor = Color.Transparent;
                    }

                    appearance.BorderColor = brColor;

                    requestedPropFlags &= ~AppearancePropFlags.BorderColor;
                }
            }
            else
				{
                // Here the immediate Parent is tested, not editorElement. When the parent does not
                // implement ISupportsActiveBorders, resolution falls back to the base button.
                ISupportsActiveBorders isupports = this.Parent as ISupportsActiveBorders;
                if ( isupports == null )
					base.InitAppearance(ref appearance, ref requestedPropFlags);
				else
				{
					// Role states are applied only when the resolution order places the app style
					// before or after the control settings. Pressed is resolved before HotTracked.
					UIRole role = this.UIRole;
					// Check both UseStyleBefore and UseStyleAfter explicitly rather than 
					// relying on ShouldApplyRoleHotTrackAppearance and ShouldApplyRolePressedAppearance 
					// properties since these properties could return true based on whether 
					// AppStyling is used or not
					ResolutionOrderInfo resolutionOrderInfo = StyleUtilities.GetResolutionOrder( this.editorElement.Owner, this.editorElement.OwnerContext );
					if (role != null &&
						( resolutionOrderInfo.UseStyleBefore || resolutionOrderInfo.UseStyleAfter ))
					{
						if (this.IsPressed)
							role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.Pressed);

						if (this.ShouldDrawActiveBorders)
							role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.HotTracked);
					}

					// The normal-state button appearance is resolved through the parent. The two
					// fallbacks below then fill only back and fore colors that are still requested
					// and were never set.
					isupports.ResolveButtonAppearance(ref appearance, ref requestedPropFlags, role, RoleState.Normal);
                    // If we didn't get a backcolor then 
                    // set the button's backcolor to the control color
                    if ((requestedPropFlags & AppearancePropFlags.BackColor) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = SystemColors.Control;
                        requestedPropFlags &= ~AppearancePropFlags.BackColor;
                    }

                    // If we didn't get a forecolor the set the foreclor based on its 
                    // enabled or readonly states
                    if ((requestedPropFlags & AppearancePropFlags.ForeColor) != 0 &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        // For example, a read-only but enabled owner still gets the dimmed
                        // ControlDark fore color, the same as a disabled one.
                        bool disabledOrReadOnly = !this.editorElement.Owner.IsEnabled(this.editorElement.OwnerContext)
                                               || this.editorElement.Owner.IsReadOnly(this.editorElement.OwnerContext);

                        if (disabledOrReadOnly)
                            appearance.ForeColor = SystemColors.ControlDark;
                        else
                            appearance.ForeColor = SystemColors.ControlText;

                        requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                    }
				}
            }
            
			// --------------------------------------------------------------------
			if ( editorElement.IsInEditMode
				&& buttonStyle != UIElementButtonStyle.Office2013Button
				)
			{
				// This step runs after every style branch. In edit mode, an editor that shows a
				// text box gets an opaque appearance, except with the Office2013 button style.
				EditorWithTextAndDropDownBase ed = editorElement.Editor as EditorWithTextAndDropDownBase;
				if ( null != ed && ed.DisplaysTextBoxWhenInEditMode( editorElement ) )
					EditorWithText.MakeAppearanceOpaque( ref appearance );
			}
			// --------------------------------------------------------------------

			// if image is not set then we won't use it
			if ( (requestedPropFlags & AppearancePropFlags.Image) != 0 &&
				 !appearance.HasPropertyBeenSet(AppearancePropFlags.Image) )
			    requestedPropFlags &= ~AppearancePropFlags.Image;
		}

		#endregion  // InitAppearance

		#region IsPressed

        /// <summary>
        /// Indicates whether the element is pressed.
        /// </summary>
        public override bool IsPressed
        {
            get
            {
                // The button reads as pressed when the base says so, when it is pushed, or when
                // the editor's list is open while this parent is in edit mode.
                if ( base.IsPressed )
                    return true;

				return Pushed || ( editorElement.IsInEditMode && editorElement.Editor.IsDroppedDown );
			}
		}

		#endregion IsPressed

		#region IsButtonStyleMouseActive

        /// <summary>
		/// Overriden. Used to query whether the MouseOver
		/// state can be entered based on the buttons style.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
        {
			get 
			{
                // The button display style derived from ButtonStyle decides this, not the owner's
                // display style.
                UIElementButtonStyle buttonStyle = this.ButtonStyle;
                EmbeddableElementDisplayStyle viewStyle = UltraWinEditors.Utilities.GetButtonDisplayStyle( this.editorElement, buttonStyle );

                // Returning mouse active for these display styles.
                //
                if ( viewStyle == EmbeddableElementDisplayStyle.Office2007 
                    || viewStyle == EmbeddableElementDisplayStyle.WindowsVista 
					|| viewStyle == EmbeddableElementDisplayStyle.ScenicRibbon
					|| viewStyle == EmbeddableElementDisplayStyle.Office2010
                    || viewStyle == EmbeddableElementDisplayStyle.Office2013)
                    return true;

                // Only the Office2007, WindowsVista, ScenicRibbon, Office2010 and Office2013
                // styles force mouse-over tracking on. All others keep the base rule.
                return base.IsButtonStyleMouseActive;
			}
		}
		#endregion  // IsButtonStyleMouseActive

		#region PositionChildElements

        /// <summary>
        /// Overridden. Called to position child elements.
        /// </summary>
		protected override void PositionChildElements()
		{
            // With the Vista display style in a drop down list an edit child element
            // is inserted into the button.
            //
            // ------------------------------------------------------------------
            EmbeddableElementDisplayStyle drawStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);
		
			// Only the WindowsVista style with an owner that must select from a list gets a child
			// text element. Every other style goes straight to base positioning.
			if ( drawStyle == EmbeddableElementDisplayStyle.WindowsVista 
				&& this.GetAncestor(typeof(EmbeddableUIElementBase)) is EmbeddableUIElementBase )
			{
				EmbeddableUIElementBase embeddable = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( null != embeddable && embeddable.Owner.MustSelectFromList( embeddable.OwnerContext ) )
				{
					// The current collection is kept aside and the field is cleared. An existing
					// EditorWithTextUIElement is then taken from the old collection and reused
					// instead of building a new one on every layout.
					UIElementsCollection oldCollection = this.childElementsCollection;

					if ( null != this.childElementsCollection )
						this.childElementsCollection = null;
					
					Rectangle rect = this.RectInsideBorders;
                    int buttonWidth = GetButtonWidth(drawStyle, this);
                    // Two pixels plus one button width are removed, matching the arrow strip drawn
                    // in DrawForeground. For example, X 0, width 100 and button width 14 leave a
                    // text area of width 84, ending where the arrow strip begins.
                    rect.Width -= buttonWidth + 2;
                        

					EditorWithTextUIElement viewElement = (EditorWithTextUIElement)UIElement.ExtractExistingElement( oldCollection, typeof(EditorWithTextUIElement), true );
                            
					// Whether it is new or reused, the text element is set up from the ancestor
					// embeddable's owner, editor, context and edit, border and tooltip settings,
					// so it renders like that editor.
					if (viewElement == null)
						viewElement = new EditorWithTextUIElement( this, embeddable.Owner, 
						embeddable.Editor, embeddable.OwnerContext, embeddable.IncludeEditElements,
						embeddable.ReserveSpaceForEditElements, embeddable.DrawOuterBorders, embeddable.IsToolTip);
					else
						viewElement.Initialize( embeddable.Owner, 
							embeddable.Editor, embeddable.OwnerContext, embeddable.IncludeEditElements,
							embeddable.ReserveSpaceForEditElements, embeddable.DrawOuterBorders, embeddable.IsToolTip );

					// Inside this branch drawStyle is WindowsVista, so the shift always applies. X
					// moves right by one and the width shrinks by one, keeping the right edge
					// fixed: with the example above, X 1 and width 83 still end at 84.
					if (drawStyle != EmbeddableElementDisplayStyle.Standard)
					{
						rect.X += 1;
						rect.Width -= 1;
					}
					
					viewElement.Rect = rect;

					// The text element is added before the base positioning runs.
					this.ChildElements.Add( viewElement );
				}
			}
            // ------------------------------------------------------------------

            base.PositionChildElements();
        }

        #endregion // PositionChildElements

        #region private Data Members
		
		/// <summary>
		/// Indicates if the button is in the pused state.
		/// </summary>
		private bool pushed;
		
		/// <summary>
		/// The UltraCombo in which this button appears.
		/// </summary>
		private EmbeddableUIElementBase editorElement;

        /// <summary>
        /// The default width of the drop down button element.
        /// </summary>
        public const int defaultDropDownButtonWidth = 14;

        #endregion //Private Data Members
	}
}
