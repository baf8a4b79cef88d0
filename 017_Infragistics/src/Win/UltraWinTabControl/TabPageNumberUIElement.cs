/*
 * Small solid-bordered box that shows the tab control's page-of text. InitAppearance resolves the
 * TabPageNumber style role first and then merges in fixed defaults: black on white, a gray border,
 * and 7 point sans-serif text centered at the top. PositionChildElements fills the area inside the
 * border with a single text element that the TextElement property creates or refreshes.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabControl
{
	public class TabPageNumberUIElement : UIElement
	{
		private TextUIElement textElement;
		private UltraTabControlBase tabControl;
		
		public TabPageNumberUIElement( UIElement parent, UltraTabControlBase tabControl ) : base( parent )
		{
			this.tabControl = tabControl;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Set up the base looks for the element
			AppearanceData defaultLooks = new AppearanceData();
			defaultLooks.ForeColor				= Color.Black;			
			defaultLooks.BackColor				= Color.White;
			defaultLooks.BorderColor			= Color.Gray;
			defaultLooks.TextHAlign				= HAlign.Center;
			defaultLooks.TextVAlign				= VAlign.Top;
			defaultLooks.FontData.Bold			= DefaultableBoolean.False;
			defaultLooks.FontData.Italic		= DefaultableBoolean.False;
			defaultLooks.FontData.Strikeout		= DefaultableBoolean.False;
			defaultLooks.FontData.Underline		= DefaultableBoolean.False;
			defaultLooks.FontData.Name			= FontFamily.GenericSansSerif.Name;
			defaultLooks.FontData.SizeInPoints  = 7;


			StyleUtils.ResolveAppearance(this.TabControl, null, StyleUtils.Role.TabPageNumber, RoleState.Normal, ref appearance, ref requestedProps);
			AppearanceData.Merge( ref appearance, ref defaultLooks, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			// Skips layout once the tab control is being disposed, leaving the existing children
			// as they are.
			if ( this.tabControl.IsDisposed || this.tabControl.Disposing )
				return ;

			// Children are rebuilt on every pass, so the one text element is always resized to the
			// current inside-border rect.
			this.ChildElements.Clear();
						
			this.TextElement.Rect = this.RectInsideBorders;			

			this.ChildElements.Add( this.TextElement );
		}

		public override UIRole UIRole
		{
			get 
			{
				return StyleUtils.GetRole(this.TabControl, StyleUtils.Role.TabPageNumber);
			}
		}

		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}

		// The text ui element used for displaying the page index text
		private TextUIElement TextElement
		{
			get
			{		
				// Creates the element on first use or after it has been disposed, and otherwise
				// only refreshes its text, so every layout pass shows the current
				// Page_X_of_X_Text.
				if ( null == this.textElement || this.textElement.Disposed )
					this.textElement = new TextUIElement(this, this.tabControl.Page_X_of_X_Text );
				else
					this.textElement.Text = this.tabControl.Page_X_of_X_Text;

				return this.textElement;
			}
		}
	}
}
