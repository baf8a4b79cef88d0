#region Using directives

using System;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

#endregion Using directives

namespace Infragistics.Win.UltraWinStatusBar
{
    #region UIElementMargins & UIElementMarginsTypeConverter

    /// <summary>
    /// Used to specify the margins. Used by the <see cref="UIElement.GetPreferredSize"/>.
    /// </summary>
    [TypeConverter(typeof(UIElementMargins.UIElementMarginsTypeConverter))]
	public class UIElementMargins : SubObjectBase, ICloneable
	{
		/// <summary>
		/// The value -1 is the default and the smallest allowed value. Every setter rejects
		/// anything below it.
		/// </summary>
		int left = -1;

		/// <summary>
		/// The left margin.
		/// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(-1)]
		public int Left
		{
			get { return this.left; }
			set
			{
				if ( value == left )
					return;

                if (value < -1)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_1"), value, SR.GetString("LE_V2_Exception_2"));

				left = value;

				this.NotifyPropChange( (Enum)StatusBarPropertyIds.Left );
			}
		}

		int top = -1;

		/// <summary>
		/// The top margin.
		/// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(-1)]
		public int Top
		{
			get { return this.top; }
			set
			{
				if ( value == top )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_3"), value,  SR.GetString("LE_V2_Exception_4"));

				top = value;

				this.NotifyPropChange( (Enum)StatusBarPropertyIds.Top );
			}
		}

		int right = -1;

		/// <summary>
		/// The right margin.
		/// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(-1)]
		public int Right
		{
			get { return this.right; }
			set
			{
				if ( value == right )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_5"), value, SR.GetString("LE_V2_Exception_6"));

				right = value;

				this.NotifyPropChange( (Enum)StatusBarPropertyIds.Right );
			}
		}

		int bottom = -1;

		/// <summary>
		/// The bottom margin.
		/// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(-1)]
		public int Bottom
		{
			get { return this.bottom; }
			set
			{
				if ( value == bottom )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_7"), value, SR.GetString("LE_V2_Exception_8"));

				bottom = value;

				this.NotifyPropChange( (Enum)StatusBarPropertyIds.Bottom );
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public UIElementMargins() : base()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="left">Left margin</param>
		/// <param name="top">Top margin</param>
		/// <param name="right">Right margin</param>
		/// <param name="bottom">Bottom margin</param>
		public UIElementMargins( int left, int top, 
			int right, int bottom ) : base( )
		{
			// The single bar in the bottom check evaluates both sides, but the result is the same
			// as a logical OR.
			if ( left < -1 || top < -1 || right < -1 | bottom < -1 )
				throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_9") );

			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>
		/// Resets the values to their default values.
		/// </summary>
		public void Reset()
		{
			// Reset writes the fields directly, so unlike the property setters it raises no change
			// notification.
			this.left = this.right = this.top = this.bottom = -1;
		}

		#region ICloneable
		/// <summary>
		/// Creates a clone of the object.
		/// </summary>
		/// <returns>An object that is a clone of the object</returns>
		public object Clone()
		{
			return new UIElementMargins( left, top, right, bottom );
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString()
		{
			return string.Format( "Left = {0}, Top = {1}, Right = {2}, Bottom = {3}", Left, Top, Right, Bottom );
		}

		/// <summary>
		/// Returns if this object is equal to another object.
		/// </summary>
		/// <param name="obj">The object to compare to.</param>
		/// <returns>True if the two objects are equal (have same properties).</returns>
		public override bool Equals( object obj )
		{
			// The type test already fails for null, so the later null check can never be reached.
			if ( !( obj is UIElementMargins ) )
				return false;

			if ( obj == null )
				return false;

			UIElementMargins rhs = (UIElementMargins)obj;

			return left	== rhs.left && top == rhs.top && right == rhs.right && bottom == rhs.bottom;
		}

		/// <summary>
		/// Gets the hashcode for the object instance.
		/// </summary>
		/// <returns>An integer hashcode for the object instance.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the base object and not from the four margins. Two margins that
			// are Equal may therefore hash differently.
			return base.GetHashCode( );
		}

		#endregion //ICloneable

		#region Operator Overloads

		/// <summary>
		/// Overloaded. Adds the specified UIElementMargins to the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle operator +( UIElementMargins margins, Rectangle rect )
		{
			return rect + margins;
		}

		/// <summary>
		/// Overloaded. Adds the specified UIElementMargins to the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle operator +( Rectangle rect, UIElementMargins margins )
		{
			// A null margins object leaves the rectangle unchanged.
			if ( null == margins )
				return rect;

			// Adding grows the rectangle outward on every side. For example, (10,10,20,20) with
			// all margins at 2 gives (8,8,24,24). Note that the default of -1 shrinks the
			// rectangle by 1 on each side.
			rect.X		-= margins.left;
			rect.Width	+= margins.left + margins.right;
			rect.Y		-= margins.top;
			rect.Height	+= margins.top + margins.bottom;

			return rect;
		}

		/// <summary>
		/// Overloaded. Subtracts the specified UIElementMargins from the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle operator -( UIElementMargins margins, Rectangle rect )
		{
			return rect - margins;
		}

		/// <summary>
		/// Overloaded. Subtracts the specified UIElementMargins from the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle operator -( Rectangle rect, UIElementMargins margins )
		{
			if ( null == margins )
				return rect;

			// Subtracting shrinks the rectangle inward and is the reverse of the addition. For
			// example, (8,8,24,24) minus margins of 2 gives (10,10,20,20).
			rect.X		+= margins.left;
			rect.Width	-= margins.left + margins.right;
			rect.Y		+= margins.top;
			rect.Height	-= margins.top + margins.bottom;

			return rect;
		}

		/// <summary>
		/// Overloaded. Indicates if the rect is equal to the specified margins object.
		/// </summary>
		public static bool operator ==( UIElementMargins margins, Rectangle rect )
		{
			try
			{
				// This compares the margins with the rectangle's edge coordinates, Right and
				// Bottom, and not with its width or height. A null margins object throws here, and
				// the catch turns that into false.
				return	margins.left	== rect.Left &&
						margins.top		== rect.Top &&
						margins.right	== rect.Right &&
						margins.bottom	== rect.Bottom;
			}
			catch 
			{
			}

			return false;
		}

		/// <summary>
		/// Overloaded. Indicates if the rect is not equal to the specified margins object.
		/// </summary>
		public static bool operator !=( UIElementMargins margins, Rectangle rect )
		{
			return !( margins == rect );
		}

		/// <summary>
		/// Overloaded. Indicates if the rect is equal to the specified margins object.
		/// </summary>
		public static bool operator ==( Rectangle rect, UIElementMargins margins )
		{
			return margins == rect;
		}

		/// <summary>
		/// Overloaded. Indicates if the rect is not equal to the specified margins object.
		/// </summary>
		public static bool operator !=( Rectangle rect, UIElementMargins margins )
		{
			return !( margins == rect );
		}

		/// <summary>
		/// Overloaded. Adds the specified UIElementMargins to the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle Add( UIElementMargins margins, Rectangle rect )
		{
			return rect + margins;
		}

		/// <summary>
		/// Overloaded. Adds the specified UIElementMargins to the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle Add( Rectangle rect, UIElementMargins margins )
		{
			return rect + margins;
		}

		/// <summary>
		/// Overloaded. Subtracts the specified UIElementMargins from the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle Subtract( UIElementMargins margins, Rectangle rect )
		{
			return rect - margins;
		}

		/// <summary>
		/// Overloaded. Subtracts the specified UIElementMargins from the rect and returns the resultant rectangle.
		/// </summary>
		public static Rectangle Subtract( Rectangle rect, UIElementMargins margins )
		{
			return rect - margins;
		}

		#endregion // Operator Overloads

		/// <summary>
		/// Type converter.
		/// </summary>
		public sealed class UIElementMarginsTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Conversion query.
			/// </summary>
			/// <param name="context">Type Descriptor context.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>True if conversion is possibe, otherwise false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// In most cases the destination type is the one we can convert to, 
				// or the instance descriptor (for code serialization).
				//
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Conversion method.
			/// </summary>
			/// <param name="context">Type Descriptor context.</param>
			/// <param name="culture">Culture.</param>
			/// <param name="value">Object to convert.</param>
			/// <param name="destinationType">Type to convert to.</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_10") );

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor )
					&& value is UIElementMargins )
				{
					ConstructorInfo ctor;
					UIElementMargins margins = (UIElementMargins)value;
					// This uses the public four-int constructor, so designer code rebuilds the
					// margins through the range check.
					ctor = typeof( UIElementMargins ).GetConstructor( new Type[] { typeof( int ), typeof( int ), typeof( int ), typeof( int ) } );

					if ( ctor != null )
						return new InstanceDescriptor( ctor, new object[] { margins.left, margins.top, margins.right, margins.bottom }, true );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
	}

	#endregion // UIElementMargins & UIElementMarginsTypeConverter
}
