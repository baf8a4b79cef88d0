using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowSelectorHeaderUIElement Class

	/// <summary>
	/// Summary description for RowSelectorHeaderUIElement.
	/// </summary>
	public class RowSelectorHeaderUIElement : HeaderUIElementBase
	{

	
		/// <summary>
		/// Initializes a new instance of <see cref="RowSelectorHeaderUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		public RowSelectorHeaderUIElement( UIElement parent ) : base( parent, false, false )
		{
		}	
        
		#region InitAppearance
		/// <summary>
		/// Initializes the struct with the display properties for the element.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> struct that should be initialized.</param>
		/// <param name="requestedProps">Identifies the requested <see cref="AppearanceData"/> properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridBand band = this.Band;

			// The first pass resolves before the header style; the second pass after it lets the
			// remaining values override.
			band.ResolveRowSelectorHeaderAppearance( ref appearance, ref requestedProps, true, false );

			base.InitAppearance( ref appearance, ref requestedProps );

			// do another lookup now that the normal values for the appearance
			// (by Head\Role states should have been) have been applied. The
			// flag will be properly reset before this call
			band.ResolveRowSelectorHeaderAppearance( ref appearance, 
				ref requestedProps, true, true );
		}
		#endregion // InitAppearance

		#region BorderStyle
		/// <summary>
		/// Returns the current border style for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{ 
			get 
			{ 
				// A header filled by the column chooser button draws no border and uses the
				// standard style, so only the button shows.
				if ( this.cachedHasColumnChooserButton )
					return UIElementBorderStyle.None;

				return this.Band.BorderStyleHeaderResolved; 
			} 
		}
		#endregion // BorderStyle

		#region BorderSides
		/// <summary>
		/// Returns the boder3dside enumeration indicating what sides to draw.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}
		#endregion // BorderSides

		#region RequiresSeparator

		/// <summary>
		/// Indicates whether the element should draw a double separator line when it paints.
		/// </summary>
		protected override bool RequiresSeparator
		{
			get
			{
				return true;
			}
		}
		#endregion // RequiresSeparator

		#region RowsCollection

		/// <summary>
		/// Returns the RowsCollection associated with this element
		/// </summary>
		public RowsCollection RowsCollection
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}
		#endregion // RowsCollection

		#region Band
		/// <summary>
		/// Returns the band associated with this element
		/// </summary>
		internal UltraGridBand Band
		{
			get
			{
				return (UltraGridBand)this.GetContext( typeof( UltraGridBand ), true );
			}
		}
		#endregion // Band

		#region HeaderStyle
		/// <summary>
		/// Retrieves the resolved <see cref="HeaderStyle"/>
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
				if ( this.cachedHasColumnChooserButton )
					return HeaderStyle.Standard;

				return this.Band.HeaderStyleResolved;
			}
		}

		#endregion // HeaderStyle

		// When the column chooser button fills the whole header, the header itself is drawn
		// with a plain style so the button is the only visible part.
		// 
		#region Band_HasColumnChooserButton

		private bool cachedHasColumnChooserButton = false;

		#endregion // Band_HasColumnChooserButton

		#region PositionChildElements

		/// <summary>
		/// Repositions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGridBand band = this.Band;

			// The existing button is kept for reuse before the children are cleared.
			ColumnChooserButtonUIElement columnChooserButtonElement = 
				(ColumnChooserButtonUIElement)ExtractExistingElement( this.childElementsCollection, 
				typeof( ColumnChooserButtonUIElement ), true );

			if ( null != this.childElementsCollection )
			{
				this.childElementsCollection.Clear();
			}

			// Reset on every layout pass; BorderStyle and HeaderStyle read it.
			this.cachedHasColumnChooserButton = false;

			if (null != band)
			{
                RowSelectorHeaderStyle rowSelectorHeaderStyle = band.RowSelectorHeaderStyleResolved;
                if (RowSelectorHeaderStyle.ColumnChooserWithSortIndicators == rowSelectorHeaderStyle ||
                    RowSelectorHeaderStyle.ColumnChooserOnly == rowSelectorHeaderStyle)
				{
					// True only for ColumnChooserWithSortIndicators, where the button fills the
					// whole header.
					this.cachedHasColumnChooserButton = RowSelectorHeaderStyle.ColumnChooserWithSortIndicators == band.RowSelectorHeaderStyleResolved;

					if ( columnChooserButtonElement == null )
						columnChooserButtonElement = new ColumnChooserButtonUIElement( this );

					AppearancePropFlags flags11 = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
					AppearanceData appData = new AppearanceData();
					band.ResolveRowSelectorHeaderAppearance( ref appData, 
						ref flags11, 
						false, false );

					// Calculate the rectangle within the header for the image.
					//
					Rectangle rect = this.RectInsideBorders;
					Rectangle imageRect;
					
					// Constrain the button to be of ColumnSelector's size, and positioned appropriately.
					//
                    if (RowSelectorHeaderStyle.ColumnChooserOnly == rowSelectorHeaderStyle)
					{
						Rectangle croppedRect = rect;

						if ( appData.ImageHAlign == HAlign.Default )
						{
							// With default alignment the button area is cut down to the row
							// selector width, at least 18, and placed on the right edge of the
							// header.
							croppedRect.Width = Math.Min( croppedRect.Width, Math.Max( band.RowSelectorExtent, 18 ) );
							croppedRect.X += rect.Width - croppedRect.Width;
							appData.ImageHAlign = HAlign.Center;
						}

						if ( appData.ImageVAlign == VAlign.Default )
							appData.ImageVAlign = VAlign.Middle;
                
						imageRect = croppedRect;

						// The button itself is always 18x18 and aligned within that area.
						imageRect.Width = 18;
						imageRect.Height = 18;

						DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageRect, croppedRect );
						DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageRect, croppedRect );
					}
					else // the button fills the whole header
						imageRect = rect;

					columnChooserButtonElement.Rect = imageRect;
						
					this.ChildElements.Add( columnChooserButtonElement );
				}
			}
		}


		#endregion // PositionChildElements

        #region UIRole

        /// <summary>
        /// Gets the UIRole assigned to the element.
        /// </summary>
        public override UIRole UIRole
        {
            get { return StyleUtils.GetRole( this.Band, StyleUtils.Role.RowSelectorHeader ); }
        } 
        #endregion //UIRole


    }
	#endregion // RowSelectorHeaderUIElement Class

}
