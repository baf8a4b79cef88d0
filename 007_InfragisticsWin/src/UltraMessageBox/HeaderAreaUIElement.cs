using System;

using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// UIElement for header area of messagebox.
	/// </summary>
	public class HeaderAreaUIElement : MessageBoxAreaWithTextUIElementBase
	{
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Messagebox UIElement.</param>
		public HeaderAreaUIElement(UIElement parent) : base(parent)
		{

		}
		#region AreaType
		internal override MessageBoxElement AreaType
		{
			get
			{
				return MessageBoxElement.HeaderArea;  
			}
		}
		#endregion //AreaType

		#region InitAppearance

		/// <summary>
		/// Resolves header area appearance.
		/// </summary>
		/// <param name="appearance">Appearance reference.</param>
		/// <param name="requestedProps">Flags that determine requested properties.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The header appearance here must agree with the one used to lay out the header text.
			this.MessageBoxInfo.ResolveHeaderAppearance(ref appearance, ref requestedProps, true);
		}
		#endregion //InitAppearance

        #region Role

        internal override string Role
        {
            get { return "MessageBoxHeader"; }
        }

        #endregion //Role
	}
}
