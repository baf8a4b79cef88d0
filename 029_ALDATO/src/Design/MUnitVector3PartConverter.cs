/*
 * Converts text typed into one component (X, Y or Z) of a unit-vector property in a property grid.
 * The number is written into a copy of the owning vector, which is normalized. The whole
 * normalized vector is then pushed into the dependant property of a GdmlPropertyDescriptor. The
 * normalized component is returned, so the edited field shows the rescaled number rather than the
 * raw input.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using BrateTor.SimNCApiBasics;


namespace ALDATO.Design {
	class MUnitVector3PartConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string)) return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if(value is string) {
				// context.Instance must be an MVector3, SVector3 or SPoint3, or this constructor
				// throws ArgumentException.
				var vector = new MVector3(context.Instance);
				// Text that does not parse is treated as 0 rather than rejected.
				if(!double.TryParse((value as string).Trim(), System.Globalization.NumberStyles.Float, culture, out double double_value)) double_value = 0;
				double_value = BS.IsZero(double_value) ? 0 : double_value;
				if(context.PropertyDescriptor.Name == "X") vector.X = double_value;
				else if(context.PropertyDescriptor.Name == "Y") vector.Y = double_value;
				else if(context.PropertyDescriptor.Name == "Z") vector.Z = double_value;
				// Example: editing X of (0,0,1) to 1 gives (1,0,1), which normalizes to about
				// (0.707,0,0.707), so 0.707 is returned. A vector that ends up zero-length makes
				// Normalize throw ArithmeticException, which is reported as ERR_NOT_NULL.
				try { 
					vector.Normalize();
					if(context.PropertyDescriptor.Name == "X") double_value = vector.X;
					else if(context.PropertyDescriptor.Name == "Y") double_value = vector.Y;
					else if(context.PropertyDescriptor.Name == "Z") double_value = vector.Z;

					var gdmlDescriptor = context.PropertyDescriptor as GdmlPropertyDescriptor;
					if( gdmlDescriptor != null ) {
						var gdmlDependantDescriptor = gdmlDescriptor.DependantProperty as GdmlPropertyDescriptor;
						gdmlDescriptor.DependantProperty.SetValue(gdmlDependantDescriptor.Component, vector);
                    }
				}
				catch(System.ArithmeticException) {
					throw new ArgumentException(Properties.Resources.ERR_NOT_NULL);
				}
				// A refresh is queued because the other two components may have changed through
				// normalization.
				Program.AddUpdateActions( UpdateActions.RefreshPropertyGrid );
				return BS.IsZero(double_value) ? 0 : double_value;
            }
            return base.ConvertFrom(context, culture, value);
		}
	}
}
