using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for the UltraGridRow's RowSelector image
	/// </summary>
	public class RowSelectorEditTemplateUIElement : ImageAndTextUIElement
	{
		/// <summary>
		/// PADDING and ICON_EXTENT are not used in this class.
		/// </summary>
		internal const int PADDING	= 2;	// gap around the image
		internal const int ICON_EXTENT =  10;
	
		/// <summary>
		/// Initializes a new instance of <see cref="RowSelectorEditTemplateUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/> for the new instance.</param>
		public RowSelectorEditTemplateUIElement( RowSelectorUIElementBase parent ) : base( parent )
		{
		}

		private UltraGridRow Row
		{
			get
			{
				RowSelectorUIElementBase rowSelector = this.parentElement as RowSelectorUIElementBase;

				if (null != rowSelector)
					return rowSelector.Row;

				return null;
			}
		}

		#region DrawImage
		/// <summary>
		/// Draws the element's image
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/></param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			// Added support for animated images
			Image image = drawParams.AppearanceData.GetImage( null );

			if (null != image)
			{
				// Registers the image so animated images keep redrawing this element.
				AnimatedImageManager.AnimateImage(image, this);

				drawParams.DrawImage(drawParams.AppearanceData.GetImage(null), drawParams.Element.Rect, false, null);
			}
		}
		#endregion //DrawImage

		#region InitAppearance
		/// <summary>
		/// Called to initialize the appearance
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/></param>
		/// <param name="requestedProps">The requested properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Default image comes from the band; alignment defaults to middle and center. Each
			// flag is cleared once it is resolved so the base does not override it.
			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) &&
				0 != (int)( requestedProps & AppearancePropFlags.Image ) &&
				null != this.Row)
			{
				appearance.Image = this.Row.Band.RowEditTemplateRowSelectorImageResolved;
				requestedProps ^= AppearancePropFlags.Image;
			}
			
			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) &&
				0 != (int)( requestedProps & AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}
            
			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) &&
				0 != (int)( requestedProps & AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region OnMouseDown
		/// <summary>
		/// Handles the left mouse down for this element.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> associated to the event.</param>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area.</param>
		/// <param name="captureMouseForElement">Returns the element for which to capture the mouse preferrably in a situation where the mouse down also initiates a drag operation.</param>
		/// <returns>True if further processing of the parent element should not occur.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The base handler always runs first; its result is returned unless the edit template
			// opens.
			bool b = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			Keys modifierKeys = Control.ModifierKeys;

			// Only perform the activaton for a "normal" mouse down
			if (e.Button == MouseButtons.Left &&
				0 == ((int)modifierKeys & (int)(Keys.Control | Keys.Shift | Keys.Alt)) )
			{
				UltraGridRow row = this.Row;
				if ( null != row && null != row.RowEditTemplateResolved )
				{
					// The row must become active first; if activation is cancelled, the template
					// is not shown.
					if ( !row.IsActiveRow )
						row.Activate( );

					// If we fail to activate it, we should not show the edit template
					if ( !row.IsActiveRow )
						return b;

					bool success = row.ShowEditTemplate(true, TemplateDisplaySource.RowSelectorImage);

					if (success)
						return true;
				}
			}

			return b;
		}
		#endregion //OnMouseDown

	}
}
