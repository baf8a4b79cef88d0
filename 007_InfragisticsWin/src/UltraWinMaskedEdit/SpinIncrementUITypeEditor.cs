#region Using directives

using System;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Runtime.InteropServices;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UITypeEditor used to edit the spin incrent(s) associated with a given numeric or
	/// DateTimeIncrement object. Instances of this class should, in general, not be
	/// created directly.
	/// </summary>
	[ComVisible(false)]
	public class SpinIncrementUITypeEditor : Infragistics.Shared.PrimitiveTypeUITypeEditor
	{
		/// <summary>
		/// Determines whether the specified type is is a supported type for this editor.
		/// </summary>
		protected override bool IsTypeSupported(Type type)
		{
			// Every built-in numeric type and DateTimeIncrement are accepted; for any other type
			// the base editor does not use this one.
			if (type == typeof(short) || 
				type == typeof(ushort) || 
				type == typeof(int) || 
				type == typeof(uint) ||
				type == typeof(long) ||
				type == typeof(ulong) ||
				type == typeof(byte) ||
				type == typeof(sbyte) ||
				type == typeof(float) ||
				type == typeof(double) ||
				type == typeof(decimal) ||
                type == typeof(Infragistics.Shared.DateTimeIncrement))

				return true;

			return false;
		}
	}


}
