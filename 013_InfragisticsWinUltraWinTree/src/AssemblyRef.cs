/// <summary>
/// Collects string constants naming this assembly, its string resource base, its design-time
/// companion assembly and its build configuration, plus one shared resource customizer.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinTree.strings";
	internal const string AssemblyPrefix = "Infragistics4";
	public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinTree.v18.1";
	internal const string AssemblyName = "Infragistics4.Win.UltraWinTree.v18.1";
	internal const string AssemblyProduct = "Infragistics4.Win.UltraWinTree";
	internal const string AssemblyDescriptionBase = "Infragistics UltraTree Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Created once, when the class is first used, and shared by every caller through this static
	/// read-only field.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
