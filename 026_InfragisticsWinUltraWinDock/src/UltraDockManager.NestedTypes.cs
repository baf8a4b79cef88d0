/*
 * Part of UltraDockManager: it shows the navigator, resolves touch-aware sizes, and defines the
 * private helper types used by the manager. MessageFilterManager keeps a per-thread list of weakly
 * referenced managers and installs one message filter for them, so that Ctrl+Tab anywhere on the
 * thread calls ShowNavigatorInternal on a single eligible manager. ShowNavigatorInternal and the
 * filter share the isShowingNavigator flag, which makes the navigator open only once across
 * managers. MdiTabStopHelper saves and clears the TabStop of inactive MDI children, and Restore
 * puts those values back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms.ComponentModel.Com2Interop;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The core component that manages access to all of the dockable panes and docking areas.
	/// </summary>
	/// <remarks>
	/// <p class="note"><b>Note: </b> When dropping an <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> 
	/// component onto a Forms designer surface at design-time, the DockAreas and DockableWindows collections will be empty 
	/// resulting in an UltraDockManager that has no docking areas.</p>
	/// </remarks>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
	{
		private void ShowNavigatorInternal(bool userRequested, bool isShiftKeyDown)
		{
			// Re-entry guard: while this manager shows a navigator, further requests are ignored.
			if (this.isShowingNavigator)
				return;

			// destroy any existing instance before creating a new one
			if (this.navigatorForm != null)
				this.DestroyNavigatorForm();

			// Listeners can cancel the display, and in that case no form is created and the flag
			// stays false.
			BeforeNavigatorDisplayedEventArgs e = new BeforeNavigatorDisplayedEventArgs();
			this.FireEvent(DockManagerEventIds.BeforeNavigatorDisplayed, e);
			if (e.Cancel)
				return;

			// A null result from CreateNavigatorForm ends the call quietly without setting
			// isShowingNavigator, so a later request can try again.
			this.navigatorForm = this.CreateNavigatorForm(userRequested, isShiftKeyDown);
			if (this.navigatorForm == null)
				return;

			this.navigatorForm.Show();
			this.isShowingNavigator = true;
		}		
		#region Touch

		#region AreTouchMetricsEnabled

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				// Without a host control there is nothing to query, so touch metrics count as off.
				if ( null == this.HostControl )
					return false;

				return TouchProviderManager.AreTouchMetricsEnabled(this.HostControl);
			}
		}

		#endregion // AreTouchMetricsEnabled

		#region OnTouchModeChanged

		internal void OnTouchModeChanged()
		{
			// Touch mode changes element sizes, so the auto-hide control, the pane controls and
			// the unpinned tab areas are all invalidated first, and then the tab managers and
			// child elements are dirtied so that their layout is computed again.
			this.InvalidateAutoHideControl(true, true);
			this.InvalidatePaneControls(true, false, true);
			this.InvalidateUnpinnedTabAreas(true, true);

			this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.Appearance));
			this.DirtyChildElements();
		}

		#endregion // OnTouchModeChanged

		#region SplitterBarWidthResolved

		internal int SplitterBarWidthResolved
		{
			get
			{
				int resolvedWidth = this.SplitterBarWidth;

				// A width of zero is returned unchanged, so a hidden splitter stays hidden in
				// touch mode. Otherwise the width only grows: with SplitterBarWidth 4 and a touch
				// element width of 12, the result is 12.
				if ( this.AreTouchMetricsEnabled && resolvedWidth > 0)
				{
					Size touchSize = TouchUtilities.GetTouchElementSize(TouchElementSizes.MiddleToolbar);

					return Math.Max(resolvedWidth, touchSize.Width);
				}

				return resolvedWidth;
			}
		}

		#endregion // SplitterBarWidthResolved

		#endregion // Touch

		#region MenuItemInfo internal struct

		/// <summary>
		/// Pairs a pane with the action that a context menu item performs on it.
		/// </summary>
		private struct MenuItemInfo
		{
			public MenuItemAction action;
			public DockablePaneBase pane;

			internal MenuItemInfo(DockablePaneBase pane, MenuItemAction action)
			{
				this.action = action;
				this.pane = pane;
			}
		}
		#endregion // MenuItemInfo internal struct	

		#region MenuItemAction Private Enum
		private enum MenuItemAction
		{
			Hide,
			Float,
			AutoHide,	
			Activate,
			MdiChild,
		}
		#endregion // MenuItemAction Private Enum

		#region Delegates

		private delegate bool DoesPaneMeetCriteria(DockablePaneBase pane, object criteria);

		private delegate void ProcessNavigatorItemActivationHandler(ValueListItem selectedItem, bool isSelectedItemInPaneList);

		#endregion // Delegates

		#region MessageFilterManager private class
		private class MessageFilterManager : IMessageFilter
		{
			/// <summary>
			/// ThreadStatic gives each UI thread its own filter instance and manager list, because
			/// message filters run per thread.
			/// </summary>
			[ThreadStatic]
			static MessageFilterManager instance;

			static MessageFilterManager Instance
			{
				get
				{
					if (MessageFilterManager.instance == null)
						MessageFilterManager.instance = new MessageFilterManager();

					return MessageFilterManager.instance;
				}
			}

			private MessageFilterManager() { }

			/// <summary>
			/// Weak references let a registered manager be collected without first being
			/// unregistered. Entries whose target has died are pruned during each add, remove and
			/// Ctrl+Tab scan.
			/// </summary>
			List<WeakReference> managerList;
			bool isMessageFilterActive;

			internal static void AddManager(UltraDockManager manager)
			{
				Instance.AddDockManager(manager);
			}

			internal static void RemoveManager(UltraDockManager manager)
			{
				Instance.RemoveDockManager(manager);
			}

			private void AddDockManager(UltraDockManager manager)
			{
				if (this.managerList == null)
					this.managerList = new List<WeakReference>();

				bool found = false;

				// The walk goes backwards so that RemoveAt does not shift entries that have not
				// been checked yet. Adding the same manager twice is prevented by the found flag.
				for (int i = this.managerList.Count - 1; i >= 0; --i)
				{
					UltraDockManager existingManager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

					if (existingManager == null)
						this.managerList.RemoveAt(i);
					else
					if (existingManager.Equals(manager))
						found = true;
				}

				if (!found)
					this.managerList.Add(new WeakReference(manager));

				// The filter is added only once per thread. If adding it throws, the exception is
				// swallowed and the flag stays false, so the next AddDockManager tries again.
				if (!this.isMessageFilterActive)
				{
					try
					{
						SecurityPermission secPerm
							= new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

						if (Infragistics.Win.Utilities.CanAssert)
							secPerm.Assert();

						Infragistics.Win.Utilities.AddMessageFilter(this);
						this.isMessageFilterActive = true;
					}
					catch
					{
					}
				}
			}

			private void RemoveDockManager(UltraDockManager manager)
			{
				if (this.managerList == null || this.managerList.Count == 0)
					return;

				for (int i = this.managerList.Count - 1; i >= 0; --i)
				{
					UltraDockManager existingManager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

					if (existingManager == null)
						this.managerList.RemoveAt(i);
					else 
					if (existingManager.Equals(manager))
						this.managerList.RemoveAt(i);
				}

				// The filter is taken off the thread only when the last live manager is removed.
				if (this.isMessageFilterActive && this.managerList.Count == 0)
				{
					try
					{
						SecurityPermission secPerm
							= new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

						if (Infragistics.Win.Utilities.CanAssert)
							secPerm.Assert();

						Infragistics.Win.Utilities.RemoveMessageFilter(this);
						this.isMessageFilterActive = false;
					}
					catch
					{
					}
				}		
			}
			#region IMessageFilter Interface Implementation
			bool IMessageFilter.PreFilterMessage(ref Message msg)
			{
				if (this.managerList == null || this.managerList.Count == 0)
					return false;

				bool controlIsDown = (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0;

				// Only a Tab key-down while Ctrl is held is handled. Every other message passes
				// through untouched (return false).
				if ((msg.Msg == NativeWindowMethods.WM_KEYDOWN) && ((int)msg.WParam == (int)Keys.Tab) && controlIsDown)
				{
					// retrieve the first manager in the list that is not showing the navigator (NOTE: we cannot filter this in the loop
					// because we want to check for managers that are already showing the navigator across all UltraDockManagers).
					UltraDockManager manager = null;
					bool foundManagerWhoIsShowingNavigator = false;

					// This first pass prunes dead entries and checks whether any manager on the
					// thread already shows a navigator. In that case the keystroke is passed on so
					// the open navigator can handle it.
					for (int i = this.managerList.Count - 1; i >= 0; --i)
					{
						manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

						if (manager == null)
						{
							this.managerList.RemoveAt(i);
							continue;
						}
						else
						{
							if (manager.isShowingNavigator)
								foundManagerWhoIsShowingNavigator = true;
						}
					}

					if (foundManagerWhoIsShowingNavigator)
						return false;

					// This second pass runs forward, so the manager registered earliest that can
					// show a navigator wins. For example, if A and then B were added and A cannot
					// show one, B shows it.
					for (int i = 0; i < this.managerList.Count; ++i)
					{
						manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

						if (manager != null && manager.CanShowNavigator)
						{
							bool isShiftKeyDown = (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != 0;

							// Shift selects the direction passed to the navigator. Returning true
							// consumes the keystroke so the focused control never sees Ctrl+Tab.
							manager.ShowNavigatorInternal(true, isShiftKeyDown);
							return true;
						}
					}
				}

				return false;
			}
			#endregion  IMessageFilter Interface Implementation
		}
		#endregion MessageFilterManager private class

		#region UltraDockManagerApplicationSettings public class
		/// <summary>
		/// Custom application settings that may be used and persisted in combination with the ApplicationSettingsBase object.
		/// </summary>
		[SettingsGroupName("Infragistics.Win.UltraWinDock.UltraDockManager")]
		public class UltraDockManagerApplicationSettings : UltraApplicationSettingsBase
		{
			/// <summary>
			/// Initializes a new instance of the specialized ApplicationSettingsBase class.
			/// </summary>
			public UltraDockManagerApplicationSettings(IComponent owner, string settingsKey)
				: base(owner, settingsKey) { }

			/// <summary>
			/// The BinaryData setting.
			/// </summary>
			[UserScopedSetting]
			public byte[] BinaryData
			{
				get
				{
					// The value is stored under the key "BinaryData" in the settings store and
					// cast back on read.
					return (byte[])this["BinaryData"];
				}
				set
				{
					this["BinaryData"] = value;
				}
			}

			/// <summary>
			/// The XmlData setting.
			/// </summary>
			[UserScopedSetting]
			public String XmlData
			{
				get
				{
					return (String)this["XmlData"];
				}
				set
				{
					this["XmlData"] = value;
				}
			}

		}
		#endregion UltraDockManagerApplicationSettings public class

		#region MdiTabStopHelper Class
		private class MdiTabStopHelper
		{
			/// <summary>
			/// The MDI parent whose children are changed.
			/// </summary>
			private Form mdiForm;
			/// <summary>
			/// Maps each changed child form to its TabStop value from before the change.
			/// </summary>
			private Hashtable oldTabStops;

			private MdiTabStopHelper(System.Windows.Forms.Form mdiForm)
			{
				this.mdiForm = mdiForm;

				Form[] childForms = mdiForm.MdiChildren;
				this.oldTabStops = new Hashtable(childForms.Length);

				for (int i = 0; i < childForms.Length; i++)
				{
					Form child = childForms[i];

					// The active MDI child keeps its TabStop. Only the other children are recorded
					// and set to false.
					if (child != mdiForm.ActiveMdiChild)
					{
						this.oldTabStops.Add(child, child.TabStop);
						child.TabStop = false;
					}
				}
			}

			internal static UltraDockManager.MdiTabStopHelper PrepareTabStops(Form mdiForm)
			{
				// Returns null when the form is null or is not an MDI container, so callers must
				// check the result before calling Restore.
				if (mdiForm != null && mdiForm.IsMdiContainer)
					return new MdiTabStopHelper(mdiForm);

				return null;
			}

			/// <summary>
			/// Restores the old tab stop values prior to displaying the navigator form.
			/// </summary>
			public void Restore()
			{
				IDictionaryEnumerator enumerator = this.oldTabStops.GetEnumerator();

				while (enumerator.MoveNext())
				{
					Form form = (Form)enumerator.Key;
					bool oldValue = (bool)enumerator.Value;

					// Children disposed since the change are skipped, because setting TabStop on
					// them would act on a dead form.
					if (!form.Disposing && !form.IsDisposed)
						form.TabStop = oldValue;
				}
			}
		}
		#endregion //MdiTabStopHelper Class
	}
}
