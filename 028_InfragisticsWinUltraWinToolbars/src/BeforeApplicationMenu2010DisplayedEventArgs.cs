using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the event arguments for the <see cref="UltraToolbarsManager.BeforeApplicationMenu2010Displayed"/> event.
    /// </summary>
    public class BeforeApplicationMenu2010DisplayedEventArgs : CancelEventArgs
    {
        private PopupToolBase activeContentTool;

        /// <summary>
        /// Constructor for the <see cref="BeforeApplicationMenu2010DisplayedEventArgs"/> event arguments.
        /// </summary>
        /// <param name="activeContentTool">The tool that the user double-clicked to show the application menu
        /// and whose <see cref="PopupToolBase.DropDownControl"/> will be displayed if the user does not cancel this event.</param>
        public BeforeApplicationMenu2010DisplayedEventArgs(PopupToolBase activeContentTool)
        {
            // Handlers may replace this through ActiveContentTool before the menu is shown.
            this.activeContentTool = activeContentTool;
        }

        /// <summary>
        /// Returns or sets the tool that the user clicked to display the application menu in the content area.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This is the tool whose <see cref="PopupToolBase.DropDownControl"/> will be displayed as the result of the user double-clicking.
        /// </para>
        /// <para class="body">
        /// This property is writeable in order to offer an opportunity to completely change the application menu as the result of the event 
        /// in cases where the default application menu-button tool instance is not what is wanted.
        /// </para>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.ApplicationMenu2010"/>
        public PopupToolBase ActiveContentTool { get { return this.activeContentTool; } set { this.activeContentTool = value; } }
    }
}
