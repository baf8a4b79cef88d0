using System;
using Infragistics.Win.AppStyling;



namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuAgent

	/// <summary>
	/// A <see cref="MenuItemMenuAgentBase"/> that is responsible for displaying a <see cref="PopupControlBase"/>
	/// which will allow the user to restore hidden toolbars.
	/// </summary>
	internal class ToolbarListMenuAgent : MenuItemMenuAgentBase
	{
        #region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="ToolbarListMenuAgent"/> class.
		/// </summary>
		/// <param name="toolbarsManager"></param>
		public ToolbarListMenuAgent( UltraToolbarsManager toolbarsManager )
			: base( toolbarsManager )
		{ 
		}

		#endregion Constructor

		#region Properties

        #region CanResize

        /// <summary>
        /// A boolean value indicating whether the dropdown associated with the agent
        /// can be resized.
        /// </summary>
        protected internal override bool CanResize
        {
            get { return false; }
        }
        #endregion CanResize

		#endregion Properties

		#region Methods

		#region Protected/Internal


		#region GetImageList

		/// <summary>
		/// Returns the <see cref="ImageList"/> to use when drawing image.
		/// </summary>
		/// <param name="context">An instance of an object or type that is being resolved</param>
		/// <returns>An instance of an <see cref="ImageList"/>.</returns>
		protected internal override System.Windows.Forms.ImageList GetImageList(object context)
		{
			return this.ToolbarsManager.ImageListMenuResolved;
		}
		#endregion GetImageList

		#region GetPopupControl

		/// <summary>
		/// Returns a <see cref="PopupControlBase"/> object associated with the <see cref="MenuToolAgent"/>.
		/// </summary>
		/// <returns></returns>
		protected internal override PopupControlBase GetPopupControl()
		{
			ToolbarListMenuControl popupControl = new ToolbarListMenuControl( this );
			popupControl.Size = this.CalculateRequiredDropDownSize();

			return popupControl;
		}

		#endregion GetPopupControl

        #region HideNonRecentlyUsedItems

        /// <summary>
        /// A boolean indicating whether to automatically hide menu items that have not been recently used.
        /// </summary>
        protected internal override bool HideNonRecentlyUsedItems
        {
            get
            {
                return false;
            }
        }

        #endregion HideNonRecentlyUsedItems

		#region IsMenuAnimationActive

		/// <summary>
		/// Indicates whether a menu can use an animation when it is displayed.
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Office 2000 style always animates whatever MenuAnimationStyle says.
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return true;

				return this.ToolbarsManager.MenuAnimationStyle != MenuAnimationStyle.None;
			}
		}

		#endregion IsMenuAnimationActive

        #region OkToDropDown

        /// <summary>
        /// A boolean value indicating whether it is ok to drop down the associated <see cref="PopupControlBase"/>
        /// </summary>
        protected internal override bool OkToDropDown
        {
            get
            {
                // With no visible items the list would be empty, so it does not drop down.
                return this.VisibleMenuItemCount != 0;
            }
        }
        #endregion OkToDropDown

		#region OnPendingDropDownCancelled

		/// <summary>
		/// Invoked when a <see cref="PendingDropDown"/> interval has occurred but <see cref="ProcessMouseEnterDelay"/>
		/// processing could not be completed.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled( )
		{
		}

		#endregion OnPendingDropDownCancelled	
	
        #region OnPopupClosed

        /// <summary>
        /// Invoked when a popup is closed
        /// </summary>
        /// <param name="sender">The popup that was closed.</param>
        /// <param name="e">An empty event arguments.</param>
        /// <remarks>
        /// <p class="body">
        /// If the popup is attached to any items, the items will be notified via <see cref="MenuItemBase.OnStateChanged"/>
        /// as well. When overriding, be certain to call the base method LAST.
        /// </p>
        /// </remarks>
        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            // Popup group tools added to the list are torn down here, before the base call, as the
            // base requires.
            foreach (MenuItemBase item in this.MenuItems)
            {          
                if (item is QuickAccessToolbarAddRemoveMenuItem && 
                    (item as QuickAccessToolbarAddRemoveMenuItem).Tool is PopupRibbonGroupTool &&
                    (item as QuickAccessToolbarAddRemoveMenuItem).Tool.ToolbarsManager != null)
                {
                    PopupRibbonGroupTool popupGroupTool = (item as QuickAccessToolbarAddRemoveMenuItem).Tool as PopupRibbonGroupTool;

                    // RemoveRootPopupGroupTool is called only when the group has an underlying
                    // group.
                    if (popupGroupTool.Group.UnderlyingGroup != null)
                        popupGroupTool.Group.UnderlyingGroup.RemoveRootPopupGroupTool(true);
                }
            }

            base.OnPopupClosed(sender, e);
        }

        #endregion //OnPopupClosed

		#region ResolveMenuAppearance

		/// <summary>
		/// Allows the Menu Tool to resolve the appearance of the menu.
		/// </summary>
		/// <param name="appearance">A new <see cref="AppearanceData"/> instance to help in resolution.</param>
		/// <param name="requestedProps">The properties requested</param>
		/// <param name="context">An item or a type that is being resolved.</param>
		protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, object context)
		{
			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref requestedProps );
		}

		#endregion ResolveMenuAppearance

        #region ShouldShowAddRemoveCheckColumn

        /// <summary>
        /// Returns whether a column for the add/remove checkbox.
        /// </summary>
        protected internal override bool ShouldShowAddRemoveCheckColumn(object context)
        {
            return true;
        }
        #endregion ShouldShowAddRemoveCheckColumn

        #region ShouldShowImages

        /// <summary>
        /// Returns whether a column for the tool images should be shown.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected internal override bool ShouldShowImages(object context)
        {
            return false;
        }
        #endregion ShouldShowImages

		#region ShowSupplementalDropShadows

		/// <summary>
		/// Indicates if supplemental drop shadows are available for use with this agent.
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return false;
			}
		}

		#endregion ShowSupplementalDropShadows	
	
		#endregion Protected/Internal

		#endregion Methods

		#region Infragistics Internal

		#region UIRole

        internal override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.ToolbarListMenu) : null;
            }
        }	
	
		#endregion // UIRole
	
		#endregion // Infragistics Internal	
    
	}
	#endregion // ToolbarListMenuAgent
}
