namespace Infragistics.Win
{
	/// <summary>
	/// Holds the names used to identify this assembly and the design-time assembly that its
	/// designer and editor attributes name as strings.
	/// </summary>
	internal class AssemblyRef
	{
		/// <summary>
		/// Full strong name of the design-time assembly, so it can be referenced as a string without a
		/// compile-time dependency.
		/// </summary>
		public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string DESIGN = Design;
		public const string BaseResourceName = "Infragistics.Win.Misc.strings";
	}
}
