/*
 * Works out the final appearance of popup-menu side strips and toolbars by running three layers in
 * a fixed order: the application-style role, the appearance objects set on the control, and
 * built-in defaults chosen by style and toolbar kind. Each layer only fills properties still
 * flagged in requestedProps and not already set. Once a default is assigned, its flag is cleared
 * so later layers skip it. The partial class also routes change notifications from owned
 * sub-objects to NotifyPropChange under a matching property id, and moves floating windows when a
 * toolbar's floating location changes. It links components to context menus through the extender
 * provider, picks the image list to expose, and supplies small interface members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Configuration;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager Class

	/// <summary>
	/// Component that can be used to create UI based on Toolbar object models
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize, 
		IToolsCollectionOwner, 
		IExtenderProvider, 
		IMessageFilter,
		IImageListProvider, 
		IPopupItemProvider, 
		IToolbarsManager,
		Shared.Serialization.ICodeDomSerializableEX,
		Shared.Serialization.ICodeDomSerializable,
		IValidatorClient,
		System.Configuration.IPersistComponentSettings,
		IHandleUserPreferenceChanged,
		Win.Notifications.INotificationBadgeSettingsOwner
	{

		/// <summary>
		/// Resolves the appearance of the side strip of the specified popup menu.
		/// </summary>
		/// <param name="popupMenu">The popup menu whose side strip is being resolved</param>
		/// <param name="appearance">The appearance to be resolved</param>
		/// <param name="requestedProps">The specific properties that should be resolved into the appearance</param>
		public void ResolveSideStripAppearance( PopupMenuTool popupMenu, ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps  )
		{
			// The resolution order sets whether the style role runs before the control's own
			// appearances, after them, or both, and whether control appearances are used at all;
			// its three flags gate each stage of this method.
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );

			// The side-strip role is fetched once and used for both the before and the after style
			// passes, always in the Normal state.
			Infragistics.Win.AppStyling.UIRole sideStripRole = StyleUtils.GetRole(
				this,
				StyleUtils.Role.MenuSideStrip );

			// The style-before pass runs ahead of the control appearances, and the style-after
			// pass runs behind them, so the resolution order alone decides which source is
			// consulted first.
			if ( resolutionOrder.UseStyleBefore )
				sideStripRole.ResolveAppearance( ref appearance,
					ref requestedProps,
					Win.AppStyling.RoleState.Normal );

			if ( resolutionOrder.UseControlInfo )
			{
				// The menu's own side-strip appearance is merged before the manager-wide
				// MenuSettings one, so it is consulted first. When popupMenu is null, only the
				// manager settings take part.
				if ( popupMenu != null && popupMenu.Settings.HasSideStripAppearance )
					popupMenu.Settings.SideStripAppearance.MergeData(ref appearance, ref requestedProps);

				if ( this.MenuSettings.HasSideStripAppearance )
					this.MenuSettings.SideStripAppearance.MergeData(ref appearance, ref requestedProps);

			}				

			if ( resolutionOrder.UseStyleAfter )
				sideStripRole.ResolveAppearance( ref appearance,
					ref requestedProps,
					Win.AppStyling.RoleState.Normal );


            // Now do a final resolve
			//
            if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackColor ) )
			{
				// Hard-coded fallbacks apply only to flags that are still requested and not yet
				// set. Example: with BackColor|ForeColor requested and nothing set by the earlier
				// layers, BackColor becomes Highlight and ForeColor becomes HighlightText, both
				// flags are cleared, requestedProps reaches 0, and the final hand-off below is
				// skipped.
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}


			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackGradientStyle ) )
			{
				// The side strip gets no gradient unless an earlier layer supplied one.
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.ImageHAlign ) )
			{
				// Images and text default to horizontally centred and bottom-aligned in the side
				// strip.
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Bottom;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Bottom;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// Flags still left are passed to the popup menu's own resolution only when the menu is
			// owned by a menu, a toolbar or the application menu area. Otherwise they stay set for
			// the caller.
			if ( requestedProps != 0 )
				if	( popupMenu != null &&
					( popupMenu.OwnerIsMenuInternal || 
					popupMenu.OwnerIsToolbarInternal || 
					popupMenu.OwnerIsApplicationMenuArea ) )
					popupMenu.ResolveAppearance( ref appearance, ref requestedProps, false, false );
		}
			
		/// <summary>
		/// Resolves the appearance for the specified toolbar using the current style settings.
		/// </summary>
		/// <param name="toolbar">The toolbar being resolved</param>
		/// <param name="appearance">The appearance to be resolved with the style</param>
		/// <param name="requestedProps">The specific properties that should be resolved into the appearance</param>
		public void ResolveToolbarAppearance( UltraToolbarBase toolbar,
			ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// A toolbar that hosts a control container for a popup menu only gets a transparent
			// back colour and no gradient, and only if those are unset. It returns at once, with
			// no style role, control appearances or defaults applied.
			if ( toolbar != null && toolbar.ToolbarType == ToolbarType.ControlContainerHostForPopupMenu )
			{
				if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
					!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
					!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				return;
			}

			// Standard is kept as the type when no toolbar is given.
			ToolbarType toolbarType = ToolbarType.Standard;	

			UIRole toolbarRole;

			Win.AppStyling.ResolutionOrderInfo resolutionOrder =
				StyleUtils.GetResolutionOrder( this );


			// With no toolbar, the generic ToolbarBase role is used and its style-before pass runs
			// here. With a toolbar, the toolbar's own role is used and its style-before pass runs
			// further down, inside the toolbar branch.
			if ( toolbar == null )
			{
				toolbarRole = StyleUtils.GetRole( this, StyleUtils.Role.ToolbarBase );

				if ( resolutionOrder.UseStyleBefore )
					toolbarRole.ResolveAppearance( ref appearance, 
						ref requestedProps,
						Win.AppStyling.RoleState.Normal );
			}				
			else
				toolbarRole = toolbar.UIRole;


			// Toolbars specified so get the toolbar specific appearance
			if ( toolbar != null )
			{
				toolbarType = toolbar.ToolbarType;

				#region UnifiedWindowsXP style

				// An active task-pane header resolves in the Highlighted role state, wrapped
				// around the active caption appearances. It then falls through to the Normal-state
				// resolution below for whatever flags remain.
				if ( toolbarType == ToolbarType.TaskPaneHeader &&
					null != toolbar.OwningTaskPaneToolbar &&
					IsTaskPaneToolbarActive( toolbar.OwningTaskPaneToolbar ) )
				{
					if ( resolutionOrder.UseStyleBefore )
						toolbarRole.ResolveAppearance(
							ref appearance, ref requestedProps,
							Win.AppStyling.RoleState.Highlighted );

					if ( resolutionOrder.UseControlInfo )
					{

						// The underlying task-pane toolbar's active caption appearance is merged
						// before that of the owning task-pane toolbar.
						if ( null != toolbar.OwningTaskPaneToolbar.UnderlyingTaskPaneToolbar &&
							toolbar.OwningTaskPaneToolbar.UnderlyingTaskPaneToolbar.HasActiveCaptionAppearance )
							toolbar.OwningTaskPaneToolbar.UnderlyingTaskPaneToolbar.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);

						if ( toolbar.OwningTaskPaneToolbar.HasActiveCaptionAppearance )
							toolbar.OwningTaskPaneToolbar.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);

					}
					if ( resolutionOrder.UseStyleAfter )
						toolbarRole.ResolveAppearance(
							ref appearance, ref requestedProps,
							Win.AppStyling.RoleState.Highlighted );


					// We need to not start out with the ActiveCaption color
					// and instead use the LightBump or see if we have a style
					//
					MicrosoftColorTable msColors = this.MSColors;

					// Outside Office2000, an unset back colour comes from the colour table's light
					// task-pane caption colour. Failing that, in OfficeXP it comes from the XP
					// mouse-over highlight colour.
					if ( this.StyleResolved != ToolbarStyle.Office2000 )
					{
						if ( ShouldSetAppearanceProperty( ref appearance, ref requestedProps, Win.AppearancePropFlags.BackColor ) )
						{
							if ( msColors != null )
								appearance.BackColor = msColors.TaskPaneActiveCaptionLight;
							else if ( this.StyleResolved == ToolbarStyle.OfficeXP )
								appearance.BackColor = XPItemColor.HighlightMouseOver;
						
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					// With a colour table, the header gets a light-to-dark gradient: BackColor2 is
					// the dark caption colour, and the style is VerticalBump under WindowsVista
					// and Vertical for every other style.
					if ( msColors != null )
					{
						if ( ShouldSetAppearanceProperty( ref appearance, ref requestedProps, Win.AppearancePropFlags.BackColor2) )
						{
							appearance.BackColor2 = msColors.TaskPaneActiveCaptionDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}


						if ( ShouldSetAppearanceProperty( ref appearance, ref requestedProps, Win.AppearancePropFlags.BackGradientStyle) )
						{
							ToolbarStyle toolbarStyle = this.StyleResolved;

							if ( toolbarStyle == ToolbarStyle.WindowsVista )
								appearance.BackGradientStyle = GradientStyle.VerticalBump;
							else
								appearance.BackGradientStyle = GradientStyle.Vertical;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
				}

				#endregion //UnifiedWindowsXP style

				// apply the FloatingAppearance or DockedAppearance if we should
				if ( resolutionOrder.UseStyleBefore )
					toolbarRole.ResolveAppearance(
						ref appearance, ref requestedProps,
						Win.AppStyling.RoleState.Normal );

				// MiniToolbars are used when applying RTB formatting to selected text.
				// It was really never intended for general use.
				//
				if (!(toolbar is MiniToolbar))
				{
					// Floating toolbars consult FloatingAppearance and docked ones
					// DockedAppearance. MiniToolbar skips both, and also skips the manager's
					// floating, docked and general toolbar appearances further down.
					if ( toolbar.IsFloating )
					{
						// A floating popup toolbar with a tearaway owner or root toolbars is
						// resolved as a popup. After its own style-after pass it returns early, so
						// the settings appearance, the manager appearances and
						// ResolveToolbarAppearanceDefaults are never consulted for it.
						if ( toolbarType == ToolbarType.Popup &&
							(toolbar.TearawayToolOwnerInternal != null ||
							toolbar.RootToolbars != null ) )
						{
							ResolvePopupAppearance( 
								toolbar.TearawayToolOwnerInternal,
								toolbarRole,
								ref appearance, ref requestedProps,
								false,
								toolbar.IsBumpedToolsToolbar );

                            if (resolutionOrder.UseStyleAfter)
                                toolbarRole.ResolveAppearance(
                                    ref appearance, ref requestedProps,
                                    Win.AppStyling.RoleState.Normal);

                            return;
						}
						else if ( resolutionOrder.UseControlInfo && toolbar.FloatingAppearance != null )
							toolbar.FloatingAppearance.MergeData(ref appearance, ref requestedProps);
					}
					else if ( resolutionOrder.UseControlInfo && toolbar.DockedAppearance != null )
						toolbar.DockedAppearance.MergeData(ref appearance, ref requestedProps);
				}

				// For a docked standard toolbar the control layers run in this order: its
				// DockedAppearance, its settings Appearance, the manager's
				// ToolbarSettings.DockedAppearance, then ToolbarSettings.Appearance, and after the
				// style-after pass the defaults method.
				if ( resolutionOrder.UseControlInfo )
				{
					if ( toolbar.SettingsInternal != null && toolbar.SettingsInternal.HasAppearance )
						toolbar.SettingsInternal.Appearance.MergeData(ref appearance, ref requestedProps);

					if (!(toolbar is MiniToolbar))
					{
						if ( toolbar.IsFloating )
						{
							if ( this.ToolbarSettings.HasFloatingAppearance )
								this.ToolbarSettings.FloatingAppearance.MergeData(ref appearance, ref requestedProps);
						}
						else if ( this.ToolbarSettings.HasDockedAppearance )
							this.ToolbarSettings.DockedAppearance.MergeData(ref appearance, ref requestedProps);
					}
				}
			}
	
			// This also runs when toolbar is null, because a null reference is not a MiniToolbar.
			if (!(toolbar is MiniToolbar) && resolutionOrder.UseControlInfo)
				ResolveToolbarAppearanceManagerSettings( ref appearance, ref requestedProps );

			// The style-after pass comes after every control-level appearance but before the
			// defaults, so built-in values only fill what neither source set.
			if ( resolutionOrder.UseStyleAfter)
				toolbarRole.ResolveAppearance(
					ref appearance, ref requestedProps,
					Win.AppStyling.RoleState.Normal );


			// Finish up by resolving to this object
			ResolveToolbarAppearanceDefaults( toolbar, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Merges only the manager-wide ToolbarSettings.Appearance, when one has been created.
		/// </summary>
		internal void ResolveToolbarAppearanceManagerSettings( ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if (this.ToolbarSettings.HasAppearance)
				this.ToolbarSettings.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Fills the remaining flags in this order: the manager's own Appearance, then the
		/// toolbar's ResolveDefaultAppearance, then per-property built-in values. Those values are
		/// picked by resolved style, toolbar type, whether the toolbar is the main menu bar, and
		/// what kind of tool owns a tearaway toolbar.
		/// </summary>
		internal void ResolveToolbarAppearanceDefaults( UltraToolbarBase toolbar,
			ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{

			// These fallbacks stand when toolbar is null: a standard, non-main-menu toolbar with
			// no tearaway owner.
			ToolbarType toolbarType = ToolbarType.Standard;
			bool isMainMenuBar = false;
			ToolBase	tearawayOwner   = null;
			ToolbarStyle actualStyle = this.StyleResolved;

			if ( toolbar != null )
			{
				toolbarType		= toolbar.ToolbarType;
				isMainMenuBar	= toolbar.IsMainMenuBarInternal;
				tearawayOwner	= toolbar.TearawayToolOwnerInternal;
			}

			Win.AppStyling.ResolutionOrderInfo resolutionOrder =
				StyleUtils.GetResolutionOrder( this );

			// Look for an appearance on the control
			if ( resolutionOrder.UseControlInfo && this.HasAppearance )
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			// Look into the toobar for an appearance
			if ( toolbar != null )
				toolbar.ResolveDefaultAppearance( ref appearance, ref requestedProps );


			// Example: a docked main menu bar with a colour table gets BackColor
			// MainMenuBarGradientLight and BackColor2 MainMenuBarGradientDark under ScenicRibbon.
			// Other styles get the reverse pair, so the gradient direction flips between them.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackColor ) )
			{
				// Popup toolbars outside Office2000 take the dropped-menu colour, from the XP
				// colour set under OfficeXP and from the colour table otherwise.
				if ( IsNonOffice2000Style && toolbarType == ToolbarType.Popup )
				{
					if ( actualStyle == ToolbarStyle.OfficeXP )
						appearance.BackColor = XPItemColor.MenuDroppedBackColor;
					else
						appearance.BackColor = MSColors.MenuDroppedBackColor;
				}
				else if ( this.MSColors != null )
				{
					if ( isMainMenuBar == true )
					{
						if ( actualStyle == ToolbarStyle.ScenicRibbon )
							appearance.BackColor = MSColors.MainMenuBarGradientLight;
						else
							appearance.BackColor = MSColors.MainMenuBarGradientDark;
					}
					else if ( toolbarType == ToolbarType.Tearaway &&
						tearawayOwner != null &&
						tearawayOwner is PopupControlContainerToolBase )
						appearance.BackColor = MSColors.FloatingControlContainerToolbar;
					else
						appearance.BackColor = MSColors.ToolbarGradientLight;
				}
				else if ( actualStyle == ToolbarStyle.OfficeXP && ! isMainMenuBar )
					appearance.BackColor = LightenColor( DefaultBackColor );
				else
					appearance.BackColor = DefaultBackColor;

				requestedProps &= ~AppearancePropFlags.BackColor;

				// The 3D border base colour is only defaulted inside this branch, so it is filled
				// only when the back colour was also being defaulted here.
				if ( 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase) &&
					!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BorderColor3DBase ) )
				{
					appearance.BorderColor3DBase = DefaultBackColor;
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			// BackColor2 needs a colour table, and it is never defaulted for a tearaway toolbar
			// whose owner is a popup control container tool.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackColor2 ) &&
				this.MSColors != null )
			{
				if ( toolbarType != ToolbarType.Tearaway ||
					tearawayOwner == null ||
					! ( tearawayOwner is PopupControlContainerToolBase ) )
				{
					if ( isMainMenuBar == true )
					{
						// isMainMenuBar can only be true when toolbar is non-null, so toolbar is
						// read here. A vertical main menu bar gets no BackColor2 default and keeps
						// the flag set.
						if ( ! toolbar.IsVertical ) 
						{
                            if (actualStyle == ToolbarStyle.ScenicRibbon)
                                appearance.BackColor2 = MSColors.MainMenuBarGradientDark;
                            else
                                appearance.BackColor2 = MSColors.MainMenuBarGradientLight;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						appearance.BackColor2 = MSColors.ToolbarGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
				}
			}

			// Only a quick access toolbar placed above the ribbon is forced opaque. Any other
			// toolbar leaves the BackColorAlpha flag set.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColorAlpha) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackColorAlpha ) )
			{
				QuickAccessToolbar qat = toolbar as QuickAccessToolbar;

				// Default the BackColorAlpha to opaque if in the upper left corner.
				//
				if (qat != null && qat.Location == QuickAccessToolbarLocation.AboveRibbon)
				{
				    appearance.BackColorAlpha = Alpha.Opaque;
				    requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}
			}

			// Gradient style defaults follow the same colour-table and tearaway rules as
			// BackColor2. A horizontal main menu bar gets SolidOfficeMainMenu under WindowsVista,
			// Vertical under ScenicRibbon or Office2010, None under Office2013, and Horizontal
			// otherwise.
			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackGradientStyle ) &&
				this.MSColors != null )
			{
				if ( toolbarType != ToolbarType.Tearaway ||
					tearawayOwner == null ||
					! ( tearawayOwner is PopupControlContainerToolBase ) )
				{
					if ( isMainMenuBar == true )
					{
						if ( ! toolbar.IsVertical )
						{
							if ( actualStyle == ToolbarStyle.WindowsVista )
								appearance.BackGradientStyle = GradientStyle.SolidOfficeMainMenu;
                            else if (actualStyle == ToolbarStyle.ScenicRibbon || 
								actualStyle == ToolbarStyle.Office2010 )
								appearance.BackGradientStyle = GradientStyle.Vertical;
							else if ( actualStyle == ToolbarStyle.Office2013 )
								appearance.BackGradientStyle = GradientStyle.None;
							else
								appearance.BackGradientStyle = GradientStyle.Horizontal;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					else
					{
						// A vertical non-menu toolbar gets a horizontal gradient, or SolidOffice
						// under WindowsVista. A null toolbar takes the else branch and is treated
						// as horizontal.
						if ( toolbar != null && toolbar.IsVertical )
						{
							if ( actualStyle == ToolbarStyle.WindowsVista )
								appearance.BackGradientStyle = GradientStyle.SolidOffice;
							else
								appearance.BackGradientStyle = GradientStyle.Horizontal;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else
						{
							if ( actualStyle == ToolbarStyle.WindowsVista )
								appearance.BackGradientStyle = GradientStyle.VerticalBump;
							else
								appearance.BackGradientStyle = GradientStyle.Vertical;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
				}
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientAlignment) &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.BackGradientAlignment ) &&
				this.MSColors != null )
			{
				if ( toolbarType != ToolbarType.Tearaway ||
					tearawayOwner == null ||
					! ( tearawayOwner is PopupControlContainerToolBase ) )
				{
					if ( isMainMenuBar == true )
					{
						if ( ! toolbar.IsVertical )
						{
							// A horizontal main menu bar aligns its gradient to the control under
							// WindowsVista, ScenicRibbon and Office2010, and to the toolbar top
							// otherwise. Every other eligible toolbar aligns to the control.
							if ( actualStyle == ToolbarStyle.WindowsVista ||
								actualStyle == ToolbarStyle.ScenicRibbon ||
								actualStyle == ToolbarStyle.Office2010 )
								appearance.BackGradientAlignment = GradientAlignment.Control;
							else
								appearance.BackGradientAlignment = GradientAlignment.ToolbarTop;

							requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
						}
					}
					else
					{
						appearance.BackGradientAlignment = GradientAlignment.Control;
						requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
					}
				}
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( Win.AppearancePropFlags.ForeColor ) )
			{
				// WindowsVista gets white text by default; every other style uses
				// DefaultForeColor.
				if ( actualStyle == ToolbarStyle.WindowsVista )
					appearance.ForeColor = Color.White;
				else
					appearance.ForeColor = DefaultForeColor;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		
		#region Private/Internal Properties/Methods


		#region SubObjectPropChangeHandler
		/// <summary>
		/// Event subscribed to the subordinate object (e.g. an Appearance held by the toolbars manager).
		/// It serves a central notification for when any of the sub properties of an object changes.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			// The delegate is created on first access and kept in a field, so every later read
			// returns that same instance.
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion SubObjectPropChangeHandler

		#region ChildToolbarPropChangeHandler
        /// <summary>
        /// Created lazily and cached like SubObjectPropChangeHandler. It targets
        /// OnChildToolbarPropChanged, which does nothing here unless a derived class overrides it.
        /// </summary>
        internal protected Infragistics.Shared.SubObjectPropChangeEventHandler ChildToolbarPropChangeHandler
        {
            get
            {
                if (this.childToolbarPropChangeHandler == null)
                    this.childToolbarPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnChildToolbarPropChanged);

                return this.childToolbarPropChangeHandler;
            }
        }
		#endregion ChildToolbarPropChangeHandler

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when any of the sub properties of child objects gets changed.
		/// </summary>
		/// <param name="propChangeInfo">Describes the property that was changed in the subordinate object along with the object's hierarchy</param>
		protected virtual void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Notifications are ignored until the manager is initialized. After that, child UI
			// elements are dirtied unless the manager is loading, switching its active MDI child
			// manager, or being disposed.
			if (this.Initialized)
			{
				if ( ! this.Loading && !this.isActiveMdiChildManagerChanging && !this.IsDisposed && !this.IsDisposing )
					this.DirtyChildElements();
				
				// The source object is compared by reference against each owned sub-object in
				// turn, and the first match picks the PropertyIds value forwarded.
				if (propChangeInfo.Source == this.toolbarSettings)
				{
					this.NotifyPropChange(PropertyIds.ToolbarSettings, propChangeInfo);
					return;
				}
				else if (propChangeInfo.Source == this.menuSettings)
				{
					this.NotifyPropChange(PropertyIds.MenuSettings, propChangeInfo);
					return;
				}
				else if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(PropertyIds.Appearance, propChangeInfo);
					return;
				}
				else if (propChangeInfo.Source == this.appearances)
				{
					this.NotifyPropChange(PropertyIds.Appearances, propChangeInfo);
					return;
				}
				else if (this.HasDockAreaAppearance && propChangeInfo.Source == this.dockAreaAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(PropertyIds.DockAreaAppearance, propChangeInfo);
					return;
				}
				else if (this.HasDockAreaVerticalAppearance && propChangeInfo.Source == this.dockAreaVerticalAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(PropertyIds.DockAreaVerticalAppearance, propChangeInfo);
					return;
				}
				else if (this.HasHorizontalToolbarGrabHandleAppearance && propChangeInfo.Source == this.horizontalToolbarGrabHandleAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(PropertyIds.HorizontalToolbarGrabHandleAppearance, propChangeInfo);
					return;
				}
				else if (this.HasVerticalToolbarGrabHandleAppearance && propChangeInfo.Source == this.verticalToolbarGrabHandleAppearanceHolder.RootAppearance)
				{
					this.NotifyPropChange(PropertyIds.VerticalToolbarGrabHandleAppearance, propChangeInfo);
					return;
				}
				else if (propChangeInfo.Source == this.toolbars)
				{
					// Besides forwarding the change, this looks for a nested FloatingLocation
					// change from an UltraToolbar. It moves only the first floating window showing
					// that toolbar to the toolbar's new location.
					this.NotifyPropChange(PropertyIds.Toolbars, propChangeInfo);

					// When unparenting a floating toolbar, this will specify the floating
					// position for it
					if (this.floatingWindows != null)
					{
						PropChangeInfo propChange = propChangeInfo.FindPropId(PropertyIds.FloatingLocation);
						if (propChange != null)
						{
							UltraToolbar toolbar = propChange.Source as UltraToolbar;
							if (toolbar != null)
							{
								foreach (FloatingToolbarWindowBase window in this.floatingWindows)
								{
									if (window.Toolbar == toolbar)
									{
										window.Location = toolbar.FloatingLocation;
										break;
									}
								}
							}
						}
					}
				}
				else if (propChangeInfo.Source == this.tools)
				{
					this.NotifyPropChange(PropertyIds.Tools, propChangeInfo);
				}
				else if (propChangeInfo.Source == this.optionSets)
				{
					this.NotifyPropChange(PropertyIds.OptionSets, propChangeInfo);
				}
				else if (propChangeInfo.Source == this.mergedTools)
				{
					this.NotifyPropChange(PropertyIds.MergedTools, propChangeInfo);
				}
				else if (propChangeInfo.Source == this.ribbon)
                {
                    this.NotifyPropChange(PropertyIds.Ribbon, propChangeInfo);
                }
                else if (propChangeInfo.Source == this.miniToolbar)
                {
                    this.NotifyPropChange(PropertyIds.MiniToolbar, propChangeInfo);
                }
                else if (propChangeInfo.Source == this.navigationToolbar)
                {
                    this.NotifyPropChange(PropertyIds.NavigationToolbar, propChangeInfo);
                }
				else if (propChangeInfo.Source == this.notificationBadgeSettings)
				{
					this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChangeInfo);
				}
			}
		}
		#endregion OnSubObjectPropChanged

		#region OnChildToolbarPropChanged
		/// <summary>
		/// Called when a child toolbar's property is changed.
		/// </summary>
		/// <param name="propChangeInfo">Describes the property that was changed on the child toolbar</param>
        protected internal virtual void OnChildToolbarPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
        }
		#endregion OnChildToolbarPropChanged


		#endregion Private/Internal Properties/Methods



		#region ICodeDomSerializableEX Members

		/// <summary>
		/// Once designer deserialization finishes, every ControlContainerTool and
		/// PopupControlContainerTool in Tools re-syncs its control from its name; other tool types
		/// are untouched.
		/// </summary>
		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager)
		{
			// only look for container\controlcontainer control with wrong name
			// since ths manager doesn't route thru toolscollection.bind
			foreach (ToolBase tool in this.Tools)
			{
				ControlContainerTool cct = tool as ControlContainerTool;

				if (cct != null)
					cct.SyncControlWithName();
				else
				{
					PopupControlContainerTool popCct = tool as PopupControlContainerTool;

					if (popCct != null)
						popCct.SyncControlWithName();
				}
			}			
		}

		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager)
		{
		}


		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager)
		{
		}

		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize(Shared.Serialization.CodeDomSerializationInfo serializationInfo)
		{
		}

		void Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize(Shared.Serialization.CodeDomSerializationInfo serializationInfo)
		{
		}


		#endregion


		#region IExtenderProvider Members

		/// <summary>
		/// Only NotifyIcon and Control instances can be extended. Anything else, including null,
		/// returns false.
		/// </summary>
		bool IExtenderProvider.CanExtend( object extendee )
		{
			// can extend System.Windows.Forms.Control
			// or System.Windows.Forms.NotifyIcon
			if (extendee is System.Windows.Forms.NotifyIcon)
				return true;

			System.Windows.Forms.Control	ctrl = extendee as System.Windows.Forms.Control;

			return ctrl != null;

		}


		/// <summary>
		/// Returns the UltraToolbarsManager.ContextMenuKey property value for the specified objects
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_M_GetContextMenuUltra")]
		[DefaultValue( null )]
		[TypeConverter( typeof( Design.ContextMenuUltraConverter ) )]
		public string GetContextMenuUltra( System.ComponentModel.Component component )
		{			
			// A component with no entry in ContextMenuUltras reports null instead of a key.
			if ( !this.ContextMenuUltras.Contains( component ) )
				return null;

			ContextMenuUltraData	data = (ContextMenuUltraData)this.ContextMenuUltras[component];

			return data.Key;
		}

		/// <summary>
		/// Called to sets the UltraToolbarsManager.ContextMenuKey property value for the specified objects
		/// </summary>
		public void SetContextMenuUltra ( System.ComponentModel.Component component, string menuKey )
		{
			// validate component
			if (component == null)
				throw new System.ArgumentNullException();

			// Components that CanExtend rejects throw ArgumentException, so only controls and
			// notify icons get an entry.
			if ( !((IExtenderProvider)this).CanExtend( component ) )
				throw new ArgumentException("component");


			// A null, empty or NoneLiteral key means the component should lose its context menu.
			bool	disassociate = menuKey == null ||
										menuKey.Length == 0 ||
										menuKey == NoneLiteral;

			ContextMenuUltraData	data = null;

			// see if this component already exists for the extender property new value
			if ( this.ContextMenuUltras.Contains( component ) )
				data = (ContextMenuUltraData)this.ContextMenuUltras[component];

			// see if menu key has been set to 'none' or null string
			if ( data != null )
			{
				// Removing an entry also unhooks the Opening handler and disposes its
				// ContextMenuStrip. Setting a new key on an existing entry only changes the key
				// and keeps the same menu.
				if ( disassociate )
				{
					// disassociate the control ( remove the menu item from controls menu )
					this.ContextMenuUltras.Remove( component );

					// clean up existing items
					if ( data.Menu != null )
					{
						data.Menu.Opening -= new CancelEventHandler( this.OnContextMenuPopup );
						data.Menu.Dispose();
					}
				}
				else
				{
					// exiting control just assign a new menu key
					data.Key = menuKey;
				}
				
			}
			else if ( !disassociate )
			{
				// control doesn't exist in collection and new menu key != none
				ContextMenuStrip	menu = null;

				// In design mode no ContextMenuStrip is built, so the record holds a null menu and
				// null is assigned to the component.
				if ( !this.IsDesignMode )
				{
					menu = new ContextMenuStrip();
					menu.Opening += new CancelEventHandler(this.OnContextMenuPopup);
				}

				// create new data record
				this.ContextMenuUltras.Add( component, new ContextMenuUltraData( menuKey, menu ) );

				// Any exception from assigning the menu is swallowed, and the record added just
				// above stays in ContextMenuUltras.
				try
				{
					
					System.Windows.Forms.Control ctrl = component as System.Windows.Forms.Control;

					if (ctrl != null)
					{
						//sometimes the control is not initialized so this can fail with an exception
						ctrl.ContextMenuStrip = menu;
					}
					else
					{
						System.Windows.Forms.NotifyIcon notifyIcon = component as System.Windows.Forms.NotifyIcon;

						if (notifyIcon != null)
						{
							//sometimes the control is not initialized so this can fail with an exception
							notifyIcon.ContextMenuStrip = menu;
						}
					}


				}
				catch
				{

				}
			}

		}

		#endregion

		#region IImageListProvider Members
		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get
			{
				// With touch metrics on, a non-empty small touch list wins, then a non-empty large
				// touch list. After that a non-empty small list is used, and otherwise the large
				// list is returned even if it is null or empty.
				if (this.TouchMetricsEnabledResolved)
				{
					if (this.imageListTouchSmall != null && this.imageListTouchSmall.Images.Count > 0)
						return this.imageListTouchSmall;
					else if (this.imageListTouchLarge != null && this.imageListTouchLarge.Images.Count > 0)
						return this.imageListTouchLarge;
				}

				if ( this.imageListSmall != null && this.imageListSmall.Images.Count > 0 )
					return this.imageListSmall;

				return this.imageListLarge;
			}
		}
		#endregion

		#region IToolbarsManager Members

		FormDisplayStyle IToolbarsManager.FormDisplayStyle
		{
			get { return this.CurrentFormDisplayStyle;	}
		}

		/// <summary>
		/// A form with no manager found by FromForm reports the Standard display style.
		/// </summary>
		FormDisplayStyle IToolbarsManager.GetFormDisplayStyle( Form mdiCildForm )
		{
			UltraToolbarsManager manager  = UltraToolbarsManager.FromForm( mdiCildForm );

			if ( manager == null )
				return FormDisplayStyle.Standard;  

			return manager.FormDisplayStyleResolved;	
		}

		bool IToolbarsManager.IsFormActive
		{
			get { return this.DrawCaptionAsActive; }
		}


		#endregion
		
		#region Form Disposed event

		/// <summary>
		/// Handlers are kept in the component's Events list under the EVENT_DISPOSED key instead of
		/// a field.
		/// </summary>
		event EventHandler IToolbarsManager.Disposed
		{
			add { this.Events.AddHandler( EVENT_DISPOSED, value ); }
			remove { this.Events.RemoveHandler( EVENT_DISPOSED, value ); }
		}
		#endregion
	}
	#endregion // UltraToolbarsManager Class
}
