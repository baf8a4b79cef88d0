using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using static Infragistics.Win.DrawCache;








namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement to draw a tool separator.
    /// </summary>
    public class ToolSeparatorUIElement : UIElement
	{
		/// <summary>
		/// Both fields are set only by Initialize; before that the separator is horizontal with the
		/// default style.
		/// </summary>
		private bool vertical;
		private ToolbarStyle style;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolSeparatorUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		public ToolSeparatorUIElement( UIElement parentElement ) : base( parentElement )
		{
		}

		#region DrawBackColor
		/// <summary>
		/// Called during the draw operation to draw the background color of the element
		/// </summary>
		/// <param name="drawParams">An object containing the draw parameters used during drawing. Contains properties which describe the clipping region, 
		/// drawing surface and colors used when drawing</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing to draw.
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
			System.Drawing.Rectangle bounds = this.Rect;

			System.Drawing.Point startPoint = System.Drawing.Point.Empty;
			System.Drawing.Point endPoint   = System.Drawing.Point.Empty;

			// Styles that draw a shorter separator inset by a quarter of its length, instead of
			// spanning the bounds less 1 pixel at each end.
			bool isExplorerBar = this.Style == ToolbarStyle.Office2003 || 
				this.style == ToolbarStyle.Office2007 || 
				this.Style == ToolbarStyle.ScenicRibbon ||
				this.Style == ToolbarStyle.Office2010 || 
				this.Style == ToolbarStyle.Office2013 ||
				this.Style == ToolbarStyle.VisualStudio2005 ;

			if ( this.vertical )
			{
				if ( isExplorerBar )
				{
					if( this.Style == ToolbarStyle.Office2003 || 
						this.Style == ToolbarStyle.ScenicRibbon ||
						this.Style == ToolbarStyle.Office2007 || 
						this.Style == ToolbarStyle.Office2013 || 
						this.Style == ToolbarStyle.Office2010 )
					{
						// Runs from a quarter to three quarters of the height, on the column just
						// left of centre. With Top 0, Height 20 and Width 6: X 2, Y from 4 to 14.
						startPoint.X = bounds.Left + bounds.Width / 2 - 1;
						startPoint.Y = bounds.Top  + bounds.Height / 4 - 1;

						endPoint.X = startPoint.X;
						endPoint.Y = bounds.Bottom - bounds.Height / 4 - 2;
					}
					else
					{
						startPoint.X = bounds.Left + bounds.Width / 2 - 1;
						startPoint.Y = bounds.Top  + bounds.Height / 4;

						endPoint.X = startPoint.X;
						endPoint.Y = bounds.Bottom - bounds.Height / 4 + 1;
					}                    
				}
				else
				{
					// Other styles span nearly the full height: with Top 0 and Bottom 20, Y from 1
					// to 19.
					startPoint.X = bounds.Left + bounds.Width / 2 - 1;
					startPoint.Y = bounds.Top  + 1;

					endPoint.X = startPoint.X;
					endPoint.Y = bounds.Bottom - 1;
				}
			}
			else
			{
				if ( isExplorerBar )
				{
					// Office2003 runs 2 pixels shorter than the other inset styles: with Left 0
					// and Width 20, X from 6 to 14, against 4 to 16 for the rest.
					if (this.Style == ToolbarStyle.Office2003)
					{
						startPoint.Y = bounds.Top + bounds.Height / 2 - 1;
						startPoint.X = bounds.Left + bounds.Width / 4 + 1;


						endPoint.X = bounds.Right - bounds.Width / 4 - 1;
						endPoint.Y = startPoint.Y;
					}
					else
					{
						startPoint.Y = bounds.Top + bounds.Height / 2 - 1;
						startPoint.X = bounds.Left + bounds.Width / 4 - 1;


						endPoint.X = bounds.Right - bounds.Width / 4 + 1;
						endPoint.Y = startPoint.Y;
					}
				}
				else
				{
					startPoint.X = bounds.Left + 1;
					startPoint.Y = bounds.Top + bounds.Height / 2 - 1;
					
					endPoint.X = bounds.Right - 1;
					endPoint.Y = startPoint.Y;
				}
			}

			// The paired styles draw the dark line, then the light one just beside it: Office2000
			// moves it along one axis, the others also move it diagonally by one pixel.
			if ( this.Style == ToolbarStyle.Office2000 ||
				this.Style == ToolbarStyle.Office2003 ||
				this.Style == ToolbarStyle.Office2007 ||
                this.Style == ToolbarStyle.ScenicRibbon ||
				this.Style == ToolbarStyle.Office2010 ||
				this.Style == ToolbarStyle.Office2013 )
			{
				// These pens are made here and released by the using block, whereas the pens from
				// drawParams.GetPen are not disposed in this method.
				using ( System.Drawing.Pen pen = Utilities.CreatePen (this.SeparatorColor ),
						penWhite = Utilities.CreatePen (this.SeparatorColor2 ) )
				{
					drawParams.Graphics.DrawLine( pen, startPoint, endPoint );

					if ( this.vertical )
					{
						if ( this.Style == ToolbarStyle.Office2000 )
						{
							startPoint.X ++;
							endPoint.X ++;
						}
						else
						{
							startPoint.X++;
							startPoint.Y++;
							endPoint.X++;
							endPoint.Y++;
						}
					}
					else
					{
						if ( this.Style == ToolbarStyle.Office2000 )
						{
							startPoint.Y ++;
							endPoint.Y ++;
						}
						else
						{
							startPoint.X++;
							startPoint.Y++;
							endPoint.X++;
							endPoint.Y++;
						}
					}
					drawParams.Graphics.DrawLine( penWhite, startPoint, endPoint );
				}
			}
			else if ( this.Style == ToolbarStyle.WindowsVista )
			{
				System.Drawing.Pen pen = drawParams.GetPen( PenType.Solid, this.SeparatorColor2 );

				drawParams.Graphics.DrawLine( pen, startPoint, endPoint );

				// The Vista style draws the light line, then the dark line one pixel to its left.
				startPoint.X -= 1; endPoint.X -= 1;

				using ( System.Drawing.Pen pen2 = new System.Drawing.Pen( this.SeparatorColor ) )
				{
					drawParams.Graphics.DrawLine( pen2, startPoint, endPoint );
				}
			}
			else
			{
				System.Drawing.Pen pen = drawParams.GetPen( PenType.Solid, this.SeparatorColor );

				drawParams.Graphics.DrawLine( pen, startPoint, endPoint );				

			}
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
		}

		#endregion DrawImageBackground

		#region Style
		internal ToolbarStyle Style
		{
			get
			{ 
				return this.style; 
			}
		}
		#endregion Style

		#region ToolbarsManager

		/// <summary>
		/// Found through the ToolbarUIElement ancestor; null while the element is not under a
		/// toolbar.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				ToolbarUIElement toolbarElement = 
					this.GetAncestor( typeof( ToolbarUIElement ) ) as ToolbarUIElement;

				return null != toolbarElement ?
					toolbarElement.ToolbarsManager :
					null;
			}
		}

		#endregion ToolbarsManager

		#region Vertical

		/// <summary>
		/// Returns true if the tool separator is vertical, false if it is horizontal.
		/// </summary>
		public bool Vertical { get { return this.vertical; } }
		#endregion Vertical

		#region SeparatorColor
		/// <summary>
		/// A ToolSeparatorColor set on the manager's style wins; otherwise the color comes from the
		/// toolbar style. Without a manager SystemColors.ControlDark is used.
		/// </summary>
		private System.Drawing.Color SeparatorColor
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null == mgr )
				    return SystemColors.ControlDark;

				System.Drawing.Color color = (System.Drawing.Color)StyleUtils.GetCachedPropertyVal( mgr, StyleUtils.CustomProperty.ToolSeparatorColor, Color.Empty, Color.Empty, Color.Empty );

				if ( ! color.IsEmpty )
					return color;

				switch ( this.Style )
				{
					case ToolbarStyle.Office2003: 
					case ToolbarStyle.VisualStudio2005: 
					case ToolbarStyle.Office2007:
					case ToolbarStyle.WindowsVista:
                    case ToolbarStyle.ScenicRibbon:
						return mgr.MSColors.SeparatorDark;
					case ToolbarStyle.Office2010:
						return ((MicrosoftColorTable)Office2010ColorTable.Colors).SeparatorDark;
					case ToolbarStyle.Office2013:
						return ((MicrosoftColorTable)Office2013ColorTable.Colors).SeparatorDark;
					default:
						return System.Drawing.SystemColors.ControlDark;
				}
			}
		}
		#endregion SeparatorColor

		#region SeparatorColor2
		/// <summary>
		/// Light color for the second line, chosen like SeparatorColor. VisualStudio2005 and
		/// OfficeXP use a dark color here as well.
		/// </summary>
		private System.Drawing.Color SeparatorColor2
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null == mgr )
				    return SystemColors.ControlLightLight;

				System.Drawing.Color color = (System.Drawing.Color)StyleUtils.GetCachedPropertyVal( mgr, StyleUtils.CustomProperty.ToolSeparatorColor2, Color.Empty, Color.Empty, Color.Empty );

				if ( ! color.IsEmpty )
					return color;

				switch ( this.Style )
				{
					case ToolbarStyle.Office2003: 
					case ToolbarStyle.Office2007: 
					case ToolbarStyle.WindowsVista:
                    case ToolbarStyle.ScenicRibbon:
						return mgr.MSColors.SeparatorLight;
					case ToolbarStyle.VisualStudio2005:
						return mgr.MSColors.SeparatorDark;
					case ToolbarStyle.Office2010:
						return ((MicrosoftColorTable)Office2010ColorTable.Colors).SeparatorLight;
					case ToolbarStyle.Office2013:
						return ((MicrosoftColorTable)Office2013ColorTable.Colors).SeparatorLight;
					case ToolbarStyle.OfficeXP:
						return System.Drawing.SystemColors.ControlDark;
					default:
						return System.Drawing.SystemColors.ControlLightLight;
				}
			}
		}

		#endregion // SeparatorColor2

		#region Initialize
		/// <summary>
		/// Initializes the tool separator. ToolbarLayoutManager calls this.
		/// </summary>
		/// <param name="vertical">True to draw the tool separator vertically, false to draw it horizontally.</param>
		/// <param name="style">Style of the toolbars manager the tool separator is in.</param>
		protected internal void Initialize( bool vertical, ToolbarStyle style )
		{
			this.vertical = vertical;
			this.style    = style;
		}

		#endregion Initialize

	}
}
