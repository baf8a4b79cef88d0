/*
 * Carries an UltraToolbarsManager's settings through .NET runtime serialization. Writing is
 * delegated entirely: GetObjectData hands the SerializationInfo to the manager's
 * SerializationHelper and stores nothing itself. Reading happens in the private deserialization
 * constructor, which walks every entry by name and fills the internal fields for the manager to
 * read. Entries with unknown names are skipped. A field whose entry is absent keeps its
 * initializer or type default, so a stream lacking an entry still loads with that value.
 */
using System;

using System.ComponentModel;

using Infragistics.Shared.Serialization;

using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsStreamer Class

	/// <summary>
	/// Helper class for UltraToolbarsManager serialization
	/// </summary>
	[Serializable()]
    /// <exclude />
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public sealed class UltraToolbarsStreamer : System.Runtime.Serialization.ISerializable
	{
		#region Member Vars

		// the toolbars manager
		private UltraToolbarsManager toolbarsManager;

		// appearances and toolbars collections are defined as internal because
		// they are accessed from the Toolbarsmanager
		internal Infragistics.Win.AppearanceHolder appearanceHolder;
		/// <summary>
		/// Appearance holders and the other object-valued fields start null and stay null when
		/// their entry is missing from the stream.
		/// </summary>
		internal Infragistics.Win.AppearanceHolder dockAreaAppearanceHolder;
        internal Infragistics.Win.AppearanceHolder dockAreaVerticalAppearanceHolder;
		internal Infragistics.Win.AppearancesCollection appearances;
        internal Infragistics.Win.DefaultableBoolean alwaysShowMenusExpanded;
		/// <summary>
		/// Fields without initializers, such as this delay, the grab-handle sizes, the
		/// DefaultableBoolean settings and the other enums, start at zero or the enum's zero value
		/// until their entry is read.
		/// </summary>
		internal int floatingToolbarFadeDelay;
		internal bool lockToolbars;
        internal MenuAnimationStyle menuAnimationStyle;
        internal MenuSettings menuSettings;
		internal MergedToolsCollection mergedTools;
        internal OptionSetsCollection optionSets;

        internal Infragistics.Win.DefaultableBoolean rightAlignedMenus;
        internal Infragistics.Win.DefaultableBoolean showMenuShadows;
        internal bool showShortcutsInToolTips;
        internal ToolbarStyle style;
        internal ToolbarsCollection toolbars;
		internal RootToolsCollection tools;
        internal bool useLargeImagesOnMenu;
		internal bool useLargeImagesOnToolbar;
        /// <summary>
        /// Starts as Color.Empty, which is not a real color, until an ImageTransparentColor entry
        /// is read.
        /// </summary>
        internal System.Drawing.Color imageTransparentColor = System.Drawing.Color.Empty;
        internal int horizontalToolbarGrabHandleWidth;
        internal Infragistics.Win.AppearanceHolder horizontalToolbarGrabHandleAppearanceHolder;
        internal int verticalToolbarGrabHandleHeight;
        internal Infragistics.Win.AppearanceHolder verticalToolbarGrabHandleAppearanceHolder;
        internal ToolbarSettings toolbarSettings;
		internal ToolTipDisplayStyle toolTipDisplayStyle;

		/// <summary>
		/// Gets/sets whether calling close on a MDI child form, will modify the MDI parent's dropdown menu to reflect the removal of tools from the child form.
		/// </summary>
        internal bool mdiMergeable=true;

		internal FormDisplayStyle formDisplayStyle;
        
        internal bool showFontNamesInFont = true;
        /// <summary>
        /// This 5000 and the true defaults nearby hold after deserialization whenever the stream
        /// has no entry for them, because the loop only visits entries that exist.
        /// </summary>
        internal int showFullMenusDelay = 5000;
        
		/// <summary>
		/// Both start true, so turning them off needs an explicit false entry in the stream.
		/// </summary>
		internal bool showQuickCustomizeButton = true;
        internal bool showToolTips = true;

        /// <summary>
        /// Every customization option is enabled unless the stream stores another value.
        /// </summary>
        internal RuntimeCustomizationOptions runtimeCustomizationOptions = RuntimeCustomizationOptions.All;

        internal Ribbon ribbon;

        internal ToolbarTransitionAreas transitionAreas;

        /// <summary>
        /// True by default, so key tips are generated unless the stream stores false.
        /// </summary>
        internal bool autoGenerateKeyTips = true;

        private bool office2007UICompatibility = true;

        internal MiniToolbar miniToolbar;
        internal NavigationToolbar navigationToolbar;

        internal Infragistics.Win.DefaultableBoolean touchEnabled;
        internal ToolSortingPrecedence toolSortingPrecedence;
        internal ToolNotificationBadgeSettings notificationBadgeSettings;

        internal MultiMonitorDropDownBehavior multiMonitorDropDownBehavior;

		#endregion //Member Vars

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="toolbarsManager"></param>
		internal UltraToolbarsStreamer(UltraToolbarsManager toolbarsManager)
		{
			// Null for instances built by the deserialization constructor, which chains here
			// through this(null).
			this.toolbarsManager = toolbarsManager;
		}
		#endregion //Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/></param>
		/// <param name="context">The <see cref="StreamingContext"/></param>
		private UltraToolbarsStreamer( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context  ) : this(null)
		{
			// Runs after the field initializers, since this(null) chains to the other constructor.
			// Entries are matched by exact, case-sensitive name in the order the enumerator
			// returns them.
			System.Runtime.Serialization.SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			while (infoEnumerator.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry se = infoEnumerator.Current;
		
				// A name without a case label falls through the switch, which has no default, and
				// is skipped.
				switch (se.Name)
				{
					case "Appearance":
						// Object-valued entries pass null as the third argument, while most
						// value-typed ones pass the field's current value.
						this.appearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearanceHolder), null);
						break;
					case "Appearances":
						this.appearances = (Infragistics.Win.AppearancesCollection)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearancesCollection), null);
						break;
                    // The boolean AlwaysShowFullMenus setting of older versions is upgraded to
                    // the AlwaysShowMenusExpanded setting.
                    case "AlwaysShowFullMenus":
                        // A stored true becomes DefaultableBoolean.True and a stored false becomes
                        // False, so this older entry never yields Default. If an
                        // AlwaysShowMenusExpanded entry is also present, whichever is enumerated
                        // later sets the field. That entry receives the field's current value,
                        // possibly the converted one, as its third argument.
                        this.alwaysShowMenusExpanded = ((bool)Utils.DeserializeProperty(se, typeof(bool), false)
                            ? DefaultableBoolean.True
                            : DefaultableBoolean.False);
                        break;

                    case "AlwaysShowMenusExpanded":
                        this.alwaysShowMenusExpanded = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), this.alwaysShowMenusExpanded);
                        break;
                    case "DockAreaAppearance":
                        this.dockAreaAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearanceHolder), null);
                        break;
                    case "DockAreaVerticalAppearance":
                        this.dockAreaVerticalAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearanceHolder), null);
                        break;
                    case "FloatingToolbarFadeDelay":
                        this.floatingToolbarFadeDelay = (int)Utils.DeserializeProperty(se, typeof(int), this.floatingToolbarFadeDelay);
                        break;
                    case "FormDisplayStyle":
                        this.formDisplayStyle = (FormDisplayStyle)Utils.DeserializeProperty(se, typeof(FormDisplayStyle), this.formDisplayStyle);
                        break;
                    case "HorizontalToolbarGrabHandleAppearance":
                        this.horizontalToolbarGrabHandleAppearanceHolder =
                            (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearanceHolder), null);
                        break;
                    case "HorizontalToolbarGrabHandleWidth":
                        this.horizontalToolbarGrabHandleWidth = (int)Utils.DeserializeProperty(se, typeof(int), this.horizontalToolbarGrabHandleWidth);
                        break;
                    case "ImageTransparentColor":
                        this.imageTransparentColor = (System.Drawing.Color)Utils.DeserializeProperty(se, typeof(System.Drawing.Color), this.imageTransparentColor);
                        break;
                    case "LockToolbars":
                        this.lockToolbars = (bool)Utils.DeserializeProperty(se, typeof(bool), this.lockToolbars);
                        break;
                    case "MdiMergeable":
                        this.mdiMergeable = (bool)Utils.DeserializeProperty(se, typeof(bool), this.mdiMergeable);
                        break;
                    case "MenuAnimationStyle":
                        this.menuAnimationStyle = (MenuAnimationStyle)Utils.DeserializeProperty(se, typeof(MenuAnimationStyle), this.menuAnimationStyle);
                        break;
                    case "MenuSettings":
                        this.menuSettings = (MenuSettings)Utils.DeserializeProperty( se, typeof( MenuSettings ), null );
                        break;
                    case "MergedTools":
                        this.mergedTools = (MergedToolsCollection)Utils.DeserializeProperty(se, typeof(MergedToolsCollection), null);
                        break;
                    case "OptionSets":
                        this.optionSets = (OptionSetsCollection)Utils.DeserializeProperty(se, typeof(OptionSetsCollection), null);
                        break;
                    case "Ribbon":
                        this.ribbon = (Ribbon)Utils.DeserializeProperty(se, typeof(Ribbon), null);
                        break;
                    case "RightAlignedMenus":
                        this.rightAlignedMenus = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), this.rightAlignedMenus);
                        break;
                    case "RuntimeCustomizationOptions":
                        this.runtimeCustomizationOptions = (RuntimeCustomizationOptions)Utils.DeserializeProperty(se, typeof(RuntimeCustomizationOptions), this.runtimeCustomizationOptions);
                        break;
                    case "ShowFontNamesInFont":
                        this.showFontNamesInFont = (bool)Utils.DeserializeProperty(se, typeof(bool), this.showFontNamesInFont);
                        break;
                    case "ShowFullMenusDelay":
                        this.showFullMenusDelay = (int)Utils.DeserializeProperty(se, typeof(int), this.showFullMenusDelay);
                        break;
                    case "ShowMenuShadows":
                        this.showMenuShadows = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), this.showMenuShadows);
                        break;
                    case "ShowQuickCustomizeButton":
                        this.showQuickCustomizeButton = (bool)Utils.DeserializeProperty(se, typeof(bool), this.showQuickCustomizeButton);
                        break;
                    case "ShowShortcutsInToolTips":
                        this.showShortcutsInToolTips = (bool)Utils.DeserializeProperty(se, typeof(bool), this.showShortcutsInToolTips);
                        break;
                    case "ShowToolTips":
                        this.showToolTips = (bool)Utils.DeserializeProperty(se, typeof(bool), this.showToolTips);
                        break;
                    case "Style":
                        this.style = (ToolbarStyle)Utils.DeserializeProperty(se, typeof(ToolbarStyle), this.style);
                        break;
                    case "Toolbars":
                        // The deserialized collection is assigned as a whole; nothing is merged
                        // into an existing collection.
                        this.toolbars = (ToolbarsCollection)Utils.DeserializeProperty(se, typeof(ToolbarsCollection), null);
                        break;
                    case "ToolbarSettings":
                        this.toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(se, typeof(ToolbarSettings), null);
                        break;
                    case "Tools":
                        this.tools = (RootToolsCollection)Utils.DeserializeProperty(se, typeof(RootToolsCollection), null);
                        break;
                    case "TouchEnabled":
                        this.touchEnabled = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), this.touchEnabled);
                        break;
                    case "UseLargeImagesOnMenu":
                        this.useLargeImagesOnMenu = (bool)Utils.DeserializeProperty(se, typeof(bool), this.useLargeImagesOnMenu);
                        break;
                    case "UseLargeImagesOnToolbar":
                        this.useLargeImagesOnToolbar = (bool)Utils.DeserializeProperty(se, typeof(bool), this.useLargeImagesOnToolbar);
                        break;
                    case "VerticalToolbarGrabHandleAppearance":
                        this.verticalToolbarGrabHandleAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty(se, typeof(Infragistics.Win.AppearanceHolder), null);
                        break;
                    case "VerticalToolbarGrabHandleHeight":
                        this.verticalToolbarGrabHandleHeight = (int)Utils.DeserializeProperty(se, typeof(int), this.verticalToolbarGrabHandleHeight);
                        break;

                    case "ToolTipDisplayStyle":
                        this.toolTipDisplayStyle = (ToolTipDisplayStyle)Utils.DeserializeProperty(se, typeof(ToolTipDisplayStyle), this.toolTipDisplayStyle);
                        break;

                    case "TransitionAreas":
                        this.transitionAreas = (ToolbarTransitionAreas)Utils.DeserializeProperty(se, typeof(ToolbarTransitionAreas), this.transitionAreas);
                        break;

                    case "AutoGenerateKeyTips":
                        this.autoGenerateKeyTips = (bool)Utils.DeserializeProperty(se, typeof(bool), this.autoGenerateKeyTips);
                        break;

                    case "Office2007UICompatibility":
                        this.office2007UICompatibility = (bool)Utils.DeserializeProperty(se, typeof(bool), this.office2007UICompatibility);
                        break;

                    case "MiniToolbar":
                        this.miniToolbar = (MiniToolbar)Utils.DeserializeProperty(se, typeof(MiniToolbar), this.miniToolbar);
                        break;
                    case "NavigationToolbar":
                        this.navigationToolbar = (NavigationToolbar)Utils.DeserializeProperty(se, typeof(NavigationToolbar), this.navigationToolbar);
                        break;

                    case "ToolSortingPrecedence":
                        this.toolSortingPrecedence = (ToolSortingPrecedence)Utils.DeserializeProperty(se, typeof(ToolSortingPrecedence), this.toolSortingPrecedence);
                        break;
                    case "NotificationBadgeSettings":
                        this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(se, typeof(ToolNotificationBadgeSettings), this.notificationBadgeSettings);
                        break;

                    case "MultiMonitorDropDownBehavior":
                        this.multiMonitorDropDownBehavior = (MultiMonitorDropDownBehavior)Utils.DeserializeProperty(se, typeof(MultiMonitorDropDownBehavior), this.multiMonitorDropDownBehavior);
                        break;
				}
			}

		}
		#endregion //Deserialization Constructor

		#region GetObjectData

		/// <summary>
		/// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
		/// Because the method is an explicit interface implementation, it can be reached only
		/// through an ISerializable reference.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{

			// A streamer built by deserialization has no manager, so serializing it again writes
			// no entries.
			if (this.toolbarsManager == null)
				return;

			// The manager decides which entries are written, and they are read back only if their
			// names match the case labels in the deserialization constructor.
			this.toolbarsManager.SerializationHelper(info, context);

		}

		#endregion //GetObjectData

	}
	#endregion
}
