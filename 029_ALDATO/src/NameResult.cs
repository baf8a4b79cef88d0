namespace ALDATO
{
    /// <summary>
    /// State of checking an entered node name.
    /// </summary>
    public enum NameResult
    {
        /// <summary>
        /// Default value 0. Every other member names one reason a name or alias check did not pass.
        /// </summary>
        OK,
        /// <summary>
        /// Alias contains an unknown character.
        /// </summary>
        UnknownAlias,
        /// <summary>
        /// Alias does not fulfill properties.
        /// </summary>
        InvalidAlias,
        /// <summary>
        /// Alias may be invalid due to name space conflict.
        /// </summary>
        AmbiguousAlias,
        /// <summary>
        /// Name is missing
        /// </summary>
        MissingName,
        /// <summary>
        /// Name is not unique in current subtree
        /// </summary>
        DuplicatedName,
    }
}
