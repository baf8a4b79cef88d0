using System;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Arguments for the UltraTabControl.Scrolled event.
    /// </summary>
    /// <remarks>
    /// <p class="body">The TabScrolledEventArgs class is the event arguments for the <see cref="UltraTabControl.Scrolled"/> event.</p>
    /// </remarks>
    public class TabScrolledEventArgs: System.EventArgs
    {
        #region Instance Variables

        /// <summary>
        /// Both values are fixed at construction; the event args expose them read-only, so handlers
        /// observe the scroll but cannot alter it.
        /// </summary>
        private ScrollType		scrollType;
        private	int				scrollIncrement;

        #endregion Instance Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TabScrolledEventArgs class with the 
        /// specified scrollType and scrollIncrement.
        /// </summary>
        /// <param name="scrollType">The type of scroll</param>
        /// <param name="scrollIncrement">The number of positions to scroll</param>
        public TabScrolledEventArgs( ScrollType scrollType, int scrollIncrement ) 
        {
            // Stored as given with no range check; a zero or negative increment passes through
            // unchanged to handlers.
            this.scrollType     = scrollType;
            this.scrollIncrement = scrollIncrement;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the scrollType.
        /// </summary>
        public ScrollType ScrollType    
        { 
            get { return this.scrollType; }
        }

        /// <summary>
        /// Returns the scrollIncrement. 
        /// </summary>
        public int ScrollIncrement	
        { 
            get { return this.scrollIncrement; }
        }

        #endregion Properties		
    }
}
