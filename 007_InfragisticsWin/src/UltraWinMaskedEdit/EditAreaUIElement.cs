/*
 * Lays out the mask's sections side by side and draws nothing of its own: no appearance, back
 * color, image or border. CalcSize adds the section widths, takes the tallest height and pads the
 * width based on horizontal alignment and the parent's right-to-left setting. It stores the left
 * shift in sectionsOffset, and PositionChildElements applies that shift later, so it depends on a
 * preceding CalcSize. PositionChildElements reuses existing section elements where possible.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UIElement used draw the masked edit's sections.
	/// </summary>
    public class EditAreaUIElement : UIElement
    {
        /// <summary>
        /// Left shift in pixels written by CalcSize and read by PositionChildElements; it stays 0
        /// until CalcSize runs.
        /// </summary>
        private int sectionsOffset;

		#region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
		/// <exception cref="System.ArgumentNullException">Thrown if parent is null.</exception>
		public EditAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor 

		#region MaskedEdit

        internal EditorWithMask MaskedEdit
        {
            // Looked up through the element contexts; PositionChildElements does nothing when it
            // is null.
            get { return (EditorWithMask)this.GetContext( typeof( EditorWithMask ), true ); }
        }

        #endregion // MaskedEdit

		#region MaskedEditEmbeddableElement

        internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
        {
            get { return (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) ); }
        }

        #endregion // MaskedEditEmbeddableElement

		#region MaskInfo

        internal MaskInfo MaskInfo
        {
            get
            {
                return null != this.MaskedEditEmbeddableElement
                    ? this.MaskedEditEmbeddableElement.MaskInfo
                    : null;
            }
        }

        #endregion // MaskInfo

        #region CalcSize

		/// <summary>
		/// Used to resize the test elements based on their contents.
		/// </summary>
        internal Size CalcSize( )
        {
            SectionsCollection sections = this.MaskInfo.Sections;

            if ( sections == null )
                return Size.Empty;

            // Display character locations are invalidated before every section is measured again.
            this.MaskInfo.DirtyDisplayCharLocations( );

            int totalWidth = 0, maxHeight = 0;

            for ( int i = 0, count = sections.Count; i < count; i++ )
            {
                SectionBase section = sections[i];

                Size sectionSize    = section.CalcSize( );

                totalWidth  += sectionSize.Width;
                
				// Height is the tallest section, while width is the sum of all section widths.
				if ( maxHeight < sectionSize.Height )
                    maxHeight   = sectionSize.Height;
            }

            AppearanceData appData          = new AppearanceData( );
            AppearancePropFlags flags       = AppearancePropFlags.TextHAlign;
            this.MaskInfo.ResolveAppearance( ref appData, ref flags );

            // Padding scales with height. Example: maxHeight 20 gives 2.857, so offset1 = 3;
            // offset2 = 3 under GDI+ (ceiling) or 1 under GDI (half, rounded), and 0 without an
            // embeddable ancestor.
            double offset					= maxHeight / 7.0;
			int offset1						= (int)System.Math.Round( offset );
			int offset2						= 0;
			bool useGdiPlus					= false;
			if ( null != this.MaskedEditEmbeddableElement )
			{
				useGdiPlus					= this.MaskedEditEmbeddableElement.UseGdiPlus;
				if ( useGdiPlus )
					offset2					= (int)System.Math.Ceiling( offset );
				else
					offset2					= (int)System.Math.Round( offset / 2.0 );
			}

			bool isRTL						= this.ParentIsRightToLeft;
			HAlign alignment				= appData.TextHAlign;
			// Right-to-left swaps Left and Right alignment and nudges offset1 by 2 pixels, plus
			// for the new Right and minus for the new Left.
			if ( isRTL )
			{
				switch ( alignment )
				{
					case HAlign.Left:
						offset1					= offset1 + 2;
						alignment				= HAlign.Right;
						break;
					case HAlign.Right:
						offset1					= offset1 - 2;
						alignment				= HAlign.Left;
						break;
				}
			}

            // Center: the width gets both paddings, and the sections start offset2 in.
            if ( HAlign.Center == alignment )
			{
				totalWidth += offset1 + offset2;

				this.sectionsOffset = offset2;
			}
			else
			{
				if ( HAlign.Right == alignment )
				{
					// Right: offset1 is added, offset2 only under GDI; the sections start offset2
					// in. With the example above under GDI, width grows by 4 and the offset is 1.
					totalWidth += offset1 + ( useGdiPlus ? 0 : offset2 );

					this.sectionsOffset	= offset2;
				}
				else
				{
					// Left and any other alignment: the whole padding goes before the sections.
					// With the example above under GDI, the offset and the added width are both 4.
					this.sectionsOffset  = offset1  + ( useGdiPlus ? 0 : offset2 );
					totalWidth		   += this.sectionsOffset;
				}
			}

            return new Size( totalWidth, maxHeight );
        }

        #endregion // CalcSize

		#region PositionChildElements

        /// <summary>
        /// Creates/positions the <see cref="SectionUIElement"/> elements.
        /// </summary>
        protected override void PositionChildElements( )
        {
            if ( this.MaskedEdit == null )
                return;

            // Sections come from the embeddable ancestor's MaskInfo; without one there is nothing
            // to lay out.
            SectionsCollection sections = this.MaskedEditEmbeddableElement.MaskInfo != null
                ? this.MaskedEditEmbeddableElement.MaskInfo.Sections
                : null;

            if ( sections == null )
                return;

            UIElementsCollection oldChildElements = this.ChildElements;
            // The old children are detached so ChildElements is refilled below; elements left in
            // the old collection are cleared at the end.
            this.childElementsCollection          = null;

            Rectangle rect = this.RectInsideBorders;
			// Applies the shift computed by the last CalcSize.
			rect.X += this.sectionsOffset;
			rect.Width -= this.sectionsOffset;

            // Create a collection to hold the elements during the positioning loop
            UIElementsCollection onHoldElements = new UIElementsCollection( 1 + sections.Count );

            for ( int i = 0, count = sections.Count; i < count; i++ )
            {
                SectionBase section     = sections[i];
                
                // extract our existing element from the old child elements, if possible
                SectionUIElement sectionElement = 
                    (SectionUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( SectionUIElement ), true );

                Size size = section.CalcSize( );

                int width = size.Width;

				// Include the width 0 sections while editing with focus.
				//
                if ( width != 0 || this.MaskInfo.IsBeingEditedAndFocused )
                {
                    if ( null == sectionElement )
                        sectionElement = new SectionUIElement( this, section );
                    else
                        sectionElement.Initialize( section );

                    // Each section gets its measured width and the full height, then the running X
                    // moves past it.
                    sectionElement.Rect = new Rectangle( rect.X, rect.Y, width, rect.Height );

                    rect.Offset( width, 0 );

                    onHoldElements.Add( sectionElement );
                }
            }

            // now parent all the existing elements to us
            for ( int i = onHoldElements.Count - 1; i >= 0; i-- )
            {
                if ( onHoldElements[i] != null )
                    this.ChildElements.Add( onHoldElements[i] );
            }

            oldChildElements.Clear( );
        }

        #endregion // PositionChildElements

		#region InitAppearance

        /// <summary>
        /// Resolves the appearance that is to be used to draw the element.
        /// </summary>
        /// <param name="appData">AppearanceData structure to resolve</param>
        /// <param name="requestedProps">Specifies the properties the caller wants resolved</param>
        protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
            // no not apply our formatting
            //
        }

        #endregion // InitAppearance

		#region DrawBackColor
		
		/// <summary>
		/// No back color is drawn.
		/// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        #endregion // DrawBackColor
        
		#region DrawImageBackground
		
		/// <summary>
		/// No image is drawn.
		/// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        #endregion // DrawImageBackground

		#region BorderStyle

		/// <summary>
		/// Border style is <see cref="UIElementBorderStyle.None"/>.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion // BorderStyle

		#region Always left to right

		/// <summary>
		/// Always <see cref="System.Windows.Forms.RightToLeft.No"/>, so content will be drawn left to right.
		/// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            get
            {
                // Right-to-left is handled in CalcSize through ParentIsRightToLeft, so this
                // element always lays out left to right.
                return System.Windows.Forms.RightToLeft.No;
            }
        }

        #endregion // Always left to right

    }
}
