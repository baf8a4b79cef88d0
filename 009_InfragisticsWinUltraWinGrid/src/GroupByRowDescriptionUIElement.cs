using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// UIElement used to draw a group by row in a ultra windows grid.
	/// </summary>
    public class GroupByRowDescriptionUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="GroupByRowDescriptionUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		internal GroupByRowDescriptionUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The group by that is associated with this element.
		/// </summary>
		public UltraGridGroupByRow GroupByRow
		{
			get
			{
				// The row is resolved through the parent's context, so this element must live
				// under a group-by row element.
				return (UltraGridGroupByRow)this.Parent.GetContext( typeof(UltraGridGroupByRow), true );
			}
		}

        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

		/// <summary>
		/// Returns the appropriate appearance for this element.
		/// </summary>
		/// <param name="appData">The source AppearanceData instance
		/// that accumulates the resolved appearance. Note: Since
		/// AppearanceData is a struct, it must be passed by reference.</param>
		/// <param name="flags">An AppearancePropFlags value that
		/// that determines which properties should be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
        {
			// Look to see if we need to resolve the Appearance
			this.GroupByRow.ResolveAppearance( ref appData, ref flags, GridUtils.IsGroupByRowHotTracking( this ) );

			// Caption text is always vertically centered, overriding any resolved TextVAlign.
			appData.TextVAlign = VAlign.Middle;
		}

		internal static System.Drawing.Size CalcImageSize( UltraGridGroupByRow row, int availableHeight )
		{
			System.Drawing.Rectangle workRect = System.Drawing.Rectangle.Empty;
			workRect.Height = availableHeight;
			// With a null container this only measures. No elements are created, the scroll bar
			// width is not subtracted, and the result depends only on availableHeight and the
			// image.
			return PositionImageHelper( row, ref workRect, null, null );
		}

		internal static System.Drawing.Size PositionImageHelper( UltraGridGroupByRow row,
			ref System.Drawing.Rectangle workRect, GroupByRowDescriptionUIElement containerElem,
			UIElementsCollection oldElements )
		{
			UltraGridLayout layout = row.Layout;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.ImageBackground
				| AppearancePropFlags.Image | AppearancePropFlags.ImageBackgroundAlpha;

			row.ResolveAppearance( ref appData, ref flags, GridUtils.IsGroupByRowHotTracking( containerElem ) );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// Account for the width of the scroll bar if this row is inside
				// a scrollable region.
				// 
				RowColRegionIntersectionUIElement intersectionRegionElem = null == containerElem
					? null : (RowColRegionIntersectionUIElement)containerElem.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
				// The scroll bar width is removed only when this row extends past the right edge
				// of its scroll region's intersection element and that region shows a scroll bar.
				if ( null != intersectionRegionElem )
				{
					if ( workRect.Right > intersectionRegionElem.Rect.Right )
					{
						RowScrollRegion rsr = intersectionRegionElem.RowScrollRegion;
						if ( null != rsr
							&& ! rsr.ScrollbarRect.IsEmpty )
						{
							workRect.Width -= null == layout
								? SystemInformation.VerticalScrollBarWidth
								: layout.VerticalScrollBarWidthResolved;
						}
					}
				}

				System.Drawing.Size imageSize = System.Drawing.Size.Empty;

				UIElement embeddableElement = null;
				// A cell-value image is used only when the grouped column's editor is an
				// EmbeddableImageRenderer. The value comes from the first regular row in the
				// group, so a group with no such row gets no image.
				if ( appData.Image is UltraGridGroupByRow.UseCellDataAsImage )
				{
					if ( row.Column.Editor is EmbeddableImageRenderer )
					{
						EmbeddableImageRenderer imgRenderer = layout.GroupByRowImageRenderer;

						UltraGridRow firstRegularRow = row.FindFirstRegularRow( );
						if ( null != firstRegularRow )
						{
							EmbeddableEditorOwnerBase owner = new ValueEmbeddableEditorOwner( firstRegularRow.GetCellValue( row.Column ) );
							object ownerContext = null;

							imageSize = imgRenderer.GetSize( owner, ownerContext, true, true, false );
							// An element is created only when laying out for real and when the
							// renderer reports a non-empty size.
							if ( ! imageSize.IsEmpty && null != containerElem )
							{
								embeddableElement = imgRenderer.GetEmbeddableElement( containerElem, owner, ownerContext,
									false, false, false, false, CellUIElementBase.FindEmbeddableUIElement( oldElements, true ) );
							}
						}
					}
				}
				else
				{
					System.Drawing.Image img = appData.GetImage( layout.Grid.ImageList );
					if ( null != img )
					{
						imageSize = img.Size;

						if ( null != containerElem )
						{
							// An existing ImageUIElement is reused and only its image is replaced,
							// which avoids allocating on every layout pass.
							ImageUIElement imageUIElement = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true );
							if ( null == imageUIElement )
								imageUIElement = new ImageUIElement( containerElem, img );
							else
								imageUIElement.Image = img;

							imageUIElement.Scaled = true;
							embeddableElement = imageUIElement;
						}
					}
				}

				// A zero width or zero height means no image is placed, and Size.Empty is
				// returned.
				if ( imageSize.Width > 0 && imageSize.Height > 0 )
				{
					System.Drawing.Rectangle imageRect = new System.Drawing.Rectangle( workRect.Location, imageSize );

					if ( imageRect.Height > workRect.Height )
					{
						// The image only ever shrinks to fit the height, and it keeps its aspect
						// ratio. For example, a 20x40 image in a 20-pixel height gives scale 0.5
						// and a 10x20 rect. Width is truncated, not rounded.
						double scale = (double)workRect.Height / (double)imageRect.Height;
						imageRect.Height = workRect.Height;
						imageRect.Width = (int)( imageRect.Width * scale );
					}

					switch ( appData.ImageHAlign )
					{
						case HAlign.Left:
						case HAlign.Default:
							// The text area starts 2 pixels past the image's right edge. For
							// example, workRect.X = 10 and an image width of 16 give Right = 26,
							// shift = 18, and the text starts at X = 28.
							int shift = 2 + imageRect.Right - workRect.X;
							workRect.X += shift;
							workRect.Width -= shift;
							break;
						case HAlign.Right:
							imageRect.X = workRect.Right - imageRect.Width;
							workRect.Width = imageRect.Left - workRect.Left;
							break;
						case HAlign.Center:
						default:
							imageRect.X += ( workRect.Width - imageRect.Width ) / 2;
							break;
					}

					switch ( appData.ImageVAlign )
					{
						// Top keeps the image at workRect's top edge. Middle, Default and any
						// other value center it vertically.
						case VAlign.Bottom:
							imageRect.Y = workRect.Bottom - imageRect.Height;
							break;
						case VAlign.Top:
							break;
						case VAlign.Middle:
						case VAlign.Default:
						default:
							imageRect.Y += ( workRect.Height - imageRect.Height ) / 2;
							break;
					}

					if ( null != containerElem && null != embeddableElement )
					{
						embeddableElement.Rect = imageRect;
						containerElem.ChildElements.Add( embeddableElement );
					}

					return imageRect.Size;
				}
			}

			return System.Drawing.Size.Empty;
		}

        /// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
        {
			// Get the group by object associated with this element
			UltraGridGroupByRow row = this.GroupByRow;

			System.Drawing.Rectangle workRect = this.RectInsideBorders;

			UIElementsCollection oldElements = this.ChildElements;
			// Detaching the old collection makes ChildElements start empty. Reusable image and
			// text elements are pulled out of oldElements, and whatever is left is disposed at the
			// end. The extraction must therefore happen before DisposeElements.
			this.childElementsCollection = null;

			// workRect is narrowed by the image placement, so the text gets whatever space
			// remains.
			PositionImageHelper( row, ref workRect, this, oldElements );

			DependentTextUIElement dependentTextElement = (DependentTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( DependentTextUIElement ), true );
			if ( null == dependentTextElement )
			{
				dependentTextElement = new DependentTextUIElement( this, new GroupByRowDescriptionProvider( this ) );
			}
            
			this.ChildElements.Add( dependentTextElement );

			System.Drawing.Rectangle rect = workRect;

			dependentTextElement.Rect = rect;

			// We don't reuse these elements because when ever the show expand indicator
			// changes we create a new type of element
			//
			oldElements.DisposeElements( );
			oldElements.Clear( );
		}

		/// <summary>
		/// Descendants must override this method and draw their backcolor. 
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Descendants must override this and draw the image background.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
	}
}
