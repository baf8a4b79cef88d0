/*
 * Hosts a dockable control pane as an MDI child form and keeps the form's caption buttons, title,
 * icon, visibility and enabled state in step with the pane and its dock manager. The constructor
 * subscribes to the pane's sub-object change event and the manager's property change event, and
 * both handlers re-read the pane's resolved settings when a matching property id arrives. The
 * explicit ICustomMdiTab members pass pane data such as text, tooltip, tab width, images and
 * appearance to a tabbed MDI host, and they put three lazily created context-menu items and a
 * separator at the top of its menu. A user close goes through OnFormClosing, where a
 * BeforePaneButtonClick listener can cancel it. Dispose then unhooks both events and raises
 * AfterPaneButtonClick after the base form is disposed.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win.IGControls;

    /// <summary>
    /// Base class for windows form used to hold a <see cref="DockableControlPane"/> when <see cref="DockableControlPane.IsMdiChild"/> is set to true.
    /// </summary>
    /// <seealso cref="DockableControlPane.IsMdiChild"/>
    /// <seealso cref="MdiChildFormBase.Pane"/>
    /// <seealso cref="MdiChildForm"/>
	public class MdiChildFormBase : System.Windows.Forms.Form, ICustomMdiTab
	{
        /// <summary>
        /// Both references are set once in the constructor and never replaced; the constructor
        /// subscribes to events on each of them.
        /// </summary>
        private DockableControlPane pane;
        private UltraDockManager manager;

        /// <summary>
        /// Each item is created on first read of its property and is disposed and set back to null
        /// in Dispose.
        /// </summary>
        private MenuItem dockableMenuItem;
        private MenuItem hideMenuItem;
        private MenuItem floatingMenuItem;

		/// <summary>
		/// Stored for the tab host through ICustomMdiTab.IsMdiTab; nothing else in this class reads
		/// it.
		/// </summary>
		private bool isMdiTab;
		/// <summary>
		/// Records that the last accepted close came from the user, so Dispose can raise
		/// AfterPaneButtonClick for the close button; it is cleared once that event is raised.
		/// </summary>
		private bool isUserClosingForm;

		#region Constructor

		internal MdiChildFormBase( DockableControlPane pane, UltraDockManager manager )
		{
			this.pane = pane;
			this.manager = manager;

			// hook events
			//
			this.pane.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			// Both handlers are removed again in Dispose; otherwise the pane and manager would
			// keep the disposed form reachable and keep calling into it.
			this.manager.PropertyChanged += new PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );

			// set the propeties
			//
			this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
			this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
			this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;

			// A null or empty pane text becomes a single space, so the form caption is never
			// empty; for example, "" is shown as " ".
			string text = this.Pane.Text;
			if ( text == null || text.Length == 0 )
				text = " ";

			this.Text = text;
			this.Icon = this.Pane.MdiChildIcon;
		}

		#endregion //Constructor

        #region Pane

        /// <summary>
        /// Returns the <see cref="DockableControlPane"/> associated with this instance.
        /// </summary>
        /// <seealso cref="DockableControlPane.IsMdiChild"/>
        public DockableControlPane Pane 
        { 
			get 
			{ 
				return this.pane; 
			} 
        }

		#endregion //Pane

		#region IsFullTrust

        /// <summary>
        /// Returns true if this class has the right permissions to access all of the member defined in <see cref="MdiChildForm"/>.
        /// </summary>
		protected virtual bool IsFullTrust
		{
			get { return false; }
		}

		#endregion //IsFullTrust

		#region Manager

        /// <summary>
        /// Returns the <see cref="UltraDockManager"/> associated with this instance.
        /// </summary>
		public UltraDockManager Manager 
		{ 
			get 
			{ 
				return this.manager; 
			} 
		}

		#endregion //Manager

		#region DockableMenuItem

		/// <summary>
		/// Each read reloads the localized text, so the item is current every time the host builds
		/// its menu; clicking it toggles the pane's IsMdiChild.
		/// </summary>
		private System.Windows.Forms.MenuItem DockableMenuItem
		{
			get
			{
				if ( this.dockableMenuItem == null )
					this.dockableMenuItem = new IGMenuItem( String.Empty, new EventHandler( OnMenuItemDockableClicked ));

				this.dockableMenuItem.Text = Shared.SR.GetString( "ContextMenuDockable" );

				return this.dockableMenuItem;
			}
		}

		#endregion //DockableMenuItem

		#region HideMenuItem

		private System.Windows.Forms.MenuItem HideMenuItem
		{
			get
			{
				if ( this.hideMenuItem == null )
					this.hideMenuItem = new IGMenuItem( String.Empty, new EventHandler( OnMenuItemHideClicked ));

				this.hideMenuItem.Text = Shared.SR.GetString( "ContextMenuHide" );
				// Enabled follows whether the pane's close button is enabled, re-evaluated each
				// time the item is read.
				this.hideMenuItem.Enabled = this.Pane.IsButtonEnabled( PaneButton.Close );

				return this.hideMenuItem;
			}
		}

		#endregion //HideMenuItem

		#region FloatingMenuItem

		private System.Windows.Forms.MenuItem FloatingMenuItem
		{
			get
			{
				if ( this.floatingMenuItem == null )
					this.floatingMenuItem = new IGMenuItem( String.Empty, new EventHandler( OnMenuItemFloatingClicked ));

				this.floatingMenuItem.Text = Shared.SR.GetString( "ContextMenuFloating" );
				// Enabled only when the resolved AllowFloating is exactly True; both Default and
				// False disable it.
				this.floatingMenuItem.Enabled = this.Pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

				return this.floatingMenuItem;
			}
		}

		#endregion //FloatingMenuItem

		#region OnParentChanged

		/// <summary>
		/// Called when the parent of the form changes.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged(e);
		}

		#endregion OnParentChanged

		#region OnHandleCreated

		/// <summary>
		/// Called when the handle of the form has been created
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			Infragistics.Win.UltraWinDock.UltraDockManager manager = this.Manager;
	
			// Once a handle exists, the manager resets its tree tooltips for this form; with no
			// manager this step is skipped.
			if (manager != null)
				manager.ResetTreeToolTips(this);
		}

		#endregion OnHandleCreated

		#region OnFormClosing

		/// <summary>
		/// Occurs before the form is closed.
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Base runs first so FormClosing handlers can cancel; the dock manager is consulted
			// only if none did.
			base.OnFormClosing(e);

			if (!e.Cancel)
			{
				// Only a UserClosing reason raises BeforePaneButtonClick; any other reason also
				// clears the flag, so Dispose raises no after-event.
				this.isUserClosingForm = e.CloseReason == CloseReason.UserClosing;

				if (this.isUserClosingForm)
				{
					CancelablePaneButtonEventArgs args = new CancelablePaneButtonEventArgs( this.Pane, PaneButton.Close );

					this.Manager.FireEvent( DockManagerEventIds.BeforePaneButtonClick, args );

					// A listener that cancels the before-click event cancels the form close, and
					// the pane stays open.
					if ( args.Cancel )
						e.Cancel = true;
				}
			}
		}
		#endregion OnFormClosing

		#region OnDockManagerPropertyChanged

		private void OnDockManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A change whose trigger chain includes this form's pane returns early here; the pane
			// subscription handles that pane's own changes.
			if ( e.ChangeInfo.FindTrigger( this.Pane ) != null )
				return;

			Infragistics.Shared.PropChangeInfo trigger = e.ChangeInfo.FindTrigger(null);

			// Visibility and enabled state are refreshed on every other manager change before the
			// id is checked, so they update even when the trigger is not a PropertyIds value.
			this.Visible = this.manager.IsMdiChildVisible( this );
			this.Enabled = this.Manager.Enabled;

			if ( !( trigger.PropId is PropertyIds ) )
				return;

			PropertyIds id = (PropertyIds)trigger.PropId;

			// Only Closed and the three Allow ids get extra handling; Closed re-reads the
			// visibility already set above.
			switch ( id )
			{
				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible( this );
					break;

				case PropertyIds.AllowClose:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;
			}
		}

		#endregion //OnDockManagerPropertyChanged

		#region OnSubObjectPropChanged

		private void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Changes that arrive after disposal leave the form untouched.
			if ( this.IsDisposed )
				return;

			Infragistics.Shared.PropChangeInfo trigger = propChange.FindTrigger(null);

			if ( !( trigger.PropId is PropertyIds ) )
				return;

			PropertyIds id = (PropertyIds)trigger.PropId;

			switch ( id )
			{
                // Unlike the manager handler, this one also reacts to IsMdiChild, so switching the
                // pane into or out of MDI mode makes the manager decide again whether the form is
                // shown.
                case PropertyIds.Closed:
                case PropertyIds.IsMdiChild:
                    this.Visible = this.manager.IsMdiChildVisible(this);
                    break;
			
                case PropertyIds.AllowClose:
                    this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;

				case PropertyIds.TextTab:
				case PropertyIds.Text:
					// TextTab also takes this path, but the caption always comes from Pane.Text;
					// the tab label is read separately through TextTabResolved.
					if ( this.Text != this.Pane.Text )
					{
						string text = this.Pane.Text;
						if ( text == null || text.Length == 0 )
							text = " ";

						this.Text = text;
					}
					break;

				case PropertyIds.MdiChildIcon:
					this.Icon = this.Pane.MdiChildIcon;
					break;
			}
		}

		#endregion //OnSubObjectPropChanged

		#region OnMenuItem...

		private void OnMenuItemDockableClicked( object sender, EventArgs e )
		{
			// The Dockable item flips MDI state, so for a pane that is an MDI child it takes the
			// pane out of MDI mode.
			this.Pane.IsMdiChild = !this.Pane.IsMdiChild; 
		}

		private void OnMenuItemHideClicked( object sender, EventArgs e )
		{
			// Routes through the pane's own close-button processing instead of closing the form
			// directly.
			this.Pane.ProcessButtonClick( PaneButton.Close, null ); 
		}

		private void OnMenuItemFloatingClicked( object sender, EventArgs e )
		{
			this.Pane.ToggleDockState(); 
		}

		#endregion //OnMenuItem...

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">Indicates if both managed and unmanaged resources should be released.</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// if we are disposing control and it is still an mdi child then tell the manager
				// to properly 'close' the pane so that it can be recycled. If the control is being
				// disposed because of a persistence load, avoid reparenting it since it will be
				// repositioned later on.
				//
				if ( this.Pane != null && this.Pane.IsMdiChild && ! this.manager.IsDisposing && ! this.manager.IsTogglingMdiChildState )
				{
					// The container is hidden and moved back under the pane parent's containing
					// control, so that base.Dispose below, which disposes connected controls, does
					// not destroy it.
					this.Pane.Closed = true;
					if ( this.Pane.Container != null )
					{
						this.Pane.Container.Visible = false;
						this.manager.ReparentControl( this.Pane.Container, this.Pane.Parent.ContainingControl );
					}
				}

				// Menu items are owned by this form and are disposed here even though the host
				// menu held them.
				if ( this.dockableMenuItem != null )
				{
					this.dockableMenuItem.Dispose();
					this.dockableMenuItem = null;
				}
				if ( this.hideMenuItem != null )
				{
					this.hideMenuItem.Dispose();
					this.hideMenuItem = null;
				}
				if ( this.floatingMenuItem != null )
				{
					this.floatingMenuItem.Dispose();
					this.floatingMenuItem = null;
				}

				// The handler is unhooked before the manager is told the MDI child is gone, so the
				// manager's notification cannot call back into this form.
				if ( this.manager != null )
				{
					this.manager.PropertyChanged -= new Infragistics.Win.PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );
					this.manager.OnMdiChildDisposed( this );
				}

				if ( this.pane != null )
					this.pane.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			}

			// NOTE: base.Dispose will dispose of any connected controls, so call it last

			base.Dispose( disposing );

			// Runs after base disposal, only for a user close that was not cancelled. Clearing the
			// flag first means a second Dispose call raises nothing.
			if (pane != null && this.isUserClosingForm)
			{
				this.isUserClosingForm = false;

				if ( this.Manager != null )
					this.Manager.FireEvent( DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs( this.Pane, PaneButton.Close ) );
			}
		}

        #endregion //Dispose

        #region CustomMdiControl Implementation

		#region InitializeMenu
		void Infragistics.Win.UltraWinTabs.ICustomMdiTab.InitializeMenu(System.Windows.Forms.ContextMenu menu)
		{
			// Fixed indexes 0 to 3 put the pane items and a separator ahead of any items the host
			// menu already holds; the separator is new on each call, while the three pane items
			// are reused.
			menu.MenuItems.Add(0, this.DockableMenuItem );
			menu.MenuItems.Add(1, this.HideMenuItem );
			menu.MenuItems.Add(2, this.FloatingMenuItem );
			menu.MenuItems.Add(3, new IGMenuItem( "-" ) );
		}
		#endregion //InitializeMenu

		#region ResolveAppearance
		void Infragistics.Win.UltraWinTabs.ICustomMdiTab.ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState tabState, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder)
		{
			// TabState is read as bit flags: bits 4, 2 and 1 become the first three booleans in
			// that order, followed by fixed false and true. For example, tabState 6 gives true,
			// true, false.
			this.Pane.SettingsResolved.ResolveTabAppearance( ref appearance, ref requestedProps,
				((int)tabState & 4) != 0,
				((int)tabState & 2) != 0,
				((int)tabState & 1) != 0,
				false, true,
				role,
				new Infragistics.Win.AppStyling.ResolutionOrderInfo( resolutionOrder ) );
		}
		#endregion // ResolveAppearance
		
		#region AllowClose
		bool Infragistics.Win.UltraWinTabs.ICustomMdiTab.AllowClose
		{
			get { return this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True; }
		}
		#endregion //AllowClose
		
		#region IsMdiTab
		bool Infragistics.Win.UltraWinTabs.ICustomMdiTab.IsMdiTab
		{
			get { return this.isMdiTab; }
			set { this.isMdiTab = value; }
		}
		#endregion //IsMdiTab

		#region Close
		void Infragistics.Win.UltraWinTabs.ICustomMdiTab.Close()
		{
			this.Close();
		}
		#endregion //Close

		#region TabWidth
		int Infragistics.Win.UltraWinTabs.ICustomMdiTab.TabWidth
		{
			get { return this.Pane.SettingsResolved.TabWidth; }
		}
		#endregion //TabWidth

        #region UniqueId
        object Infragistics.Win.UltraWinTabs.ICustomMdiTab.UniqueId
        {
            get
            {
                // The tab host gets the pane's internal id, so the tab's identity follows the pane
                // rather than this form instance.
                return Pane.InternalId;
            }
        }
        #endregion //UniqueId

		#region HotTrack
		Infragistics.Win.DefaultableBoolean Infragistics.Win.UltraWinTabs.ICustomMdiTab.HotTrack
		{
			// Always Default, so hot tracking is left to the tab host's own setting.
			get { return DefaultableBoolean.Default; }
		}
		#endregion //HotTrack

		#region Text
		string Infragistics.Win.UltraWinTabs.ICustomMdiTab.Text
		{
			get { return this.Pane.TextTabResolved; }
		}
		#endregion //Text

        #region ToolTip
        string Infragistics.Win.UltraWinTabs.ICustomMdiTab.ToolTip
        {
            get { return this.Pane.ToolTipTab; }
        }
		#endregion //ToolTip

        #region HasTabImage
        bool Infragistics.Win.UltraWinTabs.ICustomMdiTab.HasTabImage
        {
            get { return this.Pane.SettingsResolved.HasTabImage; }
        }
		#endregion //HasTabImage

        #region ImageList
        System.Windows.Forms.ImageList Infragistics.Win.UltraWinTabs.ICustomMdiTab.ImageList
        {
            get { return this.Manager.ImageList; }
        }
        #endregion //ImageList

        #region ImageTransparentColor
        System.Drawing.Color Infragistics.Win.UltraWinTabs.ICustomMdiTab.ImageTransparentColor
        {
            get { return this.Manager.ImageTransparentColor; }
        }
		#endregion //ImageTransparentColor

		#endregion //CustomMdiControl Implemenation

    }
}
