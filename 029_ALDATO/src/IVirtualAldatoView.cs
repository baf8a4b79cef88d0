namespace ALDATO
{
    /// <summary>
    /// Interface to virtual view; extended by <see cref="IGdmlView"/>
    /// </summary>
    public interface IVirtualALDATOView
    {
        /// <summary>
        /// The only member of the base view contract that IGdmlView extends.
        /// </summary>
        bool IsInCompatibilityMode { get; }
    }
}
