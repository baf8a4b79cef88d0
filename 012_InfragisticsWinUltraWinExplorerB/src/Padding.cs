/*
 * Holds four integer edge sizes, which the metrics classes store per view style and add up into
 * horizontal and vertical totals.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    #region Class Padding

    /// <summary>
    /// Because this is a class, a cached Padding field can hold null to mean "not yet computed",
    /// and each ResetCachedMetrics method sets those fields back to null.
    /// </summary>
    internal class Padding
    {
        private int left;
        private int top;
        private int right;
        private int bottom;

        /// <summary>
        /// Constructor. 
        /// </summary>
        internal Padding(int left, int top, int right, int bottom)
        {
            // Values are stored as given and can only be read after construction.
            this.left   = left;
            this.top    = top;
            this.right  = right;
            this.bottom = bottom;
        }

        #region Properties

        internal int Left
        {
            get
            {
                return this.left;
            }
        }

        internal int Top
        {
            get
            {
                return this.top;
            }
        }

        internal int Right
        {
            get
            {
                return this.right;
            }
        }

        internal int Bottom
        {
            get
            {
                return this.bottom;
            }
        }
        #endregion Properties
    }
        #endregion //Padding
}
