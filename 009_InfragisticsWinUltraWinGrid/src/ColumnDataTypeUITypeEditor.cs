using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Custom UI type editor for the data type of an unbound column.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust"),
	PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class ColumnDataTypeUITypeEditor
		: Infragistics.Win.Design.DataTypeUITypeEditor
	{
		/// <summary>
		/// Edits the specified object's value using the editor style indicated by the GetEditStyle method. 
		/// </summary>
		/// <param name="context">Context</param>
		/// <param name="provider">provider</param>
		/// <param name="value">current value</param>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
            // Without a column instance there is nothing to check, so the value comes back
            // unchanged.
            UltraGridColumn col = context.Instance as UltraGridColumn;

			if ( null == col )
				return value;

            // Only unbound columns may have their data type edited; a bound column's type is set
            // by its data source, so editing it throws.
            if (col.IsBound)
                throw new NotSupportedException(Infragistics.Shared.SR.GetString("LE_NotSupportedException_102"));
            
			return base.EditValue(context, provider, value);
        }
	
    }
}
