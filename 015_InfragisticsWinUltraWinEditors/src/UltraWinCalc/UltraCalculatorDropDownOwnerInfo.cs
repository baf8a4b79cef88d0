namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	using System;
	using Infragistics.Win;
	using System.Globalization;

	/// <summary>
	/// Class that exposes editor attributes to a UltraCalculatorDropDown.
	/// </summary>
	public class UltraCalculatorDropDownOwnerInfo : EditorWithTextDropDownControlOwnerBase 
	{
		private UltraCalculatorDropDown owner;
		// Since we are now deriving from an editor base class and
		// more and more editors are being put into grids, it is
		// easier to implement library specific provider support
		// via an OwnerInfo class.
		//
		/// <summary>
		/// Initializes a new <see cref="UltraCalculatorDropDownOwnerInfo"/>
		/// </summary>
		public UltraCalculatorDropDownOwnerInfo(UltraCalculatorDropDown owner)
            : base(owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets the format string and provider to be used when getting or setting the value of the control.
		/// </summary>
		/// <remarks><para>This method allows the owner of a control to specify the information used to convert a value obtained from the control (via the <see cref="IUltraControl.Value"/> property) or to set the value of the control (via the <see cref="IUltraControl.Value"/> property when the editor is not in edit mode). Such owners will typically be data bound UI elements such as the cells in the grid, columns in the grid, etc.</para></remarks>
		/// <seealso cref="EditorWithText.StringFormat"/>
		/// <seealso cref="EditorWithText.PromptChar"/>
		/// <seealso cref="IUltraControl.Value"/>
		/// <seealso cref="System.IFormatProvider"/>
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;

			// When both symbols are auto-detected, a null provider lets the symbols follow the
			// current thread's culture at the time the value is converted, rather than being fixed
			// now.
			if (this.owner.AutoDetectDecimalSymbol &&
				this.owner.AutoDetectGroupSymbol)
			{
				// in this case, we can simply return null since the decimal symbol and
				// group symbols will be auto detected based on the current thread's 
				// current culture info
				provider = null;
				return;
			}
			else if (this.owner.DecimalSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator && this.owner.GroupSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
			{
				// we can return that culture info as long as it supports those symbols
				provider = CultureInfo.CurrentCulture;
				return;
			}

			// A new CultureInfo is built from the culture name so that its NumberFormatInfo can be
			// changed. Setting separators on the NumberFormatInfo of CultureInfo.CurrentCulture is
			// not allowed when that culture is read-only, and any change would also reach every
			// other user of the thread culture.
			CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name);

			// if we're not autodetecting each setting than we need to reset that
			// setting on a clone
			if (!this.owner.AutoDetectDecimalSymbol ||
				!this.owner.AutoDetectGroupSymbol)
			{
				// Only the symbols that are not auto-detected are overwritten. Each symbol that is
				// auto-detected keeps the value the current culture gives it.
				NumberFormatInfo format2 = culture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
				
				// since we create a clone, we don't worry about reseting back
				if (format2 != null && !this.owner.AutoDetectDecimalSymbol)
					format2.NumberDecimalSeparator = this.owner.DecimalSymbol;

				if (format2 != null && !this.owner.AutoDetectGroupSymbol)
					format2.NumberGroupSeparator = this.owner.GroupSymbol;
			}

			// The returned culture keeps every other number and date setting of the current
			// culture; only the separators set above differ.
			provider = culture;
		}
	}
}
