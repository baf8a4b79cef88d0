namespace Infragistics.Win.UltraWinEditors
{
    #region MethodInProgressFlags

    /// <summary>
    /// Helper structure used to make the control more exception safe while FireEvents is set to false and manual activation and deactivation calls are being exercised. 
    /// </summary>
    internal struct MethodInProgressFlags
    {
        /// <summary>
        /// Each flag marks that the matching method or property setter is running, so a nested or
        /// re-entrant call can see it and avoid repeating work. This matters while events are not
        /// being fired.
        /// </summary>
        public bool inOnEnter;
        public bool inOnLeave;
        /// <summary>
        /// Because this is a struct, copying it copies the flags. Set them on the stored field, not
        /// on a local copy, or the mark is lost.
        /// </summary>
        public bool inTextPropertySet;
    }
    #endregion // MethodInProgressFlags
}
