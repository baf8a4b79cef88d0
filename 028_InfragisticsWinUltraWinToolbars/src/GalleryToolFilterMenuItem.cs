using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterMenuItem Class

    /// <summary>
    /// Menu entry standing for one gallery group filter; clicking it selects that filter.
    /// </summary>
    internal sealed class GalleryToolFilterMenuItem : MenuItemBase
    {
		#region Member Variables

        private bool activated;
        private GalleryToolItemGroupFilter filter;

		#endregion // Member Variables

		#region Constructor

        internal GalleryToolFilterMenuItem( GalleryToolItemGroupFilter filter )
            : base( )
        {
            this.filter = filter;
        }

		#endregion // Constructor

		#region Public Methods
		
		#region Activate

        /// <summary>
		/// Called when the menu item is activated.
		/// </summary>
		protected internal override void Activate()
		{
			base.Activate();

            // Tracks the active state locally because DrawAsActive reads this flag.
            if ( this.Enabled && this.CanActivate )
                this.activated = true;
		}

		#endregion // Activate

		#region Deactivate


		/// <summary>
		/// Called when the menu item has been deactivated.
		/// </summary>
		protected internal override void Deactivate()
		{
			base.Deactivate();
            this.activated = false;
		}

		#endregion // Deactivate

		#region DropDown
		/// <summary>
		/// Causes the item to drop down.
		/// </summary>
		/// <param name="owningControl">The control which owns the item.</param>
		/// <param name="point">The location at which to display the item.</param>
		/// <param name="exclusionRect">The region which items may be displayed around.</param>
		/// <param name="dropDownPosition">Indicates how the item should be positioned in relation to the exclusion rectangle.</param>
		/// <param name="delay">Indicates if the operation should delayed by querying the ToolbarManager's PopupDelay. Used if the dropdown operation is the result of mouse hovering over the tool.</param>
		/// <param name="closeIfAlreadyOpen">Indicates if the item in question should be closed down if it is already open. Example: If set to true or the combobox tool the above scenario will cause the dropdown portion of the combo box to be shown.</param>
		/// <param name="alignRight">Used when the item is positioned below the exclusion rectangle to determine whether left or right edges of the item and the exclusion rect should be aligned.</param>
		/// <param name="autocloseDropdown">Indicates whether or not the dropdown should be closed if the mouse is over an ancestor's element.</param>		
		protected internal override void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
        }
		#endregion // DropDown

		#endregion // Public Methods

		#region Properties

		#region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tm = this.ToolbarsManager;
                return null != tm ? StyleUtils.GetRole( tm, StyleUtils.Role.MenuItemPopupGalleryFilterList ) : null;
            }
        }

		#endregion // UIRole

		#region CanActivate

        protected internal override bool CanActivate
        {
            get
            {
                return true;
            }
        }

		#endregion // CanActivate

		#region CloseAllMenusWhenClicked

        internal override bool CloseAllMenusWhenClicked
        {
            get
            {
                // The click handler closes only its own drop-down, not the whole chain of menus.
                return false;
            }
        }

		#endregion // CloseAllMenusWhenClicked

		#region DisplayImage

        protected internal override bool DisplayImage
        {
            get
            {
                return false;
            }
        }

		#endregion // DisplayImage

		#region DrawAsActive

        protected internal override bool DrawAsActive
        {
            get
            {
                return this.activated;
            }
        }

		#endregion // DrawAsActive

		#region Editor

        // We use this to determine which editor to edit our value
        protected internal override EmbeddableEditorBase Editor
        {
            get
            {
                // no editors
                return null;
            }
        }

		#endregion // Editor

		#region Enabled
        protected internal override bool Enabled
        {
            get
            {
                return true;
            }
        }

		#endregion // Enabled

		#region Filter

        internal GalleryToolItemGroupFilter Filter { get { return this.filter; } }

		#endregion // Filter

		#region IncrementClickCount

        protected internal override int IncrementClickCount()
        {
            // Filter entries never count clicks, so they never affect recently-used tracking.
            return 0;
        }

		#endregion // IncrementClickCount

		#region IsBeingCustomized

        protected internal override bool IsBeingCustomized
        {
            get
            {
                if ( null == this.ToolbarsManager || !this.ToolbarsManager.Customizing || this.ToolbarsManager.CustomizeDialog == null )
                    return false;

                // The selected object is compared to this menu item, while the element draws its
                // frame by comparing to the filter.
                return this.ToolbarsManager.CustomizeDialog.SelectedObject == this;
            }
            set
            {
                // Outside customize mode the setter does nothing.
                if ( null == this.ToolbarsManager || !this.ToolbarsManager.Customizing || this.ToolbarsManager.CustomizeDialog == null )
                    return;

                this.ToolbarsManager.CustomizeDialog.OnGalleryFilterClicked( this.Filter );
                this.UIElement.ControlElement.Invalidate( );

                // The owning gallery popup is repainted too so its selection frame updates; it is
                // skipped when the owner is another kind of control.
                PopupGalleryControl popupControl = this.MenuAgent.OwningControlForDropDown as PopupGalleryControl;
                if ( null != popupControl )
                    popupControl.ControlElement.Invalidate( );
            }
        }

		#endregion // IsBeingCustomized
		
		#region IsCheckedAsVisible


		protected internal override bool IsCheckedAsVisible
		{
            // The check mark mirrors the filter's selected state rather than any state kept in
            // this item.
            get { return this.Filter.IsSelected; }
		}

		#endregion // IsCheckedAsVisible
		
		#region IsFirstInGroup

        protected internal override bool IsFirstInGroup
        {
            get
            {
                return false;
            }
        }

		#endregion // IsFirstInGroup

		#region IsOpen

        protected internal override bool IsOpen
        {
            get
            {
                return false;
            }
        }

		#endregion // IsOpen

		#region IsPopup

        protected internal override bool IsPopup
        {
            get
            {
                return false;
            }
        }

		#endregion // IsPopup

		#region RecentlyUsed

        protected internal override bool RecentlyUsed
        {
            get
            {
                // Always reported as recently used so the entry is never hidden.
                return true;
            }
        }
		#endregion // RecentlyUsed
		
		#region ShortcutText

        protected internal override string ShortcutText
        {
            get
            {
                return String.Empty;
            }
        }
		#endregion // ShortcutText
		
		#region Text


		protected internal override string Text
		{
            get
            {
                return this.Filter.Text;
            }
		}

		#endregion // Text
		
		#endregion // Properties

		#region Methods
		
		#region ProcessEnterKeyDown

		// overrides
		//
		protected internal override bool ProcessEnterKey( )
		{
			// call Deactivate first since OnClick may close down all the menus
			//
			this.Deactivate( );

			// Deactivate must run before OnClick, because OnClick closes the drop-down.
			this.OnClick( );

			// Always return true
			//
			return true;
		}

		#endregion // ProcessEnterKeyDown

		#region GetTextSize

        /// <summary>
		/// Returns the size of the text given the default text appearance.
		/// </summary>
		/// <param name="appearance">The appearance to use.</param>
		protected internal override Size GetTextSize( ref AppearanceData appearance )
		{
            return this.MeasureString( ref appearance, null, this.Text );
		}
		#endregion // GetTextSize

        #region GetTextSize

        protected internal override Size GetTextSize()
        {
            Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
            // Requests only the text-related properties needed for measuring.
            AppearancePropFlags flags =
                AppearancePropFlags.FontData |
                AppearancePropFlags.ForeColor |
                AppearancePropFlags.ForeColorDisabled |
                AppearancePropFlags.TextOrientation |
                AppearancePropFlags.TextTrimming;

            this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole,
                ref appData, ref flags );

            return this.GetTextSize( ref appData );
        }

        #endregion // GetTextSize

        #region GetMenuUIElement

        /// <summary>
        /// Allows derived classes to specify a UIElement used to display the menu item.
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="previousElement">The existing element for reuse.</param>
        /// <returns>A UIElement instance of a derived MenuItemUIElement class used to display the menu item.</returns>
        protected override Infragistics.Win.UIElement GetMenuUIElement( Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement)
        {
            if (null == previousElement)
                return new GalleryToolFilterMenuItemUIElement(parentElement, this);
            else
            {
                // A reused element must have been created by this item type, or the cast throws.
                GalleryToolFilterMenuItemUIElement menuItemElement = (GalleryToolFilterMenuItemUIElement)previousElement;
                menuItemElement.InitializeElement(this, parentElement);

                return previousElement;
            }
        }

        #endregion // GetMenuUIElement

        #region GetMenuUIElementType

        protected internal override System.Type GetMenuUIElementType()
        {
            return typeof( GalleryToolFilterMenuItemUIElement );
        }

        #endregion // GetMenuUIElementType

        #region ResolveAppearance


		/// <summary>
		/// Called when the items needs be resolve appearance properties. This will first call the ResolveAppearance
		/// of the ItemAnchor that contains this item. When complete if all the requested Appearance properties have not
		/// been fully resolved it will call the ResolveAppearance of this tool's SharedProps object.
		/// </summary>
		/// <param name="appearance">The AppearanceData to be resolved.</param>
		/// <param name="requestedProps">The requested Appearance properties.</param>
		/// <param name="drawAsActive">Indicates that this item is being drawn in the active state.</param>
		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// Set the text alignment as well.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				// Left and middle alignment are set first, so the manager's popup item resolution
				// cannot override them.
				appearance.TextHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			// Set the text vertical alignment to be middle as well.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}

            this.ToolbarsManager.ResolvePopupItemAppearance( null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this );
		}

		#endregion ResolveAppearance

        #region IsSameMenuItem

        internal override bool IsSameMenuItem(MenuItemBase menuItem)
        {
            // Two items are the same when they wrap the same filter instance, whatever item
            // objects they are.
            return menuItem is GalleryToolFilterMenuItem && ((GalleryToolFilterMenuItem)menuItem).filter == this.filter;
        }

        #endregion // IsSameMenuItem

        #region OnClick

        protected internal override void OnClick()
        {
            // Closes first, then selects, so the selection change happens once the list is gone.
            this.MenuAgent.CloseDropDown( false );
            ((GalleryToolFilterListMenuAgent)this.MenuAgent).GalleryTool.SelectedGroupFilter = this.Filter;
        }

        #endregion // OnClick

        #endregion // Methods
    }
	#endregion // GalleryToolFilterMenuItem class
}
