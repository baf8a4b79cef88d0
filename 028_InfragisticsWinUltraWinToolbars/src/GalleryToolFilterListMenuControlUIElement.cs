using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuControlUIElement Class

    /// <summary>
    /// Control UIElement for a drop down menu.
    /// </summary>
    public  class GalleryToolFilterListMenuControlUIElement : PopupMenuControlUIElement
    {
		#region Constructor

		internal GalleryToolFilterListMenuControlUIElement( GalleryToolFilterListMenuControl popupControl )
			: base( popupControl )
        {
        }

		#endregion // Constructor

        #region Properties

        #region Protected


        /// <summary>
		/// Returns the capacity of the array to be passed to GetChildFromPoint or GetChildrenWithRect
		/// methods to get the child elements. When no arguments are passed to these methods, this value
		/// will be used to allocate the array.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			// Sized to the number of group filters, one child element per filter entry.
			get { return this.GalleryTool.GroupFilters.Count; }
		}

		#endregion // Protected

        #region Private / Internal

        private PopupGalleryTool GalleryTool
        {
            // Relies on the popup control always being a GalleryToolFilterListMenuControl, which
            // the constructor requires.
            get { return ((GalleryToolFilterListMenuControl)this.PopupControl).GalleryTool; }
        }

        #endregion // Private / Internal

		#endregion // Properties
	}

    #endregion // GalleryToolFilterListMenuControlUIElement Class
}
