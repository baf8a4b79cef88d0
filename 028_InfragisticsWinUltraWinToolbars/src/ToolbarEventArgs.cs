namespace Infragistics.Win.UltraWinToolbars
{
	using System;

	/// <summary>
	/// Provides information about <see cref="UltraToolbarsManager"/> events that deal with toolbar instances. 
	/// </summary>
	/// <remarks>
	/// The following events use this class to provide data:<br></br><ul>
	/// 	<li>ToolbarCustomized</li>
	/// 	<li>ToolbarCustomizationStarted</li>
	/// 	<li>ToolbarCustomizationCanceled</li>
	/// 	<li>ToolbarChanged</li>
	/// 	<li>ToolbarClosed</li></ul>
	/// </remarks>
	public class ToolbarEventArgs : EventArgs
	{
        /// <summary>
        /// The toolbar is stored as passed and is not unwrapped or null-checked.
        /// </summary>
        private UltraToolbar toolbar;


        /// <summary>
        /// Creates an instance of the ToolbarEventArgs class.
        /// </summary>
        /// <param name="toolbar">The toolbar being referenced. This will be the same as the UltraToolbar object
		/// in the Key of the ToolbarsCollection that corresponds to the tool in question.</param>
        public ToolbarEventArgs( UltraToolbar toolbar )
        {
            // A null toolbar is accepted and simply returned by Toolbar.
            this.toolbar = toolbar;
        }

        /// <summary>
        /// Returns the Toolbar to which the event applies.
        /// </summary>
        public UltraToolbar Toolbar 
        { 
            // This returns the toolbar passed to the constructor.
            get{ return this.toolbar; }
        }
    }
}
