using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event Argument for when the row editing template has changed.
    /// </summary>
    public class RowEditTemplateRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// An Empty argument for when the row editing template has changed.
        /// </summary>
        public static readonly RowEditTemplateRowChangedEventArgs Empty = new RowEditTemplateRowChangedEventArgs();

        /// <summary>
        /// Initializes a new instance of the <see cref="RowEditTemplateRowChangedEventArgs"/> class.
        /// </summary>
        public RowEditTemplateRowChangedEventArgs()
            : base()
        {
        }
    }
}
