/*
 * Hosts a popup gallery's filter-list dropdown as a popup control. The agent passed in goes to the
 * base class. One main UI element is built on first request and reused to lay out the children.
 * Gallery lookups go through the agent held as MenuAgent.
 */
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuControl Class

    internal sealed class GalleryToolFilterListMenuControl : PopupControlBase
    {        
		#region Member Variables

        /// <summary>
        /// Stays null until GetControlUIElement first runs, then is returned unchanged on every
        /// later call.
        /// </summary>
        private GalleryToolFilterListMenuControlUIElement mainElement;

		#endregion // Member Variables

		#region Constructor

        internal GalleryToolFilterListMenuControl( GalleryToolFilterListMenuAgent agent )
            : base( agent )
		{			
		}

		#endregion // Constructor

        #region Protected / Internal Methods

        #region GetControlUIElement


/// <summary>
		/// Return the UIElement where the child elements of this control will be positioned in.
		/// </summary>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == this.mainElement )
				this.mainElement = new GalleryToolFilterListMenuControlUIElement( this );

			return this.mainElement;
		}

		#endregion // GetControlUIElement

        #endregion // Protected / Internal Methods
    
        #region Internal Properties

        /// <summary>
        /// Casts MenuAgent to the filter-list agent type, so any other agent type throws here.
        /// </summary>
        internal PopupGalleryTool GalleryTool { get { return ((GalleryToolFilterListMenuAgent)this.MenuAgent).GalleryTool; } }

        #endregion // Internal Properties
    }

    #endregion // GalleryToolFilterListMenuControl Class
}
