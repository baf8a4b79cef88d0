using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Collection <see cref="UltraStatusPanel"/> objects.
	/// </summary>
	[ Editor( "Infragistics.Win.UltraWinStatusBar.Design.PanelsCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
    public class UltraStatusPanelsCollection : KeyedSubObjectsCollectionBase, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		#region UiaProviderStub.

        internal PanelsCollectionUiaProviderStub GetUiaProviderStub()
        {
            return this.GetUiaProviderStub(true);
        }

        internal PanelsCollectionUiaProviderStub GetUiaProviderStub(bool createIfNeeded)
        {
            // The stub is created on first request and reused afterwards; passing false only
            // queries it and may return null.
            if (null == this.panelsCollectionUiaProviderStub && createIfNeeded)
                this.panelsCollectionUiaProviderStub = new PanelsCollectionUiaProviderStub(this);

            return this.panelsCollectionUiaProviderStub;
        }
        #endregion //UiaProviderStub

        internal class PanelsCollectionUiaProviderStub : UIAutomation.Stubs.FragmentUIAProviderStub
        {
            internal PanelsCollectionUiaProviderStub(UltraStatusPanelsCollection panels)
                : base(panels)
            {
            }

            public UltraStatusPanelsCollection Panels
            {
                get
                {
                    return this.Context as UltraStatusPanelsCollection;
                }
            }

            /// <summary>
            /// Walks from startingPanel in the given direction and returns the first visible panel,
            /// or null at either end. A null start begins just outside the collection (-1 or
            /// Count), so the search includes the first or last panel itself.
            /// </summary>
            private UltraStatusPanel GetRelatedVisiblePanel(UltraStatusPanel startingPanel, bool forward)
            {
                UltraStatusPanel relatedPanel = null;

                int startingItemIndex;
                if (null != startingPanel)
                    startingItemIndex = startingPanel.Index;
                else
                    startingItemIndex = forward ? -1 : this.Panels.Count;

                int delta;
                if (forward)
                    delta = 1;
                else
                    delta = -1;

                int relatedItemIndex = startingItemIndex + delta;
                while ((0 <= relatedItemIndex) && (this.Panels.Count > relatedItemIndex))
                {
                    relatedPanel = this.Panels[relatedItemIndex];

                    if (relatedPanel.Visible)
                        break;

                    relatedPanel = null;
                    relatedItemIndex += delta;
                }

                if (null != relatedPanel)
                    return relatedPanel;

                return null;
            }

            /// <summary>
            /// The collection has no bounds of its own; automation clients see it as a list whose
            /// children are the visible panels.
            /// </summary>
            public override bool IsDelegatingProvider
            {
                get
                {
                    return true;
                }
            }

            public override Rectangle GetBoundingRectangle()
            {
                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.List;
            }

            /// <summary>
            /// Hidden panels are skipped, so the first child can be null even when the collection
            /// is not empty.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                if (this.Panels.Count == 0)
                    return null;

                UltraStatusPanel firstPanel = this.GetRelatedVisiblePanel(null, true);
                if (null != firstPanel)
                    return firstPanel.GetUiaProviderStub().Provider;

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                if (this.Panels.Count < 1)
                    return null;

                UltraStatusPanel lastPanel = this.GetRelatedVisiblePanel(null, false);
                if (null != lastPanel)
                    return lastPanel.GetUiaProviderStub().Provider;

                return null;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraStatusBar statusBar = this.Panels.OwningControl;

                if (null == statusBar)
                    return null;

                return statusBar.UIAutomationProvider as System.Windows.Automation.Provider.IRawElementProviderFragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override Control GetMarshallingControl()
            {
                return this.Panels.OwningControl;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                UltraStatusBar statusBar = this.Panels.owningControl;
                if (null != statusBar)
                    return statusBar.UIAutomationProvider;
                return null;
            }

            /// <summary>
            /// Sibling navigation also skips hidden panels; stubs other than panel stubs go to the
            /// base implementation.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward)
            {
                UltraStatusPanel.PanelUiaProviderStub panelStub = childStub as UltraStatusPanel.PanelUiaProviderStub;

                if (null != panelStub)
                {
                    UltraStatusPanel panel = panelStub.Panel;
                    UltraStatusPanel panelRelated = this.GetRelatedVisiblePanel(panel, forward);

                    if (null != panelRelated)
                        return panelRelated.GetUiaProviderStub().Provider;
                    
                    return null;
                }

                return base.NavigateChildren(childStub, forward);
            }
        }

        #region Private Data Members
		private PanelsCollectionUiaProviderStub panelsCollectionUiaProviderStub;

		private UltraStatusBar owningControl = null;

		#endregion // Private Data Members
	
		#region Constructor

		/// <summary>
		/// <see cref="UltraStatusPanelsCollection"/> constructor for this collection.
		/// </summary>
		/// <param name="owningControl">UltraStatusBar.</param>
		public UltraStatusPanelsCollection( UltraStatusBar owningControl )
		{
			if ( owningControl == null )
				throw new ArgumentNullException( );
			this.owningControl = owningControl;
		}
	
		#endregion // Constructor

		#region Base class overrides
		
		#region All
		/// <summary>
		/// Returns a collection of all the objects in the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>All</b> property to return an array of all the objects in the collection.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object[] All
		{
			get
			{
				return base.All;
			}

			set
			{
				// All is read-only; the panels are changed through Add, Insert and Remove.
				throw new NotSupportedException();
			}
		}
		#endregion All

		#region InitialCapacity
		/// <summary>
		/// Returns the initial number of items this control should have.
		/// </summary>
		/// <value>Returns 3 to force the control not to realloc every time a new item is added.</value>
		/// <remarks>
		/// <p class="body">Returns 3 to force the control not to realloc every time a new item is added.</p>
		/// </remarks>
		protected override int InitialCapacity 
		{
			get
			{
				return 3;
			}
		}
		#endregion InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns a value that determines whether the collection is read/write or read-only.
		/// </summary>
		/// <value>Returns false since the collection is read-write.</value>
		public override bool IsReadOnly
		{ 
			get 
			{ 
				return false; 
			} 
		}
		#endregion IsReadOnly

		#endregion Base class overrides
		
		#region Properties Public

		#region OwningControl
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		internal UltraStatusBar OwningControl
		{
			get
			{
				return this.owningControl;
			}
		}

		#endregion OwningControl

		#endregion Properties Public
	
		#region IList Explicit Interface Implementation
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		object System.Collections.IList.this[ int index ]
		{
			get
			{
				return this.GetItem( index );
			}

			set
			{
				if ( value == null )
					throw new ArgumentNullException( );

                // Only existing slots can be replaced; use Insert or Add to grow the collection.
                if (index < 0 || index > Count - 1)
                    throw new ArgumentOutOfRangeException();
				
                if (!(value is UltraStatusPanel))
					throw new ArgumentException( SR.GetString ("LE_V2_Exception_17" ) );

				UltraStatusPanel panel = (UltraStatusPanel) value;

				// If the panel is already in the collection at the same location,
				// don't do anything; otherwise move it.
				//
				if (this.Contains(panel))
				{
					if (this.IndexOf(panel) == index)
						return;
					
					this.Remove(panel);
				}

				this.AddHelper( panel, true, index );
			}
		}
		#endregion // IList Explicit Interface Implementation
	
		#region UltraStatusPanelsCollection Specific

		#region Indexers
		/// <summary>
		/// Gets the <see cref="UltraStatusPanel"/> at the specified index of the collection.
		/// </summary>
		public UltraStatusPanel this [ int index ]
		{
			get
			{
				return this.GetItem( index ) as UltraStatusPanel;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraStatusPanel"/> in the collection that matches the specified key.
		/// </summary>
		public UltraStatusPanel this [ string key ]
		{
			get
			{
				return this.GetItem( key ) as UltraStatusPanel;
			}
		}
		#endregion Indexers

		#region ISubObjectCollection Overridden Methods
		/// <summary>
		/// Called when a property of a panel in the collection has changed.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.NotifyPropChange( StatusBarPropertyIds.Panel, propChangeInfo );
		}
		#endregion // ISubObjectCollection Overridden Methods

		#region Private Methods

		/// <summary>
		/// Creates an array sized to hold the panels of the collection.
		/// </summary>
		/// <returns></returns>
		protected override object[] CreateArray()
		{
			// The array is typed to UltraStatusPanel, so All returns an array of panels.
			return new UltraStatusPanel[ this.Count ];
		}


		#endregion // Private Methods












		#region Public Methods


		#region Add
		/// <summary>
		/// Creates and adds a <see cref="UltraStatusPanel"/> to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <returns>New <see cref="UltraStatusPanel"/> that was added.</returns>
		public UltraStatusPanel Add( )
		{
			return this.Add( string.Empty, string.Empty, PanelStyle.Text );
		}

		/// <summary>
		/// Creates a <see cref="UltraStatusPanel"/> and adds it to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <param name="key">Key to assign to the <see cref="UltraStatusPanel"/> being added.</param>
		/// <returns>The added <see cref="UltraStatusPanel"/>.</returns>
		public UltraStatusPanel Add( string key )
		{
			return this.Add( key, string.Empty, PanelStyle.Text );
		}

		/// <summary>
		/// Creates a <see cref="UltraStatusPanel"/> and adds it to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <param name="style">Style of the panel</param>
		/// <returns>The added <see cref="UltraStatusPanel"/>.</returns>
		public UltraStatusPanel Add( PanelStyle style )
		{
			return this.Add( string.Empty, string.Empty, style );
		}

		/// <summary>
		/// Creates and adds a UltraStatusPanel to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <param name="key">Key to assign to the panel being added.</param>
		/// <param name="text">Text to assign to the panel being instantiated.</param>
		/// <returns>Added UltraStatusPanel.</returns>
		public UltraStatusPanel Add( string key, string text )
		{
			return this.Add( key, text, PanelStyle.Text );
		}

		/// <summary>
		/// Creates and adds a UltraStatusPanel to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <param name="key">Key to assign to the panel being added.</param>
		/// <param name="style">Style of the panel to set.</param>
		/// <returns>Instantiated UltraStatusPanel.</returns>
		public UltraStatusPanel Add( string key, PanelStyle style )
		{
			return this.Add( key, string.Empty, style );
		}

		/// <summary>
		/// Creates and adds a UltraStatusPanel to the collection. The panel is
		/// added to the end of the collection.
		/// </summary>
		/// <param name="key">Key to assign to the panel being added.</param>
		/// <param name="text">Text to set on the panel.</param>
		/// <param name="style">Style of the panel to set.</param>
		/// <returns>Instantiated UltraStatusPanel.</returns>
		public UltraStatusPanel Add( string key, string text, PanelStyle style )
		{
			// A duplicate key throws before the panel is created, so a failed Add leaves no
			// half-made panel.
			ValidateKeyDoesNotExist(key);

			UltraStatusPanel panel = new UltraStatusPanel( key, text, style, this );
			this.AddHelper( panel, true );

			return panel;
		}

		/// <summary>
		/// Adds a UltraStatusPanel to the collection.
		/// </summary>
		/// <param name="value">UltraStatusPanel object to be added.</param>
		/// <returns>Index at which the added panel is located in the collection. The index is zero based.</returns>
		public int Add( object value )
		{
			return this.AddHelper( value as UltraStatusPanel, true );
		}

		#endregion // Add

		#region AddHelper

		/// <summary>
		/// For internal use only. Adds a UltraStatusPanel to the collection.
		/// </summary>
		/// <param name="panel"> external UltraStatusPanel object to add</param>
		/// <param name="notify">If true, fires collectionChange message</param>
		/// <returns>
		///		Index location of where the new panel position is
		/// </returns>
		protected int AddHelper(UltraStatusPanel panel, bool notify)
		{
			// Appends at the end; the returned index is the count before the add.
			int index = this.Count;

			this.AddHelper(panel, notify, index);

			return index;
		}

		/// <summary>
		/// For internal use only. Adds a UltraStatusPanel to the collection.
		/// </summary>
		/// <param name="panel"> external UltraStatusPanel object to add</param>
		/// <param name="notify">If true, fires collectionChange message</param>
		/// <param name="newIndex">The index at which to insert the new panel</param>
		/// <returns>
		///		Index location of where the new panel position is
		/// </returns>
		protected int AddHelper(UltraStatusPanel panel, bool notify, int newIndex)
		{
			if ( null == panel )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_18") );

			// newIndex may equal Count, which appends.
			if (newIndex < 0 || newIndex > this.Count)
				throw new ArgumentOutOfRangeException();

			// Adding a panel that is already present does nothing and returns its current index.
			if (this.Contains(panel))
				return this.IndexOf(panel);

			// While the control is initializing, an inherited panel with the same key
			// is kept and its index is returned.
			string key = panel != null ? panel.Key : null;
			// During initialization, a panel whose key matches an inherited panel is not added;
			// the inherited panel's index is returned instead.
			if (!String.IsNullOrEmpty(key) && owningControl != null && owningControl.Initializing)
			{
				int findIndex = IndexOf(panel.Key);
				bool isInheritedBand = findIndex >= 0 && this[findIndex].Inherited;

				if (isInheritedBand)
					return findIndex;
			}

			// A panel that already belongs to another status bar cannot be added.
			if (  panel.UltraStatusBar != null&&
				 panel.UltraStatusBar != this.owningControl )
					throw new NotSupportedException( SR.GetString( "LE_V2_Exception_19" ) );
            else
            {
                this.ValidateKeyDoesNotExist(panel.Key);
                
                this.InternalInsert(newIndex, panel);

                // The handler is hooked once per insert; removal unhooks it, so adding and
                // removing in turn does not stack handlers.
                panel.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                panel.InitControl(this.owningControl);

                // Batch callers pass false and send one notification after the last panel is
                // added.
                if (notify)
                {
                    owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

                    this.NotifyPropChange(StatusBarPropertyIds.Panel);
                }
            }
			
			return newIndex;
		}

		/// <summary>
		/// Inserts an object into the collection.
		/// </summary>
		/// <param name="index">The index where the object should be inserted.</param>
		/// <param name="panel">The object to insert.</param>
		public void Insert(int index, UltraStatusPanel panel)
		{
			this.AddHelper(panel, true, index);
		}

		#endregion	// AddHelper

		#region Clear

		/// <summary>
		/// Removes all the items in the collection.
		/// </summary>
		public void Clear( )
		{
			// unhook the subobjects and fire the notification
			//
			foreach ( UltraStatusPanel panel in this )
			{
				// Every panel is unhooked and its hosted control unparented before the list is
				// emptied, while the panels can still be enumerated.
				panel.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				// Unparent custom control.
				//
				panel.UnparentCustomControl( );
			}

			base.InternalClear( );

			owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

			
			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}

		#endregion // Clear

		#region Remove
		/// <summary>
		/// Removes the specified object from the collection.
		/// </summary>
		/// <param name="obj">Should be the UltraStatusPanel object to remove from the collection.</param>
		public void Remove(object obj)
		{
			UltraStatusPanel panel = obj as UltraStatusPanel;
			this.Remove( panel );
		}

		/// <summary>
		/// Removes the specified panel from the collection.
		/// </summary>
		/// <param name="panel"><see cref="UltraStatusPanel"/> to remove from the <see cref="UltraStatusPanelsCollection"/>.</param>
		/// <exception cref="ArgumentException">Thrown when panel is null.</exception>
		public void Remove( UltraStatusPanel panel )
		{
			// A panel that is not in the collection is ignored without an error.
			if (!this.Contains( panel ))
				return;
			
			if ( panel == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_20" ) );

			panel.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			// Unparent custom control.
			//
			panel.UnparentCustomControl( );

			base.InternalRemove( panel );

			owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}

		/// <summary>
		/// Removes the specified panel at index location from the collection.
		/// </summary>
		/// <param name="index">Element at this index would be removed along with its child elements.</param>
		public void RemoveAt( int index )
		{
			UltraStatusPanel panel = this[index];
			if (panel == null)
				throw new ArgumentOutOfRangeException();

			panel.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			// Unparent custom control.
			//
			panel.UnparentCustomControl( );

			base.InternalRemoveAt( index );

			owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}


		#endregion // Remove

		#endregion // Public Methods

		#region IList implementation
		void System.Collections.IList.Insert(int index, object obj)
		{
			this.AddHelper(obj as UltraStatusPanel, true, index);
		}
		#endregion	// IList implementation






		#region Misc Methods

		/// <summary>
		/// Adds multiple panels at once to the end of the panel collection.
		/// </summary>
		/// <param name="panels">Array of panels to add to the collection.</param>
		/// <exception cref="ArgumentNullException">Thrown when panels is null.</exception>
		public void AddRange( UltraStatusPanel[] panels )
		{
			if ( panels == null )
				throw new ArgumentNullException( );

			for ( int i = 0; i < panels.Length; i++ )
			{
				UltraStatusPanel panel = panels[ i ] as UltraStatusPanel;
				
				// Null and disposed entries are skipped without an error. The reorder and property
				// change notifications are sent once, even when nothing was added.
				if ( null != panel && panel.Disposed == false)
					this.AddHelper( panel, false );
			} 

			owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

			this.NotifyPropChange( StatusBarPropertyIds.Panel );
		}

		#endregion	// Misc Methods

		#endregion

		/// <summary>
		/// Returns enumerator for the collection
		/// </summary>
		/// <returns>PanelsEnumerator instance</returns>
		public PanelsEnumerator GetEnumerator()
		{
			return new PanelsEnumerator(this);
		}

		bool System.Collections.IList.Contains(object value)
		{
			return base.Contains(value);
		}
	}
}
