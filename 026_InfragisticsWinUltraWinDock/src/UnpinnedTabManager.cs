/*
 * Supplies the tab behaviour for an autohide tab group, whose tabs stand for unpinned panes along
 * the edge of the dock area. Orientation and text direction come from the side the dock area is
 * docked to, while layout, tab style and hover behaviour come from the dock manager's settings.
 * Hovering can select a tab, fly its pane out or show a tooltip; clicking flies the pane out;
 * entering and leaving a tab is forwarded to the manager's AutoHideControl. It keeps no state of
 * its own, reading the group and manager on each call, and in the VisualStudio2008 window style it
 * switches to VS2008 tab elements with no overlap or height increase.
 */
using Infragistics.Win.UltraWinTabs;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Class which manages the tabs of the autohide tab group.
	/// </summary>
	public class UnpinnedTabManager : TabManagerBase, ITabProvider
	{
		#region Constructor/Destructor

		/// <summary>
		/// Hands the owning group pane to the base class; no extra state is set up here.
		/// </summary>
		internal UnpinnedTabManager( DockableGroupPane group ) : base( group )
		{
		}

		#endregion // Constructor/Destructor

		#region ITabProvider Members

		bool ITabProvider.AutoSelect
		{
			get
			{
				// Tabs auto-select unless the manager's UnpinnedTabHoverAction is None; with no
				// manager, auto selection is on.
				UltraDockManager manager = this.Manager;
				if ( null == manager )
					return true;

				return UnpinnedTabHoverAction.None != manager.UnpinnedTabHoverAction;
			}
		}

		void ITabProvider.ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The tab item role is applied only when the component's resolution order uses the
			// style before or after its own settings.
			Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder =
				AppStyling.ComponentRole.GetResolutionOrderInfo( this.ComponentRole );

			AppStyling.UIRole role = this.GetRole( TabManager.TabRole.TabItem );

			if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// For autohide tabs make the background of tab items transparent.
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

		}

		TabStyle ITabProvider.Style
		{
			get
			{
				// Office2003 is used when there is no manager to supply UnpinnedTabStyleResolved.
				TabStyle ret = TabStyle.Office2003;
				if ( null != this.Manager )
					ret = this.Manager.UnpinnedTabStyleResolved;

				return ret;
			}
		}

		TabLayoutStyle ITabProvider.TabLayoutStyle
		{
			get
			{
				// Tabs auto-size only when a manager exists and CompressUnpinnedTabs is false;
				// with no manager they are compressed.
				return null != this.Manager && !this.Manager.CompressUnpinnedTabs 
					? TabLayoutStyle.SingleRowAutoSize : TabLayoutStyle.SingleRowCompressed;
			}
		}

		TabOrientation ITabProvider.TabOrientation
		{
			get
			{
				// The tabs face away from the docked edge: DockedLeft gives RightTop, DockedRight
				// gives LeftBottom, DockedBottom gives TopLeft and DockedTop gives BottomLeft;
				// with no dock area the orientation is Default.
				DockAreaPane dockAreaPane = this.Group.DockAreaPane;
				if ( null == dockAreaPane )
					return TabOrientation.Default;

				switch ( dockAreaPane.DockedLocation )
				{
					case DockedLocation.DockedLeft:
						return TabOrientation.RightTop;

					case DockedLocation.DockedRight:
						return TabOrientation.LeftBottom;

					case DockedLocation.DockedBottom:
						return TabOrientation.TopLeft;

					case DockedLocation.DockedTop:
						return TabOrientation.BottomLeft;

					default:
						return TabOrientation.TopLeft;
					
				}
			}
		}

		int ITabProvider.VisibleTabsCount
		{
			get
			{   
				// Counts panes that are neither closed nor hidden; unlike the group manager, it
				// walks Tabs directly.
				int cnt = 0;
				foreach ( DockablePaneBase pane in this.Tabs )
				{
					if ( !pane.Closed && ((ITabItem)pane).Visible )
						cnt++;
				}

				return cnt;
			}
		}


		#endregion

		/// <summary>
		/// For an autohide group the default selection is the first visible tab item.
		/// </summary>
		protected override ITabItem DefaultSelectedTabItem
		{
			get
			{
				// For auto hide tab groups the default selected tab is the first visible tab.
				//
				return this.FirstVisibleTabItem;
			}
		}

		TextOrientation ITabProvider.TextOrientation
		{
			get
			{
				// Only the right-docked area sets vertical bottom-to-top text; every other side,
				// and a missing dock area, uses Default.
				DockAreaPane dockAreaPane = this.Group.DockAreaPane;
				if ( null == dockAreaPane )
					return TextOrientation.Default;

				switch ( dockAreaPane.DockedLocation )
				{
					case DockedLocation.DockedRight:
						return TextOrientation.VerticalBottom2Top;

					default:
						return TextOrientation.Default;
				}
			}
		}

		internal override StyleUtils.Role DefaultTabItemRole
		{
			get
			{
				// Each side maps to its unpinned tab item role, with both anchors of a side
				// sharing one role; an unlisted orientation falls back to horizontal top.
				switch ( this.TabOrientationResolved )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						return StyleUtils.Role.UnpinnedTabItemHorzTop;

					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return StyleUtils.Role.UnpinnedTabItemHorzBottom;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return StyleUtils.Role.UnpinnedTabItemVertLeft;

					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return StyleUtils.Role.UnpinnedTabItemVertRight;

                    default:
						return StyleUtils.Role.UnpinnedTabItemHorzTop;
                }
            }
		}

        protected internal override bool AdjustSelectedTabItemZOrder
        {
            get
            {
                // In the VisualStudio2008 window style the selected tab is not brought forward in
                // z-order; otherwise the base decides.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                    return false;
                else
                    return base.AdjustSelectedTabItemZOrder;
            }
        }

        protected internal override int SelectedTabOverlapAfter
        {
            get
            {
                // Without a manager the base value applies; in the VisualStudio2008 window style
                // autohide tabs do not overlap.
                if ( null == this.Manager )
                    return base.SelectedTabOverlapAfter;

                if ( this.Manager.WindowStyleResolved  == WindowStyle.VisualStudio2008 )
                    return 0;

                return base.SelectedTabOverlapAfter;
            }
        }

        protected internal override int SelectedTabOverlapBefore
        {
            get
            {
                // Same rule as the after-overlap: no before-overlap in VisualStudio2008, the base
                // value otherwise or with no manager.
                if ( null == this.Manager )
                    return base.SelectedTabOverlapBefore;

                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 )
                    return 0;

                return base.SelectedTabOverlapBefore;
            }
        }

        protected internal override int SelectTabHeightIncrease
        {
            get
            {
                // Selected autohide tabs do not grow taller in the VisualStudio2008 window style;
                // the base value applies otherwise or with no manager.
                if ( null == this.Manager )
                    return base.SelectTabHeightIncrease;

                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 )
                    return 0;

                return base.SelectTabHeightIncrease;
            }
        }

        protected internal override UIElement GetTabItemUIElement( ITabItem tab, UIElement parentElement, UIElement previousElement, TabState state )
        {
            // ExcelTab style, or any window style other than VisualStudio2008, uses the base
            // element.
            if ( this.StyleResolved == TabStyle.ExcelTab || 
                this.Manager.WindowStyleResolved != WindowStyle.VisualStudio2008 )
                return base.GetTabItemUIElement( tab, parentElement, previousElement, state );

            VS2008TabItemUIElement tabUIElement = previousElement as VS2008TabItemUIElement;

            // A previous VS2008 element is reused and rebound to this tab unless it is missing, of
            // another type or disposed, in which case a new one is created.
            if ( null == tabUIElement || tabUIElement.Disposed )
                tabUIElement = new VS2008TabItemUIElement( parentElement, tab, this );
            else
                tabUIElement.TabItem = tab;

            return tabUIElement;
        }

        internal override bool CheckCloseButtonVisibilityFlags(CloseButtonLocation cbl, bool selected)
        {
            // Autohide tabs test AutoHide for unselected tabs and AutoHideSelectedTab for the
            // selected one; a value with both flags shows the button on every tab.
            if (!selected)
                return cbl.HasFlag( Infragistics.Win.UltraWinDock.CloseButtonLocation.AutoHide );
            else
                return cbl.HasFlag( Infragistics.Win.UltraWinDock.CloseButtonLocation.AutoHideSelectedTab );
        }

		// ------------------------------------------------------------------
		protected internal override void AutoSelectTab( ITabItem tab )
		{
            // Hover handling is suppressed entirely while the manager's drop-down is open.
            if ( null != this.Manager && this.Manager.IsDropDownOpen )
				return;

			// Base selection happens only with no manager or when the hover action's underlying
			// value is 0; the hover actions below apply only to unpinned control panes.
			if ( null == this.Manager || 0 == (int)this.Manager.UnpinnedTabHoverAction )
				base.AutoSelectTab( tab );

			// Flyout the control if the unpinned control is not already flying out.
			//
			DockableControlPane controlPane = tab as DockableControlPane;
			if ( controlPane == null || !controlPane.IsUnpinned )
				return;

			UnpinnedTabHoverAction hoverAction = this.Manager.UnpinnedTabHoverAction;

			switch ( hoverAction )
			{
				case UnpinnedTabHoverAction.Flyout:
					controlPane.Flyout( true, false );
					break;

				case UnpinnedTabHoverAction.DisplayToolTip:
				{
					// Call ShowUnpinnedToolTip instead of ShowToolTip.
					//
					string tooltip = controlPane.ToolTipTab;
					// Only a null ToolTipTab falls back to the tab text; an empty string is passed
					// on as it is.
					if ( null == tooltip )
						tooltip = controlPane.TextTabResolved;

					this.Manager.ShowUnpinnedToolTip( controlPane, tooltip );

					break;
				}
			}
		}

		protected internal override void TabClick( ITabItem tab )
		{
			base.TabClick( tab );

			DockableControlPane controlPane = tab as DockableControlPane;
			if ( controlPane == null )
				return;

			// A click flies the pane out with true as the second argument, where a hover flyout
			// passes false.
			controlPane.Flyout( true, true );
		}

		protected internal override void MouseEnterTab( ITabItem tab )
		{
			base.MouseEnterTab( tab );

            // Added support for ShowAllTabs mode when autohide tab groups appear on all sides
            // of the dock manager.
            // Call MouseEnterAutoHideTab on the AutoHideControl object.
            // 
            UltraDockManager manager = this.Manager;
            if ( null != manager && null != manager.AutoHideControl )
                manager.AutoHideControl.MouseEnterAutoHideTab( tab as DockableControlPane );
		}

		protected internal override void MouseLeaveTab( ITabItem tab )
		{
			base.MouseLeaveTab( tab );

            // Added support for ShowAllTabs mode when autohide tab groups appear on all sides
            // of the dock manager.
            // Call MouseLeaveAutoHideTab on the AutoHideControl object.
            // 
            UltraDockManager manager = this.Manager;
            if ( null != manager && null != manager.AutoHideControl )
                manager.AutoHideControl.MouseLeaveAutoHideTab( tab as DockableControlPane );
		}

		protected internal override int TabLineHeight
		{
			// Autohide tabs have no tab line, so it takes no height.
			get{ return 0; }
		}

		protected internal override int SpaceBeforeTabs
		{
			// Space before and after the tabs is kept only for the VisualStudio2005 and
			// VisualStudio2005FlatTabs styles; every other style puts the tabs flush with the
			// ends.
			get{ return ((ITabProvider)this).Style == TabStyle.VisualStudio2005FlatTabs ||
					((ITabProvider)this).Style == TabStyle.VisualStudio2005 ? 
					base.SpaceBeforeTabs : 0; }
		}

		protected internal override int SpaceAfterTabs
		{
			get{ return ((ITabProvider)this).Style == TabStyle.VisualStudio2005FlatTabs || 
					((ITabProvider)this).Style == TabStyle.VisualStudio2005 ? 
					base.SpaceAfterTabs : 0; }
		}

        #region Style Manager Support

        /// <summary>
        /// Returns the component role associated with the <see cref="TabManagerBase.Control"/>.
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole ComponentRole
        {
            get 
            {
                if ( null == this.Manager )
                    return null;

                return this.Manager.ComponentRole;
            }
        }

        /// <summary>
        /// Maps item area and close-button roles to their autohide variants and resolves them
        /// through StyleUtils with the manager; TabItem has no case here, so it goes to the base
        /// class along with any other role.
        /// </summary>
        protected internal override Infragistics.Win.AppStyling.UIRole GetRole( TabManager.TabRole role )
        {
            StyleUtils.Role dockRole;

            switch ( role )
            {
                case TabManager.TabRole.ItemArea:

                    // The item area role follows the tab side, e.g. LeftBottom gives the
                    // vertical-left area role; an unlisted orientation falls back to horizontal
                    // top.
                    switch ( this.TabOrientationResolved )
                    {
                        case TabOrientation.TopLeft:
                        case TabOrientation.TopRight:
                            dockRole = StyleUtils.Role.UnpinnedTabItemAreaHorzTop;
                            break;

                        case TabOrientation.BottomLeft:
                        case TabOrientation.BottomRight:
                            dockRole = StyleUtils.Role.UnpinnedTabItemAreaHorzBottom;
                            break;

                        case TabOrientation.LeftTop:
                        case TabOrientation.LeftBottom:
                            dockRole = StyleUtils.Role.UnpinnedTabItemAreaVertLeft;
                            break;

                        case TabOrientation.RightTop:
                        case TabOrientation.RightBottom:
                            dockRole = StyleUtils.Role.UnpinnedTabItemAreaVertRight;
                            break;

                        default:
                            dockRole = StyleUtils.Role.UnpinnedTabItemAreaHorzTop;
                            break;
                    }

                    break;
					
                case TabManager.TabRole.SelectedTabItemCloseButton:

                    dockRole = StyleUtils.Role.AutoHideSelectedTabItemCloseButton;
                    break;

                case TabManager.TabRole.CloseButton:

                    dockRole = StyleUtils.Role.AutoHideTabItemCloseButton;
                    break;

                default:
                    return base.GetRole( role );
            }

            return StyleUtils.GetRole(this.Manager, dockRole);
        }

        #endregion // Style Manager Support

        protected internal override Infragistics.Win.AppStyling.UIRole GetTabItemRole( ITabItem item )
        {
            // The item argument is not used: every tab gets the orientation-based role from
            // DefaultTabItemRole.
            return StyleUtils.GetRole( this.Manager, this.DefaultTabItemRole );
        }
	}
}
