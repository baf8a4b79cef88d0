/*
 * Resolves the internal state the toolbars manager needs for layout, painting, MDI handling and
 * designer work. That state covers style-dependent defaults, the resolved form display style and
 * glass support, MDI merge and tabbed-MDI status, hotkey and tooltip modes, and the inner docking
 * bounds. Most members read fields set elsewhere in the class. Several create helpers, timers,
 * lists or bitmaps on first access and keep them in fields. The resolved values feed one another:
 * FormDisplayStyleResolved drives IsGlassSupportedResolved, HasGlassArea, HasGlowBorders and, in
 * design, IsFormRounded, while IsTabbedMdi feeds IsTabbedMdiChild. Some getters have side effects,
 * such as IsTabbedMdi re-hooking tabbed MDI manager events and FloatingToolbarFadeTimer resetting
 * its interval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Text;
using System.Runtime;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Drawing.Text;
using Infragistics.Shared.Serialization;
using System.Configuration;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Notifications;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The component responsible for props and methods for dockin and other layout properties
	/// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
	{
		#region DefaultForeColor

		/// <summary>
		/// Uses the fore color of the dock-within container when one is set, so toolbar text
		/// follows the host; with no container it falls back to the system ControlText color.
		/// </summary>
		internal Color DefaultForeColor
		{
			get
			{
				return dockWithinContainer != null
					? dockWithinContainer.ForeColor
					: SystemColors.ControlText;
			}
		}

		#endregion //DefaultForeColor

		#region DefaultToolBarPadding
		
		/// <summary>
		/// Padding in pixels chosen from the resolved style: for example Office2000 gives 1,
		/// OfficeXP gives 0 and WindowsVista gives 2. Any style not listed, including ones added
		/// later, falls to the default of 0.
		/// </summary>
		internal int DefaultToolBarPadding
		{
			get
			{
				switch ( this.StyleResolved )
				{
					case ToolbarStyle.Office2000:
						return 1;
					case ToolbarStyle.OfficeXP:
						return 0;
					case ToolbarStyle.Office2003:
					case ToolbarStyle.VisualStudio2005:
                    case ToolbarStyle.Office2007:
						return 1;
                    case ToolbarStyle.WindowsVista:
                        return 2;
					default:
						return 0;
				}
			}
		}

		#endregion //DefaultToolBarPadding

		#region DefaultTransitionSettings

		internal static TransitionSettings DefaultTransitionSettings
		{
			get { return defaultTransitionSettings; }
		}

		#endregion //DefaultTransitionSettings

		#region DesignMiniToolbarButtonSize

		/// <summary>
		/// Size.Empty marks the size as not yet measured, so the designer caption is measured once
		/// and cached. If the measurement itself returns an empty size, it is measured again on the
		/// next access.
		/// </summary>
		internal System.Drawing.Size DesignMiniToolbarButtonSize
		{
			get
			{
				if ( this.designMiniToolbarButtonSize.IsEmpty )
					this.designMiniToolbarButtonSize =
						this.CalculateDesignerButtonSize( 
						Shared.SR.GetString( "DesignMiniToolbar" ) );

				return this.designMiniToolbarButtonSize;
			}
		}
		#endregion //DesignMiniToolbarButtonSize

		#region DesignModeBeginInitCalled

		internal bool DesignModeBeginInitCalled
		{
			get { return designModeBeginInitCalled; }
			// The assigned value is not read. The first assignment of any value sets the flag and
			// marks the existing toolbars, ribbon items, mini toolbar, tools and option sets as
			// inherited; every later assignment returns at once, so the marking runs only once per
			// instance.
			set 
			{ 
				if ( this.designModeBeginInitCalled )
					return;

				this.designModeBeginInitCalled = true;
				
				if ( this.toolbars != null && this.toolbars.Count > 0 )
				{
					this.hasInheritedToolbars = true;
					// Since toolbars which are inherited need to be drawn differently than
					// other items in the design-mode  we need to set the inherited property
					// for each toolbar from the original design component.
					//
					foreach ( UltraToolbar tool in this.toolbars )
					{
						tool.Inherited = true;

						// An inherited floating toolbar is taken out of its dock area here,
						// leaving it to be handled as floating.
						if ( tool.DockedPosition == DockedPosition.Floating )
							this.RemoveToolbarFromDockArea( tool );
					}
				}

				if(ribbon != null)
				{
					ribbon.MarkInheritedItems();
				}

                // Some of the items need to be inherited as well.
                //
                if (this.miniToolbar != null)
                    this.miniToolbar.Inherited = true;

				// As with the toolbars, tools should also be marked as inherited
				//
				if ( this.tools != null && this.tools.Count > 0 )
				{
					this.hasInheritedTools = true;
					foreach ( ToolBase tool in this.tools )
					{
						tool.Inherited = true;
                        // Both flags are set on each tool; Inherited drives design-time drawing,
                        // and IsInstanceInherited is a separate per-instance mark.
                        tool.IsInstanceInherited = true;
					}
				}

				if ( this.optionSets != null && this.optionSets.Count > 0 )
				{
					this.hasInheritedOptionSets = true;
					foreach ( OptionSet optionSet in this.optionSets )
					{
						optionSet.Inherited = true;
					}
				}

				// Make sure to initialize the container set for inherited forms. 
				if (dockWithinContainer != null)
					this.containerSetOnAncestorForm = true;
			}
		}
		#endregion //DesignModeBeginInitCalled
		#region DesignerEventService
		/// <summary>
		/// Both designer services come from GetService each time and are null when no such service
		/// is available, for example outside a designer host.
		/// </summary>
		internal IDesignerEventService DesignerEventService
		{
			get { return this.GetService( typeof( IDesignerEventService ) ) as IDesignerEventService; }
		}
		#endregion //DesignerEventService
		#region DesignerHost
		internal IDesignerHost DesignerHost
		{
			get { return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost; }
		}
		#endregion //DesignerHost
		#region DockAreaToolbarsInitialized

		internal bool DockAreaToolbarsInitialized
		{
			get { return dockAreaToolbarsInitialized; }
		}

		#endregion //DockAreaToolbarsInitialized
		#region DrawCaptionAsActive
		/// <summary>
		/// The checks run in order of precedence: a forced active state wins over everything, an
		/// inactive form makes the caption inactive, and otherwise the application's active state
		/// decides.
		/// </summary>
		internal bool DrawCaptionAsActive
		{
			get
			{
				if ( this.forceDrawCaptionAsActive )
				{
					return true;
				}
				else if ( !this.IsFormActiveInternal )
				{
					return false;
				}
				else
				{
					return this.IsApplicationActive;
				}
			}
		}
		#endregion //DrawCaptionAsActive

		#region DrawInsertionPointAtFarEnd

		internal bool DrawInsertionPointAtFarEnd
		{
			get
			{
				// The drag point info is only read while a tool is being dragged; at any other
				// time the answer is false.
				if ( !this.IsToolBeingDragged() )
					return false;

				return this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;
			}
		}
		#endregion //DrawInsertionPointAtFarEnd
		#region DropdownCloseupManager
		/// <summary>
		/// Created on first access and kept for the life of the manager, so every caller shares one
		/// DropdownCloseupManager.
		/// </summary>
		internal DropdownCloseupManager DropdownCloseupManager
		{
			get
			{
				if (this.dropdownCloseupManager == null)
					this.dropdownCloseupManager = new DropdownCloseupManager(this);

				return this.dropdownCloseupManager;
			}
		}
		#endregion //DropdownCloseupManager

		#region EmbeddableEditorOwner
		/// <summary>
		/// Lazily creates one EditorOwner bound to this manager and returns it through its base
		/// type; all embedded editors share that instance.
		/// </summary>
		internal EmbeddableEditorOwnerBase EmbeddableEditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new EditorOwner( this );

				return this.editorOwner;
			}
		}
		#endregion //EmbeddableEditorOwner
		#region EnforceOffice2007Resolution
		internal bool EnforceOffice2007Resolution
		{
			get
			{
				// True only when the compatibility flag is on and a ribbon exists and is visible;
				// a hidden ribbon turns the enforcement off even if the flag is set.
				return this.office2007UICompatibility &&
					this.ribbon != null && this.ribbon.Visible;
			}
		}
		#endregion //EnforceOffice2007Resolution

		#region FloatingCaptionFontTextHeight

		/// <summary>
		/// The caption text height is measured once and cached; a cached value below 1 means it
		/// hasn't been measured yet. The result adds touch-mode adjustment and a style margin. For
		/// example, if the measured height is 13 and AdjustHeightForTouchMode returns it unchanged,
		/// a non-Office2000 style gives 17 and Office2000 gives 14.
		/// </summary>
		internal int FloatingToolbarCaptionHeight
		{
			get
			{
				// ok. lets attempt to determine the height that the caption should be
				int captionHeight;

				if ( this.floatingCaptionFontTextHeight < 1 )
				{

					// A fresh, empty AppearanceData is passed by reference, so the measurement
					// uses the caption font with no appearance settings applied.
					AppearanceData appData = new AppearanceData();

					
					Size size = this.MeasureString( ref appData, this.FloatingCaptionFont, "Wy" );
					this.floatingCaptionFontTextHeight = size.Height;
				}

				captionHeight = this.floatingCaptionFontTextHeight;

				captionHeight = AdjustHeightForTouchMode(captionHeight, false );
				if (IsNonOffice2000Style)
					captionHeight += 4;
				else
					captionHeight++;

				return captionHeight;
			}
		}

		#endregion //FloatingCaptionFontTextHeight

		#region FloatingToolbarCloseButtonBitmap

		internal Image FloatingToolbarCloseButtonBitmap
		{
			get { return GetCachedBitmap( CachedBitmapIndex.CloseWindow ); }
		}
		#endregion //FloatingToolbarCloseButtonBitmap

		#region FloatingToolbarFadeTimer

		
		/// <summary>
		/// The timer is created disabled with its Tick handler attached once. Its interval is
		/// re-applied on every access, so a changed fade delay takes effect the next time the timer
		/// is fetched. The interval never drops below 250 ms: a delay of 100 gives 250, and a delay
		/// of 400 gives 400.
		/// </summary>
		internal System.Windows.Forms.Timer FloatingToolbarFadeTimer
		{
			get
			{
				if ( this.floatingToolbarFadeTimer == null )
				{
					this.floatingToolbarFadeTimer = Utilities.CreateTimer();
					this.floatingToolbarFadeTimer.Tick += new EventHandler( this.OnFloatingToolbarFadeTimer );
					this.floatingToolbarFadeTimer.Enabled = false;
				}

				// Make sure the animation timer's interval is set each time
				// the timer is accessed.
				//
				this.floatingToolbarFadeTimer.Interval = Math.Max( 250, this.floatingToolbarFadeDelay );
				
				return this.floatingToolbarFadeTimer;
			}
		}

		#endregion //FloatingToolbarFadeTimer
		#region FloatingToolbarWindowBeingDragged
		internal FloatingToolbarWindowBase FloatingWindowBeingDragged
		{
			get { return this.floatingWindowBeingDragged; }
		}
		#endregion //FloatingToolbarWindowBeingDragged

		#region FloatingWindows

		/// <summary>
		/// The list is created on first access with room for 10 windows. It grows past that as
		/// needed, and callers always get the same list instance.
		/// </summary>
		internal List<FloatingToolbarWindowBase> FloatingWindows
		{
			get
			{
				if ( this.floatingWindows == null )
				{
					this.floatingWindows = new List<FloatingToolbarWindowBase>( 10 ); 
				}
				return this.floatingWindows;
			}
		}

		#endregion //FloatingWindows

		#region FontEditor

		/// <summary>
		/// The editor's events are hooked once, at creation, so hooking is never repeated.
		/// ShowFontNamesInFont is copied only at that moment; this getter does not push later
		/// changes to the editor.
		/// </summary>
		internal FontNameEditor FontEditor
		{
			get
			{
				if ( this.fontEditor == null )
				{
					this.fontEditor = new FontNameEditor();

					this.HookEditorEvents( this.fontEditor );

					this.fontEditor.ShowFontNamesInFont = this.ShowFontNamesInFont;
				}

				return this.fontEditor;
			}
		}
		#endregion //FontEditor

		#region ForceControlNameToExtraSharedProps
		internal bool ForceControlNameToExtraSharedProps
		{
			get { return this.forceControlNameToExtraSharedProps; }
			set { this.forceControlNameToExtraSharedProps = value; }
		}
		#endregion //ForceControlNameToExtraSharedProps
		#region ForceDrawCaptionAsActive
		internal bool ForceDrawCaptionAsActive
        {
            get { return this.forceDrawCaptionAsActive; }
            set { this.forceDrawCaptionAsActive = value; }
        }
		#endregion //ForceDrawCaptionAsActive
		#region FormDisplayStyleResolved
		/// <summary>
		/// Resolves to Standard when any precondition fails: rounding can't be initialized, the
		/// manager is hidden or being disposed, standard display is forced, no docking areas are to
		/// be created, the style is explicitly Standard, or the container is not a Form. An
		/// explicit non-Default style is returned as is. A mergeable MDI child whose parent manager
		/// is visible and mergeable takes the parent's resolved style through a recursive call.
		/// </summary>
		internal FormDisplayStyle FormDisplayStyleResolved
		{
			get
			{
				if ( this.CanInitializeRoundedForm == false ||
					this.Visible == false ||
					this.isDisposing ||
					this.isDisposed ||
					this.forceStandardDisplayStyle ||
					this.ShouldCreateDockingAreas == false ||
					this.formDisplayStyle == FormDisplayStyle.Standard ||
					this.dockWithinContainer is Form == false )
					return FormDisplayStyle.Standard;	

				UltraToolbarsManager containerManager = this.ContainersMdiParentFormManager;

				if ( this.Visible )
				{
					if ( this.formDisplayStyle != FormDisplayStyle.Default )
						return this.formDisplayStyle;

					if ( this.MdiMergeable == true &&
						containerManager != null &&
						containerManager.Visible &&
						containerManager.MdiMergeable )
					{
						return containerManager.FormDisplayStyleResolved;
					}
                    // We need to use VisibleResolved instead of Visible since you can change
                    // the ribbon's visibility by changing the DisplayState.
                    if ( this.ribbon != null && this.ribbon.VisibleResolved )
					{
                        if (this.StyleResolved == ToolbarStyle.ScenicRibbon)
                        {   
                            return FormDisplayStyle.Scenic;
                        }						
						
						// The cast can't fail here, because the first check already returned
						// Standard whenever the container is not a Form.
						Form container = this.dockWithinContainer as Form;

						// With a visible ribbon and a non-scenic style, the border style picks the
						// result. For example, Sizable resolves to Adaptive and FixedDialog to
						// Rounded. Any border style not listed, including None, falls to Rounded.
						switch ( container.FormBorderStyle )
						{
							default:
							case FormBorderStyle.None:
							case FormBorderStyle.FixedSingle:
							case FormBorderStyle.Fixed3D:
							case FormBorderStyle.FixedDialog:
							case FormBorderStyle.FixedToolWindow:
								return FormDisplayStyle.Rounded;

							case FormBorderStyle.Sizable:
							case FormBorderStyle.SizableToolWindow:
								return FormDisplayStyle.Adaptive;
						}
					}
				}
				
				return FormDisplayStyle.Standard;
			}
		}

		#endregion //FormDisplayStyleResolved
		#region FormMainMenu

		internal MainMenu FormMainMenu
		{
			get
			{
				try
				{
                    if (this.Container != null)
				    {
                        // Returns the first MainMenu found among the container's components in
                        // enumeration order. Any exception during the scan is swallowed, and the
                        // property then returns null.
                        foreach (object o in this.Container.Components)
    					{
    						MainMenu mainMenu = o as MainMenu;

    						if ( mainMenu != null )
    							return mainMenu;
    					}
				    }
				}
				catch
				{
				}
				return null;
			}
		}

		#endregion //FormMainMenu

		#region FormToolbarControls

		/// <summary>
		/// The toolbars found under the host form's controls are collected into a list. The result
		/// is null, never an empty array, when there is no form, no toolbar is found or an
		/// exception is thrown.
		/// </summary>
		internal ToolBar[] FormToolbarControls
		{
			get
			{
				try
				{
					
					Form container = this.FindForm();

					if ( container == null )
						return null;

					
					List<ToolBar> toolbars = new List<ToolBar>( 5 );
					
					this.GetToolbarControls( toolbars, container.Controls );

					if ( toolbars.Count > 0 )
					{
						return toolbars.ToArray();
					}

				}
				catch
				{
				}
				return null;
			}
		}

		#endregion //FormToolbarControls

		#region CurrentFormWindowState

		internal FormWindowState CurrentFormWindowState
		{
			get { return this.cachedFormWindowState; }
		}

		#endregion //CurrentFormWindowState

		#region GdiDrawStringFlags

		internal GdiDrawStringFlags GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags(this); }
		}

		#endregion //GdiDrawStringFlags

		#region HasBeenMergedAtLeastOnce
		internal bool HasBeenMergedAtLeastOnce
		{
			get { return this.hasBeenMergedAtLeastOnce; }
		}
		#endregion //HasBeenMergedAtLeastOnce

        #region HasRibbonCustomized
        internal bool HasBeenRibbonCustomized
        {
            get { return this.hasBeenRibbonCustomized; }
            set { this.hasBeenRibbonCustomized = value; }
        }
		#endregion //HasRibbonCustomized

        #region HasGlassArea
        internal bool HasGlassArea
        {
            get
            {
                // Glass is reported when the ribbon or the navigation toolbar sits on the glass
                // area, or when glass is supported and the resolved form display style calls for a
                // custom glass area; the first match returns.
                if (this.HasRibbon && this.Ribbon.IsOnGlassArea)
                    return true;

                if (this.HasNavigationToolbar && this.NavigationToolbar.IsOnGlassArea)
                    return true;

                if (this.IsGlassSupportedResolved && ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.FormDisplayStyleResolved))
                    return true;

                return false;
            }
        }
        #endregion //HasGlassArea

		#region HasGlowBorders
		/// <summary>
		/// Glow borders appear only at run time, only with the Office2013 style, and only when the
		/// form display style resolves to something other than Standard.
		/// </summary>
		internal bool HasGlowBorders
		{
			get
			{
				if ( this.IsDesignMode )
					return false;
				
				ToolbarStyle style = this.StyleResolved;

				if ( style != ToolbarStyle.Office2013 )
					return false;

				return this.FormDisplayStyleResolved != FormDisplayStyle.Standard;
			}
		}
		#endregion //HasGlowBorders

		#region HasMdiParentManagerBeenSet

		internal bool HasMdiParentManagerBeenSet
		{
			get { return this.hasMdiParentManagerBeenSet; }
		}

		#endregion HasMdiParentManagerBeenSet

		#region HideNonRecentlyUsedItems

		internal bool HideNonRecentlyUsedItems
		{
			// Always-expanded menus and customize mode both override the stored value and report
			// false; the setter stores the raw flag, so it comes back once neither override
			// applies.
			get
			{
				if ( this.AlwaysShowMenusExpandedResolved || this.Customizing )
					return false;

				return this.hideNonRecentlyUsedItems;
			}
			set { this.hideNonRecentlyUsedItems = value; }
		}

		#endregion //HideNonRecentlyUsedItems
		#region HideToolbarsResolved
		internal bool HideToolbarsResolved
		{
			// In design mode the public HideToolbars setting is returned directly. At run time the
			// toolbars are hidden once an MDI parent manager has been set, or when the form this
			// manager docks in is an MDI child whose manager is merged or whose parent's manager
			// is also mergeable.
			get 
			{ 
				if ( this.DesignMode )
					return this.HideToolbars;

				if ( this.HasMdiParentManagerBeenSet )
					return true;

				Form dockWithinForm = this.FindForm();

				if ( dockWithinForm != null && dockWithinForm == this.DockWithinContainer )
				{
					try
					{
						// The UI permission is asserted only where Utilities.CanAssert allows,
						// before MdiParent is read. A SecurityException raised in this block is
						// swallowed, and the property then reports false.
						UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
						if (Utilities.CanAssert)
							permission.Assert();
						Form parentForm = dockWithinForm.MdiParent;

						if ( parentForm == null )
							return false;

						if ( this.MdiParentManagerInternal != null &&
							this.IsMdiMerged )
						{
							return true;
						}

						// If this manager is mergeable, and the parent container's 
						// manager is mergeable, we should hide the toolbars. 
						if ( this.MdiMergeable )
						{
							UltraToolbarsManager containerManager = FromForm( parentForm );

							if ( containerManager != null && 
								containerManager.MdiMergeable )
								return true;
						} 
					}
					catch ( SecurityException )
					{
					}
				}
			
				return false; 
			}
		}
		#endregion //HideToolbarsResolved

		#region HotkeyModeExitPendingForLeftClick

		internal bool HotkeyModeExitPendingForLeftClick
		{
			get { return this.hotkeyModeExitPendinForLeftClick; }
			set 
			{
				this.hotkeyModeExitPendinForLeftClick = value;
			}
		}

		#endregion //HotkeyModeExitPendingForLeftClick
		#region HotkeyPrefix
		
		/// <summary>
		/// Prefixes are shown whenever the ribbon is visible, the system setting for underlined
		/// access keys is on, or the manager is in design mode. Otherwise they are shown only while
		/// hotkey mode is active.
		/// </summary>
		internal System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get
			{
                if (this.HasRibbon && this.Ribbon.VisibleResolved)
                    return System.Drawing.Text.HotkeyPrefix.Show;

				if (UltraToolbarsManager.MenuAccessKeysUnderlined || this.DesignMode)
					return System.Drawing.Text.HotkeyPrefix.Show;

				if (this.isInHotkeyMode == false)
					return System.Drawing.Text.HotkeyPrefix.Hide;
				
				return System.Drawing.Text.HotkeyPrefix.Show;
			}
		}
		#endregion //HotkeyPrefix
		#region ImmediateToolTipDisplayMode
		internal bool ImmediateToolTipDisplayMode
		{
			get { return this.immediateToolTipDisplayMode; }
			set 
			{ 
				// We don't want to disable the mode right away because the tooltip
				// may be about to open; start the timer and reset the mode when it fires.
				//
				if (value == false)
				{
					// Setting false does not clear the field here; it only starts the delay timer
					// with a 10 ms interval.
					this.ToolTipDisplayModeDelayTimer.Interval = 10;
					this.ToolTipDisplayModeDelayTimer.Enabled = true;
				}
				else
				{
					// Turning the mode on takes effect at once and shows the tooltip of the tool
					// currently drawn as active, if any.
					this.immediateToolTipDisplayMode = value;

					ToolBase activeTool = this.ToolDrawnAsActive;

					if (activeTool != null)
						activeTool.DisplayToolTip();
				}
			}
		}

		#endregion //ImmediateToolTipDisplayMode
		#region IsInHotkeyMode

		internal bool IsInHotkeyMode
		{
			get { return this.isInHotkeyMode; }
		}

		#endregion //IsInHotkeyMode
		#region InnerDockedControlsBounds

		/// <summary>
		/// Returns Rectangle.Empty when there is no container. Otherwise each side starts at the
		/// sentinel -1 and moves inward past every visible child docked to that side; sides with no
		/// docked child fall back to the container's DisplayRectangle. For example, a 300×200
		/// display area with a left-docked child ending at x=50 and a top-docked child ending at
		/// y=30 gives the rectangle from (50,30) to (300,200).
		/// </summary>
		internal Rectangle InnerDockedControlsBounds
		{
			get
			{
				if ( this.DockWithinContainer == null )
					return Rectangle.Empty;

				Control container = this.DockWithinContainer;
				Rectangle viewRectangle = container.DisplayRectangle;
				

				const int INVALID = -1;
				int right, left, bottom, top;
				left = right = bottom = top = INVALID;
				
				
				// go through each each directly docked child to determine the inner bounds
				foreach ( Control child in container.Controls )
				{
					// Hidden children take no space in the layout, so they must not narrow the
					// bounds; Fill and None docked children also leave the bounds unchanged.
					if ( child.Visible == false )
						continue;

					switch ( child.Dock )
					{
						case DockStyle.Left:
							if ( left == INVALID || child.Right > left ) 
								left = child.Right;
							break;
						case DockStyle.Right:
							if ( right == INVALID || child.Left < right ) 
								right = child.Left;
							break;
						case DockStyle.Top:
							if ( top == INVALID || child.Bottom > top ) 
								top = child.Bottom;
							break;
						case DockStyle.Bottom:
							if ( bottom == INVALID || child.Top < bottom ) 
								bottom = child.Top;
							break;
                        default:
                            break;
					}
				}
				
				if ( left == INVALID ) 
					left = viewRectangle.Left;
				
				if ( right == INVALID ) 
					right = viewRectangle.Right;
				
				if ( top == INVALID ) 
					top = viewRectangle.Top;
				
				if ( bottom == INVALID ) 
					bottom = viewRectangle.Bottom;

				Rectangle r = Rectangle.FromLTRB( left, top, right, bottom );

				return r;
			}
		}
		#endregion //InnerDockedControlsBounds
		#region Initialized

		internal bool Initialized
		{
			// Initialized and Initializing are always each other's opposite, since both read the
			// same field.
			get { return this.initializing == false; }
		}

		#endregion //Initialized
		#region Initializing
		internal bool Initializing
		{
			get { return this.initializing; }
		}
		#endregion //Initializing
		#region IsApplicationActive

        internal bool IsApplicationActive
        {
            get { return this.isApplicationActive; }
            set 
            { 
                // Repaints only when the state actually changes. The ribbon caption element is
                // also marked dirty, because it draws active and inactive states differently.
                if (value != this.isApplicationActive)
                {
                    this.isApplicationActive = value;

					this.InvalidateControls();

					this.Ribbon.DirtyRibbonCaptionElement();
				}
            }
        }
		#endregion //IsApplicationActive
		#region IsDisposed
		internal bool IsDisposed
		{
			get { return this.isDisposed; }
		}
		#endregion //IsDisposed

		#region IsCustomizerToolbarManager
		internal bool IsCustomizerToolbarManager
		{
			get { return this.isCustomizerToolbarManager; }
			set { this.isCustomizerToolbarManager = value; }
		}
		#endregion //IsCustomizerToolbarManager

		#region IsDisposing
		internal bool IsDisposing
		{
			get { return this.isDisposing; }
		}
		#endregion //IsDisposing
		#region IsForceExitRequested
        internal bool IsForceExitRequested
        {
            get { return this.isForceExitRequested; }
            set { this.isForceExitRequested = value; }
        }
		#endregion //IsForceExitRequested
		#region IsFormRounded
		internal bool IsFormRounded
		{
			get
			{
				//	Can't call FormDisplayStyleResolved since in 
				//	CanInitializeRoundedForm we call IsFormRounded.

				FormDisplayStyle resolvedStyle = this.IsDockWithinContainerBeingDesigned ?
					this.FormDisplayStyleResolved : this.CurrentFormDisplayStyle;

				if ( resolvedStyle == FormDisplayStyle.Standard )
					return false;
				else
				{					
					
					return this.IsTabbedMdiChild == false;
				}
			}
		}
		#endregion //IsFormRounded

		#region IsGlassSupportedResolved

		/// <summary>
		/// The checks run in order, and each one can only return false: the form being designed,
		/// DWM composition off, no form, an MDI child, a Rounded display style, the Office2013
		/// style, a Scenic style with a fixed border, or visual styles not covering both client and
		/// non-client areas. Only when all of them pass does IsGlassSupported decide.
		/// </summary>
		internal bool IsGlassSupportedResolved
		{            
			get
			{
				Form form = this.DockWithinContainer as Form;

                if (this.IsDockWithinContainerBeingDesigned ||
                    !NativeWindowMethods.IsDWMCompositionEnabled ||
					form == null ||
					form.IsMdiChild ||
                    this.FormDisplayStyleResolved == FormDisplayStyle.Rounded
                    )
				{
					return false;
				}

                if (this.StyleResolved == ToolbarStyle.Office2013)
                    return false;

                if (this.FormDisplayStyleResolved == FormDisplayStyle.Scenic)
                {
                    switch (form.FormBorderStyle)
                    {
                        // Certain styles don't support glass and scenic.. otherwise
                        // it would draw the outline on top of the form.
                        case FormBorderStyle.FixedSingle:
                        case FormBorderStyle.Fixed3D:
                        case FormBorderStyle.FixedDialog:
                        case FormBorderStyle.FixedToolWindow:
                            return false;
                    }
                }

                if ( Application.VisualStyleState != VisualStyleState.ClientAndNonClientAreasEnabled )
					return false;

				return this.IsGlassSupported;
			}
		}

		#endregion IsGlassSupportedResolved

		#region IsInBeforeExit

		internal bool IsInBeforeExitEditMode
		{
			get { return this.isInBeforeExitEditMode; }
		}

		#endregion //IsInBeforeExitEditMode
		#region IsInEditMode
		internal bool IsInEditMode
		{
			get
			{
				// Edit mode depends only on the active tool's editor; with no active tool or no
				// editor the answer is false.
				ToolBase tool = this.ActiveTool;

				return tool != null && tool.Editor != null && tool.Editor.IsInEditMode;
			}
		}
		#endregion //IsInEditMode
		#region IsInherited

		internal bool IsInherited
		{
			get
			{
				// Without an inheritance service, as at run time, the manager reports not
				// inherited.
				IInheritanceService service = this.GetService(typeof(IInheritanceService)) as IInheritanceService;
				
				if (service != null)
				{
					InheritanceAttribute attribute = service.GetInheritanceAttribute( this );

					if ( attribute != null && attribute.Equals( InheritanceAttribute.Inherited ) )
					{
						return true;
					}
				}

				return false;
			}
		}
		#endregion //IsInherited
		#region IsInResize
		internal bool IsInResize { get { return this.isInResize; } }
		#endregion //IsInResize

		#region IsMdiMerged

		/// <summary>
		/// True when the related manager's MdiMergeable equals this manager's. A child compares
		/// against its MDI parent manager, and a parent compares against its active child manager.
		/// With neither related manager set, the result is false.
		/// </summary>
		internal bool IsMdiMerged
		{
			get	
			{ 
				if (this.mdiParentManager != null)
					return this.mdiParentManager.MdiMergeable == this.mdiMergeable;

				return this.activeMdiChildManager != null 
					&& this.activeMdiChildManager.MdiMergeable == this.mdiMergeable;
			}

			
		}

		#endregion //IsMdiMerged

		#region IsMergingMdiChild

		internal bool IsMergingMdiChild
		{
			get { return this.isMergingMdiChild; }
		}

		#endregion //IsMergingMdiChild

		#region IsNonOffice2000Style

		internal bool IsNonOffice2000Style
		{
			get { return (ToolbarStyle.Office2000 != this.StyleResolved); }
		}

		#endregion //IsNonOffice2000Style

		#region IsTabbedMdi

		/// <summary>
		/// A child manager forwards the question to its MDI parent manager. Otherwise the tabbed
		/// MDI manager is looked up on the MDI container form, using the parent form when this form
		/// is an MDI child.
		/// </summary>
		internal bool IsTabbedMdi
		{
			get	
			{
				// If this manager is participating in MDI as a child
				// manager then ask it whether it's in tabbed mdi.
				//
				if ( this.mdiParentManager != null )
					return this.mdiParentManager.IsTabbedMdi;

				UltraWinTabs.ITabbedMdiManager tmgr = null;

				if ( this.dockWithinContainer != null )
				{
					Form form = this.FindForm();

					if ( form != null && form.IsMdiChild )
						form = form.MdiParent;

					if ( form != null && form.IsMdiContainer )
						tmgr = Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager( form );
				}

				// When the looked-up manager differs from the cached one, handlers are removed
				// from the old one before being added to the new one. This keeps exactly one
				// subscription and stops a replaced manager from calling back. Because of this
				// side effect, reading this property can change event wiring.
				if ( this.tabbedMdiManager != tmgr )
				{
					if ( this.tabbedMdiManager != null )
					{
						this.tabbedMdiManager.EnabledChanging -= new System.EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged  -= new System.EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}

					this.tabbedMdiManager = tmgr;

					if ( this.tabbedMdiManager != null )
					{
						this.tabbedMdiManager.EnabledChanging += new System.EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged += new System.EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
				}

				// A tabbed MDI manager that exists but is disabled counts as not tabbed.
				return this.tabbedMdiManager != null && this.tabbedMdiManager.Enabled;	
			}
		}

		#endregion //IsTabbedMdi

		#region IsTabbedMdiChild

		internal bool IsTabbedMdiChild
		{
			get
			{
				// Only a Form container that is itself an MDI child can be a tabbed MDI child.
				Form dockWithinForm = this.dockWithinContainer as Form;
				if ( null == dockWithinForm )
					return false;

				return dockWithinForm.IsMdiChild && this.IsTabbedMdi;
			}
		}

		#endregion //IsTabbedMdiChild

		#region IsToolbarListMenuAgentOpen

		internal bool IsToolbarListMenuAgentOpen
		{
			get { return this.toolbarListMenuAgent != null && this.toolbarListMenuAgent.IsOpen; }
		}

		#endregion //IsToolbarListMenuAgentOpen
		#region LastNCHitTestCode
		internal int LastNCHitTestCode
		{
			get { return this.lastNCHitTestCode; }
			set { this.lastNCHitTestCode = value; }
		}
		#endregion //LastNCHitTestCode
		#region LeftButtonDownOnMenuItem
		internal bool LeftButtonDownOnMenuItem
		{
			get { return this.leftButtonDownOnMenuItem; }
			set { this.leftButtonDownOnMenuItem = value; }
		}
		#endregion LeftButtonDownOnMenuItem
		#region Loading
		internal bool Loading
		{
			get { return this.loading; }
		}
		#endregion //Loading

		#region LoadVersion

		internal int LoadVersion
		{
			get { return this.loadVersion; }
		}

		#endregion //LoadVersion

		#region MainMenuBar

		internal UltraToolbar MainMenuBar
		{
			get
			{
				// Returns the first toolbar flagged as the main menu bar, or null when none is.
				foreach ( UltraToolbar tool in this.Toolbars )
				{
					if ( tool.IsMainMenuBar )
						return tool;
				}
				return null;
			}
		}

		#endregion //MainMenuBar
		#region MdiParentMainMenuBar

		internal MdiParentMainMenuBar MdiParentMainMenuBar
		{
			get
			{
				// Created on first access and reused; SystemMenuToolbar falls back to this bar
				// when no real main menu bar exists.
				if ( this.mdiParentMainMenuBar == null )
					this.mdiParentMainMenuBar = new MdiParentMainMenuBar(this);

				return this.mdiParentMainMenuBar;
			}
		}

		#endregion //MdiParentMainMenuBar

		#region InsertToolBitmap
		internal Image InsertToolBitmap
		{
			get { return GetCachedBitmap( CachedBitmapIndex.InsertTool ); }
		}
		#endregion //InsertToolBitmap

		#region SystemMenuToolbar

		internal UltraToolbarBase SystemMenuToolbar
		{
			get
			{
				// The ribbon's tab item toolbar takes priority when MDI buttons are shown in the
				// ribbon. Next comes the main menu bar. The MDI parent main menu bar is used only
				// when the form is rounded or a visible navigation toolbar exists. In every other
				// case the result can be null.
				if ( this.ShowMdiButtonsInRibbon )
					return this.Ribbon.TabItemToolbar;

				UltraToolbarBase systemMenuToolbar = this.MainMenuBar;

				if ( systemMenuToolbar == null && ( this.IsFormRounded || ( this.HasNavigationToolbar && this.NavigationToolbar.VisibleResolved ) ) )
					systemMenuToolbar = this.MdiParentMainMenuBar;

				return systemMenuToolbar;
			}
		}
		#endregion //SystemMenuToolBar

        #region MenuAnimationEnabled
        internal bool MenuAnimationEnabled
        {
            get { return this.menuAnimationEnabled; }
            set { this.menuAnimationEnabled = value; }
        }
		#endregion //MenuAnimationEnabled

		#region MenuExpandButton2003

		internal Image MenuExpandButton2003
		{
			get
			{
				if ( this.menuExpandButton2003 == null )
				{
					// The bitmap is drawn once at the metrics' expand-button size and then cached;
					// the graphics object is disposed once drawing finishes.
					Bitmap bitmap = new Bitmap( this.Metrics.MenuExpandButton2003Size.Width, this.Metrics.MenuExpandButton2003Size.Height );
					Graphics g = Graphics.FromImage( bitmap);
					
					Rectangle rect = new Rectangle( 
						new Point( 0, 0 ), this.Metrics.MenuExpandButton2003Size );
				

					// for the Highlights
					double diag = Math.Sqrt( rect.Width * rect.Width + rect.Height * rect.Height);
					// The gradient ellipse is grown to the rectangle's diagonal plus 2 so it
					// covers the corners. For a 16×16 size the diagonal is about 22.6, the
					// diameter is 24, and the rectangle is inflated by 4 on each side to span -4
					// to 20.
					int diameter = (int)diag + 2;
					Rectangle rect2 = rect;
					rect2.Inflate( ( diameter - rect.Width ) / 2, ( diameter - rect.Height ) / 2);
					
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse(rect2);
		
					PathGradientBrush pbrush = new PathGradientBrush(path);
		
					pbrush.CenterColor = MSColors.MenuExpandButtonGradientLight; 
					pbrush.SurroundColors = new Color[] { MSColors.MenuExpandButtonGradientDark };
					
					Point point1  = new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
					// The gradient center is moved from the middle toward the top-left by a
					// quarter of the size; for 16×16 it moves from (8,8) to (4,4).
					point1.Offset(-rect.Width / 2 / 2, -rect.Height / 2 / 2);

					pbrush.CenterPoint = point1;
					SmoothingMode mode = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillEllipse(pbrush, rect);
					// The earlier smoothing mode is restored before the arrow lines are drawn, so
					// the arrows are drawn with that mode rather than anti-aliased.
					g.SmoothingMode = mode;

					pbrush.Dispose();

					// Now the Arrow
					Point point = new Point(6, 5);

					// Draws two chevrons, each 2 pixels thick, with the second 4 pixels below the
					// first. The first runs from (6,5) to (8,7) to (10,5), then again one pixel
					// lower.
					for ( int i = 0; i < 2; i++ )
					{
						Point point2 = point;
						Point point3 = point;
						point3.Offset( 2, 2 );
						Point point4 = point;
						point4.Offset( 4, 0 );

						g.DrawLine( Pens.Black, point2, point3 );
						g.DrawLine( Pens.Black, point3, point4 );
				
						point2.Offset( 0, 1 );
						point3.Offset( 0, 1 );
						point4.Offset( 0, 1 );

						g.DrawLine( Pens.Black, point2, point3 );
						g.DrawLine( Pens.Black, point3, point4 );
						point.Offset( 0, 4 );
					}

					g.Dispose();

					this.menuExpandButton2003 = bitmap;
				}

				return this.menuExpandButton2003;
			}
		}

		#endregion //MenuExpandButton2003

		#region MenuFont

		internal Font MenuFont
		{
			get
			{
				// The system menu font is read once and cached; later changes to the system font
				// are not picked up by this getter.
				if ( this.menuFont == null )
				{
					this.menuFont = SystemInformation.MenuFont;
				}

				return this.menuFont;
			}
		}

		#endregion //MenuFont

		#region Metrics
        internal PopupMenuMetrics Metrics
        {
            get 
            {
                // One PopupMenuMetrics per manager, created on first access; the expand-button
                // bitmap reads its size from here.
                if (this.metrics == null)
                    this.metrics = new PopupMenuMetrics(this);
                 
                return this.metrics; 
            }
        }
		#endregion //Metrics

		#region MiniToolbarDesigner
		internal MiniToolbarDesigner MiniToolbarDesigner
		{
			get { return this.miniToolbarDesigner; }
			set { this.miniToolbarDesigner = value; }
		}
		#endregion //MiniToolbarDesigner
		#region MinimizeWindowBitmap

		internal Image MinimizeWindowBitmap
		{
			get
			{
				return GetCachedBitmap( CachedBitmapIndex.MinimizeWindow ); 
			}
		}

		#endregion //MinimizeWindowBitmap
		#region NavigationToolbarButtonAreaImage
		internal Image NavigationToolbarButtonAreaImage
		{
			get
			{
				return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarButtonArea);
			}
		}
		#endregion //NavigationToolbarButtonAreaImage
		#region NoneLiteral

		internal static string NoneLiteral
		{
			get
			{
				// Falls back to the literal "(none)" when the resource lookup returns null or an
				// empty string.
				string literal = Shared.SR.GetString( "NoneLiteral" );

				if ( literal != null && literal.Length > 0 )
					return literal;

				return "(none)";
			}
		}

		#endregion //NoneLiteral
		#region NewMdiChildInitializing

		internal UltraToolbarsManager NewMdiChildInitializing
		{
			get { return this.newMdiChildInitializing; }
		}

		#endregion //NewMdiChildInitializing
		#region NewRibbonGroupButtonSize

		internal System.Drawing.Size NewRibbonGroupButtonSize
		{
			get
			{
				// Measured from the designer caption on first use. Like the other designer button
				// sizes, it uses Size.Empty as the not-yet-measured marker.
				if ( this.newRibbonGroupButtonSize.IsEmpty )
					this.newRibbonGroupButtonSize =
						this.CalculateDesignerButtonSize( Shared.SR.GetString( "AddRibbonGroupButtonCaption" ) );

				return this.newRibbonGroupButtonSize;
			}
		}

		#endregion //NewRibbonGroupButtonSize

		#region NewToolbarButtonSize

		internal System.Drawing.Size NewToolbarButtonSize
		{
			get
			{
				if ( this.newToolbarButtonSize.IsEmpty )
					this.newToolbarButtonSize =
						this.CalculateDesignerButtonSize( Shared.SR.GetString( "NewToolbarButtonCaption" ) );

				return this.newToolbarButtonSize;
			}
		}
		#endregion //NewToolbarButtonSize
		#region ObjectWithFocus
		internal object ObjectWithFocus
		{
			get
			{
				// A ribbon item with focus takes precedence, so the ribbon itself is returned;
				// otherwise the focused tool is returned, or null when nothing has focus.
				if ( this.HasRibbon && this.Ribbon.ItemWithFocus != null )
					return this.Ribbon;
				else if ( this.ToolWithFocus != null )
					return this.ToolWithFocus;
				else
					return null;
			}
		}
		#endregion //ObjectWithFocus
		#region OptionSetBitmap
		internal Image OptionSetBitmap
		{
			get
			{
				ToolbarStyle style = this.StyleResolved;
				
				// WindowsVista has its own option check mark; every other style shares the regular
				// check mark bitmap.
				if ( style == ToolbarStyle.WindowsVista )
					return this.GetCachedBitmap( CachedBitmapIndex.CheckMarkOptionWindowsVista );

				return this.CheckMarkBitmap;
			}
		}
		#endregion //OptionSetBitmap
		#region PopupControls
		
        internal List<PopupControlBase> PopupControls
		{
            get
            {
                // Created on first access with room for 5 popups and reused, so callers share the
                // same list.
                if (this.popupControls == null)
                    this.popupControls = new List<PopupControlBase>(5);

                return this.popupControls;
            }
		}
		#endregion //PopupControls

	}
}
