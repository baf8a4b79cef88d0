namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives
    using System;

	using Infragistics.Win;
	using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win.Layout;
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling;
    #endregion Using directives

    /// <summary>
    /// A placeholder menu item that represents an empty menu so that tools can be dropped onto it.
    /// </summary>
    internal class EmptyMenuItem : MenuItemBase
    {
        #region Private Members

        /// <summary>
        /// The owner identifies which menu this placeholder stands in for; IsSameMenuItem compares
        /// placeholders by owner.
        /// </summary>
        private object owner = null;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="EmptyMenuItem"/> instance
        /// </summary>
        public EmptyMenuItem(object owner)            
        {
            this.owner = owner;
        }

        #endregion // Constructor

        #region Properties

        #region CanActivate

        /// <summary>
        /// Indicates if the current tool can be activated
        /// </summary>
        /// <returns>Boolean indicating if the current tool can be activated</returns>
        protected internal override bool CanActivate
        {
            // A placeholder is never activated, enabled, clicked or dropped down; it only exists
            // as a place to drop tools.
            get { return false; }
        }

        #endregion //CanActivate

        #region DisplayImage

        /// <summary>
        /// Returns true if the MenuItem should display the image
        /// </summary>
        protected internal override bool DisplayImage
        {
            get { return false; }
        }

        #endregion //DisplayImage

        #region DisplayText

        /// <summary>
        /// Returns true if the MenuItem should display the text
        /// </summary>
        protected internal override bool DisplayText
        {
            get { return false; }
        }

        #endregion //DisplayText

        #region DrawAsActive

        /// <summary>
        /// Returns true if the MenuItem should be drawn in the active state
        /// </summary>
        protected internal override bool DrawAsActive
        {
            get { return false; }
        }

        #endregion //DrawAsActive

        #region DrawAsPressed

        /// <summary>
        /// Returns true if the MenuItem should be drawn in the pressed state
        /// </summary>
        protected internal override bool DrawAsPressed
        {
            get { return false; }
        }

        #endregion //DrawAsPressed

        #region DrawStateUsingCheckmark

        /// <summary>
        /// Indication if we should draw the checked state of tool(s) with a check or with a highlight
        /// </summary>
        protected internal override bool DrawStateUsingCheckmark
        {
            get { return false; }
        }

        #endregion //DrawStateUsingCheckmark

        #region DropDown

        /// <summary>
        /// Forces the item to drop down.
        /// </summary>
        /// <param name="owningControl"></param>
        /// <param name="point"></param>
        /// <param name="exclusionRect"></param>
        /// <param name="dropDownPosition"></param>
        /// <param name="delay"></param>
        /// <param name="closeIfAlreadyOpen"></param>
        /// <param name="alignRight"></param>
        /// <param name="autocloseDropdown"></param>
        protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
        {
        }

        #endregion // DropDown

        #region Enabled

        /// <summary>
        /// Returns true if the tool is enabled
        /// </summary>
        protected internal override bool Enabled
        {
            get { return false; }
        }

        #endregion //Enabled

        #region OnClick

        /// <summary>
        /// Called in response to the click event
        /// </summary>
        protected internal override void OnClick()
        {
        }

        #endregion //OnClick

        #region GetMenuUIElement

        /// <summary>
        /// Retrieves the MenuItem UIElement
        /// </summary>
        /// <param name="parentElement">Parent Element</param>
        /// <param name="previousElement">Existing MenuItem UIElement that has been destroyed that can be recycled</param>
        /// <returns>UIElement</returns>
        protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
        {
            // An element passed in from a previous layout is reused and pointed at this item
            // instead of a new one being created; it has to be an EmptyMenuItemUIElement, or the
            // cast throws.
            if (null == previousElement)
            {
                return new EmptyMenuItemUIElement(parentElement, this.ToolbarsManager, this);
            }
            else
            {
                EmptyMenuItemUIElement element = (EmptyMenuItemUIElement)previousElement;
                element.InitializeElement(this);
                return previousElement;
            }
        }

        #endregion //GetMenuUIElement

        #region GetMenuUIElementType

        /// <summary>
        /// Gets the menu item ui element type.
        /// </summary>
        /// <returns>The type of the menu item UI element that will be used to represent this menu item.</returns>
        protected internal override Type GetMenuUIElementType()
        {
            return typeof(EmptyMenuItemUIElement);
        }

        #endregion

        #region IsFirstInGroup

        /// <summary>
        /// Indicates if this MenuTool is the first item in the PopupMenu
        /// </summary>
        protected internal override bool IsFirstInGroup
        {
            get { return false; }
        }

        #endregion //IsFirstInGroup

        #region IsSameMenuItem

        internal override bool IsSameMenuItem(MenuItemBase menuItem)
        {
            EmptyMenuItem emptyMenuItem = menuItem as EmptyMenuItem;
            // Two placeholders count as the same menu item when their owners are equal; a null
            // owner in the item passed in would throw here.
            return null != emptyMenuItem && emptyMenuItem.owner.Equals(this.owner);
        }

        #endregion //IsSameMenuItem

        #region RecentlyUsed

        /// <summary>
        /// Indicates if the MenuItem has been recently used
        /// </summary>
        protected internal override bool RecentlyUsed
        {
            // Always counting as recently used keeps the placeholder visible when menus show only
            // recently used items.
            get { return true; }
        }

        #endregion //RecentlyUsed

        #region ResolveAppearance

        /// <summary>
        /// Used to resolve the appearance of the MenuItem
        /// </summary>
        /// <param name="appearance">Reference to the AppearanceData structure</param>
        /// <param name="requestedProps">Requested properties</param>
        /// <param name="drawAsActive">Indicates if the MenuItem is active</param>
        protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
        {
            bool usedMenuAgent = false;

            ApplicationMenuAgent appMenuAgent = this.MenuAgent as ApplicationMenuAgent;

            // Attach toolarea UIRole
            if (null != appMenuAgent)
            {
                // In an application menu, the placeholder takes on the appearance of whichever
                // tool area, left or right, holds it.
                if (appMenuAgent.GetMenuItems(this) == appMenuAgent.MenuItemsLeft)
                    appMenuAgent.ApplicationMenu.ToolAreaLeft.ResolveAppearance(this.UIRole, ref appearance, ref requestedProps);
                else
                    appMenuAgent.ApplicationMenu.ToolAreaRight.ResolveAppearance(this.UIRole, ref appearance, ref requestedProps);

                usedMenuAgent = true;
            }

            MenuAgentBase backstageMenuAgent = this.MenuAgent;

            // If the tool is on the backstage, then the appearances from popup info
            // and popup tool should be disregarded so the backstage appearance shows through.
            //
            if ( backstageMenuAgent is BackStageMenuAgent || 
                ( backstageMenuAgent is PopupToolAgentBase && ((PopupToolAgentBase)backstageMenuAgent).IsOnBackStage ) )
            {
                // On the backstage, the back color and gradient are only forced to transparent and
                // none if they are requested and not already set; clearing the requested flags
                // then stops later resolution from filling them in.
                if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.BackColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    appearance.BackColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if ( 0 != ( (int)requestedProps & (int)AppearancePropFlags.BackGradientStyle ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                {
                    appearance.BackGradientStyle =  GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }

            // Popup appearance is only resolved when no application menu agent was used, so the
            // tool area appearance is not overwritten.
            if ( false == usedMenuAgent && null != this.ToolbarsManager )
                this.ToolbarsManager.ResolvePopupAppearance( (ToolBase)this.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps );
        }
        #endregion //ResolveAppearance

        #region ShortcutText

        /// <summary>
        /// Returns the shortcut text
        /// </summary>
        protected internal override string ShortcutText
        {
            get { return String.Empty; }
        }

        #endregion //ShortcutText

        #region Size

        /// <summary>
        /// Returns the MenuItem's size
        /// </summary>
        protected internal override Size Size
        {
            get
            {
                // The height is the image height plus the top and bottom padding and border; the
                // width is the left text padding, the image area when images are shown, and 2
                // pixels or the etched border widths, depending on style.
                Size rect = new Size(0, 0);

                // Calculate Item's height based on image size
                Size imageSize = this.MenuAgent.GetImageSize(this);
                rect.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

                // Calculate the width of the padding allowed around the images
                if (this.MenuAgent.ShouldShowImages(this))
                    rect.Width += imageSize.Width + (this.MenuAgent.Metrics.MenuitemImagePaddingLeft + this.MenuAgent.Metrics.MenuitemImagePaddingRight);

                if (this.ToolbarsManager.IsNonOffice2000Style)
                {
                    rect.Width += 2;
                }
                else
                {
                    UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(UIElementBorderStyle.Etched);

                    // The separator always lives on top of a 2 pixel etched line
                    rect.Width += borderWidths.Left + borderWidths.Right;
                }

                rect.Height += imageSize.Height + 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;
                return rect;
            }
        }

        #endregion //Size

        #region Text

        /// <summary>
        /// Returns the tools Text.
        /// </summary>
        protected internal override string Text
        {
            get { return String.Empty; }
        }

        #endregion //Text
        #region GetTextAreaSize

        /// <summary>
        /// Gets the text area size.
        /// </summary>
        /// <param name="widthConstraint">The width constraint.</param>
        protected internal override Size GetTextAreaSize(int widthConstraint)
        {
            return Size.Empty;
        }
        #endregion GetTextAreaSize
        #endregion //Properties

        #region UIRole
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object for the element
        /// </summary>		
        public override UIRole UIRole 
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                // With no manager there is no role, so role-based styling is skipped.
                return null != toolbarsManager ? StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.MenuItem) : null;
            }
        }
        #endregion //UIRole

        #region Owner

        /// <summary>
        /// Indicates the owner of this item.
        /// </summary>
        internal object Owner
        {
            get { return this.owner; }
        }

        #endregion // Owner
    }

    /// <summary>
    /// A specialized <see cref="UIElement"/> used to display a tool in a popup.
    /// </summary>
    public class EmptyMenuItemUIElement : UIElement, IProvideToolCustomizeInfo
    {
        #region Private Variables

        private UltraToolbarsManager toolbarsManager;

        #endregion // Private Variables

        #region Constructor

        internal EmptyMenuItemUIElement(UIElement parent,
                                   UltraToolbarsManager toolbarsManager,
                                   EmptyMenuItem emptyMenuItem)
            : base(parent)
        {
            this.toolbarsManager = toolbarsManager;
            // The menu item is kept only as PrimaryContext; the MenuItem property reads it back
            // from there.
            base.PrimaryContext = emptyMenuItem;
        }

        #endregion Constructor

        #region Properties

        #region Public

        #region ToolbarsManager

        /// <summary>
        /// Returns the Toolbars Manager that the UIElement resides in
        /// </summary>
        /// <remarks>The UIElement includes this property so that the UIElement descendants do not need to cast the root UIElement to get access to this property</remarks>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.toolbarsManager; }
        }

        #endregion //ToolbarsManager

        #endregion //Public

        #region Private/Internal

        internal EmptyMenuItem MenuItem
        {
            get { return this.PrimaryContext as EmptyMenuItem; }
        }

        #endregion 

        #endregion // Properties

        #region Methods

        #region Protected

        #region DrawForeground

        /// <summary>
        /// Renders the foreground of this element.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams" /> used when drawing certain elements.</param>
        /// <remarks>
        /// <p class="body">
        /// The base <see cref="UIElement"/> class does not draw any foreground.  Foreground drawing occurs
        /// after the scroll region is pushed onto the graphics context and so occurs 
        /// after child elements are drawn.
        /// </p>
        /// </remarks>
        /// <seealso cref="UIElementDrawParams"/>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            // Draw the insertion indicator if necessary.
            //
            if (this.ToolbarsManager.ShouldDisplayInsertionPoint(null, this))
                UltraToolbarsManager.DrawToolDragInsertionPoint(true,
                                                                this.ToolbarsManager.DrawInsertionPointAtFarEnd,
                                                                this, ref drawParams);
        }
        #endregion // DrawForeground

        #region InitAppearance

        /// <summary>
        /// Provides the <see cref="UIElement"/> with a way to initialize an <see cref="AppearanceData"/> before it is used to calculate the optimal size.
        /// </summary>
        /// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> to be initialized</param>
        /// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags"/> specifying which properties needs to be resolved</param>
        /// <seealso cref="Infragistics.Win.AppearanceData"/>
        /// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, this.MenuItem.DrawAsActive);

            // Image and back color settings are removed after resolving, so this element never
            // draws them itself.
            requestedProps &= ~(AppearancePropFlags.Image
                                 | AppearancePropFlags.ImageBackground
                                 | AppearancePropFlags.BackColor
                                 | AppearancePropFlags.ImageVAlign
                                 | AppearancePropFlags.ImageHAlign
                                 | AppearancePropFlags.ImageBackgroundStyle);
        }
        #endregion // InitAppearance

        #endregion // Protected

        #region Internal

        #region InitializeElement

        internal void InitializeElement(EmptyMenuItem emptyMenuItem)
        {
            base.PrimaryContext = emptyMenuItem;
        }

        #endregion // InitializeElement

        #endregion //Internal

        #endregion // Methods

		#region IProvideToolCustomizeInfo Members

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get { return true; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get { return false; }
		}	

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			// The owning menu is the placeholder's owner when that owner is a PopupMenuTool, and
			// null otherwise.
			get { return ((IProvideToolCustomizeInfo)this).Owner as PopupMenuTool; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
			get { return null; }
		}

		Infragistics.Win.UIElement IProvideToolCustomizeInfo.UIElement
		{
			get { return this; }
		}

		object IProvideToolCustomizeInfo.Owner
		{
			get
			{ 
				return this.MenuItem.Owner; 
			}
		}
		#endregion //IProvideToolCustomizeInfo Members        
    }
}
