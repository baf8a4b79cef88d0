#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.ComponentModel.Design.Serialization;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Microsoft.Win32;
using Infragistics.Win.Notifications;


#endregion Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A user control which displays <see cref="UltraExplorerBarGroup"/> and <see cref="UltraExplorerBarItem"/>
    /// objects. It can be configured to behave in three ways, as a typical explorer bar, as a toolbox look-alike, or
    /// as an Outlook navigation pane look-alike.
    /// </summary>
    /// <seealso cref="UltraExplorerBarGroup"/>
    /// <seealso cref="UltraExplorerBarItem"/>
    public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize,
        Infragistics.Shared.Serialization.ICodeDomSerializableEX, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient, IGestureConsumer, INotificationBadgeSettingsOwner
    {
        #region UltraExplorerBarStates Property

        /// <summary>
        /// Returns the current state of the <see cref="UltraExplorerBar"/>.
        /// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarStates CurrentState
        {
            get
            {
                // Builds the flag set from scratch on every read, so the result always reflects
                // the current active group, active item, style and layout. Starting from zero
                // means any condition that fails leaves its flag clear.
                UltraExplorerBarStates state = 0;
                UltraExplorerBarItem activeItem = this.ActiveItem;
                UltraExplorerBarGroup activeGroup = this.ActiveGroup;

                // While an animation is running, the existence flags for the active group and item
                // stay clear even when one is set. The positional flags further down are still
                // computed from the same objects.
                if (activeGroup != null
                    && !this.IsAnimationActive)
                    state |= UltraExplorerBarStates.ActiveGroupExists;

                if (activeGroup != null &&
                    activeGroup.Expanded == true)
                    state |= UltraExplorerBarStates.ActiveGroupExpanded;

                // return if the 'focus' group is the first group
                if (activeGroup != null &&
                    activeGroup.VisibleIndex == 0)
                    state |= UltraExplorerBarStates.ActiveGroupIsFirstGroup;

                if (activeGroup != null &&
                    activeGroup.VisibleIndex == this.VisibleGroups.Count - 1)
                    state |= UltraExplorerBarStates.ActiveGroupIsLastGroup;

                if (activeItem != null && !this.IsAnimationActive)
                    state |= UltraExplorerBarStates.ActiveItemExists;

                if (activeItem != null &&
                    activeItem.ActivateableIndex == 0)
                    state |= UltraExplorerBarStates.ActiveItemIsFirstItemInGroup;

                if (activeItem != null &&
                     activeItem.Group != null &&
                    activeItem.ActivateableIndex == activeItem.Group.ActivateableItems.Count - 1)
                    state |= UltraExplorerBarStates.ActiveItemIsLastItemInGroup;

                if (activeItem != null &&
                    activeItem.Group != null &&
                    activeItem.Group == this.LastVisibleGroup)
                    state |= UltraExplorerBarStates.ActiveItemIsInLastGroup;

                if (activeItem != null &&
                    activeItem.Group != null &&
                    activeItem.Group.VisibleIndex == 0)
                    state |= UltraExplorerBarStates.ActiveItemIsInFirstGroup;

                // Derived from the two existence flags above. It therefore also stays clear during
                // an animation.
                if ((state & UltraExplorerBarStates.ActiveGroupExists) != 0 ||
                    (state & UltraExplorerBarStates.ActiveItemExists) != 0)
                    state |= UltraExplorerBarStates.ActiveGroupOrItemExists;

                // Checks either position. A group at visible index 0 or an item at visible index 0
                // within its group is enough to set the flag.
                if ((activeGroup != null && activeGroup.VisibleIndex == 0) ||
                    (activeItem != null && activeItem.VisibleIndex == 0))
                    state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirst;

                // An item counts as last when its visible index is one less than its group's
                // visible item count. For example, with 4 visible items, that is index 3.
                if ( (activeGroup != null && activeGroup == this.LastVisibleGroup) ||
                    (activeItem != null && activeItem.Group != null && activeItem.VisibleIndex == activeItem.Group.VisibleItems.Count - 1))
                    state |= UltraExplorerBarStates.ActiveGroupOrItemIsLast;

                // The check on VisibleIndex > 0 guards the lookup of the previous visible group.
                // Without it, the first group would index -1.
                if (this.IsExplorerBarStyle &&
                    activeGroup != null &&
                    activeGroup.VisibleIndex > 0 &&
                    this.VisibleGroups[activeGroup.VisibleIndex - 1].Expanded)
                    state |= UltraExplorerBarStates.GroupPreceedingActiveGroupExpanded;

                if (this.IsExplorerBarStyle &&
                    activeItem != null &&
                    activeItem.Group != null &&
                    activeItem.Group.VisibleIndex > 0 &&
                    this.VisibleGroups[activeItem.Group.VisibleIndex - 1].Expanded)
                    state |= UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded;

                // In the non explorer bar styles, selection takes the place of expansion. These
                // flags are only set outside explorer bar style.
                if ( !this.IsExplorerBarStyle && 
                    activeGroup != null &&
                    activeGroup.VisibleIndex > 0 &&
                    this.VisibleGroups[activeGroup.VisibleIndex - 1].Selected)
                    state |= UltraExplorerBarStates.GroupPreceedingActiveGroupSelected;

                // The upper bound check keeps the index + 1 lookup inside VisibleGroups when the
                // active group is the last one.
                if (IsExplorerBarStyle &&
                    activeGroup != null &&
                    activeGroup.VisibleIndex < this.VisibleGroups.Count - 1 &&
                    this.VisibleGroups[activeGroup.VisibleIndex + 1].Expanded)
                    state |= UltraExplorerBarStates.GroupFollowingActiveGroupExpanded;

                if (IsExplorerBarStyle &&
                    activeItem != null &&
                    activeItem.Group != null &&
                    activeItem.Group.VisibleIndex < this.VisibleGroups.Count - 1 &&
                    this.VisibleGroups[activeItem.Group.VisibleIndex + 1].Expanded)
                    state |= UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded;

                // Toolbox style is reported as listbar mode as well. This lets it share listbar
                // behaviour.
                if (IsListbarStyle || IsToolboxStyle)
                    state |= UltraExplorerBarStates.ListbarMode;

                if (IsExplorerBarStyle)
                    state |= UltraExplorerBarStates.ExplorerBarMode;

                if (IsVisualStudio2005ToolboxStyle)
                    state |= UltraExplorerBarStates.VisualStudio2005ToolboxMode;

                if (IsInEditMode)
                    state |= UltraExplorerBarStates.InEditMode;

                if (IsOutlookNavigationPaneStyle)
                    state |= UltraExplorerBarStates.OutlookNavigationPaneMode;

                if ( !this.IsExplorerBarStyle && 
                    activeGroup != null &&
                    activeGroup.Selected)
                    state |= UltraExplorerBarStates.ActiveGroupIsSelected;

                if (this.VisibleGroups.Count > 0)
                    state |= UltraExplorerBarStates.VisibleGroupExists;

                if ( !this.IsExplorerBarStyle && 
                    this.LastVisibleGroup != null &&
                    this.LastVisibleGroup.Selected)
                    state |= UltraExplorerBarStates.LastGroupIsSelected;

                if (IsExplorerBarStyle &&
                    this.ColumnCountResolved > 1)
                    state |= UltraExplorerBarStates.IsMultiColumn;

                if (this.GetTargetForTabNextFromActiveGroupOrItem() != null)
                    state |= UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem;

                if (this.GetTargetForTabPreviousFromActiveGroupOrItem() != null)
                    state |= UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem;

                // return if there are any groups or items
                if (this.ActivateableGroupsAndItems.Count > 0)
                    state |= UltraExplorerBarStates.ActivateableGroupOrItemExists;

                // return if the 'focus' item is the last visible item
                if (activeItem != null && activeItem == activeItem.Group.LastFullyVisibleItem)
                    state |= UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup;

                // return if the 'focus' item is the first visible item
                if (activeItem != null && activeItem == activeItem.Group.FirstVisibleItem)
                    state |= UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup;

                // Fetched once here so the comparisons below reuse the same value. Because it is
                // typed as object, it can be either a group or an item, and the comparison is by
                // reference.
                object lastItem = this.LastCurrentlyVisibleActivateableGroupOrItem;

                // return if the active 'focus' group or item is the last visible item
                if ((activeItem != null && activeItem == lastItem) ||
                (activeGroup != null && activeGroup == lastItem) ) 
                    state |= UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem;

                object firstItem = this.FirstCurrentlyVisibleActivateableGroupOrItem;

                // return if the active 'focus' group or item is the first visible item
                if ((activeItem != null && activeItem == firstItem) ||
                (activeGroup != null && activeGroup == firstItem))
                    state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem;

                // return if the active group or item is editable
                if (activeItem != null)
                {
                    if( activeItem.IsActivateable && 
                        activeItem.SettingsResolved.AllowEdit )
                        state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
                }
                else if (activeGroup != null)
                {
                    if (activeGroup.IsActivateable && 
                        activeGroup.SettingsResolved.AllowEdit)
                        state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
                }

                // return if the quick customize button is currently active/focused 
                if (this.IsOutlookNavigationPaneStyle && this.IsQuickCustomizeButtonActive)
                    state |= UltraExplorerBarStates.QuickCustomizeButtonActive;

				// In navigation pane style, a group with an overflow button element is drawn in
				// the overflow area at the bottom rather than as a full header.
				if (IsOutlookNavigationPaneStyle && activeGroup != null && activeGroup.NavigationOverflowButtonUIElement != null)
					state |= UltraExplorerBarStates.ActiveGroupInOverflowArea;

				if (IsOutlookNavigationPaneStyle && activeGroup != null && activeGroup.NavigationOverflowButtonUIElement != null)
				{
					// Locates the active group within the combined activateable list, which holds
					// both groups and items. A predecessor that is not a group (an item, so the
					// cast gives null) or a group without an overflow button marks the active
					// group as the first one in the overflow area. At index 0 there is no
					// predecessor, so the flag is not set.
					int index = ActivateableGroupsAndItems.IndexOf(activeGroup);
					if (index > 0)
					{
						// The pre-decrement reads the entry just before the active group. The
						// local index is not used again after this.
						UltraExplorerBarGroup prev = ActivateableGroupsAndItems[--index] as UltraExplorerBarGroup;
						if (prev == null || prev.NavigationOverflowButtonUIElement == null)
						{
							state |= UltraExplorerBarStates.ActiveGroupIsFirstActivateableOverflowGroup;
						}
					}
				}

				// Unlike the visible-index checks above, this uses the activateable index and
				// count.
				if (activeGroup != null && activeGroup.ActivateableIndex == this.ActivateableGroups.Count - 1)
					state |= UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup;

				if ( this.IsNavigationPaneFlyoutVisible )
					state |= UltraExplorerBarStates.NavigationPaneFlyoutVisible;

                if (null != activeItem && ItemStyle.StateButton == activeItem.SettingsResolved.Style)
                    state |= UltraExplorerBarStates.ActiveItemIsStateButton;

                return state;
            }
        }

        #endregion // UltraExplorerBarStates Property 

        #region EventManager

        /// <summary>
        /// The event manager associated with the <see cref="UltraExplorerBar"/>.
        /// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraExplorerBarEventManager EventManager
        {
            get
            {
                // Created on first access, so the getter never returns null.
                if (null == this.eventManager)
                    this.eventManager = new UltraExplorerBarEventManager(this);

                return this.eventManager;
            }
        }

        #endregion // EventManager

        #region Base Class Overrides

        #region ForeColor

        /// <summary>
        /// Set the Fore Color of the UltraExplorerBar
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        #endregion // Color

        #endregion // Base Class Overrides

        #region Public Properties

        // ******************NOTE: NEW PROPERTIES MUST BE ADDED TO RESET ALL ROUTINE ***********************

        #region Groups

        /// <summary>
        /// Collection of <see cref="UltraExplorerBarGroup"/> objects associated with the <see cref="UltraExplorerBar"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <seealso cref="UltraExplorerBarGroup"/>
        /// <seealso cref="UltraExplorerBarGroupsCollection"/>
        /// </p>
        /// </remarks>
        /// <returns>An <see cref="UltraExplorerBarGroupsCollection"/> containing 
        /// <see cref="UltraExplorerBarGroup"/> objects for this <see cref="UltraExplorerBar"/>.</returns>
        [LocalizedDescription("LD_UltraExplorerBar_P_Groups")]
        [LocalizedCategory("LC_Data")]
        [ Editor( typeof( GroupsItemsTypeEditor ), typeof( UITypeEditor ) ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UltraExplorerBarGroupsCollection Groups
        {
            get
            {
                if (null == this.groups)
                {
                    // The collection is created lazily. The control subscribes to its change
                    // notifications only once, when the collection is created.
                    this.groups = new UltraExplorerBarGroupsCollection(this);
                    this.groups.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.groups;
            }
        }

        /// <summary>
        /// Returns true if the Groups collection has any items.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroups()
        {
            if (null != this.groups && 0 < this.groups.Count)
                return true;

            return false;
        }

        /// <summary>
        /// Resets the collection by removing all groups from it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetGroups()
        {
            if (null != this.groups)
                this.groups.Clear();
        }

        #endregion // Groups

        #region GroupSettings

        /// <summary>
        /// Returns an instance of a partial implementation of the <see cref="UltraExplorerBarGroupSettings"/> object.
        /// </summary>
        /// <returns>A <see cref="UltraExplorerBarGroupSettings"/> object that can be used to 
        /// determine the appearance of <see cref="UltraExplorerBarGroup"/> objects.</returns>
        /// <remarks>
        /// <p class="body">Setting this value will set the <b>Settings</b> property on all <see cref="UltraExplorerBarGroup"/>
        /// objects in the <see cref="Groups"/> collection that have not been explicitly changed from the default value.</p>
        /// <seealso cref="UltraExplorerBarGroupSettings"/> 
        /// <seealso cref="UltraExplorerBarGroup.Settings"/>
        /// <seealso cref="UltraExplorerBarGroup.SettingsResolved"/> 
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_GroupSettings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UltraExplorerBarGroupSettings GroupSettings
        {
            get
            {
                if (null == this.groupSettings)
                {
                    this.groupSettings = new UltraExplorerBarGroupSettings(this);
                    this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.groupSettings;
            }
        }

        /// <summary>
        /// Returns true if the GroupSettings object should be serialized.
        /// </summary>
        protected bool ShouldSerializeGroupSettings()
        {
            // Calls the GroupSettings getter first so that the groupSettings field is guaranteed
            // to be set before ForceSerialization is read.
            return this.GroupSettings.ShouldSerialize() || this.groupSettings.ForceSerialization;
        }

        /// <summary>
        /// Resets the GroupSettings object to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSettings()
        {
            if (null != this.groupSettings)
                this.groupSettings.Reset();
        }

        internal bool HasGroupSettings
        {
            get 
            {
                return this.ShouldSerializeGroupSettings();                
            }
        }

        #endregion // GroupSettings

        #region GroupSpacing

        /// <summary>
        /// Returns or sets the vertical distance between each <see cref="UltraExplorerBarGroup"/> header.
        /// </summary>
        /// <remarks>
        /// <p class="body">Get or set the height, in pixels, of the empty spaces that separate each 
        /// of the groups in the explorer bar UI element. This property is only for explorer bar
        /// styles, i.e. Normal and VisualStudio2005. The height of the space portion of the group headers
        /// in all other styles, such as list bar, toolbox, and in the collapsed group areas in all styles when 
        /// in column mode, i.e. <see cref="ColumnCount"/> greater than 1, is controlled by the 
        /// UltraExplorerBar's <see cref="UltraExplorerBarGroupSettings.HeaderDisplayStyle"/> and
        /// <see cref="UltraExplorerBarGroupSettings.HeaderHeight"/> (and <see cref="UltraExplorerBarGroupSettings.MinimumHeaderHeight"/>)
        /// settings. In Outlook NavigationPane style, the space area is controlled by the 
        /// <see cref="NavigationMinGroupHeight"/>.
        /// </p>
        /// <p class="body">Accepts and returns integers, with 15 the default.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_GroupSpacing")]
        [LocalizedCategory("LC_Appearance")]
        public int GroupSpacing
        {
            get
            {
                return this.groupSpacing;
            }
            
            set
            {
                if (value != this.groupSpacing)
                {
                    // Only values from 0 through 100 are accepted. The range check runs only when
                    // the value changes, so setting the current value again never throws.
                    if ( value < 0 || value > 100 )
                        throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_33") );

                    this.groupSpacing = value;

                    // Group positions are always recomputed. Child elements are only dirtied in
                    // explorer bar style, because that is the only style where this spacing
                    // affects layout.
                    this.VisibleGroupsManager.GroupPositionsDirty = true; 
                if ( this.IsExplorerBarStyle )
					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.GroupSpacing);
				}
			}
        }

        /// <summary>
        /// Returns true if the GroupSpacing property has been set to a value different from the default.
        /// </summary>
		internal protected bool ShouldSerializeGroupSpacing()
		{
			// The default is 15, and it must stay in step with ResetGroupSpacing below.
			return this.groupSpacing != 15;
		}

		/// <summary>
		/// Resets the GroupSpacing property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSpacing()
		{
				// Goes through the property setter so that the range check, the layout
				// invalidation and the change notification all run.
				this.GroupSpacing = 15;
		}

		#endregion GroupSpacing

        #region ImageListLarge

        /// <summary>
        /// Returns or sets the ImageList that contains large sized Images.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_ImageListLarge")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Windows.Forms.ImageList ImageListLarge
        {
            get
            {
                return this.imageListLarge;
            }

            set
            {
                if (value != this.imageListLarge)
                {
                    this.imageListLarge = value;
                    this.NotifyPropChange(PropertyIds.ImageListLarge);
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageListLarge property is to be persisted. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImageListLarge()
        {
            return this.imageListLarge != null;
        }

        /// <summary>
        /// Resets the ImageListLarge property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetImageListLarge()
        {   
            this.ImageListLarge = null;
        }

        #endregion  // ImageListLarge

        #region ImageListSmall

        /// <summary>
        /// Returns or sets the ImageList that contains small sized Images.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_ImageListSmall")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Windows.Forms.ImageList ImageListSmall
        {
            get
            {
                return this.imageListSmall;
            }

            set
            {
                if (value != this.imageListSmall)
                {
                    this.imageListSmall = value;
                    this.NotifyPropChange( PropertyIds.ImageListSmall );
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageListSmall property is to be persisted. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImageListSmall()
        {
            return this.imageListSmall != null;
        }

        /// <summary>
        /// Resets the ImageListSmall property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetImageListSmall()
        {
            this.ImageListSmall = null;
        }

        #endregion // ImageListSmall

        #region ImageSizeLarge

        /// <summary>
        /// Returns or sets the desired size of the images in the ImageListLarge.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_ImageSizeLarge")]
        [LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size ImageSizeLarge
        {
            get
            {
                return this.imageSizeLarge;
            }

            set
            {
                if (value != this.imageSizeLarge)
                {
                    this.imageSizeLarge = value;

                    // The image size feeds into header height. That is why group positions and the
                    // cached header image size are invalidated along with the child elements.
                    this.VisibleGroupsManager.GroupPositionsDirty = true;
                    this.cachedGroupHeaderImageSizeDirty = true;
                    this.DirtyChildElements();

                    this.NotifyPropChange(PropertyIds.ImageSizeLarge);
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageSizeLarge property has been set to a value different from the default.
        /// </summary>
        internal protected bool ShouldSerializeImageSizeLarge()
        {
            // The default is 32x32, and it must match ResetImageSizeLarge.
            return this.imageSizeLarge != new Size(32, 32);
        }

        /// <summary>
        /// Resets the ImageSizeLarge property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSizeLarge()
        {
            this.ImageSizeLarge = new Size(32, 32);
        }

        #endregion // ImageSizeLarge

        #region ImageSizeSmall

        /// <summary>
        /// Returns or sets the desired size of the images in the ImageListSmall.
        /// </summary>
       [LocalizedDescription("LD_UltraExplorerBar_P_ImageSizeSmall")]
        [LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size ImageSizeSmall
        {
            get
            {
                return this.imageSizeSmall;
            }

            set
            {
                if (value != this.imageSizeSmall)
                {
                    this.imageSizeSmall = value;

                    this.VisibleGroupsManager.GroupPositionsDirty = true;
                    this.cachedGroupHeaderImageSizeDirty = true;
                    this.DirtyChildElements();
                    this.NotifyPropChange(PropertyIds.ImageSizeSmall);
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageSizeSmall property has been set to a value different from the default.
        /// </summary>
        internal protected bool ShouldSerializeImageSizeSmall()
        {
			// The default is 16x16, and it must match ResetImageSizeSmall.
			return this.imageSizeSmall != new Size(16, 16);
		}

		/// <summary>
		/// Resets the ImageSizeSmall property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeSmall()
		{
            this.ImageSizeSmall = new Size(16, 16);
        }

		#endregion ImageSizeSmall

		#region ImageTransparentColor

        /// <summary>
        /// Returns or sets a color that will be replaced with a transparent color when images are loaded.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_ImageTransparentColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color ImageTransparentColor
        {
            get
            {
                return this.imageTransparentColor;
            }

            set
            {
                if (value != this.imageTransparentColor)
                {
                    this.imageTransparentColor = value;
                    this.NotifyPropChange(PropertyIds.ImageTransparentColor);
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageTransparentColor property has been set to a value different from the default.
        /// </summary>
        internal protected bool ShouldSerializeImageTransparentColor()
        {
            return this.imageTransparentColor != Color.Transparent;
        }

        /// <summary>
        /// Resets the ImageTransparentColor property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageTransparentColor()
        {
            this.ImageTransparentColor = Color.Transparent;
        }

        #endregion ImageTransparentColor

        #region ItemSettings

        /// <summary>
        /// Returns an instance of a partial implementation of the <see cref="UltraExplorerBarItemSettings"/> object.
        /// </summary>
        /// <returns>A <see cref="UltraExplorerBarItemSettings"/> object that can be used to 
        /// determine the appearance of <see cref="UltraExplorerBarItem"/> objects.</returns>
        /// <remarks>
        /// <p class="body">Setting this value will set the <b>Settings</b> property on all <see cref="UltraExplorerBarItem"/>
        /// objects that have not been explicitly changed from the default value.</p>
        /// <seealso cref="UltraExplorerBarItemSettings"/> 
        /// <seealso cref="UltraExplorerBarItem.Settings"/>
        /// <seealso cref="UltraExplorerBarItem.SettingsResolved"/> 
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_ItemSettings")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UltraExplorerBarItemSettings ItemSettings
        {
            get
            {
                if (null == this.itemSettings)
                {
                    this.itemSettings = new UltraExplorerBarItemSettings(this);
                    this.itemSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.itemSettings;
            }
        }

        /// <summary>
        /// Returns true if the ItemSettings object should be serialized.
        /// </summary>
        protected bool ShouldSerializeItemSettings()
        {
            // Goes through the ItemSettings property so that the field is created before
            // ForceSerialization is read.
            return this.ItemSettings.ShouldSerialize() || this.itemSettings.ForceSerialization;
        }

        /// <summary>
        /// Resets the ItemSettings object to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSettings()
        {
            if (null != this.itemSettings)
                this.itemSettings.Reset();
        }

        internal bool HasItemSettings
        {
            get 
            {
                return this.ShouldSerializeItemSettings();                
            }
        }

        #endregion // ItemSettings

        #region KeyActionMappings

        /// <summary>
        /// Returns an UltraExplorerBarKeyActionMappingsCollection containing UltraExplorerBarKeyActionMapping objects.
        /// </summary>
        [
        Browsable( false ), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public UltraExplorerBarKeyActionMappingsCollection KeyActionMappings
        {
            get
            {
                if (this.keyActionMappings == null)
                {
                    this.keyActionMappings = new UltraExplorerBarKeyActionMappingsCollection();
                }
                return this.keyActionMappings;
            }
        }

        #endregion // KeyActionMappings
    
        #region Margins

        /// <summary>
        /// Describes the space that is between the <see cref="UltraExplorerBarGroup"/> objects and the edges of
        /// the <see cref="UltraExplorerBar"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>Margins</b> are space that appears between all of the <see cref="UltraExplorerBarGroup"/>
        /// objects (shown in the <see cref="Groups"/> collection), and the <see cref="UltraExplorerBar"/>'s edges.</p>
        /// </remarks>
        /// <returns>A <see cref="Margins"/> object.</returns>
        [LocalizedDescription("LD_UltraExplorerBar_P_Margins")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Margins Margins
        {
            get
            {
                if (null == this.margins)
                {
                    // A value of -1 on any side means "not set". In that case MarginsResolved
                    // substitutes a default that depends on the current style.
                    this.margins = new Margins(-1, -1, -1, -1, false);
                    this.margins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.margins;
            }
        }


        /// <summary>
        /// Returns true if the Margins object should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeMargins()
        {
            return this.Margins.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Margins object to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetMargins()
        {
            if (null != this.margins)
            {
                this.margins.Reset();
                // Resetting the margins changes the resolved values and the group layout. The
                // cache and the visible groups are marked dirty so that both are recomputed.
                this.marginsResolvedDirty = true;

                this.VisibleGroupsManager.VisibleGroupsDirty = true;

                // UIElement can be null, so the check is needed before dirtying its child
                // elements.
                if (null != this.UIElement)
                    this.UIElement.DirtyChildElements(true);
            }
        }

        #endregion // Margins

        #region MarginsResolved

        /// <summary>
        /// Returns the Margins that would be used by the <see cref="UltraExplorerBar"/>
        /// control if no value was applied to the <see cref="Margins"/> property. The resolved 
        /// left and top properties will be 15 pixels when the <see cref="UltraExplorerBar"/>
        /// is used as an explorer style, and 0 when being used as list bar.
        /// </summary>
        /// <returns>A <see cref="Margins"/> object that represents the applied margins.</returns>
        /// <remarks>
        /// <p class="body"><b>Margins</b> are space that appears between all of the <see cref="UltraExplorerBarGroup"/>
        /// objects (shown in the <see cref="Groups"/> collection), and the <see cref="UltraExplorerBar"/>'s edges.</p>
        /// <p class="body">
        /// In some cases a left and top margins value of 0 is used to look like a standard list
        /// bar, while in other cases where the explorer bar appearance is desired, 15 pixels of
        /// space is resolved as the margin value.</p>
        /// <p class="note"><b>Note</b> : This property displays the default values applied at runtime. These values are not 
        /// reflected in any code generated by the <see cref="UltraExplorerBar"/> designer.</p>
        /// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Margins MarginsResolved
        {
            get
            {
                // The resolved margins are rebuilt when they have been marked dirty or were never
                // computed. Otherwise the cached object is returned.
                if (this.marginsResolvedDirty || null == this.marginsResolved)
                {
					this.marginsResolved = new Margins( 0, 0, 0, 0, false );

                    // Each side that is still -1 resolves to 15 in explorer bar style and to 0 in
                    // the other styles. For example, Margins(-1, 5, -1, -1) in explorer bar style
                    // resolves to 15, 5, 15, 15.
                    if (this.Margins.Left == -1)
                        this.marginsResolved.Left = this.IsExplorerBarStyle ? 15 : 0;
                    else
                        this.marginsResolved.Left = this.Margins.Left;

                    if (this.Margins.Top == -1)
                        this.marginsResolved.Top = this.IsExplorerBarStyle ? 15 : 0;
                    else
                        this.marginsResolved.Top = this.Margins.Top;

                    if (this.Margins.Right == -1)
                        this.marginsResolved.Right = this.IsExplorerBarStyle ? 15 : 0;
                    else
                        this.marginsResolved.Right = this.Margins.Right;

                    if (this.Margins.Bottom == -1)
                        this.marginsResolved.Bottom = this.IsExplorerBarStyle ? 15 : 0;
                    else
                        this.marginsResolved.Bottom = this.Margins.Bottom;

                    this.marginsResolvedDirty = false;
                }

                return this.marginsResolved;
            }
        }

		#endregion // MarginsResolved

		#region NavigationAllowGroupReorder

        /// <summary>
        /// Specifies whether users can drag header areas to reorganize <see cref="UltraExplorerBarGroup"/> objects
        /// in the <see cref="Groups"/> collection.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationAllowGroupReorder")]
        [LocalizedCategory("LC_Behavior")]
        public bool NavigationAllowGroupReorder
        {
            get
            {
                return this.navigationAllowGroupReorder;
            }
            set
            {
                if (value != this.navigationAllowGroupReorder)
                {
                    this.navigationAllowGroupReorder = value;

                    // Layout and an immediate repaint happen only in navigation pane style. In the
                    // other styles only the change notification is raised.
                    if (this.IsOutlookNavigationPaneStyle)
                    {
                        this.VisibleGroupsManager.GroupPositionsDirty = true;
                        this.DirtyChildElements(true);
                        this.Update();
                    }

                    this.NotifyPropChange(PropertyIds.NavigationAllowGroupReorder);
                }
            }
        }

        /// <summary>
        /// Returns whether the NavigationAllowGroupReorder property should be persisted.
        /// </summary>
        protected bool ShouldSerializeNavigationAllowGroupReorder()
        {
            // The default is true, so only false is persisted.
            return this.navigationAllowGroupReorder==false;
        }

        /// <summary>
        /// Resets the NavigationAllowGroupReorder property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationAllowGroupReorder()
        {
            // Goes through the setter so that the navigation pane layout is refreshed when the
            // value changes.
            this.NavigationAllowGroupReorder = true;
            
        }

        #endregion // NavigationAllowGroupReorder

        #region NavigationCurrentGroupAreaHeaderVisible

        /// <summary>
        /// Gets/sets the value indicating whether the current group area header is visible.
        /// </summary>
        /// <remarks>
        /// <seealso cref="NavigationCurrentGroupAreaUIElement"/>
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaHeaderVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool NavigationCurrentGroupAreaHeaderVisible
        {
            get 
            { 
                return this.navigationCurrentGroupAreaHeaderVisible;
            }
            set
            {
                if ( value != this.navigationCurrentGroupAreaHeaderVisible )
                {
                    this.navigationCurrentGroupAreaHeaderVisible = value;

                    this.DirtyChildElements( );
                    this.NotifyPropChange( PropertyIds.NavigationCurrentGroupAreaHeaderVisible );
                }
            }
        }

        /// <summary>
        /// Returns whether the NavigationCurrentGroupAreaHeaderVisible property should be persisted.
        /// </summary>
        protected bool ShouldSerializeNavigationCurrentGroupAreaHeaderVisible()
        {
            // The default is true, so only false is persisted.
            return this.navigationCurrentGroupAreaHeaderVisible == false;
        }

        /// <summary>
        /// Resets the NavigationCurrentGroupAreaHeaderVisible property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationCurrentGroupAreaHeaderVisible()
        {
            this.NavigationCurrentGroupAreaHeaderVisible = true;
        }

        #endregion // NavigationCurrentGroupAreaHeaderVisible

        #region NavigationCurrentGroupAreaMinHeight

        /// <summary>
        /// Gets/sets the minimum height of the current group area within the Outlook 2003-style UltraExplorerBar.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaMinHeight")]
        [LocalizedCategory("LC_Appearance")]
        public int NavigationCurrentGroupAreaMinHeight
        {
            get 
            { 
                return this.navigationCurrentGroupAreaMinHeight;
            }
            set
            {
                this.SetNavigationCurrentGroupAreaMinHeight( value, true );
            }
        }

        private void SetNavigationCurrentGroupAreaMinHeight( int value, bool verify )
        {
			if ( value != this.navigationCurrentGroupAreaMinHeight )
			{
                // When verify is true, the value must be at least 0 and strictly less than the
                // control's current height. For example, a 300 pixel tall control accepts 0 to
                // 299.
                if ( verify && ( value < 0 || value >= this.Height ) )
                    throw new ArgumentOutOfRangeException( SR.GetString( "Invalid value for NavigationCurrentGroupAreaMinHeight!" ) );

                this.navigationCurrentGroupAreaMinHeight = value;

                if ( this.IsOutlookNavigationPaneStyle )
                {
                    this.VisibleGroupsManager.GroupPositionsDirty = true;
                    this.DirtyChildElements( );
                }

				this.NotifyPropChange(PropertyIds.NavigationCurrentGroupAreaMinHeight);
			}
        }

        /// <summary>
        /// Returns whether the NavigationCurrentGroupAreaMinHeight property should be persisted.
        /// </summary>
        internal protected bool ShouldSerializeNavigationCurrentGroupAreaMinHeight()
        {
            return this.navigationCurrentGroupAreaMinHeight != DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
        }

        /// <summary>
        /// Resets the NavigationCurrentGroupAreaMinHeight property. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationCurrentGroupAreaMinHeight()
        {
            // The height check is skipped here so that resetting cannot throw, even when the
            // control is shorter than the default.
            this.SetNavigationCurrentGroupAreaMinHeight( DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT, false );
        }
        

        #endregion // NavigationCurrentGroupAreaMinHeight

		#region NavigationCurrentGroupAreaUIElement

        /// <summary>
        /// Returns the UI element of the <see cref="UltraExplorerBarGroup"/> header UI element that appears
        /// in the UltraExplorerBar in Outlook navigation pane style.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaUIElement")]
		public GroupUIElement NavigationCurrentGroupAreaUIElement
        {
            get
            {
                // Walks the current element tree. It returns null until a group area element with
                // a group element exists.
                GroupAreaUIElement groupAreaElement = this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

                return null != groupAreaElement ? groupAreaElement.GetDescendant( typeof( GroupUIElement ) ) as GroupUIElement : null;
            }
        }   

		#endregion // NavigationCurrentGroupAreaUIElement

        #region NavigationMaxGroupHeaders

        /// <summary>
        /// Gets/sets the maximum number of group headers to display in the <see cref="UltraExplorerBar"/>.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationMaxGroupHeaders")]
        [LocalizedCategory("LC_Appearance")]
        public int NavigationMaxGroupHeaders
        {
            get { return this.navigationMaxGroupHeaders; }
            set
            {
                if ( value != this.navigationMaxGroupHeaders)
                {
                    // A value of -1 is allowed and is the default. Any value below -1 is rejected,
                    // and the check only runs when the value changes.
                    if ( value < -1 )
                        throw new ArgumentOutOfRangeException( SR.GetString( "Invalid value for NavigationMaxGroupHeaders!" ) );

                    this.navigationMaxGroupHeaders = value;

                    if ( this.IsOutlookNavigationPaneStyle )
                    {
                        this.VisibleGroupsManager.GroupPositionsDirty = true;

                        this.DirtyChildElements( true );
                        this.Update( );
                    }

                    this.NotifyPropChange(PropertyIds.NavigationMaxGroupHeaders);
                }
            }
        }

        /// <summary>
        /// Tells if the NavigationMaxGroupHeaders property is different than the default.
        /// </summary>
        internal protected bool ShouldSerializeNavigationMaxGroupHeaders()
        {
            // The default is -1, and it must match ResetNavigationMaxGroupHeaders.
            return this.navigationMaxGroupHeaders != -1;
        }

        /// <summary>
        /// Resets the NavigationMaxGroupHeaders property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationMaxGroupHeaders()
        {
            this.NavigationMaxGroupHeaders = -1;
        }

        #endregion // NavigationMaxGroupHeaders

        #region NavigationOverflowButtonAreaAppearance

        /// <summary>
        /// The appearance of the overflow buttons area at the bottom of the explorer bar in NavigationPane and Outlook 2003 style when there
        /// are not enough group headers to fit in the explorer bar and the overflow area is shown.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NavigationOverflowButtonAreaAppearance
        {
            get
            {
                if (this.navigationOverflowButtonAreaAppearanceHolder == null)
                {
                    this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
                    this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

				// The holder's collection is set to the control's Appearances on every get, so
				// that a holder created early resolves against the current collection.
				this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;

                return this.navigationOverflowButtonAreaAppearanceHolder.Appearance;
            }
            set
            {
                // The assignment still goes through when the holder is missing or has no
                // appearance yet, even if the value compares equal. This ensures the holder is
                // created and the change is raised.
                if (null == this.navigationOverflowButtonAreaAppearanceHolder ||
                    false == this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance ||
                    value != this.navigationOverflowButtonAreaAppearanceHolder.Appearance )
                {
                    if (this.navigationOverflowButtonAreaAppearanceHolder == null)
                    {
                        this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
                        this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                    }

					this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;
                    this.navigationOverflowButtonAreaAppearanceHolder.Appearance   = value;

                    this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAreaAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the NavigationOverflowButtonAreaAppearance property is being changed from the default.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool HasNavigationOverflowButtonAreaAppearance
        {
            get
            {
                return null != this.navigationOverflowButtonAreaAppearanceHolder &&
                              this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance;
            }
        }

		#endregion // NavigationOverflowButtonAreaAppearance

        #endregion // Public Properties
    }
}
