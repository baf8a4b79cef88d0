using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms.VisualStyles;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// An object that draws an embeddable editor with text.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableEditorButtonUIElementBase
	{
        #region Private Class CachedAppearanceData

        private class CachedAppearanceData
        {
            public AppearanceData ResolvedAppearance;
            public AppearancePropFlags UnresolvedProps;

            public CachedAppearanceData( ref AppearanceData resolvedAppearance, ref AppearancePropFlags unresolvedProps )
            {
                this.ResolvedAppearance = resolvedAppearance;
                this.UnresolvedProps = unresolvedProps;
            }
        } 

        #endregion Private Class CachedAppearanceData

		#region Member Variables

		internal const int interElementPadding = 1;

		private bool mouseOver;
		private EditorWithText editorWithText;
		private bool inPositionChildElements = false;
		/// <summary>
		/// We cache the last value returned from Editor.GetDataFilteredDestinationValue (converted to owner
		/// value from edit value). If the new value is different then what is already in lastValue then
		/// we dirty the child elements so they get repositioned. This takes care of situations where
		/// the editor value gets changed somewhere not from within the embeddableownerbase.
		/// </summary>
		private object lastValue = null;
		private string lastFormat = null;
		private IFormatProvider lastFormatProvider = null;

		/// <summary>
		/// An internal flag that gets set to 'true' when attempt has been made to switch to
		/// edit mode in OnMouseDown. This is needed so we don't eat mouse message if user
		/// doesn't attempt to enter edit mode. However if he does and the editor decides
		/// against entering edit mode, we should eat the message.
		/// </summary>
		private bool hasAttemptedEditMode = false;

        private CachedAppearanceData cachedAppearance;
        private int cachedAppearanceVersion;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
        /// Initializes a new <see cref="EditorWithTextUIElement"/>.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="owner">Editor state owner.</param>
		/// <param name="editor">Editor.</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="includeEditElements">If true, this element should include non-data display and interaction elements. The meaning of this depends upon the data type. For example, it could determine whether a date editor should include a dropdown calendar. </param>
		/// <param name="reserveSpaceForEditElements">This parameter determines whether area needed for edit elements is reserved for them within this element. For example, the border element might set this property to true so the spin buttons or dropdown button can be correctly positioned.</param>
		/// <param name="drawOuterBorders">If true, this element should draw outer borders around itself. Borders are drawn around the outermost item in the element hierarchy provided that that item knows to draw borders. For example, if there are tree embeddable elements that can draw borders one inside the other, only the outermost embeddable element would draw the border.</param>
		/// <param name="isToolTip"></param>
		public EditorWithTextUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, 
			EmbeddableEditorBase editor, object ownerContext, 
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, 
			includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
			this.editorWithText = editor as EditorWithText;
		}


		#endregion // Constructor	

		#region InitAppearance

        /// <summary>
        /// Resolves the appearance of the element.
        /// </summary>
        /// <param name="appearance">The appearance structure to initialize.</param>
        /// <param name="requestedPropFlags">The properties that are needed.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
        {
            // Since the base class implementation is very expensive, cache the resolved appearance and the
            // prop flags returned by the base class implementation for the duration of the drawing pass.
            // Calling the base class implementation multiple times during the same drawing pass can cause
            // performance issues.
            // 
            if (null != this.cachedAppearance && this.cachedAppearanceVersion == ControlElement.DrawingVersion)
            {
                appearance = this.cachedAppearance.ResolvedAppearance;
                requestedPropFlags &= this.cachedAppearance.UnresolvedProps;
                return;
            }

            bool isDrawing = this.IsDrawing;

            // We may have to resolve something other than what was requested so
            // keep the original request.
            //
            AppearancePropFlags requestedPropFlagsOrig = requestedPropFlags;

            // While drawing, resolve everything the pass could need at once. This makes the cached
            // result usable by any later request in the same pass, whatever subset it asks for.
            if (isDrawing)
                requestedPropFlags = AppearancePropFlags.AllRenderAndCursor;

			// Resolve the appearance from the tool tip
			EmbeddableUIElementBase highestEmbeddableElement = this.HighestLevelEmbeddableElement;
			if( highestEmbeddableElement.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, this );

			bool hotTracking = this.IsHotTracking;
			bool highestIsInEditMode = highestEmbeddableElement.IsInEditMode;

			if( !highestIsInEditMode ) 
			{
				// Resolve dim null appearance if the text is null or an empty string.
				//
				this.editorWithText.ResolveNullTextAppearance( ref appearance, ref requestedPropFlags, this.Owner, this.OwnerContext,
					hotTracking );
			}

			// If this is not the highest level element, a higher level element will resolve
			// the border flags so clear them out here.
			//
			AppearancePropFlags addedProps = (AppearancePropFlags)(this == highestEmbeddableElement ? 
				0 : (long)requestedPropFlags & ( (long)AppearancePropFlags.BorderColor3DBase |
				(long)AppearancePropFlags.BorderAlpha ));
			requestedPropFlags &= ~addedProps;

			ValidatorManager.MergeErrorAppearance( this, ref appearance, ref requestedPropFlags );

			// Resolve Text area appearance from ownerbase.
			//
            bool partiallyResolved = this.Owner.ResolveAppearance(this.OwnerContext, 
				ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text, hotTracking );

			// Add the props back into the requested props to persist it.
			//
			requestedPropFlags |= addedProps;

			// Resolve any display style related properties
			EmbeddableElementDisplayStyle displayStyle =
				this.Owner.GetDisplayStyle( this.OwnerContext );

			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appearance, ref requestedPropFlags, this );

            // This is when no theme or the non-visual styles are to be used.
            //
			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appearance, ref requestedPropFlags );

			// If the owner could not resolve the appearance, use the default.
			//
			if ( false == partiallyResolved )
				EditorWithText.ApplyDefaultAppearance( ref appearance, ref requestedPropFlags );

			// If this is an always in edit mode editor make its appearance
			// opaque or it will not display correctly when scrolled
			//
			if ( highestIsInEditMode && this.editorWithText != null && 
				this.editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
			{
				EditorWithText.MakeAppearanceOpaque( ref appearance );
				appearance.BackGradientStyle = GradientStyle.None;
			}


			// This is a container element so if we aren't the highest level
			// embeddable element, reset the colors so that the hightest
			// level element can draw it
			//
			if ( this != highestEmbeddableElement )
			{
				// Only make the back color transparent if
				// the texbox isn't displayed
				//
				if ( !this.IsInEditMode || !this.editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
				{
					// Reset the backcolor but clear the corresponding flags so
					// the owner is not marked as unresolved.
					//
					requestedPropFlags &= ~AppearancePropFlags.BackColor;

                    appearance.BackColor = Color.Transparent;
                    appearance.BackColor2 = Color.Transparent;
                    requestedPropFlags &= ~AppearancePropFlags.BackColor2;

					requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;

					appearance.BackColorDisabled = Color.Transparent;
				}
			}
			
			// The DisplayLayout sets an empty border color to SystemColors.WindowFrame.
			// Do the same here.
            if ((requestedPropFlags & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = SystemColors.WindowFrame;

                // XOR clears the BorderColor bit here, because the enclosing if has already shown
                // that the bit is set.
                requestedPropFlags = requestedPropFlags ^ AppearancePropFlags.BorderColor;
			}

            if ( isDrawing )
            {
                // Cache the full render-and-cursor resolution for this drawing pass, then narrow
                // the flags back to what the caller asked for. Later calls in the same pass return
                // this copy, and OnAfterDraw clears it.
                this.cachedAppearance = new CachedAppearanceData( ref appearance, ref requestedPropFlags );
                requestedPropFlags &= requestedPropFlagsOrig;

                this.cachedAppearanceVersion = ControlElement.DrawingVersion;
            }
        }

        #endregion // InitAppearance

        #region Cursor

        /// <summary>
        /// Overridden. Returns the cursor to be used when the mouse enters this element.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
				// Only calculate the editor cursor if UseDefaultEditorCursor is true
				// else use base behavior.
				if ( !this.Owner.UseDefaultEditorCursor( this.OwnerContext ) )
					return base.Cursor;
				

				// The cursor should only be the text (i-beam) when the element
				// is enabled and active.
				//
				if ( !this.Owner.IsEnabled( this.OwnerContext)
					|| this.Owner.DrawAsActive( this.OwnerContext ) == DefaultableBoolean.False )
				{
					return base.Cursor;
				}

				// Don't change the cursor if the editor requires that a value
				// be selected from the list.
				if ( !this.Owner.MustSelectFromList( this.OwnerContext ) )
				{
					AppearanceData tmpAppearanceData = new AppearanceData();
					AppearancePropFlags requestProps = AppearancePropFlags.Cursor;

					this.InitAppearance(ref tmpAppearanceData, ref requestProps);

					// If the cursor was set via the appearance use that one instead.
					//
					if ( tmpAppearanceData.Cursor == null && this.mouseOver )
					{
						bool hasOtherElement = false;

						if ( this.HasChildElements )
						{
							ControlUIElementBase controlElement  = this.ControlElement;
							
                            // Return the base cursor if we are over an element other than the text.
                            //
                            UIElement lastElementEntered = controlElement.LastElementEntered;
							if ( null != lastElementEntered 
                                && this != lastElementEntered
                                && !(lastElementEntered is EditorWithTextDisplayTextUIElement)
                                )
							{
								hasOtherElement = true;
							}
						}
						
						if ( !hasOtherElement )							
							// Return the "edit" cursor
							return Cursors.IBeam;
					}
				}

				return base.Cursor;
            }
        }

		#endregion Cursor	
    
		#region DrawBackColor

		/// <summary>
		/// Overriden. Called to paint the background.
		/// </summary>
		/// <param name="drawParams">Encapsulates the parameters passed to DrawParams</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            if (this.IsInEditMode && this.editorWithText != null && 
                !this.editorWithText.IsDropDownList(this.Owner, this.OwnerContext ))
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColorDisabled;
				this.InitAppearance( ref appData, ref requestedProps );

				DrawUtility.DrawBackColor( drawParams.ControlElement != null ? 
					 drawParams.ControlElement.Control : null, drawParams.Graphics, ref appData, 
					 drawParams.ElementDrawingRect, drawParams.InvalidRect, this.Enabled,
					 drawParams.AlphaBlendMode, false );
			}
			else
				base.DrawBackColor( ref drawParams );
		}

		#endregion //DrawBackColor

		#region InternalSetLastValue

		internal void InternalSetLastValue( object lastValue, string format, IFormatProvider formatProvider )
		{
			this.lastValue = lastValue;
			this.lastFormatProvider = formatProvider;
			this.lastFormat = format;
		}

		#endregion // InternalSetLastValue

        #region OnAfterDraw

        /// <summary>
        /// Called when the element is drawn. This is a little different from OnAfterPositionChildElements because
        /// it provides extra information on the current drawing related state.
        /// If the default drawParams are modified, this function resets the original state and ElementDrawingRect 
        /// upon return.
        /// </summary>
        /// <param name="defaultDrawParams">Default element draw parameters which also provide existing
        /// drawing state information that represents the original 'PERMANENT' default element drawing
        /// state.</param>
        protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
        {
            base.OnAfterDraw( ref defaultDrawParams );

            this.cachedAppearance = null;
        }

		#endregion // OnAfterDraw

		#region OnBeforeDraw

		/// <summary>
		/// Called before the element is drawn
		/// </summary>
		protected override void OnBeforeDraw()
		{
			if ( this.Owner != null && !this.IsInEditMode )
			{
				string format = null;
				IFormatProvider formatProvider = null;

				object val = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor,
					this.Owner, this.OwnerContext );

				this.Owner.GetFormatInfo( this.OwnerContext, out format,  out formatProvider );

				// Skip the redraw work when the value, format and format provider all match the
				// last draw. This is the only early return, and it leaves the child elements
				// undirtied.
				if ( format == this.lastFormat 
					&& this.lastFormatProvider == formatProvider )
				{
					// Reference equality also covers both values being null. Otherwise Equals is
					// called only on a non-null last value.
					if ( object.ReferenceEquals( val, this.lastValue ) || ( null != this.lastValue && this.lastValue.Equals( val ) ) )
						return;
				}
				
				this.lastValue		= val;
				this.lastFormat			= format;
				this.lastFormatProvider = formatProvider;
			}

			// Mark as dirty only if the element being is dirtied from elsewhere.
			// otherwise PositionChildElements would dirty the entire element layout
			// which could end up in an endless loop.
			//
			if ( !this.inPositionChildElements )
				this.childElementsCollectionDirty = true;

			base.OnBeforeDraw();
		}

		#endregion // OnBeforeDraw	

		#region PositionChildElements

		/// <summary>
		/// Creates and positions child embeddable elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Added a reentrancy guard. This is a precaution so exceptions are not
			// thrown from positioning child elements, in case of any anomalies.
			//
			if ( this.inPositionChildElements )
				return;

			try
			{
				this.inPositionChildElements = true;
		
				EditorWithText editorWithText = this.Editor as EditorWithText;

				// If the editor isn't an editorwithtext, return.
				// 
				if ( editorWithText == null )
					return;

				string elementText = editorWithText.GetElementText( this.HighestLevelEmbeddableElement, false );

				// Create/position a display text element for the editor's text.
				// 
				EditorWithTextDisplayTextUIElement displayTextElement =
					(EditorWithTextDisplayTextUIElement)UIElement.ExtractExistingElement
					( this.childElementsCollection, typeof( EditorWithTextDisplayTextUIElement ), true );
			
				if ( displayTextElement == null )
					displayTextElement = new EditorWithTextDisplayTextUIElement( this, elementText );
				else
				{
					// Set the display text element's text here. It needs to be set here
					// because it is used in calculations below.
					//
					displayTextElement.Text			= elementText;
					// A reused text element is reset to single-line, no wrap, no padding and no
					// hotkey prefix. Values from the previous layout therefore never carry over;
					// the owner's settings are applied again further down.
					displayTextElement.MultiLine	= false;
					displayTextElement.WrapText		= false;
					displayTextElement.Padding		= new Size( 0, 0 );
					displayTextElement.HotkeyPrefix	= HotkeyPrefix.None;
				}

				// Save the original child elements collection
				//
				UIElementsCollection oldChildElements = this.childElementsCollection;

				// Clear the child elements collection member so that all our calls to
				// ChildElements.Add get put into a new collection. This allows us to
				// determine which elements are being used in the new collection and
				// hence reuse them.
				//
				this.childElementsCollection = null;

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags resetProps = AppearancePropFlags.None;
				resetProps = AppearancePropFlags.AllRender;
				this.InitAppearance( ref appData, ref resetProps );

				// Also set the tab stops of the textelement so that the tab characters get rendered.
				Control ctl = this.Owner.GetControl( this.OwnerContext );
                if (null != ctl)
                {
					Graphics graphics = DrawUtility.GetCachedGraphics( ctl );
                    Font fontForMeasuring = ctl.Font;

                    // If no font is resolved, use the control's font.
                    //
                    Font resolvedFont = appData.CreateFont( fontForMeasuring );
                    if (null != resolvedFont)
                        fontForMeasuring = resolvedFont;

					try
					{
						// The tab stop is set to the measured width of one tab character in the
						// resolved font, or in the control's font when no font resolves. This
						// makes tab characters render.
						SizeF szf = graphics.MeasureString( "\t", fontForMeasuring );
						float[] tabStops = new float[] { szf.Width };
						displayTextElement.FirstTabOffset	= 0f;
						displayTextElement.TabStops			= tabStops;
					}
					finally
					{
						DrawUtility.ReleaseCachedGraphics( graphics );

                        // Release the font resource.
                        // 
                        if (null != resolvedFont)
                            resolvedFont.Dispose();
					}                               	
				}

				// Make the editor's text element invisble
				// if we are tracking the editing area
				//
				displayTextElement.TrackTextArea = this.Owner.DesignMode;
				
				// Create child elements for the embeddable editor.
				//
				Rectangle clientRect = this.ClientRect;

                // If the editor is drop down style then we need to pass a client rect that accounts for the
                // button element's width.
                //
                EmbeddableElementDisplayStyle edtStyle = this.DisplayStyle; 
                // In the Vista style, a must-select-from-list editor reserves the dropdown
                // button's width plus 2 pixels before the editor elements are laid out. For
                // example, a 100-pixel client area with a 17-pixel button leaves 81 pixels.
                if ( EmbeddableElementDisplayStyle.WindowsVista == edtStyle && this.Owner.MustSelectFromList( this.OwnerContext ) )
                {
                    int buttonWidth = EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth( edtStyle, this );
                    clientRect.Width -= ( buttonWidth + 2 );
                }

				System.Collections.ICollection editElements = this.CreateEditorElements( ref clientRect, oldChildElements );
			
				System.Collections.ICollection buttonElements = null;
				if ( this.IncludeEditElements || this.ReserveSpaceForEditElements )
				{					
					buttonElements = this.CreateButtonElements( ref clientRect, this.IncludeEditElements,
						this.DisplayStyle, clientRect, oldChildElements );
				}

				// Take the existing ink button, overflow indicator and image element out of the
				// old collection now. The old collection is not used again after this point.
				InkEditorPopupButtonUIElement inkPopupButtonElementExisting = UIElement.ExtractExistingElement( oldChildElements, 
					typeof( InkEditorPopupButtonUIElement ), false, null ) as InkEditorPopupButtonUIElement;

				EditorWithTextOverflowIndicatorUIElement overflowIndicatorElementExisting = UIElement.ExtractExistingElement( oldChildElements,
					typeof( EditorWithTextOverflowIndicatorUIElement ), false, null ) as EditorWithTextOverflowIndicatorUIElement;

				ImageUIElement image = UIElement.ExtractExistingElement( oldChildElements, 
					typeof( ImageUIElement ), true ) as ImageUIElement;

				// Add the editor embeddableelements collection
				// to the ui element collection
				// 
				if ( editElements != null )
					foreach( UIElement element in editElements )
						this.ChildElements.Add( element );


				if ( buttonElements != null )
					foreach( UIElement element in buttonElements )
						this.ChildElements.Add( element );

				// create/position an image element if necessary
				// 
				System.Drawing.Image img = this.GetImage( elementText, ref appData );

				ImageUIElement imageElement = null;
				int imageWidth = 0;

				if ( img != null )
				{
					imageElement = image;

					if ( imageElement == null )
						imageElement = new ImageUIElement( this, img );
					else
					{
						imageElement.Image	   = img;
						imageElement.ColorMaps = null;
					}

					Color colorMap = this.Owner.GetImageTransparentColor( this.OwnerContext );

					if ( colorMap != Color.Transparent )
					{
						ColorMap[] newColors = new ColorMap[1];
						newColors[0] = new ColorMap();
						newColors[0].NewColor = Color.Transparent;
						newColors[0].OldColor = colorMap;
						imageElement.ColorMaps = newColors;
					}

					Size imageSize;
					
					this.GetImageSize( img, out imageSize );

					imageElement.Scaled = true;

					Rectangle rect = new Rectangle( 
						clientRect.Left, 
						clientRect.Top, 
						imageSize.Width, 
						imageSize.Height
						);

					this.ChildElements.Add( imageElement );

					DrawUtility.AdjustHAlign( appData.ImageHAlign, ref rect, clientRect );
					DrawUtility.AdjustVAlign( appData.ImageVAlign, ref rect, clientRect );

					// A left- or right-aligned image is moved 1 pixel inward from the edge it is
					// aligned to.
					if ( appData.ImageHAlign == HAlign.Left )
						rect.Offset( interElementPadding, 0 );
					else if ( appData.ImageHAlign == HAlign.Right )
						rect.Offset( -interElementPadding, 0 );

					imageElement.Rect = rect;

					imageWidth = interElementPadding;
				}

				int largestImageWidth = this.GetLargestImageWidth();

				// Get the highest embeddable element. When used within a grid, we don't want to adjust the text element's
				// position for Right to Left text alignment [since the column/cell text alignment automatically makes things
				// take care of themselves].
				int rightTextElementOffset = 0;
				EmbeddableUIElementBase highestLevelEmbeddableElement = this.HighestLevelEmbeddableElement;
				// Right-aligned text that is not drawn with GDI+ loses 2 more pixels on the right.
				if ( appData.TextHAlign == HAlign.Right && null != highestLevelEmbeddableElement && !highestLevelEmbeddableElement.UseGdiPlus )
					rightTextElementOffset = 2;

				// Calc the text element's rect
				// 
				if ( appData.ImageHAlign == HAlign.Center )
				{	
					displayTextElement.Rect = clientRect;
				}
				else if ( imageElement != null )
				{
					Rectangle newTextRect = clientRect;

					// subtract off the space used by the image	
					Rectangle imageRect;
			
					imageRect = imageElement.Rect;
					int endWidth = interElementPadding;
					
					// The text width gives up the wider of this image and the largest item image,
					// plus 1 pixel of padding on each side. For example, a 100-pixel client area
					// with a 16-pixel image gives 100 - (16 + 2) = 82, then minus the
					// right-alignment offset.
					int endTextWidth = clientRect.Width 
						- ( Math.Max( imageRect.Width, largestImageWidth ) + endWidth * 2 );

					endTextWidth -= rightTextElementOffset;
					
					if ( appData.ImageHAlign == HAlign.Right )
						newTextRect= new Rectangle( clientRect.Left, clientRect.Top, endTextWidth, clientRect.Height );
					else
						newTextRect = new Rectangle( 
							Math.Max( imageRect.Right, imageRect.Left + largestImageWidth ) + endWidth, 
							clientRect.Top, 
							endTextWidth, 
							clientRect.Height );

					displayTextElement.Rect = newTextRect;
				}
				else
				{
					// When no image is shown, the text still leaves room for the widest list
					// image, plus a 2-pixel gap if a textbox is used in edit mode.
					int spaceBetweenTextAndSpinner = 2;

					if ( !editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
						spaceBetweenTextAndSpinner = 0;

					if ( appData.ImageHAlign == HAlign.Right )
					{
						// When nothing is in the element, we shouldn't
						// subtract off the spinner width
						if ( largestImageWidth == 0 )
							spaceBetweenTextAndSpinner = 0;

						displayTextElement.Rect = new Rectangle(
							clientRect.Left, 
							clientRect.Top,
							clientRect.Width - largestImageWidth - spaceBetweenTextAndSpinner - rightTextElementOffset,
							clientRect.Height );
					}
					else
					{
						displayTextElement.Rect = new Rectangle(
							clientRect.Left + largestImageWidth + spaceBetweenTextAndSpinner, clientRect.Top,								
							clientRect.Width - largestImageWidth - spaceBetweenTextAndSpinner - rightTextElementOffset,
							clientRect.Height );
					}
				}
				
				bool showHotkeyPrefix = this.Owner.ShowHotkeyPrefix( this.OwnerContext );
				displayTextElement.HotkeyPrefix = showHotkeyPrefix ? HotkeyPrefix.Show : HotkeyPrefix.None;

				// set the multiline if the owner is multiline
				bool editorIsMultiLine = this.IsToolTip || this.Owner.IsMultiLine( this.OwnerContext );

				displayTextElement.MultiLine = editorIsMultiLine;

                Size padding;
				if ( this.Owner.GetPadding( this.OwnerContext, out padding ) )
                    displayTextElement.Padding = padding;
				
				// Enable wrap text property only if the editor is multi line.
				//
				displayTextElement.WrapText = ( this.IsToolTip || this.Owner.WrapText( this.OwnerContext ) )
					&& editorIsMultiLine;
				
                // If the editor is multi line, default it to top alignment. For derived editors
                // like UltraCombo that are not multi line, don't do this.
                if ( editorIsMultiLine )
                    displayTextElement.TextVAlign = VAlign.Top;
                else
                    displayTextElement.TextVAlign = VAlign.Default;

				bool isDropDownList = editorWithText.IsDropDownList( this.Owner, this.OwnerContext );
				bool isInEditMode = this.IsInEditMode;

				// Only do this if not a dropdown list style editor
				if ( isInEditMode && !isDropDownList && !editorWithText.isInOnBeforeEnterEditMode )
				{
					// Position the textbox of the editor
					//
					int imageOffset = imageWidth + 2;

					int extraOffset = 0;

					if ( !this.UseGdiPlus || this.Owner.IsEditorAlwaysInEditMode( this.Editor ) )
						imageOffset = imageWidth;

					// Size the textbox based on the padding of the display text element.
					//
					Rectangle textElementRect = displayTextElement.DrawingRect;
                    // The textbox is inset by the owner's padding on each side. Its height gets
                    // back the spell-checker offset that ClientRect removed.
                    editorWithText.TextBoxRect = new Rectangle(
						textElementRect.Left + imageOffset + padding.Width, textElementRect.Top + extraOffset + padding.Height,
						textElementRect.Width - imageOffset - (padding.Width * 2), 
                        textElementRect.Height - extraOffset - (padding.Height * 2) + this.SpellCheckerOffset );

					// Constrain the inner child element rects to the parent element's draw rect so they don't look bad when
					// they are being repositioned by an animation.
					Rectangle textboxClipRect = editorWithText.TextBoxRect;
					// Clipping to the drawing clip rect keeps the textbox inside this element
					// while an animation moves it.
					this.ConstrainRectToClipRect(ref textboxClipRect);
					editorWithText.TextBoxRect = textboxClipRect;
				}
				else if ( editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) )
					this.ChildElements.Add( displayTextElement );

				// Create a popup button when using ink editors
				IInkProvider inkProvider = this.InkProvider;
                if (editorWithText.ResolveShowInkButton(inkProvider, this.Owner, this.OwnerContext) &&
					editorWithText.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) && !isDropDownList && this.IncludeEditElements)
				{
					InkEditorPopupButtonUIElement inkPopupButtonElement = inkProvider.GetInkEditorPopupButtonUIElement( this, inkPopupButtonElementExisting );
					if ( inkPopupButtonElement != null )
					{
						Rectangle rectangle = displayTextElement.Rect;
						Rectangle newRect = rectangle;

						Size btnSize;
						// Without touch metrics, the button size is limited to a square of the
						// text height. With touch metrics, only the height is limited.
						if ( !this.AreTouchMetricsEnabled )
							btnSize = inkProvider.GetInkEditorPopupButtonSize( new Size( rectangle.Height, rectangle.Height) );
						else
							btnSize = inkProvider.GetInkEditorPopupButtonSize( new Size(int.MaxValue, rectangle.Height) );

						// The button will be locked to the right side and vertically centered.
						newRect.X = newRect.Right - btnSize.Width;
						newRect.Width = btnSize.Width;

						// Vertically center this new rect
						newRect.Y = newRect.Y + ( newRect.Height - btnSize.Height ) / 2;
						newRect.Height = btnSize.Height;

						inkPopupButtonElement.Rect = newRect;

						displayTextElement.Rect = new Rectangle( rectangle.Location, new Size( rectangle.Width - newRect.Width, rectangle.Height ) );

						if ( editorWithText != null && isInEditMode )
						{
							bool rtl = this.RightToLeftResolved;

							// The textbox gives up the button's width on the side where the button
							// sits. In right-to-left layout it also shifts right by that width.
							if ( !rtl )
								editorWithText.TextBoxRect = new Rectangle( editorWithText.TextBoxRect.Location, 
									new Size( editorWithText.TextBoxRect.Width - newRect.Width, editorWithText.TextBoxRect.Height ) );
							else
								editorWithText.TextBoxRect = new Rectangle( editorWithText.TextBoxRect.X + newRect.Width, editorWithText.TextBoxRect.Y,
									editorWithText.TextBoxRect.Width - newRect.Width, editorWithText.TextBoxRect.Height );

						}

						this.ChildElements.Add( inkPopupButtonElement );
					}
				}

				if ( editorWithText != null && !isDropDownList && isInEditMode )
				{
					EmbeddableTextBox textBox = editorWithText.TextBox;

					// Make sure the textbox is synchronized with the appearance.
					//
					textBox.ApplyAppearance();
				
					// Reposition only when the bounds actually differ, and not while auto-size
					// editing is already moving the textbox.
					if ( editorWithText.TextBoxRect != textBox.Bounds &&
						!textBox.AutoSizeEditInfo.ProcessingAutoEdit )
						textBox.PositionControl( editorWithText.TextBoxRect );
				}

				bool childtextElementExtracted = null != this.GetDescendant( typeof(EditorWithTextDisplayTextUIElement) );

				bool showTruncationIndicator;
				bool showInEditMode;

				Image overflowImage;
				this.Owner.ShouldShowOverflowIndicator( this.OwnerContext, out showTruncationIndicator, out showInEditMode, out overflowImage );

				// The overflow indicator needs a text element in the tree, the owner's permission,
				// a non-empty rect and text that does not fit. Passing false skips the clip-rect
				// check.
				bool showOverflowIndicator = 
					childtextElementExtracted 
					&& showTruncationIndicator
					&& !this.Rect.IsEmpty
					&& !this.IsDataFullyVisibleHelper(false)
					;

				if (this.HighestLevelEmbeddableElement != null && this.HighestLevelEmbeddableElement.IsToolTip)
				{
					showOverflowIndicator = false;
				}

				if (showOverflowIndicator)
				{
					Rectangle textRect = displayTextElement.Rect;

					// make the text element a little smaller and setup a new truncation indicator element for the
					// right side of the text element
					Size newTextSize = new Size(textRect.Width - 13, textRect.Height);
					displayTextElement.Rect = new Rectangle(textRect.Location, newTextSize);

					string truncatedText = editorWithText.GetElementText(this, false);

					ToolTipDisplayStyle toolTipStyle = GetToolTipDisplayStyle(this.Owner.GetDisplayStyle(OwnerContext));

					EditorWithTextOverflowIndicatorUIElement overflowIndicatorElement = null;

					if (overflowIndicatorElementExisting == null)
						overflowIndicatorElement = new EditorWithTextOverflowIndicatorUIElement( this, truncatedText, toolTipStyle );
					else
					{
						overflowIndicatorElement = overflowIndicatorElementExisting;

						overflowIndicatorElement.Initialize( truncatedText, toolTipStyle );
					}

					object cachedImage;
                
					// The image resolves once through the style property cache. It falls back to
					// the owner's image and then to the editor's default.
					if ( !editorWithText.StylePropertyCache.GetCachedProperty(this.Owner, this.OwnerContext, 
						(int)AppStyling.PropertyTypeIndexesRegistered.OverflowIndicatorImage, out cachedImage) )
					{
						cachedImage = editorWithText.StylePropertyCache.CachePropertyValue( this.Owner, this.OwnerContext,
							(int)AppStyling.PropertyTypeIndexesRegistered.OverflowIndicatorImage, overflowImage, 
							null, editorWithText.OverflowIndicatorImageDefault );
					}

					overflowIndicatorElement.Image = overflowImage = (Image)cachedImage;

					textRect = displayTextElement.Rect;
					Rectangle overflowIndicatorRect = new Rectangle(textRect.Right, textRect.Y, 13, 15);

					DrawUtility.AdjustVAlign( VAlign.Middle, ref overflowIndicatorRect, displayTextElement.RectInsidePadding);

					overflowIndicatorElement.Rect = overflowIndicatorRect;

					this.ChildElements.Add (overflowIndicatorElement);
				}
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

        private void ConstrainRectToClipRect(ref Rectangle rect)
        {
            Rectangle clipRect = this.DrawingClipRect;

            // Intersect with the clip rect. If they do not overlap, the width or height comes out
            // zero or negative.
            int drawingLeft = Math.Max(rect.Left, clipRect.Left);
            int drawingTop = Math.Max(rect.Top, clipRect.Top);
            int drawingRight = Math.Min(rect.Right, clipRect.Right);
            int drawingBottom = Math.Min(rect.Bottom, clipRect.Bottom);

            rect = new Rectangle(drawingLeft, drawingTop, drawingRight - drawingLeft, drawingBottom - drawingTop);
        }

		#endregion // PositionChildElements

		#region Enabled

        /// <summary>
        /// Gets or sets If true, this instance is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
				// Since we may want to dynamically determine the enabled state,
				// resolve the enabled state from the owner context.
				//
				return this.Owner.IsEnabled( this.OwnerContext );
            }
            set
            {
                // Call the base class to set the
                // effective enabled member variable
                base.Enabled = value;
            }
        }

		#endregion // Enabled

		#region OnBeforeEnterEditMode

		// Lets OnMouseDown know that an attempt was made to enter edit mode.
		internal override void OnBeforeEnterEditMode()
		{
			this.hasAttemptedEditMode = true;
		}

		#endregion // OnBeforeEnterEditMode

		#region OnMouseDown

		/// <summary>
		/// Overriden. Called when the left mouse button is clicked. If the untranslated message
		/// should be eaten, override this method and set the EatMessage property to true.
		/// </summary>
		/// <param name="e">The mouse eventargs.</param>
		/// <param name="adjustableArea">True if the point where the mouse is clicked is in the adjustable row-cell border area typically rendered by the cell separator.</param>
		/// <param name="captureMouseForElement">If an element should receive remaining mouse messages, set this to that element. If a value is set for captureMouseForElement then OnMouseDown will be called for the elements along the entire chain of parent elements with descedant element having the precedence.</param>
		/// <returns>True to send no further messages to elements; false to allow subsequent elements to receive the OnMouseDown event as well.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EmbeddableUIElementBase embeddableUIElement = this.HighestLevelEmbeddableElement;

			EmbeddableMouseDownEventArgs editorOwnerUIElementevent = new EmbeddableMouseDownEventArgs( 
				embeddableUIElement, false, e, false, false );

			// Set the editorWithText's EnteringEditFromMouseClick property based on whether
			// the editor displays a textbox when in edit mode.
			//
			if ( editorWithText.DisplaysTextBoxWhenInEditMode( this ) )
				editorWithText.EnteringEditFromMouseClick = true;
			else
				editorWithText.EnteringEditFromMouseClick = false;

			// Set the internal has attempted edit mode flag to false which the
			// OnBeforeEnterEditMode sets to true so we know whether user had attempted to switch
			// into edit mode.
			//
			this.hasAttemptedEditMode = false;
			
			// OnBeforeEnterEditMode sets hasAttemptedEditMode during this call. If edit mode was
			// attempted but refused, the message is eaten.
			bool retVal = this.OnMouseDown( editorOwnerUIElementevent, adjustableArea, ref captureMouseForElement );

			if ( this.hasAttemptedEditMode && !this.IsInEditMode )
				return true;

			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				EditorWithText ed = this.Editor as EditorWithText;

				if ( !this.IsInEditMode && this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
				{
					ed.EnterEditMode( this.HighestLevelEmbeddableElement );

					// If the editor enters edit mode and the text box doesn't have the focus,
					// then give the control the focus.
					//
					if ( ed.IsInEditMode && 
						ed.ElementBeingEdited == this.HighestLevelEmbeddableElement &&
						!this.editorWithText.TextBox.Focused )
					{
						Control ctrl = this.HighestLevelEmbeddableElement.Owner
							.GetControl( this.HighestLevelEmbeddableElement.OwnerContext );

						// If the control cannot take focus, edit mode is left again so the editor
						// does not stay in edit mode without focus.
						if ( null != ctrl && !ctrl.Focus( ) )
							ed.ExitEditMode( true, true );
					}
				}

				// If the editor didn't enter edit mode then don't do anything further.
				//
				if ( !editorOwnerUIElementevent.EmbeddableElement.IsInEditMode )
					return editorOwnerUIElementevent.EatMessage;

				// Drop down the list if necessary.
				//
				bool droppedDown = false;

				// A dropdown-list editor may open its list on mouse down. If it opens, the click
				// is eaten.
				if ( this.IsInEditMode 
					&& this.editorWithText.IsDropDownList( this.Owner, this.OwnerContext )
					&& this.editorWithText.DisplayDropDownListOnMouseDown( this.Owner, this.OwnerContext ) )
					droppedDown = this.Editor.DropDown( );

				if ( droppedDown )
					editorOwnerUIElementevent.EatMessage = true;

				return editorOwnerUIElementevent.EatMessage;
			}

			return retVal;
		}

		#endregion //OnMouseDown

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return EditorWithText.CalculateBorderStyle( this );
			}
			set
			{
			}
		}

		#endregion // BorderStyle

		#region GetImage

		internal Image GetImage( string text, ref AppearanceData appData )
		{
			bool isInEditMode = this.IsInEditMode;
			IValueList valueList = this.editorWithText.GetValueList( this );
			bool isValueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems();

			if ( valueList == null || isValueProvidedByCheckedItems )
				return this.GetImageFromAppearanceData( ref appData );

			// In edit mode, a centred image is not shown while the list displays text.
			if ( isInEditMode && appData.ImageHAlign == HAlign.Center && valueList.ShouldDisplayText )
				return null;

			if ( !valueList.ShouldDisplayImage )
				return null;

			int index = -1;

			// While entering edit mode, the selected index may not match yet, so the owner's
			// cached index is used instead.
			if ( isInEditMode && !this.Editor.IsEnteringEditMode )
			{
				index = valueList.SelectedItemIndex;

				if ( index > -1 )
				{
					object editorValue = this.Editor.IsValid ? this.Editor.Value : null;

					if ( editorValue != null )
					{
						object itemValue = valueList.GetValue( index );

						// If the selected item no longer holds the editor's value, the index is
						// looked up again from the value.
						if ( !object.Equals( itemValue, editorValue ) )
							valueList.GetText( editorValue, ref index );
					}
				}
			}
			else
			{
				object editorContext = this.Owner.GetEditorContext( this.OwnerContext );

				if ( editorContext is int )
					index = (int)editorContext;
			}

			AppearancePropFlags requestedProps = AppearancePropFlags.Image;

			// A cached or selected index is used only when it is inside the item range.
			if ( index > -1 && index < valueList.ItemCount )
			{
				valueList.ResolveItemAppearance( index, ref appData, ref requestedProps, this.GetComponentRole() );
				return this.GetImageFromAppearanceData( ref appData );
			}

			// Keep the appearance's own image as a fallback, then clear it so that
			// HasPropertyBeenSet reports only the item's image.
			Image defaultImage = this.GetImageFromAppearanceData( ref appData );
			appData.Image = null;

			Image itemImage = null;

			if ( valueList.ShouldDisplayText )
			{
				index = -1;
				valueList.GetValue( text, ref index );

				if ( index > -1 && index < valueList.ItemCount )
				{
					valueList.ResolveItemAppearance( index, ref appData, ref requestedProps, this.GetComponentRole() );

					if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
						itemImage = this.GetImageFromAppearanceData( ref appData );
				}
			}
			else if ( isInEditMode )
			{
				valueList.ResolveItemAppearance( valueList.SelectedItemIndex, ref appData, ref requestedProps, this.GetComponentRole() );

				if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					itemImage = this.GetImageFromAppearanceData( ref appData );
			}
			else
			{
				index = -1;
				object value = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor,
					this.Owner, this.OwnerContext );
				valueList.GetText( value, ref index );

				if ( index > -1 )
				{
					valueList.ResolveItemAppearance( index, ref appData, ref requestedProps, this.GetComponentRole() );

					if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
						itemImage = this.GetImageFromAppearanceData( ref appData );
				}
			}

			// Cache the index of the item so it can be used next time.
			if ( index > -1 )
				this.Owner.SetEditorContext( this.OwnerContext, index );

			if ( itemImage == null )
				itemImage = defaultImage;

			return itemImage;
		}

		#endregion // GetImage

		#region GetImageFromAppearanceData

		internal Image GetImageFromAppearanceData( ref AppearanceData appData )
		{
			if ( !appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
				return null;

			if ( appData.Image is Image )
				return appData.Image as Image;

			if ( null == this.HighestLevelEmbeddableElement || null == this.HighestLevelEmbeddableElement.Owner )
				return null;

			System.Windows.Forms.ImageList imageList = this.HighestLevelEmbeddableElement.Owner.GetImageList( this.OwnerContext );
			return appData.GetImage( imageList );
		}

		#endregion // GetImageFromAppearanceData

		#region IsInEditMode

		/// <summary>
		/// Indicates whether the editor is in edit mode on this element.
		/// </summary>
		public override bool IsInEditMode
		{
			get
			{
				return this.Editor.IsInEditMode && this.HighestLevelEmbeddableElement == this.Editor.ElementBeingEdited;
			}
		}

		#endregion // IsInEditMode

		#region GetImageSize

		internal void GetImageSize( Image img, out Size imageSize )
		{
			Size originalImageSize = img != null ? img.Size : Size.Empty;
			this.GetImageSize( originalImageSize, out imageSize );
		}

		internal void GetImageSize( Size originalImageSize, out Size imageSize )
		{
			// A zero width or height gives an empty size. This also avoids dividing by zero in the
			// aspect ratio.
			if ( originalImageSize.Width == 0 || originalImageSize.Height == 0 )
			{
				imageSize = Size.Empty;
				return;
			}

			float aspectRatio = (float)originalImageSize.Width / (float)originalImageSize.Height;
			Rectangle clientRect = this.ClientRect;

			if ( this.Owner.GetSizeOfImages( this.OwnerContext, out imageSize ) )
			{
				// An owner-given size is capped at the client height minus 2, with the width
				// scaled by the aspect ratio. For example, a 2:1 image in a 20-pixel-high client
				// area is capped at 36 x 18.
				Size maxSize = new Size( (int)( ( clientRect.Height - 2 ) * aspectRatio ), clientRect.Height - 2 );
				imageSize.Width = Math.Min( maxSize.Width, imageSize.Width );
				imageSize.Height = Math.Min( maxSize.Height, imageSize.Height );
				return;
			}

			// Use the original size if it fits.
			if ( originalImageSize.Height <= clientRect.Height - 2 && originalImageSize.Width <= clientRect.Width - 2 )
			{
				imageSize = originalImageSize;
				return;
			}

			// Otherwise scale the image down keeping its aspect ratio.
			imageSize = new Size( (int)( ( clientRect.Height - 2 ) * aspectRatio ), clientRect.Height - 2 );

			// If the height-based width is too wide, fit to the width instead and derive the
			// height, never taller than the client height minus 2.
			if ( imageSize.Width > clientRect.Width - 2 )
			{
				int height = (int)( ( clientRect.Width - 2 ) * ( 1f / aspectRatio ) );
				height = Math.Min( clientRect.Height - 2, height );
				imageSize = new Size( clientRect.Width - 2, height );
			}
		}

		#endregion // GetImageSize

		#region GetLargestImageWidth

		internal int GetLargestImageWidth()
		{
			Size imageSize = Size.Empty;
			IValueList valueList = this.Owner.GetValueList( this.OwnerContext );

			if ( valueList == null || !valueList.ShouldDisplayImage )
				return 0;

			ComponentRole componentRole = StyleUtilities.GetComponentRole( this.Owner, this.OwnerContext );

			ValueList list = valueList as ValueList;

			if ( list != null && !list.ItemHasImages )
				return 0;

			IProvideItemImageSize imageSizeProvider = valueList as IProvideItemImageSize;

			if ( imageSizeProvider != null )
			{
				this.GetImageSize( imageSizeProvider.GetItemImageSize( componentRole, this.GetImageList() ), out imageSize );
				return this.GetLargestImageWidthHelper( ref imageSize, imageSize.Width );
			}

			int itemCount = valueList.ItemCount;

			// Don't include the items of the MRU list.
			if ( list != null && list.MRUListProvider != null && list.MRUListProvider.MRUList != null )
				itemCount -= list.MRUListProvider.MRUList.Count;

			int largestWidth = 0;

			for ( int i = 0; i < itemCount; i++ )
			{
				AppearanceData itemAppData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;

				valueList.ResolveItemAppearance( i, ref itemAppData, ref requestedProps, componentRole );

				Image itemImage = this.GetImageFromAppearanceData( ref itemAppData );

				if ( itemImage != null )
				{
					this.GetImageSize( itemImage, out imageSize );
					largestWidth = Math.Max( largestWidth, imageSize.Width );
				}
			}

			return this.GetLargestImageWidthHelper( ref imageSize, largestWidth );
		}

		private int GetLargestImageWidthHelper( ref Size imageSize, int largestWidth )
		{
			// Zero means no item has an image, so no space is reserved even when the owner sets an
			// image size.
			if ( largestWidth == 0 )
				return largestWidth;

			if ( this.Owner.GetSizeOfImages( this.OwnerContext, out imageSize ) )
			{
				// An owner-given image width is capped at the client height.
				imageSize.Width = Math.Min( this.ClientRect.Height, imageSize.Width );
				return imageSize.Width;
			}

			return Math.Max( largestWidth, imageSize.Width );
		}

		#endregion // GetLargestImageWidth

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				// StandardWithoutFocus is drawn as Standard, which shows no focus.
				EmbeddableElementDisplayStyle style = this.Owner.GetDisplayStyle( this.OwnerContext );
				return style == EmbeddableElementDisplayStyle.StandardWithoutFocus ? EmbeddableElementDisplayStyle.Standard : style;
			}
		}

		#endregion // DisplayStyle

		#region ClientRect

		internal Rectangle ClientRect
		{
			get
			{
				Rectangle rect = this.ClientRectHelper;

				// Leave room for the spell checker's lines.
				if ( ( this.editorWithText != null && this.editorWithText.IsInEditMode ) || !this.Owner.IsMultiLine( this.OwnerContext ) )
					rect.Height -= this.SpellCheckerOffset;

				return rect;
			}
		}

		private Rectangle ClientRectHelper
		{
			get
			{
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				if ( this.Parent != null )
				{
					EmbeddableUIElementBase parentEmbeddableElement = this.Parent.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

					if ( parentEmbeddableElement != null )
					{
						// A Vista-style element nested in a must-select-from-list parent uses the
						// parent's area inside its borders. Any other nested element uses its own
						// full rect, because the parent draws the borders.
						if ( displayStyle == EmbeddableElementDisplayStyle.WindowsVista 
							&& parentEmbeddableElement.Owner.MustSelectFromList( parentEmbeddableElement.OwnerContext ) )
							return parentEmbeddableElement.RectInsideBorders;

						return this.Rect;
					}
				}

				if ( displayStyle == EmbeddableElementDisplayStyle.Standard )
					return this.RectInsideBorders;

				Rectangle rect = this.Rect;
				EditorWithText.DeflateForDisplayStyle( displayStyle, ref rect );
				return rect;
			}
		}

		#endregion // ClientRect

		#region OnMouseEnter/OnMouseLeave

		/// <summary>
		/// Called when the mouse enters the element
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
				
			// Make sure the editor is refreshed so we remove all the
			// mouseMove highlights drawn by us.
			//
			this.mouseOver = true;

			base.OnMouseEnter();

			if ( !this.Owner.SuppressEnterLeaveInvalidation( OwnerContext ) )
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			// Make sure the editor is refreshed so we remove all the
			// mouseMove highlights drawn by us.
			//
			this.mouseOver = false;

			base.OnMouseLeave();

			if ( !this.Owner.SuppressEnterLeaveInvalidation( OwnerContext ) )
			{
				this.Invalidate();
			}
		}

		#endregion // OnMouseEnter/OnMouseLeave

		#region IsDataFullyVisible

		/// <summary>
		/// Indicates whether all of the element's data is fully visible.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				return this.IsDataFullyVisibleHelper( true );
			}
		}

		private bool IsDataFullyVisibleHelper( bool checkRect )
		{
            return IsDataFullyVisibleHelperCLR2( checkRect );
		}
		
		private bool IsDataFullyVisibleHelperCLR2( bool checkRect )
		{
			EditorWithText ed = this.Editor as EditorWithText;

			if ( ed != null && !ed.ShouldDisplayTextElement( this.Owner, this.OwnerContext ) )
				return true;

			EditorWithTextDisplayTextUIElement textElement = this.GetDescendant( typeof( 
				EditorWithTextDisplayTextUIElement ) ) as EditorWithTextDisplayTextUIElement;

			if ( textElement == null )
				return false;

			Control control = this.Owner.GetControl( this.OwnerContext );

			if ( control == null )
				return false;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			this.InitAppearance( ref appData, ref requestedProps );

			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext				= this.OwnerContext;
			Graphics graphics				= owner.GetCachedGraphics( ownerContext );
			Font font						= appData.CreateFont( control.Font );
			Size size						= Size.Empty;
			Rectangle rectOutOfBand = textElement.RectInsidePadding;
			
			if ( font != null )
			{
				// Multi-line text is measured wrapped to the padded width. Single-line text is
				// measured unconstrained.
				if ( textElement.MultiLine )
					size = Size.Ceiling( DrawUtility.MeasureString( graphics, 
						textElement.Text, font, 
						rectOutOfBand.Width, 
						owner, ownerContext ) );
				else
					size = Size.Ceiling( DrawUtility.MeasureString(
						graphics, textElement.Text, font, owner, ownerContext ) );
			}
			else
			{
				if ( textElement.MultiLine )
					size = Size.Ceiling( DrawUtility.MeasureString( graphics, 
						textElement.Text, control.Font, 
						rectOutOfBand.Width, 
						owner, ownerContext ) );
				else
					size = Size.Ceiling( DrawUtility.MeasureString(
						graphics, textElement.Text, control.Font, owner, ownerContext ) );
			}

			// The font created for measuring is owned here and disposed. The control's font is
			// not.
			if ( font != null )
				font.Dispose( );
			
			owner.ReleaseCachedGraphics( graphics );

			if ( size.Width > rectOutOfBand.Width || size.Height > rectOutOfBand.Height )
				return false;

			if ( checkRect )
			{
				Rectangle clipRect = textElement.ClipRect;

				if ( size.Width > clipRect.Width || size.Height > clipRect.Height )
					return false;
			}

			return true;
		}

		#endregion // IsDataFullyVisible

		#region DrawTheme

		/// <summary>
		/// OVerriden. Draws the themed elements.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			UltraControlBase ctrl = drawParams.ControlElement.Control as UltraControlBase;

			if (ctrl == null || !ctrl.UseOsThemesResolved )
				return false;

			// Only draw the theme for the highest level element.
			//
			if ( this.HighestLevelEmbeddableElement != this )
				return false;

			if ( !this.DrawOuterBorders )
				return false;

			// Enhanced themes support only works with standard
			// display style.
			//
			if ( this.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				return false;
			
			ThemedEdit.EditState state = ThemedEdit.EditState.Normal;

			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				state = ThemedEdit.EditState.ReadOnly;

            // The disabled check comes after the read-only check, so disabled wins when both
            // apply.
            if ( !this.Owner.IsEnabled( this.OwnerContext ) )
                state = ThemedEdit.EditState.Disabled;

			bool ret = XPThemes.Edit.DrawEditArea( state, ref drawParams, this.Rect, drawParams.InvalidRect );

			if ( ret )
			{
				this.DrawImageBackground( ref drawParams );
			}

			return ret;
		}

		#endregion // DrawTheme

		#region CreateEditorElements

		/// <summary>
		/// Must override to create specific element tree for given editor type
		/// </summary>
		/// <param name="clientRect"></param>
		/// <param name="uIElementsCollection"></param>
		/// <returns></returns>
		protected virtual System.Collections.ICollection CreateEditorElements( ref Rectangle clientRect, UIElementsCollection uIElementsCollection )
		{
			return null;
		}

		#endregion //CreateEditorElements	
    
		#region Initialize
		/// <summary>
		/// Initializes the element with the specified owner, editor and owner context.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="editor"></param>
		/// <param name="ownerContext"></param>
		/// <param name="includeEditElements"></param>
		/// <param name="reserveSpaceForEditElements"></param>
		/// <param name="drawOuterBorders"></param>
		/// <param name="isToolTip"></param>
        public override void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, 
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			// Clear the cached appearance since the owner may have changed.
			//
			this.cachedAppearance = null;

			base.Initialize(owner, editor, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}
		#endregion // Initialize

		#region GetImageList
		private System.Windows.Forms.ImageList GetImageList()
		{
			if ( null == this.HighestLevelEmbeddableElement || null == this.HighestLevelEmbeddableElement.Owner )
				return null;

			return this.HighestLevelEmbeddableElement.Owner.GetImageList( this.OwnerContext );
		}


        private int SpellCheckerOffset
        {
            get
            {
                int offset = 0;

                // Make the edit area smaller only if there is a spell checker.
                //
                EmbeddableEditorOwnerBase owner = this.Owner;
                object ownerContext = this.OwnerContext;
                IUltraSpellChecker spellCheckerInstance = owner != null ? owner.GetSpellChecker( ownerContext ) : null;
                // With a spell checker, 3 pixels are reserved for its underline marks.
                if ( null != spellCheckerInstance )
                    offset = 3;
                
            	return offset;
            }
        }

		#endregion //GetImageList	

		#region GetToolTipDisplayStyle

		private static ToolTipDisplayStyle GetToolTipDisplayStyle( EmbeddableElementDisplayStyle embeddableElementDisplayStyle )
		{
			switch ( embeddableElementDisplayStyle )
			{
				case EmbeddableElementDisplayStyle.Default:
				case EmbeddableElementDisplayStyle.Office2000:
				case EmbeddableElementDisplayStyle.OfficeXP:
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				case EmbeddableElementDisplayStyle.Standard:
					return ToolTipDisplayStyle.Default;

				case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.ScenicRibbon:
				case EmbeddableElementDisplayStyle.Office2010:
					return ToolTipDisplayStyle.Office2007;

				case EmbeddableElementDisplayStyle.WindowsVista:
					return ToolTipDisplayStyle.WindowsVista;

				case EmbeddableElementDisplayStyle.Office2013:
					return ToolTipDisplayStyle.Office2013;

				default:
					return ToolTipDisplayStyle.Default;
			}
		}

		#endregion // GetToolTipDisplayStyle

		#region IsValueProvidedByCheckedItems
		private bool IsValueProvidedByCheckedItems()
		{
			EditorWithComboUIElement parentCombo = this.HighestLevelEmbeddableElement as EditorWithComboUIElement;

			if (parentCombo != null)
			{
				EditorWithCombo editor = parentCombo.Editor as EditorWithCombo;
				// The combo's editor is cast without a null check. It is expected to be an
				// EditorWithCombo whenever the element is an EditorWithComboUIElement.
				return editor.IsValueProvidedByCheckedItems(parentCombo);
			}

			return false;
		}
		#endregion //IsValueProvidedByCheckedItems
	}

}
