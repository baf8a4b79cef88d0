using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using Infragistics.Win;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Mini toolbar object.
	/// </summary>
	[Serializable]
	public class MiniToolbar : UltraToolbarBase
	{
		#region Private Mebmers

		private const MiniToolbarAutoShow DEFAULT_AutoShow = MiniToolbarAutoShow.OnContextMenuClick;
		private const int DEFAULT_ToolRowCount = 2;

		private UltraToolbarsManager toolbarsManager;
		private MiniToolbarSettings settings;
		private MiniToolbarSettingsResolved settingsResolved;

		private bool isShowing;

		private MiniToolbarAutoShow autoShow = DEFAULT_AutoShow;
		private int toolRowCount = DEFAULT_ToolRowCount;

		internal MiniToolbarWindow window;

		// Offsets from the cursor position used in determining the reposition location of the MiniToolbar
		private const int CURSOR_OFFSET_X = -1;
		private const int CURSOR_OFFSET_Y = -14;

		private const int CONTEXT_MENU_OFFSET = 15;

		private const int SEPARATOR_WIDTH = 6;

		// Flags used when positioning and showing the popup window.
		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOACTIVATE = 0x0010;
		private const int SWP_NOOWNERZORDER = 0x0200;
		private const int SWP_NOSENDCHANGING = 0x0400;
		private const int SW_SHOWNA = 8;

		#endregion Private Members

        #region Public Members

        #region Accessible Object

        /// <summary>
        /// Accessible properties and methods for the <see cref="MiniToolbar"/>.
        /// </summary>
        public class MiniToolbarAccessibleObject : UltraToolbarBase.ToolbarAccessibleObject
        {
            private MiniToolbar miniToolbar;

            /// <summary>
            /// Initializes a new instance of the <b>MiniToolbarAccessibleObject</b> class.
            /// </summary>
            public MiniToolbarAccessibleObject(MiniToolbar miniToolbar) : base(miniToolbar)
            {
                this.miniToolbar = miniToolbar;
            }

            /// <summary>
            /// Gets or sets a value indicating the description of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = this.miniToolbar.AccessibleName;

                    // An empty or null AccessibleName falls back to the localized default name.
                    if (null != name && name.Length > 0)
                        return name;

                    return SR.GetString("AccessibleName_MiniToolbar");
                }
                set
                {
                    this.miniToolbar.AccessibleName = value;
                }
            }

            /// <summary>
            /// Gets the <see cref="MiniToolbar"/> associated with the <b>MiniToolbarAccessibleObject</b>.
            /// </summary>
            public MiniToolbar MiniToolbar
            {
                get
                {
                    return this.miniToolbar;
                }
            }
        }
        #endregion Accessible Object

        #region AutoShow
        /// <summary>
        /// Determines when the Mini Toolbar automatically shows
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_MiniToolbar_P_AutoShow")]
        [DefaultValue(DEFAULT_AutoShow)]
        public MiniToolbarAutoShow AutoShow
		{
			get
			{
				return this.autoShow;
			}
			set
			{
				if( value != this.autoShow )
				{
					this.autoShow = value;

					this.NotifyPropChange( PropertyIds.AutoShow );
				}
			}
		}
		#endregion  AutoShow

        #region Settings
        /// <summary>
		/// Settings for the part of the mini toolbar which display tools.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_MiniToolbar_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MiniToolbarSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new MiniToolbarSettings(this);
					// Created on first access and hooked so that settings changes come back
					// through OnSubObjectPropChanged.
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Settings"/> should be serialized.
		/// </summary>
        /// <returns>True if the Settings should be serialized.</returns>
        protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if (null != this.settings)
				this.settings.Reset();                
		}
		#endregion Settings

		#region SettingsResolved
		/// <summary>
		/// Returns (read-only) contains settings of the <see cref="MiniToolbarSettings"/> class objects have values set to, all the values converted to UI style-specific values. 
		/// <seealso cref="Settings"/> <seealso cref="MiniToolbarSettings"/>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MiniToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
				{
					this.settingsResolved = new MiniToolbarSettingsResolved(this);
				}
				return this.settingsResolved;
			}
		}
		#endregion SettingsResolved

		#region ToolRowCount
		/// <summary>
		/// Gets or sets the maximum number of rows for the Mini Toolbar.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// value is less than one.
		/// </exception>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_MiniToolbar_P_ToolRowCount")]
		[DefaultValue(DEFAULT_ToolRowCount)]
        public int ToolRowCount
		{
			get
			{
				return this.toolRowCount;
			}
			set
			{
				if( value != this.toolRowCount )
				{
					// The range check runs only when the value changes, so assigning the current
					// value never throws. The count must be at least 1, because the layout divides
					// by it.
					if( value < 1 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "InvalidToolRowCount" ) );

					this.toolRowCount = value;

					this.NotifyPropChange( PropertyIds.ToolRowCount );
				}
			}
        }

        #endregion ToolRowCount

		#region Tools
		/// <summary>
		/// Collection which contains the tools for the toolbar.
		/// </summary>
		[Editor(typeof(MiniToolbarToolsUITypeEditor), typeof(UITypeEditor))]
		public new ToolsCollection Tools
		{
			get
			{
				return base.Tools;
			}
		}
		#endregion Tools

        #endregion Public Members

        #region Constructor

        internal MiniToolbar( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

        #endregion Constructor

        #region Base Class Overrides

        #region AccessibleParent
        internal override System.Windows.Forms.AccessibleObject AccessibleParent
        {
            get
            {
                UltraToolbarsDockArea dockArea = this.DockArea;
                return dockArea != null ? dockArea.AccessibilityObject : null;
            }
        }
        #endregion AccessibleParent

        #region AccessibilityNotifyClientsInternal
        internal override void AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents accEvent, int childID)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            if (dockArea != null)
                dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }
        #endregion AccessibilityNotifyClientsInternal

        #region CanBeDragged
        /// <summary>
        /// Returns true if the toolbar can be dragged.
        /// </summary>
        internal override bool CanBeDragged
        {
            get
            {
                return false;
            }
        }
        #endregion CanBeDragged

        #region Clone
        internal override UltraToolbarBase Clone()
		{
			MiniToolbar miniToolbar = new MiniToolbar(this.toolbarsManager);
			miniToolbar.InitializeFrom(this);

			return miniToolbar;
		}
        #endregion Clone

        #region ExtraTools
        internal override ToolBase[] ExtraTools
        {
            get
            {
                ToolBase toolPlaceHolder = this.Tools.NewToolPlaceHolder;

                if (null != toolPlaceHolder)
                    return new ToolBase[] { toolPlaceHolder };

                return base.ExtraTools;
            }
        }
        #endregion ExtraTools

        #region Deserialization Constructor
        /// <summary>
		/// Protected constructor used to deserialize a mini toolbar.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected MiniToolbar( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case "AutoShow":
						this.autoShow = (MiniToolbarAutoShow)Utils.DeserializeProperty( entry, typeof( MiniToolbarAutoShow ), this.autoShow );
						break;

					case "Settings":
						this.settings = (MiniToolbarSettings)Utils.DeserializeProperty( entry, typeof( MiniToolbarSettings ), this.settings );
						if (this.settings != null)
							this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case "ToolRowCount":
						// Entries with unknown names are ignored, so streams with extra entries
						// still load.
						this.toolRowCount = (int)Utils.DeserializeProperty( entry, toolRowCount.GetType(), this.toolRowCount );
						break;
				}
			}
		}
		#endregion

		#region GetObjectData
		/// <summary>
		/// Used when serializing a mini toolbar.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// Only values that differ from the defaults are written. The deserialization
			// constructor keeps the field initializer defaults for missing entries.
			if( this.autoShow != DEFAULT_AutoShow)
				Utils.SerializeProperty( info, "AutoShow", this.autoShow );

			if( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if( this.toolRowCount != DEFAULT_ToolRowCount )
				Utils.SerializeProperty( info, "ToolRowCount", this.toolRowCount );
		}
		#endregion

		#region Initialize
		internal override void Initialize( object owner )
		{
			UltraToolbarsManager newManager = owner as UltraToolbarsManager;

			if( newManager != null )
				this.toolbarsManager = newManager;

			// The manager is taken first so base initialization and the settings see the new
			// owner.
			base.Initialize( owner );

			// Initialize the sub objects afterwards so that they will have visibility on the appearance
			// repository for our owner.
			if (this.settings != null)
				this.settings.Initialize( this );
		}
        #endregion Initialize

        #region IsFloating
        /// <summary>
        /// Returns True since the mini toolbar is always floating.
        /// </summary>
        internal override bool IsFloating
        {
            get
            {
                return true;
            }
        }
        #endregion IsFloating

        #region Key

        /// <summary>
		/// Indicates whether this <see cref="UltraToolbarBase"/> instance has a custom key assigned to it.
		/// </summary>
        /// <returns>True if the toolbar has a key.</returns>
		/// <seealso cref="Key"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			// The key is never serialized for a mini toolbar. It is also hidden from the property
			// grid and designer serialization.
			return false;
		} //end ShouldSerializeKeyr

		#endregion //Key

		#region Key
		/// <summary>
		/// Returns or sets the key used to identify this object in a collection. 
		/// </summary>
		/// <value>A localizable value that cannot exceed 128 characters in length.</value>
		/// <remarks>
		/// <p class="body">Tool, <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbar">UltraToolbar</see> and <see cref="Infragistics.Win.UltraWinToolbars.StateButtonTool">StateButtonTool</see> objects can be assigned a key so that they can be easily identified at runtime. This is especially helpful when using tools in design-time code because default tools are automatically created at design-time with predefined key assignments corresponding to the code view tool declarations. The automatic naming scheme for tools is to append a number to the tool base-name until a unique key is formed. The tool base-name is identified by removing the word 'Tool' from the class name and adding an underscore. For example, the key for the AddNewTool would be "AddNew_1"</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}
		#endregion //Key

		#region Navigate
		internal override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            if (dockArea != null)
                return dockArea.NavigateToolbar(this, navdir);

            return null;
        }
        #endregion Navigate

        #region OnDispose
        protected override void OnDispose()
		{
			// Unhooked before dispose so the handler doesn't keep this toolbar alive.
			if (this.settings != null)
			{
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                ((IDisposable)this.settings).Dispose();
            }

			// We don't call Dispose on these objects since these guys live for
			// the lifetime of the manager.
			//
			this.toolbarsManager = null;

			this.settingsResolved = null;

			base.OnDispose();
		}
        #endregion OnDispose

        #region OnSubObjectPropChanged
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
            // Change notices are forwarded by source. Notification badge settings are checked only
            // once they exist, so reading them here doesn't create them.
            if (Tools == propChangeInfo.Source)
                this.NotifyPropChange(PropertyIds.Tools, propChangeInfo);
            else if (this.settings == propChangeInfo.Source)
                this.NotifyPropChange(PropertyIds.Settings, propChangeInfo);
            else if (((Infragistics.Win.Notifications.INotificationBadgeSettingsOwner)this).HasNotificationBadgeSettings && this.NotificationBadgeSettings == propChangeInfo.Source)
                this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChangeInfo);
        }
		#endregion OnSubObjectPropChanged

        #region PaddingTopResolved
        internal override int PaddingTopResolved
		{
			get
			{
				return this.SettingsResolved.PaddingTopResolved;
			}
		}
        #endregion PaddingTopResolved

        #region PaddingBottomResolved
        internal override int PaddingBottomResolved
        {
            get
            {
                return this.SettingsResolved.PaddingBottomResolved;
            }
        }
        #endregion PaddingBottomResolved

        #region PaddingLeftResolved
        internal override int PaddingLeftResolved
        {
            get
            {
                return this.SettingsResolved.PaddingLeftResolved;
            }
        }
        #endregion PaddingLeftResolved

        #region PaddingRightResolved
        internal override int PaddingRightResolved
        {
            get
            {
                return this.SettingsResolved.PaddingRightResolved;
            }
        }
        #endregion PaddingRightResolved

        #region Reset
        public override void Reset()
		{
			base.Reset();

			this.AutoShow = DEFAULT_AutoShow;
			this.ResetSettings();
			this.ToolRowCount = DEFAULT_ToolRowCount;
        }
        #endregion Reset

        #region ResolveDefaultAppearance
        /// <summary>
		/// Called to resolve properties of an appearance that are not set to their default value.
		/// </summary>
		/// <param name="appearance">Appearance to resolve</param>
		/// <param name="requestedProps">Requested props that are to be resolved.</param>
		internal override void ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if( (AppearancePropFlags.BackColor & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// If the style is set to Office2007 use the popup menu colors built into the color table
				// class for the office2007 style.
				//
				if (manager != null && manager.MSColors != null)
				{
					// When the manager has MS colors, Office2007 uses the mini toolbar color table
					// and other styles use the dropped-menu color. Without them, XP uses its own
					// color and everything else falls back to the system control color.
					if (manager.StyleResolved == ToolbarStyle.Office2007)
						appearance.BackColor = Office2007ColorTable.Colors.MiniToolbarBackColor;
					else
						appearance.BackColor = manager.MSColors.MenuDroppedBackColor;
				}
				else if (manager != null && manager.StyleResolved == ToolbarStyle.OfficeXP)
					appearance.BackColor = XPItemColor.MenuDroppedBackColor;
                else
					appearance.BackColor = System.Drawing.SystemColors.Control;

				// Each resolved flag is cleared so the base resolution doesn't overwrite the
				// value.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

            if ((AppearancePropFlags.BackGradientAlignment & requestedProps) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment))
            {
                appearance.BackGradientAlignment = GradientAlignment.Element;

                requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
            }

			if( (AppearancePropFlags.BackGradientStyle & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = Win.GradientStyle.Vertical;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;

			} //end if BackGradientStyle

			// no direct control of these colors so paint our own border
			//
			if( (AppearancePropFlags.BorderColor & requestedProps) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
			{
				if (manager != null && manager.MSColors != null)
				{
                    // If the style is set to Office2007 use the popup menu colors built into the color table
                    // class for the office2007 style.
                    //
                    if (manager.StyleResolved == ToolbarStyle.Office2007)
                        appearance.BorderColor = Office2007ColorTable.Colors.MiniToolbarBorderColor;
                    else
                        appearance.BorderColor = manager.MSColors.PopupMenuBorder;
				}
				else if( manager != null && manager.StyleResolved == ToolbarStyle.OfficeXP )
					appearance.BorderColor = XPItemColor.MenuDroppedBorder;
                else if (manager != null)
					appearance.BorderColor = manager.DefaultForeColor;
                else
					appearance.BorderColor = SystemColors.ControlText;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( AppearancePropFlags.ImageBackgroundOrigin & requestedProps ) 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundOrigin ) )
			{
				appearance.ImageBackgroundOrigin = ImageBackgroundOrigin.Client;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundOrigin;
			}

			base.ResolveDefaultAppearance( ref appearance, ref requestedProps );
		}
        #endregion ResolveDefaultAppearance

        #region SettingsInternal
        internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{
				return this.Settings;
			}
		}
        #endregion SettingsInternal

        #region ShouldSerialize
        /// <summary>
		/// Returns true if any properties of this instance are not set to their default value. The <see cref="XmlSerializer"/> class uses this method to determine if individual properties should be serialized.
		/// </summary>
		/// <returns>True if any properties of this instance are not set to their default value</returns>
		/// <remarks>
		/// <p class="body">Returns true if any of the properties of this instance of the <b>MiniToolbar</b> class are not set to their default values.</p>
		/// </remarks>
        public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.AutoShow != DEFAULT_AutoShow ||
				this.ShouldSerializeSettings() ||
				this.ToolRowCount != DEFAULT_ToolRowCount;
        }
        #endregion ShouldSerialize

        #region ShowToolTipsResolved

        internal override bool ShowToolTipsResolved
		{
			get
			{
				return this.SettingsResolved.ShowToolTipsResolved;
			}
		}
        #endregion ShowToolTipsResolved

        #region ToolbarsManager
        /// <summary>
		/// Returns the UltraToolbarsManager object owning this Toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the UltraToolbarsManager object owning this Toolbar.</p>
		/// </remarks>
		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Return null if the manager is in the workspace's Initializing context. We
				// don't want toolbars to see the manager while it is in the initialization process.
				// 
				if ( null == this.toolbarsManager || this.toolbarsManager.Initializing )
					return null;

				return this.toolbarsManager;
			}
		}
        #endregion ToolbarsManager

        #region ToolbarType
        internal override ToolbarType ToolbarType
		{
			get
			{
				return Infragistics.Win.UltraWinToolbars.ToolbarType.MiniToolbar;
			}
		}
        #endregion ToolbarType

        #region ToolDisplayStyleResolved
        internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				return this.SettingsResolved.ToolDisplayStyleResolved;
			}
		}
        #endregion ToolDisplayStyleResolved

        #region ToolSpacingResolved
        internal override int ToolSpacingResolved
		{
			get
			{
				return this.SettingsResolved.ToolSpacingResolved;
			}
		}
        #endregion ToolSpacingResolved

        #region UIElementType
        internal override Type UIElementType
		{
			get
			{
				return typeof( ToolbarUIElement );
			}
		}
        #endregion UIElementType

        #region UIRole

        /// <summary>
        /// Returns the <see cref="UIRole"/> for the Mini Toolbar 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.MiniToolbar);
            }
        }

        #endregion //UIRole
        #region UseLargeImagesResolved
        internal override bool UseLargeImagesResolved
		{
			get
			{
				return this.SettingsResolved.UseLargeImagesResolved;
			}
		}
        #endregion UseLargeImagesResolved

        #region WrapTools
        /// <summary>
        /// Gets the value that indicates whether the tools in the toolbar should wrap.
        /// </summary>
        internal override bool WrapTools
        {
            get
            {
                return true;
            }
        }
        #endregion WrapTools

        #endregion Base Class Overrides

        #region Methods

        /// <summary>
        /// Shows the toolbar at the mouse cursor location.
        /// </summary>
        public void Show()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            // If we are in mdi mode, defer to the mdi parent's mini toolbar.
            // 
            UltraToolbarsManager parentManager = null != manager ? manager.MdiParentManagerInternal : null;
            if ( null != parentManager )
            {
                parentManager.MiniToolbar.Show( );
                return;
            }
            
            // Only one mini toolbar window is shown at a time. isShowing is cleared only in
            // OnWindowClosed.
            if ( this.isShowing )
                return;

            // Placed relative to the cursor with an offset. Only the explicit-location overload
            // sets ZeroDistance from the current cursor distance.
            MiniToolbarWindow window = this.CreateMiniToolbarWindow( Cursor.Position, true );

            this.ShowMiniToolbarWindow( window, false );
        }

        /// <summary>
        /// Shows the toolbar at the specified location.
        /// </summary>
        /// <param name="screenLocation">Coordinates specifying the screen location in which to show the toolbar.</param>
        public void Show( Point screenLocation )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            // If we are in mdi mode, defer to the mdi parent's mini toolbar.
            // 
            UltraToolbarsManager parentManager = null != manager ? manager.MdiParentManagerInternal : null;
            if ( null != parentManager )
            {
                parentManager.MiniToolbar.Show( screenLocation );
                return;
            }

			if ( this.isShowing )
                return;

            // An explicit location is used as given, with no cursor offset.
            MiniToolbarWindow window = this.CreateMiniToolbarWindow( screenLocation, false );

            this.ShowMiniToolbarWindow( window, true );
        }

        /// <summary>
        /// Creates the window that is used to display the MiniToolbar.
        /// </summary>
        /// <param name="screenLocation">Location at which the MiniToolbar should be displayed provided in screen coordinates.</param>
        /// <param name="offset">True to offset the MiniToolbar from the screenLocation such that it is displayed where the MiniToolbar would be displayed if it were displayed normally.</param>
        internal MiniToolbarWindow CreateMiniToolbarWindow(Point screenLocation, bool offset)
        {
            return this.CreateMiniToolbarWindow(screenLocation, offset, true);
        }


        /// <summary>
        /// Creates the window that is used to display the MiniToolbar.
        /// </summary>
        /// <param name="screenLocation">Location at which the MiniToolbar should be displayed provided in screen coordinates.</param>
        /// <param name="offset">True to offset the MiniToolbar from the screenLocation such that it is displayed where the MiniToolbar would be displayed if it were displayed normally.</param>
        /// <param name="isTopLevel">Indicates whether the popup control displayed by the MiniToolbar should be top-level.  This means that it should not be a child of the UltraToolbarsManager's DockWithinContainer.</param>
        internal MiniToolbarWindow CreateMiniToolbarWindow(Point screenLocation, bool offset, bool isTopLevel)
        {
            return this.CreateMiniToolbarWindow(screenLocation, offset, isTopLevel, null, null);
        }

        internal MiniToolbarWindow CreateMiniToolbarWindow(Point screenLocation, bool offset, bool isTopLevel, PopupToolBase popupTool, System.Windows.Forms.Control sourceControl)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null)
            {
                // The event fires before any size is computed. If the handler cancels, no window
                // is created and no work is done.
                BeforeMiniToolbarShownEventArgs e = new BeforeMiniToolbarShownEventArgs(popupTool, sourceControl);

                // Give the user a chance to cancel the display of the MiniToolbar
                manager.FireEvent(ToolbarEventIds.BeforeMiniToolbarShown, e);

                // Exit if the user has cancelled the display of the MiniToolbar window
                if (e.Cancel)
                    return null;
            }

            Size size = this.GetSizeNeededForItemArea();

            // No visible tools means no window. Callers must handle a null window, and
            // ShowMiniToolbarWindow returns early on null.
            if (size == Size.Empty)
				return null;
			
			// Borders only add size when a manager is available. Padding is added after them in
			// every case.
			if ( null != manager )
			{
                UIElementBorderWidths borderWidths = manager.CalculateBorderWidths( this.BorderStyle );
				size.Width += borderWidths.Left + borderWidths.Right;
				size.Height+= borderWidths.Top + borderWidths.Bottom;
			}

            size.Width += this.PaddingLeftResolved + this.PaddingRightResolved;
            size.Height += this.PaddingTopResolved + this.PaddingBottomResolved;

            if (offset)
            {
                // The cursor offset is scaled for DPI. At 192 DPI, (-1, -14) would become about
                // (-2, -28), assuming InterpolateValue scales linearly from 0 to DEFAULT_DPI.
                Point offsetPoint = this.CursorOffset;
                screenLocation.Offset(offsetPoint.X, offsetPoint.Y);
                // Shifts the window up by its own height so its bottom edge sits just above the
                // offset cursor point, not below it.
                screenLocation.Offset(0, -size.Height);
            }

            MiniToolbarWindow window;
            if (isTopLevel)
                window = MiniToolbarWindow.Create(this);
            else
                window = new MiniToolbarWindow(this, false);

            window.Location = screenLocation;
            window.Size = size;

            return window;
        }

        internal Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get
            {
                // When no manager is available, the raised border is used.
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null && manager.StyleResolved == ToolbarStyle.Office2007)
                    return UIElementBorderStyle.Rounded1;

                if (manager != null && manager.IsNonOffice2000Style)
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.Raised;
            }
        }

        internal UltraToolbarsDockArea DockArea
        {
            get
            {
                return this.window != null ? this.window.DockArea : null;
            }
        }

        /// <summary>
        /// Shows the designer.
        /// </summary>
        internal void ShowDesigner()
        {
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (manager != null)
			{
				// The previous notification state is saved so the finally block restores it, even
				// after an error is shown.
				bool designerNotificationsEnabled = ((IUltraComponent)manager).DesignerChangeNotificationsEnabled;

				// Suppress designer change notifications since the underlying
				// designer will notify the components of any changes.
				//
				((IUltraComponent)manager).DesignerChangeNotificationsEnabled = false;

				IUltraToolbarsManagerDesigner dt = null;
                Infragistics.Win.UltraWinToolbars.Design.MiniToolbarCustomizer customizer = null;
                bool wasCustomizing = manager.Customizing;
                try
				{
					dt = manager.DesignerHost.GetDesigner( manager ) as IUltraToolbarsManagerDesigner;

					// Customize mode is entered only if the manager wasn't already customizing,
					// and only that case is exited in finally. This leaves an outer customize
					// session intact.
					if (!wasCustomizing)
                    {
                        customizer = new Infragistics.Win.UltraWinToolbars.Design.MiniToolbarCustomizer(dt);
                        customizer.EnterCustomizeMode();
                    }

                    MiniToolbarDesigner designer = new MiniToolbarDesigner(this);

					manager.MiniToolbarDesigner = designer;

					dt.ShowDialogInternal( designer, null );
				}
				catch ( Exception e )
				{
					UltraMessageBoxManager.Show( null, e.Message, SR.GetString( "ErrorMessageCaption" ) );
					}
				finally
				{
					// Always cleared after the dialog, so the manager doesn't keep a designer that
					// is already closed.
					manager.MiniToolbarDesigner = null;

					((IUltraComponent)manager).DesignerChangeNotificationsEnabled = designerNotificationsEnabled;

					if (!wasCustomizing && customizer != null)
						customizer.ExitCustomizeMode();
				}
			}
		}

        #endregion Methods

        #region Properties

        #region BorderStyle
        #endregion BorderStyle

        #region CursorOffset

        private Point CursorOffset
        {
            get
            {
                int dx = ToolbarsManagerUtilities.InterpolateValue(
                    0, DEFAULT_DPI, SystemDpi, 0, CURSOR_OFFSET_X, false);

                int dy = ToolbarsManagerUtilities.InterpolateValue(
                    0, DEFAULT_DPI, SystemDpi, 0, CURSOR_OFFSET_Y, false);

                return new Point(dx, dy);
            }
        }
        #endregion CursorOffset

        #region DockArea
        #endregion DockArea

        #region OffsetFromContextMenu
        internal int OffsetFromContextMenu
        {
            get
            {
                // The context-menu gap of 15 pixels at 96 DPI is scaled to the system DPI the same
                // way as the cursor offset.
                return ToolbarsManagerUtilities.InterpolateValue(
                    0, DEFAULT_DPI, SystemDpi, 0, CONTEXT_MENU_OFFSET, false);
            }
        }
        #endregion OffsetFromContextMenu

        #region SystemDpi

        internal int SystemDpi
        {
            get
            {
                // cachedDpi is static, so the first toolbar that resolves it sets the value for
                // every mini toolbar in the process. It stays at DEFAULT_DPI if no manager or
                // container was present the first time.
                if (cachedDpi == -1)
                {
                    // initialize it to default value
                    cachedDpi = DEFAULT_DPI;

                    UltraToolbarsManager manager = this.ToolbarsManager;
                    if (manager != null && manager.DockWithinContainer != null)
                    {
                        try
                        {
                            // The assert is needed only to create Graphics from the container when
                            // running with partial trust. Where it can't be asserted, creation may
                            // throw and the default is kept.
                            UIPermission permission = new UIPermission(UIPermissionWindow.SafeSubWindows);
                            if (Win.Utilities.CanAssert)
                                permission.Assert();
                            using (Graphics g = manager.DockWithinContainer.CreateGraphics())
                            {
                                // Vertical DPI rounded to whole dots, for example 96 or 120. It is
                                // used as the scaling input for the cursor and context-menu
                                // offsets.
                                cachedDpi = (int)Math.Round(g.DpiY);
                            }
                        }
                        // Defensive coding - this code can throw an SEH exception 
                        // when called from a background thread.
                        catch
                        {
                        }
                    }
                }

                return cachedDpi;
            }
        }

        #endregion SystemDpi

        #region Window

        internal MiniToolbarWindow Window
        {
            get
            {
                return this.window;
            }
        }

        #endregion Window

        #endregion Properties

        #region Internal Methods

        internal void ShowMiniToolbarWindow(MiniToolbarWindow window, bool setZeroDistanceToBeCurrentDistance)
        {
            // Since MiniToolbar is a singleton, we should close the one that is currently displayed.
            // 
            if (null != this.window && null != this.window)
                this.window.Close();

            if (window == null)
                return;
            
            UltraToolbarsManager manager = this.ToolbarsManager;

            // Make the form the manager is on the owner of the mini toolbar window so it gets
            // z-ordered accordingly.
            // 
			IntPtr ownerHWnd = IntPtr.Zero;

			// If there is no manager (the control is not on a form), the MiniToolbar should still work.
			if (manager != null)
			{
				if ( null != manager.DockWithinContainer )
				{
					// The owning form is preferred. If there is none, the container's own handle
					// is the owner.
					Form form = UltraToolbarsManager.FindFormHelper( manager.DockWithinContainer );
					if ( null != form )
						ownerHWnd = form.Handle;
					else
						ownerHWnd = manager.DockWithinContainer.Handle;
				}
			}

            // The window is stored and hooked before it is shown, so closing it always runs
            // OnWindowClosed, which clears isShowing and disposes it.
            this.window = window;
            this.window.Closed += new EventHandler(OnWindowClosed);

			DropDownRepositionInfo repositionInfo = new DropDownRepositionInfo();

			repositionInfo.LeaveRoomForShadows = true;

			// Moves the bounds onto the screen with room left for shadows, so placing it
			// above-right doesn't push it off-screen.
			this.window.Bounds = DropDownManager.CalculateDropRect(Rectangle.Empty, this.window.Bounds, null, false, DropDownPosition.AboveRight, repositionInfo);

            // The current pointer distance from the window is stored as ZeroDistance. This is only
            // done for explicit-location shows.
            if (setZeroDistanceToBeCurrentDistance)
                this.window.ZeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect(this.window.Bounds, Cursor.Position);

			try
			{
				// Use SetWindowPos with SWP_NOACTIVATE and ShowWindowAPI with SW.SHOWNA to display
				// the window without activating it.
				// 
				NativeWindowMethods.SetWindowPosApi(
					this.window.Handle, 
					ownerHWnd, 
					0, 0, 0, 0, 
					SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_NOOWNERZORDER | SWP_NOSENDCHANGING );
                
				// The first call sets the owner for z-order without moving, sizing or activating.
				// The window is then shown without taking focus away from the active form.
				NativeWindowMethods.ShowWindowApi( this.window.Handle, SW_SHOWNA );

				this.window.Visible = true;
			}
			catch ( System.Security.SecurityException )
			{
				// If the native calls are denied by a security exception, the window is shown the
				// normal Windows Forms way, which may activate it.
				this.window.Show( );
            }

			// Set after the window is visible, and both success paths reach here. This is what
			// blocks re-entry in Show.
			this.isShowing = true;


            if (manager != null)
            {
                AfterMiniToolbarShownEventArgs e = new AfterMiniToolbarShownEventArgs();

                // Notify the user that the MiniToolbar has been displayed
                manager.FireEvent(ToolbarEventIds.AfterMiniToolbarShown, e);
            }
        }

        #endregion Internal Methods

        #region Private Methods

        private class MiniToolbarLayoutItem
        {
            public Size Size;
        }

        private class MiniToolbarSeparatorLayoutItem : MiniToolbarLayoutItem
        { }


        /// <summary>
        /// Measures the tool area before borders and padding are added. It returns Size.Empty when
        /// there is nothing visible to show.
        /// </summary>
        private Size GetSizeNeededForItemArea()
        {
            ToolBase[] tools = this.GetTools();

            // An empty result tells CreateMiniToolbarWindow to return no window, so a toolbar with
            // no tools is never shown.
            if (tools.Length == 0)
                return Size.Empty;

            int spacing = this.ToolSpacingResolved;

            int toolCount = 0;

            List<MiniToolbarLayoutItem> items = new List<MiniToolbarLayoutItem>();

            int totalWidth = 0;
            int maxHeight = 0;
            int maxWidth = 0;

            for (int i = 0; i < tools.Length; i++)
            {

                ToolBase tool = tools[i];

                // If the tool is visible
                if (tool.VisibleResolved)
                {
                    // Width for the single-row case is counted in item order: spacing goes before
                    // every item after the first, and a separator goes before each group start
                    // that isn't first. Invisible tools add nothing.
                    if (items.Count > 0)
                        totalWidth += spacing;

                    if (tool.IsFirstInGroupResolved && items.Count > 0)
                    {
                        MiniToolbarSeparatorLayoutItem separator = new MiniToolbarSeparatorLayoutItem();
                        separator.Size.Width = SEPARATOR_WIDTH;
                        items.Add(separator);
                        totalWidth += separator.Size.Width;
                    }

                    MiniToolbarLayoutItem item = new MiniToolbarLayoutItem();
                    item.Size.Width = tool.WidthResolved;
                    item.Size.Height = tool.Height;

                    items.Add(item);

                    totalWidth += item.Size.Width;

                    maxHeight = Math.Max(maxHeight, item.Size.Height);
                    maxWidth = Math.Max(maxWidth, item.Size.Width);
                    toolCount++;
                }
            }

            // Tools exist but none are visible. The result is empty, and the division by maxRows
            // further down is never reached with zero.
            if (toolCount == 0)
                return Size.Empty;

            // A single row needs no wrapping pass. The width is the running total including
            // spacing and separators, and the height is the tallest tool.
            if (this.ToolRowCount == 1)
                return new Size(totalWidth, maxHeight);

            // Never plan more rows than there are visible tools. Three tools with ToolRowCount 5
            // lay out in at most three rows.
            int maxRows = Math.Min(toolCount, this.ToolRowCount);

            // Target row width starts at the average width per row but never below the widest
            // single tool, so every tool fits on a row by itself. Example: total 300, widest 60, 2
            // rows gives 150.
            int maxRowWidth = Math.Max(maxWidth, totalWidth / maxRows);

            int bestWidth = int.MaxValue;
            int bestHeight = 0;
            int curItemIndex = 0;
            int maxCurRowWidth = 0;
            int curHeight = 0;

            for (int i = 0; i < maxRows; i++)
            {
                int curRowWidth = 0;
                int itemsInCurRow = 0;
                int maxHeightInCurRow = 0;

                // curItemIndex is not reset for each row, so the next row continues from the item
                // where this row stopped. The last permitted row never breaks and takes all
                // remaining items.
                for (; curItemIndex < items.Count; curItemIndex++)
                {
                    MiniToolbarLayoutItem curItem = items[curItemIndex];

                    bool isSeparator = curItem is MiniToolbarSeparatorLayoutItem;

                    // Ignore separators at the beginning of a row
                    if (isSeparator && itemsInCurRow == 0)
                        continue;

                    // If the item doesn't fit on this row and it is not the last permitted row,
                    // add this item to the next row.
                    if (itemsInCurRow > 0 && i != maxRows - 1 && (curRowWidth + curItem.Size.Width > maxRowWidth))
                        break;

                    if (!isSeparator)
					{
						itemsInCurRow++;
						maxHeightInCurRow = Math.Max(maxHeightInCurRow, curItem.Size.Height);

						// Only add the spacing if the item will actually take space (not a separator)
						curRowWidth += spacing;
					}

					// Add the width of the item to the actual width of the row
					curRowWidth += curItem.Size.Width;
                }

                // Remove the last piece of spacing added since it's not really there
                if ( itemsInCurRow > 0 )
                    curRowWidth -= spacing;

                // A separator at the end of a row takes no space
                MiniToolbarLayoutItem lastItem = items[curItemIndex - 1];
                if (lastItem is MiniToolbarSeparatorLayoutItem)
                    curRowWidth -= lastItem.Size.Width;

                // If our row width is too wide, we need to start over using a larger max width for the row.
                if (curRowWidth > maxRowWidth)
                {
                    // Rows grow one pixel at a time, so the first width that fits is the narrowest
                    // possible. The accumulated width and height are cleared because the layout is
                    // recomputed from scratch.
                    maxRowWidth++;

                    maxCurRowWidth = 0;
                    curHeight = 0;

                    curItemIndex = 0;

                    // Setting i to -1 makes the loop increment bring it back to 0, so the whole
                    // layout restarts from the first item with the wider target. Each restart
                    // widens the target by one pixel until the row fits.
                    i = -1;
                }
                else
                {
                    maxCurRowWidth = Math.Max(maxCurRowWidth, curRowWidth);
                    curHeight += maxHeightInCurRow;
                }
            }

            // The loop only ends after a pass where every row fit, so this comparison against
            // int.MaxValue always takes the final layout.
            if (maxCurRowWidth < bestWidth || (maxCurRowWidth == bestWidth && curHeight < bestHeight))
            {
                bestWidth = maxCurRowWidth;
                bestHeight = curHeight;
            }

            return new Size(bestWidth, bestHeight);
        }

        #region GetTools

        /// <summary>
        /// Combines the regular tools with ExtraTools, which may hold the new-tool placeholder,
        /// into one array with the regular tools first.
        /// </summary>
        private ToolBase[] GetTools()
        {
            int num = this.Tools.Count;

            num += this.ExtraTools.Length;

            ToolBase[] tools = new ToolBase[num];

            this.Tools.CopyTo(tools, 0);

            System.Array.Copy(this.ExtraTools, 0, tools, this.Tools.Count, this.ExtraTools.Length);

            return tools;
        }
        #endregion GetTools

        #region OnWindowClosed
        private void OnWindowClosed(object sender, EventArgs e)
		{
            // Close all the ToolbarWindow of attached toolbars.
            this.CloseOpenSubmenuTools(null);

            // Unhooked before dispose so a disposed window doesn't keep a reference back to this
            // toolbar. After this the field is cleared and the toolbar can be shown again.
            this.window.Closed -= new EventHandler(OnWindowClosed);
			this.window.Dispose();
			this.window = null;

			this.isShowing = false;
		}
		#endregion OnWindowClosed

        #endregion Private Methods

        #region MiniToolbarToolsUITypeEditor
        private class MiniToolbarToolsUITypeEditor : UITypeEditor
        {
            /// <summary>
            /// Launches the designer for the specified MiniToolbar.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="provider"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Any context instance other than a MiniToolbar goes to the base editor. For a
                // MiniToolbar, the designer dialog edits the tools and the same collection is
                // returned.
                MiniToolbar miniToolbar = context.Instance as MiniToolbar;

                if (miniToolbar == null)
                    return base.EditValue(context, provider, value);

                miniToolbar.ShowDesigner();

                return value;
            }

            /// <summary>
            /// Returns what style editor this instance is going to use.
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                MiniToolbar miniToolbar = context.Instance as MiniToolbar;

                if (miniToolbar == null)
                    return base.GetEditStyle(context);

                return UITypeEditorEditStyle.Modal;
            }
        }
        #endregion MiniToolbarToolsUITypeEditor

        #region Constants

        internal const int DEFAULT_DPI = 96;

        // Default padding for mini toolbar is 0 so as to have the visual look identical
        // to what mini toolbar looked like in previous versions (before padding was intro-
        // duced). MS mini toolbar doesn't have any padding either.
        //
        internal const int DEFAULT_PADDING_LEFT = 0;
        internal const int DEFAULT_PADDING_TOP = 0;
        internal const int DEFAULT_PADDING_RIGHT = 0;
        internal const int DEFAULT_PADDING_BOTTOM = 0;

        internal const int DEFAULT_TOOL_SPACING = 0;

        #endregion Constants

        #region Windows DPI Specific

        private static int cachedDpi = -1;

        #endregion // Windows DPI Specific
    }
	#region MiniToolbarControlElement

	/// <summary>
	/// UI Element for the MiniToolbar Popup window.
	/// </summary>
	public class MiniToolbarControlElement : ControlUIElementBase
	{
		#region Member Vars

		private MiniToolbar miniToolbar;

		#endregion Member Vars

		#region Constructor

		/// <summary>
		/// UI Element for the MiniToolbar popup window.
		/// </summary>
        public MiniToolbarControlElement(MiniToolbarWindow control)
            : base(control, control.MiniToolbar.ToolbarsManager)
		{
			this.miniToolbar = control.MiniToolbar;

			this.PrimaryContext = this.miniToolbar;
		}

		#endregion Constructor

		#region Base Overrides

        #region AreTouchMetricsEnabled

        /// <summary>
        /// Specifies whether touch metrics should be applied by any child element
        /// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get
            {
                if (this.miniToolbar.ToolbarsManager != null)
                    return this.miniToolbar.ToolbarsManager.TouchMetricsEnabledResolved;

                return base.AreTouchMetricsEnabled;
            }
        }
        #endregion //AreTouchMetricsEnabled

        #region BorderStyle

        /// <summary>
		/// Gets or sets how the boder will be drawn for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return this.miniToolbar.BorderStyle;
			}
		}
		#endregion //BorderStyle

		#region InitAppearance

		/// <summary>
		/// Called to initialize the appearance for this object.
		/// </summary>
		/// <param name="appearance">AppearanceData struct that should be filled in with the attributes of this object.</param>
		/// <param name="requestedProps">Flags that indicate which properties of the appearance are being requested. Avoids having to resolve entire appearance.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

			if ( manager != null )
				manager.ResolveToolbarAppearance( this.miniToolbar, ref appearance, ref requestedProps );

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#endregion Base Overrides
	}

	#endregion MiniToolbarControlElement
}
