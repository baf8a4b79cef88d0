using System.Drawing;
using Infragistics.Win.UltraWinTabs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// 	<para>
	/// Represents a visual element (child element) of <see cref="Infragistics.Win.UltraWinTabs.TabAreaUIElement">TabAreaUIElement</see> that represents the row of page tabs (i.e. tab items) that are responsible for controlling which page is currently displayed.
	/// </para>
	/// 	<para class="body">
	/// 		<p>One or more element types may be the parent of an instance of this element type. See <see cref="TabAreaUIElement"></see> for a list of other standard element properties and facilities.</p>
	/// 	</para>
	/// </summary>
	public class RibbonTabRowUIElement : Infragistics.Win.UltraWinTabs.TabRowUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="Infragistics.Win.UltraWinToolbars.RibbonTabRowUIElement">RibbonTabRowUIElement</see>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public RibbonTabRowUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>
		/// Overriden. Draws any foreground for this element.
		/// </summary>
		/// <param name="drawParams">Parameters used to draw the element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Separators are drawn after the base foreground so they appear above the tab row.
			base.DrawForeground( ref drawParams );

			Ribbon ribbon = (Ribbon)this.GetContext( typeof( Ribbon ) );

			if ( ribbon != null && ribbon.Style == RibbonStyle.Scenic )
			{
				Pen p = drawParams.GetPen( DrawCache.PenType.Solid, Infragistics.Win.ScenicRibbonColorTable.Colors.TabBorderColor );
				Rectangle rect = this.Rect;

				// Separators reach three quarters of the row height; for example a row at top 10
				// with height 40 ends at 10 + 30 = 40.
				int bottom = (int)( rect.Top + ( rect.Height * .75 ) );

				RibbonTab lastTab = null;

				// A line goes left of each visible group's first visible tab; hidden groups and
				// tabs are skipped.
				foreach ( ContextualTabGroup group in ribbon.ContextualTabGroups )
				{
					if ( group.VisibleResolved == false )
						continue;

					RibbonTab firstTab = null;

					foreach ( RibbonTab tab in group.Tabs )
					{
						if ( tab.VisibleResolved == false )
							continue;

						if ( firstTab == null )
							firstTab = tab;

						// lastTab carries across groups, so only one closing line is drawn, right
						// of the last visible tab of the last visible group.
						lastTab = tab;
					}

					if ( firstTab != null )
					{
						UIElement tabUIElement = firstTab.UIElement;

						// A tab not yet given an element gets no separator.
						if ( tabUIElement != null )
						{
							// Two pixels left of the tab so the line sits in the gap between tabs.
							int left = tabUIElement.Rect.Left  - 2;
							drawParams.Graphics.DrawLine( p, new Point( left, rect.Y ), new Point( left, bottom ) );
						}
					}
				}

				if ( lastTab != null )
				{
					UIElement tabUIElement = lastTab.UIElement;

					if ( tabUIElement != null )
					{
						int right = tabUIElement.Rect.Right + 2;
						drawParams.Graphics.DrawLine( p, new Point( right, rect.Y ), new Point( right, bottom ) );
					}
				}
			}
		}
	}
}
