/*
 * Header strip element of the tab control, which lays out and styles the tab row and handles an
 * empty control in the designer as a special case. With no tabs at design time and a style other
 * than Wizard, NotePage or NotePageFlat, PositionChildElements replaces the children with one
 * disabled text element that shows a localized literal. InitAppearance centers that text and
 * applies the designer literal font to it. In every other case both methods use the tab-group base
 * behaviour.
 */
using System;
using Infragistics.Win.UltraWinTabs;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabControl
{
	public class TabHeaderAreaUIElement : TabGroupUIElement
	{
		private UltraTabControlBase tabControl;

		internal TabHeaderAreaUIElement( UIElement parent, UltraTabControlBase tabControl ) : base( parent, tabControl.TabManager )
		{
			this.tabControl = tabControl;		
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// At design time with no tabs, the design time literal is centered
			// and drawn with the design time literal font.
			if ( tabControl.IsDesignMode && 0 == tabControl.Tabs.Count )
			{
				appearance.TextHAlign = HAlign.Center;
				appearance.TextVAlign = VAlign.Middle;
			
				Font font = this.tabControl.DesignTimeLiteralFont;
					
				// The font is copied field by field, and each style flag becomes an explicit True
				// or False rather than staying default.
				appearance.FontData.Name         = font.Name;
				appearance.FontData.SizeInPoints = font.SizeInPoints;
				appearance.FontData.Bold         = font.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Italic       = font.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Strikeout    = font.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Underline    = font.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
			}	

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			// Normal tab layout applies at run time, while disposing, or once any tab exists.
			if ( false == this.tabControl.IsDesignMode || this.tabControl.IsDisposed || this.tabControl.Disposing ||
				this.tabControl.Tabs.Count > 0 )
			{
				base.PositionChildElements();
				return ;		
			}

			switch ( this.tabControl.StyleResolved )
			{
				case UltraTabControlStyle.Wizard:
				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
					base.PositionChildElements ();
					break;
				default:
				{
					// Find the existing element if it's there.
					TextUIElement element = null;

					// Reuses the previous text element when it is the first child, so repeated
					// layout passes keep one element instead of creating a new one each time.
					if ( this.ChildElements.Count > 0 && this.ChildElements[ 0 ] is TextUIElement )
						element = this.ChildElements[ 0 ] as TextUIElement;				

					this.ChildElements.Clear ();
					
					string designerLiteral = Shared.SR.GetString("TabHeaderAreaDesignTimeLiteral");

					if ( null == element )
						element = new TextUIElement( this, designerLiteral );
					else
						element.Text = designerLiteral;

					element.Enabled	= false;
					// The literal runs vertically when the tabs are oriented vertically, and it
					// fills the area inside the borders.
					element.Vertical = this.tabControl.IsVerticalTabOrientation;
					element.Rect = this.RectInsideBorders;

					this.ChildElements.Add( element );
					
					break;
				}
			}
		}
	}
}
