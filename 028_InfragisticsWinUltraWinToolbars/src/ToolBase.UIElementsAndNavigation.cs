using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Notifications;
using Infragistics.Win.AppStyling;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class from which all tools directly or indirectly derive.
	/// </summary>
	public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
    {
		#region OnValueChanged

		/// <summary>
		/// Called when the value of the tool's editor changes while the tool is in edit mode.
		/// </summary>
		protected internal virtual void OnValueChanged( )
		{
			// The editor value is pushed back only while this tool is the element being edited; a
			// shared editor editing another tool must not write into this one.
			if ( null != this.Editor && this.Editor.IsInEditMode )
			{
				ToolBase editingTool = this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

				if ( editingTool == this )
				{
					ComboBoxTool comboBoxTool = this.UnderlyingTool as ComboBoxTool;

					// A combo box takes both the raw edit text and the value, even while the edit
					// is invalid, and then skips the generic EditValue path.
					if ( null != comboBoxTool )
					{
						// The upcast is there so InternalSetText is called as declared on
						// TextBoxTool.
						TextBoxTool textBoxTool = comboBoxTool;
						textBoxTool.InternalSetText( this.Editor.CurrentEditText );

						comboBoxTool.Value = this.Editor.Value;
						return;
					}

					// Other tools store the value only when the editor reports it valid, so a
					// partly typed invalid entry leaves EditValue unchanged.
					if ( this.Editor.IsValid )
						this.EditValue = this.Editor.Value;
				}
			}
		}

		#endregion // OnValueChanged
        
        #region ResetCachePositionInOwner

        internal void ResetCachePositionInOwner( )
        {
            // The value -1 marks the cached owner index as unknown, so the position is looked up
            // again the next time it is needed.
            this.cachedOwnerIndex       = -1;
            this.cachedOwnerOccurrence  =  0;
        }

        #endregion // ResetCachePositionInOwner
        
		#region ResetClickCount

        internal void ResetClickCount( )
        {
            this.clickCount = 0;
        }

		#endregion // ResetClickCount

        #region ResetParentMergeState

		internal virtual void ResetParentMergeState( )
		{
			this.IsHiddenByMdiMerge = false;
		}

        #endregion // ResetParentMergeState

        #region ResolveAppearanceHelper

		/// <summary>
		/// Helper method that resolves appearance for menu items or toolbar tool.
		/// </summary>
		/// <param name="resolveAsMenu"></param>
		/// <param name="resolveAsToolbar"></param>
		/// <param name="editArea"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="drawAsActive"></param>
		/// <param name="drawAsPressed"></param>
		/// <param name="largeImages"></param>
		/// <param name="context"></param>
		internal void ResolveAppearanceHelper( bool resolveAsMenu, bool resolveAsToolbar, bool editArea, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool drawAsActive, bool drawAsPressed, bool largeImages, object context )
		{
			// Picks the UI role from the display context; a tool outside both toolbars and ribbon
			// groups is treated as a menu item.
			UIRole role = null;
 
			if (resolveAsMenu)
				role = this.UIRoleOnMenus;
			else if (resolveAsToolbar)
				role = this.UIRoleOnToolbars;
			else if (this.OwnerIsRibbonGroup)
				role = this.UIRoleOnRibbonGroups;
			else
                role = this.UIRoleOnMenus;
			
			this.ResolveAppearanceHelper(resolveAsMenu,resolveAsToolbar,editArea,ref appearance,ref requestedProps,drawAsActive,drawAsPressed,largeImages,context,role, null);
		}

		internal void ResolveAppearanceHelper(bool resolveAsMenu, bool resolveAsToolbar, bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed, bool largeImages, object context, UIRole role, MenuItemBase menuItem) 
		{
			// Appearance properties that are only resolved from the tool's owner phase on.
			const AppearancePropFlags RetainedAfterResolveProps = (AppearancePropFlags)0x2000000;

			ToolbarSettingsBase toolbarSettings = null;
			SettingsBase menuSettings = null;
			RibbonGroupSettings ribbonSettings = null;

			// Determine which settings instance we should use for this tool.
			if (resolveAsMenu)
			{
				menuSettings = this.OwnerSettings as MenuSettings;

				if (menuSettings == null)
					menuSettings = this.OwnerSettings as ApplicationMenuAreaSettings;
			}
			else if (resolveAsToolbar)
			{
				if (this.OwnerIsToolbarInternal)
					toolbarSettings = this.OwningToolbarInternal.SettingsInternal;
			}
			else if (this.OwnerIsRibbonGroup)
			{
				ribbonSettings = this.OwnerSettings as RibbonGroupSettings;
			}

			UltraToolbarsManager manager = this.ToolbarsManagerInControl;
			
			UIRole editRole = editArea ? this.UIRoleForEditArea : null; 

			// An edit-area role overrides the role passed in, but only when the tool supplies one.
			if (editArea && editRole != null)
				role = editRole;

			// The role falls back to the manager's style role for the context, and menu is also
			// the default when the tool is neither on a toolbar nor in a ribbon group.
			if (role == null)
				if ( resolveAsMenu )
					role = StyleUtils.GetRole( manager, StyleUtils.Role.MenuItem );
				else if ( resolveAsToolbar )
					role = StyleUtils.GetRole( manager, StyleUtils.Role.ToolbarItem );
				else if ( this.OwnerIsRibbonGroup )
					role = StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItem );
				else
					role = StyleUtils.GetRole( manager, StyleUtils.Role.MenuItem );

			// Without menu settings, a menu item takes its look from the manager's popup item
			// appearance rather than from the tool phases.
			if ( resolveAsMenu && null == menuSettings )
				manager.ResolvePopupItemAppearance( null, role, ref appearance, ref requestedProps, drawAsActive, menuItem );
			else
			{
				ToolBase tool = this.UnderlyingTool;

				// With no underlying tool there is no tool to run the phases on, so only the
				// toolbar or popup appearance is applied. In the remaining cases, such as a ribbon
				// group owner, nothing is resolved.
				if ( null == tool )
				{
					if ( this.OwnerIsToolbarInternal && !resolveAsMenu )
						manager.ResolveToolbarAppearance( this.OwningToolbarInternal, ref appearance, ref requestedProps );
					else if ( resolveAsMenu )
						manager.ResolvePopupItemAppearance( null, role, ref appearance, ref requestedProps, drawAsActive, menuItem );

					return;
				}

				// Temporarily attach this tool to its underlying tool and always pull the settings
				// from the underlying tool. This is so that tools present within the tear-away menu
				// can dock within the main toolbars.
				//
				ToolBase replacementMergeTool = null;
				// Only MDI merge tools are attached here, and a null replacementMergeTool means
				// there is nothing to detach afterwards.
				if ( this.IsMdiMergeTool )
					replacementMergeTool = this.AttachToUnderlyingTool();

				UIRole roleOverrides = null;
				// A menu agent's role takes priority over the owner's role when the tool is drawn
				// through a menu item.
				if ( null != menuItem && null != menuItem.MenuAgent )
					roleOverrides = menuItem.MenuAgent.UIRole;
				else
					roleOverrides = this.OwnerUIRoleInternal;

				UltraToolbarBase owningToolbar = this.OwningToolbarInternal;

				// The order matters: menu settings come first, then the settings of a tear-away
				// popup that owns this toolbar, then toolbar settings, then ribbon settings. A
				// tool owned directly by the manager resolves with null settings.
				SettingsBase settings;
				if ( null != menuSettings )
					settings = menuSettings;
				else if ( !resolveAsMenu && null != owningToolbar && owningToolbar.TearawayToolOwnerInternal is PopupMenuTool )
				{
					PopupMenuTool tearawayOwner = owningToolbar.TearawayToolOwnerInternal as PopupMenuTool;
					settings = tearawayOwner.Settings;
				}
				else if ( null != toolbarSettings )
					settings = toolbarSettings;
				else if ( null != ribbonSettings )
					settings = ribbonSettings;
				else if ( this.OwnerIsToolbarsManager )
					settings = null;
				else
					settings = this.OwnerSettings;

				ResolveAppearancePhaseInfo phaseInfo = new ResolveAppearancePhaseInfo( role, roleOverrides,
					manager, settings, StyleUtils.GetResolutionOrder( manager ), editArea, drawAsActive, drawAsPressed, largeImages,
					this, context );
					
				try
				{
					// We want the AppearanceOverride of the tool to take precedence, so these
					// props are held back until the tool owner phase.
					//
					AppearancePropFlags retainFlags = requestedProps & RetainedAfterResolveProps;
					// Held-back flags are cleared so the Initial, HotTrack, Pressed and Tool
					// phases never set them; the tool's own override can then win them in the
					// ToolOwner phase. For example, if requestedProps has that bit plus others,
					// only the others go into the early phases.
					requestedProps &= ~RetainedAfterResolveProps;

					// Each phase clears the flags it resolves, so once requestedProps reaches zero
					// the later phases are skipped entirely.
					if ( 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.Initial );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}

					// The hot-track phase runs only when the tool is drawn as active, and the
					// pressed phase only when it is drawn as pressed; otherwise those values fall
					// through to the Tool phase.
					if ( drawAsActive && 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.HotTrack );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}

					if ( drawAsPressed && 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.Pressed );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}

					if ( 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.Tool );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}

					// The held-back flags rejoin the request only now, so the ToolOwner and Final
					// phases are the first ones to see them, along with anything the earlier
					// phases left unresolved.
					requestedProps |= retainFlags;

					if ( 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.ToolOwner );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}

					// if it's not resolved, resolve it to defaults.
					if ( 0 != requestedProps )
					{
						phaseInfo.SetPhase( AppearanceResolutionPhase.Final );
						tool.ResolveAppearancePhase( ref phaseInfo,
							ref appearance, ref requestedProps );
					}
				}
				finally
				{
					// Detach the tool from its underlying tool after we are done.
					//
					if ( null != replacementMergeTool )
						replacementMergeTool.AttachToUnderlyingTool();
				}
			}
		}

		#endregion // ResolveAppearanceHelper

        #region SetCurrentToolSize

        /// <summary>
        /// Used to set the ToolSizeInfo of the current tool and used in the CalculateRibbonGroupLayout method.
        /// </summary>
        /// <param name="toolSize">ToolSizeInfo of the tool (Eg. Normal, Large, ImageOnly).</param>
        internal void SetCurrentToolSize(ToolBase.ToolSizeInfo toolSize)
        {
             this.currentToolSizeInfo = toolSize;
        }

        #endregion //SetCurrentToolSize

        #region SyncControlAfterLoad

        internal virtual void SyncControlAfterLoad( )
        {
        }
        #endregion

        #region VerifyCanBeModified

        protected internal void VerifyCanBeModified( )
        {
            // Throws NotSupportedException when the tool cannot be modified; callers use it as a
            // guard before changing the tool.
            if ( !this.CanBeModified )
                throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_113" ) );
        }

        #endregion // VerifyCanBeModified

        #region VerifyOwnerElements

        internal void VerifyOwnerElements()
        {
            // The owner element is resolved up to its control element so that the whole control's
            // child elements are rebuilt, not just the owner's.
            UIElement ownerElem = this.GetOwnerElement();

            if (ownerElem != null)
                ownerElem = ownerElem.ControlElement;

            if (ownerElem != null)
                ownerElem.VerifyChildElements();
        }

        #endregion // VerifyOwnerElements

        #region VerifyUnderlyingToolOnMerge

        /// <summary>
        /// Binds this merge tool to the matching tool in the active MDI child manager. Returns
        /// false when there is no active child manager, when no match is found, or when the match
        /// is of another tool type. Returns true at once for tools that are not merge tools.
        /// </summary>
        internal bool VerifyUnderlyingToolOnMerge( )
        {
			UltraToolbarsManager tbm = this.ToolbarsManager;
			if ( null == tbm || null == tbm.ActiveMdiChildManager )
                return false;

            if ( !this.IsMdiMergeTool )
                return true;

			// A popup replaced by a child menu gets its own type recorded when none is stored yet,
			// so the type check below can succeed against a child popup of the same type.
			if ( null == this.underlyingToolTypeID ) 
			{
				PopupMenuTool popup = this as PopupMenuTool;
				if ( null != popup && popup.IsReplacedByMdiChildMenu )
                {
					this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType( this.GetType( ) );
                    this.CacheInstanceIDInfo( );
                }
			}

			// The binding is already current when the cached underlying tool belongs to the active
			// child manager, so nothing is rebound or re-hooked.
			if ( null != this.underlyingTool && this.underlyingTool.ToolbarsManager == tbm.ActiveMdiChildManager )
				return true;

			ToolBase underlyingTool = this.GetUnderlyingTool( );
			if ( null == underlyingTool )
				return false;
			
			ToolTypeID underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType( underlyingTool.GetType( ) );
			// A child tool with the same key but a different tool type is rejected, so the binding
			// is never made.
			if ( underlyingToolTypeID != this.underlyingToolTypeID )
				return false;

			// The notification runs before the field changes, so overrides still see the previous
			// underlying tool.
			this.OnBeforeSetUnderlyingTool( underlyingTool );
			this.underlyingTool = underlyingTool;

			// Inherit the underlying tool's instance property object if it is not the root tool.
			// Otherwise this tool's changes to instance settings wouldn't show up in the owning
			// menu or toolbar.
			if ( ! this.underlyingTool.IsRootTool && this.underlyingTool.HasInstanceProps && !this.isClonedTool )
				this.InternalSetInstanceProps( this.underlyingTool.instanceProps );

            this.HookUnderlyingTool();

			return true;
        }

        #endregion // VerifyUnderlyingToolOnMerge

		#region AdjustMenuItemSize

		/// <summary>
		/// Called by the framework to allow a tool to adjust its size. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The size parameter indicates the size calculated by 
		/// the framework which the tool can adjust to do its own adjustment.
		/// </p>
		/// </remarks>
		/// <param name="size">Preferred size calculated by the framework.</param>
		protected internal virtual void AdjustMenuItemSize( ref System.Drawing.Size size )
		{
		}

		#endregion // AdjustMenuItemSize

        #region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessibility object instance for this tool.
		/// </summary>
		/// <returns>An instance of IAccessible corresponding to the tool's accessibility object.</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance( )
		{
			return new ToolAccessibleObject( this ).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

        #region DoDefaultAction

        /// <summary>
        /// Performs the default action for the tool.
        /// </summary>
        internal void DoDefaultActionInternal()
        {
            this.DoDefaultAction();
        }

        /// <summary>
        /// This is the work-horse method for performing the DefaultAction for a tool,
        /// and needs to be overridden by any derived class that would allow users
        /// to click it
        /// </summary>
        protected virtual void DoDefaultAction() { }

        #endregion //DoDefaultAction

        #region GetAccessibleChild

        /// <summary>
		/// Retrieves a child accessible object for the tool.
		/// </summary>
		/// <param name="index">Index of the accessible child.</param>
		/// <returns>Accessible child object for the given index.</returns>
		protected internal virtual AccessibleObject GetAccessibleChild( int index )
		{
			return null;
		}

		/// <summary>
		/// Retrieves a child accessible object for the tool. Used to call the protected GetAccessibleChild method.
		/// </summary>
		/// <param name="index">Index of the accessible child.</param>
		/// <returns>Accessible child object for the given index.</returns>
		internal AccessibleObject GetAccessibleChildInternal( int index )
		{
			return this.GetAccessibleChild(index);
		}

		#endregion // GetAccessibleChild

		#region GetExtraSharedProps

		/// <summary>
		/// Returns the indexed property from SharedProps. This method is intended to be used by
		/// tools in the XamRibbon product.
		/// </summary>
		/// <param name="extraSharedPropsIndex"></param>
		/// <returns></returns>
		protected object GetExtraSharedProps( int extraSharedPropsIndex )
		{
			return this.SharedProps.GetExtraSharedProps( extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}

		#endregion // GetExtraSharedProps

        #region GetImageRect

        /// <summary>
        /// Returns the image rectangle in screen coordinates. If the tool is not visible or doesn't
        /// display an image then returns empty rectangle.
        /// </summary>
        /// <returns>The image rectangle in screen coordinates.</returns>
        protected internal virtual Rectangle GetImageRect( )
        {
			// An empty rectangle means the tool is not shown as a popup menu item or has no image;
			// only a non-empty rectangle is mapped to screen coordinates.
			PopupMenuItemUIElement elem = this.ToolBeingDisplayed.UIElement as PopupMenuItemUIElement;
			if ( null == elem )
				return Rectangle.Empty;

			Rectangle r = elem.GetImageRect( );

			return r.IsEmpty 
				? r 
				: elem.Control.RectangleToScreen( r );
        }

        #endregion // GetImageRect

        #region GetLargerToolSizeInfo

        /// <summary>
        /// Derived classes can override this if they know which ToolSizeInfo will be of the
        /// next larger size.
        /// </summary>
        /// <returns>ToolSizeInfo of the next larger size. If the tool doesn't allow growing in size then returns null.</returns>
        internal protected virtual ToolBase.ToolSizeInfo GetLargerToolSizeInfo(ToolBase.ToolSizeInfo toolSizeInfo)
        {
			RibbonToolSizeInfo rtsi = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo nextToolSizeInfo = null;

			// Only ribbon sizes can grow: ImageOnly goes to Normal and Normal goes to Large.
			// Large, or a size already equal to the preferred size, returns null.
			if ( null != rtsi )
			{
				RibbonToolSize preferredToolSize = this.PreferredSizeOnRibbonResolved;
				if ( preferredToolSize != rtsi.ToolSize )
				{
					switch ( rtsi.ToolSize )
					{
						case RibbonToolSize.ImageOnly:
							nextToolSizeInfo = ToolBase.RibbonToolSizeInfo.Normal;
							break;
						case RibbonToolSize.Normal:
							nextToolSizeInfo = ToolBase.RibbonToolSizeInfo.Large;
							break;
					}
				}
			}

			return nextToolSizeInfo;			
        }

        #endregion // GetLargerToolSizeInfo

        #region GetMenuUIElement

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <param name="tool">The displayed tool.</param>
		/// <param name="parentElement">The parent item.</param>
		/// <param name="menuItemContext">The menu's context item or menu item context type.</param>
		/// <returns>The UIElement for the appropriate menuitem and tool.</returns>
		protected internal virtual UIElement GetMenuUIElement( ToolBase tool, UIElement parentElement, object menuItemContext )
		{
            return new PopupMenuItemUIElement(parentElement, menuItemContext);
		}

		#endregion // GetMenuUIElement
	
		#region GetMenuUIElementType

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <returns>Type of the UI Element for the tool.</returns>
		protected internal virtual Type GetMenuUIElementType( )
		{
			return typeof( PopupMenuItemUIElement );
		}

		#endregion // GetMenuUIElementType

        #region GetSmallerToolSizeInfo
		
		/// <summary>
		/// Derived classes can override this if they know which ToolSizeInfo will be of the
		/// next smaller size.
		/// </summary>
		/// <returns>ToolSizeInfo of the next smaller size. If the tool doesn't allow shrinking in size then returns null.</returns>
		internal protected virtual ToolBase.ToolSizeInfo GetSmallerToolSizeInfo(ToolBase.ToolSizeInfo toolSizeInfo)
        {
			RibbonToolSizeInfo rtsi = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo nextToolSizeInfo = null;

			// Only ribbon sizes can shrink: Large goes to Normal and Normal goes to ImageOnly.
			// ImageOnly, or a size already equal to the minimum size, returns null.
			if ( null != rtsi )
			{
				RibbonToolSize minumumToolSize = this.MinimumSizeOnRibbonResolved;
				if ( rtsi.ToolSize != minumumToolSize )
				{
					switch ( rtsi.ToolSize )
					{
						case RibbonToolSize.Normal:
							nextToolSizeInfo = ToolBase.RibbonToolSizeInfo.ImageOnly;
							break;
						case RibbonToolSize.Large:
							nextToolSizeInfo = ToolBase.RibbonToolSizeInfo.Normal;
							break;
					}
				}
			}

			return nextToolSizeInfo;			
        }

        #endregion // GetSmallerToolSizeInfo

        #region GetRibbonToolUIElement

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">A wrapper method that's called by the framework to create RibbonToolUIElement using
		/// GetRibbonToolUIElement and RibbonGroupSettings.RibbonToolUIElementType. This method simply calls
		/// GetRibbonToolUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed ). When UI
		/// role is resolved for RibbonToolUIElement instances, this methods GetUIRoleForRibbonToolUIElement( tool.UIElement )
		/// is called to determine the resolved UI role for the RibbonToolUIElement instance.
		/// </p>
		/// </remarks>
		/// <param name="parentElement">Parent element of the RibbonToolUIElement.</param>
		/// <param name="previousElement">Previous RibbonToolUIElement corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal UIElement GetRibbonToolUIElement( UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			return this.GetRibbonToolUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the framework to create RibbonToolUIElement. Note that you don't
		/// have set the UI role for this UI element or you can ignore this method miss if the UI element you return 
		/// is of certain UI element type. The framework takes care of assigning UI role based on the UI element type.
		/// See the GetUIRoleForRibbonToolUIElement( UIElement ) method on the UltraToolbarsManager.
		/// </p>
		/// </remarks>
		/// <param name="tool">The displayed tool.</param>
		/// <param name="parentElement">Parent element of the RibbonToolUIElement.</param>
		/// <param name="previousElement">Previous RibbonToolUIElement corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal virtual UIElement GetRibbonToolUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the framework to create the RibbonToolUIElement for the tool.</p>
		/// </remarks>
		/// <returns>RibbonToolUIElement create for the tool.</returns>
		protected internal virtual Type GetRibbonToolUIElementType( )
		{
			return null;
		}

		#endregion
	
		#region GetToolbarUIElement

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">A wrapper method that's called by the framework to create tool UI elements using
		/// GetToolbarUIElement and ToolbarSettings.ToolUIElementType. This method simply calls
		/// GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed ). When UI
		/// role is resolved for tool UI element instances, this methods GetUIRoleForToolbarToolUIElement( tool.UIElement )
		/// is called to determine the resolved UI role for the tool UI element instance.
		/// </p>
		/// </remarks>
		/// <param name="parentElement">Parent element of the tool UI element.</param>
		/// <param name="previousElement">Previous tool UI element corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal UIElement GetToolbarUIElement( UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			return this.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the framework to create tool UI element. Note that you don't
		/// have set the UI role for this UI element or you can ignore this method miss if the UI element you return 
		/// is of certain UI element type. The framework takes care of assigning UI role based on the UI element type.
		/// See the GetUIRoleForToolbarToolUIElement( UIElement ) method on the UltraToolbarsManager.
		/// </p>
		/// </remarks>
		/// <param name="tool">The displayed tool.</param>
		/// <param name="parentElement">Parent element of the tool UI element.</param>
		/// <param name="previousElement">Previous tool UI element corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal virtual UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		#endregion // GetToolbarUIElement

		#region GetVerticalToolbarUIElement

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">A wrapper method that's called by the framework to create tool UI elements using
		/// GetVerticalToolbarUIElement and ToolbarSettings.VerticalToolUIElementType. This method simply calls
		/// GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed ). When UI
		/// role is resolved for tool UI element instances, this methods GetUIRoleForToolbarToolUIElement( tool.UIElement )
		/// is called to determine the resolved UI role for the tool UI element instance.
		/// </p>
		/// </remarks>
		/// <param name="parentElement">Parent element of the tool UI element.</param>
		/// <param name="previousElement">Previous tool UI element corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal UIElement GetVerticalToolbarUIElement( UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			return this.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the framework to create tool UI element. Note that you don't
		/// have set the UI role for this UI element or you can ignore this method miss if the UI element you return 
		/// is of certain UI element type. The framework takes care of assigning UI role based on the UI element type.
		/// See the GetUIRoleForToolbarToolUIElement( UIElement ) method on the UltraToolbarsManager.
		/// </p>
		/// </remarks>
		/// <param name="tool">The displayed tool.</param>
		/// <param name="parentElement">Parent element of the tool UI element.</param>
		/// <param name="previousElement">Previous tool UI element corresponding to the tool proceeding this tool.</param>
		/// <param name="drawAsActive">If true then it will be displaying the item as if it's mouse is hovering over it.</param>
		/// <param name="drawAsPressed">If true then it will be displaying the item as pressed.</param>
		/// <returns>Element to be added to the elements hierarchy for the control.</returns>
		protected internal virtual UIElement GetVerticalToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			// By default vertical toolbars reuse the horizontal toolbar element and its type.
			return this.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// For framework use only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the framework to create the tool UI element for the tool.</p>
		/// </remarks>
		/// <returns>ToolUIElement create for the tool.</returns>
		protected internal virtual Type GetVerticalToolbarUIElementType( )
		{
			return this.GetToolbarUIElementType( );
		}

		#endregion // GetVerticalToolbarUIElement

		#region Navigate

		/// <summary>
		/// Returns a AccessibleObject which is the next or previous tool.
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		protected virtual AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			// Navigation works on the displayed tool, so its owner and position decide the
			// neighbor.
			ToolBase rootTool = ToolBeingDisplayed;

			// In a ribbon group, arrow keys follow the visual layout. A neighbor that is not a
			// tool is the group's dialog box launcher, and having no neighbor returns null. Next
			// and Previous fall through to the list logic below.
			RibbonGroup ribbonGrp = rootTool.Owner as RibbonGroup;
			if ( null != ribbonGrp )
			{
                switch (navdir)
                {
                    // Up, down, left, right navigate through the visually displayed layout.
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        {
                            // The value -1 is a placeholder; every case of the enclosing switch
                            // replaces it.
                            RibbonLayoutItemDirection direction = (RibbonLayoutItemDirection)(-1);

                            switch (navdir)
                            {
                                case AccessibleNavigation.Down:
                                    direction = RibbonLayoutItemDirection.Below;
                                    break;
                                case AccessibleNavigation.Left:
                                    direction = RibbonLayoutItemDirection.Left;
                                    break;
                                case AccessibleNavigation.Right:
                                    direction = RibbonLayoutItemDirection.Right;
                                    break;
                                case AccessibleNavigation.Up:
                                    direction = RibbonLayoutItemDirection.Above;
                                    break; 
                            }

                            RibbonGroupLayoutItem layout = ribbonGrp.GetCurrentToolLayout(true);

                            RibbonItem thisRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, rootTool);
                            RibbonItem relatedRibbonItem = RibbonGroupMenuAgent.GetRelatedRibbonItem(ribbonGrp, layout, thisRibbonItem, direction, false, false);

                            if (relatedRibbonItem == null)
                                return null;

                            if (relatedRibbonItem.ItemType == RibbonItemType.RibbonTool)
                            {
                                ToolBase tool = relatedRibbonItem.Context as ToolBase;
                                return tool.AccessibilityObject;
                            }
                            else
                            {
                                return ribbonGrp.DialogBoxLauncherAccessiblilityObject;
                            }
                        }
                }
			}

			ApplicationMenuAreaBase applicationMenuArea = rootTool.Owner as ApplicationMenuAreaBase;
			if ( applicationMenuArea != null )
			{
				// In an application menu area the tools form a vertical list: Left and Right
				// return null, and an out-of-range index falls through to the generic handling.
				int index = -1;

				switch ( navdir )
				{
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Next:
						index = this.Index + 1;
						break;
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						return null;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
						index = this.Index - 1;
						break;
				}

				if ( 0 <= index && index < applicationMenuArea.Tools.Count )
					return applicationMenuArea.Tools[ index ].AccessibilityObject;
			}

			NavigationToolbar navigationToolbar = rootTool.Owner as NavigationToolbar;
			if ( navigationToolbar != null )
			{
				if ( navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous )
				{
					// Moving left or back from the first navigation toolbar tool goes to the
					// recent history button.
					if ( rootTool.Index == 0 )
						return navigationToolbar.RecentHistoryButtonAccessibleObject;
				}
			}

			switch ( navdir )
			{
				case AccessibleNavigation.FirstChild:
					if ( 0 < rootTool.AccessibleChildCount )
						return rootTool.GetAccessibleChild( 0 );
					return null;
				case AccessibleNavigation.LastChild:
					int count = rootTool.AccessibleChildCount;
					if ( 0 < count )
						return rootTool.GetAccessibleChild( count - 1 );
					return null;
				// Arrow keys map to Next or Previous along the tool flow: Up and Down in vertical
				// layouts and menus, Left and Right in horizontal ones. Other arrow keys keep
				// their value and end up returning null.
				case AccessibleNavigation.Down:
					if ( rootTool.IsArrangedVertically || rootTool.OwnerIsMenuInternal || rootTool.OwnerIsApplicationMenuArea )
						navdir = AccessibleNavigation.Next;
					break;
				case AccessibleNavigation.Left:
					if ( !rootTool.IsArrangedVertically && !rootTool.OwnerIsMenuInternal && !rootTool.OwnerIsApplicationMenuArea )
						navdir = AccessibleNavigation.Previous;
					break;
				case AccessibleNavigation.Right:
					if ( !rootTool.IsArrangedVertically && !rootTool.OwnerIsMenuInternal && !rootTool.OwnerIsApplicationMenuArea )
						navdir = AccessibleNavigation.Next;
					break;
				case AccessibleNavigation.Up:
					if ( rootTool.IsArrangedVertically || rootTool.OwnerIsMenuInternal || rootTool.OwnerIsApplicationMenuArea )
						navdir = AccessibleNavigation.Previous;
					break;
			}

			bool isQuickCustomizeTool = this is QuickCustomizeToolBase;
			switch ( navdir )
			{
				case AccessibleNavigation.Next:
					// The quick customize tool is treated as last, so it has no next tool.
					if ( isQuickCustomizeTool )
						return null;

					int startIndex = rootTool.Index;
					for ( int i = startIndex + 1; 
						i < rootTool.parentCollection.Count; i++ )
					{
						ToolBase tool = rootTool.parentCollection[i];

						// Tools bumped off the toolbar and tools still on it are navigated as
						// separate lists, and tools without a visible element are skipped.
						if ( tool.bumpedFromToolbar != rootTool.bumpedFromToolbar )
							continue;

						UIElement el = tool.UIElement;

						if ( null != el && !el.Rect.IsEmpty )
							return tool.AccessibilityObject;
					}
				
					// The QuickCustomizeTool should get selected when we're at the last
					// tool in the owning toolbar.
					//
					if ( !rootTool.bumpedFromToolbar && 
						rootTool.OwnerIsToolbarInternal )
					{
						UltraToolbarBase owningToolbar = rootTool.OwningToolbarInternal;

						if ( owningToolbar.ShowQuickCustomizeTool && 
							!owningToolbar.IsFloating )
						{
							return owningToolbar.QuickCustomizeTool.AccessibilityObject;
						}
					}

					break;
				case AccessibleNavigation.Previous:
					int idx = rootTool.Index;
					ToolsCollectionBase idxTools = rootTool.parentCollection;

					// If this is the QuickCustomizeTool, then we want to
					// go to the last tool since the tool may not
					// exist in the collection but is expected
					// to be the last visible tool on the toolbar
					//
					if (isQuickCustomizeTool)
						idx = idxTools.Count;
					else
						idx = rootTool.Index;

					for ( int i = idx - 1; 0 <= i; i-- )
					{
                        ToolBase tool = idxTools[i];

						if ( tool.bumpedFromToolbar != rootTool.bumpedFromToolbar )
							continue;

						UIElement el = tool.UIElement;

						if ( null != el && !el.Rect.IsEmpty )
							return tool.AccessibilityObject;
					}
					break;
			}
		
			return null;
		}

		internal AccessibleObject NavigateInternal( AccessibleNavigation navdir )
		{
			return this.Navigate( navdir );
		}

		#endregion // Navigate

		#region OnCreateSharedProps

		/// <summary>
		/// Called after a SharedProps object is created and whenever a derived tool is initialized with 
		/// a SharedProps.
		/// </summary>
		protected internal virtual void OnCreateSharedProps( )
		{
		}
		#endregion OnCreateSharedProps

        #region OnSubObjectPropChanged

        /// <summary>
		/// Notifies appropriate tool settings of the specific prop change. Override as needed in the
		/// derived classes.
		/// </summary>
		/// <param name="propChange">
		/// Object describing the property that was changed.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange ) 
		{
			// Metrics are dirtied based on the original triggering property, even when the change
			// arrives through a nested object.
			Infragistics.Shared.PropChangeInfo trigger = propChange.FindTrigger( null );

			if ( trigger.PropId is PropertyIds )
			{
				switch ( (PropertyIds)trigger.PropId )
				{
					case PropertyIds.DisplayStyle:
					case PropertyIds.MinWidth:
                    case PropertyIds.Width:
					case PropertyIds.Spring:
					case PropertyIds.Visible:
                    case PropertyIds.IsFirstInGroup:
					case PropertyIds.MaxWidth:
					case PropertyIds.Caption:
                    case PropertyIds.MinimumSizeOnRibbon:
                    case PropertyIds.PreferredSizeOnRibbon:
                    case PropertyIds.ButtonGroup:
                    case PropertyIds.DescriptionOnMenu:
						this.DirtyMetrics( );
						break;
				}
			}

            UltraToolbarsManager tm = this.ToolbarsManager;

			if ( this.sharedProps == propChange.Source )
			{
				if ( propChange.PropId is PropertyIds && null != tm )
				{
					// If we are disabling or hiding this tool and this tool corresponds to the
					// current active tool, then set the active tool to null.
					//
					bool setActiveToolToNull = false;

					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Enabled:
							if ( !this.sharedProps.Enabled )
								setActiveToolToNull = true;
							break;
						case PropertyIds.Visible:
							if ( !this.sharedProps.Visible )
								setActiveToolToNull = true;
							break;
					}

					// A tool that is disabled or hidden through shared props stops being active if
					// the active tool is any instance of the same logical tool.
					if ( setActiveToolToNull && null != tm )
					{
						ToolBase activeTool = tm.ActiveTool;

						if ( null != activeTool && null != activeTool.UnderlyingTool && activeTool.UnderlyingTool.IsSameLogicalTool( this.sharedProps.RootTool ) )
							tm.ActiveTool = null;
					}
				}

				base.NotifyPropChange( PropertyIds.SharedProps, propChange );
			}
			else if ( this.instanceProps == propChange.Source )
			{
				if ( propChange.PropId is PropertyIds && null != tm )
				{
					bool setActiveToolToNull = false;

					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Visible:
						{
							if ( ! this.VisibleResolved )
								setActiveToolToNull = true;

                            // Hiding a menu item bumps the root popup's tools version, so the
                            // menu's item lists are rebuilt.
                            if (this.OwnerIsMenu)
                            {
                                PopupMenuTool pmenu = this.AttachedParentTool != null
                                    ? this.AttachedParentTool.OwningMenu
                                    : this.OwningMenu.AttachedParentTool as PopupMenuTool;

                                if (pmenu != null && pmenu.SharedProps != null
                                    && pmenu.SharedProps.RootTool is PopupMenuTool)
                                    ((PopupMenuTool)pmenu.SharedProps.RootTool).Tools.BumpVersion();
                            }
						}
						break;
					}

					if ( setActiveToolToNull && null != tm )
					{
						ToolBase activeTool = tm.ActiveTool;
						
						// For instance props, only the active tool sharing this tool's underlying
						// tool is cleared, since other instances of the tool are unaffected.
						if ( null != activeTool && activeTool.UnderlyingTool == this.UnderlyingTool)
							tm.ActiveTool = null;
					}
				}

				base.NotifyPropChange( PropertyIds.InstanceProps, propChange );
			}
        }
        #endregion OnSubObjectPropChanged

        #region OnVisibleChanged

        /// <summary>
		/// Called after the Visible property has changed.
		/// </summary>
		protected internal virtual void OnVisibleChanged( )
		{
		}
    
        #endregion OnVisibleChanged
        
        #region PostProcessNavigationKey

        /// <summary>
		/// Post process navigation key.
		/// </summary>
		/// <param name="keyCode"></param>
		protected internal virtual void PostProcessNavigationKey( Keys keyCode ) 
		{
		}

		#endregion // PostProcessNavigationKey

        #region PreProcessNavigationKey

        /// <summary>
		/// Process navigation key. Return true if processed. Used by the menu key, tab key disabled etc...
		/// </summary>
		/// <param name="keyCode"></param>
		/// <returns></returns>
		protected internal virtual bool PreProcessNavigationKey( Keys keyCode ) 
		{
			return false;
		}

		#endregion // PreProcessNavigationKey

	} // end of public abstract class ToolBase
} // end of namespace Infragistics.Win.UltraWinToolbars
