using Infragistics.Shared;

/// <summary>
/// Holds the one resource customizer for the assembly; it is created when this class is first
/// touched.
/// </summary>
internal class ResourceCustomizerLocator
{
    // This static property is used in resource management. It should be initialized ASAP in the 
    // assembly before any resource related code will be executed.
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
