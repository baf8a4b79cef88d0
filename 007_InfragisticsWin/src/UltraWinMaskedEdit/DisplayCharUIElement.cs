/*
 * Draws one masked-edit display character, which it keeps as its PrimaryContext, and finds its
 * MaskInfo through the nearest EditorWithMaskEmbeddableUIElement ancestor. Appearance is resolved
 * per character, and back color is painted only when the character resolves one. The glyph is
 * drawn with two brushes, the draw parameters' text brush and one built from the mask's
 * SelectedTextForeColorResolved, so colors change at selection boundaries. When the character
 * carries a comma, the glyph is narrowed and DrawComma paints the comma in the strip left on the
 * right. UIRole reports prompt and literal roles for empty and non-editable characters.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// UIElement used to draw a masked edit <see cref="DisplayCharBase"/> instance.
    /// </summary>
    public class DisplayCharUIElement : UIElement
    {
        /// <summary>
        /// Pixel height used by DrawForeground to bottom-align the glyph; zero, or a value not
        /// below the inner height, leaves the drawing rectangle as it is.
        /// </summary>
        private int charHeight;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"><see cref="SectionUIElement"/> that contains this instance.</param>
        /// <param name="displayChar"><see cref="DisplayCharBase"/> instance the element will represent.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if displayChar is null.</exception>
        public DisplayCharUIElement(SectionUIElement parent, DisplayCharBase displayChar)
            : base(parent)
        {
            this.Initialize(displayChar);
        }

        /// <summary>
        /// Used by the constructor and callable internally to rebind an existing element to another
        /// character; the character is stored as PrimaryContext, which DisplayChar casts back.
        /// </summary>
        internal void Initialize(DisplayCharBase displayChar)
        {
            if (displayChar == null)
                throw new System.ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_49"));

            this.PrimaryContext = displayChar;
        }

        /// <summary>
        /// Walks the ancestor chain on every read and is null when no such ancestor exists.
        /// </summary>
        internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
        {
            get { return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement)); }
        }

        internal MaskInfo MaskInfo
        {
            get
            {
                EditorWithMaskEmbeddableUIElement ee = this.MaskedEditEmbeddableElement;
                // Null when there is no embeddable editor ancestor.
                return null != ee ? ee.MaskInfo : null;
            }
        }

        /// <summary>
        /// The height of the char. This is used for browser-style popups where 
        /// the char is aligned to the bottom.
        /// </summary>
        internal int CharHeight
        {
            get { return this.charHeight; }
            set { this.charHeight = value; }
        }

        /// <summary>
        /// The DisplayChar instance being represented.
        /// </summary>
        public DisplayCharBase DisplayChar
        {
            get { return (DisplayCharBase)this.PrimaryContext; }
        }

		/// <summary>
        /// Resolves the appearance that is to be used to draw the element.
        /// </summary>
        /// <param name="appData">AppearanceData structure to resolve</param>
        /// <param name="requestedProps">Specifies the properties the caller wants resolved</param>
        protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
            // Order matters: tooltip defaults go in first, then the character's own appearance,
            // and only a ForeColor still unset after both falls back to the editor element.
            EditorWithMaskEmbeddableUIElement ee = this.MaskedEditEmbeddableElement;

            if (null != ee && ee.HighestLevelEmbeddableElement.IsToolTip)
                EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, ee);

            this.DisplayChar.ResolveAppearance(ref appData, ref requestedProps, ee, false);

            if (0 != (requestedProps & AppearancePropFlags.ForeColor)
                && ! appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
            {
                AppearancePropFlags resolveFlag = AppearancePropFlags.ForeColor;
                // Only ForeColor is requested here, so other properties still being asked for are
                // not taken from the editor element.
                ee.InitAppearanceInternal(ref appData, ref resolveFlag);
                // When the call cleared the ForeColor bit it counts as resolved, so the bit is
                // also cleared from the caller's request.
                if (0 == (resolveFlag & AppearancePropFlags.ForeColor))
					requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        /// <summary>
        /// Draws the image background.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Don't draw the image backgrounds for the display chars individually.
        }

        /// <summary>
        /// Draws the back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestFlags = AppearancePropFlags.BackColor;

			// Only BackColor is requested, with the same false last argument that InitAppearance
			// passes.
			this.DisplayChar.ResolveAppearance( ref appData, ref requestFlags, this.MaskedEditEmbeddableElement, false );

			// Only draw the back color when one has been resolved for this character.
			//
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.DrawBackColor( ref drawParams );
        }

        /// <summary>
        /// Paints the comma in its own strip: it resolves the comma's appearance, may repaint the
        /// strip's background, swaps in the comma's font and fore color when set, then applies the
        /// same two-brush selection rule as DrawForeground, checking this character and the next.
        /// </summary>
        private void DrawComma(ref UIElementDrawParams drawParams, Rectangle rect, 
            System.Drawing.StringFormat format, System.Drawing.SolidBrush foreBrush1,
			System.Drawing.SolidBrush foreBrush2, System.Drawing.Font baseFont, 
			GdiDrawStringFlags gdiDrawStringFlags)
        {
			AppearanceData appData                  = new AppearanceData( );
			AppearancePropFlags requestedAppDataFlags = AppearancePropFlags.AllRender;
			DisplayCharBase dc						= this.DisplayChar;

			// Unlike the other resolves this one passes true and asks for every render property,
			// so back color, font and fore color for the comma come from a single resolve.
			dc.ResolveAppearance( ref appData, ref requestedAppDataFlags, 
				this.MaskedEditEmbeddableElement, true );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				AppearanceData appDataTmp = new AppearanceData( );
				AppearancePropFlags requestedAppDataFlagsTmp = AppearancePropFlags.BackColor 
					| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;

				this.InitAppearance( ref appDataTmp, ref requestedAppDataFlagsTmp );

				// The strip is repainted only when the element itself resolves no back color or a
				// different one; when they match, the element's background already covers the
				// strip.
				bool needToOverride = false;
				if ( !appDataTmp.HasPropertyBeenSet( AppearancePropFlags.BackColor ) 
					|| !appDataTmp.BackColor.Equals( appData.BackColor ) )
					needToOverride = true;
				
				if ( needToOverride )
					DrawUtility.DrawBackColor( 
						null != drawParams.ControlElement ? drawParams.ControlElement.Control : null, 
						drawParams.Graphics, ref appData, 
						rect, rect, true, drawParams.AlphaBlendMode,
						false );
			}

            System.Drawing.Font font   = baseFont;
            // A null result means no font override, so baseFont stays; only a font created here is
            // disposed at the end.
            System.Drawing.Font newFont    = appData.CreateFont( baseFont );

            if ( newFont != null )
                font = newFont;

			bool needToDisposeForeBrush1 = false;
			// The incoming foreBrush1 belongs to the caller; a brush made here for the comma's own
			// fore color is flagged so that only it gets disposed.
			if (appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				System.Drawing.SolidBrush newBrush = drawParams.CreateSolidBrush(appData.ForeColor);
				if (newBrush != null)
				{
					needToDisposeForeBrush1 = true;

					foreBrush1 = newBrush;
				}
			}

            string s = new string( dc.Section.CommaChar, 1 );

            if (dc.DrawSelected)
            {
                DisplayCharBase nextDC = dc.NextDisplayChar;
                // Selected comma followed by a selected character: one unclipped pass in the
                // selected-text color.
                if ( nextDC != null && nextDC.DrawSelected )
                {
                    format.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags ); 
                }
                else
                {
                    // Selected comma before an unselected character: the unclipped pass in the
                    // normal color colors any overhang, then a clipped pass recolors the part
                    // inside the strip.
                    format.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags); 
                    format.FormatFlags &= ~System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags); 
                }
            }
            else
            {
                DisplayCharBase nextDC = dc.NextDisplayChar;

				// Unselected comma before a selected character: the overhang gets the
				// selected-text color and the part inside the strip the normal color.
				if ( nextDC != null && nextDC.DrawSelected )
				{
					format.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags); 
					format.FormatFlags &= ~System.Drawing.StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags);
				}
				else
				{
					format.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
					DrawUtility.DrawString(drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags); 
				}
            }

            if ( null != newFont )
                newFont.Dispose( );

            newFont = null;

			if ( needToDisposeForeBrush1 )
				foreBrush1.Dispose( );

            foreBrush1 = null;
        }

        /// <summary>
        /// Draws the masked edit <see cref="DisplayCharBase"/>.
        /// </summary>
        /// <param name="drawParams">Structure contains parameters related to draw operation.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // Works on the inner rectangle; origRect keeps the full-height copy for the comma
            // strip.
            Rectangle rect = this.RectInsideBorders;

			Rectangle origRect = rect;

			// For browser styles, the chars need to be aligned to the bottom.
			//
			if ( 0 < this.CharHeight && this.CharHeight < rect.Height )
			{
				// Example: inner rect Y=0, Height=20 with CharHeight=14 gives Y=6, Height=14, so
				// the glyph sits on the bottom edge.
				rect.Y = rect.Bottom - this.CharHeight;
				rect.Height = this.CharHeight;
			}

			drawParams.AdjustForDrawing( ref rect );

            DisplayCharBase dc = this.DisplayChar;
            // A '\0' draw character means nothing is drawn, not even a comma.
            char s             = dc.GetDrawChar( );

            if ( s == '\0' )
                return;

            System.Drawing.Font font               = drawParams.Font;

            if ( font == null )
            {
                EditorWithMaskEmbeddableUIElement ee = this.MaskedEditEmbeddableElement;
				// With no font in the draw parameters, the owning control's font is used.
				font = ee.Owner.GetControl( ee.OwnerContext ).Font;
            }

			// GenericTypographic is a shared static instance, and this method changes flags and
			// alignment, so it works on a clone that is disposed at the end.
			System.Drawing.StringFormat stringFormat = (System.Drawing.StringFormat)
				System.Drawing.StringFormat.GenericTypographic.Clone( );

            stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.FitBlackBox;

            System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[1];
            ranges[0] = new System.Drawing.CharacterRange( 0, 1 );

            stringFormat.SetMeasurableCharacterRanges( ranges );

            // LineLimit and NoWrap are cleared along with FitBlackBox above.
            stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.LineLimit;
            stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.NoWrap;

            string text = new string( s, 1 );

            // Measure the width of the comma so the character is drawn in the remaining space.
            //
            int commaWidth = 0;
            bool drawComma = dc.DrawComma;
            MaskInfo maskInfo = this.MaskInfo;
            if ( drawComma )
            {
                Size commaSize, borderSize;
                // Only commaWidth is used from the measurement; it stays 0 when there is no comma.
                dc.Section.MeasureChar( drawParams.Graphics, dc, out commaSize, out borderSize, 
                    out commaWidth, maskInfo );
            }

			// Example: inner width 12 with commaWidth 4 leaves 8 pixels for the glyph and the
			// rightmost 4 for the comma.
			rect.Width -= commaWidth;

			// The first brush belongs to drawParams and is not disposed here; the second is
			// created here and disposed at the end.
			System.Drawing.SolidBrush foreBrushForSelectedState = drawParams.TextBrush as System.Drawing.SolidBrush;
			System.Drawing.SolidBrush foreBrushForUnselectedState = (System.Drawing.SolidBrush)drawParams.CreateSolidBrush( maskInfo.SelectedTextForeColorResolved );

            DisplayCharBase nextDC = dc.NextDisplayChar;

            TextRenderingMode renderingMode = maskInfo.Owner.GetTextRenderingMode( maskInfo.OwnerContext );
            GdiDrawStringFlags gdiDrawStringFlags;
            // GDI is used when asked for explicitly, or when the mode is Default and DrawUtility
            // is not set to GDI+ text rendering; every other case uses GDI+.
            if ( renderingMode == TextRenderingMode.GDI 
                || ( renderingMode == TextRenderingMode.Default && !DrawUtility.UseGDIPlusTextRendering ) )
                gdiDrawStringFlags = GdiDrawStringFlags.GDI | GdiDrawStringFlags.NoPadding;
            else
                gdiDrawStringFlags = GdiDrawStringFlags.GDIPlus;

            // NoClip lets glyph parts spill past rect, so a second clipped pass can recolor only
            // what lies inside it, giving a color change at the selection boundary.
            if ( dc.DrawSelected )
            {
                if ( drawComma || ( nextDC != null && nextDC.DrawSelected ) )
                {
                    // Selected glyph followed by a comma or a selected character: one unclipped
                    // pass in the selected-text color.
                    stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForUnselectedState, rect, stringFormat, gdiDrawStringFlags );
                }
                else
                {
                    // Selected glyph before an unselected character: the overhang gets the normal
                    // color and the part inside rect the selected-text color.
                    stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForSelectedState, rect, stringFormat, gdiDrawStringFlags );
                    stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.NoClip;
                    DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForUnselectedState, rect, stringFormat, gdiDrawStringFlags );
                }
            }
            else if ( !drawComma && nextDC != null && nextDC.DrawSelected )
            {
                // Unselected glyph directly before a selected character: the overhang gets the
                // selected-text color and the part inside rect the normal color.
                stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForUnselectedState, rect, stringFormat, gdiDrawStringFlags );
                stringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.NoClip;
                DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForSelectedState, rect, stringFormat, gdiDrawStringFlags );
            }
            else
            {
                stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
                DrawUtility.DrawString( drawParams.Graphics, text, font, foreBrushForSelectedState, rect, stringFormat, gdiDrawStringFlags );
            }

            if ( drawComma )
            {
                // The comma strip is cut from the full-height origRect, not the bottom-aligned
                // rect, taking the rightmost commaWidth pixels.
                drawParams.AdjustForDrawing(ref origRect);
                rect = origRect;
                rect.X = rect.Right - commaWidth;
                rect.Width = commaWidth;

                // Centers the comma in its strip; the shared format is disposed right after, so
                // the change does not outlast this call.
                stringFormat.Alignment = StringAlignment.Center;
                this.DrawComma(ref drawParams, rect, stringFormat, 
                    foreBrushForSelectedState, foreBrushForUnselectedState, 
                    font, 
					gdiDrawStringFlags );
            }

            if ( foreBrushForUnselectedState != null )
                foreBrushForUnselectedState.Dispose( );

			if ( null != stringFormat )
				stringFormat.Dispose( );
        }

        /// <summary>
        /// Returns the UIRole for prompt and literal characters, otherwise the base UIRole.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {            
            get 
            {
                DisplayCharBase displayChar = this.DisplayChar;

                if (displayChar != null)
                {
                    // Emptiness is checked first, so an empty character reports the prompt role
                    // even when it is not editable.
                    if (displayChar.IsEmpty)
                        return this.GetUIRole("MaskPromptChar");
                    if (!displayChar.IsEditable)
                        return this.GetUIRole("MaskLiteralChar");
                }

                return base.UIRole;
            }
        }
    }
}
