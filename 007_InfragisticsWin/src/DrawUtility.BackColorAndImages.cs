using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.Drawing.Imaging;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Utility for drawing border and background, handling alignments etc.
	/// </summary>
	public partial class DrawUtility
	{
        /// <summary>
        /// Returns an appropriate button style given the specified button style and ambient settings.
        /// </summary>
        /// <param name="buttonStyle"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, UIElement element )
        {
            if (element == null)
                return buttonStyle;
            ControlUIElementBase controlElement = element.ControlElement;
            if (controlElement == null)
                return buttonStyle;
            // Printing is treated like flat mode, so printed output always uses the flat mapping.
            return AdjustedButtonStyle(buttonStyle, controlElement.IsPrint || controlElement.UltraControl.IsFlatMode);
        }

        /// <summary>
        /// Returns an appropriate button style given the specified button style and the specified flat ambient setting.
        /// </summary>
        /// <param name="buttonStyle"></param>
        /// <param name="flat"></param>
        /// <returns></returns>
        public static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, bool flat )
        {
            // Styles are changed only in flat mode. Otherwise the given style is returned
            // unchanged.
            if (!flat)
                return buttonStyle;

            switch (buttonStyle)
            {
                case UIElementButtonStyle.Default:
                case UIElementButtonStyle.Button:
                case UIElementButtonStyle.ButtonSoft:
                case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:					
                    // Raised and 3D styles become Flat, and styles that are already flat or
                    // soft-popup become borderless. Themed and borderless styles, and any unlisted
                    // value, are kept as given.
                    return UIElementButtonStyle.Flat;
                case UIElementButtonStyle.Flat:
                case UIElementButtonStyle.PopupSoft:
                case UIElementButtonStyle.PopupBorderless:
                    return UIElementButtonStyle.FlatBorderless;
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2010ScrollbarButton:
                case UIElementButtonStyle.Office2013Button:
                case UIElementButtonStyle.Office2013ScrollbarButton:
                case UIElementButtonStyle.Windows8Button:
                default:				// keep the same button style
                    return buttonStyle;
            }
        }

        /// <summary>
        /// Adjust alignment of the specified inner rectangle inside the outer rectangle depending in the horizontal alignment.
        /// </summary>
        /// <param name="hAlign">Horizontal alignment.</param>
        /// <param name="innerRect">The inner rectangle to be aligned.</param>
        /// <param name="outerRect">The inner rectangle is to be aligned inside this outer rectangle.</param>
        public static void AdjustHAlign( HAlign hAlign, ref Rectangle innerRect, Rectangle outerRect )
        {
			switch (hAlign)
			{
				case HAlign.Left:
				default:
					innerRect.X = outerRect.X;
					break;
				case HAlign.Center:
                // Integer division truncates, so an odd leftover width leaves the extra pixel on
                // the right. A wider inner rect gets an X left of outerRect.Left.
                innerRect.X = outerRect.Left + ((outerRect.Width - innerRect.Width) / 2);
					break;
				case HAlign.Right:
                    innerRect.X = outerRect.Right - innerRect.Width;
					break;
			}
        }

        #region AdjustHAlign
        /// <summary>
        /// Adjust alignment of the specified inner rectangle inside the outer rectangle depending in the horizontal alignment.
        /// </summary>
        /// <param name="hAlign">Horizontal alignment.</param>
        /// <param name="innerRect">The inner rectangle to be aligned.</param>
        /// <param name="outerRect">The inner rectangle is to be aligned inside this outer rectangle.</param>
        public static void AdjustHAlign(HAlign hAlign, ref RectangleF innerRect, RectangleF outerRect)
        {
			switch (hAlign)
			{
				case HAlign.Left:
				default:
					innerRect.X = outerRect.X;
					break;
				case HAlign.Center:
					innerRect.X = outerRect.Left + ((outerRect.Width - innerRect.Width) / 2);
					break;
				case HAlign.Right:
					innerRect.X = outerRect.Right - innerRect.Width;
					break;
			}
        }
        #endregion //AdjustHAlign

        /// <summary>
        /// Adjust alignment of the specified inner rectangle inside the outer rectangle depending in the vertical alignment.
        /// </summary>
        /// <param name="vAlign">Vertical alignment.</param>
        /// <param name="innerRect">The inner rectangle to be aligned.</param>
        /// <param name="outerRect">The inner rectangle is to be aligned inside this outer rectangle.</param>
        public static void AdjustVAlign( VAlign vAlign, ref Rectangle innerRect, Rectangle outerRect )
        {
			switch (vAlign)
			{
				case VAlign.Top:
				default:
					innerRect.Y = outerRect.Y;
					break;
				case VAlign.Middle:
                // Integer division rounds the middle position down. A taller inner rect starts
                // above outerRect.Y.
                innerRect.Y = outerRect.Y + ((outerRect.Height - innerRect.Height) / 2);
					break;
				case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - innerRect.Height;
					break;
			}
        }

        #region AdjustVAlign
        /// <summary>
        /// Adjust alignment of the specified inner rectangle inside the outer rectangle depending in the vertical alignment.
        /// </summary>
        /// <param name="vAlign">Vertical alignment.</param>
        /// <param name="innerRect">The inner rectangle to be aligned.</param>
        /// <param name="outerRect">The inner rectangle is to be aligned inside this outer rectangle.</param>
		public static void AdjustVAlign( VAlign vAlign, ref RectangleF innerRect, RectangleF outerRect )
		{
			switch (vAlign)
			{
				case VAlign.Top:
				default:
					innerRect.Y = outerRect.Y;
					break;
				case VAlign.Middle:
					innerRect.Y = outerRect.Y + ((outerRect.Height - innerRect.Height) / 2);
					break;
				case VAlign.Bottom:
					innerRect.Y = outerRect.Bottom - innerRect.Height;
					break;
			}
		}
		#endregion //AdjustVAlign

		/// <summary>
		/// Draws the background color using the background alpha color and draws background gradient or background image over it.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="graphics">Graphics object.</param>
		/// <param name="appearanceData">Markup style.</param>
		/// <param name="rect">Rectangle to draw</param>
		/// <param name="invalidRect">Invalidated rectangle.</param>
		/// <param name="enabled">true if enabled, false otherwise.</param>
		public static void DrawBackColor( Control control, System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled )
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, 
				enabled, null, AlphaBlendMode.Disabled, null, false );
		}

		// Overload using the old signature, without the Control parameter
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ObsoleteAttribute("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.", false)]
		public static void DrawBackColor( System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled )
		{
			DrawUtility.DrawBackColor( null, graphics, ref appearanceData, rect, invalidRect, 
				enabled, null, AlphaBlendMode.Disabled, null, false );
		}

		/// <summary>
		/// Draws the background color using the background alpha color and draws background gradient or background image over it.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="graphics">Graphics object.</param>
		/// <param name="appearanceData">Markup style.</param>
		/// <param name="rect">Rectangle to draw</param>
		/// <param name="invalidRect">Invalidated rectangle.</param>
		/// <param name="enabled">true if enabled, false otherwise.</param>
		/// <param name="alphaBlendMode">Drawing context.</param>
		/// <param name="mirrorBackground">true to mirror the gradient.</param>
		public static void DrawBackColor( Control control, Graphics graphics, 
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode, bool mirrorBackground = false)
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, 
                enabled, null, alphaBlendMode, null, mirrorBackground );
        }

        // Overload using the old signature, without the Control parameter
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ObsoleteAttribute("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.", false)]
		public static void DrawBackColor( Graphics graphics, 
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode )
		{
			DrawUtility.DrawBackColor( null, graphics, ref appearanceData, rect, invalidRect, 
				enabled, null, alphaBlendMode, null, false );
        }

        /// <summary>
		/// Draws the background color using the background alpha color, background gradient, background hatch or background image.
		/// </summary>
        /// <param name="control"></param>
		/// <param name="graphics">Graphics object.</param>
		/// <param name="appearanceData">Markup style.</param>
		/// <param name="rect">Rectangle to draw</param>
		/// <param name="invalidRect">Invalidated rectangle.</param>
		/// <param name="enabled">true if enabled, false otherwise.</param>
		/// <param name="alphaBlendMode">Drawing context.</param>
		/// <param name="colorRenderMode">Dictates if we are color, black and white or monochrome</param>
		public static void DrawBackColor( Control control, System.Drawing.Graphics graphics, 
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode )
        {
            // The temporary draw cache is disposed here, but it does not dispose the graphics.
            using (TempDrawCache tempDrawCache = new TempDrawCache(graphics, colorRenderMode))
            {
                // The temporary cache is used only for the duration of this call. Its brushes are
                // released when it is disposed, and the graphics object itself is not disposed.
                DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, tempDrawCache, alphaBlendMode, null);
            }
		}

		/// <summary>
		/// Fills the specified rect with background color, gradient, hatch or image.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="graphics">Graphics object</param>
		/// <param name="appearanceData">Appearance data.</param>
		/// <param name="rect">Rectangle to draw</param>
		/// <param name="invalidRect">Invalidated rectangle.</param>
		/// <param name="enabled">Determines wether to draw the background color if in Disabled state.</param>
		/// <param name="alphaBlendMode">Alpha drawing mode.</param>
        /// <param name="colorRenderMode">Dictates if we are color, black and white or monochrome</param>
		/// <param name="blend">Blend applied to a linear gradient.</param>
		public static void DrawBackColor( Control control, System.Drawing.Graphics graphics, 
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode, Blend blend ) 
		{
            using ( TempDrawCache tempDrawCache = new TempDrawCache( graphics, colorRenderMode ) )
            {
                DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, 
                    enabled, tempDrawCache, alphaBlendMode, blend );
            }
        }

		#region DrawBackColor

		
		/// <summary>
		/// Fills the specified rect with background color, gradient, hatch or image.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="graphics">Graphics object</param>
		/// <param name="appearanceData">Appearance data.</param>
		/// <param name="rect">Rectangle to draw</param>
		/// <param name="invalidRect">Invalidated rectangle.</param>
		/// <param name="enabled">Determines wether to draw the background color if in Disabled state.</param>
		/// <param name="drawCache">Specifies if we need to redraw the backcolor always or if we can cache and reuse it.</param>
		/// <param name="alphaBlendMode">Alpha drawing mode.</param>
		/// <param name="blend">Blend applied to a linear gradient.</param>
        /// <param name="mirrorBackground"></param>
		internal static void DrawBackColor(Control control, System.Drawing.Graphics graphics, 
			ref AppearanceData appearanceData, Rectangle rect, 
			Rectangle invalidRect, bool enabled, IDrawCache drawCache, AlphaBlendMode alphaBlendMode, Blend blend, bool mirrorBackground = false) 
        {
			// graphics is the only argument checked here. control and drawCache may be null, and a
			// null drawCache means brushes are created and disposed by this call.
			if (graphics == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_9"));

			Color					gradientStart;
			Color					gradientEnd; 
			GradientStyle			gradientStyle;
			bool					tempGradientStart;
            
			GetColorsForDrawBackColor( appearanceData, enabled, alphaBlendMode, 
				out gradientStart, out gradientEnd, out gradientStyle, out tempGradientStart );

			// Only three paths exist: gradient, then hatch, then solid. A hatch is considered only
			// when no gradient applies, and a solid fill is used only when neither applies.
			bool doGradient = IsGradientDrawing( gradientStyle, gradientStart, gradientEnd, tempGradientStart );

			if ( !doGradient )
			{
				BackHatchStyle backHatchStyle = appearanceData.BackHatchStyle;

				bool doHatch				 = IsHatchDrawing( backHatchStyle, 
												gradientStart, gradientEnd, tempGradientStart );
											
				if ( !doHatch )
				{
					Brush g_Solidbrush    = GetSolidBrush( graphics, drawCache,gradientStart );

					if (g_Solidbrush != null)
					{
						// The solid fill covers only the part of rect that needs repainting. If
						// the two rectangles don't overlap, Intersect gives an empty rectangle and
						// nothing visible is painted.
						Rectangle toFill = Rectangle.Intersect( rect, invalidRect );
						DrawCache dc = drawCache as DrawCache;
						if ( dc != null && dc.IsPrint )
						{
							// When printing, the fill is shifted up and left by half a pixel so
							// GDI+ covers the same device pixels as the integer fill does on
							// screen. Width and height stay the same.
							RectangleF printRect = new RectangleF( toFill.X - 0.5f, toFill.Y - 0.5f, toFill.Width, toFill.Height );
							graphics.FillRectangle( g_Solidbrush, printRect );
						}
						else
							graphics.FillRectangle( g_Solidbrush, toFill ); 
						// A brush that comes from a draw cache belongs to that cache and must not
						// be disposed here. Only a brush created without a cache is owned by this
						// call.
						if (drawCache == null)
						{
							g_Solidbrush.Dispose();					
							g_Solidbrush = null;
						}
					}

					return;
				}

				// If the brush creation failed, nothing is drawn.
				//
				HatchBrush hatchBrush = GetHatchBrush( graphics, ref appearanceData, 
					drawCache, gradientStart, gradientEnd );

				if ( hatchBrush != null )
				{
                    // Make sure the RenderingOrigin is set to be the upper left hand corner of the App Area, Work Area, Sibling or Element
                    // this way the HatchBrushes will always look consistent
                    Point previousREnderingORigin = graphics.RenderingOrigin;
                    // The hatch pattern is anchored at the origin chosen by the gradient alignment
                    // rather than at each element's own corner, so neighbouring elements share one
                    // continuous pattern. The previous origin is restored in the finally block, so
                    // callers never see the change even if the fill throws.
                    Point newRenderingOrigin = GetRenderingOrigin(control, appearanceData.BackGradientAlignment, rect, previousREnderingORigin);
                    graphics.RenderingOrigin = newRenderingOrigin;

                    try
                    {
                        graphics.FillRectangle(hatchBrush, Rectangle.Intersect(rect, invalidRect));
                    }
                    finally
                    {
                        // Restore the renderingOrigin on the graphics object.
                        graphics.RenderingOrigin = previousREnderingORigin;
                    }  
					
					// Dispose the brush when the cache is not used
					//
					if ( drawCache == null )
						hatchBrush.Dispose( );
				}

				return;
			}
			
            // Mirroring swaps the gradient before the alignment rect and colors are resolved, so
            // everything after this point works with the mirrored values.
            if (mirrorBackground)
                MirrorGradient(ref gradientStyle, ref gradientStart, ref gradientEnd);

            // The Control is used to get the proper gradient alignment rect. 
            GetImageBackgroundRect(control, appearanceData.BackGradientAlignment,
                ref rect);

			ResolveGradientColors( graphics, drawCache, ref gradientStart, ref gradientEnd );

			Brush   g_startBrush, g_endBrush;
			Rectangle renderRect, renderRect2;

			g_startBrush = null;
			g_endBrush = null;
			renderRect		= rect;
			renderRect2 = Rectangle.Empty;

			GraphicsPath path = null;

			// If a Vista glass gradient is drawn, we fill the first time and 
			// then adjust the start and end colors and loop back to fill the overlay. 
			bool repeatGradient = false;	
			// The loop body runs once for an ordinary gradient. PrepareForVistaGlassOverlay is
			// only reached when GetGradientBrushes set repeatGradient, and it may change the
			// colors and style for a second pass that is drawn over the first.
			do
			{
                try
                {
                    // When this returns false there is nothing to fill. The finally block still
                    // disposes any brushes or path created before the return.
                    bool doFill = GetGradientBrushes(ref rect, ref gradientStart, ref gradientEnd,
                        gradientStyle, ref g_startBrush, ref g_endBrush,
                        ref renderRect, ref renderRect2, ref path, ref repeatGradient);

                    // A caller's Blend is applied only to a linear gradient brush. Other brush
                    // types ignore it.
                    if ( blend != null && g_startBrush is LinearGradientBrush)
                        ( (LinearGradientBrush)g_startBrush ).Blend = blend;

                    if (!doFill)
                        return;

                    // renderRect and renderRect2 are clipped to the invalid area before filling.
                    // An empty intersection skips the FillRectangle call, since that area needs no
                    // repaint.
                    renderRect.Intersect(invalidRect);
                    if (!renderRect.IsEmpty)
                        graphics.FillRectangle(g_startBrush, renderRect);

                    if (g_endBrush != null)
                    {
                        renderRect2.Intersect(invalidRect);
                        if (!renderRect2.IsEmpty)
                            graphics.FillRectangle(g_endBrush, renderRect2);
                    }
                }
                finally
                {
                    // The brushes and path are created new on every pass and disposed on every
                    // pass, so a second glass pass never reuses objects from the first.
                    if (g_startBrush != null)
                        g_startBrush.Dispose();
                    if ( g_endBrush != null )
                        g_endBrush.Dispose( );
                    if ( path != null )
                        path.Dispose( );
                }

				if (!repeatGradient)
					return;

			} while (PrepareForVistaGlassOverlay(ref gradientStart, ref gradientEnd, ref gradientStyle, ref repeatGradient));
		}
		#endregion DrawBackColor	
	
		/// <summary>
		/// Performs horizontal translation of the specified alignment so that it will look like the 
		/// alignment will be if the Graphics object is applied a horizontal flip transformation.
		/// </summary>
		/// <param name="halign">Horizontal alignment.</param>
		/// <param name="valign">Vertical alignment.</param>
		public static void VerticalTranslateAlignment( ref HAlign halign, ref VAlign valign )
		{
			VerticalTranslateAlignment( ref halign, ref valign, false );
		}

		/// <summary>
		/// Performs horizontal translation of the specified alignment so that it will look like the 
		/// alignment will be if the Graphics object is applied a horizontal flip transformation.
		/// </summary>
		/// <param name="halign">Horizontal alignment.</param>
		/// <param name="valign">Vertical alignment.</param>
		/// <param name="rotated">if set to true, the content will be flipped 90 degrees.</param>
		public static void VerticalTranslateAlignment( ref HAlign halign, ref VAlign valign, bool rotated )
		{
			// halign is overwritten first, so its old value is saved for computing valign. Without
			// rotation, Top→Right, Bottom→Left, Left→Top and Right→Bottom. With rotation, the
			// results are mirrored.
			HAlign	oldHAlign = halign;

			
			switch ( valign )
			{
				case VAlign.Bottom:		halign = rotated ? HAlign.Right  : HAlign.Left;		break;
				case VAlign.Top:		halign = rotated ? HAlign.Left : HAlign.Right;		break;
				case VAlign.Middle:
				// Middle and any unknown value both map to Center, and the reverse mapping sends
				// Center to Middle, so centred content stays centred.
				default:				halign = HAlign.Center;		break;
			}

			switch ( oldHAlign )
			{
				case HAlign.Left:
				default:				valign = rotated ? VAlign.Bottom : VAlign.Top;	break;
				case HAlign.Right:		valign = rotated ? VAlign.Top    : VAlign.Bottom; break;
				case HAlign.Center:		valign = VAlign.Middle;	break;
			}
		}

		/// <summary>
		/// Performs horizontal translation of the specified text placement so that it will look like the 
		/// text placement will be if the Graphics object is applied a horizontal flip transformation.
		/// </summary>
		/// <param name="placement">Text placement.</param>
		public static void VerticalTranslateTextPlacement( ref TextPlacement placement )
		{
			VerticalTranslateTextPlacement( ref placement, false );
		}

		/// <summary>
		/// Performs horizontal translation of the specified text placement so that it will look like the 
		/// text placement will be if the Graphics object is applied a horizontal flip transformation.
		/// </summary>
		/// <param name="placement">Text placement.</param>
		/// <param name="rotated">if set to true, the content will be flipped 90 degrees.</param>
		public static void VerticalTranslateTextPlacement( ref TextPlacement placement, bool rotated )
		{
			switch ( placement )
			{
				case TextPlacement.AboveImage: placement = rotated ? TextPlacement.LeftOfImage : TextPlacement.RightOfImage; break; 
				case TextPlacement.BelowImage: placement = rotated ? TextPlacement.RightOfImage : TextPlacement.LeftOfImage; break; 
				case TextPlacement.LeftOfImage: placement = rotated ? TextPlacement.BelowImage : TextPlacement.AboveImage; break; 
				// Default is handled the same as RightOfImage. Any placement not listed is left
				// unchanged.
				case TextPlacement.Default:			// same as RightOfImage
				case TextPlacement.RightOfImage: placement = rotated ? TextPlacement.AboveImage : TextPlacement.BelowImage; break; 
			}
		}


		// Need to make sure that the font is human readable since a few applications
		// will install fonts which contain specially mapped characters 
		// that are not human readable.
		//
		internal static bool IsFontHumanReadable( string fontName )
		{
			// Need to try and find a font with a style that will actually be rendered. 
			Font fnt = null;
			// Regular is tried first, then Bold, then Italic, because a Font can only be created
			// in a style the family supports. All fonts use the same 8.25 point size, so only the
			// character set is tested.
			using ( FontFamily family = new FontFamily( fontName ) )
			{
				if ( family.IsStyleAvailable( FontStyle.Regular ) )
					fnt = new Font( fontName, 8.25f );
				else if ( family.IsStyleAvailable( FontStyle.Bold ) )
					fnt = new Font( fontName, 8.25f, FontStyle.Bold );
				else if (family.IsStyleAvailable( FontStyle.Italic ) )
					fnt = new Font( fontName, 8.25f, FontStyle.Italic );

				// If none of the font styles are available in the font family we are
				// best to return false right away since it's not a regular font that 
				// will render. 
				if ( fnt == null )
					return false;

				// A font whose LOGFONT reports the symbol character set is treated as not human
				// readable. If the conversion throws, the exception is swallowed and the font is
				// still reported readable.
				NativeWindowMethods.LOGFONT logfont = new NativeWindowMethods.LOGFONT( false );
				bool isHumanReadable = true;
				try
				{
					fnt.ToLogFont( logfont );
					if ( logfont.lfCharSet == NativeWindowMethods.SYMBOL_CHARSET )
						isHumanReadable = false;
				}
				catch {}
				// fnt is created in this method, so it is disposed here before returning. The
				// early return above happens only when no font was created.
				fnt.Dispose();
				return isHumanReadable;
			}
		}

		/// <summary>
		/// Applies the shading to a color
		/// </summary>
		/// <param name="color">GDI+ color to shade</param>
		/// <param name="alphaLevel">Level of shading to apply from 0-255</param>
		public static Color GetAlphaBlendColor( Color color, short alphaLevel )
		{

			// If the color is empty then no need to process it.
			//
			if ( color.IsEmpty ) 
				return color;

			// A zero level always gives a fully transparent color, even when the input color is
			// opaque.
			if (alphaLevel == 0)
				return Color.FromArgb(0, color);
			
			// If the alpha value is 255 nothing needs to be done since this will still
			// result in the exact color so don't waste processing it and simply return the
			// original color.
			// 
			if ( alphaLevel == 255 || color.A == 0 )
				return color;
			// An opaque color takes the level directly as its alpha. Other colors are scaled: an
			// alpha of 200 at level 128 gives 200 × 128 / 255 ≈ 100, truncated to 100. The clamp
			// keeps out-of-range short values within 0..255.
			if ( color.A == 255 )
				return Color.FromArgb( (int)alphaLevel, color );

			// Calculate the applicable alpha value.
			int alpha = Math.Min( 255, Math.Max( 0, (int)( color.A * ( alphaLevel / 255.0 ) ) ) );


			return Color.FromArgb( alpha, color );
		}

		#region DrawImage

		
		/// <summary>
		/// Draws an optional background image into the specified gdi+ graphics area within the invalidated rectangle
		/// given the specified element and gdi+ image attributes to control how the image is rendered. Will automatically
		/// attempt to use a cached version of the rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="element">The owner element of this rendering.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		public static void DrawImageBackground( 
			Graphics g,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle invalidRect,
			UIElement element,
			System.Drawing.Imaging.ImageAttributes imgAttributes )
		{
			if ( element == null )
				throw new ArgumentNullException( "element", SR.GetString("LE_ArgumentNullException_177") );
			
			// The element supplies the control, the rectangle inside the borders, and the enabled
			// state that selects which background image is drawn.
			DrawUtility.DrawImageBackground(g, ref appearanceData, alphaMode, invalidRect, element.Control, element.RectInsideBorders, imgAttributes,element.Enabled );
		}
		
		
		/// <summary>
		/// Draws an optional background image into the specified gdi+ graphics area within the invalidated rectangle
		/// given the specified element and gdi+ image attributes to control how the image is rendered. Will automatically
		/// attempt to use a cached version of the rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="control">UI control that owns the UI element this drawing is being applied too.</param>
		/// <param name="relativeRect">The rectangle being drawn.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		public static void DrawImageBackground( 
			Graphics g,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes)
		{
			DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, control, relativeRect, imgAttributes, true );
		}

		/// <summary>
		/// Draws an optional background image into the specified gdi+ graphics area within the invalidated rectangle
		/// given the specified element and gdi+ image attributes to control how the image is rendered. Will automatically
		/// attempt to use a cached version of the rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="control">UI control that owns the UI element this drawing is being applied too.</param>
		/// <param name="relativeRect">The rectangle being drawn.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="isEnabled">Dictates if image is to be drawn enabled or disabled.</param>
		public static void DrawImageBackground( 
			Graphics g,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			bool isEnabled)
		{
			DrawUtility.DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, control,
				relativeRect, imgAttributes, ColorRenderMode.Color, isEnabled );
		}

		/// <summary>
		/// Draws an optional background image into the specified gdi+ graphics area within the invalidated rectangle
		/// given the specified element and gdi+ image attributes to control how the image is rendered. Will automatically
		/// attempt to use a cached version of the rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="control">UI control that owns the UI element this drawing is being applied too.</param>
		/// <param name="relativeRect">The rectangle being drawn.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="colorRenderMode">How color is to be rendered, BW or true color.</param>
		public static void DrawImageBackground( 
			Graphics g,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			ColorRenderMode colorRenderMode)
		{
			DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, control,
				relativeRect, imgAttributes, colorRenderMode, true );
		}

		/// <summary>
		/// Draws an optional background image into the specified gdi+ graphics area within the invalidated rectangle
		/// given the specified element and gdi+ image attributes to control how the image is rendered. Will automatically
		/// attempt to use a cached version of the rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="control">UI control that owns the UI element this drawing is being applied too.</param>
		/// <param name="relativeRect">The rectangle being drawn.</param>
		/// <param name="colorRenderMode">How color is to be rendered, BW or true color.</param>
		/// <param name="isEnabled">Dictates if image is to be drawn enabled or disabled.</param>
		public static void DrawImageBackground( 
			Graphics g,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			ColorRenderMode colorRenderMode,
			bool isEnabled)
		{
			if ( g == null )
				throw new ArgumentNullException( "g", SR.GetString("LE_ArgumentNullException_178") );

			Image iBackground = appearanceData.GetImageBackground( isEnabled );

			if (iBackground == null)
				return;

			Size szImage = iBackground.Size;
			
			// Don't draw the image background in monochrome mode.
			//
			if ( colorRenderMode == ColorRenderMode.Monochrome )
				return;

			// If does not intersect the invalidated rectangle then don't draw the image at all.
			if (!relativeRect.IntersectsWith(invalidRect))
				return;

			Rectangle r2 = relativeRect;
			// r2 is the visible part of the element. The clip is narrowed to it so tiled or
			// oversized images can't paint outside the element or outside the invalid area.
			r2.Intersect(invalidRect);
			Rectangle imgRect = DrawUtility.GetImageBackgroundRect( control, 
				relativeRect, appearanceData.ImageBackgroundOrigin );

			// Graphics.Clip returns a copy of the clip region. It is put back afterwards and then
			// disposed, so the caller's clip is unchanged once this method returns.
			Region origClip = g.Clip;
			g.IntersectClip(r2);
			
			// Tile it if style is tiled.
			bool bTile = false;
			if (ImageBackgroundStyle.Tiled == appearanceData.ImageBackgroundStyle)
			{
				bTile = true;
			}
			else if ( ImageBackgroundStyle.Centered == appearanceData.ImageBackgroundStyle )
			{
				// For the Centered style, a rectangle the size of the image is centred inside
				// imgRect. An image larger than imgRect gets a negative offset, and the clip trims
				// it.
				Rectangle tmp = new Rectangle( relativeRect.Left, relativeRect.Top, szImage.Width, szImage.Height);
				DrawUtility.AdjustHAlign( HAlign.Center, ref tmp, imgRect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref tmp, imgRect );
				imgRect = tmp;
			}

			short sAlpha = GetAlphaLevel( alphaMode, appearanceData.ImageBackgroundAlpha, appearanceData.AlphaLevel );
			Rectangle srcRect = new Rectangle(Point.Empty, szImage);
			// Stretch margins are used only for the Stretched and Default styles. Tiled and
			// Centered images are drawn without margins even when margins are set.
			if ( appearanceData.ImageBackgroundStretchMargins.IsEmpty == false &&
				( appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Stretched ||
				appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Default ) )
				DrawUtility.DrawImage( g, iBackground, imgRect, srcRect, sAlpha, 
					imgAttributes, bTile, colorRenderMode, appearanceData.ImageBackgroundStretchMargins );
			else
				DrawUtility.DrawImage( g, iBackground, imgRect, srcRect, sAlpha, 
					imgAttributes, bTile, colorRenderMode, null );

			if ( null != origClip )
			{
				g.Clip = origClip;
				origClip.Dispose();
			}
		}
		#endregion //DrawImage

		#region DrawImage

		
		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		public static void DrawImage( 
			Graphics g,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes )
		{
			DrawUtility.DrawImage(g,
				appearanceData.Image as Image,
				ref appearanceData,
				alphaMode,
				scaled,
				renderRect,
				invalidRect,
				imgAttributes );
		}
		
		
		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="image">The .NET image to draw.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		public static void DrawImage( 
			Graphics g,
			Image image,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes )
		{
			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes,
				false );
		}

		
		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="image">The .NET image to draw.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="maintainAspectRatio">If we are to maintain the aspect ratio.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		public static void DrawImage( 
			Graphics g,
			Image image,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			bool maintainAspectRatio )
		{
			DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes,
				maintainAspectRatio, false );
		}
		
       
		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="image">The .NET image to draw.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="maintainAspectRatio">If we are to maintain the aspect ratio.</param>
		/// <param name="drawBorderShadow">Controls if we need to draw the border shadow for the image background.</param>
		public static void DrawImage( 
			Graphics g,
			Image image,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow)
		{
			// The default shadow uses the themed highlight color, fades its alpha from 128 to 0,
			// and is 6 pixels deep.
			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect,
				imgAttributes, maintainAspectRatio, drawBorderShadow, XPThemes.Button.GetThemeSystemColor( SystemColor.Highlight ),
				128, 0, 6 );
		}
		
        
		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="image">The .NET image to draw.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="maintainAspectRatio">If we are to maintain the aspect ratio.</param>
		/// <param name="drawBorderShadow">Controls if we need to draw the border shadow for the image background.</param>
		/// <param name="shadowColor">The shadow color.</param>
		/// <param name="startAlpha">The alpha level at which to start drawing the shadow.</param>
		/// <param name="endAlpha">The alpha level at which to stop drawing the shadow.</param>
		/// <param name="shadowDepth">The depth of the shadow. This is the width of the rectangles that compose the shadow.</param>
		public static void DrawImage( 
			Graphics g,
			Image image,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow,
			Color shadowColor,
			byte startAlpha,
			byte endAlpha,
			byte shadowDepth)
		{
			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect,
				imgAttributes, maintainAspectRatio, drawBorderShadow, shadowColor, startAlpha,
				endAlpha, shadowDepth, ColorRenderMode.Color );
		}


		/// <summary>
		/// Draws a .NET image into the specified gdi+ graphics area within the invalidated rectangle using the given
		/// appearance data for background color, border, and scaling, given the specified element and gdi+ image 
		/// attributes to control how the image is rendered. Will automatically attempt to use a cached version of the 
		/// rendered image if possible.
		/// </summary>
		/// <param name="g">The gdi+ graphics object.</param>
		/// <param name="image">The .NET image to draw.</param>
		/// <param name="appearanceData">The appearance data used to render the image.</param>
		/// <param name="alphaMode">The alpha drawing mode.</param>
		/// <param name="scaled">True if the image is scaled and stretched to the size of the rendered rectangle; otherwise false.</param>
		/// <param name="renderRect">The rendered rectangle to draw the image.</param>
		/// <param name="invalidRect">The invalid region of the image.</param>
		/// <param name="imgAttributes">The gdi+ image attributes to use when drawing.</param>
		/// <param name="maintainAspectRatio">If we are to maintain the aspect ratio.</param>
		/// <param name="drawBorderShadow">Controls if we need to draw the border shadow for the image background.</param>
		/// <param name="shadowColor">The shadow color.</param>
		/// <param name="startAlpha">The alpha level at which to start drawing the shadow.</param>
		/// <param name="endAlpha">The alpha level at which to stop drawing the shadow.</param>
		/// <param name="shadowDepth">The depth of the shadow. This is the width of the rectangles that compose the shadow.</param>
		/// <param name="colorRenderMode">How color is to be rendered, BW or true color.</param>
		public static void DrawImage( 
			Graphics g,
			Image image,
			ref AppearanceData appearanceData,
			Infragistics.Win.AlphaBlendMode alphaMode,
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			System.Drawing.Imaging.ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow,
			Color shadowColor,
			byte startAlpha,
			byte endAlpha,
			byte shadowDepth,
			ColorRenderMode colorRenderMode)
		{
			// An empty shadow color falls back to the system highlight color. The color is then
			// converted to gray, or to the monochrome fore color, to match the render mode.
			if ( shadowColor.IsEmpty )
				shadowColor = SystemColors.Highlight;

			// Black and white.
			if ( colorRenderMode == ColorRenderMode.GrayScale )
				shadowColor = DrawUtility.ConvertToGrayScale( shadowColor );
			else if ( colorRenderMode == ColorRenderMode.Monochrome )
				shadowColor = DrawCache.MonochromeForeColor;
			
			if ( image == null )
			{
				// When no image is passed, the appearance image is used if it is an Image.
				// Otherwise nothing is drawn.
				if ( appearanceData.Image is Image )
				    image = appearanceData.Image as Image;
				else
					return;
			}

			Rectangle srcRect = new Rectangle( Point.Empty, image.Size ); 
			Rectangle destRect;

			if ( scaled )
			{
				destRect = renderRect;

				#region maintainAspectRatio

				if ( maintainAspectRatio )
				{
					// If we are maintaining the aspect ratio, get the smaller ratio between 
					// the width and height, then use the proportional width/height to calculated
					// the new values.
					double bestRatio = Math.Min(((double)destRect.Height / (double)srcRect.Height),((double)destRect.Width / (double)srcRect.Width));
					// Scales both sides by the smaller ratio so the image fits inside renderRect.
					// For a 100x50 image in a 60x60 rect the ratios are 1.2 and 0.6, so 0.6 is
					// used and the result is 60x30. The casts truncate, so a side can come out one
					// pixel short, or zero when the ratio is very small.
					destRect.Height = (int)(srcRect.Height * bestRatio);
					destRect.Width  = (int)(srcRect.Width * bestRatio);

					// Need to adjust the alignment in order to position the image within the rect.
					// If there is additional space left after adjust the alignment, that space will
					// just show the renderRect.
					DrawUtility.AdjustHAlign( appearanceData.ImageHAlign, ref destRect, renderRect );
					DrawUtility.AdjustVAlign( appearanceData.ImageVAlign, ref destRect, renderRect );
				}
				#endregion //maintainAspectRatio
			}
			else
			{
				// If not scaled, then we must adjust alignment and use only a rect of the
				// size of the image.
				Rectangle r2 = srcRect;
				// An unscaled image keeps its native size and is only positioned inside renderRect
				// by the image alignment, so it may extend past renderRect.
				DrawUtility.AdjustHAlign( appearanceData.ImageHAlign, ref r2, renderRect );
				DrawUtility.AdjustVAlign( appearanceData.ImageVAlign, ref r2, renderRect );
				destRect = r2;
			}
			
			short sAlpha = GetAlphaLevel( alphaMode, appearanceData.ImageAlpha, appearanceData.AlphaLevel );

			// Draw a simple shadow around the image.
			if ( drawBorderShadow )
				DrawBorderShadow( g, invalidRect, destRect, shadowColor, startAlpha,
					endAlpha, shadowDepth );

			DrawUtility.DrawImage( g, 
				image, 
				sAlpha, 
				destRect,
				srcRect,
				invalidRect,
				imgAttributes,
				false,
				colorRenderMode );
		}


		/// <summary>
		/// Draws a gdi+ image into the specified gdi+ graphics areas within the invalidated rect.
		/// </summary>
		/// <param name="g">The destination gdi+ graphics object.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="alphaLevel">The alpha level to draw the image.</param>
		/// <param name="destRect">The destination rectangle to draw the image.</param>
		/// <param name="srcRect">The source rectangle area of the image.</param>
		/// <param name="invalidRect">The invalidated rectangle area to redraw.</param>
		/// <param name="imgAttributes">The gdi+ image attribute to use when drawing.</param>
		/// <param name="tile">If the image should be tiled.</param>
		public static void DrawImage(
			Graphics g,
			Image image,
			short alphaLevel,
			Rectangle destRect,
			Rectangle srcRect,
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool tile)
		{
			DrawUtility.DrawImage( g, image, alphaLevel,
				destRect, srcRect, invalidRect, imgAttributes, tile,
				ColorRenderMode.Color );
		}
		
		
		/// <summary>
		/// Draws a gdi+ image into the specified gdi+ graphics areas within the invalidated rect.
		/// </summary>
		/// <param name="g">The destination gdi+ graphics object.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="alphaLevel">The alpha level to draw the image.</param>
		/// <param name="destRect">The destination rectangle to draw the image.</param>
		/// <param name="srcRect">The source rectangle area of the image.</param>
		/// <param name="invalidRect">The invalidated rectangle area to redraw.</param>
		/// <param name="imgAttributes">The gdi+ image attribute to use when drawing.</param>
		/// <param name="tile">If the image should be tiled.</param>
		/// <param name="colorRenderMode">How color is to be rendered, BW or true color.</param>
		public static void DrawImage(
			Graphics g,
			Image image,
			short alphaLevel,
			Rectangle destRect,
			Rectangle srcRect,
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool tile,
			ColorRenderMode colorRenderMode )
		{
			if ( image == null )
				return;
			
			// If the destRect does not intersect with the invalid draw region,
			// then there is no point in continuing to draw.
			if (!destRect.IntersectsWith( invalidRect ))
				return;

			// A zero-sized source rectangle means there is nothing to copy, so the call returns
			// before drawing. An alpha level of zero or below also draws nothing.
			if ( srcRect.Width == 0 || srcRect.Height == 0 )
				return;

			if ( alphaLevel <= 0 )
				return;

			// g is checked only after the cheap early-outs. A null graphics therefore goes
			// unreported when the image is null, outside the invalid area, empty or fully
			// transparent.
			if ( g == null )
				throw new ArgumentNullException("g", SR.GetString("LE_ArgumentNullException_178"));
			
			DrawUtility.DrawImage( g, image, destRect, srcRect, alphaLevel, imgAttributes, tile, colorRenderMode);
		}

		#endregion //DrawImage
	}
}
