/*
 * Draws the message that replaces grid rows when there is no data source, no rows, or no visible
 * rows. The parent passes the message kind and the row through the constructor, or through
 * Initialize when it reuses an existing element. PositionChildElements asks InitAppearance for
 * font, color, image and alignment, then chooses the text from the parent's type and the message
 * kind. It lays out one cached ImageAndTextUIElementEx child over this element's whole rectangle.
 * Appearance for NoDataSource is resolved on the layout, and for the other two kinds on the empty
 * message row.
 */
#region Using directives

using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UI element class for displaying empty messages.
	/// </summary>
	public class EmptyMessageUIElement : UIElement
	{
		#region Private Vars

		/// <summary>
		/// Created on first read of ImageAndTextElement and then reused on every layout pass.
		/// </summary>
		private ImageAndTextUIElementEx imageAndTextElement;
		private EmptyMessageType emptyMessageType;
		private UltraGridEmptyMessageRow emptyMessageRow;

		#endregion // Private Vars

		#region EmptyMessageType
		/// <summary>
		/// Message type
		/// </summary>
		public enum EmptyMessageType
		{
			/// <summary>
			/// The message shown when there is no data source.
			/// </summary>
			NoDataSource = 0,
			/// <summary>
			/// The message shown when there is a data source, but no rows.
			/// </summary>
			NoRows = 1,
			/// <summary>
			/// The message shown when there are rows, but none of them is visible.
			/// </summary>
			NoVisibleRows = 2,
		}
		#endregion // EmptyMessageType

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="emptyMessageType">Empty message type</param>
		/// <param name="emptyMessageRow">The empty message row.</param>
		public EmptyMessageUIElement( UIElement parent, 
			EmptyMessageType emptyMessageType, UltraGridEmptyMessageRow emptyMessageRow )
			: base( parent )
		{
			this.Initialize( emptyMessageType, emptyMessageRow );
		}

		#region InitAppearance

		/// <summary>
		/// Initializes appearance.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure.</param>
		/// <param name="requestedProps">The properties to be returned.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridLayout layout = this.Layout;

			// A kind outside the three named values leaves the appearance untouched.
			if (EmptyMessageUIElement.EmptyMessageType.NoDataSource == emptyMessageType)
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(UltraGridLayout), requestedProps);
				context.IsNoDataSourceMessageText = true;					

				// GetRole also writes the resolution order into the context through its out
				// parameter.
				context.Role = StyleUtils.GetRole(layout, StyleUtils.Role.NoDataSoureMessage, out context.ResolutionOrder);

				layout.ResolveAppearance( ref appearance, ref context );					
			} 
			else if ( emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoRows 
				|| emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoVisibleRows )
			{
				// Needs emptyMessageRow to be non-null for these kinds; the row resolves the
				// appearance through its band.
				this.emptyMessageRow.ResolveEmptyMessageRowAppearance(ref appearance, ref requestedProps);
			}
		} 

		#endregion InitAppearance

		/// <summary>
		/// Only stores the two values; the parent sets Rect afterwards, and the child is rebuilt on
		/// the next PositionChildElements.
		/// </summary>
		internal void Initialize( 
			EmptyMessageUIElement.EmptyMessageType emptyMessageType, 
			UltraGridEmptyMessageRow emptyMessageRow )
		{
			this.emptyMessageType = emptyMessageType;
			this.emptyMessageRow = emptyMessageRow;
		}

		#region PositionChildElements
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clearing and then re-adding the cached child keeps it as the only child element.
			this.ChildElements.Clear();

			ImageAndTextUIElementEx noDataSourceMessageElement = this.ImageAndTextElement;

			UltraGridLayout layout = this.Layout;

			AppearanceData appData = new AppearanceData();
			// Only the properties used below are requested, so other appearance values are not
			// resolved.
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor
				| AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign
				| AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

			this.InitAppearance( ref appData, ref flags );

			// WrapText is set to false in the ImageAndTextUIElementEx constructor. 
			// It should be true in a CardView.
			//
			if (this.parentElement is EmptyMessageRowCellAreaUIElement)
			{
				EmptyMessageRowCellAreaUIElement cell = this.parentElement as EmptyMessageRowCellAreaUIElement;				
										
				// Card view is read from the band of the row shown by the parent cell area.
				if (cell.Row.Band.CardView)
					noDataSourceMessageElement.WrapText = true;
			}

			UltraGridBase grid = GridUtils.GetGridFromUIElement( this );
			// With no grid found, the image is resolved without an image list.
			System.Windows.Forms.ImageList imageList = null != grid ? grid.ImageList : null;
			System.Drawing.Image appImage = appData.GetImage( imageList );

			noDataSourceMessageElement.Image = appImage;		
			noDataSourceMessageElement.ImageHAlign = appData.ImageHAlign;
			noDataSourceMessageElement.ImageVAlign = appData.ImageVAlign;
			// Any image keeps its aspect ratio, and text placement stays off so the TextHAlign and
			// TextVAlign set below decide where the text goes.
			noDataSourceMessageElement.MaintainAspectRatio = true;
			noDataSourceMessageElement.UseTextPlacement = false;

			// NoDataSource text is set only when the grid element hosts this element directly, and
			// that text always wraps.
			if ( this.parentElement is UltraGridUIElement 
				&& this.emptyMessageType == EmptyMessageType.NoDataSource )
			{
				noDataSourceMessageElement.Text = layout.NoDataSourceMessageTextResolved;			
				noDataSourceMessageElement.WrapText = true;
			}
			else if ( this.parentElement is EmptyMessageRowCellAreaUIElement )
			{
				EmptyMessageRowCellAreaUIElement cell = this.parentElement as EmptyMessageRowCellAreaUIElement;			

				// There is no NoDataSource case, so that kind inside a cell area keeps whatever
				// Text the cached child already had.
				switch (this.emptyMessageType)
				{
					case EmptyMessageType.NoRows:
						noDataSourceMessageElement.Text = cell.EmptyMessageRow.Band.NoRowsInDataSourceMessageTextResolved;
						break;
					case EmptyMessageType.NoVisibleRows:
						noDataSourceMessageElement.Text = cell.EmptyMessageRow.Band.NoVisibleRowsMessageTextResolved;
						break;
				}
			}

			noDataSourceMessageElement.TextHAlign = appData.TextHAlign;
			noDataSourceMessageElement.TextVAlign = appData.TextVAlign;

			// The child fills this element's full rectangle; any border inset is applied by the
			// parent when it sets this element's Rect.
			noDataSourceMessageElement.Rect = this.Rect;
			

			this.ChildElements.Add((UIElement)noDataSourceMessageElement);
		}

		#endregion // PositionChildElements

		#region ImageAndTextElement
		/// <summary>
		/// Returns the ImageAndTextElement.
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( null == this.imageAndTextElement )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}	
		}
		#endregion ImageAndTextElement

		#region Layout
		internal UltraGridLayout Layout
		{
			get
			{
				// Returns null when no grid can be found from this element's ancestors.
				UltraGridBase grid = GridUtils.GetGridFromUIElement( this );
				if ( null == grid )
					return null;

				return grid.DisplayLayout;
			}
		}
		#endregion // Layout

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> associated with this <see cref="UIElement"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				switch (this.emptyMessageType)
				{
					case EmptyMessageType.NoDataSource:
						return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoDataSoureMessage);
					case EmptyMessageType.NoRows:
						return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoRowsMessage);
					case EmptyMessageType.NoVisibleRows:
						return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoVisibleRowsMessage);
					// Any value other than the three named kinds falls back to the NoDataSource
					// role.
					default:
						return StyleUtils.GetRole(this.Layout, StyleUtils.Role.NoDataSoureMessage);
				}
			}
		}
		#endregion //UIRole
	}
}
