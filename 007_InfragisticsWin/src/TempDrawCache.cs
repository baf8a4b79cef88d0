/*
 * Caches GDI+ drawing objects for one Graphics so that repeated requests reuse a single solid
 * brush, one pen per pen type and a single hatch brush rather than allocating new ones. Colors are
 * adjusted for the color render mode and snapped to the nearest color the Graphics device supports
 * before use. The pen arrays are created lazily and sized to the pen type enum, and a pen is
 * recolored in place when a different base color is asked for. Disposing the cache releases all of
 * these objects, so callers must not keep a returned brush or pen after disposal.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;

namespace Infragistics.Win
{
	internal class TempDrawCache : DisposableObject, IDrawCache
	{
		/// <summary>
		/// Device used for every nearest-color lookup; OnDispose does not dispose it.
		/// </summary>
		private Graphics g;
		private SolidBrush brush;
		/// <summary>
		/// Indexed by (int)PenType; penColor keeps the base color the caller passed, not the
		/// derived one, so a repeat request with the same color reuses the pen untouched.
		/// </summary>
		private Pen[] pen;
		private Color[] penColor;

		private HatchBrush hatchBrush;
		private Color hatchBrushColor1;
		private Color hatchBrushColor2;
		private HatchStyle hatchStyle;
		private ColorRenderMode colorRenderMode;

		internal TempDrawCache( Graphics g, ColorRenderMode colorRenderMode )
		{
			this.g = g;
			this.colorRenderMode = colorRenderMode;
		}

		/// <summary>
		/// The solid brush, the pens and the hatch brush are all released here.
		/// </summary>
		protected override void OnDispose()
		{
			if ( brush != null )
			{
				this.brush.Dispose();
				this.brush = null;
			}

			if ( this.hatchBrush != null )
			{
				this.hatchBrush.Dispose();
				this.hatchBrush = null;
			}

			if ( this.pen != null )
			{
				int len = this.pen.Length;
				for ( int i = 0; i < len; i++ )
				{
					if ( this.pen[i] != null )
					{
						this.pen[i].Dispose();
						this.pen[i] = null;
					}
				}
			}
		}

		Brush IDrawCache.GetBackBrush( Color color )
		{
			color = ((IDrawCache)this).GetNearestBackColor( color );

			// One brush serves every call, so recoloring it here also changes any brush reference
			// returned earlier.
			if ( this.brush == null )
				this.brush = new SolidBrush( color );
			else
				this.brush.Color = color;
			return this.brush;
		}

		Color IDrawCache.GetNearestForeColor( Color color )
		{
			return NativeWindowMethods.GetNearestColor( g, DrawUtility.AdjustColor( color, colorRenderMode, false ) );
		}

		Color IDrawCache.GetNearestBackColor( Color color )
		{
			return NativeWindowMethods.GetNearestColor( g, DrawUtility.AdjustColor( color, colorRenderMode, true ) );
		}

		Pen IDrawCache.GetPen( DrawCache.PenType penType, Color color )
		{
			Color newColor = color; 
		
			if ( this.pen == null )
			{
				// Indexing by (int)penType below relies on the enum values running from zero up to
				// this count minus one.
				int len = Enum.GetValues( typeof( DrawCache.PenType ) ).Length;

				this.pen = new Pen[len];
				this.penColor = new Color[len];
			}

			// The derived color is computed only when the pen is missing or its base color
			// changed. For the Control* types only the alpha of the passed color is kept; for
			// example, alpha 128 gives SystemColors.Control at alpha 128, while alpha 255 gives
			// the plain system color. Types not listed keep the passed color.
			if ( this.pen[(int)penType] == null || color != this.penColor[(int)penType] )
			{
				switch ( penType )
				{
					case DrawCache.PenType.Dark:
						newColor = DrawUtility.Dark( color );
						break;
					case DrawCache.PenType.DarkDark:
						newColor = DrawUtility.DarkDark( color );
						break;
					case DrawCache.PenType.Light:
						newColor = DrawUtility.Light( color );
						break;
					case DrawCache.PenType.LightLight:
						newColor = DrawUtility.LightLight( color );
						break;
					case DrawCache.PenType.Control:
						newColor = color.A != 0xFF ? System.Drawing.Color.FromArgb( color.A, SystemColors.Control ) : SystemColors.Control;
						break;
					case DrawCache.PenType.ControlLight:
						newColor = color.A != 0xFF ? System.Drawing.Color.FromArgb( color.A, SystemColors.ControlLight ) : SystemColors.ControlLight;
						break;
					case DrawCache.PenType.ControlLightLight:
						newColor = color.A != 0xFF ? System.Drawing.Color.FromArgb( color.A, SystemColors.ControlLightLight ) : SystemColors.ControlLightLight;
						break;
					case DrawCache.PenType.ControlDark:
						newColor = color.A != 0xFF ? System.Drawing.Color.FromArgb( color.A, SystemColors.ControlDark ) : SystemColors.ControlDark;
						break;
									
					case DrawCache.PenType.ControlDarkDark:
						newColor = color.A != 0xFF ? System.Drawing.Color.FromArgb( color.A, SystemColors.ControlDarkDark ) : SystemColors.ControlDarkDark;
						break;
				}
			}

			if ( this.pen[(int)penType] == null )
			{
				this.penColor[(int)penType] = color;
				this.pen[(int)penType] = ((IDrawCache)this).CreatePen( newColor );

				// DashStyle is set only when the pen is created; the recolor branch keeps it.
				if ( penType == DrawCache.PenType.Dashed )
					pen[(int)penType].DashStyle = DashStyle.Dash;
				else if ( penType == DrawCache.PenType.Dotted )
					pen[(int)penType].DashStyle = DashStyle.Dot;
			}
			else if ( color != this.penColor[(int)penType] )
			{
				// The existing pen is recolored after snapping, the same way CreatePen snaps a new
				// one.
				this.pen[(int)penType].Color = ((IDrawCache)this).GetNearestForeColor( newColor );
				this.penColor[(int)penType] = color;
			}

			return this.pen[(int)penType];
		}

		Pen IDrawCache.CreatePen(Color color)
		{
			return new Pen( ((IDrawCache)this).GetNearestForeColor( color ) );
		}

		HatchBrush IDrawCache.GetHatchBrush( HatchStyle style, Color color1, Color color2 )
		{
			// The colors are replaced before the cache test, so in monochrome mode the requested
			// colors have no effect.
			if ( colorRenderMode == ColorRenderMode.Monochrome )
			{
				color1 = DrawCache.MonochromeForeColor;
				color2 = DrawCache.MonochromeBackColor;
			}

			if ( this.hatchBrush == null || this.hatchStyle != style || this.hatchBrushColor1 != color1 || this.hatchBrushColor2 != color2 )
			{
				if ( this.hatchBrush != null )
					this.hatchBrush.Dispose();

				// Transparent is passed through without snapping so the hatch background stays
				// see-through.
				Color newColor1 = color1 == Color.Transparent ? Color.Transparent : ((IDrawCache)this).GetNearestBackColor( color1 );
				Color newColor2 = color2 == Color.Transparent ? Color.Transparent : ((IDrawCache)this).GetNearestBackColor( color2 );

				this.hatchBrushColor1 = newColor1;
				this.hatchBrushColor2 = newColor2;
				this.hatchStyle = style;
				this.hatchBrush = new HatchBrush( style, newColor1, newColor2 );
			}

			return this.hatchBrush;
		}

		ColorRenderMode IDrawCache.ColorRenderMode { get { return colorRenderMode; } }
	}
}
