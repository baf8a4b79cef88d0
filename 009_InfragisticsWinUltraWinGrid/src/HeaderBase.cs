namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;    
    using System.Diagnostics;
	using System.Windows.Forms;
    using Infragistics.Win.Layout;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinScrollBar;

    /// <summary>
    /// Base class for column headers and group headers.
    /// </summary>
    /// <remarks>
    /// <p class="note"><b>Note:</b> Column headers in previous releases of UltraGrid were a combination of the 
    /// <see cref="HeaderBase"/> class and the <b>UltraGridColumn</b> object. They are now encapsulated in the
    /// ColumnHeader class. To get to the various properties of the column headers, use the
    /// <see cref="UltraGridColumn.Header"/> property.</p>
    /// <seealso cref="UltraGridColumn"/>
    /// <seealso cref="UltraGridGroup"/>
    /// <seealso cref="ColumnHeader"/>
    /// </remarks>
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public abstract class HeaderBase 
        : GridItemBase
        , IValueListOwner
        , ILayoutChildItem
        , ILayoutItem
        , IGridBagConstraint
        , IProvideRowLayoutColumnInfo
    {
        #region Member Variables

        private int origin;
        private bool firstItem;
        private bool lastItem;
        private string caption;
        internal AppearanceHolder appearanceHolder;
        private ColScrollRegion exclusiveColScrollRegion;
        /// <summary>
        /// The visible position of the header.
        /// </summary>
        protected int visiblePos;
        internal DefaultableBoolean proportionalResizeOverride;
        private bool isHeaderFixed;
        private FixedHeaderIndicator fixedHeaderIndicator;
        private string toolTipText;
        private TextOrientationInfo textOrientation;
        private DefaultableBoolean fixOnRight;
        private AllowHeaderEditing allowEditing;
        private bool isInEditMode;
        private bool editValueChanged;
        private Infragistics.Win.EmbeddableEditorBase lastHookedEditor;
        private bool isExitingEditMode;
        private bool inCommitEditValue;
        private Infragistics.Win.EmbeddableEditorBase editor;
        private Infragistics.Win.EmbeddableEditorBase lastEmbeddableEditor;
        private AccessibleObject editorAccessibilityObject;
        private bool enabled = true;
        private int verifiedCachedEditorVersion = -1;

        #endregion // Member Variables

        internal HeaderBase()
        {
        }

        #region Abstract Members

        internal abstract bool Hidden { get; }

        internal abstract bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point );

        #endregion // Abstract Members

        #region IsTabStop

        /// <summary>
        /// Headers are never tab stops.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsTabStop
        {
            get
            {
                // Keyboard tab navigation skips headers.
                return false;
            }
        }

        #endregion // IsTabStop

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any property of the header needs to be persisted.
        /// </summary>
        protected internal virtual bool ShouldSerialize()
        {
            // True if any single property differs from its default. Each part follows the same
            // rules the serializer uses.
            return this.ShouldSerializeAppearance() ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeCaption() ||
                this.ShouldSerializeEnabled() ||
                this.ShouldSerializeVisiblePosition() ||
                this.ShouldSerializeExclusiveColScrollRegion() ||
                this.ShouldSerializeFixed() ||
                this.ShouldSerializeFixedHeaderIndicator() ||
                this.ShouldSerializeToolTipText() ||
                this.ShouldSerializeTextOrientation() ||
                this.ShouldSerializeFixOnRight() ||
                this.ShouldSerializeAllowEditing();
        }

        #endregion // ShouldSerialize

        #region Reset

        /// <summary>
        /// Resets the properties of the header to their default values.
        /// </summary>
        public virtual void Reset()
        {
            // VisiblePosition and Tag are left alone. Position is managed by the band's ordering.
            this.ResetAppearance();
            this.ResetCaption();
            this.ResetEnabled();
            this.ResetExclusiveColScrollRegion();
            this.ResetFixed();
            this.ResetFixedHeaderIndicator();
            this.ResetToolTipText();
            this.ResetTextOrientation();
            this.ResetFixOnRight();
            this.ResetAllowEditing();
        }

        #endregion // Reset

        internal virtual bool FirstItem
        {
            get
            {
                return this.firstItem;
            }
            set
            {
                this.firstItem = value;
            }
        }

        internal virtual bool LastItem
        {
            get
            {
                return this.lastItem;
            }
            set
            {
                this.lastItem = value;
            }
        }

		#region InitializeFrom
		internal virtual void InitializeFrom( HeaderBase source, PropertyCategories propertyCategories )
		{
			// groups can't be copied unless both the bands and groups categories are set
			bool cfEnabled = (propertyCategories & PropertyCategories.Bands) != 0;
			// Group headers copy only when both the Bands and Groups categories are requested.
			// Column headers need just Bands.
			if ( cfEnabled && this.IsGroup )
			{
				cfEnabled = (PropertyCategories.Bands | PropertyCategories.Groups) == (propertyCategories & (PropertyCategories.Bands | PropertyCategories.Groups));
			}
			if ( false == cfEnabled )
				return;

			this.enabled				= source.enabled;
			// The Appearance getter is read first so the holder exists and is tied to this
			// layout's appearance collection before copying.
			if ( source.appearanceHolder != null && source.appearanceHolder.HasAppearance )
			{
				// Call the Appearance property to ensure that all our internals 
				// are dealt with
				//
				AppearanceBase dummy = this.Appearance;
				appearanceHolder.InitializeFrom( source.appearanceHolder );
			}
			else if ( appearanceHolder != null && appearanceHolder.HasAppearance )
				// If the source doesn't have an Appearance, but we do, then
				// reset our appearance collection to be consistent
				//
				appearanceHolder.Reset();

            this.Caption				= source.caption;

			// The exclusive region is mapped by index into this layout's regions. An index out of
			// range leaves the current region unchanged.
			if ( source.exclusiveColScrollRegion != null && this.Band.Layout.ColScrollRegions != null )
			{
				int index = source.exclusiveColScrollRegion.Index;

				if ( index >= 0
					&& index < this.Band.Layout.ColScrollRegions.Count )
				{
					this.exclusiveColScrollRegion = this.Band.Layout.ColScrollRegions[index];
				}
			}
			
			this.visiblePos				= source.visiblePos;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			this.isHeaderFixed			= source.isHeaderFixed;
			this.fixedHeaderIndicator	= source.fixedHeaderIndicator;
			this.toolTipText			= source.toolTipText;
            this.textOrientation        = source.textOrientation; 
			this.fixOnRight				= source.fixOnRight;
			this.allowEditing			= source.allowEditing;
			// The editor reference is shared with the source header, not cloned.
			this.editor					= source.editor;
		}
		#endregion //InitializeFrom

        #region InitSynchronization

        internal virtual void InitSynchronization()
        {
        }

        #endregion //InitSynchronization

        #region Caption

		///<summary>Returns/sets the caption that appears in the column's header.</summary>
		[ 
		LocalizedDescription("LD_HeaderBase_P_Caption"), 
		LocalizedCategory("LC_Appearance"), 
		 Localizable( true ),
         Editor("Infragistics.Win.Design.MultiLineTextEditor, " + AssemblyRef.WinDesign, typeof(System.Drawing.Design.UITypeEditor))
		] 
        public string Caption
		{
			get
			{
				// A null stored caption means "use the default". The default is computed each
				// time, so it follows changes to what it is derived from.
				return this.caption == null ? this.DefaultHeaderCaption : this.caption;
			}

			set
			{
				if ( this.caption != value )
				{
					this.caption = value;

					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		/// <summary>
		/// Determines whether the Caption property should be persisted.
		/// Returns true if a caption has been set that differs from the default caption.
		/// </summary>
		protected virtual bool ShouldSerializeCaption()
		{
			if ( this.caption == null )
				return false;

			// A caption equal to the default is not saved, so it keeps following the default after
			// loading.
			return ( this.caption != this.DefaultHeaderCaption );
		}

        /// <summary>
		/// Resets the column header's caption.
		/// </summary>
		public void ResetCaption()
		{
			this.Caption = null;
		}

        internal abstract string DefaultHeaderCaption { get; }

        #endregion Caption

        #region Origin

        internal int Origin
		{
			get
			{
				return this.origin;
			}
		}

		internal virtual void SetOrigin( int origin )
		{
			this.origin = origin;
		}

        #endregion Origin

		#region Selectable

        /// <summary>
        /// Indicates whether this object is selectable
        /// </summary>
        internal protected override bool Selectable
        {
            get
            {
                // get and test the selection strategy
                Infragistics.Win.ISelectionStrategy strategy = this.SelectionStrategyDefault as Infragistics.Win.ISelectionStrategy;
                if ( strategy == null || strategy is Infragistics.Win.SelectionStrategyNone )
                    return false;

                // headers of dropdown grids are not selectable
				if ( this.Band.Layout.Grid is UltraDropDownBase )
                    return false;

                // don't allow selecting disabled headers
                if ( this.IsDisabled )
                    return false;

                // return the base class. If the property hasn't been set either through
                // the grid level, the band level or the zero band then this
                // will always return false. 
                return base.Selectable;
            }
        }

		#endregion Selectable

		#region Selected

        /// <summary>
        /// Returns or sets a value indicating whether the column header is selected.
        /// </summary>
		/// <remarks>
        /// <p class="body">
        /// Column header objects must be selected in order to create a column
        /// summary or to move or resize one or more columns.
        /// </p>
        /// </remarks>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Selected
		{			
			get
			{
				return this.selectedValue;
			}

			set
			{
				if ( this.selectedValue != value )
				{
					UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

					// if this grids is an UltraGrid then call the InternalSelectItem() method. Otherwise
					// just set the selected state and send the property change notification.
					//
					if ( grid != null )
					{
						// Single select is the default. Column headers defer to the band's column
						// selection strategy for multiple selection.
						bool singleSelect = true;
						if ( this is ColumnHeader )
						{
							Infragistics.Win.SelectionStrategyBase	selectionStrategy = ((ISelectionStrategyProvider)this.Band).SelectionStrategyColumn;
							if ( selectionStrategy != null )
								singleSelect = selectionStrategy.IsSingleSelect;
						}

						// On an UltraGrid the grid does the selecting, so events fire and other
						// items are cleared. The field here is not set directly.
						grid.InternalSelectItem( this, singleSelect, value );
					}
					else
					{					
						// Other grid types have no selection manager, so the flag is set directly
						// with only a property notification.
						this.selectedValue = value;
                        this.NotifyPropChange(PropertyIds.Selected);
					}
				}
			}
		}

		/// <summary>
		/// Sets the flag without events or notifications, for the selection manager's own use.
		/// </summary>
		internal void SetSelectedFlag( bool selected )
		{
			this.selectedValue = selected;
		}

		internal bool selectedValue;

		// The appearance properties a header's height and text depend on: its font, colors and
		// image.
		internal const AppearancePropFlags FontColorImageAppFlags = AppearancePropFlags.FontData
			| AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor | AppearancePropFlags.Image;

		// Redraws the header in every row and column scroll region, verifying the elements first
		// when asked.
		internal void InvalidateItemAllRegions( bool verifyElements )
		{
			UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;

			if ( null == layout )
				return;

			foreach ( RowScrollRegion rsr in layout.RowScrollRegions )
			{
				foreach ( ColScrollRegion csr in layout.ColScrollRegions )
					this.InvalidateItem( rsr, csr, verifyElements );
			}
		}

		#endregion Selected

        #region Appearance

		internal void InitAppearanceHolder()
		{
			if ( this.Band != null && this.appearanceHolder != null )
				this.appearanceHolder.Collection = this.Band.Layout.Appearances;
		}

        /// <summary>The <see cref="Appearance"/> object used for the header.</summary>
		/// <remarks>
        /// <p class="body">Use this property to set the header's appearance properties.</p>
        /// </remarks>
		[
		LocalizedDescription("LD_HeaderBase_P_Appearance"), 
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is rebound to the layout's appearance collection on each read,
				// because the header may have moved to another layout since the holder was made.
				if ( this.Band != null && this.Band.Layout != null )
					this.appearanceHolder.Collection = this.Band.Layout.Appearances;

				return this.appearanceHolder.Appearance;
			}
			
			set
			{
				// Assigning is skipped only when the same appearance is already held, to avoid
				// needless change notifications.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || this.appearanceHolder.Appearance != value )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( this.Band != null && this.Band.Layout != null )
						this.appearanceHolder.Collection = this.Band.Layout.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

        /// <summary>
        /// Returns true if our vairable appearance is non-null.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
		{
            get
            {
				return 
					this.appearanceHolder != null &&
					this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
		/// Indicates whether the <see cref="Appearance"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && 
				this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> to default values.
		/// </summary>
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region Enabled

		internal override bool IsDisabled
		{
			get
			{
				return !this.enabled;
			}
		}

		/// <summary>Returns/Sets a flag indicating whether the header can be activated or edited.</summary>
		/// <remarks>When the property is set to false, the header will be disabled.</remarks>
		[
		LocalizedDescription("LD_HeaderBase_P_Enabled"),
		LocalizedCategory("LC_Behavior")
		]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Enabled"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// Only a disabled header is saved, since enabled is the default.
			return !this.enabled;
		}

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value (true).
		/// </summary>
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion Enabled

		#region GetFirstVisibleCol
		internal virtual UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetFirstVisibleCol	

		#region GetNextVisibleCol
		internal virtual UltraGridColumn GetNextVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetNextVisibleCol	

		#region GetPrevVisibleCol
		internal virtual UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetPrevVisibleCol	

		#region GetLastVisibleCol
		internal virtual UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetLastVisibleCol	

		#region GetVisibleColAbove
		internal virtual UltraGridColumn GetVisibleColAbove( UltraGridColumn column, bool topMost, bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetVisibleColAbove	

		#region GetVisibleColBelow
		internal virtual UltraGridColumn GetVisibleColBelow( UltraGridColumn column, bool bottomMost, bool includeNonActivateable )
		{
			return null;
		}
		#endregion //GetVisibleColBelow	

		#region IsGroup
		internal virtual bool IsGroup
		{
			get
			{
				return false;
			}
		}
		#endregion //IsGroup	

		#region AdjustForCellLevel
		internal virtual void AdjustForCellLevel( ref Rectangle rect, UltraGridRow row )
		{	
		}
		#endregion //AdjustForCellLevel	

		#region AdjustForCellPicture
		internal virtual bool AdjustForCellPicture( 
			ref Rectangle				rect, 
			ref Rectangle				rcPicture,
			ref AppearanceData			resolvedCellAppearance )
		{
			return false;
		}
		#endregion //AdjustForCellPicture	

		#region ExclusiveColScrollRegionResolved
		internal ColScrollRegion ExclusiveColScrollRegionResolved
		{
			get 
			{
				ColScrollRegion region	= this.ExclusiveColScrollRegion;
				ColumnHeader	colHeader = this as ColumnHeader;
				
				// If the this ColumnHeader is part of a Group, see if the group is exclusive.
				//
				if ( colHeader != null )
				{
					// A grouped column follows its group's exclusive region. Its own setting is
					// overridden, even when the group has none.
					UltraGridColumn column = colHeader.Column;
					if (column.GroupResolved != null)
					{
						region = column.GroupResolved.Header.ExclusiveColScrollRegion;
					}
				}
				return region; 
			}
		}
		#endregion //ExclusiveColScrollRegionResolved

		#region ExclusiveColScrollRegion

		/// <summary>
		/// Gets or sets the ColScrollRegion that this header is exclusively visible. If set to null, the header can be displayed in all the ColScrollRegions.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColScrollRegion ExclusiveColScrollRegion 
		{
			get
			{
                // don't return this region if in card view - the caller
                // should not use this property if in card view
				UltraGridBand band = this.Band;
                // Card view, auto-fit and row layout do not support exclusive regions. The
                // property reads null while any of them is on, even if a region is stored.
                if ( band.CardView || band.Layout.AutoFitAllColumns || band.UseRowLayoutResolved )
    				return null;

				// Check if the ColScrollRegion has been disposed. If so, return null.
				//
				if ( null != this.exclusiveColScrollRegion )
				{
					if ( this.exclusiveColScrollRegion.Disposed ) 
					{
						this.exclusiveColScrollRegion = null;

						if (band != null)
						{
							// A disposed region is dropped on read, and the fixed-header layout is
							// marked stale, because the set of headers in shared regions has
							// changed.
							band.BumpFixedHeadersVerifyVersion(true);
						}
					}
				}

				return this.exclusiveColScrollRegion; 
			}
			
			set
			{
				if ( this.exclusiveColScrollRegion != value )
				{
					// A region from another layout is refused, because positions would be computed
					// against the wrong scroll state.
					if ( value != null &&
						this.Band != null && value.Layout != this.Band.Layout )
						throw new ArgumentException( SR.GetString("LE_ArgumentException_160") );

					this.exclusiveColScrollRegion = value;

					if ( this.Band != null )
					{
						// Changing the exclusive region changes which headers can be fixed, so the
						// fixed-header cache is invalidated.
						this.Band.BumpFixedHeadersVerifyVersion(true);
					}

					this.NotifyPropChange( PropertyIds.ExclusiveColScrollRegion );
				}
			}
		}
		#endregion //ExclusiveColScrollRegion	
        
		#region ShouldSerializeExclusiveColScrollRegion

		/// <summary>
		/// Indicates whether the ExclusiveColScrollRegion should be persisted.
		/// </summary>
		protected bool ShouldSerializeExclusiveColScrollRegion()
		{
			return ( null != this.exclusiveColScrollRegion ) ;
		}
		#endregion //ShouldSerializeExclusiveColScrollRegion	
    
		#region ResetExclusiveColScrollRegion

		/// <summary>
		/// Resets the ExclusiveColScrollRegion to default value.
		/// </summary>
		public void ResetExclusiveColScrollRegion()
		{
			this.ExclusiveColScrollRegion = null;
		}
		#endregion //ResetExclusiveColScrollRegion	

		#region GetActualWidth

		internal int GetActualWidth()
		{
			return this.GetActualWidth( false );
		}

		internal abstract int GetActualWidth( bool ignoreDraggingWidth );
		#endregion //GetActualWidth	
    
		#region Extent
		/// <summary>
		/// Gets the width of the header (in pixels) not including any row selector width.
		/// </summary>
		internal abstract int Extent
		{
			get;
		}
		#endregion //Extent	

		#region Height

        /// <summary>
        /// Returns the height of the header (in pixels)
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract int Height
        {
            get;
        }

        #endregion Height	

		#region SizeResolved

		/// <summary>
		/// Returns the <see cref="System.Drawing.Size"/> of the header.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract Size SizeResolved
		{
			get;
		}

		#endregion //SizeResolved

		#region VisiblePosition

		internal int SerializedVisiblePosition
		{
			get
			{
				// A negative stored position means "not yet assigned". The default is fetched once
				// and stored, so later reads stay stable.
				if ( this.visiblePos < 0 )
				{
					// Use the virtual DefaultVisiblePosition property since derived classes
					// can override the default visible position.
					//
					this.visiblePos = this.DefaultVisiblePosition;
				}

				return this.visiblePos;
			}
		}

		internal virtual int DefaultVisiblePosition
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns/sets the position of the Header in the header row.
		/// </summary>
		[
        LocalizedDescription("LD_HeaderBase_P_VisiblePosition"), 
        LocalizedCategory("LC_Appearance"),
        MergableProperty( false )
        ]
		public virtual int VisiblePosition
		{
			get
			{
				return this.visiblePos;
			}

			set
			{
				if ( this.visiblePos != value )
				{
					this.visiblePos = value;

					this.NotifyPropChange( PropertyIds.VisiblePosition );
				}
			}
		}

		/// <summary>
		/// Returns true if the VisiblePosition should be persisted.
		/// </summary>
		protected virtual bool ShouldSerializeVisiblePosition()
		{
			int defPos = this.DefaultVisiblePosition;

			// With a negative default there is nothing to compare against, so any assigned
			// position is saved.
			if (defPos < 0 )
				return this.SerializedVisiblePosition >= 0;

			return this.VisiblePosition != defPos;
		}

		/// <summary>
		/// Setting the position to -1 makes the next SerializedVisiblePosition read fetch the
		/// default again.
		/// </summary>
		internal void InternalResetVisiblePos()
		{
			// Reset to -1 so that the default position gets fetched again
			// the next time it is needed.
			this.visiblePos = -1;
		}
		#endregion //VisiblePosition	

		#region ToString

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>string</returns>
		public override string ToString( )
		{
			// the base class GridKeyEnabled class returns the key so we need
			// to overload this method here and return an empty string.
			//
			return string.Empty;
		}

		#endregion ToString
    
		#region OnSubObjectPropChanged

		/// <summary>
        /// Called when a sub object has its properties modified, and the object wants to bubble the notification.
        /// </summary>
        /// <param name="propChange">Object that contains information describing the property change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange) 
        {
			if (null != this.Band && null != this.Band.Layout)
			{
				// Only changes from this header's root appearance are passed on. Font changes also
				// clear the band's cached header font heights so that header height is measured
				// again.
				if ( this.HasAppearance &&
					propChange.Source == this.appearanceHolder.RootAppearance )
				{
					// If the FontData has changed in the appearance, clear
					// the cached font heights.
					if (propChange.FindPropId(AppearancePropIds.FontData) != null)
					{
						this.Band.ClearCachedHeaderFontHeights();
					}

					this.NotifyPropChange( PropertyIds.Appearance, propChange );
				}
			}
        }

		#endregion OnSubObjectPropChanged
    
		#region OnDispose

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.appearanceHolder != null )
			{
				// The handler is detached before the reset, so resetting does not raise a
				// notification on a header being disposed.
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}
			
			base.OnDispose ();
		}

		#endregion OnDispose

        #region ResolveAppearance overloads

        #region Overload 1: ResolveAppearance(ref AppearanceData appData)
        /// <summary>
        /// Resolves the headers appearance including its unresolved properties.
        /// This overload is called internally for all default creation attributes, altnerate row 
        /// appearances, and attributes that should not be determined by the hottracking state
        /// of the header (neither header nor page space).
        /// </summary>
        /// <param name="appData"></param>
		public void ResolveAppearance( ref AppearanceData appData ) 
        {
			this.ResolveAppearance( ref appData, AppearancePropFlags.AllRender );
        }
		#endregion	// Overload 1

		#region Overload 2: ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		/// <summary>
		/// Resolves the headers' appearance including its unresolved properties.
		/// This method is called internally for all default creation attributes, altnerate row 
		/// appearances, and attributes that should not be determined by the hottracking state
		/// of the header (neither header nor page space).
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps) 
		{
			this.ResolveAppearance( ref appData, ref requestedProps, true, false );
		}
        #endregion	// Overload 2

        #endregion	// ResolveAppearance overloads

        #region ResolveAppearance Internal

		/// <summary></summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="resolveDefaultColors"></param>
		/// <param name="hotTrackingHeader"></param>
        internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors, bool hotTrackingHeader )
        {
            this.ResolveAppearance(ref appData, ref requestedProps, resolveDefaultColors, hotTrackingHeader, false);
        }

		/// <summary></summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="resolveDefaultColors"></param>
		/// <param name="hotTrackingHeader"></param>
		/// <param name="isGroupByBoxButton"></param>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors, bool hotTrackingHeader, bool isGroupByBoxButton)
		{
            UltraGridBand band = this.Band;

            ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(HeaderBase), requestedProps);

            StyleUtils.Role headerRole = StyleUtils.GetHeaderRole(this, isGroupByBoxButton);
            
            // The style role and resolution order decide whether control-level appearances apply.
            // Without a band both stay unset.
            context.Role = band != null ? StyleUtils.GetRole(band, headerRole, out context.ResolutionOrder) : null;
			context.ResolveDefaultColors = resolveDefaultColors;

			// Make sure that hot tracking, if defined at the band, trumps over any state
			// that might be resolved from the parent/bands. This is only done if we're
			// hottracking this particular header.
			if (hotTrackingHeader && null != band)
			{
				band.MergeBLOverrideAppearances( ref appData, ref context,
					UltraGridOverride.OverrideAppearanceIndex.HotTrackHeaderAppearance, RoleState.HotTracked );            
			}

            // This is card-specific since we're using the grid-level role
            if (!(this is BandHeader) && band != null && band.CardView)
                context.IsCard = true;

			// If the grid (or group) supplied appearance data for this column, AND
			// we're supposed to resolve the control info level, use it.  Keep in
			// mind that if the value was already resolved at the "Role" level
			// (eg, a header role), _then_ we don't need to use the control-level appearance,
			// because the role will have done all the work. 
			//
			if ( context.ResolutionOrder.UseControlInfo )
			{
				if ( this is ColumnHeader )
				{
					ColumnHeader colHeader = this as ColumnHeader;
					UltraGridBase grid = this.Layout != null ? this.Layout.Grid as UltraGridBase : null;
					if ( null != grid )
					{
						AppearanceBase columnHeaderAppearance;
                        bool hasColumnHeaderAppearance = grid.GetExternalColumnHeaderAppearance(colHeader.Column, out columnHeaderAppearance);
				
                        if (hasColumnHeaderAppearance)
                            columnHeaderAppearance.MergeData(ref appData, ref context.UnresolvedProps);
					}
				}

				if (this.HasAppearance)
					this.appearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
			}
            
			if ( null != band )
			{
			    
				// if we're resolving FixedHeader appearances
				if ( this.FixedResolved )
				{
					context.IsFixedHeader = true;
					band.ResolveAppearance(ref appData, ref context);
					context.IsFixedHeader = false;					
					if ( context.UnresolvedProps == AppearancePropFlags.None )
						return;
				}

				// if this is a column and we're resolving groupby column header appearances
				UltraGridColumn column = this.Column;
                if (column != null && column.IsGroupByColumn && ViewStyleBand.OutlookGroupBy == band.Layout.ViewStyleBand)
				{
					context.IsGroupByColumnHeader = true;
					band.ResolveAppearance(ref appData, ref context);
					context.IsGroupByColumnHeader = false;					
					if ( context.UnresolvedProps == AppearancePropFlags.None )
						return;
				}

				// If this is the header of the active column, use that appearance if
				// it's been specified.
				//
				if ( column != null && !column.IsGroupByColumn && 
					this.Layout != null && this.Layout.ActiveCellInternal != null && 
					this.Layout.ActiveCellInternal.Column == column)
				{
                    band.MergeBLOverrideAppearances( ref appData, ref context,
                        UltraGridOverride.OverrideAppearanceIndex.ActiveCellColumnHeaderAppearance,
                        RoleState.ActiveCol );
                    
					if ( context.UnresolvedProps == AppearancePropFlags.None )
						return;
				}
                
			    // retrieve the remaining from the band, which will percolate up
				// through the parents, or its role 
				//
                if (band.CardView)
                    StyleUtils.ResolveAppearance(RoleState.Card_Header, ref appData, ref context);

				band.ResolveAppearance( ref appData, ref context );
			}

			// We also need to return the unresolved props
			requestedProps = context.UnresolvedProps;
		}
		#endregion	// ResolveAppearance


		#region GetUIElement overrides

		/// <summary>
		/// Returns the UIElement associated with the item in the row column intersection
		/// </summary>
		/// <param name="rsr">The RowScrollRegion containing the item</param>
		/// <param name="csr">The ColScrollRegion containing the item</param>
		/// <param name="verifyElements">if true the entire element tree will be dirtied and verified</param>
		/// <returns>The associated UIElement</returns>
		public override Infragistics.Win.UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			UIElement gridElem;
			UIElement headerElem = null;
			
			gridElem = this.Band.Layout.GetUIElement( verifyElements );

            if (gridElem != null)
            {
                // The descendant search matches on header plus row and column region. Card view
                // uses card label elements instead of header elements, hence the second search.
                headerElem = gridElem.GetDescendant( typeof( HeaderUIElement ), new object[]{ this, rsr, csr } );

                // If the header element wasn't found check the card label element(s)
                //
                if (headerElem == null)
                    headerElem = gridElem.GetDescendant(typeof(CardLabelUIElement), new object[] { this, rsr, csr });
			}
				
			return headerElem;
		}

		#endregion	// GetUIElement overrides
    
		#region GetRelatedVisibleCol

		internal virtual UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, bool includeNonActivateable )
		{				
			UltraGridColumn retColumn = null;

			switch ( navType )
			{
				case NavigateType.First:
				{
					retColumn = GetFirstVisibleCol( includeNonActivateable );
					break;
				}
				case NavigateType.Last:
				{
					retColumn = GetLastVisibleCol( includeNonActivateable );
					break;
				}
				case NavigateType.Next:
				{
					retColumn = GetNextVisibleCol( column, includeNonActivateable );
					break;
				}
				case NavigateType.Prev:
				{
					retColumn = GetPrevVisibleCol( column, includeNonActivateable );
					break;
				}
				case NavigateType.Above:
				{
					retColumn = GetVisibleColAbove( column, false, includeNonActivateable );
					break;
				}
				case NavigateType.Below:
				{
					retColumn = GetVisibleColBelow( column, false, includeNonActivateable );
					break;
				}
				case NavigateType.Topmost:
				{
					retColumn = GetVisibleColAbove( column, true, includeNonActivateable );
					break;
				}
				case NavigateType.Bottommost:
				{
					retColumn = GetVisibleColBelow( column, true, includeNonActivateable );
					break;
				}
			}

			return retColumn;
		}

		#endregion	// GetRelatedVisibleCol
    
		#region AdjustDimensions

		private void AdjustDimensions( PositionDimensions enumDimFrom, PositionDimensions enumDimto, ref Rectangle rect, UltraGridRow row, ref AppearanceData resolvedCellAppearance, ref Rectangle pictureRect ) 
		{
			// Each level first checks whether the requested target is at or past a stage, then
			// applies that stage's inset only if the starting point was before it. This lets a
			// caller ask for any from/to pair and get each inset applied exactly once, in order.
			if(enumDimto >= PositionDimensions.PreRowSelectors)
			{
				if(enumDimFrom < PositionDimensions.PreRowSelectors)
					this.AdjustForPreRowSelectorArea( ref rect );

				if(enumDimto >= PositionDimensions.RowSelectors)
				{
					if(enumDimFrom < PositionDimensions.RowSelectors )
						this.AdjustForRowSelector( ref rect );

					if(enumDimto >= PositionDimensions.RowBorders)
					{
						if(enumDimFrom < PositionDimensions.RowBorders)
							this.Column.AdjustForRowBorders( ref rect );


						// Spacing, Borders, Padding, and Picture don't apply to GroupHeaders, so if we
						// run into one, we're done.
						//
						if(enumDimto >= PositionDimensions.CellSpacing && false == this.IsGroup)  
						{
							if(enumDimFrom < PositionDimensions.CellSpacing)
								this.AdjustForCellSpacing( ref rect );

							if(enumDimto >= PositionDimensions.CellBorders)
							{
								if(enumDimFrom < PositionDimensions.CellBorders)
									this.AdjustForCellBorders( ref rect );

								if(enumDimto >= PositionDimensions.CellPadding)
								{
									if(enumDimFrom < PositionDimensions.CellPadding)
										this.AdjustForCellPadding( ref rect );

									// The picture step runs only when the target includes it, the
									// start does not, and a picture rectangle was actually given.
									// An empty pictureRect means no picture to carve out.
									if(enumDimto >= PositionDimensions.CellPicture
										&& enumDimFrom < PositionDimensions.CellPicture
										&& false == pictureRect.IsEmpty)
										this.AdjustForCellPicture( ref rect, ref pictureRect, ref resolvedCellAppearance );
								}
							}
						}
					}
				}
			}
		}
		#endregion //AdjustDimensions	

        #region GetDimensions

        internal void GetDimensions( PositionDimensions enumDimensions,
             DimOriginBase enumOriginBase,
            ref int origin,
            ref int extent)
        {
            this.GetDimensions( enumDimensions, enumOriginBase, ref origin, ref extent, null );
        }

        internal void GetDimensions( PositionDimensions enumDimensions,
             DimOriginBase enumOriginBase,
            ref int origin,
            ref int extent, ColScrollRegion colScrollRegion )
        {
            // Both outputs are zeroed first so that an early return leaves 0/0, never stale
            // values.
            origin = 0;
            extent = 0;

            int headerExtent = this.Extent;

            // if there isn't any width then there is no point computing any of the
            // other values
            if ( headerExtent < 1 )
                return;

			Rectangle rect = new Rectangle( 0, 0, 0, 0 );

			// Determine the Origin of the header
			//
			switch ( enumOriginBase )
			{
				case DimOriginBase.Normalized:
				
					rect.X = 0;
					break;
				
				case DimOriginBase.OnScreen:
					if ( null != colScrollRegion )
						rect.X = this.GetOnScreenOrigin( colScrollRegion, true );
					
					break;
				
				case DimOriginBase.Absolute:
					rect.X = this.OverallOrigin;
					break;
				
				case DimOriginBase.Relative:

					if ( null != colScrollRegion )
					{
						// Relative origin is the absolute origin minus the region's scroll
						// position. Example: absolute 500 scrolled by 120 gives 380.
						rect.X = this.OverallOrigin - colScrollRegion.Position;

						// If the column is fixed, add the delta to the relative origin.
						//
						if ( this.Band.IsHeaderFixed( colScrollRegion, this ) )
						{
							rect.X += this.Band.GetFixedHeaders_OriginDelta( colScrollRegion );
						}
					}

					break;
				
				default: 
					
					Debug.Assert(false, "GetDimensions() - Invalid enumOriginBase.");
					break;
			}

			rect.Width = headerExtent;
			rect.Y = 0;			

			// Return the height.  UltraGridColumns and BandHeaders are adjusted during AdjustDimensions.
			//
			rect.Height = 1000 - rect.Y;

			// The first header also covers the pre-row area, so the rectangle is widened leftward
			// by that extent. Example: origin 40 with pre-row extent 20 gives x 20 and width + 20.
			if ( this.FirstItem )
			{
				int preRowAreaExtent = this.Band.PreRowAreaExtent;
				rect.X -= preRowAreaExtent;
				rect.Width += preRowAreaExtent;
			}

			// Starting from Outside means every inset up to the requested stage is applied. The
			// pre-row widening above is undone there for the first item.
			this.AdjustDimensions( PositionDimensions.Outside, enumDimensions, ref rect );

			origin = rect.Left;
			extent = rect.Width;
		}

		/// <summary>
		/// Note that enumDimensions can be any combination of DIMENSION values, the function
		/// will calcualte the dimensions for each.
		/// </summary>
		/// <param name="visibleRow">The visible row the cell is in.</param>
		/// <param name="dimensions">The requested dimensions.</param>
		/// <param name="originBase">The origin dimension basis, OnScreen, Absolute, Relative, Normalized</param>
		/// <param name="rect">The requested dimensions for this cell, inside the active column scroll region.</param>
		/// <param name="colScrollRegion"></param>
		/// <param name="resolvedCellAppearance"></param>
		/// <param name="pictureRect"></param>
		internal void GetDimensions( VisibleRow visibleRow,
			PositionDimensions dimensions,
			DimOriginBase originBase,
			out Rectangle rect,
			ColScrollRegion colScrollRegion, ref AppearanceData resolvedCellAppearance, ref Rectangle pictureRect)
		{			
			rect = Rectangle.Empty;

			// OverallExtent already includes the pre-row area for the first item, or the
			// row-layout header width, so no widening is needed here.
			int ext = this.OverallExtent;

			if ( ext < 1 )
				return;

			switch ( originBase )
			{
				case DimOriginBase.Normalized:

					rect.X = 0;
					rect.Y = 0;
					break;
				
				case DimOriginBase.OnScreen:
					
					if ( null != colScrollRegion )
						rect.X = this.GetOnScreenOrigin( colScrollRegion, true );

					rect.Y = visibleRow.GetTopOfRowInClient();
					break;
				
				case DimOriginBase.Absolute:
					
					rect.X = this.OverallOrigin;
					rect.Y = visibleRow.GetTopOfRow();
					break;
				
				case DimOriginBase.Relative:
					
					if ( null != colScrollRegion )
					{
						rect.X = this.OverallOrigin - colScrollRegion.Position;

						// If the column is fixed, add the delta to the relative origin.
						//
						if ( this.Band.IsHeaderFixed( colScrollRegion, this ) )
						{
							rect.X += this.Band.GetFixedHeaders_OriginDelta( colScrollRegion );
						}
					}

					rect.Y = visibleRow.GetTopOfRow();
					break;
				
				default: 
					
					Debug.Assert( false, "GetDimensions() - Invalid originBase." );
					break;
			}

			rect.Width = ext;
            // The height is used when painting the outside border of cell borders
			rect.Height = visibleRow.Row.BaseHeight;

			this.AdjustDimensions( PositionDimensions.Outside, dimensions, ref rect, visibleRow.Row, ref resolvedCellAppearance, ref pictureRect );
        }

        #endregion GetDimensions

        #region GetOnScreenOrigin

        internal int GetOnScreenOrigin( ColScrollRegion csr, bool includeRowSelectors )
        {
			if ( this.Hidden )
				return 0;
			
			ColScrollRegion exCsr = this.ExclusiveColScrollRegionResolved;

			bool isBandHeader = this is BandHeader;
			if ( null != exCsr )
			{
				// A header tied to a different exclusive region is parked far off screen. Callers
				// treat this large negative x as "not in this region" instead of getting a special
				// return value.
				if ( exCsr != csr )
					return -100000;
			}
			else if ( csr.IsExclusive && ! isBandHeader )
			{
				return -100000;
			}

            int ret = csr.HorizontalAdjustment;

            // In a shared region, headers are placed relative to the band's row selector origin.
            // Exclusive regions lay out from their own origin, and band headers add that origin
            // below.
            if ( !csr.IsExclusive )
			{
				// Use the cached measurements.
				// 
				ret += this.Band.GetOrigin( BandOrigin.RowSelector );
			}
            
            // Asking to exclude row selectors shifts the origin right by the selector width. The
            // selector width is non-zero only for the first item.
            if (!includeRowSelectors)
                ret += this.RowSelectorExtent;

			// Adjust the origin by the delta if this header is fixed.
			//
			if ( this.Band.IsHeaderFixed( csr, this ) )
			{
				// Adjust the origin if the Fixed Header should be placed on the Right
				//
				if ( this.FixOnRightResolved )
					return GetRightFixedOnScreenOrigin(csr, ret);

				// Left-fixed headers stay put while the region scrolls. The delta added here
				// offsets the scroll position so the header keeps its place.
				ret += this.Band.GetFixedHeaders_OriginDelta( csr );
			}

			// Apply the exclusive band header origin, or the normal header origin
			// based on whether this is a band header or a normal header.
			//
			if ( isBandHeader )
			{
				if ( csr.IsExclusive )
					ret += csr.GetBandOrigin( this.Band ) + this.Band.PreRowAreaExtent;
			}
			else
			{
				ret += this.origin;
			}
   
			return ret;
		}
		#endregion //GetOnScreenOrigin

		#region GetRightFixedOnScreenOrigin

		/// <summary>
		/// Gets the OnScreen Origin if the header is fixed on the right.
		/// </summary>
		private int GetRightFixedOnScreenOrigin(ColScrollRegion csr, int onScreenVirtualBandOrigin)
		{
			// Get the total extent of the headers that come after this one - these are the ones
			// going to determin how far over this one gets pushed.
			//
			int adjust = 0;

			// First find all the Fixed Header Extents
			int origin = onScreenVirtualBandOrigin + this.Band.GetFixedHeaders_OriginDelta( csr ) ;
			// minOrigin is the leftmost on-screen x this header may take. It starts just right of
			// the left-fixed area and is raised further below, so a right-fixed header never
			// slides over the headers that are pinned on the left.
			int minOrigin = origin;

            HeadersCollection headers = this.Band.OrderedHeaders;

			// update as we go
			for (int i = headers.Count - 1; i >= 0; i--)
			{
				HeaderBase loc_header = headers[i];
				if (loc_header.Hidden || loc_header != this)
					continue;

                // skip us
                i--;
                for (; i >= 0; i--)
                {
                    loc_header = headers[i];
                    if (loc_header.Hidden)
                        continue;

                    if (this.Band.IsHeaderFixed( csr, loc_header) && loc_header.FixOnRightResolved)
                    {
                        // Treat the fixed headers as being pushed as far over as possible (before they too move back)
                        adjust += loc_header.Extent;    
                        continue;
                    }

                    // start the NON-FIXED right fixed header ouside - after the row selectors
                    minOrigin += this.Band.RowSelectorExtent;
                    break;
                }
				// Leave the outer loop as soon as this header has been handled, whether or not the
				// inner loop found a non-fixed neighbour.
				break;
            }

			// The border/area of the header is contingent upon only the Left Fixed Headers - of course
			// only if any are Left fixed.
			//
			HeaderBase lastLeftFF = this.Band.GetLastLeftFixedHeader(csr);
			// With headers fixed on the left, the floor is the right edge of the last left-fixed
			// header. This replaces the value worked out above rather than adding to it.
			if (lastLeftFF != null)
				minOrigin = lastLeftFF.GetOnScreenOrigin(csr, true) + lastLeftFF.Extent;

			// Then calculate the distance from the right
			//			
			int csrMaxOrigin = csr.Origin + csr.Extent;

			// The vertical scrollbar could take up the right space so we 
			// need to account for that.
			//
			if ( csr == csr.Collection.LastVisibleRegion )
			{
				// Take scroll bars in all the row scroll regions in account.
				// 
				foreach ( RowScrollRegion rsr in csr.Layout.RowScrollRegions )
				{
					// One visible row region that shows a scroll bar is enough to reserve the
					// width, so the loop stops at the first one.
					if ( ! rsr.Hidden && rsr.WillScrollbarBeShown( ) )
					{
						csrMaxOrigin -= null != this.Layout ? this.Layout.VerticalScrollBarWidthResolved
							: SystemInformation.VerticalScrollBarWidth;
						break;
					}
				}
			}

			// Get the origin based off this, and the bounding right.
			HeaderBase lastHeader = headers.LastVisibleHeader;
			// With no visible header there is nothing to measure against, so the floor is the
			// answer.
			if ( null == lastHeader )
				return minOrigin;

			// Virtual right edge of the whole header row, relative to the band origin.
			int lastHeaderWidth = lastHeader.origin + lastHeader.Extent;

			// Calculate the resulting origin from the maximum and the current - which ever is smaller
			//
            int toRight = lastHeaderWidth - this.origin;
			// The row's right edge on screen, clamped to the region's usable right edge. Example:
			// band origin 10 and row end 380 give 390; with csrMaxOrigin 350 the result is 350.
			int localOrigin = Math.Min( csrMaxOrigin, onScreenVirtualBandOrigin + lastHeaderWidth );

			// Calculate the resulting origin from the minimum and the adjusted taking in account the width of the other fixed headers
			//
			return Math.Max(localOrigin - toRight, minOrigin + adjust);
		}
		#endregion //GetRightFixedOnScreenOrigin

		#region RowSelectorExtent

		internal virtual int RowSelectorExtent
		{
			get
			{
				// Only the first header carries the row selector width.
				return this.FirstItem ? this.Band.RowSelectorExtent : 0;
			}
		}

		#endregion //RowSelectorExtent

		#region AdjustDimensions

		internal void AdjustDimensions( PositionDimensions enumDimFrom, PositionDimensions enumDimto, ref Rectangle rect )
		{
			AppearanceData dummyAppData = new AppearanceData();
			Rectangle dummyRect = new Rectangle( 0, 0, 0, 0 );
			this.AdjustDimensions( enumDimFrom, enumDimto, ref rect, null, ref dummyAppData, ref dummyRect );
		}
		#endregion //AdjustDimensions

		#region AdjustForPreRowSelectorArea

		internal virtual void AdjustForPreRowSelectorArea ( ref Rectangle rect ) 
		{
			// Undoes the pre-row widening that GetDimensions applies to the first item.
			if ( this.FirstItem )
			{
				int preRowAreaExtent = this.Band.PreRowAreaExtent;
				rect.X += preRowAreaExtent;
				rect.Width -= preRowAreaExtent;
			}
		}
		#endregion //AdjustForPreRowSelectorArea	

		#region AdjustForRowSelector
		internal virtual void AdjustForRowSelector ( ref Rectangle rect ) 
		{
			if(this.FirstItem)
			{
				int	rowSelectorExtent = this.Band.RowSelectorExtent;
				rect.X += rowSelectorExtent;
				rect.Width -= rowSelectorExtent;
			}
		}
		#endregion //AdjustForRowSelector	

		#region AdjustForCellSpacing
		internal virtual void AdjustForCellSpacing ( ref Rectangle rect ) 
		{
			int cellSpacing = this.Band.CellSpacingResolved;

			if ( cellSpacing < 1 )
				return;

            // Cell spacing is visible between cells, but not between a cell
            // and the grid's edge. We also need to adjust the cell spacing
            // because of the borders of the cells.
            UltraGridBand band = this.Band;
            int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleCellResolved);
            const int borderThicknessMultiplier = 2;
            const int extraWidthToAccountFor = 1;
            // The inset is capped at about half the rectangle minus one pixel and the border, so
            // spacing can never invert a narrow rectangle. The divisor is 2 * 1 = 2. Example:
            // width 40 and border 1 give 40 / 2 - (1 + 1) = 18.
            int widthAdjust = (rect.Width / (borderThicknessMultiplier * extraWidthToAccountFor)) - (extraWidthToAccountFor + borderThickness);
            int heightAdjust = (rect.Height / (borderThicknessMultiplier * extraWidthToAccountFor)) - (extraWidthToAccountFor + borderThickness);
            // Clamp between 0 and the configured spacing. Example: spacing 3 with height allowance
            // 18 gives 3, while a 4-pixel-high rect gives max(0, min(3, 0)) = 0, so the rect is
            // left alone.
            int heightAdjusted = Math.Max(0, Math.Min(cellSpacing, heightAdjust));
            int widthAdjusted = Math.Max(0, Math.Min(cellSpacing, widthAdjust));
            // Inflating by negative amounts shrinks all four sides. With widthAdjusted 3 a 40-wide
            // rect becomes 34 wide and moves 3 to the right.
            rect.Inflate(-widthAdjusted, -heightAdjusted);
        }
		#endregion //AdjustForCellSpacing	

		#region AdjustForCellBorders
		internal virtual void AdjustForCellBorders ( ref Rectangle rect ) 
		{
            UltraGridBand band = this.Band;
			int thickness = band.Layout.GetBorderThickness( band.BorderStyleCellResolved );
            
            if ( thickness < 1 )
				return;

			rect.Inflate(-thickness, -thickness);
		}
		#endregion //AdjustForCellBorders	

		#region AdjustForCellPadding
		internal virtual void AdjustForCellPadding ( ref Rectangle rect ) 
		{
			int cellPadding = this.Band.CellPaddingResolved;

			if ( cellPadding < 1 )
				return;

			rect.Inflate(-cellPadding, -cellPadding);
		}
		#endregion //AdjustForCellPadding	

		#region OverallOrigin

		internal virtual int OverallOrigin
		{
			get
			{
				// Hidden headers report origin 0. They take no space, and callers must not rely on
				// this value for placement.
				if ( this.Hidden )
					return 0;

				int overallOrigin = this.origin;

				// Headers in an exclusive region are positioned from that region's own origin, so
				// the band's row selector origin is added only for shared regions.
				if ( null == this.ExclusiveColScrollRegion )
					overallOrigin += this.Band.GetOrigin( BandOrigin.RowSelector );

				return overallOrigin;
			}
		}
		#endregion //OverallOrigin	

		#region AllowSizing	

		internal virtual bool AllowSizing
		{			
			get
			{
				return false;
			}
		}
		#endregion //AllowSizing	

		#region AllowRowSummaries
		internal virtual bool AllowRowSummaries
		{			
			get
			{
				return false;
			}
		}
		#endregion AllowRowSummaries

		#region OnClickSummaryRowsButton

		internal virtual void OnClickSummaryRowsButton( HeaderUIElement headerElement  ) { }

		#endregion OnClickSummaryRowsButton

		#region HasFilterIcons
		internal virtual bool HasFilterIcons
		{			
			get
			{
				return false;
			}
		}
		#endregion //HasFilterIcons	

		#region OnClickFilterDropDown
		internal virtual void OnClickFilterDropDown( HeaderUIElement headerElem, bool shiftKeyDown ) { }
		#endregion //OnClickFilterDropDown	

		#region GetResizeRange

		internal virtual void GetResizeRange( ref int minWidth, ref int maxWidth ) 
		{
		}
		#endregion //GetResizeRange	

		#region Synchronize

		internal virtual void Synchronize()
		{
		}
		#endregion //Synchronize	
    
		#region GetRelativeColSyncPosition

		internal virtual int GetRelativeColSyncPosition( UltraGridColumn column )
		{
			return -1;
		}
		#endregion //GetRelativeColSyncPosition	

		#region GetTotalColSyncPositions

		internal virtual int GetTotalColSyncPositions( ColScrollRegion exclusiveRegion )
		{
			return 0;
		}
		#endregion //GetTotalColSyncPositions	

		#region InternalSetWidth

		internal virtual void InternalSetWidth( int newWidth, bool autofit ) 
		{
		}
		#endregion //InternalSetWidth	

		#region OverallExtent


		internal int OverallExtent
		{
			get
			{
				UltraGridColumn column = this.Column;

				// In row layout mode the header rectangle comes from the cached layout result
				// rather than the extent, so the pre-row area is not added there.
				if ( column != null &&
					 column.Band != null && 
					 column.Band.UseRowLayoutResolved )
					return column.RowLayoutColumnInfo.CachedHeaderRect.Width;
				

				// Example: extent 100 with a pre-row extent of 18 gives 118 for the first item and
				// 100 for the others.
				return this.FirstItem ? this.Extent + this.Band.PreRowAreaExtent : this.Extent;
			}
		}
		#endregion //OverallExtent	
    
		#region AllowSwapping

		internal virtual bool AllowSwapping
		{
			get
			{
				return false;
			}
		}
		#endregion //AllowSwapping	

		#region SetupSwapDropDown
		
		internal void SetupSwapDropDown( ValueList swapDropDown )
		{    
			// Activate the value list since it ties value lists together. This way we don't need 
			// to worry about deactivating another value list it's currently associated with when
			// assigning a value list.
			//
			((IValueList)swapDropDown).Activate( this );

			swapDropDown.ValueListItems.Clear();
		}
		#endregion //SetupSwapDropDown	

		#region ResetSwapButton

		internal void ResetSwapButton( )
		{
			UIElement elem = this.GetUIElement();

			if ( null != elem )
			{
				SwapButtonUIElement swapButtonElem = (SwapButtonUIElement)elem.GetDescendant( typeof( SwapButtonUIElement ) );

				if ( null != swapButtonElem )
					swapButtonElem.Invalidate();
			}
		}
		#endregion //ResetSwapButton	

		#region OnClickSwapButton
		internal void OnClickSwapButton( System.Drawing.Rectangle itemBounds )
		{
            UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
            
            if (grid == null)
                return;

            if (grid.SwapDropDown == null)
				return;

			// exit eidt mode
			this.Band.Layout.ExitEditModeHelper( true, true);

			// A second click on the swap button closes the open list instead of reopening it.
			if ( ((IValueList)grid.SwapDropDown).IsDroppedDown )
			{
				((IValueList)grid.SwapDropDown).CloseUp();
			}
			else
			{
				System.Drawing.Rectangle rect = itemBounds;
                
                // Group lists drop from the right edge of the button, with zero width, so they
                // open against that edge.
                if ( this.IsGroup )
				{
					rect.X		= rect.Right;
					rect.Width	= 0;
				}				

				// The list is first activated for this header and cleared, and then its contents
				// version is bumped, so the new items are built from scratch.
				this.SetupSwapDropDown( grid.SwapDropDown );

                //force a rebuild of the contents
                grid.SwapDropDown.BumpContentsVersion();

				this.CreateSwapList( grid.SwapDropDown );

				// Raised by one pixel so the list overlaps the button border, then changed to
				// screen coordinates for the drop-down.
				rect.Offset( 0, -1 );

				rect = grid.EditorContainerControl.RectangleToScreen( rect );

				((IValueList)grid.SwapDropDown).DropDown( rect, 0, null );
			}		
		}
		#endregion //OnClickSwapButton	

		#region CreateSwapList

		internal virtual void CreateSwapList( ValueList swapDropDown )
		{
		}
		#endregion //CreateSwapList	

		#region Swap
		internal virtual void Swap( HeaderBase swapItem )
		{
		}
		#endregion //Swap	

		#region AddColsToSyncColsList

		internal virtual void AddColsToSyncColsList( SynchedBandAbove pSynchedBandAbove )
		{
		}
		#endregion //AddColsToSyncColsList	

		#region GetColAtRelativeSyncPosition
		internal virtual UltraGridColumn GetColAtRelativeSyncPosition( int nRelativeSyncPosition, int nLevel, int nTotalSyncPositions, ColScrollRegion exclusiveRegion )
		{
			return null;
		}
		#endregion //GetColAtRelativeSyncPosition		

		#region SortIndicator

		internal virtual SortIndicator SortIndicator
		{
			get
			{
				return SortIndicator.Disabled;
			}
		}

		#endregion //SortIndicator	

        #region SetDragBitmap

        internal bool SetDragBitmap(DragEffect dragEffect, bool multipleItems)
		{
  			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
			if ( grid == null ) return false;
			
            UIElement element = null;
			UltraGridColumn column = this.Column;
	        
	        // determine which UIElement to use
	        // try the groupby box
            if ( dragEffect.DragStrategy != null && dragEffect.DragStrategy is DragStrategyColumn && 
					((DragStrategyColumn)dragEffect.DragStrategy).IsDraggingGroupByButton && column.Layout.HasGroupByBox )
            {
				// try the groupby button element

                element = column.Layout.GetUIElement( false );
	            if ( element != null ) element = element.GetDescendant( typeof( GroupByBoxUIElement ), column.Layout.GroupByBox );
	            if ( element != null ) element = element.GetDescendant( typeof( GroupByButtonUIElement ), this );
            }
		
			if ( element == null )
			{
				// Try the header element in the column chooser being dragged from
				Infragistics.Win.UltraWinGrid.UltraGridColumnChooser ch = grid.GetDraggingColumnChooser();
				if ( ch != null )
					element = ch.GetHeaderUIElement(column);
			}

			if ( element == null )
			    element = this.GetUIElement();
		
			int width = this.GetActualWidth();
			int height = this.Height;
			if ( element == null & multipleItems && grid != null && grid.Selected != null && grid.Selected.Columns != null && grid.Selected.Columns.Count > 0 )
			{
				SelectedColsCollection header = grid.Selected.Columns;
				UltraGridColumn col = null;
                ColumnHeader colHeader = null;

				for ( int i=0; i < header.Count && element == null; i++ )
				{
					col = null;
					ColumnHeader test = header.GetItem(i) as ColumnHeader;
					if ( test != null )
						col = test.Column;

					if ( col != null )
					{
						colHeader = null;
						colHeader = col.Header;

						if ( colHeader != null )
							element = colHeader.GetUIElement();
					}
				}
			}
			if ( element == null )
				return false;


			Rectangle bounds = element.DrawingRect;
			width = bounds.Width;
			height = bounds.Height;
			Rectangle bmpTotalBounds = new Rectangle( 0, 0, width, height );
			Rectangle visibleBounds = bounds;

			Bitmap bmp = null;
			Region outerReg = null;

			// Create the bitmap and set the bounds
			Graphics graphics = ((Control)this.Band.Layout.Grid).CreateGraphics();
			bmp = new Bitmap( width, height, graphics );
			// plug the library's graphics into the bitmap

			Graphics bitmapGraphics = System.Drawing.Graphics.FromImage ( bmp );

			System.Drawing.Drawing2D.Matrix matrix = null;
			// The element is drawn at its own coordinates, so the transform moves its top-left
			// corner to the bitmap's origin.
			matrix = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, -visibleBounds.X, -visibleBounds.Y );
			bitmapGraphics.Transform = matrix;

			// Since we draw off screen, use standard alpha blending.
			//
			// ----------------------------------------------------------------------------------
			HeaderUIElement headerElement = element as HeaderUIElement;
			Rectangle clipRect = Rectangle.Empty;
			if ( null != headerElement )
			{
				// The header's clip region is cleared during the off-screen draw so the whole
				// header appears in the image. It is put back in finally.
				clipRect = headerElement.InternalGetClipSelfRegion( );
				headerElement.InternalSetClipSelfRegion( Rectangle.Empty );
			}
			
			try
			{
				element.Draw( bitmapGraphics, visibleBounds, false, AlphaBlendMode.Standard );
			}
			finally
			{
				if ( null != headerElement )
					headerElement.InternalSetClipSelfRegion( clipRect );
			}
			// ----------------------------------------------------------------------------------

			if ( bitmapGraphics != null )bitmapGraphics.Dispose(); bitmapGraphics = null;
			if ( matrix != null ) matrix.Dispose(); matrix = null;

			// Create a larger bitmap for the multiple draw drag operation
			if ( multipleItems && bmp != null )
			{
				// For multiple items the image is drawn three times, offset by 2 pixels each.
				// Example: a 100x20 header becomes 104x24, with copies at (0,0), (2,2) and (4,4).
				width += 4;
				height += 4;
				Bitmap bmp2 = new Bitmap( width, height, graphics );
				Graphics graphics2 = System.Drawing.Graphics.FromImage ( bmp2 );

				graphics2.DrawImageUnscaled( bmp, bmpTotalBounds );
				// The outline region is the union of the three copies, so the drag image takes
				// their stacked outline.
				outerReg = new Region( bmpTotalBounds );
				bmpTotalBounds.Offset( 2, 2 );
				graphics2.DrawImageUnscaled( bmp, bmpTotalBounds );
				outerReg.Union( bmpTotalBounds );
				bmpTotalBounds.Offset( 2, 2 );
				graphics2.DrawImageUnscaled( bmp, bmpTotalBounds );
				outerReg.Union( bmpTotalBounds );

				graphics2.Dispose(); graphics2 = null;
				bmp.Dispose();
				bmp = bmp2;
			}


			// Clean up allocated resources.
			if ( graphics != null ) graphics.Dispose(); graphics = null;

			// The offset comes from the element's layout. The half-width fallback places the image
			// above and centered on the cursor.
			Point offsetPoint = element != null ? GridUtils.GetDragIndicatorOffset( new UIElement[] { element } ) : new Point(-width/2, -height  );
			dragEffect.SetBitmap( bmp, outerReg, offsetPoint );
			return true;
		}
		#endregion SetDragBitmap

		#region GetObjectData

		/// <summary>
		/// Serializes the header's properties.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "AppearanceHolder", this.appearanceHolder );
        
			if ( this.ShouldSerializeCaption() )
				Utils.SerializeProperty( info, "Caption", this.Caption );
        
			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.Enabled );

			if ( this.ShouldSerializeExclusiveColScrollRegion() )
				Utils.SerializeProperty( info, "ExclusiveColScrollRegion", this.ExclusiveColScrollRegion );
        
            this.SerializeTag( info );
        
			if ( this.ShouldSerializeVisiblePosition() )
				Utils.SerializeProperty( info, "VisiblePosition", this.VisiblePosition );
        
			if ( this.ShouldSerializeFixed() )
				Utils.SerializeProperty( info, "Fixed", this.isHeaderFixed );

			if ( this.ShouldSerializeFixedHeaderIndicator() )
				Utils.SerializeProperty( info, "FixedHeaderIndicator", this.fixedHeaderIndicator );

			if ( this.ShouldSerializeToolTipText() )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

            if (this.ShouldSerializeTextOrientation())
                Utils.SerializeProperty( info, "TextOrientation", this.textOrientation );

			if ( this.ShouldSerializeFixOnRight() )
				Utils.SerializeProperty( info, "FixOnRight", this.fixOnRight );

			if ( this.ShouldSerializeAllowEditing() )
				Utils.SerializeProperty( info, "AllowEditing", this.allowEditing );
		}
		#endregion //GetObjectData

		#region DeserializeHelper

		/// <summary>
		/// Restores the header's properties from serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected void DeserializeHelper( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
            System.Runtime.Serialization.SerializationInfoEnumerator infoEnum = info.GetEnumerator();
            while ( infoEnum.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = infoEnum.Current;
				switch ( entry.Name )
				{
					case "AppearanceHolder":
						// The appearance holder is replaced as a whole. Its collection is bound
						// later through InitAppearanceHolder.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "Caption":
						this.Caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "Enabled":
						this.Enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.Enabled );
						break;				
					case "ExclusiveColScrollRegion":
						this.ExclusiveColScrollRegion = (ColScrollRegion)Utils.DeserializeProperty( entry, typeof( ColScrollRegion ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "VisiblePosition":
                        // The position is written to the field, not the property, so loading
                        // raises no change notifications and does not reorder headers.
                        this.visiblePos = (int)Utils.DeserializeProperty( entry, typeof( int ), this.visiblePos );
						break;
					case "FixedHeaderIndicator":
						this.fixedHeaderIndicator = (FixedHeaderIndicator)Utils.DeserializeProperty( entry, typeof( FixedHeaderIndicator ), this.fixedHeaderIndicator );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "Fixed":
						this.isHeaderFixed = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isHeaderFixed );
						break;
                    case "TextOrientation":
                        this.textOrientation = (TextOrientationInfo)Utils.DeserializeProperty(entry, typeof(TextOrientationInfo), this.textOrientation);
                        break;
					case "FixOnRight":
						this.fixOnRight = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.fixOnRight );
						break;
					case "AllowEditing":
						this.allowEditing = (AllowHeaderEditing)Utils.DeserializeProperty( entry, typeof( AllowHeaderEditing ), this.allowEditing );
						break;
				}
			}
		}
		#endregion //DeserializeHelper

		#region GetHeadersForSelection
		internal HeadersCollection GetHeadersForSelection ( bool select, HeaderBase pivotHeader ) 
		{
			// The result is always a new collection. It stays empty when there is no pivot, when
			// select is false, or when the header types do not match.
			HeadersCollection headers = new HeadersCollection( 10 );

			if ( null != pivotHeader )
			{    
				int visPos1, visPos2;

				// We need to use the band header positions rather than positions within the layout.
				//
				if ( pivotHeader is ColumnHeader )
				{
					// A column pivot paired with a group header, or the other way round, has no
					// common ordering, so an empty collection is returned.
					if ( !( this is ColumnHeader ) )
						return headers;

					visPos1 = ((ColumnHeader)this).VisiblePositionWithinBand;
					visPos2 = ((ColumnHeader)pivotHeader).VisiblePositionWithinBand;
				}
				else if ( pivotHeader is GroupHeader )
				{
					if ( !( this is GroupHeader ) )
						return headers;
					
					visPos1 = ((GroupHeader)this).VisiblePositionWithinBand;
					visPos2 = ((GroupHeader)pivotHeader).VisiblePositionWithinBand;
				}
				else
				{
					visPos1 = this.VisiblePosition;
					visPos2 = pivotHeader.VisiblePosition;
				}

				if ( select )
				{
					// With the pivot and this header at the same position, the pivot alone is
					// returned, and the type checks above have already shown the two are of the
					// same kind.
					if ( visPos1 != visPos2 )
					{
						int start = Math.Min(visPos2, visPos1);
						int end	= Math.Max(visPos2, visPos1);

						HeaderBase header = null;

						for ( int indx = start; indx <= end; indx ++ )
						{
							// for columns we need to use the overall position since
							// the group may be hidden through display style even though
							// the header is not
							if ( pivotHeader.GetType() == typeof( ColumnHeader ) )
							{
                            UltraGridColumn column = this.Band.GetColumnAtOverallPosition(indx);

                            if (column != null )
                                header = column.Header;
							}
							else
                               header = this.Band.OrderedGroupHeaders[indx];

							// Only visible, enabled headers from the same exclusive region join a
							// range. A range dragged across regions therefore picks up only the
							// headers next to this one.
							if ( header != null && !header.Hidden && !header.IsDisabled && 
								// Don't select items in another ColScrollRegion.						
								//
								header.ExclusiveColScrollRegion == this.ExclusiveColScrollRegion )
							{                    
								headers.InternalAdd( header );
							}
						}
					}
					else
					{
						headers.InternalAdd( pivotHeader );
					}
				}
			}
			
			return headers;
		}
		#endregion //GetHeadersForSelection

		#region IValueListOwner Methods

		Control IValueListOwner.Control
		{
			get
			{
				return this.Band.Layout.Grid;
			}
		}

        Infragistics.Win.IUltraControl IValueListOwner.UltraControl
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                return layout == null ? null : layout.Grid;
            }
        }

        Control IValueListOwner.EditControl
		{
			get
			{
				return null;
			}
		}

		ImageList IValueListOwner.ImageList
		{
			get
			{
				return null;
			}
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				return null;
			}
		}

		void IValueListOwner.OnListGotFocus()
		{
		}

		void IValueListOwner.ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			// These appearance flags are removed before resolving, so the swap list does not take
			// them from the layout.
			requestedProps &= ~(AppearancePropFlags)0x800001000L;
			requestedProps &= ~(AppearancePropFlags)0x110000000L;
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof(UltraGridLayout), requestedProps );
			// Window colors are the fallback, so the list looks like a normal list box.
			this.Band.Layout.ResolveColors( ref appData, ref context, SystemColors.Window, 
				SystemColors.WindowFrame, SystemColors.WindowText, false );
			this.Band.Layout.ResolveAppearance( ref appData, ref context );
		}

		Size IValueListOwner.SizeOfImages
		{
			get
			{
				return new Size( 0, 0 );
			}
		}

		bool IValueListOwner.IsDropDownList
		{
			get
			{
				return true;
			}
		}

		void IValueListOwner.OnCloseUp()
		{
			// Focus the grid so the user can immediately use the keyboard.

			UltraGrid grid =  ((IValueListOwner)this).Control as UltraGrid;

			if ( null != grid )
			{
                try
                {
                    // The UI permission is asserted only for grids signed with the same key, so
                    // that Focus works in partial trust.
                    if (DisposableObject.HasSamePublicKey(grid.GetType()))
                    {
                        System.Security.Permissions.UIPermission uiPermission = new System.Security.Permissions.UIPermission(
                            System.Security.Permissions.UIPermissionWindow.AllWindows);
                        if (Utilities.CanAssert)
                            uiPermission.Assert();
                    }
                    grid.Focus();
                }
                catch
                {
                }
			}

			// The swap button is redrawn to show its closed state.
			this.InvalidateItem();
		}

		void IValueListOwner.OnSelectedItemChanged()
		{
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			UltraGrid grid =  ((IValueListOwner)this).Control as UltraGrid;

			if ( null == grid )
				return;

			int index = ((IValueList)grid.SwapDropDown).SelectedItemIndex;
			object obj = ((IValueList)grid.SwapDropDown).GetValue( index );

			if ( obj != null )
			{
				ColScrollRegion csr = this.Band.Layout.ActiveColScrollRegion;

                // The fix and unfix entries are compared by reference with the band's marker
                // objects. They return right after the change, so no swap is done.
                if ( obj == UltraGridBand.SWAP_DROPDOWN_ITEM_FIX_HEADER )
				{
                    if ( !this.FixedResolved )
                        this.OnFixedHeaderIndicatorClicked(csr);

                    return;
                }

				if ( obj == UltraGridBand.SWAP_DROPDOWN_ITEM_UNFIX_HEADER )
				{
					if ( this.FixedResolved )
						this.OnFixedHeaderIndicatorClicked( csr );

					// Unfixing can move the header out of the visible area, so it is scrolled back
					// into view.
					if ( null != csr )
						csr.ScrollHeaderIntoView( this, false );

					return;
				}

				// Unfix All leaves the method through the final DeActivate instead of returning
				// early.
				if ( obj == UltraGridBand.SWAP_DROPDOWN_ITEM_UNFIX_ALL_HEADERS && null != this.Band )
				{
					this.Band.UnfixAllHeaders( );
				}
				
				// Any other item is a group or column to swap with. Its type has to match this
				// header's kind.
				if ( this.IsGroup )
				{
					UltraGridGroup group = obj as UltraGridGroup;			

					if ( null != group )
						this.Swap( group.Header );
				}
				else
				{
					UltraGridColumn column = obj as UltraGridColumn;			 

					if ( null != column )
						this.Swap( column.Header );
				}
			}

			((IValueList)grid.SwapDropDown).DeActivate( this );
		}

		ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				UltraGridLayout layout = ((IValueListOwner)this).Control is UltraGrid ? ( ((IValueListOwner)this).Control as UltraGrid ).DisplayLayout : null;

				return null == layout ? null : layout.ScrollBarLook;
			}
		}

		ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				return ScrollBarViewStyle.Default;
			}
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				return EmbeddableElementDisplayStyle.Default;
			}
		}

		#endregion // IValueListOwner Methods
        
        #region MinimumSize

        internal Size MinimumSize
        {
            get
            {
                IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
				// The explicit minimum label size has priority. Its components that are zero or
				// less are filled from the column or group's own minimums.
				Size size = info.RowLayoutColumnInfo.MinimumLabelSize;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea )
                {
                    if ( this.Band.CardView )
                    {
                        if (size.Width <= 0)
                            size.Width = info.MinWidth;

						// Unless the label stands alone, a card label must be at least as tall as
						// its cell, so label and cell line up.
						if ( LabelPosition.LabelOnly != info.RowLayoutColumnInfo.LabelPositionResolved )
							size.Height = Math.Max( size.Height, info.MinimumSize.Height );
                    }
                    else
                    {
						if ( LabelPosition.LabelOnly != info.RowLayoutColumnInfo.LabelPositionResolved )
							size.Width = Math.Max( size.Width, info.MinimumSize.Width );

                        if (size.Height <= 0)
						    size.Height = this.Height;
                    }
                }
                else
				{
					Size headerSize = info.MinimumHeaderSize;
					int cellSpacing = this.Band.CellSpacingResolved;
					if ( this.Band.CardView )
					{
						// When labels and cells share a layout area, the label minimum includes
						// cell spacing on both sides. Example: spacing 2 with header height 18
						// gives 22.
						if ( size.Height <= 0 )
							size.Height = 2 * cellSpacing + headerSize.Height;

						if ( size.Width <= 0 )
							size.Width = 2 * cellSpacing + info.MinimumSize.Width;
					}
					else
					{
						if ( size.Height <= 0 )
							size.Height = 2 * cellSpacing + headerSize.Height;

						if ( size.Width <= 0 )
							size.Width = 2 * cellSpacing + info.MinimumSize.Width;
					}
                }

                return size;
            }
        }

		#endregion //MinimumSize

		#region MaximumSize

		internal Size MaximumSize
		{
			get
			{
				Size size = new Size(0,0);

				UltraGridColumn column = this.Column;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea )
				{
					// Only non-card separate header areas limit width, with the column's maximum.
					// A zero component means no limit.
					if ( this.Band.CardView == false )
						size.Width = column.MaxWidthActual;
				}
				else
				{
					LabelPosition pos = column.RowLayoutColumnInfo.LabelPosition;

					// Label beside the cell: the column's max width limits the label.
					if ( LabelPosition.Left == pos ||
						 LabelPosition.Right == pos )
						size.Width = column.MaxWidthActual;
				}

				return size;
			}
		}

		#endregion //MaximumSize

		#region PreferredSize

		internal virtual Size PreferredSize
		{
			get
			{
                IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
				Size labelSizePreferred = info.RowLayoutColumnInfo.PreferredLabelSize;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea )
				{
                    if ( this.Band.CardView )
                    {
				        if ( labelSizePreferred.Width <= 0 )
						    labelSizePreferred.Width = info.PreferredHeaderSize.Width;

						if ( LabelPosition.LabelOnly != info.RowLayoutColumnInfo.LabelPositionResolved )
							labelSizePreferred.Height = Math.Max( labelSizePreferred.Height, info.PreferredHeaderSize.Height );
                    }
                    else
                    {
						if ( LabelPosition.LabelOnly != info.RowLayoutColumnInfo.LabelPositionResolved )
							labelSizePreferred.Width = Math.Max( labelSizePreferred.Width, info.PreferredSize.Width );

						if ( labelSizePreferred.Height <= 0 )
							labelSizePreferred.Height = this.Height;
                    }
                }
                else
				{
					Size headerSize = info.PreferredHeaderSize;
					int cellSpacing = this.Band.CellSpacingResolved;

					if ( this.Band.CardView )
					{
						if ( labelSizePreferred.Width <= 0 )
							labelSizePreferred.Width = 2 * cellSpacing + headerSize.Width;

						if ( labelSizePreferred.Height <= 0 )
							labelSizePreferred.Height = 2 * cellSpacing + headerSize.Height;
					}
					else
					{
						if ( labelSizePreferred.Width <= 0 )
							labelSizePreferred.Width = 2 * cellSpacing + headerSize.Width;

						if ( labelSizePreferred.Height <= 0 )
							labelSizePreferred.Height = 2 * cellSpacing + this.Height;
					}
				}

				// Since this value can come from a user-specified value,
				// make sure that these are not smaller than the minimum size.
				//
				Size gstMinimumSize = info.RowLayoutColumnInfo.MinimumLabelSize;
				// Preferred sizes from user settings are raised to at least the minimum label
				// size, so the layout never gets preferred < minimum.
				labelSizePreferred.Width = Math.Max( labelSizePreferred.Width, gstMinimumSize.Width );
				labelSizePreferred.Height = Math.Max( labelSizePreferred.Height, gstMinimumSize.Height );

				return labelSizePreferred;
			}
		}

		#endregion // PreferredSize

		#region ILayoutItem Members

        Size ILayoutItem.MinimumSize
        {
            get
            {
                IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
                // With no label the header takes the content item's size, adjusted for label
                // position. Otherwise its own label sizing is used.
                return LabelPosition.None == info.RowLayoutColumnInfo.LabelPositionResolved
                    ? LayoutUtility.AccountForLabelPosition( this.Band, info.ContentLayoutItem.MinimumSize )
                    : this.MinimumSize;
            }
        }
        Size ILayoutItem.PreferredSize
        {
            get
            {
                IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
                return LabelPosition.None == info.RowLayoutColumnInfo.LabelPositionResolved
                    ? LayoutUtility.AccountForLabelPosition( this.Band, info.ContentLayoutItem.PreferredSize )
                    : this.PreferredSize;
            }
        }

		/// <summary>
		/// Visibility follows the column. Headers with no column would fail here.
		/// </summary>
		bool ILayoutItem.IsVisible { get { return this.Column.IsVisibleInLayout; } }

		#endregion ILayoutItem Members

		#region IGridBagConstraint Members

		AnchorType IGridBagConstraint.Anchor { get { return AnchorType.Center; } }
		FillType IGridBagConstraint.Fill { get { return FillType.Both; } }
		Insets IGridBagConstraint.Insets { get { return this.RowLayoutColumnInfo.LabelInsets; } }

		int IGridBagConstraint.OriginX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea == false ||
					 this is GroupHeader )
				{
					// A label on the right takes the last LabelSpan cells of the column's span.
					// Example: origin 2, span 4, label span 1 gives x 5.
					if ( LabelPosition.Right == info.LabelPositionResolved )
						return info.OriginXResolved + info.SpanXResolved - info.LabelSpanResolved;
				}
			
				return info.OriginXResolved; 
			}
		}

		int IGridBagConstraint.OriginY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea == false ||
					this is GroupHeader )
				{
					// A label on the bottom takes the last LabelSpan rows. Example: origin 0, span
					// 3, label span 1 gives y 2.
					if ( LabelPosition.Bottom == info.LabelPositionResolved )
						return info.OriginYResolved + info.SpanYResolved - info.LabelSpanResolved;
				}
			
				return info.OriginYResolved; 
			}
		}

		int IGridBagConstraint.SpanX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				if ( this.Band.AreColumnHeadersInSeparateLayoutArea == false ||
					this is GroupHeader )
				{
					LabelPosition labelPosition = info.LabelPositionResolved;
					// A label beside the cell spans only LabelSpan columns. Otherwise it takes the
					// full span.
					if ( LabelPosition.Left == labelPosition || LabelPosition.Right == labelPosition )
						return info.LabelSpanResolved;
				}
			
				return info.SpanXResolved; 
			}
		}

		int IGridBagConstraint.SpanY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;

				if ( this.Band.AreColumnHeadersInSeparateLayoutArea == false ||
					this is GroupHeader )
				{
					LabelPosition labelPosition = info.LabelPositionResolved;
					if ( LabelPosition.Top == labelPosition || LabelPosition.Bottom == labelPosition )
						return info.LabelSpanResolved;
				}
			
				return info.SpanYResolved; 
			}
		}

		float IGridBagConstraint.WeightX
		{
			get
			{
				IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
				
				// Headers grow horizontally only in non-card separate header areas, or when the
				// label stands alone. Otherwise the cell takes the extra width.
				if ( ( this.Band.AreColumnHeadersInSeparateLayoutArea && this.Band.CardView == false ) ||
						LabelPosition.LabelOnly == info.RowLayoutColumnInfo.LabelPositionResolved ) 
					return info.HeaderConstraint.WeightX;
				else
					return 0;
			}
		}

		float IGridBagConstraint.WeightY
		{
			get
			{
				IProvideRowLayoutColumnInfo info = this.RowLayoutColumnInfoProvider;
				
				// In card view, headers in a separate area grow vertically instead.
				if ( ( this.Band.AreColumnHeadersInSeparateLayoutArea && this.Band.CardView ) ||
						LabelPosition.LabelOnly == info.RowLayoutColumnInfo.LabelPositionResolved ) 
					return info.HeaderConstraint.WeightY;
				else
					return 0;
			}
		}

		#endregion IGridBagConstraint Members

		#region SetFocusAndActivate

		internal override bool SetFocusAndActivate( bool byMouse, bool enterEditMode, bool byTabKey, UIElement element )
        {
			UltraGrid grid = this.Layout.Grid as UltraGrid;

            if ( null == grid )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_37") );

			// Activate the header before the editor is activated so that when the editor is activated,
			// it will resolve the active header's elements.
			if (this.Activate())
				return true;

            if (this.IsInEditMode == true)
                return true;

            if (enterEditMode || byTabKey)
            {
                this.EnterEditMode(byMouse, false, element as HeaderUIElement);

				// Band headers are never used as a selection anchor, so only column and group
				// headers become the pivot.
				if ( !(this is BandHeader))
					grid.SetPivotItem( this, false);
			}

            return false;
        }

        #endregion // SetFocusAndActivate

		#region Fixed

		/// <summary>
		/// Returns/sets true if the header is fixed
		/// </summary>
		public virtual bool Fixed
		{
			get { return this.isHeaderFixed; }
			set
			{
				if ( value != this.isHeaderFixed )
				{
					this.isHeaderFixed = value;

                    if ( null != this.Band )
                        this.Band.BumpFixedHeadersVerifyVersion( true );

					this.NotifyPropChange( PropertyIds.Fixed );
				}
			}
		}

		/// <summary>
		/// For internal use only
		/// </summary>
		internal void NotifyFixedChanged( )
		{
			this.NotifyPropChange( PropertyIds.Fixed );
		}

		/// <summary>
		/// For internal use only
		/// </summary>
		/// <param name="val"></param>
		internal void InternalSetFixed( bool val )
		{
			this.isHeaderFixed = val;
		}

		/// <summary>
		/// For internal use only
		/// </summary>
		/// <param name="val"></param>
		internal void InternalSetFixOnRight( DefaultableBoolean val )
		{
			this.fixOnRight = val;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		protected bool ShouldSerializeFixed()
		{
			// Only a fixed header is saved, since unfixed is the default.
			return this.isHeaderFixed;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public virtual void ResetFixed()
		{
            this.Fixed = false;
		}
		#endregion //Fixed
        
		#region FixedHeaderIndicator

		/// <summary>
		/// Retruns/Sets the fixed header indicator to use
		/// </summary>
		public virtual FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set
			{
				if ( value != this.fixedHeaderIndicator )
				{
					if ( Enum.IsDefined( typeof( FixedHeaderIndicator ), value ) == false )
						throw new System.ComponentModel.InvalidEnumArgumentException( "FixedHeaderIndicator", (int)value, typeof( FixedHeaderIndicator ) );

					this.fixedHeaderIndicator = value;

					this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
				}
			}
		}

		internal void InternalSetVisiblePosValue(int val)
		{
			this.visiblePos = val;
		}


		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		protected bool ShouldSerializeFixedHeaderIndicator()
		{
			return this.fixedHeaderIndicator != FixedHeaderIndicator.Default;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public virtual void ResetFixedHeaderIndicator()
		{
			this.FixedHeaderIndicator = FixedHeaderIndicator.Default;
		}
		#endregion //FixedHeaderIndicator

		#region FixedHeaderIndicatorResolved

		/// <summary>
		/// returns the resolved fixed header indicator
		/// </summary>
		internal FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get
			{
				// Band headers, headers of grouped columns, row layout bands and exclusive-region
				// headers never show a fixed indicator, whatever is set.
				if (this is BandHeader)
					return FixedHeaderIndicator.None;

				if (this is ColumnHeader && ((ColumnHeader)this).Column.GroupResolved != null)
					return FixedHeaderIndicator.None;

				// RowLayouts don't use this functionality
				//
				if (this.Band.UseRowLayoutResolved )
					return FixedHeaderIndicator.None;

				// Headers in an exclusive region don't get fixed header indicators.
				//
				if ( null != this.ExclusiveColScrollRegionResolved )
					return FixedHeaderIndicator.None;

                if (this.FixedHeaderIndicator != FixedHeaderIndicator.Default)
                    return this.FixedHeaderIndicator;

                // Bubble up the property from its containers - band and layout
                //
                UltraGridOverride bandOverride = this.Band.HasOverride ? this.Band.Override : null;

                // Check for the override being valid as well because if no values
                // were set in the override, it will have the default which will
                // look like it is ok to derive this value from.
                //
                if (null != bandOverride && bandOverride.ShouldSerializeFixedHeaderIndicator())
                    return bandOverride.FixedHeaderIndicator;

                UltraGridOverride layoutOverride = this.Band.Layout.HasOverride 
                    ? this.Band.Layout.Override : null;

                if (null != layoutOverride && layoutOverride.ShouldSerializeFixedHeaderIndicator())
                    return layoutOverride.FixedHeaderIndicator;

                // With nothing set at any level, headers show the button indicator.
                return FixedHeaderIndicator.Button;
			}
		}

		#endregion //FixedHeaderIndicatorResolved

		#region FixedResolved	- (Public in ColumnHeader and GroupHeader)

		/// <summary>
		/// Returns true if the header is fixed
		/// </summary>
		internal bool FixedResolved
		{
			get
			{
                // If the header is a column header and it's part of a group, then get the fixed state
                // from the group.
                // 
                ColumnHeader colHeader = this as ColumnHeader;
                // A column inside a group takes its fixed state from the group header. Its own
                // Fixed flag is ignored.
                if ( null != colHeader )
                {
                    UltraGridColumn col = colHeader.Column;
                    if ( null != col.GroupResolved )
                        return col.GroupResolved.Header.FixedResolved;
                }

				// RowLayouts don't use this functionality
				//
				if (!this.Fixed || 
					this is BandHeader || 
					this.Band == null || 
					!this.Band.UseFixedHeaders ||
                    this.Band.UseRowLayoutResolved )
					return false;

				// Fixed headers are only allowed on the main part of the layout
				//
				if ( null != this.ExclusiveColScrollRegionResolved )
					return false;

				return true;
			}
		}

		#endregion //FixedResolved

		#region OnFixedHeaderIndicatorClicked

		internal void OnFixedHeaderIndicatorClicked(ColScrollRegion csr)
		{
			// only handle click if the column is actually fixed or could be fixed
			if ( null == csr )
				return;

			HeaderBase fixedHeader = this.Band.GetLastLeftFixedHeader( csr );
			HeaderBase rightFixedHeader = this.Band.GetFirstRightFixedHeader( csr );

			HeaderBase newHeader;
			if ( this is ColumnHeader )
			{
				// The Before event gets a clone showing the proposed fixed state, so handlers can
				// inspect the change before the real header is touched.
				UltraGridColumn newColumn = this.Column.Clone();
				newHeader = newColumn != null ? newColumn.Header : null;
			}
			else if ( this is GroupHeader )
			{
				UltraGridGroup newGroup = this.Group.Clone(false);
				newHeader = newGroup != null ? newGroup.Header : null;
			}
            // If the header is neither a column header or a group header then return.
            // 
            else
                return;

			if ( newHeader == null )
				return;

			// Toggle the cloned header's Fixed flag prior to eventing
			newHeader.isHeaderFixed = !this.Fixed;

			if ( this is ColumnHeader )
			{
				BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[]{( ColumnHeader )newHeader}, PosChangedType.FixedStateChanged);
				this.Band.Layout.Grid.FireBeforeColPosChanged( e );
				if ( e.Cancel )
					return;
			}
			else if ( this is GroupHeader )
			{
				BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChanged.Moved, new GroupHeader[]{( GroupHeader )newHeader}, PosChangedType.FixedStateChanged);
				this.Band.Layout.Grid.FireBeforeGroupPosChanged( e );
				if ( e.Cancel )
					return;
			}
			else
			{
				return;
			}

			if ( newHeader.isHeaderFixed ) 
			{
				int newVisiblePosition;
                
                // Grab the position between the last fixed header and the first
                // right fixed header

                if ( this.FixOnRightResolved )
                    newVisiblePosition = rightFixedHeader != null ? rightFixedHeader.VisiblePosition - 1 : this.Band.OrderedHeaders.LastVisibleHeader.VisiblePosition;
                else                    
				    newVisiblePosition = fixedHeader != null ? fixedHeader.VisiblePosition + 1 : 0;

				// Fixed is set before VisiblePosition so that the position is read against the new
				// fixed ordering.
				this.Fixed = true;
				this.VisiblePosition = newVisiblePosition;
			}
			else
			{
				int newVisiblePosition;

                // Place the column back just before the first right fixed header

                if ( this.FixOnRightResolved )
                    newVisiblePosition = rightFixedHeader != null ? rightFixedHeader.VisiblePosition : this.Band.OrderedHeaders.LastVisibleHeader.VisiblePosition;
                else    
    				newVisiblePosition = fixedHeader != null ? fixedHeader.VisiblePosition : 0;

				this.Fixed = false;
				this.VisiblePosition = newVisiblePosition;
			}

			// Scroll the newly fixed header into view
			//
			csr.ScrollHeaderIntoView( this, false );

			// Fire after col pos changed events
			if ( this is ColumnHeader )
			{
				AfterColPosChangedEventArgs e = new AfterColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[]{ ( ColumnHeader )this }, PosChangedType.FixedStateChanged);
				this.Band.Layout.Grid.FireAfterColPosChanged( e );
			}
			else if ( this is GroupHeader )
			{
				AfterGroupPosChangedEventArgs e = new AfterGroupPosChangedEventArgs( PosChanged.Moved, new GroupHeader[]{( GroupHeader )this}, PosChangedType.FixedStateChanged);
				this.Band.Layout.Grid.FireAfterGroupPosChanged( e );
			}
		}
		#endregion //OnFixedHeaderIndicatorClicked	

		#region ToolTipText

		/// <summary>
		/// Returns/Sets the tool tp text to display for the header
		/// </summary>
		[LocalizedDescription("LD_Header_P_ToolTipText")]
		[Localizable( true )]
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		protected bool ShouldSerializeToolTipText()
		{
			// Null and empty tooltips are both treated as unset.
			return null != this.toolTipText && this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public void ResetToolTipText()
		{
			this.ToolTipText = null;
		}
		#endregion //ToolTipText

		#region TipStyleHeaderResolved

		/// <summary>
		/// Indicates how tooltips will be shown on the corresponding grid.
		/// </summary>
		/// <remarks>
		/// Tooltips are only shown when the mouse pauses over an element inside the grid
		/// for at least 0.4 seconds. You don't have to explicitly enable tooltips, they're
		/// shown automatically when this property is set to Show.
		/// <seealso cref="ToolTipText"/>
		/// <seealso cref="UltraGridBand.TipStyleHeader"/>
		/// <seealso cref="UltraGridLayout.TipStyleHeader"/>
		/// <seealso cref="UltraGridOverride.TipStyleHeader"/>
		/// <seealso cref="UltraGridLayout.ToolTipItem"/>
		/// <seealso cref="UltraDropDownBase.ToolTipTextResolved"/>
		/// <seealso cref="DataErrorInfo.ToolTipTextResolved"/>
		/// </remarks>
		internal TipStyle TipStyleHeaderResolved
		{
			get 
			{
				return this.Band.TipStyleHeaderResolved;
			}
		}

		#endregion TipStyleHeaderResolved

		#region Layout

		internal UltraGridLayout Layout
		{
			get 
			{ 
                UltraGridBand band = this.Band;
				return band == null ? null : band.Layout; 
			}
		}

		#endregion // Layout

        #region HasHotTrackingAppearances

        internal bool HasHotTrackingAppearances
        {
            get
            {
                UltraGridBand band = this.Band;

                return band != null && band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackHeaderAppearance,
                    StyleUtils.GetRole( band, StyleUtils.GetHeaderRole( this, false ) ), StyleUtils.GetResolutionOrder( band.Layout ), RoleState.HotTracked );            
            }
        }

        #endregion //HasHotTrackingAppearances

		#region TextOrientation

        /// <summary>
        /// Gets or sets the <see cref="TextOrientationInfo">orientation</see> for header caption
        /// text. Optional for <see cref="ColumnHeader"/> and <see cref="GroupHeader"/> instances.
        /// </summary>
        /// <seealso cref="ColumnHeader.TextOrientation"/>
        /// <seealso cref="GroupHeader.TextOrientation"/>
        [LocalizedDescription("LD_Header_P_TextOrientation")]
        public TextOrientationInfo TextOrientation
        {
            get
            {
                return this.textOrientation;
            }

            set
            {
				// object.Equals compares by value and treats two nulls as equal, so no
				// notification is sent for a no-op assignment.
				if (object.Equals(this.textOrientation, value))
                    return;
                
                this.textOrientation = value;

                this.NotifyPropChange(PropertyIds.TextOrientation);
            }
        }

        /// <summary>
        /// Returns true if the TextOrientation should be serialized.
        /// </summary>
        protected bool ShouldSerializeTextOrientation()
        {
            return this.textOrientation != null;
        }

        /// <summary>
        /// Resets the TextOrientation property.
        /// </summary>
        public void ResetTextOrientation()
        {
            this.TextOrientation = null;
        }

        /// <summary>
        /// Returns the resolved <see cref="TextOrientation"/> based on the
        /// nearest ancestor assignment or <see cref="TextOrientationInfo.Horizontal"/> if unresolved.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextOrientationInfo TextOrientationResolved
        {
            get
            {
                // Orientation set on this header wins. Otherwise the kind-specific default
                // applies.
                return this.ShouldSerializeTextOrientation()
                    ? this.TextOrientation
                    : this.DefaultTextOrientation;
            }
        }

        internal abstract TextOrientationInfo DefaultTextOrientation { get; }

		#endregion // TextOrientation

        #region FixOnRight

		/// <summary>
		/// Returns or sets whether the header should be fixed on the right when it is fixed
		/// </summary>
		public DefaultableBoolean FixOnRight
		{
			get { return this.fixOnRight; }

			set
			{
				if ( this.fixOnRight != value )
				{
					if ( Enum.IsDefined( typeof( DefaultableBoolean ), value ) == false )
						throw new InvalidEnumArgumentException( "value", (int) value, typeof( DefaultableBoolean ) );

					this.fixOnRight = value;

					if ( null != this.Band )
						this.Band.BumpFixedHeadersVerifyVersion( true );

					this.NotifyPropChange( PropertyIds.FixOnRight );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		protected bool ShouldSerializeFixOnRight()
		{
			return this.fixOnRight != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public void ResetFixOnRight()
		{
			this.FixOnRight = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns whether the Header should be displayed fixed on the right.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method is used to determine whether a fixed header should appear on the right
        /// side fo the header area or on the left side. 
        /// </para>
        /// </remarks>
		[ Browsable(false), 
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool FixOnRightResolved
		{
			get
			{
				// Resolution order: this header's own value, then the band override, then the
				// layout override. Unset everywhere means left.
				if ( this.ShouldSerializeFixOnRight() )
					return this.FixOnRight == DefaultableBoolean.True;

                UltraGridBand band = this.Band;
				if ( null != band )
				{
					if ( band.HasOverride && band.Override.ShouldSerializeFixHeadersOnRight() )
						return band.Override.FixHeadersOnRight == DefaultableBoolean.True;
            
					if ( band.Layout.HasOverride && band.Layout.Override.ShouldSerializeFixHeadersOnRight() )
						return band.Layout.Override.FixHeadersOnRight == DefaultableBoolean.True;
				}

				return false;
			}
		}

		#endregion //FixOnRight	
        
        #region RowLayoutColumnInfo

        /// <summary>
        /// Returns the row layout information of the column associated with this header.
        /// </summary>
        internal protected virtual RowLayoutColumnInfo RowLayoutColumnInfo 
        { 
            get 
            {
                return this.Column == null ? null : this.Column.RowLayoutColumnInfo; 
            }
        }

        #endregion // RowLayoutColumnInfo

        #region IProvideRowLayoutColumnInfo Implementation

        UltraGridBand IProvideRowLayoutColumnInfo.Band
        {
            get { return this.RowLayoutColumnInfoProvider.Band; }
        }

        RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo
        {
            // The provider is read only when this header has row-layout info. Without it, null is
            // returned.
            get { return this.RowLayoutColumnInfo == null ? null : this.RowLayoutColumnInfoProvider.RowLayoutColumnInfo; }
        }

        int IProvideRowLayoutColumnInfo.MinWidth
        {
            get { return this.RowLayoutColumnInfoProvider.MinWidth; }
        }

        Size IProvideRowLayoutColumnInfo.MinimumHeaderSize
        {
            get { return this.RowLayoutColumnInfoProvider.MinimumHeaderSize; }
        }

        Size IProvideRowLayoutColumnInfo.MinimumSize
        {
            get { return this.RowLayoutColumnInfoProvider.MinimumSize; }
        }

        Size IProvideRowLayoutColumnInfo.PreferredHeaderSize
        {
            get { return this.RowLayoutColumnInfoProvider.PreferredHeaderSize; }
        }

        Size IProvideRowLayoutColumnInfo.PreferredSize
        {
            get { return this.RowLayoutColumnInfoProvider.PreferredSize; }
        }

        IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint
        {
            get { return this.RowLayoutColumnInfoProvider.HeaderConstraint; }
        }

        ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem
        {
            get { return this.RowLayoutColumnInfoProvider.HeaderLayoutItem; }
        }

        ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem
        {
            get { return this.RowLayoutColumnInfoProvider.ContentLayoutItem; }
        }

        HeaderBase IProvideRowLayoutColumnInfo.Header
        {
            get { return this.RowLayoutColumnInfoProvider.Header; }
        }

        ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem
        {
            get { return this.RowLayoutColumnInfoProvider.ResizeLayoutItem; }
        }

        #endregion // IProvideRowLayoutColumnInfo Implementation

        #region RowLayoutColumnInfoProvider

        internal IProvideRowLayoutColumnInfo RowLayoutColumnInfoProvider 
        {
            get 
            {
                IProvideRowLayoutColumnInfo column = this.Column;
                // A column header uses its column. Otherwise the group is used, and with neither
                // the result is null.
                return null != column ? column : (IProvideRowLayoutColumnInfo)this.Group;
            }
        }

        #endregion // RowLayoutColumnInfoProvider

        #region ILayoutChildItem Members

        ILayoutGroup ILayoutChildItem.AssociatedGroup { get { return null; } }
        /// <summary>
        /// The drop group is always the header's current parent group, so drops stay within that
        /// group.
        /// </summary>
        ILayoutGroup ILayoutChildItem.ParentGroup { get { return UltraGridGroup.GetLayoutGroup( this.Band, this ); } }
        ILayoutGroup ILayoutChildItem.GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation )
        {
            return ((ILayoutChildItem)this).ParentGroup;
        }
        #endregion ILayoutChildItem Members

		#region GetColumnOrGroup
		/// <summary>
		/// Gets the Column or Group that corresponds to this header.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridColumn Column
		{
			get
			{
				return this.GetColumn();
			}
		}

		/// <summary>
		/// The Group that corresponds to this header. null for ColumnHeader and BandHeader.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UltraGridGroup Group
		{
			get
			{
				return null;
			}
		}
		#endregion GetColumnOrGroup

		#region Activate

		/// <summary>
		/// This method sets this object to be the active header that the grid is on and selects it.
		/// </summary>
		/// <returns>True if anything was canceled while trying to active this item.</returns>
		public bool Activate()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if (null == grid)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_37"));

			// Headers of a print or export layout cannot be active. True reports this as
			// "cancelled" to the caller.
			if (!this.Layout.IsDisplayLayout)
				return true;

			// we already have it
			if (this.Layout.ActiveHeader == this)
				return false;

			if (this.IsDisabled)
				return true;

			HeaderBase oldActiveHeader;			

			// Get the active header
			oldActiveHeader = this.Layout.ActiveHeader;			

			// Any cell or header editor must be closed before the active header changes. If it
			// refuses, true is returned without changing the active header.
			if ( !this.Layout.ExitEditModeHelper(true, true) )
				return true;
			
			// exiting the edit mode may have triggered event causing the 
			// header to get deleted or change its disabled status, so we
			// need to check for these conditions first
			if (this.IsDisabled)
				return true;

			// Reset the active header so if in the before header active event
			// the header is cancelled, that the correct old active doesn't get
			// saved when we set it back to the this old header.
			//
			// ------------------------------------------------------------------------------
			grid.ActiveHeader = null;

			if ( null == this.Layout.Grid )
				return true;

			if ( null != this.Layout.ActiveHeader )
				return true;
			// ------------------------------------------------------------------------------

			if ( null == this.Layout.Grid )
				return true;

			grid.ActiveHeader = this;

			// ------------------------------------------------------------------------
			if ( grid.ActiveHeader != this )
				return true;

			ColScrollRegion activeColScrollRegion = ExclusiveColScrollRegionResolved;
			ColScrollRegion oldActiveColScrollRegion = this.Layout.Grid.ActiveColScrollRegion;

			// A header tied to an exclusive region moves the active region to that one, so it can
			// be scrolled into view where it is shown.
			if ( null != activeColScrollRegion )
				 this.Layout.Grid.ActiveColScrollRegion = activeColScrollRegion;

			this.Layout.Grid.ActiveColScrollRegion.ScrollHeaderIntoView( this, false );
			// ------------------------------------------------------------------------

            if (null != oldActiveHeader)
				oldActiveHeader.InvalidateItemAllRegions( false );

			this.InvalidateItemAllRegions( false );

			return false;
		}

		#endregion // Activate

        #region AllowEditing

        /// <summary>
        /// Returns/sets an enum suggesting when editing with the editor is allowed.
        /// </summary>
        [LocalizedDescription("LD_HeaderBase_P_AllowEditing")]
		[LocalizedCategory("LC_Behavior")]
		public AllowHeaderEditing AllowEditing
        {
            get
            {
                return this.allowEditing;
            }
            
            set
            {
                if ( this.allowEditing == value)
					return;

                if ( Enum.IsDefined( typeof( AllowHeaderEditing ), value ) == false )
                    throw new InvalidEnumArgumentException( "AllowEditing", (int)value, typeof( AllowHeaderEditing ) );

                this.allowEditing = value;

				this.NotifyPropChange( PropertyIds.AllowEditing );
            }
        }

		/// <summary>
		/// Determines whether the <see cref="AllowEditing"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAllowEditing()
		{
			return this.allowEditing != AllowHeaderEditing.Default;
		}

		/// <summary>
		/// Resets the AllowEditing property to its default value (<b>AllowEdit.Default</b>).
		/// </summary>
		public void ResetAllowEditing()
		{
			this.AllowEditing = AllowHeaderEditing.Default;
		}

		/// <summary>
		/// Returns the resolved AllowEdit value, after checking all containing/inherited objects.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal AllowHeaderEditing AllowEditingResolved
		{
			get
			{
				// Rotated captions cannot be edited in place, so any non-horizontal orientation
				// turns editing off before the other settings are looked at.
				TextOrientationInfo textOrientation = this.TextOrientationResolved;

                // Can't edit unless the text is horizontal
                if (null != textOrientation && !object.Equals(textOrientation, TextOrientationInfo.Horizontal))
                    return AllowHeaderEditing.None;
				if ( this.Enabled == false )
					return AllowHeaderEditing.None;

				// Resolution order: this header's own setting, then the band override for this
				// header kind, then the layout override. None is returned when nothing is set.
				if ( this.ShouldSerializeAllowEditing() )
					return this.AllowEditing;

                UltraGridBand band = this.Band;
                if ( null != band )
				{
					AllowHeaderEditing bandAllowEditing = AllowHeaderEditing.Default;
                    if ( band.HasOverride )
					{
						if ( this is ColumnHeader )
							bandAllowEditing = band.Override.AllowEditingColumnHeaders;
						else if ( this is GroupHeader )
							bandAllowEditing = band.Override.AllowEditingGroupHeaders;
						else if ( this is BandHeader )
							bandAllowEditing = band.Override.AllowEditingBandHeaders;
					}

					// First check the band-level. 
					if ( bandAllowEditing != AllowHeaderEditing.Default )
						return bandAllowEditing;

                    UltraGridLayout layout = band.Layout;

                    AllowHeaderEditing layoutAllowEditing = AllowHeaderEditing.Default;
                    if ( layout.HasOverride )
					{
						if ( this is ColumnHeader )
                            layoutAllowEditing = layout.Override.AllowEditingColumnHeaders;
						else if ( this is GroupHeader )
							layoutAllowEditing = layout.Override.AllowEditingGroupHeaders;
						else if ( this is BandHeader )
							layoutAllowEditing = layout.Override.AllowEditingBandHeaders;
					}

					// The layout setting is only used if there is no
					// band-level setting.
					if ( layoutAllowEditing != AllowHeaderEditing.Default )
						return layoutAllowEditing;
				}

				return AllowHeaderEditing.None;
			}
		}

        #endregion // AllowEditing
        
        #region CanEnterEditMode

        internal bool CanEnterEditMode
        {
            get
            {
                UltraGridLayout layout = this.Layout;

                if ( null != layout )
                {
                    EmbeddableEditorBase editor = this.EditorResolved as EmbeddableEditorBase;
                    Type dataType = layout.HeaderEditorOwner.GetDataType( this );

                    // The header editor owner decides the data type. An editor that cannot edit
                    // that type blocks edit mode even when AllowEditing allows it.
                    if ( null != editor && false == editor.CanEditType( dataType ) )
                        return false;
                }

                return this.ShouldUseEditor;
            }
        }
        #endregion //CanEnterEditMode    
        
        #region CommitEditValue
        
        internal bool CommitEditValue()
        {
			// The old flag is saved and restored instead of reset to false, so nested commits
			// leave the outer commit's state as it was.
			bool originalInCommitEditValue = this.inCommitEditValue;
			this.inCommitEditValue = true;
			try
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;
                Infragistics.Win.EmbeddableEditorBase editor = this.EditorResolved;

                if (editor == null)
                {
                    return false;
                }

                // Get the value of the editor and then from that
                // create a string value to be set as the new Caption
                //
                string errorMessage = null;
                string oldCaption = this.Caption;
                string newCaption = null;

                Exception validationError = null;
                try
                {
                    // A valid editor value is stored as its string form. An invalid one falls back
                    // to the raw text, so the caption still gets what the user typed.
                    if (editor.IsValidValue(out errorMessage))
                        newCaption = editor.Value.ToString();
                    else
                        newCaption = editor.CurrentEditText;
                }
                catch (DataFilterException)
                {
                    throw;
                }
                catch (Exception exc)
                {
                    validationError = exc;
                    errorMessage      = 
						"Value in editor is not valid.\n" +
						exc.Message;
                    newCaption = editor.CurrentEditText;
                }

                this.Caption = newCaption;

                // Compare the old and the new values, returning true
                // if they are the same
                //
				return newCaption == (oldCaption != null ? oldCaption : null);
			}
			finally
			{
				this.inCommitEditValue = originalInCommitEditValue;

				// Every region is redrawn, including card labels, whether or not the commit
				// succeeded.
				this.InvalidateItemAllRegions( true );
			}
        }
        #endregion // CommitEditValue

		#region EnterEditMode 

		internal bool EnterEditMode( bool byMouse )
		{
			return this.EnterEditMode( byMouse, false, null );
		}

		internal bool EnterEditMode( bool byMouse, bool showingDropDown, HeaderUIElement headerElement )
		{
			UltraGridLayout layout = this.Layout;

			UltraGridBase grid = layout != null ? layout.Grid : null;

			UltraGrid ultraGrid = grid as UltraGrid;

            if ( ultraGrid == null)
                throw new System.NotSupportedException( SR.GetString( "LE_V2_NotSupportedException_309" ) );

			// At design time the caption is edited in the designer, so in-place editing is refused
			// and reported as cancelled.
			if ( ultraGrid.DesignMode )
			{
				return true;
			}

			Infragistics.Win.EmbeddableEditorBase embeddableEditor = this.EditorResolved;

			if ( null == embeddableEditor )
				return false;

			// Entering again while already editing is a no-op and does not count as a cancel.
			if ( this.IsInEditMode )
			{
				return false;
			}

			if ( !this.CanEnterEditMode )
				return true;

			// Focus has to be on the grid before the editor starts. Otherwise the editor would
			// lose focus at once and leave edit mode.
			Control control = this.Layout.Grid.ControlForGridDisplay;

			// We need to first move the focus to the control and then enter the edit mode.
			//
			if ( !control.ContainsFocus )
			{
                try
                {
                    if (DisposableObject.HasSamePublicKey(control.GetType()))
                        GridUtils.FocusControl(control);
                    else
                        control.Focus();
                }
                catch
                {
                }
			}

			// If focus could not be moved, edit mode is refused. The one exception is when focus
			// is inside the grid because this same header's editor is already entering edit mode.
			if (!control.Focused)
            {
                // Going into edit mode while editing another header is ok
                //
                if ( control.ContainsFocus )
                {
                    if (embeddableEditor.IsEnteringEditMode && 
							embeddableEditor.ElementBeingEdited != null &&
							this.Layout.HeaderEditorOwner.GetExternalContext(embeddableEditor.ElementBeingEdited.OwnerContext) == this )
					{
						return true;
					}
                }
                else 
                {
					return true;
                }
            }

			RowScrollRegion rsr = ultraGrid.ActiveRowScrollRegion;

			// Clear any current selections
			// If this header is the pivot item of the active row scroll region don't clear that selection
			bool bCancel = ultraGrid.ClearAllSelected( this == rsr.PivotItemInternal ); 

			if (bCancel)
			{
				return true;
			}

			// Scroll the header into view so that if it's near the edge of the
			// active column scroll region, it's fully visible when entering edit mode.
			//
			ultraGrid.ActiveColScrollRegion.ScrollHeaderIntoView( this, false );

			// The editor itself may refuse or be cancelled by events. The editor's own state is
			// checked afterwards rather than trusting the call.
			this.EnterEditorIntoEditMode( byMouse, headerElement );

			// Editing could have been cancelled.
			// 
			if ( !embeddableEditor.IsInEditMode )
			{
				this.isInEditMode = false;
				return true;
			}

			// True from this method means edit mode was not entered. False means the header is now
			// editing, or that there was nothing to do (no editor, or already editing).
			this.isInEditMode = true;

			// Invalidate the header so that it shows itself in the edit mode, including
			// any card labels in card view.
			//
			this.InvalidateItem( this.Band.Layout.ActiveRowScrollRegion, this.Band.Layout.GetActiveColScrollRegion( false ), true );


			return false;
		}

		internal bool EnterEditorIntoEditMode( bool byMouse, HeaderUIElement headerElement )
		{
			this.InvalidateItem( this.Band.Layout.ActiveRowScrollRegion, this.Band.Layout.GetActiveColScrollRegion( false ), true );

			UltraGridBand band = this.Band;

			UltraGridLayout layout = this.Layout;

			UltraGridBase grid = layout != null ? layout.Grid : null;
            UltraGrid ultraGrid = grid as UltraGrid;
			
			if ( ultraGrid == null )
				return false;

			Infragistics.Win.EmbeddableEditorBase editor = this.EditorResolved;

			if ( null == editor )
				return false;
            
				// The element rectangles must be current before the header element is looked up,
				// or a stale or missing element would be found.
				this.Layout.EnsureUIElementRectInitialized( );

				if ( null == headerElement )
				{                
					UIElement iter = this.Layout.GetUIElement( true );

					if ( null == iter )
						return false;                


					headerElement = this.GetUIElement( ultraGrid.ActiveRowScrollRegion,ultraGrid.ActiveColScrollRegion ) as HeaderUIElement;

					if ( null == headerElement )
						return false;
				}

			Infragistics.Win.EmbeddableUIElementBase editorElem = 
				headerElement.FindEmbeddableUIElement( false );

			if ( null == editorElem )
				return false;

			// The editor on the element must be the one this header resolves to. A mismatch means
			// the element tree was built for another editor, and entering would edit the wrong
			// object.
			if ( editor != editorElem.Editor ) 
				return false;
	        
			this.Layout.HookIntoHeaderEditor( editor );

            // With wrapped header text, Enter has to insert a line break instead of committing the
            // edit.
            if ( band.WrapHeaderTextResolved )
            {
				Infragistics.Win.EditorWithText editorWithText = editor as Infragistics.Win.EditorWithText;
				if ( null != editorWithText )
					editorWithText.AcceptsReturn = true;
            }

			// The auto-size data from an earlier edit is cleared only when starting fresh, so an
			// editor already in edit mode keeps its current sizing.
			if ( !editor.IsInEditMode )
				this.Layout.LastAutoSizeEditEventArgs = null;

			bool result = false;
            bool originalGoingIntoEditModeByMouse = this.Layout.goingIntoEditModeByMouse;
			try
			{
				this.Layout.EmbeddableElementBeingEdited = editorElem;
				this.Layout.EmbeddableElementBeingEdited_ColScrollRegion = this.Layout.ActiveColScrollRegion;
                this.Layout.EmbeddableElementBeingEdited_RowScrollRegion = this.Layout.ActiveRowScrollRegion;
				
				// Set the goingIntoEditModeByMouse flag just before entering edit mode.
				// 
				this.Layout.goingIntoEditModeByMouse = byMouse;

				result = editor.EnterEditMode( editorElem );
			}
			finally
			{
                this.Layout.goingIntoEditModeByMouse = originalGoingIntoEditModeByMouse;
				// On failure the layout's record of the element being edited is cleared. Otherwise
				// later code would treat a stale element as active.
				if ( !result )
				{
					// Clear the element being edited and exit out.
					this.Layout.EmbeddableElementBeingEdited = null;                
					this.Layout.EmbeddableElementBeingEdited_ColScrollRegion = null;
                    this.Layout.EmbeddableElementBeingEdited_RowScrollRegion = null;

					this.Layout.CellGoingIntoEditMode = null;
				}
			}

            if ( result && editor.IsInEditMode )
            {
                // Invalidate the header so any ui elements in the header will 
                // reset what they're doing now upon reinvoking the drawing for the header 
                // area.
                //
                this.InvalidateItem();

				// If we don't set the focus here, editors that don't
				// take focus by themselves will never get focus. 
				if (editor.CanFocus)
				{
					try
					{
						editor.Focus();
					}
					catch
					{
					}
				}

                // Forcing a paint now shows the editor at once instead of waiting for the next
                // idle paint.
                ultraGrid.Update();
			}

			return true;
		}
		#endregion EnterEditMode 
    
		#region ExitEditMode 

		internal bool ExitEditMode( )
		{
			return this.ExitEditMode( false, false );
		}
		

		internal bool ExitEditMode( bool cancellingEditOperation  )
		{
			return this.ExitEditMode( cancellingEditOperation, false );
		}
		
        /// <summary>
        /// Updates the element so the data won't be pressent in the edit control.
        /// </summary>
        /// <remarks>
        /// <p class="body">
		/// A return value of <b>false</b> indicates that the element had exited edit mode
		/// or had not been in edit mode in the first place.<br />
        /// A return value of <b>true</b> indicates that the editor did not exit edit mode.<br />
        /// </p>
        /// </remarks>
		internal bool ExitEditMode( bool cancellingEditOperation, bool forceExit )
		{
			// Re-entrancy guard. Events raised by the editor's exit can call back here, and the
			// nested call must report "exited" and not run again.
			if ( this.isExitingEditMode )
				return false;

			if ( !this.IsInEditMode )
				return false;
            
            UltraGrid grid = this.Layout.Grid as UltraGrid;
            if ( null == grid)
                return false;
          
            Infragistics.Win.EmbeddableEditorBase editor = this.EditorResolved;

			// With no editor the state is cleared directly, since there is nothing to ask.
			if ( null == editor )
			{
				this.Layout.EmbeddableElementBeingEdited = null;
				this.IsInEditMode = false;
				return false;
			}
            
            // Both flags are left on the layout for the exit events to read during the editor's
            // ExitEditMode call.
            this.Layout.ForceExitEditOperationFlag = forceExit;

			this.Layout.CancellingEditOperationFlag = cancellingEditOperation;
            
			bool exitResult = false;
			bool valueEditorWasFocused = editor.Focused;
			
			try
			{
				this.isExitingEditMode = true;

                // The second argument asks the editor to apply its value unless the edit is being
                // cancelled.
                exitResult = editor.ExitEditMode(forceExit,
                    !cancellingEditOperation );
			}
			finally
			{
				this.isExitingEditMode = false;
			}

			if (exitResult)
				this.Layout.EmbeddableElementBeingEdited = null;

			// The editor refused to exit, for example because validation failed. Focus goes back
			// to it, or to the grid, so the user can correct the value. True means the editor is
			// still in edit mode.
			if ( !exitResult )
			{
				if (editor.CanFocus)
				{
					try
					{
						editor.Focus();
					}
					catch
					{
					}
				}
				else
				{
					try
					{
						if ( this.Layout != null && this.Layout.Grid != null && this.Layout.Grid.CanFocus )
							this.Layout.Grid.Focus();
					}
					catch
					{
					}
				}

				return true;
			}

			this.IsInEditMode = false;

            // If we are not leaving the grid then set the focus of 
            // the grid
            if ( grid.inOnLeave == false && valueEditorWasFocused )
            {
                try
                {
                    GridUtils.FocusControlWithoutScrollingIntoView( this.Layout.Grid );
                }
                catch { }
            }

			// Invalidate all regions because the there could be card area label element
			// as well.
			//
			this.InvalidateItemAllRegions( true );

			return false;
		}
		#endregion //ExitEditMode	

		#region IsActiveHeader

		internal bool IsActiveHeader
		{
			get
			{
				return this.Layout.ActiveHeader == this;
			}
		}
		#endregion // IsActiveHeader

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				return this.isInEditMode;
			}
			set
			{

				if ( this.isInEditMode != value )
				{
					this.isInEditMode = value;
				}
			}
		}
		#endregion IsInEditMode

		#region OnAfterHeaderEnterEditMode

		internal virtual void OnAfterHeaderEnterEditMode( )
		{
			// This is called after the editor has entered edit mode. The flag is set here too, so
			// a header that entered through another path still reports edit mode.
			this.isInEditMode = true;

			// This is how we keep the ActiveProxies from getting messed up. 
			if (null == this.Layout.ActiveProxy)
			{
				// Since we have elements that are created lazily we have to get the 
				// newElement from the layout here, since we know we have already given
				// it a chance to be created, it's ok
				//
				HeaderUIElement newElement = (HeaderUIElement)this.GetUIElement( this.Layout.ActiveRowScrollRegion, this.Layout.ActiveColScrollRegion, false );

				Infragistics.Win.EmbeddableUIElementBase editorElement = newElement != null ? newElement.FindEmbeddableUIElement(false) : null;
            

                this.Layout.EmbeddableElementBeingEdited = editorElement;
				this.Layout.EmbeddableElementBeingEdited_ColScrollRegion = this.Layout.ActiveColScrollRegion;
                this.Layout.EmbeddableElementBeingEdited_RowScrollRegion = this.Layout.ActiveRowScrollRegion;
			}

			// The change flag is reset before hooking, so only edits made from now on count.
			this.editValueChanged = false;
			
			this.HookValueChangedIntoEditor( this.EditorResolved );
            
			// This is how we keep the ActiveProxies from getting messed up. 
			if (null == this.Layout.ActiveProxy)
			{
				// Scroll the header into view.
				//
				this.Layout.Grid.ActiveColScrollRegion.ScrollHeaderIntoView( 
					this, false );
            }

			// Use the goingIntoEditModeByMouse flag to decide whether
			// to select all text when entering edit mode.
			// 
			// ----------------------------------------------------------------------
			bool selectAll = !this.Layout.goingIntoEditModeByMouse;
			if ( this.Layout.goingIntoEditModeByMouse && this.Layout.HasOverride && this.CanEnterEditMode )
				selectAll = true;

			if ( selectAll && this.IsInEditMode )
				this.SelectAll( );
			// ----------------------------------------------------------------------

			// When the header enters edit mode via mouse, mouse may be positioned
			// right at a border so the custom ui elements should be updated.
			//
			this.Layout.InvalidateHotTrackedElement( );
		}
		#endregion //OnAfterHeaderEnterEditMode	
    
		#region OnAfterHeaderExitEditMode

		internal virtual void OnAfterHeaderExitEditMode( )
		{
			this.IsInEditMode = false;

			this.Layout.EmbeddableElementBeingEdited = null;
			this.editValueChanged = false;

			// If we don't do this, the Editor will continue to be pointed to the
			// Editor that was used.
			this.Layout.UnHookFromHeaderEditor();
			
			this.UnhookValueChangedFromEditor( );

			// Invalidate all regions because the there could be card area label element
			// as well.
			//
			this.InvalidateItemAllRegions( true );

			// Invalidate the hot tracked element so that the hot tracking
			// user drawn elements get updated.
			//
			this.Layout.InvalidateHotTrackedElement( );
		}
		#endregion OnAfterHeaderExitEditMode
    
		#region SelectAll

		/// <summary>
		/// Selects all text in the current editor
		/// </summary>
		public void SelectAll( )
		{
			Infragistics.Win.EmbeddableEditorBase editor = this.EditorResolved;
			if ( null != editor && editor.SupportsSelectableText )
			{
				// There is special SelectAll in the masked edit.
				//
				if ( editor is Infragistics.Win.EditorWithMask )
					((Infragistics.Win.EditorWithMask)editor).SelectAll( );
				else
				{		
					// Other editors select through the generic selection range, from 0 to the text
					// length.
					editor.SelectionStart = 0;
					editor.SelectionLength = editor.TextLength;
				}
			}
		}
		#endregion //SelectAll

		#region ToggleEditMode

		internal void ToggleEditMode()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if ( null == grid )
				return;
            
			// The internal flag is used instead of the editor's state, so toggling follows what
			// this header believes.
			if (this.isInEditMode) 
			{
				this.ExitEditMode();
			} 
			else 
			{
				this.EnterEditMode( false );
			}

			this.InvalidateItem();

		}
		#endregion //ToggleEditMode	

		#region LastHookedEditor_ValueChanged
		
		private void LastHookedEditor_ValueChanged( object sender, EventArgs e ) 
		{
			// The flag only ever goes from false to true during an edit. It is reset on enter and
			// exit.
			if (!this.editValueChanged)
				this.editValueChanged = true;		
		}
		#endregion //LastHookedEditor_ValueChanged

		#region HookValueChangedIntoEditor
		
		internal void HookValueChangedIntoEditor( Infragistics.Win.EmbeddableEditorBase editor ) 
		{
			// Unhooking first keeps at most one editor hooked, so the handler never runs twice for
			// one change.
			this.UnhookValueChangedFromEditor( );
			this.lastHookedEditor = editor;
			this.lastHookedEditor.ValueChanged += new EventHandler( this.LastHookedEditor_ValueChanged );
		}
		#endregion //HookValueChangedIntoEditor

		#region UnhookValueChangedFromEditor
		
		internal void UnhookValueChangedFromEditor( )
		{
			if ( null != this.lastHookedEditor )
			{
				this.lastHookedEditor.ValueChanged -= new EventHandler( this.LastHookedEditor_ValueChanged );
				this.lastHookedEditor = null;
			}
		}
		#endregion //UnhookValueChangedFromEditor

		#region Editor

		/// <summary>
		/// Returns/sets the embeddable editor that will be used when this header is edited.
		/// </summary>
        /// <remarks>
        /// <p class="body">When the value of this property is null, the embeddable editor specified in the <see cref="HeaderEditorStyle">HeaderEditorStyle</see> or 
        /// <see cref="UltraGridLayout.HeaderEditor">UltraGridLayout.HeaderEditor</see> properties will be used when the header is edited. </p>
        /// </remarks>
        public Infragistics.Win.EmbeddableEditorBase Editor
		{
			get 
			{ 
				return this.editor; 
			}

			set
			{
				// ------------------------------------------------------------------------
				if ( this.editor != value )
				{
					Infragistics.Win.UltraWinGrid.UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;

                    if ( null != layout )
					{
						// An editor is accepted only if it can edit strings, because captions are
						// strings. The check needs the layout, so it is skipped while the header
						// is not attached.
						if ( null != value
							&& false == UltraGridColumn.IsEditorAppropriate( value, typeof( string ) ) )
							throw new ArgumentException( SR.GetString( "LER_Exception_336", value.GetType( ).Name ), "Editor" );
					}

					// If in edit mode, then exit edit mode before changing the editor.
					// Since we are changing the editor, we need to force the edit mode exit.
					//
					if ( this.IsInEditMode )
					{
						// The old editor is forced out of edit mode before the field changes.
						// EditorResolved would otherwise start returning the new editor while the
						// old one is still active.
						this.ExitEditMode( false, true );
					}

					this.editor = value;

					this.DirtyCachedEditor( );

					this.InvalidateItemAllRegions( true );
				}
				// ------------------------------------------------------------------------
			}
		}

		private void DirtyCachedEditor( )
		{
			// Moving the version away from the last checked value makes any cached editor element
			// rebuild on the next verify. The grid element is dirtied so that verify happens.
			this.verifiedCachedEditorVersion--;

			UltraGridLayout layout = this.Layout;
			
            if ( null != layout )
                layout.DirtyGridElement( );
		}
        #endregion //Editor	

		#region EditorResolved

		/// <summary>
		/// Returns the embeddable editor that will be used when this header is edited.
		/// </summary>
		/// <remarks>
		/// When the value of <see cref="Editor"/> property is set, this returns that value, otherwise
		/// it will return the embeddable editor <see cref="UltraGridLayout.HeaderEditor"/> property which 
		/// itself returns the embeddable editor specified in the <see cref="HeaderEditorStyle">HeaderEditorStyle</see>.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.EmbeddableEditorBase EditorResolved
		{
			get 
			{
				// While editing, the editor captured when editing began is returned. The header
				// keeps talking to the same editor even if the Editor property or layout setting
				// changes.
				if ( null != this.lastEmbeddableEditor && this.IsInEditMode )
					return this.lastEmbeddableEditor;

                UltraGridLayout layout = this.Layout;

                Infragistics.Win.EmbeddableEditorBase embeddableEditor 
					= this.editor as Infragistics.Win.EmbeddableEditorBase;

				if ( null == embeddableEditor )
				{
					embeddableEditor = this.Layout != null ? this.Layout.HeaderEditor : null;
				}
				
				// A new resolved editor makes the cached accessibility object stale, so it is
				// dropped to be rebuilt.
				if ( lastEmbeddableEditor != embeddableEditor )
					this.editorAccessibilityObject = null;
				
				// The resolved editor is cached on every read. This is the value returned above
				// while edit mode is active.
				return this.lastEmbeddableEditor = embeddableEditor;
			}
		}
		#endregion // EditorResolved

		#region CalcExportText
		/// <summary>
		/// Retrieves the header's text, if any, exactly as it will be rendered by the grid.
		/// Useful for exporting.
		/// </summary>
        /// <remarks>
        /// <p class="body">
		/// This string takes into account any text that would be inserted into the header
        /// via an <see cref="EmbeddableEditorBase"/> control. It takes into account the appropriate
        /// cultures, any string formats, and any value/style lists. It does not, however, account
        /// for any <see cref="ContextMenu"/> or <see cref="PopupMenu"/> which would act upon the text.
        /// For example, if a ValueList was used for the editor, and defined value mappings for
        /// various items, but no ContextMenu was used to properly convert the editor value back to
        /// the ValueList's text, this method would return the mapping value instead of the caption
        /// rendered in headers when they're in edit mode.
        /// It is up to the developer to convert the text if any custom mappings are required.
        /// </p>
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string GetExportText()
		{
			return GetExportText(this.Caption);
		}

		// Same as GetExportText() except doesn't use the value of the Caption
		// property but instead uses the passed in value. 
		private string GetExportText(string headerCaption)
		{
            // Without an editor the caption is exported as it is, since nothing transforms it for
            // display.
            if (!this.ShouldUseEditor)
                return headerCaption;

            EmbeddableEditorOwnerBase owner = this.Layout.HeaderEditorOwner;

			string text = null;

			Infragistics.Win.EmbeddableEditorBase editor = this.EditorResolved;			
			if ( null != editor )
			{
				// Get the destination value using the Caption.
				object destValBefore = editor.GetDataFilteredDestinationValue( 
					headerCaption, ConversionDirection.DisplayToEditor, owner, this );
				
				// Data filter could return data filtered string. However don't 
				// forget to convert it to text. By the way if the data filter
				// returns back the same string, then we shouldn't have to convert
				// again since we already converted it when passing to data filter.
				// However if it returns a different string, then the converted
				// string must convert to the same data filtered strings so the
				// roundtrip works.
				//
				if ( null != editor.DataFilter )
				{
					bool capturingFromText;
					bool textFromDataIsValid;
					string textFromTextErrorMessage;

					bool exitEditModeOnValueChanged;

					object destVal = editor.GetDataFilteredDestinationValue(
						 destValBefore, ConversionDirection.EditorToDisplay,
						 out textFromDataIsValid, owner, this, out textFromTextErrorMessage, false, false,
						 out capturingFromText );


					// When the filter captured the conversion and the text is valid, the filtered
					// string is the exported text as it is.
					if ( capturingFromText && textFromDataIsValid )
					{
						string strVal = destVal as string;

						if ( null != strVal )
							return strVal;
					}
				}
                // Otherwise the data value is turned back into display text by the editor. A null
                // result falls back to the caption below.
                text = editor.DataValueToText(destValBefore, owner, this);
			}
		
			// if nothing was shown, use the header's caption
			//
			if ( text == null )
				text = headerCaption;

			return text;
		}
		
		#endregion

        #region ShouldUseEditor

        internal bool ShouldUseEditor
        {
            get
            {
                // An explicitly assigned editor always enables editing, whatever AllowEditing
                // resolves to.
                if ( null != this.editor )
                    return true;

                switch (this.AllowEditingResolved)
                {
                    case AllowHeaderEditing.Default:
                    case AllowHeaderEditing.None:
                        return false;
                    case AllowHeaderEditing.OnDoubleClick:
                    case AllowHeaderEditing.Manual:
                        break;
                }

                return true;
            }
        }

        #endregion ShouldUseEditor        
        
        #region HasDropDown

        internal bool HasDropDown
		{
			get
			{
				Infragistics.Win.EmbeddableEditorBase embeddableEditor = this.EditorResolved as Infragistics.Win.EmbeddableEditorBase;

				return null != embeddableEditor && embeddableEditor.SupportsDropDown;
			}
		}

        #endregion HasDropDown

        #region FixedState

        internal FixedState FixedState
		{
			get
			{
                FixedState state = FixedState.None;

				bool isFixed = this.FixedResolved;

                // Right applies only to headers that are actually fixed. An unfixed header with
                // FixOnRight set is still None.
                if ( isFixed && this.FixOnRightResolved )
                    state = FixedState.Right;
                else if ( isFixed )
                    state = FixedState.Left;

                return state;
			}
		}
		#endregion //FixedState	

		/// <summary>
		/// HeadersAccessibleObject children represent individual headers (groups or columns). 
		/// </summary>
		public class HeaderAccessibleObjectBase : AccessibleObjectWrapper
		{
			private HeaderBase header; 
			private HeadersCollection.HeadersAccessibleObject parent;

			/// <summary>
			/// Initializes a new instance of HeaderAccessibleObject.
			/// </summary>
			/// <param name="header"></param>
			/// <param name="parent"></param>
			public HeaderAccessibleObjectBase( HeaderBase header, HeadersCollection.HeadersAccessibleObject parent )
			{
				if ( null == header || null == parent )
					throw new ArgumentNullException( null == header ? "header" : "parent" );

				this.header = header;
				this.parent = parent;
			}

			/// <summary>
			/// Returns the bounds of the embedded field in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					// Bounds are empty whenever the parent, header element or control is missing,
					// such as when the header is scrolled out of view.
					UIElement parentElement = this.parent.UIElement;

					if ( null == parentElement )
						return Rectangle.Empty;

					// get the headers ui element
					//
					parentElement = parentElement.GetDescendant( typeof(HeaderUIElement), header );
				
					if ( null == parentElement )
						return Rectangle.Empty;

					Control control = parentElement.Control;

					if ( null == control )
						return Rectangle.Empty;

					// ClipRect is used so the bounds cover only the visible part of the header.
					return control.RectangleToScreen( parentElement.ClipRect );
				}
			}

			/// <summary>
			/// Returns a specific child object by index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns>Returns an AccessibleObject rep</returns>
			public override AccessibleObject GetChild( int index )
			{
				return null;
			}

			/// <summary>
			/// Returns the number of children in this accessible object.
			/// </summary>
			/// <returns>If there are no children 0 is returned.</returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Returns the child object that has the keyboard focus.
			/// </summary>
			/// <returns>Returns an AccessibleObject rep or null.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the grid which will be used for marshalling requests.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.header.Band.Layout.Grid;
			}

			/// <summary>
			/// Returns the child object that is currently selected.
			/// </summary>
			/// <returns>Returns an AccessibleObject rep or null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns the help associated with this item
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}
		
			/// <summary>
			/// Returns the accessible object at the specified x and y coordinates which are expressed in screen coordinates
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest (x, y);
			}

			/// <summary>
			/// Gets or sets the header's name.
			/// </summary>
			public override string Name
			{
				get
				{
					// A name set through the accessible object wins. Otherwise the caption is read
					// live.
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;
				
					return this.header.Caption;
				}

				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Returns the parent accessible object
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return parent.AccessibleObject;
				}
			}

			/// <summary>
			/// Returns the state of this object
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// Invisible has priority over Unavailable. Non-selectable headers report
					// ReadOnly only.
					if ( HiddenResolved )
						return AccessibleStates.Invisible;

					if ( header.IsDisabled )
						return AccessibleStates.Unavailable;

					AccessibleStates enumState = AccessibleStates.ReadOnly;

					if ( header.Selectable )
					{
						enumState = AccessibleStates.Selectable;

						if ( header.Selected )
							enumState |= AccessibleStates.Selected;
					}

					return enumState;
				}
			}

			/// <summary>
			/// Not implemented
			/// </summary>
			public override string Value
			{
				get
				{
					return null;
				}
				set
				{
				}
			}
			/// <summary>
			/// Selects this object. Selection behavior isn't consistent across implementations
			/// so this method does the best it can. 
			/// </summary>
			/// <param name="flags">flags is compromised of the following bits:
			/// #define SELFLAG_NONE              0
			/// #define SELFLAG_TAKEFOCUS         1
			/// #define SELFLAG_TAKESELECTION     2
			/// #define SELFLAG_EXTENDSELECTION   4
			/// #define SELFLAG_ADDSELECTION      8
			/// #define SELFLAG_REMOVESELECTION   16</param>
			public override void Select( AccessibleSelection flags )
			{
				// Band headers and other kinds cannot be selected, so the call does nothing.
				if ( !( Header is ColumnHeader ) && !(Header is GroupHeader ))
					return;	// only columns or groups are supported

				HeaderBase header = Header;

				UltraGridBase grid = Header.Band.Layout.Grid;

				ISelectionManager selectionManager = grid as ISelectionManager;

				ISelectionStrategy selectionStrategy = null != selectionManager ? selectionManager.GetSelectionStrategy( header ) : null;

				if ( null == selectionManager || null == selectionStrategy )
					return;

				// The variable holds the inverse of IsDiscontiguousAllowed. It is passed on as the
				// InternalSelectItem argument in that form.
				bool allowDiscontinousSelection = ( selectionStrategy is Infragistics.Win.SelectionStrategyExtended ) ? ! ( ( Infragistics.Win.SelectionStrategyExtended )selectionStrategy ).IsDiscontiguousAllowed : false;

				// based on the type of grid, the action performed will differ
				if ( grid is UltraGrid )
				{
					// extended selection - SHIFT+Click
					if ( (int)AccessibleSelection.ExtendSelection == ( (int)AccessibleSelection.ExtendSelection & (int)flags ) ||
						 (int)AccessibleSelection.AddSelection == ( (int)AccessibleSelection.AddSelection & (int)flags ) )
					{
						// only selectable items can be added to the selection
						if ( header.Selectable )
						{
							// multiple select requires that the strategy allows discontinuOUS
							if ( selectionStrategy.IsSingleSelect )
							{
								// single select - just select header
								((UltraGrid)grid).InternalSelectItem( header, true, true );
							}
							else if ( selectionManager.IsItemSelectableWithCurrentSelection( header ) && !selectionManager.IsMaxSelectedItemsExceeded( header ) )
							{
								// extended selection - enter range from anchor to header
								if ( (int)AccessibleSelection.ExtendSelection == ( (int)AccessibleSelection.ExtendSelection & (int)flags ) )
								{
									((UltraGrid)grid).InternalSelectRange( header, false, true );
								}
								else
								{
									// add selection - select header
									((UltraGrid)grid).InternalSelectItem( header, allowDiscontinousSelection, true );
								}
							}
						}
					}
 
					// new anchor
					if ( (int)AccessibleSelection.TakeFocus == ( (int)AccessibleSelection.TakeFocus & (int)flags ) )
					{
						// establish a new anchor
						selectionManager.SetPivotItem( header, false );
					}
					
					// remove the selection
					if ( (int)AccessibleSelection.RemoveSelection == ( (int)AccessibleSelection.RemoveSelection & (int)flags ) )
					{
						((UltraGrid)grid).InternalSelectItem( header, allowDiscontinousSelection, false );
					}

					// TakeSelection is applied last, so it replaces any selection built by the
					// earlier flags in the same call.
					if ( (int)AccessibleSelection.TakeSelection == ( (int)AccessibleSelection.TakeSelection & (int)flags ) )
					{

						if (header.Selectable)
						{
							// select header
							((UltraGrid)grid).InternalSelectItem( header, true, true );
						 }
					}
				} 
			}

			internal bool HiddenResolved
			{
				get
				{
					// is the band hidden
					if ( header.Band.HiddenResolved )
						return true;
	
					// is the header hidden
					if ( header.Hidden )
						return true;

					return false;
				}
			}

			internal HeaderBase Header
			{
				get
				{
					return header;
				}
			}

			internal HeadersCollection.HeadersAccessibleObject ParentInternal
			{
				get
				{
					return parent;
				}
			}
		}
	}
}
