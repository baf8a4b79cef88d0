#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

using System.Drawing.Design;

#endregion Using directives

namespace Infragistics.Shared
{
	/// <summary>
	/// Type editor that displays the about dialog for a licensed component.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AboutDialogEditor : UITypeEditor
	{
		#region GetEditStyle

		/// <summary>
		/// Returns the UITypeEditor edit style.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides lookup of the specified value.</param>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal makes the property grid show an ellipsis button that calls EditValue, with no
			// drop-down.
			return UITypeEditorEditStyle.Modal;
		}

		#endregion GetEditStyle

		#region EditValue

		/// <summary>
		/// Edits the property value.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides lookup of the specified value.</param>
		/// <param name="provider">A service provider for the specified context.</param>
		/// <param name="value">The value to edit.</param>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Any instance not implementing IUltraLicensedComponent gets no dialog at all; context
			// is used without a null check.
			IUltraLicensedComponent component = context.Instance as IUltraLicensedComponent;

			if (component != null)
			{
				AboutDialog ad = new AboutDialog(component);

				// Dispose follows ShowDialog because a modal form is hidden, not disposed, when it
				// closes.
				ad.ShowDialog();

				ad.Dispose();
			}

			// Returning null means the edit produces no value; the dialog is informational only.
			return null;
		}
		#endregion EditValue
	}
}
