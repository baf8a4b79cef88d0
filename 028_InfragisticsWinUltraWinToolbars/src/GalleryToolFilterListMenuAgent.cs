using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuAgent Class

    /// <summary>
    /// Menu agent for the drop-down that lists the gallery's group filters.
    /// </summary>
    internal sealed class GalleryToolFilterListMenuAgent : MenuItemMenuAgentBase
    {
		#region Member Variables

        private PopupGalleryTool galleryTool;

		#endregion // Member Variables
		
		#region Constructor

		public GalleryToolFilterListMenuAgent( PopupGalleryTool galleryTool, UltraToolbarsManager toolbarsManager ) 
            : base( toolbarsManager )
        {
            this.galleryTool = galleryTool;
        }

		#endregion // Constructor	

		#region Properties

		#region CanResize


/// <summary>
		/// Indicates if the dropdown can be resized to be smaller than the required
		/// size. Some dropdowns like the MRUPopupMenu need to be the required size
		/// but some branch off dropdown can be resized.
		/// </summary>
		protected internal override bool CanResize
		{
			// The filter list is always shown at its full required size.
			get{ return false; }
		}

		#endregion // CanResize

		#region UIRole

		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				return null != tm ? StyleUtils.GetRole( tm, StyleUtils.Role.PopupGalleryFilterListMenu ) : null;
			}
		}

		#endregion // UIRole

		#region ShowSupplementalDropShadows


        /// <summary>
        /// Indicates whether this element can supply additional drop shadows below and to the 
        /// right of itself as needed.
        /// </summary>
        protected override bool ShowSupplementalDropShadows
        {
            get
            {
                return false;
            }
        }

		#endregion // ShowSupplementalDropShadows

		#endregion // Properties

		#region IsMenuAnimationActive


/// <summary>
		/// Indicates if menu animation is active. If false AnimateMenu will not make
		/// an unnecessary call to MenuControl.VisibleChanged.
		/// </summary>
		/// <remarks>base implementation checks the property of the ToolbarsManager</remarks>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Office2000 always counts as animated, whatever MenuAnimationStyle says.
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return true;
				
				return (MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle);
			}
		}

		#endregion // IsMenuAnimationActive

        #region OkToDropDown


/// <summary>
		/// called before attempting to display a dropdown.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get
			{
				// With no visible filters the drop-down is never shown.
				return this.VisibleMenuItemCount != 0 ;
			}
		}

		#endregion // OkToDropDown

		#region OnPopupClosed


		/// <summary>
		/// Called when Popup control is closed for a dropdown.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			// Clears the tool's dropped-down flag before the base close handling runs.
			this.GalleryTool.FilterListDropedDown = false;
			base.OnPopupClosed( sender, e );
		}

		#endregion OnPopupClosed

		#region HideNonRecentlyUsedItems

		

		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				return false;
			}
		}

		#endregion // HideNonRecentlyUsedItems

		#region PopupTool	
	
		/// <summary>
		/// The PopupToolBase assoicated with this agent. NOTE: PopupMenuTool derives from PopupToolBase.
		/// </summary>
        protected internal override PopupToolBase PopupTool
        {
            get
            {
                return galleryTool; 
            }
        }
		#endregion PopupTool	

		#region ProcessNavigationKey

		
		/// <summary>
		/// Called when a key is pressed.
		/// </summary>
		/// <param name="keyCode">The keys pressed.</param>
		/// <returns>Returns true if the keydown does the action.</returns>
        protected internal override bool ProcessNavigationKey(Keys keyCode)
        {
			// Space acts only when an item is active; otherwise the key goes to the base handling.
			if (this.ActiveMenuItem != null)
			{
				// Space processes the item
				//
				if ( keyCode == Keys.Space )
				{
					// Call the OnClick instead of calling ProcessKeyEntry since 
					// ProcessKeyEntry will recursively call us back with the same
					// key.
					this.ActiveMenuItem.OnClick( );
					return true;
				}
			}

            return base.ProcessNavigationKey(keyCode);
        }
		#endregion ProcessNavigationKey

		#region ResolveMenuAppearance

        /// <summary>
        /// Called when the <see cref="MenuItemBase.ResolveAppearance"/>.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to resolve appearance properties into.</param>
        /// <param name="requestedProps">A ref param specifying the properties being requested, when the call to this method completes requestedProps
        /// will specifies the properties that were not resolved (unset in the appearance parameter)</param>
        /// <param name="context">Context object to get more information about the requestor. It can be null.</param>
        protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
        {
			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref requestedProps );
        }

		#endregion ResolveMenuAppearance	
    
		#region GetImageList


		/// <summary>
		/// Return the ImageList containing the image we are to display. This is called by the MenuItemUIElement
		/// in its GetImage method. In case of missing, etc images, it will look at the ImageSize and ImageTransparentColor
		/// values.
		/// </summary>
		/// <param name="context">Additional context you may want to use to get more information. Can be null.</param>
		/// <returns>The ImageList to use to get the image to display.</returns>
		protected internal override ImageList GetImageList( object context )
		{
			return ToolbarsManager.ImageListMenuResolved;
		}
		#endregion GetImageList
	
        #region GetPopupControl

        /// <summary>
        /// Called to create an instance of a class derived from PopupControlBase class.
        /// </summary>
        /// <returns>A PopupControlBase instance with its MenuAgent property set to this instance of this class.</returns>
        protected internal override PopupControlBase GetPopupControl()
        {
			GalleryToolFilterListMenuControl popupControl = new GalleryToolFilterListMenuControl( this );
            // Sized once at creation from the required size, since CanResize is false.
            popupControl.Size = this.CalculateRequiredDropDownSize();

            return popupControl; 
        }

        #endregion // GetPopupControl

        #region ShouldShowAddRemoveCheckColumn
		
		
		/// <summary>
		/// Called to determine if space for the Add/Remove Check column is to be kept any more.
		/// </summary>
        /// <param name="context">Additional context you may want to use to get more information. Can be null.</param>
		protected internal override bool ShouldShowAddRemoveCheckColumn( Object context )
		{
			// The check column stays so the selected filter can show its check mark, which comes
			// from IsCheckedAsVisible.
			return true;
		}
		#endregion ShouldShowAddRemoveCheckColumn

		#region ShouldShowImages
		
		/// <summary>
		/// Called to determine if the drop down or any item in it should display image or not.
		/// </summary>
        /// <param name="context">Additional context you may want to use to get more information. Can be null.</param>
		protected internal override bool ShouldShowImages( Object context )
		{
			return false;
		}
		#endregion ShouldShowImages

        internal PopupGalleryTool GalleryTool { get { return this.galleryTool; } }
    }
    #endregion // GalleryToolFilterListMenuAgent Class
}
