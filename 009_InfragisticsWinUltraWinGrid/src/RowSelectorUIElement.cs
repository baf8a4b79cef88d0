using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using static Infragistics.Shared.Resources;
using Infragistics.Win.AppStyling;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowSelectorUIElement Class

	/// <summary>
	/// The <see cref="UIElement"/> for a Row Selector.
	/// </summary>
	public class RowSelectorUIElement : RowSelectorUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="RowSelectorUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		internal RowSelectorUIElement( UIElement parent ) : base( parent )
		{
        
		}
		#endregion // Constructor

		#region Row

		/// <summary>
		/// Returns the row associated with this element
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return base.Row;
			}
		}

		#endregion // Row

		#region DrawImage

		/// <summary>
		/// Draws the image which is printed on the Row Selector.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams parameter.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			// An image set through the appearance takes precedence over the built-in row state
			// icons.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance(ref appData, ref flags);

			// We can resolve a custom image using the appearance for this element.
			if (appData.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				Image image = appData.GetImage(this.Row.Layout.Grid.ImageList);

				if (DrawUserSpecifiedImage(ref drawParams, image, appData))
					return;
			}

			UltraGridRow row = this.Row;
			UltraGridLayout layout = row.Layout;
			UltraGrid grid = layout.Grid as UltraGrid;
			// Row state icons are not drawn when printing, exporting or when the grid is disabled.
			if ( null == grid || layout.IsPrintLayout || layout.IsExportLayout )
				return;

			if ( false == grid.Enabled )
				return;

			Icon icon = null;
			bool isActiveRow = row.IsActiveRowInternal;

			RowSelectorImageInfo.RowState rowState = RowSelectorImageInfo.RowState.Default;
			Image customImage = null;
			bool colorize = true;

			// A template add row shows only the add new icon, whatever its other flags are.
			if ( row.IsTemplateAddRow )
			{
				rowState = RowSelectorImageInfo.RowState.AddNewRow;
			}
			else
			{
				if ( row.DataChanged )
					rowState |= RowSelectorImageInfo.RowState.DataChanged;

				if ( row.IsActiveRow )
					rowState |= RowSelectorImageInfo.RowState.Active;

				if ( row.IsAddRow )
					rowState |= RowSelectorImageInfo.RowState.AddNewRow;
			}

			// Combinations not listed here, such as Default, leave both images null, and nothing
			// is drawn.
			switch ( rowState )
			{
				case RowSelectorImageInfo.RowState.Active:
				case RowSelectorImageInfo.RowState.ActiveAndAddNew:
					if ( layout.HasRowSelectorImages )
					{
						customImage = layout.RowSelectorImages.ActiveRowImageResolved;
						colorize = layout.RowSelectorImages.ShouldColorizeActiveRowImage;
					}
					else
						icon = grid.ActiveRowIcon;
					break;
				case RowSelectorImageInfo.RowState.AddNewRow:
				case RowSelectorImageInfo.RowState.DataChanged | RowSelectorImageInfo.RowState.AddNewRow:
					if ( layout.HasRowSelectorImages )
					{
						customImage = layout.RowSelectorImages.AddNewRowImageResolved;
						colorize = layout.RowSelectorImages.ShouldColorizeAddNewRowImage;
					}
					else
						icon = grid.RowAddedIcon;
					break;
				case RowSelectorImageInfo.RowState.DataChanged:
					if ( layout.HasRowSelectorImages )
					{
						customImage = layout.RowSelectorImages.DataChangedImageResolved;
						colorize = layout.RowSelectorImages.ShouldColorizeDataChangedImage;
					}
					else
						icon = grid.RowModifiedIcon;
					break;
				case RowSelectorImageInfo.RowState.Active | RowSelectorImageInfo.RowState.DataChanged | RowSelectorImageInfo.RowState.AddNewRow:
					if ( layout.HasRowSelectorImages )
					{
						customImage = layout.RowSelectorImages.ActiveAndAddNewRowImageResolved;
						colorize = layout.RowSelectorImages.ShouldColorizeActiveAndAddNewRowImage;
					}
					else
						icon = grid.ActiveRowAddedIcon;
					break;
				case RowSelectorImageInfo.RowState.ActiveAndDataChanged:
					if ( layout.HasRowSelectorImages )
					{
						customImage = layout.RowSelectorImages.ActiveAndDataChangedImageResolved;
						colorize = layout.RowSelectorImages.ShouldColorizeActiveAndDataChangedImage;
					}
					else
						icon = grid.ActiveRowModifiedIcon;
					break;
			}
			
			// When colorizing is off, the custom image is drawn as is; a null image draws nothing.
			if ( false == colorize )
			{
				this.DrawUserSpecifiedImage( ref drawParams, customImage, appData );
				return;
			}

			Bitmap drawImage = null;

			// Colorized images are recolored with the foreground color and cached by the grid.
			if ( null != customImage )
				drawImage = grid.GetCachedBitmapFromIcon( customImage, drawParams.AppearanceData.ForeColor );
			else if ( null != icon )
				drawImage = grid.GetCachedBitmapFromIcon( icon, drawParams.AppearanceData.ForeColor );
			else
				return;

			// Use the rectangle calculated in PositionChildElements. Image dimensions don't
			// dicatate the drawing area.
			//
			Size imageSize = drawImage.Size;

			// The image keeps its own size and is aligned inside the rect from
			// PositionChildElements. In right to left layouts the result is mirrored.
			Rectangle imageRect = this.rowIndicatorIconRect;
			Rectangle imageBounds = new Rectangle( Point.Empty, imageSize );
			DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageBounds, imageRect );
			DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageBounds, imageRect );

            drawParams.MirrorRectIfNeeded(ref imageBounds, true);

			drawParams.DrawImage( drawImage, imageBounds, new Rectangle( Point.Empty, imageSize ), null );
		}

		/// <summary>
		/// Helper method called in DrawImage to check if the appropriate data error indicator/row selector/or whatever image/icon is set by the user. The default is 
		/// the data error icon. If an image is found then returns true after drawing the image.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams parameter.</param>
		/// <param name="image">The image.</param>
		/// <param name="appData">The relevant appearance. That is an appearance with the appropriate image property set.</param>
		/// <returns>True if image was drawn, false otherwise.</returns>
		private bool DrawUserSpecifiedImage( ref UIElementDrawParams drawParams, Image image, AppearanceData appData ) 
		{
			if ( null == image )
				return false;

			Rectangle drawImageRect = this.rowIndicatorIconRect;
			Size imageSize = image.Size;
			Rectangle scaledImage = Rectangle.Empty;

			// If the image size is smaller than the draw image rect, just draw it without any scaling.
			//
			if ( imageSize.Width < drawImageRect.Width && imageSize.Height < drawImageRect.Height )
			{
				scaledImage = new Rectangle ( drawImageRect.Location, imageSize );
			}
			else
			{
				// Otherwise, scale the image according to the amount of space available.
				//
				double scalingWidth = (double) drawImageRect.Width / (double)imageSize.Width;
				double scalingHeight = (double) drawImageRect.Height / (double)imageSize.Height;

				double scalingFactor = Math.Min( scalingWidth, scalingHeight );

				scaledImage = new Rectangle( drawImageRect.X,
					drawImageRect.Y,
					(int)( scalingFactor * imageSize.Width ),
					(int)( scalingFactor * imageSize.Height ) );
			}

			// preserve the custom alignments if they're set
			if ( appData.ImageHAlign == HAlign.Right )
			{
				scaledImage.X = drawImageRect.Right - scaledImage.Width;
			}
			else if ( appData.ImageHAlign != HAlign.Left )
			{
				scaledImage.X += ( drawImageRect.Width - scaledImage.Width ) / 2;
			}

			if ( appData.ImageVAlign == VAlign.Bottom )
			{
				scaledImage.Y = drawImageRect.Bottom - scaledImage.Height;
			}
			else if ( appData.ImageVAlign != VAlign.Top )
			{
				scaledImage.Y += ( drawImageRect.Height - scaledImage.Height ) / 2;
			}

			drawParams.DrawImage( image, scaledImage, new Rectangle( new Point( 0, 0 ), imageSize ), null );

			return true;
		}

		#endregion // DrawImage
	}
	#endregion // RowSelectorUIElement Class
}
