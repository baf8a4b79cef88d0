using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinForm;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Manages and displays UI elements for Forms
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[UltraLicense("UltraFormManager")]
	[System.Drawing.ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraFormManager.png")]
    [ToolboxItemFilter("System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow)]	
	[Designer("Infragistics.Win.UltraWinForm.Design.UltraFormManagerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [DefaultProperty("FormDisplayStyle")]
	[LocalizedDescription("LD_UltraFormManager")]
	[System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.UltraWinForm.UltraFormManagerCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", 
  "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]	
	public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Private Instance variables

		internal const System.Windows.Forms.ControlStyles DoubleBufferControlStyle = System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer;

		// Blend for the gradient color. 
		// 
		private System.Drawing.Drawing2D.Blend gradientBlend;

		private System.Windows.Forms.FormWindowState cachedFormWindowState;
		private System.Windows.Forms.FormWindowState cachedMdiChildWindowState;

		private Infragistics.Shared.UltraLicense license = null;

		// Set to true if the containing forms is in initialization
		//
		private bool initializing;

		private bool hookedIntoComponentChangeService = false;

		private bool processingSysCommand;
		private bool formEventsAlreadyHooked;
		private bool loading;
		private System.ComponentModel.IContainer container;
		private AppearancesCollection appearances;
		private System.Windows.Forms.Form form;
		private UltraFormManager mdiParentManager;
		private UltraFormManager activeMdiChildManager;
		private UltraFormManager newMdiChildInitializing;

        private object mdiClientSubClasser;
        private object formSubClasser;

		private bool regionSet;
		private bool isApplicationActive;
		private object mdiParentSubClasser;
		private bool setRedrawPending;
		private ToolTip toolTip;
		private System.Windows.Forms.Form nonManagedActiveMdiChildForm;
		private System.Drawing.Font menuFont;
		private UserPreferenceChangedTracker userPreferenceChangedTracker;
		private System.Windows.Forms.Form hookedActiveMdiChild;
		private System.Windows.Forms.Form onParentChangedForm;
		private bool containerSetOnAncestorForm;
		private bool designModeBeginInitCalled;
		private bool formLoadProcessingDone;
		private System.Windows.Forms.Form  hookedMdiParent;
		private bool isInDirtyChildElements;
		private bool isInMdiChildActivate;
		private System.Windows.Forms.ContainerControl hookedContainerControl;
		private System.Windows.Forms.UserControl hookedUserControl;
		private System.Windows.Forms.Form hookedEndInitForm;
		private bool  isMergingMdiChild;

		private WmPaintEvents mdiParentInvalidateFlags;

		private bool isDisposed;

		FormStyleSettings formStyleSettings;

		#region Non-Client Drawing Caching Instance variables

		// Used for caching non-client calcuations for the GW
		//
		private int lastNCHitTestCode;

		#endregion //Non-Client Drawing Caching Instance variables

		System.WeakReference formDisplayStyleForm;

		private Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager;
		private bool lastIsFormActive;
		private bool forceDrawCaptionAsActive;
		private bool isSystemMenuDirty;
		private Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle currentToolbarFormBorderStyle;
		private bool isDisposing;
		internal bool forceStandardDisplayStyle;
		private bool haveExtendedGlass;

		internal const AppearancePropFlags BackgroundProps = AppearancePropFlags.BackColor
			| AppearancePropFlags.BackColorAlpha
			| AppearancePropFlags.BackColorDisabled
			| AppearancePropFlags.BackColor2
			| AppearancePropFlags.BackColorDisabled2
			| AppearancePropFlags.BackGradientStyle
			| AppearancePropFlags.BackHatchStyle
			| AppearancePropFlags.BackGradientAlignment;

		internal const AppearancePropFlags ImageBackgroundProps = AppearancePropFlags.AllImageBackgroundProps;

		private bool isInResize;
		private System.Type formBaseType;

		private bool deserializedObjectsNeedToBeHookedUp;

		private System.Collections.Generic.Dictionary<System.Windows.Forms.Form, object> maximizedMdiChildren;
		
		private bool delayedRefreshGlassRequired;

		// Preventing the form from being rounded during dispose.
		//
		private bool preventSettingRoundedFormRegion;

		private System.Windows.Forms.FormWindowState systemMenuCachedWindowState;

		private bool isActiveMdiChildManagerChanging;

		System.Drawing.Image controlBoxImage;
		System.IO.Stream controlBoxImageStream;
		System.Drawing.Image mdiChildControlBoxImage;
		System.IO.Stream mdiChildControlBoxImageStream;
		private System.Collections.Generic.Dictionary<SystemButtonId, bool> suppressGlowDictionary;

		FormGlowManager glowManager = null;

		private System.Windows.Forms.Timer controlBoxTimer;
		private UltraFormManager.ShowSystemMenuInfo cachedShowSystemMenuInfo;
		private System.Windows.Forms.Timer minimizedMdiChildTimer;
		private bool updatingFormRegion;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private NativeWindowMethods.HookProc hookCallBack;

		private IntPtr cachedParentMenu = IntPtr.Zero;
		/// <summary>
		/// Both caches hold 45 entries, and each image is kept with its backing stream.
		/// </summary>
		private System.Drawing.Image[] cachedBitmaps = new System.Drawing.Image[45];
		private System.IO.Stream[] cachedBitmapStreams = new System.IO.Stream[45];
		private bool showToolTips = true;
		private System.Drawing.Size imageSizeSmall = new System.Drawing.Size(16, 16);
		/// <summary>
		/// One slot per dock area, always four. The loops over dockAreas assume this length.
		/// </summary>
		private UltraFormDockArea[] dockAreas = new UltraFormDockArea[4];
		/// <summary>
		/// -1 means no glass extension has been applied yet, so the first real height always counts
		/// as a change.
		/// </summary>
		private int lastGlassExtensionHeight = -1;
		private IntPtr lastRestoredParentMenu = IntPtr.Zero;
		private IntPtr hookHandle = IntPtr.Zero;

		#endregion //Private Instance variables

		#region Constructors

		/// <summary>
		/// Creates a new instance of the manager.
		/// </summary>
		public UltraFormManager() : base()
		{
			// A missing license file is tolerated. The license then stays null and construction
			// continues.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraFormManager), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
			
			this.Initialize();

			// We need to monitor the changes in the Windows xp theme.
			// 
			// ------------------------------------------------------------------------------------
			XPThemes.ThemeChanged += new EventHandler( OnThemeChanged );
			Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);
			WindowsVistaColorTable.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);

			Office2010ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2010ColorSchemeChanged);

			Office2013ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2013ColorSchemeChanged);

			// ------------------------------------------------------------------------------------
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraFormManager(System.ComponentModel.IContainer container) : this()
		{
			// Required for Windows.Forms Class Composition Designer support
			this.container = container;

			// A container-based construction registers the component so the container disposes it.
			if ( this.container != null )
				this.container.Add( this );
		}

		/// <summary>
		/// Editable property that is invisible at runtime added to be used
		/// in the property grid to show information abotu the.
		/// </summary>
		[DesignOnly( true )]
		[LocalizedDescription("LD_UltraFormManager_P_About")]
		[LocalizedCategory("LC_Design")]
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}
		}


		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion Constructors

		#region BeginUpdate

		/// <summary>
		/// Suspends updating until the <see cref="EndUpdate"/> method is called.
		/// </summary>
		public override void BeginUpdate()
		{
			base.BeginUpdate();
			
			if (this.dockAreas != null)
				foreach (UltraFormDockArea t in this.dockAreas)
					if (t != null)
						t.BeginUpdate();
		}

		#endregion BeginUpdate

		#region CreateComponentRole

		/// <summary>
		/// Creates ComponentRole objects
		/// </summary>
		/// <returns>Returns a ComponentRole object.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new UltraFormManagerRole( this );
		}

		#endregion CreateComponentRole

		#region ChangeControlsEnabled

		/// <summary>
		/// Called when the enabled state of the controls has changed.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
			this.SyncAssociatedObjectsEnabledState();
		}

		#endregion // ChangeControlsEnabled

		#region ChangeControlsVisible

		/// <summary>
		/// Called when the visible state of the controls has changed.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			this.SyncAssociatedObjectsVisibleState();
		}

		#endregion // ChangeControlsVisible

		#region DirtyChildElements

		/// <summary>
		/// Allows the derived classes to invalidate their children.
		/// </summary>
		protected override void DirtyChildElements()
		{
			// Prevent re-entrance into the method.
			//
			if ( this.isInDirtyChildElements )
				return;

			this.isInDirtyChildElements = true;

			// Reset resolved style values. This fixes design-time problem of design-time settings
			// not being applied when there are some values cached.
			// 
			this.FormStyleSettings.ResetCachedResolvedStyle();

			try
			{
				DrawUtility.BeginGraphicsCaching( );

				// This return is inside the try block so graphics caching is still ended and the
				// re-entrance flag is cleared.
				if ( this.form == null || this.IsUpdating )
					return;				

				for (int i = 0; i < 4; i++)
				{
					if (null != this.dockAreas[i])
						this.dockAreas[i].DirtyChildElements();
				}
			}				
			finally
			{
				DrawUtility.EndGraphicsCaching( );

				this.isInDirtyChildElements = false;
			}
		}

		#endregion DirtyChildElements

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the component (runs only if the Dispose method was not explicitly called in code).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if ( disposing )
			{
				this.isDisposing = true;

				if ( null != this.controlBoxTimer )
				{
					this.controlBoxTimer.Stop( );
					this.controlBoxTimer.Dispose( );
					this.controlBoxTimer = null;
				}

				// Make sure that the nonManagedActiveMdiChildForm is set to null.
				// 
				this.SetNonManagedActiveMdiChildForm( null );

                // Every exception from unhooking the subclassers is swallowed so the rest of the
                // disposal still runs. The assert is only applied when Utilities.CanAssert allows
                // it.
                try
                {
                    System.Security.Permissions.SecurityPermission p = new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

                    // put assert around call to Dispose() because partially
                    // trusted clients will call this and need to assert
                    //
                    if ( Infragistics.Win.Utilities.CanAssert )
                        p.Assert( );

					this.DeactivateMdiSubClassers( );

					this.DeactivateFormSubClasser( true );

                    System.Security.CodeAccessPermission.RevertAssert();

                }

                catch ( System.Exception ) { }

                // --------------------------------------------------------------------------------------
                try
                {
                    this.DisposeUserPrefChanged( );
                }
                catch
                {
                }
                // --------------------------------------------------------------------------------------

				this.ClearBitmapCache( true );

				this.UnhookFormEvents();
				this.UnhookDesignerEvents();
				this.UnhookEndInitForm();
				this.UnhookEndInitUserControl();

				// The form reference is cleared after unregistering so later calls see no managed
				// form.
				if ( null != this.form )
				{
					this.UnregisterForm();
					this.form = null;
				}

				// Remove the event handler for the theme change.
				// 
				// -------------------------------------------------------------------------
				XPThemes.ThemeChanged -= new EventHandler(OnThemeChanged);
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2007ColorSchemeChanged);
				WindowsVistaColorTable.ColorSchemeChanged -= new EventHandler( OnOffice2007ColorSchemeChanged );
				Office2010ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2010ColorSchemeChanged);
				Office2013ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2013ColorSchemeChanged);
				// -------------------------------------------------------------------------

				if ( null != this.suppressGlowDictionary )
				{
					this.suppressGlowDictionary.Clear( );
					this.suppressGlowDictionary = null;
				}

				if ( null != this.tabbedMdiManager )
				{
					this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
					this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					this.tabbedMdiManager = null;
				}

				if (this.formStyleSettings != null)
					this.formStyleSettings.Metrics.UnhookUserPreferenceChanged();

				this.isDisposed = true;

				// The hook is removed on both paths. Finalization cannot safely touch managed
				// objects, but the native hook must still be released.
				this.RemoveHook();
			}
			else
			{
				this.RemoveHook();
			}
			// Everything from here runs for both explicit disposal and finalization.
			this.DisposeControlBoxImage();
			this.DisposeMdiChildControlBoxImage();

			if (this.formStyleSettings != null)
			{
				this.formStyleSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.formStyleSettings.Dispose();
			}

			if (this.glowManager!=null)
			{
				this.glowManager.Dispose();
				this.glowManager = null;
			}

			base.Dispose(disposing);

			// If the class is being disposed by a call to Dispose, raise the Disposed event
			if (disposing) 
			{
				EventHandler handler = (EventHandler)this.Events[UltraFormManager.EVENT_DISPOSED];
				if (handler != null)
					handler(this, System.EventArgs.Empty);
			}
		}

		#endregion Dispose

		#region EndUpdate

		/// <summary>
		/// Resumes updating that was suspended by a call to <see cref="BeginUpdate"/>.
		/// </summary>
		/// <param name="invalidate">Specifies whether the control should be repainted</param>
		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate(invalidate);

			// Metrics are dirtied only when repainting is requested, so settings changed during
			// the suspension are resolved again.
			if (invalidate)
			{
				// When re-enabling the manager, we have to clear resolved settings so the properties 
				// get re-resolved based upon any changes that have been made during the suspension.
				// 
				if (null != this.formStyleSettings)
					this.formStyleSettings.DirtyAllMetrics();

				this.DirtyChildElements( );
			}
			
			// Dock areas are resumed after the manager, the reverse of BeginUpdate, which suspends
			// the manager first.
			if (this.dockAreas != null)
				foreach (UltraFormDockArea t in this.dockAreas)
					if (t != null)
						t.EndUpdate(invalidate);
		}

		#endregion EndUpdate
		
		#region InvalidateItemAllRegions

		/// <summary>
		/// Invalidates all the regions associated with the item.
		/// </summary>
		protected override void InvalidateControls()
		{
			if ( this.form == null )
				return;

			for (int i = 0; i < 4; i++)
			{
				if (null != this.dockAreas[i])
					this.dockAreas[i].Invalidate();
			}
		}

		#endregion //InvalidateItemAllRegions

		#region OnPropChange

		/// <summary>
		/// Called when a property has changed.
		/// </summary>
		/// <param name="e">The event arguments describing the change</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			// Only changes raised by this manager itself are handled here. Every change still goes
			// to the base class.
			if ( e.ChangeInfo.Source == this )
			{
				if ( null != this.formStyleSettings )
					this.formStyleSettings.ProcessManagerPropertyChange( e.ChangeInfo );

				if ( e.ChangeInfo.PropId is FormStyleSettingsPropertyIds )
				{
					FormStyleSettingsPropertyIds propId = (FormStyleSettingsPropertyIds)e.ChangeInfo.PropId;
					// A style change clears the cached property values and the elements, and also
					// pushes the preferred view style to sibling components.
					if ( propId == FormStyleSettingsPropertyIds.Style )
					{
						UltraFormStyleUtils.DirtyCachedPropertyVals( this );
						this.DirtyChildElements( );

						this.RefreshPreferredViewStyleOnSiblingComponents( );
					}
				}
			    else if ( e.ChangeInfo.PropId is UltraControlPropIds )
			    {
			        this.DirtyChildElements( );

			        UltraControlPropIds propId = (UltraControlPropIds)e.ChangeInfo.PropId;
			        switch ( propId )
			        {
			            // Theme-related property changes can change which border style is used, so
			            // it is synchronized again.
			            case UltraControlPropIds.UseOsThemes:
			            case UltraControlPropIds.SupportThemes:

			                this.SynchronizeToolbarFormBorderStyle( );
			                break;
			        }
			    }
			}

			base.OnPropertyChanged (e);
		}

		#endregion OnPropChange

		#region Site

		/// <summary>
		/// Gets or sets the site of the control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.ComponentModel.ISite Site 
		{ 
			get 
			{ 
				return base.Site; 
			} 
			set
			{
				// The designer events are unhooked and the form is unregistered before the site is
				// cleared, while services are still available.
				if ( value == null )
				{
					// Unhook from the design host.
					//
					this.UnhookDesignerEvents( );

					this.UnregisterForm( );
				}

				base.Site = value;

				// ------------------------------------------------------------------------------
				if ( null != value && value.DesignMode )
				{
					System.ComponentModel.Design.IDesignerHost host = 
						value.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) )
						as System.ComponentModel.Design.IDesignerHost;

					// When the manager is added to a designer that has already finished loading,
					// processing is posted through BeginInvoke on the root component. It runs
					// after the current designer operation completes.
					if ( null != host && ! host.Loading 
						&& null != host.Container && host.Container.Components.Count > 0 )
					{
						System.Windows.Forms.ContainerControl ctl = host.Container.Components[0] 
							as System.Windows.Forms.ContainerControl;

						if ( null != ctl )
						    ctl.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.OnManagerAddedAfterLoad ) );
					}
				}
				// ------------------------------------------------------------------------------
			}
		}

		#endregion Site
		#region Visible

		/// <summary>
		/// Gets or sets a value indicating whether the manager and its children are visible.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormManager_P_Visible")]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// The border style is only synchronized when visibility actually changes.
				if ( value != base.Visible )
				{
					base.Visible = value;

				    this.SynchronizeFormBorderStyle( false );
				}
			}
		}

		#endregion Visible

		#region ActiveMdiChildManager

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal UltraFormManager ActiveMdiChildManager
		{
			get
			{
				return this.activeMdiChildManager;
			}
			set
			{
				// A manager cannot be its own active MDI child. The same rule is enforced by
				// MdiParentManagerInternal.
				if ( value == this )
					throw new System.InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_119"));

				// Redraw is turned off while the child link changes so intermediate states are not
				// painted. The finally block always turns it back on.
				this.SetRedraw( false );

				try
				{
					UltraFormManager oldActiveMdiChildManager = this.activeMdiChildManager;

					this.InternalSetActiveMdiChildManager( value, false );

					// The previous child, when another than the new one, only loses its parent link
					// if it still points at this manager. It is then dirtied so it repaints in its
					// standalone look.
					if ( null != oldActiveMdiChildManager && oldActiveMdiChildManager != value )
					{
						if ( oldActiveMdiChildManager.MdiParentManagerInternal == this )
							oldActiveMdiChildManager.InternalSetMdiParentManager( null );

						oldActiveMdiChildManager.DirtyAllElements( );
					}
				}
				finally
				{
					this.SetRedraw( true );
				}
			}
		}

		#endregion ActiveMdiChildManager		

		#region Appearances

		/// <summary>
		/// The Appearances collection that automatically creates an Appearance object when it is accessed.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get 
			{
				// The collection is created lazily and subscribed once. ResetAppearances
				// unsubscribes before dropping it.
				if ( null == this.appearances )
				{
					this.appearances = new Infragistics.Win.AppearancesCollection( (IImageListProvider)null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if the appearances collection is not null and not empty.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Removes the appearances collection (if it is not null).
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		#endregion Appearances
		
		#region Form

		/// <summary>
		/// Gets or sets the form that the instance of the manager is managing.
		/// </summary>
		[Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public System.Windows.Forms.Form Form
		{
			get 
			{ 
				return this.form; 
			}
			set
			{
				if ( value == this.form )
					return;	
			
				// Once BeginInit has run in design mode with a form already set, the form is fixed
				// to the ancestor form and cannot be reassigned.
				if ( this.containerSetOnAncestorForm )
					throw new System.NotSupportedException( Shared.SR.GetString("LE_V2_Exception_112") );

				// since we don't allow managing windows created on different threads the set op will verify
				// that if a value is passed in the handle has already been created.
				//
				if ( null != value )
				{
					try
					{
						this.VerifyNotAlreadyManaged( value );			
					}
					catch
					{
						if( this.DesignMode )
							return;
						throw;
					}
				}

				// Detach the temporary holder of hidden contained controls before the form
				// changes, unless it is the current container. Its children are moved back under
				// the new container further down and the holder is then disposed.
				System.Windows.Forms.Control oldParentForHiddenControls = this.FindContainer( );
				System.Windows.Forms.Control tempParent = this.GetParentForHiddenContainedControls( );
				if ( tempParent == oldParentForHiddenControls )
					tempParent = null;
				else
					tempParent.Parent = null;

				if ( null != this.form )
				{
					this.UnhookFormEvents();
					this.DestroyDockingAreas();

					this.UnregisterForm();

					// We need to turn off the rounded form border before setting the form to null.
					// 
					if ( this.IsFormRounded )
					{
						// Temporarily force the standard display style so the synchronize call
						// strips the custom frame. The previous flag is restored in finally, even
						// if synchronizing throws.
						bool oldForceStdDisplayStyle = this.forceStandardDisplayStyle;
						this.forceStandardDisplayStyle = true;

						try
						{
							this.SynchronizeFormBorderStyle( false );
						}
						finally
						{
							this.forceStandardDisplayStyle = oldForceStdDisplayStyle;
						}
					}

					this.form = null;
				}
				else if ( ! this.initializing )
				{
					this.DestroyDockingAreas();
				}

				for (int i = 0; i < 4; i++ )
				{
					UltraFormDockArea area = this.dockAreas[i];
					if ( null != area )
					{
						System.Windows.Forms.Control tempContainer = area.GetParentForHiddenContainedControls( false );
						if ( tempContainer == tempParent )
							area.ClearParentForHiddenContainedControls( );
					}
				}				

				this.InitializeForm( value );

				if ( this.Initialized && null != value )
				{
					this.CheckForFillControl( value );

					if ( this.ShouldCreateDockingAreas )
						this.CreateDockingAreas( value );

					oldParentForHiddenControls = this.GetParentForHiddenContainedControls( );
				}
				else if ( null != value )
				{
					oldParentForHiddenControls = this.FindContainer( );
				}

				if ( null != tempParent )
				{
					if ( null != oldParentForHiddenControls )
					{
						// Layout is suspended so moving many controls back triggers one layout
						// pass instead of one per control, and ResumeLayout(false) defers that
						// pass.
						oldParentForHiddenControls.SuspendLayout();

						// Iterate backwards because reparenting a control removes it from
						// tempParent.Controls, which would shift the indices of a forward loop.
						for ( int i = tempParent.Controls.Count - 1; i >= 0; i-- )
						{
							System.Windows.Forms.Control control = tempParent.Controls[ i ];
							control.Parent = oldParentForHiddenControls;
						}
						oldParentForHiddenControls.ResumeLayout( false );
					}
					tempParent.Dispose( );
				}

				this.CheckIfMdiClientSubclasserNeeded( this.Form );

				// Clear the cached form metrics.
				//
				if ( null != this.formStyleSettings )
					this.formStyleSettings.Metrics.Dirty( FormStyleSettings.UltraFormMetricsFlags.Form );

				this.SynchronizeFormBorderStyle( false );

				if ( null != value )
				{
					// if the handle is not created then install the hook
					//
					if ( ! value.IsHandleCreated )
					{
						this.InstallHook( );
					}
				}
				else
				{
					// Since form is being removed, remove the hook.
					// 
					this.RemoveHook( );
				}
			}
		}

		/// <summary>
		/// Returns true if the form has been set.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeForm()
		{
			return this.form != null;
		}

		/// <summary>
		/// Removes the Form.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetForm()
		{
			if ( null != this.form )
				this.Form = null;
		}

		#endregion Form

		#region MdiParentManagerInternal

		internal UltraFormManager MdiParentManagerInternal
		{
			get
			{
				return this.mdiParentManager;
			}
			set
			{
				if ( value == this.mdiParentManager )
					return;

				if ( value == this )
					throw new System.InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_119"));

				// The relationship is kept on the parent side. Clearing the old parent's active
				// child and setting this as the new parent's active child go through
				// ActiveMdiChildManager, which updates the link.
				if ( null != this.mdiParentManager )
					this.mdiParentManager.ActiveMdiChildManager = null;

				if ( null != value )
					value.ActiveMdiChildManager = this;
			}
		}

		#endregion MdiParentManagerInternal

		#region FormStyleSettings

		/// <summary>
		/// Controls exposes the control look (UI, appearance of the form) settings.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_FormStyleSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FormStyleSettings FormStyleSettings
		{
			get
			{
				// Settings are created lazily, and Dispose unsubscribes the handler.
				// HasFormStyleSettings lets callers test for them without creating them.
				if ( null == this.formStyleSettings )
				{
					this.formStyleSettings = new FormStyleSettings( this );
					this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.formStyleSettings;
			}
		}

		/// <summary>
		/// Indicates whether the FormStyleSettings object is created or not.
		/// </summary>
		internal bool HasFormStyleSettings
		{
			get
			{
				return null != this.formStyleSettings;
			}
		}

		/// <summary>
		/// Returns true if the control themes are not null and have to be serialized.
		/// </summary>
		internal bool ShouldSerializeFormStyleSettings()
		{
			return this.HasFormStyleSettings && this.formStyleSettings.ShouldSerialize( );
		}

		#endregion FormStyleSettings

		#region ShowToolTips

		/// <summary>
		/// Indicates whether or whether not tooltips will appear on an item if necessary.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if (value != this.showToolTips)
				{
					this.showToolTips = value;
					
					this.NotifyPropChange( UltraFormManagerPropertyIds.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowToolTips property is not the default.
		/// </summary>
		protected bool ShouldSerializeShowToolTips()
		{
			// The default is true, so only false is serialized.
			return !this.showToolTips;
		}

		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}

		#endregion ShowToolTips

		#region ShouldCreateDockingAreas

		/// <summary>
		/// This is meant only for internal use only.
		/// </summary>
		protected internal virtual bool ShouldCreateDockingAreas
		{
			get
			{
				return true;
			}
		}

		#endregion ShouldCreateDockingAreas

		#region ActiveMdiChildForm

		internal System.Windows.Forms.Form ActiveMdiChildForm
		{
			get
			{
				System.Windows.Forms.Form form = this.Form;

				if ( null == form )
					return null;

				return form.ActiveMdiChild;
			}
		}

		#endregion ActiveMdiChildForm

		#region ContainersMdiParentFormManager

		/// <summary>
		/// Returns the manager of the mdi parent of the managed form, if any.
		/// </summary>
		internal UltraFormManager ContainersMdiParentFormManager
		{
			get
			{
				System.Windows.Forms.Form containingForm = this.form;

				// Returns null until the form's handle exists, because the MDI parent is resolved
				// from the live window.
				if ( null == containingForm || !containingForm.IsHandleCreated )
					return null;			

				System.Windows.Forms.Form mdiParent = FormManagerUtilities.GetMdiParent( containingForm );

				if ( null == mdiParent )
					return null;

				return UltraFormManager.FromForm( mdiParent );
			}
		}

		#endregion ContainersMdiParentFormManager

		#region CustomFormDisplayStyle

		private Infragistics.Win.UltraWinToolbars.FormDisplayStyle currentFormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;

		#endregion // CustomFormDisplayStyle

		#region CurrentFormDisplayStyle

		internal Infragistics.Win.UltraWinToolbars.FormDisplayStyle CurrentFormDisplayStyle
		{
			get
			{
				return this.currentFormDisplayStyle;
			}
		}

		#endregion // CurrentFormDisplayStyle

		#region DefaultBackColor

		internal System.Drawing.Color DefaultBackColor
		{
			get
			{
				return this.form != null ? this.form.BackColor : System.Drawing.SystemColors.Control;
			}
		}

		#endregion DefaultBackColor	
	
		#region DefaultForeColor

		internal System.Drawing.Color DefaultForeColor
		{
			get
			{
				return this.form != null ? this.form.ForeColor : System.Drawing.SystemColors.ControlText;
			}
		}

		#endregion DefaultForeColor	
	
		#region DesignerHost
		
		internal System.ComponentModel.Design.IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost;
			}
		}

		#endregion DesignerHost

		#region DesignModeBeginInitCalled

		internal bool DesignModeBeginInitCalled
		{
			get
			{
				return this.designModeBeginInitCalled;
			}
			set
			{
				// This is a one-shot latch: any later assignment, including false, is ignored.
				if ( this.designModeBeginInitCalled )
					return;
				this.designModeBeginInitCalled = true;

				if ( null != this.form )
					this.containerSetOnAncestorForm = true;
			}
		}

		#endregion // DesignModeBeginInitCalled

		#region DesignerEventService

		internal System.ComponentModel.Design.IDesignerEventService DesignerEventService
		{
			get
			{
				return this.GetService( typeof( System.ComponentModel.Design.IDesignerEventService ) ) as System.ComponentModel.Design.IDesignerEventService;
			}
		}

		#endregion DesignerEventService

		#region DrawCaptionAsActive

		/// <summary>
		/// Determines wether to draw captions and other non-client area stuff as active or inactive.
		/// </summary>
		internal bool DrawCaptionAsActive
		{
			get
			{
				// The forceDrawCaptionAsActive flag forces the DrawCaptionAsActive to return true.
				// 
				if ( this.forceDrawCaptionAsActive )
					return true;

                // The caption is drawn active only when the form is active and the application is
                // active, unless forceDrawCaptionAsActive overrides both.
                if ( ! this.IsFormActiveInternal )
                    return false;
				return this.IsApplicationActive;
			}
		}

		#endregion //DrawCaptionAsActive

		#region ForceDrawCaptionAsActive

		internal bool ForceDrawCaptionAsActive
		{
			get
			{
				return this.forceDrawCaptionAsActive;
			}
			set
			{
				this.forceDrawCaptionAsActive = value;
			}
		}
		#endregion // ForceDrawCaptionAsActive

		#region FormWindowState

		internal System.Windows.Forms.FormWindowState CurrentFormWindowState
		{
			get
			{
                return this.cachedFormWindowState;
			}		
		}

		#endregion FormWindowState
	
		#region Initialized 

		internal bool Initialized
		{
			get
			{
				return !this.initializing;
			}
		}

		#endregion Initialized

		#region Initializing

		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		#endregion Initializing

		#region IsApplicationActive

		internal bool IsApplicationActive
		{
			get
			{
				return isApplicationActive;
			}
			set
			{
				if ( value != this.isApplicationActive )
				{
					this.isApplicationActive = value;

					this.InvalidateControls( );
				
					// Dirty the caption area to re-render the caption stuff.
					this.FormStyleSettings.DirtyUltraFormCaptionAreaElement( );
				}
			}
		}		

		#endregion IsApplicationActive

		#region IsDisposed

		internal bool IsDisposed
		{
			get
			{
				return this.isDisposed;
			}
		}

		#endregion IsDisposed

		#region IsDisposing

		internal bool IsDisposing
		{
			get
			{
				return this.isDisposing;
			}
		}

		#endregion IsDisposing

		#region IsFormRounded

		internal bool IsFormRounded
		{
			get
			{
				Infragistics.Win.UltraWinToolbars.FormDisplayStyle displayStyle;

				// At design time the resolved setting is used directly, because the current
				// display style is only updated at run time.
				if ( this.IsFormBeingDesigned )
					displayStyle = this.FormStyleSettings.FormDisplayStyleResolved;
				else
					displayStyle = this.CurrentFormDisplayStyle;
				
				if ( Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard == displayStyle )
					return false;

				// Tabbed MDI children are never drawn rounded, even with a non-standard display
				// style.
				return ! this.IsTabbedMdiChild;
			}
		}

		#endregion // IsFormRounded

		#region IsInherited
		
		internal bool IsInherited
		{
			get
			{
				System.ComponentModel.Design.IInheritanceService inheritanceService = 
					this.GetService( typeof( System.ComponentModel.Design.IInheritanceService ) ) 
					as System.ComponentModel.Design.IInheritanceService;				
			
				if ( null != inheritanceService )
				{
					System.ComponentModel.InheritanceAttribute attr = inheritanceService.GetInheritanceAttribute( this );
					if ( null != attr && attr.Equals( System.ComponentModel.InheritanceAttribute.Inherited ) )
						return true;
				}

				return false;
			}
		}

		#endregion IsInherited
		
		#region IsInResize
		
		internal bool IsInResize
		{
			get
			{
				return this.isInResize;
			}
		}

		#endregion IsInResize

		#region IsNonOffice2000Style
		
		internal bool IsNonOffice2000Style
		{
			get
			{
				return UltraFormStyle.Office2000 != this.StyleResolved;
			}
		}

		#endregion IsNonOffice2000Style

		#region IsTabbedMdi
		
		internal bool IsTabbedMdi
		{
			get
			{
				// If mdiParentManager is set that means we are setting up an mdi child form
				// manager in which case we have to check to see whether the mdi parent 
				// form manager is enabled for tabbed mdi. In such case return true.
				//
				if ( null != this.mdiParentManager )
					return this.mdiParentManager.IsTabbedMdi;

				UltraWinTabs.ITabbedMdiManager newTabbedMdiManager = null;

				if ( null != this.form )
				{
					// For an MDI child the parent form is inspected. A form that is itself an MDI
					// container is used as it is.
					System.Windows.Forms.Form mdiParent = this.Form;
					if ( null != mdiParent && mdiParent.IsMdiChild )
						mdiParent = mdiParent.MdiParent;
					if ( null != mdiParent && mdiParent.IsMdiContainer )
						newTabbedMdiManager = UltraWinTabs.MdiParentManager.GetTabbedMdiManager( mdiParent );
				}

				// The lookup result is cached, and the Enabled events are moved from the old
				// tabbed MDI manager to the new one so only one subscription exists at a time.
				// Dispose removes the last one.
				if ( newTabbedMdiManager != this.tabbedMdiManager )
				{
					if ( null != this.tabbedMdiManager )
					{
						this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}

					this.tabbedMdiManager = newTabbedMdiManager;

					if ( null != this.tabbedMdiManager )
					{
						this.tabbedMdiManager.EnabledChanging += new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged += new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
				}

				// A tabbed MDI manager that exists but is disabled counts as non-tabbed.
				return null != this.tabbedMdiManager && this.tabbedMdiManager.Enabled;
			}
		}
		#endregion // IsTabbedMdi

		#region IsTabbedMdiChild
		
		internal bool IsTabbedMdiChild
		{
			get
			{
				System.Windows.Forms.Form frm = this.form;
				if ( null == frm )
					return false;
				else 
					return frm.IsMdiChild && this.IsTabbedMdi;
			}
		}

		#endregion // IsTabbedMdiChild

		#region LastNCHitTestCode
		
		internal int LastNCHitTestCode
		{
			get
			{
				return this.lastNCHitTestCode;
			}
			set
			{
				this.lastNCHitTestCode = value;
			}
		}

		#endregion LastNCHitTestCode

		#region Loading
		
		internal bool Loading
		{
			get
			{
				return this.loading;
			}
		}

		#endregion Loading

		#region MenuFont

		internal System.Drawing.Font MenuFont
		{
			get
			{
				// The system menu font is read once and cached. Later system setting changes are
				// not picked up here.
				if ( null == this.menuFont )
					this.menuFont = System.Windows.Forms.SystemInformation.MenuFont;

				return this.menuFont;
			}
		}

		#endregion MenuFont
	
		#region NewMdiChildInitializing
		
		internal UltraFormManager NewMdiChildInitializing
		{
			get
			{
				return this.newMdiChildInitializing;
			}
		}

		#endregion NewMdiChildInitializing

		#region ProcessingSysCommand

		internal bool ProcessingSysCommand
		{
			get
			{
				return this.processingSysCommand;
			}
			set
			{
				this.processingSysCommand = value;

				// Toggling this flag flushes invalidation that was deferred while the system
				// command was being processed.
				this.ProcessPendingInvalidation( );
			}
		}

		#endregion //ProcessingSysCommand		

		#region RoundedFormBorderWidth

		/// <summary>
		/// The toolbars interface always reports the width for the Normal window state, while the
		/// internal property uses the form's actual state.
		/// </summary>
		int Infragistics.Win.UltraWinToolbars.IToolbarsManager.RoundedFormBorderWidth
		{
			get { return this.GetRoundedFormBorderWidth(System.Windows.Forms.FormWindowState.Normal); }
		}

		/// <summary>
		/// Gets the width in pixels of the border thickness when the form is rounded.
		/// </summary>
		internal int RoundedFormBorderWidth
		{
			get { return this.GetRoundedFormBorderWidth(this.FormWindowState); }
		}

		private int GetRoundedFormBorderWidth(System.Windows.Forms.FormWindowState windowState)
		{
			// The glass check comes first, so a glass frame has no rounded border even under
			// Office2013. Office2013 uses a 1 pixel border unless maximized.
			if (this.FormStyleSettings.HasGlassArea)
				return 0;

			if (this.StyleResolved == UltraFormStyle.Office2013 && windowState != System.Windows.Forms.FormWindowState.Maximized)
				return 1;

			if (this.IsFormRounded)
			{
                int borderSize = XPThemes.FrameBorderSize.Width;

				return borderSize;
			}

			return 0;
		}
		#endregion //RoundedFormBorderWidth

		#region ShouldToolImagesReserveShadowSpace

		// Shadow space is only reserved if the app emulates the OfficeXP look.
		//
		internal bool ShouldToolImagesReserveShadowSpace
		{
			get
			{
				return UltraFormStyle.OfficeXP == this.StyleResolved;
			}
		}

		#endregion ShouldToolImagesReserveShadowSpace	
		#region ShowToolTipsResolved

		internal bool ShowToolTipsResolved
		{
			get
			{
				// In design mode don't show the tooltips.
				//
				return this.ShowToolTips && ( ! this.IsDesignMode );	
			}
		}	

		#endregion ShowToolTipsResolved

		#region StyleResolved

		// This is the style that the control should draw with.
		//
		internal UltraFormStyle StyleResolved
		{
			get
			{
				return this.FormStyleSettings.StyleResolved;
			}
		}

		#endregion StyleResolved
		#region ToolTip

		internal ToolTip ToolTip
		{
			get
			{
				// The tooltip is created on first use and bound to the form current at that
				// moment. A form set later does not rebind it.
				if ( null == this.toolTip )
					this.toolTip = new ToolTip( this.Form, this.ComponentRole );

				return this.toolTip;
			}
		}

		#endregion ToolTip	

	}
}
