using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;
using DataTable = System.Data.DataTable;
using DataView = System.Data.DataView;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Summary description for UltraTabStripControl.
    /// </summary>
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.UltraLicense("UltraTabStripControl")]
    [ToolboxBitmap(typeof(UltraTabStripControl), "ToolboxBitmaps.CLR2.UltraTabStripControl.png")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraTabStripControl")]
    public class UltraTabStripControl : UltraTabControlBase, Infragistics.Shared.IUltraLicensedComponent
    {
        #region Private Variables
        ///<summary>
        /// The Ultra control license.
        ///<para><seealso cref="Infragistics.Shared.UltraLicense"/></para>
        ///</summary>
        private Infragistics.Shared.UltraLicense license;

        private object                          dataSource;
        private string                          dataMember = string.Empty;
        private string                          tabKeyMember = string.Empty;
        private string                          tabTextMember = string.Empty;
        private string                          toolTipTextMember = string.Empty;
        private string                          sortMember = string.Empty;
        private int                             listObjectVersion = 1;
        private int                             listObjectVersionSynched = 1;
        private bool                            inSetDataBinding;
        private bool                            inPositionChanged;
        private int                             sortVersion;
        private bool                            inSyncListObjects;
        private BindingManagerBase              bindingManager;
        private PropertyDescriptor              tabKeyMemberDescriptor;
        private PropertyDescriptor              tabTextMemberDescriptor;
        private PropertyDescriptor              toolTipTextMemberDescriptor;
        private PropertyDescriptor              sortMemberDescriptor;
        private SortDirection                   sortDirection;
        private UltraTab                        lastAddedTab;
        #endregion //Private Variables

        #region Constructor
        /// <summary>
        /// Constructor for UltraTabStripControl
        /// </summary>
        public UltraTabStripControl()
        {
            // Obtain a validated license, which may be limited
            try
            {
                // A null result leaves the license field null; the FileNotFoundException path does
                // the same, and Dispose copes with a null license.
                this.license = System.ComponentModel.LicenseManager.Validate( typeof(UltraTabStripControl), this ) as Infragistics.Shared.UltraLicense;
            }
            catch( System.IO.FileNotFoundException )
            {
                // If we cannot validate the license it may mean that this component instance is
                // a privately distributed component, in which case the referenced component should
                // be referenced in the parent license.
            }
        }
        #endregion Constructor

        #region IUltraLicensedComponent Members

		/// <summary>
		/// Gets access to the about box.
		/// </summary>
		/// <remarks>
		/// <p class="body">Clicking on the ellipsis button in the property grid opens up the About Dialog.</p>
		/// </remarks>
		[DesignOnly(true)]
        [LocalizedDescription("LD_UltraTabStripControl_P_About")]
        [LocalizedCategory("LC_Design")]
		[EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			// Always null; the property exists only so the property grid shows an ellipsis that
			// opens the About dialog through its editor.
			get { return null; }
		}

		// Explicitly implements the IUltraLicensedComponent.License property.
        //
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

        #endregion

        #region TabDataInitialized
        /// <summary>
        /// Invokes the event handlers for <see cref="TabDataInitialized"/>.
        /// </summary>
        /// <param name="e">An object that contains the event data. </param>
        protected virtual void OnTabDataInitialized(TabDataInitializedEventArgs e)
        {
            // A null argument is rejected here, so handlers never receive null event data.
            if (e == null)
                throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));

            // Handlers are kept in the shared Events list under a private static key, so no
            // per-event field is needed.
            TabDataInitializedEventHandler eh = (TabDataInitializedEventHandler)this.Events[EVENT_TABDATAINITIALIZED];
            if (eh != null)
            {
                eh(this, e);
            }
        }

        internal void RaiseTabDataInitialized( TabDataInitializedEventArgs e )
        {
            this.OnTabDataInitialized(e);
        }

        /// <summary>
        /// Occurs when Data binding has been initialized for a tab.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_E_TabDataInitialized")]
        public event TabDataInitializedEventHandler TabDataInitialized
        {
            add { this.Events.AddHandler(EVENT_TABDATAINITIALIZED, value); }
            remove { this.Events.RemoveHandler(EVENT_TABDATAINITIALIZED, value); }
        }
        #endregion //TabDataInitialized

        #region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the list and currency manager events before the base disposes, so a
                // disposed control no longer gets list change notifications.
                this.UnWireDataSource();

                // Release the license
                //
                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region CreateComponentRole

        /// <summary>
        /// Creates the component role.
        /// </summary>
        /// <returns>Returns the ComponentRole to use.</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinTabRole(this, StyleUtils.ComponentType.TabStripControl);
        }
        #endregion //CreateComponentRole

        #region AddNewTab

        internal override UltraTab AddNewTab()
        {
            // List is null unless the binding manager is a CurrencyManager; AllowAdd then returns
            // false and the user sees the message.
            IList list = this.List;

            if (!this.AllowAdd(list))
            {
                Form form = this.FindForm();
                // FindForm returns null when the control is not on a form, and then form.Text
                // throws.
                MessageBox.Show(form, Shared.SR.GetString("LE_UnableToAddTab"), form.Text );
                return null;
            }

            UltraTab newTab = null;
            if (list is IBindingList)
            {
                // The returned object is not used; the new tab is taken to be the last tab, which
                // assumes AddNew appends at the end of the list.
                object newObj = ((IBindingList)list).AddNew();
                newTab = this.GetTabFromListIndex(this.Tabs.Count - 1);
            }
            else
            {
                // Only a list with exactly one item property of a known type can get a new item
                // here; other plain lists fall through with newTab still null.
                BindingManagerBase manager = this.bindingManager;
                PropertyDescriptorCollection properties = manager.GetItemProperties();
                if (properties.Count == 1)
                {
                    if (DataBindingUtils.IsKnownType (properties[0].PropertyType))
                    {
                        // The new object's type comes from list[0], so this relies on the list
                        // holding at least one item.
                        object newObj = DataBindingUtils.CreateObjectOfKnownType(list[0].GetType());

                        list.Add(newObj);
                        // A plain IList raises no ListChanged, so the tab manager is dirtied by
                        // hand for the new item to show up as a tab.
                        this.TabManager.Dirty(true, true, true);

                        newTab = this.GetTabFromListIndex(this.Tabs.Count - 1);
                    }
                    else
                    {
                        Form form = this.FindForm();
                        MessageBox.Show(form, Shared.SR.GetString("LE_UnableToAddTab"), form.Text );
                        return null;
                    }
                }
            }

            return newTab;
        }
        #endregion AddNewTab

        #region DataSource

        /// <summary>
        /// Returns or sets the object from which the list of items was retrieved. 
        /// </summary>
        /// <remarks>
        /// <p class="body">A list of tabs will display if the <b>DataSource</b> property is set to a valid object. Valid data 
        /// sources include <see cref="DataSet"/>s, <see cref="DataTable"/>s, <see cref="DataView"/>s, <see cref="DataViewManager"/>s, or 
        /// any object that implements the <see cref="IList"/>, <see cref="IListSource"/>, or <see cref="IBindingList"/> interface.
        /// </p>
        /// <p class="body">The <b>DataSource</b> property is typically bound to a data source object, such as a <b>DataView</b>, <b>DataSet</b>, <b>DataTable</b>, <b>Array</b>, or any object that implements the <b>IListSource</b> or <b>IList</b> interface. The data source must contain at least one table or column that can provide a list of items.</p>
		/// <para class="note"><b>Note:</b> If you are using a Typed Dataset as the datasource, then you can use the <b>Tables.Count</b> property to make sure the datasource has at least one table.<br></br></para>
        /// <p class="body">Defining a data source by using the <b>DataSource</b> property does not create or fill the data source โ€” it simply sets the object that provides the data for the tab. To create the data source and fill it with data, you must use the appropriate methods. The data you acquire from the <b>DataSource</b> property can be displayed in code by using the <see cref="Text"/> property.</p>
        /// <p class="body">When both <b>DataSource</b> and <see cref="DataMember"/> are set at design time, the <b>DataSource</b> must be set first. Setting <b>DataMember</b> when no data source is present generates an exception.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTabStripControl_P_DataSource")]
        [LocalizedCategory("LC_Data")]
        [RefreshProperties( RefreshProperties.All )]
        [DefaultValue(null)]
        [TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public object DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                // Setting the same source again is a no-op. Setting null when the source is
                // already null does not return early and still rebinds.
                if ( this.dataSource != null && this.dataSource.Equals( value ) )
                    return;

                // The Disposed handler is moved from the old component to the new one, so only the
                // current source can clear the binding when it is disposed.
                if ( null != this.dataSource && this.dataSource is IComponent )
                    ((IComponent)this.dataSource).Disposed -= new EventHandler(this.OnDataSourceDisposed);

                this.dataSource = value;

                if ( null != this.dataSource && this.dataSource is IComponent )
                    ((IComponent)this.dataSource).Disposed += new EventHandler(this.OnDataSourceDisposed);

				// We now automatically null the data member if appropriate based on the new
				// data source.
				//
				if ( Utilities.IsDataMemberChangeRequired( this, this.dataSource, this.dataMember) )
				{
					dataMember = string.Empty;
				}

                this.SetDataBinding( this.dataSource, this.dataMember );

                this.NotifyPropChange( UltraTabControlPropertyId.DataSource );
            }
        }
        #endregion DataSource

        #region DataMember

        /// <summary>
        /// Returns or sets a list of items within a data source to associate with a bound tabs control. 
        /// </summary>
        /// <remarks>
        /// <p class="body">If the <b>DataSource</b> property is a <b>DataSet</b>, then the <b>DataMember</b> must be set to the name of the appropriate <b>DataTable</b> within the <b>DataSet</b>.</p>
        /// <p class="body">If the data source is a <b>DataView</b>, then the <b>DataMember</b> must be set to the name of a related <b>DataView</b> (one that belongs to DataSet bound to the <b>DataView</b> specified by <b>DataSource</b>).</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTabStripControl_P_DataMember")]
        [LocalizedCategory("LC_Data")]
        [RefreshProperties( RefreshProperties.All )]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DataMember
        {
            get { return this.dataMember; }

            set 
            {
                // A null value is stored as an empty string, so with the same source, null and ""
                // count as equal after the first set.
                if ( this.dataMember != null && this.dataMember.Equals( value ) )
                    return;

                this.dataMember = (value == null) ? string.Empty : value;
                this.SetDataBinding( this.dataSource, this.dataMember );

                this.NotifyPropChange( UltraTabControlPropertyId.DataMember );
            }
        }
        #endregion DataMember

        #region List properties

        #region SortDirection
        /// <summary>
        /// Sort direction e.g. Ascending, Descending.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_SortDirection")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(SortDirection.Ascending)]
        public SortDirection SortDirection
        {
            get
            {
                return this.sortDirection;
            }

            set
            {
                if ( this.sortDirection != value )
                {
                    // The range is checked only when the value differs, so an undefined value
                    // equal to the current one is let through silently.
                    if ( !Enum.IsDefined( typeof( SortDirection), value ) )
                        throw new InvalidEnumArgumentException( "value", (int)value, typeof( SortDirection ) );
                
                    this.sortDirection = value;
                    // Bumping sortVersion is how the tabs learn to re-sort; nothing is re-sorted
                    // directly here.
                    this.sortVersion++;
                    this.NotifyPropChange( UltraTabControlPropertyId.SortDirection );
                }
            }
        }
        #endregion //SortDirection
        #region SortMember
        /// <summary>
        /// The name of the list property to sort by.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_SortMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string SortMember
        {
            get
            {
                return this.sortMember;
            }

            set
            {
                // Only the last dot-separated segment is kept, for example "Orders.Customer.Name"
                // becomes "Name", so members are matched on the leaf property name.
                string sortMember = this.StripMember( value );

                if ( this.sortMember != sortMember )
                {
                    this.sortMember = sortMember;
                    this.sortVersion++;
                    // Rebuilds every member descriptor, because the text descriptor can fall back
                    // to the key descriptor or the first property.
                    this.InitializePropertyDescriptors();
                    this.NotifyPropChange( UltraTabControlPropertyId.SortMember );
                }
            }
        }
        #endregion //SortMember
        #region TabKeyMember
        /// <summary>
        /// The Tab Key to use .
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_TabKeyMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string TabKeyMember
        {
            get
            {
                return this.tabKeyMember;
            }

            set
            {
                string keyMember = this.StripMember( value );

                if ( this.tabKeyMember != keyMember )
                {
                    this.tabKeyMember = keyMember;
                    // Rebuilding here matters because tab text falls back to the key member when
                    // no text member matches.
                    this.InitializePropertyDescriptors();
                    this.NotifyPropChange( UltraTabControlPropertyId.TabKeyMember );
                }
            }
        }
        #endregion //TabKeyMemeber
        #region TabTextMember
        /// <summary>
        /// the property to dispaly for the Tab's Text.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_TabTextMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string TabTextMember
        {        
            get
            {
                return this.tabTextMember;
            }

            set
            {
                string text = this.StripMember( value );

                if ( this.tabTextMember != text )
                {
                    this.tabTextMember = text;
                    this.InitializePropertyDescriptors();
                    this.NotifyPropChange( UltraTabControlPropertyId.TabTextMember );
                }
            }
        }
        #endregion //TextMember
        #region ToolTipTextMember
        /// <summary>
        /// The property to use as the Tab's ToolTipText.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_ToolTipTextMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string ToolTipTextMember
        {
            get
            {
                return this.toolTipTextMember;
            }

            set
            {
                string toolTipText = this.StripMember( value );
            
                if ( this.toolTipTextMember != toolTipText )
                {
                    this.toolTipTextMember = toolTipText;
                    this.InitializePropertyDescriptors();
                    this.NotifyPropChange( UltraTabControlPropertyId.ToolTipTextMember );
                }
            }
        }
        #endregion //ToolTipTextMember

        #endregion List properties

        #region Internal Properties

        #region BindingList
        internal IBindingList BindingList
        {
            get
            {
                // Null for a PropertyManager or no binding, and also when the CurrencyManager's
                // list is not an IBindingList.
                if ( this.bindingManager is CurrencyManager )
                    return ((CurrencyManager)this.bindingManager).List as IBindingList;

                return null;
            }
        }
        #endregion //BindingList

        #region InPositionChanged
        internal bool InPositionChanged
        {
            get
            {
                return this.inPositionChanged;
            }
        }
        #endregion //InPositionChanged
        
        #region List
        internal IList List
        {
            get
            {
                if ( this.bindingManager is CurrencyManager )
                    return ((CurrencyManager)this.bindingManager).List;

                return null;
            }
        }
        #endregion List

        #region ListObjectVersion
        internal int ListObjectVersion
        {
            get
            {
                return this.listObjectVersion;
            }
        }
        #endregion //ListObjectVersion

        #region ListObjectVersionSynched
        internal int ListObjectVersionSynched
        {
            get
            {
                return this.listObjectVersionSynched;
            }
        }
        #endregion //ListObjectVersionSynched

        #region SortMemberDescriptor
        internal PropertyDescriptor SortMemberDescriptor
        {
            get
            {
                return this.sortMemberDescriptor;
            }
        }
        #endregion //SortMemberDescriptor

        #region TabKeyMemberDescriptor
        internal PropertyDescriptor TabKeyMemberDescriptor
        {
            get
            {
                return this.tabKeyMemberDescriptor;
            }
        }
        #endregion //TabKeyMemberDescriptor

        #region TabTextMemberDescriptor
        internal PropertyDescriptor TabTextMemberDescriptor
        {
            get
            {
                return this.tabTextMemberDescriptor;
            }
        }
        #endregion //TabTextMemberDescriptor

        #region ToolTipTextMemberDescriptor
        internal PropertyDescriptor ToolTipTextMemberDescriptor
        {
            get
            {
                return this.toolTipTextMemberDescriptor;
            }
        }
        #endregion //ToolTipTextMemberDescriptor

        #region SortVersion
        internal int SortVersion
        {
            get
            {
                return this.sortVersion;
            }
        }
        #endregion //SortVersion

        #endregion Internal Properties

        #region Methods

        #region GetListIndexFromTab

        /// <summary>
        /// Returns the index of the list item associated with the specified tab.
        /// </summary>
        /// <param name="tab">The tab for which to retrieve the corresponding list index.</param>
        /// <returns></returns>
        public int GetListIndexFromTab( UltraTab tab )
        {
            if ( tab == null )
                throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_14") );

            // ListIndex is read directly with no sync first, so it can be stale until
            // SyncListObjects has run.
            return tab.ListIndex;
        }
        #endregion GetListIndexFromTab

        #region GetListObjectFromTab
        /// <summary>
        /// Returns the list item associated with the specified tab.
        /// </summary>
        /// <param name="tab">The tab for which to retrieve the corresponding list item.</param>
        /// <returns></returns>
        public object GetListObjectFromTab( UltraTab tab )
        {
            if ( tab == null )
                throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_14") );

            return tab.ListObject;
        }
        #endregion GetListObjectFromTab

        #region GetTabFromListIndex
        /// <summary>
        /// Returns the tab associated with the specified list item.
        /// </summary>
        /// <param name="listIndex">The zero-based position of the item for which to retrieve the corresponding tab.</param>
        /// <returns></returns>
        public UltraTab GetTabFromListIndex( int listIndex )
        {
            // The bounds are checked against the bound list, not the tab collection, before
            // syncing; with no bound list every index throws.
            if ( listIndex < 0 || null == this.List || listIndex >= this.List.Count )
                throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_V2_Exception_15") );

			// Make sure the list objects are synched before figuring the tab for the given list index.
			// 
			this.SyncListObjects( );

            UltraTabsCollection tabs = this.Tabs;
            
            // try the simple case first. There should be a tab in this position
            UltraTab tab = tabs[listIndex];

            if ( null != tab )
            {
                if ( tab.ListIndex == listIndex )
                    return tab;
            }

            // if we didn't find a match, then loop over the tabs in order to find it
            foreach( UltraTab t in tabs )
            {
                if ( null != t && t.ListIndex == listIndex )
                    return t;
            }
        
            return null;
        }
        #endregion GetTabFromListIndex

        #region GetTabFromListObject
        /// <summary>
        /// Returns the tab associated with the specified list item.
        /// </summary>
        /// <param name="listObject">The object for which to retrieve the corresponding tab.</param>
        /// <returns></returns>
        public UltraTab GetTabFromListObject( object listObject )
        {
			// Make sure the list objects are synched before figuring the tab for the given list object.
			// 
			this.SyncListObjects( );

            UltraTabsCollection tabs = this.Tabs;

            // Need to make sure we compare by the underlying objects since proxies
            // don't always implement an object equality test.
            //
            object source = tabs.GetObjectForTabComparison( listObject );

            foreach( UltraTab tab in tabs )
            {
                if ( tab.ListObject == listObject )
                    return tab;

                // Need to make sure we compare by the underlying objects since proxies
                // don't always implement an object equality test.
                //
                if ( source == tabs.GetObjectForTabComparison( tab.ListObject ) )
                    return tab;
            }

            return null;
        }
        #endregion GetTabFromListObject

        #region SetDataBinding

        /// <summary>
        /// Sets and synchronizes the value provided by the object's data source
        /// </summary>
        /// <param name="dataSource">The new data source (defaults to the existing value if null)</param>
        /// <param name="dataMember">The new data member (defaults to the existing value if null)</param>
        public void SetDataBinding( object dataSource, string dataMember )
        {
            // Both fields are stored even while the control is initializing or already inside this
            // method, so the latest values win once binding runs.
            this.dataSource  = dataSource;
            this.dataMember = dataMember;

            if ( this.Initializing )
                return;

            // Guards re-entry: OnListManagerSet can cause further SetDataBinding calls through
            // property changes.
            if ( this.inSetDataBinding )
                return;

            this.inSetDataBinding = true;

            try
            {
                // Events from the previous manager are dropped before a new one is fetched, so
                // handlers are never attached to two managers.
                this.UnWireDataSource();

                if( this.DataSource != null && this.BindingContext != null )
                    this.bindingManager = this.BindingContext[ this.DataSource, this.DataMember ];
                else
                    this.bindingManager = null;

                this.OnListManagerSet();

                // Grows the internal tab storage up front to one slot per list item.
                if( bindingManager != null && this.List != null && this.List.Count > 0 )
                    this.Tabs.EnsureInternalListCapacity( this.List.Count );
            }
            finally
            {
                this.inSetDataBinding = false;
            }
        }
        #endregion //SetDataBinding

        #region InternalSetLastAddedTab
        internal void InternalSetLastAddedTab( UltraTab tab )
        {
            if ( this.lastAddedTab != tab )
            {
                // Only one tab carries the add-row flag at a time; the one it moves from loses it.
                if ( this.lastAddedTab != null )
                    this.lastAddedTab.InternalSetIsAddRow( false );

                this.lastAddedTab = tab;
            }
        }
        #endregion //InternalSetLastAddedTab

        #region SyncPositionWithSelectedTab
        // The bindingManager.Position keeps its last used value if the tab.ListIndex
        // is < 0 in cases where the bound list might change such as filtering or sorting.
        //
        internal void SyncPositionWithSelectedTab( )
        {
            // Skips pushing the position back while the selection is itself being set from a
            // position change, which would otherwise loop.
            if( this.inPositionChanged )
                return;

            if ( null == this.bindingManager )
                return;

			// Disable tab/position synchronization in design-time.
			if ( this.DesignMode )
				return;                

            this.SyncListObjects();

            // If this method is called outside the binding listchanged eventargs are invalid
            UltraTab tab = this.SelectedTab;

            // bindingManager is checked again because SyncListObjects can reach code that rebinds
            // or clears it.
            if ( null == tab || null == this.bindingManager )
                return;
            
            // Don't change the position for tabs whose ListIndex is < 0.
            //
            if ( tab.ListIndex >= 0 )
                this.bindingManager.Position = tab.ListIndex;
        }
        #endregion SyncPositionWithSelectedTab

        #region SyncSelectedTabWithPosition
        internal void SyncSelectedTabWithPosition( )
        {
            if ( null == this.bindingManager )
                return;

			// Disable tab/position synchronization in design-time.
			if ( this.DesignMode )
				return;

            this.SyncListObjects();

            // Set before SelectedTabItem changes, so the selection change handler does not write
            // the position back through SyncPositionWithSelectedTab.
            this.inPositionChanged = true;

            try
            {
				UltraTab selItem = null;

                int position = this.bindingManager.Position;

                // A position of -1 (empty list) or one beyond the tab count clears the selection,
                // since selItem stays null.
                if ( position >= 0 && position < this.Tabs.Count )
                {
					selItem = this.Tabs[position];

                    // We need to sync the tab's list object with what the list holds at the
                    // given position.
                    //
                    selItem.InternalSetListObject( this.List[position] );
                }

                this.TabManager.SelectedTabItem = selItem;
            }
            finally
            {
                this.inPositionChanged = false;
            }
        }
        #endregion SyncSelectedTabWithPosition

        #region SyncListObjects
        internal void SyncListObjects()
        {
            // SyncTabOrder and the dirty and position calls below can lead back here, so the flag
            // stops a nested sync.
            if ( this.inSyncListObjects )
                return;

            if ( null == this.bindingManager )
                return;

			// Disable tab/position synchronization in design-time.
			if ( this.DesignMode )
				return;

            // Nothing changed that we need to synch with.
            //
            if ( this.listObjectVersionSynched == this.listObjectVersion )
                return;

            IList list = this.List;
            if ( null == list || list.Count < 1 )
            {
                // An empty list removes the bound data from every tab. The synched version is not
                // updated, so the next call checks again.
                this.Tabs.ClearData();
                return;
            }

            UltraTabsCollection tabs = this.Tabs;
            int listCount = list.Count;

			// If there are no bound tabs then we don't have anything to sync.
			//
            if ( tabs.CountInternal == 0 )
                return;

            // Ensure that we have as many tabs as the list.
            //
            tabs.EnsureInternalListCapacity( listCount );

            this.inSyncListObjects = true;
            // Recorded before the work, so a nested call made during the reorder sees the list as
            // already synced.
            this.listObjectVersionSynched = this.listObjectVersion;

            try
            {
                // Try a fast lookup of the tabs. See if the tab is in the 
                // same position in the collection as the list item.
                //

                // Assume there is something to sync if the counts differ.
                //
                bool tabRearrangement = tabs.CountInternal != listCount;

				// If there are equal number of tabs as the list items, then loop over the tabs and see 
				// if their respective list objects have changed or not. If they haven't changed then
				// assume that nothing to syncup. We need this faster check because Refresh causes
				// sorting to be thrown away and re-sort.
				//
				if ( tabs.CountInternal == listCount )
				{
					UltraTab saveTab;
					for (int i=0; i < listCount; i++)
					{
						if (  null != (saveTab = tabs[i]) )
						{
							// Still need to compare proxies because they don't implement equality method.
							// For example, DataRowViews in a list will be considered different even if 
							// they represent the same DataRow.
							//
							if ( tabs.GetObjectForTabComparison( saveTab.ListObject ) == tabs.GetObjectForTabComparison( list[i] ) )
							{
								// Even when the underlying row matches, the tab takes the list's
								// current object, because proxies such as DataRowView may be new
								// instances.
								saveTab.InternalSetListObject( list[i] );
							}
							else
							{
								tabRearrangement = true;
								break;
							}
						}
					}
				}

                if ( tabRearrangement )
                {
                    // Even after the above fast lookup, there is still a possibility
                    // that nothing has changed. For example, if sorting is on and the
                    // tab data has changed such that its order in the tab collection
                    // doesn't need to change, we don't want to re-arrange the tabs in
                    // a completely random fashion and throw away the current sort order.
                    //

                    // Lookup the tabs by caching the generic list items in a hashtable.
                    tabs.SyncTabOrder( list );
				
                    // Layout and metrics are dirtied so tab positions are recomputed after the
                    // reorder.
                    this.TabManager.Dirty( true, true, false );
					// Only the tab manager is dirtied here; the line element dynamically
					// creates the still image elements if they weren't already done.
					//
					this.UIElement.DirtyChildElements( true );

					// Increment the sort version if we are sorting the tabs because the reordering
					// we did above could be due to sorting been turned on or off. Also the above 
					// syncing can detect the need for re-sorting the tabs based on the tab.ListObject.
					// 
                    if ( null != this.sortMemberDescriptor )
					{
						// With sorting on, a new sort pass is requested. Without it,
						// RestoreTabOrder puts the tabs back in list order.
						this.sortVersion++;
					}
					else
						this.RestoreTabOrder( );

                    this.PositionTabPages(false, true);
                }
            }
            finally
            {
                this.inSyncListObjects = false;
            }
        }
        #endregion SyncListObjects

        #region VerifyBindingManagerInitialized
        internal void VerifyBindingManagerInitialized()
        {
            // Lazy binding: a source set while there was no BindingContext gets its manager on
            // first use.
            if(this.bindingManager != null)
                return;

            if(this.DataSource != null)
                this.SetDataBinding(this.DataSource, this.DataMember);
        }
        #endregion VerifyBindingManagerInitialized

        #region AllowAdd
        internal bool AllowAdd(IList dataList)
        {
            IBindingList blist = dataList as IBindingList;
            // A binding list decides through AllowNew. Any other list must be non-null and not
            // fixed-size, so arrays are refused.
            if (blist != null)
                return blist.AllowNew;

            // Can only add to non-fixed sized list
            //
            return dataList != null && !dataList.IsFixedSize;
        }
        #endregion // AllowAdd


        #region Private Methods

        #region InitializePropertyDescriptors
        private void InitializePropertyDescriptors()
        {
            this.sortMemberDescriptor = null;
            this.tabKeyMemberDescriptor = null;
            this.tabTextMemberDescriptor = null;
            this.toolTipTextMemberDescriptor = null;

            // All descriptors stay null until the control is initialized and bound; callers must
            // handle null descriptors.
            if ( null == this.dataSource || null == this.bindingManager || !this.Initialized )
                return;

            PropertyDescriptorCollection properties = DataBindingUtils.GetItemProperties( this.bindingManager, new DataBindingUtils.ValuePropertyDescriptorCreator(this.GetItemPropertiesCreator) );
            
            PropertyDescriptor firstProperty = null;
            foreach ( PropertyDescriptor property in properties )
            {
                // If the property is a complex name, then the numbering of the property descriptors
				// is not the same so we can't use the first property descriptor. Arrays are also
				// accepted.
                //
                if (!typeof(IList).IsAssignableFrom(property.PropertyType)
                    || typeof(Array).IsAssignableFrom(property.PropertyType))
                {
                    if (firstProperty == null)
                        firstProperty = property;

                    // Names are matched case-sensitively under the current culture. The first
                    // matching property wins if there are duplicates.
                    if (this.sortMember != null && this.sortMemberDescriptor == null
                        && string.Compare(this.sortMember, property.Name, false, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        this.sortMemberDescriptor = property;

                    if (this.tabKeyMember != null && this.tabKeyMemberDescriptor == null
                        && string.Compare(this.tabKeyMember, property.Name, false, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        this.tabKeyMemberDescriptor = property;

                    if (this.tabTextMember != null && this.tabTextMemberDescriptor == null
                        && string.Compare(this.tabTextMember, property.Name, false, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        this.tabTextMemberDescriptor = property;

                    if (this.toolTipTextMember != null && this.toolTipTextMemberDescriptor == null
                        && string.Compare(this.toolTipTextMember, property.Name, false, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        this.toolTipTextMemberDescriptor = property;
                }
            }

            // If we didn't find a member for tab text property then use key member or just the first property.
            if ( null == this.tabTextMemberDescriptor )
            {
                // Fallback order for the text descriptor: the text member, then the key member,
                // then the first usable property, so tabs always get some text when a property
                // exists.
                if( null != this.tabKeyMemberDescriptor )
                    this.tabTextMemberDescriptor = this.tabKeyMemberDescriptor;
                else
                    this.tabTextMemberDescriptor = firstProperty;
            }

            // In design-mode don't analyze the list object properties.
            //
            if ( base.DesignMode )
            {
                // In design mode we don't want to do sorting in the object list because the 
                // tabs created in design mode with binding dummy list objects. This way we
                // could causes the sorting process in design mode not to behave as expected
                // because some of the dummy objects might not hold the properties for sorting.
                //
                this.sortMemberDescriptor = null;
                
                // In design mode don't look at the key properties.
                //
                this.tabKeyMemberDescriptor = null;

                // Also don't perform any analysis to automatically figure out the tooltip member.
                //
                this.toolTipTextMemberDescriptor = null;
            }
        }
        #endregion //InitializePropertyDescriptors

        #region GetItemPropertiesCreator
        private PropertyDescriptor GetItemPropertiesCreator( System.Type type, string name )
        {
            // Descriptors created through this method write back through the control's list; see
            // ValuePropertyDescriptor.SetValue.
            return new ValuePropertyDescriptor( type, this, name );
        }
        #endregion //GetItemPropertiesCreator

        #region OnBindingListChanged
        private void OnBindingListChanged( object sender, ListChangedEventArgs e )
        {
            try
            {
                // Performance optimization. There is  no point in dirtying the tabs
                // in each of these cases.
                //
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemMoved:
                        {
                           // Force the tabs to re-select and sync their positionAddress
                            //
                            this.listObjectVersion++;

                            // Only a real move re-targets the tab at the new index; the version
                            // bump above still forces a full resync later.
                            if ( e.NewIndex >= 0 
                                && e.OldIndex >= 0
                                && e.NewIndex != e.OldIndex)
                            {
                                UltraTab tab = this.GetTabFromListObject( this.List[ e.NewIndex ] );

                                if ( null != tab )
                                    this.Tabs.ResetTabListInfo( tab, e.NewIndex, this.List[ e.NewIndex ] );
                            }

                            break;
                        }
                    case ListChangedType.ItemAdded:
                        {
                            // Force the tabs to sync their position information. Can't do it
                            // per tab at this point because of duplicates. Have to check them
                            // all.
                            //
                            this.listObjectVersion++;

                            break;
                        }
                    case ListChangedType.ItemDeleted:
                        {
                            // Some sources report the deleted index in NewIndex and others in
                            // OldIndex, so both are tried and NewIndex is preferred.
                            if ( e.NewIndex >= 0 )
                                this.Tabs.BoundTabDeleted( e.NewIndex );
                            else if ( e.OldIndex >= 0 )
                                this.Tabs.BoundTabDeleted( e.OldIndex );
                            
                            // Force the tabs to sync their position information. Can't do it
                            // per tab at this point because of duplicates. Have to check them
                            // all.
                            //
                            this.listObjectVersion++;

                            break;
                        }
                    case ListChangedType.PropertyDescriptorAdded:
                    case ListChangedType.PropertyDescriptorDeleted:
                    case ListChangedType.PropertyDescriptorChanged:
                        {
                            // Assume that something changed that might affect the data.
                            //
                            this.InitializePropertyDescriptors();

                            // A schema change may change the text and sort properties, so tab data
                            // and layout are dirtied.
                            this.TabManager.Dirty( true, false, true );

                            break;
                        }
                    case ListChangedType.Reset:
                        {
                            // Force the tabs to sync their position information. Can't do it
                            // per tab at this point because of duplicates. Have to check them
                            // all.
                            //
                            this.listObjectVersion++;
                            // Reset syncs at once rather than waiting for the next lookup, since
                            // every cached list object may now be stale.
                            this.SyncListObjects();
                            break;
                        }
                }
            }
            // Since any exceptions are swallowed by the calling code we should rethrow
            // the exception only in DesignMode
            catch (System.Exception)
            {
                // Exceptions are swallowed at run time so one bad notification does not break the
                // binding source; at design time they are rethrown so they show up.
                if (this.IsDesignMode)
                    throw;
            }
        }
        #endregion OnBindingListChanged

        #region OnBindingsChanged
        private void OnBindingsChanged( object sender, CollectionChangeEventArgs e )
        {
        }
        #endregion OnBindingsChanged

        #region OnCurrentChanged
        private void OnCurrentChanged(object sender, EventArgs ea)
        {
        }
        #endregion OnCurrentChanged

        #region OnDataSourceDisposed
		// called when the datasource has been disposed
		//
		private void OnDataSourceDisposed( object sender, EventArgs e )
		{
			// DataMember is cleared first so that setting DataSource to null rebinds without an
			// old member left over.
			this.DataMember = null;
			this.DataSource = null;
		}
		#endregion //OnDataSourceDisposed

        #region OnItemChanged
        private void OnItemChanged( object sender, ItemChangedEventArgs e )
        {
            if ( e.Index >= 0 )
            {
                // GetTabFromListIndex throws when the index is past the list, for example after
                // items were removed before this event arrives.
                UltraTab tab = this.GetTabFromListIndex( e.Index );

                if ( null != tab )
                    this.TabManager.DirtyTabItem( tab, true, true, false );
            }
            else
            {
                // Force the tabs to sync themselves because the property's value has changed
                // which might affect things such as sorting.
                //
                this.listObjectVersion++;
                // A negative index means the whole list may have changed, so all tabs are resynced
                // and redrawn.
                this.TabManager.Dirty( true, true, true );
            }
        }
        #endregion OnItemChanged

        #region OnListManagerSet
        private void OnListManagerSet()
        {
            // Nothing is done before initialization ends; SetDataBinding is called again once the
            // control is initialized.
            if ( !this.Initialized )
                return;

            // Use try/finally to make sure the elements get refreshed
            try
            {
                // Old tab data is cleared before anything else, so tabs from a previous source
                // never stay attached to the new one.
                this.Tabs.ClearData();

                if (null == this.bindingManager)
                    return;

                // If the binding has changed such that the object list is now from a different
                // list or data source, then we need to select a new object list.
                //
                if (null != this.bindingManager)
                {
                    if (this.DesignMode)
                        this.InitialSelectedTab = null;

                    PropertyDescriptorCollection properties = this.bindingManager.GetItemProperties();

                    bool flag = false;

                    string member = null;
                    foreach (PropertyDescriptor property in properties)
                    {
                        // Detects a source whose only item properties are child lists, such as a
                        // DataSet whose tables are its properties.
                        if (typeof(System.Collections.IList).IsAssignableFrom(property.PropertyType)
                            && !typeof(System.Array).IsAssignableFrom(property.PropertyType))
                        {
                            if (null == member)
                                member = property.Name;
                        }
                        else
                        {
                            flag = true;
                            break;
                        }
                    }

                    // If there is only one complex property, then we want to dig one level
                    // down because the isn't going to show us any tabs information.
                    // 
                    if (!flag && null != member)
                    {
                        // Binds one level down to the first child list, for example DataMember
                        // "DS" with child "Orders" gives "DS.Orders", since the parent level has
                        // no columns for tab text.
                        member = this.dataMember + (this.dataMember != null && this.dataMember.Length > 0 ? "." : "") + member;
                        this.bindingManager = this.BindingContext[DataSource, member];
                    }
                }

                // Events are wired on the final manager, after any switch to the child list above.
                this.WireDataSource();

                // check to see if the binding manager is in design mode = the tab control is in design mode
                if (this.bindingManager != null && base.DesignMode)
                {
                    this.Tabs.AddDummyTabs();
                }
            }
            finally
            {
				// If the new data source is empty and there are existing tabs in the tab strip
				// then we want it to clear out the existing tabs. Check that the UIElement
				// exists to make sure the tabs are being looked at.
				//
        		if ( this.UIElement != null )
				{
					// Runs in finally, so even after an early return for a null manager, old tabs
					// are cleared, descriptors are reset and the selection is synced.
					this.sortVersion++;
	                this.InitializePropertyDescriptors();
		            // Needs the new descriptors from the line above, so this order must stay.
		            this.SyncSelectedTabWithPosition();

					// Because we have the delay pass on tabs now, we need thoroughly dirty the child elements
					this.UIElement.DirtyChildElements( true );
				}
			}
        }
        #endregion OnListManagerSet

        #region OnPositionChanged
        private void OnPositionChanged(object sender, EventArgs e)
        {
            // Sync up the part of the UI that is affected by position changes
            //
            this.SyncSelectedTabWithPosition();
        }
        #endregion OnPositionChanged

        #region StripMemeber
        private string StripMember( string text )
        {
            // Null and empty both map to string.Empty, so member fields are never null.
            if ( null == text || text.Length < 1 )
                return string.Empty;

            string[] token = text.Split( '.' );
            int count = token.Length;

            // The last item in a property needs to be returned
            //
            return token[ count - 1 ];
        }
        #endregion StripMemeber

        #region UnWireDataSource
        internal void UnWireDataSource()
        {
            if ( this.bindingManager != null )
            {
                CurrencyManager cm = this.bindingManager as CurrencyManager;

                if ( cm != null )
                {
                    if ( cm.List is IBindingList )
                    {
                        IBindingList blist = (IBindingList)cm.List;

                        if ( blist != null )
                            blist.ListChanged -= new ListChangedEventHandler( this.OnBindingListChanged );
                    }

                    cm.CurrentChanged -= new EventHandler( this.OnCurrentChanged );
                    cm.PositionChanged -= new EventHandler( this.OnPositionChanged );
                    cm.ItemChanged -= new ItemChangedEventHandler( this.OnItemChanged );
                }

                // The Bindings collection is unhooked for any manager type, not only a
                // CurrencyManager.
                this.bindingManager.Bindings.CollectionChanged -= new CollectionChangeEventHandler( this.OnBindingsChanged );
            }
        }
        #endregion UnWireDataSource

        #region WireDataSource
        private void WireDataSource( )
        {
            if ( this.bindingManager != null )
            {
                CurrencyManager cm = this.bindingManager as CurrencyManager;

                if ( cm != null )
                {
                    // ListChanged is available only on IBindingList. Plain lists rely on
                    // ItemChanged and position events, and on manual dirtying when items are
                    // added.
                    if ( cm.List is IBindingList )
                    {
                        IBindingList blist = (IBindingList)cm.List;

                        if ( blist != null )
                            blist.ListChanged += new ListChangedEventHandler( this.OnBindingListChanged );
                    }

                    cm.CurrentChanged += new EventHandler( this.OnCurrentChanged );
                    cm.PositionChanged += new EventHandler( this.OnPositionChanged );
                    cm.ItemChanged += new ItemChangedEventHandler( this.OnItemChanged );
                }

                this.bindingManager.Bindings.CollectionChanged += new CollectionChangeEventHandler( this.OnBindingsChanged );
            }
        } 
        #endregion WireDataSource

        #endregion // Private Methods

        #endregion //Methods

        #region ValuePropertyDescriptor class
        private class ValuePropertyDescriptor : ValuePropertyDescriptorBase
        {
            private UltraTabStripControl tabStripControl;

            #region Constructor
            internal ValuePropertyDescriptor( System.Type type, UltraTabStripControl tabStripControl, string name ) : base( type, name )
            {
                this.tabStripControl			= tabStripControl;
            }
            #endregion // Constructor

            #region IsReadOnly
            public override bool IsReadOnly
            {
                get
                {
					// Always writable; writes go through SetValue into the bound list.
					return false;
                }
            }
            #endregion //IsReadOnly

            #region SetValue
            public override void SetValue(object tab, object value)
            {
                UltraTab t = tab as UltraTab;

                if ( t != null && this.tabStripControl.List != null )
                {
                    // Replaces the whole list item at the tab's index, then rereads it so the tab
                    // holds what the list actually stored.
                    this.tabStripControl.List[t.ListIndex] = value;
                    t.InternalSetListObject( this.tabStripControl.List[ t.ListIndex ] );
                }
            }
            #endregion // SetValue
        }
        #endregion ValuePropertyDescriptor class
        
        #region EVENT_TABDATAINITIALIZED

        /// <summary>
        /// Key object for this event in the Events list; each field has its own reference, so keys
        /// never collide.
        /// </summary>
        private static readonly object EVENT_TABDATAINITIALIZED = new object();


		#endregion EVENT_TABDATAINITIALIZED
    }

}
