#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	
	/// <summary>
	/// Represents a collection of toolbars. See <see cref="UltraWinToolbars.UltraToolbar"/>
	/// </summary>
	[ TypeConverter( typeof( ToolbarsCollectionConverter ) ) ]
    [ Editor( typeof( ToolbarsCollectionUITypeEditor ), typeof( UITypeEditor ) ) ]
    [ Serializable() ]
	public class ToolbarsCollection :
		 KeyedSubObjectsCollectionBase,
    ISerializable,
    System.Collections.Generic.IEnumerable<UltraToolbar>
	{
        #region Private Variables

        private UltraToolbarsManager		    toolbarsManager;

        /// <summary>
        /// These reserved keys are rejected by InternalAdd unless a caller explicitly allows them.
        /// The collision key is reserved as a prefix and not as an exact match.
        /// </summary>
        internal const string MDI_MAIN_MENU_RESERVED_KEY = "_mdi.mainmenu.reserved.key_";
        internal const string MDI_CHILD_TOOLBAR_RESERVED_KEY = "_mdichild.toolbar.reserved.key_";
        internal const string MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY = "_mdichild.merge.collision.key_";
        
		/// <summary>
		/// There is a floor of ten. A larger serialized Count can raise it, but a smaller one never
		/// lowers it.
		/// </summary>
		private int				    initialCapacity =   10;
		
        #endregion Private Variables

        #region Constructor

        internal ToolbarsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}
        /// <summary>
		/// The dual-constructor for serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ToolbarsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry se = e.Current;

				// Toolbars are recognized by value type and not by entry name, because they are
				// stored under their index as a string key.
				if ( se.Value is UltraToolbar )
				{
					UltraToolbar toolbar = (UltraToolbar) Utils.DeserializeProperty( se, typeof( UltraToolbar ), null );
					if ( toolbar != null )
						this.List.Add( toolbar );
				}
				else
				{
					switch ( se.Name )
					{
						case (  "Count"  ):
                            // The capacity is only a sizing hint. The actual toolbars are the ones
                            // added when UltraToolbar entries are found.
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty( se, typeof( int ), this.initialCapacity ));
							break;

						case (  "Tag"  ):
							this.DeserializeTag( se ); 
							break;
					}
				}
			}
		}
        #endregion Constructor

        #region ISerializable Members
        /// <summary>
		/// This function is used by serialization to extract data
		/// from this class and populate the specified instance of
		/// the SerializationInfo class.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

            // Unless the streaming context carries a boolean true, only stock toolbars are
            // written. Count still records the full total, so the number of saved entries can be
            // smaller than Count.
            bool includeAllToolbars = context.Context is bool ? (bool)context.Context : false;

			for ( int i = 0; i < this.Count; i++ )
			{
                // The index that is written is the position in this collection, so the saved keys
                // can have gaps when toolbars are skipped.
                if (includeAllToolbars || this[i].IsStockToolbar)
				    Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag( info );
		}
		#endregion //ISerializable Members

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>An enumerator that can iterate through the collection.</returns>
		public ToolbarEnumerator GetEnumerator() { return new ToolbarEnumerator( this ); }
		#endregion // GetEnumerator

        #region IEnumerable<UltraToolbar> Members

        System.Collections.Generic.IEnumerator<UltraToolbar> System.Collections.Generic.IEnumerable<UltraToolbar>.GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion

        #region ToolbarEnumerator Class

		/// <summary>
		/// Enumerator used for iterating through items in the ToolbarsCollection. See <see cref="UltraWinToolbars.ToolbarsCollection.GetEnumerator()"/>.
		/// </summary>
		public class ToolbarEnumerator : DisposableObjectEnumeratorBase, IDisposable
        {
			/// <summary>
			/// Initializes a instance of the ToolbarEnumerator class.
			/// </summary>
            public ToolbarEnumerator( ToolbarsCollection toolbars ) : base( toolbars ) { }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public UltraToolbar Current { get { return (UltraToolbar)((System.Collections.IEnumerator)this).Current; } }

            /// <summary>
            /// The enumerator holds nothing to release.
            /// </summary>
            public void Dispose() { }
        }
        #endregion // ToolbarEnumerator Class

        #region AllowDuplicateKeys
		/// <summary>
		/// Boolean indicating whether this instance of the collectionbase allows duplicate key values. 
		/// </summary>
        public override bool AllowDuplicateKeys { get { return false; } }
		#endregion AllowDuplicateKeys
        
		#region AllowEmptyKeys
        public override bool AllowEmptyKeys { get { return false; } }
		#endregion AllowEmptyKeys

        #region All
        public override object[] All 
		{
			set
			{
				// Throw an exception instead of changing collection contents or ignore
                // the assignment.
                //
                throw new NotSupportedException();
            }
        }
        #endregion All

        #region InitialCapacity
        protected override int InitialCapacity { get { return this.initialCapacity; } }
        #endregion InitialCapacity

        #region IsReadOnly
        public override bool IsReadOnly { get { return false; } }
		#endregion IsReadOnly

        #region ToolbarsManager
        /// <summary>
        /// Returns the UltraToolbarsManager that owns this collection.
        /// </summary>
        public UltraToolbarsManager ToolbarsManager { get { return this.toolbarsManager; } }
        #endregion ToolbarsManager

        #region this[int index]
        /// <summary>
		/// Returns an UltraToolbar from the collection using its index value.
		/// </summary>
		public UltraToolbar this[ int index ]{ get { return (UltraToolbar)this.GetItem( index ); } }
        #endregion //this[int index]

        #region this[string key]
        /// <summary>
		/// Returns an UltraToolbar from the collection using its key value.
		/// </summary>
		public UltraToolbar this[ string key ]{ get { return (UltraToolbar)this.GetItem( key ); } }
        #endregion //this[string key]
        
        #region Add
        /// <summary>
		/// Adds an UltraToolbar object to the Toolbars collection.
		/// <para><b>Note:</b> this method is hidden to prevent <see cref="UltraToolbar"/> objects from being added/removed by the developer.
		/// For runtime UI, there is a Toolbar Setting File than can be saved/loaded with the GotoUI sample that illustrates this.</para>
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        public int Add( UltraToolbar toolbar )
		{
			// A null toolbar raises ArgumentException and not ArgumentNullException.
			if ( null == toolbar )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_57" ) );

            // A toolbar that already belongs to another manager is rejected. A toolbar with no
            // manager can be adopted.
            if (null != toolbar.ToolbarsManager && toolbar.ToolbarsManager != this.ToolbarsManager)
                throw new ArgumentException(SR.GetString("CantAddExternalToolbar"));

			int i = this.InternalAdd( toolbar, false );

			// notify the toolbars manager that a toolbar was created
			if ( null != this.ToolbarsManager && this.ToolbarsManager.Customizing )
			{
				ToolbarModifiedEventArgs args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Created );
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
			}

			return i;
		}
        #endregion //Add

        #region AddRange
        /// <summary>
		/// Adds multiple UltraToolbar objects to the Toolbars collection.
		/// <para><b>Note:</b> this method is hidden to prevent <see cref="UltraToolbar"/> objects from being added/removed by the developer.
		/// For runtime UI, there is a Toolbar Setting File than can be saved/loaded with the GotoUI sample that illustrates this.</para>
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public void AddRange( UltraToolbar[] toolbars )
		{
			foreach( UltraToolbar toolbar in toolbars )
				this.Add( toolbar );
		}
		#endregion AddRange
        
        #region AddToolbar
        /// <summary>
		/// Creates an UltraToolbar object and appends it to the end of the collection.
		/// </summary>
		/// <param name="key">The name of the UltraToolbar.</param>
		/// <returns>An UltraToolbar object.</returns>
		public UltraToolbar AddToolbar( string key )
		{
            // Duplicate keys are rejected before the toolbar is constructed. AddToolbar fires no
            // Created event, unlike Add.
            this.ValidateKeyDoesNotExist(key);
			// create the toolbar, which has its properties initialized
			UltraToolbar toolbar = new UltraToolbar(key);
						
			this.InternalAdd( toolbar, false );

			return toolbar;
		}
		#endregion //AddToolbar

        #region AddToolbarRange
        /// <summary>
		/// Creates a number of UltraToolbar objects and adds them to the Toolbars collection.
		/// </summary>
		/// <param name="keys">An array of keys used when adding new toolbars to the collection.</param>
		public void AddToolbarRange( string[] keys )
		{
			foreach( string key in keys )
				this.AddToolbar( key );
		}
		#endregion //AddToolbarRange
        
        #region Clear
        /// <summary>
		/// Removes all toolbars from the collection.
		/// </summary>
		public void Clear( )
		{
			// hide all toolbars first
            using ( ToolbarEnumerator enumerator = this.GetEnumerator() )
            {
                while (enumerator.MoveNext())
                {
                    UltraToolbar toolbar = enumerator.Current;

                    // Read-only tool collections are left intact, but their toolbar is still
                    // detached from the UI and unhooked.
                    if (!toolbar.Tools.IsReadOnly)
                        toolbar.Tools.Clear();

                    this.ToolbarsManager.RemoveToolbarFromDockArea(toolbar);
                    this.ToolbarsManager.DestroyFloatingWindowForToolbar(toolbar);
                    this.ToolbarsManager.DestroyPagerControlForToolbar(toolbar);

                    toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                }
            }

			// The handlers are unhooked before the list is cleared. Clearing first would leave the
			// removed toolbars still raising change notifications into this collection.
			base.InternalClear( );

			this.NotifyPropChange( (Enum) PropertyIds.Toolbars );
		}
		#endregion //Clear
               
        #region Remove
        /// <summary>
        /// Removes an UltraToolbar from the collection.
		/// </summary>
		/// <param name="toolbar"></param>
		public void Remove( UltraToolbar toolbar ) 
		{
			if ( null == toolbar )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_58" ) );

			InternalRemove( toolbar );
		}
		#endregion //Remove

        #region RemoveAt
        /// <summary>
		/// Removes an UltraToolbar from the collection specified by the index.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			// Index equal to Count passes this check, and the indexer is then left to reject it.
			if ( index > this.Count || index < 0 )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_8" ) );
			
			UltraToolbar tool = this[ index ];

			if ( tool != null )
				this.InternalRemove( tool );
		}

		#endregion //RemoveAt

		#region ToString
		/// <summary>
		/// Overridden. Returns an empty string as this class is a collection.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString() { return string.Empty; }
		#endregion //ToString

		#region Internal Methods

        #region AddToolbarsToDockAreas

		internal void AddToolbarsToDockAreas()
        {
            // All returns a copy, so sorting it does not reorder the collection itself.
            UltraToolbar [] allToolbars = (UltraToolbar[])this.All;
            // Toolbars are added in docking order (position, then row, then column, then index) so
            // that each dock area is rebuilt in a stable layout.
            Array.Sort(allToolbars, new ToolbarDockOrderComparer() );
            
            foreach (UltraToolbar toolbar in allToolbars)
            {
                if ( toolbar.VisibleResolved )
                    toolbarsManager.AddToolbarToDockArea(toolbar);
            }		        	
        }

        #endregion // AddToolbarsToDockAreas

        #region Initialize

        /// <summary>
        /// Called after deserialization to attach the owner and re-hook the toolbars that were
        /// added directly to List without the handler.
        /// </summary>
        internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
            this.toolbarsManager = toolbarsManager;

            using ( ToolbarEnumerator enumerator = this.GetEnumerator() )
            {
                while (enumerator.MoveNext())
                {
                    UltraToolbar toolbar = enumerator.Current;
                    toolbar.Initialize(this);

                    // Mdi merge toolbars stay hidden until a child window is active.
                    //
                    if (toolbar.IsMdiMergeToolbar)
                        toolbar.IsHiddenByMdiMerge = true;

                    // hook the propchanged
                    toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }
        }
		#endregion Initialize

		internal int InternalAdd( UltraToolbar toolbar, bool allowMdiMainMenuReservedKeyName )
		{
			// Only one main menu bar is allowed per manager.
			if ( toolbar.IsMainMenuBar && this.ToolbarsManager.MainMenuBar != null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_59" ) );

            if (!allowMdiMainMenuReservedKeyName)
            {
                // Keys are compared in lowercase, so "_MDI.MainMenu.Reserved.Key_" is rejected as
                // well.
                if (((IKeyedSubObjectEx)toolbar).KeyLowercaseInterned == ToolbarsCollection.MDI_MAIN_MENU_RESERVED_KEY)
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_60"));

                if (((IKeyedSubObjectEx)toolbar).KeyLowercaseInterned == ToolbarsCollection.MDI_CHILD_TOOLBAR_RESERVED_KEY)
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_60"));

                string lowerCaseKey = ((IKeyedSubObjectEx)toolbar).KeyLowercaseInterned;

                // The length must be strictly greater, so the bare collision prefix with nothing
                // after it is not rejected by this check.
                if (null != lowerCaseKey && lowerCaseKey.Length > MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY.Length
                    && 0 == string.Compare(lowerCaseKey, 0, MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY, 0, MDI_CHILD_TOOLBAR_TYPE_COLLISION_KEY.Length, true))
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_60"));
            }

			// hook the propchanged
			toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The handler is hooked before the base add, so a change raised during the add is
			// already routed.
			int i = base.InternalAdd( toolbar );

			if ( this.ToolbarsManager != null )
			{
				// if the toolbars manager is already initialized, then initialize the toolbar
				if ( this.ToolbarsManager.Initialized )
					toolbar.HookupTools();

                // Only visible dockable toolbars go into a dock area right away. Other types are
                // placed by their own mechanisms.
                if (toolbar.ToolbarType == ToolbarType.DockableToolbar && toolbar.VisibleResolved)
                    this.ToolbarsManager.AddToolbarToDockArea(toolbar);	
			}

			this.NotifyPropChange( (Enum) PropertyIds.Toolbars );

			return i;
		}

		internal void InternalRemove( UltraToolbar toolbar )
		{
			if ( toolbar == null )
				return;

			UltraToolbarsManager tm = this.ToolbarsManager;

            // This assumes a manager is present; tm is only null-checked later, when the event is
            // fired.
            this.ToolbarsManager.RemoveToolbarFromDockArea( toolbar );

            toolbar.Tools.ClearInternal();

            // References in both directions are cleared so that no toolbar keeps hiding behind one
            // that is removed.
            toolbar.ClearRelativeHiddenToolbars();

            // Also remove references to this toolbar from any of the RelativeHiddenToolbarsCollections
            // of other toolbars in this collection.
            // 
            toolbar.RemoveRelativeHiddenToolbarReferencesFromOtherToolbars( this );

			// destroy floating window for toolbar, if it has one
			this.ToolbarsManager.DestroyFloatingWindowForToolbar( toolbar );

			// destroy pager control for toolbar, if it has one
			this.ToolbarsManager.DestroyPagerControlForToolbar( toolbar );
			
			base.InternalRemove( toolbar );		

			// unhook the propchanged
			toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Set the associated toolbar's TearawayToolbar property to null when the toolbar
			// is removed from the collection.
			// 
			TearawayToolBase tearawayTool = toolbar.TearawayToolOwner as TearawayToolBase;
			if ( null != tearawayTool )
				tearawayTool.ClearTearawayToolbar( );
			
			// notify that a toolbar is removed
			if ( null != tm )
			{
				ToolbarModifiedEventArgs args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Destroyed );
				tm.FireEvent( ToolbarEventIds.ToolbarModified, args );
			}

			this.NotifyPropChange( (Enum) PropertyIds.Toolbars );
		}

		#endregion Internal Methods

		#region Overrides
		
		#region CreateArray
		protected override object[] CreateArray( )		{ return new UltraToolbar[ this.Count ]; }
		#endregion CreateArray
        
		#region Dispose

		/// <summary>
		/// Each toolbar is unhooked before it is disposed, so disposal cannot raise notifications
		/// back into this collection.
		/// </summary>
		protected override void OnDispose( )
		{
            using ( ToolbarEnumerator enumerator = this.GetEnumerator() )
            {
                while (enumerator.MoveNext())
                {
                    UltraToolbar toolbar = enumerator.Current;

                    toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    toolbar.Dispose();
                }
            }

			base.InternalClear( );

			this.toolbarsManager = null;
		}
		#endregion Dispose
        
		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Toolbars, propChange );
		}
		#endregion OnSubObjectPropChanged

		#endregion Overrides

        #region ToolbarDockOrderComparer Class

        private class ToolbarDockOrderComparer : System.Collections.IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Null items sort first. Equal dock slots fall back to the collection index, which
            /// keeps the result deterministic.
            /// </summary>
            int System.Collections.IComparer.Compare(object x, object y)
            {
                UltraToolbar toolbarX = x as UltraToolbar;
                UltraToolbar toolbarY = y as UltraToolbar;

                if (toolbarX == null && toolbarY == null)
                    return 0;
                if (toolbarX == null)
                    return -1;
                if (toolbarY == null)
                    return 1;

                if (toolbarX.DockedPosition != toolbarY.DockedPosition)
                {
                    return ((int)toolbarX.DockedPosition).CompareTo((int)toolbarY.DockedPosition);
                }
                else if (toolbarX.DockedRow != toolbarY.DockedRow)
                {
                    return toolbarX.DockedRow.CompareTo(toolbarY.DockedRow);
                }
                else if (toolbarX.DockedColumn != toolbarY.DockedColumn)
                {
                    return toolbarX.DockedColumn.CompareTo(toolbarY.DockedColumn);
                }
                
                return toolbarX.Index.CompareTo(toolbarY.Index);

            }

            #endregion IComparer Members
            }
            #endregion //ToolbarDockOrderComparer Class

		#region ToolbarPropertyDescriptor Class
		/// <summary>
		/// Exposes one toolbar as a grid row; SetValue does nothing, so the row can only be
		/// expanded and not replaced.
		/// </summary>
		private class ToolbarPropertyDescriptor : PropertyDescriptor
		{
			UltraToolbar toolbar;
			public ToolbarPropertyDescriptor( UltraToolbar toolbar, string name )
				: base( name, null )
			{
				this.toolbar = toolbar;
			}

			public override string Category { get { return typeof( UltraToolbar ).Name; } }			
			public override Type ComponentType { get { return typeof( UltraToolbar ); } }			
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return typeof( UltraToolbar ); } }
			public override bool CanResetValue( object component ) {  return true; }
			public override object GetValue( object component ) {  return this.toolbar; }
			public override void ResetValue( object component ) {  this.toolbar.Reset( ); }
			public override void SetValue( object component, object value ) {  }
			public override bool ShouldSerializeValue( object component ) { return true; }
		}
		#endregion //ToolbarPropertyDescriptor Class

        #region ToolbarsCollectionUITypeEditor Class

        /// <summary>
        /// Type editor for the Toolbars Collection property.
        /// </summary>
        public sealed class ToolbarsCollectionUITypeEditor : UITypeEditor
        {
            ///<summary>
            ///Overridden. Returns None as the UI type.
            ///</summary>
            ///<param name="context">An ITypeDescriptorContext that can be used to gain additional context information. </param>
            ///<returns>A UITypeEditorEditStyle value indicating the style of editor used by the EditValue method. If the UITypeEditor does not support this method, then GetEditStyle will return None.</returns>
            public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context ) { return UITypeEditorEditStyle.None; }
		}
		#endregion // ToolbarsCollectionUITypeEditor Class
		
		#region ToolbarsCollectionConverter Class
		
		/// <summary>
		/// PropertyDescriptor based converter to be used with the PropertyGrid in designers to show the contents the the collection.
		/// </summary>
        public class ToolbarsCollectionConverter : TypeConverter
		{
            /// <summary>
            /// Initializes a new instance of the ToolbarsCollectionConverter class.
            /// </summary>
            public ToolbarsCollectionConverter() : base() { }

            /// <summary>
            /// Returns whether this object supports properties, using the specified context
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
            /// <returns>true if <see cref="GetProperties(ITypeDescriptorContext,object,Attribute[])"/> should be called to find the properties of the collection; otherwise, false.</returns>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Returns a collection of TOOLBAR properties for the type of collection defined by the UltraToolbarsManager.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
            /// <param name="value">An object that specifies the type of array for which to get properties.</param>
            /// <param name="attributes">An array of MemberAttribute objects that describes the properties.</param>
            /// <returns>A PropertyDescriptorCollection with the properties that are exposed for this data type, or a null reference (Nothing in Visual Basic) if there are no properties.</returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
            {
                PropertyDescriptorCollection collection = null;

                ToolbarsCollection toolbarsCollection = value as ToolbarsCollection;

                if (toolbarsCollection != null && toolbarsCollection.Count > 0)
                {
                    PropertyDescriptor[] props = new PropertyDescriptor[toolbarsCollection.Count];

                    int i = 0;

                    // just some padding for alignment
                    int pad = ( toolbarsCollection.Count - 1 ).ToString().Length;

                    using (ToolbarsCollection.ToolbarEnumerator enumerator = toolbarsCollection.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            UltraToolbar toolbar = enumerator.Current;

                            System.Text.StringBuilder sb = new System.Text.StringBuilder();

                            // create the name by indexing the toolbar
                            string index = i.ToString();

                            if ( index.Length < pad )
                                sb.Append( new String( ' ', pad - index.Length ) );

                            sb.Append( index );

                            // then the key

                            string key = toolbar.Key;

                            if (key != null && key.Length > 0)
                            {
                                sb.Append(" - ");
                                sb.Append(key);
                            }

                            props[i] = new ToolbarPropertyDescriptor(toolbar, sb.ToString());

                            i++;
                        }
                        collection = new PropertyDescriptorCollection(props);
                    }
                }

                // Returns null for an empty or non-toolbar value, which means no properties are
                // shown.
                return collection;
            }
		}
		#endregion //ToolbarsCollectionConverter Class
	}
}
