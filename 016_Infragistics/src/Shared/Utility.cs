namespace Infragistics.Shared
{
	/// <summary>
	/// Names of the assemblies that the design-time attributes of the components refer to.
	/// </summary>
	internal static class Utility
	{
		/// <summary>
		/// The assembly that holds the designers of the Infragistics components.
		/// </summary>
		public const string INFRAGISTICS_DESIGN_ASSEMBLY = "Infragistics4.Win.v18.1.Design, Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKeyToken;

		/// <summary>
		/// The framework's design assembly.
		/// </summary>
		public const string SYSTEM_DESIGN_ASSEMBLY = "System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
	}
}
