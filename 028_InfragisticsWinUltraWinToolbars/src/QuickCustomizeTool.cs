using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// Quick-customize chevron for one toolbar. It owns two lazily created drop-down agents, one
	/// for the add/remove-buttons menu and one for the toolbar picker, and remembers which toolbar
	/// the add/remove menu was built for.
	/// </summary>
	internal sealed class QuickCustomizeTool : QuickCustomizeToolBase
	{
		#region Private Vars
		private AddRemoveButtonsAgent addRemoveButtonsAgent = null;
		private UltraToolbarBase addRemoveButtonsToolbar = null;
		private ToolbarPickerMenuAgent  toolbarPickerAgent = null;

		internal const int MinimumToolHeight = 22;

		#endregion Private Vars
			
		#region Constructors
		internal QuickCustomizeTool( UltraToolbarBase toolbar ) : base( toolbar )
		{
		}
		#endregion Constructors	
	
		#region Exposed Internal Methods
		
        #region AddRemoveButtonsToolbar
		internal UltraToolbarBase AddRemoveButtonsToolbar
        {
			get
			{
				return this.addRemoveButtonsToolbar;
			}
		}
        #endregion //AddRemoveButtonsToolbar	
	
        #region IsAddRemoveButtonsMenuOpen

        internal bool IsAddRemoveButtonsMenuOpen
        {
            get
            {
                return this.addRemoveButtonsAgent != null && this.addRemoveButtonsAgent.IsOpen;                
            }
        }

        #endregion //IsAddRemoveButtonsMenuOpen	
	
        #region IsToolbarPickerMenuOpen

        internal bool IsToolbarPickerMenuOpen
        {
            get
            {
                return this.toolbarPickerAgent != null && this.toolbarPickerAgent.IsOpen;                
            }
        }

        #endregion //IsToolbarPickerMenuOpen	
	
        #region AreAnyToolbarsCustomizable
		
		internal bool AreAnyToolbarsCustomizable
        {
			get
			{
                if ( !this.Toolbar.ShowAddRemoveButtonsInQuickCustomize )
                    return false;

				if ( this.ToolbarsManagerInControl != null && this.ToolbarsManagerInControl.ShowQuickCustomizeButton )
				{
					UltraToolbarBase[] rootToolbars = this.Toolbar.GetToolbarPickerRootToolbars();
                    if ( rootToolbars == null || rootToolbars.Length < 1 )
                        return this.Toolbar.AllowCustomizeResolved;

                    foreach ( UltraToolbarBase rootToolbar in rootToolbars )
					{
                        if ( rootToolbar.AllowCustomizeResolved )
						    return true;
					}
				}
				return false;
			}
		}
		#endregion AreAnyToolbarsCustomizable

		#endregion Exposed Internal Methods

		#region Overridden Methods

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// This method is called by the owning tool to have the instance calculate its logical size. If zero dimensions are returned,
		/// the owner tool will use the default size.
		/// </summary>
		/// <returns>A logical size for the tool</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			Image chevonImage = this.ToolbarsManager.GetChevronBitmap( true , this.IsVertical , this.UseLargeImagesOnToolbarResolved );

			int width;
			int height;

			if ( this.IsVertical )
			{
				// Vertical chevron: both dimensions come from the image height. With a
				// 16-pixel-high image this gives width 16+1+2 = 19 and height 16*2+2 = 34.
				width = chevonImage.Height + 1 + 2;
				height = chevonImage.Height * 2 + 2;
			}
			else
			{
				// Horizontal chevron: both dimensions come from the image width, so a
				// 16-pixel-wide image gives width 19 and height 34.
				width = chevonImage.Width + 1 + 2;
				height = chevonImage.Width * 2 + 2;
			}

            UltraToolbarsManager mgr = this.ToolbarsManager;
            // Touch metrics can only enlarge the chevron, never shrink it, because each dimension
            // keeps the larger of the chevron-based value and the touch image size.
            if ( mgr.TouchMetricsEnabledResolved )
            {
                Size imageSize = this.UseLargeImagesOnToolbarResolved ? mgr.ImageSizeTouchLarge : mgr.ImageSizeTouchSmall;
                width  = Math.Max( width,  imageSize.Width );
                height = Math.Max( height, imageSize.Height );
            }

			// With MS colours on a docked toolbar the width grows by 2 more pixels, applied after
			// the touch adjustment so that it still adds on top of a touch-sized width.
			if ( this.ToolbarsManager.MSColors != null && !this.Toolbar.IsFloating )
				width += 2;


			return new Size( width, height );
		}

		#endregion CalculateLogicalSizeOfToolInstance

		#region CancelPendingDropDowns	
	
		/// <summary>
		/// Cancels queued open requests for both child agents before the base cancels its own. An
		/// agent that was never created has nothing pending.
		/// </summary>
		internal override void CancelPendingDropDowns()
		{
			if (this.toolbarPickerAgent != null)
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest ( this.toolbarPickerAgent );

			if (this.addRemoveButtonsAgent != null)
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest ( this.addRemoveButtonsAgent );

			base.CancelPendingDropDowns ();
		}
		#endregion //CancelPendingDropDowns	
	
		#region CloseAddRemoveButtonsMenu	
	
		/// <summary>
		/// Closes the add/remove menu without closing the picker. The pending-open request is
		/// cancelled even when the menu is already closed, so a delayed drop-down cannot reopen it
		/// afterwards.
		/// </summary>
		internal void CloseAddRemoveButtonsMenu()
		{
			if (this.addRemoveButtonsAgent != null)
			{
				if( this.addRemoveButtonsAgent.IsOpen )
					this.addRemoveButtonsAgent.CloseDropDown( false );

				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.addRemoveButtonsAgent );
			}

			// Cleared unconditionally so that the next DropDownAddRemoveButtonsMenu call never
			// takes the "same toolbar, already open" early return.
			this.addRemoveButtonsToolbar = null;

			// Repaints the main popup so items reflecting the sub-menu's open state redraw.
			if (this.MenuAgent.PopupControl != null)
				this.MenuAgent.PopupControl.Invalidate ();
		}
		#endregion //CloseAddRemoveButtonsMenu	
	
		#region CloseToolbarPickerMenu	
		
		internal void CloseToolbarPickerMenu()
		{
			// The add/remove menu is closed first because it can be opened from the picker and
			// must not outlive it.
			this.CloseAddRemoveButtonsMenu();

			if (this.toolbarPickerAgent != null)
			{
				if( this.toolbarPickerAgent.IsOpen )
					this.toolbarPickerAgent.CloseDropDown( false );

				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.toolbarPickerAgent );
			}

			if (this.MenuAgent.PopupControl != null)
				this.MenuAgent.PopupControl.Invalidate ();
		}
		#endregion //CloseToolbarPickerMenu	
	
		#region DropDownAddRemoveButtonsMenu

		internal void DropDownAddRemoveButtonsMenu( UltraToolbarBase toolbar, Control owningControl, Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// If the agent is already open, don't bother re-opening it.
			//
			if ( this.addRemoveButtonsAgent != null && this.addRemoveButtonsAgent.IsOpen )
			{
				// Same toolbar and already open: keep the current menu. A different toolbar closes
				// it so the items can be rebuilt for the new one.
				if ( this.addRemoveButtonsToolbar == toolbar )
					return;

				this.CloseAddRemoveButtonsMenu();
			}

			UltraToolbarsManager mgr = this.ToolbarsManager;

			// Set the tool owner with capture
			//
			mgr.ToolOwnerWithCapture = this.Toolbar;

			// Activate our quick customize tool
			//
			mgr.InternalSetActiveTool(this, true, true);

            // The agent is reused across openings, so its items are cleared and rebuilt every time
            // to reflect the current tool visibility.
            if (this.addRemoveButtonsAgent == null)
				this.addRemoveButtonsAgent = new AddRemoveButtonsAgent( this );
            else
                this.addRemoveButtonsAgent.MenuItems.Clear();

            this.addRemoveButtonsToolbar = toolbar;

			bool isDesignMode = mgr.IsDesignMode;

			// Lists only tools that could appear on this toolbar. MDI-merge-hidden tools, tools
			// without an underlying tool, tools hidden through shared props, and tools not shown
			// for the toolbar's orientation are all skipped.
			foreach( ToolBase tool in toolbar.Tools )
			{
				if ( tool.IsHiddenByMdiMerge )
					continue;

				if ( tool.UnderlyingTool == null )
					continue;

				if ( tool.SharedProps.Visible == false )
					continue;

				// Don't add tools based solely on them being hidden by their instance props while in
				// design mode (instance props are not supported at design-time)
				//
				if ( isDesignMode == false && 
					tool.HasInstanceProps  && 
					tool.InstanceProps.Visible == DefaultableBoolean.False )
					continue;


				if ( toolbar.IsVertical )
				{
					if ( tool.IsVisibleOnVerticalToolbars == false )
						continue;
				}
				else
				{
					if ( tool.IsVisibleOnToolbars == false )
						continue;
				}

				// add tool
				//
				AddRemoveToolMenuItem newItem = new AddRemoveToolMenuItem( tool );
				this.addRemoveButtonsAgent.MenuItems.Add( newItem );
			}

			// Check if we're being asked to add X items to one of our own toolbars. 
			//
			UltraToolbar toolbarAsToolbar = toolbar as UltraToolbar;
			// Reset and Customize entries are offered only for UltraToolbar instances that allow
			// customizing. The Customize entry is added here only in the Office2000 style.
			if (toolbarAsToolbar != null && toolbar.AllowCustomizeResolved && this.ToolbarsManagerInControl.ShowQuickCustomizeButton)
            {
				this.addRemoveButtonsAgent.MenuItems.Add(new ResetToolbarMenuItem(toolbarAsToolbar));

				if (mgr.StyleResolved == ToolbarStyle.Office2000 && mgr.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog ) )
					this.addRemoveButtonsAgent.MenuItems.Add(new CustomizeMenuItem());
			}

			this.addRemoveButtonsAgent.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown );
		}

		#endregion //DropDownAddRemoveButtonsMenu	
	
		#region DropDownToolbarPickerMenu
		
		internal void DropDownToolbarPickerMenu( Control owningControl, Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// If the agent is already open, don't bother re-opening it.
			//
			if ( this.toolbarPickerAgent != null && this.toolbarPickerAgent.IsOpen )
				return;

			UltraToolbarsManager mgr = this.ToolbarsManager;

			// Set the tool owner with capture
			//
			mgr.ToolOwnerWithCapture = this.Toolbar;

			// Activate our quick customize tool
			//
			mgr.InternalSetActiveTool(this, true, true);

            if (this.toolbarPickerAgent == null)
				this.toolbarPickerAgent = new ToolbarPickerMenuAgent( this );
            else
                this.toolbarPickerAgent.MenuItems.Clear();

            QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;
			// The agent is cast to QuickCustomizeAgent, which is what CreateMenuAgent returns.
			// With the quick customize button hidden, the picker still drops down but with no
			// items.
			if( this.ToolbarsManagerInControl.ShowQuickCustomizeButton )
			{
				bool addedItems = false;

				// add the root toolbar items
				//
				foreach( UltraToolbarBase rootToolbar in agent.RootToolbars )
				{
					// Only UltraToolbar instances get a picker item
					UltraToolbar toolbarAsToolbar = rootToolbar as UltraToolbar;
					// Only root toolbars that allow customizing and are UltraToolbar instances get
					// an entry.
					if ( rootToolbar.AllowCustomizeResolved && toolbarAsToolbar != null )
					{
						ToolbarPickerMenuItem newMenuItem = new ToolbarPickerMenuItem( this, toolbarAsToolbar );
						this.toolbarPickerAgent.MenuItems.Add( newMenuItem );
						addedItems = true;
					}
				}

				// Checking if we have added menu items or not.
				if ( addedItems )
				{
					if ( this.ToolbarsManagerInControl.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog ) )
						this.toolbarPickerAgent.MenuItems.Add( new CustomizeMenuItem() );
				}
			}

			this.toolbarPickerAgent.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown );
		}

		#endregion DropDownToolbarPickerMenu

		#region Clone

		/// <summary>
		/// Returns a clone instance of the quick customize tool.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates if a clone or new instance is being created; if new instance, copy run-time data (NewInstanceCreated)</param>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is bound to the same toolbar. Agents and the add/remove target are not
			// copied, so the clone starts with closed menus.
			QuickCustomizeTool newTool = new QuickCustomizeTool( this.Toolbar );

			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}
		#endregion Clone

		#region CreateMenuAgent
		/// <summary>
		/// Returns the MenuAgent that will be used by the ToolBase derived classes to display
		/// popup menus for LB/PUM and others.
		/// </summary>
		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand,PublicKey="002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent()
		{
			// Create a new QuickCustomizeAgent
			QuickCustomizeAgent newAgent = new QuickCustomizeAgent(this);


			// add AddRemoveButtons menu item as long as one of the root toolbars 
			// allows customize
			if (this.AreAnyToolbarsCustomizable)
				newAgent.MenuItems.Add (new AddRemoveButtonsMenuItem (this));
			
			return newAgent;
		}
		#endregion CreateMenuAgent

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get
			{
				return this.ToolbarsManager.QuickCustomizeToolTipText;
			}
		} 
		
		#endregion DefaultToolTipText

		#region GetToolbarUIElement

		/// <summary>
		/// This method is used to get the correct UIElement derived type for the tool instance.
		/// </summary>
		/// <param name="tool">The ToolBase instance</param>
		/// <param name="parentElement">The parentElement of the new element</param>
		/// <param name="previousElement">The previous element existing in its place</param>
		/// <param name="drawAsActive">Indicates if the element should be drawn as active</param>
		/// <param name="drawAsPressed">Indicates if the element should be drawn as pressed</param>
		/// <returns>A UIElement derived class</returns>
		protected internal override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			QuickCustomizeToolUIElement newElement = null;

			// An exact type match is required, so a derived element type is replaced rather than
			// reused.
			if ( previousElement != null && previousElement.GetType() == typeof( QuickCustomizeToolUIElement ) )
				newElement = previousElement as QuickCustomizeToolUIElement;

			// If the previousElement is not correct, create a new one.
			//
			if ( newElement == null || newElement.Parent != parentElement )
				newElement = new QuickCustomizeToolUIElement( parentElement, this.Toolbar ); 
			else
				newElement.InitializeElement( this.Toolbar );
		
			return newElement;
		}

		#endregion GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// This method is used to seed the MergedUIElement's ElementArraysInstance's tool element array
		/// </summary>
		/// <returns>The type of the element that would be created via an GetToolbarUIElement call</returns>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( QuickCustomizeToolUIElement );
		}

		#endregion GetToolbarUIElementType

		#region RefreshDropDownContents
		
		protected internal override void RefreshDropDownContents()
		{
			base.RefreshDropDownContents ();

			// The base rebuilds the items, so the add/remove entry must be re-added after it under
			// the same condition as CreateMenuAgent.
			if ( this.MenuAgent != null &&
				 this.AreAnyToolbarsCustomizable )
				this.MenuAgent.MenuItems.Add (new AddRemoveButtonsMenuItem (this));
		}
		#endregion //RefreshDropDownContents	
	
		#region ResolveAppearancePhaseDefaults

		/// <summary>
		/// Each colour is filled only when it was requested and not already set, then removed from
		/// requestedProps so the base and later phases leave it alone.
		/// </summary>
		internal override void ResolveAppearancePhaseDefaults( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool isOnFloatingToolbar = this.Toolbar.IsFloating;
			bool isOpen = this.IsOpen;

			if( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.HotTrack )
			{
				// Hot-track colours apply only while closed. An open chevron takes its colours
				// from the ToolOwner phase below.
				if ( phaseInfo.Manager.MSColors != null && !isOpen )
				{
					// Get the gradients specified from ResolveAppearance and replace them with 
					// the MS gradients.
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						// Update the appearance color
						if ( !isOnFloatingToolbar )
							appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientLight;
						else
							appearance.BackColor = this.ToolbarsManager.MSColors.HighlightQuickCustomizeFloating;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					// Floating toolbars get a single solid hot-track colour, so BackColor2 and the
					// gradient style are left to the base there.
					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
						!isOnFloatingToolbar )
					{
						// Update the appearance color
						appearance.BackColor2 = this.ToolbarsManager.MSColors.HighlightQuickCustomizeGradientDark;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					// Overide the gradient style because the QC tool is hotTracked
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
						!isOnFloatingToolbar )
					{
						// Update the appearance color
						if ( this.IsArrangedVertically )
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						else
							appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			if( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner )
			{
				// If owner is the Toolbar and quick customize menu is open then color the border
				// on the quick customize tool specified for that toolbar's border.
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && 
					this.OwnerIsToolbarInternal &&	isOpen && 
					phaseInfo.Manager.IsNonOffice2000Style )
				{
					if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )
						appearance.BorderColor = Shared.XPItemColor.MenuDroppedBorder;	
					else
						appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;
					
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}

                // OfficeXP open state forces the Control colour without checking
                // HasPropertyBeenSet. Because the flag is then cleared, the MSColors branch below
                // cannot override it.
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                    this.OwnerIsToolbarInternal && 
                    isOpen &&
                    phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP)
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }

				if( phaseInfo.Manager.MSColors != null )
				{
					// Open uses dark-to-light colours and closed uses light-to-dark. A floating
					// toolbar gets a solid colour when open and base defaults when closed.
					if ( isOpen )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							// Update the appearance color
							if ( isOnFloatingToolbar )
								appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenFloating;
							else
								appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientDark;
														
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
							!isOnFloatingToolbar)
						{
							// Update the appearance color
							appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeOpenGradientLight;
						
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
							!isOnFloatingToolbar )
						{
							// Update the appearance color
							appearance.BackColor = this.ToolbarsManager.MSColors.QuickCustomizeGradientLight;
														
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
							!isOnFloatingToolbar)
						{
							// Update the appearance color
							appearance.BackColor2 = this.ToolbarsManager.MSColors.QuickCustomizeGradientDark;
						
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}
					}

					// This gradient should be the same regardless of hot tracking or open state
					//
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
						!isOnFloatingToolbar )
					{
						// Update the appearance color
						if ( this.IsArrangedVertically )
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						else
							appearance.BackGradientStyle = GradientStyle.Vertical;
						
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}


			
			// Let the base do its thing.
			//
			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
		}
		#endregion ResolveAppearancePhaseDefaults

        #region UIRoleOnMenus

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object that should be used when the tool appears on menus.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
			// Returning null means no application-style role on menus.
			get
			{
				// customize is not applicable on menus
                return null;
			}
		}

		#endregion	// UIRoleOnMenus	
	
        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object that should be used when the tool appears on <see cref="RibbonGroup"/>.
        /// </summary>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
			get
			{
				// customize is not applicable on ribbons groups
				return null;
			}
		}

		#endregion	// UIRoleOnRibbonGroups	
	
        #region UIRoleOnToolbars

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object that should be used when the tool appears on toolbar in non-ribbon environment.
        /// </summary>
        /// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
			get
			{
				// Toolbars are the one place this tool gets a role of its own.
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemQuickCustomize);
			}
		}

		#endregion	// UIRoleOnToolbars

		#endregion Overridden Methods

	}
}
