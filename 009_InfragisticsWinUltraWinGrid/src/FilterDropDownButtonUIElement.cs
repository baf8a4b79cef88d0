using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Filter drop down button.
    /// </summary>
    public class FilterDropDownButtonUIElement : UIElement
    {
        ///<summary>
        /// Initializes a new <b>FilterDropDownButtonUIElement</b>
        ///</summary>
        ///<param name="parent"><b>UIElement</b> parent.</param>
        public FilterDropDownButtonUIElement(Infragistics.Win.UIElement parent) : base( parent )
        {
        }

		/// <summary>
		/// Returns the header that this element belongs to.
		/// </summary>
		private HeaderBase Header
		{
			get
			{
				return (HeaderBase)this.GetContext( typeof(HeaderBase), true );
			}
		}

		/// <summary>
		/// Specifies the border style for the UIElement.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				HeaderBase header = this.Header;

                // Border feedback needs an UltraGrid owner; if there is none, or at design time,
                // the button draws with no border.
                UltraGrid gridOwner = null == header ? null : header.Band.Layout.Grid as UltraGrid;

				// Fix case where design time did not show
				// the filter button
				if (gridOwner == null || gridOwner.DesignMode)
					return UIElementBorderStyle.None;

                bool bMouseIsInsideElement = false;
                bool isFilterDropDownOpenForThisColumn = false;
                if (gridOwner.HasFilterDropDown)
                {
                    ColumnHeader.RowFilterDropDownOwner rfddOwner = gridOwner.FilterDropDown.Owner as ColumnHeader.RowFilterDropDownOwner;
                    // The open state counts only when the shared filter drop down is actually
                    // dropped and its owner is this header, so other columns' buttons stay flat.
                    isFilterDropDownOpenForThisColumn = null != rfddOwner
                        && ((IValueList)gridOwner.FilterDropDown).IsDroppedDown
                        && rfddOwner.ColumnHeader == header;
                }

				Infragistics.Win.UIElementBorderStyle borderStyle = Infragistics.Win.UIElementBorderStyle.None;

				// Set the border based on whether the drop down is open, the mouse is over the button, etc...
				//
				Point mousePoint = this.Control.PointToClient( Control.MousePosition );

				// Find out if the mouse is over this element.
				//
				if ( this.PointInElement( mousePoint ) )
					bMouseIsInsideElement = true;

				// The open state takes priority over hover, so the button stays sunken while its
				// list is shown even if the mouse is over it.
				if ( isFilterDropDownOpenForThisColumn )
				{
					borderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
				}
				else if ( bMouseIsInsideElement )
				{
					borderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
				}

				return borderStyle;
			}
		}

		internal static int FILTER_DROPDOWN_BUTTON_WIDTH = 13;

		/// <summary>
		/// Draws foreground of the element.
		/// </summary>
		/// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if ( null == this.Header )
				return;

			UltraGridLayout layout = this.Header.Band.Layout;

			if ( null == layout )
				return;

			Rectangle rect = this.Rect;
			
			// Insets by the raised border thickness so the icon does not overlap the hover or
			// pressed border.
			int borderWidth = layout.GetBorderThickness(UIElementBorderStyle.RaisedSoft);
			rect.Inflate( - borderWidth, - borderWidth );

			ColumnHeader columnHeader = this.Header as ColumnHeader;
			bool useActiveImage = false;
			if (null != columnHeader)
			{
				RowsCollection rowsCollection = (RowsCollection)GetContext(typeof(RowsCollection), true);
				// The icon shows as active when filters are in effect for this column in the rows
				// collection found in the element's context.
				if (columnHeader.AreFiltersActive(rowsCollection))
				{
					useActiveImage = true;
				}
			}
			Image image = useActiveImage ? layout.FilterDropDownButtonImageActive : layout.FilterDropDownButtonImage;

			if ( null == image )
				return;

			int imgWidth = image.Width;
			int imgHeight = image.Height;

			// If we're exceeding the element's rect, fit it in.
			//
			if ( imgWidth > rect.Width || imgHeight > rect.Height )
			{
				// Scales by the tighter of the two axes so the aspect ratio is kept. For example,
				// a 16x16 image in a 12x8 rect gives ratio min(0.75, 0.5) = 0.5 and draws 8x8.
				double ratio = Math.Min( (double)rect.Width / (double)imgWidth, (double)rect.Height / (double)imgHeight );
				imgWidth = (int)(ratio * imgWidth);
				imgHeight = (int)(ratio * imgHeight);
			}

			// Centers the image; integer division puts any odd leftover pixel on the right or
			// bottom.
			Rectangle destRect = new Rectangle( 
				rect.X + (rect.Width - imgWidth) / 2, rect.Y + (rect.Height - imgHeight) / 2, 
				imgWidth, imgHeight );

			// Determine whether to use the image from resource - i.e. light grey
			//
			if ( image == layout.FilterDropDownButtonImageFromResource ||
				image == layout.FilterDropDownButtonImageFromResourceActive)				
			{
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.BackColor |
                                            AppearancePropFlags.ForeColor |
                                            AppearancePropFlags.BackColorDisabled |
                                            AppearancePropFlags.ForeColorDisabled;

				// columnHeader is not null-checked here; this relies on the resource images being
				// drawn only for column headers.
				columnHeader.ResolveAppearance( ref appData, flags );

                // Any color the header appearance leaves unset falls back to the system colors, so
                // the remap table always has concrete colors.
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    appData.BackColor = SystemColors.Control;

                if (!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    appData.ForeColor = SystemColors.WindowText;

                if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                    appData.BackColorDisabled = SystemColors.Control;

                if (!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                    appData.ForeColorDisabled = SystemColors.WindowText;

			    // If the fore color is white, shift it slightly so that it is not
			    // made transparent by the white color key below.
			    //
                Color foreColor = appData.ForeColor;
			    // White is the color key made transparent below, so a pure white fore color would
			    // vanish; nudging red to 254 keeps it visible while looking the same.
			    if ( 255 == foreColor.R
				    && 255 == foreColor.G
				    && 255 == foreColor.B )
			    {
                    appData.ForeColor = Color.FromArgb((int)foreColor.A, 254, 255, 255);
			    }

				// Use ImageAttributes and ColorMap to be able to make the image transparent.
				// 
				System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes( );
				System.Drawing.Imaging.ColorMap map;
				// The active image only remaps black, so it needs one entry; the normal image
				// remaps black plus the 0x78, 0xDC and 0xF0 grey levels, four in all. The array
				// size must match the number of entries filled by ci.
				System.Drawing.Imaging.ColorMap[ ] colorMap = new System.Drawing.Imaging.ColorMap[ useActiveImage ? 1 : 4 ];
				int ci = 0;

				// Set the black color to the fore color.
				//
				map = new System.Drawing.Imaging.ColorMap( );
                // Each OldColor must match the resource image's pixel values exactly; a remapped
                // pixel that no longer matches a level is drawn unchanged.
                map.OldColor = Color.FromArgb(0x00, 0x00, 0x00);
                map.NewColor = appData.ForeColor;
				colorMap[ ci++ ] = map;

                if (!useActiveImage)
                {
                    // Set the 120 level to the color between fore color and back color.
                    //
                    map = new System.Drawing.Imaging.ColorMap();
                    map.OldColor = Color.FromArgb(0x78, 0x78, 0x78);
                    map.NewColor = UltraGridLayout.LightenColor(appData.ForeColor, 120);
                    colorMap[ci++] = map;

                    // Set the 220 level to a lighter color based on the fore color.
                    //
                    map = new System.Drawing.Imaging.ColorMap();
                    map.OldColor = Color.FromArgb(0xDC, 0xDC, 0xDC);
                    map.NewColor = UltraGridLayout.LightenColor(appData.ForeColor, 220);
                    colorMap[ci++] = map;

                    // Set the 240 level to some color between the back color and the white.
                    //
                    map = new System.Drawing.Imaging.ColorMap();
                    map.OldColor = Color.FromArgb(0xF0, 0xF0, 0xF0);
                    map.NewColor = UltraGridLayout.DarkenColor(appData.BackColor, 20);
                    colorMap[ci++] = map;
                }

                // Set the white color to be transparent
				//
                attributes.SetColorKey(Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0xff, 0xff, 0xff));

				attributes.SetRemapTable( colorMap );

				// The source rect uses destRect.Size, which differs from the image size when the
				// image was shrunk above.
				drawParams.DrawImage( image, destRect, new Rectangle( Point.Empty, destRect.Size), attributes );

				attributes.Dispose( );
				attributes = null;
			}
			else
			{
				drawParams.DrawImage(image, destRect, new Rectangle(Point.Empty, image.Size), null);
			}
		}

		/// <summary>
		/// Draws element's back color.
		/// </summary>
		/// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Draws element's image background.
		/// </summary>
		/// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Draws element's focus.
		/// </summary>
		/// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
		protected override void DrawFocus(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Called when the mouse pointer is located over an element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// The border depends on mouse position, so a repaint is needed on enter and on leave
			// to switch between raised and none.
			base.OnMouseEnter();
			// Just invalidate the element for now as it has trivial logic
			//
			this.Invalidate();
		}

		/// <summary>
		/// Called when the mouse pointer leaves an element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();
			// Just invalidate the element for now as it has trivial logic
			//
			this.Invalidate();
		}

		/// <summary>
		/// Called when a mouse button is pressed.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			HeaderBase header = this.Header;

			UltraGridLayout layout = null == header ? null : header.Layout;

			if ( null != layout)
			{
				// call ExitEditModeHelper to see whether we are 
				// able exit edit mode if we are in edit mode
				//
				if ( !layout.ExitEditModeHelper(true,true) )
					return true;
			}

			// Only if the filter button is enabled, perform this action
			//
			if ( this.Enabled )
			{
				if ( header == null )
					return true;

				HeaderUIElement headerUIElement = (HeaderUIElement)this.GetAncestor( typeof(HeaderUIElement) );

				// Holding Shift is passed through to the header's click handling as a flag.
				if ( null != headerUIElement )
					header.OnClickFilterDropDown( headerUIElement, ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift ) );
			}

			// Set captureMouseForElement to null since we are not interested
			// in capturing the mouse
			//
			captureMouseForElement = null;

			// Explicitly invalidate the element
			//
			this.Invalidate();

			// Return true to disable the default handling
			//
			return true;
		}
	}
}
