using System;
using System.ComponentModel;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Touch;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A control that provides explorer bar style navigation.
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, 
														  Infragistics.Shared.IUltraLicensedComponent,
														  IImageListProvider,
														  ISupportInitialize,
														  Infragistics.Shared.Serialization.ICodeDomSerializableEX,
														  ISelectionManager,
														  IItemContainer,
														  IPersistComponentSettings,
														  IValidatorClient,
														  IGestureConsumer,
														  Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region NavigationOverflowButtonAreaAppearance

		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNavigationOverflowButtonAreaAppearance()
		{
			// Persisted only when a holder exists and it reports settings worth writing.
			return this.HasNavigationOverflowButtonAreaAppearance && this.navigationOverflowButtonAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NavigationOverflowButtonAreaAppearance property to to its default value by removing it from the collection.
		/// </summary>
		[
			EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetNavigationOverflowButtonAreaAppearance()
		{
			// Reset does nothing, and sends no notification, when no appearance was ever set.
			if (this.HasNavigationOverflowButtonAreaAppearance)
			{
                this.navigationOverflowButtonAreaAppearanceHolder.Reset();

				// trigger the property change notification
				//
                this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAreaAppearance);

			}
		}

		/// <summary>
		/// Returns the NavigationOverflowButtonAreaUIElement for the ultraExplorerBar. If there is no overflow button area, null is returned.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UIElement intended for internal use only.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaUIElement")]
		public NavigationOverflowButtonAreaUIElement NavigationOverflowButtonAreaUIElement
		{
			get
			{
				// Walks control, then group area, then navigation area, then overflow area. Null
				// at any level means the element is not currently shown.
				GroupAreaUIElement area = this.ControlUIElement.GetDescendant( typeof(GroupAreaUIElement) ) as GroupAreaUIElement;

				if ( area != null )
				{
					NavigationAreaUIElement buttonElement = area.GetDescendant( typeof(NavigationAreaUIElement) ) as NavigationAreaUIElement;

					// if we found a button element then try to get our child button
					//
					if ( buttonElement != null )
						return buttonElement.GetDescendant( typeof(NavigationOverflowButtonAreaUIElement) ) as NavigationOverflowButtonAreaUIElement;
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the NavigationOverflowQuickCustomizeButtonUIElement for the ultraExplorerBar. If it's not shown or customize on top button area, null is returned.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The UIElement intended for internal use only.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden ) ]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowQuickCustomizeButtonUIElement")]
		public NavigationOverflowQuickCustomizeButtonUIElement NavigationOverflowQuickCustomizeButtonUIElement
		{
			get
			{
				NavigationOverflowButtonAreaUIElement buttonArea = this.NavigationOverflowButtonAreaUIElement;

				if ( buttonArea != null )
					return buttonArea.GetDescendant( typeof(NavigationOverflowQuickCustomizeButtonUIElement) ) as NavigationOverflowQuickCustomizeButtonUIElement;

				return null;
			}
		}

		#endregion NavigationOverflowButtonAreaAppearance

		#region NavigationSplitterAppearance

		/// <summary>
		/// Determines the <see cref="AppearanceBase"/> that will be used to display the navigation area splitter. 
		/// </summary>
		/// <remarks>
		/// <p class="body">To change a specific setting for an element add an AppearanceSettingsEntry to the AppearanceSettingsCollection of this object's Appearances property. The entry will contain the specific settings that you want to change. Note, if the ResolutionOrder property of the control is set to use the StyleAfter settings will override individual control settings.</p>
		/// </remarks>
		/// <seealso cref="ExplorerBarAppearanceSettingsCollection"/>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationSplitterAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationSplitterAppearance
		{
			get
			{
				if (null == this.navigationSplitterAppearanceHolder)
				{
					this.navigationSplitterAppearanceHolder = new AppearanceHolder();
					this.navigationSplitterAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The collection is reassigned on every read, so the holder always resolves
				// against the control's current Appearances collection.
				this.navigationSplitterAppearanceHolder.Collection = this.Appearances;

				return this.navigationSplitterAppearanceHolder.Appearance;
			}

			set
			{
				// The value is assigned when no holder exists, when the holder has no appearance,
				// or when a different object is given. The notification fires only in those cases.
				if (null == this.navigationSplitterAppearanceHolder || !this.navigationSplitterAppearanceHolder.HasAppearance || value != this.navigationSplitterAppearanceHolder.Appearance)
				{
					if (null == this.navigationSplitterAppearanceHolder)
					{
						this.navigationSplitterAppearanceHolder = new AppearanceHolder();
						this.navigationSplitterAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.navigationSplitterAppearanceHolder.Collection = this.Appearances;
					this.navigationSplitterAppearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.NavigationSplitterAppearance);

				}
			}
		}

		/// <summary>
		/// Returns true if the NavigationSplitterAppearance property has been set to a non-default object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasNavigationSplitterAppearance
		{
			get
			{
				return null != this.navigationSplitterAppearanceHolder && this.navigationSplitterAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNavigationSplitterAppearance()
		{
			return this.HasNavigationSplitterAppearance && this.navigationSplitterAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to to its default value by removing it from the collection.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetNavigationSplitterAppearance()
		{
			if (this.HasNavigationSplitterAppearance)
			{
                this.navigationSplitterAppearanceHolder.Reset();

				// trigger the property change notification
				//
				this.NotifyPropChange(PropertyIds.NavigationSplitterAppearance);

			}
		}

		#endregion NavigationSplitterAppearance

		#region SaveSettingsFormat

		/// <summary>
		/// Returns or sets the format of the settings file created when using Save on the UltraExplorerBar.
		/// </summary>
		[DefaultValue( SaveSettingsFormat.Binary )]
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraExplorerBar_P_SaveSettingsFormat")]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get { return this.saveSettingsFormat; }
			set
			{
				this.saveSettingsFormat = value;
			}
		}

		#endregion SaveSettingsFormat

		#region Scrollbars

		/// <summary>
		/// Returns or sets a value which indicates when scrollbars are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_Scrollbars")]
		[LocalizedCategory("LC_Appearance")]
		public ScrollbarStyle Scrollbars
		{
			get { return this.scrollbars; }

			set
			{
				if (value != this.scrollbars)
				{
					// The value is range checked only when it differs from the current one, so an
					// invalid value never reaches the field.
					if (!Enum.IsDefined(typeof(ScrollbarStyle), value))
					{
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34")
						);
					}

					this.scrollbars = value;
					// The scrollbar setting changes the room left for groups, so their positions
					// must be recomputed.
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					// Only the explorer bar style clips items to the client area, so only that
					// style needs its child elements rebuilt.
					if (this.IsExplorerBarStyle)
					{
						// The items are restricted from painting outside the workable client area,
						// so the child elements (including the scroll bars) need to be dirtied.
						//
						this.DirtyChildElements( );
					}

					this.NotifyPropChange(PropertyIds.Scrollbars);
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeScrollbars()
		{
            // Automatic is the default, so only other values are written.
            return ScrollbarStyle.Automatic != this.scrollbars;
		}

		/// <summary>
		/// Resets the Scrollbars property to to its default value by removing it from the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollbars()
		{
            this.Scrollbars = ScrollbarStyle.Automatic;
		}
		#endregion Scrollbars

		#region ScrollBarLook

		/// <summary>
		/// Returns or sets an object whose properties can be used to configure the scroll bars used with the explorer bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ScrollBarLook property allows control over the appearance of the scroll bars when the Scrollbars property is set to Always or Automatic.
		/// </p>
		/// <seealso cref="UltraExplorerBar.Scrollbars"/>
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.ScrollBarLook"/>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraExplorerBar_P_ScrollBarLook")]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				// The look is recreated when it is missing or was disposed, and it is given to an
				// existing scrollbar so the two stay in step.
				if ( this.scrollBarLook == null || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook(
						this.Appearances );

					this.scrollBarLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					
					this.scrollBarLook.InitializeAppearances( this.Appearances );

					if ( this.scrollBar != null )
						this.scrollBar.ScrollBarLook = this.scrollBarLook;
				}

				return this.scrollBarLook;
			}

			set
			{
				// Assigning the same instance returns early, so no second handler is attached.
				if ( this.scrollBarLook == value )
					return;

				// The handler is detached from the old look before the swap, so an orphaned look
				// no longer raises change notifications on this control.
				if ( this.scrollBarLook != null )
					this.scrollBarLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				this.scrollBarLook = value;

				if ( this.scrollBar != null )
					this.scrollBar.ScrollBarLook = this.scrollBarLook;

				// A null value is allowed here, and the getter then builds a fresh look on its
				// next read.
				if ( this.scrollBarLook != null )
				{
					this.scrollBarLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}

                this.NotifyPropChange(PropertyIds.ScrollBarLook, null);
			}
		}

		/// <summary>Returns true if the object should be serialized</summary>
		/// <returns></returns>		
		protected bool ShouldSerializeScrollBarLook()
		{
            return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize();
		}


		/// <summary>Resets the ScrollBarLook property to its default value</summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollBarLook()
		{
			// Reset clears the existing look's settings in place rather than replacing it, and
			// sends no change notification.
			if ( null != this.scrollBarLook)
				this.scrollBarLook.Reset();
		}
			
		#endregion ScrollBarLook

		#region SelectedGroup

		///<summary>
		/// Returns or sets a value determining the group which is currently the group whose items are being displayed.
		///</summary>
		///<remarks>
		/// <p class="body">Ignored in explorer bar style. This property is just for convenience so that with 
		/// <see cref="UltraExplorerBar.Style"/> set to ListBar style the SelectedGroup can be<br>
		/// ultraExplorerBar.SelectedGroup = ultraExplorerBar.Groups[1];</br><p>
		///</remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarGroup SelectedGroup
		{
			get
			{
				// Explorer bar style has no selected group, so null is returned and the setter
				// throws.
				if ( this.IsExplorerBarStyle)
					return null;

				// With nothing selected yet and at least one group, the first group is chosen
				// lazily and stored. An empty Groups collection yields null.
				if (this.selectedGroup == null && this.Groups.Count > 0)
					this.selectedGroup = this.Groups[0];
				return this.selectedGroup;
			}
			set
			{
				if ( this.IsExplorerBarStyle )
					throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_35")
						);
				else
				{
					if ( value == null )
						throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_36")
							);

					UltraExplorerBarGroup group = value;
					if ( group == null )
						throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_37")
							);

					// ensure that the group passed in is a part of this control's Groups collection
					//
					if ( group.ExplorerBar != this || this.Groups.IndexOf( group ) < 0 )
						throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_38")
							);

					// The getter is compared here rather than the field, so a lazily defaulted
					// first group also counts as already selected and raises no events.
					if (this.SelectedGroup == value)
						return;

					// Any running animation is stopped before the changing event, so the handler
					// and the new selection never overlap an earlier transition.
					this.StopAnimation();

					// Listeners may cancel through the changing event. When cancelled, the
					// selection, animation and accessibility notification are all skipped.
					CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );
					this.FireEvent( UltraExplorerBarEventIds.SelectedGroupChanging, e );

					// see if anyone cancelled the operation
					//
					if ( !e.Cancel )
					{
						// Animation is a resolved style setting and only applies when the control is visible.
						// 
						bool animate = this.AnimationEnabledResolved && this.Visible;
						// Animation runs only when it is enabled after resolution and the control
						// is visible; otherwise the group is selected at once.
						this.AnimateGroupSelection( group, animate );
						
						// fire the accessibility notification
                        this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
					}
				}
			}
		}

		#endregion SelectedGroup

		#region ShowDefaultContextMenu

		/// <summary>
		/// Returns or sets whether the control's default context menu will be displayed when no context menu is set and the context menu key or right mouse button is pressed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ShowDefaultContextMenu")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowDefaultContextMenu
		{
			get { return this.showDefaultContextMenu; }
			set
			{
				if ( value != this.showDefaultContextMenu)
				{
					this.showDefaultContextMenu = value;
					this.NotifyPropChange( PropertyIds.ShowDefaultContextMenu );
				}
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowDefaultContextMenu()
		{
			// True is the default, so only false is persisted.
			return this.showDefaultContextMenu != true;
		}

		/// <summary>
		/// Resets the ShowDefaultContextMenu property to to its default value by removing it from the collection.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetShowDefaultContextMenu()
		{
			this.ShowDefaultContextMenu = true;
		}
		#endregion ShowDefaultContextMenu

		#region StateButtonCheckStyle

		/// <summary>
		/// Indicates how a state button affects the check state of other items in the explorer bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value indicates how the check state of state buttons is affected by other state buttons. The changes take affect immediately.<br></br>	See the <see cref="Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle"/> for more information.</p>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup.CheckAll()"/>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup.UncheckAll()"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBar_P_StateButtonCheckStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		public StateButtonCheckStyle StateButtonCheckStyle
		{
			get { return this.stateButtonCheckStyle; }
			set
			{
				if ( value != this.stateButtonCheckStyle )
				{
					if ( ! Enum.IsDefined(typeof(StateButtonCheckStyle), value ) )
						throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_39"));

					this.stateButtonCheckStyle = value;

					// trigger the property changed event
					//
					this.NotifyPropChange( PropertyIds.StateButtonCheckStyle );

					// uncheck all items in all groups
					//
					this.UncheckAllItems();

					// dirty the group ui
					//
					this.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		protected bool ShouldSerializeStateButtonCheckStyle()
		{
			// DefaultForControlStyle is the default, so only other values are persisted.
			return this.stateButtonCheckStyle != StateButtonCheckStyle.DefaultForControlStyle;
		}

		/// <summary>
		/// Resets the ButtonCheckStyle property to to its default value by removing it from the collection.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetStateButtonCheckStyle()
		{
			this.StateButtonCheckStyle = StateButtonCheckStyle.DefaultForControlStyle;
		}

		#endregion StateButtonCheckStyle

		#region Style

		/// <summary>
		/// Returns or sets the type of navigation the UltraExplorerBar will use.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public UltraExplorerBarStyle Style
		{
			get { return this.style; }

			set
			{
				if (value != this.style)
				{
					if (!Enum.IsDefined(typeof(UltraExplorerBarStyle), value))
						throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_40"));

					this.style = value;

					// If the settings changed then we need to dirty the groups and the cached
					// values that depend on size of the group header images.
					// 
					this.marginsResolvedDirty = true;
					this.cachedGroupHeaderImageSizeDirty = true;
					// The layout of the visible groups will change as well.
					//
					this.VisibleGroupsManager.VisibleGroupsDirty = true;

					// We need to invalidate item heights.
					//
					this.BumpItemHeightVersion( );
					this.VisibleItemsVersion++;
					this.Metrics.ResetCachedMetrics( );

					// Verified after the style is stored, because whether a setting is allowed
					// depends on the new value.
					this.VerifySelectableControlStyleSetting( );

					this.DirtyChildElements( );

					// VS.NET style toolbox uses VisibleGroupsManager's positioning code. VisibleGroupsManager
					// also does not layout its GroupPositionInfos and sets them to null when the control style
					// changes as its not needed. Since we need GroupPositionInfos so we can do mouse hit testing,
					// dirty the visible groups manager.
					//
					if ( UltraExplorerBarStyle.VisualStudio2005Toolbox == value )
					{
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
						this.VisibleGroupsManager.VerifyVisibleGroups( );
						this.VisibleGroupsManager.GroupPositionsDirty = true;

						this.VisibleItemsVersion++;

						// Also dirty the scrollable region as well, which will in turn verify the groups positions.
						//
						if ( null != this.UIElement )
							this.UIElement.DirtyChildElements( );
					}

					this.NotifyPropChange(PropertyIds.Style);

					// fire the accessibility notification
                    this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
				}
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		/// <returns></returns>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		protected bool ShouldSerializeStyle()
		{
			// ExplorerBar is the default, so other styles are persisted.
			return this.style != UltraExplorerBarStyle.ExplorerBar;
		}

		/// <summary>
		/// Resets the Style property to to its default value by removing it from the collection.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetStyle()
		{
			this.Style = UltraExplorerBarStyle.ExplorerBar;
		}
		#endregion Style

		#region Text

		/// <summary>
		/// Returns or sets the text associated with this control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is not meaningful for this control and is not exposed in the designer.</p>
		/// </remarks>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}

		}

		#endregion Text

		#region UIElement

		/// <summary>
		/// Returns the UI Element for the ultraExplorerBar.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarUIElement UIElement
		{
			get
			{
				// Falls back to the base ControlUIElement, cast, when the local field has not been
				// assigned yet.
				if ( this.controlUIElement == null )
					return this.ControlUIElement as UltraExplorerBarUIElement;
				else
					return this.controlUIElement;
			}
		}

		#endregion UIElement

		#region UseImageSizing

		#region UseLargeGroupHeaderImages

		/// <summary>
		/// Indicates whether large or small icons are used in the controls.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_UseLargeGroupHeaderImages")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseLargeGroupHeaderImages
		{
			get { return this.useLargeGroupHeaderImages; }
			set
			{
				if (value != this.useLargeGroupHeaderImages)
				{
					this.useLargeGroupHeaderImages = value;
					this.cachedGroupHeaderImageSizeDirty = true;

					// Use true for layoutOnly so in case of items and groups that are showing
					// their images as smartrects (because the user is dragging them), the
					// code doesn't bother about recalculating the smartrect positions if the
					// setting is being turned off.
					//
					this.DirtyEverything( true );

					this.NotifyPropChange(PropertyIds.UseLargeGroupHeaderImages);
				}
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.
		/// </summary>
		protected bool ShouldSerializeUseLargeGroupHeaderImages()
		{
			return this.useLargeGroupHeaderImages != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the UseLargeGroupHeaderImages property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeGroupHeaderImages()
		{
			this.UseLargeGroupHeaderImages = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates if large images should be resolved based on the scaling of the groups.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseLargeGroupHeaderImagesResolved
		{
			get
			{
				// The explorer bar and outlook navigation pane styles use large images by default.
				switch (this.UseLargeGroupHeaderImages)
				{
					case DefaultableBoolean.Default:
						// Default means large images only in the explorer bar and navigation pane
						// styles.
						return this.IsExplorerBarStyle || this.IsOutlookNavigationPaneStyle;
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:
						return false;
				}
			}
		}

		#endregion UseLargeGroupHeaderImages

		#region UseLargeNavigationOverflowButtonImages

		/// <summary>
		/// Indicates whether large images should be used for the overflow button.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_UseLargeNavigationOverflowButtonImages")]
		[LocalizedCategory("LC_Appearance")]
		public bool UseLargeNavigationOverflowButtonImages
		{
			get { return this.useLargeNavigationOverflowButtonImages; }
			set
			{
				if (value != this.useLargeNavigationOverflowButtonImages)
				{
					this.useLargeNavigationOverflowButtonImages = value;
					this.cachedNavigationOverflowButtonImageSizeDirty = true;

					// The overflow button is laid out only in the navigation pane style, so only
					// that style needs its groups and elements rebuilt.
					if (this.IsOutlookNavigationPaneStyle)
					{
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
						this.DirtyChildElements();
					}

					this.NotifyPropChange(PropertyIds.UseLargeNavigationOverflowButtonImages);
				}
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted.
		/// </summary>
		protected bool ShouldSerializeUseLargeNavigationOverflowButtonImages()
		{
			// False is the default, so only true is written.
			return this.useLargeNavigationOverflowButtonImages;
		}

		/// <summary>
		/// Resets the UseLargeNavigationOverflowButtonImages property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeNavigationOverflowButtonImages()
		{
			this.UseLargeNavigationOverflowButtonImages = false;
		}

		#endregion UseLargeNavigationOverflowButtonImages

		#endregion UseImageSizing

		#region ViewStyle

		/// <summary>
		/// Returns or sets a value indicating whether the explorer bar control should display its appearance as office 2003 themed or the shade colors should be used.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ViewStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UltraExplorerBarViewStyle ViewStyle
		{
			get { return this.viewStyle; }

			set
			{
				if (value != this.viewStyle)
				{
					if (!Enum.IsDefined(typeof(UltraExplorerBarViewStyle), value))
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_41"));

					this.viewStyle = value;

					// dirty the visible groups
					//
					this.VisibleGroupsManager.VisibleGroupsDirty = true;
					this.BumpItemHeightVersion( );

					// reset the cached metrics
					//
					this.Metrics.ResetCachedMetrics( );

					// The scrollbar look depends on the view style, so it is updated before the
					// elements are rebuilt.
					this.SetScrollBarStyle();

					// dirty the ui
					//
					this.DirtyChildElements();
					
					this.NotifyPropChange(PropertyIds.ViewStyle);
				}
			}
		}

		/// <summary>Indicates whether the object should be persisted.</summary>
		protected internal bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != UltraExplorerBarViewStyle.Default;
		}

		/// <summary>Resets the ViewStyle property to to its default value.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.ViewStyle = UltraExplorerBarViewStyle.Default;
		}

		/// <summary>
		/// Returns a hard resolved ViewStyle value (not Default).
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraExplorerBarViewStyle ViewStyleResolved 
		{ 
			get
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
				Infragistics.Win.AppStyling.ViewStyle appViewStyle = this.ComponentRole.ViewStyle;

				UltraExplorerBarViewStyle result = UltraExplorerBarViewStyle.Default;
				
				// Resolution runs in three tiers: the app style when it resolves before the
				// control, then the control's own setting, then the app style when it resolves
				// after. Each later tier applies only while the result is still Default, so the
				// first tier that yields a value wins.
				if ( order.UseStyleBefore )
					result = ControlViewStyleFromAppViewStyle( appViewStyle );

				if ( this.ViewStyle != UltraExplorerBarViewStyle.Default && result == UltraExplorerBarViewStyle.Default && order.UseControlInfo )
					result = this.ViewStyle;

				if ( result == UltraExplorerBarViewStyle.Default && order.UseStyleAfter )
					result = ControlViewStyleFromAppViewStyle( appViewStyle );

				// if we still don't know the result then base it on the style
				//
				if ( result == UltraExplorerBarViewStyle.Default)
				{
					// With no value from styling or the control, the fallback depends on the
					// control Style. A Style outside these cases drops through to the
					// XPExplorerBar default below, so the result is never Default.
					switch (this.Style)
					{
						case UltraExplorerBarStyle.ExplorerBar:
							return UltraExplorerBarViewStyle.XPExplorerBar;

						case UltraExplorerBarStyle.Listbar:
						case UltraExplorerBarStyle.Toolbox:
							return UltraExplorerBarViewStyle.XP;

						case UltraExplorerBarStyle.OutlookNavigationPane:
							return UltraExplorerBarViewStyle.Office2003;

						case UltraExplorerBarStyle.VisualStudio2005Toolbox:
							return UltraExplorerBarViewStyle.VisualStudio2005;
					}
				}

				// if none of the above apply then default to the explorer bar look
				//
				if ( result == UltraExplorerBarViewStyle.Default )
					result = UltraExplorerBarViewStyle.XPExplorerBar;

				return result;
			}
		}

		#endregion ViewStyle

		#region NavigationPaneExpansionMode

		/// <summary>
		/// Indicates what actions can cause the navigation pane to be expanded/collapsed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates what actions will cause the navigation pane to be expanded/collapsed. The value is a flag so you can specify more than one.</p>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpandedState"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionThreshold"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMaximumSize"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMinimumSize"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpansionMode")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationPaneExpansionMode NavigationPaneExpansionMode
		{
			get { return this.navigationPaneExpansionMode; }

			set 
			{
				if (value != this.navigationPaneExpansionMode)
				{
					this.navigationPaneExpansionMode = value;

					// When NavigationPaneExpansionMode is cleared out, we need to expand
					// the navigation pane forcibly. Otherwise we will be left in a state
					// where the navigation pane is collapsed and we cannot expand it.
					// 
					if ( ! this.IsInitializing && value == NavigationPaneExpansionMode.None )
						this.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;	

					this.NotifyPropChange( PropertyIds.NavigationPaneExpansionMode );
				}
			}
		}


		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionMode()
		{
			return this.navigationPaneExpansionMode != defaultNavigationPaneExpansionMode;
		}

		/// <summary>
		/// Resets the NavigationPaneExpansionMode property to its default value by removing it from the collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneExpansionMode()
		{
			this.NavigationPaneExpansionMode = defaultNavigationPaneExpansionMode;
		}

		#endregion NavigationPaneExpansionMode

		#region NavigationPaneExpansionButtonVisibleResolved

		internal bool NavigationPaneExpansionButtonVisibleResolved
		{
			get
			{
				// The button shows only in the navigation pane style when the OnButtonClick flag
				// is among the modes. Other flags set alongside it do not matter.
				return Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane == this.Style 
					&& Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode.OnButtonClick == ( this.NavigationPaneExpansionMode 
					& Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode.OnButtonClick );
			}
		}

		#endregion NavigationPaneExpansionButtonVisibleResolved 

		#region NavigationPaneExpandedState

		/// <summary>
		/// Indicates whether the navigation pane is expanded or collapsed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is applicable to when the control is using the OutlookNavigationPane style with the feature enabled (NavigationPaneExpansionMode not None). In that scenario, the NavigationPaneExpandedState setting will indicate whether the navigation/groups area is collapsed or expanded or in the process of expanding/collapse (flyoutState).</p>
		/// <p class="body">Developers can change this value programmatically to expand/collapse the navigation pane.</p>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionMode"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionThreshold"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMaximumSize"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMinimumSize"/>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpandedState")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationPaneExpandedState NavigationPaneExpandedState
		{
			get { return this.navigationPaneExpandedState;}

			set
			{
				if (value != this.navigationPaneExpandedState)
				{	
					// While initializing, we don't want to do the animation. So in
					// that case set it directly. Otherwise, try to delegate to the
					// NavigationPaneExpansionManager.
					//
					if ( ! this.IsInitializing && this.IsOutlookNavigationPaneStyle )
					{
						// The expansion manager may animate the change. When it reports failure
						// the field is set directly, so the stored state always ends up equal to
						// the requested value either way.
						bool success = this.NavigationPaneExpansionManager.ExpandNavigationPane( 
							value == NavigationPaneExpandedState.Expanded );

						if ( ! success )
							this.navigationPaneExpandedState = value;
					}
					else
						this.navigationPaneExpandedState = value;

					this.NotifyPropChange( PropertyIds.NavigationPaneExpandedState );
				}
			}
		}


		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpandedState()
		{
			return this.navigationPaneExpandedState != defaultNavigationPaneExpandedState;
		}

		/// <summary>
		/// Resets the NavigationPaneExpandedState property to its default value by removing it from the collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneExpandedState()
		{
			this.NavigationPaneExpandedState = defaultNavigationPaneExpandedState;
		}

		#endregion NavigationPaneExpandedState

		#region IsNavigationPaneCollapsed

		internal bool IsNavigationPaneCollapsed
		{
			get 
			{
				// The pane counts as collapsed only in the navigation pane style with some
				// expansion mode set. Without those, a stored Collapsed state is ignored.
				return Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane == this.Style 
					&& 0 != this.NavigationPaneExpansionMode 
					&& this.NavigationPaneExpandedState == NavigationPaneExpandedState.Collapsed;		
			}
		}

		#endregion IsNavigationPaneCollapsed

		#region NavigationPaneExpansionThreshold

		/// <summary>
		/// Indicates where on the UI that the expanded/collapsed location will be determined. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is applicable to when the control is using the OutlookNavigationPane style with the feature enabled (NavigationPaneExpansionMode not None). In that scenario, the dragging the splitter bar between the groups area and the navigation area with result in expanding/collapsing the navigation pane. This property indicates what width will be used as the threshold.</p>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionMode"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpandedState"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionThreshold"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMinimumSize"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMaximumSize"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneExpansionThreshold")]
		[LocalizedCategory("LC_Behavior")]
		public int NavigationPaneExpansionThreshold
		{
			get { return this.navigationPaneExpansionThreshold; }

			set 
			{
				if (value != this.navigationPaneExpansionThreshold)
				{
					// Negative widths are rejected. Zero stays allowed and means the resolved
					// default.
					if ( value < 0 )
						throw new Exception( SR.GetString("UltraExplorerBar_Exception_NavigationPaneExpansionThreshold") );

					this.navigationPaneExpansionThreshold = value;

					this.NotifyPropChange( PropertyIds.NavigationPaneExpansionThreshold );
				}
			}
		}


		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionThreshold()
		{
			return this.navigationPaneExpansionThreshold != defaultNavigationPaneExpansionThreshold;
		}

		/// <summary>
		/// Resets the NavigationPaneExpansionThreshold property to its default value by removing it from the collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneExpansionThreshold()
		{
			this.NavigationPaneExpansionThreshold = defaultNavigationPaneExpansionThreshold;
		}

		#endregion NavigationPaneExpansionThreshold

		#region NavigationPaneExpansionThresholdResolved

		/// <summary>
		/// Returns a hard resolved NavigationPaneExpansionThreshold value.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int NavigationPaneExpansionThresholdResolved
		{
			get
			{
				int threshold = this.NavigationPaneExpansionThreshold;

				// A positive threshold is used as given; zero or less falls back to twice the
				// collapsed width, for example a collapsed width of 32 gives a threshold of 64.
				// The setter rejects negatives, so zero is the only unset value reaching this
				// point.
				if ( threshold > 0 )
					return threshold;

				// The default is twice the collapsed width.
				//
				return this.NavigationPaneExpansionManager.CollapsedWidth * 2;
			}
		}

		#endregion NavigationPaneExpansionThresholdResolved

		#region NavigationPaneCollapsedWidth

		/// <summary>
		/// Indicates the width of the edge of the screen when the control is in the collapse mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the width of the collapsed navigation pane. This can't be explicitly set, because it is calculated at runtime. This property is applicable to when the control is using the OutlookNavigationPane style with the feature enabled (NavigationPaneExpansionMode not None). </p>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionMode"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpandedState"/>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NavigationPaneCollapsedWidth
		{
			get { return this.NavigationPaneExpansionManager.CollapsedWidth; }	
		}

		#endregion NavigationPaneCollapsedWidth

		#region NavigationPaneFlyoutMinimumSize

		/// <summary>
		/// Indicates the minimum sizing decent of the flyout when the navigation pane is expanded.. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the minimum size that the flyout will be when the control is transitioning from the collapsed to expanded state. The height is not applicable because the flyout will always be the same height as the client area.</p>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMaximumSize"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionMode"/> 
		/// </remarks>
		 [LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutMinimumSize")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size NavigationPaneFlyoutMinimumSize
		{
			get { return this.navigationPaneFlyoutMinimumSize; }

			set 
			{
				if (value != this.navigationPaneFlyoutMinimumSize)
				{
					this.navigationPaneFlyoutMinimumSize = value;

					this.NotifyPropChange( PropertyIds.NavigationPaneFlyoutMinimumSize );
				}
			}
		}


		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		protected bool ShouldSerializeNavigationPaneFlyoutMinimumSize()
		{
			// An empty size is the "unset" value and resolves at runtime, so only a non-empty size
			// is persisted.
			return false == this.navigationPaneFlyoutMinimumSize.IsEmpty;
		}

		/// <summary>
		/// Resets the NavigationPaneFlyoutMinimumSize property to its default value by removing it from the collection.
		/// </summary>
		 [ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneFlyoutMinimumSize()
		{
			this.NavigationPaneFlyoutMinimumSize = System.Drawing.Size.Empty;
		}

		#endregion NavigationPaneFlyoutMinimumSize

		#region NavigationPaneFlyoutMinimumSizeResolved

		/// <summary>
		/// Returns a hard resolved NavigationPaneFlyoutMinimumSize value.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public System.Drawing.Size NavigationPaneFlyoutMinimumSizeResolved
		{
			get
			{
				System.Drawing.Size size = this.NavigationPaneFlyoutMinimumSize;

				// Each dimension falls back on its own when it is not positive. A width of 0
				// becomes twice the collapsed width (32 gives 64), and a height of 0 becomes the
				// current group area height, so a size of (0, 200) with a collapsed width of 32
				// resolves to (64, 200).
				int width = size.Width > 0 ? size.Width : this.NavigationPaneExpansionManager.CollapsedWidth * 2;
				int height = size.Height > 0 ? size.Height : this.Metrics.NavigationPane.CurrentGroupAreaHeight;

				return new System.Drawing.Size(width, height);
			}
		}

		#endregion NavigationPaneFlyoutMinimumSizeResolved

		#region NavigationPaneFlyoutMaximumSize

		/// <summary>
		/// Indicates the maximum sizing decent of the flyout when the navigation pane is expanded.. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicates the maximum size that the flyout will be when the control is transitioning from the collapsed to expanded state. The height is not applicable because the flyout will always be the same height as the client area.</p>
		/// <seealso cref="UltraExplorerBar.NavigationPaneFlyoutMinimumSize"/>
		/// <seealso cref="UltraExplorerBar.NavigationPaneExpansionMode"/> 
		/// </remarks>
		 [LocalizedDescription("LD_UltraExplorerBar_P_NavigationPaneFlyoutMaximumSize")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size NavigationPaneFlyoutMaximumSize
		{
			get { return this.navigationPaneFlyoutMaximumSize; }

			set 
			{
				if (value != this.navigationPaneFlyoutMaximumSize)
				{
					this.navigationPaneFlyoutMaximumSize = value;

					this.NotifyPropChange( PropertyIds.NavigationPaneFlyoutMaximumSize );
				}
			}
		}


		/// <summary>
		/// Indicates whether the object should be persisted.		
		/// </summary>
		protected bool ShouldSerializeNavigationPaneFlyoutMaximumSize()
		{
			// As with the minimum size, an empty size means unset and is not written.
			return false == this.navigationPaneFlyoutMaximumSize.IsEmpty;
		}

		/// <summary>
		/// Resets the NavigationPaneFlyoutMaximumSize property to its default value by removing it from the collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneFlyoutMaximumSize()
		{
			this.NavigationPaneFlyoutMaximumSize = System.Drawing.Size.Empty;
		}

		#endregion NavigationPaneFlyoutMaximumSize
	}
}
