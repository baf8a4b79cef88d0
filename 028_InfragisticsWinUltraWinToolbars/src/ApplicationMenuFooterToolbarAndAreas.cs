using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ApplicationMenuFooterToolbar Class

	/// <summary>
	/// A UI element that is part of the <c>UltraToolbarsManager</c>'s UI element heirarchy that represents the Application Menu Footer Toolbar.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <c>UltraToolbarsManager</c>'s UI element heirarchy looks like the following:</p>
	/// <p></p>
	/// </remarks>
	/// <seealso cref="ApplicationMenuFooterToolbar"/>
	[Serializable()]
	[System.ComponentModel.TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public class ApplicationMenuFooterToolbar : UltraToolbarBase, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private Members

		private ApplicationMenu fileMenu;

		private ApplicationMenuFooterToolbarSettings settings = null;
		private Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbarSettingsResolved settingsResolved = null;

		#endregion // Private Members

		private UltraToolbarsManager manager;

		#region Constants

		internal const int DEFAULT_TOOL_SPACING = 6;
		internal const int DEFAULT_PADDING_LEFT = 3;
		internal const int DEFAULT_PADDING_TOP = 2;
		internal const int DEFAULT_PADDING_RIGHT = 3;
		internal const int DEFAULT_PADDING_BOTTOM = 1;

		#endregion // Constants

		#region Constructor
		internal ApplicationMenuFooterToolbar(ApplicationMenu fileMenu)
		{
			this.fileMenu = fileMenu;

			// The manager is cached at construction so ToolbarsManager never has to go through the
			// Ribbon later.
			this.manager = fileMenu.Ribbon.ToolbarsManager;
		}

		#endregion // Constructor

		#region Constructor - (Serialization)

		/// <summary>
		/// Constructor used during deserialization
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context information</param>
		protected ApplicationMenuFooterToolbar(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Iterate all the items in the set serialization information and deserialize into
			// the member variables
			//
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					// Only the "Settings" entry is read. Unknown entries are ignored, and when the
					// entry is absent, settings stays null and is created lazily later.
					case "Settings":
						this.settings = (ApplicationMenuFooterToolbarSettings)
							Utils.DeserializeProperty(entry, typeof(ApplicationMenuFooterToolbarSettings), this.settings);
						break;
				}
			}
		}

		#endregion // Constructor - (Serialization)

		#region Base Overrides

		#region AccessibilityNotifyClientsInternal
		internal override void AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents accEvent, int childID)
		{
			UltraToolbarsDockArea da = this.ApplicationMenu.FooterDockArea;
			// Notifications are dropped when the footer dock area is missing or being torn down,
			// rather than being sent to a dead control.
			if (da == null || da.IsDisposed || da.Disposing)
				return;

			da.AccessibilityNotifyClientsInternal(accEvent, childID);
		}
		#endregion //AccessibilityNotifyClientsInternal

		#region AccessibleParent

		internal override System.Windows.Forms.AccessibleObject AccessibleParent
		{
			get
			{
				// Return the parent control's accessibility object.
				if ( null != this.ApplicationMenu && null != this.ApplicationMenu.MenuAgent )
				{
					ApplicationMenuControl menuControl = this.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;
					if ( null != menuControl )
						return menuControl.AccessibilityObject;
				}

				return null;
			}
		}

		#endregion // AccessibleParent

		#region AreTransitionsEnabled

		internal override bool AreTransitionsEnabled
		{
			get
			{
				// Enable transitions for menu items on File Menu Footer Toolbar which we do only
				// if MenuItems is set in transition areas.
				//
				return null != this.ToolbarsManager && 0 != ( ToolbarTransitionAreas.MenuItems & this.ToolbarsManager.TransitionAreasResolved );
			}
		}

		#endregion // AreTransitionsEnabled

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get
			{
				// File Menu Footer Toolbar can't be dragged.
				//
				return false;
			}
		}

		#endregion // CanBeDragged

		#region Clone

		internal override UltraToolbarBase Clone()
		{
			// Cloning is always refused. Callers that clone toolbars have to exclude this type.
			throw new NotSupportedException( "The File Menu Footer Toolbar can not be cloned." );
		}

		#endregion // Clone

		#region ExtraTools

		internal override ToolBase[] ExtraTools
		{
			get
			{
				// If there are place holder tools, add it to the array.
				int numPlaceHolderTools = 0;
				// The array holds at most one entry, the new-tool placeholder. It is empty when
				// there is none.
				if ( null != this.Tools.NewToolPlaceHolder )
					numPlaceHolderTools++;

				ToolBase[] extraTools = new ToolBase[ numPlaceHolderTools ];

				int i = 0;
				if ( null != this.Tools.NewToolPlaceHolder )
					extraTools[ i++ ] = this.Tools.NewToolPlaceHolder;

				return extraTools;
			}
		}

		#endregion // ExtraTools

		#region GetAutomationProvider

		/// <summary>
		/// Returns the UI automation provider stub for the application menu footer toolbar.
		/// </summary>
		protected override FragmentUIAProviderStub GetAutomationProvider()
		{
			return new ApplicationMenuFooterToolbarUiaProviderStub( this );
		}

		#endregion // GetAutomationProvider

		#region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Serialize the members to the serialization info
			//
			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.settings);

			// Call the base to have it serialize its members
			//
			base.GetObjectData(info, context);
		}

		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes all base properties of the toolbar.
		/// </summary>
		/// <param name="owner"></param>		
		internal override void Initialize(object owner)
		{
			// Called after deserialization or reparenting. If owner is not an ApplicationMenu,
			// fileMenu becomes null while the manager keeps its previous value.
			this.fileMenu = owner as ApplicationMenu;

			// The manager must be captured before base.Initialize runs, in case the base reads
			// ToolbarsManager.
			if ( null != this.fileMenu )
				this.manager = this.fileMenu.Ribbon.ToolbarsManager;

			base.Initialize(owner);

			// Settings restored by the serialization constructor do not know their owner until
			// this call.
			if ( null != this.settings )
				this.settings.Initialize( this );
		}

		#endregion // Initialize

		#region Key

		/// <summary>
		/// Key.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new string Key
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

		#endregion // Key

		#region Navigate

		internal override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
		{
			switch (navdir)
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Previous:
					// Moving up or back from the footer goes to the right tool area of the menu.
					return this.ApplicationMenu.ToolAreaRight.AccessibilityObject;
					
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					UltraToolbarsDockArea footerArea = this.ApplicationMenu.FooterDockArea;
					if (footerArea != null)
						return footerArea.NavigateToolbar(this, navdir);

					break;
			}

			return null;
		}

		#endregion //Navigate

		#region OnDispose

		/// <summary>
		/// Called when the toolbar is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.settings )
			{
				// Unhook before disposing the settings, so that disposal-time notifications do not
				// come back into a toolbar that is being torn down.
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			this.fileMenu = null;
			this.manager = null;
			this.settingsResolved = null;

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change in the tool collection forces the child elements to be rebuilt so that the
			// layout picks up added or removed tools. This is skipped while there is no manager,
			// including during initialization.
			if ( propChange.Source == this.Tools && null != this.ToolbarsManager )
			{
				UIElement uie = this.UIElement;
				if ( null != uie )
					uie.DirtyChildElements( );
			}
			
			// Settings changes are re-raised as a Settings property change and returned early, so
			// the base handler never also processes them.
			if ( propChange.Source == this.settings )
			{
				this.NotifyPropChange( PropertyIds.Settings, propChange );
				return;
			}
			
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnToolActivated

		internal override void OnToolActivated(ToolBase tool)
		{
			base.OnToolActivated (tool);

			// When the menu is closed, nothing is deactivated. When it is open, activating a
			// footer tool clears the highlighted menu item so that only one item looks active.
			if (!this.ApplicationMenu.IsOpen)
				return;

			ApplicationMenuAgentBase agent = this.ApplicationMenu.MenuAgent;

			// ActiveMenuItem may be null when no item has been activated yet.
			if (agent.ActiveMenuItem != null)
				agent.ActiveMenuItem.Deactivate();
		}

		#endregion //OnToolActivated

		#region PaddingTopResolved

		internal override int PaddingTopResolved
		{
			get 
			{ 
				return this.SettingsResolved.PaddingTopResolved;
			}
		}

		#endregion // PaddingTopResolved

		#region PaddingBottomResolved

		internal override int PaddingBottomResolved
		{
			get 
			{
				return this.SettingsResolved.PaddingBottomResolved;
			}
		}

		#endregion // PaddingBottomResolved

		#region PaddingLeftResolved

		internal override int PaddingLeftResolved
		{
			get 
			{ 
				return this.SettingsResolved.PaddingLeftResolved;
			}
		}

		#endregion // PaddingLeftResolved

		#region PaddingRightResolved

		internal override int PaddingRightResolved
		{
			get 
			{ 
				return this.SettingsResolved.PaddingRightResolved;
			}
		}

		#endregion // PaddingRightResolved

		#region Reset

		/// <summary>
		/// Resets all the properties to their default value.
		/// </summary>
		public override void Reset()
		{
			this.ResetSettings( );

			base.Reset();
		}

		#endregion //Reset

		#region ResolveDefaultAppearance

		internal override void ResolveDefaultAppearance(
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// For each style, a property is filled only when it was requested, and its flag is
			// cleared so the base does not override the colour. Styles with no case fall through
			// to the base unchanged.
			switch ( this.RibbonStyle )
			{
				case Infragistics.Win.UltraWinForm.RibbonStyle.Fluent:
				{
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						// For Fluent, the dark colour is the first back colour and the light
						// colour is the second, the reverse of the other styles, with a GlassTop20
						// gradient and no border colour.
						appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuFooterGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuFooterGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop20;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					break;
				}

				case Infragistics.Win.UltraWinForm.RibbonStyle.Office2010:
				{
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
					{
						appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010BorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}

				case Infragistics.Win.UltraWinForm.RibbonStyle.Office2013:
				{
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						// Office2013 reuses the Office2010-named colour entries from its own
						// colour table.
						appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010FooterGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.ApplicationMenu2010FooterGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
					{
						appearance.BorderColor = Office2013ColorTable.Colors.ApplicationMenu2010BorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}
				case Infragistics.Win.UltraWinForm.RibbonStyle.Scenic:
				{
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuFooterGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuFooterGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuFooterBorderTop;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}
			}

			base.ResolveDefaultAppearance( ref appearance, ref requestedProps );
		}

		#endregion // ResolveDefaultAppearance

		#region SettingsInternal

		internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{
				return this.Settings;
			}
		}

		#endregion // SettingsInternal

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any properties of the toolbar need to be persisted.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize( ) || this.ShouldSerializeSettings( );
		}

		#endregion // ShouldSerialize

		#region ShowToolTipsResolved

		/// <summary>
		/// Returns the resolved value of the show tool tips setting.
		/// </summary>
		internal override bool ShowToolTipsResolved
		{
			get
			{
				return this.SettingsResolved.ShowToolTipsResolved;
			}
		}

		#endregion // ShowToolTipsResolved

		#region ToolbarsManager

		/// <summary>
		/// Specifies the ultra toolbar manager that this Toolbar instance is associated with.
		/// </summary>
		public override UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				// Don't use the ApplicationMenu.Ribbon property as that constructs a whole bunch
				// of objects. Also verify the Initializing property of the tbar manager. Return
				// the tbar manager only if it's not initializing.
				// 
				return null != this.manager && !this.manager.Initializing ? this.manager : null;
			}
		}

		#endregion // ToolbarsManager

		#region ToolbarType

		internal override ToolbarType ToolbarType
		{
			get
			{
				return ToolbarType.ApplicationMenuFooterToolbar;
			}
		}

		#endregion // ToolbarType

		#region ToolDisplayStyleResolved

		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get 
			{ 
				return this.SettingsResolved.ToolDisplayStyleResolved;
			}
		}

		#endregion // ToolDisplayStyleResolved

		#region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get 
			{ 
				return this.SettingsResolved.ToolSpacingResolved;
			}
		}

		#endregion // ToolSpacingResolved

		#region UIElementType

		internal override System.Type UIElementType
		{
			get
			{
				return typeof(ToolbarUIElement);
			}
		}

		#endregion // UIElementType

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> of the application menu footer toolbar.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( mgr == null )
					return null;

				return StyleUtils.GetRole( mgr, StyleUtils.Role.ApplicationMenuFooterToolbar );					
			}
		}

		#endregion // UIRole

		#region UseLargeImagesResolved

		internal override bool UseLargeImagesResolved
		{
			get 
			{ 
				return this.SettingsResolved.UseLargeImagesResolved;
			}
		}

		#endregion // UseLargeImagesResolved

		#region WrapTools

		/// <summary>
		/// Returns a boolean indicating whehter the tools in the toolbar can wrap or not.
		/// </summary>
		internal override bool WrapTools
		{
			get {

				
				// Tools always wrap, so there is no setting that controls wrapping.
				return true;

			}
		}

		#endregion // WrapTools

		#endregion // Base Overrides

		#region Notification Settings Owner				

		/// <summary>
		/// Overridden. Returns the application menu as the parent notification settings owner.
		/// </summary>
		/// <returns>The owning application menu.</returns>
		protected override Infragistics.Win.Notifications.INotificationBadgeSettingsOwner GetNotificationSettingsOwnerParent( )
		{
			return this.ApplicationMenu;
		}

		#endregion // Notification Settings Owner

		#region IDeserializationCallback.OnDeserialization
		/// <summary>
		/// Deserialized settings are not built through the Settings getter, so the change handler
		/// has to be attached here. Without it, edits to the settings would never reach
		/// OnSubObjectPropChanged.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.settings )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		#endregion // IDeserializationCallback.OnDeserialization

		#region Public Instance Properties

		#region ApplicationMenu

		/// <summary>
		/// Returns the <see cref="ApplicationMenu"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ApplicationMenu ApplicationMenu
		{
			get { return this.fileMenu; }
		}

		#endregion // ApplicationMenu

		#region Settings

		/// <summary>
		/// Specifies application menu footer toolbar related settings.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <see cref="ToolbarSettingsBase.Appearance"/> settings of <b>ApplicationMenuFooterToolbarSettings</b>
		/// object are used for all the tools inside the application menu footer toolbar.
		/// </p>
		/// </remarks>
		[LocalizedDescription( "LD_ApplicationMenuFooterToolbar_P_Settings" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ApplicationMenuFooterToolbarSettings Settings
		{
			get
			{
				// The settings object is created lazily and the change handler is hooked exactly
				// once, at creation. Settings from deserialization are hooked in OnDeserialization
				// instead.
				if ( null == this.settings )
				{
					this.settings = new ApplicationMenuFooterToolbarSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		#endregion // Settings

		#region ShouldSerializeSettings

		/// <summary>
		/// Returns true if one or more application menu footer toolbar related settings 
		/// are to be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		#endregion // ShouldSerializeSettings

		#region ResetSettings

		/// <summary>
		/// Resets application footer menu settings to their default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSettings()
		{
			if ( null != this.settings )
				this.settings.Reset();
		}

		#endregion // ResetSettings

		#region SettingsResolved

		/// <summary>
		/// Returns object that contains resolved (calculated based on the setting object of this and parent 
		/// objects) settings for settings on application menu footer toolbar.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ApplicationMenuFooterToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ApplicationMenuFooterToolbarSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		#endregion // SettingsResolved

		#endregion // Public Instance Properties

		#region Private Instance Properties

		
		#region RibbonStyle

		internal Infragistics.Win.UltraWinForm.RibbonStyle RibbonStyle
		{
			get
			{
				ApplicationMenu fileMenu = this.ApplicationMenu;
				// Without an owning menu, the style defaults to Fluent, so appearance still
				// resolves during setup or after disposal.
				return null == fileMenu ? Infragistics.Win.UltraWinForm.RibbonStyle.Fluent : fileMenu.Ribbon.Style;
			}
		}

		#endregion // RibbonStyle

		#endregion // Private Instance Properties

		#region ApplicationMenuFooterToolbarAccessibleObject

		#region Class ApplicationMenuFooterToolbarAccessibleObject

		/// <summary>
		/// An AccessibleObject representation of the application menu footer toolbar.
		/// </summary>
		/// <seealso cref="ApplicationMenuFooterToolbar"/>
		public class ApplicationMenuFooterToolbarAccessibleObject : ToolbarAccessibleObject
		{
			private ApplicationMenuFooterToolbar applicationMenuFooterToolbar;

			/// <summary>
			/// Initializes a new <see cref="AccessibleObject"/> for the given <see cref="ApplicationMenuFooterToolbar"/> control.
			/// </summary>
			public ApplicationMenuFooterToolbarAccessibleObject(ApplicationMenuFooterToolbar applicationMenuFooterToolbar )
				: base( applicationMenuFooterToolbar )
			{
				this.applicationMenuFooterToolbar = applicationMenuFooterToolbar;
			}

			#region Name
			/// <summary>
			/// Gets or sets the accessible name.
			/// </summary>
			public override string Name
			{
				get
				{
					string accessibleName = applicationMenuFooterToolbar.AccessibleName;

					if (accessibleName != null && accessibleName.Length > 0)
						return accessibleName;

					// Falls back to a localized default name when no AccessibleName is set or it
					// is empty.
					return Shared.SR.GetString("AccessibleName_ApplicationMenuFooterToolbar");
				}
				set
				{
					applicationMenuFooterToolbar.AccessibleName = value;
				}
			}
			#endregion //Name

			#region Parent

			/// <summary>
			/// Returns the accessible parent of the application menu footer toolbar.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					// The footer menu Parent should be the popup control that the application menu is
					// on, not the control containing the footer menu's toolbar ui element.
					// 
					return this.applicationMenuFooterToolbar.AccessibleParent;
				}
			}

			#endregion //Parent

			#region ApplicationMenuFooterToolbar

			/// <summary>
			/// Returns the associated application menu footer toolbar.
			/// </summary>
			public ApplicationMenuFooterToolbar ApplicationMenuFooterToolbar
			{
				get { return this.applicationMenuFooterToolbar; }
			}

			#endregion //ApplicationMenuFooterToolbar
		}

		#endregion //Class ApplicationMenuFooterToolbarAccessibleObject

		#endregion //ApplicationMenuFooterToolbarAccessibleObject

		#region ApplicationMenuFooterToolbarUiaProviderStub
		/// <summary>
		/// Provides UI automation for an <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar" /> element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The element has the automation id "ApplicationMenuFooterToolbar" and the ToolBar control type. It is not
		/// keyboard focusable; its child tools get focus individually.
		/// </para>
		/// </remarks>
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ApplicationMenuFooterToolbarUiaProviderStub : FragmentUIAProviderStub, IAutomationProviderFromPoint
		{
			#region Constructor

			internal ApplicationMenuFooterToolbarUiaProviderStub(ApplicationMenuFooterToolbar toolbar)
				: base(toolbar)
			{
			}
			#endregion //Constructor

			#region Base class overrides

			protected override string CreateAutomationId()
			{
				return "ApplicationMenuFooterToolbar";
			}

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UIElement uiElement = this.UIElement; 
				// Returns an empty rectangle while no UI element exists. Otherwise the element
				// rectangle is converted to screen coordinates through its hosting control.
				return uiElement != null 
					? uiElement.Control.RectangleToScreen(uiElement.Rect)
					: Rectangle.Empty;
			}

			public override ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.ToolBar;
			}

			protected internal override string GetDefaultName()
			{
				return "Application Menu Footer Toolbar";
			}

			public override IRawElementProviderFragment GetFirstChild()
			{
				// The first and last child are the same node. All tools are exposed through the
				// single tools-collection provider.
				return this.ToolsStub.Provider;
			}

			protected override bool GetIsEnabled()
			{
				// Just return true for this element, since unlike other elements, the child tools handle their own 
				// enabled-ness. For other UI Elements, this element handles the enabled-ness, affecting the IsEnabled 
				// property and the ShowAsEnabled appearance property of the Windows UI Elements.
				return true;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				// We don't want this element to have keyboard focus. Instead, we want the child menu items to have 
				// keyboard focus.
				return false;
			}

			public override IRawElementProviderFragment GetLastChild()
			{
				return this.ToolsStub.Provider;

			}

			protected override Control GetMarshallingControl()
			{
				return this.DockArea;
			}

			protected internal override OrientationType GetOrientation()
			{
				return OrientationType.Horizontal;
			}

			public override IRawElementProviderFragment GetParent()
			{
				IProvideUIAutomation dockArea = this.DockArea;
				return dockArea != null
					? dockArea.UIAutomationProvider
					: null;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				IProvideUIAutomation dockArea = this.DockArea;
				return dockArea != null
					? dockArea.UIAutomationProvider as IRawElementProviderFragmentRoot
					: null;
			}
			#endregion //Base class overrides

			#region Methods

			internal IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
			{
				UIElement uiElement = this.UIElement;
				if (null == uiElement)
					return null;

				UIElement elementUnderPoint = uiElement.ElementFromPoint(clientPoint);

				return null != elementUnderPoint
					? this.GetProviderFromUIElement(elementUnderPoint)
					: null;
			}

			internal IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
			{
				// Any element inside a tool maps to that tool's provider. Points over padding or
				// spacing yield null.
				ToolBase tool = elementUnderPoint.GetContext(typeof(ToolBase)) as ToolBase;
				return null != tool
					? tool.AutomationProviderStub.Provider
					: null;
			}
			#endregion //Methods

			#region Properties

			internal UltraToolbarsDockArea DockArea
			{
				get
				{
					UltraToolbarBase tb = this.Toolbar;
					// ToolsStub and DockArea return null when the context is not a toolbar.
					// UIElement assumes that it is.
					UltraToolbarsManager mgr = null != tb ? tb.ToolbarsManager : null;
					return null != mgr
						? mgr.GetToolbarDockArea(tb)
						: null;
				}
			}

			internal UltraToolbarBase Toolbar
			{
				get { return this.Context as UltraToolbarBase; }
			}

			internal ToolsCollectionBase.ToolsCollectionBaseUiaProviderStub ToolsStub
			{
				get
				{
					UltraToolbarBase tb = this.Toolbar;
					return null != tb
						? tb.Tools.AutomationProviderStub
						: null;
				}
			}

			internal UIElement UIElement
			{
				get { return this.Toolbar.UIElement; }
			}
			#endregion //Properties

			#region IAutomationProviderFromPoint Members

			IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(System.Drawing.Point clientPoint)
			{
				return this.GetProviderFromPoint(clientPoint);
			}
			#endregion //IAutomationProviderFromPoint Members
		}
		#endregion //ApplicationMenuFooterToolbarUiaProviderStub
	}

	#endregion // ApplicationMenuFooterToolbar Class

	#region ApplicationMenuFooterToolbarSettings

	/// <summary>
	/// Represents an object that stores application menu footer toolbar related settings.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This object is exposed by the <see cref="ApplicationMenuFooterToolbar.Settings"/> property.
	/// </para>
	/// <para class="body">
	/// <see cref="ToolbarSettingsBase.Appearance"/> settings of <b>ApplicationMenuFooterToolbarSettings</b> object 
	/// are used for all the tools inside the application menu footer toolbar.
	/// </para>
	/// </remarks>
	[ Serializable( ), TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class ApplicationMenuFooterToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Constructor

		internal ApplicationMenuFooterToolbarSettings( object owner )
			: base( owner )
		{

		}
		#endregion // Constructor

		#region Constructor - (Serialization)

		/// <summary>
		/// Constructor used during serialization and deserialization
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context information</param>
		
		protected ApplicationMenuFooterToolbarSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		#endregion // Constructor - (Serialization)

		#region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData
	}

	#endregion // ApplicationMenuFooterToolbarSettings

	#region ApplicationMenuFooterToolbarSettingsResolved
	
	/// <summary>
	/// Class that contains resolved (calculated based on the settings objects of this object and parent 
	/// objects) properties of the application menu footer toolbar settings
	/// </summary>
	public class ApplicationMenuFooterToolbarSettingsResolved
	{
		#region Private Vars

		private ApplicationMenuFooterToolbar toolbar;

		#endregion // Private Vars

		#region Constructor

		internal ApplicationMenuFooterToolbarSettingsResolved( ApplicationMenuFooterToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		#endregion // Constructor

		#region PaddingBottomResolved
		
		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.PaddingBottom"/> value.
		/// </summary>
		public int PaddingBottomResolved
		{
			get
			{
				// A PaddingBottom of -1 means "not set" and falls back to DEFAULT_PADDING_BOTTOM
				// (1). Any other value is returned as is, including 0 and other negatives.
				if ( -1 != this.toolbar.Settings.PaddingBottom )
					return this.toolbar.Settings.PaddingBottom;

				return Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar.DEFAULT_PADDING_BOTTOM;
			}
		}

		#endregion // PaddingBottomResolved

		#region PaddingTopResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.PaddingTop"/> value.
		/// </summary>
		public int PaddingTopResolved
		{
			get
			{
				// A PaddingTop of -1 means "not set" and falls back to DEFAULT_PADDING_TOP (2).
				// Zero is a real value and is kept.
				if ( -1 != this.toolbar.Settings.PaddingTop )
					return this.toolbar.Settings.PaddingTop;

				return Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar.DEFAULT_PADDING_TOP;
			}
		}

		#endregion // PaddingTopResolved

		#region PaddingLeftResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.PaddingLeft"/> value.
		/// </summary>
		public int PaddingLeftResolved
		{
			get
			{
				// A PaddingLeft of -1 means "not set" and falls back to DEFAULT_PADDING_LEFT (3).
				if ( -1 != this.toolbar.Settings.PaddingLeft )
					return this.toolbar.Settings.PaddingLeft;

				return Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar.DEFAULT_PADDING_LEFT;
			}
		}

		#endregion // PaddingLeftResolved

		#region PaddingRightResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.PaddingRight"/> value.
		/// </summary>
		public int PaddingRightResolved
		{
			get
			{
				// A PaddingRight of -1 means "not set" and falls back to DEFAULT_PADDING_RIGHT
				// (3).
				if ( -1 != this.toolbar.Settings.PaddingRight )
					return this.toolbar.Settings.PaddingRight;

				return Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar.DEFAULT_PADDING_RIGHT;
			}
		}

		#endregion // PaddingRightResolved

		#region ShowToolTipsResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.ShowToolTips"/> value.
		/// </summary>
		public bool ShowToolTipsResolved
		{
			get
			{
				// An explicit True or False on the footer settings wins. Default defers to the
				// manager: it resolves to false only when a manager exists and has ShowToolTips
				// off, and otherwise to true, so there is no manager yet.
				if ( DefaultableBoolean.Default != this.toolbar.Settings.ShowToolTips )
					return DefaultableBoolean.True == this.toolbar.Settings.ShowToolTips;

				if ( null != this.toolbar.ToolbarsManager && ! this.toolbar.ToolbarsManager.ShowToolTips )
					return false;

				return true;
			}
		}

		#endregion // ShowToolTipsResolved

		#region ToolDisplayStyleResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.ToolDisplayStyle"/> value.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				// Default maps to DefaultForToolType rather than to the manager-level setting, so
				// the footer's display style is independent of the manager.
				if ( ToolDisplayStyle.Default != this.toolbar.Settings.ToolDisplayStyle )
					return this.toolbar.Settings.ToolDisplayStyle;

				// We shouldn't be falling back on the ultra tbars mgr's ToolDisplayStyle property.
				// 
				return ToolDisplayStyle.DefaultForToolType;
			}
		}

		#endregion // ToolDisplayStyleResolved

		#region ToolSpacingResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.ToolSpacing"/> value.
		/// </summary>
		public int ToolSpacingResolved
		{
			get
			{
				// A ToolSpacing of -1 means "not set" and falls back to DEFAULT_TOOL_SPACING (6).
				// A spacing of 0 is honoured.
				if ( -1 != this.toolbar.Settings.ToolSpacing )
					return this.toolbar.Settings.ToolSpacing;

				return Infragistics.Win.UltraWinToolbars.ApplicationMenuFooterToolbar.DEFAULT_TOOL_SPACING;
			}
		}

		#endregion // ToolSpacingResolved
		
		#region UseLargeImagesResolved

		/// <summary>
		/// Resolved <see cref="ApplicationMenuFooterToolbarSettings.UseLargeImages"/> value.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				// An explicit True or False on the footer settings wins. Default defers to the
				// manager's resolved toolbar image size, and resolves to false while there is no
				// manager, including while the manager is initializing.
				if ( DefaultableBoolean.Default != this.toolbar.Settings.UseLargeImages )
					return DefaultableBoolean.True == this.toolbar.Settings.UseLargeImages;

				return null != this.toolbar.ToolbarsManager
					&& this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
			}
		}

		#endregion // UseLargeImagesResolved
	}

	#endregion // ApplicationMenuFooterToolbarSettingsResolved

	#region ApplicationMenuLeftAreaUIElement Class

	/// <summary>
	/// A UI element that is part of the <c>UltraToolbarsManager</c>'s UI element heirarchy that represents the left area of an Application Menu.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <c>UltraToolbarsManager</c>'s UI element heirarchy looks like the following:</p>
	/// <p></p>
	/// </remarks>
	/// <seealso cref="ApplicationMenuLeftArea"/>
	public class ApplicationMenuLeftAreaUIElement : MenuItemAreaUIElement
	{
		private ApplicationMenuLeftArea toolArea;

		internal ApplicationMenuLeftAreaUIElement(UIElement parent, ApplicationMenuLeftArea toolArea)
			: base(parent, toolArea.ApplicationMenu.MenuAgent)
		{
			this.toolArea = toolArea;
			this.PrimaryContext = toolArea;
		}

		#region BorderSides

		/// <summary>
		/// Overridden. Returns the sides on which a border should be drawn.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return toolArea.BorderSides; }
		}

		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return toolArea.BorderStyle; }
		}
		#endregion //BorderStyle

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			toolArea.ResolveAppearance(toolArea.UIRole, ref appearance, ref requestedProps);
        }

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return toolArea.UIRole;
			}
		}

		#endregion // UIRole

		#endregion //InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// Only the left-side items are positioned, starting at the agent's first index, which
			// supports scrolling through the left list.
			ApplicationMenuAgent agent = this.toolArea.ApplicationMenu.ApplicationMenuAgent;

			this.PositionMenuItems(agent.MenuItemsLeft, agent.FirstItemIndexLeft);
		}

		#endregion //PositionChildElements

		#region SetParentInternal

		internal void SetParentInternal(UIElement parent)
		{
			this.SetParent(parent);
		}

		#endregion // SetParentInternal

		#region IsUiaElement

		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}

		#endregion // IsUiaElement

		#region UIAutomationProvider

		public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				ApplicationMenuAgent appMenuAgent = this.MenuAgent as ApplicationMenuAgent;
				// The provider comes from the menu agent, so the left area keeps one provider
				// across rebuilds of this element. It is null when the agent is not an
				// ApplicationMenuAgent.
				return null == appMenuAgent ? null : appMenuAgent.LeftUIAutomationProvider;
			}
		}

		#endregion // UIAutomationProvider
	}

	#endregion // ApplicationMenuLeftAreaUIElement Class

	#region ApplicationMenuMainAreaUIElement Class

	/// <summary>
	/// A UI element that is part of the <c>UltraToolbarsManager</c>'s UI element heirarchy that represents the main area of an item <see cref="ApplicationMenu"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <c>UltraToolbarsManager</c>'s UI element heirarchy looks like the following:</p>
	/// <p></p>
	/// </remarks>
	/// <seealso cref="ApplicationMenu"/>
	public class ApplicationMenuMainAreaUIElement : UIElement
	{
		private ApplicationMenuMainAreaInnerUIElement innerElement;

		internal ApplicationMenuMainAreaUIElement(UIElement parent, ApplicationMenu applicationMenu)
			: base(parent)
		{
			// Set the context.
			// 
			this.PrimaryContext = applicationMenu;
		}

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// Children are rebuilt on each layout, but the inner element is reused, so its state
			// and identity survive a repositioning.
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;


			// The inner element fills the whole area inside the borders.
			this.InnerElement.Rect = rect;
			this.ChildElements.Add(this.InnerElement);
		}

		#endregion //PositionChildElements

		#region Properties

		#region ApplicationMenu

		/// <summary>
		/// Returns the <see cref="ApplicationMenu"/>.
		/// </summary>
		public ApplicationMenu ApplicationMenu
		{
			get
			{
				return this.PrimaryContext as ApplicationMenu;
			}
		}
		#endregion //ApplicationMenu

		#region InnerElement

		private ApplicationMenuMainAreaInnerUIElement InnerElement
		{
			get
			{
				if (innerElement == null)
					innerElement = new ApplicationMenuMainAreaInnerUIElement(this, ApplicationMenu);

				return innerElement;
			}
		}

		#endregion //InnerElement

		#endregion //Properties

		#region IUIAutomationProvider Members

		#region CreateUIAutomationProvider

		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			var stub = new ApplicationMenuMainAreaUIElementUiaProviderStub(this);
			return stub.Provider;
		}

		#endregion // CreateUIAutomationProvider

        #region IsUiaElement
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}
        #endregion //IsUiaElement

    #endregion //IUIAutomationProvider Members

		#region ApplicationMenuMainAreaUIElementUiaProviderStub
		/// <summary>
		/// Provides UI automation for a <see cref="ApplicationMenuMainAreaUIElement"/>
		/// </summary>
		[ComVisible(false)]
		public class ApplicationMenuMainAreaUIElementUiaProviderStub : UIElementUIAProviderStub
		{
			internal ApplicationMenuMainAreaUIElementUiaProviderStub(UIElement element)
				: base(element) { }

			protected override string CreateAutomationId()
			{
				return "Application Menu Area";
			}

			public override ControlType GetControlType()
			{
				return ControlType.Pane;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				// We don't want to give this element focus. Instead, we want the child menu items to get focus.
				return false;
			}

			protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
			{
				// This is an intermediate element, so the children are the sub-elements.
				ApplicationMenuAgent agent = this.ApplicationMenuAgent;

				// Children are reported left then right. That order is the automation navigation
				// order.
				return new List<FragmentUIAProviderStub>() 
				{
					Infragistics.Win.UIAutomation.Utilities.GetStub(agent.LeftUIAutomationProvider), 
					Infragistics.Win.UIAutomation.Utilities.GetStub(agent.RightUIAutomationProvider)
				};
			}

			private ApplicationMenuAgent ApplicationMenuAgent
			{
				get
				{
					ApplicationMenuMainAreaUIElement element = this.Context as ApplicationMenuMainAreaUIElement;
					// The context is assumed to be an ApplicationMenuMainAreaUIElement with a menu
					// attached.
					return element.ApplicationMenu.ApplicationMenuAgent;
				}
			}
		}
		#endregion //ApplicationMenuMainAreaUIElementUiaProviderStub
	}

	#endregion // ApplicationMenuMainAreaUIElement Class
}
