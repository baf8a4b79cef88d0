using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Implements a ColorsCollectionBase to hold all system colors.
	/// </summary>
	[ComVisible(false)]
	public class SystemColorsCollection : ColorsCollectionBase
	{
		#region FillColors
		/// <summary>
		/// Fills the list with the system colors, in the order of the <see cref="KnownColor"/> enumeration.
		/// </summary>
		protected override void FillColors()
		{
			foreach ( KnownColor knownColor in Enum.GetValues( typeof( KnownColor ) ) )
			{
				Color color = Color.FromKnownColor( knownColor );

				if ( color.IsSystemColor )
					this.Add( color );
			}
		}
		#endregion //FillColors
	}
}
