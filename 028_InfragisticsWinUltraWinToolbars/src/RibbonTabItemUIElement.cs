using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// 	<para>
    /// Represents a visual element (child element) of an <see cref="Infragistics.Win.UltraWinTabs.TabHeaderUIElement">TabHeaderUIElement</see> that represents an individual page tab (i.e. tab item) in the control. This is the element that contains the tab header (i.e. the tab's caption) for an <see cref="RibbonTab">UltraToolbar.Ribbon.Tabs</see> collection item.
    /// </para>
    /// 	<para class="body">
    /// 		<p>One or more element types may be the parent of an instance of this element type. See <see cref="UIElement"></see> for a list of other standard element properties and facilities.</p>
    /// 	</para>
    /// </summary>
    public class RibbonTabItemUIElement : TabItemUIElement
    {

        /// <summary>
        /// Kept separately from TabItem so UIRole can reach the RibbonTab without a cast; set once
        /// in the constructor and never null afterwards when built from a non-null tab.
        /// </summary>
        private RibbonTab tab = null;

        internal RibbonTabItemUIElement( UIElement parent, RibbonTab tab )
            : base( parent, (ITabItem)tab, tab.Ribbon.TabManager )
        {
            this.tab = tab;
            // don't add padding in FormatRect
            this.ShouldUseTypographicFormatString = false;
        }
        /// <summary>
        /// Overridden; Draws the borders.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure used when drawing the element.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
			// In high contrast the custom tinted borders are skipped entirely so the base class
			// draws system-colored borders.
			if ( Utilities.IsHighContrast )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

            RibbonTab rt = this.TabItem as RibbonTab;
            // Hot and Selected are read as separate bits of the same state value, so a tab can be
            // both hovered and active at once.
            bool hovered = rt != null && ( rt.Ribbon.TabProvider.GetTabItemState( this.TabItem ) & TabState.Hot ) != 0;
            bool active  = rt != null && ( rt.Ribbon.TabProvider.GetTabItemState( this.TabItem ) & TabState.Selected ) != 0;

            // Because && binds tighter than ||, a hovered tab takes this branch in any style and
            // even with no contextual group; only the active case requires a contextual group and
            // Office2007.
            if ( ( rt != null && rt.ContextualTabGroup != null && rt.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 ) && active || hovered )
            {
                Color borderColor = drawParams.AppearanceData.BorderColor;
                Rectangle rect = drawParams.Element.Rect;

				// This test is always true inside the branch, since entering it needs active or
				// hovered.
				if ( hovered || active )
				{
					// The untinted appearance border color is kept for the two inner side lines,
					// while borderColor may be blended below for the outer tab outline.
					Color borderColor2 = borderColor;
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags af = AppearancePropFlags.BorderColor;
					rt.Ribbon.ResolveTabClientAreaAppearance( ref appearance, ref af );
					// An empty client-area border color leaves borderColor unchanged rather than
					// blending toward Color.Empty.
					if ( appearance.BorderColor != Color.Empty )
					{
						// Weighted mix, 35% of the tab border and 65% of the client-area border;
						// for example red channels 100 and 200 give 0.35*100 + 0.65*200 = 165.
						borderColor = DrawUtility.CombineRgbColors( borderColor, 0.35m, appearance.BorderColor, 0.65m );
					}

					// Inner vertical lines one pixel inside each side, starting two pixels below
					// the top so they sit under the tab's rounded corners.
					Pen borderpen = drawParams.GetPen( DrawCache.PenType.Solid, borderColor2 );
					drawParams.Graphics.DrawLine( borderpen,
						new Point( rect.Left + 1, rect.Top + 2 ),
						new Point( rect.Left + 1, rect.Bottom - 1 ) );

					drawParams.Graphics.DrawLine( borderpen,
						new Point( rect.Right - 2, rect.Top + 2 ),
						new Point( rect.Right - 2, rect.Bottom - 1 ) );
				}

                rt.Ribbon.DrawVS2005Tab( ref drawParams, borderColor, this.TabItem );

				// Maximized is read only here, because it matters solely for the black color
				// schemes below.
				bool maximized = rt.Ribbon.ToolbarsManager.FormWindowState == FormWindowState.Maximized;                

                Color fillColor = drawParams.AppearanceData.BackColor;
                // Translucent white pens: alpha 175 for the highlight line and 75 for the
                // darkening line, so the underlying gradient shows through.
                Color lightColor = Color.FromArgb( 175, Color.White );
                Color darkColor = Color.FromArgb( 75, Color.White );
                Pen lightPen = drawParams.GetPen( DrawCache.PenType.Solid, lightColor );
                Pen darkPen = drawParams.GetPen( DrawCache.PenType.Dark, darkColor );

                // The top highlight lines assume tabs sit above the page; other orientations get
                // only the outline drawn above.
                if ( this.TabManager.TabOrientationResolved == TabOrientation.TopLeft )
                {

					if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black
						|| Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.ObsidianBlack )
					{
						// On the black schemes, hovered or maximized tabs get their top rows
						// filled with the back color in a stepped shape that rounds the corners,
						// and the gradient lines are skipped.
						if ( maximized || hovered )
						{
							Pen p = drawParams.GetPen( DrawCache.PenType.Solid, fillColor );
							drawParams.Graphics.DrawLine( p,
								new Point( rect.Left + 1, rect.Top + 2 ),
								new Point( rect.Right - 2, rect.Top + 2 ) );

							drawParams.Graphics.DrawLine( p,
								new Point( rect.Left + 2, rect.Top + 1 ),
								new Point( rect.Right - 3, rect.Top + 1 ) );

							drawParams.Graphics.DrawLine( p,
								new Point( rect.Left + 3, rect.Top ),
								new Point( rect.Right - 4, rect.Top ) );
							return;
						}
					}

					ToolbarStyle resolvedStyle = rt.ToolbarsManager.StyleResolved;
                    // Only vertical gradients get the dark and light top lines, and never under
                    // the Office2010 or Office2013 styles.
                    if ( drawParams.AppearanceData.BackGradientStyle == GradientStyle.Vertical
						&& resolvedStyle != ToolbarStyle.Office2010 && resolvedStyle != ToolbarStyle.Office2013 )
                    {
                        // The dark line sits one row below the light line, giving an embossed edge
                        // at the top of the tab.
                        drawParams.Graphics.DrawLine( darkPen,
                            new Point( rect.Left + 1, rect.Top + 3 ),
                            new Point( rect.Right - 2, rect.Top + 3 ) );

                        drawParams.Graphics.DrawLine( lightPen,
                            new Point( rect.Left + 2, rect.Top + 2 ),
                            new Point( rect.Right - 3, rect.Top + 2 ) );
                    }
                }
            }
            else
            {
                base.DrawBorders( ref drawParams );
            }
        }
        /// <summary>
        /// Overridden; Called after the element has been drawn.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure used when drawing the element.</param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            ControlUIElementBase controlElement = drawParams.ControlElement;
            UltraToolbarsManager control = controlElement != null
                                            ? controlElement.UltraControl as UltraToolbarsManager
                                            : null;

            // The selection rectangle marks the tab chosen in the customize dialog and is drawn
            // only while customizing; it is inset one pixel so it stays inside the borders.
            if ( control != null && control.Customizing && control.CustomizeDialog != null && control.CustomizeDialog.SelectedObject == this.TabItem )
            {
                control.DrawToolSelectionRect( Rectangle.Inflate( this.RectInsideBorders, -1, -1 ), 
                    ref drawParams );
            }

            // The base runs after the selection rectangle so any drawing it adds lands on top.
            base.OnAfterDraw( ref drawParams );
        }

        #region UIRole

        // Added to allow the RibbonTab.UIRole to be returned for this element
        //
        /// <summary>
        /// Returns the UIRole for this element.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get { return this.tab.UIRole; }
        }

        #endregion //UIRole

        #region UIAutomation

        /// <summary>
        /// Returns true.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a supporting UI automation peer object.
        /// </summary>
        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // The automation peer comes from the RibbonTab context; without one this returns
                // null rather than a provider of this element.
                IProvideUIAutomation provider = this.GetContext(typeof(RibbonTab)) as IProvideUIAutomation;
                return (provider == null)
                            ? null
                            : provider.UIAutomationProvider;
            }
        }
        #endregion //UIAutomation
    }
}
