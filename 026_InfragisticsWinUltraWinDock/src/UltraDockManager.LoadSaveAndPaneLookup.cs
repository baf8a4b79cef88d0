using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using System.Drawing.Imaging;
using Infragistics.Win;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Soap = System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Configuration;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region Properties

		// Added DragIndicatorStyle because we decided to change the VS'2005 drag indictor
		// to be tabbed based instead of using FloatingTabWindows.
		//
		/// <summary>
		/// Gets or sets the dragging indicator style of the control's docked pane.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_DragIndicatorStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DragIndicatorStyle.Default)]
		public DragIndicatorStyle DragIndicatorStyle
		{
			get
			{
				return this.dragIndicatorStyle;
			}
			set
			{
				if (this.dragIndicatorStyle == value)
					return;

				if (!System.Enum.IsDefined(typeof(DragIndicatorStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DragIndicatorStyle));

				this.dragIndicatorStyle = value;
				this.NotifyPropChange(PropertyIds.DragIndicatorStyle);
			}
		}

		/// <summary>
		/// Returns DragIndicatorStyle to be used at runtime after factoring in the default value
		/// and taking into account the OS version.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DragIndicatorStyle DragIndicatorStyleResolved
		{
			get
			{
				object drsObj;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.DragIndicatorStyle, out drsObj ) )
				{
					// Only use the VisualStudio2008 drag indicator styles when the resolved
					// window style is VisualStudio2008.
					WindowStyle windowStyleResolved = this.WindowStyleResolved;

					DragIndicatorStyle dig;

					if ( windowStyleResolved == WindowStyle.VisualStudio2008 )
					{
						if ( IsVistaOS )
							dig = DragIndicatorStyle.VisualStudio2008Vista;
						else
							dig = DragIndicatorStyle.VisualStudio2008XP;
					}
					else
					{
						dig = DragIndicatorStyle.VisualStudio2005;
					}

					drsObj = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.DragIndicatorStyle,
						this.dragIndicatorStyle, DragIndicatorStyle.Default, dig );
				}

				return (DragIndicatorStyle)drsObj;
			}
		}

		/// <summary>
		/// Determines whether floating windows are hidden or unhidden when the form gets 
		/// deactivated or activated. The default value for this property is false. When set
		/// to true, floating windows that are nonvisible are left nonvisible when form gets
		/// deactivated and when the form gets deactivated, the floating windows that are
		/// currently visible are hidden.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_HideFloatingPanesWhenDeactivated")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool HideFloatingPanesWhenDeactivated
		{
			get
			{
				return this.hideFloatingPanesWhenDeactivated;
			}
			set
			{
				if (this.hideFloatingPanesWhenDeactivated == value)
					return;

				this.hideFloatingPanesWhenDeactivated = value;
				
				// Synchronize the visibility of the floating panes.
				//
				if (this.hideFloatingPanesWhenDeactivated)
					this.SyncFloatingPaneVisibilityWithFormActive();
				else
					this.ResetFloatingWindowVisibility(true);
				
				this.NotifyPropChange(PropertyIds.HideFloatingPanesWhenDeactivated);
			}
		}

		internal static bool AreLayeredWindowsSupported { get { return UltraDockManager.areLayeredWindowsSupported; } }


		internal bool IsDesignMode { get { return this.DesignMode ; } }

		internal bool HideFloatingWindowsAtDesignTime
		{
			get
			{
				return this.hideFloatingWindows;
			}
			set
			{
				if ( ! this.IsDesignMode )
					return;

				if ( this.hideFloatingWindows == value )
					return;

				this.hideFloatingWindows = value;

				this.ResetFloatingWindowVisibility( ! value );
			}
		}

		internal bool HideDockableWindowsNotInView
		{
			get
			{
				if ( this.DesignMode )
					return false;

				return true;
			}
		}

		internal bool IsDropDownOpen 
		{
			get
			{
				Control currentDropDownControl = DropDownManager.GetCurrentDropDownControl( null );

				if ( null == currentDropDownControl )
					return false;

				Control control = this.HostControl;
				while ( null != control )
				{
					if ( currentDropDownControl == control )
						break;

					control = Utilities.GetParent( control );
				}
				return !( currentDropDownControl == control );
			}
		}

		internal bool IsLoadingFromStream 
		{ 
			get { return this.isLoadingFromStream; }
		}

		internal bool IsSerializing 
		{ 
			get { return this.isSerializing; }
			set { this.isSerializing = value; }
		}

		private bool IsHostControlVisible
		{
			get
			{
				if ( ! this.HostControl.Visible )
					return false;

				if ( ! this.HostControl.IsHandleCreated )
					return false;

				try
				{
					IntPtr hwnd = this.HostControl.Handle;

					while ( hwnd != IntPtr.Zero )
					{
						if ( ! Utilities.IsWindowVisible( hwnd ) )
							return false;

                        hwnd = NativeWindowMethods.GetParentApi(hwnd);
					}

					return true;
				}
				catch ( SecurityException ) { }

				try
				{
					UIPermission perms = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Infragistics.Win.Utilities.CanAssert )
						perms.Assert();

					return null != this.HostControl.TopLevelControl;
				}
				catch { }

                return true;
			}
		}

		private bool IsWithinClosingNestedHostDesigner
		{
			get
			{
				if ( this.IsDesignMode )
					return false;

				if ( this.HostControl == null )
					return false;

				try
				{
					UIPermission perms = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Infragistics.Win.Utilities.CanAssert )
						perms.Assert();

					Control control = this.HostControl;

					while ( control != null )
					{
						if ( control.Site != null && control.Site.DesignMode )
						{
							IDesignerHost host = control.Site.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
							IDesignerEventService eventService = control.Site.GetService( typeof( IDesignerEventService ) ) as IDesignerEventService;
							DesignerCollection designers = eventService == null ? null : eventService.Designers;

							bool isDesignerOpen = false;

							if ( designers != null )
							{
								foreach ( IDesignerHost designer in designers )
								{
									if ( designer == host )
									{
										isDesignerOpen = true;
										break;
									}
								}
							}

							return !isDesignerOpen;
						}

						control = control.Parent;
					}

					return false;
				}
				catch ( SecurityException )
				{
					return false;
				}
			}
		}

		private UltraDockManagerApplicationSettings Settings
		{
			get
			{
				if ( this.settings == null )
					this.settings = new UltraDockManagerApplicationSettings( this, this.settingsKey );

				return this.settings;
			}
		}

		internal bool IsTogglingMdiChildState 
		{ 
			get { return this.isTogglingMdiChildState; }
		}
		
		internal Infragistics.Win.MicrosoftColorTable MSColors
		{
			get
			{
				MicrosoftColorTable msct;

				switch ( this.WindowStyleResolved )
				{
                    case Infragistics.Win.UltraWinDock.WindowStyle.Office2003:
						msct = Office2003ColorTable.Colors;
						break;
                    case Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005:
						msct = VisualStudio2005ColorTable.Colors;
						break;
					case WindowStyle.VisualStudio2008:
						msct = VisualStudio2008ColorTable.Colors;
						break;
					default:
						msct = Office2003ColorTable.Colors;
						break;
				}

				return msct;
			}
		}

		internal Infragistics.Win.MicrosoftColorTable MSColorsCaption
		{
			get
			{
				MicrosoftColorTable msct;

				switch ( this.CaptionStyleResolved )
				{
                    case Infragistics.Win.UltraWinDock.CaptionStyle.Office2003:
						msct = Office2003ColorTable.Colors;
						break;
                    case Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2005:
						msct = VisualStudio2005ColorTable.Colors;
						break;
					case CaptionStyle.VisualStudio2008:
						msct = VisualStudio2008ColorTable.Colors;
						break;
					default:
						msct = Office2003ColorTable.Colors;
						break;
				}

				return msct;
			}
		}

		internal bool ShowDockingIndicators
		{
			get
			{
				return this.DragWindowStyleResolved == UltraWinDock.DragWindowStyle.OutlineWithIndicators
					|| this.DragWindowStyleResolved == UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
			}
		}

		internal bool ThemesActive
		{
			get
			{
				return this.UseOsThemesResolved 
					&& Infragistics.Win.XPThemes.ThemesSupported 
					&& Infragistics.Win.XPThemes.IsThemeActive
					&& Infragistics.Win.XPThemes.AppControlsThemeThemed;
			}
		}

		internal static bool IsVistaOS
		{
			get
			{
				return Environment.OSVersion.Version.Major >= 6;
			}
		}

		internal bool PreventPaneSelectionOnFocus
		{
			get { return this.preventPaneSelectionOnFocus; }
			set { this.preventPaneSelectionOnFocus = value; }
		}

		internal DragManager DragManager
		{
			get
			{
				if (this.dragManager == null)
					this.dragManager = new DragManager();

				return this.dragManager;
			}
		}


		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler 
		{ 
			get 
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler (this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler; 
			} 
		}

		#endregion //Properties

		#region Methods

        /// <summary>
        /// Loads the ultraDockManger layout from the underlying binary stream.
        /// </summary>
        /// 
        /// <param name="stream">Stream object containing the binary data</param>
        public void LoadFromBinary(Stream stream)
        {
            this.Load(stream, false);
        }

        /// <summary>
        /// Loads the ultraDockManager layout from the named file.
        /// </summary>
        /// <param name="filename">Name of the file containing the binary properties.</param>
        public void LoadFromBinary(string filename)
        {
            FileStream s = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.Load(s, false);
            }
            finally
            {
                s.Close();
            }
        }

        /// <summary>
        /// Loads the UltraDockManager layout from the underlying xmlstream stream.
        /// </summary>
        /// 
        /// <param name="stream">Stream object containing the xml data</param>
        public void LoadFromXML(Stream stream)
        {
            this.Load(stream, true);
        }

        /// <summary>
        /// Loads the ultraDockManager layout from the named file.
        /// </summary>
        /// <param name="filename">Name of the file containing the xml properties.</param>
        public void LoadFromXML(string filename)
        {
            FileStream s = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.Load(s, true);
            }
            finally
            {
                s.Close();
            }
        }

        [Conditional("TRACE_LOADSAVE")]
        private static void TraceLoadSave(string message)
        {
        }

        [Conditional("DEBUG")]
        private void OutputPaneTree()
        {
            StringBuilder sb = new StringBuilder();

            foreach (DockAreaPane pane in this.DockAreas)
            {
                UltraDockManager.OutputPaneTree(pane, sb, 1);
                sb.Append(System.Environment.NewLine);
            }
        }

        private static void OutputPaneTree(DockablePaneBase pane, StringBuilder sb, int indent)
        {
            sb.Append(new string('\t', indent));
            sb.Append(((object)pane).ToString());
            sb.Append(System.Environment.NewLine);

            DockableGroupPane groupPane = pane as DockableGroupPane;
            if (groupPane != null)
                foreach (DockablePaneBase childPane in groupPane.Panes)
                    OutputPaneTree(childPane, sb, indent + 1);
        }

        private void Load(Stream stream, bool xml)
        {
            //need to hide all shown autohide panes so they don't show when the layout is restored
            if (this.AutoHideControl != null && this.AutoHideControl.FlyoutPane != null)
                this.AutoHideControl.HideFlyoutPane(false);

            this.IncrementPanesCollectionVersion();

            IFormatter formatter = GetFormatter(xml);
            formatter.Binder = new Infragistics.Win.UltraWinDock.Serialization.Binder();

            UltraDockManager source = formatter.Deserialize(stream) as UltraDockManager;

            this.isLoadingFromStream = true;

            bool redraw = false;
            if (!this.IsDesignMode && this.HostControl != null && this.HostControl.IsHandleCreated)
                redraw = Infragistics.Win.NativeWindowMethods.SetRedraw(this.HostControl, false, false);

            int savedSuspendLayout = this.layoutSuspendCount;
            this.layoutSuspendCount = 0;

            try
            {
                this.SuspendIsInViewEvents();

                this.InitializeFrom(source);

                // we have to do this before we resume unpinned tab areas
                // so that any dirtied cached values are updated before we
                // verifying anything like the state of the panes.
                //
                StyleUtils.DirtyCachedPropertyVals(this);
                if (this.HostControl != null)
                {
                    this.InvalidateAutoHideControl(true, false);
                    this.InvalidateUnpinnedTabAreas(true, false);
                    this.InvalidatePaneControls(true, false, true);

                    if (this.serializedUnpinnedInfo != null)
                    {
                        foreach (UnpinnedTabAreaInfo tabAreaInfo in this.serializedUnpinnedInfo)
                        {
                            if (tabAreaInfo != null)
                            {
                                UnpinnedTabArea area = this.GetTabArea(tabAreaInfo.TabAreaSide);

                                if (area != null)
                                    area.TabGroups.SortGroupsAndItems(tabAreaInfo);
                            }
                        }

                        this.serializedUnpinnedInfo = null;
                    }
                }

                foreach (DockAreaPane area in this.DockAreas)
                    area.VerifyTabInfoCollection();

                this.VerifyFillPane(true);

                this.CheckDragDropAllowed();

                // now that we've updated the caches, invalidate the ui
                // so that the new state is displayed properly
                this.InvalidateUnpinnedTabAreas(true, true);

                // sort the panes in each notebook to match the order
                // specified by the layout info
                this.ControlPanes.SortSerializedControlPanes();

                foreach (WindowDockingArea area in this.WindowDockingAreas)
                {
                    UIElement mainElement = area.ControlElement;

                    if ( null != mainElement )
                        mainElement.VerifyChildElements();
                }
            }
            finally
            {
                this.isLoadingFromStream = false;

                this.NotifyDesignEnvironmentOfChange();

                //Need to make sure that DisplaySize is updated on panes that are visible
                foreach (DockAreaPane pane in this.DockAreas)
                    if (pane.IsVisible && pane.Container != null)
                        pane.Container.SynchronizePaneDisplaySize();

                this.layoutSuspendCount = savedSuspendLayout;

                // restore the notifications     
                this.ResumeIsInViewEvents(true);
            }

            // if we've unparented the host
            // (as a result of deserializing it), then make sure
            // the form it was in is still on top
            //
            if (!this.IsDesignMode && this.isHostFormActive && null != this.hookedHostControlForm)
            {
                if (this.hookedHostControlForm.IsMdiChild)
                {
                    if (null != this.hookedHostFormParent
                        && this.hookedHostFormParent.ActiveMdiChild == this.hookedHostControlForm
                        && this.hookedHostControlForm.CanSelect)
                    {
                        this.hookedHostFormParent.BringToFront();
                    }
                }
                else if (this.hookedHostControlForm.CanSelect)
                    this.hookedHostControlForm.BringToFront();
            }

            if (redraw)
                Infragistics.Win.NativeWindowMethods.SetRedraw(this.HostControl, true, true);

            this.OnLayoutLoaded();
        }

        private IFormatter GetFormatter(bool xml)
        {
            if (xml)
            {
                Soap.SoapFormatter soapFormatter = new Soap.SoapFormatter();
                soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                
                return soapFormatter;
            }

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

            return formatter;
        }

        /// <summary>
        /// initializes this instance with the values from a source instance.
        /// </summary>
        /// <param name="source">The source instance from which to initialize this instance</param>
        protected virtual void InitializeFrom(UltraDockManager source)
        {
            // clean up resources before we use/release
            this.UninitializeComponent();
			
			// Set the component values over.

			#region Appearances

			this.initializing = true;

			// detach from event notification
			if (this.appearances != null)
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler ;

			if ( source.appearances != null )
				source.appearances.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			// assign the source appearance
			this.appearances = source.appearances;

			// hook image list provider and receive notifications
			if (this.appearances != null)
			{
				this.appearances.Initialize( this );
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			#endregion

			#region ControlPanes

			// detach from event notification
			if (this.controlPanes != null)
				this.controlPanes.SubObjectPropChanged -= this.SubObjectPropChangeHandler ;

			if ( source.controlPanes != null )
				source.controlPanes.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			// assign the source control panes
			this.controlPanes = source.controlPanes;

			// receive notifications
			if (this.controlPanes != null)
				this.controlPanes.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			#endregion

			//DefaultPaneSettings
			//
			if(this.ShouldSerializeDefaultPaneSettings() || source.ShouldSerializeDefaultPaneSettings())
				this.DefaultPaneSettings.InitializeFrom(source.defaultPaneSettings);

            //DefaultGroupSettings
            //
            if (this.ShouldSerializeDefaultGroupSettings() || source.ShouldSerializeDefaultGroupSettings())
                this.DefaultGroupSettings.InitializeFrom(source.defaultGroupSettings);

            #region DockAreas

            // detach from event notification
            if (this.dockAreas != null)
				this.dockAreas.SubObjectPropChanged -= this.SubObjectPropChangeHandler ;

			if ( source.dockAreas != null )
				source.dockAreas.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			// assign the source dock areas
			this.dockAreas = source.dockAreas;

			// receive notifications
			if (this.dockAreas != null)
				this.dockAreas.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			#endregion

			#region NavigatorSettings

            // NavigatorSettings is serialized as a separate property
			if (this.ShouldSerializeNavigatorSettings() || source.ShouldSerializeNavigatorSettings())
            {
                this.NavigatorSettings.InitializeFrom(source.navigatorSettings);
            }

            #endregion //NavigatorSettings

            #region SplitterBarAppearance

			if( this.splitterBarAppearanceHolder != null )
				this.splitterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if( source.splitterBarAppearanceHolder != null )
				source.splitterBarAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.splitterBarAppearanceHolder = source.splitterBarAppearanceHolder;

			if( this.splitterBarAppearanceHolder != null )
				this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			#endregion //SplitterBarAppearance

			#region UnpinnedTabAreaAppearance

			if( this.unpinnedTabAreaAppearanceHolder != null )
				this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if( source.unpinnedTabAreaAppearanceHolder != null )
				source.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.unpinnedTabAreaAppearanceHolder = source.unpinnedTabAreaAppearanceHolder;

			if( this.unpinnedTabAreaAppearanceHolder != null )
				this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			#endregion //UnpinnedTabAreaAppearance

			this.autoHideDelay = source.autoHideDelay;

			this.borderStyleSplitterBars = source.borderStyleSplitterBars;
			this.borderStyleUnpinnedTabArea = source.borderStyleUnpinnedTabArea;
			this.dragWindowStyle = source.dragWindowStyle;

			this.imageSizeCaption = source.imageSizeCaption;
			this.imageSizeTab = source.imageSizeTab;
			this.scaleImages = source.scaleImages;

			this.showPinButton = source.showPinButton;
			this.showCloseButton = source.showCloseButton;
			this.showMaximizeButton = source.showMaximizeButton;
			this.showMinimizeButton = source.showMinimizeButton;
			this.showFloatingWindows = source.showFloatingWindows;
			this.showToolTips = source.showToolTips;
			this.showUnpinnedTabAreas = source.showUnpinnedTabAreas;
			this.splitterBarWidth = source.splitterBarWidth;
			this.useDefaultContextMenus = source.useDefaultContextMenus;
			this.captionButtonStyle = source.captionButtonStyle;
			this.hotTracking = source.hotTracking;
			this.dragWindowColor = source.dragWindowColor;
			this.dragWindowOpacity = source.dragWindowOpacity;
			this.captionButtonAlignment = source.captionButtonAlignment;
			this.showDisabledButtons = source.showDisabledButtons;
			this.animationEnabled = source.animationEnabled;
			this.animationSpeed = source.animationSpeed;
			this.windowStyle = source.windowStyle;
			this.captionStyle = source.captionStyle;

			this.imageTransparentColor = source.imageTransparentColor;
			this.allowDrop = source.allowDrop;

			//Override style properties (these are not serialized)
			bool saveInit = this.initializing;
			this.initializing = true;
			this.UseOsThemes = source.UseOsThemes;
			this.AlphaBlendMode = source.AlphaBlendMode;
			this.UseFlatMode = source.UseFlatMode;
			this.Cursor = source.Cursor;
			this.initializing = saveInit;
				
			#region New Dockable Behaviors

			this.compressUnpinnedTabs = source.compressUnpinnedTabs;
			this.unpinnedTabStyle = source.unpinnedTabStyle;
			this.unpinnedTabHoverAction = source.unpinnedTabHoverAction;
			this.layoutStyle = source.layoutStyle;
			
			// Need to copy any unpinned tab info. This is used when doing a ShowAll in order to reapply the
			// sequencing of the tabs in the various unpinned tab groups after the new panes are created.
			// If this is not copied, they will be reset to the natural order.
			//
			this.serializedUnpinnedInfo = source.serializedUnpinnedInfo;

			#endregion // New Dockable Behaviors

			#region ShowMenuButtonAndCaptionGrabHandleSizes

            this.showMenuButton = source.showMenuButton;
            this.verticalCaptionGrabHandleHeight = source.verticalCaptionGrabHandleHeight;
            this.horizontalCaptionGrabHandleWidth = source.horizontalCaptionGrabHandleWidth;

            #endregion //ShowMenuButtonAndCaptionGrabHandleSizes

            // initialize the component again so that any dirty
            // flags are reinitialized using the new values
            this.InitializeComponent();
        }

		/// <summary>
		/// Saves the UltraDockManager layout to the underlying stream as binary data.
		/// </summary>
		/// <param name="stream">Stream to where the data should be written.</param>
		public void SaveAsBinary( Stream stream )
		{
			this.Save( stream, false );
		}

		/// <summary>
		/// Serializes the layout of this ultraDockManager to the named file in a binary format.
		/// </summary>
		/// <param name="filename">The name of the file to which to save the layout information.</param>
		public void SaveAsBinary( string filename )
		{
			FileStream s = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.Save( s, false );
			}
			finally
			{
				s.Close();
			}
		}


		private void Save( Stream stream, bool xml )
		{
			if ( stream == null )
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_44") );

			IFormatter formatter = this.GetFormatter( xml );

			formatter.Serialize( stream, this );
		}


        /// <summary>
        /// Saves the underlying UltraDockManager to the underlying stream as xml data.
        /// </summary>
        /// <param name="stream">Stream to where the data should be written.</param>
        public void SaveAsXML(Stream stream)
        {
            this.Save(stream, true);
        }


        /// <summary>
		/// Serializes the layout of this ultraDockManager to the named file in an XML format.
		/// </summary>
		/// <param name="filename">The name of the file to which to save the layout information.</param>
		public void SaveAsXML( string filename )
		{
			FileStream s = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.Save( s, true );
			}
			finally
			{
				s.Close();
			}
		}

		/// <summary>
		/// Retrieves a reference to the DockableControlPane in the underlying
		/// UltraDockManager instance which contains the specified control in its collection.
		/// </summary>
		/// <param name="control">The control for which to locate the DockableControlPane in which it was added.</param>
		/// <returns>The DockableControlPane in the underlying UltraDockManager which contains the specified control. If no DockableControlPane in this UltraDockManager contains the specified control then null will be returned.</returns>
		public DockableControlPane PaneFromControl( Control control )
		{
			foreach ( DockableControlPane pane in this.ControlPanes )
			{
				if ( pane.Control == control )
					return pane;
			}

			// if the pane could not be found, return null
			return null;
		}

		/// <summary>
		/// Retrieves the DockablePaneBase instance within the underlying
		/// UltraDockManager with the specified key.
		/// </summary>
		/// <param name="key">The Key of the pane to locate.</param>
		/// <returns>The specified DockableControlPane instance or null if no DockableControlPane with the specified key can be located.</returns>
		public DockablePaneBase PaneFromKey(string key)
		{
			return this.FindPaneWithCriteria(key, new DoesPaneMeetCriteria(this.DoesPaneKeyMatch));
		}

		/// <summary>
		/// Gets the pane at the specified position.
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		/// <param name="ignoreFloatingWindows">Indicates whether to ignore floating windows or not.</param>
		/// <returns>DockablePaneBase instance at the specified position.</returns>
		public DockablePaneBase PaneFromPosition( int x, int y, bool ignoreFloatingWindows )
		{
			return this.PaneFromPosition( new Point( x, y ), ignoreFloatingWindows );
		}

		/// <summary>
		/// Gets the pane at the specified position.
		/// </summary>
		/// <param name="pt">Point including the x and y coordinates.</param>
		/// <param name="ignoreFloatingWindows">Indicates whether to ignore floating windows or not.</param>
		/// <returns>DockablePaneBase instance at the specified position.</returns>
		public DockablePaneBase PaneFromPosition( System.Drawing.Point pt, bool ignoreFloatingWindows )
		{
			return this.PaneFromPosition( pt, ignoreFloatingWindows, false, false );
		}
		
		internal DockablePaneBase PaneFromPosition( System.Drawing.Point pt, bool ignoreFloatingWindows,
			bool ignoreControlPane, bool ignoreAutoHideControl )
		{
			return this.PaneFromPosition( pt, ignoreFloatingWindows, ignoreControlPane, ignoreAutoHideControl, null );
		}

		internal DockablePaneBase PaneFromPosition( System.Drawing.Point pt, bool ignoreFloatingWindows,
			bool ignoreControlPane, bool ignoreAutoHideControl, WindowDockingArea dockingAreaToIgnore )
		{
			// look for the floating window that contains the point
			if ( !ignoreFloatingWindows )
			{
				foreach ( FloatingWindowContainer floatingWindow in this.FloatingWindows )
				{
					WindowDockingArea area = floatingWindow.DockingArea;

					// Skip the one we want to ignore.
					//
					if ( dockingAreaToIgnore == area )
						continue;

					Rectangle logicalBounds = area.RectangleToScreen( area.ClientRectangle );
					if ( floatingWindow.Visible && logicalBounds.Contains( pt ) )
					{
						return this.PaneFromPosition( pt, area, ignoreControlPane );
					}
				}
			}

			// check whether the specified point is contained within the
			// bounds of the flyout pane of the AutoHideControl in this UltraDockManager
			//
			if ( !ignoreAutoHideControl && this.AutoHideControl != null && this.AutoHideControl.Visible )
			{
				DockableControlPane flyPane = this.AutoHideControl.FlyoutPane;
				if ( flyPane != null )
				{
					Rectangle logicalBounds = flyPane.Container.RectangleToScreen( flyPane.Container.DisplayRectangle );

					if ( logicalBounds.Contains( pt ) )
						return flyPane;
				}
			}

			// look for the WindowDockingArea that contains the points
			foreach ( WindowDockingArea area in this.WindowDockingAreas )
			{
				Rectangle logicalBounds = area.RectangleToScreen( area.ClientRectangle );
				if ( area.Visible && area.DockAreaPane.DockedState != DockedState.Floating 
					&& area != dockingAreaToIgnore && logicalBounds.Contains(pt) )
				{
					return this.PaneFromPosition( pt, area, ignoreControlPane );
				}
			}

			return null;
		}

		private DockablePaneBase PaneFromPosition( System.Drawing.Point pt, Control container, bool ignoreChildControls )
		{
			if ( null == container || container.IsDisposed || container.Disposing )
				return null;

			System.Drawing.Point cPt = container.PointToClient( pt );

			if ( !ignoreChildControls )
			{ 
				Control childControl = container.GetChildAtPoint(cPt, System.Windows.Forms.GetChildAtPointSkip.Invisible);

				if (childControl is DockableWindow)
					return ((DockableWindow)childControl).ControlPane;
			}

			if (!(container is WindowDockingArea))
				return null;

			ControlUIElementBase main = ((IUltraControlElement)container).MainUIElement;
			if (main != null)
			{
				UIElement element = main.ElementFromPoint(cPt, false);

				if (element != null)
				{
					return element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
				}
			}

			return null;
		}

		/// <summary>
		/// Disables layout processing of dockable panes.
		/// </summary>
		/// <returns>True if the method returns true for calls subsequent to the first.</returns>
		/// <remarks>
		/// This method suspends layout processing of dockable panes. It uses syntax similar to BeginInit and 
		/// EndInit in that calls to SuspendLayout can be placed in a nested fashion, and each call to SuspendLayout
		/// must be paired with a call to ResumeLayout. As long as layout processing is suspended then calls to Show, 
		/// Hide, Float and Dock will not have any immediate effect. Instead, all layout for the manager will be suspended 
		/// until ResumeLayout is called. SuspendLayout returns true so long as layout processing has been suspended 
		/// (this will occur with calls subsequent to the first).
		/// </remarks>
		public bool SuspendLayout( )
		{
			if ( this.isResuming )
				return false;

			bool isSuspended = this.IsLayoutSuspended;
			this.layoutSuspendCount ++;
			return isSuspended;
		}

		internal bool IsResumingLayout
		{
			get
			{
				return this.isResuming;
			}
		}

		/// <summary>
		/// Resumes layout processing of dockable panes.
		/// </summary>
		/// <remarks>
		/// This method restores layout processing of dockable panes. It uses syntax similar to BeginInit and
		/// EndInit in that calls to SuspendLayout can be placed in a nested fashion, and each call to SuspendLayout
		/// must be paired with a call to ResumeLayout. As long as layout processing is suspended then calls to Show, 
		/// Hide, Float and Dock will not have any immediate effect; instead, all layout for the manager will be suspended 
		/// until ResumeLayout is called. 
		/// </remarks>
		public void ResumeLayout( )
		{
			if ( !this.IsLayoutSuspended || this.isResuming )
				return;

			this.layoutSuspendCount --;

			// we are done processing layout
			if ( !this.IsLayoutSuspended )
			{ 
				this.isResuming = true;

				try
				{
                    this.IncrementPanesCollectionVersion();
                    this.UpdatePanesCollection( );

					this.RemoveUnreferencedDockAreas( );

					foreach ( DockAreaPane dockArea in this.DockAreas )
					{
						dockArea.ResumeLayout();
						this.VerifyPaneControlElements( dockArea.Container );
					}

                    if (this.HostControl != null && !this.HostControl.Disposing && !this.HostControl.IsDisposed && !this.IsDisposing)
                        this.ResetFloatingWindowVisibility(this.IsHostControlVisible);

                    this.SetTabOrder();
				}
				finally
				{
					this.isResuming = false;
				}
			}
		}

		/// <summary>
		/// Called to show all hidden DockableControlPanes in this UltraDockManager.
		/// </summary>
		public void ShowAll( )
		{
			this.ShowAll( false );
		}

		#endregion //Methods
	}
	#endregion //UltraDockManager
}
