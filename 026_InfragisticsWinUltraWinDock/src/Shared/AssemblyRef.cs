namespace Infragistics.Shared
{
	/// <summary>
	/// Holds the name of the design-time assembly that this assembly's designer attributes name as strings.
	/// </summary>
	internal class AssemblyRef
	{
		/// <summary>
		/// Full strong name of the design-time assembly, so it can be referenced as a string without a
		/// compile-time dependency.
		/// </summary>
		public const string Infragistics4_Win_v18_1_Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string InfragisticsWinUltraWinDockDesign = Infragistics4_Win_v18_1_Design;
	}
}
