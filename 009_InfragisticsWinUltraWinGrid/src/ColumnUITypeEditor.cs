/*
 * Design-time editor for a ColumnsCollection property. It asks the host for modal editing and,
 * when the host provides a Windows Forms editor service, shows a ColumnEditorDialog over the
 * collection. It then hands back the same collection reference.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security; 
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UITypeEditor used to edit the columns collection
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust"),
	PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class ColumnUITypeEditor : UITypeEditor 
	{
		/// <summary>
		/// Shows a Modal editor on the form
		/// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal; 
        }

		/// <summary>
		/// Shows a Modal editor on the form
		/// </summary>
		/// <returns>Returns the EditValue</returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Context, its Instance and provider must all be present; otherwise no dialog is
            // shown.
            if (context != null && context.Instance != null && provider != null)
            {
                IWindowsFormsEditorService svcEditor = null;
                svcEditor = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // The dialog opens only when the service exists and the value is a
                // ColumnsCollection; the is-test already rejects null.
                if (svcEditor != null && value != null && value is ColumnsCollection)
                {
                    try
                    {                        
                        // Any exception from building or showing the dialog is caught here.
                        svcEditor.ShowDialog(new ColumnEditorDialog(value as ColumnsCollection));                        
                    }
                    catch (Exception)
                    { }
                }
            }

            // The incoming reference is returned on every path, so this editor never swaps the
            // property's object for another.
            return value;
        }
    }
}
