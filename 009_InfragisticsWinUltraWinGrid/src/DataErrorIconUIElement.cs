using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element that displays the data error icon.
	/// </summary>
	public class DataErrorIconUIElement : UIElement
	{
		internal const int DEFAULT_WIDTH = 16;
		internal const int DEFAULT_HEIGHT = 16;
		internal const int PADDING = 2;

		/// <summary>
		/// Appearance data supplied by the owner via InitImageAppData; it provides the image and is
		/// merged into this element's appearance.
		/// </summary>
		private AppearanceData imageAppData;
		private bool hasShownTooltipSinceLastMouseEnter;
		private bool showingTooltip;

		/// <summary>
		/// Initializes the DataErrorIconUIElement class.
		/// </summary>
		public DataErrorIconUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Called when the element needs to initialize the appearance object. 
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			AppearanceData.Merge( ref appData,
								  ref this.imageAppData,
								  ref flags );

			base.InitAppearance( ref appData, ref flags );
		}

        internal void InitImageAppData(ref AppearanceData imageAppData)
        {
            this.imageAppData = imageAppData;
        }
        
		/// <summary>
		/// Retrieves the row from the element's context.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return (UltraGridRow)base.GetContext(typeof(UltraGridRow));
			}
		}

		/// <summary>
		/// Retrieves the column from the element's context.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return (UltraGridColumn)base.GetContext(typeof(UltraGridColumn));
			}
		}

		/// <summary>
		/// An element without a column context belongs to a row selector, not a cell.
		/// </summary>
		private bool IsOverCell { get { return null != this.Column; } }
		private bool IsOverRowSelector { get { return !this.IsOverCell; } }

		/// <summary>
		/// Raised when the mouse enters the element. 
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.hasShownTooltipSinceLastMouseEnter = false;
			base.OnMouseEnter();
		}

		/// <summary>
		/// Raised when the mouse hovers over the element.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraGridRow row = this.Row;

			// The tooltip is shown at most once per mouse entry, which avoids re-showing it on
			// each hover.
			if (!this.hasShownTooltipSinceLastMouseEnter && 
				null != row)
			{
				UltraGridColumn column = this.Column;

				string toolTipText = row.GetDataError(column);
				bool cancelTooltip = false;

				UltraGridBase grid = row.Layout.Grid;
				if (grid is UltraGrid)
				{
					BeforeDisplayDataErrorTooltipEventArgs e = new BeforeDisplayDataErrorTooltipEventArgs(row, column, row.GetDataErrorInfo(), toolTipText);
					((UltraGrid) grid).FireEvent(GridEventIds.BeforeDisplayDataErrorTooltip, e);
					// Handlers of BeforeDisplayDataErrorTooltip may replace the text or cancel;
					// only UltraGrid raises the event.
					toolTipText = e.TooltipText;
					cancelTooltip = e.Cancel;
				}

				// Null or empty text shows nothing.
				if (!cancelTooltip && null != toolTipText && toolTipText.Length > 0)
				{
					ToolTip tooltipTool = grid != null ? grid.TooltipTool : null;
					
					if ( null != tooltipTool )
					{
						tooltipTool.ToolTipText = toolTipText;
						tooltipTool.Show();

						this.showingTooltip = true;
						this.hasShownTooltipSinceLastMouseEnter = true;
					}
				}
			}
		}

		/// <summary>
		/// Raised when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if (this.showingTooltip)
			{
				UltraGridBase grid = this.Row.Layout.Grid;
				ToolTip tooltipTool = grid != null ? grid.TooltipTool : null;
				
				if ( null != tooltipTool )
					tooltipTool.Hide();
				
				this.showingTooltip = false;
			}

			base.OnMouseLeave();
		}

		/// <summary>
		/// Indicates whether this element can handle a MouseHover.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Draws the background color of the element. 
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Backgrounds are drawn only in cells with full editor display; in row selectors and
			// other cell styles the parent background shows through.
			if (this.IsOverCell)
			{
				CellDisplayStyle cellDisplayStyle = this.Column.GetCellDisplayStyleResolved(this.Row);

				if (CellDisplayStyle.FullEditorDisplay == cellDisplayStyle)
					base.DrawBackColor(ref drawParams);
			}
		}

		/// <summary>
		/// Draws the background of the element. 
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (this.IsOverCell)
			{
				CellDisplayStyle cellDisplayStyle = this.Column.GetCellDisplayStyleResolved(this.Row);

				if (CellDisplayStyle.FullEditorDisplay == cellDisplayStyle)
					base.DrawImageBackground(ref drawParams);
			}
		}

		/// <summary>
		/// Called to position any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Initialize the element
			ImageUIElement imageElement 
				= (ImageUIElement)ExtractExistingElement( childElementsCollection, typeof(ImageUIElement), true);

			UltraGridBase grid = this.Row.Layout.Grid;

			Image image = this.imageAppData.GetImage( grid != null ? grid.ImageList : null );


			if ( null == imageElement )
			{
				imageElement = new ImageUIElement( this, image );
			}
			else
			{
				if (imageElement.Image != image)
					imageElement.Image = image;
			}

			System.Drawing.Rectangle bounds = this.RectInsideBorders;
			// Leaves a 2-pixel margin on each side; a 16x16 area gives a 12x12 image rectangle.
			bounds.Inflate( -DataErrorIconUIElement.PADDING, -DataErrorIconUIElement.PADDING );
			imageElement.Rect = bounds;

			imageElement.MaintainAspectRatio = true;
			// Images are scaled down only when larger than the area; smaller ones keep their size.
			imageElement.Scaled = (image != null && (image.Width > bounds.Width || image.Height > bounds.Height));  
			
			// clear child elements
			((UIElementsCollection)this.ChildElements).Clear();

			// return the child element
			this.ChildElements.Add( imageElement );
		}
	}
}
