using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The settings of the application menu 2010.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class ApplicationMenu2010 : ApplicationMenuBase, IDeserializationCallback
	{
		#region Constructor

		internal ApplicationMenu2010(Ribbon ribbon)
			: base(ribbon)
		{
		}

		#endregion Constructor

		#region Serialization

		/// <summary>
		/// Deserialization Ctor.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected ApplicationMenu2010(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Entries are matched by name, so their order does not matter and unknown names are
			// ignored. A name that is absent keeps the field initialiser, for example a
			// MinimumFormSize of 500 x 400 or DisableQAT true.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "NavigationMenu":
						this.navigationMenu = (NavigationMenu)Utils.DeserializeProperty(entry, typeof(NavigationMenu), this.navigationMenu);
						break;

					case "ContentArea":
						this.contentArea = (ContentArea)Utils.DeserializeProperty(entry, typeof(ContentArea), this.contentArea);
						break;

					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearances);
						break;

					case "MinimumFormSize":
						this.minimumFormSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.minimumFormSize);
						break;

					case "ShowDefaultContextMenu":
						this.showDefaultContextMenu = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showDefaultContextMenu);
						break;

					case "DisableQAT":
						this.disableQAT = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.disableQAT);
						break;

					case "DisplayStyle":
						this.displayStyle = (ApplicationMenu2010DisplayStyle)Utils.DeserializeProperty(entry, typeof(ApplicationMenu2010DisplayStyle), this.displayStyle);
						break;

					case "CausesValidationOnClose":
						this.causesValidationOnClose = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.causesValidationOnClose);
						break;
				}
			}
		}

		#endregion Serialization

		internal override ApplicationMenuAgentBase CreateMenuAgent()
		{
			return new BackStageMenuAgent(this);
		}

		internal override FileMenuStyle FileMenuStyle
		{
			get
			{
				return FileMenuStyle.ApplicationMenu2010;
			}
		}

		/// <summary>
		/// While closed, the key tips come from the navigation tools; while open, they come from
		/// the menu agent's current items. The base providers always come first.
		/// </summary>
		internal override List<IKeyTipProvider> GetKeyTipProviders()
		{
			List<IKeyTipProvider> keyTipProviders = base.GetKeyTipProviders();

			if (!this.IsOpen)
				keyTipProviders.AddRange(this.NavigationMenu.Tools.GetKeyTipProviders());
			else
			{
				BackStageMenuAgent menuAgent = this.BackStageMenuAgent;

				foreach (MenuItemBase item in menuAgent.MenuItems)
					keyTipProviders.AddRange(item.GetKeyTipProviders());
			}

			return keyTipProviders;
		}

		/// <summary>
		/// This member overrides Object.GetObjectData and takes care of serializing all members of the object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Since there is no way to do a conditional serialization with NameValue pairs during
			// initial loading we must perform these checks in this override.
			//
			if (this.ShouldSerializeNavigationMenu())
				Utils.SerializeProperty(info, "NavigationMenu", this.navigationMenu);

			if (this.ShouldSerializeContentArea())
				Utils.SerializeProperty(info, "ContentArea", this.contentArea);

			if (this.appearances != null && this.appearances.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearances", this.appearances);

			// Keep each name here identical to its case in the deserialisation constructor, or the
			// value is silently dropped on load.
			if (this.ShouldSerializeMinimumFormSize())
				Utils.SerializeProperty(info, "MinimumFormSize", this.minimumFormSize);

			if (this.ShouldSerializeShowDefaultContextMenu())
				Utils.SerializeProperty(info, "ShowDefaultContextMenu", this.showDefaultContextMenu);

			if (this.ShouldSerializeDisableQAT())
				Utils.SerializeProperty(info, "DisableQAT", this.disableQAT);

			if (this.ShouldSerializeDisplayStyle())
				Utils.SerializeProperty(info, "DisplayStyle", this.displayStyle);

			if (this.ShouldSerializeCausesValidationOnClose())
				Utils.SerializeProperty(info, "CausesValidationOnClose", this.causesValidationOnClose);

			// The derived values are added before the base values into the same SerializationInfo,
			// so their names must not clash with any name the base writes.
			base.GetObjectData(info, context);
		}

		#region HookupAllSubObjects

		internal override void HookupAllSubObjects()
		{
			if (this.navigationMenu != null)
				this.navigationMenu.HookupTools();
		}

		#endregion HookupAllSubObjects

		#region Initialize

		/// <summary>
		/// Re-points the existing sub-objects at this instance and connects the appearances to the
		/// toolbars manager's shared appearance collection. Sub-objects that do not exist yet are
		/// skipped.
		/// </summary>
		internal override void Initialize(Ribbon ribbon)
		{
			base.Initialize(ribbon);

			// initialize the navigation menu so that back reference are maintained
			//
			if (this.navigationMenu != null)
				this.navigationMenu.Initialize(this);

			// initialize the content area
            //
			if (this.contentArea != null)
				this.contentArea.Initialize(this);

			if (this.appearances != null && ToolbarsManager != null)
				this.appearances.Appearances = ToolbarsManager.Appearances;
		}

		#endregion Initialize

		#region OnDispose

		/// <summary>
		/// Called when the instance is Disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.appearances != null)
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances.Dispose();
			}

			// Unlike the appearances above, the navigation menu and content area are disposed
			// before their handler is removed.
			if (this.navigationMenu != null)
			{
				this.navigationMenu.Dispose();
				this.navigationMenu.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			if (this.contentArea != null)
			{
				this.contentArea.Dispose();
				this.contentArea.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			// The manager field is nulled, so the BackStageManager getter would build a new one if
			// it were read after disposal.
			if (this.backStageManager != null)
			{
				this.backStageManager.Dispose();
				this.backStageManager = null;
			}

			// Call the base last because it also dispose's the agent
			// and that needs to be disposed before it asserts when cleaning up to UIElements.
			//
			base.OnDispose();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the SubObjectPropChanged is called
		/// </summary>
		/// <param name="propChange">Infragistics.Shared.PropChangeInfo</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Cached sizes and child elements are dirtied on every sub-object change, before
			// listeners are notified.
			this.DirtyUIElement();

			PropertyIds propId;

			// Changes are mapped to this object's property ids. For an appearance change, the
			// appearance's own id is forwarded and the trigger is unwrapped one level. Unknown
			// sources are reported as id -1.
			if (propChange.Source == this.navigationMenu)
				propId = PropertyIds.NavigationMenu;
			else if (propChange.Source == this.contentArea)
				propId = PropertyIds.ContentArea;
			else if (propChange.Source == this.appearances)
			{
				propId = (PropertyIds)propChange.PropId;
				propChange = propChange.Trigger;
			}
			else if (((INotificationBadgeSettingsOwner)this).HasNotificationBadgeSettings && this.NotificationBadgeSettings == propChange.Source)
				propId = PropertyIds.NotificationBadgeSettings;
			else
				propId = (PropertyIds)(-1);

			this.NotifyPropChange(propId, propChange);
		}

		#endregion OnSubObjectPropChanged

		#region RefreshDropDownContents

		/// <summary>
		/// Rebuilds the menu items from the navigation tools and reactivates the item that was
		/// active before. Any exception is swallowed, so a failed rebuild leaves the menu as it
		/// stood and records no new tools version.
		/// </summary>
		internal override void RefreshDropDownContents()
		{
			try
			{
				BackStageMenuAgent menuAgent = this.BackStageMenuAgent;
				MenuItemBase activeMenuItem = menuAgent.ActiveMenuItem;
				// The old items are captured before ReInitialize so that AddMenuItemsToCollection
				// can match or reuse them. They are null when the default context had no items.
				MenuItemBase[] oldMenuItems = menuAgent.HasMenuItems(menuAgent.DefaultContext) ? (MenuItemBase[])menuAgent.MenuItems.All : null;

				// Reinitialize the menu agent
				//
				this.MenuAgent.ReInitialize();
				this.AddMenuItemsToCollection(menuAgent.MenuItems, this.NavigationMenu.Tools, oldMenuItems);

				if (this.BackStageManager.HasMenuInfoList)
				{
					// Count is read once. RefreshMenuList runs on each pass, so it must not change
					// the number of entries, or the indexer goes out of range.
					for (int i = 0, count = this.BackStageManager.MenuInfoList.Count; i < count; ++i)
					{
						this.BackStageManager.RefreshMenuList();
						this.BackStageManager.MenuInfoList[i].Tool.RefreshDropDownContents();
					}

					this.DirtyUIElement();
				}

				// Recording the version makes RefreshDropDownIfToolsWereChanged a no-op until the
				// tools change again. ResetDropDownVersion sets it to -1 to force the next
				// rebuild.
				this.toolsVersion = this.NavigationMenu.Tools.Version;

				UltraToolbarsManager tlbrMgr = this.ToolbarsManager;

				// Sizing and repainting the popup is done only while the menu is open and the
				// toolbars manager is initialised. Refresh dereferences the popup control without
				// a null check.
				if (tlbrMgr != null && tlbrMgr.Initialized && this.IsOpen)
				{
					// The active item is restored only if reinitialising cleared it.
					// IsSameMenuItem matches the new instance against the old one, and only the
					// first match is activated.
					if (activeMenuItem != null && this.MenuAgent.ActiveMenuItem == null)
					{
						foreach (MenuItemBase item in menuAgent.MenuItems)
							if (item.IsSameMenuItem(activeMenuItem))
							{
								item.Activate();
								break;
							}
					}

					this.MenuAgent.RecalculateDropdownSize();
					this.Refresh();
				}
			}
			catch
			{
			}
		}

		#endregion RefreshDropDownContents

		internal override void RefreshDropDownIfToolsWereChanged()
		{
			int count = this.NavigationMenu.Tools.Count;

			if (this.toolsVersion != this.NavigationMenu.Tools.Version)
			{
				this.RefreshDropDownContents();
			}
		}

		#region Reset

		/// <summary>
		/// Resets all properties of the object
		/// </summary>
		public override void Reset()
		{
			this.ResetNavigationMenu();

			if (this.appearances != null)
				this.appearances.Reset();

			this.ResetMinimumFormSize();
			this.ResetShowDefaultContextMenu();
			this.ResetContentArea();
			this.ResetDisableQAT();
			this.ResetDisplayStyle();
			this.ResetCausesValidationOnClose();

			base.Reset();
		}

		#endregion Reset

		internal override void ResetDropDownVersion()
		{
			this.toolsVersion = -1;
		}

		#region ShouldSerialize
		
		/// <summary>
		/// Returns true if anything changed and needs to be serialized
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			if (base.ShouldSerialize() ||
				(this.appearances != null && this.appearances.ShouldSerialize()) ||
				this.ShouldSerializeNavigationMenu() ||
				this.ShouldSerializeMinimumFormSize() ||
				this.ShouldSerializeShowDefaultContextMenu() || 
				this.ShouldSerializeContentArea() ||
				this.ShouldSerializeDisableQAT() ||
				this.ShouldSerializeDisplayStyle() ||
				this.ShouldSerializeCausesValidationOnClose())
			{
				return true;
			}

			return false;
		}

		#endregion ShouldSerialize

		internal override bool ShouldShowToolTipOnFileMenuButton
		{
			get { return false;}
		}

		#region ToString

		/// <summary>
		/// Method that returns the classname for the object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion ToString

		#region Properties

			#region Public

				#region Appearances

		#region BackButtonAppearance

		/// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> object containing the Appearance settings for the back button of the
		/// BackStage view
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_BackButtonAppearance")]
		public AppearanceBase BackButtonAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButton);
			}
			set
			{
				this.AppearanceManager.SetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButton, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BackButtonAppearance"/> object has been created
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonAppearance
		{
			get { return this.AppearanceManager.HasAppearance(
					  (int)ApplicationMenu2010.AppearanceIds.BackButton); }
		}

		/// <summary>
		/// Returns whether the appearance object should be serialized
		/// </summary>
		/// <returns>True if the appearance object should be serialized.</returns>
		protected bool ShouldSerializeBackButtonAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButton);
		}

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		public void ResetBackButtonAppearance()
		{
			this.AppearanceManager.ResetAppearance(
				(int)ApplicationMenu2010.AppearanceIds.BackButton);
		}

		#endregion //BackButtonAppearance

		#region BackButtonPressedAppearance

		/// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> object containing the Appearance settings for the back button 
		/// of the BackStage view when in a pressed state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_BackButtonPressedAppearance")]
		public AppearanceBase BackButtonPressedAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonPressed);
			}
			set
			{
				this.AppearanceManager.SetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonPressed, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BackButtonPressedAppearance"/> object has been created
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonPressedAppearance
		{
			get { return this.AppearanceManager.HasAppearance(
					  (int)ApplicationMenu2010.AppearanceIds.BackButtonPressed); }
		}

		/// <summary>
		/// Returns whether the appearance object should be serialized
		/// </summary>
		/// <returns>True if the appearance object should be serialized.</returns>
		protected bool ShouldSerializeBackButtonPressedAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonPressed);
		}

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		public void ResetBackButtonPressedAppearance()
		{
			this.AppearanceManager.ResetAppearance(
				(int)ApplicationMenu2010.AppearanceIds.BackButtonPressed);
		}

		#endregion //BackButtonPressedAppearance

		#region BackButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> object containing the Appearance settings for the back button
		/// of the BackStage view when it is hot-tracked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_BackButtonHotTrackAppearance")]
		public AppearanceBase BackButtonHotTrackAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonHotTrack);
			}
			set
			{
				this.AppearanceManager.SetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonHotTrack, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BackButtonHotTrackAppearance"/> object has been created
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBackButtonHotTrackAppearance
		{
			get { return this.AppearanceManager.HasAppearance(
					  (int)ApplicationMenu2010.AppearanceIds.BackButtonHotTrack); }
		}

		/// <summary>
		/// Returns whether the appearance object should be serialized
		/// </summary>
		/// <returns>True if the appearance object should be serialized.</returns>
		protected bool ShouldSerializeBackButtonHotTrackAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance(
					(int)ApplicationMenu2010.AppearanceIds.BackButtonHotTrack);
		}

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		public void ResetBackButtonHotTrackAppearance()
		{
			this.AppearanceManager.ResetAppearance(
				(int)ApplicationMenu2010.AppearanceIds.BackButtonHotTrack);
		}

		#endregion //BackButtonHotTrackAppearance

		#region HeaderAppearance

		/// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> object containing the Appearance settings for the header area
		/// of the BackStage view
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.Header);
			}
			set
			{
				this.AppearanceManager.SetAppearance(
					(int)ApplicationMenu2010.AppearanceIds.Header, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HeaderAppearance"/> object has been created
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get { return this.AppearanceManager.HasAppearance(
					  (int)ApplicationMenu2010.AppearanceIds.Header); }
		}

		/// <summary>
		/// Returns whether the appearance object should be serialized
		/// </summary>
		/// <returns>True if the appearance object should be serialized.</returns>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance(
					(int)ApplicationMenu2010.AppearanceIds.Header);
		}

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		public void ResetHeaderAppearance()
		{
			this.AppearanceManager.ResetAppearance(
				(int)ApplicationMenu2010.AppearanceIds.Header);
		}

		#endregion //HeaderAppearance

				#endregion //Appearances

			#region Data

		/// <summary>
		/// Returns a class that contains many properties used to create the content area of the BackStage view.
		/// </summary>
		/// <seealso cref="ContentArea"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_ContentArea")]
		public ContentArea ContentArea
		{
			// Created lazily and subscribed at creation, so HasContentArea stays false until the
			// getter is read.
			get
			{
				if (this.contentArea == null)
				{
					this.contentArea = new ContentArea(this);
					this.contentArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.contentArea;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ContentArea"/> object has been instantiated
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasContentArea
		{
			get
			{
				return this.contentArea != null;
			}
		}

		/// <summary>
		/// Used by the PropertyGrid to determine whether the <see cref="ContentArea"/> object should be serialized
		/// </summary>
		/// <returns>True is the ContentArea object is Initialized</returns>
		public bool ShouldSerializeContentArea()
		{
			return this.contentArea != null && this.contentArea.ShouldSerialize();
		}

		/// <summary>
		/// Used by the PropertyGrid to reset the <see cref="ContentArea"/> property
		/// </summary>
		public void ResetContentArea()
		{
			if (this.contentArea != null)
				this.contentArea.Reset();
		}

		/// <summary>
		/// Returns or sets a value that determines whether the Quick Access Toolbar will be hidden
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By default, the QAT will be disabled when the BackStage view is visible because it is overlapped
		/// by the BackStage view.  However, this property can be used to disable this behavior and
		/// always show the QAT even when the BackStage view is visible.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_ApplicationMenu2010_P_DisableQAT")]
		[LocalizedCategory("LC_Behavior")]
		public bool DisableQAT
		{
			get { return this.disableQAT; }
			set
			{
				if (value != this.disableQAT)
				{
					this.disableQAT = value;
					this.NotifyPropChange(PropertyIds.DisableQAT);
				}
			}
		}

		/// <summary>
		/// Returns a boolean determining whether the DisableQAT property needs to be serialized.
		/// </summary>
		/// <returns>True if the DisableQAT property is other then <b>true</b>.</returns>
		protected bool ShouldSerializeDisableQAT()
		{
			// DisableQAT defaults to true, so only false is persisted.
			return !this.disableQAT;
		}

		/// <summary>
		/// Resetss the DisableQAT property to its default value. 
		/// </summary>
		/// <remarks>
		/// <para class="body">By default the DisableQAT value is <b>true</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisableQAT()
		{
			this.DisableQAT = DefaultDisableQAT;
		}

		/// <summary>
		/// Returns an instance of the NavigationMenu class used to define the navigation area
		/// of the BackStage view.  
		/// </summary>
		/// <seealso cref="NavigationMenu"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ApplicationMenu2010_P_NavigationMenu")]
		public NavigationMenu NavigationMenu
		{
			// Created lazily and subscribed at creation, so HasNavigationMenu stays false until
			// the getter is read.
			get
			{
				if (this.navigationMenu == null)
				{
					this.navigationMenu = new NavigationMenu(this);
					this.navigationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.navigationMenu;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigationMenu"/> object has been instantiated
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationMenu
		{
			get
			{
				return this.navigationMenu != null;
			}
		}

		/// <summary>
		/// Used by the PropertyGrid to determine whether the <see cref="NavigationMenu"/> object should be serialized
		/// </summary>
		/// <returns>True is the NavigationMenu object is Initialized</returns>
		public bool ShouldSerializeNavigationMenu()
		{
			return this.navigationMenu != null && this.navigationMenu.ShouldSerialize();
		}

		/// <summary>
		/// Used by the PropertyGrid to reset the <see cref="NavigationMenu"/> property
		/// </summary>
		public void ResetNavigationMenu()
		{
			if (this.navigationMenu != null)
				this.navigationMenu.Reset();
		}

		/// <summary>
		/// The minimum size (expressed in pixels) of the menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_ApplicationMenu2010_P_MinimumFormSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size MinimumFormSize
		{
			get { return this.minimumFormSize; }
			set
			{
				// A zero width or height is allowed; only negative dimensions throw. The message
				// names Size.Empty as the lower bound.
				if (value.Width < 0 || value.Height < 0)
					throw new ArgumentOutOfRangeException("MinimumFormSize", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "MinimumFormSize", Size.Empty));

				if (this.minimumFormSize != value)
				{
					this.minimumFormSize = value;
					this.NotifyPropChange(PropertyIds.MinimumFormSize);
				}
			}
		}

		/// <summary>
		/// Used by the PropertyGrid to determine whether the MinimumFormSize property needs to be persisted.
		/// </summary>
		/// <returns>True if MinimumFormSize is different than the default value.</returns>
		public bool ShouldSerializeMinimumFormSize()
		{
			return this.minimumFormSize != MinimumFormSizeDefault;
		}

		/// <summary>
		/// Used by the PropertyGrid to reset the MinimumFormSize property.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default the MinimumFormSize is '500, 400'.</para>
		/// </remarks>
		public void ResetMinimumFormSize()
		{
			this.MinimumFormSize = MinimumFormSizeDefault;
		}

		/// <summary>
		/// Gets or sets whether the default context menu should be shown when the right mouse button is
		/// clicked on the BackStage view.
		/// </summary>
		[LocalizedDescription("LD_ApplicationMenu2010_P_ShowDefaultContextMenu")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowDefaultContextMenu
		{
			get { return this.showDefaultContextMenu; }
			set
			{
				if (value != this.showDefaultContextMenu)
				{
					this.showDefaultContextMenu = value;
					this.NotifyPropChange(PropertyIds.ShowDefaultContextMenu);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating the ShowDefaultContextMenu property needs to be serialized.
		/// </summary>
		/// <returns>True if the ShowDefaultContextMenu property needs to be serialized.</returns>
		protected bool ShouldSerializeShowDefaultContextMenu()
		{
			// ShowDefaultContextMenu defaults to false, so only true is persisted.
			return this.showDefaultContextMenu;
		}

		/// <summary>
		/// Resets the ShowDefaultContextMenu to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default the ShowDefaultContextMenu is <b>false</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowDefaultContextMenu()
		{
			this.ShowDefaultContextMenu = DefaultShowDefaultContextMenu;
		}
		#endregion //Data

			#region Behavior

		/// <summary>
		/// Gets or sets the style to apply to the BackStage view.
		/// </summary>
		[LocalizedDescription("LD_ApplicationMenu2010_P_DisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
		public ApplicationMenu2010DisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				// Casts of undefined integers are rejected, so displayStyle always holds a named
				// value.
				if (!Enum.IsDefined(typeof(ApplicationMenu2010DisplayStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ApplicationMenu2010DisplayStyle));

				if (value != this.displayStyle)
				{
					this.displayStyle = value;
					this.NotifyPropChange(PropertyIds.DisplayStyle);
				}
			}
		}

		/// <summary>
		/// Returns indicator if the DisplayStyle needs to be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ApplicationMenu2010DisplayStyle.Default;
		}

		/// <summary>
		/// Reset the DisplayStyle property to the default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default DisplayStyle is set to Default.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ApplicationMenu2010DisplayStyle.Default;
		}

		/// <summary>
		/// Gets or sets whether the controls that are parented to the BackStage view will check CausesValidation
		/// when it closes.
		/// </summary>
		[LocalizedDescription("LD_ApplicationMenu2010_P_CausesValidationOnClose")]
		[LocalizedCategory("LC_Behavior")]
		public bool CausesValidationOnClose
		{
			get { return this.causesValidationOnClose; }
			set
			{
				if (value != this.causesValidationOnClose)
				{
					this.causesValidationOnClose = value;
					this.NotifyPropChange(PropertyIds.CausesValidationOnClose);
				}
			}
		}

		/// <summary>
		/// Returns indicator if the causesValidationOnClose needs to be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCausesValidationOnClose()
		{
			// CausesValidationOnClose defaults to false, so only true is persisted.
			return this.causesValidationOnClose;
		}

		/// <summary>
		/// Reset the CausesValidationOnClose property to the default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default CausesValidationOnClose is <see langword="false"/>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCausesValidationOnClose()
		{
			this.CausesValidationOnClose = DefaultCausesValidationOnClose;
		}

		#endregion //Behavior

			#endregion //Public

		#endregion //Properties

		#region Private Properties

		#region AppearanceManager

		/// <summary>
		/// Creates the manager on first use and reattaches the shared appearance collection on
		/// every read, so a change of ribbon or toolbars manager is picked up.
		/// </summary>
		private AppearancesManager AppearanceManager
		{
			get
			{
				if (null == this.appearances)
					this.CreateAppearancesManager();

				if (this.Ribbon != null && this.Ribbon.ToolbarsManager != null)
					this.appearances.Appearances = this.ToolbarsManager.Appearances;

				return this.appearances;
			}
		}

		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				// The order here matters: it is assumed to line up with the AppearanceIds values
				// (Header 0, BackButton 1, BackButtonPressed 2, BackButtonHotTrack 3), since those
				// integers index into the manager.
				return new System.Enum[]{
				PropertyIds.ApplicationMenu2010HeaderAppearance,
				PropertyIds.ApplicationMenu2010BackButtonAppearance,
				PropertyIds.ApplicationMenu2010BackButtonPressedAppearance,
				PropertyIds.ApplicationMenu2010BackButtonHotTrackAppearance,
										};
			}
		}

		#endregion //AppearanceManager

		#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.Ribbon == null)
					return null;
				else
					return this.Ribbon.ToolbarsManager;
			}
		}

		#endregion //ToolbarsManager

		/// <summary>
		/// Provides access to a backstage manager instance.
		/// </summary>
		internal BackStageManager BackStageManager
		{
			get
			{
				if (null == this.backStageManager)
					this.backStageManager = new BackStageManager(this);

				return this.backStageManager;
			}
		}

		internal bool HasBackStageManager
		{
			get { return this.backStageManager != null; }
		}

		internal BackStageMenuAgent BackStageMenuAgent
		{
			get { return this.MenuAgent as BackStageMenuAgent; }
		}

		/// <summary>
		/// An explicit DisplayStyle wins. Default maps to Office2013 only when the toolbars manager
		/// resolves to the Office2013 style, and to Office2010 for every other style.
		/// ToolbarsManager must not be null on this path.
		/// </summary>
		internal ApplicationMenu2010DisplayStyle DisplayStyleResolved
		{
			get
			{
				if (this.displayStyle != ApplicationMenu2010DisplayStyle.Default)
					return this.displayStyle;

				ToolbarStyle toolbarStyle = this.ToolbarsManager.StyleResolved;

				if (toolbarStyle == ToolbarStyle.Office2013)
					return ApplicationMenu2010DisplayStyle.Office2013;
				else
					return ApplicationMenu2010DisplayStyle.Office2010;
			}
		}

		/// <summary>
		/// The header is 0 pixels tall under the Office2013 style and 2 pixels under any other
		/// resolved style.
		/// </summary>
		internal int BackStageHeaderHeight
		{
			get
			{
				ApplicationMenu2010DisplayStyle stylResolved = this.DisplayStyleResolved;

				if (stylResolved == ApplicationMenu2010DisplayStyle.Office2013)
                    return 0;
				else
					return 2;
			}
		}

		#endregion //Private Properties

		#region Public Methods

		#region DropDown
		/// <summary>
		/// Drops down the <see cref="NavigationMenu"/> and activates the specified tool
		/// </summary>
		/// <param name="activeContentTool">A <see cref="PopupToolBase"/> instance that is on the NavigationMenu and may be activated 
		/// in the content area.</param>
		/// <remarks>
		/// <para class="body">
		/// <p>This method programmatically emulates the user clicking the application menu button
		/// and navigating to the specified tool.</p>
		/// <p>This will be a noop if the DropDown is already opened.</p>
		/// </para>
		/// </remarks>
		public void DropDown(PopupToolBase activeContentTool)
		{
			// DropDown does nothing unless the ribbon currently resolves to this menu style and
			// the menu is closed. The tool is made active only if the agent contains it; otherwise
			// the menu opens on its existing page.
			FileMenuStyle fileMenuStyle = this.Ribbon.FileMenuStyleResolved;

			if (fileMenuStyle != this.FileMenuStyle)
				return;

			if (this.IsOpen)
				return;

			if (this.MenuAgent.ContainsTool(activeContentTool))
				this.NavigationMenu.ActiveContentTool = activeContentTool;

			Rectangle appMenuButtonRect = this.BackStageMenuAgent.GetRectForApplicationMenuButton();
			this.BackStageMenuAgent.DropDown(appMenuButtonRect, false);
		}

		#endregion //DropDown

		#endregion //Public Methods

		#region Private Methods

		#region CreateAppearancesManager

		private void CreateAppearancesManager()
		{
			System.Enum[] ids = AppearanceManagerPropIds;

			this.appearances = new Infragistics.Win.AppearancesManager(ids);
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.Ribbon != null && this.Ribbon.ToolbarsManager != null)
				this.appearances.Appearances = this.Ribbon.ToolbarsManager.Appearances;
		}

		#endregion //CreateAppearancesManager

		#region DirtyUIElement

		/// <summary>
		/// Each part is dirtied only if it already exists, so calling this never creates the
		/// backstage manager or the agent.
		/// </summary>
		internal void DirtyUIElement()
		{
			if (this.HasBackStageManager)
				this.BackStageManager.DirtyBackStageSize();

			if (this.HasMenuAgent)
			{
				BackStageViewControl control = this.BackStageMenuAgent.PopupControl as BackStageViewControl;

				if (control != null)
					control.DirtyChildElements();
			}
		}

		#endregion //DirtyUIElement

		#region DisconnectMergedItems

		internal void DisconnectMergedItems()
		{
		if (this.HasNavigationMenu)
				this.NavigationMenu.DisconnectMergedItems();
		}

		#endregion DisconnectMergedItems

		#region IsAnyOtherToolOnMenuActive

		/// <summary>
		/// Uses Equals to exclude the tool, so an equal but distinct instance is also skipped.
		/// </summary>
		internal bool IsAnyOtherToolOnMenuActive(ToolBase excludeTool)
		{
			foreach (ToolBase tool in this.NavigationMenu.Tools)
			{
				if (!tool.Equals(excludeTool))
				{
					if (this.IsToolActive(tool))
						return true;
				}
			}

			return false;
		}


		#endregion IsAnyOtherToolOnMenuActive

        #region MergeMdiChild

        internal void MergeMdiChild(ApplicationMenu2010 childApplicationMenu)
        {
            this.NavigationMenu.MergeMdiChild(childApplicationMenu.NavigationMenu);
        }
        #endregion //MergeMdiChild	
		
		#region Refresh

		/// <summary>
		/// Assumes an open BackStageViewControl popup. If the popup is any other type, bsControl is
		/// null and this throws.
		/// </summary>
		internal void Refresh()
		{
			BackStageViewControl bsControl = this.MenuAgent.PopupControl as BackStageViewControl;
			bsControl.ControlElement.DirtyChildElements(true);
			bsControl.DockArea.DirtyChildElements();
			bsControl.Update();
		}

		#endregion Refresh

		#region ResolveAppearance

		/// <summary>
		/// Supplies the fixed content-area defaults for any BackColor or BorderColor still
		/// requested, and clears those flags.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
                appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
                
				// Clearing the flag marks the property resolved, so later resolution steps leave
				// it alone.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = Color.FromArgb(114, 142, 173);
                
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
		
		/// <summary>
		/// Resolves the back button in layers: the hot-tracked state first, then pressed, then
		/// normal. Each layer resolves the role style before the control appearance, the control
		/// appearance, the role style after it, and then the phase defaults. Since a resolved
		/// property is cleared from requestedProps, the earlier and more specific layer wins. For
		/// example, a hot-tracked ForeColor set in BackButtonHotTrackAppearance beats both the
		/// normal appearance and the default.
		/// </summary>
		internal void ResolveBackButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isPressed, bool isHotTracked, UIRole role)
		{
			Ribbon ribbon = this.Ribbon;
			ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(ribbon.ToolbarsManager);

			// A null role skips both role passes, so only the control appearances and the defaults
			// apply.
			bool useRoleBackStyle = roInfo.UseStyleBefore && role != null;
			bool useRoleAfterStyle = roInfo.UseStyleAfter && role != null;
			bool useControlInfo = roInfo.UseControlInfo;

			if (isHotTracked == true)
			{
				if (useRoleBackStyle == true)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

				if (useControlInfo == true && this.HasBackButtonHotTrackAppearance == true)
					this.BackButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

				if (useRoleAfterStyle == true)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

				this.ResolveBackButtonAppearancePhaseDefaults(ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.HotTracked, ref appearance, ref requestedProps);
			}

			if (isPressed == true)
			{
				if (useRoleBackStyle == true)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

				if (useControlInfo == true && this.HasBackButtonPressedAppearance == true)
					this.BackButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

				if (useRoleAfterStyle == true)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

				this.ResolveBackButtonAppearancePhaseDefaults(ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
			}

			if (useRoleBackStyle == true)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (useControlInfo == true && this.HasBackButtonAppearance == true)
				this.BackButtonAppearance.MergeData(ref appearance, ref requestedProps);

			if (useRoleAfterStyle == true)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			this.ResolveBackButtonAppearancePhaseDefaults(ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.Normal, ref appearance, ref requestedProps);
		}

		#region ResolveBackButtonAppearancePhaseDefaults

		/// <summary>
		/// Fills defaults that the role and control appearances left unset for one phase. Pressed
		/// and HotTracked only supply a ForeColor when none has been set yet; Normal supplies the
		/// image, BackColor and ForeColor. Callers run the stateful phases first, so a colour set
		/// there survives the Normal pass.
		/// </summary>
		private void ResolveBackButtonAppearancePhaseDefaults(ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Ribbon ribbon = this.Ribbon;
			UltraToolbarsManager tlbrMgr = ribbon.ToolbarsManager;

			switch (phase)
			{
				case ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.Pressed:
					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2013ColorTable.Colors.ButtonPressedGradientDark;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
				case ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.HotTracked:
					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2013ColorTable.Colors.ButtonPressedGradientDark;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
				case ApplicationMenuBackButtonUIElement.AppearanceResolutionPhase.Normal:
					if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
					{
						System.Drawing.Image buttonImage = null;

						// The test is on ribbon, but tlbrMgr is what gets dereferenced; a null
						// ToolbarsManager throws here.
						if (ribbon != null)
							buttonImage = tlbrMgr.ApplicationMenuBackBitmap;

						if (buttonImage != null)
						{
							appearance.Image = buttonImage;
							// XOR clears the Image flag here only because the enclosing test
							// proved it was set; the same XOR on an unset flag would set it
							// instead.
							requestedProps ^= AppearancePropFlags.Image;
						}
					}
					if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) > 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2013ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

			}
		}

		#endregion //ResolveBackButtonAppearancePhaseDefaults

		/// <summary>
		/// Role and control layers come first. The fixed defaults then fill only the flags still
		/// requested after them, with transparent second colours.
		/// </summary>
		internal void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo roInfo;
			UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.ApplicationMenu2010Header, out roInfo);

			if (roInfo.UseStyleBefore == true && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (roInfo.UseControlInfo == true && this.HasHeaderAppearance == true)
				this.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

			if (roInfo.UseStyleAfter == true && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010HeaderBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if (((requestedProps & AppearancePropFlags.BorderColor) != 0))
			{
				appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010HeaderBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
			{
				appearance.BorderColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
			{
				appearance.BackGradientStyle = GradientStyle.Circular;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		#endregion //ResolveAppearance

		#region ShouldDrawToolAsActive

		/// <summary>
		/// The current ActiveContentTool always counts as active. Before the backstage manager
		/// exists, the active-tool change is replayed so that the manager is built and populated
		/// before ContainsTool is asked.
		/// </summary>
		internal bool ShouldDrawToolAsActive(PopupToolBase tool)
		{
			if (tool == this.NavigationMenu.ActiveContentTool)
				return true;

			if (!this.HasBackStageManager)
				this.NavigationMenu.OnActiveContentToolChanged(this.NavigationMenu.ActiveContentTool);

			return this.BackStageManager.ContainsTool(tool);
		}

		#endregion //ShouldDrawToolAsActive

		#endregion //Private Methods

		#region Nested Types


		#region AppearanceIds

		/// <summary>
		/// These are integer slots into the appearances manager, in the same order as
		/// AppearanceManagerPropIds. Reordering either one alone pairs an appearance with the wrong
		/// id.
		/// </summary>
		private enum AppearanceIds : int
		{
			Header,
            BackButton,
            BackButtonPressed,
            BackButtonHotTrack,

		}

		#endregion //AppearanceIds

		#endregion //Nested Types



		#region IDeserializationCallback Members
		/// <summary>
		/// Runs after the whole graph is deserialised. The deserialisation constructor assigns
		/// sub-objects without subscribing to them, so the change handlers are attached here.
		/// Without this, edits to those sub-objects would not reach this menu.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (this.navigationMenu != null)
				this.navigationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
			if (this.contentArea != null)
				this.contentArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
			if (this.appearances != null)
			{
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// The appearances are re-initialised with this class's id list; that list is also
				// what CreateAppearancesManager passes.
				this.appearances.Initialize(null, AppearanceManagerPropIds);
			}
		}


		#endregion

		#region Member Variables

		private const bool DefaultDisableQAT = true;
		private const bool DefaultShowDefaultContextMenu = false;
		private const bool DefaultCausesValidationOnClose = false;

		private Size	    minimumFormSize     = MinimumFormSizeDefault;
		private AppearancesManager appearances;
		private BackStageManager backStageManager;
		private ContentArea contentArea;
		private NavigationMenu	navigationMenu;
		private bool			showDefaultContextMenu;
		private ApplicationMenu2010DisplayStyle displayStyle;
		private bool causesValidationOnClose;
		private bool disableQAT = DefaultDisableQAT;
		private int toolsVersion = -1;
        private static readonly Size MinimumFormSizeDefault = new System.Drawing.Size(500, 400);
        internal static readonly int FileMenuButtonOffsetFromLeftBorder = 3;
		#endregion //Member Variables
	}
}
