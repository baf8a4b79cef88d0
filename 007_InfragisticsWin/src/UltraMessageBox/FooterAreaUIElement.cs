using System;

using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// UIElement for footer area of messagebox.
	/// </summary>
	public class FooterAreaUIElement : MessageBoxAreaWithTextUIElementBase
	{
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Messagebox UIElement.</param>
		public FooterAreaUIElement(UIElement parent) : base(parent)
		{

		}
		#region AreaType
		internal override MessageBoxElement AreaType
		{
			get
			{
				return MessageBoxElement.FooterArea;  
			}
		}
		#endregion //AreaType

		/// <summary>
		/// Draws the borders of this element.
		/// </summary>
		/// <param name="drawParams">Drawing parameter object.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// The raised top border separates the footer from the area above it.
			drawParams.DrawBorders(UIElementBorderStyle.Raised, Border3DSide.Top);
		}

		/// <summary>
		/// Resolves footer area appearance.
		/// </summary>
		/// <param name="appearance">Appearance reference.</param>
		/// <param name="requestedProps">Flags that determine requested properties.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The footer's own resolution drives both the element appearance and the footer text
			// layout.
			this.MessageBoxInfo.ResolveFooterAppearance(ref appearance, ref requestedProps, true);
		}

        #region Role

        internal override string Role
        {
            get { return "MessageBoxFooter"; }
        }

        #endregion //Role
	}
}
