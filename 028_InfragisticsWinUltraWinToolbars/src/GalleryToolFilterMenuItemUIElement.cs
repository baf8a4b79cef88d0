/*
 * Draws one entry of a gallery's filter-list menu and answers context lookups for it. The menu
 * item is stored as the primary context, and Filter reads the filter back from it. Context
 * requests for the filter type resolve to that filter. While the customize dialog has this filter
 * selected, a two-pixel frame is drawn inside the entry's bounds.
 */
using System;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterMenuItemUIElement class

    public class GalleryToolFilterMenuItemUIElement : PopupMenuItemUIElement
    {
        internal GalleryToolFilterMenuItemUIElement( UIElement parent, GalleryToolFilterMenuItem menuItem )
            : base( parent, menuItem )
        {
            base.PrimaryContext = (object)menuItem;
        }

        public override object GetContext( Type type, bool checkParentElementContexts )
        {
            // Matches the filter type or any subclass of it. A null or unrelated type falls
            // through to the base lookup.
            if ( null != type && ( type == typeof( GalleryToolItemGroupFilter ) || type.IsSubclassOf( typeof( GalleryToolItemGroupFilter ) ) ) )
                return this.Filter;

            return base.GetContext( type, checkParentElementContexts );
        }

        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( null != tbm && tbm.Customizing && null != tbm.CustomizeDialog && this.Filter == tbm.CustomizeDialog.SelectedObject )
            {
                using ( System.Drawing.Pen pen = Infragistics.Win.Utilities.CreatePen( System.Drawing.SystemColors.ControlText, 2 ) )
                {
                    // Insetting by one pixel keeps the centred two-pixel stroke inside Rect.
                    drawParams.Graphics.DrawRectangle( pen, System.Drawing.Rectangle.Inflate( this.Rect, -1, -1 ) );
                }
            }

            base.OnAfterDraw( ref drawParams );
        }

        public GalleryToolItemGroupFilter Filter
        {
            get
            {
                // Returns null when the primary context is not a filter menu item.
                GalleryToolFilterMenuItem fm = this.PrimaryContext as GalleryToolFilterMenuItem;
                return null != fm ? fm.Filter : null;
            }
        }
    }

    #endregion // GalleryToolFilterMenuItemUIElement class
}
