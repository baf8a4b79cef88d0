#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Type converter for a <see cref="DockAreaPane"/>.
	/// </summary>
	public sealed class DockAreaPaneConverter : PaneBaseConverter
	{
		/// <summary>
		/// Initializes a new instance of the <b>DockAreaPaneConverter</b> class.
		/// </summary>
		public DockAreaPaneConverter()
		{
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			// InstanceDescriptor support lets the designer emit a constructor call for the pane.
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts the given value object to the specified type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( null == destinationType )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_20") );

			if ( destinationType == typeof( InstanceDescriptor ) && value is DockAreaPane )
			{
				DockAreaPane pane = (DockAreaPane)value;

				// Uses the (DockedLocation, Guid) constructor so generated code recreates the pane
				// with the same internal id; if a derived type lacks it, the base converter
				// handles it.
				ConstructorInfo constructor = value.GetType().GetConstructor( new Type[] { typeof( DockedLocation ), typeof( Guid ) } );

				if ( null != constructor )
					return new InstanceDescriptor( constructor, new object[] { pane.DockedLocation, pane.InternalId }, false );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
