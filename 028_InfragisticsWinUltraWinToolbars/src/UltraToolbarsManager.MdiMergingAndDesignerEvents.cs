/*
 * Merges an active MDI child's toolbars manager into this parent manager and answers designer,
 * form, context-menu and editor events. MergeMdiChild runs four steps in a fixed order: root
 * tools, toolbars, the tools on those toolbars, then popup menu items. It then merges the ribbon,
 * mini toolbar and navigation toolbar, all inside one update batch with isMergingMdiChild set. The
 * later steps read links the earlier ones set, such as the underlying tool of each merge root tool
 * and the underlying toolbar of each merge toolbar. The designer handlers pass changes on tools
 * and value lists to the objects that own them, so the design environment records the right
 * component.
 */
#region Infragistics Source Cleanup Region

#pragma warning disable 0436 // Suppress Namespace conflict with classes in Visual Basic Power Pack

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Notifications;

#endregion // Infragistics Source Cleanup Region


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager Class

	/// <summary>
	/// A non-visual, composite component which manages a collection of toolbars and their tools. Also performs other tasks such as implementing tool shortcut keys,
	/// sharing tool settings between toolbars and persisting tool customizations between sessions.
	/// </summary>
	public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase,
											   Infragistics.Shared.IUltraLicensedComponent,
											   System.ComponentModel.ISupportInitialize,
											   IToolsCollectionOwner,
											   System.ComponentModel.IExtenderProvider,
											   System.Windows.Forms.IMessageFilter,
											   IImageListProvider,
											   Infragistics.Win.IPopupItemProvider,
											   IToolbarsManager,
											   ICodeDomSerializableEX,
											   IValidatorClient,
											   System.Configuration.IPersistComponentSettings,
											   IHandleUserPreferenceChanged,
											   INotificationBadgeSettingsOwner
	{
        #region Methods

		#region MdiMerging

		#region MergeMdiChild

		/// <summary>
		/// Order matters here. MergeMdiChildMenuTools walks MergedTools whose underlying tools
		/// MergeMdiChildRootTools has just assigned, and MergeMdiChildToolbarTools uses the
		/// UnderlyingToolbar links that MergeMdiChildToolbars sets up.
		/// </summary>
		private void MergeMdiChild( UltraToolbarsManager childToolbarsManager )
		{
			// Only the outermost caller opens and closes the update batch, so a nested call never
			// ends an outer batch early.
			bool wasUpdating = this.IsUpdating;
			if ( !wasUpdating )
				this.BeginUpdate( );

			// The previous value is saved and restored instead of reset to false, so a nested
			// merge leaves an outer merge's flag in place.
			bool wasMergingMdiChild = this.isMergingMdiChild;
			this.isMergingMdiChild = true;

			try
			{
				this.MergeMdiChildRootTools( childToolbarsManager );
				this.MergeMdiChildToolbars( childToolbarsManager );
				this.MergeMdiChildToolbarTools( );
				this.MergeMdiChildMenuTools( );

				// Either side having a ribbon is enough to run the ribbon merge; the same rule
				// applies to the mini toolbar and navigation toolbar below.
				if ( this.HasRibbon || childToolbarsManager.HasRibbon )
					this.Ribbon.MergeMdiChild( childToolbarsManager.Ribbon );

				if ( this.HasMiniToolbar || childToolbarsManager.HasMiniToolbar )
					this.MiniToolbar.MergeMdiChildToolbar( childToolbarsManager.MiniToolbar );

				if ( this.HasNavigationToolbar || childToolbarsManager.HasNavigationToolbar )
					this.NavigationToolbar.MergeMdiChildToolbar( childToolbarsManager.NavigationToolbar );
			}
			finally
			{
				// Restoring in finally means a failing merge step cannot leave the flag set or the
				// update batch open.
				this.isMergingMdiChild = wasMergingMdiChild;

				if ( !wasUpdating )
					this.EndUpdate( );
			}

			// Resize the floating windows and show the ones whose toolbars became visible.
			//
			foreach ( FloatingToolbarWindowBase window in this.FloatingWindows )
			{
				// Only windows whose toolbar is still floating get their size recalculated for the
				// merged content.
				if ( null != window && null != window.Toolbar && window.Toolbar.DockedPosition == DockedPosition.Floating )
					window.SetWindowSize( );

				// Windows that were hidden and whose toolbar is now visible are shown without
				// activation, so focus stays where it was.
				if ( !window.Visible && window.Toolbar.VisibleResolved && window.Toolbar.DockedPosition == DockedPosition.Floating )
					window.ShowNoActivate( );
			}

			// This runs after the update batch has ended and marks any cached tool layouts as out
			// of date.
			this.BumpToolLayoutVersion( );
		}

		#endregion // MergeMdiChild

		#region MergeMdiChildRootTools

		/// <summary>
		/// Performs a merge join over three lists ordered by ToolListComparer. Because both cursors
		/// only move forward, each list is walked once. For example, with parent [A, C] and child
		/// [B, C]: B stops the parent cursor at C, finds no match and falls back to B's own
		/// MergeType; C then matches the parent's C and goes through MergeWithChildRootTool.
		/// </summary>
		private void MergeMdiChildRootTools( UltraToolbarsManager childToolbarsManager )
		{
			IComparer<ToolBase> comparer = ToolListComparer.Instance;
			List<ToolBase> parentTools = this.CachedToolsList;
			List<ToolBase> childTools = childToolbarsManager.CachedToolsList;
			// The merged tools are copied before sorting, so MergedTools itself keeps its order.
			List<ToolBase> mergeRootTools = this.MergedTools.CloneIntoList( );

			if ( mergeRootTools.Count > 1 )
				mergeRootTools.Sort( comparer );

			// Clearing every parent tool's merge state first stops results from a previously
			// merged child from carrying over.
			for ( int i = 0; i < parentTools.Count; i++ )
				parentTools[ i ].ResetParentMergeState( );

			// Every existing merge root tool starts hidden. Only those matched to a tool of this
			// child are unhidden below, so roots left over from an earlier child stay hidden.
			for ( int i = 0; i < mergeRootTools.Count; i++ )
				mergeRootTools[ i ].IsHiddenByMdiMerge = true;

			int parentIndex = 0;
			int mergeIndex = 0;

			// Both lists are sorted, so walk them side by side with the child's tools.
			//
			foreach ( ToolBase childTool in childTools )
			{
				// The parent cursor skips parent tools that sort before the current child tool.
				while ( parentIndex < parentTools.Count && comparer.Compare( parentTools[ parentIndex ], childTool ) < 0 )
					parentIndex++;

				ToolBase parentTool = parentIndex < parentTools.Count ? parentTools[ parentIndex ] : null;
				bool needsMergeRootTool = false;

				if ( null != parentTool && comparer.Compare( parentTool, childTool ) == 0 )
				{
					MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( parentTool, childTool );
					// The parent tool decides through the out parameter whether a separate merge
					// root tool is still needed.
					parentTool.MergeWithChildRootTool( mergeType, childTool, out needsMergeRootTool );
					parentIndex++;
				}
				else
				{
					// The child tool has no parent counterpart here. These four merge types need a
					// merge root tool; any other type leaves the child tool unmerged.
					switch ( childTool.SharedProps.MergeType )
					{
						case MenuMergeType.Default:
						case MenuMergeType.Add:
						case MenuMergeType.MergeItems:
						case MenuMergeType.Replace:
							needsMergeRootTool = true;
							break;
					}
				}

				if ( !needsMergeRootTool )
					continue;

				// A second forward-only cursor over the sorted merge roots. A root that compares
				// equal to the child tool is reused, so no duplicate root is created.
				while ( mergeIndex < mergeRootTools.Count && comparer.Compare( mergeRootTools[ mergeIndex ], childTool ) < 0 )
					mergeIndex++;

				ToolBase existingMergeTool = mergeIndex < mergeRootTools.Count ? mergeRootTools[ mergeIndex ] : null;
				ToolBase mergeRootTool = null;

				// If no root compares equal, a new one is created from the child tool, which
				// receives this manager.
				if ( null != existingMergeTool && comparer.Compare( existingMergeTool, childTool ) == 0 )
					mergeRootTool = existingMergeTool;
				else
					mergeRootTool = childTool.CreateMergeRootTool( this );

				// CreateMergeRootTool can return null; the child tool then simply gets no merge
				// root.
				if ( null != mergeRootTool )
				{
					// The root is pointed at this child's tool and unhidden, so it represents the
					// current child.
					mergeRootTool.InternalSetUnderlyingTool( childTool );
					mergeRootTool.IsHiddenByMdiMerge = false;
				}
			}
		}

		#endregion // MergeMdiChildRootTools

		#region MergeMdiChildToolbars

		/// <summary>
		/// Brings the child's ordinary toolbars into the parent, either by merging them into parent
		/// toolbars with the same key or by cloning them. It then handles the main menu bar
		/// separately and finally hides, or docks, every merge toolbar depending on whether it
		/// belongs to the active child.
		/// </summary>
		private void MergeMdiChildToolbars( UltraToolbarsManager childToolbarsManager )
		{
			// Each parent toolbar is told a merge is starting before any child toolbar touches it.
			foreach ( UltraToolbar parentToolbar in this.Toolbars )
				parentToolbar.OnBeforeMdiMerge( );

			List<UltraToolbar> addedToolbars = new List<UltraToolbar>( );

			foreach ( UltraToolbar childToolbar in childToolbarsManager.Toolbars )
			{
				// The main menu bar is handled after this loop, and toolbars with any ToolbarType
				// other than None are skipped entirely.
				if ( childToolbar.IsMainMenuBar || childToolbar.ToolbarType != ToolbarType.None )
					continue;

				int index = this.Toolbars.IndexOf( childToolbar.Key );
				UltraToolbar toolbar = index < 0 ? null : this.Toolbars[ index ];
				bool isTypeCollision = false;
				bool isMainMenuBarCollision = false;
				string mergeKey = null;

				if ( null != toolbar )
				{
					// A collision occurs when keys match but one toolbar is a task pane and the
					// other is not, or when the parent's toolbar is the main menu bar. Such
					// toolbars are redirected to a reserved key. For example, a child standard
					// toolbar "Edit" meeting a parent task pane "Edit" looks up
					// "_mdichild.merge.collision.key_Edit".
					isTypeCollision = toolbar.IsTaskPaneToolbar != childToolbar.IsTaskPaneToolbar;
					isMainMenuBarCollision = toolbar.IsMainMenuBar;

					int mergeIndex = -1;

					if ( isTypeCollision )
					{
						mergeKey = "_mdichild.merge.collision.key_" + childToolbar.Key;
						mergeIndex = this.Toolbars.IndexOf( mergeKey );
					}
					else if ( isMainMenuBarCollision )
					{
						mergeKey = "_mdichild.toolbar.reserved.key_";
						mergeIndex = this.Toolbars.IndexOf( mergeKey );
					}

					// If a toolbar already holds the reserved key, the child merges into it and
					// this iteration ends.
					if ( 0 <= mergeIndex )
					{
						toolbar = this.Toolbars[ mergeIndex ];
						toolbar.MergeWithChildToolbar( childToolbar );
						continue;
					}
				}

				// A clone is made when no toolbar has the child's key, or when a collision found
				// no reserved-key toolbar yet.
				if ( null == toolbar || isMainMenuBarCollision || isTypeCollision )
				{
					toolbar = (UltraToolbar)childToolbar.Clone( );
					addedToolbars.Add( toolbar );
					toolbar.IsMdiMergeToolbar = true;
					toolbar.InitialDockPending = true;

					// Clones under a reserved key go in through InternalAdd; clones keeping the
					// child's key go in through the normal Add.
					if ( isTypeCollision || isMainMenuBarCollision )
					{
						toolbar.Key = mergeKey;
						this.Toolbars.InternalAdd( toolbar, true );
					}
					else
						this.Toolbars.Add( toolbar );
				}

				// Both matched parent toolbars and fresh clones reach this point and are merged
				// with the child toolbar.
				toolbar.MergeWithChildToolbar( childToolbar );
			}

			// If the parent has a main menu bar, it is unhidden and, when it is itself a merge
			// toolbar, pointed at the child's bar. Otherwise the child's bar is cloned under a
			// reserved key.
			UltraToolbar childMainMenuBar = childToolbarsManager.MainMenuBar;

			if ( null != childMainMenuBar )
			{
				UltraToolbar mainMenuBar = this.MainMenuBar;

				if ( null != mainMenuBar )
				{
					mainMenuBar.IsHiddenByMdiMerge = false;

					if ( mainMenuBar.IsMdiMergeToolbar )
						mainMenuBar.InternalSetUnderlyingToolbar( childMainMenuBar );
				}
				else
				{
					UltraToolbar mergeMainMenuBar = childMainMenuBar.Clone( ) as UltraToolbar;
					addedToolbars.Add( mergeMainMenuBar );
					mergeMainMenuBar.IsMdiMergeToolbar = true;
					mergeMainMenuBar.Key = "_mdi.mainmenu.reserved.key_";
					this.Toolbars.InternalAdd( mergeMainMenuBar, true );
					mergeMainMenuBar.MergeWithChildToolbar( childMainMenuBar );
				}
			}

			List<UltraToolbar> existingToolbars = new List<UltraToolbar>( );
			List<UltraToolbar> newToolbars = new List<UltraToolbar>( );

			// Any merge toolbar not linked to the active child's manager is hidden, which hides
			// toolbars left over from children merged earlier.
			foreach ( UltraToolbar mergeToolbar in this.Toolbars )
			{
				if ( !mergeToolbar.IsMdiMergeToolbar )
					continue;

				if ( null == mergeToolbar.UnderlyingToolbar || mergeToolbar.UnderlyingToolbar.ToolbarsManager != this.ActiveMdiChildManager )
				{
					mergeToolbar.IsHiddenByMdiMerge = true;
				}
				else
				{
					mergeToolbar.IsHiddenByMdiMerge = false;

					if ( mergeToolbar.VisibleResolved )
					{
						// Toolbars that were already present are kept apart from toolbars cloned
						// in this pass.
						if ( addedToolbars.Contains( mergeToolbar ) )
							newToolbars.Add( mergeToolbar );
						else
							existingToolbars.Add( mergeToolbar );
					}
				}
			}

			// Existing toolbars are docked before new ones, so the ones cloned in this pass go
			// after them.
			this.AddToolbarsToDockArea( existingToolbars );
			this.AddToolbarsToDockArea( newToolbars );
		}

		#endregion // MergeMdiChildToolbars

		#region MergeMdiChildToolbarTools

		/// <summary>
		/// The main menu bar merges its tools against the active child's main menu bar. Every other
		/// toolbar merges against its own UnderlyingToolbar, which is set only for toolbars linked
		/// in MergeMdiChildToolbars.
		/// </summary>
		private void MergeMdiChildToolbarTools( )
		{
			if ( null != this.MainMenuBar )
				this.MainMenuBar.MergeMdiChildToolbar( this.ActiveMdiChildManager.MainMenuBar );

			foreach ( UltraToolbar toolbar in this.Toolbars )
			{
				if ( !toolbar.IsMainMenuBar )
					toolbar.MergeMdiChildToolbar( toolbar.UnderlyingToolbar );
			}
		}

		#endregion // MergeMdiChildToolbarTools

		#region MergeMdiChildMenuTools

		/// <summary>
		/// Works in two passes. First, each merged popup menu takes in the items of its underlying
		/// child popup. Second, each visible popup in the parent's own Tools is matched to a child
		/// popup, either through its link or by key, and merged according to the resolved merge
		/// type.
		/// </summary>
		private void MergeMdiChildMenuTools( )
		{
			foreach ( ToolBase mergedTool in this.MergedTools )
			{
				PopupMenuTool mergedPopupMenu = mergedTool as PopupMenuTool;
				if ( null != mergedPopupMenu )
				{
					PopupMenuTool underlyingPopupMenu = mergedTool.UnderlyingTool as PopupMenuTool;
					if ( null != underlyingPopupMenu )
						mergedPopupMenu.Tools.MergeMdiChildTools( underlyingPopupMenu.Tools );
				}
			}

			foreach ( ToolBase tool in this.Tools )
			{
				PopupMenuTool popupMenu = tool as PopupMenuTool;
				if ( null == popupMenu || popupMenu.IsHiddenByMdiMerge )
					continue;

				PopupMenuTool childPopupMenu = popupMenu.UnderlyingTool as PopupMenuTool;
				// A tool whose underlying tool is itself counts as having no child counterpart.
				if ( childPopupMenu == popupMenu )
					childPopupMenu = null;

				// When nothing is linked, the child is searched by key. This happens only if no
				// visible merge root tool with the same key and tool type already stands for that
				// child menu, so its items are not merged twice.
				if ( null == childPopupMenu && null != this.ActiveMdiChildManager )
				{
					PopupMenuTool mergeRootPopupMenu = this.MergedTools[ ( (Infragistics.Shared.IKeyedSubObjectEx)tool ).KeyLowercaseInterned,
						ToolTypeID.GetToolTypeIDFromType( tool.GetType( ) ) ] as PopupMenuTool;

					if ( null == mergeRootPopupMenu || mergeRootPopupMenu.IsHiddenByMdiMerge )
					{
						int index = this.ActiveMdiChildManager.Tools.IndexOf( popupMenu.Key );
						if ( index >= 0 )
							childPopupMenu = this.ActiveMdiChildManager.Tools[ index ] as PopupMenuTool;
					}
				}

				if ( null != childPopupMenu )
				{
					MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( popupMenu, childPopupMenu );
					// Only MergeItems and Replace link the popup to the child and merge items; any
					// other resolved type makes no change in this pass.
					if ( mergeType == MenuMergeType.MergeItems || mergeType == MenuMergeType.Replace )
					{
						popupMenu.InternalSetUnderlyingTool( childPopupMenu );
						popupMenu.Tools.MergeMdiChildTools( childPopupMenu.Tools );
					}
				}
				else
				{
					// A popup with no child counterpart is still passed to MergeMdiChildTools,
					// with null as the child items.
					popupMenu.Tools.MergeMdiChildTools( null );
				}
			}
		}

		#endregion // MergeMdiChildMenuTools

		#endregion // MdiMerging

		#region NotifyXXXOfComponentChanging & ...Changed

		/// <summary>
		/// GetService yields no IComponentChangeService outside a designer, and then the
		/// notification is silently skipped. The null member reports a change to the whole
		/// component.
		/// </summary>
		private void NotifyDesignEnvironmentOfComponentChanging( object changingValue )
		{
			// Notify the design environment that this component's Site.Container is changing.
			System.ComponentModel.Design.IComponentChangeService componentChangeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( null != componentChangeService )
				componentChangeService.OnComponentChanging( changingValue, null );
		}

		/// <summary>
		/// As with the changing notification: there is no service outside a designer, and the null
		/// member and values report a whole-component change.
		/// </summary>
		private void NotifyDesignEnvironmentOfComponentChanged( object changedValue )
		{
			// Notify the design environment that this component's Site.Container has changed.
			System.ComponentModel.Design.IComponentChangeService componentChangeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

            if (null != componentChangeService)
                componentChangeService.OnComponentChanged(changedValue, null, null, null);
		}
		#endregion // NotifyXXXOfComponentChanging & ...Changed	

		#region NotifyToolbarDragXXXX

		/// <summary>
		/// waitingToSendToolbarDragStart is true between drags. Start clears it after notifying, so
		/// repeated start calls during one drag notify the customize dialog only once.
		/// </summary>
		private void NotifyToolbarDragStart( )
		{
			if ( !this.waitingToSendToolbarDragStart )
				return;

			try
			{
				if ( this.Customizing && null != this.CustomizeDialog )
					this.CustomizeDialog.DragItemStart( DragItemType.Toolbar );

				this.HideToolTip( false );

				this.waitingToSendToolbarDragStart = false;
			}
			catch
			{
				this.OnDragToolbarEnd( );
			}
		}

		private void NotifyToolbarDragEnd( )
		{
			// An end with no successful start before it is ignored, so the customize dialog never
			// gets an unmatched DragItemEnd.
			if ( this.waitingToSendToolbarDragStart )
				return;

			this.waitingToSendToolbarDragStart = true;

			if ( this.Customizing && null != this.CustomizeDialog )
				this.CustomizeDialog.DragItemEnd( DragItemType.Toolbar );
		}
		#endregion // NotifyToolbarDragXXXX

		#region NotifyFloatingWindowsOfToolbarFadeTimerChange

		private void NotifyFloatingWindowsOfToolbarFadeTimerChange( )
		{
			// The field is checked directly, and the loop is skipped when no floating windows
			// exist.
			if ( null != floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase window in floatingWindows )
					window.OnFloatingToolbarFadeTimer( );
			}
		}
		#endregion // NotifyFloatingWindowsOfToolbarFadeTimerChange	

		#region NotifyCustomizeModeChange

		internal void NotifyCustomizeModeChange( )
		{
			// Whether to begin or end comes from the customizing field, so the caller must set it
			// before calling. Tools are notified before the ribbon.
			this.NotifyToolsOfCustomizeModeChange( );

			if ( this.HasRibbon )
			{
				if ( this.customizing )
					this.Ribbon.OnCustomizeModeBegin( );
				else
					this.Ribbon.OnCustomizeModeEnd( );
			}
		}
		#endregion // NotifyCustomizeModeChange

		#region NotifyToolsOfCustomizeModeChange

		private void NotifyToolsOfCustomizeModeChange( )
		{
			this.NotifyToolsOfCustomizeModeChangeHelper( this.Tools );

			if ( null != this.mergedTools )
				this.NotifyToolsOfCustomizeModeChangeHelper( this.mergedTools );
		}

		/// <summary>
		/// Both each root tool and every instance of it placed on toolbars or menus are switched
		/// into or out of customize mode.
		/// </summary>
		private void NotifyToolsOfCustomizeModeChangeHelper( ToolsCollectionBase tools )
		{
			foreach ( ToolBase tool in tools )
			{
				if ( this.customizing )
					tool.OnCustomizeModeBegin( );
				else
					tool.OnCustomizeModeEnd( );

				// Also for the instances if any.
				foreach ( ToolBase toolInstance in tool.SharedProps.ToolInstances )
				{
					if ( this.customizing )
						toolInstance.OnCustomizeModeBegin( );
					else
						toolInstance.OnCustomizeModeEnd( );
				}
			}
		}
		#endregion // NotifyToolsOfCustomizeModeChange

		#region OnActivationChanged

		private void OnActivationChanged( object sender, Infragistics.Win.DropDownManager.ActivationChangedEventArgs e )
		{
		}	
		#endregion // OnActivationChanged	

		#region OnActiveMdiChildResize

		/// <summary>
		/// A resize can come from maximizing, minimizing or restoring, so the child's window state
		/// is checked again.
		/// </summary>
		private void OnActiveMdiChildResize( object sender, EventArgs e )
		{
			this.CheckMdiChildWindowState( );
		}
		#endregion // OnActiveMdiChildResize	
    
		#region OnActiveMdiChildClosed

		private void OnActiveMdiChildClosed( object sender, EventArgs e )
		{
			// The ribbon is told only when the closing child was maximized, since that maximized
			// state ends with the close.
			if ( null != this.ribbon && this.cachedMdiChildWindowState == FormWindowState.Maximized )
				this.ribbon.OnMdiChildMaximizedStateChanged( );
		}
		#endregion // OnActiveMdiChildClosed	
    
		#region OnActiveMdiChildDisposed

		private void OnActiveMdiChildDisposed( object sender, EventArgs e )
		{
			// Even though we should've already unhocked from the child proeprly, the check
			// is here to be extra safe.
			//
			this.InternalSetActiveMdiChildManager( null, true );
		}
		#endregion // OnActiveMdiChildDisposed	

		#region OnActiveMdiChildTextChanged

		private void OnActiveMdiChildTextChanged( object sender, EventArgs e )
		{
			// Caption changes reach the ribbon only while the child is maximized, the same
			// condition the close handler uses.
			if ( null != this.ribbon && this.cachedMdiChildWindowState == FormWindowState.Maximized )
				this.ribbon.OnFormCaptionChanged( );
		}
		#endregion // OnActiveMdiChildTextChanged

		#region OnComponentAdded

		
		private void OnComponentAdded(object sender, ComponentEventArgs e)
		{
			// BeginInvoke needs a created handle, and it delays the refresh until after the
			// component add has finished.
			if ( e.Component is Infragistics.Win.UltraWinForm.IStatusBar && null != this.dockWithinContainer && this.dockWithinContainer.IsHandleCreated )
				this.dockWithinContainer.BeginInvoke( new MethodInvoker( this.RefreshPreferredViewStyleOnSiblingComponents ) );
		}

		#endregion // OnComponentAdded

		#region OnComponentChanged

		private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if ( e.Component == this.DockWithinContainer && null != this.DockWithinContainer )
			{
				// A null member means the whole container changed, so the caption is refreshed
				// then as well as for Text.
				if ( null == e.Member || "Text" == e.Member.Name )
				{
					if ( null != this.ribbon )
						this.ribbon.OnFormCaptionChanged( );
				}
			}	
			else if ( e.Component is ToolBase && !((ToolBase)e.Component).IsRootTool )
			{
				// Notify the designer that something has changed on the tool's owner.
				NotifyDesignEnvironmentOfComponentChanged(((ToolBase)e.Component).Owner);
			}
			else if ( e.Component is ValueList )
			{
				// Only the first ComboBoxTool found using this ValueList is handled. Each of its
				// instances reports a change on its owner, and then the loop breaks.
				foreach ( ToolBase tool in this.Tools )
				{
					if ( tool is ComboBoxTool && ( (ComboBoxTool)tool ).ValueList == (ValueList ) e.Component )
					{
						foreach ( ComboBoxTool toolInstance in tool.SharedProps.ToolInstances )
						{
							// Notify the designer that something has changed on the instance's owner.
							this.NotifyDesignEnvironmentOfComponentChanged(toolInstance.Owner);
						}

						break;
					}
				}
			}
		}

		#endregion // OnComponentChanged

		#region OnComponentChanging

		private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
		{
			// The change is forwarded as a whole when it is a property on this manager whose
			// descriptor ComponentType is unrelated to UltraToolbarsManager in both directions,
			// neither a base type nor a derived one.
			if ( e.Component == this && e.Member is System.ComponentModel.PropertyDescriptor
				&& !typeof(UltraToolbarsManager).IsAssignableFrom(((System.ComponentModel.PropertyDescriptor)e.Member).ComponentType) 
				&& !((System.ComponentModel.PropertyDescriptor)e.Member).ComponentType.IsAssignableFrom( typeof(UltraToolbarsManager)) )
			{
				// Notify the design environment that this component's Site.Container is changing.
				this.NotifyDesignEnvironmentOfChange( );
			}
			else if ( !Object.ReferenceEquals( e.Component, this ) )
			{
				if ( e.Component is ToolBase )
				{
					ToolBase tool = (ToolBase)e.Component;

					// A tool in this manager's Tools counts as a change to the manager. A non-root
					// tool elsewhere counts as a change to its owner.
					if ( this.Tools.Contains( tool ) )
						this.NotifyDesignEnvironmentOfChange( );
					else if ( !tool.IsRootTool )
						this.NotifyDesignEnvironmentOfComponentChanging( tool.Owner );
				}
				else if ( e.Component is ValueList )
				{
					foreach ( ToolBase tool in this.Tools )
					{
						// As in OnComponentChanged, only the first matching ComboBoxTool's
						// instances are reported, here as changing.
						if ( tool is ComboBoxTool && ( (ComboBoxTool)tool ).ValueList == (ValueList ) e.Component )
						{
							foreach ( ToolBase toolInstance in tool.SharedProps.ToolInstances )
							{
                                // Notify the designer that something is changing on the instance's owner.
                                this.NotifyDesignEnvironmentOfComponentChanging(toolInstance.Owner);		
							}

							break;
						}
					}
				}
			}
		}
		#endregion // OnComponentChanging	

		#region OnComponentRemoving


        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            // Runs only when this manager itself is removed from the design surface.
            if (e.Component == this)
            {
                this.UnhookDesignerEvents();
                this.UnhookFormEvents();

                // If the component is removed because of undo operation,
                // then don't destroy the docking areas because they get
                // added back in via undo operation. So just unhook the 
                // events.
                // 
                bool isUndoInProgress = false;
                try
                {					
                    // The undo engine type is found by name at run time, so no compile-time
                    // reference is needed. If it cannot be resolved, or any reflection step
                    // throws, isUndoInProgress stays false and the dock areas are destroyed.
                    const string undoEngineTypeName = "System.ComponentModel.Design.UndoEngine, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
                    Type type = Type.GetType(undoEngineTypeName, false);

                    if (null != type)
                    {
                        object undoEngine = this.GetService(type);

                        if (null != undoEngine)
                        {
                            System.Reflection.PropertyInfo propInfo = type.GetProperty("Enabled");
                            // If UndoEngine.Enabled is false, that means the undo/redo is
                            // in progress.
                            //
                            if (null != propInfo && !(bool)propInfo.GetValue(undoEngine, new object[] { }))
                                isUndoInProgress = true;
                        }
                    }
                }
                catch (Exception)
                {
                }

				// Only when undo is in progress, we'll un-hook the events so the docking areas 
				// get added back when the undo operation restores the component.
				//
				if ( isUndoInProgress )
                    this.UnhookDockAreas();
                else
                    this.DestroyDockingAreas();

                UnregisterDockWithinContainer();

				// If this is a form with rounded style and the component is being
				// removed from a design-time form, take away the rounded style border.
				//
				if ( this.IsFormRounded && null != this.DockWithinContainer && this.DockWithinContainer.IsHandleCreated 
                    && !DockWithinContainer.Disposing && this.DockWithinContainer is Form )
				{
                    // forceStandardDisplayStyle is forced on while
                    // SynchronizeFormBorderStyle(false) runs, so the form goes back to a standard
                    // border. It is restored in finally.
                    bool oldForceStandardDisplayStyle = this.forceStandardDisplayStyle;
                    this.forceStandardDisplayStyle = true;
					try
					{
						this.SynchronizeFormBorderStyle( false );
					}
					finally
					{
                        this.forceStandardDisplayStyle = oldForceStandardDisplayStyle;
					}
				}

                // Cleared last, because the steps above still read DockWithinContainer.
                this.dockWithinContainer = null;
            }
        }

        #endregion // OnComponentRemoving	

        #region OnComponentRename

        /// <summary>
        /// Keeps the dock areas' site names in step with the container's name. Each of the four
        /// areas gets "_" plus the container name, DOCK_AREA_NAME_SUFFIX and its Dock value; for a
        /// container named "Form1", the top area becomes "_Form1" + suffix + "Top".
        /// </summary>
        private void OnComponentRename(object sender, ComponentRenameEventArgs e)
        {
            if ( e.Component == this.dockWithinContainer )
            {
                // Synch up the dock areas' sites' names with the DockWithinContainer's name.
                //
                if ( null == this.dockAreas )
                    return;

                for ( int i = 0; i < 4; i++ )
                {
                    string siteName = string.Format("_{0}{1}{2}",
                        this.dockWithinContainer.Name,
                        UltraToolbarsManager.DOCK_AREA_NAME_SUFFIX,
                        this.dockAreas[i].Dock.ToString());

                    this.dockAreas[ i ].Site.Name = siteName;
                }
            }
        }

        #endregion // OnComponentRename

        #region OnContainerSizeChanged

		private void OnContainerSizeChanged( object sender, EventArgs e )
		{
			// An open ribbon auto-hide popup is closed when the container resizes.
			if ( this.HasRibbon && this.Ribbon.IsAutoHidePopupOpen )
				this.Ribbon.AutoHideMenuAgent.CloseDropDown( false );
		}
		#endregion // OnContainerSizeChanged

		#region OnContextMenuPopup

		/// <summary>
		/// Finds the menu key for this strip, first from the source control and its ancestors,
		/// otherwise from the registered entries, whose keys may be controls or notify icons.
		/// Nothing is shown when no key is found, and any exception while showing is swallowed.
		/// </summary>
		private void OnContextMenuPopup( object sender, System.ComponentModel.CancelEventArgs e )
		{
			ContextMenuStrip contextMenu = sender as ContextMenuStrip;

			if ( null == contextMenu )
				return;

			NotifyIcon notifyIcon = null;
			Control sourceControl = ToolbarsManagerUtilities.GetContextMenuSourceControl( contextMenu );

            string key = null;
			if ( null != sourceControl )
			{
				key = this.GetContextMenuUltra( sourceControl );

				if ( null == key )
				{
					// Walking up the parents lets a menu assigned to a container apply to its
					// child controls.
					for ( Control parentControl = ToolbarsManagerUtilities.GetParent( sourceControl ); null != parentControl; parentControl = ToolbarsManagerUtilities.GetParent( parentControl ) )
					{
						key = this.GetContextMenuUltra( parentControl );
						if ( null != key )
							break;
					}
				}
			}
			else if ( null != contextMenuUltras ) 
			{
				// With no source control, the registered entries are searched for this strip. An
				// entry keyed by a NotifyIcon rather than a Control marks a tray-icon menu.
				foreach ( System.Collections.DictionaryEntry entry in this.contextMenuUltras )
				{
					ContextMenuUltraData data = entry.Value as ContextMenuUltraData;
					if ( null != data && data.Menu == contextMenu )
					{
						key = data.Key;
						sourceControl = entry.Key as Control;
						if ( null != sourceControl )
							break;
						else
						{
							notifyIcon = entry.Key as NotifyIcon;
							break;
						}
					}					
				}
			}

			if ( null == key )
				return;

			// Close all other popups.
			//
			this.PopupManager.CloseAllPopups( false, true );

			try
			{
				if ( null != notifyIcon )
				{
					// Tray-icon menus open at the mouse position with no source control.
					this.ShowPopupForNotifyIcon( key, Control.MousePosition );
					return;
				}

				bool showMiniToolbar;
				Point loc;
				// Shift+F10 opens the menu at the center of the source control with no mini
				// toolbar. For a screen rectangle from (100,200) to (300,260), that gives
				// (200,230).
				if ( this.contextMenuShiftF10KeyPending )
				{
					showMiniToolbar = false;
					Rectangle r = sourceControl.RectangleToScreen( sourceControl.ClientRectangle );
					loc = new Point( ( r.Left + r.Right ) / 2, ( r.Top + r.Bottom ) / 2 );
				}
				else
				{
					// For a mouse click, the mini toolbar shows only if AutoShow includes the
					// OnContextMenuClick flag.
					showMiniToolbar = ( this.MiniToolbar.AutoShow & MiniToolbarAutoShow.OnContextMenuClick ) != 0;
					loc = Control.MousePosition;
				}

                // Hotkey mode is entered only when the menu was opened from the keyboard.
                if (this.contextMenuShiftF10KeyPending)
                    this.EnterHotkeyMode();

				this.ShowPopup( key, loc, sourceControl, showMiniToolbar );
			}
			catch {}

		}
		#endregion // OnContextMenuPopup

		#region OnDesignerHost_Activated

		private void OnDesignerHost_Activated( object sender, EventArgs e )
		{
			// If floating toolbars are supposed to be hidden when the parent (root) toolbars
			// manager is not active, then we don't need to tackle this. Otherwise show them
			// again when the designer form is activated.
			//
			if ( ! this.HideToolbarsResolved )
				this.ShowFloatingWindows( true );
		}
		#endregion // OnDesignerHost_Activated	

        #region OnDesignerHost_Deactivated

        private void OnDesignerHost_Deactivated( object sender, EventArgs e )
		{
			// If floating toolbars are supposed to be hidden when the parent (root) toolbars
			// manager is not active, then we don't need to tackle this. But if they are visible
			// we should hide them when the designer form is deactivated.
			//
			// Always call this function in case the global setting gets enabled while the
			// form is deactivated.
			//
			this.ShowFloatingWindows( false );
		}
		#endregion // OnDesignerHost_Deactivated	
    
		#region OnDesignerHost_LoadComplete

		private void OnDesignerHost_LoadComplete( object sender, EventArgs e )
		{
			IDesignerHost host = sender as IDesignerHost;
			// The handler unsubscribes itself, so it runs once for each designer host load.
			if ( null != host )
				host.LoadComplete -= new EventHandler( this.OnDesignerHost_LoadComplete );

			// The position (and possibly the visibility) of embeddable tools, like ComboBoxTools and
			// ButtonTools, can't be determined in the ComponentAdding of the UltraToolbarsManager,
			// because the controls are parented later (at the normal ComponenentAdding phase).
			//
			ToolEnumerator tools = this.Tools.GetEnumerator();
			while(tools.MoveNext())
			{
				ToolBase tool = tools.Current;

				// Depending on the order that the components are added in code, the embeddable 
				// tools's owner properties may not be synchronized properly.
				//
				tool.SyncControlAfterLoad();
			}
		}

		#endregion // OnDesignerHost_LoadComplete
        
		#region OnDisplaySettingsChanging

		private static void OnDisplaySettingsChanging( object obj, EventArgs ea )
		{
			// Reset the cached menu access key underline setting so that it
            // gets recalculated the next time it is needed.
            menuAccessKeysUnderlinedCache = null;
        }
		#endregion // OnDisplaySettingsChanging

        #region OnDockWithinContainerResize

		internal void OnDockWithinContainerResized(object sender, EventArgs e)
		{
			// Skipped while initializing and when there is no ribbon or container.
			if (!this.initializing && null != this.ribbon && null != this.dockWithinContainer  )
				this.ribbon.OnDockWithinContainerResized( this.dockWithinContainer.Size );
        }

        #endregion OnDockWithinContainerResize

        #region OnEditor_AfterEnterEditMode

        /// <summary>
        /// When an editor enters edit mode, focus moves to the control hosting it if the editor
        /// cannot take focus itself. The tool being edited is then found from the element's
        /// context, and it becomes the active and captured tool before AfterToolEnterEditMode is
        /// raised.
        /// </summary>
        private void OnEditor_AfterEnterEditMode( object sender, EventArgs e )
		{
			// Reset on each new edit session.
			this.editorWantedLastKeyDown = false;

			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( null == editor )
				return;

			if ( !editor.IsInEditMode )
				return;

			if ( !editor.CanFocus )
			{
				UIElement uiElement = editor.ElementBeingEdited;
				if ( null != uiElement )
				{
					try
					{
						// Controls whose type passes DisposableObject.HasSamePublicKey are
						// activated and focused through the toolbar utilities. Any other control
						// falls back to FindForm().Activate() and Focus(), and exceptions from
						// either path are ignored.
						if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( uiElement.Control.GetType( ) ) )
						{
							Form form = UltraToolbarsManager.FindFormHelper( uiElement.Control );
							if ( null != form )
								ToolbarsManagerUtilities.ActivateForm( form );

                            // A dock area on the backstage is focused directly so that it
                            // doesn't get scrolled into view.
                            UltraToolbarsDockArea backstageDockArea = uiElement.Control as UltraToolbarsDockArea;

                            if (backstageDockArea != null && backstageDockArea.IsParentedOnBackStage)
                            {
                                Utilities.FocusControlWithoutScrollingIntoView(backstageDockArea);
                            }
                            else
                            {
                                ToolbarsManagerUtilities.FocusControl(uiElement.Control);
                            }
						}
						else
						{
							uiElement.Control.FindForm( ).Activate( );
							uiElement.Control.Focus( );
						}
					}
					catch ( Exception ) { }
				}

				// Activating a form or changing focus can end edit mode, so it is checked again
				// before going on.
				if ( !editor.IsInEditMode )
					return;
			}	

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

			FontNameEditor fontNameEditor = editor as FontNameEditor;
			FontListTool fontListTool = tool as FontListTool;
			// A font name editor on a FontListTool gets that tool's most-recently-used items as
			// its list.
			if ( null != fontListTool && null != fontNameEditor )
				fontNameEditor.MRUList = fontListTool.MruItems.All;

			// Keep track of which tool owns the capture.
			//
			if ( tool.OwnerIsRibbonGroup )
				this.ToolOwnerWithCapture = tool.OwningRibbonGroup;
			else if ( null != tool.OwningToolbarInternal )
				this.ToolOwnerWithCapture = tool.OwningToolbarInternal;

            this.InternalSetActiveTool(tool, true, true);

			// The tool is recorded as being edited only if edit mode survived the focus and
			// activation steps above.
			if ( editor.IsInEditMode )
				this.InternalSetToolBeingEdited( tool );

			this.FireEvent( ToolbarEventIds.AfterToolEnterEditMode, new AfterToolEnterEditModeEventArgs( tool ) );
		}
		#endregion // OnEditor_AfterEnterEditMode	

		#region OnEditor_AfterCloseup

		private void OnEditor_AfterCloseup( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( null == editor )
            {
                // A sender that is not an editor still closes any open dropdown.
                DropDownManager.CloseDropDown(null);

				return;
            }

			// With no element being edited, no tool can be found, so no event is raised.
			if ( null == editor.ElementBeingEdited )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

			this.FireEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( tool, null ) );
		}
		#endregion // OnEditor_AfterCloseup	
	
		#region OnEditor_AfterDropdown

		private void OnEditor_AfterDropdown( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( null == editor )
				return;

			// The tool is found from the edited element's context, as in the closeup handler,
			// before AfterToolDropdown is raised.
			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

			this.FireEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( tool, null ) );        
		}
		#endregion // OnEditor_AfterDropdown	
        
		#endregion // Methods      		
	}

	#endregion // UltraToolbarsManager Class
}
