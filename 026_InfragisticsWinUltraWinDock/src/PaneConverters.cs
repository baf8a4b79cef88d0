#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region PaneBaseConverter

	/// <summary>
	/// Type converter for the panes. It expands a pane in the property grid and lets the designer write a pane
	/// as a call of the constructor that takes its id and the ids and indexes of its floating and docked parents.
	/// </summary>
	public class PaneBaseConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts the given value object to the specified type.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( null == destinationType )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_20") );

			DockablePaneBase pane = value as DockablePaneBase;
			if ( destinationType == typeof( InstanceDescriptor ) && null != pane )
			{
				ConstructorInfo constructor = value.GetType().GetConstructor( new Type[] { typeof( Guid ), typeof( Guid ), typeof( int ), typeof( Guid ), typeof( int ) } );
				if ( null != constructor )
					return new InstanceDescriptor( constructor, new object[] { pane.InternalId,
						pane.ParentFloatingId, pane.ParentFloatingIndex, pane.ParentDockedId, pane.ParentDockedIndex }, false );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	#endregion PaneBaseConverter

	#region PanesCollectionConverter

	/// <summary>
	/// Type converter for the pane collections: the property grid shows the count of panes and
	/// expands to the panes.
	/// </summary>
	public class PanesCollectionConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Shows the collection as its count of panes.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			ICollection collection = value as ICollection;
			if ( destinationType == typeof( string ) && null != collection )
				return string.Format( culture, "({0})", collection.Count );

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	#endregion PanesCollectionConverter

	#region DockablePanesCollectionEditor

	/// <summary>
	/// Design time editor of the pane collections.
	/// </summary>
	public class DockablePanesCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// Creates an editor for the specified collection type.
		/// </summary>
		public DockablePanesCollectionEditor( Type type ) : base( type )
		{
		}

		/// <summary>
		/// The collections hold panes.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof( DockablePaneBase );
		}
	}

	#endregion DockablePanesCollectionEditor
}
