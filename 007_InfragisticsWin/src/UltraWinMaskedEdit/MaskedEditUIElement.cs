using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Displays an editable mask.
    /// </summary>
    public class MaskedEditUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskedEditUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public MaskedEditUIElement(UIElement parent) : base(parent)
        {
        }

        #endregion //Constructor

        #region Base Class Overrides
        
        #region InitAppearance
        
        /// <summary>
        /// Initializes the appearance of the element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // This is the highest-level embeddable element, not the immediate masked-edit
            // ancestor. Tooltip mode and the error appearance are decided at that level.
            EmbeddableUIElementBase highestLevelMaskedEditUIElement = this.EditorElement;

            #region ToolTip check

            // If this is in ToolTip mode then we should
            // use the ToolTipAppearance from the editor.
            //
            if (null != highestLevelMaskedEditUIElement && highestLevelMaskedEditUIElement.IsToolTip)
                EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, highestLevelMaskedEditUIElement);

            #endregion //ToolTip check

            // Support for the error appearance.
            // 
            ValidatorManager.MergeErrorAppearance(highestLevelMaskedEditUIElement, ref appData, ref requestedProps);

            // ..Resolve the appearance.
            //
            EditorWithMask.ResolveAppearance(ref appData, ref requestedProps, this.MaskedEditEmbeddableElement);
        }
		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the embeddable editor.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// The border is drawn by the embeddable element that hosts this one.
			get
			{           
				// We don't have any border of our own.
				//
				return UIElementBorderStyle.None;
			}
		}
		#endregion //BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// With no mask or no sections there is nothing to lay out, so any previous children
			// are dropped.
			MaskInfo maskInfo = this.MaskInfo;

			if (null == maskInfo ||
				null == maskInfo.Sections ||
				0 >= maskInfo.Sections.Count)
			{
				this.ChildElements.Clear();
				return;
			}

			Rectangle innerRect = this.RectInsideBorders;

			// Deflate by the padding area around the text.
			//
			Size padding = maskInfo.Padding;
			// For example, a padding of 2 by 1 shrinks a 100 by 20 inner rectangle to 96 by 18,
			// offset 2 right and 1 down.
			innerRect.Inflate(-padding.Width, -padding.Height);

			// The masked edit area is built only while editing. The shown code does not build it
			// when null text is shown, or when formatted text is shown without focus.
			bool displayAsNullText = maskInfo.ShouldDisplayAsNullText();

			// We display the embeddable element as a static text in the following situations.
			//
			if ( false == maskInfo.IsBeingEdited || displayAsNullText ||
				( maskInfo.MaskEditor.DisplayFormattedTextWhenNotFocused &&
				maskInfo.HasFormat &&
				!maskInfo.IsBeingEditedAndFocused ) )
			{
				bool hasMaskLiteralAppearances = false;
				bool hasPromptCharAppearances = false;

				// Check whether mask literal or prompt char appearances need to be shown, in
				// which case the text element can't be used.
				//
				if ( !displayAsNullText && false == maskInfo.HasFormat )
				{									
					// Literal and prompt appearances are checked only for unformatted, non-null
					// text. A single text element cannot render those per-character appearances,
					// so finding one forces the full edit area.
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags propFlags = AppearancePropFlags.AllRender;
				
					bool returnedvalFalse;
					maskInfo.ResolveMaskLiteralsAppearance( ref appData, ref propFlags, out returnedvalFalse);

					// An appearance counts as present only when the resolver reports it and also
					// consumes some of the requested flags.
					if ( AppearancePropFlags.AllRender != propFlags &&
						returnedvalFalse )
					{
						hasMaskLiteralAppearances = true;
					}

					if ( false == hasMaskLiteralAppearances )
					{
						appData = new AppearanceData( );
						propFlags = AppearancePropFlags.AllRender;
				
						maskInfo.ResolvePromptCharAppearance( ref appData, ref propFlags ,out returnedvalFalse );

						if ( AppearancePropFlags.AllRender != propFlags &&
							returnedvalFalse )
						{
							hasPromptCharAppearances = true;
						}
					}
				}

				bool isDropDownList = this.IsDropDownList;

				if ( displayAsNullText || ( !hasMaskLiteralAppearances && !hasPromptCharAppearances ) )
				{
					// The existing text element is reused when one is found, so it is not
					// recreated on every layout pass.
					TextUIElement textElement = (TextUIElement) UIElement.ExtractExistingElement( 
						this.ChildElements, typeof(TextUIElement), true );

					// The clear runs after the extract so any other child type is discarded.
					this.ChildElements.Clear( );
                    
                    if (textElement == null)
					    textElement = new TextUIElement(	this, maskInfo.GetDisplayText( ) );
                    else
                        textElement.Text = maskInfo.GetDisplayText( );

					// Set the bounds as rect inside borders less the padding.
					textElement.TrackTextArea = false;
					textElement.Rect = innerRect;
					this.ChildElements.Add( textElement );

					return;
				} 
			}

            // This is the editing path, so any static text element is replaced by the edit area.
            // The edit area is created once and kept across layouts.
            this.ChildElements.Clear();

			// Create and add the EditAreaUIElement to ChildElements collection.
			if ( null == this.editAreaUIElement )
				this.editAreaUIElement = new EditAreaUIElement( this );

			// The edit area keeps its natural width, which may exceed the available width. The
			// overflow is handled by the horizontal offset below.
			Size areaSize = this.editAreaUIElement.CalcSize( );

			Rectangle editAreaRect = innerRect;

			editAreaRect.Width = areaSize.Width;
			// The height is capped to the inner rectangle, so vertical alignment never places the
			// area above the top edge.
			editAreaRect.Height = Math.Min( areaSize.Height, innerRect.Height );

			AppearanceData appData_ = new AppearanceData( );
			AppearancePropFlags propFlags_ = AppearancePropFlags.TextHAlign | 
				AppearancePropFlags.TextVAlign;

			maskInfo.ResolveAppearance( ref appData_, ref propFlags_ );

			switch ( appData_.TextVAlign )
			{
				case VAlign.Middle :

					// For example, an inner height of 20 with an area height of 14 places the area
					// 3 pixels below the inner top.
					editAreaRect.Y = innerRect.Top + ((innerRect.Height - editAreaRect.Height )/2 );

					break;
				case VAlign.Bottom :
					
					// The area is lifted by at most 2 pixels and never above the inner top. With a
					// 1-pixel gap it moves up by 1.
					editAreaRect.Y = innerRect.Bottom - editAreaRect.Height;
					
					// If editing area is overflowing then take off 2 so we can accomodate
					// the sides and align inside the border	
					editAreaRect.Y -= 
						Math.Min(2, editAreaRect.Y - innerRect.Y);
					
					break;
					
				case VAlign.Default  :
				case VAlign.Top		 :
				default :
					editAreaRect.Y = innerRect.Top;
					break;
			}

			// Adjust for the edit area offset.
			// 
			int editAreaOffset = 0;
			EditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
			{
				// A negative offset means the content has been scrolled left.
				editAreaOffset = editInfo.editAreaElementOffset;

				// If it is overflowing, but not the entire area, then adjust the offset
				// to make use of all the available space.
				//
				if ( editAreaOffset < 0 && editAreaRect.Right + editAreaOffset 
					< innerRect.Right - 2 )
				{
					// When scrolling has left unused space on the right, the offset is reduced so
					// the right edge lands 2 pixels inside. For example, an inner right of 100, an
					// area right of 90 and an offset of -20 gives an offset of -8.
					editAreaOffset = Math.Min( 0, 
						( innerRect.Right - 2 ) - editAreaRect.Right );
				}
			}

			// Horizontal alignment applies only when nothing is scrolled and the area fits. Once
			// scrolled, the scroll offset takes priority.
			if ( editAreaOffset == 0 && 
				editAreaRect.Width < innerRect.Width )
			{
				switch( appData_.TextHAlign )
				{
					case HAlign.Center:
						{
							editAreaOffset = ( innerRect.Width - editAreaRect.Width ) / 2;
							break;
						}
					case HAlign.Right:
						{
							// The 2-pixel gap keeps right-aligned text off the right edge.
							editAreaOffset = innerRect.Width - editAreaRect.Width - 2;
							break;
						}
					default: //left. no-op. 
						break;
				}
			}

			editAreaRect.Offset( editAreaOffset, 0 );

			this.editAreaUIElement.Rect = editAreaRect;
			this.ChildElements.Add( this.editAreaUIElement );
		}
		#endregion //PositionChildElements

		#region ClipChildren
		/// <summary>
		/// Returns true if the element clips its child elements.
		/// </summary>
		protected override bool ClipChildren
		{
			get 
			{
				return true;
			}
		}
		#endregion //ClipChildren

		#region ClipRectChildren
		/// <summary>
		/// Returns the rect that child elements will be clipped to if <see cref="ClipChildren"/> is true.
		/// </summary>
		protected override System.Drawing.Rectangle ClipRectChildren
		{
			get 
			{ 	 
				// Children are clipped to the padded inner rectangle, the same one layout uses, so
				// overflowing edit areas are cut at the padding.
				Rectangle innerRect = this.RectInsideBorders;
			
				// Deflate by the padding area around the text.
				//
				Size padding = this.MaskInfo.Padding;
				innerRect.Inflate(-padding.Width, -padding.Height);	
				return innerRect;
			}
		}
		#endregion
		#region InternalClipRectChildren

		internal Rectangle InternalClipRectChildren
		{
			get
			{
				Rectangle clipRectChildren = ClipRectChildren;

				// If right to left layout is used then flip the coordinates around the center.
				//
				clipRectChildren = AdjustRectForRightToLeft(clipRectChildren);

				// Right-to-left flipping is applied first, then zoom, so the result is in the
				// coordinates those adjustments expect.
				clipRectChildren = AdjustRectForZooming( clipRectChildren );

				return clipRectChildren;
			}
		}

		#endregion //InternalClipRectChildren

		#region Cursor
		/// <summary>
		/// Gets the cursor to use for this UIElement.  Returns null if the cursor should be implicitly inherited.  Setting this property allows individual UIElements to customize their cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement maskEditUIElement = this.MaskedEditEmbeddableElement;
							
				if ( null != maskEditUIElement && null != maskEditUIElement.MaskInfo )
				{
					AppearanceData appData = new AppearanceData( );
				
					AppearancePropFlags propFlags = AppearancePropFlags.Cursor;

					// A cursor set through the appearance wins over the IBeam and default choices.
					maskEditUIElement.MaskInfo.ResolveAppearance( ref appData, ref propFlags );

					if ( null != appData.Cursor )
						return appData.Cursor;
				}

				bool returnValTrue = false;
				// If we are in edit mode and the element being edited is our ancestor
				// return an IBeam cursor (so that its consistent with an edit area),
				// otherwise return the default cursor.
				//
				EditorWithMask maskedEdit = this.MaskedEdit;

				if ( null != maskedEdit && null != maskedEdit.ElementBeingEdited )
				{
					// If the element being edited is a Tooltip, return what the base
					// would return.
					//
					if ( maskedEdit.ElementBeingEdited.IsToolTip )
						return base.Cursor;

					// The IBeam appears only when this element lies inside the element being
					// edited. It is found by the ancestor of the editor element's type.
					returnValTrue =
						maskedEdit.ElementBeingEdited == this.GetAncestor( 
						maskedEdit.ElementBeingEdited.GetType() );
						
				}

				if ( returnValTrue )
					return Cursors.IBeam;

				// else, return the inherited default value
				return base.Cursor;
			}
		}
		#endregion //Cursor

		#region DrawImageBackground

        /// <summary> 
        /// Draws the image background. 
        /// </summary> 
        /// <param name="drawParams"> </param> 
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            UltraControlBase ultraControl = drawParams.ControlElement.Control as UltraControlBase;
            // Image backgrounds are drawn only when OS themes are in effect for the owning
            // control.
            if ( null != ultraControl && ultraControl.UseOsThemesResolved )
				base.DrawImageBackground( ref drawParams );
        }
        #endregion // DrawImageBackground
		
		#region DrawBackColor
		/// <summary>
		/// Draws the backcolor for the element
		/// </summary>		
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			EmbeddableUIElementBase maskedEditUIElement = this.EditorElement;
			AppearanceData appData = new AppearanceData( );

			// Get the appearance data...
			AppearancePropFlags flags = AppearancePropFlags.BackColor | 
				AppearancePropFlags.BackColor2 | 
				AppearancePropFlags.BackGradientStyle |
				AppearancePropFlags.BackHatchStyle;    			

			// Use EmbeddableEditorArea.Custom as the area so as to not misapply
			// standard text area selection colors.
			// 
			bool hasSelectedText = maskedEditUIElement.Owner.ResolveAppearance( 
				maskedEditUIElement.OwnerContext, ref appData, ref flags,
				EmbeddableEditorArea.Custom, false, "SelectedText" );
			
			// The back color is painted only when the owner resolves a "SelectedText" appearance.
			// Otherwise nothing is drawn here.
			if ( !hasSelectedText )
				return;

			// If no color is put on the editor, use Window.			
			if ( appData.BackColor.IsEmpty)
				appData.BackColor = SystemColors.Window;

			Rectangle insideElement = drawParams.ElementDrawingRectInsideBorders;

			DrawUtility.DrawBackColor( 
				null != drawParams.ControlElement ? drawParams.ControlElement.Control : null,
				drawParams.Graphics, 
				ref appData, 
				insideElement, 
				insideElement, 
				true,
				drawParams.AlphaBlendMode,
				false );
		}
		#endregion // DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Draws the foreground for the element
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}
		#endregion // DrawForeground

		#region OnMouseDown

		/// <summary>
		/// Called when the element receives a mouse down event.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea">Whether the mouse event occured within an adjustable area of the owning control. For
		/// example if the mouse event occured on a column divider in a ultra grid, this flag will be set to true.</param>
		/// <param name="captureMouseForElement">If set to an element, the mouse move/up messages get routed to
		/// that element until mouse button is released.</param>
		/// <returns>A boolean indicating whether UIElement wants to capture mouse or not.</returns>
		///
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
            bool dropped;
            MaskInfo maskInfo = this.MaskInfo;
            bool calledBase = false;
            EditInfo editInfo = this.EditInfo;
            EditorWithMask maskedEdit = this.MaskedEdit;

            // Process the transition into edit mode or from inactive to active edit mode.
            //
            if ( null == maskInfo || !maskedEdit.IsInEditMode ||
                null == maskedEdit.ElementBeingEdited ||
                maskedEdit.ElementBeingEdited != this.EditorElement )
            {
                bool passDownToEditAreaElement = false;

                try 
                {
                    if ( null != maskInfo )
                    {
                        // The flag and point are visible only while the base handler runs, which
                        // may enter edit mode. The finally block always resets them, even if entry
                        // throws.
                        maskInfo.transitingIntoEditModeInMouseDown = true;
                        maskInfo.transitingIntoEditModeInMouseDownMousePoint 
                            = new Point( e.X, e.Y );
                    }

                    passDownToEditAreaElement = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
                    calledBase = true;
                }
                finally
                {
                    if ( null != maskInfo )
                    {
                        maskInfo.transitingIntoEditModeInMouseDown = false;
                        maskInfo.transitingIntoEditModeInMouseDownMousePoint 
                            = Point.Empty;
                    }
                }
				
                // Calc the offset in case we started editing in response to the clicking of 
                // the mouse.
                // 
                EditInfo currentEditInfo = this.EditInfo;
                if ( null != currentEditInfo && currentEditInfo.MaskInfo.IsBeingEditedAndFocused )
                {
                    // Entering edit mode by click resets scrolling, then scrolls the caret into
                    // view from offset zero.
                    currentEditInfo.editAreaElementOffset = 0;
                    currentEditInfo.ScrollCaretIntoView( false );
                }

                // editInfo was captured before the base call. A null value means edit mode began
                // during this click, so the rest of the handler does not run for this press.
                if ( maskedEdit.ElementBeingEdited != this.EditorElement || null == editInfo )
                {
                    dropped = this.DropDownIfDropDownListMode( e.Button );
                    if ( dropped )
                        return true;

                    return passDownToEditAreaElement;
                }
            }

            try
            {
				bool isDotNetStyle = false;

				// If the types were signed with the same key, then we know that it
				// will be the same type.
				//
				if ( DisposableObject.HasSamePublicKey( maskedEdit.GetType() ) )
				{
					isDotNetStyle = true;
				}

                maskInfo = this.MaskInfo;
                maskedEdit = this.MaskedEdit;

                // Make sure that the control with input focus is the parent control.
                //
                if ( null != maskInfo && maskedEdit.IsInEditMode &&
                    maskedEdit.ElementBeingEdited == this.EditorElement )
                {
                    Control parentControl = maskInfo.Owner.GetControl( maskInfo.OwnerContext );

                    if ( null != parentControl )
                    {
                        // The flag is set so code reacting to the focus change can tell it came
                        // from this mouse down. It is always cleared afterwards.
                        maskedEdit.InternalInMouseDownGivingFocusToControl = true;
                        try
                        {
							if ( isDotNetStyle )
							{
								Utilities.FocusControl( parentControl );
							}
							else
							{
								try
								{
									parentControl.Focus( );
								}
								catch ( Exception )
								{
								}
							}
                        }
                        finally
                        {
							// Re-retrieve the maskedEdit because it could have changed.
							// 
							maskedEdit = this.MaskedEdit;

                            maskedEdit.InternalInMouseDownGivingFocusToControl = false;
                        }
                    }
                }
            }
            catch ( Exception )
            {
            }

            // In drop-down-list mode a left click opens the list and claims the event, with no
            // caret placement.
            dropped = this.DropDownIfDropDownListMode( e.Button );
            if ( dropped )
                return true;

            // Focusing may have ended edit mode or changed the edited element, so the state is
            // read again before continuing.
            maskInfo = this.MaskInfo;
            if ( null == maskInfo || !maskedEdit.IsInEditMode ||
                null == maskedEdit.ElementBeingEdited ||
                maskedEdit.ElementBeingEdited != this.EditorElement )
            {
                return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
            }

			// This runs only on the click that just entered edit mode, and only when the display
			// mode is not IncludeBoth.
			if ( calledBase && null != editInfo && MaskMode.IncludeBoth != editInfo.MaskInfo.DisplayMode )
			{
				// If last section is editable and is number or fraction part, then
				// don't show partial digits.
				//
				EditSectionBase section = editInfo.LastEditSection;
				if ( section is NumberSection || section is FractionPart )
				{
					InputCharBase idc = editInfo.LastFilledDisplayChar;

					// The numbers are right aligned so if the last number doesn't fill
					// the last section, need to right align.
					//
					editInfo.ScrollDisplayCharIntoView( null != idc 
						? idc.OverallIndexInEdit : 
						editInfo.GetTotalNumberOfDisplayChars( ) - 1 );

					// Since the numbers are right aligned, we need to make sure the first
					// section is shown completely.
					//
					idc = editInfo.FirstFilledDisplayChar;
					editInfo.ScrollDisplayCharIntoView( null != idc 
						? idc.OverallIndexInEdit : 0 );
				}

				editInfo.ScrollCaretIntoView( false );
			}

            // A right click does not capture or move the caret. The context menu is shown on mouse
            // up.
            if ( MouseButtons.Right == e.Button )
                return false;
            
            // Set the element to capture the mouse events because sometimes the mouse can go
            // into the parent's border and that would mean the element wont get the mouse up.
            //
            captureMouseForElement = this;
            hasCapture = true;
            lastMouseDownPoint = new Point( e.X, e.Y );

            // Caret placement is done here only when the base handler did not run. On the
            // edit-entry click, the scroll steps above handle positioning.
            if ( !calledBase && null != editInfo )
                editInfo.MaskedEditUIElementClicked( new Point( e.X, e.Y ) );

            // if we got to here, return true to claim the event.
            return true;
		}	
		#endregion // OnMouseDown

		#region OnDoubleClick
		/// <summary>
		/// Called when the element receives a double click event.
		/// </summary>
		/// <param name="adjustableArea">Whether the mouse event occured within an adjustable area of the owning control. For
		/// example if the mouse event occured on a column divider in a ultra grid, this flag will be set to true.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			EditInfo editInfo = this.EditInfo;

			// If we have an EditInfo, then select the entire content when the editor is double clicked.
			//
			if ( null != editInfo )
			{
				editInfo.SelectAll( );
			}

			// Call the base class implemenation.
			//
			base.OnDoubleClick( adjustableArea );
		}
		#endregion // OnDoubleClick

		#region OnMouseMove
		/// <summary>
		/// Overridden. Event notification.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			// Moves are treated as a drag only while this element holds capture from its own mouse
			// down.
			if ( hasCapture )
			{
				// Until the mouse has moved 4 pixels horizontally from the mouse down point
				// the move is not treated as a drag.
				if( Point.Empty != this.lastMouseDownPoint &&
					4 > Math.Abs(e.X - this.lastMouseDownPoint.X) )
				{
					base.OnMouseMove( e );
					return;
				}

				// Clear the last mouse down point so subsequent moves are treated as a drag.
				this.lastMouseDownPoint = Point.Empty;

				EditInfo editInfo = this.EditInfo;

				if ( null != editInfo )
				{
					editInfo.MouseDragged( new Point( e.X, e.Y ) );
				}
			}
			else
			{
				base.OnMouseMove( e );
			}
		}	
		#endregion //OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Provides notification that this element received a Mouse Up message that implies that the mouse up is occuring over an adjustable area in the UI.
		/// </summary>
		/// <param name="e"></param>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// Capture state is cleared before the base handler and the edit info are notified, so
			// a reentrant move is not treated as a drag.
			this.hasCapture = false;
			this.lastMouseDownPoint = Point.Empty;
			bool handled = base.OnMouseUp( e );

			EditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
 				editInfo.MaskedEditUIElementMouseUp( new Point( e.X, e.Y ) );

			// The context menu opens on right mouse up, at the element-relative point, and the
			// event is not reported as handled.
			if ( MouseButtons.Right == e.Button )
			{
				Point menuPoint = new Point( e.X, e.Y );
				this.MaskedEdit.ShowContextMenu( menuPoint );

				return false;
			}

			return handled;
		}	
		#endregion //OnMouseUp

		#endregion //Base Class Overrides

		#region Internal Properties

		#region MaskedEdit
		internal EditorWithMask MaskedEdit
		{
			get
			{
				return (EditorWithMask)this.GetContext( typeof( EditorWithMask ), true) ;
			}
		}
		#endregion //MaskedEdit

		#region MaskInfo
		internal MaskInfo MaskInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditEmbeddableElement;

				return null != maskedEditElement ? maskedEditElement.MaskInfo : null;
			}
		}
		#endregion //MaskInfo

		#region EditInfo

		internal EditInfo EditInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditEmbeddableElement;

				return null != maskedEditElement ? maskedEditElement.EditInfo : null;
			}
		}
		#endregion //EditInfo

		#endregion //Internal Properties

		#region Methods

		#region OnCaptureAborted
		/// <summary>
		/// Resets the capture state when the mouse capture is aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// Without this reset, a later move after lost capture would be treated as a drag.
			this.hasCapture = false;
		}
		#endregion

		#region IsDropDownList

		private bool IsDropDownList
		{     
			get
			{
				EditorWithMaskEmbeddableUIElement editor = this.MaskedEditEmbeddableElement;

				if ( null == editor )
					return false;

				EditorWithMask maskEditor =  editor.Editor as EditorWithMask;
                
                if (null == maskEditor)
                    return false;

				return maskEditor.IsDropDownList( editor.Owner, editor.OwnerContext );
			}
		}
		#endregion

		#region DropDownIfDropDownListMode

		private bool DropDownIfDropDownListMode( MouseButtons mouseButtons )
		{
			if ( MouseButtons.Left == mouseButtons )
			{
				EditorWithMaskEmbeddableUIElement editor = this.MaskedEditEmbeddableElement;
				// This assumes an EditorWithMaskEmbeddableUIElement ancestor exists. The edit-mode
				// and drop-down checks use the highest-level element.
				EmbeddableUIElementBase highestLevelEditor = editor.HighestLevelEmbeddableElement;

				EditorWithMask maskEditor =  highestLevelEditor.Editor as EditorWithMask;
				bool dropped = false;

				if ( null != maskEditor &&
					highestLevelEditor.IsInEditMode && maskEditor.IsDropDownList( highestLevelEditor.Owner, highestLevelEditor.OwnerContext ) )
				{
					// The event is claimed whenever the list mode applies, whatever DropDown
					// returns.
					dropped = maskEditor.DropDown( );

					return true;
				}
			}

			return false;
		}
		#endregion

		#region EditorElement

		internal EmbeddableUIElementBase EditorElement
		{
			get
			{
				// This throws if there is no EditorWithMaskEmbeddableUIElement ancestor. Callers
				// such as DrawBackColor dereference it directly.
				EmbeddableUIElementBase editorElement
					= this.MaskedEditEmbeddableElement.HighestLevelEmbeddableElement;

				return editorElement;
			}
		}
		#endregion

		#region MaskedEditEmbeddableElement
		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get
			{
				return (EditorWithMaskEmbeddableUIElement)( this.GetAncestor( typeof ( EditorWithMaskEmbeddableUIElement ) ) );
			}
		}
		#endregion // MaskedEditEmbeddableElement

		#endregion //Methods	

		#region Member Variables

		private EditAreaUIElement   editAreaUIElement;

		private bool                hasCapture;
		/// <summary>
		/// Point.Empty marks that there is no pending drag threshold.
		/// </summary>
		private Point				lastMouseDownPoint = Point.Empty;

		#endregion //Member Variables	
        
		#region RightToLeft
        
		/// <summary>
		/// Specifies the <see cref="System.Windows.Forms.RightToLeft"/> property for the UIElement.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				// Since the edit area doesn't support right to left, return No always.
                // 
				return RightToLeft.No;
			}
		}
		#endregion
	}
}
