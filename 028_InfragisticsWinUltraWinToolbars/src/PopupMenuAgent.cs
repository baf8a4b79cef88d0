/*
 * Drives the drop-down of a popup menu tool and builds the window that shows it. The agent answers
 * the base agent's questions on size, resizing, tearaway, images, side strip and keys, and fires
 * the manager's dropdown and closeup events. GetPopupControl builds one of two layouts: a menu
 * layout with an optional fill-docked host for control container items, or a toolbar layout where
 * the tool's popup toolbar sits in a dock area inside the popup control. OnPopupClosed undoes the
 * toolbar and host wiring set up while opening. The chevron element is the expander item that
 * brings up the full menu, and the PopupMenuControlTrusted subclass sends dialog keys to the
 * toolbars manager.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class PopupMenuAgent : PopupToolAgentBase
	{
		/// <summary>
		/// Typed reference to the same tool handed to the base constructor, so members of
		/// PopupMenuTool can be reached without casting.
		/// </summary>
		private PopupMenuTool popupMenuTool	= null;

		/// <summary>
		/// Width limit, with zero height, passed to the popup toolbar's GetMetrics by both
		/// GetPopupControl and RefreshContentsForPopupStyleToolbar; the measured size becomes the
		/// dock area size.
		/// </summary>
		internal const int POPUP_TOOLBAR_DEFAULT_WIDTH = 150;

		public PopupMenuAgent( PopupMenuTool popupMenuTool ) : base( popupMenuTool )
		{
			this.popupMenuTool = popupMenuTool;
		}

		#region PopupMenuTool
		internal  PopupMenuTool PopupMenuTool
		{
			get
			{
				return this.popupMenuTool;
			}
		}
		#endregion //PopupMenuTool

		#region AfterDropDown
		protected internal override void AfterDropDown()
		{
			// When the menu hosts controls, force a measure pass on the menu items
			// before the clipping is calculated and drawn.
			// 
			if (null != this.PopupControl &&
				null != this.popupMenuTool &&
				null != this.popupMenuTool.ControlContainerHost &&
				null != this.PopupControl.ControlElement)
				this.PopupControl.ControlElement.VerifyChildElements();

			// Raised after the measure pass above, so handlers see measured items, and before the
			// base agent finishes its own drop-down work.
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) ); 			

			base.AfterDropDown();
		}
		#endregion //AfterDropDown

		#region AllowResize
		/// <summary>
		/// One control container item is enough to make the popup resizable no matter what the base
		/// says; the loop stops at the first such item, and only a menu without one falls back to
		/// the base answer.
		/// </summary>
		protected internal override bool AllowResize
		{
			get
			{
				foreach ( MenuItemBase menuItem in this.MenuItems )
				{
					if ( ! ( menuItem is ControlContainerToolMenuItem ) )
						continue;

					return true;
				}

				return base.AllowResize;
			}
		}
		#endregion //AllowResize
		
		#region AllowTearaway
		/// <summary>
		/// Tearaway is never offered on the back stage; elsewhere it needs both the tool's resolved
		/// setting and a tearaway tool.
		/// </summary>
		protected internal override bool AllowTearaway
		{
			get
			{
				if ( this.IsOnBackStage )
					return false;

				return this.PopupMenuTool.AllowTearawayResolved && null != this.TearawayTool;
			}
		}
		#endregion //AllowTearaway
		
		#region BeforeDropDown
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			BeforeToolDropdownEventArgs bt = new BeforeToolDropdownEventArgs( this.PopupTool, this.SourceControl );
			this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeToolDropdown, bt );

			// When the tool belongs to the application menu area and Office 2007 rules are
			// enforced, the handler's Cancel is ignored, but any cancel value the caller passed in
			// is kept.
			if ( ! this.PopupTool.OwnerIsApplicationMenuArea || ! this.ToolbarsManager.EnforceOffice2007Resolution )
				cancel = bt.Cancel;

			// only do this if we weren't cancelled
			if ( false == cancel ) 
				this.popupMenuTool.RefreshDropDownIfToolsWereChanged();

			// Base runs even when cancelled, with the final cancel value.
			base.BeforeDropDown( ref cancel );
		}
		#endregion //BeforeDropDown
		
		#region CalculateRequiredDropDownSize
		internal override void CalculateRequiredDropDownSize( 
			out System.Drawing.Size minSize, 
			out System.Drawing.Size preferredMinSize, 
			out System.Drawing.Size preferredSize, 
			out System.Drawing.Size maxSize)
		{
			// A toolbar-style popup reports its current control size for all four sizes, so layout
			// cannot move away from the size set by SetControlSizeForPopupStyleToolbar; before the
			// control exists the base calculation is used.
			if ( PopupStyle.Toolbar == this.PopupMenuTool.PopupStyleResolved
				&& this.PopupControl != null)
			{
				minSize = 
				preferredMinSize = 
				preferredSize = 
				maxSize = this.PopupControl.Size;
					
				return;
			}
			
			base.CalculateRequiredDropDownSize( 
				out minSize, out preferredMinSize, out preferredSize, out maxSize );	
		}
		#endregion //CalculateRequiredDropDownSize
		
		
		#region CanResize
		/// <summary>
		/// Toolbar-style popups have a fixed size computed from the hosted toolbar, so only menu
		/// style can be resized.
		/// </summary>
		protected internal override bool CanResize
		{
			get
			{
				return PopupStyle.Toolbar != this.PopupMenuTool.PopupStyleResolved;
			}
		}
		#endregion //CanResize
		
		#region GetImageBaseSize
		protected internal override System.Drawing.Size GetImageBaseSize(object context)
		{
			// System menus always use a fixed 10 by 12 image base, whatever the image settings.
			if ( this.PopupTool as SystemMenuTool != null )
				return new Size( 10, 12 );

			if ( this.ShouldShowImages( context ) && this.PopupMenuTool != null )
			{
				// In the left application menu with UseLargeImages left at Default, the size comes
				// from the application menu's own agent, with this tool as the context.
				if ( this.IsParentLeftApplicationMenu && this.PopupMenuTool.Settings.UseLargeImages == DefaultableBoolean.Default )
					return this.PopupMenuTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.GetImageBaseSize(this.PopupTool);

				// Back stage area has the Settings.UseLargeImages property that can be used
				// to override the large images. By default the back stage controls use large images.
				// 
				bool useLargeImagesForBackStage = this.IsOnBackStage && PopupMenuTool.Settings.UseLargeImages == DefaultableBoolean.Default
					? this.ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea.SettingsResolved.UseLargeImagesResolved
					: this.PopupMenuTool.SettingsResolved.UseLargeImagesResolved;

				if ( ! useLargeImagesForBackStage )
					return this.ToolbarsManager.ImageSizeSmallResolved;
				else
					return this.ToolbarsManager.ImageSizeLargeResolved;
			}
			else
				return base.GetImageBaseSize( context );
		}		
		#endregion //GetImageBaseSize
		
		#region GetPopupControl
		protected internal override PopupControlBase GetPopupControl()
		{
             	
			PopupMenuControl control;
			
			// Toolbar layout order: measure the toolbar, give a free-floating dock area that size,
			// attach the manager before adding the toolbar, fix the toolbar's floating size, then
			// wrap the dock area in the popup control.
			if (this.PopupMenuTool.PopupStyleResolved == PopupStyle.Toolbar)
			{
				Size size = this.PopupMenuTool.PopupToolbar.GetMetrics(new Size(PopupMenuAgent.POPUP_TOOLBAR_DEFAULT_WIDTH,0), Size.Empty).Size;

				UltraToolbarsDockArea da = new UltraToolbarsDockArea(DockStyle.None);
				da.Size = size;
				da.ToolbarsManager = this.ToolbarsManager;
				da.AddToolbar(this.PopupMenuTool.PopupToolbar, 0, 0);
				da.Name = "DockArea";

				this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize(size);	

				control = PopupMenuControl.Create(this, da);
				// Sizes the control for borders and any tearaway strip and places the dock area
				// inside them before it becomes a child; it is the control's only added child
				// here, which is why other code finds it at Controls[0].
				this.SetControlSizeForPopupStyleToolbar(control, da);
				control.Controls.Add(da);
			}
			else
			{
				control = PopupMenuControl.Create(this);

				// Menu layout takes its size from the agent's required drop-down size, then adds a
				// control container host only if items need one.
				control.Size = this.CalculateRequiredDropDownSize();

				this.SyncControlContainerHost(control);
			}

			return control;
		}
		#endregion //GetPopupControl

		#region IsSideStripVisible
		protected internal override bool IsSideStripVisible
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.IsSideStripVisibleResolved;
			}
		}
        #endregion //IsSideStripVisible

        #region OkToDropDown
        /// <summary>
        /// Menu style defers to the base; any other style can drop down only when a popup toolbar
        /// exists, because the toolbar layout is built around it.
        /// </summary>
        protected internal override bool OkToDropDown
		{
			get
			{
				if (this.PopupMenuTool.PopupStyleResolved == PopupStyle.Menu)
					return base.OkToDropDown;
					
				else if (this.PopupMenuTool.PopupToolbar != null)
					return true;
				else
					return false;
			}
		}
		#endregion //OkToDropDown
		
		#region OnPopupClosed
		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			// Takes the popup toolbar back out of the dock area that GetPopupControl placed at
			// Controls[0], so the toolbar is no longer parented to the closing popup.
			if ( null != this.PopupMenuTool && this.PopupMenuTool.HasPopupToolbar )
			{
				if ( null != this.PopupControl && this.PopupControl.Controls.Count > 0 )
				{
					UltraToolbarsDockArea da = this.PopupControl.Controls[0] as UltraToolbarsDockArea;
					if ( null != da )
						da.RemoveToolbar( this.PopupMenuTool.PopupToolbar );
				}
			}

			foreach ( MenuItemBase menuItemBase in this.MenuItems )
			{
				ControlContainerToolMenuItem controlContainerMenuItem = menuItemBase as ControlContainerToolMenuItem;
				if ( null != controlContainerMenuItem )
					controlContainerMenuItem.ResetCache( );
				
				ControlContainerTool cct = menuItemBase.Tool as ControlContainerTool;
				if ( null != cct )
					// If the tool is visible, then its control must have been parented and its parent 
					// will not parent the control. We need to explicitly parent it.
					// 
					cct.SetToolWithContainedControl( false, null );
			}

			// On the back stage the active item is deactivated only once the 2010 application menu
			// itself is closed.
			if ( this.IsOnBackStage && this.ActiveMenuItem != null && this.ToolbarsManager != null && ! this.ToolbarsManager.Ribbon.ApplicationMenu2010.IsOpen )
				this.ActiveMenuItem.Deactivate( );

			// Only the reference is cleared here; the next opening builds a fresh host through
			// SyncControlContainerHost.
			this.popupMenuTool.ControlContainerHost = null;
			
			// The closeup event fires after all the cleanup above and before base handling.
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) ); 
			base.OnPopupClosed(sender, e);
		}
		#endregion //OnPopupClosed

		#region OnPopupWidthChanged
		/// <summary>
		/// Subtracts the padding on both sides; for example a new width of 200 with
		/// PaddingAroundMenuitem 2 reaches the base as 196.
		/// </summary>
		internal override void OnPopupWidthChanged(int newWidth)
		{
			// Account for the border padding used by the popup control.
			base.OnPopupWidthChanged( newWidth - (2 * this.Metrics.PaddingAroundMenuitem) );
		}
		#endregion //OnPopupWidthChanged

		#region PopupStyle
		protected internal override PopupStyle PopupStyle
		{
			get
			{
				return this.PopupMenuTool.PopupStyleResolved;
			}
		}
		#endregion //PopupStyle
		
		#region ProcessLeftArrowKey
		protected internal override bool ProcessLeftArrowKey()
		{
			PopupMenuTool popupMenuTool = this.PopupMenuTool;

			if ( popupMenuTool != null )
			{
				// For a submenu, Left closes this menu and returns activation to the parent item
				// that owns it; the key counts as handled even when no matching parent item is
				// found.
				if ( popupMenuTool.OwnerIsMenuInternal ) 
				{
					// close our menu
					this.CloseDropDown( false );
					
					// activate the item in the parent menu that owns us 
					PopupMenuTool parentMenu = popupMenuTool.OwningMenuInternal;
					if ( parentMenu.IsOpen && parentMenu.MenuAgent != null )
					{
						foreach ( MenuItemBase menuItem in parentMenu.MenuAgent.MenuItems )
						{
							// Only the first item that shows this tool and can be activated is
							// activated.
							if ( (menuItem.Tool == popupMenuTool ) && menuItem.CanActivate )
							{
								menuItem.Activate();
								break;
							}
						}
					}

					return true;
				}
				else if ( popupMenuTool.OwnerIsApplicationMenuArea )
				{
					this.CloseDropDown( false );
					ApplicationMenu appMenu = popupMenuTool.OwningApplicationMenuArea.ApplicationMenu;
					if ( appMenu.IsOpen )
					{
						MenuItemBase menuItemBase = appMenu.MenuAgent.GetMenuItemFromTool( popupMenuTool );
						if ( null != menuItemBase )
							menuItemBase.Activate();
					}

					return true;
				}
			}
			
			// Other owners fall back to the base handling.
			return base.ProcessLeftArrowKey();
		}
		#endregion ProcessLeftArrowKey

		#region ResolveSideStripAppearance
		protected internal override void ResolveSideStripAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Side strip appearance is resolved by the toolbars manager for this tool rather than
			// by the agent.
			this.ToolbarsManager.ResolveSideStripAppearance( this.PopupMenuTool, ref appearance, ref requestedProps );
		}
		#endregion //ResolveSideStripAppearance
		
		#region ShowDropShadows
		/// <summary>
		/// System menus never get supplemental shadows; other menus follow the base ShowDropShadows
		/// value.
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				// Don't draw any shadows for system menus.
				if ( ! ( this.PopupTool is SystemMenuTool ) )
					return  base.ShowDropShadows;
				return false;
			}
		}
		#endregion //ShowDropShadows

		#region ShowToolbarList
		internal override bool ShowToolbarList( System.Drawing.Point screenPt, ToolBase tool )
		{
			// With a tool, the manager shows the toolbar list popup for it at the screen point,
			// passing this popup control, and the request counts as handled.
			if ( null != tool )
			{
				this.ToolbarsManager.ShowToolbarListPopup( screenPt, tool, this.PopupControl );
				return true;
			}
			
			return base.ShowToolbarList( screenPt, tool );
		}
		#endregion // ShowToolbarList

		#region SideStripPicturePadding
		/// <summary>
		/// Side strip padding, width and text below all come from the tool's resolved settings.
		/// </summary>
		protected internal override int SideStripImagePadding
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.SideStripImagePaddingResolved;
			}
		}
		#endregion //SideStripPicturePadding

		#region SideStripWidth
		
		protected internal override int SideStripWidth
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.SideStripWidthResolved;
			}
		}
		#endregion //SideStripWidth
		
		#region SideStripText
		protected internal override string SideStripText
		{
			get
			{
				return this.PopupMenuTool.SettingsResolved.SideStripTextResolved;
			}
		}
		#endregion //SideStripText

		#region TearawayTool
		/// <summary>
		/// The menu tool itself is the tearaway tool, which AllowTearaway checks for null.
		/// </summary>
		protected internal override TearawayToolBase TearawayTool
		{
			get
			{
				return this.PopupMenuTool;
			}
		}
		#endregion //TearawayTool
        
        #region UIRole
		
		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Preference order: the tool's menu role, then the manager's popup menu role, else
				// no role.
				if ( null != this.popupMenuTool )
					return this.popupMenuTool.MenuUIRole;

				UltraToolbarsManager toolbarManager = this.ToolbarsManager;
				if ( null != toolbarManager )
					return StyleUtils.GetRole( toolbarManager, StyleUtils.Role.PopupMenu );


				return null;
			}
		}
		#endregion //UIRole

		#region IncludePaddingAroundMenuItems

		internal override bool IncludePaddingAroundMenuItems
		{
			get
			{
				// Menus opened from the left application menu leave out the padding around their
				// items.
				if ( this.IsParentLeftApplicationMenu )
					return false;

				return base.IncludePaddingAroundMenuItems;
			}
		}

		#endregion IncludePaddingAroundMenuItems

		#region ResolveIconAreaAppearance

		protected internal override void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			// Non Office 2000 styles only; otherwise nothing is merged and the base is not called.
			if ( ! this.ToolbarsManager.IsNonOffice2000Style )
				return;

			// Expanded and normal icon areas take different tool-level appearances, and each is
			// merged only when it has been set.
			if ( isExpanded )
			{
				if ( this.popupMenuTool.Settings.HasIconAreaExpandedAppearance )
					this.popupMenuTool.Settings.IconAreaExpandedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else
			{
				if ( this.popupMenuTool.Settings.HasIconAreaAppearance )
					this.popupMenuTool.Settings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// The base runs after the tool-level merge, so the tool's appearance gets the first
			// chance to fill the requested properties.
			base.ResolveIconAreaAppearance( ref appearance, ref requestedProps, isExpanded );
		}

		#endregion // ResolveIconAreaAppearance

		#region RefreshContentsForPopupStyleToolbar

		// Resyncs the controls on the menu if any controls were added to or removed from it.
		//
		internal void RefreshContentsForPopupStyleToolbar( )
		{
			// Only toolbar-style popups that are open and have a control can be refreshed; the
			// dock area is expected at Controls[0], as GetPopupControl put it there.
			if ( PopupStyle.Toolbar != this.PopupMenuTool.PopupStyleResolved )
				return;

			if ( ! this.IsOpen || null == this.PopupControl )
				return;

			UltraToolbarsDockArea dockArea = this.PopupControl.Controls[0] as UltraToolbarsDockArea;
			if ( null == dockArea )
				return;

			// Same measuring as GetPopupControl: measure the toolbar, fix its floating size, size
			// the dock area, then size the control around it.
			System.Drawing.Size size = this.PopupMenuTool.PopupToolbar.GetMetrics(new Size(PopupMenuAgent.POPUP_TOOLBAR_DEFAULT_WIDTH,0), Size.Empty).Size;
			this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize(size);
			dockArea.Size = size;

			size = this.SetControlSizeForPopupStyleToolbar( this.PopupControl, dockArea );
			
			// The drop-down window is resized to the new control size before both element trees
			// are marked dirty and Update repaints at once.
			this.ResizeDropDown( size );

			this.PopupControl.ControlElement.DirtyChildElements( true );
			dockArea.ControlElement.DirtyChildElements( true );
			this.PopupControl.Update( );
		}

		/// <summary>
		/// Example: a 150 by 40 dock area with border 1 gives 152 by 42; with tearaway height 8 and
		/// padding 2 the height grows to 52 and the dock area sits at (1, 11), without tearaway at
		/// (1, 1). Width never changes for tearaway, and the returned size matches the size given
		/// to the control.
		/// </summary>
		internal System.Drawing.Size SetControlSizeForPopupStyleToolbar( PopupControlBase popupMenuControl, UltraToolbarsDockArea dockArea )
		{
			
			System.Drawing.Size size = dockArea.Size;

			// Add pad on sides
			//
			size.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			size.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			
			// Add padding (tearaway and paddingAroundMenuItems) to 
			// the top to account for the tearaway strip
			//
			if (this.AllowTearaway)
			{
				int height = this.ToolbarsManager.Metrics.TearawayStripHeight;

				size.Height += height + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;

				popupMenuControl.Size = size;
				dockArea.Location = new System.Drawing.Point( 
					this.ToolbarsManager.Metrics.MenuBorderThickness,
					height + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness ); 
			}
			else
			{
				popupMenuControl.Size = size;
				dockArea.Location = new System.Drawing.Point( this.ToolbarsManager.Metrics.MenuBorderThickness,
					this.ToolbarsManager.Metrics.MenuBorderThickness );
			}

			return size;
		}
		#endregion // RefreshContentsForPopupStyleToolbar

		#region SyncControlContainerHost

		internal void SyncControlContainerHost( Control menuControl )
		{
			bool hasControlMenuItems = false;

			// The loop stops at the first control container item.
			foreach ( MenuItemBase menuItemBase in this.MenuItems )
			{
				if ( menuItemBase is ControlContainerToolMenuItem )
				{
					hasControlMenuItems = true;
					break;
				}
			}

			if ( hasControlMenuItems )
			{
				// Fill-docked host assigned to the tool before its toolbar is added; it carries an
				// empty-keyed toolbar of the ControlContainerHostForPopupMenu type that holds the
				// controls.
				UltraToolbarsDockArea controlContainerHost = new UltraToolbarsDockArea( DockStyle.Fill, true );
				controlContainerHost.Name = "DockArea";
				popupMenuTool.ControlContainerHost = controlContainerHost;

				controlContainerHost.ToolbarsManager = this.ToolbarsManager;

				controlContainerHost.AddToolbar
				(
					new UltraToolbar(string.Empty, popupMenuTool, ToolbarType.ControlContainerHostForPopupMenu), 
					0,0
				);

				// Parent the control container host after the toolbar is sized
				controlContainerHost.Parent = menuControl;

			}
			else
			{
				// Without control items, any existing host is unparented, disposed and cleared.
				if ( null != popupMenuTool.ControlContainerHost )
				{
					popupMenuTool.ControlContainerHost.Parent = null;
					popupMenuTool.ControlContainerHost.Dispose();
					popupMenuTool.ControlContainerHost = null;
				}
			}
		}
		#endregion // SyncControlContainerHost
	}

	#region PopupMenuChevronItemUIElement
	
	/// <summary>
	/// Expander item: hovering schedules the full menu after the short delay, leaving cancels it,
	/// and a left click shows it, while hover or an expired timer draws it as active.
	/// </summary>
	public class PopupMenuChevronItemUIElement : PopupMenuSpecialItemUIElement
	{
		/// <summary>
		/// Set on enter and cleared on leave; together with the full-menu timer it decides
		/// DrawAsActive.
		/// </summary>
		bool					mouseInElement			= false;
		// Stores whether the left button went down while the mouse was in the element.
		//
		bool					leftButtonDown			= false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element.</param>
		internal PopupMenuChevronItemUIElement(UIElement parent) 
			: base(parent) 
		{
		}

		#region DrawBackColor

		/// <summary>
		/// Draws the background color for the element.
		/// </summary>
		/// <param name="drawParams">Structure containing context information required for drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
		{
			// Do our drawing now ...
			//
			if ( this.DrawAsActive )
			{
				// Call base DrawBackColor so a mouse hover image appearance gets resolved
				// and drawn.
				//
				base.DrawBackColor( ref drawParams );
				return;
			}

			// When inactive, the parent menu item area's back color is painted over that whole
			// area, clipped to the invalid rect, before the base draws the element's own
			// background.
			AppearanceData appearanceData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.ImageBackground;
			MenuItemAreaUIElement miae = this.TryInitParentAppearance( ref appearanceData, ref flags );
			if ( null != miae )
				drawParams.DrawBackColor( ref appearanceData, miae.Rect, drawParams.InvalidRect, this.Enabled );

			// Base case is the one that should be drawing the mouse hover image background
			// appearance. So don't draw that appearance here because that can cause 
			// duplicate drawing of the gradient.
			// 

			base.DrawBackColor( ref drawParams );
		}
		#endregion // DrawBackColor

		#region DrawImageBackground

		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do our drawing now ...
			//
			if ( this.DrawAsActive )
			{
				this.DrawBackColor( ref drawParams );
				this.DrawBorders( ref drawParams );
				return;
			}

			AppearanceData appearanceData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageBackground |
				AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.BorderAlpha;
			MenuItemAreaUIElement miae = this.TryInitParentAppearance( ref appearanceData, ref flags );
			if ( null != miae )
			{
				// Clips the invalid rect so it starts no further left than the icon area's right
				// edge; for example X 0 and width 100 with the icon area ending at 24 give X 24
				// and width 76, while X 30 stays unchanged.
				Rectangle imageAreaRect = drawParams.InvalidRect;
				Rectangle availableRect = ToolbarsManagerUtilities.GetImageAreaRectForOfficeXP(miae.RectInsideBorders, this.MenuAgent, this);
				int x = imageAreaRect.X;
				imageAreaRect.X = System.Math.Max( imageAreaRect.X, availableRect.Right );
				imageAreaRect.Width -= imageAreaRect.X - x;

				// An opaque border alpha keeps the image inside the borders; otherwise it covers
				// the full area rect.
				Rectangle imageBgDrawRect = appearanceData.BorderAlpha == Alpha.Opaque
					? miae.RectInsideBorders : miae.Rect;
				drawParams.DrawImageBackground( ref appearanceData, imageBgDrawRect, imageAreaRect, this.Enabled );

				this.DrawBackColor( ref drawParams );
			}

			base.DrawImageBackground(ref drawParams);

		}
		#endregion // DrawImageBackground

		#region InitAppearance

		/// <summary>
		/// Overridden. Returns the appearance for the element.
		/// </summary>
		/// <param name="appearance">Structure that appearance information is to be copied into.</param>
		/// <param name="requestedProps">Flags used to specify what properties are required.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region OnClick

		protected internal override void OnClick()
		{
			// Only proceed if the left button went down while the mouse was in this element.
			//
			if ( ! this.leftButtonDown )
				return;

			base.OnClick();

			// Passes -1 instead of the short hover delay that OnMouseEnter uses.
			this.MenuAgent.ShowFullMenu( -1 );

			
		}
		#endregion // OnClick

		#region OnMouseDown
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Bitwise test, so a press with the left button among others still counts; returning
			// false asks for no mouse capture.
			this.leftButtonDown = 0 != ( MouseButtons.Left & e.Button );

			return false;
		}
		#endregion // OnMouseDown

		#region OnMouseEnter

		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.mouseInElement = true;

			// Marked dirty so the element redraws as active.
			this.DirtyChildElements();

			// Turn off any timers. Make sure that we don't fire the timer. This fixed the problem where when
			// the menu closes down with the mouse in the left sidestrip, when the delay timer fires the menu
			// active item gets set to the last item and the expander.
			//
			this.MenuAgent.MenuItemsActivated = false;

			this.MenuAgent.ShowFullMenu( this.MenuAgent.ShowFullMenuDelayShort );
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.mouseInElement = false;

			this.DirtyChildElements();

			// Leaving before the delay ends stops the full menu from opening.
			this.MenuAgent.CancelPendingFullMenuDisplay();
		}
		#endregion // OnMouseLeave

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager toolbarManager = this.ToolbarsManager;
                // Uses the menu expander role when a manager is available, else no role.
                if (null != toolbarManager)
                    return StyleUtils.GetRole(toolbarManager, StyleUtils.Role.MenuExpander);

                return null;
            }
        }
        #endregion //UIRole

		#region GetImageElement
		protected internal override ImageUIElementBase GetImageElement(UIElementsCollection oldElements, Rectangle rectParent)
		{
			// An existing chevron element is reused when found among the old elements, and only
			// its image is updated.
			ChevronUIElement element = (ChevronUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof(ChevronUIElement), true );
			
			// Manager colors outside Windows Vista style use the 2003 expand button image;
			// otherwise the chevron bitmap is sized by the popup tool's large-image setting, or
			// the manager's when there is no popup tool.
			if ( null != this.ToolbarsManager.MSColors &&
					this.ToolbarsManager.StyleResolved != ToolbarStyle.WindowsVista )
			{
				if ( null == element )
					element = new ChevronUIElement( this, this.ToolbarsManager.MenuExpandButton2003 );
				else
					element.Image = this.ToolbarsManager.MenuExpandButton2003;
			}
			else
			{
				Image image;
				
				if ( this.MenuAgent != null && this.MenuAgent.PopupTool != null )
					image = this.ToolbarsManager.GetChevronBitmap( false, false, this.MenuAgent.PopupTool.UseLargeImagesOnMenuResolved );
				else
					image = this.ToolbarsManager.GetChevronBitmap( false, false, this.ToolbarsManager.UseLargeImagesOnMenuResolved );

				if ( null == element )
					element = new ChevronUIElement( this, image );
				else
					element.Image = image;
			}

			Rectangle imageRect = rectParent;
			// Centers the image and truncates the offset; a parent 21 wide with an 8-wide image
			// gives 6.5, so X moves by 6.
			imageRect.X += (int) ( (float)( imageRect.Width - element.Image.Size.Width ) / 2.0f );
			imageRect.Width = element.Image.Size.Width;
			imageRect.Y += (int) ( (float)( imageRect.Height - element.Image.Size.Height ) / 2.0f );
			imageRect.Height = element.Image.Size.Height;
			element.Rect = imageRect;

			return element;
		}
		#endregion // GetImageElement

		#region TryInitParentAppearance
		private MenuItemAreaUIElement TryInitParentAppearance(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps) 
		{
			// Returns null when the parent is not a menu item area, and callers then skip painting
			// the parent's appearance.
			MenuItemAreaUIElement menuUIElement = this.parentElement as MenuItemAreaUIElement;
			if ( menuUIElement == null )
				return null;

			menuUIElement.InitAppearanceInternal( ref appearance, ref requestedProps );
			return menuUIElement;
		}
		#endregion // TryInitParentAppearance

		#region DrawAsActive

		internal protected override bool DrawAsActive
		{
			get
			{
				// Also active once the full-menu timer has expired, even with the mouse outside.
				return this.mouseInElement || this.MenuAgent.IsShowFullMenuTimerExpired;
			}
		}
		#endregion // DrawAsActive

		#region PositionChildElements

		/// <summary>
		/// Arranges the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
		}
		#endregion // PositionChildElements
	}

	#endregion // PopupMenuChevronItemUIElement

    #region PopupMenuControl Class

    /// <summary>
    /// Hidden from the designer toolbox; hosts the menu's main element, which is created on first
    /// request and then reused.
    /// </summary>
    [ToolboxItem(false)]
	public class PopupMenuControl : PopupControlBase
	{
		/// <summary>
		/// Main element.
		/// </summary>
		private PopupMenuControlUIElement mainElement = null;
		
		internal PopupMenuControl( MenuAgentBase menuAgent ) : base( menuAgent )
		{
		}

		internal static PopupMenuControl Create( MenuAgentBase menuAgent )
		{
			// Passes no dock area.
			return Create( menuAgent, null );
		}

		internal static PopupMenuControl Create( MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea )
		{
			try
			{
				// Requires the AllWindows UI permission; if the check or construction throws, a
				// plain PopupMenuControl is returned, which lacks the dialog key routing of
				// PopupMenuControlTrusted.
				System.Security.Permissions.UIPermission permission = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				ToolbarsManagerUtilities.VerifyPermission( permission );
				return PopupMenuControl.CreatePopupMenuControlFull( menuAgent );
			}
			catch ( Exception )
			{

			}
			return new PopupMenuControl( menuAgent );
		}

		private static PopupMenuControl CreatePopupMenuControlFull(MenuAgentBase menuAgent)
		{
			try 
			{
				// A construction failure of the subclass also falls back to the plain control.
				return new PopupMenuControlTrusted( menuAgent );
			}
			catch ( Exception )
			{
			}

			return new Infragistics.Win.UltraWinToolbars.PopupMenuControl(menuAgent);
		}

		/// <summary>
		/// Does cleanup before the Popup Menu Control is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Takes the popup toolbar out of the dock area at Controls[0] before the base disposes
			// the control.
			PopupToolBase popupTool = MenuAgent.PopupTool;
					
			if ( null != popupTool && popupTool.HasPopupToolbar && null != this &&
				this.Controls.Count > 0 )
			{
				UltraToolbarsDockArea da = this.Controls[0] as UltraToolbarsDockArea;
				if ( null != da )
					da.RemoveToolbar( popupTool.PopupToolbar );
			}
			
			base.Dispose( disposing );
		}

		// Override this method allowing us to use the alt key access to activate popup menu items.
		//
        [UIPermission( SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows )]
		protected override bool ProcessMnemonic(char charCode)
		{
			// Outside customize mode the manager handles mnemonics for all its tools; while
			// customizing, the base handles them.
			if ( null != this.ToolbarsManager && ! this.ToolbarsManager.Customizing )
				return this.ToolbarsManager.ProcessMnemonic( charCode );

			return base.ProcessMnemonic( charCode );
		}

		
        #region SupportsAnimation
        /// <summary>
        /// Overridden. Indicates if popup supports animation effects.
        /// </summary>
        protected internal override bool SupportsAnimation
        {
            get
            {
                return true;
            }
        }
		#endregion //SupportsAnimation

		#region GetControlUIElement
		
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			// Created on first request and reused, so each control has a single main element.
			if ( null == this.mainElement )
				this.mainElement = new PopupMenuControlUIElement( this );

			return this.mainElement;
		}
		#endregion // GetControlUIElement
	}

    #endregion

	#region PopMenuControlTrusted
	
	/// <summary>
	/// Adds dialog key routing so the toolbars manager handles Escape and navigation keys.
	/// </summary>
	public class PopupMenuControlTrusted : PopupMenuControl 
	{
		internal PopupMenuControlTrusted( MenuAgentBase menuAgent ) : base( menuAgent ) 
		{
		}

        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey( System.Windows.Forms.Keys keyData )
        {
			// Modifiers are removed first, so Shift+Down is handled as Down and the stripped key
			// is what the manager receives.
			Keys keys = keyData & ~( Keys.Shift | Keys.Control | Keys.Alt );
			switch ( keys )
			{
				case Keys.Escape:
				{
					// Escape is sent to the manager only while the menu is open; otherwise it
					// falls through to the base.
					if ( this.MenuAgent.IsOpen )
						return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );
					
					break;
				}
				// Return and arrow keys always go to the manager's navigation and never reach the
				// base.
				case Keys.Return:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				{
					return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( keys, false );
				}
			}

			return base.ProcessDialogKey(keyData);
        }
	}
	#endregion // PopMenuControlTrusted
}
