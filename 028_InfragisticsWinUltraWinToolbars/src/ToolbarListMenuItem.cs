using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuItem

	/// <summary>
	/// Class that is used in <see cref="ToolbarListMenuAgent"/> to list all the
	/// toolbars.
	/// </summary>
	internal sealed class ToolbarListMenuItem : MenuItemBase
    {
		#region Private Vars

		private bool activated = false;
		private UltraToolbar toolbar;

		private bool isFirstInGroup = false;

		#endregion // Private Vars

		#region Constructor

		internal ToolbarListMenuItem(UltraToolbar toolbar) : base( )
		{
			this.toolbar = toolbar;
		}

		
		/// <summary>
		/// isFirstInGroup makes the item start a new group below a separator.
		/// </summary>
		internal ToolbarListMenuItem(UltraToolbar toolbar, bool isFirstInGroup) : this(toolbar)
		{
			this.isFirstInGroup = isFirstInGroup;
		}
		#endregion //Constructor

		#region Overridden Methods

		#region Activate

		/// <summary>
		/// Causes a Toolbar list menu item to enter the activated state
		/// </summary>
		protected internal override void Activate()
		{
			// call the base class to set the IsActivated property
			//
			base.Activate();
            
			// The drawn active state is kept only for items that can be toggled, so disabled
			// entries never highlight.
			if (this.Enabled && this.CanActivate)
			{
				this.activated = true;
			}
		}
		#endregion Activate

		#region CanActivate

		/// <summary>
		/// Indicates if the object can be activated
		/// </summary>
		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}
		#endregion CanActivate
		#region Deactivate

		/// <summary>
		/// Causes the item to transition to the non-hot tracked state.
		/// </summary>
		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}
		#endregion Deactivate


		#region DisplayImage

		/// <summary>
		/// Returns if the image can be displayed.
		/// </summary>
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}
		#endregion DisplayImage

		#region DrawAsActive

		/// <summary>
		/// Returns whether the area should be drawn as active.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.activated;
			}
		}
		#endregion DrawAsActive

		#region DropDown

		/// <summary>
		/// Drops down the <see cref="MenuToolAgent"/> associated with the <see cref="MenuTool"/>.
		/// </summary>
		/// <param name="owningControl">The control that owns the MenuTool</param>
        /// <param name="point">A reference to a <see cref="Point"/></param>
        /// <param name="exclusionRect"></param>
        /// <param name="dropDownPosition">A <see cref="DropDownPosition"/> enum that indicates how the DropDown is positioned.</param>
        /// <param name="delay">Indicates whether the dropdown should be delayed.</param>
        /// <param name="closeIfAlreadyOpen">A boolean indicating whether the DropDown should be closed if it is already dropped down.</param>
        /// <param name="alignRight">Indicates how the popup should be aligned.</param>
        /// <param name="autocloseDropdown"></param>
        protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
        {
			// don't drop down since it's a label
			//
		}
		#endregion DropDown

		#region Editor

		/// <summary>
		/// Returns the Editor associated with the MenuItem
		/// </summary>
		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return null; 
			}
		}
		#endregion Editor

		#region Enabled

		/// <summary>
		/// Indicates if the MenuItem is enabled
		/// </summary>
		protected internal override bool Enabled
		{
			get
			{
                // The item is enabled only if the toolbar may be hidden.
                return this.Toolbar.SettingsResolved.AllowHidingResolved;
			}
		}
		#endregion Enabled

		#region OnClick

		/// <summary>
		/// Called when the item is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// invert the visibility - if there is an underlying toolbar, use
			// its visibility. Otherwise, use the toolbar itself.
			//
			if (!this.Toolbar.VisibleResolved || this.Toolbar.SettingsResolved.AllowHidingResolved)
			{
				// A toolbar with an underlying toolbar changes that one's visibility, so the
				// setting lands on the source toolbar.
				if ( null != this.Toolbar.UnderlyingToolbar )
					this.Toolbar.UnderlyingToolbar.InternalSetVisible(!this.Toolbar.VisibleResolved, false);
				else
					this.Toolbar.InternalSetVisible(!this.Toolbar.VisibleResolved, false);
			}
            
			// The menu closes after every click, even when visibility did not change.
			this.MenuAgent.CloseDropDown( false );
		}
		#endregion OnClick

		#region GetMenuUIElement

		/// <summary>
		/// Returns the <see cref="UIElement"/> that represents the container for the image and text
		/// of the menu item
		/// </summary>
		/// <param name="parentElement">The parent <see cref="UIElement"/> of the UIElement to be returned</param>
		/// <param name="previousElement">If not null, can be used to save an allocation</param>
		/// <returns>A <see cref="MenuItemUIElement"/></returns>
		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			if (previousElement == null)
			{
                return new ToolbarListMenuItemUIElement(parentElement, this);
			}

            // Reuse an existing element since that is much faster than constructing a new one.
            // Be sure to initialize it fully
            //
            ((ToolbarListMenuItemUIElement)previousElement).InitializeElement(this, parentElement);
            return previousElement;
		}

		#endregion GetMenuUIElement

		#region GetMenuUIElementType

		/// <summary>
		/// Returns the type of UIElement that is returned by Editor.GetStandaloneUIElement().
		/// </summary>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof(ToolbarListMenuItemUIElement);
		}

		#endregion // GetMenuUIElementType

		#region GetTextSize
		/// <summary>
		/// Returns the text size of the item
		/// </summary>
		/// <returns></returns>
		protected internal override Size GetTextSize()
		{
			// Use appearance requested properties.
			// 
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appData, ref flags );

			return this.GetTextSize( ref appData );
		}
		#endregion GetTextSize

		#region GetTextSize

        ///<summary>
        /// Gets the size of the text associated with an item using the specified <see cref="AppearanceData"/>
        ///</summary>
        ///<param name="appearance">A reference to an <see cref="AppearanceData"/> used to resolve appearance properties needed to calculate text size</param>
        ///<returns>A <see cref="Size"/> representing the size of the text.</returns>
		protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			string text = Text;
            
			return this.MeasureString( ref appearance, null, text );
		}
		#endregion GetTextSize
	
		#region IncrementClickCount

		/// <summary>
		/// Increments the ClickCount indicating how many times this item has been clicked. 
		/// </summary>
		protected internal override int IncrementClickCount()
		{
			// Returns 0 without counting, since recent-use tracking does not apply to this list.
			return 0;
		}
		#endregion IncrementClickCount
	
		#region IsCheckedAsVisible

		/// <summary>
		/// Indicates if the image being used by the menuitem, if any, is drawn checked.
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
                // The check mark shows the toolbar's resolved visibility, so it matches what
                // OnClick inverts.
                return this.Toolbar.VisibleResolved;
			}
		}
		#endregion IsCheckedAsVisible

		#region IsFirstInGroup

		/// <summary>
		/// Indicates whether this <see cref="MenuItemBase"/> is the first item in a group of controls
		/// starting below a <see cref="MenuSeparator"/>.
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get
			{
				return this.isFirstInGroup;
			}
		}
		#endregion IsFirstInGroup

		#region IsOpen

		/// <summary>
		/// Indicates if the display surface is visible/open because the object has been interacted with (i.e., 
		/// dropdowns, menus, etc.)
		/// </summary>
		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}
		#endregion IsOpen

		#region IsPopup

		/// <summary>
		/// Indicates if this item has an associated display surface (i.e., dropdowns, popups, menus, etc.)
		/// </summary>
		protected internal override bool IsPopup
		{
			get 
			{ 
				return false; 
			}
		}
		#endregion IsPopup

		#region IsSameMenuItem

		/// <summary>
		/// Indicates if the two MenuItems are the same
		/// </summary>
		/// <param name="menuItem"></param>
		/// <returns></returns>
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			ToolbarListMenuItem item = menuItem as ToolbarListMenuItem;
			// Items are equal when they list the same toolbar instance, whatever their other
			// state.
			return item != null && item.toolbar == this.toolbar;
		}
		#endregion IsSameMenuItem

		#region RecentlyUsed

		/// <summary>
		/// Indicates if the item has been recently used.
		/// </summary>
		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}
		#endregion RecentlyUsed

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for the MenuItem
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="drawAsActive"></param>
		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Left and middle alignment are forced first; clearing the flags keeps the manager
			// from overriding them.
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			this.ToolbarsManager.ResolvePopupItemAppearance( null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this );
		}

		#endregion ResolveAppearance

		#region ShortcutText

		/// <summary>
		/// Returns the shortcut text if any.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion ShortcutText

		#region Text

		/// <summary>
		/// Returns the text for the Toolbar list item.
		/// </summary>
		protected internal override string Text
		{
			get
			{
                // A null or empty caption falls back to the key, so each entry has a label.
                if ( null != this.Toolbar.Text && this.Toolbar.Text.Length > 0 )
                    return this.Toolbar.Text;

                return this.Toolbar.Key;
			}
		}
		#endregion Text

		#endregion Overridden Methods

		#region Properties

		#region Public

        #region UIRole

        /// <summary>
        /// Returns the <see cref="UIRole"/> associated with the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemToolbarList) : null;
            }
        }
        #endregion UIRole

		#endregion // Public

		#region Infragistics Internal

		internal UltraToolbar Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}
		#endregion Infragistics Internal
	
		#endregion Properties
	}
	#endregion ToolbarListMenuItem

	#region ToolbarListMenuItemUIElement

	/// <summary>
	/// An element used to draw a <see cref="ToolbarListMenuItem"/>
	/// </summary>
	public class ToolbarListMenuItemUIElement : PopupMenuItemUIElement
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ToolbarListMenuItemUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="menuItem"></param>
        internal ToolbarListMenuItemUIElement(UIElement parent, ToolbarListMenuItem menuItem) : 
                base(parent, menuItem)
		{
            // The menu item is the primary context; Toolbar and GetContext read it back.
            this.PrimaryContext = menuItem;
		}

		/// <summary>
		/// Returns the toolbar for the item.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{				
				if ( this.PrimaryContext is ToolbarListMenuItem )
					return ( this.PrimaryContext as ToolbarListMenuItem ).Toolbar;

				return null;
			}
		}

		/// <summary>
		/// Searches for UIElements in the chain with a matching context.
		/// </summary>
		/// <param name="type">Specifies the Type of context to find.</param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns>Instance of a context or a null.</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if ( null != type )
			{
                // Requests for UltraToolbar or a subclass return the item's toolbar, which may be
                // null.
                if (type == typeof(UltraToolbar) || type.IsSubclassOf(typeof(UltraToolbar)))
                    return this.Toolbar;
			}

			return base.GetContext(type, checkParentElementContexts);
		}
	}



	#endregion // ToolbarListMenuItemUIElement	
}
