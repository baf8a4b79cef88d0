/// <summary>
/// Holds one static ResourceCustomizer, created when the class is initialized and shared by every
/// caller.
/// </summary>
internal class ResourceCustomizerLocator
{
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
