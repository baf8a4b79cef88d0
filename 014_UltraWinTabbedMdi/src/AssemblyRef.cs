/// <summary>
/// Holds constant strings that name this assembly, its product, its design-time assembly and its
/// string resource base name. The private constructor stops anyone from creating an instance.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinTabbedMdi.strings";
	internal const string AssemblyPrefix = "Infragistics4";
	public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinTabbedMdi.v18.1";
	internal const string AssemblyName = "Infragistics4.Win.UltraWinTabbedMdi.v18.1";
	internal const string AssemblyProduct = "Infragistics4.Win.UltraWinTabbedMdi";
	internal const string AssemblyDescriptionBase = "Infragistics UltraTabbedMdiManager Component class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	private AssemblyRef()
	{
	}
}

internal class ResourceCustomizerLocator
{
	private ResourceCustomizerLocator()
	{
	}

	/// <summary>
	/// A single shared ResourceCustomizer, created when the class is first used. Because the
	/// constructor is private, this static field is the only way to reach it.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
