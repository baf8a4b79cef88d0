using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;




using static Infragistics.Win.DrawCache;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for drawing the vertical separator between the tools in a RibbonGroup.
    /// </summary>
	public class RibbonToolSeparatorUIElement : UIElement
	{
		#region Constructor

		internal RibbonToolSeparatorUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region GetSeparatorColors

		/// <summary>
		/// Without an UltraToolbarsManager the system colors are used. Otherwise the style colors
		/// are only the fallback passed to GetCachedPropertyVal, so custom ribbon separator colors
		/// win.
		/// </summary>
		private static void GetSeparatorColors( ControlUIElementBase controlElement, 
			out Color color1, out Color color2 )
		{
			UltraToolbarsManager tbMgr = null != controlElement ? 
				controlElement.UltraControl as UltraToolbarsManager : null;

			if ( null == tbMgr )
			{
				color1 = SystemColors.ControlDark;
				color2 = SystemColors.ControlLightLight;
				return;
			}

			Color defColor1, defColor2;
			switch ( tbMgr.StyleResolved )
			{
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.Office2007:
					defColor1 = tbMgr.MSColors.SeparatorDark;
					defColor2 = tbMgr.MSColors.SeparatorLight;
					break;
				case ToolbarStyle.Office2000:
				default:
					defColor1 = SystemColors.ControlDark;
					defColor2 = SystemColors.ControlLightLight;
					break;
			}

			color1 = (Color)StyleUtils.GetCachedPropertyVal( tbMgr,
				StyleUtils.CustomProperty.RibbonToolSeparatorColor,
				Color.Empty, Color.Empty, defColor1 );

			color2 = (Color)StyleUtils.GetCachedPropertyVal( tbMgr,
				StyleUtils.CustomProperty.RibbonToolSeparatorColor2,
				Color.Empty, Color.Empty, defColor2 );
		}

		#endregion // GetSeparatorColors
		
		#region DrawBackColor

		/// <summary>
		/// Called during the draw operation to draw the element's background color
		/// </summary>
		/// <param name="drawParams">An object containing the draw parameters used during drawing. Contains properties which describe the clipping region, 
		/// drawing surface and colors used when drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing to draw.
			//
		}

		#endregion DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Called during the draw operation to draw the element's borders
		/// </summary>
		/// <param name="drawParams">An object containing the draw parameters used during drawing. Contains properties which describe the clipping region, 
		/// drawing surface and colors used when drawing</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle bounds = this.Rect;

			Point startPoint = Point.Empty;
			Point endPoint = Point.Empty;

			// Two 1-pixel lines, dark then light, on the columns just left of centre and at
			// centre, inset 4 pixels from top and bottom. With Top 0, Height 40 and Width 6: X 2
			// and 3, Y from 4 to 36.
			startPoint.X = bounds.Left + bounds.Width / 2 - 1;
			startPoint.Y = bounds.Top + 4;

			endPoint.X = startPoint.X;
			endPoint.Y = bounds.Bottom - 4;

			Color color1, color2;
			GetSeparatorColors( drawParams.ControlElement, out color1, out color2 );

			Pen pen = drawParams.GetPen( PenType.Solid, color1 );
			// The second pen takes a pen type of its own, as the draw cache keeps one pen per type.
			Pen pen2 = drawParams.GetPen( PenType.Solid2, color2 );

			drawParams.Graphics.DrawLine( pen, startPoint, endPoint );

			startPoint.X++;
			endPoint.X++;
			drawParams.Graphics.DrawLine( pen2, startPoint, endPoint );
		}

		#endregion DrawBorders

		#region DrawImageBackground

		/// <summary>
		/// Called during the draw operation to draw the image background
		/// </summary>
		/// <param name="drawParams">An object containing the draw parameters used during drawing. Contains properties which describe the clipping region, 
		/// drawing surface and colors used when drawing</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Nothing to draw.
			//
		}

		#endregion DrawImageBackground
	}
}
