/*
 * Draws a navigation tool separator as two one-pixel vertical lines, one dark and one light, at
 * the left edge of its rectangle. Each colour comes from a cached style custom property, falling
 * back to the toolbars manager's MSColors. Back colour and image background are overridden to draw
 * nothing, so only the lines appear.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Resources = Infragistics.Win.UltraWinToolbars.Resources;
using ResourcesString = Infragistics.Win.UltraWinToolbars.Resources;




namespace Infragistics.Win.UltraWinToolbars
{
	public class NavigationToolSeparatorUIElement : UIElement
	{
		public NavigationToolSeparatorUIElement(NavigationButtonAreaUIElement parent) : base( parent )
		{
		}

		/// <summary>
		/// Resolves through the control element's UltraControl, so this is null when the hosting
		/// control is not an UltraToolbarsManager.
		/// </summary>
		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraToolbarsManager;
			}
		}
		
		private Color SeparatorColor
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager == null )
					return SystemColors.ControlDark;

				// A Color.Empty result means the style leaves this colour unset.
				Color color = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.NavigationToolSeparatorColor, Color.Empty, Color.Empty, Color.Empty );

				if (!color.IsEmpty)
					return color;

				return manager.MSColors.TaskPaneNavigationToolSeparatorDark;
			}
		}

		private Color SeparatorColor2
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if ( manager == null )
					return SystemColors.ControlDark;

				Color color = (Color)StyleUtils.GetCachedPropertyVal( manager, StyleUtils.CustomProperty.NavigationToolSeparatorColor2, Color.Empty, Color.Empty, Color.Empty );

				if ( !color.IsEmpty )
					return color;

				return manager.MSColors.TaskPaneNavigationToolSeparatorLight;
			}
		}

		/// <summary>
		/// Draws the tool's backcolor.
		/// </summary>
		/// <param name="drawParams">Parameters for the drawing operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{				
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle bounds = this.Rect;
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null || manager.MSColors == null )
				return;
	
			// With Rect X=5, Top=0, Bottom=20, the dark line runs at x=5 from y=2 to y=16. The
			// light line runs at x=6 from y=3 to y=17, offset one pixel right and down.
			Pen pen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.Solid, this.SeparatorColor );
			drawParams.Graphics.DrawLine( pen, bounds.X, bounds.Top + 2, bounds.X, bounds.Bottom - 4 );

			Pen pen2 = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.Solid, this.SeparatorColor2 );
			drawParams.Graphics.DrawLine( pen2, bounds.X + 1, bounds.Top + 3, bounds.X + 1, bounds.Bottom - 3 );			
		}
		
		/// <summary>
		/// Left empty so no image is painted behind the separator lines.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{	
		}
	}
}
