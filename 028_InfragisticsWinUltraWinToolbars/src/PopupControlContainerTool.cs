using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the definition of a common language runtime Control within an Infragistics WinToolbar.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PopupControlContainerTool.PopupControlContainerToolConverter))]
	public class PopupControlContainerTool : PopupControlContainerToolBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// Holds a control name read during deserialization until Initialize resolves it. After a
		/// real control is assigned through the Control setter it is cleared.
		/// </summary>
		private string controlName;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PopupControlContainerTool"/> instance.
		/// </summary>
		/// <param name="key">The string that uniquelly identifies the tool.</param>
		public PopupControlContainerTool( string key ) : base(key)
		{
		}

		/// <summary>
		/// Constructor needed for deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected PopupControlContainerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// The entries are walked one by one so that an absent "Control" entry leaves
			// controlName null instead of throwing, which a direct lookup would do.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				// Control and ControlName share the one "Control" key. GetObjectData writes only
				// one of them, so a single read covers both cases.
				if ( "Control" == entry.Name )
					this.controlName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.controlName );
			}
		}

		#endregion Constructor

		#region Base Overrides

			#region Control

		/// <summary>
		/// Returns or sets the Control that is associated with a <b>PopupControlContainerTool</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">When you add a PopupControlContainerTool to a toolbar or a toolbar collection and then associate a Control with the PopupControlContainerTool you will expose the entire interface of the Control to your users. This feature allows you to insert combo boxes, tree views, graphic charts, entire TabControls on your style menu and to allow the user customize the look of his environment instantly on the fly.</p> 
		/// <seealso cref="PopupControlContainerTool(string)"/>
		/// <seealso cref="ToolBase.Key"/>
		/// </remarks>
		[ LocalizedDescription("LD_PopupControlContainerTool_P_Control") ]
		[ LocalizedCategory("LC_Behavior")]
		[ TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" ) ]
		[ EditorBrowsable(EditorBrowsableState.Always)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]		
		[ Browsable(true) ]		
		public override Control Control
		{
			get
			{
				return this.ExtraSharedProps.Control;
			}

			set
			{
				// ControlDock is recorded before SetControl runs, so the dock style the control
				// had on assignment is kept even though ResizeControlToFillArea later sets the
				// control's Dock to None.
				PopupControlContainerToolExtraSharedProps sharedProps = this.ExtraSharedProps;

				// Sync control's Dock with control Dock settings
				sharedProps.ControlDock = (value != null) ? value.Dock : (DockStyle?)null;

				// sync the control with the tool using the centralized routine in the ControlContainerUtilities
				if ( ControlContainerUtilities.SetControl( this, this.ExtraSharedProps, value ) )
				{
					// Clear the control name since we now have a good control reference
					this.controlName = null;
				}
				else if ( null == value && null != this.controlName && this.ToolbarsManager.ForceControlNameToExtraSharedProps )
				{
					// if setting the Control to null then make sure we carry the controlName
					// up to the shared props so we don't loose it. If we have a controlname then
					// we need to make sure that we persist that in the root tool
					this.ExtraSharedProps.ControlName = this.controlName;
				}
			}
		}
		// Serialization/deserialization
		/// <summary>
		/// Returns true if the instance members dirty the object.
		/// </summary>
		protected bool ShouldSerializeControl()
		{
			// Only the root tool persists the control reference. Instances share the root's extra
			// props, so serializing them too would write the same reference more than once.
			return this.IsRootTool && ControlContainerTool.ShouldSerializeControlReference( this );
		}

		/// <summary>
		/// Resets the Control property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetControl()
		{
			// This goes through the shared props setter, so the change reaches every instance of
			// the tool and not only this one.
			this.ExtraSharedProps.Control = null;
		}

			#endregion Control

			#region ControlName

		/// <summary>
		/// Returns or sets the name of the control.
		/// </summary>
		[ System.ComponentModel.Browsable(false) ]
		[ System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ) ]
		public string ControlName
		{
			get
			{
				// The shared getter prefers the live control's name and falls back to the stored
				// name only when no control is attached.
				return this.ExtraSharedProps.ControlName;
			}
			
			set
			{
				// An empty string is stored as null, and a changed name at once tries to resolve
				// the control. If that fails, the current control is detached.
				this.ExtraSharedProps.ControlName = value;
			}
		}

		// Serialization/deserialization
		/// <summary>
		/// Returns true if the instance members dirty the object.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeControlName()
		{
			// Serialize ControlName only when we aren't serializing Control.
			// 
			return this.IsRootTool && null != this.ExtraSharedProps.ControlName && ! this.ShouldSerializeControl( );
		}

		#endregion ControlName

			#region Reset

		/// <summary>
		/// Resets the <see cref="Control"/> property of the tool to its default state.
		/// </summary>
		/// <seealso cref="Control"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Reset()"/>
		public override void Reset( ) 
		{
			// The base Reset is not called, so only the Control property is reset here. The popup
			// appearance reset in the base class is skipped.
			this.ResetControl( );
		}

			#endregion Reset

		#endregion Base Overrides

		#region Code From ControlContainerToolBase

		#region Internal/Private Methods

		/// <summary>
		/// Syncs the control with the control name.
		/// </summary>
		internal void SyncControlWithName( )
		{
			// Resolves the stored name to a live control from the toolbars manager. If nothing by
			// that name is found, the control is set to null.
			ControlContainerUtilities.SyncControlWithName( this, this.ExtraSharedProps );
		}

		/// <summary>
		/// Returns true if the control is resized to fill the entire area. Otherwise returns
		/// false.
		/// </summary>
		/// <param name="fillArea"></param>
		/// <returns></returns>
		internal bool ResizeControlToFillArea( Rectangle fillArea )
		{
			// Returns true only for a control whose remembered dock is Fill. The control is then
			// laid out by hand, so it stops docking itself.
			Control control = this.Control;
			PopupControlContainerToolExtraSharedProps sharedProps = this.ExtraSharedProps;

			if ( null == control )
				return false;

			if ( null != sharedProps ) 
			{
				// A control assigned before the manager was initialized has no recorded dock, so
				// its current Dock is captured the first time it is needed.
				if ( !sharedProps.ControlDock.HasValue )
					sharedProps.ControlDock = control.Dock;
			}
			
			// ControlDock has a value here whenever sharedProps is non-null, because the branch
			// above fills it in.
			if ( DockStyle.Fill == sharedProps.ControlDock.Value )
			{
				// Dock is cleared so that the manual Location and Size below are not overridden by
				// the parent's layout.
				control.Dock = DockStyle.None;
				control.Location = fillArea.Location;
				Size fillSize = fillArea.Size;
				// The backstage header height is subtracted, so the control fills only the area
				// below the header. For example, a 600x400 area with a 50 high header gives a
				// 600x350 control.
				fillSize.Height -= this.ToolbarsManager.Ribbon.ApplicationMenu2010.BackStageHeaderHeight;
				control.Size = fillSize;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns until which point the Control is docked. It only returns non-null
		/// when control is docked to fill area.
		/// </summary>
		/// <returns></returns>
		internal Size? GetDockedSize( )
		{
			// A non-null result marks a Fill-docked control only. Its Size is always Empty,
			// meaning the size comes from the fill area and not from the control.
			if ( null == this.Control )
				return null;

			PopupControlContainerToolExtraSharedProps sharedProps = this.ExtraSharedProps;

			if ( ! sharedProps.ControlDock.HasValue || DockStyle.Fill != sharedProps.ControlDock.Value )
				return null;
			
			return Size.Empty;
		}

		/// <summary>
		/// Returns the size recorded when the control was assigned after initialization. Otherwise
		/// it is Size.Empty.
		/// </summary>
		internal Size GetControlSize( )
		{
			return this.ExtraSharedProps.ControlSize;
		}

		#endregion Internal/Private Methods

		#region Protected/Public Methods

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <param name="cloneNewInstance">Specifies if the clone will be initialized as a new instance of the tool. If false, then the <see cref="ToolInstances"/> property is shared between the source and clone tools.</param>
		/// <returns>A new instance of a tool that is an exact copy of the current instance.</returns>
		/// <remarks>
		/// <p class="body">All the properties of the tool are cloned except the Tools collection. This collection is specific to Menu and PopupMenu tools.</p>
		/// </remarks>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
		        // The Key is passed through the constructor. Everything else, including the
		        // unresolved controlName, comes from InitializeFrom.
		        PopupControlContainerTool copy = new PopupControlContainerTool(this.Key);
			
			copy.InitializeFrom( this, cloneNewInstance );
			return copy;
		}
		#endregion Clone

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the AccessibleRole assigned to the tool.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.ButtonDropDown;
			}
		}		
		#endregion DefaultAccessibleRole

		#region GetObjectData

		/// <summary>
		/// Studio support.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// A live control is written under its name, so loading restores the link by name and
			// not by object reference.
			if ( this.ShouldSerializeControl( ) )
			{
				// If control is defined then we will ignore ControlName when serializing.
				// 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Control", ToolbarsManagerUtilities.GetName( this.Control ) );
			} 
			else if ( this.ShouldSerializeControlName( ) )
			{
				// This case covers a name that was loaded or set but never resolved to a control,
				// so the link survives another save.
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Control", this.ControlName );
			}
		}

		
		#endregion GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes the tool.
		/// </summary>
		/// <param name="parentCollection">The parent collection/</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Runs after base.Initialize so that the tool is attached to its collection and
			// manager before the name loaded from deserialization is resolved.
			ControlContainerUtilities.InitializeControl( this, this.controlName );
		}

		#endregion Initialize
        
		#region InitializeFrom
		
		/// <summary>
		/// Initializes the instance properties from the properties of the specified instance.
		/// </summary>
		/// <param name="sourceTool">Specifies the source tool being cloned or added to the UltraToolbarsManager.Tools collection</param>
		/// <param name="cloneNewInstance">Specifies if the clone will be initialized as a new instance of the tools. If false, then the ToolInstances property is shared between the tools.</param>
		protected internal override void  InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// Copies only the pending name. The control itself lives in the shared props that the
			// base copy handles.
			if ( sourceTool is PopupControlContainerTool )
				this.controlName = ((PopupControlContainerTool)sourceTool).controlName;
		}

		#endregion InitializeFrom

		#region InternalSetToolWithContainedControl
		
		/// <summary>
		/// Internal method called from <see cref="ToolBase.SetToolWithContainedControl"/> to dirty the 
		/// <see cref="ToolBase.ToolWithContainedControl"/> of this instance.
		/// </summary>
		/// <param name="tool"></param>
		protected internal override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			// The shared props are changed, so every instance of this tool sees the same host
			// tool.
			this.ExtraSharedProps.ToolWithControl = tool;
		}

		#endregion InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// Returns true if the tool contains a control. If true then the tool may be able to host the
		/// control directly or host it in another tool. If false then the tool can't host a control.
		/// </summary>
		/// <seealso cref="ToolBase.IsContainedControlShared"/>
		public override bool IsControlContainer
		{
			get { return true; }
		}

		#endregion IsControlContainer
        
		#region IsContainedControlShared

		/// <summary>
		/// Indicates if the tool shares the contained control with another tool. Calling
		/// <see cref="ToolsCollectionBase.AddRange(ToolBase[])"/> on an UltraToolbarsManager.Tools collection
		/// with this instance creates shared tool when this property is set to true.
		/// In other words the specified tool with the control cannot be shared between tool collections
		/// unless this property is overriden in a derived tool to return true.
		/// </summary>
		/// <seealso cref="IsControlContainer"/>
		protected internal override bool IsContainedControlShared
		{
			// Returning true lets instances in different tool collections share one contained
			// control through the root tool.
			get { return true; }
		}
		#endregion IsContainedControlShared

		#region OnCustomizeModeBegin
		
		/// <summary>
		/// Called when toolbar customization begins - when the customize dialog is displayed. <seealso cref="ToolbarsManager.CustomizationManager"/>
		/// </summary>
		protected internal override void OnCustomizeModeBegin( )
		{
			// Customize mode is handled in the shared props, so the control is disabled once even
			// when many instances receive the call.
			this.ExtraSharedProps.OnCustomizeModeBegin( );
		}

		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		/// <summary>
		/// Called when toolbar customization ends - when the customize dialog is dismissed.<seealso cref="ToolbarsManager.CustomizationManager"/>
		/// </summary>
		protected internal override void OnCustomizeModeEnd( )
		{
			this.ExtraSharedProps.OnCustomizeModeEnd( );
		}
        
		#endregion OnCustomizeModeEnd

        #region OnToolbarManagerDisposing

		internal override void OnToolbarManagerDisposing( )
		{
			// The contained control is detached before the base disposal code runs.
			ControlContainerUtilities.OnToolbarManagerDisposing( this );
			
			base.OnToolbarManagerDisposing( );
		}
        
		#endregion OnToolbarManagerDisposing

		#region SyncControlAfterLoad

		internal override void SyncControlAfterLoad( )
		{
			// The name is resolved to a control first, so the base sync sees the control that was
			// just loaded.
			this.SyncControlWithName( );

			base.SyncControlAfterLoad( );
		}
        
		#endregion SyncControlAfterLoad

		#region ToolWithContainedControl

		/// <summary>
		/// Returns the tool with the contained control. This would be the first UltraToolbarsManager.Tools tool in the 
		/// hierarchy of tools (this tool being the last one checked) that has returned true for the <see cref="IsContainedControlShared"/>
		/// property. This is null if no control has been assigned.
		/// </summary>
		/// <seealso cref="ToolBase.IsContainedControlShared"/>
		/// <seealso cref="ToolBase.SetToolWithContainedControl(bool,ToolBase)"/>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				// This can return null even after a host tool was set, when the control currently
				// has no parent.
				return this.ExtraSharedProps.ToolWithControl;
			}
		}
        
		#endregion ToolWithContainedControl

		#region UIRoleOnMenus

		/// <summary>
		/// Gets the role that will provide the appearance for the tool when it appears as an item within a menu
		/// </summary>
		/// <seealso cref="UIRoleBase"/>
		/// <seealso cref="UIRoleOnToolbars"/>
		/// <seealso cref="UIRoleOnRibbonGroups"/>
		public override UIRole UIRoleOnMenus
		{
			get		 
			{ 
				// The manager may be null here. Unlike UIRoleOnRibbonGroups, no null guard is made
				// before GetRole.
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemPopupControlContainer ); 
			}
		}
        
		#endregion UIRoleOnMenus

		#region UIRoleOnRibbonGroups
		
		/// <summary>
		/// Gets the role that will provide the appearance for the tool when it appears as an item within a ribbon group
		/// </summary>
		/// <seealso cref="UIRoleBase"/>
		/// <seealso cref="UIRoleOnMenus"/>
		/// <seealso cref="UIRoleOnToolbars"/>
		public override UIRole UIRoleOnRibbonGroups
		{
			get		 
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// When this tool is not hosted by a ToolbarsManager there is no role to return.
				if (manager == null)
					return null;

				return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemPopupControlContainer ); 
			}
		}
		#endregion UIRoleOnRibbonGroups
       	
		#region UIRoleOnButtons
		
		/// <summary>
		/// Gets the role that will provide the appearance for the tool when it appears on a toolbar
		/// </summary>
		/// <seealso cref="UIRoleBase"/>
		/// <seealso cref="UIRoleOnMenus"/>
		/// <seealso cref="UIRoleOnRibbonGroups"/>
		public override UIRole UIRoleOnToolbars
		{
			get		 
			{ 
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemPopupControlContainer ); 
			}
		}
		#endregion UIRoleOnToolbars
        
		#endregion Protected/Public Methods

		#endregion Public Methods

		#region Private/Internal Properties

		#region ExtraSharedPropsCount

		/// <summary>
		/// This is hidden from the UI
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount { get { return base.ExtraSharedPropsCount + 1; } }
		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps

		private PopupControlContainerToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// Each class level keeps its extra props in its own slot, found by the base count.
				// Here the slot is the one after the base class's slots.
				PopupControlContainerToolExtraSharedProps sharedProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupControlContainerToolExtraSharedProps;
				if ( null == sharedProps )
				{
					// Instances attach the shared props to the root tool, so they share the root's
					// state instead of keeping their own.
					if ( null != this.SharedProps.RootTool )
						sharedProps = new PopupControlContainerToolExtraSharedProps( this.SharedProps.RootTool as PopupControlContainerTool );
					else
						sharedProps = new PopupControlContainerToolExtraSharedProps( this );

					// The new props are cached in the slot, so later calls return the same object.
					this.SetExtraSharedProps( sharedProps, base.ExtraSharedPropsCount );
				}

				return sharedProps;
			}
		}

			#endregion ExtraSharedProps

		#endregion Private/Internal Properties
        
		#region PopupControlContainerToolExtraSharedProps

		/// <summary>
		/// Keeps the control link state that is shared by the root tool and all its instances: the
		/// control, its pending name, the host tool, its dock and size, and the customize mode
		/// flags.
		/// </summary>
		private class PopupControlContainerToolExtraSharedProps :

			SubObjectBase,
			IControlContainerExtraSharedProps
		{
			#region Memeber Variables

			private PopupControlContainerTool owningTool = null;

			private Control control = null;

			// This holds the control name that was loaded from serialization / deseriliazation if
			// the control hasn't been accessed when it's the shared props are transfered from.
			// 
			private string controlName = null;
			
			private ToolBase toolWithControl = null;

			private bool enabledPreCustomize = false;

			private bool customizing = false;
			/// <summary>
			/// Starts as None and not null. ResizeControlToFillArea captures Dock only when this
			/// has no value, which happens after a null control is assigned.
			/// </summary>
			private DockStyle? controlDock = DockStyle.None;
			private Size controlSize = Size.Empty;

			#endregion Memeber Variables

			#region Constructor

			internal PopupControlContainerToolExtraSharedProps( PopupControlContainerTool owningTool )
			{
				this.owningTool = owningTool;
			}

			#endregion Constructor

			#region Public

			#region Control

			public Control Control
			{
				get
				{
					return this.control;
				}

				set
				{
					if ( value != this.control )
					{
						// VerifyCanBeModified runs only when the control really changes, so
						// assigning the same control again never fails.
						this.owningTool.VerifyCanBeModified( );

						// Clear the ToolWithContainedControl before switching to the new control
						if ( this.owningTool.ToolWithContainedControl != null )
							this.owningTool.ToolWithContainedControl.SetToolWithContainedControl( false, null );

						this.control = value;

						// Keeps the name in step with the new control, or null when no control is
						// set. This lets ControlName fall back to it after the control is cleared.
						this.controlName = ToolbarsManagerUtilities.GetName( this.control );

						UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
						// Dock and size are captured, and a host tool picked, only once the
						// manager is initialized. During loading this waits until the control is
						// synced after load.
						if ( null != this.control && null != manager && manager.Initialized )
						{
							this.ControlDock = this.control.Dock;
							this.ControlSize = this.control.Size;

							manager.InternalSetToolWithControlHelper( this.owningTool.ToolWithContainedControl,
								this.owningTool.SharedProps.RootTool, null );
						}
						
						// Look at all instances on the backstage. If any of them is open, refresh the menu.
						ToolsCollection instances = this.owningTool.SharedProps.ToolInstances;

						// Calling RefreshMenuList once updates every backstage menu, so the loop
						// stops at the first instance that is open.
						for ( int i = 0, count = instances.Count; i < count; i++ )
						{
							ToolBase instance = instances[i];

							if (!instance.IsOnBackStage)
								continue;

							// The cast assumes every instance on the backstage is this tool type.
							PopupControlContainerTool backstageInstance = instance as PopupControlContainerTool;

							// Instances whose menu is closed need no refresh here.
							if (backstageInstance.IsOpen == false)
								continue;
							
							// This method will handle refreshing all of the menus
							manager.Ribbon.ApplicationMenu2010.BackStageManager.RefreshMenuList();
							break;
						}
						
						// The change is announced only after all state is updated, so listeners
						// see a consistent tool.
						this.owningTool.CallNotifyPropChange( PropertyIds.Control );
					}
				}
			}

			#endregion Control

			#region ControlName

			internal string ControlName
			{
				get
				{
					if ( null != this.control )
						return ToolbarsManagerUtilities.GetName( this.control );
					
					return this.controlName;
				}
				set
				{
					// An empty name is treated the same as no name.
					if ( null != value && 0 == value.Length )
						value = null;

					if ( value != this.controlName )
					{
						this.owningTool.VerifyCanBeModified( );

						this.controlName = value;							
						// A setter passes false. A null name therefore clears the control, while
						// an unknown name clears it after the lookup fails.
						this.SyncControlWithName( false );
					}
				}
			}

			#endregion ControlName

			#region ToolWithControl
			internal ToolBase ToolWithControl
			{
				get
				{
					// Returns null while no control has a parent. This stops a control that starts
					// out hidden from being shown in two places, and avoids leaking the host tool.
					if ( null == this.toolWithControl )
						return null;

					// This prevents control from showing up in two toolbars that might exist in 
					// a toolbar manager when a control is initially hidden. Get the parent of
					// the control and if its null then return null as the toolWithControl so
					// that there no memory leaks and so the control doesn't show up in more than
					// one placeholder.
					//
					if ( null == ToolbarsManagerUtilities.GetParent( this.Control ) )
						return null;

					return this.toolWithControl;
				}
				set
				{
					// The host reference is set as given. The getter still hides it while the
					// control has no parent.
					if ( value != this.toolWithControl )
						this.toolWithControl = value;
				}
			}
			#endregion ToolWithControl
			
			#region ControlDock
			
			internal DockStyle? ControlDock
			{
				get { return this.controlDock; }
				set { this.controlDock = value; }
			}

			#endregion ControlDock
			
			#region ControlSize
			
			internal Size ControlSize
			{
				get { return this.controlSize; }
				set { this.controlSize = value; }
			}
			#endregion ControlSize
						 
			internal void OnCustomizeModeBegin( )
			{
				// Check if already in customize mode.
				if ( this.customizing )
					return;

				if ( null == this.control )
					return;

				// The control stays untouched at design time, where disabling it would affect the
				// designer.
				if ( null != this.owningTool.ToolbarsManagerInControl 
					&& this.owningTool.ToolbarsManagerInControl.IsDesignMode )
					return;

				this.customizing = true;
				
				// The Enabled state from before customizing is saved so that OnCustomizeModeEnd
				// puts back exactly that value.
				this.enabledPreCustomize = this.control.Enabled;
				
				this.control.Enabled = false;
			}

			internal void OnCustomizeModeEnd( )
			{
				// Check if already not in the customize mode.
				if ( ! this.customizing )
					return;

				this.customizing = false;

				if ( null != this.control )
				{
					this.control.Enabled = this.enabledPreCustomize;
				}
			}

			#endregion Public

			#region IControlContainerExtraSharedProps Members

			/// <summary>
			/// Returns true when the control and the name agree, or when there is no name. It
			/// returns false when a name is set but no control with that name is found, and the
			/// control is then cleared.
			/// </summary>
			public bool SyncControlWithName( bool allowUpdateControlName )
			{
				if ( null == this.controlName )
				{
					// true fills the name in from an existing control. false treats no name as
					// meaning no control.
					if ( allowUpdateControlName )
					{
						if ( null != this.Control )
							this.controlName = ToolbarsManagerUtilities.GetName( this.Control );
					}
					else
					{
						this.Control = null;
					}
					return true;
				}
				
				// The control already matches the name, so no lookup is made.
				if ( null != this.control && ToolbarsManagerUtilities.GetName(this.control) == this.controlName )
					return true;
				
				UltraToolbarsManager manager = this.owningTool.ToolbarsManager;
				// A lookup can only succeed once the manager is initialized. Before that, the name
				// is kept but the control is cleared.
				if ( null != manager && manager.Initialized )
				{
					Control control = manager.GetControlFromName( this.controlName );
					if ( null != control )
					{
						this.Control = control;
						return true;
					}
				}
				
				// Reached when the name cannot be resolved. The name is kept for a later lookup,
				// as the Control setter clears it when null is assigned.
				string name = this.controlName;
				this.Control = null;
				this.controlName = name;

				return false;				
			}

			#endregion
		} 

		#endregion PopupControlContainerToolExtraSharedProps

		#region PopupControlContainerToolConverter Class

		/// <summary>
		/// Converter that provides custom Type converter for the PopupControlContainerTool class that converts 
		/// instances of the PopupControlContainerTool into InstanceDescriptors.
		/// </summary>
		public class PopupControlContainerToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// From <see cref="TypeConverter.CanConvertTo"/>.
			/// </summary>
			/// <param name="context"><see cref="TypeConverter.CanConvertTo"/></param>
			/// <param name="destinationType"><see cref="TypeConverter.CanConvertTo"/></param>
			/// <returns><see cref="TypeConverter.CanConvertTo"/></returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{   
				// InstanceDescriptor support lets the designer write code that creates the tool.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					return true;
				}

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// From <see cref="TypeConverter.ConvertTo"/>.
			/// </summary>
			/// <param name="context"><see cref="TypeConverter.ConvertTo"/></param>
			/// <param name="culture"><see cref="TypeConverter.ConvertTo"/></param>
			/// <param name="value"><see cref="TypeConverter.ConvertTo"/></param>
			/// <param name="destinationType"><see cref="TypeConverter.ConvertTo"/></param>
			/// <returns><see cref="TypeConverter.ConvertTo"/></returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Only the Key goes into the generated constructor call. Other properties are
					// written separately through designer serialization.
					System.Reflection.ConstructorInfo ci = typeof( PopupControlContainerTool ).GetConstructor( new Type[] { typeof( string ) } );

					PopupControlContainerTool tool = (PopupControlContainerTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { tool.Key }, false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		} 
		#endregion PopupControlContainerToolConverter Class

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]	
		void ISerializable.GetObjectData(SerializationInfo info,StreamingContext context)
		{
			// The explicit interface forwards to the overridable method, so the derived classes'
			// data is always included.
			this.GetObjectData( info, context );
		}

		#endregion
	}
}
