#region Using directives

using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A UI element which represents the header of an UltraTile.
	/// </summary>
	/// <seealso cref="P:Infragistics.Win.Misc.UltraTile.HeaderPosition"/>
	public class TileHeaderUIElement : UIElement
	{        
		/// <summary>
		/// Base sizes in pixels; the Resolved properties below enlarge them when touch metrics are
		/// on.
		/// </summary>
		internal const int HeaderButtonHeight = 18;

		private const int HeaderButtonWidth = 32;

		/// <summary>
		/// Initializes a new <see cref="TileHeaderUIElement"></see>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public TileHeaderUIElement( UIElement parent )
			: base( parent )
	    {
		}

        internal int HeaderButtonHeightResolved
        {
            get
            {
                return TouchUtilities.AdjustForTouchMode(this.AreTouchMetricsEnabled, HeaderButtonHeight, true, 0);
            }
        }

        private int HeaderButtonWidthResolved
        {
            get
            {
                return TouchUtilities.AdjustForTouchMode(this.AreTouchMetricsEnabled, HeaderButtonWidth, true, 0);
            }
        }

		internal UltraTile Tile
		{
			get
			{
				return (UltraTile)this.GetContext( typeof( UltraTile ) );
			}
		}



		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance">Appearance object to initialize</param>
		/// <param name="requestedProps">Requested Properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTile tile = this.Tile;
			if ( tile != null )
			{
				tile.SettingsResolved.ResolveHeaderAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}



		/// <summary>
		/// Shows the tooltip for the <see cref="ToolTipUIElement"/>.
		/// </summary>
		protected internal override void OnMouseHover() 
		{
            // The caption tooltip appears only when the caption is clipped; a fully visible or
            // missing caption gets no tooltip.
            TileCaptionUIElement captionElement = (TileCaptionUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( TileCaptionUIElement ), false );
            if (captionElement == null || captionElement.IsDataFullyVisible)
                return;

			UltraTile tile = this.Tile;

			if ( tile != null )
			{
				// The same text as the caption but unformatted, since a tooltip cannot show the
				// markup.
				tile.ShowToolTip( this, tile.CaptionFormatted.GetText( true ), true );
			}
			
            base.OnMouseHover();
		}



		/// <summary>
		/// Hides the tooltip for the <see cref="ToolTipUIElement"/>.
		/// </summary>
		protected internal override void OnMouseLeave() 
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
			{
				tile.HideToolTip();
			}

			base.OnMouseLeave();
		}



		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Save off the child elements
			UIElementsCollection oldElements = childElementsCollection;

			// Clear our current collection
			childElementsCollection = null;

			UltraTile tile = this.Tile;
			
			if ( tile == null )
			{
				return;
			}
				

			Rectangle workRect = this.RectInsideBorders;

			// The image is positioned first, so it takes its width from the left or right of
			// workRect before the buttons and caption are laid out.
			this.PositionImageElement( ref workRect, tile, oldElements );

			// show header buttons
			bool showCloseButton = tile.SettingsResolved.ShowCloseButton;
			bool showStateButton = tile.SettingsResolved.ShowStateChangeButton;

			if ( showCloseButton )
			{
                // The close button always sits in the far top-right slot.
                this.PositionHeaderButtonInTopRight( workRect, TileHeaderButtonType.Close, oldElements );
			}

			if ( showStateButton )
			{
				TileHeaderButtonUIElement stateButton = this.PositionHeaderButtonInTopRight( workRect, TileHeaderButtonType.StateChange, oldElements );

				// When both buttons are shown, the state button is moved one button width left of
				// the close button; for example with width 32 and right edge 200, close spans 168
				// to 200 and state spans 136 to 168.
				if ( showCloseButton )
				{
					Rectangle rect = stateButton.Rect;
					rect.X = rect.X - this.HeaderButtonWidthResolved;
					stateButton.Rect = rect;
				}
			}

            int buttonCount = 0;

            if (showCloseButton)
                buttonCount++;

            if (showStateButton)
                buttonCount++;

            if (buttonCount > 0)
            {
                // The caption gets what is left after the buttons; for example 200 wide with two
                // 32-wide buttons leaves 136.
                workRect.Width = workRect.Width - this.HeaderButtonWidthResolved * buttonCount;
            }

			FormattedLinkLabel.ParsedFormattedTextValue caption = tile.CaptionFormatted;

			if ( caption != null )
			{
				TileCaptionUIElement captionElement = (TileCaptionUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TileCaptionUIElement ), true );

				if ( captionElement == null )
				{
					captionElement = new TileCaptionUIElement( this );
				}

				captionElement.Value = caption;

				captionElement.Rect = workRect;

				// Need to add the element to our collection
				this.ChildElements.Add( captionElement );
            
			}
		}


        /// <summary>
        /// Given the button type this method will create and position a TileHeaderButtonUIElement in the header
        /// trying to either place it in the top right corner if available or parking it just left of the top right corner
        /// </summary>
        /// <param name="workRect">The area available for the header content.</param>
        /// <param name="headerButtonType">The type of the header button.</param>
        /// <param name="oldElements">The previous child elements that may be reused.</param>
        private TileHeaderButtonUIElement PositionHeaderButtonInTopRight( Rectangle workRect, TileHeaderButtonType headerButtonType, UIElementsCollection oldElements )
        {
            // Reuse takes any old button element and re-initializes its type, so the close and
            // state buttons may swap elements between layouts.
            TileHeaderButtonUIElement headerButtonUIElement = (TileHeaderButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TileHeaderButtonUIElement ), true );

            if ( headerButtonUIElement == null )
            {
                headerButtonUIElement = new TileHeaderButtonUIElement( this, headerButtonType );
            }
            else
            {
                headerButtonUIElement.Initialize( headerButtonType );
            }

            // Button height is fixed and does not stretch to the header height; the button is
            // anchored to the top of workRect.
            Rectangle buttonRect = new Rectangle( workRect.Right - this.HeaderButtonWidthResolved, workRect.Top, this.HeaderButtonWidthResolved, this.HeaderButtonHeightResolved );
            headerButtonUIElement.Rect = buttonRect;

            // Must add the element to your collection
            this.ChildElements.Add( headerButtonUIElement );

            return headerButtonUIElement;
        }

        private void PositionImageElement(ref Rectangle workRect, UltraTile tile, UIElementsCollection oldElements)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha |
                AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

            this.InitAppearance(ref appData, ref requestedProps);
            Image imageValue = appData.GetImage(tile.ImageList);
            if( imageValue == null )
                return;

            ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true);

            if (imageElement == null)
            {
                imageElement = new ImageUIElement(this, imageValue);
            }
            else
            {
                imageElement.Image = imageValue;
            }

            Rectangle imageRect = workRect;

            imageRect.Size = imageValue.Size;

            // default alignment works for true VHAlign as well
            //
            DrawUtility.AdjustHAlign(appData.ImageHAlign, ref imageRect, workRect);
            // After alignment, only Left/Default and Right shrink workRect; a centered image
            // overlaps the caption area without reducing it.
            DrawUtility.AdjustVAlign(appData.ImageVAlign, ref imageRect, workRect);

            // adjust the remaining working rectangle 
            //
            if( appData.ImageHAlign == HAlign.Left || appData.ImageHAlign == HAlign.Default )
            {
                workRect.X += imageRect.Width;
                workRect.Width -= imageRect.Width;
            }
            else if( appData.ImageHAlign == HAlign.Right )
            {
                workRect.Width -= imageRect.Width;
            }

            imageElement.Rect = imageRect;

            // Must add the element to your collection
            this.ChildElements.Add(imageElement);
        }

		/// <summary>
		/// Gets a value that determines whether the tooltip would be displayed when the mouse is positioned over the element. The tooltip will be displayed only if the value is string is longer than the text element.
		/// </summary>
		protected override bool WantsMouseHoverNotification 
        { 
            get 
            {
                return true;
            }
        }

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraTile tile = this.Tile;
                UltraTilePanel owner = tile?.Owner;
                UltraControlBase ctl = owner ?? (UltraControlBase) tile;

                return StyleUtils.GetRole( ctl, StyleUtils.Role.TileHeader );
            }
        }
	}
}
