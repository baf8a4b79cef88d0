using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using Infragistics.Shared.Serialization;
using System.Configuration;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A component representing a collection of toolbars.  It can also handle providing many tools with commands that perform popular actions automatically.
	/// </summary>
	public partial class UltraToolbarsManager : 
		UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, 
		IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, 
		IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient,
		IPersistComponentSettings, IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
	{
		#region Events

		event EventHandler IToolbarsManager.FormDisplayStyleChanged
		{
			add { this.Events.AddHandler( UltraToolbarsManager.EVENT_FORMDISPLAYSTYLECHANGED, value ); }
			remove { this.Events.RemoveHandler(  UltraToolbarsManager.EVENT_FORMDISPLAYSTYLECHANGED, value ); }
		}

		event EventHandler IToolbarsManager.FormActivationChanged
		{
			add { this.Events.AddHandler( UltraToolbarsManager.EVENT_FORMACTIVATIONCHANGED, value ); }
			remove { this.Events.RemoveHandler(  UltraToolbarsManager.EVENT_FORMACTIVATIONCHANGED, value ); }
		}

		void IToolbarsManager.ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// This needs to be done first since in a situation where we're using the glass area, we still need to set the Caption
			// foreground, etc. in all but the rounded style.
			ResolutionOrderInfo roi;
			UIRole toolbarFormBorderRole = StyleUtils.GetRole( this, StyleUtils.Role.ToolbarFormBorder, out roi );
			if ( null != toolbarFormBorderRole )
			{
				// The role runs before the hard-coded colours below, so any property the style
				// library sets is already cleared from requestedProps and the switch will not
				// overwrite it.
				if ( roi.UseStyleBefore || roi.UseStyleAfter )
				{
					// The Active state resolves first so its values win; the Normal pass after it
					// only fills properties Active left unset.
					if (this.DrawCaptionAsActive)
						toolbarFormBorderRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);

					toolbarFormBorderRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				}
			}

			ToolbarFormBorderStyle resolved = this.CurrentToolbarFormBorderStyle;
			switch ( resolved )
			{
				case ToolbarFormBorderStyle.Office2007:
				{
					bool drawCaptionAsActive = this.DrawCaptionAsActive;

					if ( ( AppearancePropFlags.BackColor & requestedProps ) == AppearancePropFlags.BackColor )
					{
						appearance.BackColor = drawCaptionAsActive
							? Office2007ColorTable.Colors.RoundedFormBorderInnermost
							: Office2007ColorTable.Colors.RoundedFormBorderInnermostInactive;
						// XOR clears the flag here only because the enclosing test proved it was
						// set; clearing it marks the property as resolved so later resolvers in
						// the chain leave it alone.
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( ( AppearancePropFlags.BorderColor & requestedProps ) == AppearancePropFlags.BorderColor )
					{
						appearance.BorderColor = drawCaptionAsActive
							? Office2007ColorTable.Colors.RoundedFormBorderOuter
							: Office2007ColorTable.Colors.RoundedFormBorderOuterInactive;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ( ( AppearancePropFlags.BorderColor2 & requestedProps ) == AppearancePropFlags.BorderColor2 )
					{
						appearance.BorderColor2 = drawCaptionAsActive
							? Office2007ColorTable.Colors.RoundedFormBorderMiddle
							: Office2007ColorTable.Colors.RoundedFormBorderMiddleInactive;
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}

					if ( ( AppearancePropFlags.BorderColor3DBase & requestedProps ) == AppearancePropFlags.BorderColor3DBase )
					{
						appearance.BorderColor3DBase = drawCaptionAsActive
							? Office2007ColorTable.Colors.RoundedFormBorderInner
							: Office2007ColorTable.Colors.RoundedFormBorderInnerInactive;
						requestedProps ^= AppearancePropFlags.BorderColor3DBase;
					}
					
					break;
				}
				case ToolbarFormBorderStyle.Office2010:
				{
					bool drawCaptionAsActive = this.DrawCaptionAsActive;

					if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor)
					{
						appearance.BackColor = drawCaptionAsActive
							? Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2
							: Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((AppearancePropFlags.BorderColor & requestedProps) == AppearancePropFlags.BorderColor)
					{
						appearance.BorderColor = drawCaptionAsActive
							? Office2010ColorTable.Colors.RoundedFormBorderOuter
							: Office2010ColorTable.Colors.RoundedFormBorderOuterInactive;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((AppearancePropFlags.BorderColor2 & requestedProps) == AppearancePropFlags.BorderColor2)
					{
						appearance.BorderColor2 = drawCaptionAsActive
							? Office2010ColorTable.Colors.RoundedFormBorderInner
							: Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}

					if ((AppearancePropFlags.BorderColor3DBase & requestedProps) == AppearancePropFlags.BorderColor3DBase)
					{
						appearance.BorderColor3DBase = drawCaptionAsActive
							? Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2
							: Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
						requestedProps ^= AppearancePropFlags.BorderColor3DBase;
					}
					break;
				}
				case ToolbarFormBorderStyle.Office2013:
				{
					bool drawCaptionAsActive = this.DrawCaptionAsActive;

					if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor)
					{
						appearance.BackColor = drawCaptionAsActive
							? Office2013ColorTable.Colors.RibbonCaptionAreaActiveBackColor2
							: Office2013ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					// No BorderColor2 seems to be used since it's not a gradient background - just flat display
					if ((AppearancePropFlags.BorderColor & requestedProps) == AppearancePropFlags.BorderColor)
					{
						appearance.BorderColor = drawCaptionAsActive
							? Office2013ColorTable.Colors.RoundedFormBorderOuter
							: Office2013ColorTable.Colors.RoundedFormBorderOuterInactive;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					break;
				}
				case ToolbarFormBorderStyle.Rounded:
				{
					if ((AppearancePropFlags.BorderColor3DBase & requestedProps) == AppearancePropFlags.BorderColor3DBase)
					{
						appearance.BorderColor3DBase = this.DockWithinContainer.BackColor;
						requestedProps ^= AppearancePropFlags.BorderColor3DBase;
					}
					break;
				}
			}
		}

		ToolbarFormBorderStyle IToolbarsManager.ToolbarFormBorderStyle
		{
			get { return this.CurrentToolbarFormBorderStyle; }
		}

		event EventHandler IToolbarsManager.ToolbarFormBorderStyleChanged
		{
			add { this.Events.AddHandler( UltraToolbarsManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value ); }
			remove { this.Events.RemoveHandler(  UltraToolbarsManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value ); }
		}

		bool IToolbarsManager.ProcessPreFilterMessage( ref Message msg )
		{
			return UltraToolbarsManager.MessageFilterManager.ProcessPreFilterMessage( ref msg, this );
		}

		bool IToolbarsManager.IsGlassSupported
		{
			get { return this.IsGlassSupportedResolved; }
		}

		/// <summary>
		/// Raises the event that signals a change of the resolved form border style.
		/// </summary>
		protected virtual void OnToolbarFormBorderStyleChanged()
		{
			EventHandler handler = (EventHandler)this.Events[ UltraToolbarsManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED ];
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		internal void SynchronizeToolbarFormBorderStyle()
		{
			// Before the container has a handle the resolved style stays at its previous value, so
			// CurrentToolbarFormBorderStyle is only meaningful after the form is shown.
			if (this.DockWithinContainer == null || !this.DockWithinContainer.IsHandleCreated)
				return;

			ToolbarFormBorderStyle newStyle = this.GetResolvedToolbarFormBorderStyle();

			// Returning early on no change prevents redundant region updates and spurious change
			// events on repeated calls.
			if (this.currentToolbarFormBorderStyle == newStyle)
				return;

			this.currentToolbarFormBorderStyle = newStyle;

			// The region is updated before listeners are notified, so handlers see the form
			// already shaped for the new style.
			this.UpdateFormRegion();

			this.OnToolbarFormBorderStyleChanged();
		}

		/// <summary>
		/// Returns the resolved <see cref="ToolbarFormBorderStyle"/> that describes the current aspects of the form of the <see cref="DockWithinContainer"/>.
		/// </summary>
        /// <remarks>
		/// <para class="body">This property will only return a resolved value once the <see cref="DockWithinContainer"/> has been set and the form has been displayed.</para>
		/// </remarks>
		internal ToolbarFormBorderStyle CurrentToolbarFormBorderStyle
		{
			get { return this.currentToolbarFormBorderStyle; }
		}

		internal ToolbarFormBorderStyle GetResolvedToolbarFormBorderStyle()
		{
			// Check for glass support first as this occurs only when the form will actually use the glass area.
			// Otherwise, we will evaluate the ToolbarStyle setting/FormDisplayStyle setting.
			if (this.HasGlassArea)
			{
				switch (this.StyleResolved)
				{
					case ToolbarStyle.ScenicRibbon:
						return ToolbarFormBorderStyle.Glass;
					case ToolbarStyle.Office2010:
						return ToolbarFormBorderStyle.Office2010;
					case ToolbarStyle.Office2013:
						return ToolbarFormBorderStyle.Office2013;
					case ToolbarStyle.Office2000:
					case ToolbarStyle.Office2003:
					case ToolbarStyle.VisualStudio2005:
					case ToolbarStyle.OfficeXP:
					case ToolbarStyle.Office2007:
					case ToolbarStyle.WindowsVista:
					default:
						return ToolbarFormBorderStyle.Office2007;
				}
			}

			switch (this.StyleResolved)
			{
				case ToolbarStyle.Office2007:
				{
					// A Flat form display style drops these themed borders back to the
					// Flat/Rounded evaluation in the default case.
					if (this.FormDisplayStyleResolved == FormDisplayStyle.Flat)
						goto default;

					return ToolbarFormBorderStyle.Office2007;
				}
				case ToolbarStyle.Office2010:
				{
					if (this.FormDisplayStyleResolved == FormDisplayStyle.Flat)
						goto default;

					return ToolbarFormBorderStyle.Office2010;
				}
				case ToolbarStyle.Office2013:
				{
					if (this.FormDisplayStyleResolved == FormDisplayStyle.Flat)
						goto default;

					return ToolbarFormBorderStyle.Office2013;
				}
				case ToolbarStyle.Office2000:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.OfficeXP:
				case ToolbarStyle.WindowsVista:
				case ToolbarStyle.ScenicRibbon:
				default:
				{
					// Non-rounded forms are always Flat regardless of theme; rounded forms choose
					// between themed and plain rounded by ThemesActive.
					if (!this.IsFormRounded)
						return ToolbarFormBorderStyle.Flat;

					if (this.ThemesActive)
						return ToolbarFormBorderStyle.RoundedThemes;
					return ToolbarFormBorderStyle.Rounded;
				}
			}
		}
		#endregion //Events

		#region IToolsCollectionOwner Interface

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			// MergedTools may hold several tools with one key; every other tools collection
			// rejects duplicate keys.
			return ( toolsCollection is MergedToolsCollection ) ? AllowDuplicates.Always : AllowDuplicates.Never;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			// The Tools collection can be modified.  The MergedTools collection cannot.
			System.Type COLLECTION_TYPE_RootTools = typeof( RootToolsCollection );
			System.Type COLLECTION_TYPE_MergedTools = typeof( MergedToolsCollection );

			// Exact type comparison is used, so a subclass of RootToolsCollection is treated as
			// read-only by the final return.
			if ( toolsCollection.GetType( ) == COLLECTION_TYPE_RootTools )
			{
				return false;
			}

			if ( toolsCollection.GetType( ) == COLLECTION_TYPE_MergedTools )
			{
				return true;
			}

			return true;
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Make sure if the removed tool was showing a popup, it gets closed. This also takes
			// care of updating internal state. We don't have to do this for the MergedTools collection.
			// 
			// ------------------------------------------------------------------------
			if ( toolsCollection == this.tools )
			{
				PopupToolBase tb = tool.UnderlyingTool as PopupToolBase;
				if ( null != tb )
					tb.ClosePopup( );
			}
			// ------------------------------------------------------------------------
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			StateButtonTool stateButtonTool = tool as StateButtonTool;

			// The tool is also removed from its option set so the set keeps no reference to a tool
			// no longer in the collection.
			if ( null != stateButtonTool && ! ToolbarsManagerUtilities.IsNullOrEmpty( stateButtonTool.OptionSetKey ) &&
				this.OptionSets.Exists( stateButtonTool.OptionSetKey ) )
				this.OptionSets[ stateButtonTool.OptionSetKey ].Tools.Remove( stateButtonTool );

			// Remove any references to a removed tool on the ribbon's
			// Quick access toolbar.
			//
			if (null != this.ribbon && tool != null)
			{
				// The quick access toolbar context menu stores keys, not tools, so the removed
				// tool is matched by its Key.
				int foundKeyIndex = this.ribbon.QuickAccessToolbar.ContextMenuTools.IndexOf(tool.Key);

				if (foundKeyIndex >= 0)
					this.ribbon.QuickAccessToolbar.ContextMenuTools.RemoveAt(foundKeyIndex);
			}
		}

		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return tool != null;
		}
		#endregion //IToolsCollectionOwner Interface

		#region ISupportInitialize Interface

		void ISupportInitialize.BeginInit( )
		{
			// BeginUpdate here is balanced by EndUpdate in the finally block of EndInit, so each
			// BeginInit must be followed by exactly one EndInit.
			this.BeginUpdate( );

			this.initializing = true;

			if ( this.DesignMode && ! this.designModeBeginInitCalled )
				this.DesignModeBeginInitCalled = true;

			this.OnBeginInit( );

		}

		void ISupportInitialize.EndInit( )
		{
			try
			{
				// Graphics caching is scoped to EndInitImpl and always ended in finally, even if
				// initialization throws.
				Infragistics.Win.DrawUtility.BeginGraphicsCaching( );
				this.EndInitImpl( );
			}
			finally
			{
				Infragistics.Win.DrawUtility.EndGraphicsCaching( );
				this.EndUpdate( );
			}
		}

		private void EndInitImpl( )
		{
			if ( this.DesignMode && null != this.dockWithinContainer )
			{
				this.HookComponentChangeService( );
				this.RegisterDockWithinContainer( );
			}

			// The flag is cleared before hookup so the code below runs with the manager in its
			// normal, non-initializing state.
			this.initializing = false;
			
			// To determine the value of VisibleInitial we need to store whether this
			// got fired or not.
			//
			using ( LoadEventWatcher ew = new LoadEventWatcher( this ) )
			{
				// Check to see if we should try hooking up the deserialized objects
				//
				if ( this.deserializedObjectsNeedToBeHookedUp )
				{
					// The flag is cleared before hooking up, so a failure or re-entry during
					// HookupDeserializedObjects does not repeat the deserialized hookup.
					this.deserializedObjectsNeedToBeHookedUp = false;
					this.HookupDeserializedObjects( );
				}
				else
				{
					this.HookupAllSubObjects( );
				}

				this.DelayedRefreshGlass( );

				// Notify the customize dialog in case it's visible.
				//
				if ( null != this.customizeDialog )
					this.customizeDialog.OnToolbarsManagerInitialized( this );

				if( this.DesignMode )
				{
					this.InitializeDockAreaToolbars( );

					if ( null != this.DesignerHost )
					{
						// Removing before adding keeps exactly one subscription when EndInit runs
						// more than once.
						this.DesignerHost.Activated -= new EventHandler( this.OnDesignerHost_Activated );
						this.DesignerHost.Deactivated -= new EventHandler( this.OnDesignerHost_Deactivated );
						this.DesignerHost.Activated += new EventHandler( this.OnDesignerHost_Activated );
						this.DesignerHost.Deactivated += new EventHandler( this.OnDesignerHost_Deactivated );

						// Listen for LoadComplete event also. Because even if the designer
						// host is activated it may sill be loading.
						// 
						if ( this.DesignerHost.Loading )
						{
							this.DesignerHost.LoadComplete -= new EventHandler( this.OnDesignerHost_LoadComplete );
							this.DesignerHost.LoadComplete += new EventHandler( this.OnDesignerHost_LoadComplete );
						}
					}
				}
				else
				{
					if ( this.FormDisplayStyleResolved != FormDisplayStyle.Standard )
						this.InstallHook( );

					// formEventsAlreadyHooked makes form, user control and ParentChanged hooks
					// happen at most once across repeated EndInit calls.
					if ( false == this.formEventsAlreadyHooked )
					{
						if (this.dockWithinContainer is Form)
						{
							this.formEventsAlreadyHooked = true;
							onParentChangedForm = this.dockWithinContainer as Form;
							this.dockWithinContainer.ParentChanged -= new EventHandler( this.OnFormParentChanged );
							this.dockWithinContainer.ParentChanged += new EventHandler( this.OnFormParentChanged );
						}

						Form thisframorn = this.FindForm();
						if ( thisframorn != null )
						{
							this.formEventsAlreadyHooked = true;
							this.HookEndInitForm( thisframorn );

							if ( ew.WasLoadFired )
								this.OnFormLoad( thisframorn, EventArgs.Empty );
						}
						else
						{
							// If we didn't find a form, but the container is a UserControl, then 
							// we need to treat it just like the Form.
							//
							UserControl userControl = this.FindContainer() as UserControl;

							if (userControl != null)
							{
								this.formEventsAlreadyHooked = true;
								this.HookEndInitUserControl(userControl);

								if (ew.WasLoadFired)
									this.OnFormLoad(userControl, EventArgs.Empty);
							}
							else
							{
								// If we don't find the form or the user control at this point, then initialize the dock
								// area toolbars right away.
								// 
								this.InitializeDockAreaToolbars();
							}
						}
					}
					
					if (this.HasRibbon &&
						this.Ribbon.RibbonCustomizationProvider != null)
						this.CreateRestorePoint(false);
				}

				// Hook into the DesignerHost's transaction events so the associated objects
				// are synchronized every time an open transaction is closed.
				//
				if ( ! this.designerHostTransactionCloseHooked )
				{
					IDesignerHost designerHost = this.DesignerHost;
					if ( null != designerHost )
					{
						designerHost.TransactionClosing +=                           // sync before serialization
							new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClosing );
						designerHost.TransactionClosed +=                            // sync after serialization
							new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClose );
						this.designerHostTransactionCloseHooked = true;
					}
				}

				// Now that we have done the hooking up and adding popup items, we need to
				// synchronize the state of the popup tools and set the state of the objects
				// in the associated collection.
				//
				// --------------------------------------------------------------------------
				this.SyncAssociatedObjectsVisibleState( );
				this.SyncAssociatedObjectsEnabledState();
				this.ResetCachedResolvedStyle();
				this.RefreshPreferredViewStyleOnSiblingComponents( );
				// --------------------------------------------------------------------------

				this.OnEndInit( );
			}
		}

		#endregion //ISupportInitialize Interface

		#region IPopupItemProvider Interface

		string[] IPopupItemProvider.GetPopupList( )
		{
			// Null, not an empty array, is returned when there are no tools or none of them is a
			// popup item.
			if ( this.Tools.Count == 0 )
				return null;
			
			List<string> popupList = new List<string>( this.tools.Count );

			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool is IPopupItem )
					popupList.Add( tool.Key );
			}

			if ( 0 == popupList.Count )
				return null;

			return popupList.ToArray( );
		}

		/// <summary>
		/// Gets the IPopupItem with the specified key if it exists in the ToolsCollection
		/// associated with the UltraToolbarsManager.  If the key is invalid returns null.
		/// </summary>
		/// <param name="key">The key of the IPopupItem.</param>
		/// <returns>The IPopupItem with the associated key.  Returns null if key is not found.</returns>
		IPopupItem IPopupItemProvider.GetPopupItem( string key )
		{
			if ( !this.Tools.Exists( key ) )
				return null;

			// The root tool is looked up because the popup state lives on the shared root
			// instance, not on individual toolbar copies.
			ToolBase parentRootTool = this.GetParentRootTool ( this.Tools[ key ] );

			if (parentRootTool.IsHiddenByMdiMerge)
			{
				// If the tool is hidden by the MDI merge, we want to look for a parent tool in that collection instead and get an 
				// IPopupItem based on that
				int mergedToolIndex = this.MergedTools.IndexOf(key);

				if (mergedToolIndex >= 0)
					parentRootTool = this.MergedTools[mergedToolIndex];
			}

			// If parentRootTool is not an IPopupItem then we need to see if the UnderlyingTool is 
			// an IPopupItem.
			//
			// ------------------------------------------------------------------------------------
			IPopupItem popupItem = parentRootTool as IPopupItem;
			if ( null != popupItem )
				return popupItem;

			return parentRootTool.UnderlyingTool as IPopupItem;
			// ------------------------------------------------------------------------------------
		}

		string IPopupItemProvider.VerifyPopupItemKey( string key )
		{
			// Returns the key unchanged when it exists, or null so callers can treat an unknown
			// key as no popup.
			if ( !this.Tools.Exists( key ) )
				return null;

			return key;
		}
		#endregion //IPopupItemProvider Interface
	}
}
