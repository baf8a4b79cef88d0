using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using System.Reflection;
using System.ComponentModel.Design;
using System.Drawing.Text;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinToolbars.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Notifications;



namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase class




	/// <summary>
	/// Base tool class. All tools available to the toolbars manager inherits from this class.
	/// </summary>
	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
	#region SerializationPropertyBase
		/// <summary>
		/// SerializationPropertyBase helper used to set serialization defaults
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSharedPropsInternal()
		{
			return ShouldSerializeSharedProps();
		}

	#endregion SerializationPropertyBase

		#region ShortcutResolved

		/// <summary>
		/// Returns the shortcut that has been resolved.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public Shortcut ShortcutResolved
		{
			get
			{
				ToolBase underlyingTool;

				// If the tool has a customized shortcut, that takes precedence.
				//
				if (this.SharedProps.IsShortcutCustomized)
					return this.SharedProps.CustomizedShortcut;

				underlyingTool = this.UnderlyingTool;

				if (underlyingTool == null)
					return Shortcut.None;

				// if the underlying tool isn't this tool, use that tools shortcut
				if (underlyingTool != this)
					return underlyingTool.ShortcutResolved;

				return this.SharedProps.Shortcut;
			}
		}

		#endregion ShortcutResolved

		#region SpringResolved

		/// <summary>
		/// Gets the resolved value of the tool's <see cref="SharedToolPropsBase.Spring"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The resolved value will also return False (i.e. not spring) if the tool isn't on a toolbar or menu (e.g. if it is on the form and the <see cref="UltraToolbarsManager.Form"/> is against the form's clientarea), if the tool has <see cref="ToolBase.UserCanSetToolWidth"/> of False.</p>
		/// <p class="note"><b>Note:</b> In addition to the restrictions mentioned above tools on a <see cref="TaskPaneToolbar"/> will not support their <see cref="ToolBase.SpringResolved"/> if they are on a menu that is displayed when the <see cref="TaskPaneToolbar"/> is in icon mode.</p>
		/// </remarks>
		/// <seealso cref="TaskPaneToolbar"/>
		/// <seealso cref="ToolBase.SpringResolved"/>
		/// <seealso cref="UserCanSetToolWidth"/>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public bool SpringResolved
		{
			get
			{
				UltraToolbarBase toolbar = this.OwningToolbarInternal;
					
				// if we don't own a toolbar (i.e. our owner isn't a menu and we don't own a 
				// toolbar directly) return false. This takes care of toolbaritems not  on a 
				// toolbar or menu (e.g. if it is on the form and the UltraToolbarsManager.Form 
				// is against the form's clientarea)
				if (toolbar == null || toolbar.OwningTaskPaneToolbar == null)
				{
					if ( !this.OwnerIsRibbonGroup )
					{
						// A tool with no manager skips the customizing check.
						UltraToolbarsManager tbm = this.ToolbarsManager;
						if (tbm != null && tbm.Customizing)
						{
							// Don't change the spring state of tools on the
							// quicktools toolbar or main menu
							if (tbm.CustomizeDialog == null || 
								tbm.CustomizeDialog.ExpandToolbarsToDisplayAllTools )
								return false;
						}
					}
				}

				// if this tool is on a custimizable toolbar that has 
				// UserCanSetToolWidth = False then return false
				if ( this.CanSetToolWidth == false )
					return false;

				// if the underlying tool isn't this tool, use that tools Spring Prop
				if ( this.underlyingTool != null && this.underlyingTool != this )
					return this.underlyingTool.SpringResolved;

				// disable spring if this is the taskpane menu within a taskpane toolbar
				if (this is TaskPaneToolbarMenuTool &&
					toolbar != null &&
					toolbar.OwningTaskPaneToolbar != null &&
					toolbar.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
					return false;

				// A serialized instance-level Spring value overrides the shared setting. Any value
				// other than False counts as true.
				if ( this.instanceProps != null && instanceProps.ShouldSerializeSpring() )
				{
					if ( this.instanceProps.Spring == DefaultableBoolean.False )
						return false;
					else
						return true;
				}

				return this.SharedProps.Spring;
			}
		}

		#endregion SpringResolved	

		#region ToolbarsManager

		/// <summary>
		/// Returns the UltraToolbarsManager this ToolBase belongs to
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager ToolbarsManager
		{
			get 
			{ 
				ToolsCollectionBase parentCollection = this.parentCollection;

				// System, system-menu and ribbon pin tools are not in a tools collection, so their
				// manager comes from the toolbar or menu that owns them.
				if ( this is SystemActionTool || 
					 this is SystemMenuTool ||
					 this is RibbonPinButtonTool )
				{
					// If we're owned by a toolbar, return the toolbar's 
					// tools manager (this will cover quick tools toolbar)
					if ( this.OwnerIsToolbarInternal )
						return this.OwningToolbarInternal.ToolbarsManager;
					else
						return this.OwningMenuInternal.ToolbarsManager;
				}
				else if ( parentCollection != null )
					return parentCollection.ToolbarsManager;
				else if ( this.unCustomizedParentCollection != null )
					return this.unCustomizedParentCollection.ToolbarsManager;

				return null;
			}
		}

		#endregion ToolbarsManager

		#region ToolTipTextFormattedResolved

		/// <summary>
		/// Returns the tooltip text that was formatted for display via the FormatText event.
		/// </summary>
		/// <returns>The ToolTip text that has been formatted.</returns>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string ToolTipTextFormattedResolved
		{
			get
			{ 
				if (this.UnderlyingTool != null)
					return this.UnderlyingTool.SharedProps.ToolTipTextFormatted;

				return this.SharedProps.ToolTipTextFormatted;
			}
		}

		#endregion ToolTipTextFormattedResolved

		#region ToolTipTextResolved

		/// <summary>
		/// Returns the SharedProperty's resolved ToolTipText.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string ToolTipTextResolved
		{
			get
			{ 
				// The underlying tool's tooltip is used only if it was explicitly set. Otherwise
				// DefaultToolTipText is used instead of an empty value.
				if (this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeToolTipText())
					return this.UnderlyingTool.SharedProps.ToolTipText;

				return this.DefaultToolTipText;
			}
		}

		#endregion ToolTipTextResolved

		#region ToolTipTitleResolved

		/// <summary>
		/// Returns the tooltip title resolved.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public string ToolTipTitleResolved
		{
			get
			{ 
				if (this.UnderlyingTool != null)
					return this.UnderlyingTool.SharedProps.ToolTipTitle;

				return this.SharedProps.ToolTipTitle;
			}
		}

		#endregion ToolTipTitleResolved

		#region UIElement

		/// <summary>
		/// Returns the UIElement that represents this tool
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.UIElement UIElement
		{
			get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                if ( mgr == null )
                    return null;

             
                Object owner = this.Owner;
                Object ownerInternal = this.OwnerInternal;

                // The UI element type depends on where the tool is placed: a menu item, a
                // horizontal or vertical toolbar button, or a ribbon tool. Any other owner yields
                // null.
                if ( ownerInternal is PopupMenuTool ||
                    owner is ApplicationMenuAreaBase )
                    return mgr.GetUIElement(typeof(PopupMenuItemUIElement), this);

                
                else if ( ownerInternal is UltraToolbarBase )
                {
                    if ( this.IsOnVerticalToolbar )
                        return mgr.GetUIElement( this.GetVerticalToolbarUIElementType(), this);
                    else
                        return mgr.GetUIElement( this.GetToolbarUIElementType(), this );
                }
                else if ( owner is RibbonGroup )
                    return mgr.GetUIElement(this.GetRibbonToolUIElementType(), this);

                return null;
            }
		}

		#endregion UIElement	

		#region UIRoleForEditArea
		/// <summary>
		/// Returns the UIRole for the editor area of the editor portion of a ComboBox or BandedComboBox embedded ToolBase in a menu. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UIRole UIRoleForEditArea
		{
			get
			{
				return null;
			}
		}
		#endregion //UIRoleForEditArea	

		#region UnderlyingTool

		/// <summary>
		/// Returns the tool that is actually rendered and interactable with the user. Returns itself if this tool doesn't have another underlying tool associated with it.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is for obtaining the tool that is associated with a tool instance. Some tools may be associated with another tool, for example tools created while merging mdi child menus.
		/// </p>
		/// </remarks>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual ToolBase UnderlyingTool
		{
			get
			{
				// Check the type rather than the IsMdiChildMenu since that may not be set yet
				// if the user adds the tool to the UltraPopupMenu control's collection and then
				// later set the IsMdiChildMenu.
				//
				PopupMenuTool menu = this as PopupMenuTool;
				if (menu != null)
				{
					// A child merge tool is not its own underlying tool; the root tool
					// is used instead.
					if (!menu.IsMdiChildMenu)
					{
						return this;
					}

					// A child merge menu with no underlying tool of its own defers to the root
					// tool, so every instance of a shared menu resolves to the same underlying
					// tool. The RootTool != this check stops the recursion from calling back into
					// itself.
					if ( this.underlyingTool == null && !this.IsRootTool &&
						 this.sharedProps != null &&
						 this.sharedProps.RootTool != null &&
						 this.sharedProps.RootTool != this )
						return this.sharedProps.RootTool.UnderlyingTool;
				}

				if ( this.underlyingTool != null )
					return this.underlyingTool;

				// When handling the server side mdi tools, we're going 
				// to need the underlying tool
				
				if (this.IsMdiMergeTool)
				{
					// A server-side merge tool keeps its child in the Tag as MergeToolData. When
					// the Tag holds something else, the result is null rather than this, so
					// callers must handle a null underlying tool.
					ToolsCollectionBase.MergeToolData mtd = this.Tag as ToolsCollectionBase.MergeToolData;

					if (mtd != null)
						return mtd.ChildTool;

					return null;
				}
				else
					return this;
			}
		}

		#endregion UnderlyingTool

		#region VisibleResolved

		/// <summary>
		/// Returns the VisibleResolved value for the tool
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public bool VisibleResolved
		{
			get
			{
				return this.IsVisible( true );
			}
		}

		internal bool VisibleWhenFloating
		{
			get
			{
				return this.IsVisible( false );
			}
		}

		#endregion VisibleResolved 
	
		#region WidthResolved

		/// <summary>
		/// Returns the tool width
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int WidthResolved
		{
			get {return this.CalculateWidthResolved(true);} 
		}

		#endregion WidthResolved

		#region AlignRightOnToolbar
		internal bool AlignRightOnToolbar
		{
			get
			{
				if ( this.Owner is ApplicationMenuFooterToolbar ) 
					return true;

				return this is SystemActionTool || this is ToolbarCloseButtonTool;
			}
		}
		#endregion AlignRightOnToolbar

		#region AlwaysHiddenByMdiMerge
		internal bool AlwaysHiddenByMdiMerge
		{
			get
			{
				MdiMergeState state = this.MdiMergeState;

				// If our underlying tool is hidden always, we should reference that
				// rather than our own state.
				//
				if ( null != this.sharedProps && null != this.sharedProps.RootTool )
					state = this.sharedProps.RootTool.MdiMergeState;

				return (state & MdiMergeState.ReplacedByMdiMerge) == MdiMergeState.ReplacedByMdiMerge;
			}
		}
		#endregion AlwaysHiddenByMdiMerge	

		#region AreTransitionsEnabled
		internal bool AreTransitionsEnabled
		{
			get
			{
				ToolbarTransitionAreas areas = this.ToolbarsManagerInControl != null ? this.ToolbarsManagerInControl.TransitionAreasResolved : ToolbarTransitionAreas.None;

				// All and None settle the answer right away. A mixed value is checked against the
				// area that matches the owner.
				if (areas == ToolbarTransitionAreas.All)
					return true;
				else if (areas == ToolbarTransitionAreas.None)
					return false;

				object owner = this.Owner;
				object ownerInternal = this.OwnerInternal;

				if (ownerInternal is PopupMenuTool ||
					owner is ApplicationMenuAreaBase)
					return 0 != (areas & ToolbarTransitionAreas.MenuItems);
				
				RibbonGroup group = owner as RibbonGroup;

				if (group != null)
					return (areas & ToolbarTransitionAreas.RibbonTools) != 0;

				UltraToolbarBase parent = ownerInternal as UltraToolbarBase;

				if (parent == null)
					return false;

				// The QAT and ribbon tab toolbars count as ribbon areas, and the application menu
				// footer counts as menu items. These are tested before the main-menu check.
				if (parent is QuickAccessToolbar || parent is RibbonTabItemToolbar)
					return (areas & ToolbarTransitionAreas.RibbonTools) != 0;

				if (parent is ApplicationMenuFooterToolbar)
					return (areas & ToolbarTransitionAreas.MenuItems) != 0;
				
				if (parent.IsMainMenuBarInternal)
					return (areas & ToolbarTransitionAreas.MainMenuTools) != 0;

				return 0 != (areas & ToolbarTransitionAreas.ToolbarTools);
			}
		}
		#endregion AreTransitionsEnabled

		#region BringIntoViewOnKeyTipActivate
		internal virtual bool BringIntoViewOnKeyTipActivate
		{
			get
			{
				return false;
			}
		} 
		#endregion BringIntoViewOnKeyTipActivate

		#region BumpedFromToolbar
		internal bool BumpedFromToolbar
		{
			get {return this.bumpedFromToolbar;}
			set
			{ 
				if (value != this.bumpedFromToolbar)
				{
					this.bumpedFromToolbar = value;

					if (value && this.OwnerIsToolbarInternal)
					{
						ToolBase underlyingTool = this.UnderlyingTool;

						// but only for actually visible controls where we are the parent
						if (underlyingTool != null && 
							underlyingTool is ControlContainerTool && 
							this.Control != null &&
							this.ToolWithContainedControl == this)
						{
							// Parking the hosted control far off-screen hides it without removing
							// it from its parent, so the control keeps its state while the tool
							// sits in the overflow. Only the instance that actually holds the
							// control moves it; other instances of the same shared tool are left
							// alone.
							this.Control.Location = new Point( -10000, -10000 );
						}
					}
				}
			}
		}

		#endregion BumpedFromToolbar		
	
		#region ButtonStyle
		internal virtual Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get { return Infragistics.Win.UIElementButtonStyle.Default;}
		}
		#endregion ButtonStyle

		#region CachedOwnerIndex

		/// <summary>
		/// Used by the <see cref="ToolBase"/> to optimize this <see cref="ToolBase"/>s 
		/// <see cref="ToolBase.Index"/> <see cref="ToolBase.Owner">owner'</see>s tools collection.
		/// </summary>
		internal int CachedOwnerIndex
		{
			get { return this.cachedOwnerIndex; }
			set { this.cachedOwnerIndex = value; }
		}

		#endregion CachedOwnerIndex

		#region CachedOwnerOccurrence

		/// <summary>
		/// Used by the <see cref="ToolBase"/> to optimize this <see cref="ToolBase"/>s 
		/// <see cref="ToolBase.Occurrence"/> <see cref="ToolBase.Owner">owner'</see>s tools collection.
		/// </summary>
		internal int CachedOwnerOccurrence
		{
			get { return this.cachedOwnerOccurrence; }
			set { this.cachedOwnerOccurrence = value; }
		}

		#endregion CachedOwnerOccurrence

		#region CanBeModified
		internal bool CanBeModified
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;
				// Also check to see if the design mode is false.
				//
				return ! this.InheritedResolved || mgr == null 
					|| mgr.IsDisposing || ! mgr.IsDesignMode;
			}
		}
		#endregion CanBeModified

		#region CaptionAsToolTip
		internal string CaptionAsToolTip
		{
			get 
			{ 
				string val = this.CaptionResolved;

				// Null captions and captions shorter than two characters are returned as they are,
				// with no mnemonic stripping.
				if ( val == null || val.Length < 2 )
					return val;

				// The stripped text is cached against its source caption, so it is computed again
				// only when the resolved caption changes.
				if ( this.captionAsToolTip != null && val == this.captionAsToolTipSource )
					return this.captionAsToolTip;

				this.captionAsToolTipSource = val;

				this.captionAsToolTip = Infragistics.Win.Utilities.StripMnemonics(val);
				return this.captionAsToolTip;
			}
		}

		#endregion CaptionAsToolTip

		#region CategoryResolved
		internal string CategoryResolved
		{
			get
			{
				// If we are an MdiMergePlaceHoldTool return our corresponding
				// childs category
				if (this is MdiMergePlaceholderTool)
				{
					if (this.underlyingTool != null)
						return this.underlyingTool.SharedProps.Category;
					else
						return string.Empty;
				}				
				else if (this is PopupMenuTool && this.IsMdiMergeTool && 
						 this.underlyingTool != null )
					return this.underlyingTool.SharedProps.Category;

				// if we are not a MdiMergePlaceHoldTool or server side merged
				return this.SharedProps.Category;
			}
		}

		#endregion CategoryResolved

		#region CanEnterEditMode
		internal bool CanEnterEditMode
		{
			get
			{
				return this.EnabledResolved && null != this.Editor && this.Editor.CanEditType(this.EditType);
			}
		}
		#endregion CanEnterEditMode

		#region ClickCount
		internal int ClickCount
		{
			get
			{
				return this.clickCount;
			}
		}
		#endregion ClickCount

		#region ClonedFromTool
		internal ToolBase ClonedFromTool
		{
			get { return this.clonedFromTool; }
		}
		#endregion ClonedFromTool	

		#region CurrentUIRole
		internal Infragistics.Win.AppStyling.UIRole CurrentUIRole
		{
			get
			{
				object tbo = this.Owner;
				if (this.OwnerInternal is UltraToolbarBase ||
					tbo is RibbonGroup)
					return this.UIRoleOnToolbars;
				else if (this.OwnerInternal is PopupMenuTool || tbo is ApplicationMenuAreaBase)
					return this.UIRoleOnMenus;

				return null;						
			}
		}
		#endregion CurrentUIRole

		#region CustomizedCaption
		/// <summary>
		/// Use this to access the customized caption property which is used when the user customizes the tool's Caption. Note that this is different from <see cref="SharedToolPropsBase.Caption">Caption</see> property. This property will return the value specified in the <b>Caption</b> property if the user  has not customized the caption.  
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user opens the Customize dialog and changes the caption of the tool via the Caption column in the 
		/// <b>Commands</b> tab, the <b>CustomizedCaption</b> of the ToolBase instance gets set. Note that this
		/// is different from the <b>Caption</b> property of the <b>SharedProps</b> object which cannot be changed.
		/// </p>
		/// </remarks>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string CustomizedCaption
		{
			get
			{
				ToolBase tool = this.ToolWithCustomizeSettings;
				return tool.customizedCaption;
			}
			set
			{
				ToolBase tool = this.ToolWithCustomizeSettings;

				// Customize settings live on a single tool. Any other instance forwards the set
				// there, and the getter reads from there, so all instances share one customized
				// caption.
				if ( tool != this )
				{
					tool.CustomizedCaption = value;
					return;
				}

                if (value != this.customizedCaption)
				{
					this.customizedCaption = value;

					// Dirty the metrics so the tool returns new height/width
					this.SharedProps.BumpMetricsVersion();
				}
			}
		}

		/// <summary>
		/// Returns true if the customized caption should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedCaption(bool resolve)
		{
			// With resolve false, only the tool that holds the customize settings reports a value,
			// so a shared setting is saved once and not once per instance.
			if (!resolve && ! this.IsToolWithCustomizeSettings)
				return false;

			return !ToolbarsManagerUtilities.IsNullOrEmpty(this.CustomizedCaption);
		}
		#endregion CustomizedCaption

		#region CustomizedDisplayStyle
		/// <summary>
		/// Use this to access the customized display style property which is used when the user customizes the tool's DisplayStyle. Note that this is different from <see cref="SharedToolPropsBase.DisplayStyle">DisplayStyle</see> property. This property will have a special value, <b>Default</b>, if the user has not modified the display style of the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user opens the Customize dialog and changes the display style of the tool via a command on the tool's context menu, the <b>CustomizedDisplayStyle</b> of the ToolBase instance gets
		/// set.  Note that this is different from the <b>DisplayStyle</b> property of the <b>SharedProps</b> object which cannot be changed.
		/// </p>
		/// </remarks>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolDisplayStyle CustomizedDisplayStyle
		{
			get
			{ 
				ToolBase tool = this.ToolWithCustomizeSettings;
				return tool.customizedDisplayStyle;
			}
			set
			{
				// Note that we allow the customized display style to be 'Default'.
				//
				if (!Enum.IsDefined(typeof(ToolDisplayStyle),value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ToolDisplayStyle));

				ToolBase tool = this.ToolWithCustomizeSettings;

				if ( tool != this )
				{
					tool.CustomizedDisplayStyle = value;
					return;
				}

				this.customizedDisplayStyle = value;
			}
		}

		/// <summary>
		/// Returns true if the customized display style should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedDisplayStyle(bool resolve)
		{
			if ( !resolve && IsToolWithCustomizeSettings == false )
				return false;

			ToolDisplayStyle displayStyle = this.CustomizedDisplayStyle;
			// Zero is the Default enum value, so an uncustomized display style is not saved.
			return (int)displayStyle != 0;
		}
		#endregion CustomizedDisplayStyle

		#region CustomizedImage
		/// <summary>
		/// Use this to access the customized image property which is used when the user customizes the tool's Image or Image Index. Note that this is different from <see cref="SharedToolPropsBase.Image">Image</see> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user opens the Customize dialog and changes the image of the tool via the Auto-Image command on the tool's context menu, the <b>CustomizedImage</b> of the ToolBase instance gets set. 
		/// Note that this is different from the <b>Image</b> property of the <b>SharedProps</b> object which cannot be changed.
		/// </p>
		/// </remarks>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Image CustomizedImage
		{
			get
			{
				ToolBase tool = this.ToolWithCustomizeSettings;

                return tool.customizedImage;
			}
			set
			{
				ToolBase tool = this.ToolWithCustomizeSettings;

				if ( tool != this )
				{
					tool.CustomizedImage = value;
					return;
				}

				if ( value != this.customizedImage )
				{
                    this.customizedImage = value;

					// Dirty the metrics so the tool returns new height/width
					this.SharedProps.BumpMetricsVersion();
				}
			}
		}

		/// <summary>
		/// Returns true if the customized image should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedImage(bool resolve)
		{
			if (!resolve && ! this.IsToolWithCustomizeSettings)
				return false;

			return this.CustomizedImage != null;
		}
		#endregion CustomizedImage

		#region CustomizedIsFirstInGroup
		/// <summary>
		/// Use this to access the customized is first in group property which is used when the user customizes a tool with the help of Customize dialog. This property allows you to set the separator for the tool to be <see cref="DefaultableBoolean.True"/> or <see cref="DefaultableBoolean.False"/>. Note that this is different from <see cref="SharedToolPropsBase.IsFirstInGroup">IsFirstInGroup</see> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user opens the Customize dialog and changes the IsFirstInGroup flag of the tool via the context menu, the <b>CustomizedIsFirstInGroup</b> of the ToolBase instance gets set. Note that this is different from the <b>IsFirstInGroup</b> property of the <b>SharedProps</b> object which cannot be changed.
		/// </p>
		/// </remarks>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DefaultableBoolean CustomizedIsFirstInGroup
		{
			get
			{
				ToolBase tool = this.ToolWithCustomizeSettings;
				return tool.customizedIsFirstInGroup;
			}
			set
			{
				if (!Enum.IsDefined(typeof(DefaultableBoolean),value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				ToolBase tool = this.ToolWithCustomizeSettings;

				if ( tool != this )
				{
					tool.CustomizedIsFirstInGroup = value;
					return;
				}

				if ( value != this.customizedIsFirstInGroup )
				{
					this.customizedIsFirstInGroup = value;

					// Dirty the metrics so the tool returns new height/width
					this.SharedProps.BumpMetricsVersion();
				}
			}
		}

		/// <summary>
		/// Returns true if the customized is first in group value should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedIsFirstInGroup(bool resolve)
		{
			if ( !resolve && IsToolWithCustomizeSettings == false )
				return false;

			DefaultableBoolean customizedIsFirstInGroup = this.CustomizedIsFirstInGroup;
			// Zero is DefaultableBoolean.Default, which means the user has not customized this
			// value.
			return (int)customizedIsFirstInGroup != 0;
		}
		#endregion CustomizedIsFirstInGroup

		#region CustomizedRecentlyUsed
		/// <summary>
		/// Use this to access the customized recently used property which is used when the user customizes a tool with the help of Customize dialog. Note that this is different from <see cref="SharedToolPropsBase.RecentlyUsed">RecentlyUsed</see> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user customizes the tool via the Customize dialog, the <b>CustomizedRecentlyUsed</b> of the ToolBase instance gets set. Note that this is different from the <b>RecentlyUsed</b> property of the <b>SharedProps</b> object which cannot be changed.
		/// </p>
		/// </remarks>
		/// <seealso cref="SharedToolPropsBase.RecentlyUsed"/>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DefaultableBoolean CustomizedRecentlyUsed
		{
			get
			{
				ToolBase tool = this.ToolWithCustomizeSettings;

				return tool.customizedRecentlyUsed;
			}
			set
			{
				if (!Enum.IsDefined(typeof(DefaultableBoolean),value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				ToolBase tool = this.ToolWithCustomizeSettings;

				if ( tool != this )
				{
					tool.CustomizedRecentlyUsed = value;
					return;
				}

				this.customizedRecentlyUsed = value;
			}
		}

		/// <summary>
		/// Returns true if the customized recently used value should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedRecentlyUsed(bool resolve)
		{
			if ( !resolve && IsToolWithCustomizeSettings == false )
				return false;

			DefaultableBoolean customizedRecentlyUsed = this.CustomizedRecentlyUsed;
			return (int)customizedRecentlyUsed != 0;
		}
		#endregion CustomizedRecentlyUsed

		#region CustomizedVisible
		/// <summary>
		/// Use this to access the customized visible property which is used when the user customizes the tool's Visible property via the Customize dialog. Note that this is different from <see cref="ToolBase.VisibleResolved">VisibleResolved</see> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the user opens the Customize dialog and changes the visible flag of the tool, the <b>CustomizedVisible</b> of the ToolBase instance gets set. 
		/// </p>
		/// </remarks>
		[ Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DefaultableBoolean CustomizedVisible
		{
			get
			{
				ToolBase tool = this.ToolWithCustomizeSettings;
				return tool.customizedVisible;
			}
			set
			{
				if (!Enum.IsDefined(typeof(DefaultableBoolean),value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				ToolBase tool = this.ToolWithCustomizeSettings;

				if ( tool != this )
				{
					tool.CustomizedVisible = value;
					return;
				}

				if (this.customizedVisible != value)
				{
					this.customizedVisible = value;

					// Dirty the metrics so the tool returns new height/width
					this.SharedProps.BumpMetricsVersion();

					// Suspend the auto close up while the elements are dirtied.
					//
					bool autoCloseUpSuspended = DropDownManager.AutoCloseUpSuspended;
					if ( ! autoCloseUpSuspended )
						DropDownManager.SuspendAutoCloseUp( );

					try
					{
						ToolbarsManager.DirtyAllElements( );
					}
					finally
					{
						if ( ! autoCloseUpSuspended )
							DropDownManager.ResumeAutoCloseUp( );
					}

					// This runs after the elements are dirtied, so handlers see the new visibility
					// state.
					this.OnVisibleChanged( );
				}
			}
		}

		/// <summary>
		/// Returns true if the customized visible value should be serialized.
		/// </summary>
		internal bool ShouldSerializeCustomizedVisible(bool resolve)
		{
			if ( !resolve && IsToolWithCustomizeSettings == false )
				return false;

			DefaultableBoolean customizedVisible = this.CustomizedVisible;
			return (int)customizedVisible != 0;
		}
		#endregion CustomizedVisible

		#region DeactivateParentContainersOnKeyTipActivate
		internal virtual bool DeactivateParentContainersOnKeyTipActivate
		{
			get
			{
				return true;
			}
		} 
		#endregion DeactivateParentContainersOnKeyTipActivate

		#region DelayUnderlyingToolHookup
		/// <summary>
		/// A bool indicating if we should attach the underlying tool
		/// </summary>
		internal bool DelayUnderlyingToolHookup
		{
			get {return this.delayUnderlyingToolHookup;}
			set {this.delayUnderlyingToolHookup = value;}
		}
		#endregion DelayUnderlyingToolHookup

		#region DrawAsActive
		/// <summary>
		/// Returns true if the UIElement should draw itself active
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get
			{
				if (!this.EnabledResolved)
					return false;

				// A system menu tool draws as active only when it sits in a menu or the
				// application menu area, whatever the active tool is.
				if (this is SystemMenuTool)
					return this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea;

				if (this.ForceDrawAsActive)
					return true;

				NavigationMenu owningNavigationMenu = this.UltimateOwner as NavigationMenu;
				if ( owningNavigationMenu != null )
				{
					// In backstage, the key navigation manager's focus decides the active look.
					// Only the current menu has a navigation manager.
					BackStageMenuAgent currentMenu = owningNavigationMenu.ApplicationMenu2010.MenuAgent as BackStageMenuAgent;

					// only the current menu will have a key nav manager
					if (currentMenu != null && currentMenu.HasKeyNavigationManager && currentMenu.KeyNavigationManager.IsFocused(this))
						return true;
				}

				return this.IsActiveTool;
			}
		}
		#endregion DrawAsActive

		#region DropDownKeyTipProvider
		internal virtual IKeyTipProvider DropDownKeyTipProvider 
		{
			get { return null; } 
		}
		#endregion DropDownKeyTipProvider 

		#region ForceDrawAsActive
		internal bool ForceDrawAsActive
		{
			get 
			{
				return ToolBeingDisplayed.forceDrawAsActive;
			}
			set
			{
				// The flag is kept on the tool being displayed, so setting it on any instance
				// affects the shown one.
				if ( this.ToolBeingDisplayed != this )
				{
					this.ToolBeingDisplayed.ForceDrawAsActive = value;
					return;
				}

				if (this.forceDrawAsActive == value)
					return;

				this.forceDrawAsActive = value;

				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;

				if (mgr != null)
				{
					// The manager tracks a single forced tool. Clearing the flag resets the
					// manager only if this tool is still the one recorded, so a tool set later is
					// not cleared by mistake.
					if (this.forceDrawAsActive)
						mgr.ToolForcedToDrawAsActive = this;
					else if (mgr.ToolForcedToDrawAsActive == this)
						mgr.ToolForcedToDrawAsActive = null;
				}

				// Need to dirty the element associated with the tool.
				//
				if (this.UIElement != null)
					this.UIElement.DirtyChildElements();
			}
		}
		#endregion ForceDrawAsActive

		#region FormattedDescriptionOnMenuResolved
		internal FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenuResolved 
		{ 
			get 
			{
				if (this.UnderlyingTool != null)
					return this.UnderlyingTool.SharedProps.FormattedDescriptionOnMenu;

				return this.SharedProps.FormattedDescriptionOnMenu; 
			} 
		}
		#endregion FormattedDescriptionOnMenuResolved

		#region HasFocus
		/// <summary>
		/// Gets a value indicating whether the tool has the focus.
		/// </summary>
		internal bool HasFocus
		{
			get
			{
				if ( this.IsActiveTool )
				{
					UltraToolbarsManager mgr = this.ToolbarsManagerInControl;

					// We can't depend on the focus of the form because when the border
					// style is set to None, the form can't ever really have focus
					// 
					if ( mgr.ToolWithFocus == this && mgr.IsFormActiveInternal )
						return true;
				}

				// A menu item counts as focused when it is the active item of its owner's menu
				// agent and that agent's popup is the current popup. This holds even when it is
				// not the active tool.
				if ( this.OwnerIsMenuInternal &&
					null != this.OwningMenuInternal.MenuAgent && null != this.OwningMenuInternal.MenuAgent.ActiveMenuItem
					&& this.OwningMenuInternal.ToolbarsManagerInControl.CurrentPopupControl == this.OwningMenuInternal.MenuAgent.PopupControl
					&& this == this.OwningMenuInternal.MenuAgent.ActiveMenuItem.Tool )
					return true;

				return false;
			}
		}
		#endregion HasFocus

		#region HotkeyPrefix
		internal System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get
			{
				// We should not be displaying the accelerators when within a ribbon tab item toolbar
				// since we will use key tips instead.
				//
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				// While a visible ribbon is shown, key tips take over from mnemonics, so ribbon
				// and toolbar tools hide the hotkey underline.
				if ( mgr != null && mgr.HasRibbon && mgr.Ribbon.VisibleResolved )
				{
					if (this.OwnerIsRibbonGroup)
						return HotkeyPrefix.Hide;
					else if (this.Owner is RibbonTabItemToolbar ||
						this.Owner is MiniToolbar ||
						this.Owner is QuickAccessToolbar ||
						this.Owner is UltraToolbar)
						return HotkeyPrefix.Hide;
				}

				if ( mgr != null)
					return mgr.HotkeyPrefix;

				// With no manager in the control, mnemonics are shown by default.
				return System.Drawing.Text.HotkeyPrefix.Show;
			}
		}
		#endregion HotkeyPrefix

		#region ImageList
		internal ImageList ImageList
		{
			get
			{
				if (this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
				{
					ToolBase attachedTool = null;

					// The merge tool is attached to its underlying tool only for the duration of
					// this read. The finally block calls AttachToUnderlyingTool on the returned
					// tool to restore the earlier attachment, even when the read throws.
					try
					{
						// we need to attach the underlying tool
						attachedTool = this.AttachToUnderlyingTool();
						return this.UnderlyingToolRaw.ImageList;
					}
					finally
					{
						if (attachedTool != null)
							attachedTool.AttachToUnderlyingTool();
					}
				}

				object ownerInternal = this.OwnerInternal;
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( ownerInternal is PopupMenuTool || ownerInternal is ApplicationMenuAreaBase )
					return manager.GetImageList(this.UseLargeImagesOnMenuResolved);
				else if (ownerInternal is UltraToolbarBase)
					return manager.GetImageList( this.UseLargeImagesOnToolbarResolved );
				else if ( ownerInternal is RibbonGroup )
				{
					// Ribbon tools pick their image list from the current size info: only the
					// Large size uses large images.
					bool useLarge = ToolBase.RibbonToolSizeInfo.Large.Equals(this.CurrentToolSizeInfo);
					return manager.GetImageList( useLarge);
				}
				else if ( ownerInternal is UltraToolbarsManager )
					return manager.GetImageList( false );

				return null;

			}
		}
		#endregion ImageList

		#region ImageSizeResolved
		internal Size ImageSizeResolved
		{
			get
			{
				bool useLargeImages;

                if (this.CurrentToolSizeInfo != null)
                    useLargeImages = this.CurrentToolSizeInfo.UseLargeImages;
                else if (this.OwnerIsMenuInternal)
                    useLargeImages = this.UseLargeImagesOnMenuResolved;
                else
                    useLargeImages = this.UseLargeImagesOnToolbarResolved;

				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;
				
				if ( mgr != null )
                {
					// Under Office 2007 resolution rules, QAT images are always 16x16, whatever
					// the large/small setting.
					if ( this.IsOnQat && mgr.EnforceOffice2007Resolution )
						return new Size(16,16);

					if (!useLargeImages)
						return  mgr.ImageSizeSmallResolved;
					else
						return mgr.ImageSizeLargeResolved;					
                }

				// With no manager in the control, the size falls back to 16x16.
				return new Size(16,16);
			}
		}

		#endregion ImageSizeResolved
		
		#region Inherited
		internal bool Inherited
		{
			get {return this.inherited;}
			set {this.inherited = value;}
		}
		#endregion Inherited	

		#region InheritedResolved
		internal bool InheritedResolved
		{
			get 
			{ 
				// The inherited resolved should be the same on underlying tools.
				//
				if (this.sharedProps != null && this.sharedProps.RootTool != null)
					return this.sharedProps.RootTool.Inherited;

				return this.inherited;
			}
		}
		#endregion InheritedResolved	
	
		#region IsArrangedVertically
		internal bool IsArrangedVertically
		{
			get
			{
				UltraToolbarBase parent = this.OwningToolbarInternal;

				return parent != null ? parent.IsVertical : false;
			}
		}
		#endregion IsArrangedVertically
	
		#region IsFirstVisibleTool

		/// <summary>
		/// Returns true if the tool is the first tool to be visible in the parent collection
		/// </summary>
		internal bool IsFirstVisibleTool
		{
			get
			{
				if (!this.VisibleResolved)
					return false;

				if (this.parentCollection != null)
				{
					// Only the first visible tool in the collection is compared, so the loop stops
					// at the first visible entry.
					for (int i = 0; i < this.parentCollection.Count; i++)
					{
						ToolBase tool = this.parentCollection[i];

						if (tool.VisibleResolved)
							return tool == this;
					}
				}
					
				return false;
			}
		}
		#endregion IsFirstVisibleTool	
	
		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				UltraToolbarsManager tbm = this.ToolbarsManager;

				return tbm != null && tbm.IsDesignMode;
			}
		}
		#endregion IsDesignMode	
	
		#region IsLabelHeader
		internal virtual bool IsLabelHeader
		{ 
			get { return false; }
		}
		#endregion IsLabelHeader
	
		#region IsHiddenByMdiMerge
		/// <summary>
		/// Indicates whether the tool is hidden by MdiMerge
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{ 
			get 
			{ 
				// When a different tool is the one currently shown, its merge state decides
				// visibility, so all instances agree.
				ToolBase selectedChild = this.UnsynchronizedTool;

				if (selectedChild != this)
					return selectedChild.IsHiddenByMdiMerge;

				bool hidden = (this.MdiMergeState & MdiMergeState.HiddenByMdiMerge) == MdiMergeState.HiddenByMdiMerge;

				// Don't show tools which are hidden by mdimerge
				// (but do allow them to be visible in a tearaway toolbar).
				//
				if (hidden && (!this.OwnerIsToolbarInternal || this.OwningToolbarInternal.ToolbarType != ToolbarType.Tearaway))
					return true;

				// if it is a server side merge tool and that tool isn't 
				// on a designer, we want to hide it
				if (this.IsMdiMergeTool && this.UnderlyingToolRaw == null)
				{
					return true;
				}

				// If the tool was hidden, we need to verify if the
				// root tool was hidden since thats what we may be 
				// hiding by hiding the tool.
				//
				if (this.IsRootTool)
					return hidden;

				// A non-root instance takes the hidden state from its root tool. Hiding the root
				// therefore hides every instance, even when this instance's own flag is clear.
				if (this.sharedProps != null && this.sharedProps.RootTool != null)
					return (this.sharedProps.RootTool.MdiMergeState & MdiMergeState.HiddenByMdiMerge) == MdiMergeState.HiddenByMdiMerge;
				else
					return false; 
			}
			set
			{
				if (value)
					this.MdiMergeState |= MdiMergeState.HiddenByMdiMerge;
				else
					this.MdiMergeState &= ~Infragistics.Win.UltraWinToolbars.MdiMergeState.HiddenByMdiMerge;
			} 
		}
	
		#endregion IsHiddenByMdiMerge
		
		#region IsInstanceInherited
		internal bool IsInstanceInherited 
		{ 
			get { return this.isInstanceInherited; }
			set 
			{ 
				this.isInstanceInherited = value;

				// If the shared tool has that flag set, then we should also
				// set it on all instances of this tool.
				// 
				if ( this.IsRootTool )
				{
					ToolsCollection instances = this.SharedProps.ToolInstances;
					for ( int i = 0, count = instances.Count; i < count; i++ )
						instances[i].IsInstanceInherited = value;
				}
			}
		}
	
		#endregion IsInstanceInherited

		#region IsOnBackStage
		internal bool IsOnBackStage
		{
			get { return this.UltimateOwner is NavigationMenu; }	
		} 
		#endregion IsOnBackStage

		#region IsOnQat
		internal bool IsOnQat
		{
			get 
			{ 
				if (this.Owner is QuickAccessToolbar)
					return true;

				UltraToolbarBase toolbar = this.OwningToolbarInternal;

				// The QAT adds bumped tools to an intermediate toolbar.
				//
				return toolbar != null && toolbar.IsBumpedToolsToolbar &&
					toolbar.MainRootToolbar is QuickAccessToolbar;
			}
		}
		#endregion IsOnQat

		#region IsOnVerticalToolbar

		/// <summary>
		/// Returns true if the tool is displayed on a toolbar that is orientated vertically
		/// </summary>
		internal bool IsOnVerticalToolbar
		{
			get
			{
				return this.OwnerIsToolbarInternal && this.OwningToolbarInternal.IsVertical;
			}
		}

		#endregion IsOnVerticalToolbar

		#region IsOrientationSwitched

		/// <summary>
		/// Indicates if the orientation of the tool was switched by the user floating/docking
		/// it in a way that the orientation is different.
		/// </summary>
		internal bool IsOrientationSwitched
		{
			get { return this.IsArrangedVertically != this.IsVertical; }
		}

		#endregion IsOrientationSwitched

		#region IsSerializing
		internal bool IsSerializing
		{
			get {return this.isSerializing;}
			set {this.isSerializing = value; }
		}
		#endregion IsSerializing	

		#region IsToolInEditMode
		internal bool IsToolInEditMode
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( mgr == null )
					return false;

				EmbeddableEditorBase editor = this.Editor;

				if ( editor == null )
					return false;

				if ( !editor.IsInEditMode )
					return false;

				// This assumes the edited element is owned by a ToolEditorAreaUIElement. Any other
				// owner would make embElem null.
				ToolEditorAreaUIElement embElem = editor.ElementBeingEdited.OwnerContext as ToolEditorAreaUIElement;

				ToolBase tool = embElem.Tool;

				// if the underlying tool and this tool are referring 
				// to the same shared tool, we have a match.
				// 
				if (tool != null && tool.SharedProps == this.SharedProps)
					return true;

				// When the edited element belongs to a merge tool, its underlying tool is compared
				// as well, so an edit on a merged copy still matches this tool.
				if ( null != tool && tool.IsMdiMergeTool )
				{
					tool = tool.UnderlyingTool;
				}

				if (tool != null && tool.SharedProps == this.SharedProps)
					return true;

				return false;
			}
		}
		#endregion IsToolInEditMode

		#region InstanceDisplaysImage

		/// <summary>
		/// Indicates whether this instance of the tool is showing an image.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property will return a value that indicates whether the image associated with the tool will actually be displayed. Note that a value of false will be returned if, for example, the instance's <i>DisplayStyle</i> value is <i>TextOnlyAlways</i> even if the tool's <i>SharedProps</i> associated with the <i>Image</i> or <i>ImageIndex</i> property is set to a value that refers to an actual image.</p>
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InstanceDisplaysImage
		{
			get { return this.InstanceDisplaysImageInternal; }
		}

		#endregion InstanceDisplaysImage

		#region LargeRibbonButtonTextInfo
		internal LargeRibbonButtonTextInfoCache LargeRibbonButtonTextInfo
		{
			get 
			{
				// An attached parent tool owns the cache, so reads and writes are sent to it.
				if (this.AttachedParentTool != null)
					return this.AttachedParentTool.LargeRibbonButtonTextInfo;
				
				// set this to null - it should only be valid for large ribbon buttons
				if (!this.IsLargeRibbonTool)
					this.largeRibbonButtonTextInfo = null;

				return this.largeRibbonButtonTextInfo;
			}
			set 
			{ 
				if (this.AttachedParentTool != null)
					this.AttachedParentTool.LargeRibbonButtonTextInfo = value;
				else
					this.largeRibbonButtonTextInfo = value;
			}
		}
		#endregion LargeRibbonButtonTextInfo

		#region IsSpecialTool

		internal bool IsSpecialTool
		{
			get
			{
				return this is QuickCustomizeToolBase || this is SystemActionTool
					|| this is NewToolPlaceHolderTool  || this is TaskPaneToolbarMenuTool
					|| this is ToolbarCloseButtonTool || this is TaskPaneNavigationTool
					|| this is TaskPaneToolbarLabelTool || this is QatCustomizeMenuTool
					|| this is SystemMenuTool || this is RibbonPinButtonTool;
			}
		}

		#endregion // IsSpecialTool
	}
	#endregion ToolBase class
}
