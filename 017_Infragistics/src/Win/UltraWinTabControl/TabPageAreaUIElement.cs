using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabControl
{
	public class TabPageAreaUIElement : UIElement
	{
		private UltraTabControlBase tabControl;

		public TabPageAreaUIElement( UIElement parent, UltraTabControlBase tabControl ) : base( parent )
		{
			this.tabControl = tabControl;
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return this.TabControl.BorderSides; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.tabControl.TabManager.TabPageBorderStyle; }		
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Border3DSide drawSides = this.BorderSides;
			UIElementBorderStyle borderStyle = this.BorderStyle;

			// A raised border on only some of the sides is drawn as button borders
			if ( drawSides != 0 &&
				drawSides != Border3DSide.All &&
				borderStyle == UIElementBorderStyle.Raised )
			{
				drawParams.DrawButtonBorders( UIElementButtonStyle.Button, 
												UIElementButtonState.Normal, 
												drawSides );
				return;
			}

			base.DrawBorders(ref drawParams);
		}

		/// <summary>
		/// Overriden. Called by DrawBackColor to draw the element using the XP Themes.
		/// </summary>
		/// <param name="drawParams">Reference<BR/>
		/// The parameters used to paint the UIElemenet.<BR/>
		/// </param>
		/// <remarks>
		/// <p class="body"> Draws the element using the XP Themes. </p>
		/// <p class="note">
		/// <b>Note:</b> If XP Themes are being used in the application this method
		/// will be called by the system to paint the UIElement. If XP Themes are not
		/// being used this method will not be called. You must
		/// reference the apropriate XP classes to paint the UIElement.
		/// Currently, <see cref="XPThemes.Tab"/> is the only supported static XP class.
		/// </p>
		///	</remarks>
		/// <returns>False if the element should be drawn normally, true if the element has been drawn.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Only the property page styles draw a themed pane. Returning false lets the other
			// styles draw normally.
			if ( this.TabControl.StyleResolved != UltraTabControlStyle.PropertyPage 
				&& this.TabControl.StyleResolved !=  UltraTabControlStyle.PropertyPageSelected )
				return false;

			Rectangle tabPaneRect    = this.Rect;
			Rectangle invalidRect    = drawParams.InvalidRect;
					
			Border3DSide borderSides = this.TabControl.BorderSides;
			
			// The rectangle is grown past one missing border side, and only the first missing side
			// found is handled. For example, with Right missing, a width of 100 becomes 103, which
			// pushes the themed pane edge outside the element.
			if ( ( borderSides & Border3DSide.Left ) != Border3DSide.Left )			
			{												
				tabPaneRect.X-=1;				
				tabPaneRect.Width+=1; 
			}
			else if ( ( borderSides & Border3DSide.Top ) != Border3DSide.Top )
			{							
				tabPaneRect.Y-=1;
				tabPaneRect.Height+=1;
			}
			else if ( ( borderSides & Border3DSide.Right ) != Border3DSide.Right )
				tabPaneRect.Width += 3;
			else if ( ( borderSides & Border3DSide.Bottom ) != Border3DSide.Bottom )
				tabPaneRect.Height += 3;
					
			return XPThemes.Tab.DrawTabPane( ref drawParams, tabPaneRect, invalidRect );
		}
		
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance is not resolved once disposal has started, because the tab control's
			// state may no longer be usable.
			if ( false == this.tabControl.Disposing && 
				false == this.tabControl.IsDisposed )
				this.tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
		}
		
		/// <summary>
		/// Marks the element as needing to be repositioned and repainted
		/// </summary>
		public override void Invalidate()
		{
			// The selected page is a separate control, so it is invalidated too, so that it
			// repaints along with the area.
			base.Invalidate ();

			UltraTab selectedTab = this.TabControl.SelectedTab;
			if ( selectedTab != null && selectedTab.TabPage != null )
				selectedTab.TabPage.Invalidate();
		}

		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.TabControl, tabControl == null || tabControl.IsVerticalTabOrientation ? StyleUtils.Role.ClientAreaVertical : StyleUtils.Role.ClientAreaHorizontal); }
		}

		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}
	}
}
