/*
 * Supplies the shared owner logic for the palette's trackbar editors: values are ints, the editor
 * always counts as in edit mode, and appearance resolution paints the track with an image sized to
 * the track element and the thumb with a square image whose look depends on focus. Subclasses
 * provide the two images through the abstract getters, and Dispose releases the stored track
 * image.
 */
using System;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.UltraColorPalette;

namespace Infragistics.Win.UltraColorPalette
{
	#region ColorPaletteTrackBarEditorOwnerBase

	internal abstract class ColorPaletteTrackBarEditorOwnerBase : ColorPaletteEditorOwnerBase, IDisposable
	{
		#region Fields

		protected Image trackImage;

		#endregion // Fields

		#region Constructors

		public ColorPaletteTrackBarEditorOwnerBase( UltraColorPalette colorPalette )
			: base( colorPalette )
		{
		}

		#endregion // Constructors

		#region Base Overrides

		/// <summary>
		/// Trackbar positions are reported as integers, so the editor treats the owner's value as
		/// an int.
		/// </summary>
		public override Type GetDataType( object ownerContext )
		{
			return typeof( int );
		}

		/// <summary>
		/// Reporting the editor as always in edit mode lets the trackbar respond without a separate
		/// step that enters edit mode.
		/// </summary>
		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return true;
		}

		/// <summary>
		/// Fills image and background settings for the "Track" and "Thumb" custom areas and clears
		/// their requested flags, so later resolution cannot replace them; any other area only
		/// receives the forced background settings below, and the method always returns true.
		/// </summary>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			switch ( customArea )
			{
				case "Track":
					// The track image needs the track element's size, so nothing is set for the
					// track when the editor element or its track element cannot be found.
					UIElement embeddableUIElementBase = this.GetEditorElement( ownerContext );
					if ( embeddableUIElementBase != null )
					{
						UIElement trackUIElement = embeddableUIElementBase.GetDescendant( typeof( TrackUIElement ) );
						if ( trackUIElement != null )
						{
							Size trackSize = trackUIElement.Rect.Size;

							Image trackImage = this.GetTrackImage( trackSize );
							appearance.ImageBackground = trackImage;
							requestedProps &= ~AppearancePropFlags.ImageBackground;
							appearance.ImageBackgroundAlpha = Alpha.Opaque;
							requestedProps &= ~AppearancePropFlags.ImageBackgroundAlpha;
						}
					}
					break;

				case "Thumb":
					// The thumb is drawn focused only when the palette's element with focus is
					// this owner's editor element.
					UltraColorPalette colorPalette = this.ColorPalette;
					bool focused = false;
					UIElement elementWithFocus = colorPalette.UIElement.ElementWithFocus;
					if ( elementWithFocus != null )
					{
						UIElement editorElement = this.GetEditorElement( ownerContext );

						if ( elementWithFocus == editorElement )
							focused = true;
					}


					// The thumb image is square, with each side equal to the trackbar thickness,
					// for example 12x12 when the thickness is 12.
					int size1 = colorPalette.Metrics.TrackbarThickness;
					Size size = new Size( size1, size1 );

					Image thumbImage = this.GetThumbImage( size, focused );
					appearance.Image = thumbImage;
					appearance.ImageHAlign = HAlign.Center;
					appearance.ImageVAlign = VAlign.Middle;

					requestedProps &= ~AppearancePropFlags.Image;
					appearance.ImageAlpha = Alpha.Opaque;

					appearance.ImageBackground = null;
					requestedProps &= ~( AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ImageAlpha | AppearancePropFlags.ImageBackground );
					break;
			}
			// Since this can be done by the AppStyling, we should explicitly set these props since they 
			// can have a value even if their requestedProps is set is unbound. The appearance flags will resolve
			// and cache a ambient theme value otherwise.
			appearance.BackColor = Color.Transparent;
			appearance.BackGradientStyle = GradientStyle.None;
			appearance.BackHatchStyle = BackHatchStyle.None;
            appearance.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
            
			appearance.ImageBackgroundDisabled = null;
			appearance.ImageBackgroundStretchMargins = null;
            // The thumb leaves ImageBackgroundStyle unresolved, while every other area gets the
            // default style with its flag cleared.
            if ("Thumb" != customArea)
            {
                appearance.ImageBackgroundStyle = ImageBackgroundStyle.Default;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
            }

            // The properties set above count as resolved here, so no ambient or themed value can
            // replace them in these areas.
            requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundDisabled | AppearancePropFlags.ImageBackgroundStretchMargins );

            return true;
        }

        #endregion Base Overrides

        #region Methods

        protected abstract Image GetThumbImage( Size size, bool focused );
		protected abstract Image GetTrackImage( Size size );

		/// <summary>
		/// Releases the track image held in the protected field.
		/// </summary>
		protected void OnDispose()
		{
			if ( this.trackImage != null )
				this.trackImage.Dispose();
		}

		#endregion // Methods
		
		#region IDisposable

		public void Dispose()
		{
			this.OnDispose();
		}

		#endregion // IDisposable
	}

	#endregion // ColorPaletteTrackBarEditorOwnerBase
}
