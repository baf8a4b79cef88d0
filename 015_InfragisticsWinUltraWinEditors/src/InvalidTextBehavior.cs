namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Defines actions upon invalid text.
    /// </summary>
    public enum InvalidTextBehavior
    {
        /// <summary>
        /// Revert to the last valid control.Value when the edited text is 
        /// invalid according to any of allow -Filter settings and there can 
        /// be no control.Value prior to setting the edited number .
        /// </summary>
        RevertToLastValidValue = 1,

        /// <summary>
        /// Revert to the original (value before edit) when the edited text is 
        /// invalid according to any of allow -Filter settings and there can 
        /// be no control.Value prior to setting the edited number .
        /// </summary>
        RevertToOriginalValue = 2,

        /// <summary>
        /// While in edit mode retain the text that is invalid this is still
        /// the edit's state and its contents and state are evaluated upon exit.
        /// </summary>
        PreserveWhileInEditMode = 3
    }
}
