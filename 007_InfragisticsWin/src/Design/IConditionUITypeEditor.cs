using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;


namespace Infragistics.Win.Design
{
    /// <summary>
    /// A UI type editor for IConditions.
    /// </summary>
    public class IConditionUITypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;

		#region EditValue

        /// <summary>
        /// Displays a dialog for editing the condition.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <param name="provider">A Service Provider object.</param>
        /// <param name="value">The current value of the condition.</param>
        /// <returns>The updated condition.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Provider and service are not null-checked here, so a host without an editor service
			// causes a NullReferenceException.
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			// A value that is not an ICondition opens the editor with null.
			ConditionEditor editor = new ConditionEditor( value as Infragistics.Win.ICondition );
		
			DialogResult r = edSvc.ShowDialog(editor);

			if ( r == DialogResult.OK )
			{
				// On any result other than OK, the original condition is returned unchanged.
				value = editor.SelectedCondition;
			}

			return value;
		}

		#endregion //EditValue

		#region GetEditStyle

        /// <summary>
        /// Gets the editing style used by the Apply method or any other method or object in the current implementation of the UITypeEditor.
        /// </summary>
        /// <param name="context">A TypeDescriptor context object.</param>
        /// <returns>A UITypeEditorEditStyle.Modal enumeration value.</returns>
        /// <remarks>
        /// <p class="body">
        /// This method returns the UITypeEditorEditStyle.Modal enumeration value.
        /// </p>
        /// </remarks>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		#endregion // GetEditStyle
	}
}
