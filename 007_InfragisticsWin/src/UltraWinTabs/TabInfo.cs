using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
    #region TabInfo [Class]

    /// <summary>
    /// Provides a context object from which a tabs control hierarchy can be dynamically generated.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TabInfo : Infragistics.Win.UltraWinTabs.TabManager, ITabProvider
    {
        #region Constants

        private const int DefaultIndex = -1;

        #endregion Constants

        #region Private Vars

        private Size						            availableSize = Size.Empty;
		private TabSettings				settings;
        private TabItemsCollection	    tabs;
        private Control                 control = null;
        private Font                    baseFont = null;

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="TabInfo"/> instance.
        /// </summary>
        public TabInfo() : base(null)
        {
        }

        #endregion Constructor
        
        #region ITabProvider Members

        #region AllowTabMoving

        bool ITabProvider.AllowTabMoving 
        {
            get
            {
                // Tabs can be moved only at design time, when the associated control is sited in a
                // designer. At run time moving is always off.
                if (this.AssociatedControl != null && this.AssociatedControl.Site != null && this.AssociatedControl.Site.DesignMode)
                    return true;
                else
                    return false;
            }
        }

        #endregion AllowTabMoving

        #region AutoSelect

        bool ITabProvider.AutoSelect
        {
            get { return this.settings.AutoSelectResolved; }
        }

        #endregion AutoSelect

        #region AutoSelectDelay

        int ITabProvider.AutoSelectDelay
        {
            get { return this.settings.AutoSelectDelay; }
        }

        #endregion AutoSelectDelay 

        #region HotKeyPrefix

        HotkeyPrefix ITabProvider.HotkeyPrefix
        {
            get { return this.settings.HotkeyPrefix; }
        }

        #endregion HotKeyPrefix

        #region HotTrack

        bool ITabProvider.HotTrack
        {
            get { return this.settings.HotTracking; }
        }

        #endregion HotTrack

        #region ImageList

        ImageList ITabProvider.ImageList
        {
            get { return this.settings.ImageList; }
        }

        #endregion ImageList        
        
        #region ImageSize

        Size ITabProvider.ImageSize
        {
            get { return this.settings.ImageSize; }
        }

        #endregion ImageSize

        #region ImageTransparentColor

        Color ITabProvider.ImageTransparentColor
        {
            get { return Color.Transparent; }
        }

        #endregion ImageTransparentColor 

        #region InterRowSpacing

        DefaultableInteger ITabProvider.InterRowSpacing
        {
            get { return DefaultableInteger.Default; }
        }

        #endregion InterRowSpacing

        #region InterTabSpacing

        DefaultableInteger ITabProvider.InterTabSpacing
        {
            get { return this.settings.InterTabSpacing; }
        }

        #endregion InterTabSpacing

        #region MaxAvailableTabAreaSize

        Size ITabProvider.MaxAvailableTabAreaSize
        {
            get { return this.AvailableSize; }
        }

        #endregion MaxAvailableTabAreaSize

        #region MaxTabWidth

        int ITabProvider.MaxTabWidth
        {
            get { return this.settings.MaxTabWidth; }
        }

        #endregion MaxTabWidth

        #region MaxVisibleTabRows

        /// <summary>
        /// Always a single row. That matches every TabLayoutStyle mapping below, which are all
        /// SingleRow variants.
        /// </summary>
        int ITabProvider.MaxVisibleTabRows
        {
            get { return 1; }
        }

        #endregion MaxVisibleTabRows

        #region MinTabWidth

        int ITabProvider.MinTabWidth
        {
            get { return 0; }
        }

        #endregion MinTabWidth

        #region MultiRowSelectionStyle

        MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
        {
            get { return MultiRowSelectionStyle.SwapRow; }
        }

        #endregion MultiRowSelectionStyle

        #region ScaleImages

        ScaleImage ITabProvider.ScaleImages
        {
            get { return this.settings.ScaleImages; }
        }

        #endregion ScaleImages

        #region ScrollButtons

        TabScrollButtons ITabProvider.ScrollButtons
        {
			get { return this.settings.ScrollButtons; }
        }

        #endregion ScrollButtons

        #region ScrollButtonTypes

        ScrollButtonTypes ITabProvider.ScrollButtonTypes
        {
            get { return ScrollButtonTypes.NextPrevious; }
        }

        #endregion ScrollButtonTypes

        #region ScrollArrowStyle

        ScrollArrowStyle ITabProvider.ScrollArrowStyle
        {
            get { return this.settings.ScrollArrowStyle; }
        }

        #endregion ScrollArrowStyle

        #region ScrollButtonStyle

        UIElementButtonStyle ITabProvider.ScrollButtonStyle
        {
            get { return this.settings.ButtonStyle; }
        }

        #endregion ScrollButtonStyle

        #region ScrollTrackExtent
        
        int ITabProvider.ScrollTrackExtent
        {
            get { return 0; }
        }
        
        #endregion

        #region ShowButtonSeparators

        bool ITabProvider.ShowButtonSeparators
        {
            get { return this.settings.ShowButtonSeparators; }
        }

        #endregion ShowButtonSeparators

        #region ShowCloseButton

        bool ITabProvider.ShowCloseButton
        {
            get { return this.settings.ShowCloseButton; }
        }

        #endregion ShowCloseButton

        #region ShowFocus

        bool ITabProvider.ShowFocus
        {
            get 
            {
                return false;
            }
        }

        #endregion ShowFocus

        #region ShowToolTips

        bool ITabProvider.ShowToolTips
        {
            get { return this.settings.ShowToolTips; }
        }

        #endregion ShowToolTips

        #region Style

        TabStyle ITabProvider.Style
        {
            get { return this.settings.TabStyleResolved; }
        }

        #endregion Style
        
        #region TabButtonStyle

        UIElementButtonStyle ITabProvider.TabButtonStyle
        {
            get { return this.settings.TabButtonStyle; }
        }
        
        #endregion TabButtonStyle

        #region TabLayoutStyle

        TabLayoutStyle ITabProvider.TabLayoutStyle
        {
            get 
            {
                // Each TabSizing maps to its single-row layout. A value with no case falls back to
                // SingleRowAutoSize.
                switch (this.settings.TabSizingResolved)
                {
                    case TabSizing.Fixed:

                        return TabLayoutStyle.SingleRowFixed;

                    case TabSizing.Justified:

                        return TabLayoutStyle.SingleRowJustified;

                    case TabSizing.AutoSize:

                        return TabLayoutStyle.SingleRowAutoSize;

                    case TabSizing.Compressed:

                        return TabLayoutStyle.SingleRowCompressed;

                    case TabSizing.TabsPerRow:

                        return TabLayoutStyle.SingleRowTabsPerRow;

                    case TabSizing.SizeToFit:

                        return TabLayoutStyle.SingleRowSizeToFit;
                }

                return TabLayoutStyle.SingleRowAutoSize;
            }
        }

        #endregion TabLayoutStyle

        #region TabOrientation

        TabOrientation ITabProvider.TabOrientation
        {
            get 
            {
                switch (this.settings.TabLocation)
                {
                    case TabLocation.Bottom:

                        return TabOrientation.BottomLeft;

                    case TabLocation.Left:

                        return TabOrientation.LeftBottom;

                    case TabLocation.Right:

                        return TabOrientation.RightTop;

                    // Any location that is not listed is treated as Top.
                    default:
                    case TabLocation.Top:

                        return TabOrientation.TopLeft;
                }
            }
        }

        #endregion TabOrientation 

        #region TabPadding

        Size ITabProvider.TabPadding
        {
            get { return this.settings.Padding; }
        }

        #endregion TabPadding
        
        #region Tabs

        IList ITabProvider.Tabs 
        {
            get { return this.Tabs; }
        }
        
        #endregion Tabs

        #region TabSize

        Size ITabProvider.TabSize
        {
            get { return new Size(this.settings.TabWidth, this.settings.TabHeight); }
        }

        #endregion TabSize

        #region TabsPerRow

        int ITabProvider.TabsPerRow
        {
            get { return this.settings.TabsPerRow; }
        }

        #endregion TabsPerRow

        #region TextOrientation

        TextOrientation ITabProvider.TextOrientation
        {
            // A direct cast. It relies on CaptionOrientation and TextOrientation sharing the same
            // underlying values.
            get { return (TextOrientation)this.settings.CaptionOrientation; }
        }

        #endregion TextOrientation 

        #region VisibleTabsCount

        int ITabProvider.VisibleTabsCount
        {
            get { return this.Tabs.VisibleItemsCount; }
        }

        #endregion VisibleTabsCount

        #region CreateMetricsFont
        Font ITabProvider.CreateMetricsFont() 
        {
            // Font lookup order is BaseFont, then the associated control's font, then the system
            // default font. A clone is returned, so the caller owns it and may dispose it without
            // affecting these fonts.
            Font font = this.baseFont;

            if (font == null && this.AssociatedControl != null)
                font = this.AssociatedControl.Font;

            if (font == null)
                font = Control.DefaultFont;

            return font.Clone() as Font;
        }
        #endregion CreateMetricsFont
        
        #region ResolveClientAreaAppearance

        /// <summary>
        /// The client area and the default appearance both come from the tab area appearance.
        /// </summary>
        void ITabProvider.ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveTabItemAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion ResolveClientAreaAppearance

        #region ResolveDefaultAppearance

        void ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveTabItemAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion ResolveDefaultAppearance

        #region ResolveScrollButtonAppearance

        void ITabProvider.ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        #endregion ResolveScrollButtonAppearance

        #region ResolveScrollTrackAppearance

        void ITabProvider.ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        #endregion ResolveScrollTrackAppearance

        #region GetTabItemState

        TabState ITabProvider.GetTabItemState(ITabItem tab)
        {
            TabState state = TabState.Normal;

            // Hot applies only while hot tracking is on. Hot and Selected are flags, so a hovered
            // selected tab has both set.
            if (this.Settings.HotTracking && tab == this.HotTrackTabItem)
                state |= TabState.Hot;

            if (tab == this.SelectedTabItem)
                state |= TabState.Selected;

            return state;
        }

        #endregion GetTabItemState

        #region GetMarshallingControl
        Control ITabProvider.GetMarshallingControl()
        {
            return this.control;
        }
        #endregion GetMarshallingControl

        #region GetTabParentAccessibleObject
        AccessibleObject ITabProvider.GetTabParentAccessibleObject()
        {
            // Assumes an associated control has been set; with no control this throws.
            if (this.control.IsAccessible)
                return this.control.AccessibilityObject;

            return null;
        }
        #endregion GetTabParentAccessibleObject

        #endregion ITabProvider Members

        #region Properties
        
		#region Public Properties

		#region Settings Property
		//
		/// <summary>
		/// Lets you configure the settings used when building the hierarchy.
		/// </summary>
        [LocalizedDescription("LD_TabInfo_P_Settings")]
		[LocalizedCategory("LC_Appearance")]
		public TabSettings    Settings
		{
			get
			{
				// Settings is created lazily and wired for change notification, so reading
				// Settings is never null. The serialization and reset methods look at the field so
				// they do not create it.
				if ( null == this.settings )
				{
					this.settings = new TabSettings();
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.settings;
			}

			set
			{
				// Setting the same instance again does nothing. Otherwise the old object's handler
				// is removed before the new one is attached, so a replaced settings object no
				// longer dirties this tab info.
				if ( this.settings == value )
					return;

				if( null != this.settings )
					this.settings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				this.settings = value;

				if( null != this.settings )
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				NotifyPropChange( TabPropertyIds.Settings );
			}
		}
		//
        /// <summary>
        /// Returns true if the settings object should be serialized.
        /// </summary>
        /// <see cref="Settings"/>
        /// <seealso cref="ResetSettings"/>
        public bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}
		//
        /// <summary>
        /// Resets the current state of the settings object.
        /// </summary>
        /// <see cref="Settings"/>
        /// <seealso cref="ShouldSerializeSettings"/>
        public void ResetSettings()
		{
			if ( null == this.settings )
				return;

			this.settings.Reset();
			NotifyPropChange( TabPropertyIds.Settings );
		}
		#endregion Settings Property

        #region Tabs Property
        //
        /// <summary>
        /// A collection of <see cref="ITabItem"/> objects used to populate the tab control.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_TabInfo_P_Tabs")]
        [LocalizedCategory("LC_Collection")]
        public TabItemsCollection Tabs
        {
            get
            {
                // The collection is created on first read and wired for change notification.
                // ShouldSerializeTabs and ResetTabs read the field, so they never create it.
                if ( null == this.tabs )
                {
                    this.tabs = new TabItemsCollection( this );
                    this.tabs.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

                return this.tabs;
            }
        }
        //
        /// <summary>
        /// Returns true if the computed value not the default one.
        /// </summary>
        /// <see cref="Tabs"/>
        /// <seealso cref="ResetTabs"/>
        public bool ShouldSerializeTabs()
        {
            return null != this.tabs && this.tabs.Count > 0;
        }
        //
        /// <summary>
        /// Resets the current state of the computed value.
        /// </summary>
        /// <see cref="Tabs"/>
        /// <seealso cref="ShouldSerializeTabs"/>
        public void ResetTabs()
        {
            if ( null != this.tabs )
                this.tabs.Clear();
        }
        #endregion Tabs Property

		#endregion Public Properties

		#region Internal Properties

		#region AvailableSize Property
		//
        /// <summary>
        /// A <see cref="Size"/> value that represents the maximum area available for the tab hierarchy.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This value is generally used to limit the amount of space occupied by scrolling tabs. The size of
        /// the contained scroll buttons and scroll track is computed relative to it in some cases.
        /// </p>
        /// </remarks>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size AvailableSize
        {
            get 
            {
                return this.availableSize;
            }
            set 
            {
				// A new size throws out the cached measurements so the tabs are measured again
				// against it. Setting the same size is ignored to avoid a rebuild.
				if ( this.availableSize == value )
					return;

				this.availableSize = value;

				// We need to throw out our existing hierarchy to ensure that
				// new measurements are computed for the tabs once we repos.
				this.Dirty( true, false, true );
            }
        }
        #endregion AvailableSize Property

        #region AssociatedControl Property
        //
        /// <summary>
        /// A <see cref="Control"/> object that the tabs are being used in.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Control AssociatedControl
        {
            get { return this.control; }
            set 
            {
                // Changing the control can change the fallback font that CreateMetricsFont uses,
                // so the font is marked dirty. Setting the same control is ignored.
                if ( value == this.control )
                    return;

                this.control = value;
                this.DirtyFont();
            }
        }
        #endregion AssociatedControl Property

        #region BaseFont Property
        //
        /// <summary>
        /// A Font instance to be used as the base font for the tabs when metrics are computed.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Font BaseFont
        {
            get { return this.baseFont; }
            set 
            {
                // The metrics font depends on BaseFont, so a change marks the font dirty.
                if ( value == this.baseFont )
                    return;

                this.baseFont = value;
                this.DirtyFont();
            }
        }
        #endregion BaseFont Property

		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region GetFirstVisibleTab

		/// <summary>
		/// Returns the first visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true only enabled tab will be returned.</param>
		/// <returns>The item or null if no visible tab is found.</returns>
		public ITabItem GetFirstVisibleTab(bool ensureTabIsEnabled )
		{
			for ( int i = 0, count = this.Tabs.Count; i < count; i++ )
			{
				ITabItem item = this.Tabs[i];

				// The enabled check comes before the visibility check, so a disabled tab is
				// skipped even when it is visible. Both must pass for a tab to be returned.
				if ( ensureTabIsEnabled && !item.Enabled )
					continue;

				if ( item.Visible )
					return item;
			}

			return null;
		}
		#endregion GetFirstVisibleTab

		#region GetLastVisibleTab

		/// <summary>
		/// Returns the last visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true only enabled tab will be returned.</param>
		/// <returns>The item or null if no visible tab is found.</returns>
		public ITabItem GetLastVisibleTab(bool ensureTabIsEnabled )
		{
			for ( int i = this.Tabs.Count - 1; i >= 0; i-- )
			{
				ITabItem item = this.Tabs[i];

				if ( ensureTabIsEnabled && !item.Enabled )
					continue;

				if ( item.Visible )
					return item;
			}

			return null;
		}
		#endregion GetLastVisibleTab

		#region GetNextVisibleTab


        /// <summary>
        /// Returns the next visible tab.
        /// </summary>
        /// <param name="tab">The reference tab.</param>
        /// <param name="ensureTabIsEnabled">If true only enabled tab will be returned.</param>
        /// <returns>The item or null if no visible item.</returns>
        public ITabItem GetNextVisibleTab(ITabItem tab, bool ensureTabIsEnabled)
        {
            if (tab == null)
                return null;

            int index = this.Tabs.IndexOf(tab);
            // A tab that is not in this collection gives -1, and the method then returns null
            // instead of scanning from the start.
            if (index >= 0)
            {
                for (int i = index + 1, count = this.Tabs.Count; i < count; i++)
                {
                    ITabItem item = this.Tabs[i];

                    if (ensureTabIsEnabled && !item.Enabled)
                        continue;

                    if (item.Visible)
                        return item;
                }
            }

            return null;
        }
		#endregion GetNextVisibleTab

		#region GetPreviousVisibleTab

		/// <summary>
		/// Returns the previous visible tab.
		/// </summary>
		/// <param name="tab">The reference tab.</param>
		/// <param name="ensureTabIsEnabled">If true only enabled tab will be returned.</param>
		/// <returns>The item or null if no visible item.</returns>
		public ITabItem GetPreviousVisibleTab(ITabItem tab, bool ensureTabIsEnabled )
		{
			if ( tab == null )
				return null;

			int index = this.Tabs.IndexOf( tab );
			// Same as GetNextVisibleTab: a tab that is not in the collection returns null.
			if ( index >= 0 )
			{
				for ( int i = index - 1; i >= 0; i-- )
				{
					ITabItem item = this.Tabs[i];

					if ( ensureTabIsEnabled && !item.Enabled )
						continue;

					if ( item.Visible )
						return item;
				}
			}

			return null;
		}
		#endregion GetPreviousVisibleTab

		#region ResolveTabItemAreaAppearance

		/// <summary>
		/// Initializes appearance for tab buttons.
		/// </summary>
		/// <param name="appearance">Appearance structure to be initualized.</param>
		/// <param name="requestedProps">Properties to be resolved.</param>
		public virtual void ResolveTabItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			// Only an appearance that has already been created is merged, so resolving does not
			// create an empty appearance as a side effect.
			if ( this.Settings.HasTabAreaAppearance )
				this.Settings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion ResolveTabItemAreaAppearance

		#region Reset

		/// <summary>
		/// Resets the object to the default state. This restores all values in the object to their default
		/// state, and clears the tab collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void Reset()
		{
            if (null != this.settings)
            {
				this.settings.Reset();
            }

            if (null != this.tabs)
            {
                this.tabs.Clear();
            }

            // These go through the property setters, so the font and layout are dirtied as they
            // would be after a normal change.
            this.AssociatedControl = null;
            this.BaseFont = null;
			this.AvailableSize = Size.Empty;
		}
		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the associated object has any state that needs to be serialized.
		/// </summary>
		/// <returns>True if the object needs serialization.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeSettings() || 
				   this.ShouldSerializeTabs() ||
				   base.ShouldSerializeTag();
		}
		#endregion ShouldSerialize

		#region SelectTab

		/// <summary>
		/// Selects the next or previous visible tab.
		/// </summary>
		/// <param name="direction">Method of tab selection.</param>
		/// <seealso cref="SelectTabDirection"/>
		public void SelectTab(SelectTabDirection direction)
		{
			ITabItem selectedTab = this.SelectedTabItem;

			// With nothing selected, every direction falls back to the first visible enabled tab,
			// because there is nothing to step forward or back from.
			if (selectedTab == null)
				direction = SelectTabDirection.FirstVisibleTab;

			switch(direction)
			{
				case SelectTabDirection.FirstVisibleTab:
					// All directions ask only for enabled tabs. If none qualifies, SelectedTabItem
					// is set to null, so NextVisibleTab on the last tab clears the selection
					// rather than wrapping.
					this.SelectedTabItem = this.GetFirstVisibleTab(true);
					break;
				case SelectTabDirection.LastVisibleTab:
					this.SelectedTabItem = this.GetLastVisibleTab(true);
					break;
				case SelectTabDirection.NextVisibleTab:
					this.SelectedTabItem = this.GetNextVisibleTab(selectedTab, true);
					break;
				case SelectTabDirection.PreviousVisibleTab:
					this.SelectedTabItem = this.GetPreviousVisibleTab(selectedTab, true);
					break;
			}
		}
		#endregion SelectTab

        #region Sort
		/// <summary>
        /// This method call Sorts the tabs in the TabItemsCollection using the specified comparer.
		/// </summary>
        /// <param name="comparer">An object that compares two objects.</param>
        public void Sort(IComparer comparer)
        {
            // Sorting goes straight to the list and raises no change notification, so callers must
            // refresh the layout themselves.
            this.Tabs.Sort(comparer);
        }
        #endregion Sort

		#endregion Public Methods

		#region Private Methods

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a contained property changes.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// A change to TabSizing can change how many tabs fit, so every item is checked against
			// the view before the layout is marked dirty.
			if (null != propChange.FindPropId(TabPropertyIds.TabSizing))
				this.VerifyAllItemsInView();

			// Every sub-object change marks the layout dirty. Changes that come from the tab
			// collection or the settings object below also get a fuller dirty.
			this.Dirty(true, false, false);

			if ( propChange.Source == this.tabs )
			{
				// A change with no trigger comes straight from the collection (an add, remove or
				// clear), not from an item property, so the cached tab elements are thrown out as
				// well.
				if (null == propChange.Trigger)
					this.Dirty( true, true, true );

                this.NotifyPropChange(TabPropertyIds.Tabs, propChange);
			}
			else if ( propChange.Source == this.settings )
			{
				// We can ignore style changes since they are applied
				// at the time of the tab generation by a call to the
				// style object.
				//
				if ( null == propChange.Trigger )
					this.Dirty( true, false, true );

                this.NotifyPropChange(TabPropertyIds.Settings, propChange);
			}

			base.OnSubObjectPropChanged (propChange);
        }
		#endregion OnSubObjectPropChanged

		#endregion Private Methods

		#endregion Methods
    }
    #endregion TabInfo [Class]

    #region TabItemButtonUIElement [Class]
    //
	/// <summary>
	/// An element that represents a tab button.
	/// </summary>
    public class TabItemButtonUIElement : ImageAndTextButtonExUIElement
	{
        private ITabItem tabItem;
        private TabManager tabManager;
        private System.Windows.Forms.Timer timer;
        private TabCloseButtonUIElement closeBtnElement;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TabItemButtonUIElement"/> instance.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		/// <param name="tab">The tab item represented by the element.</param>
		/// <param name="tabManager">The tab manager in which the element is being used.</param>
        public TabItemButtonUIElement(UIElement parent, ITabItem tab, TabManager tabManager) : base(parent)
        {
            this.tabManager = tabManager;
            this.TabItem = tab;
            this.ButtonType = UIElementButtonType.Toggle;
            // A tab button is either selected or not, so the indeterminate third state is turned
            // off.
            this.ThreeState = false; // doesn't make sense for tabs
        }
		#endregion Constructor

		#region Public Properties

		#region TabItem
		/// <summary>
		/// The tab item represented by the element.
		/// </summary>
		public ITabItem TabItem
		{
			get
            {
                return this.tabItem;
            }
			set 
            {
                if (this.tabItem == value)
                    return;

                this.tabItem = value;
                this.PrimaryContext = value;

                // The child elements are not dirtied while drawing is in progress, so the tree
                // being painted does not change mid-paint. The new tab is picked up on the next
                // layout.
                if (!this.IsDrawing)
                    this.DirtyChildElements();
            }
		}
		#endregion TabItem

		#region TabManager
		/// <summary>
		/// Read only. Gets the <see cref="TabManager"/> associated with the element.
		/// <seealso cref="UIElement.ParentCollection"/>
		/// </summary>
		public TabManager TabManager
		{
			get { return this.tabManager; }
		}
		#endregion TabManager

		#region ButtonStyle
		/// <summary>
		/// Read only. Returns the <see cref="Infragistics.Win.UIElementButtonStyle"/> that indicates how the button is drawn.
		/// <seealso cref="ButtonState"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">This override returns the <b>TabButtonStyle</b> property of the <see cref="TabManager" />.</p>
		/// </remarks>
		public override UIElementButtonStyle ButtonStyle 
		{ 
			get { return this.tabManager.TabButtonStyleResolved; }
		}
		#endregion ButtonStyle

		#region CancelCaptureOnEscape
		/// <summary>
		/// Returns true if an element capturing the mouse should abort the capture when the escape key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape { get { return false; } }
		#endregion CancelCaptureOnEscape

		#region WantsMouseHoverNotification
		/// <summary>
		/// Returns true if this element needs mouse hover notification (when the mouse enters the element and remains proximal for an elapsed time). Default returns false.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This is a read-only property. Classes designed to receive hover notification should override this property.
		/// </para>
		/// </remarks>
		/// <seealso cref="OnMouseHover"/> 
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}
		#endregion WantsMouseHoverNotification

		#region Enabled
		/// <summary>
		/// Returns or sets a value determining whether the button is enabled. If a parent is disabled then child elements are disabled as well. Disabled elements do not receive any UI input notification.
		/// <seealso cref="Visible"/>
		/// </summary>
		public override bool Enabled 
		{ 
			get
            {
                bool enabled = base.Enabled;

                // The button counts as enabled only when the base element and the tab item are
                // both enabled. An element with no tab item is always disabled.
                if (enabled)
                {
                    ITabItem tab = this.TabItem;

                    if (null != tab)
                        return tab.Enabled;
                }

                return false;
            }
			set { base.Enabled = value; }
		}
		#endregion Enabled 
	
		#region CanClickButton
		/// <summary>
		/// Returns true if the corresponding button is enabled, visible, within its parent's visible region, etc.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is checked by the element's UI before calling the <see cref="UIElement.OnClick"/> method. 
		/// So, in general, an element's <see cref="UIElement.OnClick"/> implementation need not bother checking
		/// this condition. This property is settable because subclasses need the ability to reflect
		/// additional conditions that are specific to the element class. 
		/// </p>
		/// </remarks>
		protected internal override bool CanClickButton
		{
			get
            {
                bool canClick = base.CanClickButton;

                if (false == canClick)
                    return false;

                // the selected tab shouldn't be clickable
                ITabItem tab = this.TabItem;
                // The tab that is already selected cannot be clicked, so clicking it again does
                // not toggle it back to unselected.
                if (tab != null && tab != this.tabManager.SelectedTabItem)
                    return true;

                return false;
            }
		}
		#endregion CanClickButton

		#region BorderSides
		/// <summary>
		/// Specifies which sides of the element are drawn. 
		/// <seealso cref="UIElement.GetBorderWidths"/>
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{ 
			get { return this.tabManager.TabBorderSides; }
		}

		#endregion BorderSides

		#region DrawsFocusRect
		/// <summary>
		/// Protected. Specifies whether the button should be drawn with the focus rect.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If this property returns true the focus rect will be drawn when <see cref="ShowFocus"/> of the associated
		/// <see cref="TabManager"/> is true, the tab is active and the element has focus.
		/// </p>
		/// </remarks>
		/// <seealso cref="UIElement.HasFocus"/>
        /// <seealso cref="UIElement.DrawBackColor"/>
		/// <seealso cref="UIElement.BackColor"/>
		/// <seealso cref="UIElement.ResolveAppearance"/>
		/// <seealso cref="UIElement.DrawFocus"/>
        /// <seealso cref="TabManager.ShowFocus"/> 
		/// <seealso cref="TabManager.CanShowFocus"/> 
        protected override bool DrawsFocusRect
        {
            get
            {
                // The focus rectangle needs both ShowFocus and the Active state. TabInfo's
                // provider always returns false for ShowFocus, so under it the focus rectangle is
                // never drawn.
                return this.tabManager.TabProvider.ShowFocus &&
                    (TabState.Active == (this.tabManager.GetTabItemState(this.tabItem) & TabState.Active));
            }
        }
		#endregion DrawsFocusRect

		#region UIRole
		/// <summary>
		/// Returns an instance of <see cref="UIRole"/> class.
		/// </summary>
		/// <see cref="UIRole"/>
        /// <seealso cref="UIElement.UIRoleResolved"/>
		public override UIRole UIRole
			{ get { 

            return this.TabManager.GetTabItemRole( this.tabItem ); 

        } }
		#endregion UIRole	
	
        #endregion Public Properties

        #region Private Properties

        #region CloseBtnElement
        /// <summary>
        /// Created once and reused, so each layout pass re-adds the same close button element
        /// rather than a new one.
        /// </summary>
        private TabCloseButtonUIElement CloseBtnElement
        {
            get
            {
                if (null == this.closeBtnElement)
                    this.closeBtnElement = new TabCloseButtonUIElement(this);

                return this.closeBtnElement;
            }
        }
        #endregion CloseBtnElement

        #region ChildElementRect
        /// <summary>
        /// Returns a Rectangle that indicates the boundary within which our children are positioned.
        /// </summary>
        protected override System.Drawing.Rectangle ChildElementRect
        {
            get
            {
                Rectangle rect = base.ChildElementRect;

                TabManager tabs = this.TabManager;

                if (null != tabs)
                {
                    // Only tabs that can show a close button give up space for it; for other tabs
                    // the child area is left at its base size.
                    if (tabs.CanShowCloseButton(this.TabItem))
                    {
                        tabs.RemoveTabPadding(ref rect);
                        // Narrows the area for the image and text by the close button's rectangle,
                        // so the caption never runs under the close button.
                        TabGroupUIElement.GetButtonRectangle(tabs.ButtonSize, tabs.GetCloseButtonTabOrientation(this.TabItem), ref rect, tabs.ButtonAlignment, rect, 2, false);
                    }
                }

                return rect;
            }
        }
        #endregion ChildElementRect
        #endregion Private Properties
		//
		#region Methods

		#region Protected Methods

		#region DrawFocus
		/// <summary>
		/// Draws the element's focus rect (if applicable).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is used to draw an element's background as well as any aspect of the element relating to focus.
		/// Although you need not check to see if drawing is required (<see cref="UIElement.IsDrawing"/>
		/// is false),
		/// you <b>must</b> check to see that the element is actually visible before drawing. Elements may
		/// be temporarily not visible, and if they are nonetheless drawn (e.g., because their saved off-screen 
		/// image must be updated), they should not actually "draw" into the target area. 
		/// Use the UIElement property <see cref="UIElement.Visible"/>, which in turn
		/// checks that all parents are also visible. Background and focus rects may be drawn when the element's
		/// visibility is not true because these aspects of the element may lie underneath other visible elements.
		/// As the SDK notes, many graphical user interface frameworks (like GDI) cannot be counted upon to 
		/// perform correct overlapping drawing so even though an element may not be visible the implementation
		/// still uses GDI to draw into the visible region.
		/// </p>
		/// <p class="body">
		/// The reason not all drawing is handled in the element's base class is that not all subclasses fit the 
		/// appearance model (driven by UltraControlBase) or for which is it appropriate to draw things like 
		/// focus rects (which require access to the elements' original logical rect, before any rotation due to
		/// windows coordinate limitations).
		/// </p>
		/// </remarks>
        /// <param name="drawParams">Parameter object containing information used to set up the graphics device and insure that elements can be clipped properly.</param>
        /// <seealso cref="UIElement.DrawBackground"/>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{	
			// Button should be drawn with the focus rect.
			//
			Rectangle rect = this.RectInsideButtonBorders;
			// The focus rectangle is drawn 2 pixels inside the button borders on every side. For
			// example, a 60x20 inner area gives a 56x16 focus rectangle.
			rect.Inflate( new Size( -2, -2 ) );
			drawParams.DrawFocusRectangle( rect );
        } 
		#endregion DrawFocus

		#region GetBorderWidths
		/// <summary>
		/// Returns the width (in pixels) of the element's border. Used to calculate the element's Relative Origin.
		/// </summary>
		/// <param name="style">The border style to use in making the calculation (e.g., 3D, Flat, Solid).</param>
		/// <param name="sides">The sides for which we're inquiring the width. Value is typically obtained from property Border3DSides.</param>
		/// <returns>A structure containing the pixel width of the various aspects of the element's borders (similar in concept to Margins in Microsoft Word).</returns>
		/// <seealso cref="UIElementBorderWidths"/>
		/// <seealso cref="ComputeRelativeOrigin"/>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="Border3DSide"/>
		/// <seealso cref="Sides"/>
		/// <seealso cref="BorderSides"/>
		/// <seealso cref="RelativeOrigin"/>
		/// <seealso cref="UIElement.GetBorderInsetBottomRight"/>
		public override UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
            // Border widths come from the manager only while it is alive; after it is disposed the
            // element falls back to the base widths, because TabBorderWidths cannot be read then.
            if (!this.tabManager.Disposed)
                return this.tabManager.TabBorderWidths;

			return base.GetBorderWidths (style, sides);
		}
		#endregion GetBorderWidths

		#region InitAppearance
		/// <summary>
		/// Protected. Checks whether a current copy of resolved properties for this element is still valid and returns a structure filled in cached resolved properties if so.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns true if resolved (actual) appearance properties for this element are still valid,
		/// otherwise it returns false. 
		/// </p>
		/// </remarks>
		/// <param name="appearance">AppearanceData structure. As input, it indicates properties needed by the caller. If cached resolved properties were valid all properties that are set will be "merged" into structure. Otherwise, the structure is unmodified.</param>
		/// <param name="requestedProps">AppearancePropFlags value. As input, specifies which properties are being requested but not yet set in the AppearanceData structure. If cached resolved properties are valid, these will be cleared after containing properties are "merged" into the AppearanceData structure; otherwise they are unmodified.</param>
		/// <seealso cref="UITypeElement"/>
		/// <seealso cref="UIElement.ResolveAppearance"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
        /// <seealso cref="UIElement.InitAppearance"/>
		protected override void InitAppearance(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
		{
            ITabItem tab = this.TabItem;

			if ( null != tab )
			{
                TabState state = this.tabManager.GetTabItemState(tab);
			    tab.ResolveAppearance( state, ref appearance, ref requestedProps );

                TabManager tabManager = this.TabManager;
                if (tabManager != null)
                {
                    bool bIsVerticalText = tabManager.IsVerticalText;
                    bool bIsRotatedText = tabManager.IsRotatedText;

                    HAlign hTextAlign = appearance.TextHAlign;
                    VAlign vTextAlign = appearance.TextVAlign;
                    HAlign hImageAlign = appearance.ImageHAlign;
                    VAlign vImageAlign = appearance.ImageVAlign;

                    // Same translation as in PositionChildElements. Keep the two in step, or the
                    // resolved appearance and the laid-out content will disagree on alignment when
                    // the text is vertical or rotated.
                    TabManager.TranslateAlignment( ref hTextAlign, ref vTextAlign, bIsVerticalText, bIsRotatedText );
                    TabManager.TranslateAlignment( ref hImageAlign, ref vImageAlign, bIsVerticalText, bIsRotatedText );

                    appearance.TextHAlign = hTextAlign;
                    appearance.TextVAlign = vTextAlign;
                    appearance.ImageHAlign = hImageAlign;
                    appearance.ImageVAlign = vImageAlign;
                }
            }

            // Save off resolved properties. Requestor may have passed by property array (AppearancePropFlags)
            base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region OnMouseEnter
		/// <summary>
		/// Callback method called when mouse enters this element. Used to transfer cursor shape, for example.
		/// </summary>
        protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter ();

            this.StartTimer();

            if (!this.tabManager.Disposed)
            {
                this.tabManager.MouseEnterTab(this.TabItem);

                if (this.tabManager.TabProvider.HotTrack && !this.IsDrawing)
                    this.DirtyChildElements();
            }
        }
		#endregion OnMouseEnter
        
        #region OnMouseLeave
        /// <summary>
        /// Callback method that is called when the mouse has left this element. This is an opportunity to dismiss a tool tip, disable the "hot region" of the element, etc.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.StopTimer();

            if (!this.tabManager.Disposed)
            {
                this.tabManager.MouseLeaveTab(this.TabItem);

                if (this.tabManager.TabProvider.HotTrack && !this.IsDrawing)
                    this.DirtyChildElements();
            }
        }
        #endregion OnMouseLeave

        #region StartTimer

        private void StartTimer()
        {
            this.StopTimer();

            // Auto-select is not armed when there is no tab, the manager is disposed, auto-select
            // is off, or a drag is in progress, so dragging over a tab never selects it.
            if (this.TabItem == null ||
                this.tabManager.Disposed ||
                false == this.tabManager.TabProvider.AutoSelect ||
                this.tabManager.IsDragging)
                return;

            // Each mouse enter builds a fresh timer. StartTimer always calls StopTimer first, so
            // at most one timer is live per element and its Tick handler is never attached twice.
            this.timer = Utilities.CreateTimer();

            // when the timer elapses, the tab is auto-selected
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);

            int interval = this.tabManager.TabProvider.AutoSelectDelay;
            // A delay of zero or less is raised to 1 ms, since a Windows Forms timer will not
            // accept an interval below 1. For example, a delay of 0 fires on the next tick.
            if (interval < 1)
                interval = 1;

            this.timer.Interval = interval;
            this.timer.Start();
        }
        //
        private void OnTimerTick(object sender, System.EventArgs e)
        {
            // The timer is stopped before anything else, so auto-select fires only once per hover,
            // even if the checks below return early.
            this.StopTimer();

            // The timer can fire after the host control has been disposed, so auto-selecting is
            // skipped in that case.
            if (null == Control ||
                Control.IsDisposed)
                return;

            // A drag that started after the timer was armed also cancels the auto-select.
            if (null == this.tabManager ||
                this.tabManager.IsDragging)
                return;

            this.tabManager.AutoSelectTab(this.TabItem);
        }
        //
        private void StopTimer()
        {
            if (null == this.timer)
                return;

            this.timer.Stop();
            this.timer.Tick -= new System.EventHandler(this.OnTimerTick);
            this.timer.Dispose();
            this.timer = null;
        }
        #endregion StartTimer

        #region OnDispose
        /// <summary>
		/// Called when the element is about to be dispossed.
		/// </summary>
		protected override void OnDispose()
		{
            // The timer must be released on dispose. A live timer would keep firing into an
            // element that is gone.
            this.StopTimer();

			base.Dispose ();
        }
		#endregion OnDispose

		#region OnMouseHover
		/// <summary>
		/// Callback method that is called when the mouse has been "hovering" over the element for a certain minimum
		/// elapsed time. Elements that want mouse hover notification may implement this method but they must also
		/// indicate via an override of WantsMouseHoverNotification that they indeed want this notification (since
		/// it carries some overhead). Managers should detail
		/// which elements do and do not want mouse hover notification in order to optimize their message pumps.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This OnMouseHover method is typically used by UIElements that need to display tool tips.
		/// </para>
		/// <para class="body">
		/// This method is not called if the control does not have focus.
		/// </para>
		/// </remarks>
        /// <seealso cref="TabManager.MouseHoverTab"/>
        /// <seealso cref="UIElement.WantsMouseHoverNotification"/> 
		protected internal override void OnMouseHover()
		{
			ITabItem tab = this.TabItem;

			if ( null != tab && !this.tabManager.Disposed )
            {
                // Tool tips are enabled only when the whole caption was drawn. A tab with no text
                // counts as fully drawn, so the hover notification still goes out with tool tips
                // enabled.
                bool toolTipsEnabled = tab.Text != null ?
                    tab.Text.Length == this.ImageAndTextElement.TextElement.CharactersRendered :
                    true;

                this.tabManager.MouseHoverTab(this, tab, toolTipsEnabled);
            }
		}
		#endregion OnMouseHover

		#region OnCheckStateChange
		/// <summary>
		/// Callback method that is called after the check state has changed. Event notification at this point. Can call OnClick to notify managers of a click that is inherent in check state transition (e.g., in a toggle image button.)
		/// </summary>
		protected override void OnCheckStateChange()
		{
            // stop the dwell timer when the tab is selected (or unselected!)
            this.StopTimer();

            // Only an enabled tab reports the click. Enabled is false whenever either the element
            // or the tab item is disabled.
            if (this.Enabled)
                this.tabManager.TabClick(this.TabItem);

			// includes a call to OnClick()
			base.OnCheckStateChange();
		}
		#endregion OnCheckStateChange

		#region DrawBorders
			
		/// <summary>
		/// Called after the element's back color has been drawn. Override if you need to draw borders based on the <see cref="Border3DSides"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body"> 
		/// Although you need not check to see if drawing is required (<see cref="UIElement.IsDrawing"/>
		/// is false),
		/// you <b>must</b> check to see that the element is actually visible before 
		/// drawing (<see cref="UIElement.Visible"/>).
		/// </p>
		/// <p class="body"> 
		/// Note, you <b>must</b> examine the DrawParam parameter (<see cref="UIElementDrawParams.Graphics"/>) 
		/// that is a field of <see cref="UIElementDrawParams"/> struct. It is the graphics object onto which to draw.
		/// Similarly, any clipping handled by the DrawParam or enumeration manager must be checked (<see cref="UIElementDrawParams.ClipRect"/>).
		/// The reason not all drawing is handled in the element's base class is that not all subclasses fit the 
		/// appearance model (driven by UltraControlBase) or for which is it appropriate to draw things like borders.
		/// </p>
		/// </remarks>
		/// <param name="drawParams">Parameter object containing information used to set up the graphics device and insure that elements can be clipped properly.</param>
		/// <seealso cref="UIElement.BackColor"/>
		/// <seealso cref="UIElement.ResolveAppearance"/>
		/// <seealso cref="UIElement.DrawBackground"/>
		/// <seealso cref="UIElement.Selectable"/>
		/// <seealso cref="UIElement.Selected"/>
		/// <seealso cref="Border3DSides"/>
		/// <seealso cref="BorderColor"/>
		/// <seealso cref="BorderRaisedColor"/>
		/// <seealso cref="BorderSunkenColor"/>
		/// <seealso cref="Infragistics.Shared.PaintElement.GetThemeElementRect"/>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{	
            // use the tabmanager's first to draw the part
            if (tabManager.DrawTabBorders(this.TabItem, ref drawParams))
                return;

			base.DrawBorders(ref drawParams);
		}
		#endregion DrawBorders

        #region DoubleClick/MouseMove/MouseUp/Click/MouseDown
        //
        #region OnDoubleClick
        //
        /// <summary>
        /// Called when the mouse is double clicked on this element.
        /// </summary>
        /// <param name="adjustableArea">
        /// True if mouse is over an area in which a double click may initiate "auto-fit" functionality
        /// (e.g. in resize borders, a double click adjusts the size of the element to best fit its contents).
        /// </param>
        /// <seealso cref="UIElement.AdjustableRect"/>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            ITabItem tab = this.TabItem;

            if (null != tab && 
                false == this.tabManager.Disposed)
                this.tabManager.DoubleClickTab( this, tab );

			base.OnDoubleClick (adjustableArea);
        }
        #endregion OnDoubleClick	
	
        #region OnMouseMove
        //
        /// <summary>
        /// Callback that gets called when the mouse is moving over the UIElement.
        /// </summary>
        /// <remarks>
        /// <p class="body">If you pass false to mouseCursorSet it essentially dictates that no other UIElement should try to set the mouse cursor.</p>
        /// </remarks>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> object representing the mouse motion.</param>
        protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {	
            base.OnMouseMove( e );

            ITabItem tab = this.TabItem;
            if (null != tab && !this.tabManager.Disposed)
                this.tabManager.MouseMoveTab(this, tab, e);           
        }
        #endregion OnMouseMove

        #region OnMouseUp
        //
        /// <summary>
        /// Called when the left mouse button is released in a UIElement.
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> object containing information about the event.</param>
        /// <returns>True if the Mouse Up was for the element, else false.</returns>
        /// <remarks>
        /// <p class="body">
        /// This method is called when the left (only) mouse button has been released.
        /// In order to receive notification, the UIElement must be capturing the mouse cursor.
        /// </p>
        /// </remarks>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            bool handled = base.OnMouseUp(e);

            ITabItem tab = this.TabItem;
            // The base mouse up runs first, so the button state is settled before the manager is
            // asked. The manager's answer can only turn a result into handled, never take handled
            // away.
            if (null != tab && 
                !this.tabManager.Disposed && 
                this.tabManager.MouseUpTab(this, tab, e))
                return true;

            return handled;
        }
        #endregion OnMouseUp
        //
        #region OnClick
        //
        /// <summary>
        /// Notifies the manager that the button or element has been clicked. Also resets the mouse tracking timer.
        /// </summary>
        protected internal override void OnClick()
        {
            base.OnClick();

            ITabItem tab = this.TabItem;

            if (null != tab && !this.tabManager.Disposed)
                this.tabManager.ClickTab( this, tab );
        }
        #endregion OnClick
        //
        #region OnMouseDown
        //
        /// <summary>
        /// Called when the left mouse button is pressed down. The element should capture the mouse if it is interested in tracking the mouse until it is depressed (MouseUp).
        /// </summary>
        /// <remarks>
        /// <p class="body">Only the left mouse button is (currently) supported.</p>
        /// </remarks>
        /// <param name="e">Mouse Event Parameters object that this element can use to capture the mouse cursor, etc.</param>
        /// <param name="adjustableArea">
        /// True if mouse is over an area in which a double click may initiate "auto-fit" functionality
        /// (e.g., in a resize border, a double click adjusts the size of the element to best fit its contents).
        /// </param>
        /// <param name="captureMouseForElement"></param>
        /// <returns>True if the mouse down was for this element, else false.</returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            ITabItem tab = this.TabItem;

            // The manager gets the mouse down first. If it handles it, for example by starting a
            // drag, the base button never presses or captures.
            if (null != tab && 
                !this.tabManager.Disposed &&
                this.tabManager.MouseDownTab(this, tab, e) )
                return true;

            // The second hook runs only for visible tabs, and even when the manager is disposed.
            // If it returns true, the base press handling is skipped as well.
            if (null != tab && tab.Visible && this.tabManager.AfterMouseDownTab(this, tab, e))
                return true;

            bool retVal = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
            return retVal;
        }
        #endregion OnMouseDown
        //
        #endregion DoubleClick/MouseMove/MouseUp/Click/MouseDown

        #region PositionChildElements
        /// <summary>
		/// Performs positioning of child elements upon request. Not drawing.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The typical implementation for this method creates a new <b>UIElement</b> derived object of the appropriate type for
		/// each need of the element. These "child" element objects are added to the "ChildElements" collection. Overrides of this method need not be concerned
		/// with the ordering of elements in the collection or the threat of an element being created more than once. When the <see cref="UIElement.ChildElementsDirty"/> property is true for our UIElement, before
		/// it does any cpmputation of item/cell size and positioning, it will clear the <see cref="ChildElementsCollection"/> and 
		/// call <b>CreateChildElements</b>. This ensures that the elements are ordered properly in the collection. 
		/// After <b>CreateChildElements</b> is called, the order of the elements in the ChildElement collection should
		/// not changes as a result of any organization/positioning/drawing operations.
		/// </p>
		/// <p class="body">
		/// The convention should generally follow that child elements in the ChildElements collection are retained.
		/// In other words, rather than releasing the elements for reuse (freeing up memory),
		/// they should be left in the ChildElements	collection and simply be marked as not visible. 
		/// This allows for better control over the re-ordering of elements; if a new element needs to be added
		/// it is always appended tot he end of the collection.
		/// </p>
		/// <p class="body">
		/// When a new element needs to be added in behalf of an item or cell, such classes should implement
		/// a check which iterates over the existing collection of child elements. The elements themselves 
		/// should have some context property available that can be used to check which element is the appropriate one 
		/// to reuse. If none of the existing elements are appropriate, only then should a new element be added.
		/// </p>
		/// <p class="body">
		/// This process can can be made easier/faster by using <see cref="UIElement.ReserveElement"/> and
		/// <see cref="UIElement.ReleaseReservations"/> when allocating and reusing child elements.
		/// </p>
		/// </remarks>
		/// <seealso cref="UIElement.ChildElements"/>
		/// <seealso cref="UIElement.ChildElementsDirty"/>
		/// <seealso cref="UIElement.ReserveElement"/>
		/// <seealso cref="UIElement.ReleaseReservations"/>
		protected override void PositionChildElements()
		{
			TabManager tabs = this.TabManager;
            ITabItem tabItem = this.TabItem;

			if ( null != tabItem && null != tabs )
			{
                ImageAndTextUIElementEx element = this.ImageAndTextElement;

				if ( null != element )
				{
					bool bIsVertical = tabs.IsVerticalText;
					bool bIsRotated = tabs.IsRotatedText;
                    bool isSingleRowCompressed = tabs.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowCompressed;
                    TabState state = tabs.GetTabItemState(tabItem);
                    bool isSelected = 0 != (state & TabState.Selected);

                    AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.AllRender;

                    tabItem.ResolveAppearance( state, ref appearance, ref flags );
                    HAlign hTextAlign = appearance.TextHAlign;
                    VAlign vTextAlign = appearance.TextVAlign;
                    HAlign hImageAlign = appearance.ImageHAlign;
                    VAlign vImageAlign = appearance.ImageVAlign;

					// Alignments are translated for vertical or rotated text after the appearance
					// is resolved, so the same appearance settings place content the same way on
					// tabs at every location.
					TabManager.TranslateAlignment( ref hTextAlign, ref vTextAlign, bIsVertical, bIsRotated );
					TabManager.TranslateAlignment( ref hImageAlign, ref vImageAlign, bIsVertical, bIsRotated );

                    ImageList list = tabs.GetImageList(tabItem);
                    element.Image = appearance.GetImage(list);
                    element.ImageElement.ColorMaps = tabs.GetImageColorMapTable(tabItem, appearance.Image);
					
					element.ScaledImageSize = tabs.TabProvider.ImageSize;
					element.ScaleImage = tabs.TabProvider.ScaleImages;
					element.UseTextPlacement = false;
                    // For compressed layout style, only the selected tab is supposed to have the text.
                    //
                    if (isSingleRowCompressed && !isSelected)
                        element.Text = null;
                    else
                        element.Text = tabItem.Text;

					element.TextHAlign = hTextAlign;
					element.TextVAlign = vTextAlign;
					element.ImageHAlign = hImageAlign;
					element.ImageVAlign = vImageAlign;
					// The hover handler compares CharactersRendered with the caption length, so
					// character tracking must be on for that check to work.
					element.TextElement.TrackCharactersRendered = true;
					element.TextElement.FocusableMouseButtons = MouseButtons.Left;
					element.RotateText = bIsRotated;
					element.Vertical = bIsVertical;
					element.HotkeyPrefix = tabs.TabProvider.HotkeyPrefix;
                    element.MultiLine = true;
				}
			}

			base.PositionChildElements ();

            if (null != tabItem && null != tabs && tabs.ShowCloseButton(tabItem))
            {
                // The close button is placed against the base child rectangle minus tab padding,
                // not against the narrowed rectangle ChildElementRect returns; otherwise the
                // button would be laid out inside the space already reserved for it.
                Rectangle rect = base.ChildElementRect;
                tabs.RemoveTabPadding(ref rect);
                Rectangle closeRect = TabGroupUIElement.GetButtonRectangle(tabs.ButtonSize, tabs.GetCloseButtonTabOrientation(tabItem), ref rect, tabs.ButtonAlignment, rect, 2, false);

                // Move off so that it doesn't appear that the button is successfully pressed when clicked.
                //
                Size offset = DrawCache.GetButtonImageOffset(this.ButtonState, this.ButtonStyle, this.ButtonType);
                closeRect.Offset(offset.Width, offset.Height);

                this.CloseBtnElement.Rect = closeRect;
                // The close button is added after base.PositionChildElements has laid out the
                // image and text, so it is appended on top and does not take part in that layout.
                this.ChildElements.Add(this.CloseBtnElement);
            }

		}
		#endregion PositionChildElements

        #region OnCaptureAborted
        /// <summary>
        /// Called when mouse capturing by this element is aborted.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {	
            base.OnCaptureAborted ();

            if (null != this.tabManager)
                this.tabManager.ElementCaptureAborted( this );
        }
        #endregion OnCaptureAborted

        #region OnButtonStateChange
        //
        /// <summary>
        /// Notification that the button state has changed. Marks <b>ChildElementsDirty</b> if check state has changed.
        /// </summary>
        /// <see cref="OnCheckStateChange"/>
        protected override void OnButtonStateChange()
        {
            bool isSelected = null != this.TabManager && this.TabManager.SelectedTabItem == this.tabItem;

            // When the toggle's pressed state disagrees with the manager's selection, the parent's
            // children are rebuilt so every tab button is drawn in its real selected state again.
            if (null != this.Parent && isSelected != this.IsStateButtonDown )
                this.Parent.DirtyChildElements(true);
                
            base.OnButtonStateChange();
        }
        #endregion OnButtonStateChange

		#endregion Protected Methods

		#endregion Methods
	}
    #endregion TabItemButtonUIElement [Class]

	#region TabItemsCollection [Class]
    /// <summary>
    /// A collection of <see cref="ITabItem"/> implemented objects.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ListBindable(false)]
    public class TabItemsCollection : DisposableObjectCollectionBase, IList
    {
        #region Private Members

        private TabInfo     tabInfo;
        private int         initialCapacity = 5;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of a <see cref="TabItemsCollection"/>.
        /// </summary>
        /// <param name="tabInfo"></param>
        public TabItemsCollection( TabInfo tabInfo )
        {
            // A collection must belong to a TabInfo; null is rejected here.
            if ( null == tabInfo )
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_158"));

            this.tabInfo = tabInfo;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="TabItemsCollection"/>.
        /// </summary>
        /// <param name="tabInfo"></param>
        /// <param name="initialCapacity"></param>
        public TabItemsCollection( TabInfo tabInfo, int initialCapacity ) : this( tabInfo )
        {
            this.initialCapacity = initialCapacity;
        }
        #endregion Constructor

        #region IList Members
        //
        int IList.Add(object value)
        {
            // Values that are not ITabItem become null through the 'as' cast, and Add then throws
            // ArgumentNullException for them.
            return this.Add(value as ITabItem);
        }

        void IList.Insert(int index, object value)
        {
            // Note the argument order: IList puts the index first, while this class's Insert takes
            // the tab first.
            this.Insert(value as ITabItem, index);
        }

        void IList.Remove(object value)
        {
            // A value that is not an ITabItem becomes null, and List.Remove then has nothing to
            // match.
            this.Remove(value as ITabItem);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                // Writing through the IList indexer goes straight to the list, with no null or
                // duplicate check and no change notification.
                List[index] = value;
            }
        }
        #endregion IList Members

        #region Properties

        #region TabInfo
        //
        /// <summary>
        /// Returns the associated <see cref="TabInfo"/>.
        /// </summary>
        [Browsable( false )]
        public TabInfo TabInfo
        {
            get { return this.tabInfo; }
        }
        #endregion TabInfo

        #region IsReadOnly
        //
        /// <summary>
        /// Returns true if this collection cannot be modified.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Returns false.
        /// </p>
        /// </remarks>
        public override bool IsReadOnly
		{
			get { return false; }
		}
        #endregion IsReadOnly

        #region InitialCapacity
        //
	    /// <summary>
	    /// Returns the number of items the collection can initially hold.</summary>
	    /// <remarks>
	    /// <p class="body">This property specifies the number of items the collection can initially hold. This
	    /// will typically be set as a result of serialization (based on the last known 
	    /// capacity of the array).</p>
	    /// </remarks>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }
        #endregion InitialCapacity

        #region (indexer)
        //
        /// <summary>
        /// Indexer. Returns the item at the corresponding zero-based index. This is the default property.
        /// </summary>
        public ITabItem this[int index] 
        {
            get { return this.GetItem( index ) as ITabItem; }
        }
        #endregion (indexer)

        #region VisibleItemsCount
        /// <summary>
        /// Returns the number of visible items.
        /// </summary>
        [Browsable(false)]
        public int VisibleItemsCount
        {
            get
            {
                int visibleTabCount = 0;

                // Counts every visible item whether or not it is enabled. It walks the list each
                // time, so the cost grows with the number of items.
                foreach (ITabItem item in this)
                    if (item.Visible)
                        visibleTabCount++;

                return visibleTabCount;
            }
        }
        #endregion VisibleItemsCount

        #endregion Properties
		//
		#region Methods

		#region Public Methods

		#region Clear
        //
        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
			this.List.Clear();
            // Clear and the other changing members raise the same TabItem change. TabInfo sees it
            // with no trigger and rebuilds the tab elements.
            this.NotifyPropChange( TabPropertyIds.TabItem );
        }
		#endregion Clear

		#region IndexOf
        //
		/// <summary>
		/// Returns the index of the specified item. If the item is not in the list -1 is returned.
		/// </summary>
        /// <param name="item">Item for which to return the index.</param>
        /// <returns>Index of the corresponding item.</returns>
        public int IndexOf(ITabItem item)
        {
            return base.IndexOf(item );
        }
		#endregion IndexOf

		#region Contains
		/// <summary>
		/// Returns true if the specified item is already in the list.
		/// </summary>
        /// <param name="item">Item for which to perform a test.</param>
        /// <returns>True if collection contains specified item.</returns>
        public bool Contains(ITabItem item)
        {
            return base.Contains(item );
        }
		#endregion Contains

		#region CopyTo

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular index. 
        /// </summary>
        /// <param name="itemArray">A <see cref="ITabItem"/> array that is the destination of the items copied from the collection.</param>
        /// <param name="arrayIndex">The zero-based index of <b>array</b> at which copying begins.</param>
        public void CopyTo(ITabItem[] itemArray, int arrayIndex)
        {
            base.CopyTo( itemArray, arrayIndex );
        }
		#endregion CopyTo

        #region Add
        /// <summary>
        /// Appends a new item to the end of the collection.
        /// </summary>
        /// <param name="tab">Tab item to be appended.</param>
        /// <returns>Index of new item.</returns>
        /// <seealso cref="AddRange"/>
		public int Add(ITabItem tab)
		{
			int index = this.InternalInsertTab( tab, this.Count );
            this.NotifyPropChange( TabPropertyIds.TabItem );

            return index;
        }
        #endregion Add

        #region AddRange
        //
        /// <summary>
        /// Appends a new item to the end of the collection.
        /// </summary>
        /// <param name="tabs">Tab items to be appended.</param>
        /// <seealso cref="Add(ITabItem)"/>
		public void AddRange(ITabItem[] tabs)
		{
            foreach (ITabItem tabItem in tabs)
            {
                // The notification is raised once for the whole batch rather than once per item.
                // Nulls still throw partway through, leaving the earlier items added with no
                // notification.
                this.InternalInsertTab(tabItem, this.Count);
            }

            this.NotifyPropChange(TabPropertyIds.TabItem);
        }
        #endregion AddRange

		#region Remove
		/// <summary>
		/// Removes a item from the collection, if there is a match.
		/// </summary>
		public void Remove(ITabItem tab)
		{
			this.List.Remove( tab );
            this.NotifyPropChange( TabPropertyIds.TabItem );
        }
        #endregion Remove

        #region RemoveAt
        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            // Removes by value, so an out-of-range index throws from the indexer before anything
            // is removed.
            this.Remove( this[index] );
        }
        #endregion RemoveAt

		#region Insert
		/// <summary>
		/// Inserts a tab at the specified index.
		/// </summary>
		public void Insert(ITabItem tab, int index)
		{
			this.InternalInsertTab( tab, index );
            this.NotifyPropChange( TabPropertyIds.TabItem );
        }
		#endregion Insert

		#region InternalInsertTab
		//
		/// <summary>
		/// Inserts a tab at the specified index. Only called internally.
		/// </summary>
		private int InternalInsertTab(ITabItem tab, int index)
		{
			if ( null == tab )
				throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_159"));

			// Adding an item that is already present leaves the list unchanged and returns its
			// current index, so each item appears only once.
			if ( this.Contains( tab ) )
				return this.IndexOf( tab );

			// Out-of-range indexes are clamped rather than rejected. For example, inserting at 9
			// into 3 items appends at 3, and -2 inserts at 0.
			if ( index > this.Count )
				index = this.Count;
			else 
				if ( index < 0 )
					index = 0;

			this.List.Insert( index, tab );

			return index;
		}
        #endregion InternalInsertTab

        #endregion Public Methods

        #region Private Methods 

        #region OnSubObjectPropChanged
		/// <summary>
		/// Called when a contained property changes.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Property changes from items are sent on as TabItem changes carrying the original
			// change, so TabInfo can tell them apart from changes to the collection itself.
			if ( propChange.Source is ITabItem )
				base.NotifyPropChange( TabPropertyIds.TabItem, propChange );

			base.OnSubObjectPropChanged (propChange);
		}
		#endregion OnSubObjectPropChanged

		#endregion Private Methods

		#region Internal methods

		#region Sort

		internal void Sort(System.Collections.IComparer sortComparer)
		{
			// Reorders in place without any change notification.
			this.List.Sort(sortComparer);
		}			

		#endregion Sort
		#endregion Internal methods

		#endregion Methods

		#region IList Members

		bool System.Collections.IList.Contains(object value)
		{
			return base.Contains(value);
		}

		#endregion
	}
	#endregion TabItemsCollection [Class]
}
