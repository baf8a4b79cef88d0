/*
 * Works out how a tool behaves in the place it currently sits. It decides whether the tool shows
 * its image and text, which owner, settings, UI role and toolbars manager apply, its ribbon sizes,
 * its merge order and its mnemonic or shortcut text. It also supplies overridable defaults and
 * accessibility values. Many getters start from OwnerInternal and branch on whether that owner is
 * a popup menu, toolbar, ribbon group, application menu area or navigation menu. Instance tools
 * take shared defaults and merge data from UnderlyingTool, and size info and the manager from an
 * attached parent tool. A few getters keep caches that are refilled lazily when the cached value
 * no longer matches.
 */
using System;
using System.Collections;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase

    /// <summary>
    /// Base class for all Tool classes.
    /// </summary>
    public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
    {
		#region Display Methods

        /// <summary>
        /// Returns true if instances of this tool should render the image resolved via <see cref="ToolBase.SharedProps"/>.<see cref="SharedProps.Image"/> based on the context.
        /// </summary>
        internal virtual bool InstanceDisplaysImageInternal
        {
            get
            {
                // When there is no underlying tool, the tool itself is used, so the Default...
                // lookups below always have a target.
                ToolBase underlyingTool = this.UnderlyingTool;
                if ( null == underlyingTool )
                    underlyingTool = this;

				// If the size info already specifies whether to display the image, use that.
				if ( null != this.CurrentToolSizeInfo )
					return this.CurrentToolSizeInfo.DisplayImage;

				// Owner and OwnerInternal differ only for tools on a task pane toolbar.
				// Application menu areas are tested on Owner, while menus and toolbars are tested
				// on OwnerInternal.
				object owner = this.Owner;
				object ownerInternal = this.OwnerInternal;

                // These system and task pane label tools ignore the display style entirely. Only
                // the owner kind and the type defaults decide, and any owner that is neither a
                // menu nor a toolbar gives false.
                if ( this is SystemActionTool || this is SystemMenuTool || this is TaskPaneToolbarLabelTool)
                {
                    if (ownerInternal is PopupMenuTool || owner is ApplicationMenuAreaBase)
                        return underlyingTool.DefaultInstanceDisplaysImageOnMenus;

                    return ownerInternal is UltraToolbarBase && underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
                }

                // On a vertical toolbar, a tool whose popup draws a segmented drop-down arrow
                // always shows its image, before display style is consulted. InstanceDisplaysText
                // checks the same case to hide the text.
                if ( ownerInternal is UltraToolbarBase && true == this.IsVertical )
                {
					PopupToolBase popupTool = this.PopupTool;

                    if ( null != popupTool && popupTool.DisplayDropDownArrowSegmented )
                        return true;
                }

                // TextOnlyAlways and ImageAndText decide outright. TextOnlyInMenus and
                // ImageOnlyOnToolbars decide only in their matching owner and otherwise break to
                // the owner defaults below. For example, ImageOnlyOnToolbars inside a popup menu
                // falls through and returns DefaultInstanceDisplaysImageOnMenus.
                switch (this.DisplayStyleResolved)
				{
					case ToolDisplayStyle.TextOnlyAlways:
						return false;
					case ToolDisplayStyle.ImageAndText:
						return true;
					case ToolDisplayStyle.TextOnlyInMenus:
					{
                        if (ownerInternal is PopupMenuTool || owner is ApplicationMenuAreaBase)
							return false;
						break;
					}
					case ToolDisplayStyle.ImageOnlyOnToolbars:
					{
                        if (ownerInternal is UltraToolbarBase)
                            return true;
						break;
					}
				}

				// Owner defaults: menus and application menu areas use the menu default,
				// navigation menus their own default, and toolbars the toolbar default. Any other
				// owner, such as a ribbon group without size info, shows no image.
				if (ownerInternal is PopupMenuTool || owner is ApplicationMenuArea)
					return underlyingTool.DefaultInstanceDisplaysImageOnMenus;

				if (ownerInternal is NavigationMenu)
					return underlyingTool.DefaultInstanceDisplaysImageOnNavigationMenu;

				return ownerInternal is UltraToolbarBase && underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
            }
        }

        /// <summary>
        /// Determines whether instances of this should show their text.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ), 
        Browsable( false ), 
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool InstanceDisplaysText
        {
            get
            {
                // As in the image logic, the tool itself stands in when no underlying tool exists.
                ToolBase underlyingTool = this.UnderlyingTool;
                if ( null == underlyingTool )
                    underlyingTool = this;

				// If the size info already specifies whether to display the text, use that.
				if ( null != this.CurrentToolSizeInfo )
					return this.CurrentToolSizeInfo.DisplayText;

				// On the Quick Access Toolbar, text is hidden unless the tool is a state button
				// whose toolbar display style is Glyph. Such a button goes on through the normal
				// rules below.
				if ( this.IsOnQat )
				{
					StateButtonTool stateButtonTool = this as StateButtonTool;

					if ( null == stateButtonTool || StateButtonToolbarDisplayStyle.Glyph != stateButtonTool.ToolbarDisplayStyle )
						return false;
				}

                object owner = this.Owner;
                object ownerInternal = this.OwnerInternal;

                UltraToolbarBase ownerAsToolbar = ownerInternal as UltraToolbarBase;
                bool ownerInternalIsMenu = ownerInternal is PopupMenuTool;
                bool isApplicationMenu = owner is ApplicationMenuAreaBase;

                // This list is wider than in the image logic: it adds the toolbar close button and
                // the task pane navigation tool. These tools also skip the display style and use
                // only the owner defaults.
                if ( this is SystemActionTool || this is SystemMenuTool || this is ToolbarCloseButtonTool ||
                        this is TaskPaneNavigationTool || this is TaskPaneToolbarLabelTool)
                {

                    if (ownerInternalIsMenu || isApplicationMenu)
                        return underlyingTool.DefaultInstanceDisplaysTextOnMenus;

                    return null != ownerAsToolbar &&
                        underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
                }

                // A segmented popup on a vertical toolbar drops its text, but only when
                // InstanceDisplaysImage is true.
                if ( null != ownerAsToolbar && true == this.IsVertical )
                {
					PopupToolBase popupTool = this.PopupTool;

                    if ( null != popupTool && popupTool.DisplayDropDownArrowSegmented && 
                        this.InstanceDisplaysImage )
                        return false;
                }

                // TextOnlyAlways and ImageAndText always show text. TextOnlyInMenus has no case
                // here and goes to the owner defaults, which show text on menus.
                // ImageOnlyOnToolbars hides text only when the owner is a toolbar.
                switch ( this.DisplayStyleResolved )
                {
                    case ToolDisplayStyle.TextOnlyAlways:
                        return true;
                    case ToolDisplayStyle.ImageOnlyOnToolbars:
                        {
                            if ( null != ownerAsToolbar )
                                return false;

                            break;
                        }
                    case ToolDisplayStyle.ImageAndText:
                        return true;
                }

                // With the base defaults this gives text on menus (true) and none on toolbars
                // (false). Any other owner gives false.
                if (ownerInternalIsMenu || isApplicationMenu)
                    return underlyingTool.DefaultInstanceDisplaysTextOnMenus;

                return null != ownerAsToolbar &&
                    underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
            }
        }

        #endregion Display Methods

        #region Internal Methods

        /// <summary>
        /// Returns true if the tool is being displayed as a large ribbon tool.
        /// </summary>
        internal bool IsLargeRibbonTool
        {
            get
            {
                // Equals is called on the static Large instance, so a null CurrentToolSizeInfo is
                // passed as an argument rather than dereferenced.
                return RibbonToolSizeInfo.Large.Equals( this.CurrentToolSizeInfo );
            }
        }

		/// <summary>
		/// Indicates whether the tool is an MDI merge tool.
		/// </summary>
		internal virtual bool IsMdiMergeTool
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// Returns whether the tool has a control with focus.
        /// </summary>
		internal virtual bool HasControlWithFocus
		{
			get { return false; }
		}

        /// <summary>
        /// Only tools owned directly by a toolbar can report a drag. The question goes to the
        /// manager in control, about the owning toolbar.
        /// </summary>
        internal bool IsToolbarBeingDragged
        {
            get
            {
                if (this.OwnerIsToolbarInternal)
                {
                    UltraToolbarsManager tm = this.ToolbarsManagerInControl;
                    if (tm != null)
                        return tm.IsToolbarBeingDragged(this.OwningToolbarInternal);
                }
                return false;
            }
        }

		#region IsVertical

		/// <summary>
		/// Quick customize tools always follow their own arrangement. For other tools, an owning
		/// toolbar's resolved ToolOrientation wins unless it is BaseOnToolbarOrientation, in which
		/// case the tool's arrangement decides.
		/// </summary>
		internal bool IsVertical
		{
			get
			{
				if ( this is QuickCustomizeToolBase )
					return this.IsArrangedVertically;

				UltraToolbarBase ownerAsToolbar = this.OwningToolbarInternal;
				if ( null != ownerAsToolbar && ToolOrientation.BaseOnToolbarOrientation != ownerAsToolbar.ToolOrientationResolved )
					return ToolOrientation.Vertical == ownerAsToolbar.ToolOrientationResolved;
				
				return this.IsArrangedVertically;
			}
		}

		#endregion IsVertical

		/// <summary>
		/// Gives the text shown for the tool's keyboard access. It is null when the tool is
		/// disabled or hidden, the mnemonic character while its menu is the active open popup, and
		/// otherwise the shared props' shortcut string.
		/// </summary>
		internal string KeyboardShortcut
		{
			get
			{
				if ( ! this.EnabledResolved || ! this.VisibleResolved )
					return null;

				// The mnemonic path applies only when the owning menu is open and its menu agent
				// matches that of the manager's current popup control. In every other case the
				// Shortcut is reported instead.
				if ( this.OwnerIsMenuInternal 
                    && this.OwningMenuInternal.IsOpen 
                    && this.ToolbarsManagerInControl.CurrentPopupControl.MenuAgent == this.OwningMenuInternal.MenuAgent 
				)
				{
                    // We don't want to handle shortcuts if we aren't displaying
                    // the text.
                    //
                    if (null == this.InstanceProps || this.InstanceDisplaysText == false)
                        return null;

					string caption = this.CaptionResolved;
					// A caption with no '&' at all has no mnemonic.
					int ampIndex = caption.IndexOf( '&' );

					if ( ampIndex < 0 )
						return null;

					// Scans each '&' in turn and returns the character after it as the mnemonic
					// when it is a letter or digit. The bound Length - 1 means a trailing '&' with
					// no character after it is never examined, while "Save &X" yields "X". Example:
					// "&&Open &File" skips the "&&" pair (the next char is '&') and returns "F".
					for ( int i = ampIndex;  i < caption.Length - 1; i = ampIndex )
					{
						char c = caption[i + 1];
						if ( char.IsLetterOrDigit( c ) )
							return new string( c, 1 );

						// The search resumes at i + 2, so the character just examined, which may
						// be the second '&' of a "&&" pair, is not read as a new marker.
						ampIndex = caption.IndexOf( '&', i + 2 );

						// IndexOf returns -1 when no '&' remains, which is <= i and ends the loop.
						// The check also stops any search that fails to move forward.
						if ( ampIndex <= i )
							break;
					}

					return null;
				}

				Shortcut shortcut = this.ShortcutResolved;
				// Shortcut text comes only through the underlying tool, so a tool without one
				// returns null even when a shortcut is resolved.
				if ( Shortcut.None != shortcut && null != this.UnderlyingTool )
					return this.UnderlyingTool.SharedProps.ShortcutString;

				return null;
			}
		}

        /// <summary>
        /// Returns KeyTipResolved if the tool is not present on the QuickAccess toolbar. Otherwise, returns the key tip from the Quick Access toolbar.
        /// </summary>
        internal virtual string KeyTipResolvedInternal
        {
            get
            {
                // Get the KeyTip from the QuickAccessToolbar.
                if (this.IsOnQat)
                {
                    // A tool on the bumped-tools toolbar of a Quick Access Toolbar is a clone. Its
                    // key tip is taken from the tool it was cloned from, at that tool's place in
                    // the main Quick Access Toolbar.
                    ToolBase actualOwningTool = this;
                    QuickAccessToolbar qat = this.OwningToolbarInternal as QuickAccessToolbar;

                    if (this.OwningToolbarInternal.IsBumpedToolsToolbar && this.OwningToolbarInternal.MainRootToolbar is QuickAccessToolbar)
                    {
                        actualOwningTool = actualOwningTool.clonedFromTool;
                        qat = (QuickAccessToolbar)this.OwningToolbarInternal.MainRootToolbar;
                    }
                  
                    // The key tip is looked up by the tool's visible index in the Quick Access
                    // Toolbar's Tools.
                    return qat.GetKeyTipAtIndex(qat.Tools.VisibleIndexOf(actualOwningTool));
                }
                // Otherwise, return the regular KeyTipResolved.
                else
                    return this.KeyTipResolved;

            }
        }

        internal bool LimitSpringUsingMaxWidth
        {
            get
            {
                // Only task pane toolbar menu and label tools limit their spring width by a
                // maximum width.
                if (this is TaskPaneToolbarMenuTool || this is TaskPaneToolbarLabelTool)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Internal property for the MdiMergeState. Used to keep some extra information about
        /// MDI merge tools.
        /// </summary>
        internal MdiMergeState MdiMergeState
        {
            get
            {
                return this.mdiMergeState;
            }
            set
            {
                this.mdiMergeState = value;
            }

        }

        /// <summary>
        /// Internal flag that indicates whether the tool instance was created to host child tools.
        /// </summary>
        internal bool WasInstanceCreatedToHostChildTool
        {
            get
            {
                // Merge data on Tag takes priority: a tool whose merge data has no parent tool
                // counts as a host instance. Without merge data, the
                // CreatedInstanceToHostChildTool flag in MdiMergeState decides.
                if ( this.Tag is ToolsCollectionBase.MergeToolData )
                {
                    ToolsCollectionBase.MergeToolData mergeData = (ToolsCollectionBase.MergeToolData)this.Tag;
                    return null == mergeData.ParentTool;
                }

                return ( this.MdiMergeState & MdiMergeState.CreatedInstanceToHostChildTool ) == MdiMergeState.CreatedInstanceToHostChildTool;
            }
        }

        internal int MergeOrderResolved
        {
            get
            {
                // An instance whose underlying tool is a different object delegates to it. The
                // recursion ends at a tool that is its own underlying tool or has none. MDI merge
                // tools then use a non-negative cachedMergeOrder; everything else uses
                // SharedProps.MergeOrder.
                ToolBase underlyingTool = this.UnderlyingTool;

                if (null != underlyingTool)
                {
                    if (underlyingTool != this)
                    {
                        // if the merged tool is being accessed, use its tool's 
                        // order and occurrence
                        return underlyingTool.MergeOrderResolved;
                    }
                }

                if (this.IsMdiMergeTool && this.cachedMergeOrder >= 0)
                    return this.cachedMergeOrder;

                return this.SharedProps.MergeOrder;
            }
        }

		internal virtual void OnToolbarsManagerInitialized()
		{
			// Once the toolbars manager has finished initializing, the tool brings its hosted
			// control in line with the loaded state.
			this.SyncControlAfterLoad( );
		}

		internal int OwnerIndex
		{
			get
			{
				// Tools carrying merge data report the owner index of their parent tool, or of
				// their child tool when there is no parent. Otherwise a negative cached index
				// means there is no cache: a root tool gives -1 and any other tool gives its
				// Index.
				ToolsCollectionBase.MergeToolData mergeInfo =
					this.Tag as ToolsCollectionBase.MergeToolData;
				if (mergeInfo != null)
				{
					if (mergeInfo.ParentTool != null)
						return mergeInfo.ParentTool.OwnerIndex;
					return mergeInfo.ChildTool.OwnerIndex;
				}

				if (this.cachedOwnerIndex < 0)
				{
					if (this.IsRootTool)
						return -1;
					return this.Index;
				}

				return this.cachedOwnerIndex;
			}
		}

        internal int OwnerOccurrence
        {
            get
            {
                // Zero means no cached occurrence. MDI merge tools then take it from the raw
                // underlying tool, and other tools ask their parent collection. With neither, 0 is
                // returned.
                if ( 0 == this.cachedOwnerOccurrence )
                {
                    if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
                        return this.UnderlyingToolRaw.OwnerOccurrence;

                    if ( null != this.parentCollection )
                        return this.parentCollection.GetOccurrenceNumber( this );
                }

                return this.cachedOwnerOccurrence;
            }
        }

		// Returns the SettingsBase for the resolved Owner (for tools directly
		// in the toolbar, in popup menus, ribbon groups or application menu areas).
		internal SettingsBase OwnerSettings
		{
			get
			{
				object owner = this.OwnerInternal;

				// The settings come from the owner kind: popup menu settings, toolbar settings,
				// ribbon group settings or application menu area settings, and null for anything
				// else.
				if ( owner is PopupMenuTool )
					return ((PopupMenuTool)owner).Settings;

				UltraToolbarBase toolbar = owner as UltraToolbarBase;
									
				if ( toolbar != null )
				{
					// In Office2000 style every toolbar, popup or not, uses its own settings. In
					// other styles a popup (torn-away) toolbar uses the settings of the popup menu
					// it was torn from. When that menu cannot be found, the checks below match
					// nothing and null is returned.
					if ( this.ToolbarsManagerInControl.StyleResolved == ToolbarStyle.Office2000 )
					{
						return toolbar.SettingsInternal;
					}
					else
					{
						if ( toolbar.ToolbarType == ToolbarType.Popup )
						{
							PopupMenuTool popupTool = null;
							if ( toolbar.TearawayToolOwnerInternal != null )
								popupTool = toolbar.TearawayToolOwnerInternal.UnderlyingTool as PopupMenuTool;

							if ( popupTool != null )
								return popupTool.Settings;
						}
						else
							return toolbar.SettingsInternal;
					}
				}

				if ( owner is RibbonGroup )
					return ((RibbonGroup)owner).Settings;

				ApplicationMenuAreaBase applicationMenuArea = owner as ApplicationMenuAreaBase;
				if ( applicationMenuArea != null )
					return applicationMenuArea.Settings;

				return null;
			}
		}


		internal object OwnerInternal
		{
			get 
			{
				object owner = this.Owner;

				// Only an UltraTaskPaneToolbar owner is remapped, and any other owner is returned
				// unchanged. Because of this, the Owner... helpers below see the header toolbar or
				// the navigation menu, never the task pane toolbar itself.
				UltraTaskPaneToolbar taskPaneToolbar = owner as UltraTaskPaneToolbar;

				if ( null != taskPaneToolbar )
				{
					// Tools on the header of the task pane toolbar are owned by the header toolbar;
					// all others by the navigation menu.
					//
					if ( this is ToolbarCloseButtonTool
						|| this is TaskPaneNavigationTool || this is TaskPaneToolbarLabelTool || this is TaskPaneToolbarMenuTool )
						return taskPaneToolbar.HeaderToolbar;
					else
						return taskPaneToolbar.NavigationMenuTool;
				}

				return owner; 
			}
		}

        #region OwnerIsMenu

        /// <summary>
        /// The owner tests that follow all go through OwnerInternal and inherit its task pane
        /// remapping.
        /// </summary>
        internal bool OwnerIsMenuInternal
        {
            get
            {
				return this.OwnerInternal is PopupMenuTool;
            }
        }

        #endregion OwnerIsMenu
        
        #region OwnerIsPopup
        internal bool OwnerIsPopup
		{
			get
			{
                return UltraToolbarsManager.OwnerIsPopup(this.OwnerInternal);
			}
		}
        #endregion OwnerIsPopup
		
		#region OwnerIsToolbar
        internal bool OwnerIsToolbarInternal
		{
			get	
			{
                return this.OwnerInternal is UltraToolbarBase;
			}
		}
		#endregion OwnerIsToolbar

		#region OwnerIsRibbonTabItemToolbar
		/// <summary>
		/// Indicates whether the tool is owned by a <see cref="RibbonTabItemToolbar"/>
		/// </summary>
		internal bool OwnerIsRibbonTabItemToolbarInternal
		{
			get	 { return this.OwnerInternal is RibbonTabItemToolbar; }
		}
		#endregion //OwnerIsRibbonTabItemToolbar

		#region OwnerUIRoleInternal
        internal UIRole OwnerUIRoleInternal
        {
            get
            {
                // The UI role is chosen by owner kind; an owner of any other kind, or no owner,
                // gives null.
                object owner = this.OwnerInternal;

				UltraToolbarBase toolbar = owner as UltraToolbarBase;
                if ( toolbar != null )
                    return toolbar.UIRole;

				PopupMenuTool menuTool = owner as PopupMenuTool;
				if ( menuTool != null )
					return menuTool.MenuUIRole;
				
				RibbonGroup ribbonGroup = owner as RibbonGroup;
				if (ribbonGroup != null)
					return ribbonGroup.UIRole;

				// Use the UIRole of the ApplicationMenuArea.
				// 
                ApplicationMenuArea applicationMenuArea = owner as ApplicationMenuArea;
				if ( applicationMenuArea != null )
					return applicationMenuArea.UIRole;
				
                NavigationMenu navMenu = owner as NavigationMenu;
				if ( navMenu != null )
					return navMenu.UIRole;

                return null;
            }

        }
        #endregion OwnerUIRoleInternal
        
        #region OwningMenuInternal

        /// <summary>
        /// Internal property for the owning menu
        /// </summary>
		internal PopupMenuTool OwningMenuInternal
		{
			get	
			{
				return this.OwnerInternal as PopupMenuTool;
			}
		}
		#endregion OwningMenuInternal

		#region OwningToolbarInternal

		internal UltraToolbarBase OwningToolbarInternal
		{
			get	
			{
				return this.OwnerInternal as UltraToolbarBase;
			}
		}
		#endregion OwningToolbarInternal

		#region ParentCollectionOwner

		internal protected object ParentCollectionOwner
		{
			get
			{
				// A tool that sits in no collection has no collection owner.
				if ( null == parentCollection )
					return null;

				return parentCollection.Owner;
			}
		}
        #endregion ParentCollectionOwner

        #region PopupTool
        internal PopupToolBase PopupTool
        {
            get
            {
                // A popup menu tool is its own popup tool. Other tools resolve to their underlying
                // tool when it is a PopupToolBase, and to null otherwise.
                if (this is PopupMenuTool)
                    return this as PopupToolBase;

                return this.UnderlyingTool as PopupToolBase;
            }
        }
        #endregion PopupTool

        internal virtual bool RequiresOffice2007Support
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Internal property for the current resizable extent
        /// </summary>
		internal int ResizableExtentResolved
		{
			get
			{
				// When the orientation is switched, the extent that can be resized is the height;
				// otherwise it is the resolved width.
				if ( this.IsOrientationSwitched )
					return this.Height;

                return this.WidthResolved;

            }
        }

        #region RibbonCustomizedStockLargeImage

        internal object RibbonCustomizedStockLargeImage
        {
            get
            {
                return this.ribbonCustomizedStockLargeImage;
            }
            set
            {
                this.ribbonCustomizedStockLargeImage = value;
            }
        }

        /// <summary>
        /// The customized stock image is persisted only once one has been assigned.
        /// </summary>
        internal bool ShouldSerializeRibbonCustomizedStockLargeImage( )
        {
            return null != this.RibbonCustomizedStockLargeImage;
        }
        
        #endregion // RibbonCustomizedStockLargeImage

        #region RibbonCustomizedStockSmallImage

        internal object RibbonCustomizedStockSmallImage
        {
            get
            {
                return this.ribbonCustomizedStockSmallImage;
            }
            set
            {
                this.ribbonCustomizedStockSmallImage = value;
            }
        }

        /// <summary>
        /// Same rule as for the large image: persisted only when non-null.
        /// </summary>
        internal bool ShouldSerializeRibbonCustomizedStockSmallImage( )
        {
            return null != this.RibbonCustomizedStockSmallImage;
        }
        #endregion // RibbonCustomizedStockSmallImage

        #region SpringWidth

		internal int SpringWidth
		{
			get
			{
				// Spring width counts only for springy tools owned directly by a toolbar, and is 0
				// elsewhere. Instances read the underlying tool's field, so all instances of a
				// tool share one width.
				if ( this.OwnerIsToolbarInternal
					&& this.SpringResolved )
				{
					if ( null != this.underlyingTool && this.underlyingTool != this )
						return this.underlyingTool.springWidth;

					return this.springWidth;
				}
				return 0;
			}
			set
			{
				// The setter writes through the underlying tool's property, which recurses to the
				// end of the chain, and then writes this instance's field as well.
				if ( this.underlyingTool != null && this.underlyingTool != this )
					this.underlyingTool.SpringWidth = value;

				this.springWidth = value;
			}
		}
		#endregion SpringWidth

		#region StatusTextResolved

		/// <summary>
		/// Returns the StatusText Resolved internally.
		/// </summary>
		internal string StatusTextResolved
		{
			get
			{
				// Use the explicitly set status text of the tool or its underlying tool;
				// otherwise fall back to the tooltip text.
				if ( null != this.sharedProps && this.sharedProps.ShouldSerializeStatusText( ) )
					return this.sharedProps.StatusText;						

				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.sharedProps
					&& this.UnderlyingTool.sharedProps.ShouldSerializeStatusText( ) )
					return this.UnderlyingTool.sharedProps.StatusText;						

				return this.ToolTipTextResolved;
			}
		}
		
		#endregion //StatusTextResolved

        #region ToolbarsManagerInControl
        internal UltraToolbarsManager ToolbarsManagerInControl
		{
			get 
			{
                // The attached parent tool's manager is preferred, then the tool's own manager;
                // with neither, the result is null.
                UltraToolbarsManager manager = null;

                if ( null != this.attachedParentTool )
                    manager = attachedParentTool.ToolbarsManager;

                if ( null == manager )
                {
                    manager = this.ToolbarsManager;

                    if ( null == manager )
                        return null;
                }

				// System menu and action tools always stay with their own manager. Other tools
				// switch to the MDI parent manager while the manager is merged, so merged tools
				// act in the parent's context.
				if ( this is SystemMenuTool || this is SystemActionTool )
					return manager;

                if ( null != manager.MdiParentManagerInternal && manager.IsMdiMerged )
                    return manager.MdiParentManagerInternal;

                return manager;
			}
		}
        #endregion ToolbarsManagerInControl

        #region ToolBeingDisplayed
        internal ToolBase ToolBeingDisplayed
        {
            get 
            {
                // A tool attached to a parent tool is displayed through that parent.
                if ( null != this.attachedParentTool )
                    return attachedParentTool;

                return this;
            }
        }
        #endregion //ToolBeingDisplayed

        #region UltimateOwner

        /// <summary>
        /// Property for the ultimate owning toolbar or popup
        /// </summary>
        internal protected object UltimateOwner
        {
            get
            {
                // Walks outward through the owners. A popup menu moves to its own owner and is
                // returned itself when it has none. A ribbon group inside a popup moves to that
                // popup, an UltraToolbar is returned, and any other object stops the walk and is
                // returned. For example, a submenu tool whose menus lead to toolbar T returns T.
                object znode = this.OwnerInternal;
               
                while ( znode != null )
                {	
                    PopupMenuTool menu = znode as PopupMenuTool;
                    if ( menu != null )
                    {
                        znode = menu.OwnerInternal;
                        if ( znode == null )
                            return menu;
                        continue;
                    }

                    RibbonGroup ribbonGroup = znode as RibbonGroup;
                    if ( null != ribbonGroup && null != ribbonGroup.OwningPopupTool )				
                    {
                        znode = ribbonGroup.OwningPopupTool;
                        continue;
                    }

                    UltraToolbar toolbar = znode as UltraToolbar;
                    if ( toolbar != null )
                        return toolbar;

                    break;
                }

                return znode;
            }
        }
        #endregion UltimateOwner
        
        /// <summary>
        /// Internal property for the current uncustomized parent collection index
        /// </summary>
		internal int UnCustomizedIndex
		{
			get
			{
                // Gives -1 when there is no uncustomized collection or list. The cached index is
                // reused only while it is still in range and still holds this tool; otherwise
                // IndexOf scans again, and the result, including -1, is cached.
                if ( null == this.unCustomizedParentCollection )
                    return -1;

				ArrayList list = this.unCustomizedParentCollection.UnCustomizedTools;

				if ( list == null )
					return -1;

				if ( this.cachedUnCustomizedIndex >= 0 && 
					this.cachedUnCustomizedIndex < list.Count &&
					this == list[ this.cachedUnCustomizedIndex ] )
					return this.cachedUnCustomizedIndex;

                this.cachedUnCustomizedIndex = list.IndexOf(this);

                return this.cachedUnCustomizedIndex;
            }
		}

		internal ToolBase UnderlyingToolRaw
		{
			get 
			{
				// Instances of a non-root popup menu tool take the underlying tool from their
				// shared props' root tool, so they all resolve the same underlying tool as the
				// root.
				if ( this is PopupMenuTool && !this.IsRootTool && null != this.sharedProps && null != this.sharedProps.RootTool )
					return this.sharedProps.RootTool.underlyingTool;

				return this.underlyingTool; 
			}
		}

		internal int UnderlyingToolOwnerOccurrence 
		{
			get { return this.underlyingToolOwnerOccurrence; }
		}

		internal ToolTypeID UnderlyingToolTypeID
		{
			get
			{
				// The type id is computed lazily from the underlying tool's runtime type and then
				// cached. When there is no underlying tool, null is returned without caching, so a
				// later call tries again.
				if ( this.underlyingToolTypeID == null )
				{
					if (this.UnderlyingTool == null)
						return null;

					this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType(this.UnderlyingTool.GetType());
				}

				return this.underlyingToolTypeID;
			}
		}
		

		#region UseLargeImages

		internal bool UseLargeImagesOnMenuResolved
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManagerInControl;
				if (toolbarsManager == null)
				{
					return false;
				}

				// For menu items the priority is as follows. An explicit UseLargeImages on the
				// menu wins. Inside a left application menu area, that area's explicit setting or
				// else its resolved value applies. Next comes an owning application menu area's
				// explicit setting, or the resolved setting of the 2010 content area. Last is the
				// manager's menu setting.
				PopupMenuTool menuOwnerInternal = this.OwningMenuInternal;

				if (menuOwnerInternal != null)
				{
					DefaultableBoolean useLargeImages = menuOwnerInternal.Settings.UseLargeImages;

					if (useLargeImages != DefaultableBoolean.Default)
					{
						return (useLargeImages == DefaultableBoolean.True);
					}

					// if we are hosted in the application menu, defer to it's settings
					ApplicationMenuArea appMenuArea = menuOwnerInternal.OwningApplicationMenuArea;
					if (appMenuArea is ApplicationMenuLeftArea)
					{
						useLargeImages = appMenuArea.Settings.UseLargeImages;

						if (useLargeImages != DefaultableBoolean.Default)
						{
							return (useLargeImages == DefaultableBoolean.True);
						}

						return appMenuArea.SettingsResolved.UseLargeImagesResolved;
					}
				}

				ApplicationMenuAreaBase appAreaBase = this.OwningApplicationMenuAreaBase;
				if (appAreaBase != null)
				{
					DefaultableBoolean useLargeImages = appAreaBase.Settings.UseLargeImages;

					if (useLargeImages != DefaultableBoolean.Default)
					{
						return (useLargeImages == DefaultableBoolean.True);
					}
				}
				else if (OwnerIsApplicationMenu2010ContentArea)
				{
					return ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea.SettingsResolved.UseLargeImagesResolved;
				}

				return toolbarsManager.UseLargeImagesOnMenuResolved;
			}
		}

		internal bool UseLargeImagesOnToolbarResolved
		{
			get
			{
				UltraToolbarsManager toolbarsManagerDisplayed = this.ToolbarsManagerInControl;

				if (toolbarsManagerDisplayed != null)
				{
					UltraToolbarBase toolbarDisplayed = this.OwningToolbarInternal;

					if (toolbarDisplayed != null)
					{
						// The Quick Access Toolbar never uses large images while the manager
						// enforces Office 2007 resolution.
						if (toolbarDisplayed is QuickAccessToolbar)
						{
							if (toolbarsManagerDisplayed.EnforceOffice2007Resolution)
							{
								return false;
							}
						}

						if (toolbarDisplayed.OwningTaskPaneToolbar != null)
						{
							// In the task pane an individual tool's use of large images doesn't matter
							// as the task pane displays its tools on its own.
							// 
							return false;
						}

						// A bumped-tools toolbar follows its main root toolbar, so tools moved
						// onto it keep the same image size.
						if (toolbarDisplayed.BumpedToolsOnly && toolbarDisplayed.MainRootToolbar != null)
						{
							return toolbarDisplayed.MainRootToolbar.UseLargeImagesResolved;
						}

						return toolbarDisplayed.UseLargeImagesResolved;
					}

					// A tool not owned by a toolbar follows the manager's toolbar setting; with no
					// manager in control the result is false.
					return toolbarsManagerDisplayed.UseLargeImagesOnToolbarResolved;
				}

				return false;
			}
		}

		internal bool UseVerticalInsertionBar
		{
			get
			{
				// Draw the vertical insertion bar if the ribbon group is horizontal rather than
				// if the tool is arranged vertically or not.
				//
				if (this.OwnerIsRibbonGroup)
					return this.OwningRibbonGroup.LayoutDirection == RibbonGroupToolLayoutDirection.Horizontal;

				// Outside ribbon groups, the vertical bar is used when the tool is laid out
				// horizontally.
				return false == this.IsArrangedVertically;
			}
		}

		internal bool WasReplacedDuringMerge
		{
			get	{ return this.wasReplacedDuringMerge; }
			set	{ this.wasReplacedDuringMerge = value; }
		}

		/// <summary>
		/// Indicates whether the tool should use large images.
		/// </summary>
		internal bool UseLargeImages
		{
			get
			{
				// Menus and application menu areas use the menu rules, and toolbars the toolbar
				// rules. A ribbon group tool uses large images only when its current size info is
				// Large; any other owner gives false.
				object owner = this.OwnerInternal;				

				if ( owner is PopupMenuTool || owner is ApplicationMenuAreaBase )
					return this.UseLargeImagesOnMenuResolved;

		        UltraToolbarBase toolbar = owner as UltraToolbarBase;
				if ( toolbar != null )
                    return this.UseLargeImagesOnToolbarResolved;
				
				return owner is RibbonGroup && RibbonToolSizeInfo.Large.Equals( CurrentToolSizeInfo );
			}
		}
		#endregion // UseLargeImages

        #endregion Internal Methods

        #region Protected Methods

        internal protected TextPlacement CaptionPlacement
        {
            get
            {
                // The owning toolbar's resolved caption placement comes first, then the current
                // size info; with neither, the caption goes below the image.
                if (this.OwnerIsToolbarInternal)
                    return this.OwningToolbarInternal.CaptionPlacementResolved;

				if ( null != this.CurrentToolSizeInfo )
					return this.CurrentToolSizeInfo.CaptionPlacement;

                return TextPlacement.BelowImage;
            }
        }

		internal protected ToolSizeInfo CurrentToolSizeInfo
		{
			get
			{
				// The parent tool has the size info.
				ToolBase parentTool = this.AttachedParentTool;

				if (null != parentTool)
					return parentTool.currentToolSizeInfo;

				return this.currentToolSizeInfo; 
			}
		}

		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected virtual int ExtraSharedPropsCount
		{
			get
			{
				return 0;
			}
		}

        #endregion Protected Methods

        #region Private Methods
		
		#region IsToolWithCustomizeSettings

		private bool IsToolWithCustomizeSettings
		{
			get
			{
				// True only when this tool is the one whose customize settings apply to itself.
				ToolBase tool = ToolWithCustomizeSettings;
				return tool == this;
			}
		}

		#endregion // IsToolWithCustomizeSettings

		#region MinimumSizeOnRibbonResolved

		private RibbonToolSize MinimumSizeOnRibbonResolved
		{
			get	
			{
				// Priority: ribbon-customized minimum size, then an instance property that is set,
				// then the type default. A result of Default is treated as ImageOnly.
				RibbonToolSize size = RibbonToolSize.Default;

				if ( this.ShouldSerializeRibbonCustomizedMinimumSize( ) )
					size = this.RibbonCustomizedMinimumSize;
				else if ( this.HasInstanceProps && this.instanceProps.ShouldSerializeMinimumSizeOnRibbon( ) )
					size = this.instanceProps.MinimumSizeOnRibbon;
				else					
					size = this.DefaultMinimumSizeOnRibbon;

				if ( RibbonToolSize.Default == size )
					size = RibbonToolSize.ImageOnly;

				return size;
			}
		}

		#endregion // MinimumSizeOnRibbonResolved

		#region PreferredSizeOnRibbonResolved

		private RibbonToolSize PreferredSizeOnRibbonResolved
		{
			get
			{
				RibbonToolSize size;

				// Priority: ribbon-customized, instance property, the owning ribbon group's
				// PreferredToolSize, then the type default, with Default treated as Normal. The
				// result is then raised to the resolved minimum. For example, a preferred
				// ImageOnly with a minimum of Normal becomes Normal, any preferred size with a
				// minimum of Large becomes Large, and a minimum of ImageOnly changes nothing.
				if ( this.ShouldSerializeRibbonCustomizedPreferredSize( ) )
					size = this.RibbonCustomizedPreferredSize;
				else if ( this.HasInstanceProps && this.instanceProps.ShouldSerializePreferredSizeOnRibbon( ) )
					size = this.instanceProps.PreferredSizeOnRibbon;
				// Take into consideration the RibbonGroup.PreferredToolSize property. If it is not
				// default, then use that instead of the default for the tool.
				// 
				else if ( this.OwnerIsRibbonGroup && RibbonToolSize.Default != this.OwningRibbonGroup.PreferredToolSize )
					size = this.OwningRibbonGroup.PreferredToolSize;
				else
					size = this.DefaultPreferredSizeOnRibbon;

				if ( RibbonToolSize.Default == size )
					size = RibbonToolSize.Normal;

				// Make sure the preferred sizes are consistent with the minimum sizes.
				// 
				RibbonToolSize reqMinSize = this.MinimumSizeOnRibbonResolved;
				if ( reqMinSize != size )
				{
					if ( RibbonToolSize.Large == reqMinSize )
						size = RibbonToolSize.Large;
					else if ( RibbonToolSize.Normal == reqMinSize && RibbonToolSize.ImageOnly == size )
						size = RibbonToolSize.Normal;
				}

				return size;
			}
		}

		#endregion // PreferredSizeOnRibbonResolved

        #region ToolWithCustomizeSettings
        private ToolBase ToolWithCustomizeSettings
        {
            get
            {
                // Attached tools defer to their parent, and MDI merge tools to their
                // unsynchronized tool. A tool outside menus and application menu areas, and not on
                // a torn-off toolbar, uses itself. Any other tool uses the tool held by its
                // instance props, or itself when it has none.
                if ( null != this.attachedParentTool )
                    return attachedParentTool.ToolWithCustomizeSettings;
                
                if ( this.IsMdiMergeTool )
                    return this.UnsynchronizedTool;

                if ( false == this.OwnerIsMenuInternal && 
                     false == this.OwnerIsApplicationMenuArea ) 
                {
                    if ( false == this.OwnerIsToolbar || null == this.OwningToolbar.TearawayToolOwner )
                        return this;
                }

				if ( null == this.InstanceProps )
					return this;

				ToolBase tool = this.InstanceProps.Tool;

				return tool;
            }
        }
        #endregion // ToolWithCustomizeSettings
		
        #region UnsynchronizedTool
        private ToolBase UnsynchronizedTool
        {
            get
            {
				// Resolve the indices from the filtered collections.
				//
				if ( 0 <= this.Index )
				{
					// The tool at the same index in the parent collection is tried first, and the
					// tool at its uncustomized index second. When neither yields a tool, the tool
					// itself is used.
					ToolBase filteredTool = this.ParentCollection.GetUnsynchronizedTool( this.Index, false );
					if ( null != filteredTool )
						return filteredTool;
				}

                // If this tool was moved via cut and paste, then use the customize
                // datastructures on that tool because it would have the most up-to-date
                // customize information.
                //
				if ( 0 <= this.UnCustomizedIndex )
				{
					ToolBase fileredTool = this.unCustomizedParentCollection.GetUnsynchronizedTool( this.UnCustomizedIndex, true );
					
					if ( null != fileredTool )
						return fileredTool;
				}

                return this;
            }
        }
        #endregion //UnsynchronizedTool
        #endregion Private Methods

		#region Accessibility

		internal protected virtual int AccessibleChildCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// These internal wrappers expose the protected virtual accessibility values, so overrides
		/// in derived tools are what callers receive.
		/// </summary>
		internal int AccessibleChildCountInternal
		{
			get
			{
				return this.AccessibleChildCount;
			}
		}

		internal protected virtual AccessibleStates AccessibleState
		{
			get
			{
				// Example: an enabled but hidden tool gets only Invisible, a visible enabled tool
				// gets Focusable, and a disabled tool gets Unavailable and never Focusable.
				// Focused is added only when the tool is both the active tool and holds focus.
				AccessibleStates state = AccessibleStates.None;

				if ( ! this.VisibleResolved )
					state |= AccessibleStates.Invisible;

				if ( ! this.EnabledResolved )
					state |= AccessibleStates.Unavailable;
				else if ( this.VisibleResolved )
					state |= AccessibleStates.Focusable;

				if ( this.IsActiveTool && this.HasFocus )
					state |= AccessibleStates.Focused;

				return state;
			}
		}

		internal protected virtual string AccessibleValue
		{
			get
			{
				return null;
			}
			// The base setter ignores the value.
			set
			{
			}
		}

		internal AccessibleRole DefaultAccessibleRoleInternal
		{
			get
			{
				return this.DefaultAccessibleRole;
			}
		}

		internal string DefaultActionInternal
		{
			get
			{
				return this.DefaultAction;
			}
		}

		#endregion Accessibility

		#region Capabilities

		/// <summary>
		/// Indicates whether the tool can be activated.
		/// </summary>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool CanActivate
		{
			get
			{
				// In the base class, a tool can be activated exactly when it is enabled.
				return this.EnabledResolved;
			}
		}

		internal protected virtual bool CanAddToQuickAccessToolbar
		{
			get
			{
				// A tool can be added to the Quick Access Toolbar only when it allows multiple
				// instances, is visible on toolbars and is not a special tool.
				return this.AllowMultipleInstancesResolved && this.IsVisibleOnToolbars && ! this.IsSpecialTool;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[ Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool CanAddToQuickAccessToolbarsInternal
		{
			get
			{
				return this.CanAddToQuickAccessToolbar;
			}
		}

		internal protected virtual bool CanSetDisplayStyle
		{
			get
			{
				return false;
			}
		}

		internal protected virtual bool CanSetToolWidth
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the control contained in the tool.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), 
		Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual Control Control
		{
			get
			{
				return null;
			}
			set
			{
				// The base tool hosts no control: the getter returns null and the setter throws
				// NotSupportedException.
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_66" ) );
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal protected virtual void InternalSetToolWithContainedControl( ToolBase tool )
		{
			// The base tool cannot take a tool with a contained control and throws
			// NotSupportedException.
			throw new NotSupportedException( SR.GetString( "LE_V2_Exception_66" ) );
		}

		/// <summary>
		/// Indicates whether the tool contains a control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), 
		Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool IsControlContainer
		{
			get
			{
				return false;
			}
		}

		#endregion Capabilities

		#region Defaults

		internal protected virtual bool DefaultAllowMultipleInstances
		{
			get
			{
				return true;
			}
		}

		internal protected virtual Color DefaultBackColor
		{
			get
			{
				// OfficeXP style lightens the manager's back colour for tools on toolbars other
				// than the main menu bar. When the manager has MSColors, those tools are
				// transparent instead. Everything else uses the manager's default back colour. The
				// manager in control must be non-null here.
				if ( this.ToolbarsManagerInControl.StyleResolved == ToolbarStyle.OfficeXP &&
					null != this.OwningToolbarInternal && ! this.OwningToolbarInternal.IsMainMenuBarInternal )
					return UltraToolbarsManager.LightenColor( this.ToolbarsManagerInControl.DefaultBackColor );

				if ( null != this.ToolbarsManagerInControl.MSColors &&
					null != this.OwningToolbarInternal && ! this.OwningToolbarInternal.IsMainMenuBarInternal )
					return Color.Transparent;

				return this.ToolbarsManagerInControl.DefaultBackColor;
			}
		}

		internal protected virtual string DefaultCaption
		{
			get
			{
				return string.Empty;
			}
		}

		internal protected virtual Color DefaultForeColor
		{
			get
			{
				return this.ToolbarsManagerInControl.DefaultForeColor;
			}
		}

		internal protected virtual Image DefaultImage
		{
			get
			{
				// The default image is the manager's default button bitmap, taken from
				// ToolbarsManager rather than the manager in control.
				return this.ToolbarsManager.GetDefaultButtonBitmap( );
			}
		}

		internal protected virtual bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				return true;
			}
		}

		internal protected virtual bool DefaultInstanceDisplaysImageOnNavigationMenu
		{
			get
			{
				// Popup tools hide their image on a navigation menu by default, and all other
				// tools show it.
				return ! ( this is PopupToolBase );
			}
		}

		internal protected virtual bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return true;
			}
		}

		internal protected virtual bool DefaultInstanceDisplaysTextOnMenus
		{
			get
			{
				return true;
			}
		}

		internal protected virtual bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}

		internal protected virtual bool DefaultIsFirstInGroup
		{
			get
			{
				return false;
			}
		}

		internal protected virtual MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.Replace;
			}
		}

		internal protected virtual RibbonToolSize DefaultMinimumSizeOnRibbon
		{
			get
			{
				return RibbonToolSize.ImageOnly;
			}
		}

		internal protected virtual RibbonToolSize DefaultPreferredSizeOnRibbon
		{
			get
			{
				// A tool in a button group defaults to ImageOnly on the ribbon; this feeds
				// PreferredSizeOnRibbonResolved when nothing more specific is set.
				if ( this.HasInstanceProps && this.instanceProps.ShouldSerializeButtonGroup( ) )
					return RibbonToolSize.ImageOnly;

				return RibbonToolSize.Normal;
			}
		}

		internal protected virtual bool DefaultShowInCustomizer
		{
			get
			{
				return true;
			}
		}

		internal protected virtual HAlign DefaultTextHAlign
		{
			get
			{
				return HAlign.Center;
			}
		}

		internal virtual string DefaultToolTipText
		{
			get
			{
				// By default the tooltip text is the caption formatted as a tooltip.
				return this.CaptionAsToolTip;
			}
		}

		#endregion Defaults

		#region Editing

		internal protected virtual EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}

		internal protected virtual Type EditType
		{
			get
			{
				// The base tool edits string values; EditValue is simply stored in a field.
				return typeof( string );
			}
		}

		internal protected virtual object EditValue
		{
			get
			{
				return this.editValue;
			}
			set
			{
				this.editValue = value;
			}
		}

		#endregion Editing
    }

	#endregion ToolBase
}
