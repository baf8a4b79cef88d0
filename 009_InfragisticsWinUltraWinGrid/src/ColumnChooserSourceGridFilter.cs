using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// <see cref="System.ComponentModel.TypeConverter"/> class that filters out grids hosted
	/// inside an <see cref="UltraGridColumnChooser"/> from the list of available components.
	/// </summary>
    public class ColumnChooserSourceGridFilter : ComponentConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnChooserSourceGridFilter"/> class.
		/// </summary>
		/// <param name="type">A <see cref="Type"/> that represents the type of component to filter</param>
        public ColumnChooserSourceGridFilter(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Determines if the specified designer instance should be added to the available components exposed by this subclass of ReferenceConverter.
		/// </summary>	    
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
            UltraGrid grid = value as UltraGrid;

			// Keeps the chooser's own inner grid out of the designer list, so it cannot be chosen
			// as the chooser's source grid.
			if (grid != null && grid.Parent is UltraGridColumnChooser)
				return false;

			return base.IsValueAllowed( context, value );
		}
	}
}
