/*
 * Exposes one static ResourceCustomizer, created when the class is initialized.
 */
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
