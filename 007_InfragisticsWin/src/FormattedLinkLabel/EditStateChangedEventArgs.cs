using System;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Event arguements for <see cref="FormattedLinkLabel.EditStateChanged"/> event.
    /// <seealso cref="FormattedLinkLabel.EditStateChanged"/>
    /// </summary>
    public class EditStateChangedEventArgs : EventArgs
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="EditStateChangedEventArgs"/> class.
		/// </summary>
        public EditStateChangedEventArgs() 
        {
        }
        
    }
}
