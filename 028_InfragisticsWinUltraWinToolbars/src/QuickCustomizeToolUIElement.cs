using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement that represents the quick customize tool at the end of a toolbar: it drops down
	/// the add/remove buttons menu and, when the toolbar's tools don't all fit, the tools that were bumped.
	/// </summary>
	public class QuickCustomizeToolUIElement : SpecialPopupToolUIElement
	{
		private UltraToolbarBase toolbar;

		internal QuickCustomizeToolUIElement( UIElement parent, UltraToolbarBase toolbar )
			: base( parent, toolbar.QuickCustomizeTool )
		{
			this.toolbar = toolbar;
		}

		#region InitializeElement

		internal void InitializeElement( UltraToolbarBase toolbar )
		{
			this.toolbar = toolbar;
			this.Initialize( toolbar.QuickCustomizeTool );
		}

		#endregion //InitializeElement

		#region Toolbar

		internal UltraToolbarBase Toolbar
		{
			get { return this.toolbar; }
		}

		#endregion //Toolbar

		#region DrawImage

		/// <summary>
		/// Draws the glyph of the tool: the bumped glyph when tools of the toolbar are hidden.
		/// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null != manager && null != this.toolbar )
			{
				Image image = this.toolbar.ToolsHaveBeenBumped
					? manager.GetQuickCustomizeBumped2003Bitmap( this.toolbar )
					: manager.GetQuickCustomize2003Bitmap( this.toolbar );

				if ( null != image )
				{
					using ( ImageAttributes imageAttributes = new ImageAttributes() )
					{
						// The glyph is drawn in black and takes the resolved fore color.
						ColorMap[] colorMap = new ColorMap[1];
						colorMap[ 0 ] = new ColorMap();
						colorMap[ 0 ].OldColor = Color.Black;
						colorMap[ 0 ].NewColor = drawParams.AppearanceData.ForeColor;
						imageAttributes.SetRemapTable( colorMap );

						Rectangle rect = this.RectInsideBorders;
						Size imageSize = image.Size;
						Rectangle imageRect = new Rectangle( rect.X + ( rect.Width - imageSize.Width ) / 2,
							rect.Y + ( rect.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height );

						drawParams.DrawImage( image, imageRect, true, imageAttributes );
					}
				}
			}

			base.DrawImage( ref drawParams );
		}

		#endregion //DrawImage
	}
}
