namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Arguments for the UltraTabControl.Scrolling event.
    /// </summary>
    /// <remarks>
    /// <p class="body">The TabScrollingEventArgs class is the event arguments for the <see cref="UltraTabControl.Scrolling"/> event.</p>
    /// </remarks>
    public class TabScrollingEventArgs: System.ComponentModel.CancelEventArgs
    {
        #region Instance Variables

        /// <summary>
        /// Unlike the Scrolled args, these derive from CancelEventArgs, so a handler can set Cancel
        /// to stop the scroll before it happens.
        /// </summary>
        private ScrollType		scrollType;
        private	int				scrollIncrement;

        #endregion Instance Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TabScrollingEventArgs class with the 
        /// specified scrollType and scrollIncrement.
        /// </summary>
        /// <param name="scrollType">The type of scroll</param>
        /// <param name="scrollIncrement">The number of positions to scroll</param>
        public TabScrollingEventArgs( ScrollType scrollType, int scrollIncrement ) 
        {
            // Type and increment are read-only here as well; cancelling is the only way a handler
            // can affect the pending scroll.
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
