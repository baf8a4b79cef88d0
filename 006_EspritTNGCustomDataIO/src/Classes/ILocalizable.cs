namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// A null CultureId passed to GetLocalizedValue skips straight to its fallback entries.
    /// </summary>
    public interface ILocalizable
    {
        /// <summary>
        /// Gets the currently set culture identifier or null for the invariant one
        /// </summary>
        string CultureId { get; }

        bool HasCultureId { get; }


        /// <summary>
        /// Is called to indicate the culture id has chagned
        /// </summary>
        void CultureChanged();
    }
}
