using System;
using System.Windows.Forms;
using TrackBarOrientation = System.Windows.Forms.Orientation;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A UIElement that represents the thumb of a TrackBarEmbeddableUIElement.
	/// </summary>
	public class TrackBarThumbUIElement : ButtonUIElementBase
	{

		#region Private Variables

		/// <summary>
		/// Distance from the thumb centre to where the mouse went down, along the drag axis; it
		/// keeps the thumb from jumping so its centre sits under the cursor.
		/// </summary>
		private int cursorOffset = 0;

		#endregion // Private Variables 

		#region Constructor

		/// <summary>
		/// Creates a TrackBarThumbUIElement.
		/// </summary>
		/// <param name="parent">The UIElement that is to be the parent of the  TrackBarThumbUIElement</param>
		public TrackBarThumbUIElement( TrackBarEmbeddableUIElement parent ) : base( parent )
		{
		}
		#endregion // Constructor

		#region Public Overrides

		#region ButtonState

		/// <summary>
		/// Gets or sets the button state; reports the pressed state while the thumb is being dragged.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = base.ButtonState;

				// Forces the pressed look for the whole drag, even when the mouse has left the
				// thumb's bounds.
				if ( this.EmbeddableElement.IsThumbDragging )
					state = state | UIElementButtonState.MouseDownAndOver;
				return state;

			}
			set
			{
				base.ButtonState = value;
			}
		}

		#endregion // ButtonState 

		#region ButtonStyle
		/// <summary>
		/// Returns the button style of the thumb, which is always borderless.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Borderless;
			}
		}

		#endregion // ButtonStyle 

		#region DrawBackColor
		/// <summary>
		/// Overridden. Draws the back color of the element if we don't have an image.
		/// </summary>
		/// <param name="drawParams">Parameter object to draw element.</param>
		/// <seealso cref="DrawBorders"/>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Image thumbImage = drawParams.AppearanceData.GetImage(  null );

			// The default non-theme image gets its fill by remapping colours in DrawImage, so
			// painting the back colour here would cover it.
			if ( thumbImage != null && this.EmbeddableElement.IsDefaultNonThemeImage( thumbImage ) )
				return;

			base.DrawBackColor( ref drawParams );
		}


		#endregion // DrawBackColor
    
		#region DrawImage
		/// <summary>
		/// Overridden. Draws the image according to the specified image alignment.
		/// </summary>
		/// <param name="drawParams">Parameter object to draw element.</param>
		/// <seealso cref="DrawBackColor(ref UIElementDrawParams)"/>
		/// <seealso cref="DrawBorders"/>
		protected override void DrawImage(  ref UIElementDrawParams drawParams )
		{
			Image thumbImage = drawParams.AppearanceData.GetImage(  null );

			if ( thumbImage != null )
			{
				ImageAttributes imageAttributes = null;

				// The default image is a template whose marker colours (magenta fill, red/yellow
				// highlights, green/blue shadows) are swapped for the current appearance colours
				// at draw time.
				if ( this.EmbeddableElement.IsDefaultNonThemeImage( thumbImage ) )
				{
					imageAttributes = new ImageAttributes();

					Color fillColor = drawParams.AppearanceData.GetBackColor(  this.Enabled );

					ColorMap fillColorMap		= new ColorMap();
					fillColorMap.OldColor		= Color.Magenta;
					fillColorMap.NewColor		= fillColor;

					ColorMap outerHighlightMap	= new ColorMap();
					outerHighlightMap.OldColor	= Color.Red;

					ColorMap innerHighlightMap	= new ColorMap();
					innerHighlightMap.OldColor	= Color.Yellow;
				
					ColorMap innerShadowMap		= new ColorMap();
					innerShadowMap.OldColor		= Color.Green;

					ColorMap outerShadowMap		= new ColorMap();
					outerShadowMap.OldColor		= Color.Blue;


					UltraControlBase control = this.EmbeddableElement.Control as UltraControlBase;

					// Flat mode draws both outer edges in the border colour and merges the inner
					// bevel with the fill, leaving a flat outline.
					if ( control != null && control.UseFlatModeResolved )
					{
						Color borderColor			= drawParams.AppearanceData.BorderColor;

						outerHighlightMap.NewColor	= borderColor;
						innerHighlightMap.NewColor	= fillColor;
						innerShadowMap.NewColor		= fillColor;
						outerShadowMap.NewColor		= borderColor;
					}
					else
					{
						Color borderColor3dBase = drawParams.AppearanceData.BorderColor3DBase;
						// When the 3D base is the system control colour, the exact system bevel
						// colours are used instead of ones derived from the base colour.
						bool darkTrack = borderColor3dBase == SystemColors.Control;

						outerHighlightMap.NewColor	= darkTrack ? SystemColors.ControlLightLight	: DrawUtility.LightLight( borderColor3dBase );
						innerHighlightMap.NewColor	= darkTrack ? SystemColors.ControlLight			: DrawUtility.Light( borderColor3dBase );
						innerShadowMap.NewColor		= darkTrack ? SystemColors.ControlDark			: DrawUtility.Dark( borderColor3dBase );
						outerShadowMap.NewColor		= darkTrack ? SystemColors.ControlDarkDark		: DrawUtility.DarkDark( borderColor3dBase );
					}


					imageAttributes.SetRemapTable( 
						new ColorMap[]{ fillColorMap, outerHighlightMap, innerHighlightMap, innerShadowMap, outerShadowMap  } );

					// The template is drawn for left-to-right; a mirrored copy is made for
					// right-to-left. The copy is new on every paint.
					if ( this.RightToLeftResolved )
					{
						Bitmap bitmap = new Bitmap( thumbImage );
						bitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						thumbImage = bitmap;
					}
				}

				AnimatedImageManager.AnimateImage( thumbImage, this );
				drawParams.DrawImage( thumbImage, this.Rect, true, imageAttributes );
			}
		}	
		#endregion  DrawImage

		#region DrawTheme

		/// <summary>
		/// Draws the element with a theme
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the element</param>
		/// <returns>True if the element is themed and drawing is handled</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return XPThemes.TrackBar.DrawThumb( this.TrackBarEditor.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}

		#endregion //DrawTheme

		#region InitAppearance

		/// <summary>
		/// Initializes an appearance object.
		/// </summary>
		/// <param name="appearanceData">Appearance data to initialize.</param>
		/// <param name="requestedProps">The properties that are being resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			((TrackBarEmbeddableUIElement)this.parentElement).ResolveThumbAppearance( ref appearanceData, ref requestedProps, this.ButtonState, this.UIRole  );

			// remove any request for an image
			requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.Image;

			// Call the base implementation only if it's standard appearance style. Otherwise
			// we are going the resolve the appearance of the thumb from the Appearances collection
			// and any custom appearance we get will get applied twice.
			// 
			if ( TrackBarViewStyle.Standard == this.TrackBarEditor.ViewStyleResolved )
				base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		#region IsButtonStyleMouseActive
		/// <summary>
		/// returns True if the button style should be mouse active
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		#endregion  IsButtonStyleMouseActive

		#endregion // InitAppearance 

		#region OnCaptureAborted

		/// <summary>
		/// Called when mouse capture is aborted.
		/// </summary>
		/// <remarks>
		/// <para class="body">You should override this method if you need to perform any special action when the capture of a UIElement is aborted. For example the ButtonUIElementBase class overrides this method so that it can update its state to a non-pressed state when the mouse button is lifted while over the button.</para>
		/// </remarks>
		protected internal override void OnCaptureAborted()
		{
			// Clears the drag flag so the thumb stops reporting the pressed state and mouse moves
			// stop changing the value after capture is lost.
			this.EmbeddableElement.IsThumbDragging = false;
			base.OnCaptureAborted();
		}
		#endregion  OnCaptureAborted

		#region OnMouseDown
		/// <summary>
		/// Called when a mouse button is pressed while over the element.
		/// </summary>
		/// <param name="e">The MouseEventArgs that was passed to the Control</param>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area of the element.</param>
		/// <param name="captureMouseForElement">The element that should capture the mouse.</param>
		/// <returns>The result of the base implementation.</returns>
		/// <remarks>
		/// <para class="body">Called when the left mouse button is down while in this object.</para>
		/// </remarks>
		protected internal override bool OnMouseDown( MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			bool b = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			// The parent is told about the press as well, so both the editor's handling and the
			// button handling of the thumb run.
			this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Dragging starts only with the left button and only when the parent element is the
			// one in edit mode.
			if ( e.Button == System.Windows.Forms.MouseButtons.Left
				// Added a check so that we don't move while not in edit mode
				&& this.TrackBarEditor.ElementBeingEdited == this.Parent )
			{
				this.EmbeddableElement.IsThumbDragging = true;

				if ( this.TrackBarEditor.Orientation == TrackBarOrientation.Horizontal )
				{
					Rectangle thumb = this.DrawingRect;
					int thumbCenter = thumb.Left + ( thumb.Width / 2 );
					// Example: thumb at Left 40 with Width 11 has its centre at 45; a press at X
					// 48 stores an offset of 3.
					cursorOffset = e.X - thumbCenter;
				}
				else
				{
					Rectangle thumb = this.DrawingRect;
					int thumbCenter = thumb.Top + ( thumb.Height / 2 );
					cursorOffset = e.Y - thumbCenter;
				}
			}

			return b;
		}
		#endregion  OnMouseDown

		#region OnMouseMove
		/// <summary>
		/// Called when the mouse position changes while over the element. You can override this method to perform any element specific mouse move handling.
		/// </summary>
		/// <param name="e">The MouseEventArgs that was passed to the Control</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			if ( this.EmbeddableElement.IsThumbDragging)
			{
				int dragValue;

				bool rtl = this.RightToLeftResolved;
				Point point = e.Location;
				// Mirror the point if rtl is true.
				// 
				if ( rtl )
					UIElementDrawParams.MirrorPoint( this.EmbeddableElement.EffectiveTrackArea, ref point );

				if ( this.TrackBarEditor.Orientation == TrackBarOrientation.Horizontal )
				{
					// Reference position for the value calculation, built from the track origin
					// minus its extra extent, half the thumb size, the grab offset and the logical
					// thumb offset.
					dragValue = ( this.EmbeddableElement.EffectiveTrackArea.X - this.EmbeddableElement.AdditionalTrackExtentMin ) + ( this.Rect.Width / 2 ) + this.cursorOffset + this.EmbeddableElement.LogicalThumbOffset;
				}
				else
				{
                    // The thumb goes from top to bottom when the track orientation is vertical.
                    // Factored in additional track extent max into the effective track area.
                    //
					dragValue = ( this.EmbeddableElement.EffectiveTrackArea.Y - this.EmbeddableElement.AdditionalTrackExtentMax ) 
						+ ( this.Rect.Height / 2 ) + this.cursorOffset + this.EmbeddableElement.LogicalThumbOffset;
				}

                // The above algorithm assumes that the control is not zoomed, so if the control is
                // zoomed then scale the mouse location down to factor out the zoom.
                // 
                ControlUIElementBase controlElement = this.ControlElement;
                float elemZoomFactor = null != controlElement ? controlElement.ZoomFactor : 1;
                // Divides out the zoom, so at zoom 2 a point at X 200 becomes 100 in unzoomed
                // layout units.
                point.X = (int)Math.Round( (double)( point.X * ( 1 / elemZoomFactor ) ) );
                point.Y = (int)Math.Round( (double)( point.Y * ( 1 / elemZoomFactor ) ) );

                int nTempVal = ((TrackBarEmbeddableUIElement)this.parentElement).GetValueFromPoint(point, dragValue);

                // Bounds checking.
				int MaxVal = this.EmbeddableElement.MaxValue;
				int MinVal = this.EmbeddableElement.MinValue;
				// The point can lie beyond the track ends during a drag, so the value is clamped
				// to MinValue..MaxValue before it is set.
				if(nTempVal < MinVal)		nTempVal = MinVal;
				else if(nTempVal > MaxVal)  nTempVal = MaxVal;

				// Goes through the editor's event-raising setter, tagged as coming from the thumb,
				// on every mouse move while dragging.
				this.TrackBarEditor.SetEditorValueWithEvents( nTempVal, TrackBarActionSource.Thumb );
			}

			base.OnMouseMove(e);
		}
		#endregion  OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Called when the the mouse has been released (up)
		/// </summary>
		/// <param name="e">The MouseEventArgs that was passed to the Control</param>
		/// <returns>True to cause the control to fully relinquish control</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Only the left button ends a drag, matching the button that starts it in
				// OnMouseDown.
				this.EmbeddableElement.IsThumbDragging = false;
			}

			return base.OnMouseUp( e );
		}
		#endregion  OnMouseUp

		#endregion //Public Overrides
    
		#region Private Properties

		#region EmbeddableElement
		private TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return (TrackBarEmbeddableUIElement)this.parentElement;	
			}
		}
		#endregion EmbeddableElement

		#region TrackBarEditor
		private TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.EmbeddableElement.TrackBarEditor;
			}
		}
		#endregion TrackBarEditor

		#endregion Private Properties

		#region UIRole

		/// <summary>
		/// The role used to resolve the appearance on the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole();
                // Each orientation resolves its appearance from its own role name; with no
                // component role the result is null.
                string uiRoleName = this.TrackBarEditor.Orientation == TrackBarOrientation.Horizontal ? "TrackBarThumbHorizontal" : "TrackBarThumbVertical";

                return role != null ? role.GetRole(uiRoleName) : null;
            }
		}

		#endregion //UIRole
	}
}
