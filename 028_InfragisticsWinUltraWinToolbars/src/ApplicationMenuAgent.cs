#region Using directives

using System;
using System.Collections.Generic;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;


#endregion // Using directives


namespace Infragistics.Win.UltraWinToolbars
{
	#region ApplicationMenuAgent class
	internal class ApplicationMenuAgent : ApplicationMenuAgentBase
	{
		private ApplicationMenu applicationMenu;

		private int firstItemIndexRight;
		private MenuItemsCollection menuItemsRight;
		private ScrollDirection scrollDirectionRight;
		private System.Windows.Forms.Timer scrollTimerRight;
		private int widthConstraintLeft;
		private int widthConstraintRight;
		private Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub leftUiaProviderStub;
		private Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub rightUiaProviderStub;
		

		#region Constructor

		internal ApplicationMenuAgent( ApplicationMenu fileMenu )
			: base( fileMenu )
		{

		}

		#endregion Constructor

		#region BeforeDropDown
		/// <summary>
		/// Every opening starts with the right column scrolled back to its first item.
		/// </summary>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			this.firstItemIndexRight = 0;

			base.BeforeDropDown(ref cancel);
		}
		#endregion BeforeDropDown

		#region CalculateRequiredDropDownSize
		/// <summary>
		/// The popup has one fixed size, because min, preferred-min, preferred and max are all set
		/// to the same value. Width is both columns side by side plus 4, both sidebars and the
		/// borders. Height is the taller column plus 4, the header, the borders and the footer
		/// toolbar.
		/// </summary>
		internal override void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
		{
			// Get the required size for file menu toolback default area.
			Size leftAreaRequiredSize = this.ApplicationMenu.ToolAreaLeft.CalculateRequiredSize();

			// Get the required size for file menu utility default area.
			Size rightAreaRequiredSize = this.ApplicationMenu.ToolAreaRight.CalculateRequiredSize();

			// Get the required size for the entire file menu's also taking into consideration the super tip area
			// the labels, etc.
			preferredSize = new Size( 
				leftAreaRequiredSize.Width + rightAreaRequiredSize.Width ,
				Math.Max( leftAreaRequiredSize.Height, rightAreaRequiredSize.Height ) );

			// Add a little bit on for the borders.
			preferredSize.Width	+= 4;
			preferredSize.Height += 4;

			// Then take the extra area into account.
			preferredSize.Width	+= this.ApplicationMenu.SidebarWidthLeft + this.ApplicationMenu.SidebarWidthRight;
			preferredSize.Height += this.ApplicationMenu.HeaderHeight;

			UIElementBorderWidths borderWidths = ToolbarsManager.CalculateBorderWidths( this.DropDownBorderStyle, this.DropDownBorderSides );

			preferredSize.Width += borderWidths.Left + borderWidths.Right;
			preferredSize.Height +=  borderWidths.Top + borderWidths.Bottom;

			// Size the footer toolbar dock area
			//
            UltraToolbarsDockArea footerDockArea = this.ApplicationMenu.FooterDockArea;
			// The footer dock area gets the popup width less 4, 2 on each side. Only its width is
			// used here, so it doesn't matter that the footer height has not been added yet.
			Rectangle bounds = this.GetFooterDockAreaBounds( preferredSize );

			footerDockArea.Width = bounds.Width;

			// Adjust preferred height to accommodate the footer toolbar
			//
			preferredSize.Height += this.ApplicationMenu.FooterToolbar.Height;

			// Set all the sizes to the preferred size.
			minSize = preferredMinSize = maxSize = preferredSize;
		}
		#endregion CalculateRequiredDropDownSize

		#region CancelPendingSubmenuDropDowns

		internal override void CancelPendingSubmenuDropDowns()
		{
			// forward this call to both collections
			MenuAgentBase.CancelPendingDropDowns(this.MenuItemsLeft);
			MenuAgentBase.CancelPendingDropDowns(this.MenuItemsRight);
		}
		#endregion CancelPendingSubmenuDropDowns

 
		#region CloseOpenSubmenuTools
		/// <summary>
		/// Right items are closed here and the base covers the left. A null excludeMenuItem closes
		/// every item.
		/// </summary>
		internal override void CloseOpenSubmenuTools( MenuItemBase excludeMenuItem, bool delay )
		{
			// call this method on the right items
			//
			foreach ( MenuItemBase item in this.MenuItemsRight )
			{
				if ( excludeMenuItem == null || 
					false == item.Equals( excludeMenuItem ) )
					item.CloseDropDown( delay );
			}

			// call the base which will call this method on the left items
			//
			base.CloseOpenSubmenuTools( excludeMenuItem, delay );
		}
		#endregion CloseOpenSubmenuTools
 
		#region ContainsTool
		/// <summary>
		/// Only the owner's type is checked. Any tool owned by an ApplicationMenuArea or an
		/// ApplicationMenuFooterToolbar counts, and a null tool never does.
		/// </summary>
		internal override bool ContainsTool( ToolBase tool )
		{
			if ( tool == null )
				return false;

			object owner = tool.Owner;

			return owner is ApplicationMenuArea || owner is ApplicationMenuFooterToolbar;
		}
		#endregion ContainsTool

		#region DoScroll

		/// <summary>
		/// The right column scrolls with its own timer and first-item index, while the left side
		/// uses the base's.
		/// </summary>
		internal override void DoScroll( bool scrollDown, bool selectableItemsOnly, object context )
		{
			if ( this.IsOnLeftSide( context ) )
			{
				base.DoScroll( scrollDown, selectableItemsOnly, context );
				return;
			}

			MenuAgentBase.DoScrollHelper( scrollDown, selectableItemsOnly, 
				this.MenuItemsRight, this.ScrollTimerRight, this.HideNonRecentlyUsedItems,
				ref this.firstItemIndexRight );
		}

		#endregion // DoScroll

		#region DropDownBorderStyle

		internal override UIElementBorderStyle DropDownBorderStyle
		{
			get
			{
				switch ( ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						return UIElementBorderStyle.Solid;
					default:
						return base.DropDownBorderStyle;
				}
			}
		}

		#endregion // DropDownBorderStyle

		#region ExclusionRect

		/// <summary>
		/// The base stores a rectangle that starts 4 pixels higher and is 4 pixels taller than this
		/// property exposes, and the getter and setter undo each other. For example, setting Y 100,
		/// Height 30 stores Y 96, Height 34 and reads back as Y 100, Height 30.
		/// </summary>
		protected internal override Rectangle ExclusionRect
		{
			get
			{
				Rectangle rect = base.ExclusionRect;
				rect.Y += 4;
				rect.Height -= 4;
				return rect;
			}
			set
			{
				value.Y -= 4;
				value.Height += 4;
				base.ExclusionRect = value;
			}
		}

		#endregion // ExclusionRect

		#region GetFirstItemIndex

		protected internal override int GetFirstItemIndex( object context )
		{
			return this.IsOnLeftSide( context )
				? base.GetFirstItemIndex( context )
				: this.firstItemIndexRight;
		}

		#endregion // GetFirstItemIndex

		#region GetImageBaseSize

		protected internal override Size GetImageBaseSize(object context)
		{
			bool useLargeImages = this.IsOnLeftSide( context )
				? this.ApplicationMenu.ToolAreaLeft.SettingsResolved.UseLargeImagesResolved
				: this.ApplicationMenu.ToolAreaRight.SettingsResolved.UseLargeImagesResolved;

			return useLargeImages ?
				this.ApplicationMenu.Ribbon.ToolbarsManager.ImageSizeLargeResolved :
				this.ApplicationMenu.Ribbon.ToolbarsManager.ImageSizeSmallResolved;
		}

		#endregion // GetImageBaseSize

		#region GetMenuItems
		internal override MenuItemsCollection GetMenuItems( object context )
		{
			return this.IsOnLeftSide( context ) ? this.MenuItemsLeft : this.MenuItemsRight;	
		}
		#endregion GetMenuItems

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			// create and initialize the popup control. 
			// The PopupControlBase derived object deals with the specifics related to
			//  popup window management
			//

			ApplicationMenuControl menuControl = ApplicationMenuControl.Create( this );
			menuControl.Size = this.CalculateRequiredDropDownSize();

			// Add the footer dock area to the control
			//
			menuControl.Controls.Add( this.ApplicationMenu.FooterDockArea );

			// Adjust the footer toolbar width to account for scroll bars.
			// We need to do this after the footer dock area has been added as it's the container
			// and will have its size adjusted in that call AND after the control size was set as it
			// relies on the control's size now.
			//
			this.ApplicationMenu.FooterToolbar.AdjustToolWidths( this.ApplicationMenu.FooterDockArea.Width );

			return menuControl;
		}

		#endregion // GetPopupControl

		#region GetScrollDirection
		internal override ScrollDirection GetScrollDirection( object context )
		{
			return this.IsOnLeftSide( context )
				? base.GetScrollDirection( context )
				: this.scrollDirectionRight;
		}
		#endregion GetScrollDirection

		#region GetUIRole

		internal override Infragistics.Win.AppStyling.UIRole GetUIRole( object context )
		{
			return this.IsOnLeftSide( context )
				? this.ApplicationMenu.ToolAreaLeft.UIRole
				: this.ApplicationMenu.ToolAreaRight.UIRole;
		}
		#endregion GetUIRole

		#region GetVisibleMenuItemCount
		internal override int GetVisibleMenuItemCount( object context )
		{
			// call the prototype for the left items
			//
			if ( this.IsOnLeftSide( context ) )
				return base.GetVisibleMenuItemCount( context );

			// With HideNonRecentlyUsedItems on, only recently used right items are counted. An
			// empty right column gives 0.
			int count = 0;

			foreach ( MenuItemBase item in this.MenuItemsRight )
			{
				// if we are hiding items that haven't been used increment
				// the count only if this item has been used
				//
				if ( this.HideNonRecentlyUsedItems == true &&
					item.RecentlyUsed == false )
					continue;

				count++;
			}

			return count;
		}
		#endregion GetVisibleMenuItemCount


		#region GetWidthConstraint

		internal override int GetWidthConstraint( object context )
		{
			return this.IsOnLeftSide( context )
				? this.widthConstraintLeft
				: this.widthConstraintRight;
		}

		#endregion // GetWidthConstraint
 
		#region HasMenuItems

		internal override bool HasMenuItems( object context )
		{
			return this.IsOnLeftSide( context )
				? this.HasMenuItemsLeft
				: this.HasMenuItemsRight;
		}

		#endregion // HasMenuItems

		#region OkToDropDown
		/// <summary>
		/// A footer toolbar with tools is enough to open the menu, even when both columns are
		/// empty.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get
			{
				if ( this.MenuItemsLeft.Count > 0 ||
					 this.MenuItemsRight.Count > 0 ||
					 this.ApplicationMenu.FooterToolbar.Tools.Count > 0 )
					return true;

				return false;
			}
		}
		#endregion OkToDropDown

		#region OnDispose

		/// <summary>
		/// The Tick handler is removed before the timer is disposed. The right collection is
		/// unhooked from SubObjectPropChangeHandler before it is disposed. Neither one then calls
		/// back into this agent.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			if (this.scrollTimerRight != null)
			{
				this.scrollTimerRight.Enabled = false;
				this.scrollTimerRight.Tick -= new System.EventHandler(this.ScrollTimerRightExpired);
				this.scrollTimerRight.Dispose();
				this.scrollTimerRight = null;
			}

			if (null != this.menuItemsRight)
			{
				//  unwire the collection from our propgate change handler
				//
				this.menuItemsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.menuItemsRight.Dispose();
				this.menuItemsRight = null;
			}

			this.applicationMenu = null;
		}

		#endregion // OnDispose

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			this.InvalidateApplicationMenuButton();

			// Update paints the container's invalid regions right away, before
			// AfterApplicationMenuCloseUp fires.
			if ( null != this.ToolbarsManager && 
				 null != this.ToolbarsManager.DockWithinContainer )
				this.ToolbarsManager.DockWithinContainer.Update();

			if (null != this.ToolbarsManager)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenuCloseUp, EventArgs.Empty);

			// We MUST call the base at the end of this method.
			//
			base.OnPopupClosed( sender, e );
		}
		#endregion OnPopupClosed

		#region OnPopupWidthChanged
		/// <summary>
		/// Splits the popup's width between the two tool columns and caches the results for
		/// GetWidthConstraint. The fixed part is the 4-pixel allowance, both sidebars and the left
		/// and right borders. For example, newWidth 400 with sidebars of 10 and 10 and 1-pixel
		/// borders leaves 400 - 26 = 374. With minimums of 100 and 100 and maximums of 250 and 300,
		/// the left gets min(250, 374 - 100) = 250 and the right gets min(300, 374 - 250) = 124.
		/// </summary>
		internal override void OnPopupWidthChanged( int newWidth )
		{
			int constraint = 0;

			// The doc area.
			constraint += 4;

			// The sidebar area width
			constraint += this.ApplicationMenu.SidebarWidthLeft + this.ApplicationMenu.SidebarWidthRight;

			// The borders width
			UIElementBorderWidths borders = ToolbarsManager.CalculateBorderWidths( this.DropDownBorderStyle, this.DropDownBorderSides );
			constraint += borders.Left + borders.Right;

			int availableWidth =  newWidth - constraint;

			int leftMin = this.ApplicationMenu.ToolAreaLeft.MinWidthResolved;
			int leftMax = this.ApplicationMenu.ToolAreaLeft.MaxWidthResolved;

			int rightMin = this.ApplicationMenu.ToolAreaRight.MinWidthResolved;
			int rightMax = this.ApplicationMenu.ToolAreaRight.MaxWidthResolved;

            int widthLeft;

			// The left column is sized first and takes priority. When both minimums don't fit, the
			// left gets up to its minimum and the right gets whatever remains, which can be below
			// its minimum. Otherwise the left grows toward its maximum while still leaving the
			// right its minimum.
			if ( leftMin + rightMin >= availableWidth )
				widthLeft =	Math.Min( leftMin, availableWidth );
			else
				widthLeft = Math.Min( leftMax, availableWidth - rightMin );

			int widthRight = Math.Min( rightMax, availableWidth - widthLeft );

			// Cache the values.
			//
			this.widthConstraintLeft = widthLeft;
			this.widthConstraintRight = widthRight;
		}
		#endregion OnPopupWidthChanged

		#region OnMenuItemActivated

		protected internal override void OnMenuItemActivated( MenuItemBase item )
		{
			base.OnMenuItemActivated( item );

			// Ensure that the right tool activates the capture. Previously if
			// the item activated was on the right side, the right menu area was activated and
			// this caused the left menu area to never withdraw its hover state because it never
			// got to the 'lostCapture' state like it should have.
			// Choose the area that owns the item instead of always defaulting to the left side.
			//
			ApplicationMenuArea applicationMenuArea = this.IsOnLeftSide(item) ? this.ApplicationMenu.ToolAreaLeft : this.ApplicationMenu.ToolAreaRight; 
			if (this.ToolbarsManager.ToolOwnerWithCapture != applicationMenuArea)
			{
				this.ToolbarsManager.ToolOwnerWithCapture = applicationMenuArea;
			}
		}
		#endregion OnMenuItemActivated

		#region ProcessMnemonic
		/// <summary>
		/// Matches are gathered from the left column, the right column and the footer, in that
		/// order. They are passed to the manager as one list together with its count.
		/// </summary>
		protected internal override bool ProcessMnemonic( char charCode )
		{
			List<IProcessMnemonic> toolsToBeActivatedViaMnemonic = new List<IProcessMnemonic>();

			this.ApplicationMenu.ToolAreaLeft.GetToolsThatMatchMnemonic( charCode, toolsToBeActivatedViaMnemonic );
			this.ApplicationMenu.ToolAreaRight.GetToolsThatMatchMnemonic( charCode, toolsToBeActivatedViaMnemonic );
			
			// Process the tools in the footer area too
			//
			this.ApplicationMenu.FooterToolbar.GetToolsThatMatchMnemonic( charCode, toolsToBeActivatedViaMnemonic );

			return this.ToolbarsManager.ProcessMnemonicForTools(toolsToBeActivatedViaMnemonic, toolsToBeActivatedViaMnemonic.Count);
		}
		#endregion ProcessMnemonic

		#region ProcessNavigationKey
		/// <summary>
		/// Decides which of the three regions gets the key. A tool active on the footer toolbar
		/// overrides the menu item context, so footer keys never reach the column handlers. With no
		/// active menu item, DefaultContext is used, and it counts as the left column.
		/// </summary>
		protected internal override bool ProcessNavigationKey( Keys keyCode )
		{
			object context = this.ActiveMenuItem != null ? this.ActiveMenuItem : this.DefaultContext;
			ToolBase activeTool = this.ToolbarsManager.ActiveTool;
			bool isActiveToolOnFooterToolbar = activeTool != null && activeTool.OwningToolbarInternal == this.ApplicationMenu.FooterToolbar;
			bool isOnLeftSide = isActiveToolOnFooterToolbar == false && this.IsOnLeftSide( context );

			switch (keyCode)
			{
				// Tab and Shift+Tab become Down and Up and then fall through to the arrow handling
				// below. Ctrl+Tab is left unhandled for the caller.
				case Keys.Tab:
					Keys modifierKeys = Control.ModifierKeys;
					if ((modifierKeys & Keys.Control) != 0)
						// don't process CTRL+TAB
						return false;
					else
						keyCode = (modifierKeys & Keys.Shift) != 0 ? Keys.Up : Keys.Down;
					break;

				// Home and End reach the base only in the left column. In the right column or on
				// the footer they are reported as handled without moving anything.
				case Keys.End:
				case Keys.Home:
					return isOnLeftSide == false || base.ProcessNavigationKey(keyCode);

				case Keys.PageUp:
				case Keys.PageDown:
					// PageUp and PageDown are discarded here and reported as handled.
					//
					return true;
			}

			// If the active tool belongs to the Application menu footer toolbar
			// call a specialized method for that toolbar
			//
			if( isActiveToolOnFooterToolbar )
				return this.ProcessNavigationKeyOnFooterToolbar( keyCode );

			return isOnLeftSide
				? this.ProcessNavigationOnLeftArea( keyCode )
				: this.ProcessNavigationOnRightArea( keyCode );
		}
		#endregion ProcessNavigationKey

		#region ReInitialize
		protected internal override void ReInitialize()
		{
			// reinitialize the collection so the tools can refresh
			//
			if ( null != this.menuItemsRight )
				this.menuItemsRight.Clear();

			if (this.scrollTimerRight != null)
				this.scrollTimerRight.Enabled = false;

			// The right column's items were just cleared, so its scroll position is reset with
			// them before the base runs.
			this.firstItemIndexRight = 0;

			base.ReInitialize();
		}
		#endregion ReInitialize

		#region ResolveIconAreaAppearance
		/// <summary>
		/// The icon area's back colour is always transparent. Unlike the menu defaults, this does
		/// not check whether a colour was already set.
		/// </summary>
		protected internal override void ResolveIconAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded)
		{
			// Set to transparent.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion // ResolveIconAreaAppearance	
	
		#region ResolveMenuAppearance
		/// <summary>
		/// Resolution order is the column's role when styling comes first, then the column's
		/// appearance, the menu settings and the manager's appearance, then the role when styling
		/// comes last. The defaults below fill only properties still requested and not yet set.
		/// Clearing each flag stops later resolution from replacing it.
		/// </summary>
		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
			ApplicationMenuArea area;
			if ( this.IsOnLeftSide( context ) )
				area = ApplicationMenu.ToolAreaLeft;
			else
				area = ApplicationMenu.ToolAreaRight;

			AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			AppStyling.UIRole role = area.UIRole;

			// apply the FileMenuArea's AppStyling role, if any before everything else
			if ( resolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// apply the FileMenuArea's appearances over those in the role
			if ( resolutionOrder.UseControlInfo )
			{
				if ( area.Settings.HasAppearance )
					area.Settings.Appearance.MergeData( ref appearance, ref requestedProps );
			
				if ( ToolbarsManager.MenuSettings.HasAppearance )
					ToolbarsManager.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps );

				if ( ToolbarsManager.HasAppearance )
					ToolbarsManager.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			// apply the FileMenuArea's AppStyling role, if any anfter everything else
			if ( resolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			//Set MenuBackColor
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) ))
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
										  
			//Set MenuForeColor
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && (false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColor ) ) )
			{							
				appearance.ForeColor = SystemColors.MenuText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
									
			}
								
			//Set MenuBorderColor
			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor) ))
			{
				// OfficeXP uses its own dropped-menu border colour. Other styles use the popup
				// border from the MS colour table, or the manager's default fore colour when there
				// is no table.
				switch (ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.OfficeXP:
						appearance.BorderColor = Infragistics.Shared.XPItemColor.MenuDroppedBorder;
						break;

					default:								
						if (null != this.ToolbarsManager.MSColors)
							appearance.BorderColor = this.ToolbarsManager.MSColors.PopupMenuBorder;
						else
							appearance.BorderColor = this.ToolbarsManager.DefaultForeColor;
						break;
				}
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
								
			//Set MenuImageHAlign
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageHAlign) ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			//Set MenuImageVAlign
			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageVAlign) ))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			//Set MenuTextHAlign
			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextHAlign) ))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			// Set MenuTextVAlign
			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) && ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextVAlign) ) ) 
			{						
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}					
		}	
		#endregion ResolveMenuAppearance

		#region SetFirstItemIndex
		protected internal override void SetFirstItemIndex( object context, int value )
		{
			if ( this.IsOnLeftSide( context ) )
			{
				base.SetFirstItemIndex( context, value );
				return;
			}

			this.firstItemIndexRight = value;
		}
		#endregion SetFirstItemIndex

		#region SetScrollDirection
		internal override void SetScrollDirection( ScrollDirection value, object context )
		{
			// call hte prototype for the left items
			//
			if ( this.IsOnLeftSide( context ) )
			{
				base.SetScrollDirection( value, context );
			}

			// set the value for the right items
			//
			this.scrollDirectionRight = value;
		}
		#endregion SetScrollDirection

		#region ShouldShowAddRemoveCheckColumn
		/// <summary>
		/// Tools that show a check need a check column only when the area has no icon area to draw
		/// it in.
		/// </summary>
		protected internal override bool ShouldShowAddRemoveCheckColumn( object context )
		{
			bool onLeftSide = this.IsOnLeftSide( context );

			ApplicationMenuArea toolArea;

			if ( onLeftSide )
				toolArea = this.ApplicationMenu.ToolAreaLeft;
			else
				toolArea = this.ApplicationMenu.ToolAreaRight;

			// if it displays images, we don't need to worry doing this for the check column
			//
			if ( toolArea.SettingsResolved.ShowIconAreaResolved )
				return false;

			// check for state buttons
			//
			foreach ( ToolBase tool in toolArea.Tools )
			{
				// StateButtons plus ListTools with DisplayCheckmark always show the check
				if ( true == (tool is StateButtonTool) ||
					(tool is ListTool && ((ListTool)tool).DisplayCheckmark == true) )
					return true;

				// Show a check image area for popup tools with a segmented check arrow
				//
				PopupToolBase popupTool = tool as PopupToolBase;
				if( popupTool != null && popupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton )
					return true;
			}

			return false;
		}
		#endregion ShouldShowAddRemoveCheckColumn

		#region ShouldShowImages
		protected internal override bool ShouldShowImages(object context)
		{
			return this.IsOnLeftSide( context ) 
				? this.ApplicationMenu.ToolAreaLeft.SettingsResolved.ShowIconAreaResolved
				: this.ApplicationMenu.ToolAreaRight.SettingsResolved.ShowIconAreaResolved;
		}
		#endregion ShouldShowImages

		#region ShowToolbarList
		internal override bool ShowToolbarList( Point screenPt, ToolBase tool )
		{
			if ( null != tool )
			{
				this.ToolbarsManager.ShowToolbarListPopup( screenPt, tool, this.PopupControl );
				return true;
			}
			else return base.ShowToolbarList( screenPt, tool );

		}
		#endregion

		#region StartScroll

		internal override void StartScroll( ScrollDirection scrollDirection, object context )
		{
			if ( this.IsOnLeftSide( context ) )
			{
				base.StartScroll( scrollDirection, context );
				return;
			}

			MenuAgentBase.StartScrollHelper( scrollDirection, this.ToolbarsManager, this.ScrollTimerRight, ref this.scrollDirectionRight );
		}

		#endregion // StartScroll

		#region StopScroll
		internal override void StopScroll( object context )
		{
			// stop the scroll on the left side 
			if ( this.IsOnLeftSide( context ) )
			{
				base.StopScroll(context);

				return;
			}

			// stop the scroll on the right side
			this.ScrollTimerRight.Enabled = false;
			this.scrollDirectionRight = ScrollDirection.ScrollNone;
		}
		#endregion StopScroll

		#region DropDown

		/// <summary>
		/// Acts as a toggle: calling it while the menu is open or opening closes it instead.
		/// </summary>
		internal override void DropDown( Rectangle fileMenuButtonRect )
		{
			// See comments in MenuAgentBase.DropDown() concerning IsOpening
			if (this.IsOpen || this.IsOpening)
			{
				this.CloseDropDown(false);
				return;
			}

			this.ApplicationMenu.RefreshDropDownContents();

			Control owningControl = this.FileMenu.Ribbon.RibbonContainer;

			// Without a ribbon container there is nothing to place the popup against, so nothing
			// opens and no drop-down events fire.
			if ( owningControl == null )
				return;

			// Convert from client coordinates to screen coordinates
			Rectangle controlRectScreenCoords = owningControl.RectangleToScreen( fileMenuButtonRect );

			// The drop down menu should show up under the File menu button
			// and aligned left with it.
			Point buttonLocation = new Point( controlRectScreenCoords.Left, controlRectScreenCoords.Bottom );

			// Add offset between the FileMenuButton and popup menu
			Point offsetFromButton = this.ApplicationMenu.OffsetFromButton;
			buttonLocation.Offset( offsetFromButton.X, offsetFromButton.Y );

			// The rectangle to avoid is the button extended by the vertical offset, clamped at
			// zero. A 30-pixel button with an offset of 5 gives 35, and with an offset of -40
			// gives 0.
			controlRectScreenCoords.Size = new Size(controlRectScreenCoords.Width,
				Math.Max(0, controlRectScreenCoords.Height + offsetFromButton.Y));

			CancelEventArgs cancelArgs = new CancelEventArgs();
			//  raise an event indicating that we are about to drop down the menu
			//
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeApplicationMenuDropDown, cancelArgs);


			// A cancel from BeforeApplicationMenuDropDown is ignored when
			// EnforceOffice2007Resolution is set, and the menu opens anyway.
			if (  cancelArgs.Cancel == true &&
				!this.ToolbarsManager.EnforceOffice2007Resolution )
				return;

			// Call this method to show the popup window
			//
			this.DropDown(
				owningControl,                 // owning control to position popup relative to
				buttonLocation,                // location of drop down in screen coords
				controlRectScreenCoords,       // screen relative rectangle that popup will try not to overlap
				DropDownPosition.BelowExclusionRect,      // default drop down position
				false,						   // don't remove any unused spacing between items
				true,                          // select first expandable item
				false,							// do not select the last expandable item rather select the first
				this.ToolbarsManager.Customizing == false  // animate the popup menu
				);

			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenuDropDown, EventArgs.Empty);
		}

		#endregion DropDown

		#region PositionChildrenInControl

		internal void PositionChildrenInControl(Size size)
		{
			// Make sure the DockArea is instantiated, and do nothing if it's NULL
			//
			if ( null != this.ApplicationMenu.FooterDockArea )
			{
				// The footer is kept 2 pixels above the bottom of the given size, and its elements
				// are marked for re-layout.
				this.ApplicationMenu.FooterDockArea.Bounds = this.GetFooterDockAreaBounds( size );
				this.ApplicationMenu.FooterDockArea.DirtyChildElements();
			}
		}

		#endregion PositionChildrenInControl

		#region ForwardNavigationToFooterToolbar

		// This is for application menu that have a
		// footer area (toolbar docked at the bottom of the popup).
		// This method is called when the control focus should
		// move from the image list/tool areas to the footer
		// area.
		//
		private bool ForwardNavigationToFooterToolbar( Keys keyCode, MenuItemsCollection sourceAreaMenuItems )
		{
			// First check to see it the footer toolbar contains any tools.
			// If it does, then check the direction and what the current menu item is
			// in order to know when to move the focus to the footer toolbar
			//
			if ( this.ApplicationMenu.FooterToolbar.Tools.Count > 0 )
			{
				ToolBase toolToActivate = null;
				// Focus moves into the footer only at a column's edge. Up from the first item, or
				// with no active item, selects the last footer tool. Down from the last item
				// selects the first footer tool. Otherwise false is returned and the key is left
				// for the caller.
				if ( keyCode == Keys.Up &&
					(this.ActiveMenuItem == null || sourceAreaMenuItems.GetPreviousMenuItem( this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null) )
				{
					toolToActivate = this.ApplicationMenu.FooterToolbar.Tools.GetPreviousTool(
						null, true, true, false, false	
						);
				}
				else if ( keyCode == Keys.Down &&
					sourceAreaMenuItems.GetNextMenuItem( this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null )
				{
					// We are on the last menu item, activate the first tool of the footter toolbar
					//
					toolToActivate = this.ApplicationMenu.FooterToolbar.Tools.GetNextTool(
						null, true, true, false, false	
						);
				}

				if ( toolToActivate != null )
				{
					// Activate the footer toolbar and return true
					//
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ApplicationMenu.FooterToolbar.ActivateToolViaKey( null, toolToActivate );
					
					return true;
				}
			}

			return false;
		}

		#endregion ForwardNavigationToFooterToolbar

		#region ForwardNavigationToMenuItemArea

		/// <summary>
		/// Same edge rule as the footer forward, but between the two columns. Up from the first
		/// source item selects the last destination item, and Down from the last source item
		/// selects the first one. An empty destination returns false.
		/// </summary>
		private bool ForwardNavigationToMenuItemArea( Keys keyCode,
			MenuItemsCollection sourceAreaMenuItems, MenuItemsCollection destinationAreaMenuItems )
		{
			// First check to see if the destination area contains any items.
			// If it does, then check the direction and what the current menu item is
			// in order to know when to move the focus to the destination area
			//
			if ( destinationAreaMenuItems.Count > 0 )
			{
				MenuItemBase menuItemToActivate = null;
				if ( keyCode == Keys.Up &&
					sourceAreaMenuItems.GetPreviousMenuItem( this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null )
				{
					menuItemToActivate = destinationAreaMenuItems.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
				}
				else if ( keyCode == Keys.Down &&
					sourceAreaMenuItems.GetNextMenuItem( this.ActiveMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null )
				{
					// We are on the last menu item, activate the first item of the destination area
					//
					menuItemToActivate = destinationAreaMenuItems.GetNextMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
				}

				if ( menuItemToActivate != null )
				{
					// Activate the other menu item area and return true
					//
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ActivateMenuItem( menuItemToActivate );
					
					return true;
				}
			}

			return false;
		}

		#endregion ForwardNavigationToMenuItemArea 

		#region GetFooterDockAreaBounds

		// Computes and returns the bounds of the footer toolbar dock area
		// taking into account the size of the popup control, borders, etc...
		//
		private Rectangle GetFooterDockAreaBounds( Size owningControlSize )
		{
			// The footer sits 2 pixels in from the left, right and bottom edges. A 300 x 400
			// control with a 26-pixel footer gives X 2, Y 372, width 296, height 26.
			int height = this.ApplicationMenu.FooterToolbar.Height;
			return new Rectangle(2, owningControlSize.Height - height - 2, owningControlSize.Width - 4, height );
		}

		#endregion GetFooterDockAreaBounds

		#region IsOnLeftSide
		/// <summary>
		/// Everything not shown to be on the left counts as the right, and DefaultContext is
		/// checked before the type tests. A menu item is left only when the left collection
		/// contains it, and a tool only when the left area's tools contain it, so footer tools
		/// count as right. Any timer other than the right scroll timer counts as left.
		/// </summary>
		private bool IsOnLeftSide( object context )
		{
			// the context can be a menuitem, a tool, a timer or a uielement
			MenuItemBase menuItem = context as MenuItemBase;

			if ( context == this.DefaultContext )
				return true;
			else if ( menuItem != null )
			{
				// return true if we are on the left collection
				//
				return this.HasMenuItemsLeft &&
					this.MenuItemsLeft.Contains( menuItem );
			}

			ToolBase tool = context as ToolBase;
			if (tool != null)
				return this.ApplicationMenu.ToolAreaLeft.Tools.Contains(tool);

			System.Windows.Forms.Timer timer = context as System.Windows.Forms.Timer;
			if (timer != null)
				return !(timer == this.scrollTimerRight);

			// Remaining contexts are tested as UI elements. A context that is not a UIElement is
			// passed on as null.
			return this.ApplicationMenu.ToolAreaLeft.ContainsElement(context as UIElement);
		}

		#endregion IsOnLeftSide

		#region NavigateToMenuItemInDirection

		/// <summary>
		/// Moves to the nearest activatable menu item element in the given direction, which may be
		/// in the other column. It returns false when there is no active item or nothing is found.
		/// </summary>
		private bool NavigateToMenuItemInDirection( FindDirection direction )
		{
			// nothing to navigate from without an active menu item
			//
			if ( this.ActiveMenuItem == null )
				return false;

			// find the next potential element
			//
			UIElement currentMenuItemElement = this.ActiveMenuItem.UIElement;

			FindPopupMenuItemElementEvaluator evaluator = new FindPopupMenuItemElementEvaluator( currentMenuItemElement );

			PopupMenuItemUIElement nextMenuItemElement = 
				(PopupMenuItemUIElement)UIElement.FindElementInDirection( direction, evaluator );

			// if there is a next menuitem element move to it
			//
			if ( null != nextMenuItemElement )
			{
				this.ToolbarsManager.ToolOwnerWithCapture = null;
				this.ActivateMenuItem( nextMenuItemElement.MenuItem );
				return true;
			}

			return false;
		}

		#endregion NavigateToMenuItemInDirection

		#region ProcessNavigationKeyOnFooterToolbar

		// This method is called in ProcessNavigationKey when the tool owning toolbar
		// is the footer toolbar. It was added to help customize the behavior of arrow
		// keys which type of keyCode to send to the footer toolbar depending on the key
		// pressed: Up/Down arrow keys are transposed into Left/Right keys, while
		// Left/Right arrow key will be the same, however teh image/main area processing the
		// key will need to activate back the footer toolbar.
		//
		private bool ProcessNavigationKeyOnFooterToolbar( Keys keyCode )
		{
			ToolBase activeTool = this.ToolbarsManager.ActiveTool;

			// Up and Down move along the footer as Left and Right. When the footer can't move
			// further, Up goes to the last right item, or the last left item if the right has
			// none. Down goes to the first left item, or the first right item. This closes the
			// navigation cycle.
			if ( keyCode == Keys.Up || keyCode == Keys.Down )
			{
				Keys convertedKeyCode;
				if ( keyCode == Keys.Up )
					convertedKeyCode = Keys.Left;
				else
					convertedKeyCode = Keys.Right;

				if ( this.ApplicationMenu.FooterToolbar.ProcessNavigationKey( activeTool, convertedKeyCode, false ) )
					return true;

				// Otherwise, the footer toolbar needs to forward the key pressed
				// back to the image list/tool areas
				//
				MenuItemBase menuItemToActivate = null;
				if ( keyCode == Keys.Up )
				{
					// Use the tool area from right first
					menuItemToActivate = this.MenuItemsRight.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
					if ( null == menuItemToActivate )
						menuItemToActivate = this.MenuItemsLeft.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
				}
				else
				{
					// Use the tool area from left first
					menuItemToActivate = this.MenuItemsLeft.GetNextMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
					if ( menuItemToActivate == null )
						menuItemToActivate = this.MenuItemsRight.GetNextMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
				}

				if ( null != menuItemToActivate )
				{
					this.ToolbarsManager.ToolOwnerWithCapture = null;
					this.ActivateMenuItem( menuItemToActivate );

					return true;
				}
			}

			// We can't just fall through, since we're looking at the FooterToolbar's tools
			// at this point, as opposed to the actual menu items.  This is a little confusing
			// 'cause we're in the Agent, but we wanted to be sure to limit the rest of the
			// order of operations to the toolbar-level.
			//
			return this.ApplicationMenu.FooterToolbar.ProcessNavigationKey(activeTool, keyCode);
		}

		#endregion ProcessNavigationKeyOnFooterToolbar

		#region ProcessNavigationOnLeftArea

		private bool ProcessNavigationOnLeftArea( Keys keyCode )
		{
			switch (keyCode)
			{
				case Keys.Left:
					
					// move to the closest item on the left
					//
					if ( this.NavigateToMenuItemInDirection( FindDirection.Left ) )
						return true;
					
					break;

				case Keys.Right:
					return this.ProcessRightNavigationKeyOnLeftArea( keyCode );

				// These forwards make vertical navigation a cycle. Down runs left column, right
				// column, footer, then back to the left column, and Up runs the reverse. So Up
				// from the top of the left column goes to the last footer tool before the right
				// column is considered.
				case Keys.Up:
					if ( this.ForwardNavigationToFooterToolbar( keyCode, this.MenuItemsLeft ) )
						return true;


					if ( this.ForwardNavigationToMenuItemArea( keyCode, this.MenuItemsLeft, this.MenuItemsRight ) )
						return true;

					break;

				// Down from the last left item goes to the first right item. The footer is tried
				// only when the right column has no item that can take focus.
				case Keys.Down:

					if ( this.ForwardNavigationToMenuItemArea( keyCode, this.MenuItemsLeft, this.MenuItemsRight ) )
						return true;

					if ( this.ForwardNavigationToFooterToolbar( keyCode, this.MenuItemsLeft ) )
						return true;

					break;
			}

			return base.ProcessNavigationKey( keyCode );
		}

		#endregion ProcessNavigationOnLeftArea

		#region ProcessNavigationOnRightArea

		private bool ProcessNavigationOnRightArea( Keys keyCode )
		{
			switch (keyCode)
			{
				case Keys.Left:
					
					// move to the closest item on the left
					//
					if ( this.NavigateToMenuItemInDirection( FindDirection.Left ) )
						return true;
					
					break;

       			// Up from the first right item goes to the last left item. The footer is reached
       			// this way only when the left column has no item that can take focus.
       			case Keys.Up:
					if ( this.ForwardNavigationToMenuItemArea( keyCode, this.MenuItemsRight, this.MenuItemsLeft ) )
						return true;

					if ( this.ForwardNavigationToFooterToolbar( keyCode, this.MenuItemsRight ) )
						return true;

					break;

				// Down from the last right item goes to the first footer tool, keeping the left,
				// right, footer order.
				case Keys.Down:
					if ( this.ForwardNavigationToFooterToolbar( keyCode, this.MenuItemsRight ) )
						return true;

					if ( this.ForwardNavigationToMenuItemArea( keyCode, this.MenuItemsRight, this.MenuItemsLeft ) )
						return true;

					break;
			}

			// In the right column, Right goes to the base first and only then looks for the
			// nearest item to the right.
			if ( base.ProcessNavigationKey( keyCode ) )
				return true;

			if ( keyCode == Keys.Right && this.NavigateToMenuItemInDirection( FindDirection.Right ) )
				return true;

			return false;
		}

		#endregion ProcessNavigationOnRightArea

		#region ProcessRightNavigationKeyOnLeftArea

		/// <summary>
		/// Right in the left column goes to the base first, then to the nearest item on the right,
		/// and finally to the last item of the right column.
		/// </summary>
		private bool ProcessRightNavigationKeyOnLeftArea( Keys keyCode )
		{
			// let the base handle the key first
			//
			if ( base.ProcessNavigationKey( keyCode ) )
				return true;

			// move to the closest item on the right
			//
			if ( this.NavigateToMenuItemInDirection( FindDirection.Right ) )
				return true;

			// otherwise activate the last item in the right area
			MenuItemBase targetItem = this.MenuItemsRight.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );

			if ( targetItem != null )
			{
				this.ActivateMenuItem( targetItem );
				return true;
			}

			return false;
		}
		#endregion ProcessRightNavigationKeyOnLeftArea

		#region ScrollTimerRightExpired

		private void ScrollTimerRightExpired( object source, EventArgs e)
		{
			if (!this.scrollTimerRight.Enabled)
				return;

			if (this.scrollDirectionRight == ScrollDirection.ScrollNone)
			{
				this.ScrollTimerRight.Enabled = false;
				return;
			}

			// move into repeat mode...
			this.ScrollTimerRight.Interval = 50;

			// The right timer is passed as the context, so IsOnLeftSide resolves to the right
			// column and the scroll moves firstItemIndexRight.
			this.DoScroll(this.scrollDirectionRight == ScrollDirection.ScrollDown, false, this.ScrollTimerRight);

			// Dirty all the child elements so that the scroll
			// up/down buttons will be reinitialized.
			//
			this.PopupControl.ControlElement.DirtyChildElements(true);

			// Update the keytip positions if the repeated scroll button is the one with a 
			// keytip. This will insure that it remains on top of the scroll button as
			// well as remains visible (if the app style toggles its visibility based on
			// mouse enter/leve e.g. Visual Studio app style).
			//
			if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
			{
				this.PopupControl.ControlElement.VerifyChildElements( );
				this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips( );
			}
		}

		#endregion // ScrollTimerRightExpired

		#region ApplicationMenu

		/// <summary>
		/// Cached cast of FileMenu. It stays null, and is tried again on each read, while FileMenu
		/// is not an ApplicationMenu.
		/// </summary>
		internal ApplicationMenu ApplicationMenu
		{
			get
			{
				if ( null == this.applicationMenu )
					this.applicationMenu = this.FileMenu as ApplicationMenu;

				return this.applicationMenu;
			}
		}

		#endregion // ApplicationMenu

		#region FirstItemIndexLeft

		/// <summary>
		/// Goes through GetFirstItemIndex with DefaultContext, which resolves to the left side and
		/// so to the base's index.
		/// </summary>
		internal int FirstItemIndexLeft
		{
			get { return this.GetFirstItemIndex( this.DefaultContext ); }
		}

		#endregion // FirstItemIndexLeft

		#region FirstItemIndexRight

		internal int FirstItemIndexRight
		{
			get { return this.firstItemIndexRight; }
		}

		#endregion // FirstItemIndexRight			

		#region HasMenuItemsLeft

		internal bool HasMenuItemsLeft
		{
			get { return base.HasMenuItems( this.DefaultContext ); }
		}

		#endregion // HasMenuItemsLeft

		#region HasMenuItemsRight

		/// <summary>
		/// Reads the field directly, so checking for items never creates the right collection.
		/// </summary>
		internal bool HasMenuItemsRight
		{
			get		
			{ 
				return ( null != this.menuItemsRight &&
						0!= this.menuItemsRight.Count );
			}

		}
		#endregion HasMenuItemsRight

		#region MenuItemsLeft
		internal MenuItemsCollection MenuItemsLeft
		{
			get { return this.MenuItems; }
		}

		#endregion // MenuItemsLeft

		#region MenuItemsRight
		/// <summary>
		/// Created on first use and hooked to SubObjectPropChangeHandler, and OnDispose undoes
		/// both.
		/// </summary>
		internal MenuItemsCollection MenuItemsRight
		{
			get
			{
				if (null == this.menuItemsRight)
				{
					this.menuItemsRight = new MenuItemsCollection(this);

					// wire the collection changed to our propgate change handler
					//
					this.menuItemsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuItemsRight;
			}
		}		
		#endregion MenuItemsRight

		#region ScrollTimerRight

		/// <summary>
		/// Created on first use, disabled, with ScrollTimerRightExpired handling Tick. StopScroll
		/// goes through this property, so it creates the timer even if no scroll was ever started.
		/// </summary>
		private System.Windows.Forms.Timer ScrollTimerRight
		{
			get
			{
				if (null == this.scrollTimerRight)
				{
					this.scrollTimerRight = Utilities.CreateTimer();
					this.scrollTimerRight.Enabled = false;
					this.scrollTimerRight.Tick += new EventHandler(this.ScrollTimerRightExpired);
				}

				return this.scrollTimerRight; 
			}
		}


		#endregion ScrollTimerRight

		#region UIAutomation

		#region CreateUIAutomationStub

		/// <summary>
		/// No single stub is made for the whole agent. Each column gets its own through
		/// LeftUIAutomationProvider and RightUIAutomationProvider.
		/// </summary>
		protected override MenuAgentBaseUiaProviderStub CreateUIAutomationStub( )
		{
			return null;
		}

		#endregion // CreateUIAutomationStub

		#region LeftUIAutomationProvider

		/// <summary>
		/// Created once on first request and then kept. The right column's provider works the same
		/// way with isLeftSide false.
		/// </summary>
		internal System.Windows.Automation.Provider.IRawElementProviderFragment LeftUIAutomationProvider
		{
			get
			{
				if ( this.leftUiaProviderStub == null )
					this.leftUiaProviderStub = new ApplicationMenuAgentUiaProviderStub( this, true );

				if ( this.leftUiaProviderStub == null )
					return null;

				return this.leftUiaProviderStub.Provider;
			}
		}

		#endregion // LeftUIAutomationProvider

		#region RightUIAutomationProvider

		internal System.Windows.Automation.Provider.IRawElementProviderFragment RightUIAutomationProvider
		{
			get
			{
				if ( this.rightUiaProviderStub == null )
					this.rightUiaProviderStub = new ApplicationMenuAgentUiaProviderStub( this, false );

				if ( this.rightUiaProviderStub == null )
					return null;

				return this.rightUiaProviderStub.Provider;
			}
		}

		#endregion RightUIAutomationProvider

		#endregion // UIAutomation

		#region FindPopupMenuItemElementEvaluator class

		// This evaluator makes sure that the next element found is a PopupMenuItem UIElement
		// that can be activated. Otherwise, it will continue to evaluate the next
		// element until it finds a match.
		//
		private class FindPopupMenuItemElementEvaluator : FindElementEvaluator
		{
			#region Constructor
			public FindPopupMenuItemElementEvaluator( UIElement startingElement ) : base(startingElement) { }
			#endregion Constructor

			#region Base class overrides

			#region Main FindElementEvaluator methods

			/// <summary>
			/// Only popup menu item elements whose item can be activated are accepted, and every
			/// other element is skipped.
			/// </summary>
			public override bool IsFindCandidate( UIElement element )
			{
				PopupMenuItemUIElement popupMenuItemUIElement = element as PopupMenuItemUIElement;
				if ( popupMenuItemUIElement == null )
					return false;

				return popupMenuItemUIElement.MenuItem.CanActivate;
			}

			#endregion Main FindElementEvaluator methods

			#region Properties

			/// <summary>
			/// The directional search wraps around instead of stopping at the edge.
			/// </summary>
			public override bool WrapAround { get { return true; } }

			#endregion Properties

			#endregion Base class overrides
		}

		#endregion FindPopupMenuItemElementEvaluator class

		#region ApplicationMenuAgentUiaProviderStub class

		internal class ApplicationMenuAgentUiaProviderStub : MenuAgentBase.MenuAgentBaseUiaProviderStub, Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint
		{
			#region Member Variables

			private bool isLeftSide;

			#endregion // Member Variables

			#region Constructor
			
			internal ApplicationMenuAgentUiaProviderStub( MenuAgentBase menuAgent, bool isLeftSide )
				: base( menuAgent )
			{
				this.isLeftSide = isLeftSide;
			}

			#endregion // Constructor

			#region Base Class Overrides

			#region CreateAutomationId

			protected override string CreateAutomationId( )
			{
				return string.Format( "Application Menu {0} Area", this.isLeftSide ? "Left" : "Right" );
			}

			#endregion // CreateAutomationId			
    
			#region GetMenuItems

			protected override MenuItemsCollection GetMenuItems( )
			{
				return this.isLeftSide ? 
					this.ApplicationMenuAgent.MenuItemsLeft :
					this.ApplicationMenuAgent.MenuItemsRight;
			}

			#endregion // GetMenuItems

			#region UIElement

			internal override UIElement UIElement
			{
				get
				{
					// Looks up the column's element under the popup's control element, so the
					// popup control has to exist when this is read.
					UIElement controlElement = this.MenuAgent.PopupControl.ControlElement;

					if ( this.isLeftSide )
						return controlElement.GetDescendant( typeof( ApplicationMenuLeftAreaUIElement ) );
					else
						return controlElement.GetDescendant( typeof( ApplicationMenuRightAreaUIElement ) );					
				}
			}

			#endregion // UIElement

			#endregion // Base Class Overrides

			#region Properties

			#region ApplicationMenuAgent

			internal ApplicationMenuAgent ApplicationMenuAgent
			{
				get { return this.Context as ApplicationMenuAgent; }
			}

			#endregion // ApplicationMenuAgent

			#endregion // Properties

			#region Interface Implementation
			#region IAutomationProviderFromPoint
			
			System.Windows.Automation.Provider.IRawElementProviderFragment Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint.AutomationProviderFromPoint( Point clientPoint )
			{
				return this.GetProviderFromPoint( clientPoint );
			}

			#endregion // IAutomationProviderFromPoint
			#endregion // Interface Implementation
		}

		#endregion // ApplicationMenuAgentUiaProviderStub class
	}
	#endregion ApplicationMenuAgent class
}
