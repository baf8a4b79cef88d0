/*
 * Lays out the group box's element tree: a content area that fills the control and a header that
 * holds the caption, image and expansion indicator. Each layout pass sets the content area to the
 * client rectangle and measures the header against it. The content area is then shrunk around the
 * header, and last the header is moved into place at its edge. GetSizeOfCaption measures the
 * caption and stores the result in a shared field that CaptionSize reads. The two public
 * GetPreferred methods reuse the same space calculation and caption measuring, with no limit on
 * the available space.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The top-most parent element in the ultra group box UI element tree
	/// </summary>
	public class UltraGroupBoxUIElement : ControlUIElementBase
	{
		#region Private Variables

		/// <summary>
		/// Created lazily by the Header property and reused on every layout pass instead of being
		/// rebuilt.
		/// </summary>
		private GroupBoxHeaderUIElement groupBoxHeaderUIElement;

		/// <summary>
		/// Created lazily by the ContentArea property and kept for the life of this element.
		/// </summary>
		private GroupBoxContentAreaUIElement groupBoxContentAreaUIElement;

		/// <summary>
		/// Returns a Size class that is the last calculated size of the caption. (GroupBox only)
		/// </summary>
		private Size captionSize = Size.Empty;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="groupBoxControl">The UltraGroupBox</param>
		public UltraGroupBoxUIElement( UltraControlBase groupBoxControl ) : base( groupBoxControl, groupBoxControl ) { }

		#endregion Constructor

		#region Base Overrides

		/// <summary>
		/// Called to invalidate an element.
		/// </summary>
		public override void Invalidate()
		{
			// For an expandable group box, its panel is repainted too, so the panel's area is
			// refreshed along with this element.
			base.Invalidate();

			UltraExpandableGroupBox ueGroupBox = this.GroupBox as UltraExpandableGroupBox;

			if (ueGroupBox != null)
				ueGroupBox.Panel.Invalidate();
		}


		#endregion Base Overrides

		#region Public Properties

		#region GroupBox

		/// <summary>
		/// Returns the UltraGroupBox control this element represents
		/// </summary>
		public UltraGroupBox GroupBox
		{
			get { return this.Control as UltraGroupBox; }
		}

		#endregion GroupBox

		#region UIRole

		/// <summary>
		/// Gets the role associated with this element.
		/// </summary>
		/// <value>Returns instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> if this element is associated with one or null if not.</value>
		/// <remarks>
		/// <p class="body">The <see cref="Infragistics.Win.AppStyling.UIRole.GetResolutionOrder"/> method is then called to retrieve the 
		/// collection of applicable parent style sheets in which the roles would reside.</p>
		/// </remarks>
		/// <seealso cref="StyleUtils.GetMainRole(UltraControlBase)"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetMainRole(this.GroupBox); }
		}

		#endregion UIRole

		#endregion Public Properties

		#region Protected Methods/Properties

		#region InitAppearance

		/// <summary>
		/// Initializes an appearance object for drawing
		/// </summary>
		/// <param name="appearance">The appearance to resolve</param>
		/// <param name="requestedProps">The properties to resolve</param>
		protected override void InitAppearance(
			ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// The group box's own appearance is resolved first, so the base implementation only
			// supplies what is still requested after it.
			if (this.GroupBox != null)
				this.GroupBox.ResolveAppearance(ref appearance, ref requestedProps);

			// Call the base implementation
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions any child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child list is rebuilt from the two cached elements on each pass, so stale
			// positions never remain in it.
			this.ChildElements.Clear();

			UltraGroupBox ultraGroupBox = this.GroupBox;
			GroupBoxHeaderUIElement groupBoxHeaderElement = this.Header;
			GroupBoxContentAreaUIElement groupBoxContentAreaElement = this.ContentArea;

			// If there is no group box control, layout stops with no children, and nothing is
			// drawn.
			if (ultraGroupBox == null || groupBoxHeaderElement == null ||
				groupBoxContentAreaElement == null)
				return;

			// The order matters: header size depends on the content area's inside-border size, and
			// the content shrink depends on the header size. Header placement runs last, against
			// the client rectangle.
			ConfigureContentArea(ultraGroupBox, groupBoxContentAreaElement);

			DetermineHeaderSize(ultraGroupBox, groupBoxContentAreaElement, groupBoxHeaderElement);

			AdjustContentAreaSizeAndLocation(ultraGroupBox, groupBoxContentAreaElement, groupBoxHeaderElement);

			AdjustHeaderLocation(ultraGroupBox, groupBoxContentAreaElement, groupBoxHeaderElement);

			// The header is added after the content area, so it comes later in the child list than
			// the content area whose border it may overlap.
			this.ChildElements.Add(groupBoxContentAreaElement);
			this.ChildElements.Add(groupBoxHeaderElement);
		}

		/// <summary>
		/// Returns the last calculated size of the caption.
		/// The UltraGroupBoxUIElement must have been positioned
		/// for this value to be correct.
		/// </summary>
		internal Size CaptionSize
		{
			get
			{
				// Only GetSizeOfCaption writes this field, and the GetPreferred methods call it as
				// well. The value is from the most recent measurement, which may not be from the
				// last layout pass.
				return captionSize;
			}
		}

		/// <summary>
		/// Returns the GroupBoxContentAreaElement
		/// </summary>
		internal GroupBoxContentAreaUIElement ContentArea
		{
			get
			{
				// Created on first use and cached, so later passes reposition the same element.
				if (groupBoxContentAreaUIElement == null)
					groupBoxContentAreaUIElement = new GroupBoxContentAreaUIElement(this);

				return groupBoxContentAreaUIElement;
			}
		}

		/// <summary>
		/// Returns the GroupBoxHeaderUIElement.
		/// </summary>
		internal GroupBoxHeaderUIElement Header
		{
			get
			{
				if (groupBoxHeaderUIElement == null)
					groupBoxHeaderUIElement = new GroupBoxHeaderUIElement(this);

				return groupBoxHeaderUIElement;
			}
		}

		#endregion PositionChildElements

		#endregion Protected Methods/Properties

		#region Private Methods/Properties

		#region ConfigureContentArea

		private void ConfigureContentArea(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea)
		{
			// Starts from the full client rectangle. AdjustContentAreaSizeAndLocation later
			// shrinks it to make room for the header.
			contentArea.Rect = groupBox.ClientRectangle;
		}

		#endregion ConfigureContentArea

		#region DetermineImageSize

		internal Size DetermineImageSize(UltraGroupBox groupBox, ref AppearanceData appData)
		{
			Size imageSize = Size.Empty;

			// The same flag value is passed to both resolve calls. The header appearance is
			// resolved first, then the control's appearance with whatever flags remain.
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFF;

			groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
			groupBox.ResolveAppearance(ref appData, ref requestedProps);

			// Without an image the size stays Size.Empty, so no image space is added to the
			// header.
			Image groupBoxImage = appData.GetImage(null);

			if (groupBoxImage != null)
				imageSize = groupBoxImage.Size;

			return imageSize;
		}

		#endregion DetermineImageSize

		#region DetermineHeaderSize

		private void DetermineHeaderSize(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea,
			GroupBoxHeaderUIElement header)
		{
			AppearanceData appData = new AppearanceData();
			Size imageSize = this.DetermineImageSize(groupBox, ref appData);

			if (groupBox.HeaderIsHorizontal)
				this.DetermineHorizontalHeaderSize(groupBox, contentArea, header, imageSize, ref appData);
			else
				this.DetermineVerticalHeaderSize(groupBox, contentArea, header, imageSize, ref appData);
		}

		private void DetermineHorizontalHeaderSize(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea,
			GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
		{
			// The caption gets the content area's inside-border width minus all the non-text space
			// that the header needs along its length.
			Size availableSpaceForCaptionText = contentArea.RectInsideBorders.Size;

			#region #1

			bool headerHasExpansionIndicator = groupBox.HasExpansionIndicator;

			int unavailableHorizontalHeaderSpace =
				this.GetUnavailableHorizontalHeaderSpace(groupBox, contentArea, header, imageSize, ref appData);

			availableSpaceForCaptionText.Width -= unavailableHorizontalHeaderSpace;

			#endregion #1

			#region #2

			// With wrapping on, the caption may wrap within the reduced width, which can make the
			// header taller.
			Size sizeOfCaption = this.GetSizeOfCaption(groupBox, ref appData, availableSpaceForCaptionText, false);

			Rectangle headerRectangle = new Rectangle(new Point(0, 0), contentArea.RectInsideBorders.Size);
			// Header height is the tallest of image, caption and expansion indicator. Its width is
			// the full inside width less the outside spacing on each side.
			headerRectangle.Height = Math.Max(imageSize.Height, sizeOfCaption.Height);

			if (headerHasExpansionIndicator)
				headerRectangle.Height = Math.Max(headerRectangle.Height,
					groupBox.ExpansionIndicatorSize.Height);

			headerRectangle.Width -= groupBox.OutsideHeaderSpacing * 2;

			if (groupBox.HeaderSpansEntireContentArea)
			{
				// The 2 removed here matches the 1-pixel shift made in
				// AdjustHorizontalHeaderLocation for a header that spans the content area.
				headerRectangle.Width -= 2;
			}

			if (this.GroupBox.Text != null)
			{
				// Two pixels of height are added only when there is caption text or an image. For
				// example, a caption 15 high and a 16x16 image give 16, then 18, then 20 with
				// one-pixel top and bottom header borders.
				if (this.GroupBox.Text != string.Empty || imageSize != Size.Empty)
				{
					headerRectangle.Height += 2;
				}
			}

			UIElementBorderWidths borderWidths = header.GetBorderWidths(header.BorderStyle, header.BorderSides);
			headerRectangle.Height += borderWidths.Top + borderWidths.Bottom;

			header.Rect = headerRectangle;

			#endregion #2
		}

		private void DetermineVerticalHeaderSize(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea,
			GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
		{
			// Same as the horizontal case with the axes swapped: the space along the header's
			// length is its height, and the header's thickness is its width.
			Size availableSpaceForCaptionText = contentArea.RectInsideBorders.Size;

			#region #1

			bool headerHasExpansionIndicator = groupBox.HasExpansionIndicator;

			int unavailableVerticalHeaderSpace =
				this.GetUnavailableVerticalHeaderSpace(groupBox, contentArea, header, imageSize, ref appData);

			availableSpaceForCaptionText.Height -= unavailableVerticalHeaderSpace;

			#endregion #1

			#region #2

			Size sizeOfCaption = this.GetSizeOfCaption(groupBox, ref appData, availableSpaceForCaptionText, true);

			Rectangle headerRectangle = new Rectangle(new Point(0, 0), contentArea.RectInsideBorders.Size);
			headerRectangle.Width = Math.Max(imageSize.Width, sizeOfCaption.Width);

			if (groupBox.HasExpansionIndicator)
				headerRectangle.Width = Math.Max(headerRectangle.Width,
					groupBox.ExpansionIndicatorSize.Width);

			headerRectangle.Height -= groupBox.OutsideHeaderSpacing * 2;

			if (groupBox.HeaderSpansEntireContentArea)
			{
				headerRectangle.Height -= 2;
			}
			// The 2 extra pixels of thickness are added only when there is caption text or an
			// image.
			if (!string.IsNullOrEmpty(this.GroupBox.Text) || imageSize != Size.Empty)
				headerRectangle.Width += 2;

			UIElementBorderWidths borderWidths = header.GetBorderWidths(header.BorderStyle, header.BorderSides);
			headerRectangle.Width += borderWidths.Left + borderWidths.Right;

			header.Rect = headerRectangle;

			#endregion #2
		}

		/// <summary>
		/// Returns the size of the GroupBox's caption text.
		/// </summary>
		/// <param name="groupBox">The UltraGroupBox control</param>
		/// <param name="appData">The AppearanceData struct containing the font information</param>
		/// <param name="availableSpace">The maximum available space within which to fit the text</param>
		/// <param name="textIsVertical">Indicates if the text will be drawn in a vertical direction</param>
		/// <returns>A Size class containing the size of the caption text</returns>
		private Size GetSizeOfCaption(UltraGroupBox groupBox, ref AppearanceData appData, Size availableSpace, bool textIsVertical)
		{
			Font font = null;
			Graphics g = DrawUtility.GetCachedGraphics(groupBox);
			StringFormat sf = null;

			try
			{
				// A font built from the resolved appearance is used when one is present. Otherwise
				// the control's font is used, and it is also the fallback if CreateFont returns
				// null.
				if (appData.HasFontData)
					font = appData.CreateFont(groupBox.Font);
				else
					font = groupBox.Font;

				if (font == null)
					font = groupBox.Font;

				sf = new StringFormat();

				// Without wrapping, NoWrap keeps the measurement to one line. A vertical header
				// also sets the vertical text direction.
				if (!groupBox.WrapText) sf.FormatFlags |= StringFormatFlags.NoWrap;
				if (textIsVertical) sf.FormatFlags |= StringFormatFlags.DirectionVertical;

				// We need to determine if we should use the & 
				// characters or not based on the UseMnemonic property.
				//
				string text =
					groupBox.UseMnemonic ? this.CaptionTextWithAmpersandsRemoved : groupBox.Text;

				// Wrapped text is measured inside the available space. Unwrapped text is measured
				// from an empty point, which gives its natural single-line size.
				if (groupBox.WrapText)
				{
					captionSize = Size.Ceiling(DrawUtility.MeasureString(g, text, font,
						availableSpace, sf, DrawUtility.GetGdiDrawStringFlags(this)));
				}
				else
				{
					captionSize = Size.Ceiling(DrawUtility.MeasureString(g, text, font,
						PointF.Empty, sf, DrawUtility.GetGdiDrawStringFlags(this)));
				}

				// An empty caption gets no extra padding so that no header
				// space is reserved for it.
				//
				if (!textIsVertical)
				{
					// Two pixels are added only along the text's direction and only when that
					// extent is nonzero, so an empty caption reserves no space.
					if (captionSize.Width > 0)
						captionSize.Width += 2;
				}
				else
				{
					if (captionSize.Height > 0)
						captionSize.Height += 2;
				}
			}
			finally
			{
				// The finally block runs even if measuring throws, so the cached Graphics is
				// always released.
				DrawUtility.ReleaseCachedGraphics(g);

				// Dispose the font for the case where we had to create it
				//
				if (font != groupBox.Font)
					font.Dispose();

				if (sf != null)
					sf.Dispose();
			}

			return captionSize;
		}

		#endregion DetermineHeaderSize

		#region AdjustContentAreaSizeAndLocation

		private void AdjustContentAreaSizeAndLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
		{
			// When the header sits inside the border, the content area keeps the full client
			// rectangle and the header overlaps it.
			if (groupBox.HeaderIsInsideBorder)
				return;

			Size contentSizeDeflation = this.CalculateDeflationSizeForContentArea(groupBox, header.Rect.Size);

			Rectangle contentRectangle = contentArea.Rect;
			contentRectangle.Width -= contentSizeDeflation.Width;
			contentRectangle.Height -= contentSizeDeflation.Height;

			// The content area is never made thinner than the border width plus one. For example,
			// with client height 15, header height 20, outside offset 2 and border width 1, the
			// deflation is 22 and the height -7. The height is clamped to 2 and the deflation cut
			// to 13.
			int minimumThickness = groupBox.BorderWidth + 1;

			if (contentRectangle.Height < minimumThickness)
			{
				contentSizeDeflation.Height -= minimumThickness - contentRectangle.Height;
				contentRectangle.Height = minimumThickness;
			}
			else
			if (contentRectangle.Width < minimumThickness)
			{
				contentSizeDeflation.Width -= minimumThickness - contentRectangle.Width;
				contentRectangle.Width = minimumThickness;
			}

			// For a top or left header the content area moves past the header. For a bottom or
			// right header it keeps its origin and loses space at the far end.
			if (groupBox.HeaderIsOnTop || groupBox.HeaderIsOnLeft)
				contentRectangle.Offset(contentSizeDeflation.Width, contentSizeDeflation.Height);

			contentArea.Rect = contentRectangle;
		}

		private Size CalculateDeflationSizeForContentArea(UltraGroupBox groupBox, Size headerSize)
		{
			Size contentSizeDeflation = Size.Empty;

			if (groupBox.HeaderIsHorizontal)
			{
				// A header on the border has the border line through its middle, so the content
				// loses half the header's thickness. For example, a header 20 high gives 10.
				if (groupBox.HeaderIsOnBorder)
				{
					contentSizeDeflation.Height =
						headerSize.Height / 2;
				}
				else
				{
					// An outside header takes its full thickness plus the outside offset, but a
					// zero-size header costs nothing.
					if (headerSize.Height > 0)
						contentSizeDeflation.Height =
							headerSize.Height + groupBox.HeaderOutsideBorderOffset;
				}
			}
			else
			{
				if (groupBox.HeaderIsOnBorder)
				{
					contentSizeDeflation.Width =
						headerSize.Width / 2;
				}
				else
				{
					if (headerSize.Width > 0)
						contentSizeDeflation.Width =
							headerSize.Width + groupBox.HeaderOutsideBorderOffset;
				}
			}

			return contentSizeDeflation;
		}

		#endregion AdjustContentAreaSizeAndLocation

		#region AdjustHeaderLocation

		private void AdjustHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
		{
			if (groupBox.HeaderIsHorizontal)
			{
				this.AdjustHorizontalHeaderLocation(groupBox, contentArea, header);
			}
			else
			{
				this.AdjustVerticalHeaderLocation(groupBox, contentArea, header);
			}

			// Inside-border placement is applied after the edge placement, so it adjusts an
			// already positioned header.
			if (groupBox.HeaderIsInsideBorder)
			{
				AdjustHeaderLocationWhenInsideBorder(groupBox, contentArea, header);
			}
		}

		private void AdjustHorizontalHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
		{
			if (!groupBox.HeaderSpansEntireContentArea)
			{
				// The header is indented by the caption offset, or by just 1 pixel when it spans
				// the content area.
				header.Offset(GroupBoxUtil.CaptionOffset, 0);
			}
			else
			{
				header.Offset(1, 0);
			}

			if (groupBox.HeaderIsOnBottom)
			{
				// A bottom header is moved so that its bottom meets the client bottom. For
				// example, client bottom 100, height 20 and top 0 give a shift of 80.
				int headerYOffset =
					groupBox.ClientRectangle.Bottom - header.Rect.Height;

				int yOffsetToApplyToHeader =
					headerYOffset - header.Rect.Top;

				header.Offset(0, yOffsetToApplyToHeader);
			}
		}

		private void AdjustHeaderLocationWhenInsideBorder(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
		{
			Rectangle headerRectangle = header.Rect;

			switch (groupBox.ViewStyleResolved)
			{
				case GroupBoxViewStyle.Office2003:
				case GroupBoxViewStyle.VisualStudio2005:
				case GroupBoxViewStyle.Office2007:
					// For these view styles, rounded borders leave the header where edge placement
					// put it, without the inside-border shrink and shift.
					if (groupBox.BorderStyleResolved == GroupBoxBorderStyle.Rounded)
						return;
					break;
			}

			// With rectangular borders, the header is shortened by the border width at each end of
			// its length so it fits between the side borders.
			if (groupBox.BordersAreRectangular)
			{
				if (groupBox.HeaderIsHorizontal)
					headerRectangle.Inflate(-groupBox.BorderWidth, 0);
				else
					headerRectangle.Inflate(0, -groupBox.BorderWidth);
			}

			if (groupBox.HeaderIsHorizontal)
			{
				// The header is moved inward past the border and the inside offset. Headers at the
				// bottom or right move by a negative amount.
				if (groupBox.HeaderIsOnTop)
					headerRectangle.Offset(0, groupBox.BorderWidth +
						groupBox.HeaderInsideBorderOffset);
				else
					headerRectangle.Offset(0, -groupBox.BorderWidth -
						groupBox.HeaderInsideBorderOffset);
			}
			else
			{
				if (groupBox.HeaderIsOnLeft)
					headerRectangle.Offset(groupBox.BorderWidth +
						groupBox.HeaderInsideBorderOffset, 0);
				else
					headerRectangle.Offset(-groupBox.BorderWidth -
						groupBox.HeaderInsideBorderOffset, 0);
			}

			header.Rect = headerRectangle;
		}

		private void AdjustVerticalHeaderLocation(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea, GroupBoxHeaderUIElement header)
		{
			if (groupBox.HeaderSpansEntireContentArea)
			{
				header.Offset(0, 1);
			}
			else
			{
				// A vertical header is indented down from the top, by 1 pixel when it spans the
				// content area and by the caption offset otherwise.
				header.Offset(0, GroupBoxUtil.CaptionOffset);
			}

			if (groupBox.HeaderIsOnRight)
			{
				// A right header is moved so that its right edge meets the client right edge.
				int headerXOffset =
					groupBox.ClientRectangle.Right - header.Rect.Width;

				int xOffsetToApplyToHeader =
					headerXOffset - header.Rect.Left;

				header.Offset(xOffsetToApplyToHeader, 0);

				header.Rect = new Rectangle(
					header.Rect.X, header.Rect.Y,
					header.Rect.Width,
					header.Rect.Height);
			}
		}

		#endregion AdjustHeaderLocation

		#region GetUnavailableVerticalHeaderSpace

		private int GetUnavailableVerticalHeaderSpace(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea,
			GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
		{
			// Totals the vertical space that the header needs for things other than caption text,
			// so the caption can be measured in what remains.
			int unavailableVerticalHeaderSpace = 0;

			#region #4

			bool headerHasExpansionIndicator = groupBox.HasExpansionIndicator;

			// The expansion indicator costs its offsets from the border and from the caption plus
			// its own height.
			if (headerHasExpansionIndicator)
				unavailableVerticalHeaderSpace +=
					groupBox.ExpansionIndicatorOffsetFromBorder +
					groupBox.ExpansionIndicatorOffsetFromCaption +
					groupBox.ExpansionIndicatorSize.Height;

			#endregion #4

			#region #5

			unavailableVerticalHeaderSpace += groupBox.OutsideHeaderSpacing * 2;

			#endregion #5

			#region #6

			// A header inside the border also loses the border width at both ends.
			if (groupBox.HeaderIsInsideBorder)
				unavailableVerticalHeaderSpace += groupBox.BorderWidth * 2;

			#endregion #6

			#region #7

			unavailableVerticalHeaderSpace += imageSize.Height;

			#endregion #7

			#region #8 (re-worked)

			if (groupBox.HeaderSpansEntireContentArea)
				unavailableVerticalHeaderSpace += 2;

            // The header border widths come from the resolved header border style, not from the
            // header element used in DetermineVerticalHeaderSize.
            unavailableVerticalHeaderSpace += (groupBox.InsideHeaderCaptionPadding * 2);
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(groupBox.HeaderBorderStyleResolved);
            unavailableVerticalHeaderSpace += borderWidths.Top + borderWidths.Bottom;
			

			#endregion #8

			return unavailableVerticalHeaderSpace;
		}

		#endregion GetUnavailableVerticalHeaderSpace

		#region GetPreferredVerticalHeaderHeight

		/// <summary>
		/// Retrieves the preferred height of the header (<see cref="UltraGroupBox.HeaderLocation"/> set to <b>Left</b> or <b>Right</b>).
		/// </summary>
		/// <returns>The value of the preferred height.</returns>
		public int GetPreferredVerticalHeaderHeight()
		{
			// This reads the layout state directly and does not depend on a completed layout pass.
			// It does overwrite the stored caption size.
			UltraGroupBox groupBox = this.GroupBox;
			GroupBoxHeaderUIElement header = this.Header;
			GroupBoxContentAreaUIElement contentArea = this.ContentArea;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFF;

			groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
			groupBox.ResolveAppearance(ref appData, ref requestedProps);

			Size imageSize = Size.Empty;

			// The image counts only when the resolved Image is an Image object; this does not go
			// through DetermineImageSize.
			if (appData.Image is Image)
				imageSize = ((Image)appData.Image).Size;

			int unavailableVerticalHeaderSpace =
				this.GetUnavailableVerticalHeaderSpace(
					groupBox, contentArea, header, imageSize, ref appData);

			// An unlimited available size means wrapping never shortens the caption, so the result
			// is its natural height plus all non-text space.
			return GetSizeOfCaption(
				groupBox, ref appData,
				new Size(int.MaxValue, int.MaxValue), true).Height + unavailableVerticalHeaderSpace;
		}

		#endregion GetPreferredVerticalHeaderHeight

		#region GetUnavailableHorizontalHeaderSpace

		private int GetUnavailableHorizontalHeaderSpace(UltraGroupBox groupBox, GroupBoxContentAreaUIElement contentArea,
			GroupBoxHeaderUIElement header, Size imageSize, ref AppearanceData appData)
		{
			// Works like the vertical version along the width. For example, an indicator with
			// offsets 2 and 3 and width 12 gives 17. Spacing 2 gives 4, a 16-wide image gives 16,
			// padding 1 gives 2 and one-pixel side borders give 2, for a total of 41.
			int unavailableHorizontalHeaderSpace = 0;

			#region #4

			bool headerHasExpansionIndicator = groupBox.HasExpansionIndicator;

			if (headerHasExpansionIndicator)
				unavailableHorizontalHeaderSpace +=
					groupBox.ExpansionIndicatorOffsetFromBorder +
					groupBox.ExpansionIndicatorOffsetFromCaption +
					groupBox.ExpansionIndicatorSize.Width;

			#endregion #4

			#region #5

			unavailableHorizontalHeaderSpace += groupBox.OutsideHeaderSpacing * 2;

			#endregion #5

			#region #6

			if (groupBox.HeaderIsInsideBorder)
				unavailableHorizontalHeaderSpace += groupBox.BorderWidth * 2;

			#endregion #6

			#region #7

			unavailableHorizontalHeaderSpace += imageSize.Width;

			#endregion #7

			#region #8 (re-worked)

			if (groupBox.HeaderSpansEntireContentArea)
				unavailableHorizontalHeaderSpace += 2;

            unavailableHorizontalHeaderSpace += (groupBox.InsideHeaderCaptionPadding * 2);
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(groupBox.HeaderBorderStyleResolved);
            unavailableHorizontalHeaderSpace += borderWidths.Left + borderWidths.Right;

			#endregion #8

			return unavailableHorizontalHeaderSpace;
		}

		#endregion GetUnavailableHorizontalHeaderSpace

		#region GetPreferredHorizontalHeaderWidth

		/// <summary>
		/// Retrieves the preferred width of the header (<see cref="UltraGroupBox.HeaderLocation"/> is set to Top or Bottom).
		/// </summary>
		/// <returns>The value of the preferred width.</returns>
		public int GetPreferredHorizontalHeaderWidth()
		{
			UltraGroupBox groupBox = this.GroupBox;
			GroupBoxHeaderUIElement header = this.Header;
			GroupBoxContentAreaUIElement contentArea = this.ContentArea;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x1FFFFFFFFF;

			groupBox.ResolveHeaderAppearance(ref appData, ref requestedProps);
			groupBox.ResolveAppearance(ref appData, ref requestedProps);

			Size imageSize = Size.Empty;

			if (appData.Image is Image)
				imageSize = ((Image)appData.Image).Size;

			int unavailableHorizontalHeaderSpace =
				this.GetUnavailableHorizontalHeaderSpace(
					groupBox, contentArea, header, imageSize, ref appData);

			// Natural single-line caption width plus the non-text space gives the header width
			// needed to show the caption without wrapping.
			return this.GetSizeOfCaption(
				groupBox, ref appData,
				new Size(int.MaxValue, int.MaxValue), false).Width + unavailableHorizontalHeaderSpace;
		}

		#endregion GetPreferredHorizontalHeaderWidth

		#region CaptionTextWithAmpersandsRemoved

		// We should not just remove the characters that precede an & since those characters
		// could effect layout. 
		//
		private string CaptionTextWithAmpersandsRemoved
		{
			get
			{
				// The copy is scanned from the end, so removing a character never shifts the
				// indexes still to be visited.
				StringBuilder sb = new StringBuilder(this.GroupBox.Text);

				bool previousAmpersand = true;
				bool ignoreNextCharacter = false;

				// go backwards so we can remove the character at the & position with
				// minimal adjustment.
				for (int i = sb.Length - 1; i >= 0; i--)
				{
					// if we've removed it all then break out
					if (sb.Length == 0)
						break;

					// A lone ampersand is removed. Of a doubled pair, the later one is removed and
					// the earlier one stays, so "&File" becomes "File" and "A&&B" becomes "A&B".
					if ('&' == sb[i])
					{
						if (previousAmpersand)
							sb.Remove(i, 1);
						else
							ignoreNextCharacter = true;

						// After a removal the next ampersand to the left is kept. After a kept
						// one, or any other character, the next ampersand can be removed again.
						previousAmpersand = ignoreNextCharacter;

						if (ignoreNextCharacter)
							ignoreNextCharacter = false;
					}
					else
						previousAmpersand = true;
				}

				return sb.ToString();
			}
		}

		#endregion // CaptionTextWithAmpersandsRemoved

		#endregion Private Methods/Properties

	} // end of class UltraGroupBoxUIElement
} // end of namespace Infragistics.Win.Misc
