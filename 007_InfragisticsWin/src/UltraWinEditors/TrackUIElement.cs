/*
 * Paints the track of a track bar inside its track area parent. DrawBackColor chooses the painting
 * by view style: Standard draws a beveled track from up to four graphics paths, Office 2007 draws
 * a two-tone one-pixel groove, and other styles use the base fill. None of these run when a
 * background image is set. Themed painting goes through XPThemes. Appearance comes from the parent
 * embeddable element under an orientation-specific role, and mouse presses are forwarded to the
 * track area, so a press on the track reaches the same handler as a press beside it.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents the <b>UIElement</b> associated with the track of an <see cref="UltraTrackBar"/>.
	/// </summary>
	public class TrackUIElement : UIElement
	{
		#region Member Variables

		int tickmarkOffset;

		#endregion Member Variables
		#region Constructor

		/// <summary>
		/// Initializes a new instances of a TrackUIElement class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		public TrackUIElement(TrackAreaUIElement parent)
			: base(parent)
		{
		}

		#endregion Constructor

		#region Methods

		#region DrawOffice2007Background

		/// <summary>
		/// Paints only the first two rows of the drawing rect (columns when vertical), whatever the
		/// track's size: the first in BackColor and the second in BackColor2.
		/// </summary>
		private void DrawOffice2007Background(ref UIElementDrawParams drawParams)
		{
			Rectangle r = drawParams.ElementDrawingRect;

			
			// draw lighter top portion of the track
			using ( SolidBrush brush = Utilities.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
			{
				Rectangle topR;
                if ( this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal )
                    topR = new Rectangle( r.X, r.Y, r.Width, 1 );
                else
                    topR = new Rectangle( r.X, r.Y, 1, r.Height );

				drawParams.Graphics.FillRectangle(brush, topR);
			}

			// draw darker bottom portion of the track
			using ( SolidBrush brush = Utilities.CreateSolidBrush( drawParams.AppearanceData.BackColor2 ) )
			{
				Rectangle bottomR;
                if ( this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal )
                    bottomR = new Rectangle( r.X, r.Y + 1, r.Width, 1 );
                else
                    bottomR = new Rectangle( r.X + 1, r.Y, 1, r.Height );

				drawParams.Graphics.FillRectangle( brush, bottomR );


			}
		}

		#endregion //DrawOffice2007Background

		#region DrawUnthemedBackground

		/// <summary>
		/// In flat mode, fills the invalid rect with the back color and stops. Otherwise it builds
		/// a bevel across the track's thickness: an outer top/left edge in BorderColor, an outer
		/// bottom/right edge in BorderColor2, and the inside split into two bands, the first in
		/// BackColor and the second, with an inner edge line, in BackColor2. For a horizontal track
		/// 6 pixels high, the two edge rows use 2 pixels and leave 4, so the first band covers rows
		/// Y+1 and Y+2 and the second rows Y+3 and Y+4.
		/// </summary>
		private void DrawUnthemedBackground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = drawParams.ElementDrawingRect;

			// We don't need to do any of this stuff if we're in flat
			// mode, since flat mode never takes a border color into account
			//
			UltraControlBase uc = this.Control as UltraControlBase;
			if (uc != null && uc.UseFlatModeResolved)
			{
				drawParams.DrawBackColor(drawParams.InvalidRect);
				return;
			}

			System.Drawing.Drawing2D.GraphicsPath topPath, leftPath, middlePath, secondMiddlePath, bottomPath;
			secondMiddlePath = bottomPath = null;
			middlePath = null;
			leftPath = topPath = null;

			// add additional pixel above the track area
			if ( this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal )
			{
				// height of the track
				int remHeight = r.Height;
				// A zero-height track draws nothing. Each later step runs only while rows remain,
				// so a 1-pixel track gets only the top edge, and a 2-pixel track gets both edges
				// and no fill.
				if ( remHeight == 0 )
					return;

				topPath = new System.Drawing.Drawing2D.GraphicsPath();

				topPath.AddRectangle(
					new System.Drawing.Rectangle( r.Left, r.Top, r.Width - 1, 1 ) );

                topPath.AddRectangle(
				    new System.Drawing.Rectangle( r.Left, r.Top + 1, 1, r.Height - 1 ) );

				remHeight--;
				if (remHeight > 0)
				{					
					// add the bottom row
					bottomPath = new System.Drawing.Drawing2D.GraphicsPath();

                    bottomPath.AddRectangle(
				        new System.Drawing.Rectangle( r.Left, r.Bottom - 1, r.Width, 1 ) );

                    bottomPath.AddRectangle(
					    new System.Drawing.Rectangle( r.Right - 1, r.Top, 1, r.Height - 1 ) );

					remHeight--;

					if (remHeight > 0)
					{
						// now add the 'inner' rectangles of the track
						int midHeight;

						// A single remaining row goes wholly to the first band, leaving nothing
						// for the second. An odd count gives the extra row to the second band; for
						// example, 5 rows split into 2 and 3.
						if (remHeight > 1)
							midHeight = remHeight / 2;
						else
							midHeight = remHeight;

					    middlePath = new System.Drawing.Drawing2D.GraphicsPath();
						
						middlePath.AddRectangle(
							new System.Drawing.Rectangle( r.X + 1, r.Y + 1, r.Width - 3, midHeight ) );


						remHeight -= midHeight;
						if (remHeight > 0)
						{
						    secondMiddlePath = new System.Drawing.Drawing2D.GraphicsPath();

							secondMiddlePath.AddRectangle(
								new System.Drawing.Rectangle( r.X + 1, r.Y + midHeight + 1, r.Width - 3, remHeight ) );

						    // Adds to the second band a one-pixel column next to the right edge,
						    // running from the second row to the second-to-last row.
						    secondMiddlePath.AddRectangle(
							    new System.Drawing.Rectangle( r.Right - 2, r.Top + 1, 1, r.Height - 2 ) );
						}
					}
				}
			}
			else
			{
				// width of the track
				int remWidth = r.Width;
				// The vertical branch applies the same scheme across the width. The left column
				// and top row form the BorderColor edge, the right column and bottom row form the
				// BorderColor2 edge, and the columns in between split into two bands.
				if ( remWidth == 0 )
					return;

				topPath = new System.Drawing.Drawing2D.GraphicsPath();

                topPath.AddRectangle(
				    new System.Drawing.Rectangle( r.Left, r.Top, 1, r.Height - 1 ) );
                
                topPath.AddRectangle(
				    new System.Drawing.Rectangle( r.Left + 1, r.Top, r.Width - 1, 1 ) );

				remWidth--;

				if (remWidth > 0)
				{
					// add the bottom row
					bottomPath = new System.Drawing.Drawing2D.GraphicsPath();
					
                    bottomPath.AddRectangle(
					    new System.Drawing.Rectangle( r.Right - 1, r.Top, 1, r.Height ) );

                    bottomPath.AddRectangle(
					    new System.Drawing.Rectangle( r.Left, r.Bottom - 1, r.Width - 1, 1 ) );

					remWidth--;

					if (remWidth > 0)
					{
						// now add the 'inner' rectangles of the track
						int midWidth;

						if (remWidth > 1)
							midWidth = remWidth / 2;
						else
							midWidth = remWidth;

					    middlePath = new System.Drawing.Drawing2D.GraphicsPath();

						middlePath.AddRectangle(
							new System.Drawing.Rectangle( r.X + 1, r.Y + 1, midWidth, r.Height - 3) );

						remWidth -= midWidth;
						if (remWidth > 0)
						{
						    secondMiddlePath = new System.Drawing.Drawing2D.GraphicsPath();

							secondMiddlePath.AddRectangle(
								new System.Drawing.Rectangle( r.X + midWidth + 1, r.Y + 1, remWidth, r.Height - 3 ) );

						    secondMiddlePath.AddRectangle(
							    new System.Drawing.Rectangle( r.Left + 1, r.Bottom - 2, r.Width - 2, 1 ) );
						}
					}
				}
			}

			// now draw
			if ( topPath != null )
			{
				// Paths are filled in the order top edge, first band, second band, bottom edge, so
				// where rectangles overlap, such as the vertical top row and right column, the
				// later color wins. Each path is disposed right after its fill.
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BorderColor ) )
				{
					drawParams.Graphics.FillPath( brush, topPath );

					topPath.Dispose();
				}
			}

			if ( middlePath != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
				{
					drawParams.Graphics.FillPath( brush, middlePath );

					middlePath.Dispose();
				}
			}

			if ( secondMiddlePath != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor2 ) )
				{
					drawParams.Graphics.FillPath( brush, secondMiddlePath );

					secondMiddlePath.Dispose();
				}
			}

			if ( bottomPath != null )
			{
				using ( SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BorderColor2 ) )
				{
					drawParams.Graphics.FillPath( brush, bottomPath );

					bottomPath.Dispose();
				}
			}
		}

		#endregion //DrawUnthemedBackground

		#endregion Methods

		#region Properties

		#region Private Properties

		#region EmbeddableElement

		/// <summary>
		/// Reaches the embeddable element through the parent track area, so this element must be
		/// parented by a TrackAreaUIElement, as its constructor requires.
		/// </summary>
		private TrackBarEmbeddableUIElement EmbeddableElement { get { return this.TrackAreaElement.EmbeddableElement; } }

		#endregion //EmbeddableElement

		#region TrackAreaElement

		private TrackAreaUIElement TrackAreaElement { get { return (TrackAreaUIElement)this.Parent; } }

		#endregion //TrackAreaElement

		#endregion //Private Properties

		#region Public Properties

		#region TickmarkOffset

		internal int TickmarkOffset
		{
			get { return this.tickmarkOffset; }
			set	{ this.tickmarkOffset = value; }
		}

		#endregion //TickmarkOffset

		#region ContextUI Additions

		/// <summary>
		/// The current <see cref="UIRole"/> of the element. It's <see cref="UIRole.Name"/> depends on <see cref="TrackBarEditor.Orientation"/>.
		/// Returns <b>null</b> (<b>Nothing</b> in VB) if we are not in a <see cref="ComponentUIProvider"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			// Returns null when no component role is available; otherwise returns the role named
			// for the current orientation.
			get 
			{
				Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole();

				if ( null == role )
					return null;

				string roleName = this.EmbeddableElement.TrackBarEditor.Orientation == Orientation.Horizontal
					? "TrackBarTrackHorizontal"
					: "TrackBarTrackVertical";

				return role.GetRole( roleName );
			}
		}	

		#endregion // ContextUI Additions	

		#endregion Public Properties

		#endregion Properties

		#region Overrides

		#region DrawBackColor

		/// <summary>
		/// Draws the background.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// A background image in the appearance suppresses all of the custom track painting
			// below.
			if ( drawParams.AppearanceData.GetImageBackground( this.Enabled ) != null )
				return;

			TrackBarViewStyle style = this.EmbeddableElement.TrackBarEditor.ViewStyleResolved;

			if (style == TrackBarViewStyle.Standard)
			{
				DrawUnthemedBackground(ref drawParams);	
			}
			else if (style == TrackBarViewStyle.Office2007)
			{
				DrawOffice2007Background(ref drawParams);
			}
			else
			{
				base.DrawBackColor(ref drawParams);
			}
		}

		#endregion DrawBackColor

		#region DrawTheme

        /// <summary>
		/// Draws thee themed background.
		/// </summary>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Returns the themed draw result; the theme helper receives the orientation, the
			// element rect and the invalid rect.
			return XPThemes.TrackBar.DrawTrack(
				this.EmbeddableElement.TrackBarEditor.Orientation,
				ref drawParams, 
				this.Rect, 
				drawParams.InvalidRect);
		}

		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Responds to initialization of appearance object. Sets up the appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			this.EmbeddableElement.ResolveTrackAppearance(ref appearance, ref requestedProps, this.UIRole);
		}

		#endregion InitAppearance
		#region OnMouseDown

		/// <summary>
		/// Passes the press to the parent track area first, which sends left presses to the
		/// embeddable element's OnTrackMouseDown. The base handler then runs, and its result is
		/// returned.
		/// </summary>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			this.TrackAreaElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion //OnMouseDown

		#region ClipSelf	
		
		/// <summary>
		/// ClipSelf affects the clipping region for this element's children, always, so we
		/// must return 'true' here to enable clipping.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		#endregion ClipSelf
		#endregion Overrides
	}
}
