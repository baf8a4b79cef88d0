using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// UIElement base for plain and formatted text section UIElements.
	/// </summary>
	public class TextSectionUIElement : SectionUIElement
	{
		#region Private fields
		private string text;
		private Margins margins;
		internal int textBaseLine;
		/// <summary>
		/// When ellipsisCharPos is 0 or more, only that many characters are drawn, within a width
		/// of ellipsisLocX. Initialize resets it to null whenever the text changes.
		/// </summary>
		internal PositionElementsInfo.ElementTextTrimmingInfo textTrimmingInfo;
		private IMETextStyle imeTextStyle;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TextSectionUIElement"/> class.
		/// </summary>
		/// <param name="parent"></param>
		public TextSectionUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion

		#region Methods (Internal)

		internal void Initialize( NodeText textNode, string text, IMETextStyle imeTextStyle )
		{
			this.Initialize( textNode );

			this.text = text;

			// JJD 09/13/06
			// Make sure the previously trimmed ellipsis information is cleared
			// since we are changing the underlying text.
			this.textTrimmingInfo = null;

			this.imeTextStyle = imeTextStyle;
		}

		/// <summary>
		/// Returns an absolute caret position: the local index in Text, plus this section's
		/// CaretRange.Start, plus the node's start. For example, local 3, start 10 and node start 5
		/// give 18. Returns -1 when there is no formatted text element or node, or when the measure
		/// finds no position.
		/// </summary>
		internal override int GetCaretPositionFromPoint( PositionElementsCache cache, Point location )
		{
			FormattedTextUIElement textUIElement = this.FormattedTextElem;
			NodeBase node = this.Node;
			if ( textUIElement != null && node != null )
			{
				Font font = cache.GetFont( node, true );

				// JJD 2/14/07 - When calculating caret positions use TextSmoothingWindow on WinXP+Theming
				if ( node is NodeText )
					cache.InitializeTextSmoothingMode( node as NodeText );

				int ret = cache.GetClosestCaretLocation( this.Text, font, location.X - this.Rect.X );
				if ( ret >= 0 )
					ret += base.CaretRange.Start + cache.EditInfo.GetNodeCaretStartPosition( node );

				return ret;
			}

			return -1;
		}

		/// <summary>
		/// Works in coordinates local to the element: the caret range is shifted to start at 0, and
		/// the selection and caret position are shifted by the same offset. Both rectangles span
		/// the full element height, and each stays empty when nothing applies.
		/// </summary>
		internal override void GetCaretAndSelectionRects( PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange, int caretPosition, out Rectangle selectionRect, out Rectangle caretRect )
		{
			selectionRect = Rectangle.Empty;
			caretRect = Rectangle.Empty;

			NodeBase node = this.Node;
			FormattedTextEditInfo editInfo = cache.EditInfo;
			if ( editInfo == null || node == null )
				return;

			FormattedTextEditInfo.Range caretRange = base.CaretRange;

			int offset = caretRange.Start;
			caretRange.Start = 0;

			Rectangle bounds = this.Rect;

			ControlUIElementBase controlElement = this.ControlElement;
			float zoomFactor = controlElement != null ? controlElement.ZoomFactor : 1f;
			// Bounds are zoomed, so the full-width selection and the caret snapped to the right
			// edge use zoomed widths.
			bounds = Utilities.GetRectangleForZoomFactor( bounds, zoomFactor, false );

			string text = this.Text;

			// JJD 2/14/07 - When calculating caret positions use TextSmoothingWindow on WinXP+Theming
			if ( node is NodeText )
				cache.InitializeTextSmoothingMode( node as NodeText );

			Font font = cache.GetFont( node, true );

			if ( !selectionRange.IsEmpty )
			{
				selectionRange.Offset( -offset );
				FormattedTextEditInfo.Range partialRange = FormattedTextEditInfo.Range.Intersect( selectionRange, caretRange );

				if ( !partialRange.IsEmpty )
				{
					// The selection covers the whole section, so the full bounds are used without
					// measuring.
					if ( partialRange.Contains( caretRange ) )
						selectionRect = new Rectangle( 0, 0, bounds.Width, bounds.Height );
					else
					{
						selectionRect = cache.MeasurePart( text, partialRange.Start, partialRange.Length, font );
						if ( !selectionRect.IsEmpty )
						{
							selectionRect.Y = 0;
							selectionRect.Height = bounds.Height;

							// A selection that starts at the section start is stretched to X = 0,
							// so no gap shows before the measured glyphs. For example, X 2 and
							// width 30 become X 0 and width 32.
							if ( partialRange.Start == caretRange.Start )
							{
								int diff = selectionRect.X;
								if ( diff > 0 )
								{
									selectionRect.X -= diff;
									selectionRect.Width += diff;
								}
							}

							// A selection that reaches the section end is likewise stretched to
							// the right edge of the bounds.
							if ( partialRange.End == caretRange.End )
							{
								int diff = bounds.Width - selectionRect.Right;
								if ( diff > 0 )
									selectionRect.Width += diff;
							}
						}
					}
				}
			}

			if ( caretPosition >= 0 )
			{
				caretPosition -= offset;

				if ( caretRange.Contains( caretPosition, true ) )
				{
					int loc = cache.MeasureCaretLocation( text, caretPosition, font );
					if ( loc >= 0 )
					{
						// A caret at either end of the section is snapped to the edge of the
						// bounds rather than the measured offset.
						if ( caretPosition == caretRange.Start )
							loc = 0;

						if ( caretPosition == caretRange.End )
							loc = bounds.Width;

						caretRect = new Rectangle( loc, 0, 1, bounds.Height );
					}
				}
			}
		}

		private VerticalAlignment VerticalAlignmentResolved
		{
			get
			{
				NodeBase node = this.Node;
				if ( node != null )
					return node.VerticalAlignmentResolved;
				return VerticalAlignment.Default;
			}
		}

		#endregion

		#region Properties (Public)

		/// <summary>
		/// Returns/Sets the text.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Returns/Sets the Margins object that determines the spacing around Rect.
		/// </summary>
		public Margins Margins
		{
			get { return this.margins; }
			set { this.margins = value; }
		}
		#endregion

		#region Methods (Overridden)

		#region DrawForeground

		/// <summary>
		/// Draws the foreground.
		/// </summary>
		/// <param name="drawParams">Parameters needed for drawing the element</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// JJD 2/7/07
			// If text has Superscript or subscript apply one level of font size reduction
			float sizeInPoints = drawParams.AppearanceData.FontData.SizeInPoints;
			// Sub- and superscript text is reduced one size step relative to the control's font.
			// The reduced size stays in drawParams for the rest of this draw.
			float defaultSize = this.Control.Font.SizeInPoints;
			float newSizeInPoints;
			if ( PositionElementsCache.AdjustFontSizeForSubOrSuperScript( this.VerticalAlignmentResolved, sizeInPoints, defaultSize, out newSizeInPoints ) )
				drawParams.AppearanceData.FontData.SizeInPoints = newSizeInPoints;

			NodeBase node = this.Node;
			UnderlineStyle underline = node != null ? node.UnderlineStyleResolved : UnderlineStyle.None;

			// Unconverted IME text is drawn twice: first normally, then over it in dark blue
			// without the font underline. The colour and underline are restored afterwards so
			// later drawing with the same drawParams is unaffected.
			if ( this.imeTextStyle == IMETextStyle.IMENotConverted )
			{
				// Draw text in blue
                DrawForegroundHelper(ref drawParams, underline);

				Color origForeColor = drawParams.AppearanceData.ForeColor;
				DefaultableBoolean origUnderline = drawParams.AppearanceData.FontData.Underline;

				drawParams.AppearanceData.ForeColor = Color.FromArgb( 0, 0, 127 );
				drawParams.AppearanceData.FontData.Underline = DefaultableBoolean.False;

				DrawForegroundHelper( ref drawParams, underline );

				drawParams.AppearanceData.ForeColor = origForeColor;
				drawParams.AppearanceData.FontData.Underline = origUnderline;
				
				return;
			}

			// JJD 08/22/06
			// Draw the selection highlighting
			Rectangle selRect = this.GetSelectedRectHelper();
			if ( selRect.IsEmpty )
			{
                DrawForegroundHelper(ref drawParams, underline);
			}
			else
			{
				Graphics graphics = drawParams.Graphics;
				// Graphics.Clip returns a new Region, so this copy is set back after each pass and
				// then disposed.
				Region clipRegion = graphics.Clip;

				// first draw the text that isn't selected
				graphics.ExcludeClip( selRect );

                // First pass: everything except the selection, in normal colours.
                DrawForegroundHelper(ref drawParams, underline);

				graphics.Clip = clipRegion;

				// then draw the selected text using the system colors
				Color origBackColor = drawParams.AppearanceData.BackColor;
				Color origForeColor = drawParams.AppearanceData.ForeColor;
				
				drawParams.AppearanceData.BackColor = SystemColors.Highlight;
				drawParams.AppearanceData.ForeColor = SystemColors.HighlightText;

				// Second pass: only the selection, in the system highlight colours. The original
				// colours are restored afterwards.
				graphics.IntersectClip( selRect );

                DrawForegroundHelper(ref drawParams, underline);

				drawParams.AppearanceData.BackColor = origBackColor;
				drawParams.AppearanceData.ForeColor = origForeColor;

				graphics.Clip = clipRegion;
				if ( clipRegion != null )
					clipRegion.Dispose();
			}

			// Converted IME text gets a dashed line along the text baseline, across the full
			// element width. The selected part is left out so the highlight is not crossed.
			if ( this.imeTextStyle == IMETextStyle.IMEConverted )
			{
				Region clipRegion = null;

				try
				{
					Graphics graphics = drawParams.Graphics;

					if ( !selRect.IsEmpty )
					{
						clipRegion = graphics.Clip;
						graphics.ExcludeClip( selRect );
					}

					using( Pen p = new Pen( drawParams.AppearanceData.ForeColor, 1 ) )
					{
						// Three-unit dashes and gaps, in the current fore colour.
						p.DashPattern = new float[] { 3F, 3F, 3F, 3F, 3F, 3F };

						Rectangle rect = this.Rect;
						int baseLine = rect.Y + this.GetTextBaseLine();
						
						graphics.DrawLine( p, rect.Left, baseLine, rect.Right, baseLine );
					}

					if ( !selRect.IsEmpty )
						graphics.Clip = clipRegion;
				}
				finally
				{
					if ( clipRegion != null )
						clipRegion.Dispose();
				}

				return;
			}

		}

		/// <summary>
		/// Draws nothing when there is no UI state, the node is not a NodeText, or the text is null
		/// or empty.
		/// </summary>
		private void DrawForegroundHelper( ref UIElementDrawParams drawParams, UnderlineStyle underline )
		{
			FormattedTextUIStateInfo uiInfo = this.UIStateInfo;
			NodeText textNode = this.Node as NodeText;
			string text = this.Text;

			if ( uiInfo == null || textNode == null || text == null || text.Length == 0 )
				return;

			Rectangle rect = drawParams.ElementDrawingRectInsideBorders;

			if ( this.margins != null )
				rect = this.margins.AdjustRect( rect, false );

			// JJD 09/13/06
			// Use the ellipsis trimmed text if needed
			if ( this.textTrimmingInfo != null && this.textTrimmingInfo.ellipsisCharPos >= 0 )
			{
				// Only the characters before the ellipsis position are drawn, in the narrowed
				// width, leaving room for the ellipsis element.
				text = text.Substring( 0, this.textTrimmingInfo.ellipsisCharPos );
				rect.Width = this.textTrimmingInfo.ellipsisLocX;
			}

			uiInfo.InitializeTextSmoothingMode( textNode );

			// JJD 08/07/06
			// if the IME mode is enabled and the text style is converted we want to
			// apply underlining to the whole string (including the terminating character)
			DefaultableBoolean origUnderline = drawParams.AppearanceData.FontData.Underline;
			// For converted IME text the font underline is switched off while drawing and restored
			// at the end.
			if ( this.imeTextStyle == IMETextStyle.IMEConverted )
			{
				drawParams.AppearanceData.FontData.Underline = DefaultableBoolean.False;

			}

			// The node's terminator character is appended only when it is not '\0'.
			char lastLineChar = textNode.GdiPlusDrawStringTerminator;
			if ( lastLineChar != '\0' )
			{
				text = string.Format( "{0}{1}", text, lastLineChar );
			}


            DrawTextHelper(ref drawParams, uiInfo, text, rect, underline);

			// JJD 08/07/06
			if ( this.imeTextStyle == IMETextStyle.IMEConverted )
				drawParams.AppearanceData.FontData.Underline = origUnderline;
		}

		/// <summary>
		/// Tries DrawThemeTextEx first when themed text applies, and returns only when that call
		/// returns 0. When there is no theme handle, or the call fails, it falls back to
		/// TextRenderer or DrawString. The double underline is drawn only on those fallback paths.
		/// </summary>
		internal static void DrawTextHelper( ref UIElementDrawParams drawParams, FormattedTextUIStateInfo uiInfo, string text, Rectangle rect, UnderlineStyle underline )
		{
			StringFormat format = uiInfo.GetCachedStringFormat( ref drawParams );
			Font font = drawParams.Font;
			Graphics graphics = drawParams.Graphics;

			bool useGDIOrTheme;

			if (PositionElementsCache.UseThemedText(uiInfo.Owner))
			{

				VisualStyleRenderer vsr = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
				if (vsr.Handle != IntPtr.Zero)
				{
					GraphicsTransform gfxXform = GraphicsTransform.CacheGraphicsTransform(graphics);
					// While the HDC is held, the Graphics is not used. The finally block puts back
					// the original font before deleting the HFONT from ToHfont, because a GDI
					// object should not be deleted while it is selected into a DC. It then
					// releases the HDC and disposes the transform.
					IntPtr hdc = drawParams.Graphics.GetHdc();
					IntPtr hFont = drawParams.Font.ToHfont();
					IntPtr hFontOrig = IntPtr.Zero;
					try
					{

						// build all the textFlags first 
						XPThemes.NativeWindowMethods.TextFlags textTrimmingFlag = DrawUtility.GetThemedTextTrimmingFlag(format);
						uint textFlags =
							(uint)(XPThemes.NativeWindowMethods.TextFlags.Left) |
							// always add the trimming flags - which depend on the format string
							(uint)textTrimmingFlag |
							// always add the following since the StringFormat is not being used
							(uint)(
								XPThemes.NativeWindowMethods.TextFlags.ExpandTabs |
								XPThemes.NativeWindowMethods.TextFlags.NoClientAnsiConversion |
								XPThemes.NativeWindowMethods.TextFlags.NoPrefix
							);

						// build the options to be passed into the DrawThemeTextEx call

						NativeWindowMethods.DTT_FLAGS dttFlags = NativeWindowMethods.DTT_FLAGS.DTT_TEXTCOLOR | NativeWindowMethods.DTT_FLAGS.DTT_GLOWSIZE | NativeWindowMethods.DTT_FLAGS.DTT_COMPOSITED;

						GdiDrawStringFlags gdiWinDrawMode = PositionElementsCache.GetGDIDrawStringFlags(uiInfo.Owner);

						NativeWindowMethods.DTTOPTS dttOpts = new NativeWindowMethods.DTTOPTS(
							System.Runtime.InteropServices.Marshal.SizeOf(typeof(NativeWindowMethods.DTTOPTS)),
							(int)dttFlags,
							(uint)System.Drawing.ColorTranslator.ToWin32(drawParams.AppearanceData.GetForeColor(drawParams.IsElementEnabled)),
							0, // border color
							0, // reserved
							0, // reserved
							NativeWindowMethods.POINT.FromPoint(Point.Empty),
							0, // reserved
							0, // reserved
							0, // reserved
							0, // reserved
							true,
							(gdiWinDrawMode & GdiDrawStringFlags.ThemedWithGlow) != 0 ? 7 : 0,// border size
							0, // reserved
							IntPtr.Zero);


						// JJD 1/29/07
						// If we have a parent get its visible rect and appply it to
						// the area we want to draw in since on some OSs if you pass
						// in too large an area you won't get trimming (e.g. ellipsis
						// at the end of the text).
						Rectangle newRect = rect;
						Rectangle physicalRect;
						if (drawParams.Element.Parent != null)
						{
							Rectangle visibleRect = drawParams.Element.Parent.Rect;
							drawParams.AdjustForDrawing(ref visibleRect);

							if (visibleRect.Width < newRect.Width)
								newRect.Width = visibleRect.Width;

							if (visibleRect.Height < newRect.Height)
								newRect.Height = visibleRect.Height;
						}

						physicalRect = newRect;

						// The HDC draws in device coordinates, so the clipped rectangle is mapped
						// through the cached Graphics transform.
						gfxXform.TransformRectangle(ref physicalRect);

						NativeWindowMethods.RECT nRect = NativeWindowMethods.RECT.FromRectangle(physicalRect);



						hFontOrig = NativeWindowMethods.SelectObject(hdc, hFont);

						int errorCode = NativeWindowMethods.DrawThemeTextExApi(
							vsr.Handle,
							hdc,
							(int)VisualStyleElement.Window.Caption.Active.Part,
							0 /* state of no meaning for now */,
							text,
							text.Length,
							textFlags,
							ref nRect,
							ref dttOpts);

						// if the call was successful just return
						if (errorCode == 0)
							return;


					}
					finally
					{
						if (hFontOrig != IntPtr.Zero)
							NativeWindowMethods.SelectObject(hdc, hFontOrig);

						// The font handle is deleted whether or not the themed call succeeded.
						NativeWindowMethods.DeleteObject(hFont);

						Utilities.ReleaseGraphicsHdc(drawParams.Graphics, hdc);

						gfxXform.Dispose();
					}
				}

			}




			// Reached when themed drawing does not apply or the call failed.
			useGDIOrTheme = PositionElementsCache.UseGDIOrThemedHelper( uiInfo, format );

			if ( useGDIOrTheme )
			{
				TextFormatFlags flags = PositionElementsCache.GetTextFormatFlags( format );
				Color clr = drawParams.AppearanceData.GetForeColor( drawParams.IsElementEnabled );
				// Blends the colour for TextRenderer, which is given a colour rather than the
				// brush that DrawString uses.
				clr = drawParams.GetAlphaBlendColor( clr );
				TextRenderer.DrawText( graphics, text, font, rect, clr, flags );
			}
			else
				graphics.DrawString( text, font, drawParams.TextBrush, rect, format );

			if ( underline == UnderlineStyle.Double )
			{
				int stroke;
				int down = GetDoubleUnderlinePosition( drawParams.Element as TextSectionUIElement, out stroke );

				Pen pen = useGDIOrTheme ? new Pen( drawParams.TextBrush, stroke ) : new Pen( drawParams.AppearanceData.GetForeColor( drawParams.IsElementEnabled ), stroke );

				using ( pen )
				{
					pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
					Point p1 = new Point( rect.X, down );
					Point p2 = new Point( rect.Right, down );

					graphics.DrawLine( pen, p1, p2 );

					// The second line sits two strokes below the first, leaving one stroke of
					// space between them.
					p1.Offset( 0, stroke * 2 );
					p2.Offset( 0, stroke * 2 );

					graphics.DrawLine( pen, p1, p2 );
				}
			}

		}

		/// <summary>
		/// Returns the Y of the first underline line and sets the stroke width. The element must
		/// not be null. For example, top 10, bottom 30 and baseline 12 give down 23, diff 7 and
		/// stroke 2; down then moves by 7 - 6 to 24, so the lines fall at 24 and 28. When diff is
		/// under 6, stroke is 1 and down stays just below the baseline.
		/// </summary>
		private static int GetDoubleUnderlinePosition( TextSectionUIElement element, out int stroke )
		{
			Rectangle rect = element.Rect;

			int down = rect.Top + element.textBaseLine + 1;
			int diff = rect.Bottom - down;

			stroke = Math.Max( diff / 3, 1 );

			if (stroke > 1)
				down += diff - (stroke * 3);

			return down;
		}

		#region IntersectInvalidRect

		/// <summary>
		/// Overridden. Returns the intersection of the invalid rect passed in with the element's rect.
		/// </summary>
		/// <param name="invalidRect">Invalid rect</param>
		/// <param name="rightToLeftOffset"></param>
		/// <param name="zoomFactor">(optional) The amount to zoom the element's Rect.</param>
		/// <returns>A rectangle that represents the intersections of the invalid rect passed in with the element's rect.</returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1.0F )
		{
			// JJD 12/1/06 (Windows Vista)
			// Add a couple of pixels here since we are drawing the italic text 
			// with embedded bold (for the "focused" char)
			Rectangle rect = this.Rect;

			rect.Offset( rightToLeftOffset, 0 );
			rect.Width += 2;

			return Rectangle.Intersect( Utilities.GetRectangleForZoomFactor( rect, zoomFactor, false ), invalidRect );
		}

		#endregion //IntersectInvalidRect	
	
		#endregion //DrawForeground
		#endregion // Methods
		#region Helpers

		/// <summary>
		/// Returns the baseline offset from the element top, or 0 when there is no node.
		/// </summary>
		private int GetTextBaseLine()
		{
			FormattedTextEditInfo editInfo = this.EditInfo;

			// JJD 09/24/06
			// Get the first character
			int loc = editInfo.GetNodeCaretStartPosition( this.Node );

			// JJD 10/02/06
			// Added check for NodeBase
			if ( this.Node != null )
			{
				bool dispose;
				// The cache is disposed only when the creating call sets dispose. The info object
				// is always disposed.
				PositionElementsCache cache = editInfo.CreatePositionElementsCache( out dispose );
				Font dispFont = null;

				PositionElementsInfo info = new PositionElementsInfo( cache, null );
				try
				{
					// JJD 09/24/06
					// Since the GetCaretRectFromPosition expects a local position we need to subtract it
					loc -= editInfo.GetNodeCaretStartPosition( this.Node );

					if ( loc < 0 )
						return 0;

					FormattedTextEditInfo.Range range = new FormattedTextEditInfo.Range( loc, 1 );

					Rectangle selRect = this.GetSelectionRect( cache, range );
					selRect.Offset( this.Rect.Location );

					dispFont = cache.GetFont( this.Node, true );

					int descent, lineHeight, baseLine;
					NodeText.TextLayoutInfo.GetDescentAndHeight( ref info, dispFont, out descent, out lineHeight, out baseLine );

					return baseLine;
				}
				finally
				{
					if ( dispose )
						cache.Dispose();

					info.Dispose();
				}
			}
			else
				return 0;

		}

		/// <summary>
		/// Null when the element has no FormattedLinkEmbeddableUIElement ancestor.
		/// </summary>
		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				FormattedLinkEmbeddableUIElement embeddableElement = (FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );

				if ( embeddableElement == null )
					return null;

				return embeddableElement.EditInfo;
			}

		}

		#endregion //Helpers
	}
}
