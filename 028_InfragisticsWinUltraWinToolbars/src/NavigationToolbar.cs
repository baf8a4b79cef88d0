using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.AppStyling;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbar

	/// <summary>
	/// Represents an <see cref="UltraToolbar"/> with back history, forward history, and current item
	/// that can be used to keep a history of <see cref="NavigationHistoryItem"/>s .
	/// </summary>
	/// <remarks>
	/// <para>Unlike the other toolbars, NavigationToolbars are not added to the
	/// <see cref="UltraToolbarsManager.Tools"/> collection. To show the toolbar, set
	/// its <see cref="Visible"/> property to true. <seealso cref="UltraToolbarsManager.NavigationToolbar"/></para>
	/// </remarks>
	[Serializable]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class NavigationToolbar : UltraToolbarBase
	{
		#region Constants

		internal const int BUTTONAREA_HEIGHT = 27;
		internal const int BUTTONAREA_WIDTH = 57;
		internal const int BUTTONAREA_PADDING_BEFORE = 3;
		internal const int BUTTONAREA_PADDING_ABOVE = 4;
		internal const int BUTTONAREA_PADDING_BELOW = 3;

		internal const int RECENTHISTORY_BUTTON_WIDTH = 17;
		internal const int RECENTHISTORY_BUTTON_HEIGHT = 23;
		internal const int RECENTHISTORY_PADDING_AFTER = 2;

		internal const DockedPosition NavigationToolbarDockedPosition = DockedPosition.Top;
		private const bool DefaultVisible = false;

		private const int DefaultMaximumNavigationItems = 10;
		#endregion //Constants

		#region Member Variables
		private NavigationToolbarSettings settings;
		private NavigationToolbarMenuSettings menuSettings;
		private bool visible = false;

		// The manager who owns this toolbar
		private UltraToolbarsManager toolbarsManager;

		// data members related to navigation history
		private List<NavigationHistoryItem> backHistory;
		private List<NavigationHistoryItem> forwardHistory;
		private NavigationHistoryItem currentItem;
		private int maximumNavigationItems = DefaultMaximumNavigationItems;
		private NavigationToolbarMenuAgent menuAgent;

		// Automation members
		private NavigationToolbarButtonAccessibleObject backButtonAccessibleObject;
		private NavigationToolbarButtonAccessibleObject forwardButtonAccessibleObject;
		private NavigationToolbarButtonAccessibleObject recentHistoryButtonAccessibleObject;

		#endregion //Member Variables

		#region Constructor

		internal NavigationToolbar(UltraToolbarsManager manager)
		{
			this.toolbarsManager = manager;
		}

		#endregion //Constructor

		#region De-Serializing Constructor

		/// <summary>
		/// Constructor used when deserializing
		/// </summary>
		/// <param name="info">Serialization info holder</param>
		/// <param name="context">Serialization context</param>
		protected NavigationToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// deserialize the settings
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					case "MenuSettings":
						this.menuSettings = (NavigationToolbarMenuSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NavigationToolbarMenuSettings), this.menuSettings);
						break;
					case "Settings":
						this.settings = (NavigationToolbarSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NavigationToolbarSettings), this.settings);
						break;
					case "Visible":
						this.Visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), false);
						break;
					case "MaximumNavigationItems":
						this.MaximumNavigationItems = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), DefaultMaximumNavigationItems);
						break;
					default:
						break;
				}
			}
		}

		#endregion //De-Serializing Constructor

		#region BackHistoryInternal

		internal List<NavigationHistoryItem> BackHistoryInternal
		{
			get
			{
				if (this.backHistory == null)
				{
					this.backHistory = new List<NavigationHistoryItem>();
				}

				return this.backHistory;
			}
		}

		#endregion //BackHistoryInternal

		#region FireBeforeNavigationEvent

		/// <summary>
		/// Returns true when a handler cancels the move. With no manager, nothing is raised and
		/// nothing is cancelled.
		/// </summary>
		private bool FireBeforeNavigationEvent(NavigationHistoryItem newItem, NavigationSource source)
		{
			if (this.ToolbarsManager != null)
			{
				BeforeNavigationEventArgs args = new BeforeNavigationEventArgs(this.currentItem, newItem, source);
				this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeNavigation, args);
				return args.Cancel;
			}

			return false;

		}

		#endregion //FireBeforeNavigationEvent

		#region FireAfterNavigationEvent

		private void FireAfterNavigationEvent(NavigationSource source)
		{
			if (this.ToolbarsManager != null)
			{
				AfterNavigationEventArgs args = new AfterNavigationEventArgs(this.currentItem, source);
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterNavigation, args);
			}
		}
		#endregion // FireAfterNavigationEvent

		#region ForwardHistoryInternal

		internal List<NavigationHistoryItem> ForwardHistoryInternal
		{
			get
			{
				if (this.forwardHistory == null)
				{
					this.forwardHistory = new List<NavigationHistoryItem>();
				}

				return this.forwardHistory;
			}
		}

		#endregion //ForwardHistoryInternal

		#region MenuAgent

		private NavigationToolbarMenuAgent MenuAgent
		{
			get
			{
				if (this.menuAgent == null)
				{
					this.menuAgent = new NavigationToolbarMenuAgent(this.ToolbarsManager, this);
				}

				return this.menuAgent;
			}
		}
		#endregion //MenuAgent

		#region IsRecentHistoryMenuShown

		internal bool IsRecentHistoryMenuShown
		{
			get
			{
				if (this.menuAgent == null)
				{
					return false;
				}

				return this.menuAgent.IsOpen;
			}
		}

		#endregion //IsRecentHistoryMenuShown

		#region IsOnGlassArea
		internal bool IsOnGlassArea
		{
			get
			{
				UltraToolbarsDockArea container = this.NavigationToolbarContainer;
				FormDisplayStyle fds = this.toolbarsManager.FormDisplayStyleResolved;
				if (container != null && this.toolbarsManager.IsGlassSupportedResolved && this.VisibleResolved
					&& (!this.toolbarsManager.HasRibbon || !this.toolbarsManager.Ribbon.VisibleResolved))
				{
					return fds == FormDisplayStyle.GlassWithToolbar || (container != null && ((ISupportGlass)container).HasTransparentRegion);
				}
				else
					return false;
			}
		}

		#endregion //IsOnGlassArea

		#region NavigationToolbarContainer

		internal UltraToolbarsDockArea NavigationToolbarContainer
		{
			get
			{
				if (this.toolbarsManager == null)
					return null;

				return this.toolbarsManager.GetValidDockArea(NavigationToolbarDockedPosition);
			}
		}

		#endregion //NavigationToolbarContainer

		#region Properties

		#region Public Properties

		#region BackButtonAccessibleObject

		/// <summary>
		/// Returns an object of type AccessibleObject that is used to aggregate UI Automation 
		/// control patterns for the <see cref="UltraToolbar"/> back button.
		/// </summary>
		/// <remarks>
		/// <para class="body">A control should return an object of type AccessibleObject that represents an 
		/// UltraToolbar back button and implements or supports UI Automation control and data patterns. </para>
		/// <para class="body">See the <see href="http://msdn.microsoft.com/en-us/library/ms747327.aspx">Implementing 
		/// Control and Data Patterns</see> for more information.</para>
		/// </remarks>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject BackButtonAccessibleObject
		{
			get
			{
				if (this.backButtonAccessibleObject == null)
				{
					this.backButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject(this, NavigationToolbarButtonType.Back);
				}
				return this.backButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion //BackButtonAccessibleObject

		#region BackHistory

		/// <summary>
		/// Gets a collection of the items in the back stack.
		/// </summary>
		/// <remarks>
		/// <para class="body">The user can use the back button on the toolbar to navigate
		/// backwards to the item that is at the end of the back stack.</para>
		/// </remarks>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IEnumerable<NavigationHistoryItem> BackHistory
		{
			get { return this.BackHistoryInternal; }
		}

		#endregion //BackHistory

		#region BackHistoryCount

		/// <summary>
		/// Gets the number of items in the back stack.
		/// </summary>
		/// <remarks>
		/// <para class="body">The user can use the back button on the toolbar to navigate
		/// backwards to the item that is at the end of the back stack.</para>
		/// </remarks>
		/// <seealso cref="ForwardHistoryCount"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int BackHistoryCount
		{
			get
			{
				if (this.backHistory == null)
					return 0;

				return this.backHistory.Count;
			}
		}

		#endregion //BackHistoryCount

		#region CanNavigateBack

		/// <summary>
		/// Returns true if there is at least one item in the back history
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool CanNavigateBack
		{
			get { return this.backHistory != null && this.backHistory.Count > 0; }
		}

		#endregion //CanNavigateBack

		#region CanNavigateForward

		/// <summary>
		/// Returns true if there is at least one item in the forward history
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool CanNavigateForward
		{
			get { return this.forwardHistory != null && this.forwardHistory.Count > 0; }
		}

		#endregion //CanNavigateForward

		#region CurrentItem

		/// <summary>
		/// Returns null or the current item in the navigation history
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public NavigationHistoryItem CurrentItem
		{
			get { return this.currentItem; }
		}

		#endregion //CurrentItem

		#region ForwardButtonAccessibleObject

		/// <summary>
		/// Returns an object of type AccessibleObject that is used to aggregate UI Automation 
		/// control patterns for the <see cref="UltraToolbar"/> forward button.
		/// </summary>
		/// <remarks>
		/// <para class="body">A control should return an object of type AccessibleObject that represents an 
		/// UltraToolbar forward button and implements or supports UI Automation control and data patterns. </para>
		/// <para class="body">See the <see href="http://msdn.microsoft.com/en-us/library/ms747327.aspx">Implementing 
		/// Control and Data Patterns</see> for more information.</para>
		/// </remarks>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject ForwardButtonAccessibleObject
		{
			get
			{
				if (this.forwardButtonAccessibleObject == null)
				{
					this.forwardButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject(this, NavigationToolbarButtonType.Forward);
				}
				return this.forwardButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion //ForwardButtonAccessibleObject

		#region ForwardHistory

		/// <summary>
		/// Gets a collection of the items in the forward stack.
		/// </summary>
		/// <remarks>
		/// <para class="body">The user can use the forward button on the toolbar to navigate
		/// forwards to the item that is at the end of the forward stack.</para>
		/// </remarks>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IEnumerable<NavigationHistoryItem> ForwardHistory
		{
			get { return this.ForwardHistoryInternal; }
		}

		#endregion //ForwardHistory

		#region ForwardHistoryCount

		/// <summary>
		/// Gets the number of items in the forward stack.
		/// </summary>
		/// <remarks>
		/// <para class="body">The user can use the forward button on the toolbar to navigate
		/// forwards to the item that is at the end of the forward stack.</para>
		/// </remarks>
		/// <seealso cref="BackHistoryCount"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ForwardHistoryCount
		{
			get
			{
				if (this.forwardHistory == null)
					return 0;

				return this.forwardHistory.Count;
			}
		}

		#endregion //ForwardHistoryCount

		#region MaximumNavigationItems

		/// <summary>
		/// Gets/sets the maximum number of navigation items that will be stored in
		/// memory. The total includes the number of items in the back and forward
		/// stacks as well as if there is an item in the <see cref="CurrentItem"/>
		/// property. When the number of navigation items exceeds this number, the 
		/// item(s) at the bottom of the back stack will be discarded.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> The default value of this property is 10.</para>
		/// </remarks>
		[DefaultValue(DefaultMaximumNavigationItems)]
		[LocalizedCategory(SR.LC_Behavior)]
		[LocalizedDescription(SR.LD_NavigationToolbar_P_MaximumNavigationItems)]
		public int MaximumNavigationItems
		{
			get { return this.maximumNavigationItems; }
			set 
			{ 
				if (this.maximumNavigationItems != value)
				{
					this.maximumNavigationItems = value; 

					// trim the history
					this.TrimNavigationItems();

					// notify of the change
					this.NotifyPropChange(PropertyIds.MaximumNavigationItems);
				}
			}
		}
		#endregion //MaximumNavigationItems

		#region MenuSettings

		/// <summary>
		/// Returns an object that contains settings which apply to the menu shown in the item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription(SR.LD_NavigationToolbar_P_MenuSettings)]
		[LocalizedCategory(SR.LC_Data)]
		public NavigationToolbarMenuSettings MenuSettings
		{
			get
			{
				if (null == this.menuSettings)
				{
					this.menuSettings = new NavigationToolbarMenuSettings(this);
					this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuSettings;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="MenuSettings"/> property should be persisted.
		/// </summary>
		/// <returns>true if the property should be persisted; otherwise false</returns>
		protected bool ShouldSerializeMenuSettings()
		{
			return null != this.menuSettings && this.menuSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MenuSettings property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMenuSettings()
		{
			if (null != this.menuSettings)
				this.menuSettings.Reset();
		}

		#endregion //MenuSettings

		#region RecentHistoryButtonAccessibleObject

		/// <summary>
		/// Returns an object of type AccessibleObject that is used to aggregate UI Automation 
		/// control patterns for the <see cref="UltraToolbar"/> recent history button.
		/// </summary>
		/// <remarks>
		/// <para class="body">A control should return an object of type AccessibleObject that represents an 
		/// UltraToolbar recent history button and implements or supports UI Automation control and data patterns. </para>
		/// <para class="body">See the <see href="http://msdn.microsoft.com/en-us/library/ms747327.aspx">Implementing 
		/// Control and Data Patterns</see> for more information.</para>
		/// </remarks>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject RecentHistoryButtonAccessibleObject
		{
			get
			{
				if (this.recentHistoryButtonAccessibleObject == null)
				{
					this.recentHistoryButtonAccessibleObject = new NavigationToolbarButtonAccessibleObject(this, NavigationToolbarButtonType.RecentHistory);
				}
				return this.recentHistoryButtonAccessibleObject.AccessibleObject;
			}
		}

		#endregion //RecentHistoryButtonAccessibleObject

		#region Settings

		/// <summary>
		/// Returns an object that contains settings pertaining to the entire navigation toolbar, 
		/// e.g. the back button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription(SR.LD_NavigationToolbar_P_Settings)]
		[LocalizedCategory(SR.LC_Data)]
		public NavigationToolbarSettings Settings
		{
			get
			{
				if (null == this.settings)
				{
					this.settings = new NavigationToolbarSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Settings"/> property should be persisted.
		/// </summary>
		/// <returns>true if the property should be persisted; otherwise false</returns>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Settings property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if (null != this.settings)
				this.settings.Reset();
		}

		#endregion //Settings

		#region Visible

		/// <summary>
		/// Gets/sets whether the navigation toolbar is displayed or not.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default the value of of this property is set to false.
		/// </para>
		/// </remarks>
		[DefaultValue(DefaultVisible)]
		[LocalizedDescription(SR.LD_NavigationToolbar_P_Visible)]
		[LocalizedCategory(SR.LC_Appearance)]
		public bool Visible
		{
			get { return this.visible; }
			// The order matters here. The contained controls are reparented first, and then the
			// glass region is recomputed for the new layout.
			set
			{
				if (this.visible != value)
				{
					this.visible = value;

					UltraToolbarsDockArea.ReparentContainedControls(this.Tools, this.visible, this.NavigationToolbarContainer);

					UltraToolbarsDockArea navigationToolbarContainer = this.NavigationToolbarContainer;
					if (navigationToolbarContainer != null)
					{
						ISupportGlass isg = this.NavigationToolbarContainer as ISupportGlass;
						if (this.ToolbarsManager != null && this.ToolbarsManager.IsGlassSupportedResolved && isg != null)
						{
							// On glass, the transparent region depends on whether the toolbar is
							// visible, so it is updated before the glass is refreshed.
							isg.UpdateTransparentRegion();

							this.ToolbarsManager.RefreshGlass();
							Form dockWithinParentForm = this.ToolbarsManager.DockWithinContainer as Form;
							// SetWindowPos with SWP_FRAMECHANGED and the NOMOVE/NOSIZE/NOZORDER
							// flags makes the form recalculate its frame without moving, resizing
							// or reordering it. A handle must already exist.
							if (dockWithinParentForm != null && dockWithinParentForm.IsHandleCreated)
								NativeWindowMethods.SetWindowPosApi(dockWithinParentForm.Handle, IntPtr.Zero, 0, 0, 0, 0,
									NativeWindowMethods.SWP_NOZORDER | NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_FRAMECHANGED | NativeWindowMethods.SWP_NOMOVE | NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOOWNERZORDER);
						}
					}

					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		/// <summary>
		/// Determines whether the Visible property will be serialized.
		/// </summary>
		protected bool ShouldSerializeVisible() { return this.visible; }

		#endregion //Visible

		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Private Methods

		private void ResolveBackButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			switch (state)
			{
				case RoleState.Normal:
					if (this.Settings.HasBackButtonAppearance)
						this.Settings.BackButtonAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case RoleState.HotTracked:
					if (this.Settings.HasBackButtonHotTrackedAppearance)
						this.Settings.BackButtonHotTrackedAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case RoleState.Pressed:
					if (this.Settings.HasBackButtonPressedAppearance)
						this.Settings.BackButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Fills the default images and transparent colours for the back button. The disabled image
		/// is supplied only in the Normal state.
		/// </summary>
		private void ResolveBackButtonAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			switch (state)
			{
				case RoleState.Normal:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Back, false, false, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundDisabled)
						&& (requestedProps & AppearancePropFlags.ImageBackgroundDisabled) != 0)
					{
						appearance.ImageBackgroundDisabled = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Back, false, false, false);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackgroundDisabled;

					}

					break;
				case RoleState.HotTracked:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Back, true, false, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}

					break;
				case RoleState.Pressed:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Back, false, true, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}

					break;
				default:
					break;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
			   && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BackColor;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
			   && (requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BorderColor;

			}
		}

		private void ResolveForwardButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			switch (state)
			{
				case RoleState.Normal:
					if (this.Settings.HasForwardButtonAppearance)
						this.Settings.ForwardButtonAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case RoleState.HotTracked:
					if (this.Settings.HasForwardButtonHotTrackedAppearance)
						this.Settings.ForwardButtonHotTrackedAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case RoleState.Pressed:
					if (this.Settings.HasForwardButtonPressedAppearance)
						this.Settings.ForwardButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				default:
					break;
			}
		}

		private void ResolveForwardButtonAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
			switch (state)
			{
				case RoleState.Normal:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Forward, false, false, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundDisabled)
						&& (requestedProps & AppearancePropFlags.ImageBackgroundDisabled) != 0)
					{
						appearance.ImageBackgroundDisabled = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Forward, false, false, false);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackgroundDisabled;

					}
					break;
				case RoleState.HotTracked:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Forward, true, false, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}
					break;
				case RoleState.Pressed:
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
						&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
					{
						appearance.ImageBackground = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.Forward, false, true, true);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.ImageBackground;

					}
					break;
				default:
					break;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
			   && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BackColor;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
			   && (requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BorderColor;

			}
		}

		/// <summary>
		/// Keeps back + forward + current (counted as 1 when set) at or below
		/// maximumNavigationItems. Only the back stack is trimmed, starting with its oldest entry
		/// at index 0. Example: maximum 10 with back 9, forward 2 and a current item gives 12, so
		/// the two oldest back entries go. Once the back stack is empty nothing more is removed, so
		/// forward items alone can keep the total above the maximum.
		/// </summary>
		private void TrimNavigationItems()
		{
			int count = (this.backHistory == null ? 0 : this.backHistory.Count)
				+ (this.forwardHistory == null ? 0 : this.forwardHistory.Count)
				+ (this.currentItem == null ? 0 : 1);

			if (count <= this.maximumNavigationItems)
				return;

			if (this.backHistory == null)
				return;

			// The loop also stops when the back stack runs out.
			for (int i = count - this.maximumNavigationItems; i > 0 && this.backHistory.Count > 0; i--)
			{
				// remove the first item form the back stack
				this.backHistory.RemoveAt(0);
			}
		}

		#endregion //Private Methods

		#region Internal Methods

		internal void CloseRecentHistoryMenu()
		{
			if (this.menuAgent != null && this.menuAgent.IsOpen)
				this.menuAgent.CloseDropDown(false);
		}

		/// <summary>
		/// Moves the current item onto the forward stack and makes the item numPlaces back current.
		/// The back list keeps its oldest item at index 0 and the most recent at the end. numPlaces
		/// is clamped to the back count, so a request larger than the history lands on the oldest
		/// item. When fireEvents is false the caller has already raised BeforeNavigation and raises
		/// AfterNavigation itself.
		/// </summary>
		internal void NavigateBackInternal(int numPlaces, bool fireEvents, NavigationSource source)
		{
			if (numPlaces > this.BackHistoryInternal.Count)
				numPlaces = this.BackHistoryInternal.Count;

			if (fireEvents)
			{
				// Picks the target the same way the move below will. Example: back [A,B,C] and
				// numPlaces 2 gives idx 3 - 2 = 1, which is B. A clamped numPlaces equal to the
				// count gives idx 0, the oldest item.
				int idx = numPlaces > this.BackHistoryInternal.Count - 1 ? 0 : this.BackHistoryInternal.Count - numPlaces;
				NavigationHistoryItem newItem = this.BackHistoryInternal[idx];

				// A cancelled BeforeNavigation returns before any list is touched, so the history
				// stays exactly as it was.
				if (this.FireBeforeNavigationEvent(newItem, source))
					return;
			}

			// The forward list keeps the nearest item at index 0, so the item being left goes in
			// front of it.
			this.ForwardHistoryInternal.Insert(0, this.currentItem);
			for (int i = 0; i < numPlaces; i++)
			{
#pragma warning disable 156
				if (this.BackHistoryInternal.Count == 0)
					break;
#pragma warning restore 156

				// Every step but the last moves one back item to the front of the forward stack.
				// The last target is taken out separately below so that it becomes current and is
				// not pushed forward. Example: back [A,B,C], current D, numPlaces 2 ends with back
				// [A], current B and forward [C,D].
				if (i < numPlaces - 1)
				{
					NavigationHistoryItem item = this.BackHistoryInternal[this.BackHistoryInternal.Count - 1];
					this.BackHistoryInternal.Remove(item);

					this.ForwardHistoryInternal.Insert(0, item);
				}
			}

			this.currentItem = this.BackHistoryInternal[this.BackHistoryInternal.Count - 1];

			this.BackHistoryInternal.Remove(this.currentItem);

			// We are reordering the back and fowrard items so
			// dirty the child elements
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();

			if (fireEvents)
				this.FireAfterNavigationEvent(source);
		}

		/// <summary>
		/// Mirror of NavigateBackInternal. The forward list keeps the nearest item at index 0, and
		/// the back list grows at its end. numPlaces is clamped to the forward count.
		/// </summary>
		internal void NavigateForwardInternal(int numPlaces, bool fireEvents, NavigationSource source)
		{
			if (numPlaces > this.ForwardHistoryInternal.Count)
				numPlaces = this.ForwardHistoryInternal.Count;

			if (fireEvents)
			{
				// Example: forward [E,F,G] and numPlaces 2 gives idx 1, which is F.
				int idx = Math.Min(numPlaces, this.ForwardHistoryInternal.Count) - 1;
				NavigationHistoryItem newItem = this.ForwardHistoryInternal[idx];

				if (this.FireBeforeNavigationEvent(newItem, source))
					return;
			}

			// The item being left becomes the most recent back entry.
			this.BackHistoryInternal.Add(this.currentItem);
			for (int i = 0; i < numPlaces; i++)
			{
#pragma warning disable 156
				if (this.ForwardHistoryInternal.Count == 0)
					break;
#pragma warning restore 156

				// Each step but the last moves the nearest forward item to the end of the back
				// stack. Example: back [..,D], current X, forward [E,F,G] and numPlaces 2 ends
				// with back [..,D,X,E], current F and forward [G].
				if (i < numPlaces - 1)
				{
					NavigationHistoryItem item = this.ForwardHistoryInternal[0];
					this.ForwardHistoryInternal.Remove(item);

					this.BackHistoryInternal.Add(item);
				}
			}

			this.currentItem = this.ForwardHistoryInternal[0];

			this.ForwardHistoryInternal.Remove(this.currentItem);

			// We are reordering the back and fowrard items so
			// dirty the child elements
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();

			if (fireEvents)
				this.FireAfterNavigationEvent(source);
		}

		#region RefreshGlass
		internal void RefreshGlass()
		{
			ISupportGlass isg = this.NavigationToolbarContainer as ISupportGlass;
			if (isg != null)
				isg.UpdateTransparentRegion();

			UIElement uiElement = this.UIElement;
			if (uiElement != null)
				uiElement.DirtyChildElements();
		}
		#endregion //RefreshGlass

		#region ResolveNavigationButtonAppearance

		/// <summary>
		/// Resolution order: the style before the control settings, then the control's own
		/// appearances, then the style after them, and last the built-in defaults. Each step fills
		/// only the properties still unset, so an earlier source takes precedence over a later one.
		/// </summary>
		internal void ResolveNavigationButtonAppearance(ref AppearanceData appearance,
														ref Infragistics.Win.AppearancePropFlags requestedProps,
														RoleState state,
														NavigationToolbarButtonType buttonType)
		{
			ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			UIRole uiRole;

			switch (buttonType)
			{
				case NavigationToolbarButtonType.Back:
					{
						uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarBackButton);
						break;
					}
				case NavigationToolbarButtonType.Forward:
					{
						uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarForwardButton);
						break;
					}

				// Any other button type borrows the back button role.
				default:
					uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarBackButton);
					break;
			}


			// BEFORE...
			if (resInfo.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// DEV-CONTROL-PROPS: Appearance...
			if (resInfo.UseControlInfo)
			{
				switch (buttonType)
				{
					case NavigationToolbarButtonType.Back:
						{
							ResolveBackButtonAppearance(ref appearance, ref requestedProps, state);
							break;
						}
					case NavigationToolbarButtonType.Forward:
						{
							ResolveForwardButtonAppearance(ref appearance, ref requestedProps, state);
							break;
						}

					default:
						break;
				}
			}

			// ...AFTER
			if (resInfo.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// The defaults go last, so images and transparent colours only fill in what the style
			// and settings left open.
			switch (buttonType)
			{
				case NavigationToolbarButtonType.Back:
					{
						ResolveBackButtonAppearanceDefaults(ref appearance, ref requestedProps, state);
						break;
					}
				case NavigationToolbarButtonType.Forward:
					{
						ResolveForwardButtonAppearanceDefaults(ref appearance, ref requestedProps, state);
						break;
					}
			}
		}
		#endregion //ResolveNavigationButtonAppearance

		#region ResolveNavigationButtonAreaAppearance

		internal void ResolveNavigationButtonAreaAppearance(ref AppearanceData appearance,
														ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarButtonArea);

			// BEFORE...
			if (resInfo.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// DEV-CONTROL-PROPS: Appearance...
			if (resInfo.UseControlInfo && this.Settings.HasButtonAreaAppearance)
				this.Settings.ButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

			// ...AFTER
			if (resInfo.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// Defaults...
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
			   && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BackColor;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)
			   && (requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BorderColor;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)
				&& (requestedProps & AppearancePropFlags.ImageBackground) != 0)
			{
				appearance.ImageBackground = this.ToolbarsManager.NavigationToolbarButtonAreaImage;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.ImageBackground;

			}
		}
		#endregion //ResolveNavigationButtonAreaAppearance

		#region ResolveRecentHistoryButtonAppearance

		/// <summary>
		/// The first style pass resolves without a state, while the pass after the control settings
		/// uses the state. The default image follows the hot-tracked, pressed and enabled flags.
		/// </summary>
		internal void ResolveRecentHistoryButtonAppearance(ref AppearanceData appearance,
														ref Infragistics.Win.AppearancePropFlags requestedProps,
														RoleState state,
														bool enabled)
		{
			ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryButton);

			// BEFORE...
			if (resInfo.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// DEV-CONTROL-PROPS: Appearance...
			if (resInfo.UseControlInfo)
			{
				switch (state)
				{
					case RoleState.Normal:
						if (this.Settings.HasRecentHistoryButtonAppearance)
						{
							this.Settings.RecentHistoryButtonAppearance.MergeData(ref appearance, ref requestedProps);
						}
						break;
					case RoleState.HotTracked:
						if (this.Settings.HasRecentHistoryButtonHotTrackedAppearance)
							this.Settings.RecentHistoryButtonHotTrackedAppearance.MergeData(ref appearance, ref requestedProps);
						break;
					case RoleState.Pressed:
						if (this.Settings.HasRecentHistoryButtonPressedAppearance)
							this.Settings.RecentHistoryButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
						break;
					default:
						break;
				}
			}

			// ...AFTER
			if (resInfo.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)
			   && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = Color.Transparent;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BackColor;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
				&& (requestedProps & AppearancePropFlags.Image) != 0)
			{
				appearance.Image = this.ToolbarsManager.GetNavigationButtonImage(NavigationToolbarButtonType.RecentHistory, state == RoleState.HotTracked, state == RoleState.Pressed, enabled);

				// Remove the flag
				requestedProps ^= AppearancePropFlags.Image;

			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)
				&& (requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;

				// Remove the flag
				requestedProps ^= AppearancePropFlags.BackGradientStyle;

			}
		}
		#endregion //ResolveRecentHistoryButtonAppearance

		#region ResolveRecentHistoryMenuItemAppearance

		internal void ResolveRecentHistoryMenuItemAppearance(NavigationToolbarListMenuItem item,
																ref AppearanceData appearance,
																ref Infragistics.Win.AppearancePropFlags requestedProps,
																bool drawAsActive)
		{
			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbarRecentHistoryMenuItem);

			PopupItemInfo presentationInfo = PopupItemInfo.NavigationMenuItem;

			if (drawAsActive)
				presentationInfo |= PopupItemInfo.Active;

			if (this.CurrentItem == item.NavigationItem)
				presentationInfo |= PopupItemInfo.Selected;

			// An item is tagged by the list that holds it, and a back match wins over a forward
			// match.
			if (this.backHistory != null && this.backHistory.Contains(item.NavigationItem))
				presentationInfo |= PopupItemInfo.NavigationMenuItemBack;
			else if (this.forwardHistory != null && this.forwardHistory.Contains(item.NavigationItem))
				presentationInfo |= PopupItemInfo.NavigationMenuItemForward;

			this.ToolbarsManager.ResolvePopupItemAppearance(null, uiRole, ref appearance, ref requestedProps, item.MenuAgent.UIRole, presentationInfo);
		}

		internal void ResolveRecentHistoryMenuItemAppearance(ref AppearanceData appearance,
																ref Infragistics.Win.AppearancePropFlags requestedProps,
																PopupItemInfo popupInfo)
		{
			// popupInfo carries the flags that the other overload builds from the item's place in
			// the history. Anything without the NavigationMenuItem flag is left alone.
			bool hotTrack = ((PopupItemInfo)popupInfo & PopupItemInfo.Active) != 0;
			bool selected = ((PopupItemInfo)popupInfo & PopupItemInfo.Selected) != 0;

			bool isNavigationItem = ((PopupItemInfo)popupInfo & PopupItemInfo.NavigationMenuItem) != 0;
			bool backItem = ((PopupItemInfo)popupInfo & PopupItemInfo.NavigationMenuItemBack) != 0;
			bool forwardItem = ((PopupItemInfo)popupInfo & PopupItemInfo.NavigationMenuItemForward) != 0;

			if (!isNavigationItem)
				return;

			if (hotTrack)
			{
				// Image
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
					&& (requestedProps & AppearancePropFlags.Image) != 0
					&& this.ToolbarsManager != null)
				{
					if (backItem)
					{
						appearance.Image = this.ToolbarsManager.GetRecentHistoryImage(RecentHistoryImageType.Back);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.Image;
					}
					else if (forwardItem)
					{
						appearance.Image = this.ToolbarsManager.GetRecentHistoryImage(RecentHistoryImageType.Forward);

						// Remove the flag
						requestedProps ^= AppearancePropFlags.Image;
					}
				}

				// HotTrack Appearance
				if (this.MenuSettings.HasHotTrackAppearance)
					this.MenuSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (selected)
			{
				// Image
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image)
					&& (requestedProps & AppearancePropFlags.Image) != 0
					&& this.ToolbarsManager != null)
				{
					appearance.Image = this.ToolbarsManager.GetRecentHistoryImage(RecentHistoryImageType.Selected);

					// Remove the flag
					requestedProps ^= AppearancePropFlags.Image;
				}

				// Pressed Appearance
				if (this.menuSettings != null && this.menuSettings.HasPressedAppearance)
					this.menuSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (this.menuSettings != null && this.menuSettings.HasAppearance)
				this.menuSettings.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		#endregion //ResolveRecentHistoryMenuItemAppearance

		#region SetCurrentItem

		/// <summary>
		/// Used when an entry is picked from the recent history menu. It works out how many places
		/// the item lies away and moves there. BeforeNavigation is raised here and the internal
		/// move is called with fireEvents false, so each event is raised exactly once. Picking the
		/// current item, or an item of Current type, does nothing.
		/// </summary>
		internal void SetCurrentItem(NavigationHistoryItem item, NavigationToolbarMenuItemType itemType, NavigationSource source)
		{
			if (item == this.CurrentItem)
				return;

			int index = 0;

			switch (itemType)
			{
				case NavigationToolbarMenuItemType.Back:

					// Distance back from the end of the list. Example: back [A,B,C] with item B
					// gives 3 - 1 = 2 places.
					index = this.BackHistoryInternal.Count - this.BackHistoryInternal.IndexOf(item);

					if (index > 0)
					{
						if (this.FireBeforeNavigationEvent(item, source))
							return;

						this.NavigateBackInternal(index, false, source);
					}
					else
						return;

					break;
				case NavigationToolbarMenuItemType.Forward:

					// Distance forward from the front of the list. Example: forward [E,F,G] with
					// item F gives 1 + 1 = 2 places. An item that is not in the list gives 0 and
					// returns without navigating.
					index = this.ForwardHistoryInternal.IndexOf(item) + 1;

					if (index > 0)
					{
						if (this.FireBeforeNavigationEvent(item, source))
							return;

						this.NavigateForwardInternal(index, false, source);

					}
					else
						return;

					break;
				default:
					return;
			}

			this.FireAfterNavigationEvent(source);
		}

		#endregion //SetCurrentItem

		#region ShowRecentHistoryMenu

		/// <summary>
		/// The menu is built top to bottom as: the farthest forward item first, then the current
		/// item, then back items from the most recent down to the oldest. It is not shown when
		/// there is no history in either direction.
		/// </summary>
		internal void ShowRecentHistoryMenu(Rectangle recentHistoryButtonRect)
		{
			if (!this.CanNavigateBack && !this.CanNavigateForward)
				return;

			this.MenuAgent.MenuItems.Clear();

			// Walks the forward list in reverse so the farthest item ends up at the top of the
			// menu.
			for (int i = this.ForwardHistoryInternal.Count - 1; i >= 0; i--)
			{
				NavigationHistoryItem forwardItem = this.ForwardHistoryInternal[i];

				this.MenuAgent.MenuItems.Add(new NavigationToolbarListMenuItem(forwardItem, this, NavigationToolbarMenuItemType.Forward));
			}

			this.MenuAgent.MenuItems.Add(new NavigationToolbarListMenuItem(this.CurrentItem, this, NavigationToolbarMenuItemType.Current));

			for (int i = this.BackHistoryInternal.Count - 1; i >= 0; i--)
			{
				NavigationHistoryItem backItem = this.BackHistoryInternal[i];

				this.MenuAgent.MenuItems.Add(new NavigationToolbarListMenuItem(backItem, this, NavigationToolbarMenuItemType.Back));
			}

			Control container = this.ToolbarsManager.DockWithinContainer;
			// The drop-down opens under the whole toolbar element, measured in screen coordinates,
			// and not under the button rectangle that is passed in.
			Rectangle rect = container.RectangleToScreen(this.UIElement.Rect);

			Point controlScreenStartPoint = new Point(rect.Left, rect.Bottom);

			this.MenuAgent.DropDown(container, controlScreenStartPoint, Rectangle.Empty, DropDownPosition.BelowExclusionRect, false, true, false, true);
		}
		#endregion //ShowRecentHistoryMenu

		#endregion //Internal Methods

		#region Public Methods

		/// <summary>
		/// Initialize the back history, forward history, and current item.
		/// </summary>
		public void InitializeHistory(NavigationHistoryItem[] backHistory, NavigationHistoryItem[] forwardHistory, NavigationHistoryItem currentItem)
		{
			// currentItem is required. A null or empty array leaves that existing stack as it is
			// and does not clear it.
			if (currentItem == null)
				throw new ArgumentNullException("currentItem");

			if (backHistory != null && backHistory.Length > 0)
				this.backHistory = new List<NavigationHistoryItem>(backHistory);

			this.currentItem = currentItem;

			if (forwardHistory != null && forwardHistory.Length > 0)
				this.forwardHistory = new List<NavigationHistoryItem>(forwardHistory);

			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();
		}

		/// <summary>
		/// Navigates one place backwards if possible.
		/// </summary>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		public void NavigateBack()
		{
			this.NavigateBack(1);
		}

		/// <summary>
		/// Navigates backwards if possible.
		/// </summary>
		/// <param name="numPlaces">Number of places to go back</param>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		public void NavigateBack(int numPlaces)
		{
			if (numPlaces < 1)
				throw new ArgumentException("Must provide a value greater than zero", "numPlaces");

			if (!this.CanNavigateBack)
				throw new InvalidOperationException("Cannot navigate backwards");

			this.NavigateBackInternal(numPlaces, true, NavigationSource.Manual);
		}

		/// <summary>
		/// Navigates one place forwards if possible.
		/// </summary>
		/// <seealso cref="NavigateForward(int)"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		public void NavigateForward()
		{
			this.NavigateForward(1);
		}

		/// <summary>
		/// Navigates forwards if possible.
		/// </summary>
		/// <param name="numPlaces">Number of places to go forward</param>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="CanNavigateForward"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		public void NavigateForward(int numPlaces)
		{
			if (numPlaces < 1)
				throw new ArgumentException("Must provide a value greater than zero", "numPlaces");

			if (!this.CanNavigateForward)
				throw new InvalidOperationException("Cannot navigate forward");

			this.NavigateForwardInternal(numPlaces, true, NavigationSource.Manual);
		}

		/// <summary>
		/// Navigates to new item by pushing the current item onto the back stack.
		/// </summary>
		/// <param name="text">Text associated with the new entry</param>
		/// <param name="tag">Object reference associated with the new entry</param>
		/// <seealso cref="NavigateTo(NavigationHistoryItem)"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		public void NavigateTo(string text, object tag)
		{
			NavigationHistoryItem item = new NavigationHistoryItem(text, tag);
			this.NavigateTo(item);
		}

		/// <summary>
		/// Navigates to new item by pushing the current item onto the back stack.
		/// </summary>
		/// <seealso cref="NavigateTo(string,object)"/>
		/// <seealso cref="CanNavigateBack"/>
		/// <seealso cref="BackHistory"/>
		/// <seealso cref="ForwardHistory"/>
		/// <seealso cref="NavigateBack()"/>
		/// <seealso cref="NavigateBack(int)"/>
		/// <seealso cref="NavigateForward()"/>
		/// <seealso cref="NavigateForward(int)"/>
		public void NavigateTo(NavigationHistoryItem item)
		{
			// A cancelled BeforeNavigation leaves the history unchanged. Otherwise the current
			// item is pushed back and the forward stack is dropped, as a new branch of history
			// replaces it.
			if (item == null)
				throw new ArgumentNullException("item");

			if (this.FireBeforeNavigationEvent(item, NavigationSource.Manual))
				return;

			if (this.currentItem != null)
				this.BackHistoryInternal.Add(this.currentItem);

			this.ForwardHistoryInternal.Clear();
			this.currentItem = item;

			// trim the navigation history before notifying of the change
			this.TrimNavigationItems();

			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();

			this.FireAfterNavigationEvent(NavigationSource.Manual);
		}
		/// <summary>
		/// Resets all properties on this navigation toolbar back to their default values.
		/// </summary>
		/// <seealso cref="ResetSettings"/>
		/// <seealso cref="ResetNavigationHistory"/>
		/// <seealso cref="ResetMenuSettings"/>
		public override void Reset()
		{
			this.ResetSettings();
			this.Visible = DefaultVisible;
			this.ResetNavigationHistory();
			this.MaximumNavigationItems = DefaultMaximumNavigationItems;
			this.ResetMenuSettings();

			base.Reset();
		}

		/// <summary>
		/// Resets the navigation history of this navigation toolbar. This will clear the back history, forward history, 
		/// and current item leaving all of them empty.
		/// </summary>
		public void ResetNavigationHistory()
		{
			this.ForwardHistoryInternal.Clear();
			this.BackHistoryInternal.Clear();
			this.currentItem = null;
			if (this.UIElement != null &&
				this.VisibleResolvedInternal)
			{
				this.UIElement.DirtyChildElements();
			}
		}

		#endregion //Public Methods

		#endregion //Methods

		#region Base Class Overrides


		#region AccessibilityNotifyClientsInternal

		internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			UltraToolbarsDockArea navigationToolbarContainer = this.NavigationToolbarContainer;
			if (navigationToolbarContainer != null)
				navigationToolbarContainer.AccessibilityNotifyClientsInternal(accEvent, childID);
		}

		#endregion AccessibilityNotifyClientsInternal

		#region AccessibleParent

		internal override System.Windows.Forms.AccessibleObject AccessibleParent
		{
			get
			{
				UltraToolbarsDockArea navigationToolbarContainer = this.NavigationToolbarContainer;
				if (navigationToolbarContainer != null)
					return ((System.Windows.Forms.Control)navigationToolbarContainer).AccessibilityObject;

				return null;
			}
		}

		#endregion AccessibleParent

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get { return false; }
		}

		#endregion //CanBeDragged	

		#region Clone

		/// <summary>
		/// A navigation toolbar is unique to its manager and always refuses cloning.
		/// </summary>
		internal override UltraToolbarBase Clone()
		{
			throw new NotSupportedException(SR.GetString("NavigationToolbarCantBeCloned"));
		}

		#endregion //Clone	

		#region ExtraTools

		internal override ToolBase[] ExtraTools
		{
			get
			{
				int count = 0;

				ToolBase newToolPlaceHolder = this.Tools.NewToolPlaceHolder;
				if (null != newToolPlaceHolder)
					count++;

				ToolBase[] extraTools = new ToolBase[count];

				int i = 0;

				if (null != newToolPlaceHolder)
					extraTools[i++] = newToolPlaceHolder;

				return extraTools;
			}
		}
		#endregion //ExtraTools

		#region GetObjectData

		/// <summary>
		/// Serializes this NavigationToolbar
		/// </summary>
		/// <param name="info">Serialization info object</param>
		/// <param name="context">Stearming context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// MenuSettings
			//
			if (this.ShouldSerializeMenuSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MenuSettings", this.menuSettings);

			// Settings
			//
			if (this.ShouldSerializeSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Settings", this.settings);

			// Visible
			//
			if (this.ShouldSerializeVisible())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);

			// MaximumNavigationItems
			//
			if ( this.maximumNavigationItems != DefaultMaximumNavigationItems )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MaximumNavigationItems", this.maximumNavigationItems);

			base.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes the toolbar
		/// </summary>
		/// <param name="owner">Owner of the toolbar</param>
		internal override void Initialize(object owner)
		{
			UltraToolbarsManager manager = owner as UltraToolbarsManager;

			if (null != manager)
				this.toolbarsManager = manager;

			base.Initialize(owner);

			if (this.settings != null)
				this.settings.Initialize(this);

			if (this.menuSettings != null)
				this.menuSettings.Initialize(this);
		}

		#endregion //Initialize

		#region Key

		/// <summary>
		/// Returns or sets the key of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}

		/// <summary>
		/// This string is the value used for the element
		/// that owns this element. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			return false;
		}
		#endregion //Key

		#region Navigate
		internal override System.Windows.Forms.AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			switch (navdir)
			{
				case AccessibleNavigation.FirstChild:
					return this.BackButtonAccessibleObject;
				case AccessibleNavigation.LastChild:
					UltraToolbarsDockArea navigationToolbarContainer = this.NavigationToolbarContainer;
					if (navigationToolbarContainer != null)
						return navigationToolbarContainer.NavigateToolbar(this, navdir);
					break;
			}

			return null;
		}
		#endregion Navigate

		#region NavigationToolbarButtonAreaHeight

		internal override int NavigationToolbarButtonAreaHeight
		{
			get { return BUTTONAREA_HEIGHT; }
		}

		#endregion //NavigationToolbarButtonAreaHeight

		#region NavigationToolbarButtonAreaWidth

		internal override int NavigationToolbarButtonAreaWidth
		{
			get { return BUTTONAREA_WIDTH; }
		}

		#endregion //NavigationToolbarButtonAreaWidth

		#region NavigationToolbarRecentHistoryButtonHeight

		internal override int NavigationToolbarRecentHistoryButtonHeight
		{
			get { return RECENTHISTORY_BUTTON_HEIGHT; }
		}

		#endregion //NavigationToolbarRecentHistoryButtonHeight	
	
		#region NavigationToolbarRecentHistoryButtonWidth

		internal override int NavigationToolbarRecentHistoryButtonWidth
		{
			get { return RECENTHISTORY_BUTTON_WIDTH; }
		}

		#endregion //NavigationToolbarRecentHistoryButtonWidth

		#region OnDispose

		/// <summary>
		/// Called when this toolbar is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (settings != null)
			{
				settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				settings.Dispose();
			}
			if (menuSettings != null)
			{
				menuSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				menuSettings.Dispose();
			}

            // Only the lists are emptied here. The history items themselves are not disposed.
            if (this.backHistory != null)
                this.backHistory.Clear();

            if (this.forwardHistory != null)
                this.forwardHistory.Clear();

			// null the data members
			this.toolbarsManager = null;
			
			this.currentItem = null;

			this.menuAgent = null;

			base.OnDispose();
		}

		#endregion //OnDispose	
    
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has had one of its properties changed.
		/// </summary>
		/// <param name="propChange">PropChangeInfo containing information about the change</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			if (propChange.Source == this.Tools)
				this.NotifyPropChange(PropertyIds.Tools, propChange);
			else if (propChange.Source == this.settings)
			{
                // Dirty the UIElements whenever the back button offset changes since that
                // will cause the back button to be redrawn in the wrong place.
                if (propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.NavigationToolbarRecentHistoryButtonOffset)
                {
                    if (this.UIElement != null)
                        this.UIElement.DirtyChildElements();
                }
			
				this.NotifyPropChange(PropertyIds.NavigationToolbarSettings, propChange);
			}
            else if (propChange.Source == this.menuSettings)
                this.NotifyPropChange(PropertyIds.NavigationToolbarMenuSettings, propChange);
            else if (((Infragistics.Win.Notifications.INotificationBadgeSettingsOwner)this).HasNotificationBadgeSettings && this.NotificationBadgeSettings == propChange.Source)
                this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);
        }

		#endregion //OnSubObjectPropChanged

		#region PaddingBottomResolved

		internal override int PaddingBottomResolved
		{
			get
			{
				// -1 marks an unset padding, which resolves to 0. The same applies to the other
				// three sides.
				if (this.SettingsInternal.PaddingBottom != -1)
					return this.SettingsInternal.PaddingBottom;
				else
					return 0;
			}
		}

		#endregion //PaddingBottomResolved

		#region PaddingLeftResolved

		internal override int PaddingLeftResolved
		{
			get
			{
				if (this.SettingsInternal.PaddingLeft != -1)
					return this.SettingsInternal.PaddingLeft;
				else
					return 0;
			}
		}

		#endregion //PaddingLeftResolved

		#region PaddingRightResolved

		internal override int PaddingRightResolved
		{
			get
			{
				if (this.SettingsInternal.PaddingRight != -1)
					return this.SettingsInternal.PaddingRight;
				else
					return 0;
			}
		}

		#endregion //PaddingRightResolved

		#region PaddingTopResolved

		internal override int PaddingTopResolved
		{
			get
			{
				if (this.SettingsInternal.PaddingTop != -1)
					return this.SettingsInternal.PaddingTop;
				else
					return 0;
			}
		}

		#endregion //PaddingTopResolved

		#region SettingsInternal

		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}

		#endregion //SettingsInternal	

		#region ShouldSerialize

		/// <summary>
		/// Returns true if this toolbar should be serialized.
		/// </summary>
		/// <returns>True if this toolbar should be serialized.</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.MaximumNavigationItems != DefaultMaximumNavigationItems ||
				this.ShouldSerializeMenuSettings() ||
				this.ShouldSerializeSettings() ||
				this.ShouldSerializeVisible();
		}


		#endregion //ShouldSerialize	
    
		#region ToolbarsManager
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> instance that this toolbar is associated with, it will resolve
		/// to null if the toolbar is associated with the <see cref="UltraToolbarsManager.Tools"/> collection.
		/// </summary>
		public override UltraToolbarsManager ToolbarsManager
		{
			// Returns null while the manager is initializing. Everything that goes through this
			// property, such as raising navigation events, is skipped during that time.
			get
			{
				if (this.toolbarsManager == null || this.toolbarsManager.Initializing)
					return null;

				return this.toolbarsManager;
			}
		}
		#endregion //ToolbarsManager	
    
		#region ToolbarType

		internal override ToolbarType ToolbarType
		{
			get { return ToolbarType.NavigationToolbar; }
		}

		#endregion //ToolbarType	

		#region ToolSpacingResolved

		internal override int ToolSpacingResolved
		{
			get { return this.SettingsInternal.ToolSpacing; }
		}

		#endregion //ToolSpacingResolved	

		#region UIElementType

		internal override Type UIElementType
		{
			get { return typeof(NavigationToolbarUIElement); }
		}

		#endregion //UIElementType	
    
		#region UIRole
		/// <summary>
		/// Returns the UIRole.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override UIRole UIRole
		{
			get
			{
				if (this.ToolbarsManager != null)
					return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.NavigationToolbar);
				return null;
			}
		}
		#endregion

		#region UseLargeImagesResolved

		internal override bool UseLargeImagesResolved
		{
			get
			{
				DefaultableBoolean value = this.SettingsInternal.UseLargeImages;

				// Default defers to the manager's toolbar-wide setting.
				if (value == DefaultableBoolean.Default)
					return this.ToolbarsManager.UseLargeImagesOnToolbarResolved;
				else
					return value == DefaultableBoolean.True;
			}
		}

		#endregion //UseLargeImagesResolved

		#region VisibleResolvedInternal
		internal override bool VisibleResolvedInternal
		{
			get
			{
				if (this.ToolbarsManager != null)
				{
					// Hidden whenever a visible ribbon is enforcing Office 2007 resolution, or
					// while this manager is merged into an MDI parent manager.
					if (this.ToolbarsManager.HasRibbon && this.ToolbarsManager.Ribbon.VisibleResolved && this.ToolbarsManager.EnforceOffice2007Resolution)
						return false;

					if (this.ToolbarsManager.IsMdiMerged && this.ToolbarsManager.MdiParentManager != null)
						return false;

					return this.Visible && this.ToolbarsManager.Visible;
				}

				return false;
			}
		}

		#endregion //VisibleResolvedInternal
			
		#region WrapTools

		internal override bool WrapTools
		{
			get { return true; }
		}

		#endregion //WrapTools	
    
		#endregion //Base Class Overrides

        #region UIAutomation Stub related

        /// <summary>
        /// Creates the UI Automation stub for this toolbar.
        /// </summary>
        /// <param name="element">The toolbar element</param>
        /// <returns>The UI Automation stub</returns>
        protected override UltraToolbarBase.UltraToolbarBaseUiaProviderStub CreateUIAutomationStub(UIElement element)
        {
            return new NavigationToolbarUiaProviderStub(element);
        }

        /// <summary>
        /// UI Automation stub for a <see cref="NavigationToolbar"/>.
        /// </summary>
        public class NavigationToolbarUiaProviderStub : UltraToolbarBase.UltraToolbarBaseUiaProviderStub
        {
            private NavigationToolbarUiaProviderStub.NavigationToolbarButtonUiaProviderStub backButtonStub = null;
            private NavigationToolbarUiaProviderStub.NavigationToolbarButtonUiaProviderStub forwardButtonStub = null;
            private NavigationToolbarUiaProviderStub.NavigationToolbarButtonUiaProviderStub recentButtonStub = null;

            internal NavigationToolbarUiaProviderStub(UIElement toolbarUIElement)
                : base(toolbarUIElement)
            {
            }

            /// <summary>
            /// Returns the child stubs in order, starting with the navigation buttons.
            /// </summary>
            protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                List<FragmentUIAProviderStub> list = base.GetOrderedChildStubList();
                // The three navigation buttons come first in automation order, ahead of the
                // regular tools.
                list.InsertRange(0, new FragmentUIAProviderStub[] { this.BackButtonStub, this.ForwardButtonStub, this.RecentButtonStub });
                return list;
            }

            internal override IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
            {
                UIElement ancestor;
                ancestor = elementUnderPoint.GetAncestor(typeof(NavigationToolbarButtonUIElement));
                if (ancestor != null)
                {
                    // Any button element that is not Back maps to the forward stub.
                    if (((NavigationToolbarButtonType)ancestor.GetContext(typeof(NavigationToolbarButtonType))) == NavigationToolbarButtonType.Back)
                        return this.BackButtonStub.Provider;
                    else
                        return this.ForwardButtonStub.Provider;
                }
                else
                {
                    ancestor = elementUnderPoint.GetAncestor(typeof(NavigationToolbarRecentHistoryButtonUIElement));
                    if (ancestor != null)
                        return this.RecentButtonStub.Provider;
                }

                return base.GetProviderFromUIElement(elementUnderPoint);
            }

            internal NavigationToolbar NavigationToolbar { get { return this.Toolbar as NavigationToolbar; } }

            private NavigationToolbarButtonUiaProviderStub BackButtonStub
            {
                get
                {
                    if (this.backButtonStub == null)
                        this.backButtonStub = new NavigationToolbarButtonUiaProviderStub(NavigationToolbarButtonType.Back, this);

                    return this.backButtonStub;
                }
            }

            private NavigationToolbarButtonUiaProviderStub ForwardButtonStub
            {
                get
                {
                    if (this.forwardButtonStub == null)
                        this.forwardButtonStub = new NavigationToolbarButtonUiaProviderStub(NavigationToolbarButtonType.Forward, this);

                    return this.forwardButtonStub;
                }
            }

            private NavigationToolbarButtonUiaProviderStub RecentButtonStub
            {
                get
                {
                    if (this.recentButtonStub == null)
                        this.recentButtonStub = new NavigationToolbarButtonUiaProviderStub(NavigationToolbarButtonType.RecentHistory, this);

                    return this.recentButtonStub;
                }
            }

            #region NavigationToolbarButtonUiaProviderStub class

            internal class NavigationToolbarButtonUiaProviderStub : FragmentUIAProviderStubWithParent, IInvokeProvider
            {
                internal NavigationToolbarButtonUiaProviderStub(NavigationToolbarButtonType buttonType, FragmentUIAProviderStub parent)
                    : base(buttonType, parent)
                {
                }

                protected override string CreateAutomationId()
                {
                    return this.ButtonType.ToString();
                }

                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    UIElement uiElement = this.UIElement;
                    if (uiElement != null)
                    {
                        Control control = uiElement.Control;
                        if (control != null)
                            return control.RectangleToScreen(uiElement.Rect);
                    }

                    return System.Drawing.Rectangle.Empty;
                }

                public override ControlType GetControlType()
                {
                    return ControlType.Button;
                }

                protected internal override string GetDefaultName()
                {
                    return this.ButtonType.ToString();
                }

                public override IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    return this.GetParent().FragmentRoot;
                }

                protected override bool GetIsEnabled()
                {
                    NavigationToolbar toolbar = this.NavigationToolbar;
                    switch (this.ButtonType)
                    {
                        case NavigationToolbarButtonType.Back:
                            return toolbar.CanNavigateBack;
                        case NavigationToolbarButtonType.Forward:
                            return toolbar.CanNavigateForward;
                        case NavigationToolbarButtonType.RecentHistory:
                            return toolbar.CanNavigateBack || toolbar.CanNavigateForward;
                        default:
                            return false;
                    }
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    return false;
                }

                protected override Control GetMarshallingControl()
                {
                    UIElement uiElement = this.UIElement;
                    if (uiElement != null)
                        return uiElement.Control;

                    return null;
                }

                /// <summary>
                /// Context holds the button type that was passed to the base constructor.
                /// </summary>
                private NavigationToolbarButtonType ButtonType { get { return (NavigationToolbarButtonType)this.Context; } }
                private NavigationToolbar NavigationToolbar { get { return (this.GetParentStub() as NavigationToolbarUiaProviderStub).NavigationToolbar; } }

                private UIElement UIElement
                {
                    get
                    {
                        UIElement uiElement = (this.GetParentStub() as Infragistics.Win.UIElement.UIElementUIAProviderStub).UIElement;
                        NavigationToolbarButtonType buttonType = this.ButtonType;

                        if (buttonType == NavigationToolbarButtonType.RecentHistory)
                            return uiElement.GetDescendant(typeof(NavigationToolbarRecentHistoryButtonUIElement));

                        return uiElement.GetDescendant(typeof(NavigationToolbarButtonUIElement), buttonType);
                    }
                }

                void IInvokeProvider.Invoke()
                {
                    NavigationToolbar toolbar = this.NavigationToolbar;
                    switch (this.ButtonType)
                    {
                        case NavigationToolbarButtonType.Back:
                            if (toolbar.CanNavigateBack)
                                toolbar.NavigateBack();

                            break;
                        case NavigationToolbarButtonType.Forward:

                            if (toolbar.CanNavigateForward)
                                toolbar.NavigateForward();

                            break;
                        case NavigationToolbarButtonType.RecentHistory:

                            // Invoking toggles the menu. It opens only when there is history in at
                            // least one direction.
                            if (toolbar.CanNavigateBack || toolbar.CanNavigateForward)
                            {
                                if (toolbar.IsRecentHistoryMenuShown)
                                    toolbar.CloseRecentHistoryMenu();
                                else
                                    toolbar.ShowRecentHistoryMenu(this.UIElement.Rect);
                            }

                            break;
                    }
                }
            }

            #endregion // NavigationToolbarButtonUiaProviderStub class
        }

        #endregion // UIAutomation Stub related
    }

	#endregion //NavigationToolbar
}
