using System;
using Infragistics.Win;
using System.Drawing;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the inner element in the main area.
	/// </summary>
	[CLSCompliant(false)]
	public class ApplicationMenuMainAreaInnerUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// The menu is stored as PrimaryContext, which is where the ApplicationMenu property reads
		/// it back.
		/// </summary>
		internal ApplicationMenuMainAreaInnerUIElement(UIElement parent, ApplicationMenu applicationMenu)	: base(parent) 
		{
			this.PrimaryContext = applicationMenu;
		}
		#endregion Constructor

		#region Base Overrides

		#region BorderStyle
		/// <summary>
		/// Indicates the border style for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				// Fluent, Office2007 and any unlisted style get the two-color border; Scenic,
				// Office2010 and Office2013 draw none.
				RibbonStyle effectiveStyle = RibbonStyle.Fluent;
				ApplicationMenu appMenu = this.ApplicationMenu;
				if ( appMenu != null )
					effectiveStyle = appMenu.Ribbon.Style; 

				switch ( effectiveStyle )
				{
					default:
					case RibbonStyle.Fluent:
					case RibbonStyle.Office2007:
						return UIElementBorderStyle.TwoColor;

					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						return UIElementBorderStyle.None;
				}
			}
		}
		#endregion BorderStyle

		#region InitAppearance
		/// <summary>
		/// Returns the default appearance data.
		/// </summary>
		/// <param name="appearance">The appearance object to update.</param>
		/// <param name="requestedProps">The properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				// BorderColor takes the entry named Color2 and BorderColor2 the plain one, so the
				// two border tones are swapped on purpose relative to their names.
				appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor2;
				requestedProps ^= AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
			{
				appearance.BorderColor2 = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor;
				requestedProps ^= AppearancePropFlags.BorderColor2;
			}

			// Anything not set here is left to the base class.
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Invoked to allow an element to create/position its child elements.
		/// </summary>
		protected override void PositionChildElements()
		{			
			// Clear the array
			this.ChildElements.Clear();

			// Create rectangles for positioning child elements
			Rectangle rectInsideBorders = this.RectInsideBorders;
			
			// Position the left area element
			ApplicationMenuLeftAreaUIElement leftAreaUIElement = (ApplicationMenuLeftAreaUIElement)this.ApplicationMenu.ToolAreaLeft.GetUIElement(this);
			// The tool areas hand back elements they may keep between layouts, so they are
			// re-parented to this element before being added as children.
			leftAreaUIElement.SetParentInternal(this);

			// The left area gets its required width and the full height; for example, with a
			// 300-wide inner rect and 120 required, left takes 0 to 120 and the right area gets
			// the remaining 180.
			Size sizeLeft	= this.ApplicationMenu.ToolAreaLeft.CalculateRequiredSize();

			Rectangle rectLeftArea			= new Rectangle( rectInsideBorders.Location, new Size( sizeLeft.Width, rectInsideBorders.Height ) );
			
			// Remove left area from original rectangle
			rectInsideBorders.X		+= rectLeftArea.Width;
			rectInsideBorders.Width -= rectLeftArea.Width;

			leftAreaUIElement.Rect = rectLeftArea;

			this.ChildElements.Add(leftAreaUIElement);

			// Position the right area element
			ApplicationMenuRightAreaUIElement rightAreaUIElement = (ApplicationMenuRightAreaUIElement)this.ApplicationMenu.ToolAreaRight.GetUIElement(this);
			// The right area takes everything left of the inner rect, so a left area wider than
			// the rect leaves it with a negative width.
			rightAreaUIElement.SetParentInternal(this);

			Rectangle bounds = rectInsideBorders;
			rightAreaUIElement.Rect = bounds;


			// Add element to child array
			this.ChildElements.Add(rightAreaUIElement);
		}
		#endregion PositionChildElements

		#endregion Base Overrides

		#region Properties

		#region ApplicationMenu

		/// <summary>
		/// Returns the ApplicationMenu object with which this element is associated.
		/// </summary>
		public ApplicationMenu ApplicationMenu
		{
			get 
			{
				return this.PrimaryContext as ApplicationMenu;
			}
		}
		#endregion ApplicationMenu

		#endregion Properties
	}
}
