using System;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Event args for StyleChanged event.
    /// </summary>
    public class StyleChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Null or empty means the global styles changed; ComponentRole clears its cache for null
        /// and for a name equal to its own library.
        /// </summary>
        private string styleSetLibrary;

        /// <summary>
        /// Initializes StyleChangedEventArgs
        /// </summary>
        public StyleChangedEventArgs() { }

        /// <summary>
        /// Initializes StyleChangedEventArgs with the StyleSetLibrary
        /// </summary>
        /// <param name="styleSetLibrary">Name of the style library that triggered the event.  If this
        /// value is null or empty, then it is the global Infragistics styles that changed.</param>
        public StyleChangedEventArgs( string styleSetLibrary )
            : this()
        {
            this.styleSetLibrary = styleSetLibrary;
        }
        
        /// <summary>
        /// Returns the style set library that changed
        /// </summary>
        public string StyleSetLibrary
        {
            get
            {
                return this.styleSetLibrary;
            }
        }
    }
}
