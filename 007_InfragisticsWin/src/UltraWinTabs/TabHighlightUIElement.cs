using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The glow drawn behind the hot tracked tab of the tab styles that highlight it (the
	/// Office 2007 ribbon style): a soft gradient of the highlight glow color, rising from the
	/// side the tabs sit on, unless the manager suppresses it for the tab.
	/// </summary>
	public class TabHighlightUIElement : UIElement
	{
		#region Private Members

		private readonly TabManager tabManager;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes the highlight of the tab.
		/// </summary>
		public TabHighlightUIElement( UIElement parent, ITabItem tab, TabManager tabManager ) : base( parent )
		{
			this.tabManager = tabManager;
			this.PrimaryContext = tab;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The tab the highlight belongs to.</summary>
		public ITabItem Tab
		{
			get { return this.PrimaryContext as ITabItem; }
		}

		/// <summary>Returns None: the highlight has no borders.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		#endregion Properties

		#region Drawing

		/// <summary>
		/// Draws the glow instead of a background color.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			ITabItem tab = this.Tab;

			if ( tab == null || this.tabManager == null || this.tabManager.ShouldSuppressTabHighlightGlow( tab ) )
				return;

			Rectangle rect = this.Rect;

			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			DrawUtility.DrawGlowGradient( rect, GetGlowOrientation( this.tabManager.TabOrientationResolved ), drawParams.Graphics,
				Office2007ColorTable.Colors.ButtonHighlightGlow, Color.Transparent, 100, 50, 100 );
		}

		/// <summary>The highlight draws nothing but its glow.</summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>The highlight draws nothing but its glow.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		private static GlowOrientation GetGlowOrientation( TabOrientation orientation )
		{
			// The glow rises from the side the tab is attached to.
			switch ( orientation )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					return GlowOrientation.Bottom;
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return GlowOrientation.Top;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return GlowOrientation.Right;
				default:
					return GlowOrientation.Left;
			}
		}

		#endregion Drawing
	}
}
