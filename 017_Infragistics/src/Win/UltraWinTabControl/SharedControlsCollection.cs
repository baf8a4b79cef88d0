/*
 * Keeps a list of Windows Forms controls that are shared across the pages of a tab control, and
 * moves each control to the right parent as it enters or leaves the list. Adding a control hooks
 * its Disposed and ParentChanged events and, when the tab control is live, moves it onto the
 * selected tab's page or onto the shared-controls page. Removing it unhooks it and hands it back
 * to the tab's page or to the tab control's own parent. A disposed control removes itself, and a
 * control whose parent is changed from outside is dropped from the list without being moved.
 * ReparentControl marks the control in SharedControlBeingReparented while it moves it, so the
 * ParentChanged handler can tell its own moves from outside ones.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using System.ComponentModel;
using System.Security.Permissions;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// ListBindable(false) tells data-binding designers not to offer this collection as a binding
	/// data source.
	/// </summary>
	[ListBindable( false )]
	public class SharedControlsCollection : DisposableObjectCollectionBase
	{
		/// <summary>
		/// Owning tab control; when it is null, OnControlAdded, OnControlRemoved and
		/// ReparentControl fall back to the tab's TabControl.
		/// </summary>
		private UltraTabControlBase tabControl;
		/// <summary>
		/// Set when the collection belongs to one tab; OnControlRemoved uses it to choose between
		/// that tab's page and the tab control's parent as the destination of a removed control.
		/// </summary>
		private UltraTab tab;
		/// <summary>
		/// Created on first use by ControlDisposedHandler and reused for every subscribe and
		/// unsubscribe.
		/// </summary>
		private System.EventHandler controlDisposedHandler;
		private System.EventHandler controlParentChangedHandler;

		internal SharedControlsCollection( UltraTabControlBase tabControl, UltraTab tab )
		{
			this.tabControl = tabControl;
			this.tab        = tab;
		}

		protected override int InitialCapacity
		{
			get { return 10; }
		}

		public override bool IsReadOnly
		{
			// Should not be able to do adds to this collection, however, the designer is not 
			// respecting that so completely clearing out the collection in OnDispose causes
			// crashes due to the expectation that the items remain.
			//
			get { return false; }
		}

		/// <summary>
		/// Clear unhooks each control and runs OnControlRemoved on it, so disposing the collection
		/// also hands the controls back to their removal parent.
		/// </summary>
		protected override void OnDispose()
		{
			this.Clear();
		}

		public System.Windows.Forms.Control this[int index]
		{
			get { return (System.Windows.Forms.Control)this.GetItem( index ); }
		}

		private System.EventHandler ControlDisposedHandler
		{
			get
			{
				if ( null == this.controlDisposedHandler )
					this.controlDisposedHandler = new System.EventHandler( this.OnControlDisposed );

				return this.controlDisposedHandler;
			}
		}

		private System.EventHandler ControlParentChangedHandler
		{
			get
			{
				if ( null == this.controlParentChangedHandler )
					this.controlParentChangedHandler = new System.EventHandler( this.OnControlParentChanged );

				return this.controlParentChangedHandler;
			}
		}

		/// <summary>
		/// Adding a control already in the list returns its existing index and hooks nothing a
		/// second time.
		/// </summary>
		public int Add( System.Windows.Forms.Control control )
		{
			int i = this.IndexOf( control );

			if ( i < 0 )
			{
				i = this.List.Add( control );

				// The control is moved before its handlers are attached, so the ParentChanged
				// raised by this move never reaches OnControlParentChanged.
				this.OnControlAdded( control );

				control.Disposed += this.ControlDisposedHandler;
				control.ParentChanged += this.ControlParentChangedHandler;
			}
			return i;

		}

		/// <summary>
		/// Null entries are skipped; each control is moved and hooked in the first loop before any
		/// of them are appended in the second.
		/// </summary>
		public void AddRange( System.Windows.Forms.Control[] controls )
		{
			for ( int i = 0; i < controls.Length; i++ )
			{
				if ( controls[i] != null )
				{
					this.OnControlAdded( controls[i] );
					
					controls[i].Disposed += this.ControlDisposedHandler;
					controls[i].ParentChanged += this.ControlParentChangedHandler;
				}
			}
			// Every non-null entry of the array goes into the list.
			for ( int i = 0; i < controls.Length; i++ )
			{
				if ( controls[i] != null )
					this.List.Add( controls[i] );
			}
		}

		/// <summary>
		/// Each control is unhooked before OnControlRemoved moves it, so the resulting
		/// ParentChanged does not come back into this collection while it is being walked; the list
		/// is emptied only after the loop.
		/// </summary>
		public void Clear()
		{
			for ( int i = 0; i < this.List.Count; i++ )
			{
				this[ i ].Disposed -= this.ControlDisposedHandler;
				this[ i ].ParentChanged -= this.ControlParentChangedHandler;

				this.OnControlRemoved( this[ i ] );
			}
		
			this.List.Clear();
		}

		public bool Contains( System.Windows.Forms.Control control )
		{
			return this.IndexOf( control ) >= 0;
		}

		public void CopyTo( System.Windows.Forms.Control[] array, int arrayIndex )
		{
			base.CopyTo( array, arrayIndex );
		}

		public SharedControlsCollection.SharedControlsEnumerator GetEnumerator()
		{
			return new SharedControlsCollection.SharedControlsEnumerator( this );
		}

		/// <summary>
		/// Removing a control that is not in the list does nothing.
		/// </summary>
		public void Remove( System.Windows.Forms.Control control )
		{
			int i = this.IndexOf( control );

			if ( i >= 0 )
				this.RemoveAt( i );
		}

		/// <summary>
		/// Public removal always goes through OnControlRemoved; removal caused by an outside parent
		/// change calls RemoveAtHelper with false instead.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.RemoveAtHelper( index, true );
		}


		/// <summary>
		/// Shallow copy of the backing list; the controls themselves are shared with this
		/// collection.
		/// </summary>
		internal System.Collections.ArrayList CloneList()
		{
			return this.List.Clone() as System.Collections.ArrayList;
		}


		internal void InitTabControl( UltraTabControlBase tabControl )
		{
			this.tabControl = tabControl;
		}


		/// <summary>
		/// Reorders the list to follow the controls' z-order within their parents, falling back to
		/// the current list order; with fewer than two items there is nothing to sort, and an
		/// exception from the sort is swallowed.
		/// </summary>
		internal void RefreshZorder()
		{
			if ( this.Count < 2 )
				return;

			try { this.List.Sort( new ZorderSortComparer( this ) ); }
			catch { }
		}

		/// <summary>
		/// Does nothing while the tab control is missing, initializing, in design mode or being
		/// disposed, so a control added then keeps its current parent.
		/// </summary>
		private void OnControlAdded( System.Windows.Forms.Control control )
		{
			UltraTabControlBase tabControl = this.tabControl;

			if ( null == tabControl && null != this.tab )
				tabControl = this.tab.TabControl;

			if ( null == tabControl ||
				  tabControl.Initializing ||
				  tabControl.IsDesignMode ||
				  tabControl.Disposing ||
				  tabControl.IsDisposed )
				return;

			UltraTab selectedTab = tabControl.SelectedTab;
			UltraTabPageControl parent = null;

			if ( null != selectedTab )
			{
				// Example: if the control is in the selected tab's excluded list, parent stays
				// null and the control goes to SharedControlsPage instead.
				if ( false == selectedTab.HasExcludedSharedControls || 
					  false == selectedTab.ExcludedSharedControls.Contains( control ) )
					parent = selectedTab.TabPage;
			}
					
			if ( null == parent )
				parent = tabControl.SharedControlsPage;

			this.ReparentControl( control, parent );
		}

		private void OnControlDisposed( object sender, System.EventArgs e )
		{
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;

			if ( null == control )
				return;

			// Since clear iterates the collection of controls and the Remove method can be called
			// while the tab control is disposing (typically due to removing another tab/control),
			// we need to handle that.
			//
			if (null != this.tabControl &&
				(this.tabControl.IsDisposed || this.tabControl.Disposing))
			{
				control.Disposed   -= this.ControlDisposedHandler;
				control.ParentChanged -= this.ControlParentChangedHandler;

				return;
			}

			// Remove unhooks the control and takes it out of the list; the checks in
			// OnControlRemoved decide whether it is also moved.
			this.Remove( control );
		}

		/// <summary>
		/// A parent change made by anything other than ReparentControl counts as the control
		/// leaving the shared set, so it is dropped without being moved back; changes during
		/// initialization, disposal or a designer load leave the list unchanged.
		/// </summary>
		private void OnControlParentChanged( object sender, System.EventArgs e )
		{
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;

			if ( null == control )
				return;

			if (null == this.tabControl ||
				this.tabControl.IsDisposed ||
				this.tabControl.Disposing ||
				this.tabControl.Initializing)
				return;

			System.ComponentModel.ISite site = this.tabControl.Site;

			System.ComponentModel.Design.IDesignerHost designer = site != null
					? site.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost
					: null;

			if ( designer != null && designer.Loading )
				return;


			// ReparentControl sets SharedControlBeingReparented around its own Controls.Add, so
			// this test lets the collection's own moves through.
			if ( control != this.tabControl.SharedControlBeingReparented )
			{
				int index = this.IndexOf( control );
				if ( index >= 0 )
					this.RemoveAtHelper( index, false );
			}
		}

		/// <summary>
		/// A removed control goes back onto the tab's page when this collection's tab is selected
		/// and the tab control's SharedControls still holds the control; a collection without a tab
		/// sends it to the tab control's parent. Nothing moves unless the tab control has a handle
		/// and is live and the control is not being disposed.
		/// </summary>
		private void OnControlRemoved( System.Windows.Forms.Control control )
		{
			UltraTabControlBase tabControl = this.tabControl;

			if ( null == tabControl && null != this.tab )
				tabControl = this.tab.TabControl;

			if (tabControl == null || tabControl.Initializing || tabControl.IsDesignMode ||
				tabControl.Disposing || tabControl.IsDisposed || 
				tabControl.IsHandleCreated == false)
				return;

			// Added additional state check.
			//
			if (control == null || control.IsDisposed || control.Disposing)
				return;

			if ( null != this.tab )
			{
				if ( this.tab == tabControl.SelectedTab && tabControl.SharedControls.Contains( control ) )
					this.ReparentControl( control, this.tab.TabPage );
			}
			else
			{
				try
				{

				// If the tabcontrol isn't parented then we won't know where to move the
				// control. We should just no-op.
				//
				if (null == tabControl.Parent)
					return;
				}
				catch (System.Security.SecurityException)
				{
					// Most likely the client is calling this from a different thread in which 
					// case we just can't access the Parent.
					//
					return;
				}

				this.ReparentControl( control, tabControl.Parent );
			}
		}

		/// <summary>
		/// Handlers are detached before OnControlRemoved runs, so a move it makes does not re-enter
		/// OnControlParentChanged; the index is passed to List.RemoveAt either way.
		/// </summary>
		private void RemoveAtHelper( int index, bool reparentControl )
		{
			if ( index >= 0 && index < this.List.Count )
			{
				System.Windows.Forms.Control control = this[index];

				control.Disposed -= this.ControlDisposedHandler;
				control.ParentChanged -= this.ControlParentChangedHandler;

				if ( reparentControl )
					this.OnControlRemoved( control );
			}
			
			this.List.RemoveAt( index );
		}

		/// <summary>
		/// A control that is already a child of newParent is left alone, and nothing moves when no
		/// tab control can be found.
		/// </summary>
		private void ReparentControl( System.Windows.Forms.Control control, System.Windows.Forms.Control newParent )
		{
			// OnControlRemoved relies on this check here so the behavior is consistent.
			//
			if (!newParent.Controls.Contains(control))
			{
				UltraTabControlBase tabControl = this.tabControl;

				if (null == tabControl && null != this.tab)
					tabControl = this.tab.TabControl;

				if (null != tabControl)
				{
					try
					{
						tabControl.SharedControlBeingReparented = control;

						newParent.Controls.Add(control);
					}
					finally
					{
						// Cleared in finally so that a Controls.Add that throws cannot leave later
						// outside parent changes ignored.
						tabControl.SharedControlBeingReparented = null;
					}
				}
			}
		}

		/// <summary>
		/// Orders two controls by their index in a shared parent's Controls collection, where a
		/// lower index is nearer the front of the z-order in Windows Forms. It falls back to their
		/// index in this collection when the parents differ or the indexes tie.
		/// </summary>
		private class ZorderSortComparer : IComparer
		{
			private SharedControlsCollection sharedControls;

			internal ZorderSortComparer( SharedControlsCollection sharedControls )
			{
				this.sharedControls = sharedControls;
			}

			public int Compare( object x, object y )
			{
				System.Windows.Forms.Control control1 = x as System.Windows.Forms.Control;
				System.Windows.Forms.Control control2 = y as System.Windows.Forms.Control;

				// The same reference, including two nulls, compares equal.
				if ( control1 == control2 )
					return 0;

				System.Windows.Forms.Control parent1 = control1.Parent;
				System.Windows.Forms.Control parent2 = control2.Parent;

				if ( parent1 == parent2 )
				{
					// Example: sibling controls at parent indexes 0 and 2 compare as -1, so the
					// front one sorts first.
					int index1 = parent1.Controls.IndexOf( control1 );
					int index2 = parent2.Controls.IndexOf( control2 );

					if ( index1 < index2 )
						return -1;
					
					if ( index1 > index2 )
						return 1;
				}

				// at this point either the controls have different parents or
				// they could not be ordered by their parent's controls collection
				int controlsIndex1 = this.sharedControls.IndexOf( control1 );
				int controlsIndex2 = this.sharedControls.IndexOf( control2 );

				if ( controlsIndex1 < controlsIndex2 )
					return -1;
					
				if ( controlsIndex1 > controlsIndex2 )
					return 1;

				Debug.Assert( parent1 == parent2, "Unexpected condition!" );

				return 0;
			}
		}

		/// <summary>
		/// Typed enumerator, so a foreach over the collection yields Control; Current casts the
		/// base enumerator's item.
		/// </summary>
		public class SharedControlsEnumerator : DisposableObjectEnumeratorBase
		{
			public SharedControlsEnumerator( SharedControlsCollection sharedControls )
				: base (sharedControls)
			{	
			}
		
			public System.Windows.Forms.Control Current
			{
				get { return (System.Windows.Forms.Control)((System.Collections.IEnumerator)this).Current; }
			}	
		}
	}
}
