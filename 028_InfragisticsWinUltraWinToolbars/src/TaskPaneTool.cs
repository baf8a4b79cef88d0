using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISite = System.ComponentModel.ISite;

using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A specialized tool for non-DropDownToolbar tools that display a TaskPane control
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(TaskPaneTool.TaskPaneToolConverter))]	
	public class TaskPaneTool : ToolBase, ISerializable
	{
        #region TaskPaneToolExtraSharedProps

        private class TaskPaneToolExtraSharedProps : Infragistics.Shared.SubObjectBase, IControlContainerExtraSharedProps
        {
            #region Member Vars

            private TaskPaneTool owningTool = null;
            private Control control = null;
            private string controlName = null;
            private ToolBase toolWithControl = null;
            internal string headerCaption = null; 
            internal TaskPaneToolResizeMode resizeMode = TaskPaneToolResizeMode.Default;
            internal Infragistics.Win.DefaultableBoolean autoActivateControl = DefaultableBoolean.Default; 
            #endregion Member Vars

            #region Constructor

            internal TaskPaneToolExtraSharedProps( TaskPaneTool owningTool )
            {
                this.owningTool = owningTool;
            }
            #endregion Constructor

            #region PublicProperties

            internal Infragistics.Win.DefaultableBoolean AutoActivateControl
            {
                get { return this.autoActivateControl; }
                set
                {
                    if ( value != this.autoActivateControl )
                    {
                        this.owningTool.VerifyCanBeModified( );                        
                        this.autoActivateControl = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.AutoActivateControl );    
                    }
                }
            }

            public Control Control
            {
                get { return this.control; }
                set
                {
                    if ( value != this.control )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        this.control = value;

                        // make sure to set the control name to be consistent
                        this.controlName = ToolbarsManagerUtilities.GetName( this.control );

                        this.owningTool.CallNotifyPropChange( PropertyIds.Control );

                        // This notification runs after the name is updated. OnControlSet may
                        // reparent the control into the selected pane, which needs the new value.
                        this.owningTool.OnControlSet( );
                    }
                }
            }

            internal string ControlName
            {
                get 
                {
                    // if a control is set, use it to get the name
                    if ( this.control != null )
                        return ToolbarsManagerUtilities.GetName( this.control );

                    return this.controlName; 
                }
                set
                {
                    // because the control name can still
                    // be null, don't use the property setter
                    if ( value != null && value.Length == 0 )
                        value = null;

                    // The name is written to the field directly, because the Control setter would
                    // recompute the name from the control and lose a name that has no matching
                    // control yet.
                    if ( value != this.controlName )
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.controlName = value;
                        // The false argument means a name that matches no control clears Control,
                        // instead of the control overwriting the name.
                        this.SyncControlWithName(false);
                    }
                }
            }

            internal string HeaderCaption
            {
                get { return this.headerCaption; }
                set
                {
                    if ( value != this.headerCaption )
                    {
                        this.owningTool.VerifyCanBeModified( );                        
                        this.headerCaption = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.HeaderCaption );    
                    }
                }
            }

            internal TaskPaneToolResizeMode ResizeMode
            {
                get { return this.resizeMode; }
                set
                {
                    if ( value != this.resizeMode )
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.resizeMode = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.ResizeMode );
                    }
                }
            }


            internal ToolBase ToolWithControl
            {
                // Since controls are not removed from the tool like that, we need to
                // check and make sure control's parent has been set to null before
                // returning the tool.
                // 
                get
                {
                    if ( null == this.toolWithControl )
                        return null;

                    try
                    {
                        // A tool is reported as holding the control only while the control still
                        // has a parent. A control that was detached elsewhere reads as unowned,
                        // even though the field is never cleared.
                        if ( null != this.Control && null == this.Control.Parent )
                            return null;
                    }
                    catch
                    {
                    }

                    return this.toolWithControl;
                }
                set
                {
                    if ( value != this.toolWithControl )
                        this.toolWithControl = value;
                }
            }

            #endregion PublicProperties

            #region Methods

            #region SyncControlWithName

            /// <summary>
            /// Synchronizes control with the name and vice versa.
            /// </summary>
            public bool SyncControlWithName( bool allowUpdateControlName )
            {
                // if we don't have a name, just return
                if ( this.controlName == null )
                {
                    // With no name, the true argument copies the control's name into the field.
                    // The false argument drops the control so that it matches the null name.
                    if ( allowUpdateControlName )
                    {
                        // get the name from the control
                        if ( this.Control != null )
                            this.controlName = ToolbarsManagerUtilities.GetName( this.Control );
                    }
                    else
                    {
                        this.Control = null;
                    }
                    
                    return true;
                }
                // otherwise, compare the names
                else
                {
                    // The control already matches the name, so nothing changes and no notification
                    // is raised.
                    if ( this.control != null && ToolbarsManagerUtilities.GetName( this.control ) == this.controlName )
                        return true;

                    UltraToolbarsManager toolbarsManager = this.owningTool.ToolbarsManager;
                    // The name is looked up only once the manager is initialized. Before that, the
                    // control is cleared and false is returned, so the caller can retry after
                    // load.
                    if ( null != toolbarsManager && toolbarsManager.Initialized )
                    {
                        Control cont = toolbarsManager.GetControlFromName( this.controlName );
                        if ( cont != null )
                        {
                            this.Control = cont;
                            return true;
                        }
                    }

                    // the control name was not null but a control
                    // with this name was not found; the name is kept for a later lookup
                    string name = this.controlName;
                    this.Control = null;
                    this.controlName = name;

                    return false;
                }
            }

            #endregion // SyncControlWithName
            
            #endregion Methods

        }

        #endregion //TaskPaneToolExtraSharedProps

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		public TaskPaneTool( string key ) : base( key )
		{
		}

        #region Serialization Code

		private TaskPaneToolExtraSharedProps serializedProps = null;
		private string controlName = null;

        #region Base Class Overrides

        /// <summary>
        /// This .NET Framework hook is used to deserialize the tool
        /// </summary>
        /// <param name="info">An object that describes the serialization information.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected TaskPaneTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {            
            // look for serialized values
            SerializationInfoEnumerator en = info.GetEnumerator();
            while (en.MoveNext())
            {
                SerializationEntry entry = en.Current;

                switch (entry.Name)
                {
                    case "Control":
					{
                        // The control is stored by name and not by reference, so a saved layout is
                        // rebound to a live control during Initialize. A missing entry leaves the
                        // name null.
                        this.controlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.controlName);
						break;
					}
                    case "HeaderCaption":
                        {
                            // SerializedProps is owned by this tool, not shared, because no shared
                            // props exist yet during deserialization.
                            this.SerializedProps.headerCaption = (string)Utils.DeserializeProperty(entry, typeof(string), this.SerializedProps.headerCaption);
                            break;
                        }
                    case "ResizeMode":
                        {
                            this.SerializedProps.resizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty(entry, typeof(TaskPaneToolResizeMode), this.SerializedProps.resizeMode);
                            break;
                        }
                    case "AutoActivateControl":
                        {
                            this.SerializedProps.autoActivateControl = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.SerializedProps.autoActivateControl);
                            break;
                        }
                    default:
                        {
                            // Unknown entry names only assert in debug builds. In release builds
                            // they are skipped, so data from layouts with extra entries still
                            // loads.
                            Debug.Fail("Unexpected value:" + entry.Name);
                            break;
                        }
                }
            }
        }
		#endregion //Base Class Overrides
        #endregion //Serialization Code

        #endregion //Constructor

        #region Properties

            #region Public Properties

        #region AutoActivateControl

        /// <summary>
        /// Determines whether the control associated with this pane tool will be auto activated 
        /// if it's not yet visible.
        /// </summary>
        /// <seealso cref="TaskPaneTool.Control"/>
        /// <seealso cref="UltraToolbar.TaskPanesVisible"/>
        /// <seealso cref="UltraToolbar.DockedState"/>
        /// <seealso cref="UltraToolbar.BarOrigin"/>
        /// <seealso cref="UltraToolbar.PreferredSizeOnDock"/>
        /// <seealso cref="UltraToolbar.SelectedTaskPaneTool"/>
        /// <seealso cref="UltraToolbarsManager.SelectedToolChanged"/>
        /// <seealso cref="UltraToolbar.ToolSelected"/>
        /// <seealso cref="UltraToolbar.ToolDeselected"/>
        [ LocalizedDescription("LD_TaskPaneTool_P_AutoActivateControl") ]
        [ LocalizedCategory("LC_Appearance") ]
        public Infragistics.Win.DefaultableBoolean AutoActivateControl
        {
            get { return this.ExtraSharedProps.AutoActivateControl; }
            set { this.ExtraSharedProps.AutoActivateControl = value; }
        }

        /// <summary>
        /// Returns or sets a value indicating whether the tool instance should have its AutoActivateControl property serialized.
        /// </summary>
        protected internal bool ShouldSerializeAutoActivateControl( )
        {
            // Only the root tool persists shared values. Instances share the same props, so saving
            // them again would duplicate the data.
            if ( this.IsRootTool &&
                ( this.ExtraSharedProps.AutoActivateControl != DefaultableBoolean.Default ) )
                return true;

            return false;
        }

        /// <summary>
        /// Resets the <see cref="AutoActivateControl"/> property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAutoActivateControl( )
        {
            this.AutoActivateControl = DefaultableBoolean.Default;
        }

        #endregion //AutoActivateControl

        #region HeaderCaption

        /// <summary>
        /// Returns or sets the header caption associated with this pane tool.
        /// </summary>
        /// <seealso cref="UltraToolbar.TaskPanesVisible"/>
        /// <seealso cref="TaskPaneTool.Control"/>
        /// <seealso cref="ToolBase.SharedProps"/>
        /// <seealso cref="UltraToolbarsManager.SelectedToolChanged"/>
        /// <seealso cref="UltraToolbar.DockedState"/>
        /// <seealso cref="UltraToolbar.BarOrigin"/>
        /// <seealso cref="UltraToolbar.PreferredSizeOnDock"/>
        /// <seealso cref="UltraToolbar.SelectedTaskPaneTool"/>
        /// <seealso cref="UltraToolbar.ToolSelected"/>
        /// <seealso cref="UltraToolbar.ToolDeselected"/>
        [ LocalizedDescription("LD_TaskPaneTool_P_HeaderCaption") ]
        [ LocalizedCategory("LC_Appearance") ]
        [ Localizable( true ) ]
        public string HeaderCaption
        {
            get { return this.ExtraSharedProps.HeaderCaption; }
            set { this.ExtraSharedProps.HeaderCaption = value; }
        }

        /// <summary>
        /// Returns or sets a value indicating whether the tool instance should have its HeaderCaption property serialized.
        /// </summary>
        protected internal bool ShouldSerializeHeaderCaption( )
        {
            if ( this.IsRootTool && this.ExtraSharedProps.HeaderCaption != null )
                return true;

            return false;
        }

        /// <summary>
        /// Resets the <see cref="HeaderCaption"/> property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetHeaderCaption( )
        {
            this.HeaderCaption = null;
        }

        #endregion //HeaderCaption

        #region OwningTaskPaneToolbar

        internal UltraTaskPaneToolbar OwningTaskPaneToolbar
        {
            get
            {
                // The owning task pane is found two levels up. It is either the tearaway owner of
                // this tool's toolbar or the menu holding this tool, and then that owner's
                // toolbar's task pane.
                ToolBase owningInst = this.OwnerIsToolbarInternal ? this.OwningToolbarInternal.TearawayToolOwnerInternal : this.OwningMenuInternal;
                // If the tool is inside a menu that's in a task pane, lets return the
                // owning task pane.
                // 
                if ( null != owningInst && owningInst.OwnerIsToolbarInternal && null != owningInst.OwningToolbarInternal.OwningTaskPaneToolbar )
                    return owningInst.OwningToolbarInternal.OwningTaskPaneToolbar;

                return null;
            }
        }

        #endregion //OwningTaskPaneToolbar

        #region ResizeMode

        /// <summary>
        /// Determines the resize mode to use when the toolbar is in the docked state (as opposed to Floating or TaskPane).
        /// </summary>
        [LocalizedDescription("")]
        [LocalizedCategory("LC_Behavior")]
        public TaskPaneToolResizeMode ResizeMode
        {
            get { return this.ExtraSharedProps.ResizeMode; }
            set { this.ExtraSharedProps.ResizeMode = value; }
        }

        /// <summary>
        /// Serializes <see cref="ResizeMode"/> property.
        /// </summary>
        protected internal bool ShouldSerializeResizeMode()
        {
            if (this.IsRootTool && this.ExtraSharedProps.ResizeMode != TaskPaneToolResizeMode.Default)
                return true;

            return false;
        }

        /// <summary>
        /// Resets <see cref="ResizeMode"/> property back to defaults.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetResizeMode()
        {
            this.ResizeMode = TaskPaneToolResizeMode.Default;
        }

        /// <summary>
        /// Returns the resolved <see cref="TaskPaneToolResizeMode"/>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TaskPaneToolResizeMode ResizeModeResolved
        {
            get 
            {
                if ( this.ResizeMode != TaskPaneToolResizeMode.Default )
                    return this.ResizeMode;

                // The toolbar-wide mode is used only when it was set explicitly. Otherwise the
                // fallback is AutoSizeBothDimensions.
                if ( null != this.OwningTaskPaneToolbar && this.OwningTaskPaneToolbar.ShouldSerializeToolResizeMode() )
                    return this.OwningTaskPaneToolbar.ToolResizeMode;

                return TaskPaneToolResizeMode.AutoSizeBothDimensions;
            }
        }
        #endregion //ResizeMode

            #endregion //Public Properties

            #region Private Properties

        #region SerializedProps

        private TaskPaneToolExtraSharedProps SerializedProps
        {
            get
            {
                if ( null == this.serializedProps )
                    this.serializedProps = new TaskPaneToolExtraSharedProps( this );

                return this.serializedProps;
            }
        }

        #endregion //SerializedProps

            #endregion //Private Properties

        #endregion //Properties

        #region Methods

            #region Internal Methods

        internal void OnControlSet( )
        {
            // before calling the control set notification, check to see if the
            // loading process is happening, if so, don't notify.  we need to
            // wait for the end of the loading process to complete the setup
            if ( null == this.ToolbarsManager ||
                 false == this.ToolbarsManager.Initialized ||
                 this.ToolbarsManager.Loading )
            {
                return;
            }

            for ( ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator( ); enumerator.MoveNext( ); )
            {
                ToolBase tool = enumerator.Current;
				
				// Each instance is mapped to the tool actually on screen, because the task pane
				// compares its selected tool against the displayed one.
				tool = tool.ToolBeingDisplayed;

                UltraTaskPaneToolbar taskPaneToolbar = tool.OwningToolbar as UltraTaskPaneToolbar;
                // check to see if the newly added tool is selected
                if ( null != taskPaneToolbar &&
                    taskPaneToolbar.SelectedTaskPaneTool == tool )
                {
                    // ensure the content control doesn't already have a parent
                    // 
					taskPaneToolbar.EnsureSelectedToolControlIsParented();
                }
            }
        }

        // When a root TaskPaneTool has an instance somewhere, and you assign the root's
        // control after the toolbar containing the instance is visible, the control
        // will sync to that instance.
        //
        internal void SyncControlWithName( )
        {
            // This hands off to the shared utility, which resolves the name against the shared
            // props of every instance.
            ControlContainerUtilities.SyncControlWithName( this, this.ExtraSharedProps );
        }

        #endregion //Internal Methods

            #region Private Methods

        #region SynchronizeVisibleSetting

        private void SynchronizeVisibleSetting( )
        {
            ControlContainerUtilities.SynchronizeVisibleSetting( this, this.ExtraSharedProps, typeof( Infragistics.Win.Pager.UltraPagerContentControl ), false );
        }

        #endregion //SynchronizeVisibleSetting

            #endregion //Private Methods

            #region Base class Overrides

        #region AddMenuItems

        internal override void AddMenuItems(ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems)
        {
            // The tool passed in is used instead of this, so the menu item represents the specific
            // instance.
            menuItems.Add(new TaskPaneToolMenuItem(tool));
        }

        #endregion //AddMenuItems

        #region Clone

        /// <summary>
        /// Creates a copy of a tool 
        /// </summary>
        /// <param name="cloneNewInstance">Whether to create a new instance through SharedInstances collection. 
        ///	If set to false, the returned tool is formed as a plain instance.</param>
        /// <returns>Cloned tool</returns>
        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
            TaskPaneTool tool = new TaskPaneTool( this.Key );
            tool.InitializeFrom( this, cloneNewInstance );
            return tool;
        }

        #endregion //Clone

        #region DefaultAccessibleRole

        /// <summary>
        /// Returns <see cref='AccessibleRole.None'/>
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return AccessibleRole.None; }
        }

        #endregion //DefaultAccessibleRole

        #region DefaultAction

        /// <summary>
        /// Returns <see langword="null"/>
        /// </summary>
        protected override string DefaultAction { get { return null; } }

        #endregion //DefaultAction

        #region GetToolbarUIElementType

        /// <summary>
		/// Returns the type of UIElement used by the tool
		/// </summary>
		/// <returns>Type or null if not supported</returns>
		protected internal override Type GetToolbarUIElementType()
		{
			// never supported
			return null; 
		}

        #endregion //GetToolbarUIElementType

        #region IsVisibleOnMenus

        /// <summary>
		/// Indicates if the tool is supported on menus
		/// </summary>
		protected internal override bool IsVisibleOnMenus { get { return true; } }

        #endregion //IsVisibleOnMenus

		#region IsVisibleOnToolbar

		/// <summary>
		/// Indicates if this tool is supported on a particular UltraToolbar
		/// </summary>
		/// <param name="toolbar">Toolbar for which to check.</param>
		/// <returns>True if the tool is allowed on a particular toolbar.</returns>
		internal override bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			// The tool is shown only on toolbars inside a task pane, even though
			// IsVisibleOnToolbars is false.
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}
		#endregion //IsVisibleOnToolbar

		#region IsVisibleOnToolbars

		/// <summary>
		/// Indicates if the tool is supported on non vertical toolbars
		/// </summary>
		protected internal override bool IsVisibleOnToolbars { get { return false; } }

        #endregion //IsVisibleOnToolbars

        #region IsVisibleOnVerticalToolbars

        /// <summary>
        /// Indicates if the tool is supported on vertical toolbars
        /// </summary>
        protected internal override bool IsVisibleOnVerticalToolbars { get { return false; } }

        #endregion //IsVisibleOnVerticalToolbars

        #region OnShortcutKeyPressed

        /// <summary>
        /// Performs the tool's click processing when its shortcut key is pressed.
        /// </summary>
        protected internal override  void OnShortcutKeyPressed( )
        {
            this.OnToolClick( );
		}
		#endregion // OnShortcutKeyPressed

        #region OnSubObjectPropChanged

        /// <summary>
        /// Gets called when a prop changed notification is received from a sub object.
        /// </summary>
        /// <param name="propChange">Indicates the object, property and the type of the the change.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            base.OnSubObjectPropChanged( propChange );

            this.SynchronizeVisibleSetting( );
        }

        #endregion //OnSubObjectPropChanged

			#region OnToolbarManagerDisposing

		internal override void OnToolbarManagerDisposing()
		{
			// The hosted control is released before the base class tears down the rest of the
			// tool.
			ControlContainerUtilities.OnToolbarManagerDisposing( this );

			base.OnToolbarManagerDisposing();
		}
			#endregion OnToolbarManagerDisposing

			#region SyncControlAfterLoad

		internal override void SyncControlAfterLoad()
		{
			// The name is resolved first, then the base runs, so the base sync sees the bound
			// control.
			this.SyncControlWithName();

			base.SyncControlAfterLoad ();
		}

			#endregion SyncControlAfterLoad

        #region OnToolClick

        /// <summary>
        /// Gets called when a tool is clicked and notifies the owning task pane toolbar
        /// </summary>
        /// <seealso cref="TaskPaneTool.Control"/>
        /// <seealso cref="UltraToolbar.TaskPanesVisible"/>
        /// <seealso cref="UltraToolbar.SelectedTaskPaneTool"/>
        /// <seealso cref="UltraToolbar.ToolSelected"/>
        /// <seealso cref="UltraToolbar.ToolDeselected"/>
        /// <seealso cref="UltraToolbarsManager.SelectedToolChanged"/>
        /// <seealso cref="TaskPaneTool.HeaderCaption"/>
        protected internal override void OnToolClick()
        {
            TaskPaneTool instanceToUse = this;
            UltraTaskPaneToolbar taskPaneToolbar;

            // Root tools don't have any toolbars associated with them, so use
            // the first visible instance.
            // 
            if ( this.OwnerInternal is UltraToolbarsManager )
            {
				ToolEnumerator e = this.SharedProps.ToolInstances.GetEnumerator( );
				while ( e.MoveNext( ) )
				{
					ToolBase tool = e.Current;
					// Instances may wrap the task pane tool, so the underlying tool is checked
					// when the instance itself is of another type.
					TaskPaneTool taskPaneTool = ( tool is TaskPaneTool ? tool : tool.UnderlyingTool ) as TaskPaneTool;
					if ( null != taskPaneTool && taskPaneTool.VisibleResolved )
					{
						instanceToUse = taskPaneTool;
						break;
					}
				}
            }

            taskPaneToolbar = instanceToUse.OwningTaskPaneToolbar;
			if ( taskPaneToolbar != null )
			{
				// notify the task pane that a control hosting tool was clicked
				taskPaneToolbar.OnTaskPaneToolClick( instanceToUse );
			}
        }

        #endregion //OnToolClick

        #region OnVisibleChanged

        /// <summary>
        /// Called when the visible value is changed
        /// </summary>
        protected internal override void OnVisibleChanged()
        {
            this.SynchronizeVisibleSetting( );

            base.OnVisibleChanged();
        }

        #endregion //OnVisibleChanged

			#region Control

        /// <summary>
        /// The control that is currently mapped onto this tool.  
        /// </summary>
        /// <remarks>
        /// <p class="body">The control value is stored in the <b>SharedProps</b> structure so if two tools have the same control, and you set one's <b>Control</b> property, it will set the second tool's <b>Control</b> property as well.</p>
        /// <seealso cref="ControlName"/>
        /// <seealso cref="UltraToolbar.TaskPanesVisible"/>
        /// <seealso cref="TaskPaneTool.AutoActivateControl"/>
        /// </remarks>
		[ LocalizedDescription("LD_ControlContainerTool_P_Control") ]
		[LocalizedCategory("LC_Data")]
		[System.ComponentModel.TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public override Control Control 
		{
			get 
			{ 
				// Visibility is resynced on every read, so the hosted control follows the tool's
				// visible state even when it was changed elsewhere.
				this.SynchronizeVisibleSetting( );
				return this.ExtraSharedProps.Control; 
			}
			set 
			{
				if ( ControlContainerUtilities.SetControl( this, this.ExtraSharedProps, value ) )
				{
					// Once a control has been assigned, the pending name from deserialization or
					// cloning is dropped. A later Initialize then won't rebind the old name over
					// it.
					this.controlName = null;
				}

			}
		}

        /// <summary>
        /// Used by serialization code
        /// </summary>
		protected bool ShouldSerializeControl()
		{
			return this.IsRootTool && ControlContainerTool.ShouldSerializeControlReference( this );
		}

        /// <summary>
        /// Resets the <see cref="Control"/> property to its default value.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetControl( )
		{
			this.ExtraSharedProps.Control = null;
		}
			#endregion //Control

			#region ControlName

		/// <summary>
		/// Used by the control code dom on save/load
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlName
		{
			get{ return this.ExtraSharedProps.ControlName; }
			set{ this.ExtraSharedProps.ControlName = value; }
		}

        /// <summary>
        /// Used by serialization code
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeControlName( )
		{
			// The name alone is saved only when there is no live control reference to save. This
			// keeps the two from being written twice.
			return this.IsRootTool && null != this.ExtraSharedProps.ControlName && !this.ShouldSerializeControl( );
		}

			#endregion //ControlName

			#region IsControlContainer

		/// <summary>
		/// We are a control container
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsControlContainer
		{
			get{ return true; }
		}

			#endregion //IsControlContainer

			#region IsContainedControlShared
			
			/// <summary>
		/// This is an abstract property that subclassed containers must override
		/// if they take their control from the shared props ( it indicates whether
		/// or not the Control is singleton property )
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get{ return true; }
		}
			#endregion //IsContainedControlShared

			#region ToolWithContainedControl
			
			/// <summary>
		/// This is an abstract property that subclassed containers must override
		/// ( it returns a reference to the tool instance that maintains the 
		/// current Control )
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{
			get{ return this.ExtraSharedProps.ToolWithControl; }
		}

			#endregion ToolWithContainedControl

			#region InternalSetToolWithContainedControl

		/// <summary>
		/// Used internally to set the tool that has a control
		/// </summary>
		protected internal override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

			#endregion //InternalSetToolWithContainedControl

			#region Initialize

        /// <summary>
        /// Perform tool initialization
        /// </summary>
        /// <param name="parentCollection">Tools collection where the tool will be initialized</param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            base.Initialize(parentCollection);

            // Values read by the deserializing constructor are parked in serializedProps, because
            // the shared props cannot be reached until base.Initialize has wired up SharedProps.
            // They are copied through the fields, so no change notification is raised and
            // VerifyCanBeModified is skipped.
            if (this.serializedProps != null)
            {
                this.ExtraSharedProps.headerCaption = this.serializedProps.headerCaption;
                this.ExtraSharedProps.resizeMode = this.serializedProps.resizeMode;
				this.ExtraSharedProps.autoActivateControl = this.serializedProps.autoActivateControl;

                // we don't want to keep this
                this.serializedProps = null;
            }

			// Actually sync the control.
			ControlContainerUtilities.InitializeControl( this, this.controlName );
		}

			#endregion Initialize

			#region InitializeFrom

		/// <summary>
		/// Initialize the tool from another tool instance
		/// </summary>
		/// <param name="sourceTool">Tool instance to initialize from.</param>
		/// <param name="cloneNewInstance">Whether to clone a new instance because the tool is shared.</param>
		protected internal override void InitializeFrom( 
			ToolBase sourceTool, 
			bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

            // Props are copied only from another TaskPaneTool. For a new instance
            // (cloneNewInstance true), they are already shared through SharedProps.
            if ( !(sourceTool is TaskPaneTool) )
                return;

			if ( !cloneNewInstance )
			{
                // The fields are assigned directly, so copying raises no change notifications.
                this.ExtraSharedProps.headerCaption = ((TaskPaneTool)sourceTool).ExtraSharedProps.HeaderCaption;
                this.ExtraSharedProps.resizeMode = ((TaskPaneTool)sourceTool).ExtraSharedProps.resizeMode;
                this.ExtraSharedProps.autoActivateControl = ((TaskPaneTool)sourceTool).ExtraSharedProps.autoActivateControl;
				this.controlName = ((TaskPaneTool)sourceTool).controlName;
			}
		}

			#endregion InitializeFrom

			#region GetObjectData

        /// <summary>
		/// Populates a SerializationInfo with the data need to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );

			// look for serialized values
			if ( this.ShouldSerializeControl() )
				Utils.SerializeProperty( info, "Control", ToolbarsManagerUtilities.GetName( this.Control ) );
			else if ( this.ShouldSerializeControlName() )
				Utils.SerializeProperty( info, "Control", this.ControlName );               

            if ( this.ShouldSerializeHeaderCaption() )
                Utils.SerializeProperty( info, "HeaderCaption", this.HeaderCaption );                

            if (this.ShouldSerializeResizeMode() == true)
                Utils.SerializeProperty(info, "ResizeMode", this.ResizeMode);

            if ( this.ShouldSerializeAutoActivateControl() )
                Utils.SerializeProperty( info, "AutoActivateControl", this.AutoActivateControl );
		}

			#endregion //GetObjectData
			#endregion //Base class Overrides

		#region ISerializable.GetObjectData
		/// <summary>
		/// Populates a SerializationInfo with the data need to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
			void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{    
			GetObjectData(info, context);
		}
		#endregion (ISerializable.GetObjectData)

        #endregion //Methods

        #region Base Class Overrides

        #region DefaultAllowMultipleInstances

        /// <summary>
        /// Indicates if tools are created with AllowMultipleInstances=true by default
        /// </summary>
        protected internal override bool DefaultAllowMultipleInstances
        {
            get { return false; }
        }

        #endregion //DefaultAllowMultipleInstances

        #region DefaultShowInCustomizer

        /// <summary>
        /// Indicates if tools are created with ShowInCustomizer=true by default
        /// </summary>
        protected internal override bool DefaultShowInCustomizer
        {
            get { return false; }
        }

        #endregion //DefaultShowInCustomizer

            #region UIRoleOnMenus

        /// <summary>
        /// Returns <see cref="Infragistics.Win.AppStyling.UIRole"/> that specifies how the tool behaves visually when it is displayed on a menu.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemTaskPane);
            }
        }

            #endregion // UIRoleOnMenus

            #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns <see cref="Infragistics.Win.AppStyling.UIRole"/> that specifies how the tool behaves visually when it is displayed on a ribbon group.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                return null;
            }
        }

            #endregion // UIRoleOnRibbonGroups

            #region UIRoleOnToolbars

        /// <summary>
        /// Returns <see cref="Infragistics.Win.AppStyling.UIRole"/> that specifies how the tool behaves visually when it is displayed on a toolbar.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton);
            }
        }

            #endregion // UIRoleOnToolbars

        #endregion //Base Class Overrides

        #region Tool-specific extra shared props 

        #region ExtraSharedPropsCount

        /// <summary>
        /// Number of tool specific extra shared props.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // This class takes one extra slot past its base class, and that slot is the index
                // used by ExtraSharedProps.
                return base.ExtraSharedPropsCount + 1;
            }
        }
        
        #endregion // ExtraSharedPropsCount

        #region ExtraSharedProps

        /// <summary>
        /// Use this instead of this.SharedProps when you know, you are accessing the tool
        /// via a shared instance.
        /// </summary>
        private TaskPaneToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                // The slot index is the base class's count, which is the one slot that
                // ExtraSharedPropsCount adds on top of the base. If the two disagree, this reads
                // or writes another class's slot.
                TaskPaneToolExtraSharedProps extraProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as TaskPaneToolExtraSharedProps;
                if ( null == extraProps )
                {
					// Every instance shares one props object, and it is owned by the root tool, so
					// change notifications and VerifyCanBeModified calls go through the root. Only
					// a tool without a root owns the props itself.
					if ( this.SharedProps.RootTool != null )
                        extraProps = new TaskPaneToolExtraSharedProps( this.SharedProps.RootTool as TaskPaneTool );
                    else
						extraProps = new TaskPaneToolExtraSharedProps( this );
					
                    // The props are created on first access and stored in the shared slot. Every
                    // later access, from any instance, then gets the same object.
                    this.SetExtraSharedProps( extraProps, base.ExtraSharedPropsCount );
                }

                return extraProps;
            }
        } 
        #endregion // ExtraSharedProps

        #endregion // Tool-specific extra shared props 
        #region TaskPaneToolConverter
        /// <summary>
		/// Converter for the <see cref="TaskPaneTool"/> class.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.TaskPaneTool.TaskPaneToolConverter"/>
		public class TaskPaneToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether the converter can convert the value the specified type into the tool type
			/// </summary>
			/// <param name="context">A provider that gives access to the component's context</param>
			/// <param name="destinationType">Type that the tool should be converted into</param>
			/// <returns>True if the tool can be converted into the specified type; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				// if we're being converted into an instance descriptor, we'll support it
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
                
				return base.CanConvertTo (context, destinationType);
			}
        
			/// <summary>
			/// Determines whether the converter can convert an object of the specifed type to the tool type
			/// </summary>
			/// <param name="context">A provider that gives access to the component's context</param>
			/// <param name="culture">The culture to which to cast the value</param>
			/// <param name="value">Value that should be converted </param>
			/// <param name="destinationType">Type that the value should be converted into</param>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// This depends on the public string constructor. Changing its signature makes
					// ci null and breaks code generation.
					System.Reflection.ConstructorInfo ci = typeof(TaskPaneTool).GetConstructor(new Type[] { typeof(string) });
					TaskPaneTool tool = (TaskPaneTool)value;     

					// Designer code recreates the tool through the key-only constructor. Other
					// values are emitted as separate property assignments, so the descriptor is
					// marked incomplete.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { tool.Key }, false);
				}
	
				return base.ConvertTo (context, culture, value, destinationType);
			}

		}
		#endregion //TaskPaneToolConverter
	}
}
