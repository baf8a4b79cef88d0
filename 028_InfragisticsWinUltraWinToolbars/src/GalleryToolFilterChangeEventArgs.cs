using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides data for the <see cref="PopupGalleryTool"/> filter change event.
    /// </summary>
    public class GalleryToolFilterChangeEventArgs : ToolEventArgs
    {
        /// <summary>
        /// Creates an instance of the <see cref="GalleryToolFilterChangeEventArgs"/> class.
        /// </summary>
        /// <param name="tool">The <see cref="PopupGalleryTool"/> instance that raised the event.</param>
        /// <param name="filter">The <see cref="GalleryToolItemGroupFilter"/> instance as reslted of the change.</param>
        public GalleryToolFilterChangeEventArgs(PopupGalleryTool tool, GalleryToolItemGroupFilter filter)
            : base(tool)
        {
            // The filter is stored as passed and is never changed afterwards.
            this.filter = filter;
        }

        /// <summary>
        /// The <see cref="PopupGalleryTool"/> instance that raised the event.
        /// </summary>
        public PopupGalleryTool GalleryTool { get { return this.Tool as PopupGalleryTool; } }

        /// <summary>
        /// The <see cref="GalleryToolItemGroupFilter"/> instance as reslted of the change.
        /// </summary>
        public GalleryToolItemGroupFilter Filter { get { return this.filter; } }

        #region Base Class Overrides


		/// <summary>
		/// This hides the inherited Tool from the editor browser but still returns base.Tool, the
		/// UnderlyingTool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		/// <summary>
        /// Returns the tool
        /// </summary>
		new public ToolBase Tool { get { return base.Tool; } }

		#endregion Base Class Overrides

		#region Private Vars

		/// <summary>
		/// This is set only by the constructor.
		/// </summary>
		GalleryToolItemGroupFilter filter;

		#endregion Private Vars
	}
}
