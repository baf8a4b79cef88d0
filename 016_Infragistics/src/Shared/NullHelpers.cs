namespace Infragistics.Shared
{
	/// <summary>
	/// Null tests that compare references only, whatever equality operators the type defines.
	/// </summary>
	internal static class NullHelpers
	{
		public static bool IsNull( object value )
		{
			return value == null;
		}

		public static bool IsNotNull( object value )
		{
			return value != null;
		}
	}
}
