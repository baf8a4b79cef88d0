using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView 
{
	#region UltraCurrencyEditorColumn

	/// <summary>
	/// The <b>UltraCurrencyEditorColumn</b> lets you create a column for entering currency-formatted values, such as dollars, in an <see cref="UltraDataGridView.UltraDataGridView"/>. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// You can specify the currency symbol and whether or not the input value can be a negative number. In addition, you 
	/// can specify the culture and the culture's default currency symbol will be used by the editor. You can control  
	/// how many digits can be placed before and after the decimal symbol as well as the decimal symbol itself, the numeric 
	/// symbol for grouping numbers, the length of the number groups.
	/// </p>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskInput"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.Mask"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskDataMode"/>
	/// <seealso cref="UltraDataGridView.UltraMaskEditorColumn.MaskDisplayMode"/>
	/// </remarks>
	[ System.Drawing.ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraCurrencyEditor.png") ]
	public class UltraCurrencyEditorColumn : UltraMaskEditorColumn
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of UltraCurrencyEditorColumn.
		/// </summary>
		public UltraCurrencyEditorColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of UltraCurrencyEditorColumn.
		/// </summary>
		public UltraCurrencyEditorColumn( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		#endregion Constructor

		#region DefaultValueType

		/// <summary>
		/// Currency values default to decimal, which keeps base-ten amounts exact; with binary
		/// floating point, 0.1 + 0.2 would not equal 0.3.
		/// </summary>
		internal protected override Type DefaultValueType
		{
			get
			{
				return typeof( decimal );
			}
		}

		#endregion DefaultValueType
	}

	#endregion UltraCurrencyEditorColumn

}
