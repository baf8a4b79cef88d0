/// <summary>
/// Holds compile-time string constants describing the assembly: the base name of its string
/// resources, the name prefix, the design-time assembly reference, short and full assembly names,
/// the product name, the description, the build configuration and a title suffix.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinExplorerBar.strings";
    internal const string AssemblyPrefix = "Infragistics4";
    public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinExplorerBar.v18.1";
    internal const string AssemblyName = "Infragistics4.Win.UltraWinExplorerBar.v18.1";
    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinExplorerBar";
    internal const string AssemblyDescriptionBase = "Infragistics UltraExplorerBar Control class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
