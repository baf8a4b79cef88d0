using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinListView;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewDetailsSettings

	/// <summary>
	/// 'Details' view settings for the <see cref="UltraListView"/> control.
	/// </summary>
	[Serializable()]
	public class UltraListViewDetailsSettings : UltraListViewListSettingsBase, ISerializable, IDeserializationCallback
	{
        #region Member vars

        private AppearanceHolder columnHeaderAppearanceHolder = null;
        private UIElementBorderStyle columnHeaderBorderStyle = UIElementBorderStyle.Default;
        private System.Windows.Forms.ImageList columnHeaderImageList = null;
        private bool allowColumnMoving = defaultAllowColumnMoving;
        private bool allowColumnSizing = defaultAllowColumnSizing;
        private bool allowColumnSorting = defaultAllowColumnSorting;
        private Size columnHeaderImageSize = defaultColumnHeaderImageSize;
        private HeaderStyle columnHeaderStyle = HeaderStyle.Default;
        private bool columnsShowSortIndicators = defaultColumnsShowSortIndicators;
        private bool columnHeadersVisible = defaultColumnHeadersVisible;
        private bool columnsVisibleByDefault = defaultSubItemColumnsVisibleByDefault;
        private bool fullRowSelect = defaultFullRowSelect;
        private string nullText = string.Empty;
        private AppearanceHolder subItemAppearanceHolder = null;
        private SubItemTipStyle subItemTipStyle = SubItemTipStyle.Default;
        private AutoFitColumns autoFitColumns = AutoFitColumns.Default;
		private ColumnAutoSizeMode columnAutoSizeMode = ColumnAutoSizeMode.Default;

		internal static readonly bool defaultAllowColumnMoving = true;
		internal static readonly bool defaultAllowColumnSizing = true;
		internal static readonly bool defaultAllowColumnSorting = true;
		internal static readonly Size defaultColumnHeaderImageSize = new Size(16, 16);
		internal static readonly bool defaultColumnsShowSortIndicators = true;
		internal static readonly bool defaultSubItemColumnsVisibleByDefault = true;
		internal static readonly bool defaultFullRowSelect = false;
		internal static readonly bool defaultColumnHeadersVisible = true;

        #endregion //Member vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewDetailsSettings"/> class.
        /// </summary>
        public UltraListViewDetailsSettings()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewDetailsSettings"/> class.
        /// </summary>
		/// <param name="control">Reference to the <see cref="UltraListView"/> instance</param>
        internal UltraListViewDetailsSettings(UltraListView control)
            : base(control)
		{
		}
		
		#endregion // Constructor

		#region Public Properties
		
		#region AllowColumnMoving

		/// <summary>
		/// Returns or sets a value that determines whether the user is allowed to change the positions of columns.
		/// </summary>
		/// <remarks>
		/// <p class="body">AllowColumnMoving specifies whether the user is allowed to change the positions of columns.
		/// When AllowColumnMoving is True, developers can set column button and header positions at design time 
		/// by dragging and dropping columns to new positions.</p></remarks>
		/// <returns>True if the user is allowed to change the positions of columns; otherwise, false. The default value is true.</returns>
		[LocalizedDescription("UltraListViewDetailsSettings_P_AllowColumnMoving")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowColumnMoving
		{
			get { return this.allowColumnMoving; }
			set
			{
				// All simple setters follow this pattern. The field is updated and a change is
				// raised only when the value actually differs, so repeated assignments of the same
				// value are silent.
				if (value != this.allowColumnMoving)
				{
					this.allowColumnMoving = value;

					this.NotifyPropChange(PropertyIds.AllowColumnMoving);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowColumnMoving()
		{
			// Persisted only when different from the shared default; Reset uses that same default,
			// so the two stay consistent.
			return this.allowColumnMoving != defaultAllowColumnMoving;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.AllowColumnMoving"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnMoving()
		{
			// This goes through the property setter, so resetting a non-default value raises the
			// same change notification that an assignment would.
			this.AllowColumnMoving = defaultAllowColumnMoving;
		}

		#endregion // AllowColumnMoving

		#region AllowColumnSizing

		/// <summary>
		/// Returns or sets a value that determines whether the user is allowed to resize columns.
		/// </summary>
		/// <remarks>
		/// <p class="body">AllowColumnSizing specifies whether the user is allowed to change the widths of columns. 
		/// End users can change the width of a column by clicking and dragging the right edge of its header button. 
		/// To restrict an end user from changing the width of a column, set the AllowColumnSizing property to False.
		/// You cannot set individual column widths, just the width of all columns.</p>
		/// </remarks>
		/// <returns>True if ths user is allowed to resize columns; otherwise, false. The default value is true.</returns>
		[LocalizedDescription("UltraListViewDetailsSettings_P_AllowColumnSizing")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowColumnSizing
		{
			get { return this.allowColumnSizing; }
			set
			{
				if (value != this.allowColumnSizing)
				{
					this.allowColumnSizing = value;

					this.NotifyPropChange(PropertyIds.AllowColumnSizing);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowColumnSizing()
		{
			return this.allowColumnSizing != defaultAllowColumnSizing;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.AllowColumnSizing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnSizing()
		{
			this.AllowColumnSizing = defaultAllowColumnSizing;
		}

		#endregion // AllowColumnSizing

		#region AllowColumnSorting

		/// <summary>
		/// Returns or sets a value that determines whether the user is allowed to sort columns.
		/// </summary>
		/// <remarks>
		/// <p class="body">When AllowColumnSorting is True, end users can sort columns in a View Details UltraListView control 
		/// by clicking the header button of a column. If the Columns property of a View Details UltraListView control 
		/// contains more than one column, then sorting is done by the item text in the first column. 
		/// Users can sort items according to the text in any column by clicking on that column's header button. 
		/// To restrict an end user from changing the item sort order in a View Details UltraListView control, 
		/// set the AllowColumnSorting property to False.</p>
		/// </remarks>
		/// <returns>True if the user is allowed to sort columns; otherwise, false. The default value is true.</returns>
		[LocalizedDescription("UltraListViewDetailsSettings_P_AllowColumnSorting")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowColumnSorting
		{
			get { return this.allowColumnSorting; }
			set
			{
				if (value != this.allowColumnSorting)
				{
					this.allowColumnSorting = value;

					this.NotifyPropChange(PropertyIds.AllowColumnSorting);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowColumnSorting()
		{
			return this.allowColumnSorting != defaultAllowColumnSorting;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.AllowColumnSorting"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnSorting()
		{
			this.AllowColumnSorting = defaultAllowColumnSorting;
		}

		#endregion // AllowColumnSorting

		#region ColumnHeaderAppearance

		/// <summary>
		/// Returns or sets the appearance for the <see cref="UltraListView"/> control's column headers
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="UltraListViewDetailsSettings.HasColumnHeaderAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.ResetColumnHeaderAppearance"/>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ColumnHeaderAppearance
		{
			get 
			{ 
				// The holder is created lazily on first access and hooked to the change handler
				// right away, so that edits to the appearance propagate. Reading this property
				// therefore allocates the holder; use HasColumnHeaderAppearance to test without
				// allocating.
				if (this.columnHeaderAppearanceHolder == null)
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// We may still not have a Collection if setting the collection caused the Control to be initialized.
				if (this.columnHeaderAppearanceHolder.Collection == null && this.Control != null)
					this.columnHeaderAppearanceHolder.Collection = this.Control.Appearances;

				return this.columnHeaderAppearanceHolder.Appearance; 
			}
			set 
			{
				if (this.columnHeaderAppearanceHolder == null)
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// We may still not have a Collection if setting the collection caused the Control to be initialized.
				if (this.columnHeaderAppearanceHolder.Collection == null && this.Control != null)
					this.columnHeaderAppearanceHolder.Collection = this.Control.Appearances;

				// The notification is raised only when a different appearance object is assigned.
				// Setting the same instance again does nothing.
				if (value != this.columnHeaderAppearanceHolder.Appearance)
				{
					this.columnHeaderAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.ColumnHeaderAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates if an <see cref="Appearance"/> has been allocated 
		/// </summary>
		/// <remarks>
		/// <para class="body">The HasAppearance property can be used to determine if an <see cref="Appearance"/> object has already been allocated.
		/// <p class="note"><b>Note:</b> Accessing the <see cref="UltraListViewDetailsSettings.ColumnHeaderAppearance"/> property will force the allocation of an underlying <see cref="Appearance"/> object.
		/// Before calling the Appearance property to use the returned object to modify the color settings, you should call the 
		/// HasAppearance property to determine if an Appearance object has been already been allocated for the UltraListView control. 
		/// If the underlying Appearance object has not yet been allocated, there is no need to access the Appearance property.
		/// This ensures the minimum memory footprint when working with banners.</p></para> 
		/// </remarks>
		/// <seealso cref="UltraListViewDetailsSettings.ColumnHeaderAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.ResetColumnHeaderAppearance"/>
		/// <seealso cref="AppearanceHolder"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasColumnHeaderAppearance
		{
			// This is false when the holder was never created or holds no appearance, so it can be
			// checked without forcing an allocation.
			get { return this.columnHeaderAppearanceHolder != null && this.columnHeaderAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderAppearance()
		{
			// The holder is serialized only if it exists and reports content of its own. The
			// short-circuit guarantees the holder is not null when ShouldSerialize is called.
			return this.HasColumnHeaderAppearance &&
				this.columnHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.ColumnHeaderAppearance"/> to its default state
		/// </summary>
		/// <seealso cref="UltraListViewDetailsSettings.ColumnHeaderAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.HasColumnHeaderAppearance"/>
		/// <seealso cref="AppearanceHolder"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderAppearance()
		{
			// Resetting when no appearance was ever allocated does nothing and raises no change.
			if (this.HasColumnHeaderAppearance)
			{
				this.columnHeaderAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ColumnHeaderAppearance);
			}
		}

		#endregion // ColumnHeaderAppearance

		#region ColumnHeaderBorderStyle

		/// <summary>
		/// Column button border style
		/// </summary>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeaderBorderStyle")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle ColumnHeaderBorderStyle
		{
			get 
			{
				return this.columnHeaderBorderStyle;
			}
			set
			{
				if (value != this.columnHeaderBorderStyle)
				{
					this.columnHeaderBorderStyle = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderBorderStyle );
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderBorderStyle()
		{
			return this.columnHeaderBorderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.ColumnHeaderBorderStyle"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderBorderStyle()
		{
			this.ColumnHeaderBorderStyle = UIElementBorderStyle.Default;
		}

		internal UIElementBorderStyle ColumnHeaderBorderStyleResolved
		{
			get
			{
				UltraListView ultraListView = this.Control;
				UltraListViewRole ultraListViewRole = ultraListView != null ? ultraListView.ComponentRole as UltraListViewRole : null;
				// With no control or no UltraListViewRole, the code falls back to
				// StyleThenControl. In that case the role value is Default anyway, so only the
				// control setting and the ultimate default can apply.
				ResolutionOrderInfo resolutionOrder = ultraListViewRole != null
					? ultraListViewRole.GetResolutionOrderInfo()
					: new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

				UIRole columnHeaderRole = ultraListViewRole != null
					? ultraListViewRole.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewColumnHeader))
					: null;

				UIElementBorderStyle resolvedBorderStyle = UIElementBorderStyle.Default;
				UIElementBorderStyle roleBorderStyle = columnHeaderRole != null
					? columnHeaderRole.BorderStyle
					: UIElementBorderStyle.Default;

				// Resolution order for the border style. The style role is tried first when
				// UseStyleBefore is set. The control's own setting is used only if nothing was
				// resolved yet and UseControlInfo is set. The role is tried again after that when
				// UseStyleAfter is set. Default means "not set" at each step, so the first
				// non-default value wins.
				if (resolutionOrder.UseStyleBefore)
					resolvedBorderStyle = roleBorderStyle;

				if (resolvedBorderStyle == UIElementBorderStyle.Default && resolutionOrder.UseControlInfo)
				{
					UIElementBorderStyle columnHeaderBorderStyle = this.ColumnHeaderBorderStyle;
					if (columnHeaderBorderStyle != UIElementBorderStyle.Default)
						resolvedBorderStyle = columnHeaderBorderStyle;
				}

				if (resolvedBorderStyle == UIElementBorderStyle.Default && resolutionOrder.UseStyleAfter)
					resolvedBorderStyle = roleBorderStyle;

				// When the style role and the control both leave the value at Default, the fixed
				// ultimate default is used, so this getter never returns Default.
				if (resolvedBorderStyle == UIElementBorderStyle.Default)
					resolvedBorderStyle = ColumnUltimateDefaults.ColumnHeaderBorderStyle;

				return resolvedBorderStyle;
			}
		}

		#endregion // ColumnHeaderBorderStyle

		#region ColumnHeaderImageList

		/// <summary>
		/// Returns or sets the ImageList control that provides images displayed in the column button and any CheckBoxStyle checkboxes displayed 
		/// in the <see cref="UltraListViewColumn"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body"><p class="note"><b>Note:</b> If the ColumnHeaderImageList is changed,
		/// all the images are cleared. For any colums that were previously
		/// using an image, you will need to reset the images.</p></para> 
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeaderImageList")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public System.Windows.Forms.ImageList ColumnHeaderImageList
		{
			get { return this.columnHeaderImageList; }
			set
			{
				if (value != this.columnHeaderImageList)
				{
					this.columnHeaderImageList = value;

					this.NotifyPropChange(PropertyIds.ColumnHeaderImageList);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageList()
		{
			return this.columnHeaderImageList != null;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.ColumnHeaderImageList"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageList()
		{
			this.ColumnHeaderImageList = null;
		}

		#endregion // ColumnHeaderImageList

		#region ColumnHeaderImageSize

		/// <summary>
		/// Returns or sets the size of the column button images displayed in the UltraListView control.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ColumnHeaderImageSize property specifies the size in pixels of the images displayed 
		/// in the UltraListViewColumn control's header button. The ColumnHeaderImageSize property determines the size
		/// of the ColumnHeaderImageList, which only contains images. For example, if this property is set to 16x16 
		/// (the default), then all images in the ColumnHeaderImageList will be sized 16x16; 
		/// images that are smaller than 16x16 will be resized to 16x16, and the images that are larger than 
		/// 16x16 will be resized to 16 x 16. If the ColumnHeaderImageList property is NULL or no images are present, 
		/// modifying the ColumnHeaderImageSize property has no affect.<p class="note"><b>Note:</b> If the ColumnHeaderImageSize is changed,
		/// all the images are cleared. For any colums that were previously
		/// using an image, you will need to reset their image.</p></para> 
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeaderImageSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size ColumnHeaderImageSize
		{
			get { return this.columnHeaderImageSize; }
			set
			{
				// Size is compared by value, so assigning a new Size(16, 16) while at the default
				// changes nothing and raises no notification.
				if (value != this.columnHeaderImageSize)
				{
					this.columnHeaderImageSize = value;

					this.NotifyPropChange(PropertyIds.ColumnHeaderImageSize);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageSize()
		{
			return this.columnHeaderImageSize != defaultColumnHeaderImageSize;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.ColumnHeaderImageSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageSize()
		{
			this.ColumnHeaderImageSize = defaultColumnHeaderImageSize;
		}

		#endregion // ColumnHeaderImageSize

		#region ColumnHeaderStyle

		/// <summary>
		/// Column button border style
		/// </summary>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeaderStyle")]
		[LocalizedCategory("LC_Behavior")]
		public HeaderStyle ColumnHeaderStyle
		{
			get 
			{
				return this.columnHeaderStyle;
			}
			set
			{
				if (value != this.columnHeaderStyle)
				{
					this.columnHeaderStyle = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderStyle );
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderStyle()
		{
			return this.columnHeaderStyle != HeaderStyle.Default;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.ColumnHeaderStyle"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderStyle()
		{
			this.ColumnHeaderStyle = HeaderStyle.Default;
		}

		internal HeaderStyle ColumnHeaderStyleResolved
		{
			get
			{
				UltraListView ultraListView = this.Control;
				UltraListViewRole ultraListViewRole = ultraListView != null ? ultraListView.ComponentRole as UltraListViewRole : null;
				ResolutionOrderInfo resolutionOrder = ultraListViewRole != null
					? ultraListViewRole.GetResolutionOrderInfo()
					: new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

				HeaderStyle resolvedHeaderStyle = HeaderStyle.Default;
				HeaderStyle roleHeaderStyle = ultraListViewRole != null
					? ultraListViewRole.HeaderStyle
					: HeaderStyle.Default;

				// Same order as ColumnHeaderBorderStyleResolved, except that the role value is
				// read from the list view role's HeaderStyle rather than from the column header
				// sub-role.
				if (resolutionOrder.UseStyleBefore)
					resolvedHeaderStyle = roleHeaderStyle;

				if (resolvedHeaderStyle == HeaderStyle.Default && resolutionOrder.UseControlInfo)
				{
					HeaderStyle columnHeaderStyle = this.ColumnHeaderStyle;
					if (columnHeaderStyle != HeaderStyle.Default)
						resolvedHeaderStyle = columnHeaderStyle;
				}

				if (resolvedHeaderStyle == HeaderStyle.Default && resolutionOrder.UseStyleAfter)
					resolvedHeaderStyle = roleHeaderStyle;

				// When the style is still unresolved, an explicitly set ColumnHeaderBorderStyle
				// forces HeaderStyle.Standard, so a custom border is drawn with the standard
				// header. Only when no border style was set does the ultimate default apply.
				if (resolvedHeaderStyle == HeaderStyle.Default)
					resolvedHeaderStyle = this.ShouldSerializeColumnHeaderBorderStyle()
						? HeaderStyle.Standard
						: ColumnUltimateDefaults.ColumnHeaderStyle;
				
				return resolvedHeaderStyle;
			}
		}

		#endregion // ColumnHeaderStyle

		#region ColumnsShowSortIndicators

		/// <summary>
		/// Returns or sets a value indicating whether sort indicators, an up/down chevron, is displayed on a column button.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ColumnsShowSortIndicators property indicates whether an up/down chevron may appear on column buttons, 
		/// to visually reflect sorting or defined sorting.
		/// <p class="note"><b>Note:</b> ColumnsShowSortIndicators requires that the <see cref="UltraListView"/> be in the ViewStyle.Details, to have an effect.</p></para>
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnsShowSortIndicators")]
		[LocalizedCategory("LC_Behavior")]
		public bool ColumnsShowSortIndicators
		{
			get { return this.columnsShowSortIndicators; }
			set
			{
				if (value != this.columnsShowSortIndicators)
				{
					this.columnsShowSortIndicators = value;

					this.NotifyPropChange(PropertyIds.ColumnsShowSortIndicators);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnsShowSortIndicators()
		{
			return this.columnsShowSortIndicators != defaultColumnsShowSortIndicators;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.ColumnsShowSortIndicators"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnsShowSortIndicators()
		{
			this.ColumnsShowSortIndicators = defaultColumnsShowSortIndicators;
		}

		#endregion // ColumnsShowSortIndicators

		#region SubItemColumnsVisibleByDefault

		/// <summary>
		/// Returns or sets a value that determines whether  the <see cref="UltraListView"/> control automatically adds a Column for each sub item in a new item.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default the <see cref="UltraListView"/> control automatically adds a Column for each sub item in a new item. 
		/// The exception to this is when adding pre-made <see cref="UltraListViewItem"/>s to the <see cref="UltraListView.Items"/> collection, inwhich case
		/// you will need to add the Columns in code.</para> 
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_SubItemColumnsVisibleByDefault")]
		[LocalizedCategory("LC_Behavior")]
		public bool SubItemColumnsVisibleByDefault
		{
			get { return this.columnsVisibleByDefault; }
			set
			{
				if (value != this.columnsVisibleByDefault)
				{
					this.columnsVisibleByDefault = value;

					this.NotifyPropChange(PropertyIds.SubItemColumnsVisibleByDefault);
				}
			}
		}
 
		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemColumnsVisibleByDefault()
		{
			return this.columnsVisibleByDefault != defaultSubItemColumnsVisibleByDefault;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.SubItemColumnsVisibleByDefault"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemColumnsVisibleByDefault()
		{
			this.SubItemColumnsVisibleByDefault = defaultSubItemColumnsVisibleByDefault;
		}

		#endregion // SubItemColumnsVisibleByDefault

		#region FullRowSelect

		/// <summary>
		/// Returns or sets a value that determines whether clicking an item selects only the item's label or the item and all its subitems.
		/// </summary>
		/// <remarks>
		/// <para class="body">The FullRowSelect property determines whether the user can select the entire row or just the first column. 
		/// If True, clicking an item selects the item's label (the Text) and all its subitems (if any). 
		/// Note that for this property to work,  the UltraListView control <see cref="Style"/> property must be set to 'Details'.
		/// When in Details mode,  the Style property defines the behavior of the UltraListView control such that  a UltraListView 
		/// control behaves similarly to the Details mode of Windows Explorer.</para>
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_FullRowSelect")]
		[LocalizedCategory("LC_Behavior")]
		public bool FullRowSelect
		{
			get { return this.fullRowSelect; }
			set
			{
				if (value != this.fullRowSelect)
				{
					this.fullRowSelect = value;

					this.NotifyPropChange(PropertyIds.FullRowSelect);
				}
			}
		}
 
		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFullRowSelect()
		{
			return this.fullRowSelect != defaultFullRowSelect;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.FullRowSelect"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFullRowSelect()
		{
			this.FullRowSelect = defaultFullRowSelect;
		}

		#endregion // FullRowSelect

		#region NullText

		/// <summary>
		/// Returns or sets the string that is displayed in <see cref="UltraListView"/> column when the value of the cell is null.
		/// </summary>
		/// <remarks>
		/// <para class="body">For any <see cref="UltraListView"/> column where the contained data is either <see cref="System.DBNull.Value"/> or a null reference, the text displayed is NullText property. 
		/// The default NullText property value is an empty string (""). If the column does not contain the described data, the NullText property setting is ignored.</para> 
		/// </remarks>
		[LocalizedDescription("UltraListViewItemSettings_P_NullText")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable( true )]
		public string NullText
		{
			get
			{
				// A null assigned through the setter is stored as null but read back as an empty
				// string, so callers never see null here.
				if (this.nullText == null)
					this.nullText = string.Empty;

				return this.nullText;
			}
			set
			{
				// Ordinary string equality is used here, so assigning equal text raises no
				// notification.
				if ( value != this.nullText )
				{
					this.nullText = value;
					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}


		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeNullText()
		{
			// Both null and empty text count as the default and are not persisted.
			return this.nullText != null && this.nullText.Length > 0;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.NullText"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
			this.NullText = string.Empty;
		}

		#endregion // NullText
		
		#region SubItemAppearance

		/// <summary>
		/// Returns or sets the appearance for the <see cref="UltraListView"/> row text.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="UltraListViewDetailsSettings.HasSubItemAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.ResetSubItemAppearance"/>
		[LocalizedDescription("UltraListViewDetailsSettings_P_SubItemAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SubItemAppearance
		{
			get 
			{ 
				// This follows the same lazy-creation and hookup rules as ColumnHeaderAppearance.
				if (this.subItemAppearanceHolder == null)
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// We may still not have a Collection if setting the collection caused the Control to be initialized.
				if (this.subItemAppearanceHolder.Collection == null && this.Control != null)
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;

				return this.subItemAppearanceHolder.Appearance; 
			}
			set 
			{
				if (this.subItemAppearanceHolder == null)
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// We may still not have a Collection if setting the collection caused the Control to be initialized.
				if (this.subItemAppearanceHolder.Collection == null && this.Control != null)
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;

				if (value != this.subItemAppearanceHolder.Appearance)
				{
					this.subItemAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.SubItemAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates if an <see cref="Appearance"/> has been allocated 
		/// </summary>
		/// <remarks>
		/// <para class="body">The HasAppearance property can be used to determine if an <see cref="Appearance"/> object has already been allocated.
		/// <p class="note"><b>Note:</b> Accessing the <see cref="UltraListViewDetailsSettings.SubItemAppearance"/> property will force the allocation of an underlying <see cref="Appearance"/> object.
		/// Before calling the Appearance property to use the returned object to modify the color settings, you should call the 
		/// HasAppearance property to determine if an Appearance object has been already been allocated for the UltraListView control. 
		/// If the underlying Appearance object has not yet been allocated, there is no need to access the Appearance property.
		/// This ensures the minimum memory footprint when working with banners.</p></para> 
		/// </remarks>
		/// <seealso cref="UltraListViewDetailsSettings.SubItemAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.ResetSubItemAppearance"/>
		/// <seealso cref="AppearanceHolder"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSubItemAppearance
		{
			get { return this.subItemAppearanceHolder != null && this.subItemAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemAppearance()
		{
			return this.HasSubItemAppearance &&
				this.subItemAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.SubItemAppearance"/> to its default state
		/// </summary>
		/// <seealso cref="UltraListViewDetailsSettings.SubItemAppearance"/>
		/// <seealso cref="UltraListViewDetailsSettings.HasSubItemAppearance"/>
		/// <seealso cref="AppearanceHolder"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemAppearance()
		{
			if (this.HasSubItemAppearance)
			{
				this.subItemAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SubItemAppearance);
			}
		}

		#endregion // SubItemAppearance

		#region SubItemTipStyle

		/// <summary>
		/// Determines how ToolTips or in-cell floating Labels are displayed 
		/// </summary>
		[LocalizedDescription("UltraListViewDetailsSettings_P_SubItemTipStyle")]
		[LocalizedCategory("LC_Behavior")]
		public SubItemTipStyle SubItemTipStyle
		{
			get 
			{
				return this.subItemTipStyle;
			}
			set
			{
				if (value != this.subItemTipStyle)
				{
					this.subItemTipStyle = value;
					this.NotifyPropChange( PropertyIds.SubItemTipStyle );
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemTipStyle()
		{
			return this.subItemTipStyle != SubItemTipStyle.Default;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.SubItemTipStyle"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemTipStyle() 
		{ 
			this.SubItemTipStyle = SubItemTipStyle.Default;
		}

		#endregion // SubItemTipStyle

		#region AutoFitColumns

		/// <summary>
		/// Determines whether columns are auto-resized
		/// </summary>
		[LocalizedDescription("UltraListViewDetailsSettings_P_AutoFitColumns")]
		[LocalizedCategory("LC_Behavior")]
		public AutoFitColumns AutoFitColumns
		{
			get 
			{
				return this.autoFitColumns;
			}
			set
			{
				if (value != this.autoFitColumns)
				{
					this.autoFitColumns = value;
					this.NotifyPropChange( PropertyIds.AutoFitColumns );
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAutoFitColumns()
		{
			return this.autoFitColumns != AutoFitColumns.Default;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.AutoFitColumns"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFitColumns()
		{
			this.AutoFitColumns = AutoFitColumns.Default;
		}

		internal bool AutoFitColumnsResolved
		{
			get
			{
				AutoFitColumns value = this.AutoFitColumns;

				// Only ResizeAllColumns counts as auto-fit. Default and every other value resolve
				// to false.
				return value == AutoFitColumns.ResizeAllColumns ? true : false;
			}
		}

		#endregion // AutoFitColumns		
	
		#region ColumnAutoSizeMode

		/// <summary>
		/// Returns or sets the behavior of a column's header cell width when the control's <see cref="UltraListViewDetailsSettings.AllowColumnSizing"/> property is set to False. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The ColumnAutoSizeMode property affects the behavior of column header cell widths when the control's,
		/// <see cref="UltraListViewDetailsSettings.AllowColumnSizing"/> property is set to False.
		/// When the <see cref="UltraListView" />'s <see cref="UltraListViewDetailsSettings.AutoFitColumns"/> property is set to ResizeMode.AllColumns 
		/// and a column is added, removed, or its visibility changes, then the column widths are automatically resized by the control. 
		/// When the ColumnAutoSizeMode is set to ColumnAutoSizeMode.None, the header cells do not resize when the control is resized. 
		/// With this setting, <see cref="UltraListViewDetailsSettings.AutoFitColumns"/> still works if a column is added, removed,
		/// or its visibility changes.
		/// If ColumnAutoSizeMode is set to ColumnAutoSizeMode.AvailableRowArea, then when the <see cref="UltraListView" /> control is resized, the header cell widths 
		/// are left untouched, <strong>without</strong> respect to the <see cref="UltraListViewDetailsSettings.AutoFitColumns"/> property.</para> 
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnAutoSizeMode")]
		[LocalizedCategory("LC_Behavior")]
		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get 
			{
				return this.columnAutoSizeMode;
			}
			set
			{
				if (value != this.columnAutoSizeMode)
				{
					// The setter accepts only values declared in ColumnAutoSizeMode. Any other
					// value throws ArgumentOutOfRangeException and leaves the current value in
					// place. Assigning the value already held skips this check entirely.
					if (!Enum.IsDefined(typeof(ColumnAutoSizeMode), value))
						throw new ArgumentOutOfRangeException();

					this.columnAutoSizeMode = value;
					this.NotifyPropChange(PropertyIds.ColumnAutoSizeMode);
				}
			}
		}

		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnAutoSizeMode()
		{
			return this.columnAutoSizeMode != ColumnAutoSizeMode.Default;
		}

		/// <summary>
		/// Resets <see cref="UltraListViewDetailsSettings.ColumnAutoSizeMode"/> back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnAutoSizeMode()
		{
			this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
		}

		#endregion // ColumnAutoSizeMode

		#region ColumnHeadersVisible

		/// <summary>
		/// Returns or sets a value determining whether column buttons are visible.
		/// </summary>
		/// <remarks>
		/// <para class="body">Use the ColumnHeadersVisible property to determine whether column buttons appear on the UltraListView 
		/// control when it it no view mode is Details. Set to True if Location is set to Position to position column button 
		/// at a specified position. When Location is set to Position, the ColumnsVisible property must be set to True to 
		/// have an effect and the Position property must be set to the desired point.</para>
		/// </remarks>
		[LocalizedDescription("UltraListViewDetailsSettings_P_ColumnHeadersVisible")]
		[LocalizedCategory("LC_Behavior")]
		public bool ColumnHeadersVisible
		{
			get { return this.columnHeadersVisible; }
			set
			{
				if (value != this.columnHeadersVisible)
				{
					this.columnHeadersVisible = value;

					this.NotifyPropChange(PropertyIds.ColumnHeadersVisible);
				}
			}
		}
 
		/// <summary>
		/// Used by property browser to determine whether the property value should be persisted in code gen
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeadersVisible()
		{
			return this.columnHeadersVisible != defaultColumnHeadersVisible;
		}

		/// <summary>
		/// Resets the <see cref="UltraListViewDetailsSettings.ColumnHeadersVisible"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeadersVisible()
		{
			this.ColumnHeadersVisible = defaultColumnHeadersVisible;
		}

		#endregion // ColumnHeadersVisible
		
		#endregion // Public Properties

		#region Base Class Overrides

		#region Reset

		/// <summary>
		/// Reset the properties of the object back to their default values.
		/// </summary>
		/// <param name="includeBaseClassProperties">If true, we reset base class properties too, else we don't.</param>
		protected internal override void Reset(bool includeBaseClassProperties)
		{
			// Base properties are reset only on request. The deserialization constructor passes
			// false so that it does not overwrite base state that was just restored.
			if (includeBaseClassProperties)
				base.Reset();

			// Each Reset call goes through a setter or raises its own notification, so a full
			// reset can raise one change per property that was not at its default.
			this.ResetAllowColumnMoving();
			this.ResetAllowColumnSizing( );
			this.ResetAllowColumnSorting( );
			this.ResetColumnHeaderAppearance();
			this.ResetColumnHeaderImageList();
			this.ResetColumnHeaderImageSize();
			this.ResetColumnHeaderStyle();
			this.ResetColumnsShowSortIndicators( );
			this.ResetColumnHeadersVisible();
			this.ResetSubItemColumnsVisibleByDefault();
			this.ResetFullRowSelect();
			this.ResetNullText();
			this.ResetSubItemAppearance();
			this.ResetSubItemTipStyle();
			this.ResetAutoFitColumns();
			this.ResetColumnAutoSizeMode();
		}

		/// <summary>
		/// Resets all properties on a control back to their default values.
		/// </summary>
		/// <remarks>
		/// <para class="body">This will reset the properties of the UltraListViewDetailsSettings object back to their default values.</para>
		/// </remarks>
		public override void Reset()
		{
			this.Reset(true);
		}
		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Indicates if any of the member variables are in a non-default state
		/// </summary>
		/// <returns>True if at least one of the members is non-default.</returns>
		public override bool ShouldSerialize()
		{
			// True when any single property, including those of the base class, differs from its
			// default. The evaluation short-circuits on the first one found.
			return 
				base.ShouldSerialize() ||
				this.ShouldSerializeAllowColumnMoving() ||
				this.ShouldSerializeAllowColumnSizing( ) ||
				this.ShouldSerializeAllowColumnSorting( ) ||
				this.ShouldSerializeColumnHeaderAppearance() ||
				this.ShouldSerializeColumnHeaderImageList( ) ||
				this.ShouldSerializeColumnHeaderImageSize( ) ||
				this.ShouldSerializeColumnHeaderStyle() ||
				this.ShouldSerializeColumnsShowSortIndicators( ) ||
				this.ShouldSerializeColumnHeadersVisible() ||
				this.ShouldSerializeSubItemColumnsVisibleByDefault() ||
				this.ShouldSerializeFullRowSelect() ||
				this.ShouldSerializeNullText() ||
				this.ShouldSerializeSubItemAppearance() ||
				this.ShouldSerializeSubItemTipStyle() ||
				this.ShouldSerializeAutoFitColumns() ||
				this.ShouldSerializeColumnAutoSizeMode();
		}
		
		#endregion // ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property value has changed
		/// </summary>
		/// <param name="propChange">Contains the source object and information about the change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds propId = PropertyIds.Unused;

			// An appearance change is mapped to the owning property only when the source is the
			// holder's root appearance. Checking Has...Appearance first keeps this from touching a
			// holder that was never allocated.
			if ( propChange.Source is AppearanceBase && 
				this.HasColumnHeaderAppearance &&
				propChange.Source == this.columnHeaderAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.ColumnHeaderAppearance;
			}
			else if ( propChange.Source is AppearanceBase && 
				this.HasSubItemAppearance &&
				propChange.Source == this.subItemAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.SubItemAppearance;
			}			
			else if ( propChange.PropId is Infragistics.Win.UltraWinListView.PropertyIds)
			{
				propId = (PropertyIds)propChange.PropId;
			}

			// PropertyIds.Unused means the change is not re-raised here. The base handler still
			// runs in every case.
			if ( propId != PropertyIds.Unused )
				this.NotifyPropChange( propId, propChange );

            base.OnSubObjectPropChanged(propChange);
        }

		#endregion //OnSubObjectPropChanged

		#region GetObjectData

        /// <summary>
        /// Method required by ISerializable
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base state is written first. Each property below is written only when its
			// ShouldSerialize method reports a non-default value, which keeps the stream small.
			// The deserialization constructor depends on Reset(false) to supply the values that
			// were left out.
			base.GetObjectData(info, context);

			if (this.ShouldSerializeAllowColumnMoving()) Utils.SerializeProperty(info, "AllowColumnMoving", this.allowColumnMoving);
			if (this.ShouldSerializeAllowColumnSizing()) Utils.SerializeProperty(info, "AllowColumnSizing", this.allowColumnSizing);
			if (this.ShouldSerializeAllowColumnSorting()) Utils.SerializeProperty(info, "AllowColumnSorting", this.allowColumnSorting);
			if (this.ShouldSerializeColumnHeaderAppearance()) Utils.SerializeProperty(info, "ColumnHeaderAppearance", this.columnHeaderAppearanceHolder);
			if (this.ShouldSerializeColumnHeaderImageSize() ) Utils.SerializeProperty(info, "ColumnHeaderImageSize", this.columnHeaderImageSize);
			if (this.ShouldSerializeColumnHeaderStyle()) Utils.SerializeProperty(info, "ColumnHeaderStyle", this.columnHeaderStyle );
			if (this.ShouldSerializeColumnsShowSortIndicators()) Utils.SerializeProperty(info, "ColumnsShowSortIndicators", this.columnsShowSortIndicators);
			if (this.ShouldSerializeSubItemColumnsVisibleByDefault()) Utils.SerializeProperty(info, "SubItemColumnsVisibleByDefault", this.columnsVisibleByDefault);
			if (this.ShouldSerializeFullRowSelect()) Utils.SerializeProperty(info, "FullRowSelect", this.fullRowSelect);
			if (this.ShouldSerializeNullText()) Utils.SerializeProperty(info, "NullText", this.nullText);
			if (this.ShouldSerializeSubItemAppearance()) Utils.SerializeProperty(info, "SubItemAppearance", this.subItemAppearanceHolder);
			if (this.ShouldSerializeSubItemTipStyle()) Utils.SerializeProperty(info, "SubItemTipStyle", this.subItemTipStyle );
			if (this.ShouldSerializeAutoFitColumns()) Utils.SerializeProperty(info, "AutoFitColumns", this.autoFitColumns );
			if (this.ShouldSerializeColumnAutoSizeMode()) Utils.SerializeProperty(info, "ColumnAutoSizeMode", this.columnAutoSizeMode );            
		}

		#endregion //GetObjectData
		
		#region Constructor [Deserialization]

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraListViewDetailsSettings"/> class during deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected UltraListViewDetailsSettings(SerializationInfo info, StreamingContext context)
			: base(info,context)
		{
			// Every field is put back to its default before the stored entries are read, so any
			// entry absent from the stream keeps its default value. Passing false leaves base
			// class state as the base deserialization constructor restored it.
			this.Reset(false);

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while(enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;            

				// Entries are matched by name and unknown names are ignored, so the names here
				// must stay the same as the ones written in GetObjectData. The current field value
				// is passed as the fallback to the deserializer.
				switch (entry.Name)
				{					
					case "AllowColumnMoving": this.allowColumnMoving = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnMoving); break;
					case "AllowColumnSizing": this.allowColumnSizing = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnSizing ); break;
					case "AllowColumnSorting": this.allowColumnSorting = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnSorting ); break;
					// The holder is replaced by the deserialized one without a change handler
					// attached. The handler is hooked up later, in OnDeserialization.
					case "ColumnHeaderAppearance": this.columnHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.columnHeaderAppearanceHolder); break;
					case "ColumnHeaderImageSize": this.columnHeaderImageSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.columnHeaderImageSize ); break;
					case "ColumnHeaderStyle": this.columnHeaderStyle = (HeaderStyle)Utils.DeserializeProperty(entry, typeof(HeaderStyle), this.columnHeaderStyle ); break;
					case "ColumnsShowSortIndicators": this.columnsShowSortIndicators = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.columnsShowSortIndicators); break;
					case "SubItemColumnsVisibleByDefault": this.columnsVisibleByDefault = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.columnsVisibleByDefault ); break;
					case "FullRowSelect": this.fullRowSelect = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.fullRowSelect ); break;
					case "NullText": this.nullText = (string)Utils.DeserializeProperty(entry, typeof(string), this.nullText ); break;
					case "SubItemAppearance": this.subItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.subItemAppearanceHolder ); break;
					case "SubItemTipStyle": this.subItemTipStyle = (SubItemTipStyle)Utils.DeserializeProperty(entry, typeof(SubItemTipStyle), this.subItemTipStyle ); break;
					case "AutoFitColumns": this.autoFitColumns = (AutoFitColumns)Utils.DeserializeProperty(entry, typeof(AutoFitColumns), this.autoFitColumns ); break;
					case "ColumnAutoSizeMode": this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty(entry, typeof(ColumnAutoSizeMode), this.columnAutoSizeMode); break;
				}
			}
		}

		#endregion //Constructor [Deserialization]

		#region OnDeserialization

		/// <summary>
		/// Called after deserialization is complete
		/// </summary>
		/// <param name="sender">Object that initiated the callback</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Holders that came out of the stream have no SubObjectPropChanged subscription.
			// Without these lines, later edits to a restored appearance would never raise a
			// property change on these settings.
			if ( this.columnHeaderAppearanceHolder != null )
				this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( this.subItemAppearanceHolder != null )
				this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The base class finishes its own deserialization work only after the appearance
			// handlers here are attached.
			base.OnDeserialization(sender);		
		}

		#endregion //OnDeserialization

		#region OnDispose

		/// <summary>
		/// Called when this object is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			// The handler is unsubscribed before the reference is dropped, so the holder no longer
			// calls back into this disposed object. After this, HasColumnHeaderAppearance and
			// HasSubItemAppearance return false.
			if ( this.columnHeaderAppearanceHolder != null )
			{
				this.columnHeaderAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columnHeaderAppearanceHolder = null;
			}			 
			
			if ( this.subItemAppearanceHolder != null )
			{
				this.subItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.subItemAppearanceHolder = null;
			}
			

			// The base cleanup runs last, after this class has released its own holders.
			base.OnDispose();
		}

		#endregion //OnDispose

		#endregion // Base Class Overrides
	}

	#endregion // UltraListViewDetailsSettings
}
