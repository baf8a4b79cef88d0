/*
 * Holds a single static ResourceCustomizer instance, built at type initialization, shared
 * assembly-wide.
 */
using Infragistics.Shared;

internal class ResourceCustomizerLocator 
{
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
