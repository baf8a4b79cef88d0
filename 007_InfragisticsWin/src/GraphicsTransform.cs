using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// This class provides support for translating a graphics context for rendering. 
	/// </summary>
	/// <remarks>
	/// <b>Notes: </b>
	/// <p class="body">
	/// Due to severe performance implications, we do not dispose the new matrix that 
	/// we retrieve from the .Net graphics context as is recommended by Microsoft in a few places
	/// throughout our controls.  In most cases, we can safely assume that the retrieved 
	/// matrix will be automatically cleaned up by the garbage collector at a later time.  
	/// Unfortunately in situations such as this, were we have an overloaded graphics context, 
	/// and we need a new graphics context for every element with each paint, it is much more 
	/// effective to reuse a single matrix disposing it when we are finished, and reasigning it
	/// back to the graphics context.
	/// </p>
	/// </remarks>
	internal class GraphicsTransform : System.IDisposable
	{
		private Graphics	graphics = null;
		private System.Drawing.Point   renderingOrigin;
		private bool	restoreTransformInfoOnDispose;
		private Matrix  transform;

		/// <summary>
		/// <see cref="System.Drawing.Graphics"/>
		/// </summary>
		private GraphicsTransform( Graphics graphics, bool restoreTransformInfoOnDispose )
		{
			this.graphics = graphics;
			// Origin and transform are captured now so RestoreGraphicsTransform can put the
			// context back later.
			this.renderingOrigin = graphics.RenderingOrigin;
			this.restoreTransformInfoOnDispose = restoreTransformInfoOnDispose;
			// Graphics.Transform returns a copy; this instance owns it and disposes it in Dispose.
			this.transform = graphics.Transform;
		}

		/// <summary>
		/// Destructor
		/// </summary>
        [SuppressMessage("Microsoft.Portability", "CA1901:PInvokeDeclarationsShouldBePortable", MessageId="Return", Justification = "Deemed safe by FxCop Reviewer")]
		~GraphicsTransform( )
		{
			// call dispose methods instead of copying the code
			//
			this.Dispose( false );
		}

		/// <summary>
		/// Returns an instance of the <see cref="GraphicsTransform"/> class that can be used for translating the rendering origin and transformation info for the specified <see cref="Graphics"/> context.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics" /> context to translate.</param>
		/// <returns>A <see cref="GraphicsTransform"/> class.</returns>
		/// <remarks>
		/// <p class="body">The destructor of the <see cref="GraphicsTransform"/> class does not restore the translation on disposal of object. use the <see cref="GraphicsTransform.CacheGraphicsTransform(Graphics,bool)"/> and set the <paramref name="restoreTransformInfoOnDispose"/> parameter to true to restore the graphics transformation information to the original state when the object is disposed.</p>
		/// </remarks>
		public static GraphicsTransform CacheGraphicsTransform( Graphics graphics )
		{
			return CacheGraphicsTransform( graphics, false );
		}

		/// <summary>
		/// Returns an instance of the object that can be used for translating the rendering origin and transformation info for the specified <see cref="Graphics"/> context.
		/// </summary>
		/// <param name="graphics"><see cref="Graphics" /> context to translate.</param>
		/// <param name="restoreTransformInfoOnDispose"> indicates whether the destructor restores the translation to its original state before it was called.</param>
		public static GraphicsTransform CacheGraphicsTransform( Graphics graphics, bool restoreTransformInfoOnDispose )
		{
			return new GraphicsTransform( graphics, restoreTransformInfoOnDispose );
		}

		private void Dispose( bool disposing )
		{
			// Restore happens only on an explicit Dispose; from the finalizer the Graphics may
			// already be gone, so only the owned matrix is released.
			if ( disposing && this.restoreTransformInfoOnDispose )
			{
				this.RestoreGraphicsTransform( );
			}
			this.transform.Dispose();
		}

		public static void TranslateGraphics( Graphics grfx, int xOffset, int yOffset )
		{
			GraphicsTransform.TranslateGraphics( grfx, xOffset, yOffset, MatrixOrder.Prepend );
		}

		public static void TranslateGraphics( Graphics grfx, int xOffset, int yOffset, MatrixOrder order )
		{
			Matrix transform = grfx.Transform;
			// Prepend puts the offset in world coordinates before the current transform, so nested
			// translations add up within the existing scale or rotation.
			transform.Translate( xOffset, yOffset, order );
			// Assigning copies the matrix into the Graphics, so the local copy can be disposed
			// straight away.
			grfx.Transform = transform;
			transform.Dispose( );
			transform = null;

			Point renderingOrigin = grfx.RenderingOrigin;
			// RenderingOrigin moves by the same offset so dither and hatch brushes stay lined up
			// with the translated drawing.
			renderingOrigin.Offset( xOffset, yOffset  );
			grfx.RenderingOrigin = renderingOrigin;
		}

		private void RestoreGraphicsTransform( )
		{
			this.graphics.RenderingOrigin = this.renderingOrigin;
			this.graphics.Transform = this.transform;
		}

		public static void RotateGraphicsAt( Graphics grfx, float angle, PointF point )
		{
			Matrix transform = grfx.Transform;
			// Rotation does not change RenderingOrigin, unlike TranslateGraphics.
			transform.RotateAt( angle, point, MatrixOrder.Prepend );
			grfx.Transform = transform;
			transform.Dispose( );
			transform = null;
		}

		public static void TransformPoint( Graphics graphics, ref Point location )
		{
			// A zero-size rectangle reuses the rectangle path for a single point.
			Rectangle		rect = new Rectangle( location,new Size(0,0));

			GraphicsTransform.TransformRectangle( graphics, ref rect );

			location = rect.Location;
		}

		public static void TransformRectangle( Graphics graphics, ref Rectangle rect )
		{
			// Each read of Graphics.Transform yields a new matrix, hence the using block.
			using ( Matrix transform = graphics.Transform )
			{
				TransformRectangleHelper( transform, ref rect );
			}
		}

		public void TransformRectangle( ref Rectangle rect )
		{
			// Uses the transform captured at creation, not the context's current one.
			TransformRectangleHelper( this.transform, ref rect );
		}

		private static void TransformRectangleHelper( Matrix transform, ref Rectangle rect )
		{
			// Only two corners are transformed; under rotation the result is not the true bounds.
			// E.g. a translate of (10,5) maps (0,0,20,10) to (10,5,20,10).
			Point[]		points = new Point[2] { rect.Location, new Point(rect.Right,rect.Bottom) };

			transform.TransformPoints( points );

			rect = Rectangle.FromLTRB( points[0].X, points[0].Y, points[1].X, points[1].Y );
		}

		#region IDisposable Members

		public void Dispose()
		{
			// call dispose method instead of copying the code
			//
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}
