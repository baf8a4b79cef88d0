/*
 * Holds the settings that all instances of a popup gallery tool share, puts an accessibility
 * object on the gallery's drop-down filter bar, and supplies the type converters that map keys to
 * items and group filters. The shared-property members follow one pattern: a setter returns at
 * once when the value has not changed, otherwise it calls the owning tool's VerifyCanBeModified,
 * stores the value, adjusts any related fields and raises a notification tagged with a PropertyIds
 * value. Each ShouldSerializeX/ResetX pair reports a non-default value and restores the default
 * through the setter, so a reset raises the same notifications. The column limits clamp one
 * another through their own setters, and the item-size getters cache measured sizes until a setter
 * clears the cache. The converters resolve keys against the tool found in the descriptor context,
 * and the filter-bar accessible object reads all of its state live from the gallery instance.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup tool, with gallery UI, that contains no other tools.
	/// </summary>
	/// <remarks>
	/// <p class="body">Popup gallery tools contain a set of GalleryToolItems that are displayed in the popup UI. This UI presents the gallery items arrange (optionally) in a tile-style multicolumn format, which supports automatic reflow based on the available space. The items in a popup gallery tool can optionally be organized into groups and filtered using the tool's filter bar, which is displayed in the popup UI if the tool has filters defined.</p>
	/// <p class="body">Gallery items and gallery item groups may be reordered within their owning collections, and their key, AppStyling role and image index may be specified independently. A single image list is shared by all items, and set via the 
	/// GalleryToolItemSettings.Images property. Layout settings, such as item and group size, can be specified using properties of the GalleryToolItemSettings object.</p>
	/// <p class="body">Gallery items can also be configured to have one of four shapes (image, button, list item or listitem large).</p>
	/// <p><seealso cref="PopupMenuTool.MenuAgent"/>
	/// <seealso cref="PopupMenuTool.GetDropDownUIElement"/>
	/// <seealso cref="PopupMenuTool.ToolActivated"/>
	/// <seealso cref="PopupMenuTool.ToolClosedUp"/>
	/// <seealso cref="PopupMenuTool.ToolDropDown"/>
	/// </p>
	/// </remarks>
	public partial class PopupGalleryTool : Infragistics.Win.UltraWinToolbars.PopupMenuTool,ISerializable
	{
		#region GalleryToolExtraSharedProps

		private partial class GalleryToolExtraSharedProps : SubObjectBase
		{
			#region Items

			/// <summary>
			/// Built on first read and bound to the owning tool. Its SubObjectPropChanged event is
			/// routed to SubObjectPropChangeHandler, so changes made inside the collection also
			/// surface through these shared props. The backing field stays null until this getter
			/// runs.
			/// </summary>
			internal GalleryToolItemCollection Items
			{
				get
				{
					if ( null == this.items )
					{
						this.items = new GalleryToolItemCollection( owningTool );
						this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					return this.items;
				}
			}

			/// <summary>
			/// Reads the field instead of Items so that a serialization query never creates an
			/// empty collection. It returns false when the collection was never built or when the
			/// collection reports nothing to save.
			/// </summary>
			internal bool ShouldSerializeItems()
			{
				return null != this.items && this.items.ShouldSerialize();
			}

			/// <summary>
			/// Works on the field directly, so it acts on the collection that the Items getter
			/// created earlier.
			/// </summary>
			internal void ResetItems()
			{
				this.items.Reset();
			}

			#endregion Items

			#region ItemSettings

			/// <summary>
			/// Created lazily in the same way as Items, and hooked to the same change handler so
			/// that edits made inside the settings object propagate upward.
			/// </summary>
			internal GalleryToolItemSettings ItemSettings
			{
				get
				{
					if ( null == this.itemSettings )
					{
						this.itemSettings = new GalleryToolItemSettings( owningTool );
						this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					return this.itemSettings;
				}
			}

			internal bool ShouldSerializeItemSettings()
			{
				return null != this.itemSettings && this.itemSettings.ShouldSerialize();
			}

			/// <summary>
			/// Does nothing when the settings object was never created, because there is nothing to
			/// restore.
			/// </summary>
			internal void ResetItemSettings()
			{
				if ( null != this.itemSettings )
					this.itemSettings.Reset();
			}

			#endregion ItemSettings

			#region ItemSizeInDropDown

			/// <summary>
			/// An explicit item size for the drop-down. Changing it empties
			/// cachedItemSizeInDropDown so that ItemSizeInDropDownResolved measures again.
			/// VerifyCanBeModified runs before the field changes, so if it throws, the old size
			/// stays in place.
			/// </summary>
			internal Size ItemSizeInDropDown
			{
				get { return this.itemSizeInDropDown; }
				set
				{
					if ( this.itemSizeInDropDown != value )
					{
						this.owningTool.VerifyCanBeModified();

						this.itemSizeInDropDown = value;
						this.cachedItemSizeInDropDown = Size.Empty;

						this.owningTool.CallNotifyPropChange( PropertyIds.ItemSizeInDropDown );
					}
				}
			}

			/// <summary>
			/// This same test decides whether ItemSizeInDropDownResolved uses the explicit size or
			/// a measured one. Any size other than DEFAULT_ITEMSIZEINDROPDOWN counts as explicit.
			/// </summary>
			internal bool ShouldSerializeItemSizeInDropDown()
			{
				return DEFAULT_ITEMSIZEINDROPDOWN != this.ItemSizeInDropDown;
			}

			internal void ResetItemSizeInDropDown()
			{
				this.ItemSizeInDropDown = DEFAULT_ITEMSIZEINDROPDOWN;
			}

			/// <summary>
			/// Returns the explicit size when one is set. For example, if ItemSizeInDropDown is
			/// 48x48 and that differs from the default, 48x48 comes back without the cache being
			/// touched. Otherwise every item of every group from GetAllGroups is passed to
			/// GetMaxCellSize, which accumulates into the cache by ref, and the cached value is
			/// returned on later reads.
			/// </summary>
			internal Size ItemSizeInDropDownResolved
			{
				get
				{
					if ( this.ShouldSerializeItemSizeInDropDown() )
						return this.itemSizeInDropDown;

					// An empty cache means "not yet measured". If a measurement still leaves the
					// cache empty, for example because there are no groups, the loop runs again on
					// the next read.
					if ( this.cachedItemSizeInDropDown.IsEmpty )
					{
						foreach ( GalleryToolItemGroup group in this.GetAllGroups() )
						{
							foreach ( GalleryToolItem item in group.Items )
							{
								// The group is passed along with the item, and the owning tool's
								// ShowItemTextInDropDown decides whether text is part of the
								// measurement.
								GetMaxCellSize( item, group, this.owningTool.ShowItemTextInDropDown, ref cachedItemSizeInDropDown );
							}
						}
					}

					return this.cachedItemSizeInDropDown;
				}
			}

			#endregion ItemSizeInDropDown

			#region ItemSizeInPreview

			/// <summary>
			/// The preview counterpart of ItemSizeInDropDown. A change empties
			/// cachedItemSizeInPreview so that the resolved preview size is measured again.
			/// </summary>
			internal Size ItemSizeInPreview
			{
				get { return this.itemSizeInPreview; }
				set
				{
					if ( this.itemSizeInPreview != value )
					{
						this.owningTool.VerifyCanBeModified();

						this.itemSizeInPreview = value;
						this.cachedItemSizeInPreview = Size.Empty;

						this.owningTool.CallNotifyPropChange( PropertyIds.ItemSizeInPreview );
					}
				}
			}

			/// <summary>
			/// The preview size is compared with DEFAULT_ITEMSIZEINDROPDOWN, so both sizes treat
			/// the same constant as their default.
			/// </summary>
			internal bool ShouldSerializeItemSizeInPreview()
			{
				return DEFAULT_ITEMSIZEINDROPDOWN != this.ItemSizeInPreview;
			}

			internal void ResetItemSizeInPreview()
			{
				this.ItemSizeInPreview = DEFAULT_ITEMSIZEINDROPDOWN;
			}

			/// <summary>
			/// An explicit size wins. Otherwise items are measured only while showPreviewInRibbon
			/// is true, and they are taken from the flat Items collection with a null group under
			/// ShowItemTextInPreview. Because the ShowPreviewInRibbon setter empties this cache, a
			/// hidden preview with no explicit size resolves to Size.Empty.
			/// </summary>
			internal Size ItemSizeInPreviewResolved
			{
				get
				{
					if ( this.ShouldSerializeItemSizeInPreview() )
						return this.itemSizeInPreview;

					if ( this.cachedItemSizeInPreview.IsEmpty && this.showPreviewInRibbon )
					{
						foreach ( GalleryToolItem item in this.Items )
							GetMaxCellSize( item, null, this.owningTool.ShowItemTextInPreview, ref cachedItemSizeInPreview );
					}

					return this.cachedItemSizeInPreview;
				}
			}

			#endregion ItemSizeInPreview

			#region ItemStyle

			/// <summary>
			/// The field is stored before SelectedItem is cleared. The SelectedItem setter rejects
			/// only a non-null value under Button style, so clearing it here is allowed. It
			/// un-marks the old item and raises its own SelectedItem notification before the
			/// ItemStyle notification goes out.
			/// </summary>
			internal ItemStyle ItemStyle
			{
				get { return this.itemStyle; }
				set
				{
					if ( this.itemStyle != value )
					{
						this.owningTool.VerifyCanBeModified();

						// Rejects undefined values such as a cast integer that names no member.
						// This check comes after the equality test, so assigning the current value
						// never throws.
						if ( !Enum.IsDefined( typeof( ItemStyle ), value ) )
							throw new InvalidEnumArgumentException( "value", (int)value, typeof( ItemStyle ) );

						this.itemStyle = value;

						if ( ItemStyle.Button == this.itemStyle )
							this.SelectedItem = null;

						this.owningTool.CallNotifyPropChange( PropertyIds.ItemStyle );
					}
				}
			}

			/// <summary>
			/// Button is the default style, and under it SelectedItem must stay null.
			/// </summary>
			internal bool ShouldSerializeItemStyle()
			{
				return ItemStyle.Button != this.ItemStyle;
			}

			internal void ResetItemStyle()
			{
				this.ItemStyle = ItemStyle.Button;
			}

			#endregion ItemStyle

			#region MaxDropDownColumns

			/// <summary>
			/// Zero means "no maximum": ShouldSerialize treats 0 as the default, and the Min setter
			/// skips its check when the maximum is 0. A negative value throws even when it equals
			/// nothing stored. For a non-zero maximum, the minimum and preferred counts are lowered
			/// to it before the field is stored, so the nested setters still see the old maximum.
			/// Example: min 3, preferred 5, new max 4 gives preferred 4, then max 4.
			/// </summary>
			internal int MaxDropDownColumns
			{
				get { return this.maxDropDownColumns; }
				set
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidMaxDropDownColumns" ) );

					if ( this.maxDropDownColumns != value )
					{
						this.owningTool.VerifyCanBeModified();

						if ( 0 != value )
						{
							if ( this.minDropDownColumns > value )
								this.MinDropDownColumns = value;

							if ( this.preferredDropDownColumns > value )
								this.PreferredDropDownColumns = value;
						}

						this.maxDropDownColumns = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.MaxDropDownColumns );
					}
				}
			}

			internal bool ShouldSerializeMaxDropDownColumns()
			{
				return 0 != this.MaxDropDownColumns;
			}

			internal void ResetMaxDropDownColumns()
			{
				this.MaxDropDownColumns = 0;
			}

			#endregion MaxDropDownColumns

			#region MaxPreviewColumns

			/// <summary>
			/// The value must lie between 1 and DEFAULT_MAXPREVIEWCOLUMNS, and both bounds are
			/// checked before the equality test. The default is the upper bound itself. Lowering
			/// the maximum below the current minimum pulls the minimum down first, through its
			/// setter.
			/// </summary>
			internal int MaxPreviewColumns
			{
				get { return this.maxPreviewColumns; }
				set
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidMaxPreviewColumnsMustBePositive" ) );

					if ( value > PopupGalleryTool.DEFAULT_MAXPREVIEWCOLUMNS )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidMaxPreviewColumnsMustBeUnder256" ) );

					if ( this.maxPreviewColumns != value )
					{
						this.owningTool.VerifyCanBeModified();

						if ( this.minPreviewColumns > value )
							this.MinPreviewColumns = value;

						this.maxPreviewColumns = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.MaxPreviewColumns );
					}
				}
			}

			internal bool ShouldSerializeMaxPreviewColumns()
			{
				return this.MaxPreviewColumns != PopupGalleryTool.DEFAULT_MAXPREVIEWCOLUMNS;
			}

			internal void ResetMaxPreviewColumns()
			{
				this.MaxPreviewColumns = PopupGalleryTool.DEFAULT_MAXPREVIEWCOLUMNS;
			}

			#endregion MaxPreviewColumns

			#region MinDropDownColumns

			/// <summary>
			/// Must be at least 1. A non-zero maximum below the new minimum is raised to it, and a
			/// preferred count below it is raised as well. Example: max 3, preferred 2, new min 4
			/// gives max 4, preferred 4, min 4. Because the preferred default is 0, any minimum
			/// change while Preferred is still 0 also gives Preferred the new minimum.
			/// </summary>
			internal int MinDropDownColumns
			{
				get { return this.minDropDownColumns; }
				set
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidMinDropDownColumns" ) );

					if ( this.minDropDownColumns != value )
					{
						this.owningTool.VerifyCanBeModified();

						if ( 0 != this.maxDropDownColumns && this.maxDropDownColumns < value )
							this.MaxDropDownColumns = value;

						if ( this.preferredDropDownColumns < value )
							this.PreferredDropDownColumns = value;

						this.minDropDownColumns = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.MinDropDownColumns );
					}
				}
			}

			internal bool ShouldSerializeMinDropDownColumns()
			{
				return 1 != this.MinDropDownColumns;
			}

			internal void ResetMinDropDownColumns()
			{
				this.MinDropDownColumns = 1;
			}

			#endregion MinDropDownColumns

			#region MinPreviewColumns

			/// <summary>
			/// When the maximum is below the new minimum, it is raised through the
			/// MaxPreviewColumns setter. That setter enforces the upper bound, so a minimum above
			/// DEFAULT_MAXPREVIEWCOLUMNS throws there, before minPreviewColumns is assigned, and
			/// the old minimum is kept.
			/// </summary>
			internal int MinPreviewColumns
			{
				get { return this.minPreviewColumns; }
				set
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidMinPreviewColumns" ) );

					if ( this.minPreviewColumns != value )
					{
						this.owningTool.VerifyCanBeModified();

						if ( this.maxPreviewColumns < value )
							this.MaxPreviewColumns = value;

						this.minPreviewColumns = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.MinPreviewColumns );
					}
				}
			}

			internal bool ShouldSerializeMinPreviewColumns()
			{
				return 1 != this.MinPreviewColumns;
			}

			internal void ResetMinPreviewColumns()
			{
				this.MinPreviewColumns = 1;
			}

			#endregion MinPreviewColumns

			#region PreferredDropDownColumns

			/// <summary>
			/// The setter and Reset both go through SetPreferredDropDownColumns. The setter passes
			/// true as the second argument and Reset passes false. The default value is 0.
			/// </summary>
			internal int PreferredDropDownColumns
			{
				get { return this.preferredDropDownColumns; }
				set { this.SetPreferredDropDownColumns( value, true ); }
			}

			internal bool ShouldSerializePreferredDropDownColumns()
			{
				return 0 != this.PreferredDropDownColumns;
			}

			internal void ResetPreferredDropDownColumns()
			{
				this.SetPreferredDropDownColumns( 0, false );
			}

			#endregion PreferredDropDownColumns

			#region PreviewItemAreaAppearance

			/// <summary>
			/// Creates the appearance holder on first read and hooks it to the change handler.
			/// SetAppearanceHolderCollection is called with the owning tool's current
			/// ToolbarsManager on every read, not only when the holder is created.
			/// </summary>
			internal AppearanceBase PreviewItemAreaAppearance
			{
				get 
				{ 
					if ( null == this.previewItemAreaAppearanceHolder )
					{
						this.previewItemAreaAppearanceHolder = new AppearanceHolder();
						this.previewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.previewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager );

					return this.previewItemAreaAppearanceHolder.Appearance;
				}
				set
				{
					// Proceeds when there is no holder yet, when the holder has no appearance, or
					// when a different appearance object is assigned, so assigning the appearance
					// already held is a no-op. The notification is raised through this object's
					// NotifyPropChange, and it is suppressed while isInitializing is set.
					if ( null == this.previewItemAreaAppearanceHolder ||
                        false == this.previewItemAreaAppearanceHolder.HasAppearance ||
                        value != this.previewItemAreaAppearanceHolder.Appearance )
					{
						if ( null == this.previewItemAreaAppearanceHolder )
						{
							this.previewItemAreaAppearanceHolder = new AppearanceHolder();
							this.previewItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.previewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager );

						this.previewItemAreaAppearanceHolder.Appearance = value;

						if ( !this.isInitializing )
							this.NotifyPropChange( PropertyIds.PreviewItemAreaAppearance );
					}
				}
			}

			/// <summary>
			/// Answers without creating the holder, so a query never allocates one.
			/// </summary>
			internal bool HasPreviewItemAreaAppearance
			{
				get
				{
					return null != this.previewItemAreaAppearanceHolder && this.previewItemAreaAppearanceHolder.HasAppearance;
				}
			}

			internal bool ShouldSerializePreviewItemAreaAppearance()
			{
				return HasPreviewItemAreaAppearance && this.previewItemAreaAppearanceHolder.ShouldSerialize();
			}

			/// <summary>
			/// Notifies only when an appearance actually existed. Resetting an unset appearance
			/// raises nothing.
			/// </summary>
			internal void ResetPreviewItemAreaAppearance()
			{
				if ( this.HasPreviewItemAreaAppearance )
				{
					this.previewItemAreaAppearanceHolder.Reset();
					this.NotifyPropChange( PropertyIds.PreviewItemAreaAppearance );
				}
			}

			#endregion PreviewItemAreaAppearance

			#region SelectedGroupFilter

			/// <summary>
			/// The getter runs VerifyGroupsInSelectedFilter before returning the field. A non-null
			/// value must belong to GroupFilters, and null is allowed only while GroupFilters is
			/// empty. Both checks run before VerifyCanBeModified, so an invalid value throws
			/// whether or not the tool may be modified.
			/// </summary>
			internal GalleryToolItemGroupFilter SelectedGroupFilter
			{
				get
				{
					this.VerifyGroupsInSelectedFilter( );
					return this.selectedGroupFilter;
				}
				set
				{
                    if ( this.selectedGroupFilter != value )
					{
                        if ( null != value && !this.GroupFilters.Contains( value ) )
                            throw new ArgumentException( SR.GetString("NewSelectedGroupFilterNotInCollection"), "value" );

                        if ( null == value && this.GroupFilters.Count > 0 )
                            throw new ArgumentException( SR.GetString("SelectedGroupFilterMustBeNonNull"), "value" );

						this.owningTool.VerifyCanBeModified();

                        // Leaving a real filter un-marks that filter. Leaving the null selection
                        // instead clears the filtered-in flag that the null case had set on every
                        // group.
                        if ( null != this.selectedGroupFilter )
                            this.selectedGroupFilter.SetIsSelectedInternal( false );
                        else
                        {
                            foreach ( GalleryToolItemGroup group in this.Groups )
                                group.SetIsFilteredInInternal( false );
                        }
                    
                        // The key is kept in step with the object, so SelectedGroupFilterKey
                        // reports the key of whatever filter was set directly.
                        this.selectedGroupFilter = value;
                        this.selectedGroupFilterKey = null == value ? null : value.Key;
                    
                        // Selecting null marks every group as filtered in. This is the only state
                        // allowed when no filters exist.
                        if ( null != this.selectedGroupFilter )
                            this.selectedGroupFilter.SetIsSelectedInternal( true );
                        else
                        {
                            foreach ( GalleryToolItemGroup group in this.Groups )
                                group.SetIsFilteredInInternal( true );
                        }

						// Open drop-downs are refreshed before the notification so that they
						// reflect the new filter.
						this.owningTool.RefreshOpenDropDowns( );

						this.owningTool.CallNotifyPropChange( PropertyIds.SelectedGroupFilter );
					}
				}
			}

			/// <summary>
			/// Non-default only when filters exist and the selection is not the first one. Reading
			/// SelectedGroupFilter here also runs VerifyGroupsInSelectedFilter.
			/// </summary>
			internal bool ShouldSerializeSelectedGroupFilter()
			{
				return this.GroupFilters.Count > 0 && this.SelectedGroupFilter != this.GroupFilters[ 0 ];
			}

			/// <summary>
			/// Picks the first filter, or null when there are none. This matches the setter's rule
			/// that null is allowed only with an empty GroupFilters, so a reset never hits its
			/// exceptions.
			/// </summary>
			internal void ResetSelectedGroupFilter()
			{
				if ( this.GroupFilters.Count > 0 )
					this.SelectedGroupFilter = this.GroupFilters[ 0 ];
				else
					this.SelectedGroupFilter = null;
			}

			/// <summary>
			/// Key of the selected group filter.
			/// </summary>
			public string SelectedGroupFilterKey
			{
				get
				{
					return this.selectedGroupFilterKey;
				}
				// When there is no toolbars manager, or its manager is not yet Initialized, only
				// the key is stored and nothing is resolved. Once the manager is initialized,
				// SetSelectedFilterByKey resolves the key. The field is not assigned directly on
				// that path.
				set
				{
					if ( this.selectedGroupFilterKey != value )
					{
                        this.owningTool.VerifyCanBeModified();

                        if ( null != this.owningTool.ToolbarsManager && this.owningTool.ToolbarsManager.Initialized )
                        {
                            SetSelectedFilterByKey( value, true );
                        }
                        else
                        {
                            this.selectedGroupFilterKey = value;
                        }
					}
				}
			}

			#endregion SelectedGroupFilter

			#region SelectedItem

			/// <summary>
			/// A non-null value must be in Items, which builds the collection if needed. It is also
			/// refused while ItemStyle is Button. These checks run before VerifyCanBeModified, and
			/// null is always accepted. The old item is un-marked before the new one is marked, and
			/// the key field mirrors the item's Key, or null.
			/// </summary>
			internal GalleryToolItem SelectedItem
			{
				get
				{
					return this.selectedItem;
				}
				set
				{
                    if ( this.selectedItem != value )
					{
                        if ( null != value && !this.Items.Contains( value ) )
                            throw new ArgumentException( SR.GetString("NewSelectedItemNotInCollection"), "value" );

                        if ( null != value && ItemStyle.Button == this.ItemStyle )
							throw new InvalidOperationException( SR.GetString("NoSelectedItemWhenItemStyleIsButton") );

						this.owningTool.VerifyCanBeModified();

                        if ( null != this.selectedItem )
                            this.selectedItem.SetIsSelectedInternal( false );
    
                        this.selectedItem = value;
                        this.selectedItemKey = null == value ? null : value.Key;
                    
                        if ( null != this.selectedItem )
                            this.selectedItem.SetIsSelectedInternal( true );
                    
						this.owningTool.CallNotifyPropChange( PropertyIds.SelectedItem );
					}
				}
			}

			/// <summary>
			/// Any selected item is non-default, because the default is no selection.
			/// </summary>
			internal bool ShouldSerializeSelectedItem()
			{
				return null != this.SelectedItem;
			}

			internal void ResetSelectedItem()
			{
				this.SelectedItem = null;
			}

			/// <summary>
			/// Key of the selected item.
			/// </summary>
			public string SelectedItemKey
			{
				get
				{
					return this.selectedItemKey;
				}
				// Uses the same deferral as SelectedGroupFilterKey. Before the manager is
				// initialized, only the key is stored. After that, SetSelectedItemByKey resolves
				// it.
				set
				{
					if ( this.selectedItemKey != value )
					{
                        this.owningTool.VerifyCanBeModified();

                        if ( null != this.owningTool.ToolbarsManager && this.owningTool.ToolbarsManager.Initialized )
                        {
                            SetSelectedItemByKey( value, true );
                        }
                        else
                        {
                            this.selectedItemKey = value;
                        }
					}
				}
			}

			#endregion SelectedItem

			#region ShowFilterBar

			/// <summary>
			/// Defaults to true, so only false is serialized and Reset restores true.
			/// </summary>
			internal bool ShowFilterBar
			{
				get { return this.showFilterBar; }
				set
				{
					if ( this.showFilterBar != value )
					{
						this.owningTool.VerifyCanBeModified();

						this.showFilterBar = value;
						this.owningTool.CallNotifyPropChange( PropertyIds.ShowFilterBar );
					}
				}
			}

			internal bool ShouldSerializeShowFilterBar()
			{
				return false == this.ShowFilterBar;
			}

			internal void ResetShowFilterBar()
			{
				this.ShowFilterBar = true;
			}

			#endregion ShowFilterBar

			#region ShowItemText

			/// <summary>
			/// After validation and storing, ResetCache is called before the notification is
			/// raised.
			/// </summary>
			internal ShowGalleryItemText ShowItemText
			{
				get { return this.showItemText; }
				set
				{
					if ( this.showItemText != value )
					{
						this.owningTool.VerifyCanBeModified();

						if ( !Enum.IsDefined( typeof( ShowGalleryItemText ), value ) )
							throw new InvalidEnumArgumentException( "value", (int)value, typeof( ShowGalleryItemText ) );

						this.showItemText = value;

						this.ResetCache();

						this.owningTool.CallNotifyPropChange( PropertyIds.ShowItemText );
					}
				}
			}

			internal bool ShouldSerializeShowItemText()
			{
				return ShowGalleryItemText.Default != this.ShowItemText;
			}

			internal void ResetShowItemText()
			{
				this.ShowItemText = ShowGalleryItemText.Default;
			}

			#endregion ShowItemText

			#region ShowPreviewInRibbon

			/// <summary>
			/// The preview size cache is emptied so that it is measured afresh. After the
			/// notification, turning the preview off disposes and nulls previewInfo on every tool
			/// instance that shares these props.
			/// </summary>
			internal bool ShowPreviewInRibbon
			{
				get { return this.showPreviewInRibbon; }
				set
				{
					if ( this.showPreviewInRibbon != value )
					{
						this.owningTool.VerifyCanBeModified();

						this.showPreviewInRibbon = value;
						this.cachedItemSizeInPreview = Size.Empty;

						this.owningTool.CallNotifyPropChange( PropertyIds.ShowPreviewInRibbon );

						if ( !this.showPreviewInRibbon )
						{
                            foreach ( PopupGalleryTool instance in this.owningTool.SharedProps.ToolInstances )
                            {
                                if ( null != instance.previewInfo )
                                {
                                    instance.previewInfo.Dispose();
                                    instance.previewInfo = null;
                                }
                            }
						}
					}
				}
			}

			internal bool ShouldSerializeShowPreviewInRibbon()
			{
				return false == this.ShowPreviewInRibbon;
			}

			internal void ResetShowPreviewInRibbon()
			{
				this.ShowPreviewInRibbon = true;
			}

			#endregion ShowPreviewInRibbon

			#region UseLargeImagesInItems

			/// <summary>
			/// Defaults to true. A change calls ResetCache before raising its notification.
			/// </summary>
			internal bool UseLargeImagesInItems
			{
				get { return this.useLargeImagesInItems; }
				set
				{
					if ( this.useLargeImagesInItems != value )
					{
						this.owningTool.VerifyCanBeModified();

						this.useLargeImagesInItems = value;

						this.ResetCache();
						this.owningTool.CallNotifyPropChange( PropertyIds.UseLargeImagesInItems );
					}
				}
			}

			internal bool ShouldSerializeUseLargeImagesInItems()
			{
				return false == this.UseLargeImagesInItems;
			}

			internal void ResetUseLargeImagesInItems()
			{
				this.UseLargeImagesInItems = true;
			}

			#endregion UseLargeImagesInItems

			#region ActivationTimer

			/// <summary>
			/// Created on first read through Utilities.CreateTimer, with activationTimer_Tick
			/// attached.
			/// </summary>
			private System.Windows.Forms.Timer ActivationTimer
			{
				get
				{
					if ( null == this.activationTimer )
					{
						this.activationTimer = Utilities.CreateTimer( );
                        this.activationTimer.Tick += new EventHandler( this.activationTimer_Tick );
					}

					return this.activationTimer;
				}
			}

            /// <summary>
            /// Acts as a one-shot timer. The field is taken and nulled first, so the next read of
            /// ActivationTimer builds a fresh timer. The timer is then stopped and disposed before
            /// FireActiveItemChangeEvent runs. A tick that arrives after the field is already null
            /// fires nothing.
            /// </summary>
            private void activationTimer_Tick(object sender, EventArgs e)
			{
				System.Windows.Forms.Timer timer = this.activationTimer;
				this.activationTimer = null;
				if ( null != timer )
				{
					timer.Stop( );
					timer.Dispose( );

					this.FireActiveItemChangeEvent( );
				}
			}

			#endregion ActivationTimer
		}

		#endregion GalleryToolExtraSharedProps

        #region "DropDownFilterBarAccessibleObject"

        /// <summary>
        /// Accessibility object for the filter bar inside a gallery instance's drop-down. It holds
        /// only the gallery instance and queries it on every call, so its bounds, name and state
        /// track the live UI.
        /// </summary>
        internal class DropDownFilterBarAccessibleObject : AccessibleObjectWrapper
        {
            private PopupGalleryTool galleryInstance = null;

            // constructors:
            #region constructor
            public DropDownFilterBarAccessibleObject(PopupGalleryTool galleryInstance)
            {
                this.galleryInstance = galleryInstance;
            }
            #endregion

            #region properties

            #region Bounds

            /// <summary>
            /// Converts the filter-bar element's client rectangle to screen coordinates through the
            /// element's control. It returns Rectangle.Empty when the element or its control is
            /// absent.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
					if ( null == this.galleryInstance.FilterBarUIElement || null == this.galleryInstance.FilterBarUIElement.Control )
						return Rectangle.Empty;

					return this.galleryInstance.FilterBarUIElement.Control.RectangleToScreen (
						this.galleryInstance.FilterBarUIElement.Rect );
                }
            }
            #endregion

            #region CanPerformDefaultAction

            /// <summary>
            /// Uses the same condition that makes DoDefaultAction return early: the gallery must be
            /// open and the filter-bar element must exist.
            /// </summary>
            protected override bool CanPerformDefaultAction
            {
                get
                {
                    return this.galleryInstance.IsOpen && this.galleryInstance.FilterBarUIElement != null;
                }
            }
            #endregion

            #region DefaultAction
            /// <summary>
            /// Returns one resource string while the filter list is dropped down and another while
            /// it is not.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    if (this.galleryInstance.FilterListDropedDown)
                        return SR.GetString("GalleryFilterListClosedDefaultAction");
                    else
                        return SR.GetString("GalleryFilterListOpenedDefaultAction");
                }
            }
            #endregion

            #region Description
            /// <summary>
            /// Uses the selected filter's AccessibleDescription when it is non-empty, and falls
            /// back to the filter's Text.
            /// </summary>
            public override string Description
            {
                get
                {
					GalleryToolItemGroupFilter groupFilter = this.galleryInstance.SelectedGroupFilter;

					string description = groupFilter.AccessibleDescription;
					if ( null != description && description.Length > 0 )
						return description;

					return groupFilter.Text;
                }
            }
            #endregion

            #region Name
            /// <summary>
            /// A name set explicitly on the base class wins. After that comes the selected filter's
            /// AccessibleName, then its Text.
            /// </summary>
            public override string Name
            {
                get
                {
					string name = base.Name;
					if ( null != name && name.Length > 0 )
						return name;

					GalleryToolItemGroupFilter groupFilter = this.galleryInstance.SelectedGroupFilter;

					name = groupFilter.AccessibleName;
					if ( null != name && name.Length > 0 )
						return name;

					return groupFilter.Text;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion

            #region Parent
            /// <summary>
            /// The parent is the gallery instance's accessible object for the drop-down area.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
					return this.galleryInstance.GetAccessibleObject( GalleryArea.DropDown );
                }
            }
            #endregion

            #region Role
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.MenuItem;
                }
            }
            #endregion

            #region State
            /// <summary>
            /// Always includes Focusable and HasPopup. Pressed is added while the filter list is
            /// dropped down, and Focused while the filter bar is active. Example: an open list on
            /// an active bar gives Focusable, HasPopup, Pressed and Focused.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates states = AccessibleStates.None;

                    states |= AccessibleStates.Focusable;
                    states |= AccessibleStates.HasPopup;

                    if (this.galleryInstance.FilterListDropedDown)
                        states |= AccessibleStates.Pressed;
                    if (this.galleryInstance.IsFilterBarActive)
                        states |= AccessibleStates.Focused;

                    return states;
                }
            }
            #endregion

            #endregion

            #region methods

            #region DoDefaultAction
            public override void DoDefaultAction()
            {
                if (!this.galleryInstance.IsOpen || this.galleryInstance.FilterBarUIElement == null)
                    return;

                // Opens the filter list popup over the filter-bar element's rectangle in its
                // control.
                this.galleryInstance.ShowFilterListPopup(this.galleryInstance.FilterBarUIElement.Control,
                    this.galleryInstance.FilterBarUIElement.Rect, true);
            }
            #endregion

            #region GetChild

            public override AccessibleObject GetChild(int index)
            {
                // no children
                return null;
            }
            #endregion

            #region GetChildCount
            public override int GetChildCount()
            {
                // no children
                return 0;
            }
            #endregion

            #region GetFocused
            /// <summary>
            /// Returns the wrapped AccessibleObject only while State reports Focused. GetSelected
            /// delegates here, so selection follows focus.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                if ((this.State & AccessibleStates.Focused) != 0)
                    return this.AccessibleObject;

                return null;
            }
            #endregion

            #region GetMarshallingControl
            /// <summary>
            /// Uses the DockWithinContainer of the manager that hosts the tool, or null when the
            /// tool has no such manager.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
				UltraToolbarsManager tbMgr = this.galleryInstance.ToolbarsManagerInControl;
				return null == tbMgr ? null : tbMgr.DockWithinContainer;
            }
            #endregion

            #region GetSelected
            public override AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }
            #endregion

            #region Navigate

            /// <summary>
            /// Returns null while the gallery is closed. Down and Next look for what follows the
            /// filter bar, Up, Left, Right and Previous stay on this object, and the child
            /// directions return null because it has no children.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                if (!this.galleryInstance.IsOpen)
                    return null;

                switch (navdir)
                {
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                    {
						// TryNavigate starts from a location with no item and no group in the
						// drop-down area and moves Down. The result can be null, a group filter,
						// or an item location, and each case is handled below.
						object nextItemLocationT = this.galleryInstance.TryNavigate(
                            new GalleryToolItem.ItemLocationInfo( null, this.galleryInstance, null, GalleryArea.DropDown),
                            NavigationAction.Down, false);

                        // When there is nowhere to go, focus stays on the filter bar itself.
                        if (nextItemLocationT == null)
                            return this.AccessibleObject;

                        if (nextItemLocationT is GalleryToolItemGroupFilter)
                            return this.galleryInstance.FilterBarAccessibleObject;

						// Any other kind of result falls through to null.
						GalleryToolItem.ItemLocationInfo nextItemLocation = nextItemLocationT as GalleryToolItem.ItemLocationInfo;
						if ( null != nextItemLocation )
						{
							return nextItemLocation.Item.AccessibleObjects.GetAccessibleObject( 
								nextItemLocation.GalleryInstance, nextItemLocation.Group, nextItemLocation.ItemLocation );
						}

                        return null;
                    }

                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Previous:
                        return this.AccessibleObject;
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;

                    default:
                        return null;
                }
            }
            #endregion

            #region Select
            /// <summary>
            /// Does nothing while the gallery is closed. Any focus or selection flag closes open
            /// submenus and then activates the filter bar, returning before RemoveSelection is
            /// looked at. RemoveSelection alone clears the active item in the drop-down area.
            /// </summary>
            public override void Select(AccessibleSelection flags)
            {
                if (!this.galleryInstance.IsOpen)
                    return;

                if ((flags & (AccessibleSelection.TakeFocus |
                        AccessibleSelection.TakeSelection |
                        AccessibleSelection.ExtendSelection |
                        AccessibleSelection.AddSelection)) != 0)
                {
					this.galleryInstance.MenuAgent.CloseOpenSubmenuTools( null, false );
					this.galleryInstance.IsFilterBarActive = true;

                    return;
                }

                if ((flags & AccessibleSelection.RemoveSelection) != 0)
                {
					this.galleryInstance.ClearActiveItem( false, GalleryArea.DropDown);
                }
            }
            #endregion
            #endregion
        }
        #endregion

		#region ItemReferenceConverter

		/// <summary>
		/// Provides the list of itmes as the standard values for 
		/// the <see cref="PopupGalleryTool.SelectedItemKey"/> property
		/// of the PopupGalleryTool.
		/// </summary>
		public class ItemReferenceConverter : System.ComponentModel.TypeConverter
		{
			#region Resources

            /// <summary>
            /// The display text for "no item". ConvertTo emits it for null, and ConvertFrom maps it
            /// back to null. It is read once, when the type is initialized.
            /// </summary>
            private static readonly string none = SR.GetString( "PopupGalleryTool_ItemReferenceConverter_None" );	
			
			#endregion // Resources

			#region ItemComparer

			/// <summary>
			/// Orders items by the text the converter produces for them, which is their Key. The
			/// comparison uses string.Compare with the invariant culture and is case-sensitive.
			/// </summary>
			private class ItemComparer : IComparer<GalleryToolItem>
			{
				private PopupGalleryTool.ItemReferenceConverter converter;

				public ItemComparer( PopupGalleryTool.ItemReferenceConverter converter )
				{
					this.converter = converter;
				}

				public int Compare( GalleryToolItem item1, GalleryToolItem item2 )
				{
					string text1 = this.converter.ConvertToString( item1 );
					string text2 = this.converter.ConvertToString( item2 );

					return string.Compare( text1, text2, false, CultureInfo.InvariantCulture );
				}
			}

			#endregion // ItemComparer

			#region ItemReferenceConverter
			/// <summary>
			/// Initializes a new instance of the ItemReferenceConverter class.
			/// </summary>
			public ItemReferenceConverter()
            { 
			}
			#endregion //ItemReferenceConverter

			#region CanConvertFrom
			/// <summary>
			/// Returns whether this converter can convert an object of the specified type to the type of this converter, using the specified context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
			/// <param name="sourceType">A Type that represents the type you want to convert from. </param>
			/// <returns>true if this converter can perform the conversion; otherwise, false. </returns>
			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				// Accepts strings only when a context is supplied, because keys can be resolved
				// only against the tool in that context.
				if ( typeof(string) == sourceType && null != context )
					return true;

				return base.CanConvertFrom( context, sourceType );
			}
			#endregion //CanConvertFrom

			#region ConvertFrom
			/// <summary>
			/// Converts the given object to the type of this converter, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
			/// <param name="culture">The CultureInfo to use as the current culture.</param>
			/// <param name="value">The Object to convert.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
                // After trimming, the none text maps to null. Any other string is matched exactly
                // and case-sensitively against the keys of the root tool's items, reached through
                // SharedProps.RootTool. Example: " Item1 " trims to "Item1" and matches an item
                // keyed "Item1", but "item1" does not. An unmatched key, or a missing context,
                // yields null instead of an exception.
                if ( !(value is string) )
                    return base.ConvertFrom( context, culture, value );

				string strValue = ((string)value).Trim();

                if ( strValue.Equals(none) )
                    return null;

                if ( null != context )
                {
                    PopupGalleryTool galleryToolInstance = context.Instance as PopupGalleryTool;
                    if ( null != galleryToolInstance  )
                    {
						galleryToolInstance = (PopupGalleryTool)galleryToolInstance.SharedProps.RootTool;

						if ( null != galleryToolInstance )
						{
							foreach ( GalleryToolItem item in galleryToolInstance.Items )
							{
								if ( item.Key == strValue )
									return item;
							}
						}
                    }
                }   

                return null;
			}
			#endregion // ConvertFrom

			#region ConvertTo
			/// <summary>
			/// Converts the given value object to the specified type using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to. </param>
			/// <returns>An Object that represents the converted value.</returns>
			/// <exception cref="T:System.ArgumentNullException">The destinationType parameter is null. </exception>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// For string output, an item yields its Key. Null or any non-item value yields the
				// none text.
				if (destinationType == null)
                    throw new ArgumentNullException("destinationType");

				if ( typeof( string ) != destinationType )
                    return base.ConvertTo( context, culture, value, destinationType );

				GalleryToolItem galleryItem = value as GalleryToolItem;
				return null != galleryItem ? galleryItem.Key : none;
			}
			#endregion //ConvertTo

			#region GetStandardValues
			/// <summary>
			/// Lists the items of the context's own tool instance, sorted with ItemComparer. Null
			/// is then inserted at index 0 even when there is no context, so the list always offers
			/// a "none" entry, which ConvertTo renders as the none text.
			/// </summary>
			public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				List<GalleryToolItem> items = new List<GalleryToolItem>( );

				if ( null != context )
				{
					PopupGalleryTool galleryToolInstance = context.Instance as PopupGalleryTool;
					if ( null != galleryToolInstance )
					{
						foreach ( GalleryToolItem item in galleryToolInstance.Items )
						{
							items.Add( item );
						}
					}

					items.Sort( new ItemComparer( this ) );
				}

                // empty first item to allow users to set the Key to null
                items.Insert( 0, null );

				return new StandardValuesCollection( items );
			}
			#endregion //GetStandardValues

			#region GetStandardValuesExclusive
			/// <summary>
			/// The property grid offers only the listed values, not free text.
			/// </summary>
			public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
			{
				return true;
			}
			#endregion //GetStandardValuesExclusive

			#region GetStandardValuesSupported
			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return true;
			}
			#endregion //GetStandardValuesSupported
		}

		#endregion // ItemReferenceConverter

		#region GroupFilterReferenceConverter

        /// <summary>
        /// Provides the list of itmes as the standard values for 
        /// the <see cref="PopupGalleryTool.SelectedGroupFilterKey"/> property
        /// of the PopupGalleryTool.
        /// </summary>
        public partial class GroupFilterReferenceConverter : System.ComponentModel.TypeConverter
        {
            #region GroupFilterReferenceConverter
            /// <summary>
            /// Initializes a new instance of the GroupFilterReferenceConverter class.
            /// </summary>
            public GroupFilterReferenceConverter( )
            {
            }
            #endregion //GroupFilterReferenceConverter

            #region CanConvertFrom
            /// <summary>
            /// Returns whether this converter can convert an object of the specified type to the type of this converter, using the specified context.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="sourceType">A Type that represents the type you want to convert from. </param>
            /// <returns>true if this converter can perform the conversion; otherwise, false. </returns>
            public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
            {
                // Behaves like ItemReferenceConverter.CanConvertFrom: strings are accepted only
                // when a context is present.
                if ( typeof( string ) == sourceType && null != context )
                    return true;

                return base.CanConvertFrom( context, sourceType );
            }
            #endregion //CanConvertFrom

            #region ConvertFrom
            /// <summary>
            /// Converts the given object to the type of this converter, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="culture">The CultureInfo to use as the current culture.</param>
            /// <param name="value">The Object to convert.</param>
            /// <returns>An Object that represents the converted value.</returns>
            public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
            {
                // There is no "none" text here. The trimmed string is matched exactly against the
                // keys of the root tool's GroupFilters, and an unmatched value, including an empty
                // one, yields null.
                if ( !( value is string ) )
                    return base.ConvertFrom( context, culture, value );

                string strValue = ( (string)value ).Trim( );

                if ( null != context )
                {
                    PopupGalleryTool galleryToolInstance = context.Instance as PopupGalleryTool;
                    if ( null != galleryToolInstance )
                    {
                        // Return group filters of the root tool.
                        //
                        galleryToolInstance = (PopupGalleryTool)galleryToolInstance.SharedProps.RootTool;

                        if ( null != galleryToolInstance )
                        {
                            foreach ( GalleryToolItemGroupFilter filter in galleryToolInstance.GroupFilters )
                            {
                                if ( filter.Key == strValue )
                                    return filter;
                            }
                        }
                    }
                }

                return null;
            }
            #endregion // ConvertFrom

            #region ConvertTo
            /// <summary>
            /// Converts the given value object to the specified type using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
            /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to. </param>
            /// <returns>An Object that represents the converted value.</returns>
            /// <exception cref="T:System.ArgumentNullException">The destinationType parameter is null. </exception>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                // Any value that is not a group filter, null included, is treated as missing. That
                // is an error when the context's tool has filters, matching the
                // SelectedGroupFilter rule that null is allowed only while GroupFilters is empty,
                // and becomes string.Empty otherwise.
                if ( destinationType == null )
                    throw new ArgumentNullException( "destinationType" );

                if ( typeof( string ) != destinationType )
                    return base.ConvertTo( context, culture, value, destinationType );
                
                GalleryToolItemGroupFilter filter = value as GalleryToolItemGroupFilter;

				if ( null == filter )
				{ 
					PopupGalleryTool galleryToolInstance = null != context ? context.Instance as PopupGalleryTool : null;

					if ( null != galleryToolInstance && galleryToolInstance.GroupFilters.Count > 0 )
						throw new ArgumentException( "The value cannot be null" );

					return string.Empty;
				}

                return filter.Key;
            }
            #endregion //ConvertTo

            #region GetStandardValues
            /// <summary>
            /// Returns a collection of group filters attached the a group tool.
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
            {
                // With a context, returns the context tool's filters sorted with
                // GroupFilterComparer and no null entry, since a filter must be selected whenever
                // any exist. Without a context, the base class answers.
                if ( null != context )
                {
                    List<GalleryToolItemGroupFilter> filters = new List<GalleryToolItemGroupFilter>( );

                    PopupGalleryTool galleryToolInstance = context.Instance as PopupGalleryTool;
                    if ( null != galleryToolInstance )
                    {
                        foreach ( GalleryToolItemGroupFilter filter in galleryToolInstance.GroupFilters )
                        {
                            filters.Add( filter );
                        }
                    }

                    filters.Sort( new GroupFilterComparer( this ) );

                    return new StandardValuesCollection( filters );
                }

                return base.GetStandardValues( context );
            }
            #endregion //GetStandardValues

            #region GetStandardValuesExclusive
            /// <summary>
            /// As with items, only the listed filters can be chosen in the property grid.
            /// </summary>
            public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
            {
                return true;
            }
            #endregion //GetStandardValuesExclusive

            #region GetStandardValuesSupported
            public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
            {
                return true;
            }
            #endregion //GetStandardValuesSupported
        }

		#endregion // GroupFilterReferenceConverter
	}
}
