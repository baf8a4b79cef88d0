using System;

using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// UIElement for content area of messagebox.
	/// </summary>
	public class ContentAreaUIElement : MessageBoxAreaWithTextUIElementBase
	{
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="parent">Messagebox UIElement.</param>
		public ContentAreaUIElement(UIElement parent) : base(parent)
		{

		}
		#region AreaType
		internal override MessageBoxElement AreaType
		{
			get
			{
				return MessageBoxElement.ContentArea;  
			}
		}
		#endregion //AreaType

		#region InitAppearance

		/// <summary>
		/// Resolves content area appearance.
		/// </summary>
		/// <param name="appearance">Appearance reference.</param>
		/// <param name="requestedProps">Flags that determine requested properties.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The content area's appearance comes only from the message box, with no base
			// fallback.
			this.MessageBoxInfo.ResolveContentAreaAppearance(ref appearance, ref requestedProps, true);
		}
		#endregion //InitAppearance

        #region Role

        internal override string Role
        {
            get { return "MessageBoxContentArea"; }
        }

        #endregion //Role
	}
}
