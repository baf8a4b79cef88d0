namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides information about <see cref="UltraToolbarsManager"/> tools. 
	/// </summary>
	/// <remarks>
	/// The following events use this class to provide data:<br></br><ul>
	/// 	<li>ToolClick</li></ul>
	/// </remarks>
	public class ToolClickEventArgs : ToolEventArgs
    {

        /// <summary>
        /// This may be null when the click did not come from a list tool item.
        /// </summary>
        private ListToolItem listToolItem;

        /// <summary>
        /// Creates an instance of the ToolClickEventArgs class.
        /// </summary>
        /// <param name="tool">The tool being referenced. </param>
		/// <param name="listToolItem">The <see cref="ListToolItem"/> representing the list tool item that triggered the tool click.</param>
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) : base(tool)
        {
            // The tool is held by ToolEventArgs, whose Tool throws if the tool is null.
            this.listToolItem = listToolItem;
        }
   
        /// <summary>
        /// The item in a ListTool that was clicked.
        /// </summary>
        public ListToolItem ListToolItem 
        { 
            // This returns the item given to the constructor.
            get{ return this.listToolItem; }
        }
    }
}
