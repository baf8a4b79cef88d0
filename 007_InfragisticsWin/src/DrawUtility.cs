using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Resources;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
    /// <summary>
    /// A class containing the utility function for drawing borders and background.
    /// </summary>
    public partial class DrawUtility
    {
        #region Internal members

        private const float squareRootOfTwoF = 1.4142137F;

		internal const int MAX_GDIPLUS_TEXT_LENGTH = 32000;		

		#region /mod/ AutoDrawCacheManager associated code (we keep this ref-counted)

		[ThreadStatic]
		private static Form			s_referenceForm;
		[ThreadStatic]
		private static int			referenceFormCounter = 0;

		[ThreadStatic]
		private static Graphics			ts_cachedGraphics = null;
		[ThreadStatic]
		private static int				ts_cachedGraphicsRefCount = 0;

		#endregion	// AutoDrawCacheManager associated code

		private static object ImageDisabledMonitorLock = new object();



		private static bool useGDIPlusTextRendering;

		// Caches the screen resolution so we don't have to dynamically get it at the time of rendering.
		//
		private static SizeF screenDpi;
		// Gamma corrected colors are used when drawing gradients. The CreateGammaCorrectedColors
		// method creates gamma corrected colors from the specified colors so that the gradients look
		// better.
		//
		private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendNormal = DrawUtility.CreateGammaCorrectedColors(Color.FromArgb(255, 183, 183, 170), Color.FromArgb(255, 236, 236, 229), false);
		private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendHighlight = DrawUtility.CreateGammaCorrectedColors(Color.FromArgb(255, 229, 172, 107), Color.FromArgb(255, 255, 246, 204), false);
		private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendPressed = DrawUtility.CreateGammaCorrectedColors(Color.FromArgb(255, 251, 166, 129), Color.FromArgb(255, 255, 206, 130), false);

		private static bool disableInvalidRectRenderingOptimizations = false;

		private static System.Drawing.Image imageForGraphicsFallback = null;

		private static float scalingFactor = 1.0f;
		
		private static float dpiAwareScalingFactor = 1.0f;

		[ThreadStatic]
		private static WeakReference	s_referenceFormWeakRef;
 
		const float MaxLayoutDimension = 100000;

        const double squareRootOfTwo = 1.4142136;

		#endregion Internal members
		
		#region DrawBackColor Method

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="control">The control within which the element is being drawn.</param>
		/// <param name="graphics">The graphics object within which to draw.</param>
		/// <param name="appearanceData">The appearance object that defines the backcolor.</param>
		/// <param name="rect">The rect to draw -- entire element, not just the part containined
		/// within the invalid area</param>
		/// <param name="invalidRect">The invalid area within which we are drawing</param>
		/// <param name="enabled">Whether the background should be drawn in the enabled
		/// state or the disabled state.</param>
		internal static void DrawBackColor( 
			Control control,
			System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData,
			System.Drawing.RectangleF rect, 
			System.Drawing.RectangleF invalidRect,
			bool enabled )
		{
			DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null, false );
		}
		#endregion		
		
		#region DrawBackColor Method

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="control">The control within which the element is being drawn.</param>
		/// <param name="graphics">The graphics object within which to draw.</param>
		/// <param name="appearanceData">The appearance object that defines the backcolor.</param>
		/// <param name="rect">The rect to draw -- entire element, not just the part containined
		/// within the invalid area</param>
		/// <param name="invalidRect">The invalid area within which we are drawing</param>
		/// <param name="enabled">Whether the background should be drawn in the enabled
		/// state or the disabled state.</param>
		/// <param name="alphaBlendMode">Alpha blend mode for resolving the appearance.</param>
		/// <param name="mirrorBackground">Whether the backround gradient should be mirrored.</param>
		internal static void DrawBackColor( 
			Control control,
			System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData,
			System.Drawing.RectangleF rect, 
			System.Drawing.RectangleF invalidRect,
			bool enabled,
			AlphaBlendMode alphaBlendMode,
			bool mirrorBackground = false )
		{
			DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null, mirrorBackground );
		}

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="control">The control within which the element is being drawn.</param>
		/// <param name="graphics">The graphics object within which to draw.</param>
		/// <param name="appearanceData">The appearance object that defines the backcolor.</param>
		/// <param name="rect">The rect to draw -- entire element, not just the part containined
		/// within the invalid area</param>
		/// <param name="invalidRect">The invalid area within which we are drawing</param>
		/// <param name="enabled">Whether the background should be drawn in the enabled
		/// state or the disabled state.</param>
		/// <param name="alphaBlendMode">Alpha blend mode for resolving the appearance.</param>
		/// <param name="colorRenderMode">Whether to render gamma corrected colors or the colors as is.</param>
		internal static void DrawBackColor( 
			Control control,
			System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData,
			System.Drawing.RectangleF rect, 
			System.Drawing.RectangleF invalidRect,
			bool enabled,
			AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode )
		{
			// The temporary cache carries the colour render mode. It also owns and disposes the
			// brushes it hands out when the using block ends.
			using( TempDrawCache localCaches = new TempDrawCache( graphics, colorRenderMode ) )
			{
				DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, localCaches, alphaBlendMode, null, false );
			}
		}

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="control">The control within which the element is being drawn.</param>
		/// <param name="graphics">The graphics object within which to draw.</param>
		/// <param name="appearanceData">The appearance object that defines the backcolor.</param>
		/// <param name="rect">The rect to draw -- entire element, not just the part containined
		/// within the invalid area</param>
		/// <param name="invalidRect">The invalid area within which we are drawing</param>
		/// <param name="enabled">Whether the background should be drawn in the enabled
		/// state or the disabled state.</param>
		/// <param name="alphaBlendMode">Alpha blend mode for resolving the appearance.</param>
		/// <param name="colorRenderMode">Whether to render gamma corrected colors or the colors as is.</param>
		/// <param name="blend">If not null then it's used it as a blend for the LinearGradientBrush..</param>
		internal static void DrawBackColor( 
			Control control,
			System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData,
			System.Drawing.RectangleF rect, 
			System.Drawing.RectangleF invalidRect,
			bool enabled,
			AlphaBlendMode alphaBlendMode,
			ColorRenderMode colorRenderMode,
			Blend blend )
		{
			using( TempDrawCache localCaches = new TempDrawCache( graphics, colorRenderMode ) )
			{
				DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, localCaches, alphaBlendMode, blend, false );
			}
		}

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="control">The control within which the element is being drawn.</param>
		/// <param name="graphics">The graphics object within which to draw.</param>
		/// <param name="appearanceData">The appearance object that defines the backcolor.</param>
		/// <param name="rect">The rect to draw -- entire element, not just the part containined
		/// within the invalid area</param>
		/// <param name="invalidRect">The invalid area within which we are drawing</param>
		/// <param name="enabled">Whether the background should be drawn in the enabled
		/// state or the disabled state.</param>
		/// <param name="drawCache">IDrawCache object where we'll cache brushes.</param>
		/// <param name="alphaBlendMode">Alpha blend mode for resolving the appearance.</param>
		/// <param name="blend">If not null then it's used it as a blend for the LinearGradientBrush.</param>
		/// <param name="mirrorBackground">Whether the backround gradient should be mirrored.</param>
		internal static void DrawBackColor( 
			Control control,
			System.Drawing.Graphics graphics,
			ref AppearanceData appearanceData,
			System.Drawing.RectangleF rect, 
			System.Drawing.RectangleF invalidRect,
			bool enabled,
			IDrawCache drawCache,
			AlphaBlendMode alphaBlendMode,
			Blend blend,
			bool mirrorBackground = false )
		{
			// graphics is checked here because the overloads above pass it through without
			// checking.
			if ( null == graphics )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_9") );

			Color backColor, backColor2;
			GradientStyle gradientStyle;
			bool enabledColorImageDisabled;
			DrawUtility.GetColorsForDrawBackColor( appearanceData, enabled, alphaBlendMode, out backColor, out backColor2, out gradientStyle, out enabledColorImageDisabled );

			bool isGradientDrawn = IsGradientDrawing( gradientStyle, backColor, backColor2, enabledColorImageDisabled );

			// If the backcolor and the backcolor2 are the same then draw a solid brush
			//
			if ( !isGradientDrawn )
			{
				BackHatchStyle hatchStyle = appearanceData.BackHatchStyle;

				if ( !IsHatchDrawing( hatchStyle, backColor, backColor2, enabledColorImageDisabled ) )
				{
					Brush brush = GetSolidBrush( graphics, drawCache, backColor );
            
					if ( null != brush )
					{
						// We need to first intersect the element rect with the specified dirty rect 
						// (i.e. invalidRect) and then use that area for the rendering. Otherwise
						// DrawCache will blow up because it can't handle cell rects not overlapping
						// with the relevant clip region.
						//
						RectangleF drawRect = RectangleF.Intersect( rect, invalidRect );
						DrawCache drawCacheAsDC = drawCache as DrawCache;
						if ( null != drawCacheAsDC && drawCacheAsDC.IsPrint )
						{
							// The RectangleF's FromLTRB ended up writing coordinates as float
							// that ended up breaking column/row header text in print preview.
							// So the regular X, Y, W, H initializer is used instead.
							//
							RectangleF roundedDrawRect = new RectangleF( drawRect.X - 0.5f, drawRect.Y - 0.5f, drawRect.Width, drawRect.Height );
							graphics.FillRectangle( brush, roundedDrawRect );
						}
						else
							graphics.FillRectangle(brush, drawRect);

						// Brushes from a draw cache are owned by that cache. Only a brush made
						// without a cache is disposed here.
						if ( null == drawCache )
						{
							brush.Dispose();
							brush = null;
						}
					}
				}
				else
				{
					HatchBrush hatchBrush = DrawUtility.GetHatchBrush( graphics, ref appearanceData, drawCache, backColor, backColor2 );
                
					if ( null != hatchBrush )
					{
						// The rendering origin is changed only for this fill and restored in
						// finally, so later fills on the same Graphics keep their hatch alignment
						// even if the fill throws.
						Point oldRenderOrigin = graphics.RenderingOrigin;

						// When filling a gradient it is important that it works correctly across multiple
						// invocations of the FillRectangle method. So in order to do that we'll set the
						// rendering origin to a consistant value.
						// 
						// If the control is non-null then we'll compute the rendering origin based on the
						// control. The control is computed only for conditional appearances.
						// 
						Point relativeRenderingOrigin = DrawUtility.GetRenderingOrigin( control, appearanceData.BackGradientAlignment, Rectangle.Round( rect ), oldRenderOrigin );
						graphics.RenderingOrigin = relativeRenderingOrigin;

						try
						{
							// Only fill the part of the element within the invalid area.
							graphics.FillRectangle( hatchBrush, RectangleF.Intersect( rect, invalidRect ) );
						}
						finally
						{
							graphics.RenderingOrigin = oldRenderOrigin;
						}

						// We don't need to dispose of the brush if the drawCache is given.
						// DrawCache will keep track of it.
						// 
						if ( null == drawCache )
							hatchBrush.Dispose( );
					}
				}
			}

				// If the backcolors are not the same then draw the gradient.
				//
			else
			{
				if ( mirrorBackground )
					DrawUtility.MirrorGradient( ref gradientStyle, ref backColor, ref backColor2 );

				// With a control, the gradient alignment may stretch the brush area to the form,
				// container or client area. The pattern then lines up across neighbouring elements
				// while the fill stays clipped to the element.
				DrawUtility.GetImageBackgroundRect( control, appearanceData.BackGradientAlignment, ref rect );

				// If the draw cache is non-null then get non gmma corrected colors from the cache.
				//
				DrawUtility.ResolveGradientColors( graphics, drawCache, ref backColor, ref backColor2 );
				
				Brush brush1 = null;
				Brush brush2 = null;

                RectangleF rect1 = rect;
                RectangleF rect2 = RectangleF.Empty;
                GraphicsPath path = null;
                bool drawVistaGlassOverlay = false;
                bool redo;

                // The loop runs a second pass only for the combined linear-plus-glass styles.
                // PrepareForVistaGlassOverlay rewrites the colours and style and reports whether
                // another pass is needed, and each pass creates and disposes its own brushes.
                do
                {
                    redo = false;

				try
				{
					bool retVal = GetGradientBrushes( ref rect, ref backColor, ref backColor2,
						gradientStyle, ref brush1, ref brush2, ref rect1, ref rect2, ref path, ref drawVistaGlassOverlay );

                    if ( ! retVal )
						return;

                    if ( brush1 is LinearGradientBrush && null != blend )
                        ((LinearGradientBrush)brush1).Blend = blend;

                    // Fills are clipped to the invalid area so repeated partial repaints only
                    // touch the dirty region. The brush was built on the full rect, so the
                    // gradient stays aligned across separate repaints.
                    rect1.Intersect( invalidRect );
                    if ( ! rect1.IsEmpty )
						graphics.FillRectangle( brush1, rect1 );

					// brush2 is only set for glass styles and is drawn after brush1, so its
					// translucent white band lies over the base gradient.
					if ( null != brush2 )
					{
                        rect2.Intersect( invalidRect );

						if ( ! rect2.IsEmpty )
							graphics.FillRectangle( brush2, rect2 );
					}
				}
				finally
				{
					if ( null != brush1 )
						brush1.Dispose();

					if ( null != brush2 )
						brush2.Dispose();

                    if ( null != path )
                        path.Dispose();
				}

                // Call the PrepareForVistaGlassOverlay method which resolves the colors for
                // the vista glass overlay.
                // 
                if ( drawVistaGlassOverlay )
                    redo = DrawUtility.PrepareForVistaGlassOverlay( ref backColor, ref backColor2, ref gradientStyle, ref drawVistaGlassOverlay );
                }
                while ( redo );
            }

        }

        private static void GetImageBackgroundRect(Control control, GradientAlignment gradientAlignment, ref RectangleF rect)
        {
            if (control != null)
            {
                ImageBackgroundOrigin origin = GetOrigin(gradientAlignment, ImageBackgroundOrigin.Relative);

                rect = GetImageBackgroundRect(control, rect, origin);
            }
        }

        /// <summary>
        /// Returns the area the background gradient is laid out against. A null control leaves the
        /// element rect as it is.
        /// </summary>
        private static RectangleF GetImageBackgroundRect(Control control, RectangleF relativeRect, ImageBackgroundOrigin origin)
        {
            if (control == null)
            {
                return relativeRect;
            }

            System.Drawing.RectangleF rect;
            switch (origin)
            {
                case ImageBackgroundOrigin.Form:
                    try
                    {
                        // Finding the form needs window permission. It is asserted only while
                        // calling FindForm and reverted right away.
                        System.Security.Permissions.UIPermission p = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                        if (Infragistics.Win.Utilities.CanAssert)
                            p.Assert();
                        Form form = control.FindForm();
                        System.Security.CodeAccessPermission.RevertAssert();


                        // A control that is not on a form falls back to its container area.
                        if (form == null)
                        {
                            rect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Container);
                        }
                        else
                        {
                            Rectangle formClientRectangleInScreen = form.RectangleToScreen(form.ClientRectangle);
                            rect = (RectangleF)(control.RectangleToClient(formClientRectangleInScreen));
                        }
                    }
                    catch
                    {
                        rect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
                    }
                    break;
                case ImageBackgroundOrigin.Container:
                    try
                    {
                        // If GetParent returns null, the next line throws and the catch below
                        // falls back to the client rectangle.
                        Control containerControl = Infragistics.Win.Utilities.GetParent(control);
                        Rectangle containerControlClientRectangleInScreen = containerControl.RectangleToScreen(containerControl.ClientRectangle);
                        rect = (RectangleF)(control.RectangleToClient(containerControlClientRectangleInScreen));
                    }
                    catch
                    {
                        rect = GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
                    }
                    break;
                case ImageBackgroundOrigin.Relative:
                    // dont change the rect and let the origin be interpreted as application defined according to MSDN
                    rect = relativeRect;
                     break;
                case ImageBackgroundOrigin.Client:
                default:
                    rect = (RectangleF)(control.ClientRectangle);
                    break;
            }

            return rect;
        }

        private static bool GetGradientBrushes(
            ref System.Drawing.RectangleF rect,
            ref Color color1, ref Color color2,
            GradientStyle gradientStyle,
            ref System.Drawing.Brush br1, ref System.Drawing.Brush br2,
            ref RectangleF rect1, ref RectangleF rect2, ref GraphicsPath gp,
            ref bool drawVistaGlassOverlay)
        {
            float center;
            float angle;
            switch (gradientStyle)
            {
                case GradientStyle.BackwardDiagonal:

                    // Each linear brush is built on a rect grown by one pixel on every side and
                    // the rect is shrunk back right after, so the caller fills the original area.
                    // This keeps the gradient's edge pixels from wrapping to the opposite colour
                    // at the borders of the fill.
                    rect.Inflate( 1, 1 );
                    br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.BackwardDiagonal );					
                    rect.Inflate( -1, -1 );

                    break;

                case GradientStyle.ForwardDiagonal:

                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.ForwardDiagonal);
                    rect.Inflate(-1, -1);

                    break;

                case GradientStyle.Horizontal:

                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.Horizontal);					
                    rect.Inflate( -1, -1 );

                    break;

                case GradientStyle.Vertical:

                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.Vertical);					
                    rect.Inflate( -1, -1 );

                    break;

                case GradientStyle.VerticalBump:

                    angle = 90f;
                    center = 0.5f;
                    rect.Inflate(1, 1);
                    // The bump brushes are built from rect1, not from the just-inflated rect.
                    // rect1 holds the caller's rect as it was before the inflate, so the inflate
                    // on the line above has no effect on these brushes.
                    br1 = new LinearGradientBrush( rect1, color1, color2, angle, true );
                    ( ( LinearGradientBrush )br1 ).SetBlendTriangularShape( center, 1f );
                    rect.Inflate( -1, -1 );

                    break;

                case GradientStyle.HorizontalBump:

                    angle = 0f;
                    center = 0.5f;
                    rect.Inflate(1, 1);
                    br1 = new LinearGradientBrush( rect1, color1, color2, angle, true);
                    ( ( LinearGradientBrush) br1 ).SetBlendTriangularShape( center, 1f );
                    rect.Inflate( -1, -1 );

                    break;

                case GradientStyle.Circular:
                case GradientStyle.Rectangular:
                case GradientStyle.Elliptical:

                    gp = new GraphicsPath();

                    switch (gradientStyle)
                    {
                        case GradientStyle.Circular:
                            // The circle's diameter is the rectangle's diagonal plus 2, so the
                            // circle covers every corner. For example, a 30 by 40 rect has a
                            // diagonal of 50, giving a 52 by 52 circle centred on the rect.
                            float diameter = (float)System.Math.Sqrt((double)(rect.Width * rect.Width + rect.Height * rect.Height));
                            float height = diameter + 2;
                            RectangleF ellipseRect = rect;
                            ellipseRect.Inflate((height - rect.Width) / 2, (height - rect.Height) / 2);
                            gp.AddEllipse(ellipseRect);
                            break;
                        case GradientStyle.Rectangular:
                            gp.AddRectangle(rect);
                            break;
                        case GradientStyle.Elliptical:
                            ellipseRect = rect;
                            // Each axis is scaled by the square root of two, so an ellipse
                            // inscribed in the rect grows to pass through its corners; 2 is added
                            // for margin. For example, a 100 by 50 rect gives an ellipse of about
                            // 143.4 by 72.7.
                            float ellipseHeight = rect.Height * squareRootOfTwoF + 2;
                            float ellipseWidth = rect.Width * squareRootOfTwoF + 2;
                            ellipseRect.Inflate((ellipseWidth - rect.Width) / 2, (ellipseHeight - rect.Height) / 2);
                            gp.AddEllipse(ellipseRect);
                            break;
                    }

                    PathGradientBrush pgb = new PathGradientBrush( gp );
                    br1 = pgb;
                    pgb.CenterColor = color1;
                    // A single surround colour applies to every point of the path, so the colour
                    // changes radially from color1 at the centre to color2 on the outline.
                    pgb.SurroundColors = new Color[] { color2 };
                    // The centre point is set to the middle of the element rect, not the middle of
                    // the path. For the circular and elliptical paths these are the same point,
                    // because both are inflated evenly around rect.
                    pgb.CenterPoint = new PointF( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );

                    break;

                case GradientStyle.GlassTop20:
                case GradientStyle.GlassTop37:
                case GradientStyle.GlassTop50:
				
                case GradientStyle.GlassBottom20:
                case GradientStyle.GlassBottom37:
                case GradientStyle.GlassBottom50:
				
                case GradientStyle.GlassLeft20:
                case GradientStyle.GlassLeft37:
                case GradientStyle.GlassLeft50:
				
                case GradientStyle.GlassRight20:
                case GradientStyle.GlassRight37:
                case GradientStyle.GlassRight50:

                // Add reverse ones also that basically reverse color1 and color2.
                //
                case GradientStyle.GlassTop20Bright:
                case GradientStyle.GlassTop37Bright:
                case GradientStyle.GlassTop50Bright:
				
                case GradientStyle.GlassBottom20Bright:
                case GradientStyle.GlassBottom37Bright:
                case GradientStyle.GlassBottom50Bright:
				
                case GradientStyle.GlassLeft20Bright:
                case GradientStyle.GlassLeft37Bright:
                case GradientStyle.GlassLeft50Bright:
				
                case GradientStyle.GlassRight20Bright:
                case GradientStyle.GlassRight37Bright:
                case GradientStyle.GlassRight50Bright:

                    // rect2 takes the un-inflated rect before the inflate below, so the white
                    // overlay band is measured against the real element area.
                    rect2 = rect;
                    rect.Inflate( 1, 1 );
                    
					LinearGradientMode lgMode;
					float gradientEndPos;
					bool gradientIncreasing = true;

					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom20Bright:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight20Bright:
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft20Bright:
							gradientEndPos = 0.2f;
							break;

						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom37Bright:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight37Bright:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft37Bright:
							gradientEndPos = 0.375f;
							break;

						case GradientStyle.GlassTop50:
						case GradientStyle.GlassTop50Bright:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassBottom50Bright:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassRight50Bright:
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassLeft50Bright:
							gradientEndPos = 0.5f;
							break;

						default:
							gradientEndPos = 0;
							Debug.Assert( false );
							break;
					}

					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop50:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassTop50Bright:
							lgMode = LinearGradientMode.Vertical;
							break;

						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassBottom20Bright:
						case GradientStyle.GlassBottom37Bright:
						case GradientStyle.GlassBottom50Bright:
							lgMode = LinearGradientMode.Vertical;
						
							// Swap the colors.
							//
							gradientIncreasing = false;
							break;

						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassLeft20Bright:
						case GradientStyle.GlassLeft37Bright:
						case GradientStyle.GlassLeft50Bright:
							lgMode = LinearGradientMode.Horizontal;
							break;

						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassRight20Bright:
						case GradientStyle.GlassRight37Bright:
						case GradientStyle.GlassRight50Bright:
							lgMode = LinearGradientMode.Horizontal;
						
							// Swap the colors.
							//
							gradientIncreasing = false;
							break;
						
						default:
							lgMode = LinearGradientMode.Vertical;
							Debug.Assert( false );
							break;
					}
                    
                    LinearGradientBrush lgBrush = gradientIncreasing ? new LinearGradientBrush( rect, color1, color2, lgMode ) : new LinearGradientBrush( rect, color2, color1, lgMode );
                    Blend blend = new Blend(3);

					if ( gradientIncreasing )
					{
						// The blend keeps color1 up to gradientEndPos and then runs to color2 over
						// the rest. For example, Top37 keeps the start colour over the first 37.5
						// percent of the height.
						blend.Positions = new float[] { 0f, gradientEndPos, 1f };
						blend.Factors = new float[] { 0f, 0f, 1f };
					}
					else
					{
						// This mirrors the increasing case. The brush was built with the colours
						// swapped, so factor 1 from 1 - gradientEndPos to the end keeps color1 on
						// the far side. For example, Bottom20 holds color1 over the last 20
						// percent.
						blend.Positions = new float[] { 0f, 1 - gradientEndPos, 1f };
						blend.Factors = new float[] { 0f, 1f, 1f };
					}
                    
                    lgBrush.Blend = blend;
                    br1 = lgBrush;


					if ( lgMode == LinearGradientMode.Vertical )
					{
						// The overlay band covers gradientEndPos of the element along the gradient
						// axis. For example, a 40-pixel-tall element with Top50 gets a 20-pixel
						// band at the top.
						float whitegradientHeight = rect2.Height * gradientEndPos;

						// Swap.
						//
						if ( ! gradientIncreasing )
							rect2.Y = rect2.Bottom - whitegradientHeight + 1;

						rect2.Height = whitegradientHeight;
					}
					else
					{
						float whitegradientWidth = rect2.Width * gradientEndPos;

						// Swap.
						//
						if ( ! gradientIncreasing )
							rect2.X = rect2.Right - whitegradientWidth + 1;

						rect2.Width = whitegradientWidth;
					}
					
					// Another brush
					//
					bool isRegular = true;
					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop50:

						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft50:
						
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
							isRegular = false;
							break;
					}

					// Styles ending in Bright keep isRegular true and get the stronger white
					// overlay, alpha 240 falling to 50. The plain Glass styles get a fainter
					// overlay, alpha 140 falling to 20.
					int startAlpha = isRegular ? 240 : 140;
					int endAlpha = isRegular ? 50 : 20;

					Color start = Color.FromArgb( gradientIncreasing ? startAlpha : endAlpha, Color.White );
					Color end = Color.FromArgb( gradientIncreasing ? endAlpha : startAlpha, Color.White ) ;
               
					// A zero-sized band, from a tiny element, skips br2, so the caller must treat
					// br2 as optional. Constructing a LinearGradientBrush on an empty rect throws.
					if ( rect2.Width > 0 && rect2.Height > 0 )
					{
                        // Resolve to the client rect area. We need to do this because if we inflate before
                        // creating the LinearGradientBrush then it'll create LinearGradientBrush that's off
                        // by 1 pixel.
                        //
						if ( ! gradientIncreasing )
							rect2.Inflate( 1, 1 );

						br2 = new LinearGradientBrush( rect2, start, end, lgMode );
                    
						if ( ! gradientIncreasing )
							rect2.Inflate( -1, -1 );
					}

					rect.Inflate(-1,-1);

					break;

                case GradientStyle.HorizontalWithGlassTop50:
                case GradientStyle.HorizontalWithGlassBottom50:
					// These styles draw a plain linear gradient first. The flag makes
					// DrawBackColor loop again with colours resolved for the glass overlay.
					drawVistaGlassOverlay = true;                    
                    goto case GradientStyle.Horizontal;

                case GradientStyle.VerticalWithGlassRight50:
                case GradientStyle.VerticalWithGlassLeft50:
					drawVistaGlassOverlay = true;                    
                    goto case GradientStyle.Vertical;

				// Returning false makes DrawBackColor return without painting, so an unhandled
				// style draws no background instead of throwing.
				default:
					return false;
            }
            return true;
        }
        #endregion DrawBackColor Method

		#region DrawBorders Method
        /// <summary>
        /// Draws the borders for the element.
        /// </summary>
        /// <param name="gr">The Graphics object within which we want to DrawExpress.</param>
        /// <param name="style">The Border style.</param>
        /// <param name="sides">The sides of the element on which to draw borders.  This is a combination of the 
        /// flags described in the Border3DSide enum (Left, Top, Right, Bottom, and All).</param>
        /// <param name="borderColor"></param>
        /// <param name="borderColor2"></param>
        /// <param name="borderColor3DBase"></param>
        /// <param name="rect"></param>
        /// <param name="invalidRect">The invalid area within which we are drawing.</param>
        /// <param name="flatMode">Whether this is the ile is in FlatMode (indicates that NoBorder style borders should be drawn as thin solid borders).</param>
        /// <param name="drawCache">An instance of a draw cache that resolves a pen to a particular key: size, style, color.</param>
        /// <param name="isPrint">Indicates whether we are drawing for print operations.</param>
		internal static void DrawBorders(
            System.Drawing.Graphics gr,
            UIElementBorderStyle style,
            System.Windows.Forms.Border3DSide sides,
            Color borderColor, Color borderColor2, Color borderColor3DBase,
            System.Drawing.RectangleF rect, System.Drawing.RectangleF invalidRect,
            bool flatMode, IDrawCache drawCache, bool isPrint )
        {
            DrawBorders( gr, style, sides, Corners.All, borderColor, borderColor2,
				borderColor3DBase, rect, invalidRect, flatMode, drawCache, isPrint );
        }

        /// <summary>
        /// Draws the borders for the element.
        /// </summary>
        /// <param name="gr">The Graphics object within which we want to DrawExpress.</param>
        /// <param name="style">The Border style.</param>
        /// <param name="sides">The sides of the element on which to draw borders.  This is a combination of the 
        /// flags described in the Border3DSide enum (Left, Top, Right, Bottom, and All).</param>
        /// <param name="roundedCorners">Indicates which corners should be rounded.</param>
        /// <param name="borderColor"></param>
        /// <param name="borderColor2"></param>
        /// <param name="borderColor3DBase"></param>
        /// <param name="rect"></param>
        /// <param name="invalidRect">The invalid area within which we are drawing</param>
        /// <param name="flatMode">Whether this is the ile is in FlatMode (indicates that NoBorder style borders should be drawn as thin solid borders).</param>
        /// <param name="drawCache">An instance of a draw cache that resolves a pen to a particular key: size, style, color.</param>
        /// <param name="isPrint">Indicates whether we are drawing for print operations.</param>
		internal static void DrawBorders(
			System.Drawing.Graphics gr,
			UIElementBorderStyle style,
            System.Windows.Forms.Border3DSide sides,
            Corners roundedCorners,
			Color borderColor, Color borderColor2, Color borderColor3DBase,			
			System.Drawing.RectangleF rect, System.Drawing.RectangleF invalidRect,
			bool flatMode, IDrawCache drawCache, bool isPrint )
		{
			// Nothing is drawn and no pens are resolved when there are no sides or no border
			// style.
			if ( (Border3DSide)0 == sides )
				return;

			if ( UIElementBorderStyle.None == style || UIElementBorderStyle.Default == style )
				return;

			// For possibly drawing for print instead of display
            style = DrawUtility.AdjustBorderStyle(style, flatMode || isPrint);

			// Get the outer pens. 
			//
			Pen borderPen1 = null;
			Pen borderPen2 = null;
			Pen borderPen1_1 = null;
			Pen borderPen2_1 = null;

			switch ( style )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded3:
					
					// For single-pen styles both pen slots share one pen, so the helper can draw
					// every side the same way.
					borderPen1 = borderPen2 = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					break;

				case UIElementBorderStyle.Rounded4Thick:
					borderPen1 = borderPen2 = drawCache.GetPen( DrawCache.PenType.Thick, borderColor );
					break;

				case UIElementBorderStyle.TwoColor:

					borderPen1 = borderPen2 = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					borderPen1_1 = borderPen2_1 = drawCache.GetPen( DrawCache.PenType.Solid2, borderColor2 );
					break;

				case UIElementBorderStyle.Dashed:
					borderPen1 = borderPen2 = drawCache.GetPen( DrawCache.PenType.Dashed, borderColor );
					break;

				case UIElementBorderStyle.Dotted:
					borderPen1 = borderPen2 = drawCache.GetPen( DrawCache.PenType.Dotted, borderColor );
					break;

				case UIElementBorderStyle.InsetSoft:
					// Colours are compared by value. Only the system Control colour uses the
					// system-derived pens; any other base colour gets pens computed from itself.
					if ( borderColor3DBase == SystemColors.Control )
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
					}
					else
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
					}
					break;

				case UIElementBorderStyle.RaisedSoft:
					if ( borderColor3DBase == SystemColors.Control )
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;

				// Two colors without anti-aliasing
				case UIElementBorderStyle.Inset:
					if ( borderColor3DBase == SystemColors.Control )
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );
					}
					else
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );
					}
					break;
				
				case UIElementBorderStyle.Raised:
					if ( borderColor3DBase == SystemColors.Control )
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;

				case UIElementBorderStyle.Etched:
					if ( borderColor3DBase == SystemColors.Control )
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						borderPen1 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
						borderPen2 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						borderPen1_1 = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
						borderPen2_1 = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;

                case UIElementBorderStyle.WindowsVista:
                    {
                        Color color1 = borderColor;

                        // Windows Vista borders. The logic for computing the shadow colors that are 
                        // parallel to the border are semi-guesses. The ones that are vertical or 
                        // horizontal are more or less exactly what we see in Window's Vista button. 
                        //
                        Color colorRight = Color.Empty;
                        Color colorLeft = Color.Empty;
                        Color colorBottom = Color.Empty;

                        color1 = borderColor;
                        float colorHue = color1.GetHue();
                        float colorBrightness1 = color1.GetBrightness();
                        float colorSaturation1 = color1.GetSaturation();
                        float luminance, saturation;

                        // A shade is computed only for the sides requested. Sides that are not
                        // drawn stay Color.Empty.
                        if ( Border3DSide.Right == ( sides & Border3DSide.Right ) )
                        {
							// The right, left and bottom shades are lighter and more saturated
							// forms of the border colour's hue, each by its own fixed amount.
							luminance = colorBrightness1 + 0.30980393f;
							saturation = colorSaturation1 + 0.050980393f;
							colorRight = XPItemColor.ColorFromHLS( colorHue, luminance, saturation );
                        }
                        if ( Border3DSide.Left == ( sides & Border3DSide.Left ) )
                        {
							luminance = colorBrightness1 + 0.34901962f;							
							saturation = colorSaturation1 + 0.03137255f;

							colorLeft = XPItemColor.ColorFromHLS( colorHue, luminance, saturation );
                        }                               
                        if ( Border3DSide.Bottom == ( sides & Border3DSide.Bottom ) )
                        {
							luminance = colorBrightness1 + 0.3647059f;
							saturation = colorSaturation1 + 0.12156863f;

							colorBottom = XPItemColor.ColorFromHLS( colorHue, luminance, saturation );
                        }

                        DrawUtility.DrawMultiColorBorder( gr, color1, colorLeft, colorRight, colorBottom, rect, invalidRect );

                        // The Vista and rounded etched styles draw themselves completely and
                        // return, so the pens here stay null for them.
                        return;
                    }

                case UIElementBorderStyle.Rounded1Etched:
                    {
                        // Only the sides and both colours are passed. The roundedCorners and
                        // drawCache arguments are not used by this style.
                        DrawUtility.DrawRoundedSmallEtchedBorder( gr, sides, borderColor, borderColor2, rect, invalidRect );
                        return;
                    }
			}

			DrawBordersHelper(gr, style, sides, roundedCorners,
				borderPen1, borderPen2, borderPen1_1, borderPen2_1,
				rect, invalidRect, drawCache );
		}
  
        /// <summary>
        /// Draws the borders for the element.
        /// </summary>
        /// <param name="gr">The Graphics object within which we want to DrawExpress.</param>
        /// <param name="style">The Border style.</param>
        /// <param name="sides">The sides of the element on which to draw borders.  This is a combination of the 
        /// flags described in the Border3DSide enum (Left, Top, Right, Bottom, and All).</param>
        /// <param name="roundedCorners">Indicates which corners should be rounded.</param>
        /// <param name="outerLeftTopPen">Pen to draw outer left/top part with. Specify null to use the application styling to resolve color and size.</param>
        /// <param name="outerRightBottomPen">Pen to draw outer right/bottom part  with. Specify null to use the application styling to resolve color and size.</param>
        /// <param name="innerLeftTopPen">Pen to draw inner left/top part  with. Specify null to use the application styling to resolve color and size.</param>
        /// <param name="innerRightBottomPen">Pen to draw inner right/bottom part  with. Specify null to use the application styling to resolve color and size.</param>
        /// <param name="rect"></param>
        /// <param name="invalidRect">The invalid area within which we are drawing.</param>
        /// <param name="flatMode">Whether this is the ile is in FlatMode (indicates that NoBorder style borders should be drawn as thin solid borders).</param>
        /// <param name="drawCache">An instance of a draw cache that resolves a pen to a particular key: size, style, color.</param>
        /// <param name="isPrint">Indicates whether we are drawing for print operations.</param>
        /// 
		internal static void DrawBorders(
			System.Drawing.Graphics gr,
			UIElementBorderStyle style,
            System.Windows.Forms.Border3DSide sides,
            Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen,
            System.Drawing.RectangleF rect, System.Drawing.RectangleF invalidRect,
            bool flatMode, IDrawCache drawCache, bool isPrint )
        {
            // This overload takes the pens directly instead of resolving them from colours, but
            // applies the same early exits and style adjustment.
            if ( (Border3DSide)0 == sides )
                return;

            if ( UIElementBorderStyle.None == style || UIElementBorderStyle.Default == style )
                return;

            // For possibly drawing for print instead of display
            style = DrawUtility.AdjustBorderStyle( style, flatMode || isPrint );

            DrawBordersHelper(gr, style, sides, roundedCorners,
				outerLeftTopPen, outerRightBottomPen, innerLeftTopPen, innerRightBottomPen,
                rect, invalidRect, drawCache );
        }
        #endregion DrawBorders Method

    }
}
