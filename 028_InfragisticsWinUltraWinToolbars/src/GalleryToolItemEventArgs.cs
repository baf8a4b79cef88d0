using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides data for the <see cref="PopupGalleryTool"/> item events.
    /// </summary>
    public class GalleryToolItemEventArgs : ToolEventArgs
    {
        /// <summary>
        /// Creates an instance of the <see cref="GalleryToolItemEventArgs"/> class.
        /// </summary>
        /// <param name="tool">The <see cref="PopupGalleryTool"/> instance that raised the event.</param>
        /// <param name="group">The <see cref="GalleryToolItemGroup"/> in reference to which the event occured.</param>
        /// <param name="item">The <see cref="GalleryToolItem"/> in reference to which the event occured.</param>
        /// <param name="itemLocation">The <see cref="GalleryArea"/> indicating where the item is located.</param>
        public GalleryToolItemEventArgs(PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item, GalleryArea itemLocation)
            : base(tool)
        {
            // The group, item and location are stored as passed and are read-only afterwards.
            this.group = group;
            this.item = item;
            this.itemLocation = itemLocation;
        }

        /// <summary>
        /// The <see cref="PopupGalleryTool"/> instance that raised the event.
        /// </summary>
        public PopupGalleryTool GalleryTool { get { return this.Tool as PopupGalleryTool; } }

        /// <summary>
        /// The <see cref="GalleryToolItemGroup"/> in reference to which the event occured.
        /// </summary>
        public GalleryToolItemGroup Group { get { return this.group; } }

        /// <summary>
        /// The <see cref="GalleryToolItem"/> in reference to which the event occured.
        /// </summary>
        public GalleryToolItem Item { get { return this.item; } }

        /// <summary>
        /// The <see cref="GalleryArea"/> indicating where the item is located.
        /// </summary>
        public GalleryArea ItemLocation { get { return this.itemLocation; } }

        #region Base Class Overrides


		/// <summary>
		/// This hides Tool from the editor browser; GalleryTool is the typed accessor and returns
		/// null if the underlying tool is not a PopupGalleryTool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		/// <summary>
        /// Returns the tool
        /// </summary>
		new public ToolBase Tool { get { return base.Tool; } }

		#endregion Base Class Overrides

		#region Private Vars

		/// <summary>
		/// This is set only by the constructor and may be null if the caller passes null.
		/// </summary>
		GalleryToolItemGroup group;

		GalleryToolItem item;

		/// <summary>
		/// This records which gallery area holds the item, as given by the caller.
		/// </summary>
		GalleryArea itemLocation;

		#endregion Private Vars
	}
}
