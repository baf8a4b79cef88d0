using Infragistics.Shared;

/// <summary>
/// Holds the one resource customizer of the toolbars assembly; it is created when this class is first touched.
/// </summary>
internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
