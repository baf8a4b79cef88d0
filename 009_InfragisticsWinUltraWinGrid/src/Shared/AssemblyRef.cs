/// <summary>
/// Name constants for this assembly: its resource base name, and the design-time assembly that
/// its designer and editor attributes name as strings.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.strings";
	public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string WinDesign = Design;
}

/// <summary>
/// Keeps one shared resource customizer for the whole assembly, created when the class is first
/// used.
/// </summary>
internal class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
