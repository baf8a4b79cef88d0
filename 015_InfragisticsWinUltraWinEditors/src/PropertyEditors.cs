using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Edits the <see cref="UltraComboEditor.MRUList"/> in the property grid as a list of items.
	/// </summary>
	public class MRUListUIEditor : ArrayEditor
	{
		/// <summary>
		/// Initializes a new instance of the MRUListUIEditor class.
		/// </summary>
		public MRUListUIEditor() : base( typeof( object[] ) )
		{
		}
	}

	/// <summary>
	/// Shows the <see cref="UltraComboEditor.MRUList"/> in the property grid as an expandable list.
	/// </summary>
	public class MRUListTypeConverter : ArrayConverter
	{
	}
}

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Edits a <see cref="CalculatorButton"/>'s key codes in the property grid, through the <see cref="KeyCodeTypeConverter"/>.
	/// </summary>
	public class KeyCodeUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			// The key is typed as text and converted by KeyCodeTypeConverter.
			return UITypeEditorEditStyle.None;
		}
	}

	/// <summary>
	/// Converts a <see cref="CalculatorButton"/>'s key codes to and from their names, such as "Ctrl+C".
	/// </summary>
	public class KeyCodeTypeConverter : KeysConverter
	{
	}
}
