/*
 * Declares a converter with no overrides, so it behaves exactly like the base TypeConverter.
 */
using System.ComponentModel;

namespace ALDATO.Design {
	class RotationConverter : TypeConverter {
	}
}
