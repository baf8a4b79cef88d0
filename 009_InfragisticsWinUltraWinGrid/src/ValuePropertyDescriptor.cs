using System;
using System.Collections;
using System.ComponentModel;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region ValuePropertyDescriptor

	/// <summary>
	/// The property of the one column ("Value") a band gets when it is bound to a list of values
	/// of a known type, such as strings: the value is the list item itself.
	/// </summary>
	internal class ValuePropertyDescriptor : ValuePropertyDescriptorBase
	{
		private UltraGridBand band;

		internal ValuePropertyDescriptor( Type type, UltraGridBand band, string name ) : base( type, name )
		{
			this.band = band;
		}

		/// <summary>
		/// The values can be changed: a change replaces the item in the band's list.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Replaces the list item with the value: the same object when the list holds it, else
		/// the first equal item.
		/// </summary>
		public override void SetValue( object component, object value )
		{
			IList list = this.band.List;
			if ( null == list )
				return;

			int index = -1;
			for ( int i = 0; i < list.Count && index < 0; i++ )
			{
				if ( object.ReferenceEquals( list[i], component ) )
					index = i;
			}

			if ( index < 0 )
				index = list.IndexOf( component );

			if ( index >= 0 )
				list[index] = value;
		}
	}

	#endregion // ValuePropertyDescriptor
}
