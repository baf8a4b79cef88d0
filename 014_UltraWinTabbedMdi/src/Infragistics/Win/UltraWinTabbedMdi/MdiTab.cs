using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tab of one MDI child form in a tab group of an <see cref="UltraTabbedMdiManager"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MdiTab : KeyedSubObjectBase, ITabItem
	{
		#region AppearanceResolutionPhase

		/// <summary>
		/// The stages in which the appearance of a tab is resolved.
		/// </summary>
		protected internal enum AppearanceResolutionPhase
		{
			/// <summary>The appearance of every tab.</summary>
			Tab,
			/// <summary>The appearance of the selected tab.</summary>
			Selected,
			/// <summary>The appearance of the tab of the active form.</summary>
			Active,
			/// <summary>The appearance of the hot tracked tab.</summary>
			HotTrack,
			/// <summary>The defaults that fill whatever is left.</summary>
			Final,
		}

		#endregion AppearanceResolutionPhase

		#region Private Vars

		private Form form;
		private MdiTabGroup tabGroup;
		private MdiTabSettings settings;
		private MdiTabSettingsResolved settingsResolved;
		private string toolTip = string.Empty;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates the tab of a form.
		/// </summary>
		protected internal MdiTab(Form form)
		{
			this.form = form;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The MDI child form of the tab.</summary>
		[Browsable(false)]
		public Form Form
		{
			get { return this.form; }
		}

		/// <summary>The tab group that holds the tab.</summary>
		[Browsable(false)]
		public MdiTabGroup TabGroup
		{
			get { return this.tabGroup; }
		}

		/// <summary>The manager of the tab.</summary>
		[Browsable(false)]
		public UltraTabbedMdiManager Manager
		{
			get { return this.tabGroup != null ? this.tabGroup.Manager : null; }
		}

		/// <summary>The settings of this tab.</summary>
		public MdiTabSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new MdiTabSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>The settings in use, after the tab group and the manager settings are applied.</summary>
		[Browsable(false)]
		public MdiTabSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new MdiTabSettingsResolved(this);

				return this.settingsResolved;
			}
		}

		internal MdiTabSettings SettingsIfAny
		{
			get { return this.settings; }
		}

		/// <summary>The text of the tab: the text of its form.</summary>
		public string Text
		{
			get { return this.form != null ? this.form.Text : string.Empty; }
		}

		/// <summary>The tooltip of the tab.</summary>
		public string ToolTip
		{
			get { return this.toolTip; }
			set
			{
				this.toolTip = value == null ? string.Empty : value;
				this.NotifyPropChange(TabbedMdiPropertyIds.Text);
			}
		}

		/// <summary>The position of the tab in its group.</summary>
		[Browsable(false)]
		public int Index
		{
			get { return this.tabGroup != null ? this.tabGroup.Tabs.IndexOf(this) : -1; }
		}

		/// <summary>Whether the tab shows: while its form is visible.</summary>
		[Browsable(false)]
		public bool Visible
		{
			get { return this.form != null && !this.form.IsDisposed && this.form.Visible; }
		}

		/// <summary>Whether the tab is the selected one of its group.</summary>
		[Browsable(false)]
		public bool IsSelected
		{
			get { return this.tabGroup != null && this.tabGroup.SelectedTab == this; }
		}

		/// <summary>Whether the form of the tab is the active MDI child.</summary>
		[Browsable(false)]
		public bool IsFormActive
		{
			get
			{
				UltraTabbedMdiManager manager = this.Manager;
				return manager != null && manager.MdiParent != null && manager.MdiParent.ActiveMdiChild == this.form;
			}
		}

		/// <summary>Whether the form can be activated.</summary>
		[Browsable(false)]
		public bool CanActivate
		{
			get { return this.form != null && !this.form.IsDisposed && this.form.Enabled; }
		}

		/// <summary>Whether the tab hot tracks.</summary>
		[Browsable(false)]
		public bool HotTrack
		{
			get
			{
				if (this.IsCustomTab && this.CustomMdiTab.HotTrack != DefaultableBoolean.Default)
					return this.CustomMdiTab.HotTrack == DefaultableBoolean.True;

				return this.SettingsResolved.HotTrack;
			}
		}

		/// <summary>The style role of the tab, by the side of its group on which the tabs sit.</summary>
		[Browsable(false)]
		public Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if (this.tabGroup == null || this.Manager == null)
					return null;

				switch (this.tabGroup.SettingsResolved.TabOrientation)
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return StyleUtils.GetRole(this.Manager, StyleUtils.Role.TabItemHorzBottom);
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return StyleUtils.GetRole(this.Manager, StyleUtils.Role.TabItemVertLeft);
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return StyleUtils.GetRole(this.Manager, StyleUtils.Role.TabItemVertRight);
					default:
						return StyleUtils.GetRole(this.Manager, StyleUtils.Role.TabItemHorzTop);
				}
			}
		}

		/// <summary>The form as an ICustomMdiTab, when it is one.</summary>
		[Browsable(false)]
		public ICustomMdiTab CustomMdiTab
		{
			get { return this.form as ICustomMdiTab; }
		}

		/// <summary>Whether the form customizes its tab.</summary>
		[Browsable(false)]
		public bool IsCustomTab
		{
			get { return this.CustomMdiTab != null; }
		}

		#endregion Properties

		#region Methods

		/// <summary>Activates the form of the tab.</summary>
		public void Activate()
		{
			if (this.CanActivate)
				this.form.Activate();
		}

		/// <summary>Closes the form of the tab.</summary>
		public void Close()
		{
			if (this.IsCustomTab)
				this.CustomMdiTab.Close();
			else if (this.form != null && !this.form.IsDisposed)
				this.form.Close();
		}

		/// <summary>Closes the form of the tab from its close button, unless a TabClosing handler cancels.</summary>
		internal void Close(TabCloseReason reason)
		{
			if (this.Manager != null)
				this.Manager.CloseTab(this);
			else
				this.Close();
		}

		/// <summary>Whether the tab sits in the group or in one nested in it.</summary>
		public bool IsDescendantOf(MdiTabGroup group)
		{
			for (MdiTabGroup g = this.tabGroup; g != null; g = g.Parent)
			{
				if (g == group)
					return true;
			}

			return false;
		}

		/// <summary>Resets the settings of the tab.</summary>
		public void Reset()
		{
			if (this.settings != null)
				this.settings.Reset();

			this.toolTip = string.Empty;
		}

		internal void InitializeOwner(MdiTabGroup tabGroup)
		{
			this.tabGroup = tabGroup;
		}

		/// <summary>
		/// Resolves the appearance of the tab in the given state.
		/// </summary>
		public void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.settings != null && this.settings.HasTabAppearance)
				this.settings.TabAppearance.MergeData(ref appearance, ref requestedProps);

			if (this.tabGroup != null && this.tabGroup.HasTabSettings && this.tabGroup.TabSettings.HasTabAppearance)
				this.tabGroup.TabSettings.TabAppearance.MergeData(ref appearance, ref requestedProps);

			UltraTabbedMdiManager manager = this.Manager;

			if (manager != null && manager.HasTabSettings && manager.TabSettings.HasTabAppearance)
				manager.TabSettings.TabAppearance.MergeData(ref appearance, ref requestedProps);

			if (this.tabGroup != null)
				this.tabGroup.ResolveDefaultTabPhaseAppearance(ref appearance, ref requestedProps, AppearanceResolutionPhase.Final, state);

			if ((requestedProps & AppearancePropFlags.Image) != 0 && this.SettingsResolved.DisplayFormIcon && this.form != null && this.form.Icon != null)
			{
				appearance.Image = this.form.Icon.ToBitmap();
				requestedProps &= ~AppearancePropFlags.Image;
			}
		}

		/// <summary>The text of the tab.</summary>
		public override string ToString()
		{
			return this.Text;
		}

		/// <summary>Passes changes of the settings on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(TabbedMdiPropertyIds.MdiTab, propChange);
		}

		#endregion Methods

		#region ITabItem

		AccessibleObject ITabItem.AccessibilityObject
		{
			get { return null; }
		}

		bool ITabItem.AllowMoving
		{
			get { return this.SettingsResolved.AllowDrag != MdiTabDragStyle.None; }
		}

		bool ITabItem.Enabled
		{
			get { return this.form != null && this.form.Enabled; }
		}

		int ITabItem.FixedWidth
		{
			get { return this.settings != null ? this.settings.TabWidth : 0; }
		}

		Size ITabItem.ImageSize
		{
			get { return Size.Empty; }
		}

		object ITabItem.Tag
		{
			get { return this.Tag; }
			set { this.Tag = value; }
		}

		string ITabItem.ToolTipText
		{
			get { return this.toolTip; }
		}

		#endregion ITabItem
	}
}
