/*
 * Lays out and draws the page header of a printed grid page. Layout takes the header text of the
 * logical page the print manager is currently printing, substitutes the current page number and
 * the total page count, and splits the result on tabs into up to three text children: left, center
 * and right. Appearance, border style and UI role all come from the grid's print manager or print
 * layout. The three text children are created lazily, kept in fields and reused on every layout
 * pass. A foreground image is shrunk to fit, and a background image is positioned against the
 * enclosing grid element but clipped to the header.
 */
using Infragistics.Win.AppStyling;
using System;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid 
{
    /// <summary>
    /// A UIElement used to display the page header.
    /// </summary>
	public class PageHeaderUIElement : Infragistics.Win.UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public PageHeaderUIElement(
            UIElement parent) : base(parent)
        {
        }

        #endregion Constructor

        #region PageHeaderUIRole

        /// <summary>
        /// Overridable property to specify the <see cref="PageHeaderUIElement"/> the <see cref="Infragistics.Win.AppStyling.UIRole"/> that drives the styling properties this element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
				// With no grid or no print layout there is no role to resolve, so null is returned
				// and no app-style role drives this element.
				UltraGrid grid = this.Grid;
                if (grid == null || null == grid.PrintLayout)
                    return null;

				return StyleUtils.GetRole(grid.PrintLayout, StyleUtils.Role.PageHeader);
            }
        }

        #endregion PageHeaderUIRole

        #region BorderStyle

        /// <summary>
        /// Returns the border style associated with the page header.  This is controlled
        /// by the <see cref="LogicalPageLayoutInfo.PageHeaderBorderStyle"/>.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get 
            {
                // This is read from the logical page currently being printed, so the border can
                // differ from one logical page to the next.
                return this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeaderBorderStyle;
            }
        }
        #endregion

        #region Grid

        internal UltraGrid Grid
        {	
            get
            {
                // The parent is cast directly to UltraGridUIElement, so any other parent type
                // throws. The as cast then yields null when that element's grid is not an
                // UltraGrid.
                return ((UltraGridUIElement)base.Parent).Grid as UltraGrid;
            }
        }
        #endregion Grid

        #region InitAppearance

        /// <summary>
        /// Initialize the appearance. This method is called when the control
        /// needs to determine the various appearance properties.
        /// </summary>
        /// <param name="appearance">An AppearanceData structure that should be 
        /// initialized to contain the resolved values.</param>
        /// <param name="requestedProps">An AppearancePropFlags enum containing 
        /// the list of properties that should be resolved.</param>		
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraGrid grid = this.Grid;

            // Check for null grid
            if ( grid != null && grid.PrintManager != null )
            {
                // Header appearance resolution is handed entirely to the print manager. Without a
                // grid or print manager, the appearance is left exactly as passed in.
                grid.PrintManager.InternalResolveHeaderAppearance(ref appearance, ref requestedProps);
            }
		} 
		#endregion 

        #region PageText

        /// <summary>
        /// The text this element shows: the page header of the logical page being printed.
        /// </summary>
        internal virtual string PageText
        {
            // Virtual so a derived element can supply other text while reusing the tab-splitting
            // layout in PositionChildElements.
            get { return this.Grid.PrintManager.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeader; }
        }

        #endregion PageText

        #region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            
			// Clear before adding
			this.ChildElements.Clear();

            // Children were already cleared above, so a missing grid leaves the element empty.
            if ( this.Grid == null )
                return;

            string pageHeader = this.PageText;
            // The current page number and the total page count are read before the null check, so
            // both are always taken from the print manager.
            string pageNumber    = this.Grid.PrintManager.CurrentPrintingPageNumber.ToString();
            string pageNofM      = this.Grid.PrintManager.TotalNumberOfPages.ToString();

            if ( pageHeader != null )
            {
                Rectangle rc = this.RectInsideBorders;

                // The page number replaces <#> and the total replaces <##>; neither token contains
                // the other. For example, "Report\tPage <#> of <##>" on page 3 of 10 becomes
                // "Report\tPage 3 of 10".
                pageHeader = pageHeader.Replace("<#>", pageNumber);
                pageHeader = pageHeader.Replace("<##>", pageNofM);

                // In the example, the split gives "Report" and "Page 3 of 10". An empty header
                // still yields one empty section, so a left element is always added when the text
                // is not null.
                string[] sections = pageHeader.Split(new char [] {'\t'});

                int headerSectionsCount = sections.Length;

                if ( sections != null )
                {
                    this.LeftTextElement.Text = sections[0];
                    // The property access on the line above creates the field if needed, which is
                    // why the field can be used directly here. Every section element gets the full
                    // rect inside borders, so only their horizontal alignment keeps them apart.
                    leftTextElement.Rect = rc;

                    // we have more that one header
                    // section. 
                    if (headerSectionsCount != 1)
                    {
                        // The left element is explicitly left-aligned only when there are several
                        // sections. With a single section, its alignment is not set here.
                        this.leftTextElement.TextHAlign = Infragistics.Win.HAlign.Left;
                        this.CenterTextElement.Text = sections[1];
                        this.centerTextElement.Rect = rc;
                        this.centerTextElement.TextHAlign =  Infragistics.Win.HAlign.Center;
                            
                        // Sections past the third are ignored, so text after a third tab never
                        // shows.
                        if (headerSectionsCount >= 3)
                        {
                            this.RightTextElement.Text = sections[2];
                            this.rightTextElement.Rect = rc;
                            this.rightTextElement.TextHAlign =  Infragistics.Win.HAlign.Right;
                            this.ChildElements.Add(this.rightTextElement); 
                        }

                        this.ChildElements.Add(this.centerTextElement); 
                    }

                    this.ChildElements.Add(this.leftTextElement);
                }
            }
        }
        #endregion

        #region LeftTextElement

        /// <summary>
        /// The left text element is created on first use and then kept, so later layout passes
        /// reuse it. MultiLine lets a section span several lines.
        /// </summary>
        private TextUIElement LeftTextElement
        {
            get
            {
                if ( this.leftTextElement == null )
                {
                    this.leftTextElement = new TextUIElement(this, string.Empty);
                    this.leftTextElement.MultiLine = true;
                }

                return this.leftTextElement;
            }
        }
        #endregion LeftTextElement

        #region RightTextElement

        /// <summary>
        /// Follows the same lazy, reused pattern as LeftTextElement, for the right section.
        /// </summary>
        private TextUIElement RightTextElement
        {
            get
            {
                if ( this.rightTextElement == null )
                {
                    this.rightTextElement = new TextUIElement(this, string.Empty);
                    this.rightTextElement.MultiLine = true;
                }

                return this.rightTextElement;
            }
        }
        #endregion RightTextElement

        #region CenterTextElement

        /// <summary>
        /// Follows the same lazy, reused pattern as LeftTextElement, for the center section.
        /// </summary>
        private TextUIElement CenterTextElement
        {
            get
            {
                if ( this.centerTextElement == null )
                {
                    this.centerTextElement = new TextUIElement(this, string.Empty);
                    this.centerTextElement.MultiLine = true;
                }

                return this.centerTextElement;
            }
        }
        #endregion CenterTextElement

        #region DrawImageHelper

        /// <summary>
        /// Static, taking the element and grid explicitly, so any element can draw its resolved
        /// image with this fit-and-align logic.
        /// </summary>
        internal static void DrawImageHelper( UIElement elem,
                                              ref Infragistics.Win.UIElementDrawParams drawParams,
                                              ref Infragistics.Win.AppearanceData appData, 
                                              UltraGrid grid )
        {
            Image image = null;

            // When an image is set and the grid has an image list, the appearance resolves its
            // image against that list.
            if (appData.Image != null && grid != null && grid.ImageList != null)
            {
                image = appData.GetImage(grid.ImageList);	
            }
            else
            {
                // Otherwise only an actual Image object is used; any other value gives null, and
                // nothing is drawn.
                image = appData.Image as Image;
            }

            if ( image != null )
            {
                // Images with a zero width or height are skipped, which also keeps the scale
                // divisions below from dividing by zero.
                if (image.Size.Width > 0)
                {
                    if (image.Size.Height > 0)
                    {
                        Size size = image.Size;

                        Rectangle rect = elem.RectInsideBorders;

                        // The scale is the smaller of the width and height ratios, which keeps the
                        // aspect ratio. For a 200x100 image in a 100x100 rect, the scale is
                        // min(0.5, 1) = 0.5, giving 100x50.
                        float scale =
                            Math.Min((float)rect.Width / (float)size.Width,
                                     (float)rect.Height / (float)size.Height);

                        // Taking the minimum with the original size means images are only shrunk,
                        // never enlarged. In a 400x400 rect, the scale of 2 is discarded and the
                        // image stays 200x100.
                        rect.Width = Math.Min(size.Width, (int)(size.Width * scale));
                        rect.Height = Math.Min(size.Height, (int)(size.Height * scale));

                        // The sized rect is then placed inside the element's borders according to
                        // the appearance's image alignment.
                        DrawUtility.AdjustHAlign(appData.ImageHAlign,
                            ref rect, elem.RectInsideBorders);

                        DrawUtility.AdjustVAlign(appData.ImageVAlign,
                            ref rect, elem.RectInsideBorders);

                        drawParams.DrawImage(image, rect, false, null);				
                    }
                }
            }
        }

        #endregion DrawImageHelper

        #region DrawImage

        /// <summary>
        /// Used to draw the image of this element.
        /// </summary>
        /// <param name="drawParams">An instance of the UIElementDrawParams structure that contains parameters used by elements to draw themselves</param>		
        protected override void DrawImage(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Only image-related properties are requested, so the print manager resolves just what
            // drawing the image needs.
            AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground | AppearancePropFlags.Image;
            AppearanceData appData = new AppearanceData();
            
            this.InitAppearance(ref appData, ref requestedProps);
            PageHeaderUIElement.DrawImageHelper( this, ref drawParams, ref appData, this.Grid );
        }
        #endregion

        #region DrawImageBackground

        /// <summary>
        /// Used to draw the image background of the element
        /// </summary>
        /// <param name="drawParams">An instance of the UIElementDrawParams structure that contains parameters used by elements to draw themselves</param>
        protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Only the Element, PrintLayout and PrintPage origins get custom handling here; every
            // other origin is drawn by the base class.
            if (ImageBackgroundOrigin.Element != 
                drawParams.AppearanceData.ImageBackgroundOrigin &&
                ImageBackgroundOrigin.PrintLayout != 
                drawParams.AppearanceData.ImageBackgroundOrigin &&
                ImageBackgroundOrigin.PrintPage != 
                drawParams.AppearanceData.ImageBackgroundOrigin )
            {
                base.DrawImageBackground (ref drawParams);
                return;
            }

            //	If no ImageBackground has been set, just exit.
            //
            if (null == drawParams.AppearanceData.ImageBackground)
                return;

            Rectangle rect = drawParams.ElementDrawingRectInsideBorders;

            // When the invalidated area doesn't touch this element, there is nothing to repaint.
            if ( !rect.IntersectsWith( drawParams.InvalidRect ) )
                return;

            Rectangle	editRect		= rect;
            Rectangle	origRect		= new Rectangle(0, 0, 0, 0);
            Region		prevClipRegion;
            Region		clipRegion;

            switch (drawParams.AppearanceData.ImageBackgroundOrigin)
            {
                case ImageBackgroundOrigin.Element:
                case ImageBackgroundOrigin.PrintPage:
                case ImageBackgroundOrigin.PrintLayout:
                    // The origin starts as the header's own rect, for when no grid ancestor
                    // exists.
                    origRect = rect;					
                    UIElement printLayoutElem = 
                        this.GetAncestor( typeof( UltraGridUIElement ) );

                    if ( null != printLayoutElem )
                    {						
                        // All three origins use the nearest UltraGridUIElement ancestor, so tiles,
                        // centering and stretching line up with the whole printed grid rather than
                        // with the header alone.
                        origRect = printLayoutElem.RectInsideBorders;
                    }

                    break;
            }

            //	Save the current clip and clip to the element
            prevClipRegion = drawParams.Graphics.Clip;
            
            // Clipping to the header is needed because the origin rect is usually larger, and
            // without it the background would paint over neighbouring elements.
            clipRegion		= new Region( editRect );

            drawParams.Graphics.IntersectClip( clipRegion );
            clipRegion.Dispose();

            switch (drawParams.AppearanceData.ImageBackgroundStyle)
            {
                case ImageBackgroundStyle.Tiled:
                    // Tile background images starting from top-left
                    Rectangle ibRect;
                    ibRect = new Rectangle(0, 
                        0, 
                        drawParams.AppearanceData.ImageBackground.Width, 
                        drawParams.AppearanceData.ImageBackground.Height );
            
                    // Tiles step from the origin's top-left corner, and tiles outside the header
                    // are skipped. With the origin top at 0, a tile height of 50 and a header top
                    // of 120, rows 0 and 50 are skipped and drawing starts at y = 100.
                    for( int y = origRect.Top; y < origRect.Bottom; y += ibRect.Height )
                    {
                        if( y > editRect.Bottom ) break;
                        if( y + ibRect.Height < editRect.Top ) continue;
                
                        for( int x = origRect.Left; x < origRect.Right; x += ibRect.Width )
                        {
                            if( x > editRect.Right ) break;
                            if( x + ibRect.Width < editRect.Left ) continue;
                            drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, x, y, ibRect.Width, ibRect.Height );
                        }
                    }
                    break;
                case ImageBackgroundStyle.Centered:
                {
                    Size ibSize;
                    ibSize = new Size(drawParams.AppearanceData.ImageBackground.Width, drawParams.AppearanceData.ImageBackground.Height );

                    Rectangle ibRect2;

                    ibRect2 = new Rectangle(0, 0, 
                        ibSize.Width, 
                        ibSize.Height );

                    // The image is centered in the grid element's rect, not in the header, so the
                    // header may show only part of it.
                    DrawUtility.AdjustHAlign( HAlign.Center, ref ibRect2, origRect );
                    DrawUtility.AdjustVAlign( VAlign.Middle, ref ibRect2, origRect );

			
                    if ( true == ibRect2.IntersectsWith( drawParams.InvalidRect) )
                    {
                        drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, ibRect2 ); 
                    }
                    break;
                }
                case ImageBackgroundStyle.Stretched:
                    // Stretched, and any unlisted style through the default case, scales the image
                    // over the whole origin rect; the clip keeps only the header's part.
                    drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground, origRect);
                    break;
                default:
                    drawParams.Graphics.DrawImage(drawParams.AppearanceData.ImageBackground, origRect);
                    break;
            }

            if (prevClipRegion != null)
            {
                // The saved clip is put back so that drawing after this element is not restricted
                // to the header.
                drawParams.Graphics.Clip = prevClipRegion;
                prevClipRegion.Dispose();
                prevClipRegion = null;
            }
        }

        #endregion DrawImageBackground

        #region Member Variables

        /// <summary>
        /// The three fields are created lazily by their properties and reused across layout passes.
        /// Only the sections present in the current header are added as children.
        /// </summary>
        private TextUIElement leftTextElement;
		private TextUIElement rightTextElement;
		private TextUIElement centerTextElement;

		#endregion Member Variables
	}
}
