using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase :
		Infragistics.Shared.KeyedSubObjectBase, System.IComparable, IKeyTipProvider,
		IProcessMnemonic, 
		INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
		#region Nested AccessibleObjectWrapper

		/// <summary>
		/// Wrapper around accessibility object for ToolBase instances.
		/// </summary>
		public class ToolAccessibleObject : AccessibleObjectWrapper
		{
			private ToolBase tool;

			/// <summary>
			/// Initializes a new <see cref="ToolAccessibleObject"/> instance for the specified tool instance.
			/// </summary>
			/// <param name="tool">Tool for which the accessibility object is to be created.</param>
			public ToolAccessibleObject( ToolBase tool )
			{
				this.tool = tool;
			}

			/// <summary>
			/// Returns the accessible object bounds.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					return tool.Bounds;
				}
			}

			/// <summary>
			/// Returns a string that describes the default action of the AccessibleObject.
			/// </summary>
			public override string DefaultAction
			{
				get 
				{
					return tool.DefaultActionInternal;
				}
			}

			/// <summary>
			/// Description.
			/// </summary>
			public override string Description
			{
				get 
				{
					string desc = null;
					// The description falls back in order: the shared AccessibleDescription, then
					// the resolved tooltip text, then the caption as a tooltip; empty strings
					// count as missing.
					if ( null != tool.UnderlyingTool )
					{
						desc = tool.UnderlyingTool.SharedProps.AccessibleDescription;
						if ( null != desc && desc.Length > 0 )
							return desc;
					}

					// Calling the ToolTipText_Resolve method results in call to the MouseHelpText_Resolve
					// event fire which results in a string allocation for 'up the ToolTipText chain'
					// strings which is good to avoid here.
					// 
					// --------------------------------------------------------
					desc = tool.ToolTipTextResolved;
					if ( null != desc && desc.Length > 0 )
						return desc;
					// --------------------------------------------------------

					return tool.CaptionAsToolTip;
				}
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				tool.DoDefaultActionInternal( );
			}

			/// <summary>
			/// Retrieves the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">Child to retrieve.</param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				return tool.GetAccessibleChild( index );
			}

			/// <summary>
			/// Number of children.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount( )
			{
				return tool.AccessibleChildCount;
			}

			/// <summary>
			/// Returns an accessible object containing the keyboard focus.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetFocused( )
			{
				System.Windows.Forms.AccessibleObject focused = this.tool.ToolbarsManagerInControl.GetFocusedAccessibleObject( );

				// Make sure the focused item is a child of this tool's accessible object.
				//
				for ( System.Windows.Forms.AccessibleObject tmp = focused; null != tmp; tmp = tmp.Parent )
				{
					// Walking up the parent chain from the manager's focused object limits the
					// answer to objects within this tool, so a focused object elsewhere on the
					// toolbar yields null.
					if ( tmp == this.AccessibleObject )
						return focused;
				}

				return null;
			}

			/// <summary>
			/// Returns the control on which invoke methods can be called.
			/// </summary>
			/// <returns></returns>
			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

				if ( null == manager )
					return null;

				// Non-docking toolbars manager can also be displayed in a TabControl, so instead
				// of returning just the form return the DockWithinContainer instead which is
				// more suitable.
				// 
				return manager.DockWithinContainer;
			}

			/// <summary>
			/// Returns an accessible object that has the selection.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetSelected( )
			{
				System.Windows.Forms.AccessibleObject selected = this.tool.ToolbarsManagerInControl.GetSelectedAccessibleObject( );

				// Make sure the selected item is a child of this tool's accessible object.
				//
				for ( System.Windows.Forms.AccessibleObject tmp = selected; null != tmp; tmp = tmp.Parent )
				{
					// Same ancestry walk as GetFocused, so a selection outside this tool's subtree
					// is not reported as belonging to it.
					if ( tmp == this.AccessibleObject )
						return selected;
				}

				return null;
			}

			/// <summary>
			/// Retrieve any object currently displayed at the x, y test point.
			/// </summary>
			/// <param name="x">Screen X coordinate.</param>
			/// <param name="y">Screen Y coordinate.</param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest( x, y );			
			}

			/// <summary>
			/// Returns the keyboard shortcut for the object.
			/// </summary>
			public override string KeyboardShortcut
			{
				get { return tool.KeyboardShortcut; }
			}

			/// <summary>
			/// Returns the name of the accessible object.
			/// </summary>
			public override string Name
			{
				// Return the name of this object.
				//
				// The name could either come from the base implementation or the Shared Props.
				// Check the base implementation first, since the Shared Props are usually for
				// default tools.
				get 
				{ 
					// An explicitly set name wins; after it come the shared AccessibleName, the
					// resolved tooltip for a QuickCustomizeTool, and finally the caption as a
					// tooltip.
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					if ( null != tool.UnderlyingTool )
					{
						name = tool.UnderlyingTool.SharedProps.AccessibleName;

						if ( null != name && name.Length > 0 )
							return name;

						if ( tool.UnderlyingTool is QuickCustomizeTool )
							return tool.ToolTipTextResolved;
					}

					return tool.CaptionAsToolTip;
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates from the AccessibleObject in any direction.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				return tool.Navigate( navdir );
			}

			/// <summary>
			/// Returns the AccessibleObject object for a tool.
			/// </summary>
			/// <remarks>
			/// <p class="body">A tool's parent is the <see cref="MenuTool"/> or <see cref="UltraToolbarBase"/>
			/// that contains that tool.</p>
			/// </remarks>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					// Return the popup menu's accessible object.
					//
					object owner = tool.OwnerInternal;
					PopupMenuTool owningMenu = owner as PopupMenuTool;
					if ( null != owningMenu )
						return owningMenu.AccessibilityObject;

					// Return the toolbar's accessible object.
					//
					UltraToolbarBase owningToolbar = owner as UltraToolbarBase;
					if ( null != owningToolbar )
					{
						return owningToolbar.AccessibilityObject;
					}
					
					// Added support for returning the parent of ribbon tool as the ribbon
					// group's accessible object.
					//
					object ownr = tool.Owner;
					RibbonGroup ownerGroup = ownr as RibbonGroup;
					if ( null != ownerGroup )
						return ownerGroup.RibbonGroupAccessiblilityObject;

					ApplicationMenuAreaBase ownrAppMenuArea = ownr as ApplicationMenuAreaBase;

					if ( null != ownrAppMenuArea )
						return ownrAppMenuArea.AccessibilityObject;

					return null;
				}
			}

			/// <summary>
			/// Gets the Microsoft Active Accessibility role for this object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get { return tool.AccessibleRoleResolved; }
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags"></param>
			public override void Select( System.Windows.Forms.AccessibleSelection flags )
			{
				// Don't process accessibility calls if the tool is invisible or disabled. Check the
				// EnabledResolved and VisibleResolved.
				// 
				if ( !this.tool.EnabledResolved || !this.tool.VisibleResolved )
					return;

				// If this tool is in a popup then process it differently.
				//
				if ( this.tool.OwnerIsMenuInternal )
				{
					PopupMenuTool menu = this.tool.OwningMenuInternal;

					// A menu whose agent was never created or that is closed has no menu items to
					// activate, so selection requests are ignored.
					if ( false == menu.IsMenuAgentCreated || false == menu.IsOpen )
						return;

					ToolMenuItem activeToolMenu = menu.MenuAgent.ActiveMenuItem as ToolMenuItem;

					// Focus and selection requests share one path that activates this tool's menu
					// item; RemoveSelection is handled only when none of these flags are present.
					if ( 0 != ( flags & ( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection ) ) )
					{
						// If the menu is already selected then don't take focus since doing so just
						// messes up the appearance of the menu item.
						//
						if ( null != activeToolMenu && activeToolMenu.Tool == this.tool )
							return;

						// Open submenus are closed before activating so that only one branch of
						// the menu stays expanded.
						menu.MenuAgent.CloseOpenSubmenuTools( null, false );

						// Find the menu item for this tool and then call Activate.
						//
						MenuItemsCollection menuItems = menu.MenuAgent.GetMenuItems( this.Tool );

						// The enumerator is disposed by hand in the finally block, because the
						// loop exits early with a return once the matching item is activated.
						MenuItemsCollection.MenuItemEnumerator enumerator = menuItems.GetEnumerator();
						try
						{
							while ( enumerator.MoveNext() )
							{
								ToolMenuItem toolMenu = (ToolMenuItem)enumerator.Current;

								if ( toolMenu.Tool == this.tool )
								{
									// Call activate. This will fire the onbeforeactivate and onactivate
									// events of the tool.
									//
									toolMenu.Activate();
									return;
								}
							}
						}
						finally
						{
							IDisposable disposable = enumerator as IDisposable;

							if ( disposable != null )
							{
								disposable.Dispose();
							}
						}

					}
					else if ( 0 != ( flags & AccessibleSelection.RemoveSelection ) )
					{
						if ( null != activeToolMenu && activeToolMenu.Tool == this.tool )
						{
							menu.MenuAgent.CloseOpenSubmenuTools( null, false );

							activeToolMenu.Deactivate();
						}
					}

					return;
				}

				UIElement uiElement = this.tool.UIElement;

				if ( null == uiElement )
					return;

				UltraToolbarBase toolbar = null;
				RibbonGroup owningRibbonGroup = null;

				// Tools whose owner is not a toolbar get no handling past this point, so Select
				// does nothing for them.
				if ( this.tool.OwnerIsToolbarInternal )
				{
					toolbar = this.tool.OwningToolbarInternal;

					// Also return if the OwningToolbar's VisibleResolved is false.
					//
					if ( null != toolbar && ! toolbar.VisibleResolved )
						return;

					// Ribbon may have the toolbar dislodged if it doesn't have space. When that
					// happens, we should just ignore the toolbar and not activate the tool.
					//
					if ( this.tool.BumpedFromToolbar )
						return;

					UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;
					owningRibbonGroup = this.tool.OwningRibbonGroup;
					// A tool in a ribbon group can't be activated while the ribbon itself is
					// hidden, even if its toolbar is visible.
					if ( null != owningRibbonGroup && ! manager.Ribbon.VisibleResolved )
						return;

					if ( 0 != ( flags & ( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection ) ) )
					{
						if ( this.tool.IsActiveTool )
							return;

						// Popups are closed before the active tool changes so that no open
						// dropdown stays attached to a tool that is losing activation.
						manager.PopupManager.CloseAllPopups( );

						// When Select is called from accessibility (i.e. via tab
						// key), we should shift the capture but we should keep 
						// track of the fact that it was changed so we can release
						// the capture.
						//
						if ( null != toolbar )
						{
							// If TakeFocus is supplied, set the Toolbar as the capture holder.
							//
							if ( 0 != ( flags & AccessibleSelection.TakeFocus ) )
							{
								// AllowToolbarCaptureRelease is raised together with every capture
								// change made here, so the capture taken through accessibility can
								// later be released.
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = toolbar;
							}
							else if ( manager.ToolOwnerWithCapture != toolbar && null != manager.ToolOwnerWithCapture )
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = null;
							}
						}
						else if ( null != owningRibbonGroup )
						{
							// If TakeFocus is supplied, set the ribbon group as the capture holder.
							//
							if ( 0 != ( flags & AccessibleSelection.TakeFocus ) )
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = owningRibbonGroup;
							}
							else if ( manager.ToolOwnerWithCapture != owningRibbonGroup && null != manager.ToolOwnerWithCapture )
							{
								manager.AllowToolbarCaptureRelease = true;
								manager.ToolOwnerWithCapture = null;
							}
						}

						manager.InternalSetActiveTool( this.tool, true, true );

						return;
					}
					else if ( 0 != ( flags & AccessibleSelection.RemoveSelection ) )
					{
						// Only deactivate the tool if this tool is active.
						//
						if ( this.tool.IsActiveTool )
						{
							// Passing null clears the active tool; this runs only when this tool
							// is the active one, so another tool's activation is left alone.
							manager.InternalSetActiveTool( null, false, true );
						}
						
					}
				}
			}

			/// <summary>
			/// Returns the AccessibleObject state.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get { return tool.AccessibleState;	}
			}

			/// <summary>
			/// Returns the value for the tool.
			/// </summary>
			public override string Value
			{
				get
				{
					return tool.AccessibleValue;
				}
				set
				{
					tool.AccessibleValue = value;
				}
			}

			/// <summary>
			/// The tool associated with this accessible object.
			/// </summary>
			public ToolBase Tool
			{
				get
				{
					return this.tool;
				}
			}
		}

		#endregion //ToolAccessibleObject

		#region ---[ToolEvents]
		#region NewDesign Events

		/// <summary>
		/// Occurs after a tool has been dropped down.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown") ]
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add
			{
				// Handlers live in the SharedProps event list, so every instance sharing those
				// props raises them; with no SharedProps, adding or removing a handler does
				// nothing.
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_AFTERTOOLDROPDOWN, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_AFTERTOOLDROPDOWN, value );
			}
		}

		/// <summary>
		/// Occurs after a tool has entered edit (text) mode.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolEnterEditMode") ]
		public event AfterToolEnterEditModeEventHandler AfterToolEnterEditMode
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_AFTERTOOLENTEREDITMODE, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_AFTERTOOLENTEREDITMODE, value );
			}
		}

		/// <summary>
		/// Occurs after a tool has exited edit (text) mode.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolExitEditMode") ]
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_AFTERTOOLEXITEDITMODE, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_AFTERTOOLEXITEDITMODE, value );
			}
		} 

		/// <summary>
		/// Occurs before a tool is activated.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate") ]
		public event CancelableToolEventHandler BeforeToolActivate
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_BEFORETOOLACTIVATE, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_BEFORETOOLACTIVATE, value );
			}
		}

		/// <summary>
		/// Occurs before a tool is dropped down.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown") ]
		public event BeforeToolDropdownEventHandler BeforeToolDropdown
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_BEFORETOOLDROPDOWN, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_BEFORETOOLDROPDOWN, value );
			}
		}

		/// <summary>
		/// Occurs before a tool enters editing (text entry) mode. 
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolEnterEditMode") ]
		public event BeforeToolEnterEditModeEventHandler BeforeToolEnterEditMode 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_BEFORETOOLENTEREDITMODE, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_BEFORETOOLENTEREDITMODE, value );
			}
		}

		/// <summary>
		/// Occurs before a tool exits editing mode. 
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolExitEditMode") ]
		public event BeforeToolExitEditModeEventHandler BeforeToolExitEditMode
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_BEFORETOOLEXITEDITMODE, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_BEFORETOOLEXITEDITMODE, value );
			}
		}

		/// <summary>
		/// Occurs when a tool is clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick") ]
		public event ToolClickEventHandler ToolClick 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLCLICK, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLCLICK, value );
			}
		}

		/// <summary>
		/// Occurs when a tool is double clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick") ]
		public event ToolEventHandler ToolDoubleClick 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLDOUBLECLICK, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLDOUBLECLICK, value );
			}
		}

		/// <summary>
		/// Occurs when editing the embedded editor association of an editor tool results in an error.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolEditError") ]
		public event ToolEditErrorEventHandler ToolEditError
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLEDITERROR, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLEDITERROR, value );
			}
		}

		/// <summary>
		/// Occurs when a tool has the focus, either via the mouse or directionally via the keyboard and the user presses a key.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown") ]
		public event ToolKeyEventHandler ToolKeyDown 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLKEYDOWN, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLKEYDOWN, value );
			}
		}

		/// <summary>
		/// Occurs when a tool has the focus, either via the mouse or directionally via the keyboard and the user presses a key.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress") ]
		public event ToolKeyPressEventHandler ToolKeyPress 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLKEYPRESS, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLKEYPRESS, value );
			}
		}

		/// <summary>
		/// Occurs when a tool has the focus, either via the mouse or directionally via the keyboard and the user releases a key.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp") ]
		public event ToolKeyEventHandler ToolKeyUp 
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLKEYUP, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLKEYUP, value );
			}
		}

		/// <summary>
		/// Occurs after a tool's, value has changed.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged") ]
		public event ToolEventHandler ToolValueChanged
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler( ToolBase.TOOLEVENT_TOOLVALUECHANGED, value );
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler( ToolBase.TOOLEVENT_TOOLVALUECHANGED, value );
			}
		}

		#endregion // NewDesign Events
		#endregion //ToolEvents

		#region Constants

		// Since now there can be outer glow appearance on UI elements, we need a new color object
		// 
		internal static readonly System.Drawing.Color OuterGlowColor = System.Drawing.Color.Transparent;

		/// <summary>
		/// Each event key is a distinct object instance, so keys compare by reference and can never
		/// collide in the event handler list.
		/// </summary>
		internal static readonly object TOOLEVENT_AFTERTOOLACTIVATE				= new Object();
		internal static readonly object TOOLEVENT_AFTERTOOLCLOSEUP				= new Object();
		internal static readonly object TOOLEVENT_AFTERTOOLDROPDOWN				= new Object();
		internal static readonly object TOOLEVENT_AFTERTOOLDEACTIVATE			= new Object();
		internal static readonly object TOOLEVENT_BEFORETOOLACTIVATE			= new Object();
		internal static readonly object TOOLEVENT_BEFORETOOLDROPDOWN			= new Object();
		internal static readonly object TOOLEVENT_TOOLCLICK						= new Object();
		internal static readonly object TOOLEVENT_TOOLDOUBLECLICK				= new Object();
		internal static readonly object TOOLEVENT_TOOLKEYDOWN					= new Object();
		internal static readonly object TOOLEVENT_TOOLKEYPRESS					= new Object();
		internal static readonly object TOOLEVENT_TOOLKEYUP						= new Object();
		internal static readonly object TOOLEVENT_TOOLVALUECHANGED				= new Object();
		internal static readonly object TOOLEVENT_TOOLEDITERROR					= new Object();
		internal static readonly object TOOLEVENT_BEFORETOOLENTEREDITMODE		= new Object();
		internal static readonly object TOOLEVENT_BEFORETOOLEXITEDITMODE		= new Object();
		internal static readonly object TOOLEVENT_AFTERTOOLENTEREDITMODE		= new Object();
		internal static readonly object TOOLEVENT_AFTERTOOLEXITEDITMODE			= new Object();

		#endregion //Constants

        #region Private/Internal Members

        internal bool IsOnMainMenuBar
        {
            get
            {
                // The check on Owner comes first so OwningToolbar is only read when the owner
                // really is an UltraToolbar.
                return this.Owner is UltraToolbar && this.OwningToolbar.IsMainMenuBar;
            }
        }

        #region IProcessMnemonic

        bool IProcessMnemonic.IsActive
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if (manager == null)
                    return false;

                return this == manager.ActiveTool;
            }
        }

        bool IProcessMnemonic.Activate()
        {
            UltraToolbarsManager manager = this.ToolbarsManagerInControl;

            if (manager == null)
                return false;

            // Capture goes to whichever owner holds the tool — ribbon group, application menu
            // area, or toolbar — before the tool is made active.
            if (this.OwnerIsRibbonGroup)
            {
                manager.ToolOwnerWithCapture = this.OwningRibbonGroup;
            }
            else if (this.OwnerIsApplicationMenuArea)
            {
                manager.ToolOwnerWithCapture = this.OwningApplicationMenuArea;
            }
            else
            {
                manager.ToolOwnerWithCapture = this.OwningToolbarInternal;
            }

            manager.InternalSetActiveTool(this, true, true);

            // Activation can be refused during InternalSetActiveTool, so success is reported by
            // checking whether this tool actually became the active one.
            return this == manager.ActiveTool;
        }

        bool IProcessMnemonic.ProcessMnemonic()
        {
            return this.OnMnemonicPressed();
        }

        #endregion // IProcessMnemonic

        #region AutomationProviderStub

        internal ToolBaseUiaProviderStub AutomationProviderStub
        {
            get
            {
                // The automation stub is created on first use and reused afterwards; subclasses
                // supply their own stub by overriding CreateUIAutomationStub.
                if (this.uiaProviderStub == null)
                    this.uiaProviderStub = this.CreateUIAutomationStub();

                return this.uiaProviderStub;
            }
        }

        #endregion // AutomationProviderStub

        #endregion // Private/Internal members

        #region CreateUIAutomationStub

        protected virtual ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new ToolBaseUiaProviderStub(this);
        }

        #endregion // CreateUIAutomationStub

        #region ResolveAppearancePhaseInfo

        /// <summary>
		/// Provides information as to the current phase of resolving appearance.
		/// </summary>
		protected internal struct ResolveAppearancePhaseInfo
		{
			#region Private Vars

			private AppearanceResolutionPhase phase;
			private UltraToolbarsManager manager;

			private SettingsBase ownerSettings;
			private ResolutionOrderInfo resolutionOrder;
			private UIRole uiRole;
			private UIRole ownerUIRole;

			private bool editArea;
			private bool drawAsActive;
			private bool drawAsPressed;
			private bool largeImages;

			private ToolBase tool;
			private object context;

			#endregion // Private Vars

			#region Constructor

			internal ResolveAppearancePhaseInfo( UIRole uiRole, UIRole ownerUIRole, UltraToolbarsManager manager,
				SettingsBase ownerSettings, ResolutionOrderInfo resolutionOrder,
				bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages, ToolBase tool, object context )
			{
				// Every resolution starts in the Initial phase; SetPhase moves it on as resolution
				// continues.
				this.phase = ToolBase.AppearanceResolutionPhase.Initial;
				this.manager = manager;

				this.ownerSettings = ownerSettings;
				this.resolutionOrder = resolutionOrder;
				this.editArea = editArea;

				this.drawAsActive = drawAsActive;
				this.drawAsPressed = drawAsPressed;
				this.largeImages = largeImages;

				this.uiRole = uiRole;
				this.ownerUIRole = ownerUIRole;

				this.context = context;

				this.tool = tool;
			}

			#endregion // Constructor

			#region Internal Method
	
			internal void SetPhase( AppearanceResolutionPhase phase )
			{
				this.phase = phase;
			}

			#endregion // Internal Method

			#region Public Properties

			/// <summary>
			/// Gets the current phase of the appearance resolution.
			/// </summary>
			public AppearanceResolutionPhase Phase
			{
				get { return this.phase; }
			}

			/// <summary>
			/// Gets a reference that identifies the Manager associated with the tool being resolved.
			/// </summary>
			public UltraToolbarsManager Manager
			{
				get { return this.manager; }
			}

			/// <summary>
			/// Gets the settings object for the owner of the tool being resolved.
			/// </summary>
			public MenuSettings MenuSettings
			{
				get { return this.ownerSettings as MenuSettings; }
			}

			/// <summary>
			/// Gets the settings object for the owner of the tool being resolved.
			/// </summary>
			public ToolbarSettings ToolbarSettings
			{
				get { return this.ownerSettings as ToolbarSettings; }
			}

			internal ToolbarSettingsBase ToolbarSettingsBase
			{
				get { return this.ownerSettings as ToolbarSettingsBase; }
			}

			/// <summary>
			/// Gets the settings object for the owner of the tool being resolved.
			/// </summary>
			public SettingsBase OwnerSettings
			{
				get { return this.ownerSettings; }
			}

			#region OwnerParentSettings

			internal SettingsBase OwnerParentSettings
			{
				get
				{
					SettingsBase ownerParentSettings = null;

					if (this.Manager != null)
					{
						// Only a ribbon group's settings have a parent level, which is its tab's
						// group settings when the tab has them; every other owner gets null.
						if (this.ownerSettings is RibbonGroupSettings && this.ownerSettings.Owner is RibbonGroup)
						{
							RibbonTab ownerTab = ((RibbonGroup)this.ownerSettings.Owner).Tab;

							if (ownerTab != null && ownerTab.HasGroupSettings)
								ownerParentSettings = ownerTab.GroupSettings;
						}
						else
						{
							ownerParentSettings = null;
						}
					}

					return ownerParentSettings;
				}
			}

			#endregion // OwnerParentSettings

			#region OwnerGrandparentSettings

			internal SettingsBase OwnerGrandparentSettings
			{
				get
				{
					SettingsBase ownerGrandparentSettings = null;

					if (this.Manager != null)
					{
						if (this.ownerSettings is RibbonGroupSettings && this.ownerSettings.Owner is RibbonGroup)
						{
							RibbonTab ownerTab = ((RibbonGroup)this.ownerSettings.Owner).Tab;

							// For a ribbon group the grandparent level is the contextual tab
							// group's settings; for a menu inside a NavigationMenu it is the 2010
							// application menu content area's settings.
							if (ownerTab != null && ownerTab.ContextualTabGroup != null && ownerTab.ContextualTabGroup.HasGroupSettings)
								ownerGrandparentSettings = ownerTab.ContextualTabGroup.GroupSettings;
						}
						else if (this.ownerSettings is MenuSettings && this.tool.UltimateOwner is NavigationMenu)
						{
							ownerGrandparentSettings = this.Manager.Ribbon.ApplicationMenu2010.ContentArea.Settings;
						}
					}

					return ownerGrandparentSettings;
				}
			}

			#endregion // OwnerGrandparentSettings

			#region ManagerSettings

			/// <summary>
			/// Gets the reference to the settings object corresponding to the type of the OwnerSettings specified off the Manager object.
			/// </summary>
			public SettingsBase ManagerSettings
			{
				get
				{
					SettingsBase managerSettings = null;

					if (this.Manager != null)
					{
						// Mini toolbars fall back to the manager's toolbar settings and
						// application menu areas to its menu settings; the remaining owner types
						// have no manager-level settings and get null.
						if (this.ownerSettings is MenuSettings)
							managerSettings = this.Manager.MenuSettings;
						else if (this.ownerSettings is ToolbarSettings)
							managerSettings = this.Manager.ToolbarSettings;
						else if (this.ownerSettings is MiniToolbarSettings)
							managerSettings = this.Manager.ToolbarSettings;
						else if (this.ownerSettings is RibbonGroupSettings)
							managerSettings = this.manager.Ribbon.GroupSettings;
						else if (this.ownerSettings is QuickAccessToolbarSettings)
							managerSettings = null;
						else if (this.ownerSettings is RibbonTabItemToolbarSettings)
							managerSettings = null;
						else if (this.ownerSettings is ApplicationMenuAreaSettings)
							managerSettings = this.Manager.MenuSettings;
						else if (this.ownerSettings is ApplicationMenuFooterToolbarSettings)
							managerSettings = null;
						else if (this.ownerSettings is MdiParentMainMenuBarSettings)
							managerSettings = null;
						else if (this.ownerSettings == null)
							managerSettings = null;
						else if (this.ownerSettings is NavigationToolbarSettings)
							managerSettings = null;
					}

					return managerSettings;
				}
			}

			#endregion // ManagerSettings

			/// <summary>
			/// Gets the orderings in the ResolutionOrder in which the various appearance properties are resolved.
			/// </summary>
			public ResolutionOrderInfo ResolutionOrder
			{
				get { return this.resolutionOrder; }
			}

			/// <summary>
			/// Gets the UIRole associated with the tool being resolved.
			/// </summary>
			public UIRole UIRole
			{
				get { return this.uiRole; }
			}

			/// <summary>
			/// Gets the UIRole associated with the Owner of the tool being resolved.
			/// </summary>
			public UIRole OwnerUIRole
			{
				get { return this.ownerUIRole; }
			}

			/// <summary>
			/// Gets a boolean indicating if the tool is to be displayed embedded on a ToolbarsManager in edit area mode.
			/// </summary>
			public bool EditArea
			{
				get { return this.editArea; }
			}

			/// <summary>
			/// Gets a boolean indicating if the tool is to be displayed in an active state.
			/// </summary>
			public bool DrawAsActive
			{
				get { return this.drawAsActive; }
			}

			/// <summary>
			/// Gets a boolean indicating if the tool is to be displayed in a pressed state.
			/// </summary>
			public bool DrawAsPressed
			{
				get { return this.drawAsPressed; }
			}

			/// <summary>
			/// Gets a boolean indicating whether large image should be used when resolving appearance.
			/// </summary>
			public bool UseLargeImages
			{
				get { return this.largeImages; }
			}

			#region Context

			/// <summary>
			/// Gets the optional context data used when resolving appearances for ribbon tools.
			/// </summary>
			internal object Context
			{
				get	{ return this.context; }
			}	

			#endregion Context

			#endregion // Public Properties
		}
		#endregion //ResolveAppearancePhaseInfo

		#region ToolSizeInfo Structure

		// Store a structure of information for given toolsize.
		//
        /// <summary>
		/// Contains size information about a tool.
		/// </summary>
		protected internal abstract class ToolSizeInfo
		{
			#region Flags definition

			/// <summary>
			/// Each option takes its own bit, so all three booleans pack into one byte; for example
			/// large images with text and no image gives 1 | 4 = 5.
			/// </summary>
			private const byte UseLargeImagesFlag	= 1;
			private const byte DisplayImageFlag		= 2;
			private const byte DisplayTextFlag		= 4;

			#endregion // Flags definition

			#region Private Vars

			private byte flags;

			private TextPlacement captionPlacement;

			#endregion // Private Vars

			#region Constructor

			internal ToolSizeInfo( bool useLargeImages, bool displayImage, bool displayText, TextPlacement captionPlacement )
			{
				if (useLargeImages)
					this.flags |= UseLargeImagesFlag;

				if (displayImage)
					this.flags |= DisplayImageFlag;

				if (displayText)
					this.flags |= DisplayTextFlag;

				this.captionPlacement = captionPlacement;
			}

			#endregion // Constructor

			#region Public Properties

			/// <summary>
			/// Indicates whether large images should be used when determining the size of a tool.
			/// </summary>
			public bool UseLargeImages
			{
				get { return (this.flags & UseLargeImagesFlag) != 0; }
			}

			/// <summary>
			/// Indicates whether a tool image should be used when determining the size.
			/// </summary>
			public bool DisplayImage
			{
				get { return (this.flags & DisplayImageFlag) != 0; }
			}

			/// <summary>
			/// Indicates whether tool text should be used when determining the size.
			/// </summary>
			public bool DisplayText
			{
				get { return (this.flags & DisplayTextFlag) != 0; }
			}

			/// <summary>
			/// The CaptionPlacement.
			/// </summary>
			public TextPlacement CaptionPlacement
			{
				get { return this.captionPlacement; }
			}

			#endregion // Public Properties

			// Need to override Equals and GetHashCode since we want to treat sizes as equal when the settings are the same,
			// not because they are the same object reference.
			#region Equals

			/// <summary>
			/// Indicates whether two objects are equal.
			/// </summary>
			/// <param name="obj">The object with which to compare the object instance.</param>
			/// <returns>True if the objects are equal; othewise, false.</returns>
			public override bool Equals( object obj )
			{
				// A reference to itself should return true.
				//
				if ( this == obj )
					return true;

				ToolSizeInfo other = obj as ToolSizeInfo;

				if ( other == null )
					return false;

				// Two size infos are equal when their flag bits and caption placement match, so
				// equivalent sizes from different instances can share one cache entry.
				return	other.flags == this.flags &&
						other.captionPlacement == this.captionPlacement;
			}

			#endregion // Equals

			#region GetHashCode

			/// <summary>
			/// Returns an integer that can be used to identify the object.
			/// </summary>
			/// <returns>The object's HashCode.</returns>
			public override int GetHashCode()
			{
				// Only the flags feed the hash, so sizes that differ only in caption placement
				// share a bucket and are told apart by Equals.
				return this.flags;
			}

			#endregion // GetHashCode
		}

		#endregion // ToolSizeInfo Structure

		#region RibbonToolSizeInfo Class

		// Added RibbonToolSizeInfo to cache information for ribbon tools based on the RibbonToolSize.
		//
		/// <summary>
		/// Contains information for a given ribbon tool size.
		/// </summary>
		protected internal class RibbonToolSizeInfo : ToolSizeInfo
		{
			#region Private Vars

			private RibbonToolSize toolSize;

			#endregion // Private Vars

			#region Static Vars

			private static RibbonToolSizeInfo sizeImageOnly;
			private static RibbonToolSizeInfo sizeNormal;
			private static RibbonToolSizeInfo sizeLarge;

			#endregion // Static Vars

			#region Constructor

			/// <summary>
			/// Large maps to large images with the caption below the image; Normal and ImageOnly
			/// map to small images with the caption to the right, and only ImageOnly turns text
			/// off. The image flag is always set.
			/// </summary>
			internal RibbonToolSizeInfo( RibbonToolSize toolSize )
				: base( toolSize == RibbonToolSize.Large, true, toolSize != RibbonToolSize.ImageOnly, toolSize == RibbonToolSize.Large ? TextPlacement.BelowImage : TextPlacement.RightOfImage )
			{
				this.toolSize = toolSize;
			}

			#endregion // Constructor

			#region Static Constructor

			static RibbonToolSizeInfo()
			{
				// One shared instance per ribbon tool size is built once, so callers can compare
				// these instances by reference as well as by value.
				sizeImageOnly = new RibbonToolSizeInfo( RibbonToolSize.ImageOnly );
				sizeNormal = new RibbonToolSizeInfo( RibbonToolSize.Normal );
				sizeLarge = new RibbonToolSizeInfo( RibbonToolSize.Large );
			}

			#endregion // Static Constructor

			#region Public Properties

			#region ToolSize

			/// <summary>
			/// Gets the ribbon tool size
			/// </summary>
			public RibbonToolSize ToolSize
			{
				get { return this.toolSize; }
			}

			#endregion // ToolSize

			#region ImageOnly

			/// <summary>
			/// Gets the RibbonToolSizeInfo for an image only tool.
			/// </summary>
			public static RibbonToolSizeInfo ImageOnly
			{
				get { return sizeImageOnly; }
			}

			#endregion // ImageOnly

			#region Normal

			/// <summary>
			/// Gets the RibbonToolSizeInfo for a normal sized tool.
			/// </summary>
			public static RibbonToolSizeInfo Normal
			{
				get { return sizeNormal; }
			}

			#endregion // Normal

			#region Large

			/// <summary>
			/// Gets the RibbonToolSizeInfo for a large sized tool.
			/// </summary>
			public static RibbonToolSizeInfo Large
			{
				get { return sizeLarge; }
			}

			#endregion // Large

			#endregion // Public Properties
		}

		#endregion // RibbonToolSizeInfo Class

		#region ResolveAppearanceRibbonButtonInfo

		// Abstracted logic to resolve button state and type
		//
		internal struct ResolveAppearanceRibbonButtonInfo
		{
			#region Private Vars

			private UIElementButtonType buttonType;
			private UIElementButtonState buttonState;

			#endregion // Private Vars

			#region Constructor

			internal ResolveAppearanceRibbonButtonInfo(UIElementButtonType buttonType, UIElementButtonState buttonState)
			{
				this.buttonType = buttonType;
				this.buttonState = buttonState;
			}

			#endregion // Constructor

			#region Public Properties

			#region ButtonType

			public UIElementButtonType ButtonType
			{
				get { return this.buttonType; }
			}

			#endregion // ButtonType

			#region IsMouseDown

			public bool IsMouseDown
			{
				get { return this.buttonState.HasFlag(UIElementButtonState.MouseDown); }
			}

			#endregion // IsMouseDown

			#region IsStateButton

			public bool IsStateButton
			{
				// Any button type other than None counts as a state button.
				get { return this.ButtonType != UIElementButtonType.None; }
			}

			#endregion // IsStateButton

			#region IsStateButtonDown

			public bool IsStateButtonDown
			{
				get { return this.buttonState.HasFlag(UIElementButtonState.StateButtonDown); }
			}

			#endregion // IsStateButtonDown

			#region IsMouseOver

			public bool IsMouseOver
			{
				get { return this.buttonState.HasFlag(UIElementButtonState.MouseOver); }
			}

			#endregion // IsMouseOver

			#endregion // Public Properties
		}

		#endregion // ResolveAppearanceRibbonButtonInfo

		#region ToolIndexComparer

		/// <summary>
		/// A comparer which compares tools by their index.
		/// </summary>
		internal class ToolIndexComparer : IComparer<ToolBase>
		{
			#region Private Vars

			private static IComparer<ToolBase> instance;

			#endregion // Private Vars

			#region Static Constructor

			static ToolIndexComparer()
			{
				instance = new ToolIndexComparer();
			}

			#endregion // Static Constructor

			#region Constructor

			private ToolIndexComparer()
			{
			}

			#endregion // Constructor

			#region Instance

			/// <summary>
			/// Instance of the singleton <see cref="ToolIndexComparer"/> object.
			/// </summary>
			internal static IComparer<ToolBase> Instance
			{
				get
				{
					return instance;
				}
			}

			#endregion // Instance

			#region IComparer<ToolBase> Members

			int IComparer<ToolBase>.Compare(ToolBase toolx, ToolBase tooly)
			{
				if (toolx == tooly)
					return 0;

				// A null tool sorts before any non-null tool; two nulls are caught by the
				// reference check above and compare equal.
				if (toolx == null)
					return -1;

				if (tooly == null)
					return 1;

				// Return -1 to preserve the order.
				//
				return (tooly.Index <= toolx.Index) ? -1 : 1;
			}

			#endregion // IComparer<ToolBase> Members
		}

		#endregion // ToolIndexComparer

		#region LargeRibbonButtonTextInfoCache

		// Cache this information since we have already figured it out while calculating the size and we have the information.
		internal partial class LargeRibbonButtonTextInfoCache
		{
			/// <summary>
			/// Caption, image size and hotkey prefix are taken from the tool itself, so the cache
			/// matches what the tool will draw.
			/// </summary>
			internal LargeRibbonButtonTextInfoCache(ToolBase tool, Graphics g, Font font, Size dropDownArrowSize, GdiDrawStringFlags drawStringFlags)
				: this(tool.CaptionResolved, tool.ImageSizeResolved, g, font, dropDownArrowSize, tool.HotkeyPrefix, drawStringFlags)
			{
			}

			/// <summary>
			/// Without a tool, hotkey prefixes are hidden and no extra draw-string flags are used.
			/// </summary>
			internal LargeRibbonButtonTextInfoCache(string caption, Size imageSize, Graphics g, Font font, Size dropDownArrowSize)
				: this(caption, imageSize, g, font, dropDownArrowSize, System.Drawing.Text.HotkeyPrefix.Hide, GdiDrawStringFlags.None)
			{
			}

			private HotkeyPrefix hotkeyPrefix;
			private GdiDrawStringFlags drawStringFlags;
			/// <summary>
			/// The cached layout holds the caption split into at most two lines.
			/// </summary>
			private int lineCount;
			private string line1;
			private string line2;
			private Size arrowSize;

			// The size of the drop-down arrow the caption leaves room for.
			internal Size ArrowSize
			{
				get { return this.arrowSize; }
			}
		}

		#endregion // LargeRibbonButtonTextInfoCache
	}
}
