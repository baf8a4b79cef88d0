#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Security.Permissions;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A pane that contains another control
	/// </summary>
	/// <remarks>
	/// <para class="body">A <b>DockableControlPane</b> provides a
	/// convenient wrapper around a control that is to be docked, and
	/// allows additional functionality such as auto-hide, pinning and
	/// mdiChild layout. the <see cref="DockableWindow"/> class can
	/// be thought of as a DTO - a data transfer object - in which
	/// the control being docked is contained within the dockable window
	/// and its properties are projected to the DockableWindow.
	/// </para>
	/// </remarks>
	/// <seealso cref="DockableWindow"/>
	/// <seealso cref="DockableControlPane.Flyout()"/>
	/// <seealso cref="DockableControlPane.Control"/>
	/// <seealso cref="DockableControlPane.Pinned"/>
	/// <seealso cref="DockableControlPane.IsMdiChild"/> 
	[Serializable()]
	public class DockableControlPane : DockablePaneBase, ISerializable
	{
		#region Variables

		/// <summary>
		/// The DockableWindow that hosts the control; hooking and unhooking it also wires its Enter
		/// and Leave handlers.
		/// </summary>
		private DockableWindow container;
		private Control				control;
		/// <summary>
		/// Set only after the control is disposed. While it is non-null, Control returns its target
		/// rather than the control field.
		/// </summary>
		private System.WeakReference weakRef_Control;

		/// <summary>
		/// The flyout size, by default set to (-1,-1)
		/// </summary>
		private System.Drawing.Size flyoutSize = DockableControlPane.FlyoutSizeDefault;

		// Original Control bounds control
		private Rectangle originalControlBounds = Rectangle.Empty;

		/// <summary>
		/// DefaultValue attributes need compile-time constants, which is why these defaults are
		/// const.
		/// </summary>
		private const bool PinnedDefault = true;

		private bool	pinned = PinnedDefault;

		private string controlName;

		/// <summary>
		/// Handlers are cached so that the same delegate instance is added and removed when events
		/// are unhooked.
		/// </summary>
		private EventHandler containerEnterHandler;
		private EventHandler containerLeaveHandler;
		private EventHandler controlFocusChangeHandler;

		// If we're currently entering/exiting a control, don't process
		// events that would call Repositioning since we could end up with
		// an infinite loop
		private bool enteredContainer = false;

		private System.Windows.Forms.Control previousContainer;

		#region MDI

		private const bool IsMdiChildDefault = false;

		private bool isMdiChild = IsMdiChildDefault;

		private System.Drawing.Icon mdiChildIcon;

		#endregion //MDI

		// Made the container UI handling to be state based handler rather than using events.
		// If the manager is disposed then the state is ignored.
		// 
		private bool lastIsInViewState;

		/// <summary>
		/// Stored only here; it is read and written through the IsUnpinning property.
		/// </summary>
		private bool isUnpinning;

		/// <summary>
		/// Stores the control pane index in the manager's PaneCollection at the
		/// time of de-serialization. This is used to make sure the panes are
		/// serialized back in the same order.
		/// </summary>
		private int serializedCtrlPaneIndex = -1;

		#endregion // Variables

		#region Constructors

		/// <summary>
		/// Initializes a new DockableControlPane with the specified ids and indexes.
		/// </summary>
        public DockableControlPane(Guid internalId,
			Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
			: base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex)
		{
		}

		/// <summary>
		/// Initializes a new DockableControlPane.
		/// </summary>
		public DockableControlPane()
		{
		}

		/// <summary>
		/// Initializes a new DockableControlPane.
		/// </summary>
		/// <param name="control">The control to be contained within the pane.</param>
		/// <remarks>
		/// <para class="body">Initializes a new <b>DockableControlPane</b> with
		/// the specified control specified. This is equivalent to creating a
		/// <see cref="DockableControlPane"/> and then setting its <see cref="Control"/>
		/// property to the specified control.</para>
		/// </remarks>
		/// <seealso cref="DockableControlPane.Control"/>
		public DockableControlPane( Control control ) : this( string.Empty, control )
		{
		}

		/// <summary>
		/// Initializes a new DockableControlPane.
		/// </summary>
		/// <param name="key">Unique key that identifies the pane</param>
		public DockableControlPane( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="DockableControlPane"/>
		/// </summary>
		/// <param name="key">Unique key that identifies the pane.</param>
		/// <param name="control">Reference to the <see cref="Control"/> that the pane will contain</param>
		public DockableControlPane( string key, Control control ) : this( key, string.Empty, control )
		{
		}

		/// <summary>
		/// Initializes a new DockableControlPane.
		/// </summary>
		/// <param name="key">Unique key that identifies the pane</param>
		/// <param name="text">The text of the pane.</param>
		public DockableControlPane( string key, string text ) : base( key, text )
		{
		}

		/// <summary>
		/// Initializes a new DockableControlPane.
		/// </summary>
		/// <param name="key">Unique key that identifies the pane.</param>
		/// <param name="text">The text of the pane.</param>
		/// <param name="control">Reference to the <see cref="Control"/> that the pane will contain</param>
		public DockableControlPane( string key, string text, Control control ) : base( key, text )
		{
			// The field is set directly, without hooking, because no manager or container exists
			// yet at construction time.
			this.control = control;

			if ( null != control )
			{
				this.controlName		= control.Name;

				// This is being done for the backwards compatibility so the FlyoutSize property
				// can be retrieved at design-time
				//
				this.originalControlBounds = control.Bounds;
			}
		}
		
		#region SerializationCtor

		/// <summary>
		/// Constructs an instance deserializing from the specified stream.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DockableControlPane( SerializationInfo info, StreamingContext context ) :
			base( info, context )
		{
			// Entries are matched by name, so missing or unknown entries leave the field defaults
			// in place.
			SerializationInfoEnumerator siEnum = info.GetEnumerator( );

			while ( siEnum.MoveNext( ) )
			{
				SerializationEntry siEntry = siEnum.Current;

				switch ( siEntry.Name )
				{
					case "ControlName":
						this.controlName = (string)Utils.DeserializeProperty( siEntry, typeof( string ), this.controlName );
						break;
					case "FlyoutSize":
						this.flyoutSize = (Size)Utils.DeserializeProperty( siEntry, typeof( Size ), this.flyoutSize );
						break;
					case "OriginalControlBounds":
						this.originalControlBounds = (Rectangle)Utils.DeserializeProperty( siEntry, typeof( Rectangle ), this.originalControlBounds );
						break;
					case "Pinned":
						this.pinned = (bool)Utils.DeserializeProperty( siEntry, typeof( bool ), this.pinned );
						break;
					case "IsMdiChild":
						this.isMdiChild = (bool)Utils.DeserializeProperty( siEntry, typeof( bool ), this.isMdiChild );
						break;
					case "MdiChildIcon":
						this.mdiChildIcon = (System.Drawing.Icon)Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Icon ), this.mdiChildIcon );
						break;
					case "ControlPaneIndex":
						// Identifies the index of this control pane in the manager's 
						// ControlPanes collection to keep the panes in the same order
						// in the collection as they were serialized.
						this.serializedCtrlPaneIndex = (int)Utils.DeserializeProperty( siEntry, typeof( int ), this.serializedCtrlPaneIndex );
						break;
				}
			}
		}
		#endregion //SerializationCtor	
        
		#endregion // Constructors

		#region Base Class Overrides

		#region ContainingControl

		/// <summary>
		/// Returns the dockable window containing the Control.
		/// </summary>
		protected internal override DockControlBase ContainingControl
		{
			get { return this.Container; }
		}

		#endregion // ContainingControl

		#region GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData( info, context );

			// Only non-default values are written, which pairs with the defaults the
			// deserialization constructor keeps.
			if ( null != this.ControlName )
				Utils.SerializeProperty( info, "ControlName", this.ControlName );

			if ( this.ShouldSerializeFlyoutSize( ) )
				Utils.SerializeProperty( info, "FlyoutSize", this.flyoutSize );

			if ( this.ShouldSerializeOriginalControlBounds( ) )
				Utils.SerializeProperty( info, "OriginalControlBounds", this.originalControlBounds );

			// Pinned, IsMdiChild and MdiChildIcon are written only when they differ from their
			// defaults.
			if ( false == this.pinned )
				Utils.SerializeProperty( info, "Pinned", this.pinned );

			if ( this.isMdiChild )
				Utils.SerializeProperty( info, "IsMdiChild", this.isMdiChild );

			if ( null != this.mdiChildIcon )
				Utils.SerializeProperty( info, "MdiChildIcon", this.mdiChildIcon );

			// Serialize the index of this control pane in the manager's
			// ControlPanes collection to keep the panes in the same order
			// in the collection as they were serialized.
			//
			if ( null != this.Manager )
				Utils.SerializeProperty( info, "ControlPaneIndex", this.Manager.ControlPanes.IndexOf( this) );
		}
		#endregion // GetObjectData
        
		#region Reset

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void Reset( )
		{
			base.Reset( );

			// Setting Control to null unhooks the control and reparents it back to its previous
			// container.
			this.Control = null;
			this.Pinned = DockableControlPane.PinnedDefault;
			this.FlyoutSize = DockableControlPane.FlyoutSizeDefault;
			this.IsMdiChild = DockableControlPane.IsMdiChildDefault;
			this.MdiChildIcon = null;
		}
		#endregion // Reset

		#region Activate

		/// <summary>
		/// Activates the pane.
		/// </summary>
		/// <returns>True if the pane was activated.</returns>
		public override bool Activate( )
		{
			if ( null == this.Manager )
				return false;

			return this.Manager.ActivatePane( this, true );
		}
		#endregion // Activate

		#region Pin

		/// <summary>
		/// Makes the pane pinned, meaning that it will be visible in the dock area/container when the pane is active.
		/// </summary>
		public override void Pin( )
		{
			// The active state is captured before pinning because the state change can move focus;
			// it is restored at the end.
			bool wasActive = this.IsActive;

			base.Pin( );

			if ( null != this.Manager )
				this.Manager.PinPane( this );

			this.pinned = true;
			DockableGroupPane parent = this.Parent;
			// Guards against adding the tab twice when it is already present in the group.
			if ( parent != null && !parent.TabInfo.Tabs.Contains( this.Tab ) )
				parent.TabInfo.Tabs.Add( this.Tab );

			this.VerifyIsInViewState( );

			// Call Show so that the Visible property of the container is synced up too.
			// If the pane is closed then this call might be pointless but it doesn't hurt.
			// 
			if ( !this.Closed )
				this.Show( );

			// Sync up the size of the group pane so the tab area gets its size.
			// 
			if ( null != parent )
			{
				parent.SyncPaneSize( );

				DockControlBase cont = parent.ContainingControl;
				if ( null != cont )
				{
					UIElement element = ( (IUltraControlElement)cont ).MainUIElement;
					if ( null != element )
						element.VerifyChildElements( );
				}
			}
			
            // Since we are pinning, activate after we've completed chaning the state.
            // 
            if ( wasActive )
                this.Activate( );

			this.NotifyPropChange( PropertyIds.Pinned );
		}
		#endregion // Pin
        
		#region Unpin

		/// <summary>
		/// Makes the pane unpinned (or auto-hidden), meaning that it will be visible ONLY as a flyout, NOT in the dock area/container.
		/// </summary>
		public override void Unpin( )
		{
			// The base call runs before the MDI check, so base side effects happen even when the
			// exception is thrown.
			base.Unpin( );

			if ( this.IsMdiChild )
				throw new NotSupportedException( "A pane whose 'IsMdiChild' is true cannot be unpinned." );

			if ( null != this.Manager )
				this.Manager.UnpinPane( this );

			this.pinned = false;

			this.VerifyIsInViewState( );

			this.NotifyPropChange( PropertyIds.Pinned );
		}
		#endregion // Unpin
   
		#region ToString

		/// <summary>
		/// The local named pinned actually holds !Pinned, meaning "unpinned", so the bracketed
		/// suffix appears only for unpinned panes.
		/// </summary>
		public override string ToString( )
		{
			// FXCop - Cache non-boolean elements instead of properties
			bool pinned = !this.Pinned;
			bool hasKey = null != this.Key && this.Key.Length > 0;
			Control control = this.Control;
			bool hasControl = control != null;

			if ( hasControl && pinned && hasKey )
				return string.Format( "DockableControlPane ({0}) - {1} [{2}]", control.Name, this.Key, pinned ? SR.GetString( "DockableControlPaneUnpinnedState" ) : "" );
			if ( hasControl && hasKey )
				return string.Format( "DockableControlPane ({0}) - {1}", control.Name, this.Key );
			if ( hasControl && pinned )
				return string.Format( "DockableControlPane ({0}) [{1}]", control.Name, pinned ? SR.GetString( "DockableControlPaneUnpinnedState" ) : "" );
			if ( hasKey && pinned )
				return string.Format( "DockableControlPane - {0} [{1}]", this.Key, pinned ? SR.GetString( "DockableControlPaneUnpinnedState" ) : "" );
			if ( hasControl )
				return string.Format( "DockableControlPane ({0})", control.Name );
			if ( pinned )
				return string.Format( "DockableControlPane [{0}]", pinned ? SR.GetString( "DockableControlPaneUnpinnedState" ) : "" );
			return "DockableControlPane";
		}
		#endregion // ToString

		#region InitControl

		protected internal override void InitControl( UltraDockManager manager )
		{
			// Calling this again with the same manager does nothing, so events are never hooked
			// twice.
			if ( manager == this.Manager )
				return;

			base.InitControl( manager );

			// When the pane is dragged off, make sure the pinned property gets set
			// to true in case the IsMdiChild is true.
			//
			if ( null != this.DockAreaPane && DockedState.Floating == this.DockedState )
			{
				this.Pinned		= true;
				this.isMdiChild = false;
			}

			if ( null != this.Manager )
				HookContainedControl();
			else
				UnhookContainedControl();

			if ( this.IsActive && null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();

		}
		#endregion // InitControl

		#region CanParent

		protected internal override bool CanParent( DockablePaneBase pane )
		{
			// A control pane is always a leaf and never hosts child panes.
			return false;
		}
		#endregion //CanParent

		#region DirtyUIElement

		protected internal override void DirtyUIElement()
		{
			base.DirtyUIElement();

			IUltraControlElement element = this.Container;
			if ( null != element && null != element.MainUIElement )
			{
				element.MainUIElement.DirtyChildElements( true );
			}
		}
		#endregion //DirtyUIElement

		#region InvalidateUIElement
		/// <summary>
		/// Invalidates the container
		/// </summary>
		protected internal override void InvalidateUIElement()
		{
			base.InvalidateUIElement();

			IUltraControlElement element = this.Container;
			if ( null != element && null != element.MainUIElement )
			{
				element.MainUIElement.Invalidate( );
			}
		}
		#endregion //InvalidateUIElement

		#region HideControls

		protected internal override void HideControls()
		{
			// hide the container if there is a container
			if ( null != this.container && this.Pinned )
			{
				// Instead of setting Left of the control to -10000, use the Visible
				// property. Since dock panes involves moving controls around, the
				// VisibleChanged won't get fired which means any container handling of
				// visiblity won't get executed, therefore it must be done here.
				//
				if ( null != this.Manager && this.Manager.HideDockableWindowsNotInView )
					this.Manager.SetControlVisibility( this.container, false );
				else
					this.container.Left = -10000;
			}
		}
		#endregion //HideControls

		#region CreateNewPane

		/// <summary>
		/// Protected virtual method that creates a new instance of the DockablePaneBase derived class.
		/// </summary>
		/// <returns>Instance of the DockablePaneBase derived class.</returns>
		protected internal override DockablePaneBase CreateNewPane( )
		{
			return new DockableControlPane( );
		}

		#endregion // CreateNewPane

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance from the specified source.
		/// </summary>
		/// <param name="source">Source pane from which to initialize this instance.</param>
		/// <param name="categories">Which categories of properties to initialize. Pass 0 if no properties need to be inited.</param>
		protected internal override void InitializeFrom( DockablePaneBase source, PropertyCategories categories )
		{
			// With no categories to copy, even the base initialization is skipped.
			if ( PropertyCategories.None == categories )
				return;

			base.InitializeFrom( source, categories );

			DockableControlPane srcPane = source as DockableControlPane;
			if ( null == srcPane )
				return;

			// Only the General category copies control-pane fields; IsMdiChild and MdiChildIcon
			// are never copied.
			if ( 0 != ( PropertyCategories.General & categories ) )
			{
				this.controlName = srcPane.ControlName;
				this.flyoutSize = srcPane.FlyoutSize;
				this.originalControlBounds = srcPane.originalControlBounds;
				this.pinned = srcPane.Pinned;
			}
		}

		#endregion // InitializeFrom

		#region CalculateIsInView

		/// <summary>
		/// The display mode decides visibility: MDI panes use their MDI window, unpinned panes use
		/// the flyout, and everything else uses the base logic.
		/// </summary>
		internal override bool CalculateIsInView( )
		{
			if ( null == this.Manager || !this.Manager.Visible )
				return false;

			if ( this.IsMdiChild )
				return this.IsVisibleInMdiChild;

			if ( this.IsUnpinned )
				return this.IsFlyoutPaneDisplayed;

			return base.CalculateIsInView( );
		}

		#endregion // CalculateIsInView

		#endregion //Base Class Overrides	
    
		#region Methods

		#region Public

		#region Flyout

		/// <summary>
		/// Display the pane as a flyout, with the default slide setting of true
		/// </summary>
		public void Flyout()
		{
			this.Flyout( true, true );
		}
		#endregion //Flyout
        
		#region Overloaded Flyout Methods

		/// <summary>
		/// Display the pane as a flyout
		/// </summary>
		/// <param name="slide">Specifies whether the flyout pane should appear with a sliding motion</param>
		public void Flyout( bool slide )
		{
			this.Flyout( slide, true );
		}

		/// <summary>
		/// Display the pane as a flyout
		/// </summary>
		/// <param name="slide">Specifies whether the flyout pane should appear with a sliding motion</param>
		/// <param name="activate">Specifies whether the flyout pane should be activated</param>
		public virtual void Flyout( bool slide, bool activate )
		{
			// A pane that is pinned cannot be shown as a flyout.
			if ( this.Pinned )
				throw new System.NotSupportedException( SR.GetString( "LE_V2_Exception_1" ) );

			// A flyout must be displayed in most, so just throw an exception if there is not Manager.
			if ( this.Manager == null )
				throw new System.NotSupportedException( SR.GetString( "LE_V2_Exception_2" ) );

			// Since the manager is doing all the work to display a flyout haul the call off to it.  Currently
			// the manager must deal with the possibility of this pane requiring its own, new and completely
			// separate, AutoHideControl or it could be (re)using one that is not displaying a flyout or
			// we could even end up dealing with one that is already show a different flyout.
			this.Manager.ShowFlyoutPane( this, activate, slide );
		}
		#endregion //Overloaded Flyout Methods
		
		#endregion //Public

		#region Internal

		#region InitializePinnedState

		/// <summary>
		/// Sets the field without calling Pin or Unpin, so no manager work or notification takes
		/// place.
		/// </summary>
		internal void InitializePinnedState( bool pinnedState )
		{
			this.pinned = pinnedState;
		}
		#endregion //InitializePinnedState

		#region InternalSetFlyoutSize

		internal void InternalSetFlyoutSize( Size newFlyoutSize )
		{
			this.flyoutSize = newFlyoutSize;
		}
		#endregion //InternalSetFlyoutSize

		// Made the UI handling based on state rather than events using the PaneInViewStateChanged event.
		// 
		#region OnIsInViewChanged
		internal override void OnIsInViewChanged( )
		{
			this.FireIsInViewEventIfNecessary( );
		}

		#endregion // OnIsInViewChanged

		#region FireIsInViewEventIfNecessary

		internal void FireIsInViewEventIfNecessary( )
		{
			UltraDockManager manager = this.Manager;

			// The event fires only on a change from the last reported state. While events are
			// suspended the stored state is left alone, so the change is reported once events
			// resume.
			if ( this.lastIsInViewState != this.IsInView && null != manager 
				&& !manager.AreIsInViewEventsSuspended )
			{
				this.lastIsInViewState = this.IsInView;

				if (this.IsInView)
					manager.FireEvent(DockManagerEventIds.PaneDisplayed, new PaneDisplayedEventArgs(this));
				else
					manager.FireEvent(DockManagerEventIds.PaneHidden, new PaneHiddenEventArgs(this));
			}
		}
		#endregion // FireIsInViewEventIfNecessary

		#endregion // Internal	
     
		#region Private

		#region OnControlFocusChanged

		private void OnControlFocusChanged( object sender, EventArgs e )
		{
			if ( null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();
		}
		#endregion //OnControlFocusChanged

		#region OnContainerEnter, OnContainerLeave

        private void OnContainerEnter(object sender, EventArgs e)
        {
			// This flag is set before notifying, so handlers that check EnteredContainer see the
			// new state.
			this.enteredContainer = true;
			if (this.Manager != null && !this.Manager.PreventPaneSelectionOnFocus)
				this.Manager.NotifyPossibleActivePaneChange();
        }

        private void OnContainerLeave(object sender, EventArgs e)
        {
			this.enteredContainer = false;
			if (this.Manager != null)
				this.Manager.NotifyPossibleActivePaneChange();
        }
		#endregion //OnContainerEnter, OnContainerLeave

		#region PropertyChanged

		/// <summary>
		/// Called by property setters when a property is changed.  Overridable.
		/// </summary>
		/// <param name="propId">ID of the property</param>
		protected override void PropertyChanged(PropertyIds propId)
		{
			switch ( propId )
			{
				case PropertyIds.Closed:
					// Visibility of MDI-child containers is skipped here.
					Control container = this.Container;
					if ( null != container 
						&& !this.IsMdiChild )

					{
						if ( null != this.Manager )
							this.Manager.SetControlVisibility( container, this.IsVisible );
						else
							container.Visible = this.IsVisible;
					}

					// A closed pane is forced back to pinned; that in turn does not reopen it,
					// because the Pinned case only reopens on unpinning.
					if ( this.Closed )
						this.Pinned = true;

					break;
				case PropertyIds.Pinned:
					// Unpinning a closed pane reopens it, since an unpinned pane is shown through
					// its tab.
					if ( !this.Pinned && this.Closed)
						this.Closed = false;

					break; 
			}

			base.PropertyChanged( propId );
		}
		#endregion // PropertyChanged

		#region HookContainedControl
		private void HookContainedControl()
		{
			Control control = this.Control;
			UltraDockManager manager = this.Manager;

			// Does nothing until control, manager and container all exist. Setting any of them
			// later calls this again.
			if ( null != control && null != manager && null != this.Container )
			{
				Control oldParent = Utilities.GetParent( control );

				// The first non-dock parent is remembered so that unhooking can return the control
				// to it.
				if ( ! ( oldParent is DockControlBase ) )
					this.previousContainer = oldParent;
				
				manager.ReparentControl( control, this.Container );

				if ( this.IsActive )
					manager.NotifyPossibleActivePaneChange( );

				// wire control events
				if (manager.IsDesignMode == false)
				{
					control.GotFocus				+= this.ControlFocusChangeHandler;
					control.LostFocus				+= this.ControlFocusChangeHandler;
					// A new delegate is created on each hook; removal works because delegates
					// compare equal by target and method.
					control.Disposed				+= new EventHandler(this.OnControlDisposed);
				}
			}
		}
		#endregion // HookContainedControl

		#region UnhookContainedControl
		private void UnhookContainedControl()
		{
			Control control  = this.Control;

			if ( null != control )
			{
				UltraDockManager manager = this.Manager;

				// A null manager also removes handlers, on the assumption they were added under a
				// manager that was not in design mode.
				if ( manager == null || !manager.IsDesignMode )
				{
					control.GotFocus -= this.ControlFocusChangeHandler;
					control.LostFocus -= this.ControlFocusChangeHandler;
					control.Disposed -= new EventHandler( this.OnControlDisposed );
				}

				// A control that is disposed or disposing is not reparented or resized.
				if ( null != manager && !control.IsDisposed && !control.Disposing )
				{
					// When in design mode, we should always reparent the controls to avoid issues such as not removing 
					// docked controls when the manager is removed from the designer.
					if ( !manager.IsDisposing || manager.IsDesignMode )
					{
						if ( null != this.previousContainer )
							manager.ReparentControl( control, this.previousContainer );
						else
							manager.ReparentControl( control, manager.HostControl );

						// Even if the manager is in MergeInto load mode we should restore the
						// originally stored control bounds because the user often creates
						// the controls in their own code even after setting the load mode
						// to MergeInto. The bounds are not restored while the layout is
						// being loaded from a stream.
						// 
						if ( !this.originalControlBounds.IsEmpty && !manager.IsLoadingFromStream )
							control.Bounds = this.originalControlBounds;
					}
				}
			}

		}
		#endregion // UnhookContainedControl

		#region OnControlDisposed

		private void OnControlDisposed( object sender, EventArgs e )
		{
			if ( null != this.control )
			{
				// After disposal the control is reachable only weakly, so the pane does not keep
				// it alive.
				this.weakRef_Control = new System.WeakReference( this.control );
				this.control = null;
			}

			// The pane removes itself when its control is disposed, except while the whole manager
			// is disposing.
			if ( null != this.Manager && !this.Manager.IsDisposing )
				this.Manager.ControlPanes.Remove( this );

        }
		#endregion // OnControlDisposed

		#region HookContainer
		private void HookContainer()
		{
			if (this.container != null && ( this.Manager == null || this.Manager.IsDesignMode == false ) )
			{
				// wire container events
				this.container.Enter += ContainerEnterHandler;
				this.container.Leave += ContainerLeaveHandler;
			}

			// The back-reference is set even in design mode, where no events are wired.
			if ( null != this.container )
				this.container.ControlPane = this;
		}
		#endregion // HookContainer

		#region UnhookContainer
		private void UnhookContainer()
		{
			if ( null != this.container )
			{
				if ( null == this.Manager || this.Manager.IsDesignMode == false )
				{
					// unwire container events
					this.container.Enter -= ContainerEnterHandler;
					this.container.Leave -= ContainerLeaveHandler;
				}
				
				this.UnhookContainedControl( );

				// This check repeats the outer one; UnhookContainedControl does not change
				// container.
				if ( null != this.container )
					this.container.ControlPane = null;
			}
		}
		#endregion // UnhookContainer

		#endregion // Private
		#endregion // Methods

		#region Properties

		#region Public Properties

		#region Control

		/// <summary>
		/// The control to be contained by the pane.
		/// </summary>
		[LocalizedDescription("LD_DockableControlPane_P_Control")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(Infragistics.Win.UltraWinDock.Design.ControlPaneControlConverter))]
		[MergableProperty(false)]
		[DefaultValue(null)]
		public Control Control
		{
			// Disposed controls are only held on to through a weak reference so that
			// the UI doesn't get messed up.
			// 
			get
			{
				// Once a weak reference is set, name lookup is never tried again, so a disposed
				// control is not replaced by another control with the same name.
				if ( null != this.weakRef_Control )
					return Utilities.GetWeakReferenceTarget( this.weakRef_Control ) as Control;

				// if this is a new dockable control pane and its control has been set
				// using the control name then try to retreive by control name.
				// This doesn't work when the Form is initialized with the new Component Designer
				// because the controls get added after initialization phase from the generated 
				// InitializeComponents method is complete.
				// 
				if ( null == this.control && null != this.controlName && null != this.Manager )
				{
					// The control is resolved lazily by name, for example after deserialization,
					// and hooked as soon as it is found.
					this.control = this.Manager.GetControlFromName( this.controlName, false );
					if ( null != this.control )
					{
						this.controlName = this.control.Name;
						HookContainedControl();
					}
				}

				return this.control;
			}
			
			set
			{
				// The comparison goes through the getter, so it may itself resolve and hook a
				// control by name.
				if ( this.Control == value )
					return;

				this.weakRef_Control = null;

				// Set this flag instead of checking IsDesignMode otherwise the latter returns true on
				// dispose of the underlying control which we don't want.
				// 
				bool isBeingRepositioned = null != value && !this.IsBeingRepositioned;
				// The flag is raised only if it was not already set, so nested calls do not clear
				// an outer caller's flag.
				if ( isBeingRepositioned )
					this.IsBeingRepositioned = true;

				this.UnhookContainedControl();
				
				this.control = value;

				if ( value != null )
				{
					this.controlName		= value.Name;
					// The bounds are captured before hooking reparents the control, so unhooking
					// can restore them.
					this.originalControlBounds = value.Bounds;
				}
				else
				{
					this.controlName		= null;
					this.originalControlBounds = Rectangle.Empty;
				}
				
				// Restore back the IsBeingRepositioned flag.
				// 
				if ( isBeingRepositioned )
					this.IsBeingRepositioned = false;

				this.HookContainedControl();
				this.PropertyChanged( PropertyIds.Control );
			}
		}

		#endregion // Control

		#region ControlName

		internal string ControlName
		{
			get
			{
				Control control = this.Control;

				if ( null != control )
				{
					// Use the control site name if it exists.
					// 
					if ( null != control.Site && !string.IsNullOrEmpty(control.Site.Name) )
						return control.Site.Name;
					
					return control.Name;
				}
				
				return this.controlName;
			}
		}
		#endregion // ControlName

		#region IsActive

		/// <summary>
		/// Returns true if the control pane is active.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsActive
		{
			get 
			{
				Control control = this.Control;
				// A control that is disposing never counts as active.
				if ( null == control || control.Disposing || null == this.Manager )
					return false;

				return this.Manager.IsActivePane( this );
			}
		}
		#endregion // IsActive

		#region IsUnpinned
		internal protected override bool IsUnpinned
		{
			get
			{
				return !this.Pinned;
			}
		}
		#endregion // IsUnpinned

		#region IsVisible

		/// <summary>
		/// Returns true if the pane is visible meaning all the ancestors of the pane are open and have not been closed. In other words even if something is not closed but one of its ancestors is closed, IsVisible will be false as if the object itself was actually closed.
		/// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> if a pane is auto-hidden, it will no longer be visible in the dock area pane/container. To make it active/visible in the foreground (as a flyout) use the <see cref="DockableControlPane.Flyout()"/> method on it.</p>
        /// </remarks>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsVisible
		{
			get 
			{
				DockableGroupPane parent = this.Parent;
				// This is false without a parent, without a manager, or when the pane itself is
				// closed.
				if ( null == parent || null == Manager || Closed )
					return false;

				DockAreaPane dockAreaPane = this.DockAreaPane;
				if ( null == dockAreaPane || dockAreaPane.Closed )
					return false;

				// Only if it is docked look at the pin state.
				//
				if ( null != dockAreaPane )
				{
					if ( dockAreaPane.DockedState == DockedState.Docked )
					{
						// Unpinned and MDI panes are hidden only in a docked area; a floating pane
						// ignores both states.
						if ( this.IsUnpinned || this.IsMdiChild )
							return false;
					}
				}

				return !this.IsAncestorClosed;
			}
		}
		#endregion // IsVisible

		#region FlyoutSize

		/// <summary>
		/// The size of the pane when displayed as a flyout.
		/// </summary>
		/// <remarks>
		/// <para class="body">This will be the size of the flyout control
		/// when the control is auto-hidden and displayed. By default the
		/// size for the auto-hide flyout is (-1, -1) which means that the
		/// size of the flyout is determined by the size of the contained
		/// control. If you would like to specify the 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_DockableControlPane_P_FlyoutSize")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size FlyoutSize
		{
			get
			{
				return this.flyoutSize;
			}

			set
			{
				// Equal values return early, so no FlyoutSizeChanged notification is raised for
				// them.
				if ( value == this.flyoutSize )
					return;
					
				this.InternalSetFlyoutSize( value );

				if ( null != this.Manager )
					this.Manager.OnFlyoutSizeChanged( this );

				this.NotifyPropChange( PropertyIds.FlyoutSize );
			}
		}

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeFlyoutSize()
		{
			// (-1,-1) is the default and means the size comes from the contained control; it is
			// not serialized.
			return this.flyoutSize != DockableControlPane.FlyoutSizeDefault;
		}

		/// <summary>
		/// Resets the property to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFlyoutSize()
		{
			this.FlyoutSize = DockableControlPane.FlyoutSizeDefault;
		}

		#endregion // FlyoutSize

		#region OriginalControlBounds		

		/// <summary>
		/// For internal use only
		/// </summary>
		[Browsable(false)]
		public Rectangle OriginalControlBounds
		{
			get
			{
				return this.originalControlBounds;
			}

			set
			{
				this.originalControlBounds = value;
			}
		}

		/// <summary>
		/// Returns whether the property should be serialized.
		/// </summary>
		/// <remarks>
		/// This property is very internal and is serialized only if there is a
		/// contained control or the control's name is known.
		/// </remarks>
		protected bool ShouldSerializeOriginalControlBounds()
		{
			// The field is checked directly rather than through Control, so serialization never
			// triggers a name lookup.
			return this.control != null || this.controlName != null;
		}
		#endregion // OriginalControlBounds
		
		#region IsFlyoutPaneDisplayed

		/// <summary>
		/// Returns true if the pane is being displayed as a flyout.
		/// </summary>
		[Browsable(false)]
		public bool IsFlyoutPaneDisplayed
		{
			get
			{
				return null != this.Manager ? this.Manager.IsFlyoutPane( this ) : false;
			}
		}

		#endregion // IsFlyoutPaneDisplayed

		#region Pinned

		/// <summary>
		/// Indicates whether hte Pane is pinned. A pinned pane is visible in the dock area/container when the pane is active.
		/// </summary>
        /// <remarks>
        /// <p class="body">A pinned pane is visible in the dock area/container when the pane is active, while a pane which is not pinned (or auto-hidden) will be visible only as a flyout, which is always in the foreground &#40;above all other controls in the form&#41;.</p>
        /// <p class="body">Note, only unpinned panes are collected by the UnpinnedTabAreaLeft/Right/Top/Bottom properties. In other words, the pane corresponding to a tab in those areas will always have a false Pinned property.</p>
        /// <p class="body">If the pane is contained in a tab group, then the concept of pinned refers to the whole tab group.</p>
        /// </remarks>
		[LocalizedDescription("LD_DockableControlPane_P_Pinned")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DockableControlPane.PinnedDefault )]
		public bool Pinned
		{
			get
			{
				return this.pinned;
			}
			set
			{
				if ( value == this.pinned )
					return;

				// Without a manager, only the flag is stored, and Pin or Unpin side effects are
				// skipped.
				if ( null == this.Manager )
				{
					this.pinned = value;
					return;
				}

				if ( value )
					this.Pin( );
				else
					this.Unpin( );
			}
		}
		#endregion // Pinned

		#region MDI

		#region IsMdiChild

		/// <summary>
		/// Determines whether the control pane is visible in MDI layout or not.
		/// </summary>
		/// <remarks>This only affects the pane if it is docked.</remarks>
		[LocalizedDescription("LD_DockableControlPane_P_IsMdiChild")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DockableControlPane.IsMdiChildDefault )]
		public bool IsMdiChild
		{
			get
			{
				if ( null == this.Manager )
					return this.isMdiChild;

				// When the manager cannot create MDI child forms, this reads false even if the
				// stored flag is true.
				if ( !this.Manager.CanCreateMdiChildForms )
					return false;

				return this.isMdiChild;
			}
			set
			{
				if ( value == this.IsMdiChild )
					return;

				if ( null == this.Manager )
				{
					this.isMdiChild = value;
				}
				else
				{
					if ( !this.Manager.CanCreateMdiChildForms )
						throw new System.NotSupportedException( "The owning 'UltraDockManager' must be associated with a Form whose 'IsMdiContainer' is set to true" );

					// Changing the state requires more work than just changing the isMdiChild
					// flag and the manager needs to keep track of the mdi child panes.
					// 
					this.isMdiChild = this.Manager.ToggleMdiChildState( this, value );
				}

				// Notifies even when the manager returned the old state.
				this.NotifyPropChange( PropertyIds.IsMdiChild );
			}
		}
		#endregion //IsMdiChild

		#region MdiChildIcon

		/// <summary>
		/// Property specifying the icon for the pane when the pane's mdi child (IsMdiChild) property is set to true.
		/// </summary>
		[LocalizedDescription("LD_DockableControlPane_P_MdiChildIcon")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public System.Drawing.Icon MdiChildIcon
		{
			get
			{
				return this.mdiChildIcon;
			}
			set
			{
				if ( this.mdiChildIcon == value )
					return;
					
				this.mdiChildIcon = value;
				this.NotifyPropChange( PropertyIds.MdiChildIcon );
			}
		}
		#endregion // MdiChildIcon
		
		#endregion // MDI

		#region IsInView

		/// <summary>
		/// Returns true if the pane (i.e. the tab corresponding to this pane) is visible in the unpinned tab areas of the dock manager. This may also be true if the pane (or more precisely its container) is zero-width and zero-height.
		/// <see cref="UltraDockManager.PaneDisplayed"/>
		/// <see cref="UltraDockManager.PaneHidden"/>
		/// </summary>
        /// <remarks><p class="note"><b>Note:</b> This property is similar to the visible property of controls. Previously UltraDockManager only zero-ed out the width or height of the dockable window to hide panes (or actually their containers). Now that it also uses the visible property, you can no longer rely on controls being zero-width/zero-height as an indication of them being visible or not. This property is more similar to IsVisible on UltraTab controls. IsVisible returns true if the tab is visible, meaning that the tab is within the viewable area of the tab control. IsInView is similar, but also is false if the tab is not enabled. UltraDockManager also provides 2 events corresponding to this property: <see cref="UltraDockManager.PaneDisplayed">PaneDisplayed</see> and <see cref="UltraDockManager.PaneHidden">PaneHidden</see>, which are fired when the InView property of a pane changes.</p>
        /// <p class="note"><b>Note:</b> If the Pinned property of the pane is false, or the manager's <see cref="UltraDockManager.HideDockableWindowsNotInView">HideDockableWindowsNotInView</see> property is true (<b>New in Version 3.0</b>), then the Visible flag of the container (i.e. <see cref="DockableWindow"/>) corresponding to the pane will follow the IsInView property.</p> 
        /// <p class="note"><b>Note:</b> If the pane is not the selected tab of its container (a group pane), IsInView will return false.</p>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInView
		{
			get
			{
				return this.IsInViewInternal;
			}
		}
		#endregion // IsInView

		#endregion // Public Properties

		#region Protected Properties

		#region ActualMaximumSize

		protected internal override System.Drawing.Size ActualMaximumSize
		{
			get
			{
				// With no explicit MaximumSize set, the contained control's own MaximumSize is
				// used instead.
				return ! this.ShouldSerializeMaximumSize( ) && null != this.Control
					? this.Control.MaximumSize : this.MaximumSize;
			}
		}
		#endregion // ActualMaximumSize
		
		#region ActualMinimumSize
		/// <summary>
		/// Size that is the max of MinimumSize we got and the parent group pane's MinimumSize.
		/// </summary>
		protected internal override System.Drawing.Size ActualMinimumSize
		{
			get
			{
				return ! this.ShouldSerializeMinimumSize( ) && null != this.Control
					? this.Control.MinimumSize : this.MinimumSize;
			}
		}
		#endregion // ActualMinimumSize

		#endregion // Protected Properties

		#region Internal Properties

		#region ContainsFloatingDockAreaCaption

		internal bool ContainsFloatingDockAreaCaption
		{
			get
			{
				if ( DockedState.Floating != this.DockedState )
					return false;

				// If it is not visible then there won't be DockAreaPaneCaptions.
				if ( DefaultableBoolean.False == this.SettingsResolved.ShowCaption )
					return false;

				// Walks every ancestor group; any split group holding more than one pane hides the
				// floating caption.
				for ( DockableGroupPane curPane = this.Parent; null != curPane; curPane = curPane.Parent ) 
				{
					switch ( curPane.ChildPaneStyle )
					{
						case ChildPaneStyle.VerticalSplit:
						case ChildPaneStyle.HorizontalSplit:
							// If the pane is sharing a group with other panes, then the caption
							// isn't visible.
							if ( curPane.Panes.Count > 1 )
								return false;

							break;
						case ChildPaneStyle.SlidingGroup:
							// This will never happen for floating panes, since we only allow
							// one VisibleTab per SlidingGroup.  
							return false;
					}
				}
				
				return true;
			}
		}

		#endregion // ContainsFloatingDockAreaCaption
		
		#region Container 
		internal DockableWindow Container
		{
			get
			{
				return this.container;
			}
			set
			{
				if ( this.container == value )
					return;

				// Order matters: the old container is unhooked, which also reparents the control
				// out of it, before the new one is hooked.
				this.UnhookContainer();
				
				this.container = value;
				
				this.HookContainer();

				// Re-hook the contained control so that it gets removed from the previous
				// container and reparented into the new one.
				// 
				this.HookContainedControl( );
			}
		}

		#endregion // Container

		#region IsUnpinning
		internal bool IsUnpinning
		{
			get
			{
				return this.isUnpinning;
			}
			set
			{
				this.isUnpinning = value;
			}
		}
		#endregion // IsUnpinning

		#region SerializedControlPaneIndex
		/// <summary>
		/// Gets the control pane index in the manager's PaneCollection at the
		/// time of de-serialization of the manager's layout.
		/// </summary>
		internal int SerializedControlPaneIndex
		{
			get
			{
				return this.serializedCtrlPaneIndex;
			}
		}
		#endregion // SerializedControlPaneIndex

		#region ShowInNavigator

		internal bool ShowInNavigator
		{
			get
			{
				if ( null == this.Manager || this.Closed || this.IsAncestorClosed 
					|| null == this.DockAreaPane )
					return false;

				// The pane in non MDI child window.
				// 
				if ( null == this.Parent )
					return false;

				// MDI child panes are excluded from the navigator.
				if ( this.IsMdiChild )
					return false;

				return true;
			}
		}

		#endregion // ShowInNavigator

		#region EnteredContainer

		internal bool EnteredContainer
		{
			get
			{
				return this.enteredContainer;
			}
		}

		#endregion // EnteredContainer

		#region ContainsFocus

		internal bool ContainsFocus
		{
			get
			{
				return null != this.container && this.container.ContainsFocus;
			}
		}

		#endregion // ContainsFocus

		#region Handlers

		private EventHandler ContainerEnterHandler
		{
			get
			{
				if ( null == this.containerEnterHandler )
					this.containerEnterHandler = new EventHandler( this.OnContainerEnter );

				return this.containerEnterHandler;
			}
		}

		private EventHandler ContainerLeaveHandler
		{
			get
			{
				if ( null == this.containerLeaveHandler )
					this.containerLeaveHandler = new EventHandler( this.OnContainerLeave );

				return this.containerLeaveHandler;
			}
		}

		private EventHandler ControlFocusChangeHandler
		{
			get
			{
				if ( null == this.controlFocusChangeHandler )
					this.controlFocusChangeHandler = new EventHandler( this.OnControlFocusChanged );

				return this.controlFocusChangeHandler;
			}
		}

		#endregion // Handlers
		
		#endregion //Internal Properties	

		#region Role Properties

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> object for this element.
		/// </summary>
		protected internal override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Manager, StyleUtils.Role.ControlPane );
			}
		}
		#endregion // UIRole

		#region UIRoleContentArea
		
		/// <summary>
		/// Gets the role for the content area.
		/// </summary>
		protected internal override UIRole UIRoleContentArea
		{
			get { 

				// We need to pass the manager into the GetRole method so to enable the DockManager.StyleSetName
				// code path.
				// 
				return StyleUtils.GetRole( this.Manager, StyleUtils.Role.ControlPaneContent );
			}
		}
		#endregion // UIRoleContentArea 
		#endregion // Role Properties

		#endregion // Properties

		#region Constants

		/// <summary>
		/// Negative sizes mark the value as unset; see ShouldSerializeFlyoutSize.
		/// </summary>
		private static readonly System.Drawing.Size FlyoutSizeDefault = new System.Drawing.Size( -1, -1 );

		#endregion // Constants

		#region Interfaces

		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Explicit interface implementation forwards to the virtual method so subclasses'
			// overrides are used.
			this.GetObjectData( info, context );
		}

		#endregion // Interfaces
	}
}
