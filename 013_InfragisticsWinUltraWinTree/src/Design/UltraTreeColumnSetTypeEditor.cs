using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Picks an override's column set in the property grid from a list of the tree's column
	/// sets, with an empty entry for none.
	/// </summary>
	public class UltraTreeColumnSetTypeEditor : UITypeEditor
	{
		/// <summary>The column set is picked from a drop-down list.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>Shows the tree's column sets and returns the one picked.</summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			Override overrideObj = null != context ? context.Instance as Override : null;
			UltraTree tree = null != overrideObj ? overrideObj.Control : null;
			IWindowsFormsEditorService service = null != provider ? (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) ) : null;
			if ( null == tree || null == service )
				return value;

			ListBox list = new ListBox();
			list.Items.Add( string.Empty );
			foreach ( UltraTreeColumnSet columnSet in tree.ColumnSettings.ColumnSets )
				list.Items.Add( columnSet );

			list.SelectedItem = value ?? (object)string.Empty;
			list.Click += delegate { service.CloseDropDown(); };
			service.DropDownControl( list );

			return list.SelectedItem as UltraTreeColumnSet;
		}
	}
}
