/*
 * Lays out, paints and handles mouse input for the header strip of a group box, and its owning
 * control is always read through the parent UltraGroupBoxUIElement. PositionChildElements rebuilds
 * the children on each layout pass. It places the optional expansion indicator first, which
 * shrinks the work rectangle, and then sizes and aligns the image-and-text caption in the space
 * left over. Painting of the back color and borders changes with the resolved view style, and for
 * rounded headers the Region property trims small corner triangles. A left mouse down marks the
 * header and captures the mouse, and the matching mouse up may toggle expansion on an
 * UltraExpandableGroupBox.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the caption area of the group box.
	/// </summary>
	public class GroupBoxHeaderUIElement : UIElement
	{
        /// <summary>
        /// Created lazily by CaptionElem and reused across layout passes, so only its properties
        /// are reset each time.
        /// </summary>
        private ImageAndTextUIElementEx imageAndTextUIElementEx;
        /// <summary>
        /// Created lazily by ExpansionElem, but only while the group box reports
        /// HasExpansionIndicator.
        /// </summary>
        private GroupBoxExpansionIndicatorUIElement expansionIndicatorUIElement;
        /// <summary>
        /// Set by a left-button mouse down on this element. OnMouseUp reads it so a click counts
        /// only when the press also started on the header.
        /// </summary>
        private bool receivedMouseDown;
        /// <summary>
        /// Cached result of the group box's IsDesignMode. It is only meaningful once
        /// hasCheckedForDesignMode is true.
        /// </summary>
        private bool isDesignMode;
        private bool hasCheckedForDesignMode;

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public GroupBoxHeaderUIElement(UIElement parent)
			: base(parent)
		{
		}

		#region Base Class Overrides

		#region BorderStyle
		/// <summary>
		/// Returns the border style that should be used for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// The header border is resolved by the owning group box. It falls back to None when
			// there is no group box.
			get 
			{
				if (this.GroupBox != null)
					return this.GroupBox.HeaderBorderStyleResolved;

                return UIElementBorderStyle.None;
			}
			set { /* no op - can't be set by the user */ }
		}
		#endregion BorderStyle

		#region GroupBox
		/// <summary>
		/// Returns the group box control bound to by this UIElement.
		/// </summary>
		public UltraGroupBox GroupBox
		{
			get 
			{
				// The header is always created under an UltraGroupBoxUIElement, and the control is
				// taken from that parent.
				UltraGroupBoxUIElement ultraGroupBoxUIElement = this.Parent as UltraGroupBoxUIElement;
				return  ultraGroupBoxUIElement.GroupBox;
			}
		}
		#endregion GroupBox

		#region Region Overridden
		/// <summary>
		/// Returns a region that represents the area occupied by the UIElement. Necessary for shape traversal on mouse clicks etc.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get																			
			{
                UltraGroupBox groupBox = this.GroupBox;

				// Corners are trimmed only when a rounded border surrounds a header that fills the
				// content width and sits inside the border. In any other case the plain
				// rectangular region is returned.
				if (groupBox != null && groupBox.HeaderSpansEntireContentArea &&
                    groupBox.HeaderIsInsideBorder && groupBox.BorderStyleResolved == GroupBoxBorderStyle.Rounded)
				{
                    bool topLeftCornerRounded = false;
                    bool topRightCornerRounded = false;
                    bool bottomLeftCornerRounded = false;
                    bool bottomRightCornerRounded = false;

                    // Only the two corners on the header's outer side are rounded. For example, a
                    // header on the left rounds its top-left and bottom-left corners.
                    if (groupBox.HeaderIsOnTop)
					{
                        topLeftCornerRounded = true;
                        topRightCornerRounded = true;
					}
					else if (groupBox.HeaderIsOnRight)
					{
						topRightCornerRounded = true;
						bottomRightCornerRounded = true;
					}
					else if (groupBox.HeaderIsOnBottom)
					{
                        bottomRightCornerRounded = true;
						bottomLeftCornerRounded = true;
					}
					else // left
					{
						bottomLeftCornerRounded = true;
                        topLeftCornerRounded = true;
					}

                    using (GraphicsPath pathToExclude = new GraphicsPath())
                    {
                        if (topLeftCornerRounded)
                        {
                            // The top-left triangle has 2-pixel legs. For Rect (10,20,100,30) the
                            // points are (12,20), (10,20) and (10,22).
                            Point pt1 = new Point(this.Rect.X + 2, this.Rect.Y);
                            Point pt2 = pt1;
                            pt2.Offset(-2, 0);
                            Point pt3 = pt2;
                            pt3.Offset(0, 2);

                            pathToExclude.AddPolygon(new Point[] { pt1, pt2, pt3 });
                        }

                        if (topRightCornerRounded)
                        {
                            // Mirrors the top-left case. For Rect (10,20,100,30) the points are
                            // (108,20), (110,20) and (110,22).
                            Point pt1 = new Point(this.Rect.Right - 2, this.Rect.Y);
                            Point pt2 = pt1;
                            pt2.Offset(2, 0);
                            Point pt3 = pt2;
                            pt3.Offset(0, 2);

                            pathToExclude.AddPolygon(new Point[] { pt1, pt2, pt3 });
                        }

                        if (bottomLeftCornerRounded)
                        {
                            // The bottom corners use 3-pixel triangles measured from the exclusive
                            // Bottom edge. For Rect (10,20,100,30) the points are (13,50), (10,50)
                            // and (10,47).
                            Point pt1 = new Point(this.Rect.X + 3, this.Rect.Bottom);
                            Point pt2 = pt1;
                            pt2.Offset(-3, 0);
                            Point pt3 = pt2;
                            pt3.Offset(0, -3);

                            pathToExclude.AddPolygon(new Point[] { pt1, pt2, pt3 });
                        }

                        if (bottomRightCornerRounded)
                        {
                            Point pt1 = new Point(this.Rect.Right - 3, this.Rect.Bottom);
                            Point pt2 = pt1;
                            pt2.Offset(3, 0);
                            Point pt3 = pt2;
                            pt3.Offset(0, -3);

                            pathToExclude.AddPolygon(new Point[] { pt1, pt2, pt3 });
                        }

                        // The triangles are cut out of the base rectangular region, so mouse
                        // hit-testing ignores the trimmed corners.
                        Region regionToReturn = base.Region;
                        regionToReturn.Exclude(pathToExclude);
                        return regionToReturn;
                    }
				}
                
				return base.Region;
            }
		}
		#endregion Region Overridden

		#region UIRole Overridden

		/// <summary>
		/// Returns the ui role for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                UltraGroupBox groupBox = this.GroupBox;
                // Resolves the header-specific app-styling role for this particular group box.
                return StyleUtils.GetRole(groupBox, StyleUtils.GetSpecificRole(groupBox, StyleUtils.Role.UltraGroupBoxHeader));
			}
		}
		
		#endregion //UIRole Overridden

		#region DrawBackColor

        /// <summary>
        /// Overriden. Does the actual work of drawing the back color.
        /// </summary>
        /// <param name="drawParams">Information about what is to be drawn and how</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            UltraGroupBox groupBox = this.GroupBox;

            // The VisualStudio2005 style paints a custom gradient. Every other style uses the
            // default back-color painting.
            if (groupBox != null && groupBox.ViewStyleResolved == GroupBoxViewStyle.VisualStudio2005)
            {
                Blend blend = new Blend();
                // The factors stay low through the first half: 0 at the start, 0.10 at 50% and
                // 0.35 at 60%. They reach the full end color at 95%, so most of the blend happens
                // in the far part of the header.
                blend.Factors = new float[] { 0.00F, 0.10F, 0.35F, 1.0F, 1.0F };
                blend.Positions = new float[] { 0.00F, 0.50F, 0.60F, 0.95F, 1.0F };

                drawParams.DrawBackColor(ref drawParams.AppearanceData, this.RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend);
            }
            else
                base.DrawBackColor(ref drawParams);
        }
		#endregion DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="drawParams">The draw params.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UltraGroupBox groupBox = this.GroupBox;

            // With no group box, the style is treated as Standard, which leads to the base border
            // drawing.
            GroupBoxViewStyle viewStyle = groupBox != null ? (GroupBoxViewStyle)groupBox.ViewStyleResolved : GroupBoxViewStyle.Standard;
            bool isOffice2003 = viewStyle == GroupBoxViewStyle.Office2003;
            bool isVS2005 = viewStyle == GroupBoxViewStyle.VisualStudio2005;

            if (isOffice2003 || isVS2005)
                DrawSolidBorders(ref drawParams);
            else
                base.DrawBorders(ref drawParams);
        }

        #endregion //DrawBorders

		#region InitAppearance

        /// <summary>
        /// Inits the appearance.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Header appearance comes entirely from the group box. ConfigureCaptionElement also
            // calls this to read the caption image and alignments.
            this.GroupBox.ResolveHeaderAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

		#region OnMouseDown

        /// <summary>
        /// Called when the mouse goes down on the element. 
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Capturing the mouse makes the matching mouse up come back to this element, even if
            // the button is released outside it.
            if (e.Button == MouseButtons.Left)
            {
                captureMouseForElement = this;
                this.ReceivedMouseDown = true;

                UltraGroupBox groupBox = this.GroupBox;

                if (groupBox != null)
                    groupBox.Focus();
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

		#endregion OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element's rect.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            UltraExpandableGroupBox expandableGroupBox = this.GroupBox as UltraExpandableGroupBox;

            if (expandableGroupBox != null && expandableGroupBox.UseHotTrackingResolved)
            {
                // Dirtying the children repaints them when hot tracking is on, so the expansion
                // indicator can redraw its hot state.
                this.DirtyChildElements(true);
            }
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element's rect.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            UltraExpandableGroupBox expandableGroupBox = this.GroupBox as UltraExpandableGroupBox;

            if (expandableGroupBox != null && expandableGroupBox.UseHotTrackingResolved)
            {
                // Same as OnMouseEnter: the children repaint so the hot-tracked look is removed.
                this.DirtyChildElements(true);
            }
        }

        #endregion //OnMouseLeave

		#region OnMouseUp

        /// <summary>
        /// Called when the mouse up message is sent to the element. Returns true if the message was consumed.
        /// </summary>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
           UltraExpandableGroupBox expGroupBox = this.GroupBox as UltraExpandableGroupBox;

			if (expGroupBox != null)
			{
				Point mouseLocation = new Point(e.X, e.Y);
                // Expansion toggles only when all of these hold: the click action is
                // ToggleExpansion, the press began on this header, the release point is inside
                // Rect, and the left button was used.
                bool performHeaderClickAction = expGroupBox.HeaderClickActionResolved == GroupBoxHeaderClickAction.ToggleExpansion &&
                                                this.ReceivedMouseDown &&
                                                this.Rect.Contains(mouseLocation) &&
                                                e.Button == MouseButtons.Left;
                // The flag is cleared on every mouse up of an expandable group box, so a later
                // release cannot reuse an old press.
                this.ReceivedMouseDown = false;

                if (performHeaderClickAction)
                    this.DoHeaderClickAction();
			}

			return base.OnMouseUp(e);
		}

		#endregion OnMouseUp

		#region PositionChildElements

		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt from scratch. The Configure methods add the indicator and the
			// caption back in that order.
			this.ChildElements.Clear();
            UltraGroupBox groupBox = this.GroupBox;

            if (groupBox == null)
                return;

			System.Drawing.Rectangle rectInsideBorders = this.RectInsideBorders;

            // inflate the work rect by the InsideHeaderCaptionPadding
            // to allow for some space between the caption and
            // expansion indicator (if any) and the header edges.
            if (groupBox.HeaderIsVertical)
                rectInsideBorders.Inflate(0, -(groupBox.InsideHeaderCaptionPadding));
            else
                rectInsideBorders.Inflate(-(groupBox.InsideHeaderCaptionPadding), 0);

			// The indicator is placed before the caption because it takes its space out of
			// rectInsideBorders. The caption then starts in what is left. For example, a 94-wide
			// rect with a 9-wide indicator and offsets 2 and 3 leaves 80 for the caption.
			if (groupBox.HasExpansionIndicator)
                this.ConfigureExpansionIndicator(groupBox, ref rectInsideBorders);

			this.ConfigureCaptionElement(groupBox, ref rectInsideBorders);

            // Centering across the header uses the unpadded RectInsideBorders, because the padding
            // only shortens the main axis.
            if (groupBox.HasExpansionIndicator)
            {
                Rectangle indicatorRectToWorkWith = this.ExpansionElem.Rect;

                if (groupBox.HeaderIsHorizontal)
                    DrawUtility.AdjustVAlign(VAlign.Middle, ref indicatorRectToWorkWith, this.RectInsideBorders);
                else
                    DrawUtility.AdjustHAlign(HAlign.Center, ref indicatorRectToWorkWith, this.RectInsideBorders);

                this.ExpansionElem.Rect = indicatorRectToWorkWith;
            }

            // The caption was already aligned along the header by the Position methods. This step
            // only centers it across the header's thickness.
            Rectangle captionRectToWorkWith = this.CaptionElem.Rect;

            if (groupBox.HeaderIsHorizontal)
                DrawUtility.AdjustVAlign(VAlign.Middle, ref captionRectToWorkWith, this.RectInsideBorders);
            else
                DrawUtility.AdjustHAlign(HAlign.Center, ref captionRectToWorkWith, this.RectInsideBorders);

            this.CaptionElem.Rect = captionRectToWorkWith;
		}

		#endregion // PositionChildElements

		#region ClipSelf

		protected override bool ClipSelf
		{
			get { return true; }
		}

		#endregion // ClipSelf
		#endregion // Base Class Overrides

        #region Methods

        internal void DoHeaderClickAction()
        {
            // Only expandable group boxes can toggle. For a plain group box this does nothing.
            UltraExpandableGroupBox expGroupBox = this.GroupBox as UltraExpandableGroupBox;

            if (expGroupBox != null)
            {
                // Expansion flips only if GiveFocus reports success or the control is in design
                // mode.
                if (expGroupBox.GiveFocus() ||
                    this.IsDesignMode)
                    expGroupBox.Expanded = !expGroupBox.Expanded;
            }
        }

		/// <summary>
		/// Sizes the caption from the image size and the parent's measured CaptionSize, laid out
		/// vertically for vertical headers.
		/// </summary>
		private Size CalculateSizeOfImageAndTextElement(Image image, UltraGroupBox groupBox, Rectangle workRect)
		{
            Size imageSize = Size.Empty;

            if (image != null)
                imageSize = image.Size;

            bool isVertical = groupBox.HeaderIsVertical;
            Size sizeOfElement = Infragistics.Win.ImageAndTextUIElement.CalculateImageAndTextSize(
                                    imageSize,
                                    ((UltraGroupBoxUIElement)base.Parent).CaptionSize,
                                    Size.Empty, 
                                    Size.Empty, 
                                    Size.Empty, 
                                    isVertical, 
                                    UIElementBorderStyle.None, 
                                    Border3DSide.All, 
                                    ContentAlignment.MiddleLeft);
            
            // Without wrapping, the size along the header is clamped to the work rect. For
            // example, a 150-wide caption in an 80-wide work rect gets width 80. With wrapping,
            // the measured size is kept.
            if (!groupBox.WrapText)
            {
                if (isVertical)
                    sizeOfElement.Height = Math.Min(workRect.Height, sizeOfElement.Height);
                else
                    sizeOfElement.Width = Math.Min(workRect.Width, sizeOfElement.Width);
            }

            return sizeOfElement;
		}
		
        /// <summary>
        /// Resolves the header appearance, then configures the shared caption element. It starts at
        /// workRect's top-left, then gets shifted along the header by the alignment and
        /// caption-alignment rules, and is finally added as a child.
        /// </summary>
        private void ConfigureCaptionElement(UltraGroupBox groupBox, ref Rectangle workRect)
		{
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;

            this.InitAppearance(ref appearance, ref requestedProps);

			Image image = appearance.Image as Image; 

            // Calculate the start point and size for the image and setup the image element.
            Size sizeOfImage = this.CalculateSizeOfImageAndTextElement(image, groupBox, workRect);
            ImageAndTextUIElementEx imageAndTextUIE = this.CaptionElem;
            imageAndTextUIE.Text = groupBox.Text;
			imageAndTextUIE.Image = image;
            imageAndTextUIE.Rect = new Rectangle(workRect.Location, sizeOfImage);
            imageAndTextUIE.Vertical = groupBox.HeaderIsVertical;
			imageAndTextUIE.MultiLine = groupBox.WrapText;
			imageAndTextUIE.WrapText = groupBox.WrapText;
            // Mnemonic prefixes such as '&' are drawn as underlines only when the group box uses
            // mnemonics.
            imageAndTextUIE.HotkeyPrefix = groupBox.UseMnemonic ? HotkeyPrefix.Show : HotkeyPrefix.None;

            // Text horizontal alignment is copied only when the group box says the header
            // appearance should be honored. Otherwise the caption element keeps its current value.
            if (groupBox.ShouldHonorHeaderTextHAlign(ref appearance))
                imageAndTextUIE.TextHAlign = appearance.TextHAlign;

            imageAndTextUIE.TextVAlign = appearance.TextVAlign;
            imageAndTextUIE.ImageHAlign = appearance.ImageHAlign;
            imageAndTextUIE.ImageVAlign = appearance.ImageVAlign;
            this.ConfigureTextPlacement(groupBox, ref appearance);

            // Horizontal captions are never rotated. Vertical captions take their rotation from
            // EnforceVerticalTextOrientation.
            if (groupBox.HeaderIsHorizontal)
            {
                this.PositionHorizontalCaptionElement(groupBox, workRect);
                imageAndTextUIE.RotateText = false;
            }
            else
            {
                this.PositionVerticalCaptionElement(groupBox, workRect);
                this.EnforceVerticalTextOrientation(groupBox);
            }

            this.ChildElements.Add(imageAndTextUIE);
		}

        /// <summary>
        /// Places the indicator at the near or far end of workRect, shrinks workRect by the
        /// indicator size plus both offsets, sets up its image, and adds it as a child. Nothing
        /// happens unless the group box is an UltraExpandableGroupBox.
        /// </summary>
        private void ConfigureExpansionIndicator(UltraGroupBox groupBox, ref Rectangle workRect)
        {
            UltraExpandableGroupBox expandableGroupBox = groupBox as UltraExpandableGroupBox; 
            GroupBoxExpansionIndicatorUIElement indicatorElem = this.ExpansionElem;
            int offsetFromBorder = groupBox.ExpansionIndicatorOffsetFromBorder;
            int offsetFromCaption = groupBox.ExpansionIndicatorOffsetFromCaption;

            if (expandableGroupBox != null && indicatorElem != null)
            {
                if (expandableGroupBox.HeaderIsHorizontal)
                {
                    if (expandableGroupBox.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near)
                    {
                        Point rtePosition = workRect.Location;
                        rtePosition.Offset(offsetFromBorder, 0);
                        indicatorElem.Rect = new Rectangle(rtePosition, groupBox.ExpansionIndicatorSize);
                        
                        // Need to update the workRect based on the space used by the header indicator.
                        workRect.X = indicatorElem.Rect.Right - 1 + offsetFromCaption;
                    }
                    else // far
                    {
                        // Far side: the indicator is placed inside the right edge. For
                        // workRect.Right 99, indicator width 9 and border offset 2, X = 99 - 1 - 9
                        // - 2 = 87. workRect.X is left unchanged.
                        Point rtePosition = new Point(workRect.Right - 1 - groupBox.ExpansionIndicatorSize.Width - offsetFromBorder, workRect.Y);

                        indicatorElem.Rect = new Rectangle(rtePosition, groupBox.ExpansionIndicatorSize);
                    }

                    // Both the near and far cases remove the same amount from the length, the
                    // indicator size plus both offsets. For example, 94 - (9 + 2 + 3) = 80.
                    workRect.Width = workRect.Width - (groupBox.ExpansionIndicatorSize.Width + offsetFromBorder + offsetFromCaption);
                }
                else
                {
                    // VERTICAL
                    if (expandableGroupBox.ExpansionIndicatorResolved == GroupBoxExpansionIndicator.Near)
                    {
                        Point rtePosition = workRect.Location;
                        rtePosition.Offset(0, offsetFromBorder);
                        indicatorElem.Rect = new Rectangle(rtePosition, groupBox.ExpansionIndicatorSize);

                        // Need to update the workRect based on the space used by the header indicator.
                        workRect.Y = indicatorElem.Rect.Bottom + offsetFromCaption;
                    }
                    else // far
                    {
                        Point rtePosition = new Point(workRect.Left, workRect.Bottom - 1 - groupBox.ExpansionIndicatorSize.Height - offsetFromBorder);

                        indicatorElem.Rect = new Rectangle(rtePosition, groupBox.ExpansionIndicatorSize);
                    }

                    workRect.Height = workRect.Height - (groupBox.ExpansionIndicatorSize.Height + offsetFromBorder + offsetFromCaption);
                }

                indicatorElem.HotTracking = expandableGroupBox.UseHotTrackingResolved;
                indicatorElem.ImageElem.Image = expandableGroupBox.ExpansionIndicatorImage;

                // Custom images are scaled to the indicator rect. Built-in images keep their size,
                // are centered and get color maps.
                if (expandableGroupBox.ExpansionIndicatorImageIsCustom)
                    indicatorElem.ImageElem.Scaled = true;
                else
                {
                    indicatorElem.ImageElem.Scaled = false;
                    indicatorElem.ImageElem.CenterImage = true;

                    // White pixels in the built-in image become transparent. Black pixels are
                    // recolored below.
                    ColorMap backColorMap = new ColorMap();
                    backColorMap.OldColor = Color.White;
                    backColorMap.NewColor = Color.Transparent;

                    ColorMap foreColorMap = new ColorMap();
                    foreColorMap.OldColor = Color.Black;

                    // For the embedded chevron, black takes the header's fore color, or its
                    // disabled fore color when the control is disabled. Other built-in images use
                    // the system control-text color.
                    if (expandableGroupBox.ExpansionIndicatorUsesEmbeddedChevronBitmap)
                    {
                        AppearancePropFlags requestedProps = expandableGroupBox.Enabled ? 
                                                             AppearancePropFlags.ForeColor : 
                                                             AppearancePropFlags.ForeColorDisabled;
                        AppearanceData headerAppearance = new AppearanceData();
                        expandableGroupBox.ResolveHeaderAppearance(ref headerAppearance, ref requestedProps);
                        foreColorMap.NewColor = expandableGroupBox.Enabled ?
                                                headerAppearance.ForeColor :
                                                headerAppearance.ForeColorDisabled;
                    }
                    else
                        foreColorMap.NewColor = SystemColors.ControlText;

                    indicatorElem.ImageElem.ColorMaps = new ColorMap[] { backColorMap, foreColorMap };
                }

                this.ChildElements.Add(indicatorElem);
            }
        }

        /// <summary>
        /// Keeps the image on the side its alignment names. A vertical header puts the text above
        /// only when the image is bottom-aligned. A horizontal header puts the text before only
        /// when the image is right-aligned.
        /// </summary>
        private void ConfigureTextPlacement(UltraGroupBox groupBox, ref AppearanceData appData)
        {
            if (groupBox.HeaderIsVertical)
            {
                if (appData.ImageVAlign != VAlign.Bottom)
                    this.CaptionElem.TextPlacement = TextPlacement.Below;
                else
                    this.CaptionElem.TextPlacement = TextPlacement.Above;
            }
            else
            {
                if (appData.ImageHAlign != HAlign.Right)
                    this.CaptionElem.TextPlacement = TextPlacement.After;
                else
                    this.CaptionElem.TextPlacement = TextPlacement.Before;
            }
        }

        /// <summary>
        /// Used by the Office2003 and VisualStudio2005 styles. An expanded header inside the border
        /// gets one dark line on the side facing the content. Otherwise all four sides are drawn,
        /// with light top and left edges and dark right and bottom edges.
        /// </summary>
        private void DrawSolidBorders(ref UIElementDrawParams drawParams)
        {
            UltraGroupBox groupBox = this.GroupBox;

            if (groupBox == null)
                return;

            GroupBoxViewStyle viewStyle = groupBox.ViewStyleResolved;
            bool isOffice2003 = viewStyle == GroupBoxViewStyle.Office2003;
            bool isVS2005 = viewStyle == GroupBoxViewStyle.VisualStudio2005;
            bool drawSolidLineAcrossCaption = groupBox.HeaderIsInsideBorder && groupBox.IsExpanded;

            if (drawSolidLineAcrossCaption)
            {
                Border3DSide borderSide = this.GetBorderSideToDraw(groupBox);
				
                Pen pen;
                if (isOffice2003)
                    pen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
                else if (isVS2005)
                    pen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
                else
                    return;

                // Falls back to the system window-frame pen if the style pen lookup returns null.
                if (pen == null)
                    pen = SystemPens.WindowFrame;

                this.DrawSolidLine(ref drawParams, pen, borderSide);
            }
            else
            {
                Pen penToUse = this.GetPenToDrawBorderSideWith(ref drawParams, isOffice2003, isVS2005, Border3DSide.Top);
                this.DrawSolidLine(ref drawParams, penToUse, Border3DSide.Top);
                this.DrawSolidLine(ref drawParams, penToUse, Border3DSide.Left);

                penToUse = this.GetPenToDrawBorderSideWith(ref drawParams, isOffice2003, isVS2005, Border3DSide.Right);
                this.DrawSolidLine(ref drawParams, penToUse, Border3DSide.Right);
                this.DrawSolidLine(ref drawParams, penToUse, Border3DSide.Bottom);
            }
        }

        private void DrawSolidLine(ref UIElementDrawParams drawParams, Pen pen, Border3DSide borderSide)
        {
            Point ptStart, ptEnd;

            // Both points lie on the element's own Rect.
            this.GetStartAndEndPointsFromBorder3DSide(out ptStart, out ptEnd, borderSide);

            drawParams.Graphics.DrawLine(pen, ptStart, ptEnd);
        }

        private void EnforceVerticalTextOrientation(UltraGroupBox groupBox)
        {
            // The unresolved value is used so Default can be told apart from an explicit choice.
            GroupBoxVerticalTextOrientation textOrientation = groupBox.VerticalTextOrientationUnresolved;

            if (groupBox.HeaderIsOnLeft)
            {
                // On the left, both Default and BottomToTop rotate the text. On the right, only an
                // explicit BottomToTop rotates it.
                if (textOrientation == GroupBoxVerticalTextOrientation.Default ||
                    textOrientation == GroupBoxVerticalTextOrientation.BottomToTop)
                    this.CaptionElem.RotateText = true;
                else
                    this.CaptionElem.RotateText = false;
            }
            else
            {
                if (textOrientation == GroupBoxVerticalTextOrientation.BottomToTop)
                    this.CaptionElem.RotateText = true;
                else
                    this.CaptionElem.RotateText = false;
            }
        }

        private Border3DSide GetBorderSideToDraw(UltraGroupBox groupBox)
        {
            Border3DSide borderSide;

            // Returns the side of the header that faces the group box content. For example, a
            // header on top gets its bottom edge.
            if (groupBox.HeaderIsOnTop)  // Restricted to the Office2003 or VS2005 ViewStyles.
                borderSide = Border3DSide.Bottom;
            else if (groupBox.HeaderIsOnRight)
                borderSide = Border3DSide.Left;
            else if (groupBox.HeaderIsOnBottom)
                borderSide = Border3DSide.Top;
            else // left
                borderSide = Border3DSide.Right;

            return borderSide;
        }

        private Pen GetPenToDrawBorderSideWith(ref UIElementDrawParams drawParams, bool isOffice2003, bool isVS2005, Border3DSide borderSide)
        {
            // Top and left edges take the light pen, and right and bottom edges take the dark pen,
            // which gives the raised look.
            bool isLightPen = borderSide == Border3DSide.Top || borderSide == Border3DSide.Left;
            Pen pen;

            if (isOffice2003)
            {
                if (isLightPen)
                    pen = GroupBoxUtil.GetOffice2003LightPen(ref drawParams);
                else
                    pen = GroupBoxUtil.GetOffice2003DarkPen(ref drawParams);
            }
            else if (isVS2005)
            {
                if (isLightPen)
                    pen = GroupBoxUtil.GetVisualStudio2005LightPen(ref drawParams);
                else
                    pen = GroupBoxUtil.GetVisualStudio2005DarkPen(ref drawParams);
            }
            else
                return SystemPens.WindowFrame;

            return pen;
        }

        /// <summary>
        /// Right and Bottom of a Rectangle are exclusive, so 1 is subtracted to stay on the last
        /// pixel. For example, Rect (0,0,50,20) gives a bottom line from (0,19) to (49,19).
        /// </summary>
        private void GetStartAndEndPointsFromBorder3DSide(out Point ptStart, out Point ptEnd, Border3DSide borderSide)
        {
            Rectangle caRect = this.Rect;

            switch (borderSide)
            {
                case Border3DSide.Top:
                    ptStart = new Point(caRect.Left, caRect.Top);
                    ptEnd = new Point(caRect.Right - 1, caRect.Top);
                    return;

                case Border3DSide.Bottom:
                    ptStart = new Point(caRect.Left, caRect.Bottom - 1);
                    ptEnd = new Point(caRect.Right - 1, caRect.Bottom - 1);
                    return;

                case Border3DSide.Left:
                    ptStart = new Point(caRect.Left, caRect.Bottom - 1);
                    ptEnd = new Point(caRect.Left, caRect.Top);
                    return;

                case Border3DSide.Right:
                    ptStart = new Point(caRect.Right - 1, caRect.Top);
                    ptEnd = new Point(caRect.Right - 1, caRect.Bottom - 1);
                    return;

                default:
                    // Any other side value yields two empty points, which draw a degenerate line
                    // at the origin.
                    ptStart = Point.Empty;
                    ptEnd = Point.Empty;
                    return;
            }
        }

        private void PositionHorizontalCaptionElement(UltraGroupBox groupBox, Rectangle workRect)
		{
            // Center maps to Center, Far maps to Right, and every other value maps to Left. Only X
            // is changed, within workRect.
            GroupBoxCaptionAlignment captionAlignment = groupBox.CaptionAlignmentResolved;
            HAlign hAlignForUI = HAlign.Default;

            if (captionAlignment == GroupBoxCaptionAlignment.Center)
                hAlignForUI = HAlign.Center;
            else if (captionAlignment == GroupBoxCaptionAlignment.Far)
                hAlignForUI = HAlign.Right;
            else // GroupBoxCaptionAlignment.Near in the HeaderIsHorizontal scenario.
                hAlignForUI = HAlign.Left;

            Rectangle caRect = this.CaptionElem.Rect;
            DrawUtility.AdjustHAlign(hAlignForUI, ref caRect, workRect);
            this.CaptionElem.Rect = caRect;
		}

        private void PositionVerticalCaptionElement(UltraGroupBox groupBox, Rectangle workRect)
		{
            // Left and right headers read Near differently, depending on the text orientation.
            if (groupBox.HeaderIsOnLeft)
                this.PositionVerticalLeftCaptionElement(groupBox, workRect);
			else
                this.PositionVerticalRightCaptionElement(groupBox, workRect);
		}

        private void PositionVerticalCaptionElementOnBottom(UltraGroupBox groupBox, Rectangle workRect)
        {
            Rectangle caRect = this.CaptionElem.Rect;
            Rectangle transformedWorkRect = workRect;
            DrawUtility.AdjustVAlign(VAlign.Bottom, ref caRect, transformedWorkRect);
            this.CaptionElem.Rect = caRect;
        }

        private void PositionVerticalCaptionElementOnCenter(UltraGroupBox groupBox,Rectangle workRect)
        {
            Rectangle caRect = this.CaptionElem.Rect;
            DrawUtility.AdjustVAlign(VAlign.Middle, ref caRect, workRect);
            this.CaptionElem.Rect = caRect;
        }

        private void PositionVerticalCaptionElementOnTop(UltraGroupBox groupBox, Rectangle workRect)
        {
            Rectangle caRect = this.CaptionElem.Rect;
            Rectangle transformedWorkRect = workRect;
            DrawUtility.AdjustVAlign(VAlign.Top, ref caRect, transformedWorkRect);
            this.CaptionElem.Rect = caRect;
        }

        /// <summary>
        /// Near puts the caption at the bottom and Far at the top. Any other alignment centers it.
        /// </summary>
        private void PositionVerticalCaptionElementWhenNearMeansOnBottom(UltraGroupBox groupBox, Rectangle workRect)
        {
            GroupBoxCaptionAlignment captionAlignment = groupBox.CaptionAlignmentResolved;

            if (captionAlignment == GroupBoxCaptionAlignment.Near)
                this.PositionVerticalCaptionElementOnBottom(groupBox, workRect);
            else if (captionAlignment == GroupBoxCaptionAlignment.Far)
                this.PositionVerticalCaptionElementOnTop(groupBox, workRect);
            else
                this.PositionVerticalCaptionElementOnCenter(groupBox, workRect);
        }

        /// <summary>
        /// Near puts the caption at the top and Far at the bottom. Any other alignment centers it.
        /// </summary>
        private void PositionVerticalCaptionElementWhenNearMeansOnTop(UltraGroupBox groupBox, Rectangle workRect)
        {
            GroupBoxCaptionAlignment captionAlignment = groupBox.CaptionAlignmentResolved;

            if (captionAlignment == GroupBoxCaptionAlignment.Near)
                this.PositionVerticalCaptionElementOnTop(groupBox, workRect);
            else if (captionAlignment == GroupBoxCaptionAlignment.Far)
                this.PositionVerticalCaptionElementOnBottom(groupBox, workRect);
            else
                this.PositionVerticalCaptionElementOnCenter(groupBox, workRect);
        }

        private void PositionVerticalLeftCaptionElement(UltraGroupBox groupBox, Rectangle workRect)
        {
            // On the left, every orientation except TopToBottom makes Near mean bottom. This
            // matches when EnforceVerticalTextOrientation rotates left-side text.
            bool isInvertedLeft = !(groupBox.VerticalTextOrientationUnresolved == GroupBoxVerticalTextOrientation.TopToBottom);

            if (isInvertedLeft)
                this.PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
            else
                this.PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
        }

        private void PositionVerticalRightCaptionElement(UltraGroupBox groupBox, Rectangle workRect)
        {
            // On the right, only BottomToTop makes Near mean bottom. This matches when
            // EnforceVerticalTextOrientation rotates right-side text.
            bool isInvertedRight = groupBox.VerticalTextOrientationUnresolved == GroupBoxVerticalTextOrientation.BottomToTop;

            if (isInvertedRight)
                this.PositionVerticalCaptionElementWhenNearMeansOnBottom(groupBox, workRect);
            else
                this.PositionVerticalCaptionElementWhenNearMeansOnTop(groupBox, workRect);
        }

        private bool IsDesignMode
        {
            get
            {
                UltraGroupBox groupBox = this.GroupBox;

                // The result is cached after the first read that has a group box. With no group
                // box, the cached value (false at first) is returned without marking it checked,
                // so a later call reads it again.
                if (this.hasCheckedForDesignMode || groupBox == null)
                    return this.isDesignMode;

                this.isDesignMode = groupBox.IsDesignMode;
                this.hasCheckedForDesignMode = true;

                return this.isDesignMode;
            }
        }

        #endregion // Methods

        #region Properties

        internal ImageAndTextUIElementEx CaptionElem
        {
            get
            {
                if (this.imageAndTextUIElementEx == null)
                    this.imageAndTextUIElementEx = new ImageAndTextUIElementEx(this);

                return this.imageAndTextUIElementEx;
            }
        }

        internal GroupBoxExpansionIndicatorUIElement ExpansionElem
        {
            get
            {
                // Returns null whenever the group box has no indicator, so callers check
                // HasExpansionIndicator before using this.
                if (this.GroupBox == null || !this.GroupBox.HasExpansionIndicator)
                    return null;

                if (this.expansionIndicatorUIElement == null)
                    this.expansionIndicatorUIElement = new GroupBoxExpansionIndicatorUIElement(this);

                return this.expansionIndicatorUIElement;
            }
        }

        internal bool ReceivedMouseDown
        {
            get { return this.receivedMouseDown; }
            set { this.receivedMouseDown = value; }
        }

        #endregion //Properties
    }
}
