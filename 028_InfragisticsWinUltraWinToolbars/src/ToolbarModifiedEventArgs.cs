namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides information about <see cref="UltraToolbarsManager"/> events that deal with modifications to toolbars. 
	/// </summary>
	/// <remarks>
	/// The following events use this class to provide data:<br></br><ul>
	/// <li>ToolbarModified</li>
	/// </ul>
	/// </remarks>
	public class ToolbarModifiedEventArgs : ToolbarEventArgs
    {
		/// <summary>
		/// This is fixed at construction; handlers cannot change the change type.
		/// </summary>
		private ToolbarChangeType toolbarChangeType;

		/// <summary>
		/// Creates an instance of the ToolbarModifiedEventArgs class.
		/// </summary>
		/// <param name="toolbar">The toolbar being referenced.  This will be the same as the UltraToolbar object in the Key
		/// of the ToolbarsCollection that corresponds to the tool in question.</param>
		/// <param name="toolbarChangeType">The <see cref="ToolbarChangeType"/> value that specifies the type of change.</param>
        public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType toolbarChangeType) : base(toolbar)
        {
			// The toolbar is stored by the ToolbarEventArgs base.
			this.toolbarChangeType = toolbarChangeType;
        }

        /// <summary>
        /// Returns the ToolbarChange type of the event.
        /// </summary>
        public ToolbarChangeType ToolbarChangeType   
        { 
            // This returns the change type given to the constructor.
            get{ return this.toolbarChangeType; }
        }
    }
}
