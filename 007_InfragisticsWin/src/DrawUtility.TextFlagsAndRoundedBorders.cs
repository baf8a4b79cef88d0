/*
 * Converts GDI+ StringFormat settings into GDI TextFormatFlags and resolves GdiDrawStringFlags for
 * controls, components, embedded editors and UI elements. It also draws a nine-cell stretched
 * image and rounded one-pixel, etched and radius-based borders, and builds the clip Regions that
 * match each rounded border style. All the DrawString overloads turn their position or bounds into
 * an integer Rectangle and a brush, then hand off to DrawStringHelper. Every GetGdiDrawStringFlags
 * overload either returns None or ends in the (bool, TextRenderingMode) overload, which turns the
 * printing state and rendering mode into flag bits. The border drawers share the rule that a side
 * is drawn only if it is requested and the invalid rectangle reaches it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class DrawUtility
    {
        /// <summary>
        /// Creates a brush from the color for this one call and disposes it afterwards.
        /// Rectangle.Ceiling rounds each of X, Y, Width and Height up separately, so (1.2, 2.5,
        /// 10.1, 5.0) becomes (2, 3, 11, 5). Alignment, wrapping and trimming come from a new
        /// default StringFormat, not from the caller.
        /// </summary>
        public static void DrawString(Graphics gr,  String text,
                                    Font                         font, 
                                    System.Drawing.RectangleF       bounds, 
                                    Color                           color,
                                    GdiDrawStringFlags              drawStringFlags)
        {											
            using ( SolidBrush brush = new SolidBrush( color ) )
            {
                DrawUtility.DrawStringHelper( gr, text, font, brush , Rectangle.Ceiling( bounds ), new System.Drawing.StringFormat(), drawStringFlags);
            }	
        }


        /// <summary>
        /// The caller owns the brush and keeps it. A null stringFormat is replaced by a default one
        /// before the helper is called.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        SolidBrush brush, 
                                        float x, 
                                        float y,
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags )
            {
            // Point.Ceiling rounds each coordinate up, so (1.2, 3.7) becomes (2, 4).
            Point	pt			= Point.Ceiling( new PointF( x, y ) );			// convert to Point taking into account rounding
            // Only the origin matters here. The Int32.MaxValue size leaves the layout box
            // effectively unbounded, so the text is not limited by a width or height.
            Rectangle rect		= new Rectangle( pt, new Size( Int32.MaxValue, Int32.MaxValue ) ); // create an absurdly large rect
                    DrawUtility.DrawStringHelper( gr, text, font, brush, rect, stringFormat != null ? stringFormat : new System.Drawing.StringFormat(), drawStringFlags);
            }

        /// <summary>
        /// Same as the brush overload above, but the brush is made from the color and disposed
        /// here. The stringFormat is passed through unchanged.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        float x, 
                                        float y,
                                        Color color,
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags)
            {
            Point	pt			= Point.Ceiling( new PointF( x, y ) );			// convert to Point taking into account rounding
            Rectangle rect		= new Rectangle( pt, new Size( Int32.MaxValue, Int32.MaxValue ) ); // create an absurdly large rect
            using ( SolidBrush brush = new SolidBrush( color ) )
            {
                DrawUtility.DrawStringHelper( gr, text, font, brush, rect, stringFormat, drawStringFlags);
            }
        }


        /// <summary>
        /// PointF version of the brush overload. The point is rounded up to integers the same way,
        /// and the caller keeps the brush.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        SolidBrush brush, 
                                        System.Drawing.PointF point,
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags)
            {
            Point	pt			= Point.Ceiling( point );			// convert to Point taking into account rounding
            Rectangle rect		= new Rectangle( pt, new Size( Int32.MaxValue, Int32.MaxValue ) ); // create an absurdly large rect
            DrawUtility.DrawStringHelper( gr, text, font, brush, rect, stringFormat, drawStringFlags);
        }

        /// <summary>
        /// PointF and color version: rounds the point up, builds an unbounded rectangle and
        /// disposes its own brush after drawing.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        System.Drawing.PointF point,
                                        Color color,                                        
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags)
        {
            Point	            pt			= Point.Ceiling( point );			// convert to Point taking into account rounding
            Rectangle           rect		= new Rectangle( pt, new Size( Int32.MaxValue, Int32.MaxValue ) ); // create an absurdly large rect
            using ( SolidBrush			brush		= new SolidBrush( color ) )
            {
                DrawUtility.DrawStringHelper( gr, text, font, brush, rect, stringFormat, drawStringFlags);
            }
        }


        /// <summary>
        /// Uses the caller's brush and StringFormat, and rounds each bounds component up with
        /// Rectangle.Ceiling before drawing.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        SolidBrush brush, 
                                        System.Drawing.RectangleF bounds,
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags)
        {
            DrawUtility.DrawStringHelper( gr, text, font, brush, Rectangle.Ceiling( bounds ), stringFormat, drawStringFlags);
        }
        

        /// <summary>
        /// Like the RectangleF and brush overload, except the brush is built from the color and
        /// disposed when the call ends.
        /// </summary>
        public static void DrawString(Graphics gr, 
                                        System.String text, 
                                        System.Drawing.Font font, 
                                        System.Drawing.Color color,
                                        System.Drawing.RectangleF bounds,
                                        StringFormat stringFormat,
                                        GdiDrawStringFlags drawStringFlags)
            {
            using ( SolidBrush brush = new SolidBrush(color) )
            {
                DrawUtility.DrawStringHelper( gr, text, font, brush, Rectangle.Ceiling( bounds ), stringFormat, drawStringFlags);
            }
        }

        /// <summary>
        /// Passes GdiDrawStringFlags.None, so the result never contains TextFormatFlags.NoPadding.
        /// </summary>
        internal static TextFormatFlags TextFormatFlagsFromStringFormat( StringFormat stringFormat )
        {
            return TextFormatFlagsFromStringFormat( stringFormat, GdiDrawStringFlags.None );
        }

        // TextFormatFlags.WordBreak is set unless StringFormatFlags.NoWrap is used
        internal static TextFormatFlags TextFormatFlagsFromStringFormat( StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
        {		
            // TextFormatFlags.Default is zero, so Left and Top alignment hold unless a later step
            // adds another alignment bit.
            TextFormatFlags output = TextFormatFlags.Default;
									
            // Both flags are always added, with or without a StringFormat. They make the GDI text
            // output follow the Graphics object's clip and translate transform instead of ignoring
            // them.
            output |= TextFormatFlags.PreserveGraphicsClipping | 
                      TextFormatFlags.PreserveGraphicsTranslateTransform;

			// A null StringFormat skips every mapping below and gets the fixed GDI+ defaults in
			// the else branch.
			if ( stringFormat != null )
			{			
				StringFormatFlags formatFlags = stringFormat.FormatFlags;
				// Right-to-left reverses what Near and Far mean horizontally, so this bit is read
				// before the alignment is mapped.
				bool dirRightToLeft = ( formatFlags & StringFormatFlags.DirectionRightToLeft ) == StringFormatFlags.DirectionRightToLeft;

				switch( stringFormat.Alignment )
				{
					case System.Drawing.StringAlignment.Near:
                        // For example, Near with DirectionRightToLeft gives TextFormatFlags.Right,
                        // and Near without it gives Left.
                        output |= dirRightToLeft ? TextFormatFlags.Right : TextFormatFlags.Left;
						break;
					case System.Drawing.StringAlignment.Center:
                        output |= TextFormatFlags.HorizontalCenter;
						break;
					case System.Drawing.StringAlignment.Far:
                        // Far is the mirror of Near: Left under right-to-left, Right otherwise.
                        output |= dirRightToLeft ? TextFormatFlags.Left : TextFormatFlags.Right;
						break;
				}

				//Vertical
				switch( stringFormat.LineAlignment )
				{
					case System.Drawing.StringAlignment.Near:
                        // OR-ing Default adds no bit, so Near line alignment leaves the text
                        // top-aligned.
                        output |= TextFormatFlags.Default;
						break;					
					case System.Drawing.StringAlignment.Center:
						output |= TextFormatFlags.VerticalCenter;
						break;
					case System.Drawing.StringAlignment.Far:		
						output |= TextFormatFlags.Bottom;
						break;
				}


				//dirRightToLeft
				if ( dirRightToLeft )
				{
					// Sets GDI reading order as well, on top of the horizontal alignment already
					// mirrored above.
					output |= TextFormatFlags.RightToLeft;
				}
				
				if ( ( formatFlags & StringFormatFlags.LineLimit )  == StringFormatFlags.LineLimit )
				{
					// StringFormatFlags.LineLimit is mapped to TextBoxControl, the closest GDI
					// behaviour for not showing a partly visible last line.
					output |= TextFormatFlags.TextBoxControl;
				}

				if ( ( formatFlags & StringFormatFlags.NoClip  )  == StringFormatFlags.NoClip )
				{
					// Without NoClip in the StringFormat, GDI clips text to the bounds as it does
					// by default.
					output |= TextFormatFlags.NoClipping;
				}
				
				if ( ( formatFlags & StringFormatFlags.NoWrap ) == 0)
				{
                    output |= TextFormatFlags.WordBreak;
				}

				
				//Trimming
				switch( stringFormat.Trimming )
				{
					// Only the three ellipsis trimmings have a GDI counterpart, and each maps to
					// exactly one ellipsis flag.
					case System.Drawing.StringTrimming.EllipsisCharacter:
                        output |= TextFormatFlags.EndEllipsis;
						break;
					case System.Drawing.StringTrimming.EllipsisPath:
                        output |= TextFormatFlags.PathEllipsis;
						break;
					case System.Drawing.StringTrimming.EllipsisWord:
                        output |= TextFormatFlags.WordEllipsis;
						break;

					// These cases are different between the two and have no corresponding value from the other
					case System.Drawing.StringTrimming.None:
					case System.Drawing.StringTrimming.Character:
					case System.Drawing.StringTrimming.Word:						
						//We cannot support orher string trammings, NoWarp will handle them if needed
						break;
				}

				//Set PrefixMode
				switch( stringFormat.HotkeyPrefix )
				{
					// HotkeyPrefix.Show has no case, so it adds no prefix flag and GDI's default
					// ampersand handling applies.
					case System.Drawing.Text.HotkeyPrefix.Hide:
						output |= TextFormatFlags.HidePrefix;

						break;
					case System.Drawing.Text.HotkeyPrefix.None:
						output |= TextFormatFlags.NoPrefix;
						break;
						// NoPrefix - means an ampersand (&) is drawn as any other characters 
						// and the letter that follows is not underlined. By default, 
						// the ampersand character does not appear and the character that follows 
						// it is underlined.
						// This is different from the HidePrefix flag.
				}
			}
			else
			{
				// Because the alignment switches are skipped here, a null StringFormat also ends
				// up left- and top-aligned.
				output |= TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak; //Those are the default settings in GDI+
			}

            // NoPadding comes from the caller's flags, not from the StringFormat, so it is applied
            // even when stringFormat is null.
            if ( ( drawStringFlags & GdiDrawStringFlags.NoPadding ) == GdiDrawStringFlags.NoPadding )
            {
                output |= TextFormatFlags.NoPadding;
            }

			// For example, Alignment Far, LineAlignment Center, no format flags, Trimming
			// EllipsisCharacter and HotkeyPrefix None give PreserveGraphicsClipping |
			// PreserveGraphicsTranslateTransform | Right | VerticalCenter | WordBreak |
			// EndEllipsis | NoPrefix.
			return output;
		}

        #region GDI+ 2.0 Code

        
        /// <summary>
        /// Extracts the draw string flags from the owner's control.
        /// </summary>
        /// <param name="owner">Provides information about this value</param>
        /// <returns>The draw string flags</returns>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags( IValueListOwner owner )
        {
            // A null owner becomes a null control, which later resolves to
            // GdiDrawStringFlags.None.
            return DrawUtility.GetGdiDrawStringFlags( owner != null ? owner.Control : null );
        }

        /// <summary>
        /// This is the same as GetGdiDrawStringFlags( Control )
        /// </summary>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags(Control ctrl)
        {		
            // If this control implements IUltraControlElement then
            // use its MainUIElement for the textRenderMode
            //
            IUltraControlElement iElem = ctrl as IUltraControlElement;
            // A control that does not implement IUltraControlElement yields a null element, and
            // the UIElement overload returns None for that.
            return DrawUtility.GetGdiDrawStringFlags( iElem != null ? iElem.MainUIElement : null );
        }


        /// <summary>
        /// This is the same as GetGdiDrawStringFlags( UIElement )
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UltraControlBase ultraControl)
        {
            // The `as` cast gives null for anything that is not a Control, and that ends as None
            // through the Control overload.
            return DrawUtility.GetGdiDrawStringFlags( ultraControl as Control );
        }


        /// <summary>
        /// This is the same as GetGdiDrawStringFlags( UIElement )
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags(UltraComponentBase ultraComponent )
        {
            // A component never counts as printing. Only an UltraComponentControlManagerBase
            // provides a rendering mode; any other component uses Default, so at most the GDI or
            // GDIPlus bit can be set.
            return DrawUtility.GetGdiDrawStringFlags( false, ultraComponent is UltraComponentControlManagerBase ? ((UltraComponentControlManagerBase)ultraComponent).TextRenderingMode : TextRenderingMode.Default ); 
        }


        /// <summary>
        /// This is the same as GetGdiDrawStringFlags( UIElement )
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags( EmbeddableUIElementBase editorElem )
        {			
            // Call static helper with embeddable editors owner and ownerContext properties
            //
            return DrawUtility.GetGdiDrawStringFlags( editorElem != null ? editorElem.Owner : null, editorElem != null ? editorElem.OwnerContext : null ); 
        }

        /// <summary>
        /// GetGdiDrawStringFlags
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags( EmbeddableEditorOwnerBase owner, object ownerContext )
        {							
            // With a null owner, these defaults (not printing, Default mode) produce
            // GdiDrawStringFlags.None.
            bool isPrinting = false;
            TextRenderingMode textRenderingMode = TextRenderingMode.Default;

            if( owner != null )
            {
                // Both queries take the same ownerContext, so printing state and rendering mode
                // are read for the same owned item.
                isPrinting = owner.IsPrinting( ownerContext );
                textRenderingMode = owner.GetTextRenderingMode( ownerContext );
            }

            return DrawUtility.GetGdiDrawStringFlags( isPrinting, textRenderingMode );
        }







        /// <summary>
        /// Returns the draw string flags for the specified element.
        /// </summary>
        public static GdiDrawStringFlags GetGdiDrawStringFlags( UIElement elem )
        {
            // An enclosing embeddable editor takes priority: its owner's printing state and
            // rendering mode are used instead of the control element's.
            EmbeddableUIElementBase editorElement = elem != null ? elem.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase : null;
					
            if ( editorElement != null )
                return DrawUtility.GetGdiDrawStringFlags( editorElement );
            
            ControlUIElementBase contolElem = elem != null ? elem.ControlElement : null;

            // An element with no control element, or a null elem, gives no flags at all.
            if ( contolElem == null )
                return GdiDrawStringFlags.None;

            return DrawUtility.GetGdiDrawStringFlags( contolElem.IsPrint, contolElem.TextRenderingMode ); 
        }


        /// <summary>
        /// Combines two independent inputs. For example, isPrint true with TextRenderingMode.GDI
        /// gives IsPrinting | GDI, and isPrint false with Default gives None. Any mode other than
        /// GDIPlus or GDI adds no rendering bit.
        /// </summary>
        internal static GdiDrawStringFlags GetGdiDrawStringFlags( bool isPrint, TextRenderingMode textRenderingMode )
        {			
            GdiDrawStringFlags drawStringFlags = GdiDrawStringFlags.None;

            if ( isPrint )
            {
                drawStringFlags |= GdiDrawStringFlags.IsPrinting;
            }

            if ( TextRenderingMode.GDIPlus == textRenderingMode )
            {
                drawStringFlags |= GdiDrawStringFlags.GDIPlus;
            }
            else if ( TextRenderingMode.GDI == textRenderingMode )
            {
                drawStringFlags |=  GdiDrawStringFlags.GDI;
            }

            return drawStringFlags;
        }


        /// <summary>
        /// Splits the image into a 3x3 grid using the margins. The corner cells are copied at their
        /// own pixel size, the edge cells stretch along one axis and the center cell stretches
        /// along both to fill destRect. A null image draws nothing.
        /// </summary>
        private static void DrawImage( System.Drawing.Graphics g, System.Drawing.Image image, System.Drawing.Rectangle destRect, System.Drawing.Imaging.ImageAttributes imgAttributes, ImageBackgroundStretchMargins margins )
        {
            if ( image == null )
                return;

            int leftSpecialWidth = margins.Left;
            int topSpecialHeight = margins.Top;
            // A nonzero right or bottom margin is widened by one pixel. A zero margin stays zero
            // so that edge gets no fixed strip.
            int rightSpecialWidth = margins.Right == 0 ? 0 : margins.Right + 1;
            int bottomSpecialHeight = margins.Bottom == 0 ? 0 : margins.Bottom + 1;

            System.Drawing.Size imageSize = image.Size;

            // if the left and right margins exceed the imageWidith adujst them
            //
            int totalSpecialWidth = leftSpecialWidth + rightSpecialWidth;

            // When the fixed strips would use the whole image width, they are split in proportion
            // to the left share, with one pixel reserved. For example, width 20, Left 8 and Right
            // 12 (13 after widening) give 21 >= 20, ratio 8/21, left (int)7.6 = 7 and right 20 - 7
            // - 1 = 12.
            if ( totalSpecialWidth >= imageSize.Width )
            {
                double ratio = (double)leftSpecialWidth / (double)totalSpecialWidth;

                leftSpecialWidth = (int) ( imageSize.Width * ratio );

                rightSpecialWidth = imageSize.Width - leftSpecialWidth - 1;
            }

            // if the top and bottom margins exceed the imageHeight adujst them
            //
            int totalSpecialHeight = topSpecialHeight + bottomSpecialHeight;

            // Same proportional split as the width case, applied to the top and bottom strips
            // against the image height.
            if ( totalSpecialHeight >= imageSize.Height )
            {
                double ratio = (double)topSpecialHeight / (double)totalSpecialHeight;

                topSpecialHeight = (int) ( imageSize.Height * ratio );

                bottomSpecialHeight = imageSize.Height - topSpecialHeight - 1;
            }

            // if the destination is smaller than the specialWidths adjust it
            //
            if ( leftSpecialWidth + rightSpecialWidth > destRect.Width )
            {
                leftSpecialWidth = destRect.Width / 2;
                rightSpecialWidth = destRect.Width - leftSpecialWidth;
            }

            if ( topSpecialHeight + bottomSpecialHeight > destRect.Height )
            {
                topSpecialHeight = destRect.Height / 2;
                bottomSpecialHeight = destRect.Height - topSpecialHeight;
            }

            // The middle sizes are what remains after the fixed strips, in the image and in the
            // destination, and they set the stretch ratio of the center row and column.
            int middleImageWidth = imageSize.Width - (leftSpecialWidth + rightSpecialWidth);
            int middleImageHeight = imageSize.Height - (topSpecialHeight + bottomSpecialHeight);

            int middleDestWidth = destRect.Width - (leftSpecialWidth + rightSpecialWidth);
            int middleDestHeight = destRect.Height - (topSpecialHeight + bottomSpecialHeight);

            System.Drawing.Rectangle imageRect = System.Drawing.Rectangle.Empty;
            System.Drawing.Rectangle destSubRect = System.Drawing.Rectangle.Empty;

            // The cells are visited row by row, left to right. Several cases place their rectangle
            // from the Right, Bottom or Top of the previous case's imageRect and destSubRect, so
            // the case order must not change.
            for ( int i = 0; i < 9; i++ )
            {
                switch ( i )
                {
                    case 0:
                        {
                            imageRect = new System.Drawing.Rectangle( 0, 0, leftSpecialWidth, topSpecialHeight );
                            destSubRect = new System.Drawing.Rectangle( destRect.X, destRect.Y, leftSpecialWidth, topSpecialHeight );
                        }

                        break;

                    case 1:
                        {
                            imageRect = new System.Drawing.Rectangle( leftSpecialWidth, 0, middleImageWidth, topSpecialHeight );
                            // destSubRect.Right still holds cell 0's edge here, which is
                            // destRect.X + leftSpecialWidth.
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right, destRect.Y, middleDestWidth, topSpecialHeight );
                        }
                        break;

                    case 2:
                        {
                            imageRect = new System.Drawing.Rectangle( imageRect.Right, 0, rightSpecialWidth, topSpecialHeight );
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right, destRect.Y, rightSpecialWidth, topSpecialHeight );
                        }
                        break;

                    case 3:
                        {
                            imageRect = new System.Drawing.Rectangle( 0, topSpecialHeight, leftSpecialWidth, middleImageHeight );
                            destSubRect = new System.Drawing.Rectangle( destRect.X, destRect.Y + topSpecialHeight, leftSpecialWidth, middleDestHeight );
                        }
                        break;

                    case 4:
                        {
                            imageRect = new System.Drawing.Rectangle( leftSpecialWidth, topSpecialHeight, middleImageWidth, middleImageHeight );
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right,  destRect.Y + topSpecialHeight, middleDestWidth, middleDestHeight );
                        }
                        break;

                    case 5:
                        {
                            imageRect = new System.Drawing.Rectangle( imageRect.Right, topSpecialHeight, rightSpecialWidth, middleImageHeight );
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right, destRect.Y + topSpecialHeight, rightSpecialWidth, middleDestHeight );
                        }
                        break;

                    case 6:
                        {
                            // imageRect.Bottom is the bottom of cell 5, which is topSpecialHeight
                            // + middleImageHeight, and destSubRect.Bottom is the matching
                            // destination row.
                            imageRect = new System.Drawing.Rectangle( 0, imageRect.Bottom, leftSpecialWidth, bottomSpecialHeight );
                            destSubRect = new System.Drawing.Rectangle( destRect.X, destSubRect.Bottom, leftSpecialWidth, bottomSpecialHeight );
                        }
                        break;

                    case 7:
                        {
                            imageRect = new System.Drawing.Rectangle( leftSpecialWidth, imageRect.Top, middleImageWidth, bottomSpecialHeight );
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right, destSubRect.Top, middleDestWidth, bottomSpecialHeight );
                        }
                        break;
                    case 8:
                        {
                            imageRect = new System.Drawing.Rectangle( imageRect.Right, imageRect.Top, rightSpecialWidth, bottomSpecialHeight );
                            destSubRect = new System.Drawing.Rectangle( destSubRect.Right, destSubRect.Top, rightSpecialWidth, bottomSpecialHeight );
                        }
                        break;
                }

                // Cells with no area are skipped. With all margins zero, only cell 4 has area, so
                // the whole image is simply stretched over destRect.
                if ( imageRect.Width > 0 && imageRect.Height > 0 && destSubRect.Width > 0 && destSubRect.Height > 0 )
                {
                    g.DrawImage( image, destSubRect, imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height, System.Drawing.GraphicsUnit.Pixel, imgAttributes );
                }
            }
        }


        /// <summary>
        /// Draw a 1px rounded border based an integer sides parameter that indicates which sides to draw a border on.
        /// </summary>
        /// <param name="sides">Determines which sides to draw a border on.</param>
        /// <param name="pen">Indentifies the color of the lines being drawn.</param>
        public static void DrawRounded1Border( Graphics gr, Border3DSide sides, Pen pen, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, Corners roundedCorners, bool insetCorners)
        {		        
            // DrawLine includes both end points, so the width and height are reduced by one to
            // keep the right and bottom lines inside rect. A rect of (0, 0, 10, 5) puts the right
            // line at x 9 and the bottom line at y 4.
            System.Drawing.Rectangle rcRounded = rect;

            rcRounded.Width--;
            rcRounded.Height--;
        
            // A side is drawn only if it is requested in sides and the invalid rectangle reaches
            // that edge. The right and bottom checks allow one pixel of slack.
            bool bDrawLeft = ( invalidRect.Left <= rcRounded.Left && ( sides & Border3DSide.Left ) != 0 );
            bool bDrawTop = ( invalidRect.Top <= rcRounded.Top && ( sides & Border3DSide.Top ) != 0 );
            bool bDrawRight = ( invalidRect.Right >= rcRounded.Right - 1 && ( sides & Border3DSide.Right ) != 0 );
            bool bDrawBottom = ( invalidRect.Bottom >= rcRounded.Bottom-1 && ( sides & Border3DSide.Bottom ) != 0 );

        
            // Each rounded corner moves the nearby line ends in by one pixel, leaving the corner
            // pixel empty so the corner looks cut.
            int topLeft = ( roundedCorners & Corners.TopLeft ) == 0 ? 0 : 1;
            int topRight = ( roundedCorners & Corners.TopRight ) == 0 ? 0 : 1;
            int bottomLeft = ( roundedCorners & Corners.BottomLeft ) == 0 ? 0 : 1;
            int bottomRight = ( roundedCorners & Corners.BottomRight ) == 0 ? 0 : 1;
            // With insetCorners, the vertical lines lose one more pixel at each end. The
            // horizontal lines still reach the corner column, so a square corner stays closed.
            int insetMargin = insetCorners ? 1 : 0;

            if ( bDrawLeft )
            {
                gr.DrawLine( pen, rcRounded.Left, rcRounded.Bottom - (bottomLeft + insetMargin),   
                    rcRounded.Left, rcRounded.Top + (topLeft + insetMargin));
            }
        
            if ( bDrawTop )
            {
                gr.DrawLine( pen, rcRounded.Left + topLeft, rcRounded.Top,    
                    rcRounded.Right - topRight, rcRounded.Top);
            }
            
            if ( bDrawRight )
            {
                gr.DrawLine( pen, rcRounded.Right, rcRounded.Top + topRight + insetMargin,   
                    rcRounded.Right, rcRounded.Bottom - (bottomRight + insetMargin) );
            }
            
            if ( bDrawBottom )
            {
                gr.DrawLine( pen, rcRounded.Left + bottomLeft, rcRounded.Bottom,    
                                              rcRounded.Right - bottomRight, rcRounded.Bottom);
            }

            // if the corners are insetted then fill in the missing pixels
            //
            if ( insetCorners )
            {
                // Because | binds tighter than &&, this reads as "corner rounded and (left or top
                // drawn)", so the fill pixels appear if either adjacent side is drawn.
                if ( ((roundedCorners & Corners.TopLeft) != 0) && bDrawLeft | bDrawTop )
                {
                    // Draws a two-pixel step on the second row that joins the shortened vertical
                    // line to the horizontal line inside the cut corner.
                    gr.DrawLine( pen, rcRounded.Left, rcRounded.Top + 1, rcRounded.Left + 1, rcRounded.Top + 1 );
                }
            
                if ( ((roundedCorners & Corners.TopRight) != 0) && bDrawRight | bDrawTop )
                {
                    gr.DrawLine( pen, rcRounded.Right, rcRounded.Top + 1, rcRounded.Right - 1, rcRounded.Top + 1 );
                }
            
                if ( ((roundedCorners & Corners.BottomRight) != 0) && bDrawRight | bDrawBottom )
                {
                    gr.DrawLine( pen, rcRounded.Right, rcRounded.Bottom - 1, rcRounded.Right - 1, rcRounded.Bottom - 1 );
                }
            
                if ( ((roundedCorners & Corners.BottomLeft) != 0) && bDrawLeft | bDrawBottom )
                {
                    gr.DrawLine( pen, rcRounded.Left, rcRounded.Bottom - 1, rcRounded.Left + 1, rcRounded.Bottom - 1 );
                }

            }
        }

        /// <summary>
        /// Draws an etched rounded border in two passes. First a semi-transparent white copy is
        /// drawn one pixel down and to the right, then the gradient line is drawn at the original
        /// position, so where the two overlap the darker line wins.
        /// </summary>
        private static void DrawRoundedSmallEtchedBorder( System.Drawing.Graphics gr , Border3DSide sides, Color upperColor, Color lowerColor, Rectangle rect, Rectangle invalidRect )
        {
            Rectangle rcRounded = rect;

            // The one-pixel shrink leaves room for the offset highlight, so both passes stay
            // inside rect.
            rcRounded.Width -= 1;
            rcRounded.Height -= 1;

            // offset by one down and to the right
            rcRounded.Offset( 1, 1 );

            // create an object to lighten the background 
            using ( Pen highLight = new Pen( Color.FromArgb(121, 255, 255, 255) ) )
            {
                // Draw the light lines to the right and below an etched border line
                DrawRounded1Border(gr, sides, highLight, rcRounded, invalidRect, Corners.All, true);
            }

            // offset to the upper left hand corner
            rcRounded.Offset( -1, -1 );

            // create an object to darken the backgound upper or lower right
            using ( LinearGradientBrush lineBrush = new LinearGradientBrush( Rectangle.Inflate( rcRounded, 1, 1 ), upperColor, lowerColor, LinearGradientMode.Vertical ) )
            {
                // The gradient brush spans the shape grown by one pixel, so upperColor is at the
                // top line and lowerColor at the bottom line. The pen draws with that gradient.
                using ( Pen newPen = new Pen( lineBrush ) )
                {
                    // Draw the dark lines the the upper or lower left
                    DrawRounded1Border(gr, sides, newPen, rcRounded, invalidRect, Corners.All, true);
                }
            }
        }

        /// <summary>
        /// Draws straight sides that stop tempradius short of each corner, then closes each corner
        /// with an antialiased arc when both adjacent sides are drawn and the corner is rounded.
        /// Otherwise the corner is closed with short straight lines.
        /// </summary>
        private static void DrawRoundedBorderHelper(IDrawCache drawCache, Graphics gr, Border3DSide sides, Corners roundedCorners, Pen pen, DrawCache.PenType penType, Rectangle rect, Rectangle invalidRect, int radius )
        {
			// A negative radius is treated as zero, which gives plain square corners from the side
			// lines alone.
			if (radius < 0 )
				radius = 0;

			int halfwidth		= rect.Width / 2;
			int halfheight		= rect.Height / 2;

			// The radius is capped at half of the smaller dimension so arcs on opposite sides
			// cannot overlap. A 10x6 rect with radius 4 uses 3.
			int radiilimit		=  halfwidth < halfheight ? halfwidth : halfheight;
			int tempradius		= radius;

			if ( radius > radiilimit ) 
				tempradius	= radiilimit;

			Rectangle rcRounded = rect;

			// For a thick pen, the left and top edges move in by one pixel while the right and
			// bottom edges stay.
			if ( penType == DrawCache.PenType.Thick )
				rcRounded = Rectangle.FromLTRB( rect.Left+1, rect.Top+1, rect.Right, rect.Bottom );
			
			// The inclusive DrawLine end points require this one-pixel shrink so the right and
			// bottom lines fall inside the rectangle.
			rcRounded.Width --;
			rcRounded.Height --;
		
			// Same visibility test as DrawRounded1Border, with one pixel of slack on the right and
			// bottom.
			bool bDrawLeft = ( invalidRect.Left <= rcRounded.Left && ( sides & Border3DSide.Left ) != 0 );
			bool bDrawTop = ( invalidRect.Top <= rcRounded.Top && ( sides & Border3DSide.Top ) != 0 );
			bool bDrawRight = ( invalidRect.Right >= rcRounded.Right -1 && ( sides & Border3DSide.Right ) != 0 );
			bool bDrawBottom = ( invalidRect.Bottom >= rcRounded.Bottom-1 && ( sides & Border3DSide.Bottom ) != 0 );

			if ( bDrawLeft )
			{
				gr.DrawLine( pen, rcRounded.Left, rcRounded.Bottom-tempradius, rcRounded.Left, rcRounded.Top + tempradius );
			}

			if ( bDrawTop )
			{
				gr.DrawLine( pen, rcRounded.Left+tempradius, rcRounded.Top, rcRounded.Right-tempradius, rcRounded.Top );
			}

			if ( bDrawRight )
			{
				gr.DrawLine( pen, rcRounded.Right , rcRounded.Top + tempradius, rcRounded.Right, rcRounded.Bottom-tempradius );
			}

			if ( bDrawBottom )
			{
				gr.DrawLine( pen, rcRounded.Left + tempradius, rcRounded.Bottom, rcRounded.Right - tempradius, rcRounded.Bottom );
			}

			// With a zero radius the side lines already meet at the corners, so no arcs or patch
			// lines are needed.
			if ( tempradius > 0 )
			{
			
				// Draw rounded corners
				int dimensions = 2 * tempradius;
				// The caller's smoothing mode is saved so it can be restored after the antialiased
				// corners are drawn.
				SmoothingMode oldSmoothingMode = gr.SmoothingMode;
				gr.SmoothingMode = SmoothingMode.AntiAlias;
				// For thick pens, the arc size or position is adjusted by one pixel, and the
				// straight corner patches go one pixel past the corner to close the gap.
				int thickOffset = penType == DrawCache.PenType.Thick ? 1 : 0;

					// Top left
					if (bDrawLeft && bDrawTop && (roundedCorners & Corners.TopLeft) != 0)
					{
						// The arc runs from 180 to 270 degrees, the top-left quarter of a box of
						// side 2 * tempradius at the corner.
						gr.DrawArc( pen, rcRounded.Left, rcRounded.Top, dimensions-thickOffset, dimensions-thickOffset, 180, 90);
					}
					else
					{
						// For thick pens, antialiasing is turned off while the straight corner
						// patch is drawn and turned back on afterwards.
						if ( thickOffset > 0 )
							gr.SmoothingMode = oldSmoothingMode;

						if ( bDrawLeft )
							gr.DrawLine( pen, new Point(rcRounded.Left, rcRounded.Top), new Point(rcRounded.Left, rcRounded.Top + tempradius ) );
						if ( bDrawTop )
							gr.DrawLine( pen, new Point(rcRounded.Left - thickOffset, rcRounded.Top), new Point(rcRounded.Left +tempradius, rcRounded.Top));

						if ( thickOffset > 0 )
							gr.SmoothingMode = SmoothingMode.AntiAlias;
					}

					// Bottom right
					if (bDrawRight && bDrawBottom && (roundedCorners & Corners.BottomRight) != 0 )
					{
						// A sweep from 0 to 90 degrees draws the bottom-right quarter. Here the
						// thick offset moves the box up and left instead of shrinking it.
						gr.DrawArc( pen, rcRounded.Right - dimensions-thickOffset, rcRounded.Bottom - dimensions-thickOffset, dimensions, dimensions, 0, 90);
					}
					else
					{
						if ( thickOffset > 0 )
							gr.SmoothingMode = oldSmoothingMode;

						if ( bDrawRight )
							gr.DrawLine( pen, new Point(rcRounded.Right, rcRounded.Bottom - tempradius), new Point(rcRounded.Right, rcRounded.Bottom + thickOffset));
						if ( bDrawBottom )
							gr.DrawLine( pen, new Point(rcRounded.Right - tempradius, rcRounded.Bottom), new Point(rcRounded.Right + thickOffset, rcRounded.Bottom));

						if ( thickOffset > 0 )
							gr.SmoothingMode = SmoothingMode.AntiAlias;
					}
	
					// Top right
					if (bDrawTop && bDrawRight && (roundedCorners & Corners.TopRight) != 0 )
					{
						// Starting at 270 degrees, the sweep draws the top-right quarter.
						gr.DrawArc( pen, rcRounded.Right - dimensions - thickOffset, rcRounded.Top, dimensions, dimensions, 270, 90);
					}
					else
					{
						if ( thickOffset > 0 )
							gr.SmoothingMode = oldSmoothingMode;

						if ( bDrawRight )
							gr.DrawLine( pen, new Point(rcRounded.Right, rcRounded.Top), new Point(rcRounded.Right, rcRounded.Top + tempradius));
						if ( bDrawTop )
							gr.DrawLine( pen, new Point(rcRounded.Right-tempradius, rcRounded.Top), new Point(rcRounded.Right + thickOffset, rcRounded.Top));

						if ( thickOffset > 0 )
							gr.SmoothingMode = SmoothingMode.AntiAlias;
					}

					// Bottom left
					if (bDrawBottom && bDrawLeft && (roundedCorners & Corners.BottomLeft) != 0 )
					{
						// Starting at 90 degrees, the sweep draws the bottom-left quarter.
						gr.DrawArc( pen, rcRounded.Left, rcRounded.Bottom - dimensions - thickOffset, dimensions, dimensions, 90, 90);
					}
					else
					{
						if ( thickOffset > 0 )
							gr.SmoothingMode = oldSmoothingMode;

						if ( bDrawLeft )
							gr.DrawLine( pen, new Point(rcRounded.Left, rcRounded.Bottom - tempradius), new Point(rcRounded.Left, rcRounded.Bottom + thickOffset));
						if ( bDrawBottom )
							gr.DrawLine( pen, new Point(rcRounded.Left - thickOffset, rcRounded.Bottom), new Point(rcRounded.Left + tempradius, rcRounded.Bottom));
					}

				// Restore SmoothingMode.
				gr.SmoothingMode = oldSmoothingMode;
			}
        }

        #region CreateBorderArea
        /// <summary>
        /// Returns a Region object that is compatible with the indicated border style.
        /// </summary>
        /// <param name="borderRect">Bounds of border area.</param>
        /// <param name="borderStyle">Border style that determines the type of border area to create.</param>
        /// <returns>An area of indicated border style.</returns>
        /// <remarks>
        /// <p class="body">This method identifies the preferred border area for the indicated border style. 
        /// You can use this information to limit control drawing so that invalid operations do not occur within the border area.</p>
        /// </remarks>
        public static Region CreateBorderRegion(Rectangle borderRect, UIElementBorderStyle borderStyle )
        {
            // Equivalent to passing Corners.All, so every corner of a rounded style is rounded.
            return DrawUtility.CreateBorderRegion( borderRect, borderStyle, Corners.All );
        }

        /// <summary>
        /// Returns a Region object that is compatible with the indicated border style.
        /// </summary>
        /// <param name="borderRect">Bounds of border area.</param>
        /// <param name="borderStyle">Border style that determines the type of border area to create.</param>
        /// <param name="roundedCorners">Specifies the corners to be created. Note that corners not included will be square.</param>
        /// <returns>An area of indicated border style.</returns>
        /// <remarks>
        /// <p class="body">This method identifies the preferred border area for the indicated border style. 
        /// You can use this information to limit control drawing so that invalid operations do not occur within the border area.</p>
        /// </remarks>
        public static Region CreateBorderRegion(Rectangle borderRect, UIElementBorderStyle borderStyle, Corners roundedCorners )
        {			
            // Rounded3, Rounded4 and Rounded4Thick use radii 2, 3 and 4. Rounded1Etched ignores
            // roundedCorners. Any style without a case gets the full rectangle.
            switch ( borderStyle )
            {
                case UIElementBorderStyle.Rounded1:
                {
                    return CreateRoundedSmallRegion( borderRect, roundedCorners );
                }
                case UIElementBorderStyle.Rounded1Etched:
                {
                    return CreateRoundedSmallEtchedRegion( borderRect );
                }
                case UIElementBorderStyle.Rounded3:
                {
                    return CreateRoundedRegion( borderRect, 2, roundedCorners );
                }
                case UIElementBorderStyle.Rounded4:
                {
                    return CreateRoundedRegion( borderRect, 3, roundedCorners );
                }
                case UIElementBorderStyle.Rounded4Thick:
                {
                    return CreateRoundedRegion( borderRect, 4, roundedCorners );
                }
                default:
                {
                    return new Region(borderRect);
                }
            }
        }


        /// <summary>
        /// Returns true if the border style is a rounded style
        /// </summary>
        public static bool IsRoundedBorderStyle( UIElementBorderStyle borderStyle )
        {			
            // TwoColor and WindowsVista are listed with default and return false like any other
            // non-rounded style.
            switch ( borderStyle )
            {
                case UIElementBorderStyle.Rounded1:
                case UIElementBorderStyle.Rounded1Etched:
                case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.Rounded4Thick:
                case UIElementBorderStyle.Rounded3:
                {
                    return true;
                }
                case UIElementBorderStyle.TwoColor:
                case UIElementBorderStyle.WindowsVista:
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Creates a rounded region.
        /// </summary>
        /// <param name="rect">Origin rectangle.</param>
        /// <param name="radius">Radius of the arcs for coredners.</param>
        public static Region CreateRoundedRegion( Rectangle rect, int radius )
        {
            // Rounds all four corners with the given radius.
            return DrawUtility.CreateRoundedRegion( rect, radius, Corners.All );
        }

        /// <summary>
        /// Creates a rounded region.
        /// </summary>
        /// <param name="rect">Origin rectangle.</param>
        /// <param name="radius">Radius of the arcs for coredners.</param>
        /// <param name="roundedCorners">Specifies the corners to be created. Note that corners not included will be square.</param>
        public static Region CreateRoundedRegion( Rectangle rect, int radius, Corners roundedCorners)
        {
            // The base shape is a cross: one band narrowed by radius on the left and right, and
            // one shortened by radius at the top and bottom. Each corner then adds a circle if
            // rounded, or a radius-sized square if not, to fill the notch the cross leaves.
            Rectangle recRectangle = rect;

            recRectangle.Inflate(-radius,0);


            Region region = new Region(recRectangle);

            Rectangle recRectangle2 = rect;

            recRectangle2.Inflate(0,-radius); 

            region.Union (recRectangle2);
        
            int dimensions = radius * 2;
            Size size = new Size(dimensions,dimensions);

            bool bTopLeft = (roundedCorners & Corners.TopLeft) == Corners.TopLeft;
            bool bBottomLeft = (roundedCorners & Corners.BottomLeft) == Corners.BottomLeft;
            bool bTopRight = (roundedCorners & Corners.TopRight) == Corners.TopRight;
            bool bBottomRight = (roundedCorners & Corners.BottomRight) == Corners.BottomRight;

            // top left
            using ( GraphicsPath roundedPath = new GraphicsPath() )
            {
                if ( bTopLeft )
                    roundedPath.AddEllipse(new Rectangle(rect.Location, size));
                else
                    roundedPath.AddRectangle( new Rectangle( rect.Left, rect.Top, radius, radius ) );
			
                region.Union (roundedPath);
            }

            // top right
            using ( GraphicsPath roundedPath = new GraphicsPath() )
            {
                if ( bTopRight )
                    roundedPath.AddEllipse(new Rectangle(new Point(rect.Right-dimensions - 1, rect.Y), size));
                else
                    roundedPath.AddRectangle( new Rectangle( rect.Right - radius, rect.Top, radius, radius ) );
			
                region.Union (roundedPath);
            }

            // bottom right
            using ( GraphicsPath roundedPath = new GraphicsPath() )
            {
                if ( bBottomRight )
                    roundedPath.AddEllipse(new Rectangle(new Point(rect.Right - dimensions - 1, rect.Bottom - dimensions - 1), size));
                else
                    roundedPath.AddRectangle( new Rectangle( rect.Right - radius, rect.Bottom - radius, radius, radius ) );
			
                region.Union (roundedPath);
            }

            // bottom left
            using ( GraphicsPath roundedPath = new GraphicsPath() )
            {
                if ( bBottomLeft )
                    roundedPath.AddEllipse(new Rectangle(new Point(rect.X, rect.Bottom - dimensions - 1), size));
                else
                    roundedPath.AddRectangle( new Rectangle( rect.Left, rect.Bottom - radius, radius, radius ) );
			
                region.Union (roundedPath);
            }

            return region;
        }


        /// <summary>
        /// Every corner gets the one-pixel notch.
        /// </summary>
        private static Region CreateRoundedSmallRegion( Rectangle rect )
        {
            return DrawUtility.CreateRoundedSmallRegion(rect,  Corners.All);
        }

        /// <summary>
        /// Makes the one-pixel-notch shape from two rectangles, one narrowed at the sides and one
        /// shortened at the top and bottom. The union leaves out only pixels where both offsets
        /// apply. With TopLeft alone, only pixel (X, Y) is removed. With TopLeft and BottomRight,
        /// every side has an offset, so all four corner pixels are removed.
        /// </summary>
        private static Region CreateRoundedSmallRegion( Rectangle rect, Corners roundedCorners)
        {
            bool bTopLeft = (roundedCorners & Corners.TopLeft) == Corners.TopLeft;
            bool bBottomLeft = (roundedCorners & Corners.BottomLeft) == Corners.BottomLeft;
            bool bTopRight = (roundedCorners & Corners.TopRight) == Corners.TopRight;
            bool bBottomRight = (roundedCorners & Corners.BottomRight) == Corners.BottomRight;

            int leftOffset   = bTopLeft  || bBottomLeft  ? 1 : 0;
            int rightOffset  = bTopRight || bBottomRight ? 1 : 0;
            int totalWidthOffset = leftOffset + rightOffset;

            Rectangle rectWidth = new Rectangle( rect.X + leftOffset, rect.Y, rect.Width - totalWidthOffset, rect.Height);

            int topOffset    = bTopLeft  || bTopRight    ? 1 : 0;
            int bottomOffset = bBottomLeft || bBottomRight ? 1 : 0;
            int totalHeightOffset = topOffset + bottomOffset;

            Rectangle rectHeight = new Rectangle( rect.X, rect.Y + topOffset, rect.Width, rect.Height - totalHeightOffset);

            Region region = new Region( rectWidth );
            region.Union (rectHeight);
        
            return region;
        }

        /// <summary>
        /// Unions a 9x7-style notched shape (rect shrunk by one in each direction, corner pixels
        /// cut) with the same shape moved one pixel right and down. This matches the border and its
        /// offset highlight in DrawRoundedSmallEtchedBorder. For rect (0, 0, 10, 8), the four
        /// rectangles are (1,0,7,7), (2,1,7,7), (0,1,9,5) and (1,2,9,5).
        /// </summary>
        private static Region CreateRoundedSmallEtchedRegion( Rectangle rect )
        {
            Rectangle recRectangle = rect;
            recRectangle.X ++;
            recRectangle.Width -= 3;
            recRectangle.Height -= 1;

            Region region = new Region( recRectangle );

            Rectangle recRectangle2 = rect;

            // This is the first rectangle moved by (1, 1).
            recRectangle2.X +=2; 
            recRectangle2.Width -= 3;
            recRectangle2.Y += 1;
            recRectangle2.Height -= 1;

            region.Union (recRectangle2);

            Rectangle recRectangle3 = rect;

            recRectangle3.Width -= 1;
            recRectangle3.Y += 1;
            recRectangle3.Height -= 3;

            region.Union (recRectangle3);
        
            // This is the third rectangle moved by (1, 1), so the second pair repeats the first
            // pair one pixel down and to the right.
            Rectangle recRectangle4 = rect;

            recRectangle4.X++;
            recRectangle4.Width -= 1;
            recRectangle4.Y += 2;
            recRectangle4.Height -= 3;

            region.Union (recRectangle4);

            return region;
        }

        #endregion // CreateBorderArea
        #endregion
    }
}
