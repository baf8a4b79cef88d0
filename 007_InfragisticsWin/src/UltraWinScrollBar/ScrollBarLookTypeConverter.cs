using System;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Class used by the designer to convert ScrollBarLook objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// TypeConverters are used to convert items to and from their serialized formats as well as be used
	/// by the designer for iterating through available items of a specified type. I.e. the StandardValues property
	/// on the returned descriptors will contain an collection of standard values the convertor handles.
	/// </p>
	/// <p class="body">
	/// The ScrollBarLookTypeConverter is meant to be used only by the PropertyGrid for handling ScrollBarLook
	/// properties of other objects. As such, it does not support retrieving the values via the GetProperties
	/// method since the ScrollBarLook class do not have public properties of its own that you would need
	/// to call on each item in the collection.
	/// </p>
	/// </remarks>
	/// <seealso cref="ScrollBarLook"/>
	/// <seealso cref="ScrollBarViewStyle"/>
	/// <seealso cref="ScrollBarArrowStyle"/>
	public sealed class ScrollBarLookTypeConverter : ExpandableObjectConverter
	{
		#region CanConvertTo

		/// <summary>
		/// See <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/>
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Check for destinationType going to the design serialization code
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			// Every other destination type, including string, goes to the expandable converter, so
			// the look still expands into sub-properties in the property grid.
			return base.CanConvertTo(context, destinationType);
		}
		#endregion //CanConvertTo

		#region ConvertTo

		/// <summary>
		/// See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, Object, Type)"/>
		/// </summary>
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			// The check comes first so a null destination throws here rather than falling through
			// to the base converter.
			if (destinationType == null)
				throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_173"));

			// Check for destinationType going to the design serialization code
			if (destinationType == typeof(InstanceDescriptor) &&
				value is ScrollBarLook)
			{
				// Only a public parameterless constructor is looked up, so the generated code will
				// just create a new look with no arguments.
				ConstructorInfo constructor = value.GetType().GetConstructor(new Type[] { });
				// When the runtime type has no such constructor, the base conversion is used
				// instead of producing a descriptor that could not be built.
				if (constructor != null)
					return new InstanceDescriptor(constructor, new Object[] { }, false);
			}

			// Values that are not a look, or any destination other than InstanceDescriptor, end up
			// here.
			return base.ConvertTo(context, culture, value, destinationType);
		}
		#endregion //ConvertTo
	}
}
