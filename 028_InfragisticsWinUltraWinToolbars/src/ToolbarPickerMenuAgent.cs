/*
 * Builds the popup menu that lists toolbars for a quick-customize tool, with one item per toolbar;
 * opening an item drops down that toolbar's add/remove-buttons menu. ToolbarPickerMenuControl is
 * the popup window. It reaches its toolbar through the agent's QuickCustomizeTool and creates a
 * single ToolbarPickerMenuControlUIElement as its root element. Each ToolbarPickerMenuItem pairs
 * the QuickCustomizeTool with one UltraToolbar. Its open state is read from the tool's
 * AddRemoveButtonsToolbar, so dropping down and closing both go through the shared tool rather
 * than through state kept on the item. Items for toolbars that have a TearawayToolOwner are
 * disabled, yet they can still be activated and highlighted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region ToolbarPickerMenuControl Class

	internal sealed class ToolbarPickerMenuControl : PopupControlBase
	{
        /// <summary>
        /// Created on the first call to GetControlUIElement and returned on every later call.
        /// </summary>
        private ToolbarPickerMenuControlUIElement mainElement;
        
		internal ToolbarPickerMenuControl( ToolbarPickerMenuAgent agent )
			: base( agent )
		{
		}

        internal ToolbarPickerMenuAgent ToolbarPickerMenuAgent
        {
            // The as cast yields null when the agent is of another type.
            get { return this.MenuAgent as ToolbarPickerMenuAgent; }
        }

        internal UltraToolbarBase Toolbar
        {
            get
            {
                // Read through the agent's QuickCustomizeTool on each access, so it follows
                // whatever toolbar that tool currently holds.
                return this.ToolbarPickerMenuAgent.QuickCustomizeTool.Toolbar;
            }
        }

        #region GetControlUIElement

        protected internal override ControlUIElementBase GetControlUIElement()
        {
            // Lazily built once, so the same element tree is reused across every layout and paint.
            if (mainElement == null)
            {
                mainElement = new ToolbarPickerMenuControlUIElement(this);
            }

            return mainElement;
        }
        #endregion //GetControlUIElement
    }

	#endregion //ToolbarPickerMenuControl Class

    #region ToolbarPickerMenuUIElement Class

    public class ToolbarPickerMenuControlUIElement : PopupMenuControlUIElement
    {
        internal ToolbarPickerMenuControlUIElement(ToolbarPickerMenuControl popupControl)
            : base(popupControl)
        {
        }

        protected override int ChildElementArrayCapacity
        {
            get
            {
                // Reserves one child slot per tool plus five extra; for example, a toolbar with 12
                // tools gives a capacity of 17.
                return this.Toolbar.Tools.Count + 5;
            }
        }

        public UltraToolbar Toolbar
        {
            get
            {
                // The as cast yields null when the control's toolbar is an UltraToolbarBase that
                // is not an UltraToolbar.
                return ((ToolbarPickerMenuControl)this.PopupControl).Toolbar as UltraToolbar;
            }
        }
    }
    #endregion // ToolbarPickerMenuUIElement Class

    #region ToolbarPickerMenuItem Class


    internal class ToolbarPickerMenuItem : MenuItemBase
    {

        #region Member Variables

        private QuickCustomizeTool tool;
        private UltraToolbar toolbar;
        /// <summary>
        /// Set by Activate only when the item is enabled, and cleared by Deactivate; together with
        /// IsOpen it decides DrawAsActive.
        /// </summary>
        private bool activated;
        private bool enabled = true;

        #endregion //Member Variables
    
        #region Constructor

        internal ToolbarPickerMenuItem( QuickCustomizeTool tool, UltraToolbar toolbar )
		{
            this.tool = tool;
            this.toolbar = toolbar;

            // The enabled state is fixed here at construction: a toolbar owned by a tearaway tool
            // yields a disabled item.
            if (this.toolbar.TearawayToolOwner != null)
                this.enabled = false;

		}
        #endregion //Constructor

        #region Overrides

        #region Activate
        protected internal override void Activate()
        {
            base.Activate();
            // Base activation always runs, but only an enabled item records itself as activated,
            // so a disabled item is drawn highlighted only while its menu is open.
            if (this.Enabled)
                this.activated = true;
        }
        #endregion //Activate

        #region CanActivate
        protected internal override bool CanActivate
        {
            get
            {
                // This way we always show/activate the menu item even if its disabled.
                //
                return true;
            }
        }

        #endregion //CanActivate

        #region CloseDropDown
        
        protected internal override void CloseDropDown(bool delay)
        {
            ToolbarPickerMenuAgent agent = this.MenuAgent as ToolbarPickerMenuAgent;
            if (agent != null)
                {
                // Acts only when the open add/remove menu belongs to this item's toolbar, and the
                // delay argument is ignored; dirtying the child elements afterwards makes the item
                // re-layout without its open look.
                if (agent.QuickCustomizeTool.AddRemoveButtonsToolbar == this.toolbar)
                {
                    agent.QuickCustomizeTool.CloseAddRemoveButtonsMenu();

                    UIElement menuElement = this.UIElement;

                    if (menuElement != null)
                        menuElement.DirtyChildElements();
                }
                }
        }
		#endregion CloseDropDown

		#region Deactivate
		protected internal override void Deactivate()
        {
            base.Deactivate();
            this.activated = false;
        }
		#endregion Deactivate

		#region DisplayImage
		protected internal override bool DisplayImage
        {
            get
            {
                return false;
            }
        }
		#endregion DisplayImage

		#region DrawAsActive
		protected internal override bool DrawAsActive
        {
            get
            {
                // For example, a disabled item that has been activated leaves activated false, but
                // if its toolbar's menu is showing, IsOpen is true and it still draws as active.
                return this.activated || this.IsOpen;
            }
        }
		#endregion DrawAsActive

		#region DropDown
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
        {
            // The drop-down is handed to the QuickCustomizeTool, which then holds this toolbar as
            // AddRemoveButtonsToolbar, making IsOpen true; alignRight is always passed as false.
            this.tool.DropDownAddRemoveButtonsMenu(this.Toolbar, owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown);
        }
		#endregion DropDown

		#region Enabled
		protected internal override bool Enabled
        {
            get
            {
                return this.enabled;
            }
        }
		#endregion Enabled

		#region GetMenuUIElement
		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
        {
			// Reuses the previous element when it is a PopupMenuItemUIElement and creates one
			// otherwise; either way it is re-initialized for this item.
			PopupMenuItemUIElement menuItemUIElement = previousElement as PopupMenuItemUIElement;
            if (menuItemUIElement == null)
            {
				menuItemUIElement = new PopupMenuItemUIElement(parentElement, this);
            }

            menuItemUIElement.InitializeElement(this, parentElement);
			return menuItemUIElement;
        }
		#endregion GetMenuUIElement
        
		#region GetMenuUIElementType

		protected internal override Type GetMenuUIElementType()
        {
            return typeof(PopupMenuItemUIElement);
        }
		#endregion GetMenuUIElementType

		#region GetTextSize

        protected internal override Size GetTextSize()
        {
            Infragistics.Win.AppearanceData appearance = new Infragistics.Win.AppearanceData();

            // Requests every render property except the disabled back color, and resolves with the
            // current DrawAsActive state, so the text is measured with the appearance it is drawn
            // with.
            Infragistics.Win.AppearancePropFlags flags = AppearancePropFlags.AllRender & ~AppearancePropFlags.BackColorDisabled;
            this.ResolveAppearance(ref appearance, ref flags, this.DrawAsActive);

            return this.GetTextSize(ref appearance);
        }
		protected internal override Size GetTextSize(ref AppearanceData appearance)
        {
            string nonAcceleratedText = this.Text;

            // The text carries no accelerator handling, so it is measured exactly as returned by
            // Text.
            return MeasureString(ref appearance, null, nonAcceleratedText);
        }
		#endregion GetTextSize
        
		#region ImageList
		protected internal override System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return null;
            }
        }
		#endregion ImageList

		#region IsFirstInGroup
		protected internal override bool IsFirstInGroup
        {
            get
            {
                return false;
            }
        }
		#endregion IsFirstInGroup

		#region IsOpen
		protected internal override bool IsOpen
        {
            get
            {
                // Open state is derived from the single AddRemoveButtonsToolbar value on the
                // shared tool, so among items sharing a tool only the one whose toolbar matches it
                // reports open.
                return this.tool.AddRemoveButtonsToolbar == this.toolbar;
            }
        }
		#endregion IsOpen

		#region IsPopup
		protected internal override bool IsPopup
        {
            get
            {
                return true;
            }
        }
		#endregion IsPopup

		#region IsSameMenuItem

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
        {
            ToolbarPickerMenuItem other = menuItem as ToolbarPickerMenuItem;

            // Items match on toolbar reference alone, so two picker items for the same toolbar
            // count as the same item even when their tools differ.
            return other != null
                && other.toolbar == this.toolbar;
        }
		#endregion IsSameMenuItem
        
		#region RecentlyUsed
		protected internal override bool RecentlyUsed
        {
            get
            {
                return true;
            }
        }
		#endregion RecentlyUsed
        
        #region ResolveAppearance

        protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
        {
            // Appearance comes from the manager's popup-item resolution, keyed by this item's
            // UIRole and its active state.
            ToolbarsManager.ResolvePopupItemAppearance( null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this );
        }
        #endregion ResolveAppearance

        #region RepositionDropDown
        protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
		}
		#endregion RepositionDropDown
        
        #region ShortcutText

        protected internal override string ShortcutText
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion ShortcutText

        #region Text

        protected internal override string Text
        {
            get
            {
                // Falls back to the key when the caption is null or empty; for example, Text ""
                // with Key "Standard" displays "Standard".
                string text = this.Toolbar.Text;
                if ( text != null && text.Length > 0 )
                    return text;

                return this.Toolbar.Key;
            }
        }
        #endregion Text

        #region Tool

        protected internal override ToolBase Tool
        {
            get
            {
                return this.tool;
            }
        }
        #endregion Tool

        #region Toolbar
        internal UltraToolbar Toolbar
        {
            get
            {
                return this.toolbar;
            }
        }
        #endregion Toolbar

        #region UIRole

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this item
        /// </summary>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        /// <seealso cref="Infragistics.Win.AppStyling.ControlThemeImplementer"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;
                // Yields null when the item has no toolbars manager, so styling then resolves
                // without a role.
                return mgr != null ? StyleUtils.GetRole(mgr, StyleUtils.Role.MenuItemToolbarPicker) : null;
            }
        } 
        #endregion UIRole

        #endregion // Overrides
    }
	
    #endregion // ToolbarPickerMenuItem Class
}
