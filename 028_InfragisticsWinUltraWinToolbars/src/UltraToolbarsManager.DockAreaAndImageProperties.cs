namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Text;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Configuration;

	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Security;

	using Infragistics.Win;	
	using Infragistics.Shared;
	using Infragistics.Win.Misc;
	using Infragistics.Win.FormattedLinkLabel;
	using static Infragistics.Win.UltraWinToolbars.Ribbon;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Notifications;
	using Size = System.Drawing.Size;

	#region UltraToolbarsManager Class

	/// <summary>
	/// A component that allows you to construct special Toolbars in two display styles: XP and Standard.<br /><br />Toolbars act as a 
	/// place holder for Menus and Controls. There are 12 predefined Menus all of which can be 
	/// customized by the end user. These Menus may only be added to a Toolbar.<br /><br />All 
	/// of these elements are contained inside the Tools collection which may have their own 
	/// properties. A Tool may only be added to a Toolbar.
	/// </summary>
	/// <remarks>
	/// <p class="body">Add ToolbarsManager instances to your project to provide Toolbar and Menu infrastructure.</p>
	/// </remarks>
	public partial class UltraToolbarsManager : 
		UltraComponentControlManagerBase, 
		ISupportInitialize, 
		IUltraLicensedComponent, 
		IToolsCollectionOwner,
		IExtenderProvider, 
		IMessageFilter,
		IToolbarsManager,			
		IImageListProvider, 
		IPopupItemProvider,
		Shared.Serialization.ICodeDomSerializableEX,
        IValidatorClient,
        IPersistComponentSettings,
        IHandleUserPreferenceChanged,
        INotificationBadgeSettingsOwner
    {
		#region Properties

		#region Public Properties

		/// <summary>
		/// Returns or sets the appearance that the DockArea is to use when it is inside the form.  
		/// </summary>
		/// <remarks>
		/// <para class="body">The appearance is based on the <see cref="AppearanceBase">Appearance</see> object itself, so if you modify the Appearance object later, you don't have to reset it to the DockAreaAppearance.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_DockAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DockAreaAppearance
		{
			// The holder is created lazily on first access. The change handler is attached only at
			// creation, so repeated reads never add duplicate subscriptions.
			get 
			{
				if( this.dockAreaAppearanceHolder == null )
				{
					this.dockAreaAppearanceHolder = new AppearanceHolder();
					this.dockAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				// Called on every read, not just at creation, so the holder is always bound to
				// this manager's current appearance collection.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);
				return this.dockAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The setter is a no-op, and sends no notification, only when a holder exists,
				// already has an appearance and the same appearance is assigned again. Any other
				// case stores the value and notifies.
				if ( this.dockAreaAppearanceHolder == null   ||
					!this.dockAreaAppearanceHolder.HasAppearance ||
					value != this.dockAreaAppearanceHolder.Appearance )
				{
					if( this.dockAreaAppearanceHolder == null )
					{
						this.dockAreaAppearanceHolder = new AppearanceHolder();
						this.dockAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaAppearanceHolder, this);
					this.dockAreaAppearanceHolder.Appearance = value;
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.DockAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the DockAreaAppearance property is set.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <see cref="DockAreaAppearance"/> has been set.</para>
		/// </remarks>
		[ Browsable( false ) ]		
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDockAreaAppearance
		{
			get
			{
				return this.dockAreaAppearanceHolder != null &&
					this.dockAreaAppearanceHolder.HasAppearance;
			}
		}
	
		/// <summary>
		/// Indicates if the DockAreaAppearance property should be serialized.
		/// </summary>
		protected bool ShouldSerializeDockAreaAppearance()
		{
			// Serialized only when an appearance is set and the holder itself reports something to
			// persist.
			return this.HasDockAreaAppearance &&
			this.dockAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DockAreaAppearance to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockAreaAppearance( )
		{
			// Reset notifies only when an appearance was actually set. Resetting an unset property
			// sends no change notification.
			if( this.HasDockAreaAppearance )
			{
				this.dockAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DockAreaAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance that the DockArea is to use when it is inside the form and is positioned left or right.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>BackColor</b> property of the Appearance is used during paint operations of the left or right dock areas when 
		/// the dock area does not have any tools docked to it. If this property is not set then the <see cref="DockAreaAppearance"/> is used in its place.</para>
		/// </remarks>
		/// <value>A AppearanceBase that will be used as the appearance of the vertical dock areas.</value>
		/// <seealso cref="DockAreaAppearance"/>
		[LocalizedDescription("LD_UltraToolbarsManager_P_DockAreaVerticalAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DockAreaVerticalAppearance
		{
			// Same lazy-holder pattern as DockAreaAppearance. Keep the creation, handler hookup
			// and collection binding in step between the getter and the setter.
			get 
			{
				if( this.dockAreaVerticalAppearanceHolder == null )
				{
					this.dockAreaVerticalAppearanceHolder = new AppearanceHolder();
					this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaVerticalAppearanceHolder, this);
				return this.dockAreaVerticalAppearanceHolder.Appearance;
			}
			set
			{
				// Reassigning the identical appearance to an existing holder is ignored without
				// notification.
				if ( this.dockAreaVerticalAppearanceHolder == null   ||
					!this.dockAreaVerticalAppearanceHolder.HasAppearance ||
					value != this.dockAreaVerticalAppearanceHolder.Appearance )
				{
					if( this.dockAreaVerticalAppearanceHolder == null )
					{
						this.dockAreaVerticalAppearanceHolder = new AppearanceHolder();
						this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.dockAreaVerticalAppearanceHolder, this);
					this.dockAreaVerticalAppearanceHolder.Appearance = value;
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.DockAreaVerticalAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the DockAreaVerticalAppearance property is set.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <see cref="DockAreaVerticalAppearance"/> has been set.</para>
		/// </remarks>
		[ Browsable( false ) ]		
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDockAreaVerticalAppearance
		{
			get
			{
				return this.dockAreaVerticalAppearanceHolder != null &&
					this.dockAreaVerticalAppearanceHolder.HasAppearance;
			}
		}
	
		/// <summary>
		/// Indicates if the DockAreaVerticalAppearance property should be serialized.
		/// </summary>
		protected bool ShouldSerializeDockAreaVerticalAppearance()
		{
			return this.HasDockAreaVerticalAppearance &&
				this.dockAreaVerticalAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DockAreaVerticalAppearance to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockAreaVerticalAppearance( )
		{
			// Notifies only if an appearance was present to clear.
			if( this.HasDockAreaVerticalAppearance )
			{
				this.dockAreaVerticalAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DockAreaVerticalAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the container into which the toolbars are docked.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Dock areas are not created until this property is set to a valid Container object. This means that if the 
		/// container is not a valid container the dock areas are not created. Valid containers are any instance of the following types: <see cref="System.Windows.Forms.Form"/>, 
		/// <see cref="System.Windows.Forms.UserControl"/>, or a derived class from one of those clases. Any other control type is not a valid dock container.</p>
		/// </remarks>		
		[LocalizedDescription("LD_UltraToolbarsManager_P_DockWithinContainer")]
		[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.Design.DockWithinContainerConverter))]
		[LocalizedCategory("LC_Behavior")]
		public System.Windows.Forms.Control DockWithinContainer
		{
			get
			{
				return this.dockWithinContainer;
			}

			set
			{
				// check if we need to change the current dock container
				if ( this.dockWithinContainer != value )
				{
					// if the container was set on an ancestor form we can't
					// let the user change it. it must be changed through the container
					if (this.containerSetOnAncestorForm)
						throw new NotSupportedException(SR.GetString("LE_V2_Exception_112"));

					if ( value != null )
					{
						// Check to see if the container control is already managed by another
						// toolbars manager.
						//
						try
						{
							// This throws when another toolbars manager already manages the
							// container. At design time the exception is swallowed and the setter
							// returns early. The old container, its dock areas and its hooks then
							// stay exactly as they were, with no change notification.
							this.VerifyNotAlreadyManaged( value );
						}
						catch 
						{ 				
							// During design time, exceptions thrown from the Designer are
							// suppressed and shown in the property grid. At design time
							// we do not want to reset back to the original value. We
							// want to leave the value as it was set.

							if ( this.DesignMode )
							{
								return;
							}
							else
							{
								// At run time the failure propagates, and no state has been
								// changed yet because every teardown step comes after this check.
								throw;
							}
						}
                        
						// Under Office 2007 resolution the container must be a Form. At run time
						// it must also be a top-level form. At design time any Form is accepted,
						// because a designer-hosted form is not top level.
						if (this.EnforceOffice2007Resolution)
						{
							Form dwcForm = value as Form;

                            // Allow other form types too. Don't limit it to just toplevel forms.
                            // 
                            if ( null == dwcForm || ( !this.IsDesignMode && !dwcForm.TopLevel ) )
								throw new InvalidOperationException( SR.GetString("DockWithinContainerNotTopLevelForm") );
						}
					}

					// Captured before any teardown. If value is null, neither branch below
					// reassigns it, so the children of the hidden-controls holder go back to this
					// pre-change container.
					Control oldContainer = FindContainer();
                    // This is the control that holds the hidden contained controls. It is detached
                    // here so that destroying the dock areas below does not take its children with
                    // it. They are moved into the new container further down, and the holder is
                    // then disposed.
                    Control savedContainerParent = this.GetParentForHiddenContainedControls();

                    // It's possible that the manager control and all contained toolbars/panes have been
                    // set to it. If that's the case, and the containers match don't do anything...
                    if (savedContainerParent == oldContainer)
                    {
                        // The holder is already the container itself, so nothing needs moving.
                        // Nulling it also keeps the holder from being disposed at the end.
                        savedContainerParent = null;
                    }
                    else
                    {
                        savedContainerParent.Parent = null;
                    }

					// Toggle off: we need to destroy and recreate the docking areas.
					if ( null != this.dockWithinContainer )
					{
						// Exit the in-place editor before unparenting the dock areas.
						//
						if ( !this.DesignMode )
							this.ForceExitEditMode();

						// Teardown order matters here. Form events are unhooked and dock areas
						// destroyed while dockWithinContainer still points at the old container.
						// The field is only cleared after these calls.
						this.UnhookFormEvents();
						this.DestroyDockingAreas();
						this.UnregisterDockWithinContainer( );

                        // A rounded form needs its frame restored to standard.
                        // forceStandardDisplayStyle is forced on so SynchronizeFormBorderStyle
                        // treats the style as changed and sends the frame change message. The
                        // finally block restores the flag even if synchronization throws.
                        if ( this.IsFormRounded )
                        {
							// We need to store and clear out this flag.  Otherwise, we end up not knowing to send
							// the proper FRAME_CHANGED message.
							//
                            bool oldForceStandardDisplayStyle = this.forceStandardDisplayStyle;
                            this.forceStandardDisplayStyle = true;

                            try
                            {
                                this.SynchronizeFormBorderStyle(false);
                            }
                            finally
                            {
                                this.forceStandardDisplayStyle = oldForceStandardDisplayStyle;
                            }
						}

						this.dockWithinContainer = null;				
					}
					else if (!this.initializing)
					{
						// There is no previous container, but dock areas may still exist from an
						// earlier state. They are destroyed unless initialization is in progress,
						// because during initialization they are created later.
						this.DestroyDockingAreas();
					}

                    // The four dock areas are checked. Any area still pointing at the detached
                    // holder is cleared, since that holder is disposed below and must not be
                    // referenced afterwards.
                    for (int i = 0; i < 4; i++)
                    {
                        UltraToolbarsDockArea dockArea = this.dockAreas[i];

                        if (dockArea != null)
                        {
                            Control controlParent = dockArea.GetParentForHiddenContainedControls(false);

                            if (controlParent == savedContainerParent)
                            {
                                dockArea.ClearParentForHiddenContainedControls();
                            }
                        }
                    }

                    // The new container is registered before the dock areas are created.
                    // CheckForFillControl and CreateDockingAreas work against it.
                    this.InitializeDockWithinContainer(value);

					// While the component is still initializing, dock areas are not created here.
					// Only the container reference is recorded, and the real setup is deferred.
					if ( this.Initialized && null != value )
					{
						this.CheckForFillControl(value);
						if (this.ShouldCreateDockingAreas)
                            this.CreateDockingAreas (value);

                        this.InitializeDockAreaToolbars();

                        // Make sure we have all containers reparented first before we reparent the containers
                        oldContainer = this.GetParentForHiddenContainedControls();

						// When the form is embedded, we should still make sure that the HandleCreated event
						// is hooked into. Otherwise, we will end with the dock areas completely messed up.
						//
						Form valueForm = value as Form;
						// An embedded form without a handle yet gets its end-of-initialization
						// work hooked to handle creation. Without this the dock areas end up laid
						// out incorrectly.
						if ( null != valueForm && !valueForm.IsHandleCreated )
							this.HookEndInitForm( valueForm );
					}
					else if ( null != value )
					{
						oldContainer = this.FindContainer();
					}
                    
                    if (savedContainerParent != null)
                    {
                        if (oldContainer != null)
                        {
                            // Layout is suspended while children are moved one by one.
                            // ResumeLayout(false) then avoids forcing an immediate layout pass.
                            oldContainer.SuspendLayout();

                            // The loop iterates backwards because assigning Parent removes the
                            // child from savedContainerParent.Controls and shrinks the count.
                            // Iterating forwards would skip every other child.
                            for (int i = savedContainerParent.Controls.Count - 1; i >= 0; i--)
                            {
                                Control childControl = savedContainerParent.Controls[i];

                                childControl.Parent = oldContainer;
                            }

                            oldContainer.ResumeLayout(false);
                        }

                        // The holder is disposed whether or not its children were moved. If
                        // oldContainer is null, the children are still parented to the holder and
                        // are disposed with it.
                        savedContainerParent.Dispose();
                    }
					
					// need to reinit the CheckIfMdiClientSubclasserNeeded with the new container
					this.CheckIfMdiClientSubclasserNeeded( this.FindForm() );

                    // Make sure the QAT gets the notification but do this
                    // after we have reinitialized the message filter.
                    //
                    if (this.ribbon != null)
                        this.ribbon.Metrics.Dirty(RibbonMetricsFlags.DockWithinContainer);

					// Runs for both attach and detach, so the form frame always matches the
					// current container and display style.
					this.SynchronizeFormBorderStyle( false );
					this.SyncAssociatedObjectsEnabledState();
                    this.SyncAssociatedObjectsVisibleState();

					// Install a WH_CBT Hook if the Form has not been created yet.  By subclassing
					// the window before it is created we are able to shrink the form
					// during the Constructor of the Form, avoiding flickering.
					//
					if ( value != null )
					{
						// The hook is installed only while the handle does not exist yet.
						// Subclassing before creation lets the form shrink during its constructor
						// without flicker. A container whose handle already exists gets no hook.
						if ( !value.IsHandleCreated )
							this.InstallHook();
					}
					else
					{
						this.RemoveHook();
					}
										
					this.NotifyPropChange( PropertyIds.DockWithinContainer );

					// The message filter lives exactly as long as there is a container. It is
					// added after the change notification and removed when the container is
					// cleared.
					if ( null != value )
						this.AddMessageFilter();
					else
						this.RemoveMessageFilter( );
				}
			}
		}

		/// <summary>
		/// Indicates if the DockWithinContainer property should be serialized.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ShouldSerializeDockWithinContainer method returns true if the DockWithinContainerproperty is not null.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDockWithinContainer( )
		{
			return this.dockWithinContainer != null;
		}

		/// <summary>
		/// Resets the DockWithinContainer property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method sets the DockWithinContainer property to null. 
		/// Once the DockWithinContainer property is reset the Dock Areas are destroyed.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockWithinContainer( )
		{
			if ( null != this.dockWithinContainer )
			{
				this.DockWithinContainer = null;
			}
		}

		/// <summary>
		/// Returns or sets a Type that will be used to traverse the parents of the manager's dock containers
		/// </summary>
		/// <remarks>
		/// <p class="body">If it becomes necessary to set the DockWithinContainer property to a control or component
		/// other than the form that the manager is contained within, it is sometimes also necessary to set this property
		/// to the type of the base class that may contain both the manager as well as the dock container(s).</p>
		/// <p class="body">When the dock container is dropped on a form at design time, the manager uses the type 
		/// specified by this property (System.Windows.Forms.Form by default) to traverse the parent chain looking
		/// for a container that the manager and dock containers have in common. If that control cannot be found,
		/// this property can be set to a type that is derived from System.Windows.Forms.Control. Then, the manager
		/// will use this value to limit the parent traversals.</p>
		/// </remarks>
		[ Browsable(false) ]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Type DockWithinContainerBaseType
		{
			get
			{
				return this.dockWithinContainerBaseType;
			}
			set
			{
				this.dockWithinContainerBaseType = value;
			}
		}

		/// <summary>
		/// Indicates if the DockWithinContainerBaseType property should be serialized.
		/// </summary>
		/// <seealso cref="DockWithinContainerBaseType"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDockWithinContainerBaseType( )
		{
			// Serialized only for a non-null type assignable to Form. A Control-derived type that
			// is not a Form is kept in memory but not persisted.
			return this.dockWithinContainerBaseType != null &&
				typeof( System.Windows.Forms.Form ).IsAssignableFrom( this.dockWithinContainerBaseType );
		}

		/// <summary>
		/// Returns the ToolbarsEventManager instance associated with this <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolbarsEventManager EventManager
		{
			get
			{
				// Created on first access, so every caller shares one event manager per toolbars
				// manager.
				if ( this.eventManager == null )
				{
					this.eventManager = new ToolbarsEventManager(this);
				}

				return this.eventManager;
			}
		}

		/// <summary>
		/// Returns or sets a value specifying whether form is to be drawn styled or standard. A standard form doesn't have rounded corners and uses a non-styled caption style.
		/// </summary>
		/// <remarks>
		/// <para class="body">The FormDisplayStyle determines how the form, into which the managers dock areas are docked, will be drawn.</para>
		/// </remarks>
		[LocalizedDescription("LD_MouseHookEventArgs_P_FormDisplayStyle")]	
		[LocalizedCategory("LC_Appearance")]
		public FormDisplayStyle FormDisplayStyle
		{
			get
			{
				return this.formDisplayStyle;
			}
			set
			{
				if ( value != this.formDisplayStyle )
				{
					// Read before the style is changed, because HasGlassArea depends on
					// formDisplayStyle. The check below needs the old and new values to detect a
					// transition.
					bool oldHasGlassArea = this.HasGlassArea;

					this.formDisplayStyle = value;

					if ( null != this.ribbon )
					{
						this.ribbon.Metrics.Dirty(RibbonMetricsFlags.QatBottomAreaWidthAvailable);

						// The ribbon caption metrics are dirtied only when a caption is not set
						// explicitly. An unset caption is derived and may change with the display
						// style.
						if ( null == this.ribbon.Caption || null == this.ribbon.CaptionInactive )
							this.ribbon.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
					}

					// The cached resolved style must be cleared before synchronizing the border.
					// Otherwise the frame would be computed from the stale style.
					this.ResetCachedResolvedStyle();

                    this.SynchronizeFormBorderStyle( false );

					// If the FormDisplayStyle gets change from Standard to StyledResizable and
					// the form already exists, toggle the form's style to get the form to get
					// the WM_ncCalcSize message another time.
					//
					Form form = this.dockWithinContainer as Form;
					// Only a transition from no glass area to a glass area on a form whose handle
					// already exists needs a recreate. Recreating the handle makes Windows send
					// the non-client size calculation again. Moving the other way is handled by
					// SynchronizeFormBorderStyle alone.
					if ( null != form && form.IsHandleCreated && ! oldHasGlassArea && this.HasGlassArea )
					{
						RemoveGlass( form.Handle );
                        
						// Since we are in handle created recreate the form
						ForceRecreateHandle(form);
					}

                    // The glow manager is rehooked on every style change, after the border has
                    // been synchronized.
                    this.HookGlowManager();

					this.NotifyPropChange( PropertyIds.FormDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Determines if the FormDisplayStyle should be serialized
		/// </summary>
		public bool ShouldSerializeFormDisplayStyle( )
		{
			// Standard is the default and is never serialized.
			return this.formDisplayStyle != Win.UltraWinToolbars.FormDisplayStyle.Standard;
		}

		/// <summary>
		/// Resets the FormDisplayStyle to its default
		/// </summary>
		public void ResetFormDisplayStyle( )
		{
			this.FormDisplayStyle = Win.UltraWinToolbars.FormDisplayStyle.Standard;
		}

		/// <summary>
		/// Returns or sets amount of milliseconds to delay before fading in/out floating toolbars. Default is 0 which indicates no fade.
		/// </summary>
		/// <remarks>
		/// <para class="body">Floating toolbars can be made to fade into view once they become activated. Setting this property to a value other than 0 indicates the amount of time
		/// (in milliseconds) to wait before starting the fade out/in effect.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_FloatingToolbarFadeDelay")]
		[LocalizedCategory("LC_Appearance")]
		public int FloatingToolbarFadeDelay
		{
			get
			{
				return this.floatingToolbarFadeDelay;
			}
			set
			{
				if ( value != this.floatingToolbarFadeDelay )
				{
					// Negative values throw, but only when the value differs from the current one.
					// Zero means no fade.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_97"),  SR.GetString("LE_V2_Exception_98") );

					this.floatingToolbarFadeDelay = value;
					this.NotifyPropChange( PropertyIds.FloatingToolbarFadeDelay );

					// Called after the new delay is stored and announced, so the timer is
					// re-evaluated against the new value. This applies to both starting and
					// stopping the fade.
					this.CheckFloatingToolbarFadeTimerState( );
				}
			}
		}

		/// <summary>
		/// Determines if the FloatingToolbarFadeDelay should be serialized
		/// </summary>
		protected internal bool ShouldSerializeFloatingToolbarFadeDelay()
		{
			return this.floatingToolbarFadeDelay != 0;
		}

		/// <summary>
		/// Resets the FloatingToolbarFadeDelay to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingToolbarFadeDelay( )
		{
			// Goes through the setter, so resetting also notifies and updates the fade timer.
			this.FloatingToolbarFadeDelay = 0;
		}

		/// <summary>
		/// Gets an indicator that shows if a restore point has been set in the associated toolbars manager.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is a read-only property and returns true if the current state of the toolbars and tools has been saved as a restore point.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRestorePoint
		{
			// True exactly while a saved restore stream is held.
			get { return this.restorePointStream != null; }
		}
		
		/// <summary>
		/// Returns or sets a value determining if the toolbars are hidden at design time or not.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_HideToolbars")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool HideToolbars		
		{
			get
			{
				return this.hideToolbars;
			}
			set
			{
				// Changes are accepted only at design time. Setting this at run time is silently
				// ignored.
				if (value != this.hideToolbars && this.DesignMode)
				{
					this.hideToolbars = value;
					
					// at design time, toggle appearance
					//
					this.EvaluateToolbarVisibility();
					
					// mark the control as dirty so the contents of the designer
                    // will always be saved
                    //
                    IComponentChangeService iccs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    if (iccs != null)
                    {
                        // An empty component-changed notification marks the designer dirty, so the
                        // new value is saved even though no single property change was reported.
                        iccs.OnComponentChanged(this, null, null, null);
                    }
				}
			}
		}

		/// <summary>
		/// Indicates if the HideToolbars property should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ShouldSerializeHideToolbars method returns true if the HideToolbars property is true.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHideToolbars( )
		{
			return this.hideToolbars;
		}

		/// <summary>
		/// Resets the HideToolbars property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method sets the HideToolbars property to false, and displays the toolbars at design time.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetHideToolbars( )
		{
			// Assigns the field directly, so unlike the setter it neither re-evaluates toolbar
			// visibility nor notifies the designer.
			this.hideToolbars = false;
		}


		/// <summary>
		/// Returns or sets the appearance for the grab handle that appear on docked toolbars when <see cref="ToolbarGrabHandleStyle"/> is <b>Normal</b> or <b>Lined</b>.
		/// </summary>
		/// <value>A AppearanceBase that will be used as the appearance of the handle on docked toolbars when <see cref="ToolbarGrabHandleStyle"/> is set to Normal or Lined.</value>
		/// <seealso cref="ToolbarGrabHandleStyle"/>
		[LocalizedDescription("LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HorizontalToolbarGrabHandleAppearance
		{
			get 
			{
				if( this.horizontalToolbarGrabHandleAppearanceHolder == null )
				{
					this.horizontalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
					this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.horizontalToolbarGrabHandleAppearanceHolder, this);
				return this.horizontalToolbarGrabHandleAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.horizontalToolbarGrabHandleAppearanceHolder == null   ||
					!this.horizontalToolbarGrabHandleAppearanceHolder.HasAppearance ||
					value != this.horizontalToolbarGrabHandleAppearanceHolder.Appearance )
				{
					if( this.horizontalToolbarGrabHandleAppearanceHolder == null )
					{
						this.horizontalToolbarGrabHandleAppearanceHolder = new AppearanceHolder();
						this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.horizontalToolbarGrabHandleAppearanceHolder, this);
					this.horizontalToolbarGrabHandleAppearanceHolder.Appearance = value;
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the HorizontalToolbarGrabHandleAppearance property is set.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <see cref="HorizontalToolbarGrabHandleAppearance"/> has been set.</para>
		/// </remarks>
		[ Browsable( false ) ]		
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]		
		public bool HasHorizontalToolbarGrabHandleAppearance
		{
			get
			{
				return this.horizontalToolbarGrabHandleAppearanceHolder != null &&
					this.horizontalToolbarGrabHandleAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Indicates if the HorizontalToolbarGrabHandleAppearance property should be serialized.
		/// </summary>
		protected bool ShouldSerializeHorizontalToolbarGrabHandleAppearance()
		{
			return this.HasHorizontalToolbarGrabHandleAppearance &&
								this.horizontalToolbarGrabHandleAppearanceHolder.ShouldSerialize();
		}
	
		/// <summary>
		/// Resets the HorizontalToolbarGrabHandleAppearance to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetHorizontalToolbarGrabHandleAppearance( )
		{
			if( this.HasHorizontalToolbarGrabHandleAppearance )
			{
				this.horizontalToolbarGrabHandleAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the width of the grab handle that appears on horizontally docked toolbars.  The grab handle will only be displayed when this property is set to a valid size.
		/// </summary>
		/// <remarks>
		/// <para class="body">The HorizontalToolbarGrabHandleWidth property determines the width for the grab handle that appears on docked toolbars.  This style will display only if this property set to a valid (not zero) size.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int HorizontalToolbarGrabHandleWidth
		{
			get
			{
				return this.horizontalToolbarGrabHandleWidth;
			}
			set
			{
				if ( value != this.horizontalToolbarGrabHandleWidth )
				{
					// Zero is allowed and means no grab handle is drawn. Negative widths throw,
					// checked only when the value changes.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException("HorizontalToolbarGrabHandleWidth can not be negative");

					this.horizontalToolbarGrabHandleWidth = value;
					this.NotifyPropChange( PropertyIds.HorizontalToolbarGrabHandleWidth );
				}
			}
		}

		/// <summary>
		/// Determines if the HorizontalToolbarGrabHandleWidth should be serialized
		/// </summary>
		protected bool ShouldSerializeHorizontalToolbarGrabHandleWidth()
		{
			return this.horizontalToolbarGrabHandleWidth != 0;
		}

		/// <summary>
		/// Resets the HorizontalToolbarGrabHandleWidth to its default
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHorizontalToolbarGrabHandleWidth( )
		{
			this.HorizontalToolbarGrabHandleWidth = 0;
		}

		/// <summary>
		/// Returns the resolved HorizontalToolbarGrabHandleWidth
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalToolbarGrabHandleWidthResolved
		{
			get
			{
				// Passing null resolves the width without a specific toolbar context.
				return this.GetResolvedHorizontalToolbarGrabHandleWidth( null );
			}
		}

		/// <summary>
		/// Returns or sets the Imagelist that contain the shared small Images of the tools.
		/// </summary>
		/// <value>
		/// An <see cref="ImageList"/> that contains the shared small images of the tools.
		/// </value>
		/// <remarks>
		/// <para class="body">This is the ImageList that is used for small images in tools. This ImageList
		/// should have Image dimensions the same as the <see cref="ImageSizeSmall"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListSmall")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListSmall
		{
			get
			{
				return this.imageListSmall;
			}
			set
			{
				// Only the reference is stored. Its image size is not compared with ImageSizeSmall
				// here, so keeping the two in step is the caller's job.
				if ( value != imageListSmall )
				{
				    this.imageListSmall	= value;
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageListSmall );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListSmall property should be serialized.
		/// </summary>
		/// <seealso cref="ImageListSmall"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListSmall( )
		{
			return this.imageListSmall != null;
		}

		/// <summary>
		/// Resets the ImageListSmall property to its default value.
		/// </summary>
		/// <seealso cref="ImageListSmall"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListSmall( )
		{
			this.ImageListSmall = null;
		}

		/// <summary>
		/// Returns or sets the ImageList that contain the shared large Images of the tools.
		/// </summary>
		/// <value>
		/// Returns or sets the ImageList that contain the shared large Images of the tools.
		/// </value>
		/// <remarks>
		/// <para class="body">This is the ImageList that is used for large images in tools. This ImageList
		/// should have Image dimensions the same as the <see cref="ImageSizeLarge"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListLarge")]
		[LocalizedCategory("LC_Behavior")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListLarge
		{
			get
			{
				return this.imageListLarge;
			}
			set
			{
				if ( value != imageListLarge )
				{
					this.imageListLarge	= value;
					
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageListLarge );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListLarge property should be serialized.
		/// </summary>
		/// <seealso cref="ImageListLarge"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListLarge( )
		{
			return this.imageListLarge != null;
		}

		/// <summary>
		/// Resets the ImageListLarge property to its default value.
		/// </summary>
		/// <seealso cref="ImageListLarge"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetImageListLarge( )
		{
			this.ImageListLarge = null;
		}

		/// <summary>
		/// Returns or sets the Imagelist that contain the shared touch small Images of the tools.
		/// </summary>
		/// <value>
		/// An <see cref="ImageList"/> that contains the shared images to use when touch metrics are enabled.
		/// </value>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListTouchSmall")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListTouchSmall
		{
			get
			{
				return this.imageListTouchSmall;
			}
			set
			{
				if ( value != imageListTouchSmall )
				{
				    this.imageListTouchSmall	= value;
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageListTouchSmall );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListTouchSmall property should be serialized.
		/// </summary>
		/// <seealso cref="ImageListTouchSmall"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListTouchSmall( )
		{
			return this.imageListTouchSmall != null;
		}

		/// <summary>
		/// Resets the ImageListTouchSmall property to its default value.
		/// </summary>
		/// <seealso cref="ImageListTouchSmall"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListTouchSmall( )
		{
			this.ImageListTouchSmall = null;
		}

		/// <summary>
		/// Returns or sets the ImageList that contain the shared touch large Images of the tools.
		/// </summary>
		/// <value>
        /// An <see cref="ImageList"/> that contains the shared images to use when touch metrics are enabled.
		/// </value>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListTouchLarge")]
		[LocalizedCategory("LC_Behavior")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ImageList ImageListTouchLarge
		{
			get
			{
				return this.imageListTouchLarge;
			}
			set
			{
				if ( value != imageListTouchLarge )
				{
					this.imageListTouchLarge	= value;
					
					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageListTouchLarge );
				}
			}
		}

		/// <summary>
		/// Indicates if the ImageListTouchLarge property should be serialized.
		/// </summary>
		/// <seealso cref="ImageListTouchLarge"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListTouchLarge( )
		{
			return this.imageListTouchLarge != null;
		}

		/// <summary>
		/// Resets the ImageListTouchLarge property to its default value.
		/// </summary>
		/// <seealso cref="ImageListTouchLarge"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetImageListTouchLarge( )
		{
			this.ImageListTouchLarge = null;
		}

		/// <summary>
		/// Returns the resolved small image list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]			
		public ImageList ImageListSmallResolved
		{
			get
			{
				// The touch list wins only when touch metrics are on and the list holds at least
				// one image. An empty or missing touch list falls back to the normal small list,
				// which may itself be null.
				if (this.TouchMetricsEnabledResolved)
				{
					if (this.imageListTouchSmall != null && this.imageListTouchSmall.Images.Count > 0)
						return this.imageListTouchSmall;
				}

				return this.imageListSmall;
			}
		}

		/// <summary>
		/// Returns the resolved large image list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]			
		public ImageList ImageListLargeResolved
		{
			get
			{
				// The same fallback applies to large images. An empty touch list counts as absent.
				if (this.TouchMetricsEnabledResolved)
				{
					if (this.imageListTouchLarge != null && this.imageListTouchLarge.Images.Count > 0)
						return this.imageListTouchLarge;
				}

				return this.imageListLarge;
			}
		}

		/// <summary>
		/// Returns the resolved image list to use for menu items.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ImageList ImageListMenuResolved
		{
			get 
			{ 
				// The menu list follows the resolved large-image setting for menus, so it can be
				// either the small or the large resolved list.
				return this.GetImageList( this.UseLargeImagesOnMenuResolved );
			}
		}

		/// <summary>
		/// Returns the resolved image list to use for toolbar items.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	
		public ImageList ImageListToolbarResolved
		{
			get 
			{ 
				return this.GetImageList( this.UseLargeImagesOnToolbarResolved );
			}
		}

		/// <summary>
		/// Returns or sets the Size of the <b>ImageListLarge</b> Images.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property should match the <see cref="ImageList.ImageSize"/> of the <see cref="ImageListLarge"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeLarge")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeLarge
		{
			get
			{
				return this.imageSizeLarge;
			}
			set
			{
				// Only the size is stored. Nothing here resizes or checks ImageListLarge.
				if ( value != imageSizeLarge )
				{
					this.imageSizeLarge				= value;

					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageSizeLarge );
				}
			}
		}

		/// <summary>
		/// Determines if the ImageSizeLarge should be serialized
		/// </summary>
		protected internal bool ShouldSerializeImageSizeLarge()
		{
			// Compared against the default size, so the default is never written out.
			return this.imageSizeLarge != UltraToolbarsManager.DefaultImageSizeLarge;
		}

		/// <summary>
		/// Resets the ImageSizeLarge to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeLarge( )
		{
			// Goes through the setter, so a reset that changes the size also notifies.
			this.ImageSizeLarge = UltraToolbarsManager.DefaultImageSizeLarge;
		}

		/// <summary>
		/// Returns or sets the Size of the <b>ImageListSmall</b> Images.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property should match the <see cref="ImageList.ImageSize"/> of the <see cref="ImageListSmall"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeSmall")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeSmall
		{
			get
			{
				return this.imageSizeSmall;
			}
			set
			{
				if ( value != imageSizeSmall )
				{
					this.imageSizeSmall				= value;

					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageSizeSmall );
				}
			}
		}

		/// <summary>
		/// Determines if the ImageSizeSmall should be serialized
		/// </summary>
		protected internal bool ShouldSerializeImageSizeSmall()
		{
			return this.imageSizeSmall != UltraToolbarsManager.DefaultImageSizeSmall;
		}

		/// <summary>
		/// Resets the ImageSizeSmall to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeSmall( )
		{
			this.ImageSizeSmall = UltraToolbarsManager.DefaultImageSizeSmall;
		}

		/// <summary>
		/// Returns or sets the Size of the <see cref="ImageListTouchLarge"/> Images.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property should match the <see cref="ImageList.ImageSize"/> of the <see cref="ImageListTouchLarge"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeTouchLarge")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeTouchLarge
		{
			get
			{
				return this.imageSizeTouchLarge;
			}
			set
			{
				if (value != this.imageSizeTouchLarge)
				{
					this.imageSizeTouchLarge = value;
					// Clears the cached resolved touch size so it is recalculated from the new
					// value on next use.
					this.resolvedImageTouchSizeLarge = Size.Empty;

					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageSizeTouchLarge );
				}
			}
		}

		/// <summary>
		/// Determines if the ImageSizeTouchLarge should be serialized
		/// </summary>
		protected internal bool ShouldSerializeImageSizeTouchLarge()
		{
			return this.imageSizeTouchLarge != UltraToolbarsManager.DefaultImageSizeTouchLarge;
		}

		/// <summary>
		/// Resets the ImageSizeTouchLarge to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeTouchLarge( )
		{
			this.ImageSizeTouchLarge = UltraToolbarsManager.DefaultImageSizeTouchLarge;
		}

		/// <summary>
		/// Returns or sets the Size of the <see cref="ImageListTouchSmall"/> Images.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property should match the <see cref="ImageList.ImageSize"/> of the <see cref="ImageListTouchSmall"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeTouchSmall")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeTouchSmall
		{
			get
			{
				return this.imageSizeTouchSmall;
			}
			set
			{
				if (value != this.imageSizeTouchSmall)
				{
					this.imageSizeTouchSmall = value;
					// Clears the cached resolved touch size so it is recalculated from the new
					// value on next use.
					this.resolvedImageTouchSizeSmall = Size.Empty;

					// Notify the property change
					//
					NotifyPropChange( PropertyIds.ImageSizeTouchSmall );
				}
			}
		}

		/// <summary>
		/// Determines if the ImageSizeTouchSmall should be serialized
		/// </summary>
		protected internal bool ShouldSerializeImageSizeTouchSmall()
		{
			return this.imageSizeTouchSmall != UltraToolbarsManager.DefaultImageSizeTouchSmall;
		}

		/// <summary>
		/// Resets the ImageSizeTouchSmall to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeTouchSmall( )
		{
			this.ImageSizeTouchSmall = UltraToolbarsManager.DefaultImageSizeTouchSmall;
		}


		#endregion Public Properties

		#endregion Properties
	}
	#endregion UltraToolbarsManager Class
}
