/*
 * Edits a sound value in a modal SoundEditor dialog shown through the designer's
 * IWindowsFormsEditorService, starting from the current value.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Media;

namespace Infragistics.Win.Misc.Design
{
	/// <summary> 
	/// Edits a sound property value in a modal sound editor dialog. 
	/// </summary>
    public class SoundPropertyUITypeEditor : System.Drawing.Design.UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		#region EditValue
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The service is kept in a field and used right away to show the dialog.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            SoundEditor se = new SoundEditor(value);

            DialogResult d = edSvc.ShowDialog(se);
            // Any result other than OK returns the original value, so cancelling makes no change.
            if (d == DialogResult.OK)
            {
                value = se.Value;
            }

            return value;
		}
		#endregion //EditValue

    }

}
