using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the left side bar.
	/// </summary>
	[CLSCompliant(false)]
	public class ApplicationMenuSideBarUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Colors here come only from the Office2007 table, whatever the ribbon style.
		/// </summary>
		internal ApplicationMenuSideBarUIElement(UIElement parent) : base(parent) { }
		#endregion Constructor

		#region Base Overrides

		#region InitAppearance
		/// <summary>
		/// Returns the default appearance data.
		/// </summary>
		/// <param name="appearance">The appearance object to update.</param>
		/// <param name="requestedProps">The properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				// The gradient runs dark at the top to light at the bottom.
				appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientDark;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuSideStripGradientLight;
				requestedProps ^= AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps ^= AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion InitAppearance

		#endregion Base Overrides
	}
}
