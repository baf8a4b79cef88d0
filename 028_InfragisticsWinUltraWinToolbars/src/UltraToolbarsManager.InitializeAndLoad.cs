using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.Versioning;

using System.Windows.Forms.Layout;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Serialization;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component used to manage the display and navigation of toolbars and menus in winforms apps.
	/// </summary>
	/// <seealso cref="UltraToolbar"/>
	/// <seealso cref="PopupMenuTool"/>
	/// <seealso cref="ButtonTool"/>
	/// <seealso cref="ContextMenuTool"/>
	/// <seealso cref="PopupColorPickerTool"/>
	/// <seealso cref="PopupGalleryTool"/>
	/// <seealso cref="StateButtonTool"/>
    /// <seealso cref="ListTool"/>
    /// <seealso cref="ComboBoxTool"/>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged, Notifications.INotificationBadgeSettingsOwner
	{
		private void InitializeFrom(UltraToolbarsStreamer uts)
		{
			if (null != this.appearances)
			{
				this.appearances.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.appearances.Dispose();
			}

			this.appearances = uts.appearances;

			if (null != uts.appearances)
			{
				// We need to hook up appearances with the manager so the icons for XP style toolbar
				// menus can be retrieved from two icon stips (for on and off images).
				//
				this.appearances.Initialize( this );

				this.appearances.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
			
			if (null != this.appearanceHolder)
			{
				this.appearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.appearanceHolder.Reset();
			}

			this.appearanceHolder = uts.appearanceHolder;

			if (null != uts.appearanceHolder)
			{
				this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if (null != this.dockAreaAppearanceHolder)
			{
				this.dockAreaAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.dockAreaAppearanceHolder.Reset();
			}

			this.dockAreaAppearanceHolder = uts.dockAreaAppearanceHolder;

			if (null != uts.dockAreaAppearanceHolder)
			{
				this.dockAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if (null != this.dockAreaVerticalAppearanceHolder)
			{
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.dockAreaVerticalAppearanceHolder.Reset();
			}

			this.dockAreaVerticalAppearanceHolder = uts.dockAreaVerticalAppearanceHolder;

			if (null != uts.dockAreaVerticalAppearanceHolder)
			{
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
			if (null != this.horizontalToolbarGrabHandleAppearanceHolder)
			{
				this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.horizontalToolbarGrabHandleAppearanceHolder.Reset();
			}

			this.horizontalToolbarGrabHandleAppearanceHolder = uts.horizontalToolbarGrabHandleAppearanceHolder;

			if (null != uts.horizontalToolbarGrabHandleAppearanceHolder)
			{
				this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.horizontalToolbarGrabHandleWidth = uts.horizontalToolbarGrabHandleWidth;
			this.verticalToolbarGrabHandleHeight = uts.verticalToolbarGrabHandleHeight;

			if (null != this.verticalToolbarGrabHandleAppearanceHolder)
			{
				this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.verticalToolbarGrabHandleAppearanceHolder.Reset();
			}

			this.verticalToolbarGrabHandleAppearanceHolder = uts.verticalToolbarGrabHandleAppearanceHolder;

			if (null != uts.verticalToolbarGrabHandleAppearanceHolder)
			{
				this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.alwaysShowMenusExpanded = uts.alwaysShowMenusExpanded;
			this.floatingToolbarFadeDelay = uts.floatingToolbarFadeDelay;
			this.imageTransparentColor = uts.imageTransparentColor;
			this.lockToolbars = uts.lockToolbars;
			this.mdiMergeable = uts.mdiMergeable;
			this.menuAnimationStyle = uts.menuAnimationStyle;
			
			if (null != this.menuSettings)
			{
				this.menuSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.menuSettings.Dispose();
			}

			this.menuSettings = uts.menuSettings;

			if (null != uts.menuSettings)
			{
				this.menuSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// The mergedTools can never be null.
			//
			if (null != this.mergedTools)
			{
				this.mergedTools.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.mergedTools.ClearInternal();
			}

			this.mergedTools = uts.mergedTools;

			// The mergedTools can never be null.
			//
			if (null != uts.mergedTools)
			{
				this.mergedTools.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
			
			if (null != this.optionSets)
			{
				this.optionSets.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.optionSets.Dispose();
			}

			this.optionSets = uts.optionSets;

			if (null != uts.optionSets)
			{
				// Virtualization
				// Added VersionChanged event on OptionSets so we can dirty the child elements so
				// the toolbar items get re-initialized and rendering updated to match the styles
				// of option sets to which the tools belong. This event needs to also be hooked
				// up here because exposed OptionSets property returns the OptionSetHolder.OptionSets
				// and if the persistence code sets this.OptionSets, the event wont be hooked up
				// thus we need to additionally hook it up explicitly here.
				//
				// -----------------------------------------------------------------------------
				// SubObjectPropChangeHandler subsumes VersionChanged event as well.
				this.optionSets.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				// ---------------------------------------------------------------------------
			}

			this.rightAlignedMenus = uts.rightAlignedMenus;
			this.showFontNamesInFont = uts.showFontNamesInFont;
			this.showFullMenusDelay = uts.showFullMenusDelay;
			this.showMenuShadows = uts.showMenuShadows;
			this.showQuickCustomizeButton = uts.showQuickCustomizeButton;
			this.showShortcutsInToolTips = uts.showShortcutsInToolTips;
			this.showToolTips = uts.showToolTips;
			this.style = uts.style;
			this.ResetCachedResolvedStyle( );

			if (null != this.toolbars)
			{
				this.toolbars.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.toolbars.Dispose();
			}
          

			this.toolbars = uts.toolbars;

			// Do this only if the toolbars is not null. After deserialization it should be not
			// null. Also I removed serialization of toolbars null and now they are always
			// initialized so it won't be null even after a new UTM is created and deserialization
			// does not occur.
			//
			if ( null != uts.toolbars )
				this.toolbars.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			
			if (null != this.toolbarSettings)
			{
				this.toolbarSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.toolbarSettings.Dispose();
			}

			this.toolbarSettings = uts.toolbarSettings;

			if (null != uts.toolbarSettings)
			{
				this.toolbarSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);		
			}

			this.toolSortingPrecedence = uts.toolSortingPrecedence;
			this.useLargeImagesOnMenu = uts.useLargeImagesOnMenu;
			this.useLargeImagesOnToolbar = uts.useLargeImagesOnToolbar;
			
			// Added UltraToolbarsManagerSettings class and moved some properties into that class.
			// Added ToolbarSettings and MenuSettings to the UltraToolbarsManager. Use the new classes
			// instead of this file so we can maintain backward compatibility in the serialization...
			//
			this.runtimeCustomizationOptions = uts.runtimeCustomizationOptions;
			this.toolTipDisplayStyle = uts.toolTipDisplayStyle;

			// Save the ribbon customizer provider.
			//
			IRibbonCustomizationProvider ribbonCustomizer = null;

			if (null != this.ribbon)
			{
				this.ribbon.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				
				// The UIElementRibbon will hook the user pref change and we need to unhook.
				//
				this.ribbon.Metrics.UnhookUserPreferenceChanged();

				// Save the ribbon customizer provider.
				//
				ribbonCustomizer = this.ribbon.RibbonCustomizationProvider;
				
				this.ribbon.Dispose();
			}

			this.ribbon = uts.ribbon;

			if (null != uts.ribbon)
			{
				this.ribbon.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// Restore the ribbon customizer provider.
			//
			if (ribbonCustomizer != null)
				this.Ribbon.RibbonCustomizationProvider = ribbonCustomizer;

			if (null != this.tools)
			{
				this.tools.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.tools.Dispose();
			}

			this.tools = uts.tools;

			if (null != uts.tools)
			{
				this.tools.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.formDisplayStyle = uts.formDisplayStyle;

			if ( null != this.miniToolbar )
			{
				this.miniToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.miniToolbar.Dispose( );
			}
			
			this.miniToolbar = uts.miniToolbar;

			if ( null != uts.miniToolbar )
				this.miniToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			#region NavigationToolbar

			if (null != this.navigationToolbar)
			{
				this.navigationToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.navigationToolbar.Dispose();
			}

			this.navigationToolbar = uts.navigationToolbar;

			if (this.navigationToolbar != null)
				this.navigationToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			#endregion NavigationToolbar

			this.touchEnabled = uts.touchEnabled;

			#region NotificationBadgeSettings

			if (null != this.notificationBadgeSettings)
			{
				this.notificationBadgeSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.notificationBadgeSettings.Dispose();
			}

			this.notificationBadgeSettings = uts.notificationBadgeSettings;

			if (null != this.notificationBadgeSettings)
			{
				this.notificationBadgeSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			#endregion // NotificationBadgeSettings

			this.multiMonitorDropDownBehavior = uts.multiMonitorDropDownBehavior;
		}
		internal void InitializeSystemMenu(IntPtr hMenu)
		{
			this.InitializeSystemMenu(hMenu
				, this.ActiveMdiChildForm
				, ref this.systemMenu
				, ref this.systemMenuImage
				, ref this.systemMenuImageStream
				, this.SystemMenuToolbar
				, SystemMenuSource.ActiveMdiChild);
		}

		private void InitializeSystemMenu(IntPtr hMenu, Form form, ref SystemMenuTool systemMenu, ref Image systemMenuImage, ref Stream systemMenuImageStream, UltraToolbarBase systemMenuToolbar, SystemMenuSource menuSource)
		{
			// release the image and stream from the previous initialization
			//
			if (null != systemMenuImage)
			{
				systemMenuImage.Dispose();
				systemMenuImage = null;
			}

			if (null != systemMenuImageStream)
			{
				systemMenuImageStream.Close();
				systemMenuImageStream = null;
			}

			if (null == systemMenuToolbar)
				return;

			Icon formIcon = form.Icon;

			if (null != formIcon)
			{
				Size imageSize;

				if (systemMenuToolbar.ToolbarType == ToolbarType.TabItemAreaToolbar)
					imageSize = SystemInformation.SmallIconSize;
				else
					imageSize = systemMenuToolbar.UseLargeImagesResolved ? this.ImageSizeLargeResolved : this.ImageSizeSmallResolved;

				try
				{
					bool useIconStream = true;

					// try to get a version of the icon in the size we need
					//
					if (formIcon.Size != imageSize)
					{
						try
						{
							Icon sizedIcon = new Icon(formIcon, imageSize);

							if (sizedIcon.Size != formIcon.Size)
							{
								systemMenuImage = sizedIcon.ToBitmap();
								useIconStream = false;
							}

							if (sizedIcon != formIcon)
								sizedIcon.Dispose();
						}
						catch
						{
						}
					}

					if (useIconStream)
					{
						systemMenuImageStream = new MemoryStream();
						formIcon.Save(systemMenuImageStream);
						systemMenuImageStream.Position = 0;

						try
						{
							systemMenuImage = Image.FromStream(systemMenuImageStream);
						}
						catch
						{
							systemMenuImageStream.Close();
							systemMenuImageStream = null;

							// fall back to a small version of the icon
							//
							Icon smallIcon = null;

							if (formIcon.Size.Width > 16)
							{
								try
								{
									smallIcon = new Icon(formIcon, new Size(16, 16));
								}
								catch
								{
								}
							}

							if (null != smallIcon)
							{
								systemMenuImage = smallIcon.ToBitmap();
								smallIcon.Dispose();
							}
							else
								systemMenuImage = formIcon.ToBitmap();
						}
					}
				}
				catch
				{
				}
			}

			try
			{
				// nothing to do if the menu was already created for this toolbar and handle
				//
				if (null != systemMenu && object.ReferenceEquals(systemMenu.OwnerInternal, systemMenuToolbar) && systemMenu.Handle == hMenu)
					return;

				systemMenu = new SystemMenuTool(systemMenuToolbar, hMenu, menuSource);
				systemMenu.PopuplateMenu(false);
			}
			finally
			{
				if (null != systemMenu)
				{
					if (null != systemMenuImage)
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = systemMenuImage;
					else
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.GetCachedBitmap(CachedBitmapIndex.DefaultForm);
				}

				this.DirtyChildElements();
			}
		}

		private void InitUserPreferenceChanged()
		{
			this.userPreferenceChangedTracker = new UserPreferenceChangedTracker(this);
		}

		/// <summary>
		/// Sets the manager of the active mdi child form.
		/// </summary>
		/// <param name="newActiveMdiChildManager">Manager of the mdi child that is becoming active</param>
		/// <param name="calledFromMdiChildActivate">True if called while processing the activation of an mdi child</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InternalSetActiveMdiChildManager(UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate)
		{
			this.InternalSetActiveMdiChildManager(newActiveMdiChildManager, calledFromMdiChildActivate, false);
		}

		private void InternalSetActiveMdiChildManager(UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool remergeIfUnchanged)
		{
			UltraToolbarsManager oldActiveMdiChildManager = this.activeMdiChildManager;
			bool changed = false;
			bool wasMergedAtLeastOnce = this.hasBeenMergedAtLeastOnce;
			this.hasBeenMergedAtLeastOnce = true;

			Form form = this.FindForm();
			Form activeMdiChild = null;

			if (null != form && form.IsMdiContainer)
			{
				activeMdiChild = form.ActiveMdiChild;

				if (!this.formLoadProcessingDone)
					this.OnFormLoad(form, EventArgs.Empty);
			}

			bool wasActiveMdiChildManagerChanging = this.isActiveMdiChildManagerChanging;

			try
			{
				this.isActiveMdiChildManagerChanging = true;

				this.ForceExitEditMode();
				this.PopupManager.CloseAllPopups();
				this.InternalSetActiveTool(null, false, true);
				this.toolOwnerWithCapture = null;

				// unmerge the previously active child
				//
				if (null != this.activeMdiChildManager)
				{
					if (!calledFromMdiChildActivate || this.mdiMergeable)
					{
						this.DisconnectMergedTools();

						Form childForm = this.activeMdiChildManager.FindForm();

						if (null != childForm)
							childForm.ResumeLayout(true);

						if (this.activeMdiChildManager.MdiParentManagerInternal == this)
							this.activeMdiChildManager.InternalSetMdiParentManager(null);

						if (!this.MdiMergeable || !this.activeMdiChildManager.MdiMergeable)
							this.activeMdiChildManager.ShowFloatingWindows(null == form || !form.IsMdiContainer);

						if (null != this.activeMdiChildManager.DockWithinContainer)
							this.activeMdiChildManager.DirtyAllElements();

						this.activeMdiChildManager = null;
						changed = true;
					}
				}

				if (!calledFromMdiChildActivate)
				{
					this.activeMdiChildManager = newActiveMdiChildManager;
				}
				else if (null != activeMdiChild)
				{
					if (this.MdiMergeable)
					{
						this.activeMdiChildManager = FromForm(activeMdiChild);

						if (null != this.activeMdiChildManager && !this.activeMdiChildManager.MdiMergeable)
							this.activeMdiChildManager = null;
					}
				}
				else
				{
					// there is no active mdi child anymore
					//
					this.SetNonManagedActiveMdiChildForm(null);
					this.RestoreMenus();

					UltraToolbarBase systemMenuToolbar = this.SystemMenuToolbar;

					if (null != systemMenuToolbar)
					{
						UIElement toolbarElement = systemMenuToolbar.UIElement;

						if (null != toolbarElement)
							toolbarElement.DirtyChildElements(true);
					}

					return;
				}

				if (null == this.activeMdiChildManager)
				{
					this.SetNonManagedActiveMdiChildForm(activeMdiChild);
					this.CheckMdiChildWindowState();
					return;
				}

				if (calledFromMdiChildActivate && !this.activeMdiChildManager.MdiMergeable)
					this.SetNonManagedActiveMdiChildForm(activeMdiChild);
				else
					this.HookActiveMdiChildEvents(activeMdiChild);

				if (this.activeMdiChildManager == oldActiveMdiChildManager && !remergeIfUnchanged)
				{
					this.CheckMdiChildWindowState();
					return;
				}

				this.activeMdiChildManager.InternalSetMdiParentManager(this);
				this.CheckMdiChildWindowState();
				this.MergeMdiChild(this.activeMdiChildManager);

				if (calledFromMdiChildActivate)
				{
					if (!this.MdiMergeable || !this.activeMdiChildManager.MdiMergeable)
						this.activeMdiChildManager.ShowFloatingWindows(true);
				}
				else
				{
					this.activeMdiChildManager.ShowFloatingWindows(false);
				}

				this.activeMdiChildManager.DirtyChildElements(false);

				// make sure visible floating toolbars have a floating window
				//
				foreach (UltraToolbar toolbar in this.Toolbars)
				{
					if (toolbar.VisibleResolved && toolbar.DockedPosition == DockedPosition.Floating && null == this.GetFloatingWindow(toolbar))
						this.AddToolbarToDockArea(toolbar);
				}

				changed = true;
			}
			finally
			{
				this.isActiveMdiChildManagerChanging = wasActiveMdiChildManagerChanging;

				if (changed)
				{
					this.DirtyChildElements();

					if (null != this.newMdiChildInitializing && null != this.newMdiChildInitializing.DockWithinContainer)
					{
						this.newMdiChildInitializing.DockWithinContainer.ResumeLayout(true);

						Form dockForm = this.DockWithinContainer as Form;
						ITabbedMdiManager tabbedMdiManager = null == dockForm ? null : Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(dockForm);

						if (null != tabbedMdiManager && tabbedMdiManager.Enabled)
							this.DockWithinContainer.BeginInvoke(new MethodInvoker(this.ResetDockContainerRedrawState));
						else
							this.SetRedraw(true);
					}
				}

				this.newMdiChildInitializing = null;

				if (null == this.activeMdiChildManager && null == oldActiveMdiChildManager)
					this.hasBeenMergedAtLeastOnce = wasMergedAtLeastOnce;

				if (null != oldActiveMdiChildManager && oldActiveMdiChildManager != this.ActiveMdiChildManager && !oldActiveMdiChildManager.IsDisposed)
				{
					bool wasInitializingDockAreas = oldActiveMdiChildManager.isInitializingDockAreasAfterBecommingInactiveMdiChild;

					try
					{
						oldActiveMdiChildManager.isInitializingDockAreasAfterBecommingInactiveMdiChild = true;
						oldActiveMdiChildManager.InitializeDockAreaToolbars();
					}
					finally
					{
						oldActiveMdiChildManager.isInitializingDockAreasAfterBecommingInactiveMdiChild = wasInitializingDockAreas;
					}
				}
			}
		}

		// Task Pane Glassing
		private void InvalidateActiveTaskPaneToolbar()
		{
			if (this.mdiParentManager == null && this.lastActiveTaskPane != null)
				this.InvalidateToolbar(this.lastActiveTaskPane.HeaderToolbar);
		}

		internal void InvalidateNonClientAreas()
		{
			// this should really just invalidate non-client of toolbars and dockareas. but for
			// now don't bother. in the future we should offer a property on those objects to
			// expose the NonClientArea object so it can be invalidated from there directly.
			if (this.currentFormDisplayStyle != FormDisplayStyle.RibbonCaptionArea)
			{
				if(this.dockAreas != null)
				{
					for(int i = 0; i < this.dockAreas.Length; i++)
					{
						this.dockAreas[i].InvalidateNonClientAreas();
					}
				}
			}
			else
			{
				if (this.HasRibbon)
					this.Ribbon.DirtyRibbonCaptionElement();
			}
		}				
		
		private void InvalidateOverlayControl()
		{
			if ( !this.IsDesignMode )
                return;
			try
			{
                Type selectionUIServiceType = Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");
				if (null == selectionUIServiceType)
					return;
				
				object selectionUIService = this.GetService(selectionUIServiceType);
				if (null == selectionUIService)
					return;

				try
				{
					MethodInfo syncSelectionMethod = selectionUIServiceType.GetMethod("SyncSelection");
					if (null != syncSelectionMethod)
						syncSelectionMethod.Invoke(selectionUIService, new Type[] { });
					return;
				}
				catch 
				{
					// Do nothing.
				}
			}
			finally
			{
				ISelectionService selSvc = this.GetService( typeof( ISelectionService ) ) as ISelectionService;

				if ( null != selSvc && selSvc.GetComponentSelected( this.DockWithinContainer ) )
				{
					object[] comps = new object[] { this.DockWithinContainer };
					bool refreshProps = selSvc.PrimarySelection == this.DockWithinContainer;

					selSvc.SetSelectedComponents( comps, SelectionTypes.Remove );
					selSvc.SetSelectedComponents( comps, SelectionTypes.Add );

					if ( refreshProps )
					{
						// This is to refresh the property browser. We don't always have a way to determine
						// if the property browser is open and showing this control but we can issue a 
						// select on it to get it's attention.
						//
						selSvc.SetSelectedComponents( comps, SelectionTypes.Click );
					}
				}
			}
		}

		internal void InvalidateToolbar(UltraToolbar toolbar)
		{
			// Ignore if the toolbar is null.
			//
			if ( null == toolbar )
				return;

			UltraToolbar theToolbar = null == toolbar.OwningTaskPaneToolbar ? 
				toolbar : toolbar.OwningTaskPaneToolbar;
			
			UltraToolbarsDockArea controlBar = this.GetToolbarDockArea(theToolbar);
			if (null == controlBar || !controlBar.Visible || !controlBar.IsHandleCreated )
				return;

			UIElement mainUIElement = ((IUltraControlElement)controlBar).MainUIElement;
			if (null == mainUIElement)
				return;
			
			mainUIElement = mainUIElement.GetDescendant( toolbar.UIElementType, toolbar );
			
			if (null != mainUIElement)
				mainUIElement.Invalidate();
		}

		// This is needed to determine whether an editor/combo/preview editor is in edit 
		// mode on the form and should receive input directly.
		//
		private bool IsEditorOnActiveForm(EmbeddableEditorBase editor)
		{
			// first make sure that where the editor is really is only if the form is active.
			// if for some reason we lose focus we should consider these messages input for
			// the form and not the editor since the editor at that point cannot have focus
			// thus receive input directly
			if (false == this.IsFormActiveInternal)
				return false;

			// make sure its in edit mode
			if (false == editor.IsInEditMode)
				return false;

			EmbeddableUIElementBase editorElement = editor.ElementBeingEdited;
			Control control = editorElement == null ? null : editorElement.Control;

			// the element should have a control associated with it but validate anyway
			if (control == null)
				return false;

			// check to see whether its on the same form as the tab/form (its in the active form tree)
			return Infragistics.Win.Utilities.IsActiveFormRelated(control);
		}

		private static bool IsDescendantOf( IntPtr potentialDescendant, IntPtr potentialAncestor )
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Win.Utilities.CanAssert )
					permission.Assert();

				// Used Control.FromHandle instead of Control.ControlCollection.Contains.
				// FromHandle method will find a Control in any application whereas
				// Control.ControlCollection.Contains will only look at the parent controls.
				//
				Control potentialDescendantControl = Control.FromHandle( potentialDescendant );
				Control potentialAncestorControl = Control.FromHandle( potentialAncestor );
				if ( null == potentialDescendantControl || null == potentialAncestorControl )
					return false;

				if (potentialDescendantControl.InvokeRequired || potentialAncestorControl.InvokeRequired)
					return false;

				Control ancestor = potentialDescendantControl.Parent;
				while( null != ancestor && ancestor.Handle != potentialAncestor )
					ancestor = ancestor.Parent;

				if ( null != ancestor )
					return ancestor.Handle == potentialAncestor;

				return false;
			}
			catch ( System.Security.SecurityException )
			{
				return false;
			}
		}

		private bool IsDockAreaValid(UltraToolbarsDockArea dockArea, Control parent)
		{
			if (null == dockArea)
				return false;

			if (dockArea.ToolbarsManager != this)
				return false;

			if (dockArea.IsDisposed)
				return false;

			// for MDI dock areas we don't add them to the child control
			// collection so we should still do it here.
			//
			if (false == parent.Controls.Contains(dockArea))
				dockArea.Parent = parent;

			return true;
		}

		private static bool IsFullScreen(System.Drawing.Rectangle clientRect)
		{
			Screen screen = Infragistics.Win.Utilities.ScreenFromRectangle(clientRect);
			Rectangle rect = Rectangle.Intersect(screen.Bounds, clientRect);

			return rect.Height == screen.Bounds.Height;
		}


        private void LoadHelper(System.IO.Stream stream, bool loadAsBinary)
        {
            UltraToolbarsManager.UsingBinaryFormat = loadAsBinary;

            UltraToolbarsStreamer uts = null;

            IFormatter iformatter = null;
            System.Windows.Forms.Control containerControl = this.dockWithinContainer;

            // suspend layout on the dock container while loading.
            //
			if ( null != containerControl )
				containerControl.SuspendLayout( );

            // The serializer should be disabled so we won't set any properties that are not persisted.
            //
			bool serializerEnabled = ((IUltraComponent)this).DesignerChangeNotificationsEnabled;
            ((IUltraComponent)this).DesignerChangeNotificationsEnabled = false;

            try
            {
                this.loading = true;

				// Don't remove the controls. We'll just keep a list of them, then we put them
				// back below.
				//
				if (null != containerControl)
				{
					this.ReparentContainedControls(false);
				}

                // We should close all popups before doing anything else.
                //
                this.PopupManager.CloseAllPopups();

                // Close all open submenus.
                //
                this.CloseAllOpenToolbarSubmenus();

				// The PopupMenuExpandedUIElement was caching the last clicked item,
				// then automatically expanding the submenu when the Parent ChildElements
				// changed. 
				this.LeftButtonDownOnMenuItem = false;

				// set the asseblyformat to serialize simple by default
				//
				if (loadAsBinary)
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					iformatter = binaryFormatter;
				}
				else
				{
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
					soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					iformatter = soapFormatter;
				}

				// Use the binder for this object so we don't have to have special handling 
				// for the different versions. Instead we will use the Serialization.Binder type
				// descendent where we can offer special processing..
				//
				iformatter.Binder = new Serialization.Binder();

				// rethrow a failure to read the stream (e.g. an old v1 file) as a
				// file format exception
				//
				try
				{
					uts = iformatter.Deserialize(stream) as UltraToolbarsStreamer;
				}
				catch (Exception e)
				{
					throw new ApplicationException(SR.GetString("LE_V2_Exception_108"), e);
				}
	
				// Use our own loadversion so the cached metrics will be invalidated.
				//
				this.cachedToolsVersion = -1;
				this.loadVersion++;

				if (null != uts)
				{
					// We were stomping the captionSystemMenu when deserializing which
					// caused us to not remove it when the stream is reloaded.
					//
					if (null != this.captionSystemMenu)
					{
						this.captionSystemMenu.Dispose();
						this.captionSystemMenu = null;
					}

					if (null != this.systemMenu)
					{
						this.systemMenu.Dispose();
						this.systemMenu = null;
					}

					// We should not allow reload over the top of existing toolbars.  This allows the 
					// developer to reload a UTM off a byte stream, and restore the UTM 
					// toolbars to their state previous to the changes.
					ToolbarsCollection.ToolbarEnumerator toolbarEnumerator = this.toolbars.GetEnumerator();
					try 
					{ 
						while (toolbarEnumerator.MoveNext()) 
						{
							// get the next instance 
							UltraToolbar toolbar = (UltraToolbar)toolbarEnumerator.Current;
							this.RemoveToolbarFromDockArea( toolbar );
						}
					} 
						// ensure that the enumerator is closed 
					finally 
					{ 
						IDisposable disposable = toolbarEnumerator as IDisposable;
						if ( disposable != null)
						{
							disposable.Dispose()
								;
						}
					}


					this.InitializeFrom( uts );
					
				}
				
				if ( this.Initializing )
				{
					// Hookup of tools happens in ISupportInitialize.EndInit. Set a flag here
					// and hook up of metrics etc... will happen in EndInit.
					//
					this.deserializedObjectsNeedToBeHookedUp = true;
				}
				else
				{
					// Hookup of tools happens in ISupportInitialize.EndInit.
					//
					this.deserializedObjectsNeedToBeHookedUp = false;
					this.HookupDeserializedObjects( );
				}

				// NAS 6.1 Document View Glass
				//
				this.DelayedRefreshGlass( );

				// this.LastHideToolbarsSetting is a cached value, which is not persisted.
				// If FormDisplayStyle is persisted as FormDisplayStyle.Standard while
				// HideToolbarsWhenInactive is persisted as true, EvaluateToolbarVisibility
				// would otherwise see a change and incorrectly hide the toolbars.
				this.lastHideToolbarsSetting = !this.HideToolbarsResolved;

				this.EvaluateToolbarVisibility();

				this.ResetCachedResolvedStyle( );

				// We need to synchronize the FormBorderEx here. In OnUTMFormLoad we bypass the
				// process since we don't want to cause recreation of the control within the 
				// form's event. It's safe to call BeingInvoke from within UTM.Form_Load event.
				//
				// ------------------------------------------------------------------------
				if ( ! this.deserializedObjectsNeedToBeHookedUp )
					this.SynchronizeFormBorderStyle( false );
				// ------------------------------------------------------------------------

				// If any dockareas were invalved while we were deserializing we would not properly 
				// position the dockarea.
				//
				foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
				{
					// Just in case.
					//
					if (null != dockArea)
					{
						// One inconsistency b/n designtime and runtime is that at design time
						// we would always show the dock area. This was causing a problem when
						// loading at runtime if there was a dockarea on another side and the
						// one we were loading wasn't yet visible.
						//
						dockArea.RecreateControlElement();
					}
				}

                this.DirtyChildElements();
            }
			finally
			{
				this.loading = false;

				// Now that we're done loading we need to calc the dock area sizes. Otherwise
				// if the form has a ribbon and ltr toolbar, the ltr toolbar which can contain
				// buttons that double as gallery items will be calculated before the ribbon's
				// area is established and can be the size of the form which will collapse
				// the rest of the form.
				//
				if (this.HasRibbon)
					this.ribbon.RefreshDockAreaSize();

				foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
				{
					if (null != dockArea)
						dockArea.RefreshDockAreaSize();
				}

				// Put the child controls back.
				//
				if (null != containerControl)
				{
					try
					{
						this.ReparentContainedControls(true);
					}
					catch
					{
					}
					containerControl.ResumeLayout(true);
				}

                if (this.customizing)
                    this.NotifyCustomizeModeChange();

                ((IUltraComponent)this).DesignerChangeNotificationsEnabled = serializerEnabled;

				base.NotifyDesignEnvironmentOfChange();
				this.FireEvent( ToolbarEventIds.LoadHelperComplete, EventArgs.Empty );
            }
		}
	}
}
