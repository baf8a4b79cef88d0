/*
 * Lets callers measure and draw Windows visual-style parts and read theme colors for one theme
 * class list, addressing each part by its part and state ids. Each entry point first checks
 * XPThemes.UseVisualStyleRenderer. If it is set, the call goes to the nested managed fallback
 * built on VisualStyleRenderer. Otherwise an ...Unsafe method fetches the lazily opened native
 * theme handle, gets an HDC, maps GDI+ world coordinates to device coordinates and calls the
 * native theme API. Most failures come back as false, Rectangle.Empty, Size.Empty or Color.Empty
 * rather than as exceptions. The cached handle is the only mutable state: ResetThemeHandle closes
 * it and calls the ThemeHandleReset hook, and the next access reopens it. An HDC taken from a
 * Graphics through GetHdc is released in a finally block, while a native DC supplied by the draw
 * params is left to its owner.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Windows.Forms.VisualStyles;

#endregion

namespace Infragistics.Win
{
	/// <summary>
	/// Provides information about the handle of a themeable window or control element.
	/// </summary>
	public class ThemeItemBase
	{
		#region Private Variables

		// The class for which data is being cached for
		private readonly string className;

		// A handle to hte theme
		private IntPtr hTheme = IntPtr.Zero;

		#endregion // Private Variables

		#region Constructor

		// Made the constructor internal since maintaining this class should be internal to
		// reduce the public interface.
		//
		internal ThemeItemBase( string classList )
		{
			// The class list is stored exactly as given. The native path passes it to
			// OpenThemeData and the managed path passes it to VisualStyleElement.CreateElement, so
			// both paths resolve parts against the same classes.
			this.className = classList;
		}

		#endregion Constructor

		#region ResetThemeHandle

		/// <summary>
		/// Closes the cached native handle and clears it, so the ThemeHandle property opens a fresh
		/// one on its next access. When no handle is cached, nothing happens and the
		/// ThemeHandleReset hook is not called either.
		/// </summary>
		internal void ResetThemeHandle()
		{
			if ( this.hTheme == IntPtr.Zero )
				return;
			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				// The assert lets the unmanaged close run even when callers up the stack lack
				// unmanaged-code permission. Any failure here, including a security failure, is
				// swallowed by the empty catch, and the field is cleared regardless.
				sp0.Assert();

				XPThemes.NativeWindowMethods.CloseThemeData( this.hTheme );
			}
			catch
			{
				// Ignore exceptions like security exceptions because we don't want to confuse the user
				// by throwing the exceptions when this property is changed.
			}

			// Reset the hTheme so it gets initialized next time.
			//
			this.hTheme = IntPtr.Zero;

			// Called only after the field has been cleared, so an override that reads theme data
			// triggers a fresh open rather than reusing the closed handle.
			this.ThemeHandleReset();
		}

		#endregion // ResetThemeHandle

		#region ThemeHandle

		/// <summary>
		/// Lazily opens and caches the native handle. It yields IntPtr.Zero when themes are
		/// unsupported or the managed renderer is in use, and that makes every ...Unsafe caller
		/// return its empty result. A failed open leaves the field at zero, so the open is retried
		/// on each later access instead of the failure being remembered.
		/// </summary>
		private IntPtr ThemeHandle
		{
			get
			{
				if ( ! XPThemes.ThemesSupported )
					return IntPtr.Zero;

				if ( XPThemes.UseVisualStyleRenderer )
					return IntPtr.Zero;

				if ( this.hTheme == IntPtr.Zero )
				{
					try
					{
						// From MSDN: "If the active system theme does not contain information
						// about the requested class, the last item in the class list is dropped 
						// and the request is retried."
						//
						this.hTheme = XPThemes.NativeWindowMethods.OpenThemeData( IntPtr.Zero, this.className );
					}
					catch ( Exception )
					{
						// Ignore the exception.
						//
					}
				}

				return hTheme;
			}
		}

		#endregion ThemeHandle

		#region GetThemeBackgroundExtent

		/// <summary>
		/// Returns the full background rectangle a part needs around the given content rectangle.
		/// It uses the managed fallback or the native API, and Rectangle.Empty means themes are
		/// off, no handle could be opened, or the call threw.
		/// </summary>
		internal Rectangle GetThemeBackgroundExtent( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect, bool transformRect )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeBackgroundExtent( this.className, drawParams.Graphics, partId, stateId, rect, transformRect );

			return this.GetThemeBackgroundExtentUnsafe(ref drawParams,  partId, stateId,  rect,  transformRect );
		}

		/// <summary>
		/// When transformRect is set, the result is left in device coordinates and is not mapped
		/// back to the caller's world coordinates.
		/// </summary>
		private Rectangle GetThemeBackgroundExtentUnsafe( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect, bool transformRect )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return Rectangle.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr dc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				// This assert is made without checking Utilities.CanAssert. If it throws, the
				// catch below returns Rectangle.Empty.
				sp0.Assert();

				// Get hold of the graphics hdc.
				//
				nativeDC = drawParams.NativeDC;
				// A native DC from the draw params is borrowed and never released here. Only an
				// HDC obtained through GetHdc is released in finally, which is why nativeDC is
				// tracked separately from dc.
				if ( nativeDC == IntPtr.Zero )
					dc = g.GetHdc( );
				else
					dc = nativeDC;

				if ( dc == IntPtr.Zero )
					return Rectangle.Empty;

				// Transform the rectangle if specified.
				//
				if ( transformRect )
				{
					// Only two corners are transformed and the size is rebuilt from their
					// difference, so the result stays axis-aligned. With a translate of (10, 5),
					// rect (0, 0, 20, 10) becomes (10, 5, 20, 10); with a scale of 2 it becomes
					// (0, 0, 40, 20).
					Point[] transformedRectPoints = new Point[] { rect.Location,
						new Point( rect.Right, rect.Bottom ) };

					// Mapping from World to Device applies the Graphics transforms that calls on
					// the raw HDC do not see. As a result, the theme API gets the pixel positions
					// GDI+ would have drawn at.
					g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World,
						transformedRectPoints );

					rect.Location = transformedRectPoints[0];
					rect.Size = new Size( transformedRectPoints[1].X - transformedRectPoints[0].X,
						transformedRectPoints[1].Y - transformedRectPoints[0].Y );
				}

				// Invoke the unmanaged method to get the background extents rect.
				//
				XPThemes.NativeWindowMethods.RECT nativeContentRect = new XPThemes.NativeWindowMethods.RECT( rect );
				// The output RECT is seeded with a copy of the content rectangle before the native
				// call writes the extent into it.
				XPThemes.NativeWindowMethods.RECT nativeExtentRect = nativeContentRect;

				XPThemes.NativeWindowMethods.GetThemeBackgroundExtent( hTheme, dc,
					partId, stateId, ref nativeContentRect, ref nativeExtentRect );
				// RECT holds edges, so width is right minus left and height is bottom minus top.
				// Edges 2, 3, 22, 13 give Rectangle (2, 3, 20, 10).
				Rectangle extentRect = new Rectangle( nativeExtentRect.left, nativeExtentRect.top,
					nativeExtentRect.right - nativeExtentRect.left, nativeExtentRect.bottom - nativeExtentRect.top );
				return extentRect;
			}
			catch ( Exception )
			{
				// Any exception, including a failed assert or GetHdc, yields the same
				// Rectangle.Empty that signals themes being unavailable.
				return Rectangle.Empty;
			}
			finally
			{
				// Release the dc.
				//
				if ( dc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, dc );
			}
		}

		#endregion GetThemeBackgroundExtent

		#region GetThemeBackgroundContentRect

		/// <summary>
		/// Does the inverse of the extent method: given a part's full background bounds, it returns
		/// the inner area where content such as text belongs, through the managed fallback or the
		/// native API.
		/// </summary>
		internal Rectangle GetThemeBackgroundContentRect( ref UIElementDrawParams drawParams,
					int partId, int stateId, Rectangle rect, bool transformRect )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeBackgroundContentRect( this.className, drawParams.Graphics, partId, stateId, rect, transformRect );

			return this.GetThemeBackgroundContentRectUnsafe(ref drawParams,  partId, stateId,  rect,  transformRect );
		}

		private Rectangle GetThemeBackgroundContentRectUnsafe( ref UIElementDrawParams drawParams,
					int partId, int stateId, Rectangle rect, bool transformRect )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return Rectangle.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr dc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				// When Utilities.CanAssert is false, the assert is skipped and the native calls
				// run under the callers' own permissions. A resulting security exception lands in
				// the catch and returns Rectangle.Empty.
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				
				// Partial Trust
				if (Utilities.CanAssert)
					sp0.Assert();

				// Get hold of the graphics hdc.
				//
				nativeDC = drawParams.NativeDC;
				if ( nativeDC == IntPtr.Zero )
					dc = g.GetHdc();
				else
					dc = nativeDC;

				if ( dc == IntPtr.Zero )
					return Rectangle.Empty;

				// Transform the rectangle if specified.
				//
				if ( transformRect )
				{
					Point[] transformedRectPoints = new Point[] { rect.Location,
						new Point( rect.Right, rect.Bottom ) };

					g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World,
						transformedRectPoints );

					rect.Location = transformedRectPoints[0];
					rect.Size = new Size( transformedRectPoints[1].X - transformedRectPoints[0].X,
						transformedRectPoints[1].Y - transformedRectPoints[0].Y );
				}

				// Invoke the unmanaged method to get the background content rect.
				//
				XPThemes.NativeWindowMethods.RECT nativeExtentRect = new XPThemes.NativeWindowMethods.RECT( rect );
				// The content output is seeded with a copy of the bounds before the native call
				// fills it in.
				XPThemes.NativeWindowMethods.RECT nativeContentRect = nativeExtentRect;

				XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect( hTheme, dc,
					partId, stateId, ref nativeExtentRect, ref nativeContentRect );
				// The result is converted back from edge form, and it stays in device coordinates
				// when transformRect was set.
				Rectangle contentRect = new Rectangle( nativeContentRect.left, nativeContentRect.top,
					nativeContentRect.right - nativeContentRect.left, nativeContentRect.bottom - nativeContentRect.top );
				return contentRect;
			}
			catch ( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
				// Release the dc.
				//
				if ( dc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, dc );
			}
		}

		#endregion GetThemeBackgroundContentRect

		#region DrawThemeBackground

		/// <summary>
		/// This five-argument form refuses up front when themes are unsupported. Otherwise it draws
		/// the whole part, without excluding the content area.
		/// </summary>
		internal bool DrawThemeBackground( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect, Rectangle clipRect )
		{
			if ( ! XPThemes.ThemesSupported )
				return false;

			return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect, false );
		}

		/// <summary>
		/// The rectangle is mirrored and adjusted before a path is chosen, so the managed and
		/// native paths get the same bounds; clipRect is not adjusted. The managed path is allowed
		/// to alpha-blend, using the draw params' mode and level.
		/// </summary>
		internal bool DrawThemeBackground( ref UIElementDrawParams drawParams, int partId, int stateId,
			Rectangle rect, Rectangle clipRect, bool excludeContentArea )
		{
			drawParams.MirrorRectIfNeeded( ref rect, false );
			drawParams.AdjustForDrawing( ref rect );

			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeBackground( this.className, drawParams.Graphics, partId, stateId, rect, clipRect, excludeContentArea, true, drawParams.AlphaBlendMode, drawParams.DrawPhaseAlphaLevel );

			try
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				
				// Partial Trust
				if ( Utilities.CanAssert )
					perm.Assert();

				// The assert covers the whole native draw. Any exception, whether from the assert
				// or from drawing, makes this return false.
				return this.DrawThemeBackgroundUnsafe(ref drawParams,  partId, stateId,  rect,  clipRect, excludeContentArea );
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Native drawing core. It draws the part straight into the target HDC or, when mirroring
		/// or partial alpha is needed, into an offscreen DIB that is then alpha-blended back. The
		/// DC state and every GDI object it creates are undone in finally on every exit path.
		/// </summary>
		private bool DrawThemeBackgroundUnsafe( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect, Rectangle clipRect, bool excludeContentArea )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return false;

			// Optimization: there is no reason to draw if the rect has no height or width
			// Instead of just checking the rect after transformation, we have to check the rect
			// before transformation as well.
			//
			if ( rect.Width == 0 || rect.Height == 0 )
				return true;

			// Each handle stays IntPtr.Zero until acquired, so the finally block cleans up only
			// what was actually created.
			IntPtr hGraphicsHdc = IntPtr.Zero;
			IntPtr dcNative  = IntPtr.Zero;
			IntPtr buffer      = IntPtr.Zero;
			IntPtr dcMemory    = IntPtr.Zero;
			IntPtr oldBitmap   = IntPtr.Zero;

			// Holds the SaveDC id, and zero means the state was never saved and must not be
			// restored. The restore happens in finally before the HDC is handed back to the
			// Graphics, because the handle cannot be used after that.
			int nDc = 0;

			IntPtr hClipRegion = IntPtr.Zero;

			try
			{
				#region Transform the rectangle

				// One TransformPoints call maps both rectangles: indexes 0 and 2 are the corners
				// of rect, and 1 and 3 are the corners of clipRect.
				Point[] transformedRectPoints = new Point[]
				{
					rect.Location,
					clipRect.Location,
					new Point( rect.Right, rect.Bottom ),
					new Point( clipRect.Right, clipRect.Bottom )
				};

				g.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, transformedRectPoints );

				rect.Location = transformedRectPoints[ 0 ];
				clipRect.Location = transformedRectPoints[ 1 ];
				// Sizes come from corner differences, so with a scale of 2, rect (5, 5, 10, 10)
				// becomes (10, 10, 20, 20).
				rect.Size = new Size( transformedRectPoints[ 2 ].X - transformedRectPoints[ 0 ].X, transformedRectPoints[ 2 ].Y - transformedRectPoints[ 0 ].Y );
				clipRect.Size = new Size( transformedRectPoints[ 3 ].X - transformedRectPoints[ 1 ].X, transformedRectPoints[ 3 ].Y - transformedRectPoints[ 1 ].Y );
				#endregion // Transform the rectangle
				
				// Get hold of the graphics hdc.
				//
				dcNative = drawParams.NativeDC;
				// The same ownership rule applies here: a DC from the draw params is borrowed, and
				// one from GetHdc is released in finally.
				if ( dcNative == IntPtr.Zero )
					hGraphicsHdc = g.GetHdc( );
				else
					hGraphicsHdc = dcNative;

				if ( hGraphicsHdc == IntPtr.Zero )
					return false;

				#region Exclude the region we don't want drawn

				// The DC state is saved before the clip changes so RestoreDC can undo them. The
				// content rectangle of the same part and state is then cut out of the clip,
				// leaving only the border area drawable.
				if ( excludeContentArea )
				{
					// Save the dc first.
					nDc = XPThemes.NativeWindowMethods.SaveDC( hGraphicsHdc );

					// Get the content area.
					XPThemes.NativeWindowMethods.RECT nativeRect = new XPThemes.NativeWindowMethods.RECT( rect );
					XPThemes.NativeWindowMethods.RECT contentRect = nativeRect;
					XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect( hTheme, hGraphicsHdc, partId, stateId, ref nativeRect, ref contentRect );
					// ExcludeClipRect takes edges, not a size. With bounds 0, 0, 100, 20 and
					// content edges 3, 3, 97, 17, only a 3-pixel frame stays drawable.
					XPThemes.NativeWindowMethods.ExcludeClipRect( hGraphicsHdc, contentRect.left, contentRect.top, contentRect.right, contentRect.bottom );
				}
				#endregion // Exclude the region we don't want drawn

				#region Exclude the themed element drawing region

				// A region from the draw params limits drawing to the themed element. The DC is
				// saved first unless the content exclusion already saved it, so one RestoreDC
				// undoes both changes.
				Region themedElementRegion = drawParams.themedElementRegion;
				if ( themedElementRegion != null )
				{
					if ( nDc == 0 )
						nDc = XPThemes.NativeWindowMethods.SaveDC( hGraphicsHdc );

					// GetHrgn returns a new region handle owned by this method, and it is deleted
					// in finally.
					hClipRegion = themedElementRegion.GetHrgn( g );
					NativeWindowMethods.SelectClipRgnApi( hGraphicsHdc, hClipRegion );
				}
				#endregion // Exclude the themed element drawing region

				// The offscreen path is taken for mirrored drawing, or for Optimized blending with
				// a level strictly between 0 and 255. Levels 0 and 255 under Optimized, and every
				// other mode, draw directly unless mirroring is on.
				int dphaseAlphaLevel = drawParams.DrawPhaseAlphaLevel;
				if ( drawParams.ShouldMirrorThemedDrawing
				  || ( drawParams.AlphaBlendMode == AlphaBlendMode.Optimized
				  && dphaseAlphaLevel > 0 && dphaseAlphaLevel < 255 ) )
				{
					// Create a DC and copy those pixels over
					dcMemory = NativeWindowMethods.CreateCompatibleDC( hGraphicsHdc );

					// A cached Graphics for the owning control is borrowed only to create the DIB
					// section and is handed back right away.
					Graphics g2 = DrawUtility.GetCachedGraphics( drawParams.ControlElement.Control );
					buffer = NativeWindowMethods.CreateDibSection( dcMemory, rect.Width, rect.Height, g2 );
					DrawUtility.ReleaseCachedGraphics( g2 );

					// The old bitmap is kept so it can be selected back before the DIB is deleted.
					// The pixels already under rect are then copied into the buffer, so
					// transparent areas of the part blend over the real background.
					oldBitmap = NativeWindowMethods.SelectObject( dcMemory, buffer );

					// 0x00CC0020 is SRCCOPY
					NativeWindowMethods.BitBlt( dcMemory, 0, 0, rect.Width, rect.Height, 
						hGraphicsHdc, rect.X, rect.Y, 0x00CC0020 );

					// Get the bitmap into our temp dc and draw the themed rect into it
					XPThemes.NativeWindowMethods.RECT nativeRect = new XPThemes.NativeWindowMethods.RECT(0, 0, rect.Width, rect.Height );
					// In buffer space the clip is the whole buffer; the real clipRect is applied
					// only when the buffer is blended back.
					XPThemes.NativeWindowMethods.RECT contextClipRect = nativeRect;
					uint oldLayout = 0;
					// A right-to-left layout makes the theme render the part mirrored inside the
					// buffer. The previous layout is put back right after the draw.
					if ( drawParams.ShouldMirrorThemedDrawing )
					{
						oldLayout = XPThemes.NativeWindowMethods.GetLayout( dcMemory );
						// 1 is LAYOUT_RTL
						XPThemes.NativeWindowMethods.SetLayout( dcMemory, 1u );
					}

					XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, dcMemory, partId, stateId,
						ref nativeRect, ref contextClipRect );

					if ( drawParams.ShouldMirrorThemedDrawing )
						XPThemes.NativeWindowMethods.SetLayout( dcMemory, oldLayout );

					// Blt from our temp dc back into the main one, using alphablend to allow for partial transparency
					int alphaBlendRopCode = (int)dphaseAlphaLevel * 0x10000;
					// Multiplying the level by 0x10000 places it in bits 16 to 23 of the value
					// passed to AlphaBlend. Level 128 gives 0x800000, and a mirrored draw at level
					// 255 gives 0xFF0000.
					Rectangle newr = rect;
					// Only the part of rect inside clipRect is blended back, read from the buffer
					// at the same offset. Rect (10, 10, 40, 20) clipped by (20, 0, 100, 100) gives
					// destination (20, 10, 30, 20), read from buffer point (10, 0).
					newr.Intersect( clipRect );
					NativeWindowMethods.AlphaBlend( hGraphicsHdc, newr.X, newr.Y, newr.Width, newr.Height, dcMemory, newr.X - rect.X, newr.Y - rect.Y, newr.Width, newr.Height, alphaBlendRopCode );
				}
				else
				{
					// On the direct path, the theme API draws into the target HDC with the
					// transformed clipRect limiting its output.
					XPThemes.NativeWindowMethods.RECT nativeRect = new XPThemes.NativeWindowMethods.RECT( rect );
					XPThemes.NativeWindowMethods.RECT contextClipRect = new XPThemes.NativeWindowMethods.RECT( clipRect );
					XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, hGraphicsHdc, partId, stateId, ref nativeRect, ref contextClipRect );
				}
				// True means the draw ran without an exception; the return codes of the native
				// calls are not checked.
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
				// Restore the dc.
				//
				if ( hGraphicsHdc != IntPtr.Zero && nDc != 0 )
					XPThemes.NativeWindowMethods.RestoreDC( hGraphicsHdc, nDc );

				// Release the dc.
				//
				if ( hGraphicsHdc != IntPtr.Zero && dcNative == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hGraphicsHdc );

				// The old bitmap is selected back first because GDI does not delete a bitmap that
				// is still selected into a DC.
				if ( buffer != IntPtr.Zero )
				{
					NativeWindowMethods.SelectObject( dcMemory, oldBitmap );
					NativeWindowMethods.DeleteObject( buffer );
				}
				if ( dcMemory != IntPtr.Zero )
					NativeWindowMethods.DeleteDC( dcMemory );

				#region Release the region we created
				// Region handles from GetHrgn belong to the caller, so this one is deleted here
				// once drawing is done.
				if ( System.IntPtr.Zero != hClipRegion )
					NativeWindowMethods.DeleteObject( hClipRegion );
				#endregion // Release the region we created
			}
		}

		#endregion DrawThemeBackground

		#region DrawThemeBackgroundOld

		/// <summary>
		/// This overload serves callers with no draw params. It does no mirroring, offset
		/// adjustment, native-DC use or content exclusion, and it tells the managed fallback not to
		/// blend (mode Disabled, level 255).
		/// </summary>
		internal bool DrawThemeBackground( Graphics g,
			int partId, int stateId, Rectangle rect, Rectangle clipRect )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeBackground( this.className, g, partId, stateId, rect, clipRect, false, false, AlphaBlendMode.Disabled, 255 );

			return this.DrawThemeBackgroundUnsafe( g, partId, stateId, rect, clipRect );
		}

		/// <summary>
		/// A null Graphics throws before any theme check, outside the try, so it is not turned into
		/// a false return.
		/// </summary>
		private bool DrawThemeBackgroundUnsafe( Graphics g,
			int partId, int stateId, Rectangle rect, Rectangle clipRect )
		{
			if ( g == null )
				throw new ArgumentNullException( );

			if ( ! XPThemes.ThemesSupported )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return false;

			IntPtr hGraphicsHdc  = IntPtr.Zero;

			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				
				// Partial Trust
				if ( Utilities.CanAssert )
					sp0.Assert();

				// Transform the rectangle

				Point[] transformedRectPoints = new Point[] { rect.Location,
																												clipRect.Location,
																												new Point( rect.Right,
																																	rect.Bottom ),
																												new Point( clipRect.Right,
																																		clipRect.Bottom ) };

				// As in the draw-params version, indexes 0 and 2 carry rect's corners and 1 and 3
				// carry clipRect's corners through one transform.
				g.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, transformedRectPoints );

				rect.Location = transformedRectPoints[ 0 ];
				clipRect.Location = transformedRectPoints[ 1 ];
				rect.Size = new Size( transformedRectPoints[ 2 ].X - transformedRectPoints[ 0 ].X,
																transformedRectPoints[ 2 ].Y - transformedRectPoints[ 0 ].Y );
				clipRect.Size = new Size( transformedRectPoints[ 3 ].X - transformedRectPoints[ 1 ].X,
                                        transformedRectPoints[ 3 ].Y - transformedRectPoints[ 1 ].Y );


				// Get hold of the graphics hdc.
				//
				hGraphicsHdc = g.GetHdc( );
				// The HDC always comes from GetHdc here, so finally releases it whenever it was
				// obtained.
				if ( hGraphicsHdc == IntPtr.Zero )
					return false;

				XPThemes.NativeWindowMethods.RECT nativeRect = new XPThemes.NativeWindowMethods.RECT( rect );
				XPThemes.NativeWindowMethods.RECT contextClipRect = new XPThemes.NativeWindowMethods.RECT( clipRect );
				XPThemes.NativeWindowMethods.DrawThemeBackground( hTheme, hGraphicsHdc,
							partId, stateId, ref nativeRect, ref contextClipRect );
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
				// Release the graphics dc.
				//
				if ( hGraphicsHdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hGraphicsHdc );
			}
		}

		#endregion DrawThemeBackgroundOld

		#region DrawThemeEdge

		/// <summary>
		/// Draws a themed edge. On the managed path, the native edge and border flag values are
		/// translated into VisualStyleRenderer edges, style and effects.
		/// </summary>
		internal bool DrawThemeEdge( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect,
			XPThemes.NativeWindowMethods.BorderEdge edgeFlags,
			XPThemes.NativeWindowMethods.BorderFlags borderFlags )
		{
			// Use the VisualStyleRenderer API to render if the app does not support XP themes.
			// This can only be done in .Net 2.0.
			// 
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.DrawThemeEdge( this.className, drawParams.Graphics, partId, stateId, rect, edgeFlags, borderFlags );

			return this.DrawThemeEdgeUnsafe(ref drawParams,  partId, stateId,  rect,  edgeFlags,  borderFlags );
		}

		/// <summary>
		/// The rectangle is always mapped to device coordinates because there is no transformRect
		/// switch. The content rectangle the native call can report is discarded.
		/// </summary>
		private bool DrawThemeEdgeUnsafe( ref UIElementDrawParams drawParams,
			int partId, int stateId, Rectangle rect,
			XPThemes.NativeWindowMethods.BorderEdge edgeFlags,
			XPThemes.NativeWindowMethods.BorderFlags borderFlags )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return false;

			IntPtr hDC = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				sp0.Assert();

				// Transform the rectangle.
				//
				Point[] transformedRectPoints = new Point[] { rect.Location,
						new Point( rect.Right, rect.Bottom ) };

				g.TransformPoints( System.Drawing.Drawing2D.CoordinateSpace.Device, 
					System.Drawing.Drawing2D.CoordinateSpace.World, transformedRectPoints );

				rect.Location = transformedRectPoints[0];
				rect.Size = new Size( transformedRectPoints[1].X - transformedRectPoints[0].X,
					transformedRectPoints[1].Y - transformedRectPoints[0].Y );

				// Get hold of the graphics hdc.
				//
				nativeDC = drawParams.NativeDC;
				if ( nativeDC == IntPtr.Zero )
					hDC = g.GetHdc( );
				else
					hDC = nativeDC;

				if ( hDC == IntPtr.Zero )
					return false;

				// Invoke the unmanaged method to draw the edge.
				//
				XPThemes.NativeWindowMethods.RECT boundsRect = new XPThemes.NativeWindowMethods.RECT( rect );
				XPThemes.NativeWindowMethods.RECT contentRect = new XPThemes.NativeWindowMethods.RECT( );

				XPThemes.NativeWindowMethods.DrawThemeEdge( hTheme, hDC, partId, stateId, ref boundsRect, (uint)edgeFlags, (uint)borderFlags, ref contentRect );
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally
			{
				// Release the dc.
				//
				if ( hDC != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hDC );
			}
		}
		#endregion DrawThemeEdge

		#region GetThemeItemSize

		/// <summary>
		/// Returns the part's natural drawing size (TS_DRAW), preferring the draw params' native
		/// DC. Size.Empty means no size is available, which DrawSystemSizeItemPart treats as "draw
		/// directly".
		/// </summary>
		internal Size GetThemeItemSize( ref UIElementDrawParams drawParams,
			int partId, int stateId )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeItemSize( this.className, drawParams.Graphics, partId, stateId );

			return this.GetThemeItemSizeUnsafe(ref drawParams,  partId, stateId );
		}

		private Size GetThemeItemSizeUnsafe( ref UIElementDrawParams drawParams,
			int partId, int stateId )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported )
				return Size.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return Size.Empty;

			IntPtr dc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				
				// Partial Trust
				if ( Utilities.CanAssert )
					sp0.Assert();

				// Get hold of the graphics hdc.
				//
				nativeDC = drawParams.NativeDC;
				if ( nativeDC == IntPtr.Zero )
					dc = g.GetHdc();
				else
					dc = nativeDC;

				if ( dc == IntPtr.Zero )
					return Size.Empty;

				// Invoke the unmanaged method to get the part size.
				//
				XPThemes.NativeWindowMethods.SIZE size = new XPThemes.NativeWindowMethods.SIZE( );

				// Passing IntPtr.Zero as the rectangle asks for the size without a bounding
				// rectangle.
				XPThemes.NativeWindowMethods.GetThemePartSize( hTheme, dc, partId, stateId, IntPtr.Zero, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW, ref size );
				return new Size( size.Width, size.Height );
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
				// Release the dc.
				//
				if ( dc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, dc );
			}
		}
		#endregion GetThemeItemSize

		#region GetThemeItemSize(g, i, s)

		/// <summary>
		/// Returns the size of the specified item using the DRAW theme size.
		/// </summary>
		/// <param name="g">Graphics object</param>
		/// <param name="partId">Part id</param>
		/// <param name="stateId">State id</param>
		/// <returns>The size of the itme.</returns>
		// Added below two overloads. This was needed in the CheckForNCCalcSize in the
		// MiscUtilities class where we don't have any draw params.
		//
		internal Size GetThemeItemSize( Graphics g, int partId, int stateId )
		{
			return this.GetThemeItemSize( g, partId, stateId, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW );
		}

		/// <summary>
		/// Returns the size of the item according to the specic theme size.
		/// </summary>
		/// <param name="g">Graphics object</param>
		/// <param name="partId">Part id</param>
		/// <param name="stateId">State id</param>
		/// <param name="themeSize">Theme size</param>
		/// <returns>The size of the item</returns>
		internal Size GetThemeItemSize( Graphics g, int partId, int stateId,
			XPThemes.NativeWindowMethods.ThemeSize themeSize )
		{
			// The managed path always measures with ThemeSizeType.Draw, so themeSize affects only
			// the native path.
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeItemSize( this.className, g, partId, stateId );

			return this.GetThemeItemSizeUnsafe(g,  partId, stateId,  themeSize );
		}

		private Size GetThemeItemSizeUnsafe( Graphics g, int partId, int stateId,
			XPThemes.NativeWindowMethods.ThemeSize themeSize )
		{
			// The null check runs before the theme checks, so a null Graphics throws even when
			// themes are off; SR.GetString supplies the message.
			if ( g == null )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_175" ) );

			if ( ! XPThemes.ThemesSupported )
				return Size.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme == IntPtr.Zero )
				return Size.Empty;

			IntPtr dc = IntPtr.Zero;

			try
			{
				SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				
				// Partial Trust
				if ( Utilities.CanAssert )
					sp0.Assert();

				// Get hold of the graphics hdc.
				//
				dc = g.GetHdc();

				// This overload never borrows a native DC: the HDC always comes from GetHdc and is
				// released in finally.
				if ( dc == IntPtr.Zero )
					return Size.Empty;

				// Invoke the unmanaged method to get the part size.
				//
				XPThemes.NativeWindowMethods.SIZE size = new XPThemes.NativeWindowMethods.SIZE( );

				XPThemes.NativeWindowMethods.GetThemePartSize( hTheme, dc, partId, stateId,
					IntPtr.Zero, themeSize, ref size );
				return new Size( size.Width, size.Height );
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
				// Release the dc.
				//
				if ( dc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, dc );
			}
		}
		#endregion GetThemeItemSize(g, i, s)

		#region Other

		// Added DrawSystemSizeItemPart method. This is same as the DrawThemable method in the
		// ButtonConstants.cs and RibbonUtilities.cs.
		// 
		internal bool DrawSystemSizeItemPart( ref UIElementDrawParams drawParams, int part, int state, Rectangle destination )
		{
			// Draws a part at its natural theme size and stretches it to the destination. Both
			// locals start null so that finally disposes only what was created.
			Bitmap buffer = null;
			Graphics g = null;

			Size size = this.GetThemeItemSize( ref drawParams, part, state );
			// When the natural size already matches, or none is known, the part is drawn straight
			// into destination, clipped to the invalid rectangle. A 13x13 part in a 26x26
			// destination takes the bitmap route and is scaled by 2.
			if ( size == destination.Size || size.IsEmpty )
				return this.DrawThemeBackground( ref drawParams, part, state,
					destination, drawParams.InvalidRect );

			try
			{
				// Get the DC.
				Rectangle rect = new Rectangle( 0, 0, size.Width, size.Height );
				// Creating the bitmap from the target Graphics gives it that Graphics' resolution,
				// and it is sized exactly to the natural part size.
				buffer = new Bitmap( rect.Width, rect.Height, drawParams.Graphics );
				g = Graphics.FromImage( buffer );
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.CompositingQuality = CompositingQuality.HighQuality;
				
				// The Graphics-only overload is used because the bitmap has no draw params. rect
				// is both bounds and clip, so the whole buffer may be painted.
				bool retVal = this.DrawThemeBackground( g, part, state, rect, rect );

				// Drawing with a destination width and height stretches the buffer. The bitmap is
				// copied even when the theme draw reported false, and that result is what gets
				// returned.
				drawParams.Graphics.DrawImage( buffer, destination.Left, destination.Top,
					destination.Width, destination.Height );
				return retVal;
			}
			catch
			{
				// Ignore exceptions.
				//
				return false;
			}
			finally
			{
				if ( g != null )
					g.Dispose( );
				if ( null != buffer )
					buffer.Dispose( );				
			}
		}
		
		#endregion Other

		#region GetThemeColor

		/// <summary>
		/// Reads one color property of a part and state. Color.Empty means no theme is active, no
		/// handle exists, or the read threw.
		/// </summary>
		internal Color GetThemeColor( int part, int state, ThemeColorProperty property )
		{
			if ( XPThemes.UseVisualStyleRenderer )
				return ThemeItemBaseManagedFallback.GetThemeColor( this.className, part, state, property );

			return this.GetThemeColorUnsafe(part,  state,  property );
		}

		private Color GetThemeColorUnsafe( int part, int state, ThemeColorProperty property )
		{
			// The gate here is XPThemes.IsThemeActive, not the ThemesSupported check used by the
			// drawing methods.
			if ( ! XPThemes.IsThemeActive )
				return Color.Empty;

			IntPtr hTheme = this.ThemeHandle;
			int colorRef = 0;

			if ( hTheme == IntPtr.Zero )
				return Color.Empty;

			try
			{
				// The native return code is ignored. The COLORREF is in 0x00BBGGRR order, which
				// ColorTranslator.FromWin32 decodes, so 0x000000FF becomes pure red.
				ThemeItemBase.GetThemeColorApi( hTheme, part, state, (int)property, ref colorRef );
				return ColorTranslator.FromWin32( colorRef );
			}
			catch ( Exception )
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// This static wrapper keeps the native color call in one place and returns its result code
		/// unchanged.
		/// </summary>
		private static int GetThemeColorApi( IntPtr hTheme, int part, int state, int property, ref int colorRef )
		{
			return XPThemes.NativeWindowMethods.GetThemeColor( hTheme, part, state, property, ref colorRef );
		}

		#endregion GetThemeColor

		#region GetThemeSystemColor

		/// <summary>
		/// Gets the color of the specified system color element from the theme.
		/// </summary>
		/// <param name="systemColor">The element whose color value should be returned.</param>
		/// <returns></returns>
		public Color GetThemeSystemColor( SystemColor systemColor )
		{
			// A value outside the enum, such as an arbitrary number cast to SystemColor, throws
			// InvalidEnumArgumentException before anything else runs.
			if ( !Enum.IsDefined( typeof( SystemColor ), systemColor ) )
				throw new InvalidEnumArgumentException( "systemColor", (int)systemColor, typeof( SystemColor ) );

			SecurityPermission sp0 = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			bool ignoreExceptions = false;
			try
			{
				// Partial Trust
				if ( Utilities.CanAssert )
					sp0.Assert();

				// The Demand checks whether unmanaged code may run. ignoreExceptions becomes true
				// only if both the optional Assert and the Demand succeed; a security exception
				// leaves it false.
				sp0.Demand(); // try out if we have unamanged code permission to use uxtheme.dll
				ignoreExceptions = true;
			}
			catch ( Exception )
			{
			}

			// Theme colors are read only when the permission check passed and a theme is active.
			// Otherwise the matching SystemColors value is returned, and a defined member with no
			// case here gives Color.Empty.
			if ( ignoreExceptions && XPThemes.IsThemeActive )
				return this.GetThemeSystemColorAPI( systemColor );
			else
			{
				switch ( systemColor )
				{
					case SystemColor.ActiveBorder:
						return SystemColors.ActiveBorder;

					case SystemColor.ActiveCaption:
						return SystemColors.ActiveCaption;

					case SystemColor.ActiveCaptionText:
						return SystemColors.ActiveCaptionText;

					case SystemColor.AppWorkspace:
						return SystemColors.AppWorkspace;

					case SystemColor.Control:
						return SystemColors.Control;

					case SystemColor.ControlDark:
						return SystemColors.ControlDark;

					case SystemColor.ControlDarkDark:
						return SystemColors.ControlDarkDark;

					case SystemColor.ControlLight:
						return SystemColors.ControlLight;

					case SystemColor.ControlLightLight:
						return SystemColors.ControlLightLight;

					case SystemColor.ControlText:
						return SystemColors.ControlText;

					case SystemColor.Desktop:
						return SystemColors.Desktop;

					case SystemColor.GrayText:
						return SystemColors.GrayText;

					case SystemColor.Highlight:
						return SystemColors.Highlight;

					case SystemColor.HighlightText:
						return SystemColors.HighlightText;

					case SystemColor.HotTrack:
						return SystemColors.HotTrack;

					case SystemColor.InactiveBorder:
						return SystemColors.InactiveBorder;

					case SystemColor.InactiveCaption:
						return SystemColors.InactiveCaption;

					case SystemColor.InactiveCaptionText:
						return SystemColors.InactiveCaptionText;

					case SystemColor.Info:
						return SystemColors.Info;

					case SystemColor.InfoText:
						return SystemColors.InfoText;

					case SystemColor.Menu:
						return SystemColors.Menu;

					case SystemColor.MenuText:
						return SystemColors.MenuText;

					case SystemColor.ScrollBar:
						return SystemColors.ScrollBar;

					case SystemColor.Window:
						return SystemColors.Window;

					case SystemColor.WindowFrame:
						return SystemColors.WindowFrame;

					case SystemColor.WindowText:
						return SystemColors.WindowText;

					default:
						return Color.Empty;
				}
			}
		}

		private Color GetThemeSystemColorAPI( SystemColor systemColor )
		{
			// The numeric value of the SystemColor member is passed directly as the native color
			// index, and the COLORREF is decoded as in GetThemeColorUnsafe.
			int colorRef = XPThemes.NativeWindowMethods.GetThemeSysColor( this.ThemeHandle, (int)systemColor );
			return ColorTranslator.FromWin32( colorRef );
		}
		#endregion GetThemeSystemColor

		#region ThemeHandleReset

		/// <summary>
		/// Called when theme handle is reset.
		/// </summary>
		protected virtual void ThemeHandleReset( )
		{
		}

		#endregion ThemeHandleReset

		#region ThemeItemBaseManagedFallback class

		/// <summary>
		/// Managed path used while XPThemes.UseVisualStyleRenderer is set. Each method builds a
		/// VisualStyleElement from the class name, part and state, checks that the current theme
		/// defines it, and then calls VisualStyleRenderer. Undefined elements and caught exceptions
		/// become false or an empty value, and most methods throw on a null Graphics.
		/// </summary>
		private static class ThemeItemBaseManagedFallback
		{
			#region DrawThemeBackground

			/// <summary>
			/// A zero-width or zero-height rect returns true without drawing, and an undefined
			/// element returns false. When the content area is excluded, the current clip is saved
			/// first (grfx.Clip returns a copy), then restored and disposed after drawing.
			/// </summary>
			public static bool DrawThemeBackground( string className, Graphics grfx, int partId, int stateId,
				Rectangle rect, Rectangle clipRect, bool excludeContentArea, bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel )
			{
				if ( grfx == null )
					throw new ArgumentNullException( );

				// Don't use the professional renderer. The way it is setup is it takes
				// the existing colors right away and tries to map the themed colors over those
				// 5 control colors.
				//
				try
				{
					if ( !XPThemes.ThemesSupported )
						return false;

					// Optimization: there is no reason to draw if the rect has no height or width
					//
					if ( rect.Width == 0 || rect.Height == 0 )
						return true;

					if ( grfx == null )
						throw new ArgumentNullException( );

					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
					if ( !VisualStyleRenderer.IsElementDefined( element ) )
						return false;

					VisualStyleRenderer renderer = new VisualStyleRenderer( element );

					Region clip = null;

					if ( excludeContentArea )
					{
						clip = grfx.Clip;
						ThemeItemBaseManagedFallback.ExcludeContentArea( renderer, grfx, rect, clipRect );
					}

					// Blending happens only when the caller allows it, the mode is not Disabled
					// and the level is strictly between 0 and 255. Otherwise the element is drawn
					// directly, limited to clipRect.
					if ( ThemeItemBaseManagedFallback.IsAlphaBlended( isAlphaBlended, alphaBlendMode, alphaLevel ) )
						ThemeItemBaseManagedFallback.RenderAlphaBlendedBackground( renderer, grfx, rect, clipRect, alphaLevel );
					else
						renderer.DrawBackground( grfx, rect, clipRect );

					if ( clip != null )
					{
						grfx.Clip = clip;
						clip.Dispose( );
					}
				}
				catch ( Exception )
				{
					return false;
				}

				return true;
			}

			#endregion // DrawThemeBackground

			#region DrawThemeEdge

			/// <summary>
			/// Translates the native flag values into Edges, EdgeStyle and EdgeEffects, then draws.
			/// It returns false when the element is undefined or drawing throws.
			/// </summary>
			public static bool DrawThemeEdge( string className, Graphics grfx, int partId, int stateId, Rectangle bounds,
				XPThemes.NativeWindowMethods.BorderEdge borderEdge, XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				if ( grfx == null )
					throw new ArgumentNullException( );

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						Edges edges = EdgesFromBorderFlags( borderFlags );
						EdgeStyle edgeStyle = EdgeStyleFromBorderEdge( borderEdge );
						EdgeEffects edgeEffects = EdgeEffectsFromBorderFlags( borderFlags );

						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						renderer.DrawEdge( grfx, bounds, edges, edgeStyle, edgeEffects );
						return true;
					}
				}
				catch ( Exception )
				{
				}

				return false;
			}

			#endregion // DrawThemeEdge

			#region DrawThemeText

			/// <summary>
			/// Not used because it appears that our text rendering is superior.
			/// </summary>
			public static bool DrawThemeText( string className, Graphics grfx, string text, bool enabled, StringFormat stringFormat, int partId, int stateId, Rectangle bounds )
			{
				if ( grfx == null )
					throw new ArgumentNullException( );

				// Null or empty text returns true without touching the theme, so an empty string
				// counts as a successful draw.
				if ( text == null || text.Length == 0 )
					return true;

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						// DrawUtility converts the StringFormat to TextFormatFlags, and disabled
						// is passed as the inverse of enabled, which is what DrawText takes.
						TextFormatFlags textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat( stringFormat );
						bool disabled = !enabled;
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						renderer.DrawText( grfx, bounds, text, disabled, textFormatFlags );
						return true;
					}
				}
				catch ( Exception )
				{
				}

				return false;
			}

			#endregion // DrawThemeText

			#region GetThemeBackgroundContentRect

			public static Rectangle GetThemeBackgroundContentRect( string className, Graphics grfx, int partId, int stateId, Rectangle bounds, bool transformRect )
			{
				if ( grfx == null )
					throw new ArgumentNullException( );

				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						// TransformRectangle leaves bounds unchanged, so the renderer receives the
						// caller's coordinates.
						if ( transformRect )
							ThemeItemBaseManagedFallback.TransformRectangle( ref bounds, grfx );

						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetBackgroundContentRectangle( grfx, bounds );		
					}
				}
				catch ( Exception )
				{
				}

				return Rectangle.Empty;
			}

			#endregion // GetThemeBackgroundContentRect

			#region GetThemeBackgroundExtent

			/// <summary>
			/// Returns the background bounds needed around contentBounds; the transformRect
			/// argument is not consulted here.
			/// </summary>
			public static Rectangle GetThemeBackgroundExtent( string className, Graphics grfx, int partId, int stateId, Rectangle contentBounds, bool transformRect )
			{
				try
				{
					VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetBackgroundExtent( grfx, contentBounds );
					}
				}
				catch ( Exception )
				{
				}

				return Rectangle.Empty;
			}

			#endregion // GetThemeBackgroundExtent

			#region GetThemeColor

			public static Color GetThemeColor( string className, int partId, int stateId, ThemeColorProperty themeColorProperty )
			{
				// CreateElement runs outside the try, so only the lookup, the translation and the
				// color read are protected. A property with no ColorProperty counterpart makes
				// Enum.Parse throw, which yields Color.Empty.
				VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );

				try
				{
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						ColorProperty colorProperty = ColorPropertyFromThemeColorProperty( themeColorProperty );
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetColor( colorProperty );
					}
				}
				catch ( Exception )
				{
				}

				return Color.Empty;
			}

			#endregion // GetThemeColor

			#region GetThemeItemSize

			public static Size GetThemeItemSize( string className, Graphics grfx, int partId, int stateId )
			{
				if ( grfx == null )
					throw new ArgumentNullException( );

				VisualStyleElement element = VisualStyleElement.CreateElement( className, partId, stateId );
				try
				{
					if ( VisualStyleRenderer.IsElementDefined( element ) )
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer( element );
						return renderer.GetPartSize( grfx, ThemeSizeType.Draw );
					}
				}
				catch ( Exception )
				{
				}
				return Size.Empty;
			}

			#endregion // GetThemeItemSize

			#region Private Methods

			#region AssertElement

			/// <summary>
			/// The Conditional attribute removes calls to this method from builds without DEBUG
			/// defined.
			/// </summary>
			[Conditional( "DEBUG" )]
			private static void AssertElementIsDefined( VisualStyleElement element, string callerName )
			{
				VisualStyleRenderer.IsElementDefined( element );
			}

			#endregion // AssertElement

			#region ExcludeContentArea

			/// <summary>
			/// Builds a clip from the current clip plus clipRect, minus the element's content
			/// rectangle, so drawing reaches only the border area. The Region read from grfx.Clip
			/// is a copy, and assigning Clip copies it again, so disposing it at the end of the
			/// using block leaves grfx unaffected.
			/// </summary>
			private static void ExcludeContentArea( VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect )
			{
				Rectangle contentRect = renderer.GetBackgroundContentRectangle( grfx, rect );
				using ( Region grfxClip = grfx.Clip )
				{
					grfxClip.Union( clipRect );
					grfxClip.Exclude( contentRect );
					grfx.Clip = grfxClip;
				}
			}

			#endregion // ExcludeContentArea

			#region IsAlphaBlended
			
			/// <summary>
			/// For example, isAlphaBlended true, any mode but Disabled and level 128 give true.
			/// Level 0 or 255 gives false, and the element is then drawn directly.
			/// </summary>
			private static bool IsAlphaBlended( bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel )
			{
				return isAlphaBlended
					&& alphaBlendMode != AlphaBlendMode.Disabled
					&& alphaLevel > 0
					&& alphaLevel < 255;
			}
			#endregion // IsAlphaBlended

			#region RenderAlphaBlendedBackground

			/// <summary>
			/// Draws the element at full strength into a bitmap sized to rect, then paints only the
			/// part inside clipRect at the given alpha. Rect (0, 0, 50, 30) clipped by (10, 5, 100,
			/// 10) paints destination (10, 5, 40, 10) taken from bitmap point (10, 5).
			/// </summary>
			private static void RenderAlphaBlendedBackground( VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect, short alphaLevel )
			{
				using ( Bitmap bitmap = new Bitmap( rect.Width, rect.Height ) )
				{
					using ( Graphics grfx2 = Graphics.FromImage( bitmap ) )
					{
						// Draw the themed element onto the new graphics object.
						Rectangle bitmapRect = new Rectangle( 0, 0, rect.Width, rect.Height );
						renderer.DrawBackground( grfx2, bitmapRect, bitmapRect );

						// Determine the subset of the bitmap to draw with the appropriate opacity.
						Rectangle alphaBlendImageDestRect = rect;
						alphaBlendImageDestRect.Intersect( clipRect );

						bitmapRect.Location = new Point( alphaBlendImageDestRect.X - rect.X, alphaBlendImageDestRect.Y - rect.Y );
						bitmapRect.Size = alphaBlendImageDestRect.Size;

						DrawUtility.DrawImage( grfx, bitmap, alphaLevel, alphaBlendImageDestRect, bitmapRect, clipRect, null, false );
					}
				}
			}
			#endregion // RenderAlphaBlendedBackground

			#region ReportError

			[Conditional( "DEBUG" )]
			private static void ReportError( Exception ex, string methodName )
			{
			}

			#endregion // ReportError

			#region TransformRectangle

			private static void TransformRectangle( ref Rectangle rect, Graphics g )
			{
				// We do not need to transform the rectangle currently because of how we run the clipping.
				//
			}

			#endregion // TransformRectangle

			#region Translation Methods

			/// <summary>
			/// Maps by member name using a case-insensitive parse, with the one renamed member
			/// patched first. A name with no match makes Enum.Parse throw ArgumentException, which
			/// GetThemeColor catches.
			/// </summary>
			private static ColorProperty ColorPropertyFromThemeColorProperty( ThemeColorProperty prop )
			{
				string name = Enum.GetName( typeof( ThemeColorProperty ), prop );

				// EDGKSHADOWCOLOR and EDGEDARKSHADOWCOLOR are the same. In .Net 2.0 they changed the
				// name from DK to DARK for the ColorProperty enum.
				// 
				if ( ThemeColorProperty.EDGEDKSHADOWCOLOR == prop )
					name = "EDGEDARKSHADOWCOLOR";

				return (ColorProperty)Enum.Parse( typeof( ColorProperty ), name, true );
			}

			/// <summary>
			/// Each bit is tested on its own and the matching effects are OR'd together. Flags
			/// 0x0800 | 0x4000 give FillInterior | Flat, and bits not listed are ignored.
			/// </summary>
			private static EdgeEffects EdgeEffectsFromBorderFlags( XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				EdgeEffects edgeEffects = EdgeEffects.None;

				// BF_MIDDLE
				if ( ( (uint)borderFlags & 0x0800u ) > 0 )
					edgeEffects |= EdgeEffects.FillInterior;
				// BF_FLAT
				if ( ( (uint)borderFlags & 0x4000u ) > 0 )
					edgeEffects |= EdgeEffects.Flat;
				// BF_MONO
				if ( ( (uint)borderFlags & 0x8000u ) > 0 )
					edgeEffects |= EdgeEffects.Mono;
				// BF_SOFT
				if ( ( (uint)borderFlags & 0x1000u ) > 0 )
					edgeEffects |= EdgeEffects.Soft;

				return edgeEffects;
			}

			/// <summary>
			/// Starts from no edges and adds one Edges member per set bit. 0x000F gives Left, Top,
			/// Right and Bottom, and 0x0010 adds Diagonal.
			/// </summary>
			private static Edges EdgesFromBorderFlags( XPThemes.NativeWindowMethods.BorderFlags borderFlags )
			{
				Edges edges = 0;

				// BF_BOTTOM
				if ( ( (uint)borderFlags & 0x0008u ) > 0 )
					edges |= Edges.Bottom;
				// BF_DIAGONAL
				if ( ( (uint)borderFlags & 0x0010u ) > 0 )
					edges |= Edges.Diagonal;
				// BF_LEFT
				if ( ( (uint)borderFlags & 0x0001u ) > 0 )
					edges |= Edges.Left;
				// BF_RIGHT
				if ( ( (uint)borderFlags & 0x0004u ) > 0 )
					edges |= Edges.Right;
				// BF_TOP
				if ( ( (uint)borderFlags & 0x0002u ) > 0 )
					edges |= Edges.Top;

				return edges;
			}

			/// <summary>
			/// Only the four listed values map directly; any other BorderEdge value falls back to
			/// Bump.
			/// </summary>
			private static EdgeStyle EdgeStyleFromBorderEdge( XPThemes.NativeWindowMethods.BorderEdge borderEdge )
			{
				switch ( borderEdge )
				{
					case XPThemes.NativeWindowMethods.BorderEdge.EDGE_BUMP:
						return EdgeStyle.Bump;

					case XPThemes.NativeWindowMethods.BorderEdge.EDGE_ETCHED:
						return EdgeStyle.Etched;

					case XPThemes.NativeWindowMethods.BorderEdge.BDR_RAISED:
						return EdgeStyle.Raised;

					case XPThemes.NativeWindowMethods.BorderEdge.BDR_SUNKEN:
						return EdgeStyle.Sunken;

					default:
						return EdgeStyle.Bump;
				}
			}

			#endregion // Translation Methods

			#endregion // Private Methods
		}

		#endregion // ThemeItemBaseManagedFallback class
	}
}
