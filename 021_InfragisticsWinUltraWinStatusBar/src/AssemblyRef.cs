/// <summary>
/// Compile-time constants that name this assembly and its product, reference its design-time
/// assembly, and give the base name of its string resources, the build configuration and an empty
/// product title suffix.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinStatusBar.strings";
    private const string AssemblyPrefix = "Infragistics4";
    public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Infragistics4.Win.UltraWinStatusBar.v18.1";
    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinStatusBar.v18.1";
    internal const string AssemblyDescriptionBase = "Infragistics UltraStatusBar Control class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
