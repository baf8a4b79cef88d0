namespace ALDATO
{

    public enum VerificationState
    {
        /// <summary>
        /// Default value 0, so an uninitialised state reads as Unknown, not Ok.
        /// </summary>
        Unknown,
        /// <summary>
        /// No interruption, but maybe adjustable information
        /// </summary>
        Warnings,
        /// <summary>
        /// Simulation will not work
        /// </summary>
        Errors,
        /// <summary>
        /// No interruption, all correct
        /// </summary>
        Ok,
    }
}
