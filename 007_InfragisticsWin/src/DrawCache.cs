using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared;


namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates a drawing operation. The graphics object
	/// represents a drawing surface, such as the entire client
	/// area of a control, a clipped sub-area of that control,
	/// or persistence of that control onto an image or printer
	/// surface. The UIElement tree is rooted off a ControlUIElementBase,
	/// which also implements IDrawCache in order to pass itself
	/// in as a DrawCache object for its children. The ControlUIElementBase
	/// derived class manages both the Graphics and DrawCache object
	/// to match the native device context to a Graphics object.
	/// You are free to pass in your own Graphics and DrawCache pair
	/// to a DrawElement call, provided that the pair are matching one
	/// to one. You cannot mix the two graphics objects, nor the two
	/// draw cache objects.
	/// <para class="body">
	/// This is an important class to understand when developing custom
	/// UIElement and ControlUIElementBase derived classes. One of the
	/// primary responsibilities for UIElements is to draw themselves
	/// onto a device context. The ControlUIElementBase provides a single
	/// way to store allocated GDI+ drawing objects such as fonts, pens,
	/// brushes, line styles, hatch styles, etc. through the use of
	/// this DrawCache class. It's primary intention is to make repeated
	/// drawing operations somewhat faster by not repeatedly allocating and
	/// freeing GDI+ objects while executing the same drawing operation
	/// for consecutive UIElements.
	/// </para>
	/// <para class="body">
	/// DrawCache objects and Graphics objects are always tightly
	/// coupled and should never be mismatched or swapped between
	/// drawing operations. DrawCache.DrawElement tells the root
	/// ControlUIElementBase implementing this interface to begin
	/// caching GDI+ objects supplied by the DrawCache in its Graphics
	/// parameter. Hence, the following code:
	/// </para>
	/// <para class="code"><site target="csharp">
	/// Graphics graphics = this.CreateGraphics();
	/// DrawCache drawCache = new DrawCache( graphics );
	/// UIElement element = ...;
	/// element.DrawElement( graphics, drawCache, element.RectInsideBorders, element.ClipRect, 255 );
	/// drawCache.Dispose();
	/// graphics.Dispose();
	/// </site><site target="vb">
	/// Graphics graphics = this.CreateGraphics( );
	/// DrawCache drawCache = New DrawCache( graphics );
	/// UIElement element = ...;
	/// element.DrawElement( graphics, drawCache, element.RectInsideBorders, element.ClipRect, 255 );
	/// drawCache.Dispose( );
	/// graphics.Dispose( );
	/// </site></para>
	/// </summary>
	public sealed class DrawCache : IDisposable, IDrawCache
	{
		private static bool OSVersionChecked = false;
		private static bool isAlphaBlendingPossible = true;

		public DrawCache( System.Drawing.Graphics graphics, UIElement element, bool isAlphaBlendingSupported, bool doubleBuffer, float zoomFactor ) : this( graphics, element, isAlphaBlendingSupported ? AlphaBlendMode.Standard : AlphaBlendMode.Disabled, doubleBuffer, zoomFactor ) { }

		public DrawCache( System.Drawing.Graphics graphics, UIElement element, AlphaBlendMode alphaBlendMode, bool doubleBuffer, float zoomFactor )
		{
			this.mainElement = element;

			ControlUIElementBase controlElement = element.ControlElement;

			this.isPrint			 = controlElement.IsPrint;
			this.doubleBuffer		 = doubleBuffer;			
			this.textRenderingMode	 = controlElement.TextRenderingMode;

			this.colorRenderMode     = isPrint
				? (ColorRenderMode)controlElement.PrintColorMode
				: ColorRenderMode.Normal;

			// Alpha blending is recorded as unsupported when printing even if the caller asked for
			// it; the value 1 or 0 settles the tri-state field so IsAlphaBlendingSupported never
			// probes the OS for this instance.
			this.isAlphaBlendingSupported = alphaBlendMode != AlphaBlendMode.Disabled && !isPrint ? 1 : 0;
			
            // Printing always forces Disabled, so GetGraphics never hands out a staging surface
            // for a printer or metafile target.
            this.alphaBlendMode = this.isPrint ? AlphaBlendMode.Disabled : alphaBlendMode;

			this.graphics = graphics;

            this.doubleBufferGraphics = null;
			this.doubleBufferBitmap = null;
			this.consolidatedDC = new NativeMemoryDCData();
			this.stagingDC = new NativeMemoryDCData();

			this.backBrushColor = Color.Empty;
			this.textBrushColor = Color.Empty;
			this.backBrush = null;
			this.textBrush = null;
			this.hatchBrush = null;

			this.pen = new Pen[MaxPenTypes];
			this.penColor = new Color[MaxPenTypes];

			// Starting as Committed means the first GetStagingGraphics call takes the "new
			// context" path and copies the consolidated area into the staging surface before
			// anything is drawn on it.
			this.stagingContext.Committed = true;

			// Paired with EndGraphicsCaching in FreeState; FreeState is guarded by the disposed
			// flag so the pair is balanced at most once per instance.
			DrawUtility.BeginGraphicsCaching();

			this.preventBackgroundRendering = this.isPrint
				&& this.colorRenderMode == ColorRenderMode.Monochrome;

			this.useGrayScaleColors = this.isPrint
				&& this.colorRenderMode == ColorRenderMode.GrayScale;

			this.useMonochromeColors = this.isPrint
				&& this.colorRenderMode == ColorRenderMode.Monochrome;

			// The page scale is captured once here; later changes to graphics.PageScale are not
			// seen by GetBaseFont or the font cache comparisons.
			this.graphicsPageScale = this.graphics.PageScale;

			this.fontBase = Utilities.GetFontForZoomFactor( controlElement.Control.Font, zoomFactor, false );
			// GetFontForZoomFactor returns a new font only when it rescales, so the control's own
			// Font is never disposed when the zoom factor is exactly 1.
			this.shouldDisposeBaseFont = zoomFactor != 1; // if we rescaled the font based on the zoomfactor then we need to dispose of the font
			this.zoomFactor = zoomFactor;

			// Print and Optimized modes always draw straight onto MainGraphics and skip the
			// staging surface, regardless of the per-element alpha level.
			this.forceUseMainGraphics = this.IsPrint || this.AlphaBlendMode == AlphaBlendMode.Optimized;
		}

		~DrawCache()
		{
			this.FreeState();
		}

		public void Dispose()
		{
			this.FreeState();
			GC.SuppressFinalize( this );
		}

		private void FreeState()
		{
			// Both Dispose and the finalizer route here, and the flag makes a second call a no-op
			// so GDI handles are not released twice.
			if ( this.disposed ) return;

			this.disposed = true;

			// Pending off-screen content must be pushed to the target before the buffers below are
			// torn down; FlushCachedGraphics reads doubleBufferBitmap and the consolidated DC,
			// both disposed a few steps later.
			DrawUtility.EndGraphicsCaching();

			this.FlushCachedGraphics();
			
			// When page scale is 1, fontBaseScaled is the same object as fontBase; that case is
			// left to the shouldDisposeBaseFont check at the end so the font is not disposed
			// twice.
			if ( this.fontBaseScaled != null && this.fontBaseScaled != this.fontBase )
			{
				this.fontBaseScaled.Dispose();
				this.fontBaseScaled = null;
			}

			this.DisposeDoubleBuffer();

			// Either handle being non-zero is enough, since DisposeNativeWindowMethods tolerates
			// an already released structure.
			if (this.consolidatedDC.hdc != IntPtr.Zero || this.stagingDC.hdc != IntPtr.Zero)
			{
				DisposeNativeWindowMethods( ref this.consolidatedDC );
				DisposeNativeWindowMethods( ref this.stagingDC );
			}

			if ( this.fontCache != null )
			{
				foreach( Font font in this.fontCache )
					font.Dispose();
				
				this.fontCache.Clear();
			}

			if ( this.backBrush != null )
			{
				this.backBrush.Dispose();
				this.backBrush = null;
			}

			for ( int i = 0; i < MaxPenTypes; i++ )
			{
				if ( this.pen[i] != null )
				{
					this.pen[i].Dispose();
					this.pen[i] = null;
				}
			}

			if ( this.textBrush != null )
			{
				this.textBrush.Dispose();
				this.textBrush = null;
			}

			if ( this.hatchBrush != null )
			{
				this.hatchBrush.Dispose();
				this.hatchBrush = null;
			}

			this.lastStringFormat = null;
			// All bits set is the "no last format" marker; GetCachedStringFormat also reuses this
			// value as the eviction key once the dictionary grows past 100 entries.
			this.lastStringFormatHash = unchecked( (uint)-1 );

			if ( this.stringFormats != null )
			{
				foreach( StringFormat stringFormat in this.stringFormats.Values )
					stringFormat.Dispose();

				this.stringFormats = null;
			}

			if ( this.cachedImageResources != null )
			{
				foreach( ImageResource imageResource in this.cachedImageResources )
				{
					if ( imageResource.image != null )
						imageResource.image.Dispose();
					
					if ( imageResource.stream != null )
						imageResource.stream.Close();
				}
				this.cachedImageResources = null;
			}

			if ( this.cachedDisposableResources != null )
			{
				foreach( IDisposable disposable in this.cachedDisposableResources )
					disposable.Dispose();

				this.cachedDisposableResources = null;
			}

			if ( this.shouldDisposeBaseFont )
				this.fontBase.Dispose( );
		}
	   
		internal bool IsPrint
		{
			get { return this.isPrint; }
		}
			
		internal TextRenderingMode ControlElemTextRenderingMode
		{
			get { return this.textRenderingMode; }
		}

		/// <summary>
		/// The OS check runs once per process and the outcome is kept in static fields; a later
		/// failure in InitializeStagingGraphics can also switch it off for every instance.
		/// </summary>
		internal static bool IsAlphaBlendingPossible
		{
			get
			{

				// Once isAlphaBlendingPossible has been cleared the OS is never checked again, so
				// the flag only ever moves from true to false.
				if ( DrawCache.isAlphaBlendingPossible && !OSVersionChecked )
				{
					// Lets attempt to catch problems with AlphaBlending
					//
					DrawCache.OSVersionChecked = true;

					switch ( Environment.OSVersion.Platform )
					{
						case PlatformID.Win32S:
							DrawCache.isAlphaBlendingPossible = false;
							break;

						case PlatformID.Win32NT:
							
							// Lets catch any WindowsNT 3.X/4.X..
							if( Version.Parse("5.0.0.0") > Environment.OSVersion.Version ) 
							{
								DrawCache.isAlphaBlendingPossible = false;
							}					
							break;
					}
				}
				
				return DrawCache.isAlphaBlendingPossible;
			}
		}
			
		internal bool IsAlphaBlendingSupported
		{
			get
			{
				// The field is tri-state: -1 unresolved, 0 no, 1 yes. Setting it to -1 after a
				// failed surface setup makes the next read fall back to the process-wide check.
				if ( -1 == this.isAlphaBlendingSupported )
					this.isAlphaBlendingSupported = DrawCache.IsAlphaBlendingPossible ? 1 : 0;
								
				return this.isAlphaBlendingSupported != 0;
			}
		}
		
		/// <summary>
		/// Only the two memory DCs owned by this cache can be matched; any other Graphics returns
		/// IntPtr.Zero, so callers must handle a zero handle.
		/// </summary>
		internal IntPtr GetNativeDC( ref UIElementDrawParams drawParams )
		{
			Graphics graphics = drawParams.Graphics;

			if ( graphics == this.consolidatedDC.graphics )
				return this.consolidatedDC.hdc;

			if ( graphics == this.stagingDC.graphics )
				return this.stagingDC.hdc;

			return IntPtr.Zero;
		}

		private Font GetBaseFont( ref UIElementDrawParams drawParams )
		{
			if ( this.fontBaseScaled == null )
			{				
				// At page scale 1 the base font is shared rather than copied; otherwise a new font
				// is built whose point size is multiplied by the page scale, for example 9pt at
				// scale 0.5 becomes 4.5pt.
				if ( this.graphicsPageScale == 1f )
					this.fontBaseScaled = this.fontBase;
				else
					this.fontBaseScaled = new  Font( this.fontBase.Name, this.fontBase.SizeInPoints * this.graphicsPageScale, this.fontBase.Style, GraphicsUnit.Point );
			}
			
			return this.fontBaseScaled;
		}

		private List<Font> FontCache
		{
			get
			{
				if ( this.fontCache == null )
					this.fontCache = new List<Font>( 4 );

				return this.fontCache;
			}
		}
		
		/// <summary>
		/// New fonts are inserted at the front, so the list runs from most to least recently
		/// created and eviction removes the oldest.
		/// </summary>
		private Font GetCachedFont( ref UIElementDrawParams drawParams, Font baseFont )
		{
			// This is a hybrid cache handling simple cases as well as complex cases
			//
			if ( this.fontCache != null )
			{
				for( int i = 0, count = this.fontCache.Count; i < count; i++ )
				{
					Font font = this.fontCache[i];

					// We can have hardware rendering, shouldn't check Equals( font )
					// because graphics of the cache can not match the current ones.
					//
					// We are now toodling with the base font size to emulate zooming and so
					// we need to take the zoom factor into consideration.
					// 
					if ( drawParams.AppearanceData.FontData.IsSameFont( baseFont, font, this.graphicsPageScale, this.zoomFactor ) )
						return font;
				}
			}

			Font fontCreated = drawParams.AppearanceData.CreateFont( baseFont, this.graphicsPageScale );

			// A null result from CreateFont means the appearance keeps the base font, and nothing
			// is added to the cache.
			if ( fontCreated == null )
				return baseFont;

			// When we create a font with size zero setting SizeInPoints to 0 throws an error. So handle that.
			//
			if ( drawParams.AppearanceData.FontData.ShouldSerializeSizeInPoints( ) )
				fontCreated = Utilities.GetFontForZoomFactor( fontCreated, this.zoomFactor, true );

			// The check runs before the insert, so the list can hold MaxCachedFonts + 1 fonts;
			// with the default of 5 the sixth font is kept and the seventh triggers eviction. With
			// MaxCachedFonts set to 0 the list still holds one font.
			if ( this.FontCache.Count > DrawCache.MaxCachedFonts )
			{	
				// OPTIMIZATION
				// Way to go with the complex cache here, deleting
				// the last element from the list if we're going too
				// big, no point in special case handling
				//
				this.fontCache[ this.fontCache.Count - 1 ].Dispose();
				this.fontCache.RemoveAt( this.fontCache.Count - 1 );
			}

			this.FontCache.Insert( 0, fontCreated );

			return fontCreated;
		}

		internal Font GetFont( ref UIElementDrawParams drawParams )
		{
			Font baseFont = this.GetBaseFont( ref drawParams );

			if ( !drawParams.AppearanceData.HasFontData )
				return baseFont;

			return this.GetCachedFont( ref drawParams, baseFont );
		}


		/// <summary>
		/// Priority order: the consolidated alpha-blend surface, then the double buffer, then the
		/// caller's graphics. Whatever surface was set up in InitializeGraphics wins.
		/// </summary>
		private Graphics MainGraphics
		{
			get { return this.consolidatedDC.graphics ?? this.doubleBufferGraphics ?? this.graphics; }
		}


		/// <summary>
		/// The bitmap is sized to the invalid area, or to the span from overallArea's origin to
		/// invalidArea's far edge when the invalid-rect optimisation is disabled, and the graphics
		/// is translated so callers can keep drawing in their own coordinates.
		/// </summary>
		private void CreateNativeWindowMethodsHelper(IntPtr hdcGraphics, ref NativeMemoryDCData data)
		{
			int invalidWidth;
			int invalidHeight;

			if ( DrawUtility.DisableInvalidRectRenderingOptimizations )
			{
				// Measuring from overallArea's origin makes the bitmap cover the whole region up
				// to the invalid edge; with overall (0,0) and invalid (10,10,30,20) the bitmap is
				// 40x30 instead of 30x20.
				invalidWidth = this.invalidArea.Right - this.overallArea.Left;
				invalidHeight = this.invalidArea.Bottom - this.overallArea.Top;
			}
			else
			{
				invalidWidth = this.invalidArea.Width;
				invalidHeight = this.invalidArea.Height;				
			}

			// Add one pixel for connectors
			//
			if ( this.invalidArea != this.overallArea )
			{
				invalidWidth++;
				invalidHeight++;
			}

			// A null graphics on return is the failure signal callers test; any exception below is
			// swallowed so the handles already created stay in data for DisposeNativeWindowMethods
			// to release.
			data.graphics = null;

			try 
			{
				data.hdc = NativeWindowMethods.CreateCompatibleDC( IntPtr.Zero );

				if ( data.hdc != IntPtr.Zero )
				{
					if (this.mainElement.Control != null && this.mainElement.Control is ISupportGlass && ((ISupportGlass)this.mainElement.Control).HasTransparentRegion)
					{
						//Create a bitmap that in fact has a negative height. this will insure that our buffer gets drawn in the standard orientation.
						data.hbitmap = NativeWindowMethods.CreateDibSection( data.hdc, invalidWidth, -invalidHeight, null);
					}
					else
					{	
						data.hbitmap = NativeWindowMethods.CreateDibSection( data.hdc, invalidWidth, invalidHeight, null);
					}

					if ( data.hbitmap != IntPtr.Zero )
					{
						data.hbitmapOld = NativeWindowMethods.SelectObject( data.hdc, data.hbitmap );
						data.graphics = Graphics.FromHdcInternal( data.hdc );

						if ( DrawUtility.DisableInvalidRectRenderingOptimizations )
							GraphicsTransform.TranslateGraphics( data.graphics, -this.overallArea.X, -this.overallArea.Y );
						else
							GraphicsTransform.TranslateGraphics( data.graphics, -this.invalidArea.X, -this.invalidArea.Y );							
					}
				}
			}
			catch( Exception ) { }
		}

		private void InitializeGraphics( ref UIElementDrawParams drawParams )
		{
			// Only the first call sets up surfaces; the flag is set before any work so a failure
			// part way through is not retried on later calls.
			if ( this.graphicsInitialized )
				return;
            
			this.graphicsInitialized = true;

			// Printing always draws straight onto the supplied graphics with no off-screen
			// surface.
			if ( this.IsPrint ) return;

			Control control = drawParams.ControlElement.Control;

			bool isGlassEnabled = control is ISupportGlass && ((ISupportGlass)control).HasTransparentRegion;

			// A staging surface is also used for theme drawing without the visual style renderer
			// and for glass, not only for Standard alpha blending, unless
			// PreventAlphaBlendGraphics is set.
			bool useStagingGraphics =
                ( this.AlphaBlendMode == AlphaBlendMode.Standard ||
					( drawParams.UsesThemes && !XPThemes.UseVisualStyleRenderer ) ||
					isGlassEnabled ) &&
				!this.PreventAlphaBlendGraphics;

			// Attempt to setup the alpha blend graphics
			//
			if ( useStagingGraphics )
			{
				try
				{
					SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

					// The assert is only made when the environment allows it; without it the
					// native calls may throw, which the empty catch turns into a fall-back to the
					// paths below.
					if ( Utilities.CanAssert )
						securityPermission.Assert();

					this.InitializeAlphaBlendGraphics();

					SecurityPermission.RevertAssert();					
				}
				catch {}

				// Initialize the graphics background and if it fails
				// fall back if we have this functionality enabled
				//
				if ( this.consolidatedDC.graphics != null && 
					!this.InitializeGraphicsBackground( ref drawParams, this.consolidatedDC.graphics ) )
				{
					DisposeNativeWindowMethods( ref this.consolidatedDC );
				}

				// If everything worked, jump out early
				// otherwise fall back to default
				//
				if ( this.consolidatedDC.graphics != null )
					return;
				else
					this.isAlphaBlendingSupported = -1;
			}

			// No alphablend support, use doublebuffer if required
			//
			if ( !this.doubleBuffer )
			{
				// Without double buffering, the background is painted directly only for an opaque
				// control rooted at the control element; a translucent back color is left for the
				// element itself to draw.
				if ( this.mainElement is ControlUIElementBase &&
					drawParams.ControlElement.Control.BackColor.A == 255 )
				{
					this.InitializeGraphicsBackground( ref drawParams, this.MainGraphics );
				}
				return;
			}

			// Last case, double buffer the entire graphics
			// clipped to the invalid rectangle location.
			//
			try
			{
				// The buffer reaches from overallArea's origin to the invalid area's far edge,
				// matching the offsets FlushCachedGraphics uses when copying it back.
				this.doubleBufferBitmap = new Bitmap( 
					this.invalidArea.Right - this.overallArea.Left,
					this.invalidArea.Bottom - this.overallArea.Top,
					this.graphics );
				this.doubleBufferGraphics = Graphics.FromImage( this.doubleBufferBitmap );
				
				this.InitializeGraphicsBackground( ref drawParams, this.doubleBufferGraphics );

				// Translate graphics to overall area clip area
				//
				GraphicsTransform.TranslateGraphics( this.doubleBufferGraphics, -this.overallArea.X, -this.overallArea.Y );

				// Copy the clipping regions for preventing original rectangle behind clip area on copy
				//
				DrawCache.CopyClipRegion( this.doubleBufferGraphics, this.graphics );
			}
			catch( Exception )
			{
				// It didn't work, we tried our best, now disable it the
				// double buffer graphics, else we'll end up with a series
				// of empty areas
				//
				this.DisposeDoubleBuffer();
			}
		}	

		/// <summary>
		/// Returns false only when an exception occurs; callers use that to throw away a surface
		/// they could not prepare.
		/// </summary>
		private bool InitializeGraphicsBackground( ref UIElementDrawParams drawParams, System.Drawing.Graphics g )
		{
			Brush clearBrush = null;

			try
			{
				// Check if we have an control element. If the 
				// control is holding a custom alphablend value,
				// we need to draw the entire area with that background
				// before we can proceed
				//
				if ( this.mainElement is ControlUIElementBase &&
					drawParams.ControlElement != null &&
					drawParams.ControlElement.Control != null )
				{
					Color color = drawParams.ControlElement.Control.BackColor;

					// For a translucent control the existing pixels of the target are copied in,
					// so the semi-transparent back color later blends with what is really behind
					// it.
					if ( color.A < 255 )
					{
						// Clip rect could also be used here, also need to transform
						// the coordinate points based on the current graphics scale,
						// since we're always drawing in the current world space coordinates,
						// while our graphics is pixel based. Transform them both now, it's safe
						// to do so, since the doublebuffer graphics may not clipped yet.

						// Transform the overall area from page to world coordinates
						//
						Rectangle area = this.invalidArea;
						Point[] points = new Point[] { area.Location };
						// The location is moved from page to world space on the source graphics,
						// then into the pixel space of g, because the two surfaces may carry
						// different transforms.
						this.graphics.TransformPoints( 
							CoordinateSpace.Page, 
							CoordinateSpace.World, 
							points );
						area.Location = points[0];

						// Transform world to pixel
						//
						Point location = area.Location;
						GraphicsTransform.TransformPoint( g, ref location );

						// Copy the source area into the destination area
						//
						Utilities.CopyGraphics( g, location, this.graphics, area );
						return true;
					}
				}

				// Initialize the control element background color
				// first, since we want to stay within the target area
				//
				Color backColor = Color.Empty;
				bool isTransparent = false;

				try
				{
					// Reading the parent control needs window permission; a SecurityException
					// leaves backColor empty and falls back to the element's own back brush.
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

					if ( Utilities.CanAssert )
						uiPermission.Assert( );
						
					if( null != drawParams.ControlElement.Control )
					{
						Control control = drawParams.ControlElement.Control;

						// For glass controls, the transparent region is cut out of the fill so the
						// glass frame stays see-through.
						if ( control is ISupportGlass && ((ISupportGlass)control).HasTransparentRegion )
							isTransparent = true;

						Control parentControl = control.Parent;

						if ( null != parentControl )
							backColor = parentControl.BackColor;
					}

					SecurityPermission.RevertAssert();				
				}
				catch( SecurityException ) { }

				if ( backColor == Color.Empty )
				{
					if (isTransparent)
					{
						Region fillRegion = new Region(this.invalidArea);

						//exclude anything that uses the the graphic frame
						fillRegion.Exclude(((ISupportGlass)drawParams.ControlElement.Control).TransparentRegion);
						g.FillRegion(drawParams.BackBrush, fillRegion);
						fillRegion.Dispose();
					}
					else
					{	
						g.FillRectangle( drawParams.BackBrush, this.invalidArea );
					}
				}
				else
				{
					// The brush comes from CreateBrush rather than the cached back brush, so it is
					// owned here and disposed in the finally block.
					clearBrush = this.CreateBrush( backColor );

					if (isTransparent)
					{
						Region fillRegion = new Region(this.invalidArea);

						//exclude anything that uses the the graphic frame
						fillRegion.Exclude(((ISupportGlass)drawParams.ControlElement.Control).TransparentRegion);
						g.FillRegion(clearBrush, fillRegion);

						fillRegion.Dispose();
					}
					else
					{
						g.FillRectangle( clearBrush, this.invalidArea );
					}
				}

				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// Cleanup and return success
				//
				if ( clearBrush != null )
					clearBrush.Dispose();
			}
		}

		private void InitializeAlphaBlendGraphics()
		{
			IntPtr hdcGraphics = IntPtr.Zero;

			try
			{
				// Get the HDC for the original graphics object,
				// we can only call this api within assert, it's safe
				// to do so since we're not returning the pointer for
				// use outside this classes assembly
				// 
				hdcGraphics = this.graphics.GetHdc();

				// If we've gotten the graphics handle, create the memory dc and
				// setup the memory bitmap. Also translate the graphics to the invalid
				// rectangle location, so we'll get optimal rendering and this will be
				// consistent with a staging graphics alphablend.
				//
				if ( hdcGraphics != IntPtr.Zero )
				{
					this.CreateNativeWindowMethodsHelper( hdcGraphics, ref this.consolidatedDC );

					// A helper failure leaves a DC or bitmap handle allocated without a graphics
					// object, so the partial state is freed here.
					if ( this.consolidatedDC.graphics == null )
					{
						DisposeNativeWindowMethods( ref this.consolidatedDC );
					}
					else
					{
						int bitsPerPixel = NativeWindowMethods.GetDeviceCaps( this.consolidatedDC.hdc, (int)DeviceCap.BITSPIXEL );

						// AlphaBlend with 8 BitsPerPixel gives bad results, most palette
						// color is not represented.
						//
						if ( bitsPerPixel <= 8 )
							DisposeNativeWindowMethods( ref this.consolidatedDC );
					}
				}
			}
			catch( Exception )
			{
				DisposeNativeWindowMethods( ref this.consolidatedDC );
			}

			// Release the originating graphics
			//
			if ( hdcGraphics != IntPtr.Zero )
				Utilities.ReleaseGraphicsHdc( this.graphics, hdcGraphics );
		}

		/// <summary>
		/// The staging surface is created lazily and only on top of an existing consolidated
		/// surface; blended drawing goes to staging first and is later alpha-blended onto
		/// consolidated.
		/// </summary>
		private void InitializeStagingGraphics( ref UIElementDrawParams drawParams )
		{
			if ( this.stagingDC.graphics != null )
				return;

			if ( this.IsPrint )
				return;
			
			// Need the consolidated and staging device context graphics
			//
			if ( this.consolidatedDC.graphics == null )
				return;

			IntPtr hdcGraphics = IntPtr.Zero;

			try
			{
				SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Utilities.CanAssert )
					securityPermission.Assert();

				hdcGraphics = this.graphics.GetHdc();

				if ( hdcGraphics != IntPtr.Zero )
				{
					this.CreateNativeWindowMethodsHelper( hdcGraphics, ref this.stagingDC );
				}
			}
			catch( Exception )
			{
				DisposeNativeWindowMethods( ref this.stagingDC );
			}

			// Release the originating graphics
			//
			if ( hdcGraphics != IntPtr.Zero )
				Utilities.ReleaseGraphicsHdc( this.graphics, hdcGraphics );

			// Make the staging DC clear by copying the region
			// to be invalidated to it
			//
			if ( this.stagingDC.graphics != null )
			{
				try
				{
					// This 1x1 blend is a probe of the AlphaBlend call on this system; the last
					// argument encodes a constant alpha in the third byte, as
					// CommitNativeStagingArea does with AlphaLevel. If it throws, alpha blending
					// is switched off process-wide.
					NativeWindowMethods.AlphaBlend( 
						this.stagingDC.hdc,
						this.invalidArea.Left, 
						this.invalidArea.Top, 
						1,
						1,
						this.consolidatedDC.hdc, 
						this.invalidArea.Left, 
						this.invalidArea.Top, 
						1,
						1,
						0x640000
						);

				}
				catch( Exception )
				{
					DisposeNativeWindowMethods( ref this.stagingDC );
					DrawCache.isAlphaBlendingPossible = false;
				}
			}

			// Failed to allocate native graphics, disable the
			// alpha channel chaching infrastructure
			//
			if ( this.stagingDC.graphics == null )
			{
				// A failed staging surface forces GetGraphics back to MainGraphics for later
				// elements through the unresolved support flag.
				this.isAlphaBlendingSupported = -1;
				DisposeNativeWindowMethods( ref this.stagingDC );
			}
		}
			

		internal Graphics GetGraphics( ref UIElementDrawParams drawParams )
		{
			// Figure out the drawing mode if required
			// but only on the first call to this method
			//
			if ( !this.graphicsInitialized )
				this.InitializeGraphics( ref drawParams );

			// Primarily for DoubleBuffering, we return the last
			// element bound DoubleBuffered graphics object
			//
			if ( this.forceUseMainGraphics || !this.IsAlphaBlendingSupported )
				return this.MainGraphics;

			// Got here? return the staging graphics, and release
			// any unused resources and dispose of any allocated
			// resources when we're done if requested
			//
			return this.GetStagingGraphics( ref drawParams );
		}

		private Graphics GetStagingGraphics( ref UIElementDrawParams drawParams )
		{
			// Create the area rectangle, make it match device context size
			// to avoid confusion in display linking
			//
			Rectangle area = new Rectangle( 
				this.invalidArea.Left - this.overallArea.Left, 
				this.invalidArea.Top - this.overallArea.Top, 
				this.invalidArea.Width, 
				this.invalidArea.Height );

			StagingContext newContext = new StagingContext( ref drawParams, area );

			// Check if we're changing drawing profiles, and we
			// have a graphics object, we must synchronize the
			// two graphics objects in that case if we're not already
			// flushed
			//
			if ( this.stagingDC.graphics != null && !this.stagingContext.IsCompatible( ref newContext ) )
				this.CommitStagingArea();

			// If the alpha level is above the threshold,
			// just return the main graphics, ready to go
			//
			if ( newContext.AlphaLevel > 254 )
				return this.MainGraphics;

			// Next, check if we need to initialize the staging graphics
			//
			if ( this.stagingDC.graphics == null )
			{
				this.InitializeStagingGraphics( ref drawParams );

				// The initialize failed, and we can't use it for this pass
				//
				if ( this.stagingDC.graphics == null )
					return this.MainGraphics;

				// A fresh staging surface has nothing pending, so the new context is installed
				// below and the area is refreshed from consolidated.
				this.stagingContext.Committed = true;
			}

			// Ready to proceed, check the context first
			// to see if we cn reuse it, and commit the current results
			// only if we need a new one
			// 
			if ( !this.stagingContext.Committed )
				return this.stagingDC.graphics;

			// Intialize the new context
			//
			this.stagingContext = newContext;

			// Can't do anything if the stagingDC and/or the consolidatedDC are invalid
			//
			if ( this.stagingDC.hdc == IntPtr.Zero || this.consolidatedDC.hdc == IntPtr.Zero )
				return this.MainGraphics;

			return this.GetNativeGraphics( ref newContext );
		}

		/// <summary>
		/// The staging area starts as a copy of the consolidated pixels, so the later alpha blend
		/// mixes new drawing with what lay beneath.
		/// </summary>
		private Graphics GetNativeGraphics( ref StagingContext newContext )
		{
			// Initialize the staging area as required
			//
			Rectangle area = newContext.Rect;

			// Account for the current graphics state
			//
			GraphicsTransform.TransformRectangle( this.stagingDC.graphics, ref area );

			// Copy the area on consolidated to staging
			NativeWindowMethods.BitBltApi( this.stagingDC.hdc, area.Left, area.Top, area.Width, area.Height, this.consolidatedDC.hdc, area.Left, area.Top, NativeWindowMethods.SRCCOPY );

			// Copy the clipping regions for preventing original rectangle behind clip area on copy
			//
			DrawCache.CopyClipRegion( this.stagingDC.graphics, this.consolidatedDC.graphics );

			// Return the graphics object
			//
			return this.stagingDC.graphics;
		}

		/// <summary>
		/// Clip copy failures are ignored; the target keeps its previous clip in that case.
		/// </summary>
		private static void CopyClipRegion( Graphics target, Graphics source )
		{
			try
			{
				Region clip = source.Clip;

				// The Clip setter copies the region, so the copy returned by the getter is
				// disposed afterwards.
				target.Clip = clip;

				if ( clip != null )
					clip.Dispose();
			}
			catch( Exception ) {}
		}

		/// <summary>
		/// Both areas must be set before the first GetGraphics call; all surface sizes and offsets
		/// are derived from them.
		/// </summary>
		internal void InitAreas( Rectangle overallArea, Rectangle invalidArea )
		{
			this.overallArea = overallArea;
			this.invalidArea = invalidArea;
		}

		private void FlushCachedGraphics()
		{
			// Bail out for printing purposes
			//
			if ( this.IsPrint ) return;

			// Check for the double buffered overload first
			//
			if ( this.doubleBufferBitmap != null )
			{
				this.graphics.DrawImage( 
					this.doubleBufferBitmap,
					this.invalidArea,
					this.invalidArea.Left - this.overallArea.Left, 
					this.invalidArea.Top - this.overallArea.Top, 
					this.invalidArea.Width, 
					this.invalidArea.Height, 
					GraphicsUnit.Pixel );
				return;
			}

			// Item, Check the staging area, complete any pending
			// commisions, so we'll be ready to copy out the single-
			// threaded drawing area context
			//
			this.CommitStagingArea();

			// Also, check if we're bailing out due to the use of MetaFiles
			// or we know that alphablend is unsupported
			//
			if ( this.consolidatedDC.hdc == IntPtr.Zero )
				return;

			this.FlushNativeCachedGraphics();
		}

		private void FlushNativeCachedGraphics()
		{
			IntPtr graphicsHdc = IntPtr.Zero;
			Region graphicsClipRegion = null;
			IntPtr graphicsClipRegionHandle = IntPtr.Zero;

			try
			{
				// By default, we can't setup the clipping region in the device context
				// with the overload that doesn't work with world coordinates, pairing
				// it with Regions allows us to setup a native complementary ClipRgn, and
				// we can succesfully draw it in world space. This code puts workable pixel space
				// into the graphics object in a temporary array that we can extract coordinate point
				// pairs from. It doesn't modify the state of the graphics object.
				//
				SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Utilities.CanAssert )
					securityPermission.Assert();

				Point[] rectPoints = new Point[] { this.invalidArea.Location, new Point( this.invalidArea.Right, this.invalidArea.Bottom ) };
				this.graphics.TransformPoints( CoordinateSpace.Page, CoordinateSpace.World, rectPoints );
				
				// Fetch the clip region, and get an HRGN handle for it, assumes
				// that it's forced to workable values, otherwise we can do nothing.
				//
				graphicsClipRegion = this.graphics.Clip;
				// GetHrgn allocates a native region owned here; the finally block deletes it after
				// deselecting it from the HDC.
				graphicsClipRegionHandle = ( graphicsClipRegion == null ) ? IntPtr.Zero : graphicsClipRegion.GetHrgn( this.graphics );
			
				// Get the HDC for the originating graphics
				//
				graphicsHdc = this.graphics.GetHdc();

				// If we have a valid HRGN handle, select it
				// into the input HRGN.
				//
				if ( graphicsClipRegionHandle != IntPtr.Zero )
					NativeWindowMethods.SelectClipRgnApi( graphicsHdc, graphicsClipRegionHandle );
				
				// Make pixel space point equivelant to the original world space
				// graphics object point. This is tough, we want to setup the graphics
				// object so world space point is equivelant to the pixel space point.
				// So we have to juggle the graphics object transform and push world space
				// points to the AlphaBlend API, the results will look just right, say
				// if you had a 20x20 point rectangle with pixel bias on 50x50 pixel
				// device, it would look scrambled without this accuracy.
				//
				Point targetLocation = this.invalidArea.Location;
				GraphicsTransform.TransformPoint( this.consolidatedDC.graphics, ref targetLocation );

				// Copy the consolidated graphics to the input HDC
				//
				NativeWindowMethods.BitBltApi( 
					graphicsHdc, // hdc
					rectPoints[0].X,
					rectPoints[0].Y,
					rectPoints[1].X - rectPoints[0].X,
					rectPoints[1].Y - rectPoints[0].Y,	 
					this.consolidatedDC.hdc,
					targetLocation.X, 
					targetLocation.Y, 
					NativeWindowMethods.SRCCOPY );
			}
			finally
			{
				// Cleanup and restore the clip rgn
				//
				if ( graphicsClipRegionHandle != IntPtr.Zero )
				{
					// The target HDC's clip is reset before the region handle is deleted, so the
					// DC never holds a deleted region.
					NativeWindowMethods.SelectClipRgnApi( graphicsHdc, IntPtr.Zero );
					NativeWindowMethods.DeleteObject( graphicsClipRegionHandle );
				}

				// Dispose the clip region
				//
				if ( graphicsClipRegion != null )
					graphicsClipRegion.Dispose();

				// Release the graphics context
				//
				if ( graphicsHdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( this.graphics, graphicsHdc );
			}
		}

		private void CommitStagingArea()
		{
			// Nothing is blended when printing, when no staging surface exists, or when the
			// current context is already committed.
			if ( this.IsPrint || this.stagingDC.hdc == IntPtr.Zero || this.stagingContext.Committed )
				return;

			// At alpha level 0 the staged drawing is dropped, but the context is still marked
			// committed.
			if ( this.stagingDC.hdc != IntPtr.Zero && this.stagingContext.AlphaLevel > 0 )
			{
				this.CommitNativeStagingArea();
			}

			// Bookkeeping
			this.stagingContext.Committed = true;
		}

		private void CommitNativeStagingArea()
		{
			Rectangle transformedStagingRect = this.stagingContext.Rect;

			GraphicsTransform.TransformRectangle( this.stagingDC.graphics, ref transformedStagingRect );
			// Alpha blend it into the consolidated device context
			NativeWindowMethods.AlphaBlend( 
				this.consolidatedDC.hdc,
				transformedStagingRect.Left,
				transformedStagingRect.Top,
				transformedStagingRect.Width,
				transformedStagingRect.Height,
				this.stagingDC.hdc, 
				transformedStagingRect.Left, 
				transformedStagingRect.Top, 
				transformedStagingRect.Width, 
				transformedStagingRect.Height, 
				this.stagingContext.AlphaLevel * 0x10000 );

			// Copy the clipping regions for preventing original rectangle behind clip area on copy
			//
			DrawCache.CopyClipRegion( this.consolidatedDC.graphics, this.stagingDC.graphics );
		}

		private void DisposeDoubleBuffer()
		{
			if ( this.doubleBufferGraphics != null )
			{
				this.doubleBufferGraphics.Dispose();
				this.doubleBufferGraphics = null;
			}

			if ( this.doubleBufferBitmap != null )
			{
				this.doubleBufferBitmap.Dispose();
				this.doubleBufferBitmap = null;
			}
		}

		/// <summary>
		/// Graphics is disposed before the DC is deleted because it wraps that HDC; the original
		/// bitmap is selected back in before DeleteDC so the DIB can be deleted afterwards.
		/// </summary>
		private static void DisposeNativeWindowMethods( ref NativeMemoryDCData data )
		{
			// Item, dispose the graphics object
			//
			if ( data.graphics != null )
			{
				data.graphics.Dispose();
				data.graphics = null;
			}

			// Item, release and dispose of the device context
			//
			if ( data.hdc != IntPtr.Zero )
			{
				if ( data.hbitmapOld != IntPtr.Zero )
					NativeWindowMethods.SelectObject( data.hdc, data.hbitmapOld );

				NativeWindowMethods.DeleteDC( data.hdc );
				data.hdc = IntPtr.Zero;
			}

			// Item, release and dispose of the bitmap
			//
			if ( data.hbitmap != IntPtr.Zero )
			{
				NativeWindowMethods.DeleteObject( data.hbitmap );
				data.hbitmap = IntPtr.Zero;
			}
		}

		/// <summary>
		/// The caller owns the returned brush; the cached getters dispose the brush they replace.
		/// </summary>
		private Brush CreateBrush( Color color )
		{
			// Could use drawing algorithm here, but why bother
			// this is called explicitly and much more rarely.
			//
			return new System.Drawing.SolidBrush( this.GetNearestColor( color ) );
		}

		/// <summary>
		/// Monochrome forces black for every pen regardless of the requested color, before
		/// grayscale or nearest-color mapping runs.
		/// </summary>
		private Pen CreatePen( Color color )
		{
			// override the color if the render mode is monochrome.
			if ( this.useMonochromeColors )
				color = DrawCache.MonochromeForeColor;

			return new System.Drawing.Pen( this.GetNearestColor( color ) );
		}

		internal Brush GetBackBrush( Color color )
		{
			// override the color if the render mode is monochrome.
			if ( this.useMonochromeColors )
				color = DrawCache.MonochromeBackColor;

			// The comparison uses the color after the monochrome override but before nearest-color
			// mapping, so requests differing only in the original color still rebuild.
			if (this.backBrush == null ||
                 color != this.backBrushColor)
            {
				// A solid brush is updated in place rather than rebuilt; transparent keeps its
				// exact value and skips GetNearestColor.
				if (this.backBrush is SolidBrush)
				{
					this.backBrushColor = color;

					if (color == Color.Transparent)
						((SolidBrush)this.backBrush).Color = color;
					else
						((SolidBrush)this.backBrush).Color = this.GetNearestColor( color );

				}
				else
				{

					if (this.backBrush != null)
						this.backBrush.Dispose();

					this.backBrushColor = color;
					this.backBrush = this.CreateBrush( this.backBrushColor );

				}

            }

            return this.backBrush;
		}


		internal void DrawBackColor( Control control, Graphics graphics, ref AppearanceData appearanceData, Rectangle rect, Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode, bool mirrorBackground = false )
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, this, alphaBlendMode, null, mirrorBackground );
		}


		internal void DrawBackColor( Control control, Graphics graphics, ref AppearanceData appearanceData, RectangleF rect, RectangleF invalidRect, bool enabled, AlphaBlendMode alphaBlendMode, bool mirrorBackground = false)
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, this, alphaBlendMode, null, mirrorBackground );
		}


		internal HatchBrush GetHatchBrush( HatchStyle style, Color color1, Color color2 )
		{
			// override the colors if the render mode is monochrome.
			if ( this.useMonochromeColors )
			{
				color1 = DrawCache.MonochromeForeColor;
				color2 = DrawCache.MonochromeBackColor;
			}

			if ( this.hatchBrush == null || 
				 this.hatchStyle != style ||
				 this.hatchBrushColor1 != color1 ||
				 this.hatchBrushColor2 != color2)
            {
				if ( this.hatchBrush != null ) 
					this.hatchBrush.Dispose();

				
				// Done before setting hatchStyle, hatchBrushColor1 and hatchBrushColor2
				// because if this code throws an exception they would have been set leaving
				// the internal state in inconsistent state.
				//
				Color nearestColor1;
				if ( System.Drawing.Color.Transparent == color1 )
					nearestColor1 = Color.Transparent;
				else
					nearestColor1 = this.GetNearestColor( color1 );

				Color nearestColor2;
				if ( System.Drawing.Color.Transparent == color2 )
					nearestColor2 = Color.Transparent;
				else
					nearestColor2 = this.GetNearestColor( color2 );

				// The stored colors are the mapped ones while the incoming colors are unmapped, so
				// a repeat request with a color the device maps to something else builds the brush
				// again each time.
				this.hatchBrushColor1 = nearestColor1;
				this.hatchBrushColor2 = nearestColor2;
				this.hatchStyle = style;

				this.hatchBrush = new HatchBrush( style, nearestColor1, nearestColor2 );
            }
            
            return this.hatchBrush;
		}

		internal Brush GetTextBrush( Color color )
		{
			// override the color if the render mode is monochrome.
			if ( this.useMonochromeColors )
				color = DrawCache.MonochromeForeColor;

			if ( this.textBrush == null ||
                 color != this.textBrushColor )
            {
				if ( this.textBrush != null ) 
					this.textBrush.Dispose();

				this.textBrushColor = color;
				this.textBrush = this.CreateBrush( this.textBrushColor );
            }
            
            return this.textBrush;
		}

		/// <summary>
		/// The values index the pen and penColor arrays; MaxPenTypes is 23, so adding a member
		/// needs that constant raised.
		/// </summary>
		public enum PenType : int
		{
			Solid			 = 0,
			Dashed			 = 1,
			Dotted			 = 2,
			Light			 = 3,
			LightLight		 = 4,
			Dark			 = 5,
			DarkDark		 = 6,
			Control			 = 7,
			ControlLight	 = 8,
			ControlLightLight= 9,
			ControlDark		 = 10,
			ControlDarkDark	 = 11,
			Thick			 = 12,
			Solid2			 = 13,
			Solid3			 = 14,
			Solid4			 = 15,
			Solid5			 = 16,
			Solid6			 = 17,
			Border			 = 18,
			WindowFrame		 = 19,
			Text			 = 20,
			LightShadow		 = 21,
			DarkShadow		 = 22,
			ThreeDShadow	 = ControlDark,
			Normal			 = Solid,
			ControlColor	 = Control,
			ThreeDHighlight	 = ControlLightLight,
			ThreeDLightShadow = ControlLight,
			ThreeDDarkShadow = ControlDarkDark,
		}

		internal Pen GetPen( PenType penType, Color color )
		{
			// override the color if the render mode is monochrome.
			if ( this.useMonochromeColors )
				color = DrawCache.MonochromeForeColor;

			// Pen types with no case below, such as Solid, Dashed, Dotted, Thick and Solid2, draw
			// in the requested color unchanged.
			Color direct = color;

			if ( this.pen[ (int)penType ] == null ||
                 color != this.penColor[ (int)penType ] )
			{
				switch( penType )
				{
					case PenType.Dark			 : direct = DrawUtility.Dark( color );			 break;
					case PenType.DarkDark		 : direct = DrawUtility.DarkDark( color );		 break;
					case PenType.Light			 : direct = DrawUtility.Light( color );			 break;
					case PenType.LightLight		 : direct = DrawUtility.LightLight( color );	 break;
					// The system color keeps the caller's alpha, so a translucent request yields a
					// translucent system-colored pen.
					case PenType.Control		 : direct = color.A != 255 ? Color.FromArgb( color.A, SystemColors.Control			 ) : SystemColors.Control			 ; break;
					case PenType.ControlLight	 : direct = color.A != 255 ? Color.FromArgb( color.A, SystemColors.ControlLight		 ) : SystemColors.ControlLight		 ; break;
					case PenType.ControlLightLight : direct = color.A != 255 ? Color.FromArgb( color.A, SystemColors.ControlLightLight	 ) : SystemColors.ControlLightLight	 ; break;
					case PenType.ControlDark	 : direct = color.A != 255 ? Color.FromArgb( color.A, SystemColors.ControlDark		 ) : SystemColors.ControlDark		 ; break;
					case PenType.ControlDarkDark : direct = color.A != 255 ? Color.FromArgb( color.A, SystemColors.ControlDarkDark	 ) : SystemColors.ControlDarkDark	 ; break;
				}
			}

			if ( this.pen[ (int)penType ] == null )
			{
				// penColor stores the requested color while the pen holds the derived one, so the
				// cache check compares requests rather than results.
				this.penColor[ (int)penType ] = color;
				this.pen[ (int)penType ] = this.CreatePen( direct );
				switch( penType )
				{
					// Dash style and width are set only when the pen is first created; later color
					// changes keep them.
					case PenType.Dotted : this.pen[ (int)penType ].DashStyle = DashStyle.Dot;  break;
					case PenType.Dashed : this.pen[ (int)penType ].DashStyle = DashStyle.Dash; break;
					case PenType.Thick	: this.pen[ (int)penType ].Width 	 = 2f;			   break;	
				}
			}
			else if ( color != this.penColor[ (int)penType ] )
			{
				this.pen[ (int)penType ].Color = GetNearestColor( direct );
				this.penColor[ (int)penType ] = color;
			}

			return this.pen[ (int)penType ];
		}

		/// <summary>
		/// The arrow is sized from maxArrowSize, centred in rect, and shifted by offsetSize, which
		/// callers use for the pressed look.
		/// </summary>
		public void DrawArrowIndicator( Graphics g, Rectangle rect, Size maxArrowSize, ScrollButton direction, Size offsetSize, System.Drawing.Color edgeColor, System.Drawing.Color fillColor, bool minMax )
		{
			Point[] arrow = null;
			Rectangle bounds = new Rectangle( rect.Location, maxArrowSize );
			int wdelta = bounds.Width / -4;
			int hdelta = bounds.Height / -4;
			// A quarter is trimmed from each side, so a 16x16 maximum becomes 8x8; a width or
			// height below 4 gives nothing and no arrow is drawn.
			bounds.Inflate( wdelta, hdelta );

			if ( bounds.Width <= 0 || bounds.Height <= 0 )
				return;

			switch ( direction )
			{
				case ScrollButton.Up:
				case ScrollButton.Down:
					{
						// For a vertical arrow the base is made even, the height half of it, then
						// the base made odd so the tip lands on a pixel. With 8x8 this gives width
						// 7 and height 4.
						bounds.Width = Math.Min( bounds.Width, bounds.Height );

						if ( 0 != ( bounds.Width % 2 ) )
							bounds.Width -= 1;
						bounds.Height = bounds.Width / 2;
						bounds.Width = bounds.Width - ( ( bounds.Width + 1 ) % 2 );
					}
					break;

				case ScrollButton.Left:
				case ScrollButton.Right:
					{
						bounds.Height = Math.Min( bounds.Width, bounds.Height );

						if ( 0 != ( bounds.Height % 2 ) )
							bounds.Height -= 1;
						bounds.Width = bounds.Height / 2;
						bounds.Height = bounds.Height - ( ( bounds.Height + 1 ) % 2 );
					}
					break;
			}

			// Decimal arithmetic rounds half-way centring up; rect width 17 and arrow width 7 give
			// an X offset of 5.
			bounds.X = (int)( ( ( rect.Width - bounds.Width ) / 2m ) + .5m + rect.Left );						
			bounds.Y = (int)( ( ( rect.Height - bounds.Height ) / 2m ) + .5m + rect.Top );
			bounds.Offset( offsetSize.Width, offsetSize.Height );

			switch( direction )
			{
				case ScrollButton.Down :
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top ),
							new Point( bounds.Right - 1, bounds.Top ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Bottom - 1 )
						};
					break;

				case ScrollButton.Up:
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Bottom - 1 ),
							new Point( bounds.Right - 1, bounds.Bottom - 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Top )
						};
					break;

				case ScrollButton.Left:
					// The left-pointing tip sits one pixel beyond the bounds so the outline lines
					// up with the fill drawn below.
					arrow = new Point[] 
						{
							new Point( bounds.Right - 2, bounds.Top ),
							new Point( bounds.Right - 2,bounds.Bottom - 1 ),
							new Point( bounds.Left - 1, bounds.Height / 2 + bounds.Top )
						};
					break;

				case ScrollButton.Right:
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top ),
							new Point( bounds.Left, bounds.Bottom - 1 ),
							new Point( bounds.Right - 1, bounds.Height / 2 + bounds.Top )
						};
					break;			
			}

				// entire thing is drawn w/ the foreground color...
			Pen edgePen = this.GetPen( DrawCache.PenType.Solid, edgeColor );

			g.DrawPolygon( edgePen, arrow );

			switch( direction )
			{
				case ScrollButton.Down :
					arrow = new Point[] 
						{
							new Point( bounds.Left + 2, bounds.Top + 1 ),
							new Point( bounds.Right - 2, bounds.Top + 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Bottom - 1 )
						};
					break;

				case ScrollButton.Up:
					arrow = new Point[] 
						{
							new Point( bounds.Left + 1, bounds.Bottom - 1 ),
							new Point( bounds.Right - 2, bounds.Bottom - 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Top )
						};
					break;

				case ScrollButton.Left:
					arrow = new Point[] 
						{
							new Point( bounds.Right - 2, bounds.Top + 1 ),
							new Point( bounds.Right - 2,bounds.Bottom - 1 ),
							new Point( bounds.Left, bounds.Height / 2 + bounds.Top )
						};
					break;

				case ScrollButton.Right:
					arrow = new Point[] 
						{
							new Point( bounds.Left + 1, bounds.Top + 1 ),
							new Point( bounds.Left + 1, bounds.Bottom - 2 ),
							new Point( bounds.Right - 1, bounds.Height / 2 + bounds.Top )
						};
					break;
			}

			// entire thing is drawn w/ the foreground color...
			g.FillPolygon( this.GetTextBrush( fillColor ), arrow );

			// The min/max bar is a single edge-colored line just beyond the flat side of the
			// arrow, which marks a jump-to-end button.
			if ( minMax )
			{
				switch( direction )
				{
					case ScrollButton.Down :
						arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Bottom ),
							new Point( bounds.Right - 1, bounds.Bottom )
						};
						break;

					case ScrollButton.Up:
						arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top - 1 ),
							new Point( bounds.Right - 1, bounds.Top - 1 )
						};
						break;

					case ScrollButton.Left:
						arrow = new Point[] 
						{
							new Point( bounds.Left - 2, bounds.Top ),
							new Point( bounds.Left - 2,bounds.Bottom - 1 )
						};
						break;

					case ScrollButton.Right:
						arrow = new Point[] 
						{
							new Point( bounds.Right, bounds.Top ),
							new Point( bounds.Right, bounds.Bottom - 1 )
						};
						break;
				}

				g.DrawLine( edgePen, arrow[0], arrow[1] );
			}
		}


		public void DrawOffice2010ArrowIndicator( Graphics g, Rectangle rect, Size maxArrowSize, ScrollButton direction, Size offsetSize, System.Drawing.Color edgeColor, System.Drawing.Color fillColor, bool minMax )
		{
			Point[] arrow = null;
			Rectangle bounds = new Rectangle( rect.Location, maxArrowSize );
			int wdelta = bounds.Width / -4;
			int hdelta = bounds.Height / -4;
			// One further pixel is trimmed from each side compared with DrawArrowIndicator, so the
			// Office 2010 arrow is smaller in the same space.
			wdelta--;
			hdelta--;
			bounds.Inflate( wdelta, hdelta );

			if ( bounds.Width <= 0 || bounds.Height <= 0 )
				return;

			switch ( direction )
			{
				case ScrollButton.Up:
				case ScrollButton.Down:
					{
						bounds.Width = Math.Min( bounds.Width, bounds.Height );

						if ( 0 != ( bounds.Width % 2 ) )
							bounds.Width -= 1;
						bounds.Height = bounds.Width / 2;
						bounds.Width = bounds.Width - ( ( bounds.Width + 1 ) % 2 );
					}
					break;

				case ScrollButton.Left:
				case ScrollButton.Right:
					{
						bounds.Height = Math.Min( bounds.Width, bounds.Height );

						if ( 0 != ( bounds.Height % 2 ) )
							bounds.Height -= 1;
						bounds.Width = bounds.Height / 2;
						bounds.Height = bounds.Height - ( ( bounds.Height + 1 ) % 2 );
					}
					break;
			}

			bounds.X = (int)( ( ( rect.Width - bounds.Width ) / 2m ) + .5m + rect.Left );						
			bounds.Y = (int)( ( ( rect.Height - bounds.Height ) / 2m ) + .5m + rect.Top );
					
			bounds.Offset( offsetSize.Width, offsetSize.Height );

			switch( direction )
			{
				case ScrollButton.Down :
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top ),
							new Point( bounds.Right - 1, bounds.Top ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Bottom - 1 )
						};
					break;

				case ScrollButton.Up:
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Bottom - 1 ),
							new Point( bounds.Right - 1, bounds.Bottom - 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Top )
						};
					break;

				case ScrollButton.Left:
					arrow = new Point[] 
						{
							new Point( bounds.Right - 2, bounds.Top ),
							new Point( bounds.Right - 2,bounds.Bottom - 1 ),
							new Point( bounds.Left - 1, bounds.Height / 2 + bounds.Top )
						};
					break;

				case ScrollButton.Right:
					arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top ),
							new Point( bounds.Left, bounds.Bottom - 1 ),
							new Point( bounds.Right - 1, bounds.Height / 2 + bounds.Top )
						};
					break;			
			}

			// entire thing is drawn w/ the foreground color...
			Pen edgePen = this.GetPen( DrawCache.PenType.Solid, edgeColor );

			g.DrawPolygon( edgePen, arrow );

			switch( direction )
			{
				case ScrollButton.Down :
					arrow = new Point[] 
						{
							new Point( bounds.Left + 2, bounds.Top + 1 ),
							new Point( bounds.Right - 2, bounds.Top + 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Bottom - 1 )
						};
					break;

				case ScrollButton.Up:
					arrow = new Point[] 
						{
							new Point( bounds.Left + 1, bounds.Bottom - 1 ),
							new Point( bounds.Right - 2, bounds.Bottom - 1 ),
							new Point( bounds.Width / 2 + bounds.Left, bounds.Top )
						};
					break;

				case ScrollButton.Left:
					arrow = new Point[] 
						{
							new Point( bounds.Right - 2, bounds.Top + 1 ),
							new Point( bounds.Right - 2,bounds.Bottom - 1 ),
							new Point( bounds.Left, bounds.Height / 2 + bounds.Top )
						};
					break;

				case ScrollButton.Right:
					arrow = new Point[] 
						{
							new Point( bounds.Left + 1, bounds.Top + 1 ),
							new Point( bounds.Left + 1, bounds.Bottom - 2 ),
							new Point( bounds.Right - 1, bounds.Height / 2 + bounds.Top )
						};
					break;
			}

			// entire thing is drawn w/ the foreground color...
			g.FillPolygon( this.GetTextBrush( fillColor ), arrow );

			if ( minMax )
			{
				switch( direction )
				{
					case ScrollButton.Down :
						arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Bottom ),
							new Point( bounds.Right - 1, bounds.Bottom )
						};
						break;

					case ScrollButton.Up:
						arrow = new Point[] 
						{
							new Point( bounds.Left, bounds.Top - 1 ),
							new Point( bounds.Right - 1, bounds.Top - 1 )
						};
						break;

					case ScrollButton.Left:
						arrow = new Point[] 
						{
							new Point( bounds.Left - 2, bounds.Top ),
							new Point( bounds.Left - 2,bounds.Bottom - 1 )
						};
						break;

					case ScrollButton.Right:
						arrow = new Point[] 
						{
							new Point( bounds.Right, bounds.Top ),
							new Point( bounds.Right, bounds.Bottom - 1 )
						};
						break;
				}

				g.DrawLine( edgePen, arrow[0], arrow[1] );
			}
		}


		/// <summary>
		/// The XP-style chevron uses a fixed 9x6 (or 6x9) box centred in rect, so it does not scale
		/// with rect.
		/// </summary>
		public void DrawXPStyleArrowIndicator(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle rect, 
			ScrollButton direction, 
			System.Drawing.Size offset, 
			System.Drawing.Color color )
		{
			Rectangle bounds = new Rectangle( 0,0,0,0 );

			if ( direction == ScrollButton.Up || direction == ScrollButton.Down )
				bounds = new Rectangle( rect.Left + rect.Width / 2 - 4, rect.Top + rect.Height / 2 - 3, 9, 6 );
			else if ( direction == ScrollButton.Left || direction == ScrollButton.Right )
				bounds = new Rectangle( rect.Left + rect.Width / 2 - 3, rect.Top + rect.Height / 2 - 4, 6, 9 );

			bounds.Offset( offset.Width, offset.Height );

			Pen pen	= this.GetPen( DrawCache.PenType.Solid, color );
			
			Point p1 = new Point( 0,0 );
			Point p2 = new Point( 0,0 );

			switch( direction )
			{
				case ScrollButton.Up :
				{
					// Three pairs of lines, each shifted by one pixel, draw a chevron about three
					// pixels thick.
					p1 = new Point( bounds.Left, bounds.Bottom - 1 );
					p2 = new Point( p1.X + 4, p1.Y - 4 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 1, bounds.Bottom - 1 );
					p2 = new Point( p1.X - 4, p1.Y - 4 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Bottom - 1 );
					p2 = new Point( p1.X + 3, p1.Y - 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Bottom - 1 );
					p2 = new Point( p1.X - 3, p1.Y - 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Bottom );
					p2 = new Point( p1.X + 3, p1.Y - 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Bottom );
					p2 = new Point( p1.X - 3, p1.Y - 3 );
					g.DrawLine( pen, p1, p2 );
				}
					break;

				case ScrollButton.Down:
				{
					p1 = new Point( bounds.Left, bounds.Top + 1 );
					p2 = new Point( p1.X + 4, p1.Y + 4 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 1, bounds.Top + 1 );
					p2 = new Point( p1.X - 4, p1.Y + 4 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Top + 1 );
					p2 = new Point( p1.X + 3, p1.Y + 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Top + 1 );
					p2 = new Point( p1.X - 3, p1.Y + 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Top );
					p2 = new Point( p1.X + 3, p1.Y + 3 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Top );
					p2 = new Point( p1.X - 3, p1.Y + 3 );
					g.DrawLine( pen, p1, p2 );
				}
					break;

				case ScrollButton.Left :
				{
					p1 = new Point( bounds.Left, bounds.Top + 4 );
					p2 = new Point( p1.X + 4, bounds.Top );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left, bounds.Top + 4 );
					p2 = new Point( p1.X + 4, bounds.Bottom - 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Top + 4 );
					p2 = new Point( p1.X + 3, bounds.Top + 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 1, bounds.Top + 4 );
					p2 = new Point( p1.X + 3, bounds.Bottom - 2 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 2, bounds.Top + 4 );
					p2 = new Point( p1.X + 3, bounds.Top + 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Left + 2, bounds.Top + 4 );
					p2 = new Point( p1.X + 3, bounds.Bottom - 2 );
					g.DrawLine( pen, p1, p2 );
				}
					break;

				case ScrollButton.Right :
				{
					p1 = new Point( bounds.Right - 1, bounds.Top + 4 );
					p2 = new Point( p1.X - 4, bounds.Top );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 1, bounds.Top + 4 );
					p2 = new Point( p1.X - 4, bounds.Bottom - 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Top + 4 );
					p2 = new Point( p1.X - 3, bounds.Top + 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 2, bounds.Top + 4 );
					p2 = new Point( p1.X - 3, bounds.Bottom - 2 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 3, bounds.Top + 4 );
					p2 = new Point( p1.X - 3, bounds.Top + 1 );
					g.DrawLine( pen, p1, p2 );

					p1 = new Point( bounds.Right - 3, bounds.Top + 4 );
					p2 = new Point( p1.X - 3, bounds.Bottom - 2 );
					g.DrawLine( pen, p1, p2 );
				}
					break;
			}
		}

		/// <summary>
		/// Gets the offset to the button image rectangle when painting a button using the specified button state, style and type.
		/// </summary>
		/// <param name="buttonState">The visual state of the button for which the image offsets are required.</param>
		/// <param name="buttonStyle">The style of the button for which the image offsets are required.</param>
		/// <param name="buttonType">Indicates whether to return the image offsets for a state button.</param>
		/// <returns>A <see cref="Size"/> object that contains the horizontal and vertical offset to use to position a button image during painting.</returns>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return DrawCache.GetButtonImageOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Gets the offset to the button image rectangle when painting a button using the specified button state, style and type.
		/// </summary>
		/// <param name="buttonState">The visual state of the button for which the image offsets are required.</param>
		/// <param name="buttonStyle">The style of the button for which the image offsets are required.</param>
		/// <param name="buttonType">Indicates whether to return the image offsets for a state button.</param>
		/// <param name="maxOffset">Indicates whether to return the maximum offsets.</param>
		/// <returns>A <see cref="Size"/> object that contains the horizontal and vertical offset to use to position a button image during painting.</returns>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool maxOffset )
		{
			bool mouseDown			= ( buttonState & UIElementButtonState.MouseDown )	   == UIElementButtonState.MouseDown;
			bool mouseOver			= ( buttonState & UIElementButtonState.MouseOver )		== UIElementButtonState.MouseOver;
			bool buttonDown			= ( buttonState & UIElementButtonState.StateButtonDown )   == UIElementButtonState.StateButtonDown;
			// Support for indeterminate state button.
			//
			bool buttonIndeterminate= ( buttonState & UIElementButtonState.Indeterminate )   == UIElementButtonState.Indeterminate;

			// Determine the offset for the image, based on button state, style, and type
			bool offsetText = ( buttonType == UIElementButtonType.Toggle ) && ( buttonDown || buttonIndeterminate );

			switch( buttonStyle )
			{
				case UIElementButtonStyle.Flat:
				{
					// maxOffset reports the largest offset the style can produce, so layout can
					// reserve room for it whatever the current state.
					if ( maxOffset ) 
						return new Size( 1, 1 );
                    
					// In Flat style, the image never shifts unless the
					// state button is pressed
					//
					if ( offsetText )
						return new Size( 1, 1 );
					
					return new Size( 0, 0 );;
				}

				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				{
					// Borderless button styles never offset the image
					//
					return new Size( 0, 0 );
				}

				case UIElementButtonStyle.FlatBorderless:
				{	
					// Borderless button styles never offset the image
					//
					return new Size( 0, 0 );
				}

				case UIElementButtonStyle.Button3D:
				{
					if ( maxOffset )
						return new Size( 1, 1 );

					// In Button3D style, the image never shifts unless the
					// button is pressed or in a state button down state
					//
					if ( (mouseDown && mouseOver) || offsetText )
						return new Size( 1, 1 );

					return new Size( 0, 0 );
				}

				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
                case UIElementButtonStyle.Office2010Button:
                case UIElementButtonStyle.Office2010ScrollbarButton:
                case UIElementButtonStyle.Office2013Button:
                case UIElementButtonStyle.Office2013ScrollbarButton:
                case UIElementButtonStyle.Windows8Button:

				{	
					// System visual styles never offset the image
					//
					return new Size( 0, 0 );
				}

				case UIElementButtonStyle.Default:
				default:
				{
					if ( maxOffset )
						return new Size( 1, 1 );

					// In Default style, the image never shifts unless the
					// button is pressed
					//
					if ( mouseDown && mouseOver )
						return new Size( 1, 1 );
					
					return new Size( 0, 0 );
				}
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.PopupSoft:
				{
					// In ButtonSoft style, the image never shifts unless
					// button is pressed or state button is pressed
					//
					if ( maxOffset )
						return new Size( 1, 1 );

					if ( (mouseDown && mouseOver) || offsetText )
						return new Size( 1, 1 );
					
					return new Size( 0, 0 );
				}

				case UIElementButtonStyle.PopupSoftBorderless:
				{
					// Only this style can shift by two pixels, when a pressed toggle is also held
					// down under the mouse.
					if ( maxOffset )
						return ( buttonType == UIElementButtonType.Toggle )
							? new Size( 2, 2 )
							: new Size( 1, 1 );

					// In ButtonBorderless style, the image is offset 1 pixel to
					// the right unless we're in mouse over/mouse down state and then
					// we offset it 2 pixels to th right
					//
					if ( offsetText )
					{
						if ( mouseDown && mouseOver )
							return new Size( 2, 2 );

						return new Size( 1, 1 );
					}

					if ( mouseDown && mouseOver )
						return new Size( 1, 1 );
					
					return new Size( 0, 0 );
				}
			}                                        
		}

		public static Size GetButtonTextOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return DrawCache.GetButtonTextOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Themed and office styles never move the text; every other style moves the text exactly
		/// as the image.
		/// </summary>
		public static Size GetButtonTextOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool maxOffset )
		{
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2010ScrollbarButton:
				case UIElementButtonStyle.Office2013Button:
				case UIElementButtonStyle.Office2013ScrollbarButton:
				case UIElementButtonStyle.Windows8Button:
					return new Size( 0, 0 );

				default:
					return DrawCache.GetButtonImageOffset( buttonState, buttonStyle, buttonType, maxOffset );
			}
		}

		internal AlphaBlendMode AlphaBlendMode 
		{
			get { return this.alphaBlendMode; }
		}

		private	int		isAlphaBlendingSupported		= -1;

		/// <summary>
		/// An uncommitted context means the staging surface holds drawing that has not yet been
		/// blended into the consolidated surface.
		/// </summary>
		private struct StagingContext
		{
			private bool commited;
			private Rectangle rect;
			private short alphaLevel;

			internal StagingContext( ref UIElementDrawParams drawParams, Rectangle rect ) 
			{
				this.rect = rect;
				this.alphaLevel = drawParams.DrawPhaseAlphaLevel;
				this.commited = false;
			}

			internal bool Committed { get { return this.commited; } set { this.commited = value; } }

			internal short AlphaLevel { get { return this.alphaLevel; } }

			internal Rectangle Rect { get { return this.rect; } }

			/// <summary>
			/// Contexts match only on identical alpha level and rectangle; any other difference
			/// forces a commit before the next element draws.
			/// </summary>
			internal bool IsCompatible( ref StagingContext newContext )
			{
				if ( this.alphaLevel != newContext.alphaLevel ) return false;

				if ( this.rect == newContext.rect ) return true;

				return false;
			}
		}

		private class ImageResource
		{
			public string resourceName;
			public Assembly assembly;
			public Image image;
			public Stream stream;
		}

		internal StringFormat GetCachedStringFormat( 
			StringFormatFlags		stringFormatFlags,
			StringAlignment			alignment,
			StringAlignment			lineAlignment,
            StringTrimming          textTrimming,
			HotkeyPrefix			hotKeyPrefix )
		{
			// Flags take the low 16 bits, then 3 bits each for the two alignments, 4 bits for
			// hotkey prefix and the rest for trimming; for example Center alignment (1) adds
			// 0x10000.
			uint hash = (uint)stringFormatFlags | (uint)alignment << 16 | (uint)lineAlignment << 19 | (uint)hotKeyPrefix << 22 | (uint)textTrimming << 26;

			// The most recent format is checked first to skip the dictionary lookup on runs of
			// identical text settings.
			if (this.lastStringFormatHash == hash &&
				this.lastStringFormat != null)
				return this.lastStringFormat;

			if ( this.stringFormats == null )
				this.stringFormats = new Dictionary<uint, StringFormat>( 17 );

			StringFormat stringFormat;
			bool found = this.stringFormats.TryGetValue( hash, out stringFormat );
			if ( found )
			{
				this.lastStringFormat = stringFormat;
				this.lastStringFormatHash = hash;
				return stringFormat;
			}

			// We should cap the memory used so we don't leak.
			//
			if (this.stringFormats.Count > 100)
			{
				// We have to find an item that is no longer in use. In most cases 
				// it will be the key... i.e. the hash of the last one used that
				// we were reusing.. but we want to use the key so we don't have
				// to throw out our cache.
				//
				hash = unchecked((uint)-1);
				found = this.stringFormats.TryGetValue(hash, out stringFormat);
			}

			// When the reuse slot already exists, lastStringFormat is not updated, so the fast
			// path keeps pointing at the previous format.
			if ( stringFormat == null )
			{
				stringFormat = new StringFormat( stringFormatFlags );
				this.stringFormats[ hash ] = stringFormat;
				this.lastStringFormatHash = hash;
				this.lastStringFormat = stringFormat;
			}

			// Initialize the string format and return it
			//
			stringFormat.Alignment = alignment;
			stringFormat.LineAlignment = lineAlignment;
			stringFormat.Trimming = textTrimming;
			stringFormat.HotkeyPrefix = hotKeyPrefix;
			return stringFormat;
		}


		internal Image GetImageResource( string resourceName, Type type )
		{
			// Verify the assemblies for cross assembly verification
			//
			ImageResource resource = null;
			if ( type == null || resourceName == null )
				return null;
			
			if ( this.cachedImageResources != null )
			{
				foreach( ImageResource item in this.cachedImageResources )
				{
					if ( type.Assembly == item.assembly &&
						 item.resourceName == resourceName )
					{
						resource = item;
						break;
					}
				}
			}

			// No resource found? load and  add it now
			//
			if ( resource == null )
			{
				resource = new ImageResource();
				resource.resourceName = resourceName;
				resource.assembly = type.Assembly;
				// The stream is kept open for the image's lifetime because Image.FromStream needs
				// it; both are released in FreeState.
				resource.stream = resource.assembly.GetManifestResourceStream( resourceName );

				if ( resource.stream != null )
					resource.image = System.Drawing.Image.FromStream( resource.stream );

				if ( this.cachedImageResources == null )
					this.cachedImageResources = new List<ImageResource>();
				
				this.cachedImageResources.Add( resource );
			}

			// Return the resource image if it exists
			//
			if ( resource == null )
				return null;
			else
				return resource.image;
		}

		internal Color GetNearestColor( Color color )
		{			
			// A system color is turned into a plain ARGB value so the mapping below sees its
			// current value rather than the system color entry.
			if ( color.IsSystemColor )
				color = Color.FromArgb( color.ToArgb() );

			if ( this.useGrayScaleColors )
			{
				// find the luminosity to apply to the foreground color...
				return DrawUtility.ConvertToGrayScale( color );
			}
			else
			{
				// GetNearestColor drops alpha, so the original alpha is put back for translucent
				// colors.
				if ( color.A < 255 )
				{
					Color nearestColor = NativeWindowMethods.GetNearestColor( this.graphics, color );

					return Color.FromArgb( (int)color.A, nearestColor );
				}
				else
					return NativeWindowMethods.GetNearestColor( this.graphics, color );
			}

            
		}

		Pen IDrawCache.GetPen( PenType penType, Color color )
		{
			return this.GetPen( penType, color );
		}

		Color IDrawCache.GetNearestForeColor( Color color )
		{
			return this.GetNearestColor( color );
		}

		Color IDrawCache.GetNearestBackColor( Color color )
		{
			// Monochrome maps every background to white, unlike the fore color path, which ignores
			// the monochrome setting here.
			return this.useMonochromeColors ? DrawCache.MonochromeBackColor : this.GetNearestColor( color );
		}

		Brush IDrawCache.GetBackBrush( Color color )
		{
			return this.GetBackBrush( color );
		}

		Pen IDrawCache.CreatePen( Color color )
		{
			return this.CreatePen( color );
		}

		HatchBrush IDrawCache.GetHatchBrush( HatchStyle style, Color color1, Color color2 )
		{
			return this.GetHatchBrush( style, color1, color2 );
		}

		ColorRenderMode IDrawCache.ColorRenderMode
		{
			get { return this.colorRenderMode; }
		}

		internal ColorRenderMode ColorRenderMode
		{
			get { return this.colorRenderMode; }
		}
		internal bool UseMonochromeColors
		{
			get { return this.useMonochromeColors; }
		}
		internal bool PreventBackgroundRendering
		{
			get { return this.preventBackgroundRendering; }
		}

		internal bool UseGrayScaleColors
		{
			get { return this.useGrayScaleColors; }
		}

		internal Color AdjustBackColor( Color color )
		{
			if ( this.useMonochromeColors )
				return DrawCache.MonochromeBackColor;

			if ( this.useGrayScaleColors )
				return DrawUtility.ConvertToGrayScale( color );

			return color;
		}

		internal Color AdjustForeColor( Color color )
		{
			if ( this.useMonochromeColors )
				return DrawCache.MonochromeForeColor;

			if ( this.useGrayScaleColors )
				return DrawUtility.ConvertToGrayScale( color );

			return color;            
		}

		internal bool PreventAlphaBlendGraphics
		{
			get { return this.preventAlphaBlendGraphics; }
			set { this.preventAlphaBlendGraphics = value; }
		}

		/// <summary>
		/// Use this property to reduce the memory usage of a DrawCache instance. When processing large amounts
		/// of data such as dynamically allocated fonts there can be no way to cache them all.  This property
		/// can be use to specify the number of fonts is cached for future usage.  Setting this value to zero 
		/// will disable the caching of the font objects which will cause the a font to be freed and reallocated 
		/// any time a different font is drawn.  Be default this is set to 5.
		/// </summary>
		public static int MaxCachedFonts
		{
			get { return DrawCache.maxCachedFonts; }
			set
			{
				// Zero is allowed; per GetCachedFont one font is still cached, since eviction
				// happens only once the count exceeds this value.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentException_MaxCachedFontsLessThanZero" ) );

				DrawCache.maxCachedFonts = value;
			}
		}

		internal void AddDisposableResource( IDisposable disposable )
		{
			// The set ignores repeated adds, so an object registered twice is disposed only once;
			// null is ignored.
			if ( this.cachedDisposableResources == null )
				this.cachedDisposableResources = new HashSet<IDisposable>();

			if ( disposable != null )
				this.cachedDisposableResources.Add( disposable );
		}

		
		private bool				disposed					= false;
		private bool				graphicsInitialized			= false;
		private bool				isPrint						= false;
		private bool				doubleBuffer				= false;
		private Rectangle			invalidArea					= Rectangle. Empty;
		private Rectangle			overallArea					= Rectangle. Empty;
		private Graphics			graphics;
		private Graphics			doubleBufferGraphics;		// Off screen graphics object
		private Bitmap				doubleBufferBitmap;			// Off screen memory bitmap object
		private NativeMemoryDCData	consolidatedDC;				// Device context for final rendering
		private NativeMemoryDCData	stagingDC;					// Device context for intermediate rendering
		private StagingContext		stagingContext;				// Graphics object state for initilizing the staging graphics pass through
		private Color				backBrushColor				= Color.Empty;
		private Color				textBrushColor				= Color.Empty;
		private Color				hatchBrushColor1			= Color.Empty;
		private Color				hatchBrushColor2			= Color.Empty;
		private HatchStyle			hatchStyle					= 0;
		private HatchBrush			hatchBrush					= null;
		private Brush				backBrush					= null;
		private Brush				textBrush					= null;
		private Pen[]				pen							= null;
		private Color[]				penColor					= null;
		private Font				fontBaseScaled				= null;
		private Font				fontBase					= null;
		private float				graphicsPageScale			= 1;	
		/// <summary>
		/// Must equal the number of PenType members, which index the pen arrays.
		/// </summary>
		private readonly int		MaxPenTypes					= 23;
		private AlphaBlendMode		alphaBlendMode;

		private Dictionary<uint, StringFormat> stringFormats = null;
		private StringFormat lastStringFormat = null;
		private uint lastStringFormatHash = unchecked ((uint)-1);

		private UIElement	        mainElement					= null; // Only valid on drawing operations

		private List<ImageResource>		cachedImageResources		= null;

		private ColorRenderMode		colorRenderMode				= ColorRenderMode.Normal;
		private bool				preventBackgroundRendering	= false;
		private bool				useGrayScaleColors			= false;
		/// <summary>
		/// These statics are shared by all instances; changing them affects every monochrome print
		/// that follows.
		/// </summary>
		internal	static Color    MonochromeForeColor			= Color.Black; 
		internal	static Color    MonochromeBackColor			= Color.White;
		private List<Font>			fontCache					= null;
		private static int			maxCachedFonts				= 5;
		private TextRenderingMode	textRenderingMode			= TextRenderingMode.GdiPlus;
		private bool				forceUseMainGraphics		= false;
		private bool				preventAlphaBlendGraphics	= false;
		private bool				useMonochromeColors			= false;
		private HashSet<IDisposable>	cachedDisposableResources	= null;
		private bool				shouldDisposeBaseFont		= false;

		float			zoomFactor					= 1;

		#region NativeMemoryDCData structure

		private struct NativeMemoryDCData
		{
			internal IntPtr hdc;
			internal IntPtr hbitmap;
			internal IntPtr hbitmapOld;
			internal Graphics graphics;
		}

		#endregion // NativeMemoryDCData structure

		
	}
}
