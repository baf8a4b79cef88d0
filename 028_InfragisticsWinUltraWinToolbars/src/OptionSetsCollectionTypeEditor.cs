using System;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The design-time editor of the manager's <see cref="OptionSetsCollection"/>; a new option set gets a key no other option set has.
	/// </summary>
	public class OptionSetsCollectionTypeEditor : CollectionEditor
	{
		/// <summary>
		/// Creates the editor for the collection type.
		/// </summary>
		public OptionSetsCollectionTypeEditor( Type type ) : base( type )
		{
		}

		/// <summary>
		/// The collection holds option sets.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof( OptionSet );
		}

		/// <summary>
		/// Creates an option set keyed "OptionSet1", "OptionSet2", ..., the first key the collection does not hold.
		/// </summary>
		protected override object CreateInstance( Type itemType )
		{
			OptionSetsCollection optionSets = this.Context != null ? this.Context.PropertyDescriptor.GetValue( this.Context.Instance ) as OptionSetsCollection : null;
			int index = 1;

			while ( optionSets != null && optionSets.Exists( "OptionSet" + index ) )
				index++;

			return new OptionSet( "OptionSet" + index );
		}
	}
}
