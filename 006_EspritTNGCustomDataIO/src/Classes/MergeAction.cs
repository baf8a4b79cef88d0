namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// What importing custom settings does with one setting of the current and the imported side.
    /// </summary>
    public enum MergeAction
    {
        /// <summary>Adds the imported setting that the current data lacks.</summary>
        CreateNew,

        /// <summary>Removes the current setting that the import lacks.</summary>
        DeleteOld,

        /// <summary>Replaces the current setting by the imported one with the same key.</summary>
        Overwrite,

        /// <summary>Leaves the current setting as it is.</summary>
        Ignore
    }
}
