/*
 * Two settings classes for tabbed MDI, one for tab groups and one for tabs, share the same
 * pattern. Each value setter returns early when the value is unchanged; otherwise it stores the
 * value and raises NotifyPropChange with that property's id. Appearance holders are created lazily
 * through GetHolder, which also points each holder at the Appearances collection of the manager
 * found from the owner, on every access. Edits made inside a holder come back through
 * SubObjectPropChangeHandler to OnSubObjectPropChanged and are passed on under the Appearance id.
 * Reset and ShouldSerialize each cover every field, so a new setting must be added to both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Settings of tab groups: of one group, or of every group when owned by the manager.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MdiTabGroupSettings : SubObjectBase
	{
		/// <summary>
		/// Only read by GetHolder, which passes it to UltraTabbedMdiManager.FromOwner; it is typed
		/// object, so any owner is accepted here, and a manager is found only when FromOwner can
		/// resolve it.
		/// </summary>
		private object owner;
		/// <summary>
		/// Each holder stays null until its appearance property is first read or written; the Has…
		/// properties test for null first, so calling them never creates a holder.
		/// </summary>
		private AppearanceHolder tabAreaAppearance;
		private AppearanceHolder scrollButtonAppearance;
		private AppearanceHolder scrollTrackAppearance;
		private AppearanceHolder closeButtonAppearance;
		private AppearanceHolder hotTrackCloseButtonAppearance;
		private AppearanceHolder pressedCloseButtonAppearance;
		private AppearanceHolder tabListButtonAppearance;
		/// <summary>
		/// These initial Default values are the same values Reset restores and ShouldSerialize
		/// compares against; changing one here without changing the other two would make a new
		/// object serialize or reset inconsistently.
		/// </summary>
		private TabStyle tabStyle = TabStyle.Default;
		private TabCloseButtonLocation closeButtonLocation = TabCloseButtonLocation.Default;
		private DefaultableBoolean showButtonSeparators = DefaultableBoolean.Default;
		private DefaultableBoolean showTabListButton = DefaultableBoolean.Default;
		private DefaultableBoolean showPartialTabs = DefaultableBoolean.Default;
		private TabOrientation tabOrientation = TabOrientation.Default;
		private TabSizing tabSizing = TabSizing.Default;

		/// <summary>Creates the settings of the owner.</summary>
		public MdiTabGroupSettings(object owner)
		{
			this.owner = owner;
		}

		/// <summary>The object whose settings these are.</summary>
		[Browsable(false)]
		public object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Replaces the owner without raising a notification; holders created earlier keep their
		/// current Collection until their next access through GetHolder reassigns it from the new
		/// owner's manager.
		/// </summary>
		internal void InitializeOwner(object owner)
		{
			this.owner = owner;
		}

		/// <summary>The TabAreaAppearance.</summary>
		public AppearanceBase TabAreaAppearance
		{
			// Reading the getter is enough to create the holder, so code that only needs to know
			// whether an appearance exists should call HasTabAreaAppearance instead.
			get { return this.GetHolder(ref this.tabAreaAppearance).Appearance; }
			// Unlike the value setters below, the appearance setters raise a notification even
			// when the same appearance is assigned again.
			set { this.GetHolder(ref this.tabAreaAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.TabAreaAppearance); }
		}

		/// <summary>Whether the TabAreaAppearance was created.</summary>
		[Browsable(false)]
		public bool HasTabAreaAppearance
		{
			// True only when a holder exists and reports an appearance; a holder created by a read
			// alone is not enough.
			get { return this.tabAreaAppearance != null && this.tabAreaAppearance.HasAppearance; }
		}

		/// <summary>The ScrollButtonAppearance.</summary>
		public AppearanceBase ScrollButtonAppearance
		{
			get { return this.GetHolder(ref this.scrollButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.scrollButtonAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.ScrollButtonAppearance); }
		}

		/// <summary>Whether the ScrollButtonAppearance was created.</summary>
		[Browsable(false)]
		public bool HasScrollButtonAppearance
		{
			get { return this.scrollButtonAppearance != null && this.scrollButtonAppearance.HasAppearance; }
		}

		/// <summary>The ScrollTrackAppearance.</summary>
		public AppearanceBase ScrollTrackAppearance
		{
			get { return this.GetHolder(ref this.scrollTrackAppearance).Appearance; }
			set { this.GetHolder(ref this.scrollTrackAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.ScrollTrackAppearance); }
		}

		/// <summary>Whether the ScrollTrackAppearance was created.</summary>
		[Browsable(false)]
		public bool HasScrollTrackAppearance
		{
			get { return this.scrollTrackAppearance != null && this.scrollTrackAppearance.HasAppearance; }
		}

		/// <summary>The CloseButtonAppearance.</summary>
		public AppearanceBase CloseButtonAppearance
		{
			get { return this.GetHolder(ref this.closeButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.closeButtonAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.CloseButtonAppearance); }
		}

		/// <summary>Whether the CloseButtonAppearance was created.</summary>
		[Browsable(false)]
		public bool HasCloseButtonAppearance
		{
			get { return this.closeButtonAppearance != null && this.closeButtonAppearance.HasAppearance; }
		}

		/// <summary>The HotTrackCloseButtonAppearance.</summary>
		public AppearanceBase HotTrackCloseButtonAppearance
		{
			get { return this.GetHolder(ref this.hotTrackCloseButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.hotTrackCloseButtonAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.HotTrackCloseButtonAppearance); }
		}

		/// <summary>Whether the HotTrackCloseButtonAppearance was created.</summary>
		[Browsable(false)]
		public bool HasHotTrackCloseButtonAppearance
		{
			get { return this.hotTrackCloseButtonAppearance != null && this.hotTrackCloseButtonAppearance.HasAppearance; }
		}

		/// <summary>The PressedCloseButtonAppearance.</summary>
		public AppearanceBase PressedCloseButtonAppearance
		{
			get { return this.GetHolder(ref this.pressedCloseButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.pressedCloseButtonAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.PressedCloseButtonAppearance); }
		}

		/// <summary>Whether the PressedCloseButtonAppearance was created.</summary>
		[Browsable(false)]
		public bool HasPressedCloseButtonAppearance
		{
			get { return this.pressedCloseButtonAppearance != null && this.pressedCloseButtonAppearance.HasAppearance; }
		}

		/// <summary>The TabListButtonAppearance.</summary>
		public AppearanceBase TabListButtonAppearance
		{
			get { return this.GetHolder(ref this.tabListButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.tabListButtonAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.TabListButtonAppearance); }
		}

		/// <summary>Whether the TabListButtonAppearance was created.</summary>
		[Browsable(false)]
		public bool HasTabListButtonAppearance
		{
			get { return this.tabListButtonAppearance != null && this.tabListButtonAppearance.HasAppearance; }
		}

		/// <summary>TabStyle; Default takes the setting of the next level.</summary>
		public TabStyle TabStyle
		{
			get { return this.tabStyle; }
			set
			{
				// object.Equals boxes both enum values and compares them; for an equal value the
				// setter returns before any notification, so assigning the current value is
				// silent.
				if (object.Equals(this.tabStyle, value))
					return;

				this.tabStyle = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.TabStyle);
			}
		}

		/// <summary>CloseButtonLocation; Default takes the setting of the next level.</summary>
		public TabCloseButtonLocation CloseButtonLocation
		{
			get { return this.closeButtonLocation; }
			set
			{
				if (object.Equals(this.closeButtonLocation, value))
					return;

				this.closeButtonLocation = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.CloseButtonLocation);
			}
		}

		/// <summary>ShowButtonSeparators; Default takes the setting of the next level.</summary>
		public DefaultableBoolean ShowButtonSeparators
		{
			get { return this.showButtonSeparators; }
			set
			{
				if (object.Equals(this.showButtonSeparators, value))
					return;

				this.showButtonSeparators = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.ShowButtonSeparators);
			}
		}

		/// <summary>ShowTabListButton; Default takes the setting of the next level.</summary>
		public DefaultableBoolean ShowTabListButton
		{
			get { return this.showTabListButton; }
			set
			{
				if (object.Equals(this.showTabListButton, value))
					return;

				this.showTabListButton = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.ShowTabListButton);
			}
		}

		/// <summary>ShowPartialTabs; Default takes the setting of the next level.</summary>
		public DefaultableBoolean ShowPartialTabs
		{
			get { return this.showPartialTabs; }
			set
			{
				if (object.Equals(this.showPartialTabs, value))
					return;

				this.showPartialTabs = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.ShowPartialTabs);
			}
		}

		/// <summary>TabOrientation; Default takes the setting of the next level.</summary>
		public TabOrientation TabOrientation
		{
			get { return this.tabOrientation; }
			set
			{
				if (object.Equals(this.tabOrientation, value))
					return;

				this.tabOrientation = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.TabOrientation);
			}
		}

		/// <summary>TabSizing; Default takes the setting of the next level.</summary>
		public TabSizing TabSizing
		{
			get { return this.tabSizing; }
			set
			{
				if (object.Equals(this.tabSizing, value))
					return;

				this.tabSizing = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.TabSizing);
			}
		}

		/// <summary>Resets every setting.</summary>
		public void Reset()
		{
			// Holders are reset in place rather than set to null, so they stay subscribed and
			// attached to the manager's collection.
			if (this.tabAreaAppearance != null)
				this.tabAreaAppearance.Reset();
			if (this.scrollButtonAppearance != null)
				this.scrollButtonAppearance.Reset();
			if (this.scrollTrackAppearance != null)
				this.scrollTrackAppearance.Reset();
			if (this.closeButtonAppearance != null)
				this.closeButtonAppearance.Reset();
			if (this.hotTrackCloseButtonAppearance != null)
				this.hotTrackCloseButtonAppearance.Reset();
			if (this.pressedCloseButtonAppearance != null)
				this.pressedCloseButtonAppearance.Reset();
			if (this.tabListButtonAppearance != null)
				this.tabListButtonAppearance.Reset();
			// Fields are assigned directly instead of through the setters, so no per-property
			// notification fires; the single Settings notification below covers all of them.
			this.tabStyle = TabStyle.Default;
			this.closeButtonLocation = TabCloseButtonLocation.Default;
			this.showButtonSeparators = DefaultableBoolean.Default;
			this.showTabListButton = DefaultableBoolean.Default;
			this.showPartialTabs = DefaultableBoolean.Default;
			this.tabOrientation = TabOrientation.Default;
			this.tabSizing = TabSizing.Default;
			this.NotifyPropChange(TabbedMdiPropertyIds.Settings);
		}

		/// <summary>Whether any setting differs from its default.</summary>
		public bool ShouldSerialize()
		{
			// Stops at the first value that differs from its default; holders that were never
			// created count as default.
			return (this.tabAreaAppearance != null && this.tabAreaAppearance.ShouldSerialize()) ||
				(this.scrollButtonAppearance != null && this.scrollButtonAppearance.ShouldSerialize()) ||
				(this.scrollTrackAppearance != null && this.scrollTrackAppearance.ShouldSerialize()) ||
				(this.closeButtonAppearance != null && this.closeButtonAppearance.ShouldSerialize()) ||
				(this.hotTrackCloseButtonAppearance != null && this.hotTrackCloseButtonAppearance.ShouldSerialize()) ||
				(this.pressedCloseButtonAppearance != null && this.pressedCloseButtonAppearance.ShouldSerialize()) ||
				(this.tabListButtonAppearance != null && this.tabListButtonAppearance.ShouldSerialize()) ||
				!object.Equals(this.tabStyle, TabStyle.Default) ||
				!object.Equals(this.closeButtonLocation, TabCloseButtonLocation.Default) ||
				!object.Equals(this.showButtonSeparators, DefaultableBoolean.Default) ||
				!object.Equals(this.showTabListButton, DefaultableBoolean.Default) ||
				!object.Equals(this.showPartialTabs, DefaultableBoolean.Default) ||
				!object.Equals(this.tabOrientation, TabOrientation.Default) ||
				!object.Equals(this.tabSizing, TabSizing.Default);
		}

		/// <summary>
		/// Takes the field by ref so the lazily created holder is written back into the caller's
		/// field; for example, the first read of ScrollButtonAppearance fills
		/// scrollButtonAppearance, and later reads reuse it.
		/// </summary>
		private AppearanceHolder GetHolder(ref AppearanceHolder holder)
		{
			if (holder == null)
			{
				holder = new AppearanceHolder();
				// This subscription is what routes edits made inside the appearance to
				// OnSubObjectPropChanged; it is attached once, when the holder is created.
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Looked up on every call, so a holder follows a changed owner; when no manager is
			// found the Collection from an earlier call is left as it was.
			UltraTabbedMdiManager manager = UltraTabbedMdiManager.FromOwner(this.owner);

			if (manager != null)
				holder.Collection = manager.Appearances;

			return holder;
		}

		/// <summary>Passes changes of the appearances on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The nested change is wrapped under the general Appearance id rather than the id of
			// the specific appearance, with the inner propChange attached for listeners that need
			// detail.
			this.NotifyPropChange(TabbedMdiPropertyIds.Appearance, propChange);
		}
	}

	/// <summary>
	/// Settings of tabs: of one tab, of the tabs of a group, or of every tab when owned by the manager.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MdiTabSettings : SubObjectBase
	{
		/// <summary>
		/// MdiTab passes itself here when it creates its Settings, so for a single tab the owner is
		/// that tab.
		/// </summary>
		private object owner;
		/// <summary>
		/// Created on first access through GetHolder; MdiTab.ResolveAppearance tests
		/// HasTabAppearance before reading TabAppearance, so merging appearances never creates this
		/// holder.
		/// </summary>
		private AppearanceHolder tabAppearance;
		private DefaultableBoolean displayFormIcon = DefaultableBoolean.Default;
		private DefaultableBoolean hotTrack = DefaultableBoolean.Default;
		private DefaultableBoolean allowClose = DefaultableBoolean.Default;
		private TabCloseButtonVisibility closeButtonVisibility = TabCloseButtonVisibility.Default;
		private TabCloseButtonAlignment closeButtonAlignment = TabCloseButtonAlignment.Default;
		/// <summary>
		/// Zero is the unset value: Reset restores it, ShouldSerialize treats it as default, and
		/// MdiTab reports a FixedWidth of 0 when it has no settings at all.
		/// </summary>
		private int tabWidth = 0;

		/// <summary>Creates the settings of the owner.</summary>
		public MdiTabSettings(object owner)
		{
			// Owner may be null at construction and set later through InitializeOwner; until then
			// GetHolder finds no manager and leaves holders without a collection.
			this.owner = owner;
		}

		/// <summary>The object whose settings these are.</summary>
		[Browsable(false)]
		public object Owner
		{
			get { return this.owner; }
		}

		internal void InitializeOwner(object owner)
		{
			this.owner = owner;
		}

		/// <summary>The TabAppearance.</summary>
		public AppearanceBase TabAppearance
		{
			get { return this.GetHolder(ref this.tabAppearance).Appearance; }
			set { this.GetHolder(ref this.tabAppearance).Appearance = value; this.NotifyPropChange(TabbedMdiPropertyIds.TabAppearance); }
		}

		/// <summary>Whether the TabAppearance was created.</summary>
		[Browsable(false)]
		public bool HasTabAppearance
		{
			// MdiTab.ResolveAppearance relies on this to skip merging when the tab has no
			// appearance of its own, falling through to the group and manager levels.
			get { return this.tabAppearance != null && this.tabAppearance.HasAppearance; }
		}

		/// <summary>DisplayFormIcon; Default takes the setting of the next level.</summary>
		public DefaultableBoolean DisplayFormIcon
		{
			get { return this.displayFormIcon; }
			set
			{
				if (object.Equals(this.displayFormIcon, value))
					return;

				this.displayFormIcon = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.DisplayFormIcon);
			}
		}

		/// <summary>HotTrack; Default takes the setting of the next level.</summary>
		public DefaultableBoolean HotTrack
		{
			get { return this.hotTrack; }
			set
			{
				if (object.Equals(this.hotTrack, value))
					return;

				this.hotTrack = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.HotTrack);
			}
		}

		/// <summary>AllowClose; Default takes the setting of the next level.</summary>
		public DefaultableBoolean AllowClose
		{
			get { return this.allowClose; }
			set
			{
				if (object.Equals(this.allowClose, value))
					return;

				this.allowClose = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.AllowClose);
			}
		}

		/// <summary>CloseButtonVisibility; Default takes the setting of the next level.</summary>
		public TabCloseButtonVisibility CloseButtonVisibility
		{
			get { return this.closeButtonVisibility; }
			set
			{
				if (object.Equals(this.closeButtonVisibility, value))
					return;

				this.closeButtonVisibility = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.CloseButtonVisibility);
			}
		}

		/// <summary>CloseButtonAlignment; Default takes the setting of the next level.</summary>
		public TabCloseButtonAlignment CloseButtonAlignment
		{
			get { return this.closeButtonAlignment; }
			set
			{
				if (object.Equals(this.closeButtonAlignment, value))
					return;

				this.closeButtonAlignment = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.CloseButtonAlignment);
			}
		}

		/// <summary>TabWidth; Default takes the setting of the next level.</summary>
		public int TabWidth
		{
			get { return this.tabWidth; }
			set
			{
				// object.Equals boxes both ints; the result equals a plain comparison, so setting
				// the same width raises no notification.
				if (object.Equals(this.tabWidth, value))
					return;

				this.tabWidth = value;
				this.NotifyPropChange(TabbedMdiPropertyIds.TabWidth);
			}
		}

		/// <summary>Resets every setting.</summary>
		public void Reset()
		{
			// The holder is kept and reset rather than dropped, so it stays subscribed for later
			// edits.
			if (this.tabAppearance != null)
				this.tabAppearance.Reset();
			this.displayFormIcon = DefaultableBoolean.Default;
			this.hotTrack = DefaultableBoolean.Default;
			this.allowClose = DefaultableBoolean.Default;
			this.closeButtonVisibility = TabCloseButtonVisibility.Default;
			this.closeButtonAlignment = TabCloseButtonAlignment.Default;
			this.tabWidth = 0;
			// One Settings notification replaces the six per-property ones the setters would have
			// raised.
			this.NotifyPropChange(TabbedMdiPropertyIds.Settings);
		}

		/// <summary>Whether any setting differs from its default.</summary>
		public bool ShouldSerialize()
		{
			// A negative or any non-zero TabWidth counts as changed here, since only 0 is compared
			// as the default.
			return (this.tabAppearance != null && this.tabAppearance.ShouldSerialize()) ||
				!object.Equals(this.displayFormIcon, DefaultableBoolean.Default) ||
				!object.Equals(this.hotTrack, DefaultableBoolean.Default) ||
				!object.Equals(this.allowClose, DefaultableBoolean.Default) ||
				!object.Equals(this.closeButtonVisibility, TabCloseButtonVisibility.Default) ||
				!object.Equals(this.closeButtonAlignment, TabCloseButtonAlignment.Default) ||
				!object.Equals(this.tabWidth, 0);
		}

		/// <summary>
		/// Same lazy creation and manager lookup as in MdiTabGroupSettings: the holder is created
		/// and subscribed once, and its Collection is reassigned on every call when a manager is
		/// found.
		/// </summary>
		private AppearanceHolder GetHolder(ref AppearanceHolder holder)
		{
			if (holder == null)
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			UltraTabbedMdiManager manager = UltraTabbedMdiManager.FromOwner(this.owner);

			if (manager != null)
				holder.Collection = manager.Appearances;

			return holder;
		}

		/// <summary>Passes changes of the appearances on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// MdiTab forwards this further under its own MdiTab id, so an appearance edit on a
			// tab's settings reaches the tab's listeners wrapped twice.
			this.NotifyPropChange(TabbedMdiPropertyIds.Appearance, propChange);
		}
	}
}
