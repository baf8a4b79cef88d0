using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Manages the display of a Form's shadow.
	/// </summary>
	public class ShadowManager : SubObjectBase
	{
		private System.Drawing.Rectangle shadowRect = System.Drawing.Rectangle.Empty;
		private System.Drawing.Rectangle exclusionRect = System.Drawing.Rectangle.Empty;
		private double opacity = 1.0;

		private const int LAYERED_SHADOW_DEPTH = 4;
		private const int NONLAYERED_SHADOW_DEPTH = 2;
		private static int cachedShadowDepth = -1;

		private Shadow rightShadow1;
		private Shadow rightShadow2;
		private Shadow bottomShadow1;
		private Shadow bottomShadow2;
		private Form formToShadow;
		private Form owningForm;
		private bool show;

		/// <summary>
		/// Initializes a new instance of the <see cref="ShadowManager"/> class. This constructor will create the right and bottom edge shadows for input Form.
		/// </summary>
		/// <param name="formToShadow">The Form that will have shadows.</param>
		/// <param name="exclusionRect">The exclusion area where no shadows will be created. The rect is in screen coordinates.</param>
		public ShadowManager(Form formToShadow, Rectangle exclusionRect)
		{
			if (formToShadow == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_148"));

			if (formToShadow.IsDisposed)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_149"));

			this.formToShadow = formToShadow;
			this.exclusionRect = exclusionRect;

			// These handlers are removed in OnDispose. Disposing the shadowed form disposes this
			// manager as well.
			this.formToShadow.Disposed += new EventHandler(this.OnFormDisposed);
			this.formToShadow.LocationChanged += new EventHandler(this.OnFormLocationChanged);
			this.formToShadow.SizeChanged += new EventHandler(this.OnFormSizeChanged);

			// The unmanaged-code permission decides whether the layered ShadowEx or the plain
			// Shadow form is used. A failed check just leaves fullTrust false.
			bool fullTrust = false;
			SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			try
			{
				Utilities.VerifyPermission(sp);
				fullTrust = true;
			}
			catch
			{
			}

			// Any failure while creating or positioning the shadow forms is swallowed, so the
			// manager may end up with only some shadow windows, or none.
			try
			{
				if (fullTrust)
					this.rightShadow1 = this.CreateUnmanagedShadowForm(true, false, true);
				else
					this.rightShadow1 = new ShadowManager.Shadow(this, true, false, true);

				this.rightShadow1.Owner = this.formToShadow;

				if (fullTrust)
					this.rightShadow2 = this.CreateUnmanagedShadowForm(false, false, true);
				else
					this.rightShadow2 = new ShadowManager.Shadow(this, false, false, true);

				this.rightShadow2.Owner = this.formToShadow;

				if (fullTrust)
					this.bottomShadow1 = this.CreateUnmanagedShadowForm(true, true, true);
				else
					this.bottomShadow1 = new ShadowManager.Shadow(this, true, true, true);

				this.bottomShadow1.Owner = this.formToShadow;

				if (fullTrust)
					this.bottomShadow2 = this.CreateUnmanagedShadowForm(false, true, true);
				else
					this.bottomShadow2 = new ShadowManager.Shadow(this, false, true, true);

				this.bottomShadow2.Owner = this.formToShadow;

				this.PositionShadowWindows();
			}
			catch
			{
			}
		}

		private ShadowManager.Shadow CreateUnmanagedShadowForm(bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
		{
			return new ShadowManager.ShadowEx(this, isPrimaryShadow, isBottomShadow, hasBothShadows);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShadowManager"/> class.
		/// </summary>
		/// <param name="owningForm">The parent window to associate with the shadow forms.</param>
		/// <param name="shadowRect">The area, in screen coordinates, of the control being shadowed.</param>
		/// <param name="exclusionRect">An optional exclusion rect. Typically used with drop-downs to exclude the drop-down region from being covered with shadows.</param>
		/// <param name="rightShadow">Whether to draw the right shadow.</param>
		/// <param name="bottomShadow">Whether to draw the bottom shadow.</param>
		public ShadowManager( Form owningForm, Rectangle shadowRect, Rectangle exclusionRect, bool rightShadow, bool bottomShadow )
		{
			if ( owningForm == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_150") );

			if ( owningForm.IsDisposed )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_151") );

			this.owningForm = owningForm;
			this.shadowRect = shadowRect;
			this.exclusionRect = exclusionRect;

			bool fullTrust = false;
			SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			try
			{
				Utilities.VerifyPermission(sp);
				fullTrust = true;
			}
			catch
			{
			}

			try
			{
				// The hasBothShadows argument tells each side whether the other side exists, so
				// only one of them draws the shared corner.
				if ( rightShadow )
				{
					if ( fullTrust )
						this.rightShadow1 = this.CreateUnmanagedShadowForm( true, false, bottomShadow );
					else
						this.rightShadow1 = new ShadowManager.Shadow(this, true, false, bottomShadow);

					this.rightShadow1.Owner = this.owningForm;

					if ( fullTrust )
						this.rightShadow2 = this.CreateUnmanagedShadowForm( false, false, bottomShadow );
					else
						this.rightShadow2 = new ShadowManager.Shadow(this, false, false, bottomShadow);

					this.rightShadow2.Owner = this.owningForm;
				}

				if ( bottomShadow )
				{
					if ( fullTrust )
						this.bottomShadow1 = this.CreateUnmanagedShadowForm( true, true, rightShadow );
					else
						this.bottomShadow1 = new ShadowManager.Shadow(this, true, true, rightShadow);

					this.bottomShadow1.Owner = this.owningForm;

					if ( fullTrust )
						this.bottomShadow2 = this.CreateUnmanagedShadowForm( false, true, rightShadow );
					else
						this.bottomShadow2 = new ShadowManager.Shadow(this, false, true, rightShadow);

					this.bottomShadow2.Owner = this.owningForm;
				}

				this.PositionShadowWindows();
			}
			catch {}
		}

		/// <summary>
		/// Gets or sets the exclusion area, in screen coordinates, where no shadows will be created.
		/// </summary>
		public Rectangle ExclusionRect
		{
			get { return exclusionRect; }
			set
			{
				if (value != exclusionRect)
				{
					exclusionRect = value;
					this.PositionShadowWindows();
				}
			}
		}

		/// <summary>
		/// Gets or sets the opacity level of the shadow.
		/// </summary>
		public double Opacity
		{
			get { return opacity; }
			set
			{
				// The range check runs after the equality test, so setting an out-of-range value
				// repaints even when it clamps to the current opacity.
				if ( opacity != value )
				{
					// make sure we stay in the correct range
					value = Math.Max( value, 0 );
					value = Math.Min( value, 1 );
					opacity = value;
					ShadowEx shadowEx;

					shadowEx = this.rightShadow1 as ShadowEx;

					if ( null != shadowEx )
						shadowEx.InitializeLayeredWindowSafe();

					shadowEx = this.rightShadow2 as ShadowEx;

					if ( null != shadowEx )
						shadowEx.InitializeLayeredWindowSafe();

					shadowEx = this.bottomShadow1 as ShadowEx;

					if ( null != shadowEx )
						shadowEx.InitializeLayeredWindowSafe();

					shadowEx = this.bottomShadow2 as ShadowEx;

					if ( null != shadowEx )
						shadowEx.InitializeLayeredWindowSafe();
				}
			}
		}

		internal static int ShadowDepth
		{
			get
			{
				if (cachedShadowDepth < 0)
				{
					cachedShadowDepth = NONLAYERED_SHADOW_DEPTH;

					if (OSFeature.Feature.IsPresent(OSFeature.LayeredWindows))
					{
						try
						{
							SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
							Utilities.VerifyPermission(sp);
							cachedShadowDepth = LAYERED_SHADOW_DEPTH;
						}
						catch{}
					}
				}

				return cachedShadowDepth;
			}
		}

		/// <summary>
		/// The rect, in screen coordinates, of the control being shadowed.
		/// </summary>
		public Rectangle ShadowRect
		{
			get { return shadowRect; }
			set
			{
				if (value != shadowRect)
				{
					shadowRect = value;
					this.PositionShadowWindows();
				}
			}
		}

		/// <summary>
		/// Gets the form that will get a shadow.
		/// </summary>
		public Form FormToShadow { get { return formToShadow; } }

		/// <summary>
		/// Hides the shadows
		/// </summary>
		public void Hide()
		{
			this.show = false;

			if (this.rightShadow1 != null)
				this.rightShadow1.Hide();

			if (this.rightShadow2 != null)
				this.rightShadow2.Hide();

			if (this.bottomShadow1 != null)
				this.bottomShadow1.Hide();

			if (this.bottomShadow2 != null)
				this.bottomShadow2.Hide();
		}

		/// <summary>
		/// Redraws the shadows
		/// </summary>
		public void Refresh()
		{
			if (this.rightShadow1 != null) 
				this.rightShadow1.Refresh();

			if (this.rightShadow2 != null) 
				this.rightShadow2.Refresh();

			if (this.bottomShadow1 != null) 
				this.bottomShadow1.Refresh();

			if (this.bottomShadow2 != null) 
				this.bottomShadow2.Refresh();
		}

		/// <summary>
		/// Shows the shadows.
		/// </summary>
		public void Show()
		{
			this.Show(this.exclusionRect, this.shadowRect);
		}

		/// <summary>
		/// Positions and then shows the shadows.
		/// </summary>
		/// <param name="exclusionRect">The exclusion area where no shadows will be created. The rect is in screen coordinates.</param>
		/// <param name="shadowRect">The area behind which to show shadows.</param>
		public void Show(Rectangle exclusionRect, Rectangle shadowRect)
		{
			// The windows are only repositioned when a rectangle changed or the shadows were
			// hidden, so repeated Show calls with the same values do nothing.
			bool reposition = exclusionRect != this.exclusionRect || shadowRect != this.shadowRect || this.show == false;

			if (reposition)
			{
				this.exclusionRect = exclusionRect;
				this.shadowRect = shadowRect;
				this.show = true;

				this.PositionShadowWindows();
			}
		}

		/// <summary>
		/// Overridden. Allows for any additional disposal actions needed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.rightShadow1 != null)
			{
				this.rightShadow1.Hide();
				this.rightShadow1.Dispose();
				this.rightShadow1 = null;
			}

			if (this.rightShadow2 != null)
			{
				this.rightShadow2.Hide();
				this.rightShadow2.Dispose();
				this.rightShadow2 = null;
			}

			if (this.bottomShadow1 != null)
			{
				this.bottomShadow1.Hide();
				this.bottomShadow1.Dispose();
				this.bottomShadow1 = null;
			}

			if (this.bottomShadow2 != null)
			{
				this.bottomShadow2.Hide();
				this.bottomShadow2.Dispose();
				this.bottomShadow2 = null;
			}

			// Only the first constructor subscribes to the form's events, so only formToShadow
			// needs to be unhooked here.
			if (this.formToShadow != null)
			{
				this.formToShadow.Disposed -= new EventHandler(this.OnFormDisposed);
				this.formToShadow.LocationChanged -= new EventHandler(this.OnFormLocationChanged);
				this.formToShadow.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
				this.formToShadow = null;
			}
		}

		private void OnFormDisposed(object sender, EventArgs e)
		{
			this.Dispose();
		}

		private void OnFormLocationChanged(object sender, EventArgs e)
		{
			this.PositionShadowWindows();
		}

		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			this.PositionShadowWindows();		   			
		}

		private void PositionShadowWindows()
		{
 			Rectangle owningFormRect;

			// Under the first constructor the shadowed form's live bounds are used. Under the
			// second, the ShadowRect given by the caller is used. With neither form, there is
			// nothing to position.
			if ( this.formToShadow != null )
				owningFormRect = formToShadow.Bounds;
			else if ( this.owningForm == null )
				return;
			else
				owningFormRect = this.shadowRect;

			Rectangle shadowBoundariesRect = new Rectangle(0,0,0,0);
 			Rectangle chopRect;

			if ( this.rightShadow1 != null )
			{
				// ShadowDepth is 4 when layered windows and unmanaged-code permission are both
				// available, and 2 otherwise. The value is cached for the whole process.
				int shadowDepth = ShadowManager.ShadowDepth;

				shadowBoundariesRect.X = owningFormRect.Right;
				// The right shadow starts depth pixels below the top and is depth wide. Its height
				// is floored at 0. For example, a form at Y=100, Height=50 with depth 4 gives
				// Y=104, Height=46.
				shadowBoundariesRect.Y = owningFormRect.Top + shadowDepth;
				shadowBoundariesRect.Width = shadowDepth;
				shadowBoundariesRect.Height = Math.Max( 0, owningFormRect.Height - shadowDepth );

				if ( shadowBoundariesRect.IntersectsWith(this.exclusionRect) )
				{
					// Top part of the shadow.
					if ( this.exclusionRect.Top > shadowBoundariesRect.Top )
					{
						chopRect = shadowBoundariesRect;
						// When the exclusion area overlaps the right strip, the strip is split.
						// shadow1 covers the part above the area and shadow2 covers the part below
						// it.
						chopRect.Height = this.exclusionRect.Top - shadowBoundariesRect.Top;
						ShadowManager.Shadow.ReconstructCachedCompositeImage(chopRect);

						this.rightShadow1.Bounds = chopRect;
						this.rightShadow1.IsPrimaryShadow = true;

						if ( this.show )
						{
							this.rightShadow1.ShowNoActivate();
							this.rightShadow1.Refresh();
						}
					}
					else
					{
						// Hide shadow1 as it will resize to zero.
						this.rightShadow1.Hide();
					}

					// Bottom part of the shadow.
					if ( this.exclusionRect.Bottom < shadowBoundariesRect.Bottom )
					{
						chopRect = shadowBoundariesRect;
						chopRect.Y = this.exclusionRect.Bottom;
						chopRect.Height = shadowBoundariesRect.Bottom - this.exclusionRect.Bottom;
						ShadowManager.Shadow.ReconstructCachedCompositeImage(chopRect);

						this.rightShadow2.Bounds = chopRect;

						if ( this.show )
						{
							this.rightShadow2.ShowNoActivate();
							this.rightShadow2.Refresh();
						}
					}
					else
					{
						// Hide shadow2 as it will resize to zero.
						this.rightShadow2.Hide();
					}

				}
				else
				{
					// An exclusion area sitting directly on top of the form, right-aligned with
					// it, makes the shadow run up to the form's top. The rounded start is dropped
					// so the shadow joins the shadow of the excluded area.
					if ( !this.exclusionRect.IsEmpty && 
						this.exclusionRect.Bottom == owningFormRect.Top &&
						this.exclusionRect.Right == owningFormRect.Right )				

					{
						// Stretch the shadow up to the top of the form since the exclusion area sits on top of it.
						this.rightShadow1.IsPrimaryShadow = false;
						// Height grows by the depth offset taken back from the top. For example,
						// Y=104, Height=46 becomes Y=100, Height=50.
						shadowBoundariesRect.Height += shadowBoundariesRect.Top - owningFormRect.Top;
						shadowBoundariesRect.Y = owningFormRect.Y;

						
					}
					else
					{
						this.rightShadow1.IsPrimaryShadow = true;					
					}
					
					ShadowManager.Shadow.ReconstructCachedCompositeImage(shadowBoundariesRect);

					this.rightShadow1.Bounds = shadowBoundariesRect;

					if ( this.show )
					{
						this.rightShadow1.ShowNoActivate();
						this.rightShadow1.Refresh();
					}

					// Hide shadow2 as it will resize to zero.
					this.rightShadow2.Hide();
				}


			}

			if (this.bottomShadow1 != null)
			{
				int shadowDepth = ShadowManager.ShadowDepth;

				shadowBoundariesRect.X = owningFormRect.Left + shadowDepth;
				shadowBoundariesRect.Y = owningFormRect.Bottom;
				// With a right shadow present, the bottom strip is the full form width starting at
				// Left+depth. It reaches depth pixels past the form's right edge and draws the
				// corner there.
				if ( null != this.rightShadow1 )
				{
					// The corner is handled by the right shadow.
					shadowBoundariesRect.Width = owningFormRect.Width;
				} 
				else
				{	
					// Without a right shadow, the bottom shadow does not overlap the corner.
					shadowBoundariesRect.Width = owningFormRect.Width - shadowDepth;
					
				}
				shadowBoundariesRect.Width = Math.Max(0, shadowBoundariesRect.Width);	
                shadowBoundariesRect.Height = shadowDepth;

				if (shadowBoundariesRect.IntersectsWith(exclusionRect))
				{
					// Left part of the shadow.
					if ( this.exclusionRect.Left > shadowBoundariesRect.Left )
					{
						chopRect = shadowBoundariesRect;
						chopRect.Width = this.exclusionRect.Left - shadowBoundariesRect.Left;
						ShadowManager.Shadow.ReconstructCachedCompositeImage(chopRect);

						this.bottomShadow1.Bounds = chopRect;
						this.bottomShadow1.IsPrimaryShadow = true;
						// The left piece ends at the exclusion area, so it does not draw the
						// bottom-right corner.
						this.bottomShadow1.HasBothShadows = false;

						if ( this.show )
						{
							this.bottomShadow1.ShowNoActivate();
							this.bottomShadow1.Refresh();
						}
					}
					else
					{
						// Hide shadow1 as it will resize to zero.
						this.bottomShadow1.Hide();
					}

					// Right part of the shadow.
					if ( this.exclusionRect.Right < owningFormRect.Right )
					{
						chopRect = shadowBoundariesRect;
						chopRect.X = this.exclusionRect.Right;
						chopRect.Width = shadowBoundariesRect.Right - this.exclusionRect.Right;
						ShadowManager.Shadow.ReconstructCachedCompositeImage(chopRect);

						this.bottomShadow2.Bounds = chopRect;

						if ( this.show )
						{
							this.bottomShadow2.ShowNoActivate();
							this.bottomShadow2.Refresh();
						}
					}
					else
					{
						// Hide shadow2 as it will resize to zero.
						this.bottomShadow2.Hide();
					}

				}
				else
				{
					// We should not adjust the shadow to cover the exclusion area if the
					// exclusion area does not make contact with the left side.
					if ( !this.exclusionRect.IsEmpty && 
						this.exclusionRect.Right <= owningFormRect.Left &&
						this.exclusionRect.Bottom >= owningFormRect.Top + 1 )
					{
						// Stretch the shadow to the left edge of the form.
						this.bottomShadow1.IsPrimaryShadow = false;
						shadowBoundariesRect.Width += shadowBoundariesRect.Left - owningFormRect.Left;
						shadowBoundariesRect.X = owningFormRect.X;
					}
					else
					{
						this.bottomShadow1.IsPrimaryShadow = true;					
					}
					
					ShadowManager.Shadow.ReconstructCachedCompositeImage(shadowBoundariesRect);

					this.bottomShadow1.Bounds = shadowBoundariesRect;
					// An unsplit bottom strip draws the corner even when no right shadow exists.
					this.bottomShadow1.HasBothShadows = true;

					if ( this.show )
					{
						this.bottomShadow1.ShowNoActivate();
						this.bottomShadow1.Refresh();
					}

					// Hide shadow2 as it will resize to zero.
					this.bottomShadow2.Hide();
				}
			}
		}

		/// <summary>
		/// Wrapper Form class for a shadow.
		/// </summary>
		private class Shadow : Form
		{
			internal Shadow(ShadowManager manager, bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
			{
				this.manager = manager;
				this.isPrimaryShadow = isPrimaryShadow;
				this.isBottomShadow = isBottomShadow;
				this.hasBothShadows = hasBothShadows;

				this.SetStyle( ControlStyles.Selectable, false );
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);

				this.AutoScaleMode = AutoScaleMode.None;
				this.Visible = false;

				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ControlBox = false;
				this.Text = null;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.StartPosition = FormStartPosition.Manual;

				this.ShowInTaskbar = false;

				// The non-layered form keeps a 1x1 minimum size so it can still shrink to the
				// shadow depth. ShadowEx gets the same effect through WM_GETMINMAXINFO.
				if ( !this.IsFullTrust )
					this.MinimumSize = new Size(1, 1);


			}

			/// <summary>
			/// Disposes the Form resources.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					this.DisposeCachedBackground();

					if ( null != cachedCompositeImage)
					{
						cachedCompositeImage.Dispose();
						cachedCompositeImage = null;
					}
				}

				base.Dispose(disposing);
			}

			private int DarkAlpha
			{
				get
				{
					// Opacity is clamped to 0..1, so the alpha runs from 0 to 60. For example, 0.5
					// gives 30.
					return (int)(60.0 * this.manager.Opacity);
				}
			}

			/// <summary>
			/// Overridden. Sets the appropriate form bounds.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				Size frmSz = this.Size;

				if ( this.isBottomShadow )
					frmSz.Height = ShadowDepth;
				else
					frmSz.Width = ShadowDepth;

				this.Size = frmSz;
			}

			/// <summary>
			/// Overridden. Paints the content of the Form.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				// Layered windows are painted only through UpdateLayeredWindow. Only the plain
				// form draws here, as a solid strip, because it cannot be alpha-blended.
				if (!this.IsFullTrust || !Shadow.IsLayeredWindowSupported)
					e.Graphics.Clear( SystemColors.ControlDark );
			}

            // We clear the background in OnPaint when we're not using a layered window.
            //
            protected override void OnPaintBackground(PaintEventArgs e)
			{
			}

            private void DisposeCachedBackground()
            {
                if (cachedBackground != null)
                {
                    cachedBackground.Dispose();
                    cachedBackground = null;

                    // The native bitmap is only released here together with the managed cached
                    // background.
                    if (this.hbitmap != IntPtr.Zero)
                    {
                        try
                        {
                            new SecurityPermission(SecurityPermissionFlag.UnmanagedCode)
                                .Assert();

                            this.DisposeNativeBitmap();
                        }
                        catch
                        {
                        }
                    }
                }
            }

            private void DisposeNativeBitmap()
            {
                if (this.hbitmap != IntPtr.Zero)
                {
                    NativeWindowMethods.DeleteObject(this.hbitmap);
                    this.hbitmap = IntPtr.Zero;
                }
            }

            private static bool? cachedIsLayeredWindowSupported;

			/// <summary>
			/// Draws the shadows for the form.
			/// </summary>
			/// <param name="g">The Graphics object.</param>
			/// <param name="screenRect">The bounds in which to draw.</param>
			protected void DrawShadows(Graphics g, Rectangle screenRect)
			{
				if (isBottomShadow)
					this.PaintBottomShadow(g, screenRect);
				else 
					this.PaintRightShadow(g, screenRect);
			}

			private void PaintBottomShadow(Graphics g, Rectangle screenRect)
			{
				Rectangle rc = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
				Rectangle rect;

                // For efficiency, we alpha blend agaist all black since we're cliping the layered 
                // image anyway.
				Color darkAlpha = Color.FromArgb(this.DarkAlpha, Color.Black);
				Color nullAlpha = Color.Transparent;

                int shadowSz = ShadowManager.ShadowDepth;

                // Rounded corner at the start of the shadow.
				if (this.isPrimaryShadow)
				{
					// The start corner is a depth x depth square. It is filled from an ellipse of
					// diameter 2*depth+1 raised above the strip, so the gradient fades from the
					// inner corner. With depth 4 the ellipse is 9x9 at Y = -5.
					rect = rc;
					rect.Width = shadowSz;
					rect.Height = shadowSz;

					GraphicsPath path = new GraphicsPath();
					Rectangle ellipse = rect;
					ellipse.Y -= shadowSz + 1;
					ellipse.Width = 2 * shadowSz + 1;
					ellipse.Height = 2 * shadowSz + 1;
					path.AddEllipse(ellipse);

					PathGradientBrush lgb = new PathGradientBrush(path);
					lgb.CenterColor = darkAlpha;
					lgb.SurroundColors = new Color[] { nullAlpha };
					lgb.CenterPoint = new PointF(rect.Right + 1, rect.Top - 1);
					g.FillRectangle(lgb, rect);
					lgb.Dispose();
					path.Dispose();
				}

                rect = rc;
                rect.Height = shadowSz;
                if (this.isPrimaryShadow)
                {
                    rect.X += shadowSz;
                    rect.Width -= shadowSz;
                }

                // When the right shadow exists, the last depth pixels are left for the rounded
                // bottom-right corner drawn below.
                if (this.hasBothShadows)
                    rect.Width -= shadowSz;

                if (rect.Width > 0)
                {
                    // draw the horizontal dark strip between the left and right corners
                    LinearGradientBrush lgb = new LinearGradientBrush(
                        rect,
                        darkAlpha,
                        nullAlpha,
                        LinearGradientMode.Vertical);
                    g.FillRectangle(lgb, rect);
                    lgb.Dispose();
                }

                // Bottom-right corner, only if both shadows exist.
                if (this.hasBothShadows)
				{
					// The bottom-right corner is drawn in the last depth pixels. Its gradient
					// center sits just above and to the left, so it fades toward the lower right.
					rect.X = rc.Right - shadowSz;
					rect.Y = 0;
					rect.Width = shadowSz;
					rect.Height = shadowSz;

					GraphicsPath path = new GraphicsPath();
					Rectangle ellipse = rect;
					ellipse.X -= shadowSz + 1;
					ellipse.Y -= shadowSz + 1;
					ellipse.Width = 2 * shadowSz + 1;
					ellipse.Height = 2 * shadowSz + 1;
					path.AddEllipse(ellipse);

					PathGradientBrush lgb = new PathGradientBrush(path);
					lgb.CenterColor = darkAlpha;
					lgb.SurroundColors = new Color[] { nullAlpha };
					lgb.CenterPoint = new PointF((float)(rect.Left - 1), (float)(rect.Top - 1));
					g.FillRectangle(lgb, rect);
					lgb.Dispose();
					path.Dispose();
				}
			}

			private void PaintRightShadow(Graphics g, Rectangle screenRect)
			{
				Rectangle rc = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
				Rectangle rect;

                // For efficiency, we alpha blend agaist all black since we're cliping the layered 
                // image anyway.
                Color darkAlpha = Color.FromArgb(this.DarkAlpha, Color.Black);
				Color nullAlpha = Color.Transparent;

                int shadowSz = ShadowManager.ShadowDepth;

                // Rounded top corner of the shadow.
				if (this.isPrimaryShadow)
				{
					GraphicsPath path = new GraphicsPath();
					rect = rc;
					rect.Width = shadowSz;
					rect.Height = shadowSz;
					Rectangle ellipse = rect;
					// The ellipse is shifted left by depth+1 and centered near the bottom-left of
					// the square, so the top of the right shadow fades from the window edge.
					ellipse.X -= shadowSz + 1;
					ellipse.Width = 2 * shadowSz + 1;
					ellipse.Height = 2 * shadowSz + 1;
					path.AddEllipse(ellipse);

					PathGradientBrush lgb = new PathGradientBrush(path);
					lgb.CenterColor = darkAlpha;
					lgb.SurroundColors = new Color[] { nullAlpha };
					lgb.CenterPoint = new PointF((float)(rect.Left - 1), (float)(rect.Bottom - 1));
					g.FillRectangle(lgb, rect);
					lgb.Dispose();
					path.Dispose();
				}

                rect = rc;
                rect.Width = shadowSz;
                if (this.isPrimaryShadow)
				{
					// The straight strip starts below the rounded corner. A window no taller than
					// the depth gets no strip.
					rect.Y += shadowSz;
					rect.Height -= shadowSz;
				}

				if (rect.Height > 0)
				{
                    // draw the vertical dark strip below the top corner
                    LinearGradientBrush lgb = new LinearGradientBrush(
						rect,
						darkAlpha,
						nullAlpha,
						LinearGradientMode.Horizontal
						);
					g.FillRectangle(lgb, rect);
					lgb.Dispose();
				}
            }

			/// <summary>
			/// Determines if the operating system supports layered forms.
			/// </summary>
			protected static bool IsLayeredWindowSupported
			{
				get
				{
					if ( !Shadow.cachedIsLayeredWindowSupported.HasValue )
						Shadow.cachedIsLayeredWindowSupported = OSFeature.Feature.IsPresent(OSFeature.LayeredWindows);

					return Shadow.cachedIsLayeredWindowSupported.Value;
				}
			}

			internal bool HasBothShadows
			{
				get { return this.hasBothShadows; }
				set { this.hasBothShadows = value; }
			}

			internal bool IsPrimaryShadow
			{
				get { return this.isPrimaryShadow; }
				set { this.isPrimaryShadow = value; }
			}

			internal static void ReconstructCachedCompositeImage( Rectangle newScreenRect ) 
			{
			}

			/// <summary>
			/// Determines whether the full trust shadow implementation is being used.
			/// </summary>
			protected virtual bool IsFullTrust { get { return false; } }

			/// <summary>
			/// Shows the shadow without activation.
			/// </summary>
			internal void ShowNoActivate()
			{
				//	Check if the owning window is top most
				bool ownerIsTopMost = DropDownManager.IsTopMost(Utilities.GetOwner(this));

				// A failure to reorder or show the window is swallowed, so a shadow that fails to
				// show never stops the owner from showing.
				try
				{
					this.ShowNoActivateHelper(ownerIsTopMost);
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// SetWindowPos with SWP_NOSIZE|SWP_NOACTIVATE sets the z-order without resizing or
			/// taking focus. The window becomes topmost only when its owner is topmost. SW_SHOWNA
			/// then shows it without activating it.
			/// </summary>
			private void ShowNoActivateHelper(bool topmost)
			{
				// Send the window to the appropriate top level.
				//
				IntPtr hWndInsertAfter = topmost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;

				NativeWindowMethods.SetWindowPos(
					this.Handle,
					hWndInsertAfter,
					this.Location.X,
					this.Location.Y,
					0,
					0,
					NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE
					);

				// this will make the form visible without activation.
				NativeWindowMethods.ShowWindow(this.Handle, (int)ShowWindowStyles.SW_SHOWNA);
			}
        
            // Drawing
			private Bitmap cachedBackground = null;
			private Bitmap cachedCompositeImage = null;
			private IntPtr hbitmap = System.IntPtr.Zero;
			private bool isBottomShadow = false;
			private bool isPrimaryShadow = false;
			private bool hasBothShadows = false;

			private ShadowManager manager = null;
        
        } //end Shadow class
        private class ShadowEx : Shadow
        {
            internal ShadowEx(ShadowManager manager, bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows) 
                : base(manager, isPrimaryShadow, isBottomShadow, hasBothShadows)
            {
            }

            /// <summary>
            /// Overridden. Returns the required settings for the window to function correctly as a layered window.
            /// </summary>
            protected override void WndProc(ref Message message)
            {
                if (message.Msg== NativeWindowMethods.WM_GETMINMAXINFO )
                {
                    base.WndProc (ref message);
                
                    NativeWindowMethods.MINMAXINFO minMax = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(
                        message.LParam,
                        typeof(NativeWindowMethods.MINMAXINFO)
                        );

                    // A minimum track size of 1x1 lets the shadow window be sized to the shadow
                    // depth, which is smaller than the default minimum window size.
                    minMax.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

                    Marshal.StructureToPtr(minMax, message.LParam, true);

                    message.Result = IntPtr.Zero;
                }
                else if (message.Msg == NativeWindowMethods.WM_NCHITTEST)
                {
                    // HTTRANSPARENT passes mouse hits through the shadow to the window below it.
                    message.Result = (IntPtr)NativeWindowMethods.HTTRANSPARENT;
                }
                else
                {
                    base.WndProc(ref message);
                }
            }

            protected override bool IsFullTrust
            {
                get
                {
                    // These subclasses are used only when the op-system supports layered windows
                    // and the app has full UI permissions
                    //
                    return true;
                }
            }

            /// <summary>
            /// Returns the required settings for the window to function correctly as a layered window.
            /// </summary>
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;

                    // A shadow is a popup window: under Mono's X11 driver a popup without a
                    // caption is created override-redirect, so no window manager frames it.
                    cp.Style |= unchecked( (int)NativeWindowMethods.WindowStyle.WS_POPUP );

                    // WS_EX_LAYERED is only added when the OS supports layered windows. Otherwise
                    // OnPaint fills the window with a solid ControlDark color.
                    if (ShadowManager.Shadow.IsLayeredWindowSupported)
                        cp.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

                    return cp;
                }
            }

            /// <summary>
            /// The size is saved and restored around base.CreateHandle so the layered window is
            /// painted at the size set before the handle existed.
            /// </summary>
            protected override void CreateHandle()
            {
                Size size = this.Size;
                base.CreateHandle ();
                this.Size = size;

                // The first paint of a layered window happens here, because
                // InitializeLayeredWindowSafe does nothing until a handle exists.
                this.InitializeLayeredWindowSafe();
            }

            internal void InitializeLayeredWindowSafe() 
            {
                // We may try to do this prior to the handle creation, in which case,
                // we'll need to wait till we get the CreateHandle.
                //
                if (false == this.IsHandleCreated)
                    return;

                if (Shadow.IsLayeredWindowSupported)
                {
                    SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                    try
                    {
                        // The assert is only made when Utilities.CanAssert allows it. If the
                        // permission is still missing, the SecurityException is swallowed and the
                        // window stays unpainted.
                        if (Utilities.CanAssert)
                            sp.Assert();

                        this.InitializeLayeredWindow();
                    }
                    catch (System.Security.SecurityException)
                    {
                    }
                }
            }

            /// <summary>
            /// Paints the shadow into the layered window.
            /// </summary>
            private void InitializeLayeredWindow()
            {
                Bitmap bitmap = null;
                IntPtr hBitmapMemory = IntPtr.Zero;
                IntPtr deviceContext = IntPtr.Zero;
                IntPtr deviceContextMemory = IntPtr.Zero;
                IntPtr hBitmapOld = IntPtr.Zero;

                Point topLeft = this.Location;
                Size size = this.Size;

                try
                {
                    // A 32bpp ARGB bitmap keeps the gradient alpha for the layered update. A zero
                    // width or height makes this constructor throw, and the exception leaves
                    // through the finally block.
                    bitmap = new Bitmap( size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );

                    // Force the onpaint code to draw it's shadows on the bitmap
                    using ( Graphics bitmapGraphics = Graphics.FromImage(bitmap) )
                        this.DrawShadows( bitmapGraphics, this.Bounds );

                    // get sizes, etc. setup for later
                    NativeWindowMethods.SIZE         sizeWindow = NativeWindowMethods.SIZE.FromSize(size);
                    NativeWindowMethods.POINT        pointDest  = NativeWindowMethods.POINT.FromPoint(topLeft);
                    NativeWindowMethods.POINT        pointSrc   = new NativeWindowMethods.POINT(0, 0);
                    IntPtr                           hWnd       = this.Handle;
                    NativeWindowMethods.BLENDFUNCTION blend      = new NativeWindowMethods.BLENDFUNCTION();
                    blend.BlendOp              = 0; //AC_SRC_OVER
                    blend.BlendFlags           = 0;
                    blend.SourceConstantAlpha  = 255;
                    blend.AlphaFormat          = (byte)1; //AC_SRC_ALPHA;
                    
                    // paint into the memory dc
                    deviceContext = NativeWindowMethods.GetDC(System.IntPtr.Zero);
                    // GetHbitmap creates a GDI bitmap the finally block must delete. A fully
                    // transparent background keeps the per-pixel alpha of the drawn shadow.
                    hBitmapMemory = bitmap.GetHbitmap(Color.FromArgb(0));
                    deviceContextMemory = NativeWindowMethods.CreateCompatibleDC( deviceContext );
                    hBitmapOld = NativeWindowMethods.SelectObject(deviceContextMemory, hBitmapMemory);
                    // UpdateLayeredWindow uses the bitmap's per-pixel alpha (AC_SRC_ALPHA) at full
                    // constant alpha 255, so shadow translucency comes only from DarkAlpha in the
                    // drawn pixels. The window is placed at its current Location and Size.
                    NativeWindowMethods.UpdateLayeredWindow(
                        hWnd, 
                        deviceContext, 
                        ref pointDest, 
                        ref sizeWindow, 
                        deviceContextMemory, 
                        ref pointSrc, 
                        0, 
                        ref blend, 
                        NativeWindowMethods.ULW_ALPHA );

                }
                finally
                {
                    // cleanup
                    if ( deviceContextMemory != IntPtr.Zero ) 
                    {
                        // The old bitmap is selected back into the memory DC before the DC and the
                        // GDI bitmap are deleted.
                        NativeWindowMethods.SelectObject( deviceContextMemory, hBitmapOld );
                        NativeWindowMethods.DeleteDC( deviceContextMemory );
                    }
                
                    if ( hBitmapMemory != IntPtr.Zero ) 
                        NativeWindowMethods.DeleteObject( hBitmapMemory );
                
                    if ( deviceContext != IntPtr.Zero ) 
                        NativeWindowMethods.ReleaseDC( IntPtr.Zero, deviceContext );
                
                    if ( bitmap != null ) 
                        bitmap.Dispose();
                }
            }


            protected override void OnSizeChanged(EventArgs e)
            {
                // Don't initialize the layered window while its re-creating the handle.
                //  
                if (false == this.RecreatingHandle)
                    this.InitializeLayeredWindowSafe();

                base.OnSizeChanged (e);
            }

        }

    } //end ShadowManager class
} //end Infragistics.Win
