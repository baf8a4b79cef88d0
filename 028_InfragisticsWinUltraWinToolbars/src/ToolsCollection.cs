using System;




using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A strongly typed collection of <see cref="ToolBase"/> objects.
    /// </summary>
    /// <seealso cref="RootToolsCollection"/>
    /// <seealso cref="ToolBase"/>
	[Serializable()]
	public class ToolsCollection : ToolsCollectionBase, ISerializable
	{
		/// <summary>
		/// Created lazily by NewToolPlaceHolder and kept for this collection's lifetime.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool	newToolPlaceHolder;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of a <see cref="ToolsCollection"/>.
		/// </summary>
		/// <param name="owner">Owner.</param>
		internal ToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
			if ( this.OwnerIsToolbar )
			{
				UltraToolbarBase ownerAsToolbar = this.Owner as UltraToolbarBase;

				if ( ownerAsToolbar.TearawayToolOwnerInternal != null &&
					ownerAsToolbar.TearawayToolOwnerInternal.UnderlyingTool != null &&
					ownerAsToolbar.TearawayToolOwnerInternal.UnderlyingTool is PopupControlContainerToolBase)
				{
					// A toolbar torn away from a popup control container tool gets that tear-away
					// tool itself as its only entry.
					this.AddHelper( ownerAsToolbar.TearawayToolOwnerInternal, false, -1);
				}
				else if ( ownerAsToolbar.BumpedToolsOnly && ownerAsToolbar.RootToolbars != null )
				{
					// A toolbar that holds only bumped tools collects, in toolbar order, every
					// tool of every root toolbar flagged as bumped from its toolbar.
					foreach ( UltraToolbarBase toolbar in ownerAsToolbar.RootToolbars )
					{
						foreach ( ToolBase tool in toolbar.Tools )
						{
							if ( tool.BumpedFromToolbar )
								this.AddHelper( tool, false, -1);
						}
					}
				}
			}
		}
		#endregion // Constructor

		#region Serialization Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolsCollection"/> class.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>		
		protected ToolsCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion // Serialization Constructor

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion

		/// <summary>
		/// Adds a tool based on a key from the <see cref="UltraToolbarsManager.Tools"/> collection.
		/// </summary>
		/// <param name="key">Key of the tool to add to the collection. The key must exist in the
		/// <see cref="UltraToolbarsManager.Tools"/> collection.</param>
		/// <returns>A <see cref="ToolBase"/> object added to the collection.</returns>
		/// <seealso cref="AddTool(string,bool)"/>
		/// <seealso cref="AddToolRange( string[] )"/>
		/// <seealso cref="InsertTool( int,string)"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
		public ToolBase AddTool( string key )
		{
			return this.AddTool( key, false );
		}

		/// <summary>
		/// Adds a tool based on a key from the <see cref="UltraToolbarsManager.Tools"/> or
		/// <see cref="UltraToolbarsManager.MergedTools"/> collection.
		/// </summary>
		/// <param name="key">Key of the tool to add to the collection.
		/// The key must exist in the <see cref="UltraToolbarsManager.Tools"/>
		/// or <see cref="UltraToolbarsManager.MergedTools"/> collection, depending
		/// on the <paramref name="isMergedToolKey"/> value.</param>
		/// <param name="isMergedToolKey">
		/// If <b>true</b>, the key needs to present in the <b>MergedTools</b> collection.
		/// If <b>false</b>, the key needs to be present in the <b>Tools</b> collection.
		/// </param>
		/// <returns>A <see cref="ToolBase"/> added to the collection.</returns>
		/// <seealso cref="AddTool(string)"/>
		/// <seealso cref="AddToolRange( string[] )"/>
		/// <seealso cref="InsertTool( int,string)"/>
		/// <seealso cref="InsertTool( int,string,bool)"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
		public ToolBase AddTool( string key, bool isMergedToolKey )
		{
			// Adding is inserting at Count, so the key lookup and the errors are the same as in
			// InsertTool.
			return this.InsertToolHelper( this.Count, key, isMergedToolKey );
		}

        /// <summary>
        /// Adds the specified tools to the end of the collection.
        /// </summary>
        /// <param name="keys">Keys of the tools to add.</param>
        /// <seealso cref="AddTool( string )"/>
        /// <seealso cref="InsertTool( int,string)"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
        public void AddToolRange(string[] keys)
        {
			// Stops at the first key that is not found; keys before it stay added.
			foreach ( string key in keys )
				this.AddTool(key);
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
        /// <seealso cref="RootToolsCollection"/>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void Clear()
		{
			base.Clear();
		}

		/// <summary>
        /// Inserts a new <see cref="ToolBase"/> with the specified key in the <see cref="UltraToolbarsManager.Tools"/> collection at the specified index.
		/// </summary>
		/// <param name="index">Index at which the new tool is inserted.</param>
		/// <param name="key">Tool key in the <see cref="UltraToolbarsManager.Tools"/> collection. The key must exist 
		/// in the <see cref="UltraToolbarsManager.Tools"/> collection.</param>
		/// <returns>The added <see cref="ToolBase"/>.</returns>
		/// <seealso cref="AddTool( string )"/>
		/// <seealso cref="AddToolRange( string[] )"/>
		/// <seealso cref="InsertTool( int,string,bool)"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
		public ToolBase InsertTool( int index, string key )
		{
			return this.InsertTool(index, key, false);
		}

		/// <summary>
		/// Inserts a tool based on a key from the <see cref="UltraToolbarsManager.Tools"/> or
		/// <see cref="UltraToolbarsManager.MergedTools"/> collection.
		/// </summary>
		/// <param name="index">Index at which the tool is inserted.</param>
		/// <param name="key">Tool key in the <see cref="UltraToolbarsManager.Tools"/> collection. The key must exist 
		/// in the <see cref="UltraToolbarsManager.Tools"/> or <see cref="UltraToolbarsManager.MergedTools"/> collection.</param>
		/// <param name="isMergedToolKey">
		/// If <b>true</b>, the key needs to present in the <b>MergedTools</b> collection.
		/// If <b>false</b>, the key needs to be present in the <b>Tools</b> collection.
		/// </param>
		/// <returns>A <see cref="ToolBase"/> inserted into the collection.</returns>
		/// <seealso cref="AddTool( string )"/>
		/// <seealso cref="AddTool( string,bool)"/>
		/// <seealso cref="AddToolRange( string[] )"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
		public ToolBase InsertTool( int index, string key, bool isMergedToolKey )
		{
			return this.InsertToolHelper( index, key, isMergedToolKey );
		}

		/// <summary>
		/// Inserts the specified tools to the collection.
		/// </summary>
        /// <param name="index">Index at which the tools are inserted.</param>
		/// <param name="keys">Keys of the tools to insert.</param>
		/// <seealso cref="AddTool( string )"/>
		/// <seealso cref="AddTool( string,bool)"/>
		/// <seealso cref="InsertTool( int,string)"/>
		/// <seealso cref="InsertTool( int,string,bool)"/>
        /// <seealso cref="RootToolsCollection"/>
        /// <seealso cref="ToolsCollection"/>
        /// <seealso cref="ToolBase"/>
		public void InsertToolRange( int index, string[] keys )
		{
			// index is advanced after each insert so the keys keep their order; with index 2 and
			// keys {a, b}, a lands at 2 and b at 3. A missing key throws and leaves the earlier
			// keys inserted.
			foreach ( string key in keys )
				this.InsertTool(index++, key);
		}

		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		/// <param name="tool">Tool to remove.</param>
        /// <seealso cref="RootToolsCollection"/>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void Remove(ToolBase tool)
		{
			base.Remove(tool);
		}

        /// <summary>
        /// Removes the tool at the specified index in the collection.
        /// </summary>
        /// <param name="index">Index of the tool to be removed.</param>
        /// <seealso cref="RootToolsCollection"/>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}


		#region GetKeyTipProviders

		/// <summary>
		/// Flattens the key tip providers of every tool, in collection order, into one array.
		/// </summary>
		internal IKeyTipProvider [] GetKeyTipProviders()
		{
			List<IKeyTipProvider> list = new List<IKeyTipProvider>();
			foreach( ToolBase tool in this )
			{
				list.AddRange( tool.GetKeyTipProviders() );
			}

			return list.ToArray();
		}

		#endregion // GetKeyTipProviders

		#region GetNextTool

		/// <summary>
		/// Returns the tool after startAtTool that passes the filters, or null. A null start means
		/// the first position, which is the system menu when the owning toolbar shows one. The
		/// quick customize tool, when shown, follows the last tool.
		/// </summary>
		internal ToolBase GetNextTool( ToolBase startAtTool, 
			bool visibleToolsOnly, 
			bool selectableToolsOnly, 
			bool recentlyUsedToolsOnly, 
			bool wrapAround )
		{
			int startIndex;

			if ( startAtTool != null )
			{
				// The system menu comes before index 0, so the search goes on from the first tool.
				if ( startAtTool is SystemMenuTool )
					startIndex = 0;
				else if ( startAtTool is QuickCustomizeToolBase )
					return wrapAround ? this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
				else
					startIndex = this.IndexOf( startAtTool ) + 1;
			}
			else
				startIndex = -1;

			UltraToolbarBase ownerAsToolbar = this.Owner as UltraToolbarBase;

			if ( startIndex < 0 )
			{
				if ( ownerAsToolbar != null && ownerAsToolbar.ShowSystemMenu )
					return this.ToolbarsManager.SystemMenu;

				// The system menu is not shown, start form the beginning of the collection
				startIndex = 0;
			}

			for ( int i = startIndex; i < this.Count; i++ )
			{
				if ( ( ! visibleToolsOnly || this[i].VisibleResolved ) && 
					( ! selectableToolsOnly || ( this[i].EnabledResolved && this[i].CanActivate ) ) &&
					( ! recentlyUsedToolsOnly || this[i].RecentlyUsedResolved ) )
				{
					return this[i];
				}
			}

			if ( ownerAsToolbar != null && ownerAsToolbar.ShowQuickCustomizeTool )
				return ownerAsToolbar.QuickCustomizeTool;

			// The recursive call passes wrapAround false so it runs at most once. startIndex 0
			// means the whole collection was just searched and nothing would be gained.
			return  wrapAround && startIndex > 0 ?
			        this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) :
					null;
		}

		#endregion // GetNextTool

		#region GetPreviousTool

		/// <summary>
		/// Mirror of GetNextTool: the quick customize tool comes before the last tool when
		/// searching backward, and the system menu follows the first.
		/// </summary>
		internal ToolBase GetPreviousTool( ToolBase startAtTool, 
			bool visibleToolsOnly, 
			bool selectableToolsOnly, 
			bool recentlyUsedToolsOnly, 
			bool wrapAround )
		{
			int startIndex = this.Count - 1;

			UltraToolbarBase ownerAsToolbar = this.Owner as UltraToolbarBase;

			if ( startAtTool != null )
			{
				if ( startAtTool is SystemMenuTool )
					return wrapAround ? this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;

				// Starting from the quick customize tool keeps startIndex at Count - 1, so the
				// last tool is tried next.
				if ( ! ( startAtTool is QuickCustomizeToolBase ) )
					startIndex = this.IndexOf( startAtTool ) - 1;
			}
			else if ( ownerAsToolbar != null && ownerAsToolbar.ShowQuickCustomizeTool )
				return ownerAsToolbar.QuickCustomizeTool;

			for ( int i = startIndex; i >= 0; i-- )
			{
				if ( ( ! visibleToolsOnly || this[i].VisibleResolved ) && 
					( ! selectableToolsOnly || ( this[i].EnabledResolved && this[i].CanActivate ) ) &&
					( ! recentlyUsedToolsOnly || this[i].RecentlyUsedResolved ) )
				{
					return this[i];
				}
			}

			if ( ownerAsToolbar != null && ownerAsToolbar.ShowSystemMenu )
				return this.ToolbarsManager.SystemMenu;

			// With startIndex already at Count - 1 the whole collection was searched, so wrapping
			// adds nothing.
			return wrapAround && startIndex < this.Count - 1 ?
			        this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) :
					null;
		}

		#endregion // GetPreviousTool

        #region HookUpTools
        /// <summary>
        /// Ensure that tools are properly hooked up to the shared properties of their root tools.
        /// </summary>
        /// <remarks>
        /// Hooks-up actual tools from "this" collection to the tools collection of UltraToolbarManager.
        /// </remarks>
        internal void HookUpTools()
        {
            // Cache the uncustomized tool info on the tools.
            this.CacheUnCustomizedToolInfoOnTools();

			// Without a manager there is no root tool collection to link against, so the tools are
			// left as they are.
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( mgr == null )
				return;

			for ( int i = 0; i < this.Count; i++ )
			{
				ToolBase tool = this[i];

				ToolBase rootTool = mgr.GetRootTool( tool );

				if ( rootTool != null )
				{
					tool.InternalSetSharedProps( rootTool.SharedProps );
				}
				else
				{
					try
					{
						// A tool with no root tool gets a clone, which takes over its shared
						// properties and becomes the root tool.
						ToolBase newTool = tool.CloneForRootTool();
                        newTool.SharedProps.InitializeFrom( tool.SharedProps );
						mgr.Tools.Add( newTool );
						// The root is read back by key because Add may not keep the tool under
						// that key; a null result falls through to removal.
						rootTool = mgr.Tools[ tool.Key ];

						if ( rootTool != null )
						{							
							tool.InternalSetSharedProps( rootTool.SharedProps );
							continue;
						}
					}
					catch ( Exception )
					{
					}

                    // The tool could not be hooked up to a root tool,
                    // so remove it from this collection.
                    this.RemoveAt(i);
                    // Steps back so the loop reaches the tool that moved into slot i after the
                    // removal.
                    i--;
				}
			}
        }
        #endregion //HookUpTools

        #region VisibleIndexOf
        /// <summary>
        /// Index among visible tools only: each hidden tool before it lowers the index by one. A
        /// tool not in the collection gives -1.
        /// </summary>
        internal int VisibleIndexOf( ToolBase tool )
		{
			int index = this.IndexOf( tool );

			for ( int i = index - 1; i >= 0; i-- )
				if ( ! this[i].IsVisible(false) )
					index--;

			return index;		
		}

		#endregion // VisibleIndexOf

        #region InsertToolHelper
        /// <summary>
        /// Inserts the tool found by key in the manager's Tools or MergedTools collection. The
        /// message of the InvalidOperationException depends on the owner type, and an unknown key
        /// throws ArgumentException.
        /// </summary>
        private ToolBase InsertToolHelper( int index, string key, bool isMergedToolKey )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( mgr == null )
			{
				if ( this.OwnerIsToolbar )
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_85"));
				else if ( this.OwnerIsPopupMenu )
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_86"));
				else
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_87"));
			}

			ToolsCollectionBase underlyingCollection = isMergedToolKey ? mgr.MergedTools : mgr.Tools;

			int toolIndex = underlyingCollection.IndexOf(key);

			if ( toolIndex < 0 )
				throw new ArgumentException( SR.GetString("LER_Exception_10", key) );

			// InternalInsertAt returns the position actually used, and the tool at that position
			// is returned. A menu instance's tools go into its root menu's, which this collection
			// follows: reading Count brings it in step before the tool is read.
			int position = this.InternalInsertAt( underlyingCollection[ toolIndex ], index, true );
			return position < this.Count ? this[ position ] : null;
		}

		#endregion // InsertToolHelper

        #region NewToolPlaceHolder

        /// <summary>
        /// Returns null unless the manager is customizing, the dialog asks for the place-holder and
        /// the owner can take new tools; otherwise one instance is created and reused.
        /// </summary>
        internal Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool NewToolPlaceHolder
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( mgr == null || ! mgr.Customizing )
					return null;

				if ( ! mgr.CustomizeDialog.ShouldDisplayNewToolPlaceHolder( this.Owner ) )
					return null;

				// None of these owners can have the tool place-holder.
				//
				if ( this.OwnerIsOptionSet || this.OwnerIsSharedProps || this.OwnerIsToolbarsManager )
					return null;

				// Check for anything that cannot be modified.
				//
				if ( this.OwnerIsToolbar && ! (this.Owner as UltraToolbarBase).CanBeModified )
					return null;

				if ( this.OwnerIsPopupMenu && mgr.IsDesignMode && ( this.Owner as ToolBase ).InheritedResolved )
					return null;

				if ( this.OwnerIsRibbonGroup && ! (this.Owner as RibbonGroup).CanBeModified )
					return null;

                if ( this.OwnerIsToolbar && ((UltraToolbarBase)this.Owner).OwningTaskPaneToolbar != null )
                    return null;

                if ( this.OwnerIsToolbar && ((UltraToolbarBase)this.Owner).IsBumpedToolsToolbar )
                    return null;

				if ( this.OwnerIsToolbar && ( (UltraToolbarBase)this.Owner ).ToolbarType == ToolbarType.ControlContainerHostForPopupMenu )
					return null;

				// Lazy instantiation...
				//
				if ( null == this.newToolPlaceHolder )
					this.newToolPlaceHolder = new Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool( this );

				return this.newToolPlaceHolder;
			}
		}

        #endregion //NewToolPlaceHolder
    }
}
