/*
 * Manages the Windows Forms controls behind the dock manager's panes: it tears down owned
 * sub-objects on dispose, builds and reconciles docking areas, pane windows and floating windows,
 * and places MDI-child panes into MDI child forms. InitializeComponent drives the build:
 * InitializePaneControls first moves every live tracked control into "unused" lists, and the
 * container getters here take back any container a pane still references. It then rebuilds the
 * tracked lists from the panes and destroys whatever stays unused. Panes are looked up in
 * panesCollection through FindPaneWithCriteria with delegate predicates. When the MDI parent form
 * has no handle yet, child forms are queued and shown from its Load event. Floating windows can be
 * ordered by walking the Win32 Z order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, System.ComponentModel.ISupportInitialize, Infragistics.Win.IImageListProvider, System.Configuration.IPersistComponentSettings
	{
		/// <summary>
		/// Managed cleanup runs only when disposing is true, and base.Dispose runs in both cases.
		/// Each sub-object is detached from SubObjectPropChangeHandler before it is reset or
		/// disposed, so change notifications raised by its teardown do not reach this manager.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.isDisposing = true;
				// Component settings are saved before any collection below is disposed and nulled,
				// so the save still sees the full pane layout.
				this.TriggerSaveComponentSettings();
				this.HostControl = null;

				if ( this.tooltip != null )
				{
					this.tooltip.Dispose();
					this.tooltip = null;
				}

				if ( this.unpinnedTabAreaAppearanceHolder != null )
				{
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.unpinnedTabAreaAppearanceHolder.Reset();
					this.unpinnedTabAreaAppearanceHolder = null;
				}

				if ( this.splitterBarAppearanceHolder != null )
				{
					this.splitterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.splitterBarAppearanceHolder.Reset();
					this.splitterBarAppearanceHolder = null;
				}

				// The Disposed check, not only null, keeps a collection that was already disposed
				// from being detached and disposed a second time.
				if ( this.appearances != null && !this.appearances.Disposed )
				{
					((Infragistics.Shared.SubObjectBase)this.appearances).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearances.Dispose();
					this.appearances = null;
				}

				if ( this.dockAreas != null && !this.dockAreas.Disposed )
				{
					((Infragistics.Shared.SubObjectBase)this.dockAreas).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.dockAreas.Dispose();
					this.dockAreas = null;
				}

				if ( this.controlPanes != null && !this.controlPanes.Disposed )
				{
					((Infragistics.Shared.SubObjectBase)this.controlPanes).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.controlPanes.Dispose();
					this.controlPanes = null;
				}

				if ( this.defaultGroupSettings != null && !this.defaultGroupSettings.Disposed )
				{
					this.defaultGroupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.defaultGroupSettings.Dispose();
					this.defaultGroupSettings = null;
				}

				if ( this.defaultPaneSettings != null && !this.defaultPaneSettings.Disposed )
				{
					this.defaultPaneSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.defaultPaneSettings.Dispose();
					this.defaultPaneSettings = null;
				}

				// The stream list is walked only inside the image-list null check, so the two
				// lists are cleared together.
				if ( this.paneButtonImages != null )
				{
					foreach ( Image image in this.paneButtonImages )
					{
						if ( image != null )
							image.Dispose();
					}

					foreach ( System.IO.Stream stream in this.paneButtonImageStreams )
					{
						if ( stream != null )
							stream.Close();
					}

					this.paneButtonImages = null;
					this.paneButtonImageStreams = null;
				}

				if ( this.contextMenuManager != null )
				{
					this.contextMenuManager.Popup -= new System.EventHandler( this.OnMenuPopup );
					this.contextMenuManager.Dispose();
					this.contextMenuManager = null;
				}

				this.DeleteSavedManagerSettings();

				if ( this.parentManager != null )
				{
					this.parentManager.Clear();
				}

				// Office2007ColorSchemeChanged is a static event, so without this removal the
				// static delegate would keep this manager reachable and keep calling its handler
				// after disposal.
				Office2007ColorTable.ColorSchemeChanged -= this.OnOffice2007ColorSchemeChanged;
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Empty in this class, like the hooks that follow; derived classes can override them.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		protected virtual void OnEndInit()
		{
		}

		/// <summary>
		/// The LinkDemand requires the immediate caller to hold the SerializationFormatter
		/// permission; the body writes nothing.
		/// </summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
		}

		protected virtual void OnDeserialization( object sender )
		{
		}

		protected virtual void OnLayoutLoaded()
		{
		}

		/// <summary>
		/// Returns at once when DesignMode is true. Otherwise the pane's container fills an MDI
		/// child form: the container's existing MdiChildFormBase parent is reused, or a new one is
		/// created with the host form as MdiParent. Then the container goes into the form and the
		/// pane's control into the container.
		/// </summary>
		private void SetupMdiChildPane( DockableControlPane pane )
		{
			if ( this.DesignMode )
				return;

			DockableWindow paneContainer = this.GetPaneContainer( pane );
			paneContainer.Dock = DockStyle.Fill;

			MdiChildFormBase mdiChild = Utilities.GetParent( paneContainer ) as MdiChildFormBase;
			Form parentControlHostForm = this.HostControl as Form;
			if ( mdiChild == null )
			{
				mdiChild = this.CreateMdiChildForm( pane );
				mdiChild.MdiParent = parentControlHostForm;
			}
			this.ReparentControl( pane.Container, mdiChild );
			this.ReparentControl( pane.Control, pane.Container );

			pane.InitializePinnedState( true );

			bool mdiChildFormVisible = this.IsMdiChildVisible( mdiChild );
			paneContainer.Visible = mdiChildFormVisible;

			// When the host form has no handle yet, showing is deferred. The first deferral hooks
			// Load and Disposed once and starts childFormsToShow. Later deferrals only add to that
			// list, and OnMdiParentLoad sets the forms' visibility.
			if ( parentControlHostForm != null && !parentControlHostForm.IsHandleCreated )
			{
				if ( this.hookedMdiParent == null )
				{
					this.hookedMdiParent = parentControlHostForm;
					this.hookedMdiParent.Load += this.OnMdiParentLoad;
					this.hookedMdiParent.Disposed += this.OnMdiParentDisposed;

					this.childFormsToShow = new System.Collections.Generic.List<MdiChildFormBase>();
				}
				this.childFormsToShow.Add( mdiChild );
			}
			else
			{
				mdiChild.Visible = mdiChildFormVisible;
			}

			pane.VerifyIsInViewState();
		}

		/// <summary>
		/// Recursive: a group pane calls this for each child, and every level creates or reuses the
		/// container of the pane's DockAreaPane and suspends and resumes its layout. Control panes
		/// are added to ControlPanes if absent. They then follow either the MDI-child path or the
		/// docked path, where unpinned panes join an unpinned tab area and their container moves to
		/// AutoHideControl.
		/// </summary>
		private void SetupPaneControl( DockablePaneBase pane )
		{
			WindowDockingArea windowDockingArea = null;
			DockAreaPane dockingArea = pane.DockAreaPane;

			windowDockingArea = this.CreateDockAreaContainer( dockingArea );
			((Control)windowDockingArea).SuspendLayout();

			if ( pane is DockableControlPane )
			{
				DockableControlPane controlPane = (DockableControlPane)pane;

				// Add the control pane to the collection of panes
				if ( !this.ControlPanes.Contains( pane ) )
					this.ControlPanes.Add( controlPane );

				if ( this.CanCreateMdiChildForms && controlPane.IsMdiChild )
				{
					// At design time or for an inherited design component, a normal container is
					// also built, hidden and parked on AutoHideControl. SetupMdiChildPane returns
					// early when DesignMode is true, so the pane then stays in that hidden
					// container.
					if ( this.IsDesignMode || this.IsInheritedDesignComponent( this ) )
					{
						this.CreatePaneContainer( controlPane, windowDockingArea );
						controlPane.Container.Visible = false;
						this.ReparentControl( controlPane.Container, this.AutoHideControl );
					}
					this.SetupMdiChildPane( controlPane );
				}
				else
				{
					this.CreatePaneContainer( controlPane, windowDockingArea );
					if ( pane.IsUnpinned )
					{
						UnpinnedTabArea area = this.GetUnpinnedAreaForPane( controlPane );
						area.AddUnpinnedPane( controlPane );
						this.ReparentControl( controlPane.Container, this.AutoHideControl );
					}
					else
					{
						this.ReparentControl( controlPane.Container, windowDockingArea );
					}
				}
			}
			else if ( pane is DockableGroupPane )
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;

				if ( groupPane.HasChildPanes() )
				{
					foreach ( DockablePaneBase dockablePane in groupPane.Panes )
					{
						this.SetupPaneControl( dockablePane );
					}
				}
			}

			// Dock is reassigned unless the area is already Fill and this pane's dock area is the
			// FillPane; only that combination keeps DockStyle.Fill.
			if ( windowDockingArea.Dock != DockStyle.Fill || this.FillPane != pane.DockAreaPane )
				windowDockingArea.Dock = DockAreaPane.DockedLocationToDockStyle( dockingArea.DockedLocation );

			this.VerifyFillPane( false );

			windowDockingArea.ResumeLayout( true );

			// InitializePane is raised only once per pane, while IsInitialized is still false,
			// passing the pane's AutomaticallyGenerated flag.
			if ( pane.IsInitialized == false )
			{
				this.OnInitializePane( new InitializePaneEventArgs( pane, pane.AutomaticallyGenerated ) );
			}
		}

		/// <summary>
		/// Phase one moves every live dockable window and docking area into the unused lists,
		/// looping backward because items are removed as it goes. The collections' InitControl then
		/// rebuilds the controls. Control panes whose Control is null are removed.
		/// </summary>
		private void InitializePaneControls()
		{
			for ( int i = this.DockableWindows.Count - 1; i >= 0; i-- )
			{
				Control ctrl = this.DockableWindows[i] as Control;
				if ( !ctrl.IsDisposed && !ctrl.Disposing )
				{
					this.UnusedDockableWindows.Add( ctrl );
					this.DockableWindows.Remove( ctrl );
				}
			}

			for ( int i = this.WindowDockingAreas.Count - 1; i >= 0; i-- )
			{
				Control ctrl = this.WindowDockingAreas[i] as Control;
				if ( !ctrl.IsDisposed && !ctrl.Disposing )
				{
					this.UnusedWindowDockingAreas.Add( ctrl );
					this.WindowDockingAreas.Remove( ctrl );
				}
			}

			this.DockAreas.InitControl( this );
			this.ControlPanes.InitControl( this );

			this.InitializeUnpinnedTabAreas();

			this.ReparentControl( this.AutoHideControl, this.HostControl );

			this.IncrementPanesCollectionVersion();
			this.UpdatePanesCollection();

			for ( int i = this.ControlPanes.Count - 1; i >= 0; i-- )
			{
				DockableControlPane pane = this.ControlPanes[i];

				if ( pane.Control == null )
				{
					this.ControlPanes.Remove( pane );
				}
			}

			foreach ( DockAreaPane dockArea in this.DockAreas )
			{
				this.PaneAdded( dockArea );
				dockArea.ResumeLayout();
			}

			try
			{
				// Outside design mode, first-phase leftovers that no pane reclaimed are destroyed.
				// At design time they are only dropped from the lists.
				if ( !this.DesignMode )
				{
					foreach ( WindowDockingArea area in this.UnusedWindowDockingAreas )
					{
						this.DestroyControl( area );
					}

					foreach ( DockableWindow dockableWindow in this.UnusedDockableWindows )
					{
						this.DestroyControl( dockableWindow );
					}
				}
				// Phase two reconciles the tracked lists with the panes. Every tracked control is
				// first treated as unused, then each one a pane still references is moved back.
				// Example: if DockableWindows holds A and B and only pane P has A as its
				// Container, A ends in DockableWindows while B is detached from its pane and
				// destroyed.
				this.UnusedWindowDockingAreas.Clear();
				this.UnusedDockableWindows.Clear();

				foreach ( WindowDockingArea area in this.WindowDockingAreas )
					this.UnusedWindowDockingAreas.Add( area );
				this.WindowDockingAreas.Clear();
				foreach ( DockAreaPane pane in this.DockAreas )
				{
					if ( this.UnusedWindowDockingAreas.Contains( pane.Container ) )
						this.UnusedWindowDockingAreas.Remove( pane.Container );
					this.WindowDockingAreas.Add( (object)pane.Container );
				}

				foreach ( DockableWindow window in this.DockableWindows )
					this.UnusedDockableWindows.Add( window );
				this.DockableWindows.Clear();
				foreach ( DockableControlPane pane in this.ControlPanes )
				{
					if ( pane.Container != null )
					{
						if ( this.UnusedDockableWindows.Contains( pane.Container ) )
							this.UnusedDockableWindows.Remove( pane.Container );
						this.DockableWindows.Add( pane.Container );
					}
				}

				foreach ( FloatingWindowContainer floater in this.FloatingWindows )
					this.UnusedFloatingWindows.Add( floater );
				this.FloatingWindows.Clear();
				// Only non-docked areas contribute a floating window, namely the parent of their
				// container. Any other tracked floater is destroyed below.
				foreach ( DockAreaPane pane in this.DockAreas )
				{
					if ( pane.DockedState != DockedState.Docked && pane.Container != null )
					{
						Control container = Utilities.GetParent( pane.Container );
						if ( container != null )
						{
							if ( this.UnusedFloatingWindows.Contains( container ) )
								this.UnusedFloatingWindows.Remove( container );
							this.FloatingWindows.Add( (object)container );
						}
					}
				}

				foreach ( DockableWindow area in this.UnusedDockableWindows )
				{
					area.ControlPane = null;
					this.DestroyControl( area );
				}
				foreach ( WindowDockingArea area in this.UnusedWindowDockingAreas )
				{
					area.DockAreaPane = null;
					this.DestroyControl( area );
				}

				foreach ( FloatingWindowContainer area in this.UnusedFloatingWindows )
				{
					this.DestroyControl( area );
				}
				this.UnusedFloatingWindows.Clear();

				// Only entries whose IsDisposed is true are dropped, so a control DestroyControl
				// left undisposed stays in its unused list. Any exception in this phase is
				// swallowed.
				this.RemoveDisposedControls( this.UnusedDockableWindows );
				this.RemoveDisposedControls( this.UnusedWindowDockingAreas );
			}
			catch ( Exception )
			{
			}

			foreach ( DockAreaPane dockArea in this.DockAreas )
			{
				this.PaneAdded( dockArea );
				dockArea.ResumeLayout();
			}

			// We need to fire the InitializePane event now that all of the panes
			// have been built, etc.
			//
			foreach ( System.Collections.DictionaryEntry paneEntry in this.panesCollection )
			{
				DockablePaneBase pane = paneEntry.Value as DockablePaneBase;
				if ( pane.IsInitialized == false )
				{
					this.OnInitializePane( new InitializePaneEventArgs( pane, false ) );
				}
			}
		}

		/// <summary>
		/// The backward index loop lets RemoveAt run without skipping entries, and entries that are
		/// not Controls are kept.
		/// </summary>
		private void RemoveDisposedControls( System.Collections.ArrayList controlList )
		{
			for ( int i = controlList.Count - 1; i >= 0; i-- )
			{
				Control control = controlList[i] as Control;
				if ( control != null && control.IsDisposed )
				{
					controlList.RemoveAt( i );
				}
			}
		}

		/// <summary>
		/// False for a null, unregistered or disposed area or while the manager is disposing.
		/// Otherwise true when some pane in panesCollection satisfies ContainsPaneBeingReparented
		/// with this area as criteria.
		/// </summary>
		private bool IsContainedPaneBeingRepositioned( DockAreaPane dockArea )
		{
			if ( dockArea == null ||
				 this.IsDisposing ||
				 this.DockAreas.Contains( dockArea ) == false ||
				 dockArea.Disposed )
				return false;

			return null != this.FindPaneWithCriteria( dockArea, new DoesPaneMeetCriteria( this.ContainsPaneBeingReparented ) );
		}

		/// <summary>
		/// A pane counts only while IsBeingRepositioned is set. For a docked area its ParentDocked
		/// must be the area or nested in it (Contains with true); for a floating area the same test
		/// uses ParentFloating. Any other docked state gives false.
		/// </summary>
		private bool ContainsPaneBeingReparented( DockablePaneBase pane, object criteria )
		{
			if ( pane.IsBeingRepositioned == false )
				return false;

			DockAreaPane dockArea = criteria as DockAreaPane;

			if ( dockArea.DockedState == DockedState.Docked &&
				 pane.ParentDocked != null &&
				 ( dockArea == pane.ParentDocked ||
				   dockArea.Contains( pane.ParentDocked, true ) ) )
				return true;

			if ( dockArea.DockedState == DockedState.Floating &&
				 pane.ParentFloating != null &&
				 ( dockArea.Contains( pane.ParentFloating, true ) ||
				   dockArea == pane.ParentFloating ) )
				return true;

			return false;
		}

		/// <summary>
		/// Checks run in order: no pane, hidden manager, ShowFloatingWindows off, design-time
		/// hiding, or a missing or hidden host all hide the floater. A floater whose area holds a
		/// pane being repositioned stays shown even when the area's IsVisible is false.
		/// </summary>
		internal bool IsFloatingWindowVisible( FloatingWindowContainer floater )
		{
			if ( floater.DockAreaPane == null )
				return false;

			if ( !this.Visible || !this.ShowFloatingWindows )
				return false;

			if ( this.HideFloatingWindowsAtDesignTime && this.IsDesignMode )
				return false;

			Control parent = this.HostControl;
			if ( parent == null ||
				 !parent.Visible )
				return false;

			if ( this.IsContainedPaneBeingRepositioned( floater.DockAreaPane ) )
				return true;

			return floater.DockAreaPane.IsVisible;
		}

		/// <summary>
		/// Visibility depends only on the pane being attached and open and on the manager's Visible
		/// flag, not on the host form.
		/// </summary>
		internal bool IsMdiChildVisible( MdiChildFormBase mdiChild )
		{
			if ( mdiChild.Pane == null )
				return false;

			if ( !this.Visible || mdiChild.Pane.Closed )
				return false;

			return true;
		}

		/// <summary>
		/// Only floating areas get the repositioning exception; docked areas follow IsVisible
		/// alone.
		/// </summary>
		internal bool IsWindowDockingAreaVisible( WindowDockingArea dockingArea )
		{
			// If the pane(s) in the docking area have gotten removed from the collection
			// don't check this docking area for visibility
			if ( dockingArea.DockAreaPane == null )
				return false;

			if ( !this.Visible )
				return false;

			if ( dockingArea.DockAreaPane.DockedState == DockedState.Floating &&
				 this.IsContainedPaneBeingRepositioned( dockingArea.DockAreaPane ) )
				return true;

			return dockingArea.DockAreaPane.IsVisible;
		}

		/// <summary>
		/// A live pane.Container is reused and taken out of UnusedWindowDockingAreas so the cleanup
		/// in InitializePaneControls keeps it. Otherwise a new area is linked to the pane both ways
		/// and sized to it. A floating area is wrapped in a new FloatingWindowContainer owned by
		/// hookedHostControlForm, and a docked one goes to HostControl.
		/// </summary>
		private WindowDockingArea CreateDockAreaContainer( DockAreaPane pane )
		{

			bool isFloatingPane = pane.DockedLocation == DockedLocation.Floating;
			WindowDockingArea				dockingArea = pane.Container;
			if ( dockingArea == null || dockingArea.Disposing || dockingArea.IsDisposed )
			{
				dockingArea = this.CreateDockingArea( this.IsInheritedPane( pane ), false );
				dockingArea.DockAreaPane = pane;
				pane.Container = dockingArea;
				dockingArea.Size = pane.Size;

				if ( isFloatingPane )
				{
					FloatingWindowContainer floater = this.CreateFloatingWindow();

					this.ReparentControl( dockingArea, floater );

					floater.Owner = this.hookedHostControlForm;

					floater.Initialize( pane );
					this.InitializeFloatingWindowContainer( floater );
				}
				else
					this.ReparentControl( dockingArea, this.HostControl );
			}
			else if ( this.UnusedWindowDockingAreas.Contains( dockingArea ) )
			{
				this.UnusedWindowDockingAreas.Remove( dockingArea );
			}

			// An area made before the manager had its host control is handed to the host now.
			if ( !isFloatingPane && null == dockingArea.Parent )
				this.ReparentControl( dockingArea, this.HostControl );

			// Same rule as in SetupPaneControl: only an area that is already Fill and is the
			// FillPane keeps DockStyle.Fill.
			if ( dockingArea.Dock != DockStyle.Fill || this.FillPane != pane )
				dockingArea.Dock = DockAreaPane.DockedLocationToDockStyle( pane.DockedLocation );

			return dockingArea;
		}

		// PaneLink panes are not included in the collections of panes, so this
		// function helps collect all the control panes inside a PaneLink pane
		// without linking to the Infragistics.Win.UltraWinDock.Design namespace.
		private bool DoesControlPaneExist( DockablePaneBase pane, object collection )
		{
			// Returns false for every pane, so when passed to FindPaneWithCriteria the search
			// never stops early and each control pane is visited. Contains keeps duplicates out.
			if ( pane is DockableControlPane )
			{
				DockableControlPanesCollection controlPanes = collection as DockableControlPanesCollection;
				if ( controlPanes != null )
				{
					if ( !controlPanes.Contains( pane ) )
						controlPanes.Add( (DockableControlPane)pane );
				}
			}

			return false;
		}

		private bool DoesPaneIdMatch( DockablePaneBase pane, object id )
		{
			// A case-sensitive, current-culture comparison. An id that is not a string becomes
			// null, and String.Compare treats two nulls as equal, so it then matches a pane whose
			// InternalIdString is null.
			return System.String.Compare( id as string, pane.InternalIdString, false, System.Threading.Thread.CurrentThread.CurrentCulture ) == 0;
		}

		private bool DoesPaneKeyMatch( DockablePaneBase pane, object key )
		{
			return System.String.Compare( key as string, pane.Key, false, System.Threading.Thread.CurrentThread.CurrentCulture ) == 0;
		}

		/// <summary>
		/// panesCollection is refreshed first. The result is the first pane, in dictionary
		/// enumeration order, for which the predicate returns true, or null when none does. A null
		/// predicate throws ArgumentNullException.
		/// </summary>
		private DockablePaneBase FindPaneWithCriteria( object criteria, DoesPaneMeetCriteria criteriaCheck )
		{
			if ( criteriaCheck == null )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_48" ) );

			this.UpdatePanesCollection();

			foreach ( System.Collections.DictionaryEntry paneEntry in this.panesCollection )
			{
				DockablePaneBase pane = paneEntry.Value as DockablePaneBase;
				if ( pane != null && criteriaCheck( pane, criteria ) )
					return pane;
			}

			return null;
		}

		/// <summary>
		/// When called off the host's UI thread, the handler re-runs itself on that thread through
		/// Invoke and returns, and any exception from Invoke is swallowed. Child elements are
		/// dirtied only when the resolved style is Office2007.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged( object sender, EventArgs e )
		{
			Control hostControl = this.HostControl;
			if ( hostControl != null && hostControl.InvokeRequired )
			{
				try
				{
					hostControl.Invoke( new EventHandler( this.OnOffice2007ColorSchemeChanged ) );
				}
				catch { }
				return;
			}
			if ( this.WindowStyleResolved == WindowStyle.Office2007 )
			{
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Numbering starts one above the highest TabIndex among the host's direct children. With
		/// children at 0, 3 and 1 it starts at 4, and an empty or missing host gives -1 + 1 = 0.
		/// Dock areas are then walked depth-first in collection order.
		/// </summary>
		private void SetTabOrder()
		{
			int nextControlPaneTabIndex = -1;

			if ( this.HostControl != null )
			{
				foreach ( Control control in this.HostControl.Controls )
					nextControlPaneTabIndex = Math.Max( nextControlPaneTabIndex, control.TabIndex );
			}

			++nextControlPaneTabIndex;

			foreach ( DockAreaPane pane in this.DockAreas )
			{
				this.SetTabOrder( pane, ref nextControlPaneTabIndex );
			}
		}

		/// <summary>
		/// Only control panes with a ContainingControl use up an index. Group panes recurse into
		/// their Panes in order, and other pane types are skipped.
		/// </summary>
		private void SetTabOrder( DockablePaneBase pane, ref int nextControlPaneTabIndex )
		{
			if ( pane == null )
				return;

			DockableControlPane ctrlPane = pane as DockableControlPane;
			if ( ctrlPane != null )
			{
				if ( ctrlPane.ContainingControl != null )
				{
					if ( nextControlPaneTabIndex < 0 )
						nextControlPaneTabIndex = 0;

					ctrlPane.ContainingControl.TabIndex = nextControlPaneTabIndex++;
				}
				return;
			}

			DockableGroupPane grpPane = pane as DockableGroupPane;
			if ( grpPane != null )
			{
				foreach ( DockablePaneBase child in grpPane.Panes )
					this.SetTabOrder( child, ref nextControlPaneTabIndex );
				return;
			}
		}

		internal void OnMdiChildDisposed( MdiChildFormBase mdiChild )
		{
			// While isUnhooking is set, MdiChildForms is left untouched.
			if ( !this.isUnhooking )
				this.MdiChildForms.Remove( mdiChild );
		}

		/// <summary>
		/// A live container is reused and removed from UnusedDockableWindows. Otherwise a new one
		/// is linked to the pane both ways. Enabled is synced to the manager on every call.
		/// </summary>
		private DockableWindow GetPaneContainer( DockableControlPane pane )
		{
			DockableWindow container = pane.Container;
			if ( container == null || container.Disposing || container.IsDisposed )
			{
				container = this.CreateDockableWindow( this.IsInheritedPane( pane ), false );
				container.ControlPane = pane;
				pane.Container = container;
			}
			else if ( this.UnusedDockableWindows.Contains( container ) )
			{
				this.UnusedDockableWindows.Remove( container );
			}

			container.Enabled = this.Enabled;
			return container;
		}

		private System.Collections.Generic.List<FloatingWindowContainer> GetOrderedFloatingWindowsByZOrder()
		{
			// Windows the Z-order walk finds come first, and all others are appended in their
			// original order. A SecurityException from the native walk just leaves every window in
			// that fallback order.
			var floatingWindows = new System.Collections.Generic.List<FloatingWindowContainer>( this.floatingWindows.Count );

			var floatingWindowsNotOrdered = new System.Collections.ArrayList( this.floatingWindows );

			try
			{
				this.GetOrderedFloatingWindowsByZOrderUnsafe( floatingWindows, floatingWindowsNotOrdered );
			}
			catch ( System.Security.SecurityException ) { }

			// Now just add any that we haven't picked up.
			//
			foreach ( FloatingWindowContainer floatingWindow in floatingWindowsNotOrdered )
				floatingWindows.Add( floatingWindow );

			return floatingWindows;
		}

		private System.Collections.Generic.List<FloatingWindowContainer>
			GetOrderedFloatingWindowsByZOrderUnsafe( System.Collections.Generic.List<FloatingWindowContainer> orderedFloatingWindows,
			System.Collections.ArrayList floatingWindowsNotOrdered )
		{
			// GW_HWNDPREV asks Win32 GetWindow for the window just above the given one in Z order.
			// The walk starts at the host form, or at its MDI parent when the host is an MDI
			// child, and climbs upward.
			const int GW_HWNDPREV = 3;

			// Try getting the host form and use its Z order to order the floating windows.
			//
			Form hostForm = this.FindHostForm();
			if ( hostForm != null && hostForm.IsMdiChild )
				hostForm = hostForm.MdiParent;

			if ( hostForm == null )
				// No point in trying any of this.
				//
				return orderedFloatingWindows;

			// Can't go any further without host form's window handle. Needed for working with
			// Win32 APIs.
			//
			if ( !hostForm.IsHandleCreated )
				return orderedFloatingWindows;

			IntPtr hWnd = hostForm.Handle;
			// The walk ends when every tracked floater has been placed or no higher window exists.
			// Windows that are not tracked FloatingWindowContainers are skipped.
			while ( floatingWindowsNotOrdered.Count > 0 )
			{
				hWnd = NativeWindowMethods.GetWindow( hWnd, GW_HWNDPREV );
				if ( hWnd == IntPtr.Zero )
					break;

				FloatingWindowContainer floatingWindow = Control.FromHandle( hWnd ) as FloatingWindowContainer;
				if ( floatingWindow == null )
					continue;

				int foundIndex = floatingWindowsNotOrdered.IndexOf( floatingWindow );
				if ( foundIndex < 0 )
					continue;

				// Windows found later are higher in the Z order, so insert each one at the
				// front of the list to get the relative Z order right.
				//
				orderedFloatingWindows.Insert( 0, floatingWindow );

				floatingWindowsNotOrdered.RemoveAt( foundIndex );
				if ( floatingWindowsNotOrdered.Count == 0 )
					break;
			}

			return orderedFloatingWindows;
		}

		#region MDI Child Form Hooking Code

		private void OnMdiParentDisposed( object sender, EventArgs e )
		{
			this.UnhookMdiParentForm();
		}

		/// <summary>
		/// Unhooking first makes the deferred showing run once. The pending list is copied and the
		/// field nulled before the loop, and each form's visibility is judged at load time, not
		/// when it was queued.
		/// </summary>
		private void OnMdiParentLoad( object sender, EventArgs e )
		{
			// Make sure we don't monitor the MDI parent any further.
			// 
			this.UnhookMdiParentForm();

			if ( this.childFormsToShow == null )
				return;

			var childFormsToShowArray = new System.Collections.Generic.List<MdiChildFormBase>( this.childFormsToShow );
			this.childFormsToShow = null;
			foreach ( MdiChildFormBase childForm in childFormsToShowArray )
				childForm.Visible = this.IsMdiChildVisible( childForm );
		}

		/// <summary>
		/// Calling it again after unhooking does nothing, so it is safe to reach from both Load and
		/// Disposed.
		/// </summary>
		private void UnhookMdiParentForm()
		{
			if ( this.hookedMdiParent == null )
				return;

			this.hookedMdiParent.Disposed -= this.OnMdiParentDisposed;
			this.hookedMdiParent.Load -= this.OnMdiParentLoad;
			this.hookedMdiParent = null;
		}

		#endregion // MDI Child Form Hooking Code

		#region CrossAssemblyInvocations
		#region InitializingComponent

		internal bool InitializingComponent
		{
			get
			{
				return this.initializingComponent;
			}
		}

		#endregion // InitializingComponent
		#region InitializeComponent

		/// <summary>
		/// Skipped while base-class settings load. initializing is held true except during
		/// InitializePaneControls, where it is set false. BeginUpdate and EndUpdate are paired only
		/// when no update was already running, so an outer update is not ended early. IsInView
		/// events resume in a finally block even if setup throws. Pane controls and menus are built
		/// only when a HostControl exists.
		/// </summary>
		internal void InitializeComponent()
		{
			if ( this.loadingBaseClassSettings )
			{
				return;
			}

			this.SuspendLayout();

			this.initializing = true;
			this.initializingComponent = true;

			bool alreadyUpdating = this.IsUpdating;
			if ( false == alreadyUpdating )
				this.BeginUpdate();

			this.SuspendIsInViewEvents();

			try
			{
				if ( this.HostControl != null )
				{
					this.CreateManagedControls();
					this.initializing = false;

					this.InitializePaneControls();

					this.initializing = true;

					this.InitializeContextMenus();
					this.InitializeControlFonts();
				}

				if ( this.autoHideControl != null )
					this.autoHideControl.Visible = false;

				this.HookHostControl();
				this.activePane = null;

				this.InitializeHostFormActivationState();

				foreach ( DockAreaPane dockingArea in this.DockAreas )
				{
					dockingArea.VerifyTabInfoCollection();
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}

			this.NotifyPossibleActivePaneChange();

			this.InitializeAllowDrop( this.AllowDrop );

			if ( false == alreadyUpdating )
				this.EndUpdate();

			this.initializing = false;
			this.initializingComponent = false;

			this.ResumeLayout();
		}

		#endregion // InitializeComponent
		#region IsUnhooking

		internal bool IsUnhooking
		{
			get
			{
				return this.isUnhooking;
			}
		}

		#endregion IsUnhooking
		#endregion // CrossAssemblyInvocations
	}
}
