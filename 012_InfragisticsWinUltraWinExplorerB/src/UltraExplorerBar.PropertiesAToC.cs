using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Printing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;

using Infragistics.Win.UltraWinScrollBar;

using Infragistics.Win.Touch;
using Infragistics.Win.Notifications;



namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient, IGestureConsumer, INotificationBadgeSettingsOwner
	{
		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a subobject has been modified.
		/// </summary>
		/// <param name="propChangeInfo">SubObject change information</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// return if component is being disposed.
			if ( this.Disposing || this.IsDisposed )
				return;

            // Everything below assumes a created control. Before creation no notification is
            // raised and only the visible groups and their positions are marked dirty, so the
            // first layout recalculates both no matter which sub-object changed.
            if (this.Created)
            {
                // Group metrics are not dirtied when group settings are changed.
                // This affects group header heights. Groups which calculated
                // the height before the GroupSettings object modification will
                // retain the old value.
                //
                if ( propChangeInfo.Source == this.groupSettings )
                    this.Groups.DirtyCachedHeaderHeights( );

                // We should be calling DirtyChildElements after the prop change is notified.
                //
                if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
                {
                    // The notification is raised before DirtyChildElements, so listeners see the
                    // change before the child elements are rebuilt.
                    this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );

                    // Group positions need to be dirtied if the appearance has changed the
                    // image or the font
                    //
                    if ( null != propChangeInfo.FindPropId( AppearancePropIds.Image ) 
                        || null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) )
                        this.VisibleGroupsManager.GroupPositionsDirty = true;

					this.AllContainerControlsNeedRefresh = true;
					this.DirtyChildElements();
                }
                else if( propChangeInfo.Source == this.groupSettings )
                {
                    this.NotifyPropChange(PropertyIds.GroupSettings, propChangeInfo);

                    // when the style changes we need to update the metrics for the items
                    if (null != propChangeInfo.FindPropId(PropertyIds.Style))
                    {
                        // A group Style change alters item metrics. The cached metrics and each
                        // group's item scroll offset are reset so that no group keeps a scroll
                        // position measured under the old style.
                        this.Metrics.Item.ResetCachedMetrics();

						this.ResetAllGroupItemScrollPositions( );
                    }

                    // dirty the visible group info
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                    // group header visibility prop has changed, need to update list of activatable groups
                    if (null != propChangeInfo.FindPropId(PropertyIds.HeaderVisible) )
                    {
                        this.VisibleGroupsManager.ActivateableGroupsDirty = true;
                    }

                    // ok, this was a poorly named property. it really controls what happens
                    // when items are added/removed 
                    if ( null != propChangeInfo.FindPropId(PropertyIds.ItemSort) || 
						 null != propChangeInfo.FindPropId( PropertyIds.ItemSortComparer ) )
                    {
                        // Bumping these counters invalidates the cached visible item lists and the
                        // sort order. The next access then re-sorts under the new ItemSort or
                        // comparer.
                        this.VisibleItemsVersion++;
                        this.itemSortVersion++;
                    }
                    // Any GroupSettings change can move or resize items, so height and position
                    // versions are bumped without checking which property changed.
                    this.BumpItemHeightVersion();
                    this.BumpItemPositionsVersion();

					this.AllContainerControlsNeedRefresh = true;
					this.DirtyChildElements();

					// Use the shared method for firing the accessibility events.
					//
					this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
				}
				else if( propChangeInfo.Source == this.itemSettings )
				{
                    // ItemSettings.Appearance is a valid sub object, evaluate it for prop changes.
                    // 
                    this.NotifyPropChange( PropertyIds.ItemSettings, propChangeInfo );

                    // some prop changes mean that this instance must be dirtied
                    if ( null != propChangeInfo.FindPropId( AppearancePropIds.Image ) 
                        || null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) 
                        || null != propChangeInfo.FindPropId(PropertyIds.Style) 
                        || null != propChangeInfo.FindPropId(PropertyIds.Indent) 
                        || null != propChangeInfo.FindPropId(PropertyIds.Height) 
                        || null != propChangeInfo.FindPropId(PropertyIds.MaxLines) )
                    {
                        // These item properties change row height or content size. Group layout
                        // and the item height and position caches must all be recomputed.
                        this.VisibleGroupsManager.GroupPositionsDirty = true;
                        this.BumpItemHeightVersion();
                        this.BumpItemPositionsVersion();
                    }

					this.DirtyChildElements();

					// The item settings can affect the ShowPlusMinus member.
					//
					this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
				}
                else if ( this.notificationBadgeSettings != null && propChangeInfo.Source == this.notificationBadgeSettings )
                {
                	this.NotifyPropChange( PropertyIds.NotificationBadgeSettings, propChangeInfo );
                }
                else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
                {
					this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
				}
				else if( propChangeInfo.Source == this.appearances )
				{
					this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
				}
				else if( propChangeInfo.Source == this.groups )
				{
					// when only an image has changed, just the affected element needs to be refreshed
					PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

					// An image change inside a group or item only needs its own element repainted.
					// Returning here skips the visible group, scrollbar and position invalidation
					// below, and also skips the Groups prop change notification and the
					// accessibility event.
					if ( null != trigger && trigger.PropId is AppearancePropIds 
						&& (AppearancePropIds)trigger.PropId == AppearancePropIds.Image )
					{
						// When the change came from a group and not an item, no item is found. The
						// whole control element is then dirtied instead of a single item element.
						UltraExplorerBarItem item = propChangeInfo.FindSource( typeof( UltraExplorerBarItem ) ) as UltraExplorerBarItem;

						UIElement element;
						if ( null == item )
							element = this.UIElement;
						else
							element = item.UIElement;

						if ( null != element )
							element.DirtyChildElements( true );

						return;
					}

					// Toggling Checked does not change which groups are visible or can be
					// activated. So a checked change leaves those cached lists intact, while every
					// other group change rebuilds them.
					if ( null == propChangeInfo.FindPropId( PropertyIds.Checked ) )
					{
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
						this.VisibleGroupsManager.ActivateableGroupsDirty = true;
					}

					// These properties change the size of the item area or of its rows. That
					// alters the scroll range, so the scrollbar metrics are reset together with
					// the positions and heights.
					if ( null != propChangeInfo.FindPropId( PropertyIds.Style )
						|| null != propChangeInfo.FindPropId( PropertyIds.ItemAreaOuterMargins )
						|| null != propChangeInfo.FindPropId( PropertyIds.ItemAreaInnerMargins )
						|| null != propChangeInfo.FindPropId( PropertyIds.BorderStyleItemArea )
						|| null != propChangeInfo.FindPropId( PropertyIds.MaxLines )
						|| null != propChangeInfo.FindPropId( PropertyIds.ContainerHeight ) )
					{
						this.ResetScrollbarMetrics();
						this.VisibleGroupsManager.GroupPositionsDirty = true;
						this.BumpItemHeightVersion();
						this.BumpItemPositionsVersion();
					}

					this.DirtyChildElements();

					// container height changes at design time are not passed on
					bool skipNotification = this.DesignMode && null != propChangeInfo.FindPropId( PropertyIds.ContainerHeight );

					// At design time a ContainerHeight change is not passed on through
					// NotifyPropChange. The element and layout invalidation above still happen.
					if ( !skipNotification )
						this.NotifyPropChange( PropertyIds.Groups, propChangeInfo );

					this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
				}
				else if( propChangeInfo.Source == this.margins )
				{
					this.NotifyPropChange( PropertyIds.Margins, propChangeInfo );

					// If any of the margins change, besides invalidating the control itself - 
					// we should dirty the visible groups and their positions as well.
                    marginsResolvedDirty = true;
                    // Margins feed the resolved margin cache and the group layout. Both are
                    // flagged here, and the elements are dirtied so their stored rects are thrown
                    // away.
                    this.VisibleGroupsManager.GroupPositionsDirty     = true;
                    this.VisibleGroupsManager.VisibleGroupsDirty      = true;

					// i need to dirty the element to flush away the
					// element rects
					this.DirtyChildElements();
				}
                else if (propChangeInfo.Source == this.scrollBarLook)
                {
                    // The scrollbar look can change the scrollbar width, which leaves less room
                    // for groups. So the visible group set is recalculated.
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;
                    this.NotifyPropChange(PropertyIds.ScrollBarLook, propChangeInfo);
                }
                else if (this.HasNavigationOverflowButtonAreaAppearance && propChangeInfo.Source == this.navigationOverflowButtonAreaAppearanceHolder.RootAppearance)
                {
                    this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAreaAppearance, propChangeInfo);
                }
                else if (this.HasNavigationSplitterAppearance && propChangeInfo.Source == this.navigationSplitterAppearanceHolder.RootAppearance)
                {
                    this.NotifyPropChange(PropertyIds.NavigationSplitterAppearance, propChangeInfo);
                }
            }
            else
            {
                //if the control is not created yet...
                this.VisibleGroupsManager.GroupPositionsDirty = true;
                // The argument false differs from the created-control path. Child elements are
                // dirtied without a full recursive invalidation.
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.DirtyChildElements(false);
            }
		}
		#endregion OnSubObjectPropChanged

		#region SubObjectPropChangeHandler
		/// <summary>
		/// Returns the SubObjectPropChangeEventHandler object.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is created lazily and then reused. The same instance must be passed
				// to both += and -=, otherwise unhooking a sub-object would silently fail.
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				}

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion SubObjectPropChangeHandler

		#region AcceptsFocus

		/// <summary>
		/// Specifies whether an item may be selected via the keyboard.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_AcceptsFocus")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set 
			{ 
				if ( value != this.acceptsFocus )
				{
					this.acceptsFocus = value;

					// Need to call VerifySelectableControlStyleSetting although that is very
					// temporary because this logic needs revisiting since on Options.SelectableControlStyle
					// is necessarily meant to be the conceptual mechanism for this, rather than AcceptsFocus.
					//
					this.VerifySelectableControlStyleSetting( );

					this.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.AcceptsFocus ); 
				}
			}
		}

		/// <summary>
		/// Returns whether the AccepsFocus property is dirty.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAcceptsFocus() 
		{ 
			return DefaultableBoolean.Default != this.acceptsFocus; 
		}

		/// <summary>
		/// Resets AcceptsFocus property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAcceptsFocus()
		{
			this.AcceptsFocus = DefaultableBoolean.Default;
		}


		/// <summary>
		/// Returns whether items may be selected via the keyboard.
		/// </summary>
		[Browsable( false )]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AcceptsFocusResolved 
		{
			get 
			{ 
				switch ( this.AcceptsFocus )
				{
					case DefaultableBoolean.Default:
						
						// When left at Default, keyboard selection is on only for explorer-bar and
						// Visual Studio 2005 toolbox styles. Every other style stays off.
						return this.IsExplorerBarStyle || this.IsVisualStudio2005ToolboxStyle; 

					case DefaultableBoolean.True:
						
						return true;
				
					case DefaultableBoolean.False:
						
						return false;
				
					default:
						
						return false;
				}	
			}
		}

		#endregion // AcceptsFocus

		#region ActiveGroup

		/// <summary>
		/// Returns/sets the currently active group.
		/// </summary>
		[Browsable( false )]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarGroup ActiveGroup
		{
			get	{ return this.activeGroup; }
			set	
			{ 
				if ( value != activeGroup )
				{
					// A group can become active only if it belongs to this control and can be
					// activated. Null is allowed and clears the active group.
					if ( value != null && value.ExplorerBar != this )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_25") );

					if ( value != null && false == value.IsActivateable )	
						throw new ArgumentException( SR.GetString("LE_V2_Exception_26") );

					CancelableGroupEventArgs e = new CancelableGroupEventArgs( value, false );

					// Handlers may cancel the change. In that case nothing changes, not even the
					// edit state.
					FireEvent(UltraExplorerBarEventIds.ActiveGroupChanging, e);	

					if ( false == e.Cancel )
					{
						// The dontProcessOnLeaveEditor flag is being used to force the 
						// ExitEditMode methods to do nothing. The flag is set while the active 
						// group and item are being changed and then set back to False afterwards.
						this.dontProcessOnLeaveEditor = true;

						try
						{
							// check to see if the old group was editable and is in edit mode
							// if it is, turn it off
							UltraExplorerBarGroup oldActiveGroup = this.activeGroup;

							UltraExplorerBarItem oldActiveItem = this.activeItem;

							this.activeGroup = value;
							// The active group and the active item exclude each other. Activating
							// a group always clears the active item.
							this.activeItem = null;

							// Reset isQuickCustomizeButtonActive flag.
							//
							this.isQuickCustomizeButtonActive = false;

							// Also need to check if previously active group has HeaderAppearanceActive and if so
							// then we need to dirty the cached header height for it and re-calculate it so
							// scroll bar can be displayed correctly.
							//
							bool dirtiedVisibleGroups = false;
							// When the active header appearance resizes the header, both the new
							// and the old active group have stale cached heights. The visible
							// groups are then rebuilt at once so the scrollbar range stays
							// correct.
							if ( null != this.activeGroup && this.activeGroup.DoesHeaderHeightChangeWithState( GroupHeaderState.Active ) )
							{
								this.activeGroup.DirtyCachedHeaderHeight( );
								dirtiedVisibleGroups = true;
							}

							if ( null != oldActiveGroup && oldActiveGroup.DoesHeaderHeightChangeWithState( GroupHeaderState.Active ) )
							{
								oldActiveGroup.DirtyCachedHeaderHeight( );
								dirtiedVisibleGroups = true;
							}

							if ( dirtiedVisibleGroups )
							{
								// The visible groups are only re-calculated when the previous or current
								// active group is set; dirtying the cached visible groups collections in
								// other cases would make the call to ExitEditMode get skipped.
								//
								if ( null != this.activeGroup || null != oldActiveGroup )
								{
									this.VisibleGroupsManager.VisibleGroupsDirty = true;
									this.VisibleGroupsManager.VerifyVisibleGroups( );
								}
							}

							this.DirtyChildElements();

							this.NotifyPropChange( PropertyIds.ActiveGroup );

							this.FireEvent(UltraExplorerBarEventIds.ActiveGroupChanged, new GroupEventArgs(value));	

							// Use the oldActiveGroup and oldActiveItem instead of checking this.activeGroup
							// and this.activeItem. This is necessary because the code can change the 
							// current item or group inside the above FireEvent call which will cause
							// the edit to not exit on this.activeItem or this.activeGroup that's been 
							// leaked out.
							//
							if ( null != oldActiveItem && oldActiveItem.IsInEditMode )
							{
								this.ExitEditMode( oldActiveItem );
							}
							else if ( null != oldActiveGroup && oldActiveGroup.IsInEditMode ) 
							{
								this.ExitEditMode( oldActiveGroup );
							}

							// This reads the property rather than the old value, because a Changed
							// handler may have changed or cleared the active group.
							if (this.ActiveGroup != null)
								this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, this.GetAccessibleIndex(this.ActiveGroup));
						}
						finally
						{
							this.dontProcessOnLeaveEditor = false;
						}
					}
				}
			}
		}

		#endregion // ActiveGroup

		#region ActiveItem

		/// <summary>
		/// Returns/sets the currently active item.
		/// </summary>
		[Browsable( false )]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarItem	ActiveItem 
		{
			get
			{
				// An item that was removed from the control loses its ExplorerBar. The stale
				// reference is dropped here, so the getter never returns an item that has been
				// removed.
				if ( null != this.activeItem && null == this.activeItem.ExplorerBar )
					this.activeItem = null;
				
				return this.activeItem;
			}

			set	
			{ 
				if ( value != this.activeItem )
				{
					if ( value != null && value.ExplorerBar != this )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_27") );

					// Prevent setting the active item if its group is collapsed and we
					// are in a style that only displays one group at a time.
					if ( this.IsExplorerBarStyle && value != null && value.Group != null && !value.Group.Expanded )
						throw new ArgumentException( SR.GetString("LER_Exception_CannotActivateItemInCollapsedGroup") );

					if ( value != null && false == value.IsActivateable )	
						throw new ArgumentException( SR.GetString("LE_V2_Exception_28") );
					
					CancelableItemEventArgs e = new CancelableItemEventArgs( value, false );

					FireEvent(UltraExplorerBarEventIds.ActiveItemChanging, e);	

					if ( false == e.Cancel )
					{
						// The dontProcessOnLeaveEditor flag is being used to force the 
						// ExitEditMode methods to do nothing. The flag is set while the active 
						// group and item are being changed and then set back to False afterwards.
						this.dontProcessOnLeaveEditor = true;

						try
						{
							// check to see if the old item was editable and is in edit mode
							// if it is, turn it off
							UltraExplorerBarItem oldActiveItem	= this.activeItem;
							UltraExplorerBarGroup oldActiveGroup = this.activeGroup;

							this.activeItem = value;
							// Activating an item clears the active group, the mirror image of the
							// ActiveGroup setter. Unlike that setter, no header heights are
							// dirtied here.
							this.activeGroup = null;


							// Reset isQuickCustomizeButtonActive flag.
							//
							this.isQuickCustomizeButtonActive = false;

							this.DirtyChildElements();

							this.NotifyPropChange( PropertyIds.ActiveItem );

							this.FireEvent(UltraExplorerBarEventIds.ActiveItemChanged, new ItemEventArgs(value));	

							// Use the oldActiveGroup and oldActiveItem instead of checking this.activeGroup
							// and this.activeItem. This is necessary because the code can change the 
							// current item or group inside the above FireEvent call which will cause
							// the edit to not exit on this.activeItem or this.activeGroup that's been 
							// leaked out.
							//
							if ( null != oldActiveItem && oldActiveItem.IsInEditMode )
							{
								this.ExitEditMode( oldActiveItem );
							}
							else if ( null != oldActiveGroup && oldActiveGroup.IsInEditMode ) 
							{
								this.ExitEditMode( oldActiveGroup );
							}

							// This reads the property getter, so an item that was removed during
							// the Changed event is treated as null and no focus event is raised
							// for it.
							if (this.ActiveItem != null)
								this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, this.GetAccessibleIndex(this.ActiveItem));
						}
						finally
						{

							this.dontProcessOnLeaveEditor = false;
						}
					}
				}
			}
		}

		#endregion // ActiveItem

		#region AnimationEnabled

		/// <summary>
		/// The AnimationEnabled property disables the expand/collapse animations used when switching the active group.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBar_P_AnimationEnabled") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool AnimationEnabled
		{
			get { return this.animationEnabled; }
			set 
			{ 
				if ( value != this.animationEnabled )
				{
					this.animationEnabled = value; 
					
					this.NotifyPropChange( PropertyIds.AnimationEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if the AnimationEnabled property has changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAnimationEnabled()
		{
			// The default is true, so the value is serialized only when animation has been turned
			// off.
			return false == this.animationEnabled;
		}

		/// <summary>
		/// Resets the AnimationEnabled property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAnimationEnabled()
		{
			this.AnimationEnabled = true;
		}

		/// <summary>
		/// Returns true if animation is enabled.
		/// </summary>
		internal bool AnimationEnabledResolved
		{
			get
			{
				if ( false == this.AnimationEnabled )
					return false;

				// Even when enabled, animation applies only to the explorer-bar, toolbox and
				// list-bar styles. All other styles resolve to false.
				return this.IsExplorerBarStyle || 
					this.IsToolboxStyle ||
					this.IsListbarStyle;
			}
		}

		#endregion // AnimationEnabled

		#region AnimationSpeed

		/// <summary>
		/// The AnimationSpeed property affects the speed of the animation used when expanding/collapsing an UltraExplorerBar group.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBar_P_AnimationSpeed") ]
		[ LocalizedCategory("LC_Behavior") ]
		public AnimationSpeed AnimationSpeed
		{
			get { return this.animationSpeed; }
			set 
			{ 
				if ( value != this.animationSpeed )
				{
					// Casting an arbitrary int to the enum would otherwise be accepted. Values
					// that are not defined are rejected.
					if ( !Enum.IsDefined(typeof(AnimationSpeed), value) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_29")  );

					this.animationSpeed = value; 
					
					this.NotifyPropChange( PropertyIds.AnimationSpeed );
				}
			}
		}

		/// <summary>
		/// Returns true if the AnimationSpeed property has changed.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeAnimationSpeed()
		{
			return this.animationSpeed != Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium;
		}

		/// <summary>
		/// Resets the AnimationSpeed property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAnimationSpeed()
		{
            // avoid ambiguous reference
			this.AnimationSpeed = Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium;
		}


		#endregion // AnimationSpeed

		#region Appearance

		/// <summary>
		/// Returns/sets a non-shared appearance that defines the formatting for the area inside of the borders of the 
		/// control's edge and any object within the control's capable of inheriting appearance properties.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read and subscribed to sub-object changes, so
				// reading Appearance allocates one. HasAppearance does not allocate.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();

					// subscrive to appearance object's notifications
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on each access so that named appearances resolve
				// against the current Appearances collection, even after that collection has been
				// replaced.
				this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The value is always assigned when no appearance exists yet, even if it matches
				// the current one. This ensures the holder is created and set up.
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();

						// subscrive to appearance object's notifications
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns whether this object has an Appearance
		/// </summary>
		/// <value>The value indicates whether an appearance object has been allocated for this instance. If no appearance has been allocated then this property returns false.</value>
		[Browsable( false )]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get{ return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized; false otherwise.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region Appearances

		/// <summary>
		/// Returns a collection of named appearance objects that can be shared between objects. 
		/// </summary>
		/// <remarks>
		/// If an object supports an Appearance property and the Appearances collection contains a named appearance matching
		/// the value of the Appearance property then that appearance is used by the object when it needs to resolve the value
		/// of a resolvable property.
		/// <br />
		/// New appearance objects may be added to the collection through the Add method or through the
		/// new appearance indicator provided in the default user interface. After the item is added in the collection it
		/// can be resized in the user interface.
		/// </remarks>
		/// <value>An <see cref="AppearancesCollection">AppearancesCollection</see> object containing a named appearance objects that can be shared between objects.</value>
		[LocalizedDescription("LD_UltraExplorerBar_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
				{
					// The collection is created lazily and hooked, so changes to shared
					// appearances reach OnSubObjectPropChanged.
					this.appearances = new AppearancesCollection((IImageListProvider)this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
			set
			{
				// The handler is moved from the old collection to the new one, so only the current
				// collection raises notifications into this control.
				if ( value != this.appearances )
				{
					// unhook prop change notifications
					//
					if ( null != this.appearances )
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.appearances = value;

					// hook prop change notifications
					//
					if ( null != this.appearances )
						this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}


		/// <summary>
		/// Returns true if property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized; false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances &&
				 this.appearances.Count > 0 )
			{
                return true;
			}
			
			return false;
		}

		/// <summary>
		/// Resets the property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if ( this.appearances != null )
			{
                // Appearances raise the PropChange so the label will be resync'd elsewhere
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // After a reset, the next call to the Appearances getter creates a fresh, empty,
                // hooked collection.
                this.appearances = null;
			}
		}

		#endregion // Appearances

		#region AutoScrollStyle

		/// <summary>
		/// Returns/sets the AutoScrollStyle for the <b>UltraExplorerBar</b>
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_AutoScrollStyle")]
		[LocalizedCategory("LC_Behavior")]
		public AutoScrollStyle AutoScrollStyle
		{
			get 
			{ 
				return this.autoScrollStyle; 
			}
			set 
			{ 
				if ( this.AutoScrollStyle != value )
				{
					this.autoScrollStyle = value;
					
					this.NotifyPropChange( PropertyIds.AutoScrollStyle );
				}
			}
		}

		/// <summary>
		/// Returns the ScrollStyle based on the value of the AutoScrollStyle property and the view style. 
		/// Will return None if this is not in scrollable mode.
		/// </summary>
		internal AutoScrollStyle AutoScrollStyleResolved
		{
			get
			{
				// Any value other than None is treated as BringActiveControlIntoView, and only
				// when the current style supports scrollable groups. Otherwise None is returned.
				if ( this.AutoScrollStyle == Infragistics.Win.UltraWinExplorerBar.AutoScrollStyle.None )
					return Infragistics.Win.UltraWinExplorerBar.AutoScrollStyle.None;

				// Only honor this property for scrollable styles.
				//
				return this.CurrentStyleSupportsScrollableGroups ?	
					Infragistics.Win.UltraWinExplorerBar.AutoScrollStyle.BringActiveControlIntoView : 
					Infragistics.Win.UltraWinExplorerBar.AutoScrollStyle.None;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized.
		/// </summary>
		/// <returns>True if property should be serialized; false otherwise.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAutoScrollStyle()
		{
			return this.AutoScrollStyle != AutoScrollStyle.None;
		}
		

		/// <summary>
		/// Resets the AutoScrollStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoScrollStyle()
		{
			// This assigns the field directly, so unlike the other Reset methods it raises no prop
			// change notification.
			this.autoScrollStyle = AutoScrollStyle.None;
		}

		#endregion // AutoScrollStyle

		#region BackColor
		/// <summary>
		/// Returns/sets the BackColor
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		#endregion // BackColor

		#region BackgroundImage
		/// <summary>
		/// Returns/sets the BackgroundImage
		/// </summary>
		[ Browsable( false )]
		[ EditorBrowsable( EditorBrowsableState.Never )]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		#endregion // BackgroundImage

		#region BorderStyle

		/// <summary>
		/// Returns/sets an enumerated value specifying the border appearance around the edge of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set 
			{ 
				if (value != this.borderStyle )
				{
					// Undefined enum values are rejected before the value is stored. Because a
					// border changes the client area, the scrollbar metrics are then reset.
					if ( !Enum.IsDefined(typeof(UIElementBorderStyle), value ) )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_30")  );

					this.borderStyle = value; 

					// We should dirty the metrics when this changes
					this.ResetScrollbarMetrics();
				
					this.DirtyChildElements();
						  
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}


		/// <summary>
		/// Returns true if the BorderStyle property has changed.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns the resolved BorderStyle.
		/// </summary>
		[Browsable( false )]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
				// The border style is resolved in this order: the app-style role if styles come
				// first, then the control's own value, then the app-style role if styles come
				// last, then a default based on the view style. Inset is the final fallback.
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

                if ( order.UseStyleBefore )
                {
                    UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.ControlArea );
                    UIElementBorderStyle borderStyle = role.BorderStyle;

                    if ( borderStyle != UIElementBorderStyle.Default )
                        return borderStyle;
                }

                if ( order.UseControlInfo )
                {
                    if ( this.BorderStyle != UIElementBorderStyle.Default )
                        return this.BorderStyle;
                }

                if ( order.UseStyleAfter )
                {
                    UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.ControlArea );
                    UIElementBorderStyle borderStyle = role.BorderStyle;

                    if ( borderStyle != UIElementBorderStyle.Default )
                        return borderStyle;
                }

                if (this.IsViewStyleExplorerBar)
                    return UIElementBorderStyle.None;

                if (this.IsViewStyleXP)
                    return UIElementBorderStyle.Solid;

                if (this.IsViewStyleOffice2003)
                    return UIElementBorderStyle.Solid;

                if (this.IsViewStyleOffice2007)
                    return UIElementBorderStyle.Solid;


                return UIElementBorderStyle.Inset;
			}
		}

		#endregion //BorderStyle

		#region CheckedItem

		/// <summary>
		/// Gets or sets the item which is in checked state. This is the item with its
		/// Checked property set to true.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarItem CheckedItem
		{
			get
			{
				UltraExplorerBarItem item = null;

				// Checking is exclusive either within a group or within the control. The group
				// searched is the active group, or the group of the active item.
				if ( this.StateButtonCheckStyleResolved == Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinGroup )
				{
					if ( null != this.ActiveGroup )
					{
						item = this.ActiveGroup.CheckedItem;
					}
					else if ( null != this.ActiveItem )
					{
						// This assumes the active item has a group. An item whose Group is null
						// would throw an exception here.
						item = this.ActiveItem.Group.CheckedItem;
					}
				}
				else if ( this.StateButtonCheckStyleResolved == Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinControl )
				{
					// In control-wide exclusive mode, the first group in collection order that has
					// a checked item supplies the result.
					foreach( UltraExplorerBarGroup group in this.Groups )
					{
						if ( null != group.CheckedItem )
						{
							item = group.CheckedItem;
							break;
						}
					}
				}

				// The goal of this property is to return the item that is in the Checked state. 
				// Make sure it is still a StateButton before returning it since we cannot force 
				// its Checked state to be turned off.
				if ( item != null && item.SettingsResolved.Style == ItemStyle.StateButton )
					return item;

				return null;
			}
			set
			{
				// Assigning null does nothing. Unchecking has to be done through the item's own
				// Checked property.
				if ( null != value )
					value.Checked = true;
			}
		}

		#endregion

		#region ColumnCount

		/// <summary>
		/// Returns/sets the number of columns to display. If 1 (default), there will be no special renderer step. Number of columns does not include drop point spots at left, middle, or right.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ColumnCount")]
		[LocalizedCategory("LC_Appearance")]
		public int ColumnCount
		{
			get { return this.columnCount; }
			set 
			{ 
				if ( value != this.columnCount )
				{
					// Use localized strings.
					//
					if ( value < 1 || value > 10)
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_31") );
					
					this.columnCount = value;
						
					this.VisibleGroupsManager.GroupPositionsDirty		= true;

					// Columns affect layout only in explorer-bar style, so other styles just mark
					// the group positions dirty.
					if ( this.IsExplorerBarStyle )
						this.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.ColumnCount );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnCount property has changed.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeColumnCount()
		{
			return this.columnCount != 1;
		}

		/// <summary>
		/// Resets the ColumnCount property to its default value (1) .
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnCount()
		{
			this.ColumnCount = 1;
		}

		#endregion // ColumnCount

		#region ColumnSpacing

		/// <summary>
		/// Returns/sets the amount of space between columns.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ColumnSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public int ColumnSpacing
		{
			get { return this.columnSpacing; }
			set 
			{ 
				if ( value != this.columnSpacing )
				{
					// Use localized strings.
					//
					if ( value < 0 || value > 100)
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_32") );
							
					this.columnSpacing = value;
						
					this.VisibleGroupsManager.GroupPositionsDirty		= true;

					if ( this.IsExplorerBarStyle )
						this.DirtyChildElements();
				    
					this.NotifyPropChange( PropertyIds.ColumnSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the ColumnSpacing property has changed.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeColumnSpacing()
		{
			return this.columnSpacing != 5;
		}

		/// <summary>
		/// Resets the ColumnSpacing property to its default value (5).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = 5;
		}

		#endregion // ColumnSpacing
	}
}
