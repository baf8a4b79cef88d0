#region Using directives
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using Infragistics.Shared; 
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Tool class related to the
	/// <see cref="UltraToolbarsManager.Tools"/> collection. Displays an standard button
	/// on the dockable areas of an <see cref="UltraToolbarsManager"/> for navigating
	/// in an <see cref="UltraTaskPaneToolbar"/> 
	/// <seealso cref="TaskPaneNavigationToolType"/>
	/// </summary>
	internal class TaskPaneNavigationTool : ButtonTool
	{
        #region Private Vars

        // IMPORTANT NOTE: If you add new privates here, consider adding
        // them to the Clone method.

        private UltraTaskPaneToolbar owner = null;
        private TaskPaneNavigationToolType toolType;

        #endregion Private Vars

        #region constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="TaskPaneNavigationTool"/> class.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="toolType"></param>
		internal TaskPaneNavigationTool(UltraTaskPaneToolbar owner, TaskPaneNavigationToolType toolType)
			: base(null)
		{
			this.owner = owner;
			this.toolType = toolType;

			// Registers the tool with the owning task pane's tool collection before the root tool
			// is set, so the tool is tied to that pane from construction; owner must not be null
			// here.
			this.OnAddedToCollection(owner.Tools);

			// The tool acts as its own root tool, so shared properties resolve against this
			// instance rather than a separate root in the manager's collection.
			this.SharedProps.InternalSetRootTool(this);
		}

        #endregion Constructor

        #region ButtonStyle

        /// <summary>
        /// Chooses a button style that matches the manager's resolved toolbar style; any style not
        /// listed, and every case with no manager, falls back to a flat borderless look or the base
        /// style.
        /// </summary>
        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null)
                {
                    ToolbarStyle style = manager.StyleResolved;

                    if (style == ToolbarStyle.OfficeXP)
                        return UIElementButtonStyle.OfficeXPToolbarButton;
                    else if (style == ToolbarStyle.Office2003)
                        return UIElementButtonStyle.Office2003ToolbarButton;
                    else if (style == ToolbarStyle.VisualStudio2005)
                        return UIElementButtonStyle.VisualStudio2005Button;
                    else if (style == ToolbarStyle.Office2007)
                        return UIElementButtonStyle.Office2007RibbonButton;
                    else if (style == ToolbarStyle.ScenicRibbon)
                        return UIElementButtonStyle.ScenicRibbonButton;
                    else if (style == ToolbarStyle.Office2010)
                        return UIElementButtonStyle.Office2010Button;
                    else if (style == ToolbarStyle.Office2013)
                        return UIElementButtonStyle.Office2013Button;
                    else
                        return UIElementButtonStyle.FlatBorderless;
                }

                // Without a manager there is no resolved style to follow, so the base button style
                // is used.
                return base.ButtonStyle;
            }
        } 
        #endregion ButtonStyle

        #region OwningTaskPaneToolbar
        
        /// <summary>
		/// Returns the <see cref="UltraTaskPaneToolbar"/> that this navigation tool belongs to.
		/// </summary>
		internal UltraTaskPaneToolbar OwningTaskPaneToolbar { get { return this.owner; } }

		#endregion OwningTaskPaneToolbar

		#region ToolType

		/// <summary>
		/// Returns the <see cref="TaskPaneNavigationToolType"/> for this tool.
		/// </summary>
        /// <remarks>This property is read-only.</remarks>
        /// <value>
        /// Returns a value from the <see cref="TaskPaneNavigationToolType"/> enumeration.
        /// </value>
        public TaskPaneNavigationToolType ToolType { get { return this.toolType; } }
        #endregion ToolType

		#region ToolTipText
        internal string ToolTipText
        {
            get
            {
                // Linear navigation style changes only the Back and Forward wording to Previous
                // and Next; Home keeps the same tooltip in either style. With no owning pane the
                // non-linear wording is used.
                bool linearButtonStyle = this.OwningTaskPaneToolbar != null && this.OwningTaskPaneToolbar.NavigationButtonStyle == NavigationButtonStyle.Linear;
                switch (this.toolType)
				{
					case TaskPaneNavigationToolType.Home:
						return SR.GetString("TaskPaneHomeButtonToolTip");
					case TaskPaneNavigationToolType.Back:
						return linearButtonStyle ? SR.GetString("TaskPanePreviousButtonToolTip") : SR.GetString("TaskPaneBackButtonToolTip");
					case TaskPaneNavigationToolType.Forward:
						return linearButtonStyle ? SR.GetString("TaskPaneNextButtonToolTip") : SR.GetString("TaskPaneForwardButtonToolTip");
				}

                // Reached only for a tool type outside Home, Back and Forward, which yields no
                // tooltip.
                return string.Empty;
            }
        }
        #endregion ToolTipText

        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Gets the size of the tool assuming a default appearance.
        /// </summary>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            // On menus and the application menu area the normal button sizing applies; elsewhere
            // the tool is held to its fixed minimum size so the navigation buttons stay compact.
            if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
                return base.CalculateLogicalSizeOfToolInstance();
            else
                return this.MinimumSize;
        }
        #endregion //CalculateLogicalSizeOfToolInstance
	
        #region Clone

        /// <summary>
        /// Creates a new <see cref="ToolBase"/> with the same initial settings as the original instance without adding it to a collection.
        /// </summary>
        /// <param name="cloneNewInstance">Indicates whether the new instance shouldn't have an instance created for it</param>
        /// <returns>A ToolBase instance.</returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // The clone is bound to the same owning pane and tool type, since those two fields are
            // set only through the constructor and are not copied by InitializeFrom.
            TaskPaneNavigationTool newTool =
                new TaskPaneNavigationTool(this.owner, this.toolType);

            newTool.InitializeFrom(this, cloneNewInstance);

            return newTool;
        }

        #endregion Clone

        #region DefaultToolTipText

        internal override string DefaultToolTipText
        {
            get
            {
                return this.ToolTipText;
            }
        } 
        #endregion DefaultToolTipText

        #region GetColorRemapTable

        protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable(object image, bool isOnToolbar, bool isHotTracked)
        {
            // Without manager color info, the bitmap's cyan pixels are remapped to the foreground
            // color and its magenta pixels to a gray secondary color, both adjusted for toolbar
            // placement and hot tracking.
            if (this.ToolbarsManager.MSColors == null)
            {
                System.Drawing.Imaging.ColorMap[] maps = new System.Drawing.Imaging.ColorMap[2];
                
                maps[0] = new System.Drawing.Imaging.ColorMap();
                maps[0].NewColor = this.GetImageMappingColor(isOnToolbar, true, isHotTracked, System.Drawing.SystemColors.ControlText);
                maps[0].OldColor = System.Drawing.Color.Cyan;

                maps[1] = new System.Drawing.Imaging.ColorMap();
                // The gray fallback is RGB 128, 128, 128, used as the default for the secondary
                // mapped color.
                maps[1].NewColor = this.GetImageMappingColor(isOnToolbar, false, isHotTracked, System.Drawing.Color.FromArgb(128, 128, 128));
                maps[1].OldColor = System.Drawing.Color.Magenta;

                return maps;
            }	

            return base.GetColorRemapTable (image, isOnToolbar, isHotTracked);
        }
        #endregion GetColorRemapTable
	
        #region IsVisibleOnToolbar

        internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
        {
            // The tool shows only on toolbars that belong to a task pane, so it never appears on
            // an ordinary toolbar.
            return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
        }
        #endregion IsVisibleOnToolbar

        #region MinimumSize

        /// <summary>
        /// Returns the minimum size of this tool.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null)
                {
                    // Touch metrics take priority over every other size rule.
                    if (manager.TouchMetricsEnabledResolved)
                    {
                        return manager.ImageSizeTouchSmall;
                    }

                    if (manager.MSColors == null)
                    {
                        // Without manager color info the button is 17 by 17; with color info, or
                        // with no manager at all, it is 19 by 19.
                        return new Size(17, 17);
                    }
                }

                return new Size(19, 19);
            }
        }
        #endregion //MinimumSize

        #region OnShortcutKeyPressed

        /// <summary>
        /// Notifies the tool that the shortcut key for this tool was pressed.
        /// </summary>
        protected internal override void OnShortcutKeyPressed()
        {
            // A shortcut key performs the same navigation as a click.
            this.OnToolClick();
        }

        #endregion OnShortcutKeyPressed

        #region OnToolClick

        /// <summary>
        /// Lets the owning <see cref="UltraTaskPaneToolbar"/> perform the navigation
        /// that belongs to this tool's <see cref="TaskPaneNavigationToolType"/>.
        /// </summary>
        protected internal override void OnToolClick()
        {
            // The owner field is set in the constructor and never cleared here, so a click always
            // reaches the pane that created the tool.
            this.owner.ProcessNavigationButton(this.toolType);
        }
        #endregion OnToolClick

        #region ResolveAppearancePhase
        /// <summary>
        /// Resolves the appearance for the specified phase of appearance resolution. Derived classes that override
        /// this method must call this base implementation and should resolve props in this order:
        /// <br />
        /// 1. Call <see cref="AppStyling.UIRole.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags, AppStyling.RoleState, AppearancePropFlags)"/>
        /// to resolve properties from the assigned AppStyle <see cref="ToolbarsManager.UIRoleTool"/>. (optional)
        /// <br />
        /// 2. Call <see cref="EmbeddableUIElementBase.ResolveAppearance"/> to resolve properties from the control in which the element
        /// is being displayed. (optional)
        /// <br />
        /// 3. Call <see cref="AppStyling.UIRole.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags, AppStyling.RoleState, AppearancePropFlags)"/>
        /// with <see cref="AppStyling.ComponentRole.Control"/> to resolve properties from the AppStyled role associated with
        /// the containing control. (optional)
        /// <br />
        /// 4. Resolve any other props that are not included in the requestedProps that were undefined up to this point. Typically these would be 
        /// props that are conditionally resolved based on a non-state related value.
        /// </summary>
        /// <param name="phaseInfo">Provides information about the phase of resolution, such as state-specific information, references to the
        /// role that should be used, etc.</param>
        /// <param name="appearance">The <see cref="AppearanceData"/> structure that will receive the resolved appearance values.</param>
        /// <param name="requestedProps">Based on the <see cref="ResolutionOrderInfo"/> specified in the <see cref="ToolBase.ResolveAppearancePhaseInfo"/>,
        /// this list of properties will be reset to include only those that still need to be resolved.</param>
        /// <remarks>
        /// <para class="body">Derived classes that override this method must call the base implementation and should be sure to denote which
        /// properties were resolved at localized states (state other than <see cref="RoleState.Normal">Normal</see>) by updating the 
        /// <paramref name="phaseInfo"/> structure with the specific state for which they were resolved by passing the <see cref="RoleState"/> to 
        /// <see cref="ToolBase.ResolveAppearancePhaseInfo.MarkResolved"/> for the specified prop flag.</para>
        /// <para class="body">The <see cref="ResolveAppearance(ref AppearanceData, ref AppearancePropFlags, ControlPresenationState, AppearancePropFlags)"/> method
        /// may be called multiple times in multiple different phases with different <see cref="ResolutionOrderInfo"/>. These differences should be taken into account
        /// when you are determinig what state and what duraiton the Image property is being resolved for.</para>
        /// </remarks>
        protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The navigation image is supplied before UI role props are applied, so a role image
            // set in a later phase is not used; an image resolved from the style first, when the
            // resolution order puts the style before the role, still wins.
            if (phaseInfo.Phase == AppearanceResolutionPhase.Initial)
            {
                // First, for the image use the specified style before we check the UIRole
                if (phaseInfo.ResolutionOrder.UseStyleBefore)
                    phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal, AppearancePropFlags.Image);

                // Only if no image has been resolved yet does the manager's built-in bitmap for
                // this tool type get used; the flag is then cleared so later phases and the base
                // call leave the image alone.
                if ((requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    appearance.Image = phaseInfo.Manager.GetTaskPaneNavigationBitmap(this.ToolType);
                    requestedProps &= ~AppearancePropFlags.Image;
                }
            }

            // Call the base implementation to resolve the other props
            base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
        }
        #endregion // ResolveAppearancePhase

        #region UIRoleOnMenus
        /// <summary>
        /// Overridden. Resolved UIRole based on what has been assigned implicitly <br /><br />
        /// <see cref="UltraToolbarsManager.UIRoleTool"/>, <see cref="Infragistics.Win.AppStyling.UIRole"/> property
        /// set on the <see cref="ButtonTool"/>, other tools, or <see cref="ToolBase.StyleSetName"/> or
        /// <see cref="UltraToolbarsManager.Style"/> set to <see cref="ToolbarStyle.Office2K"/> or
        /// <see cref="ToolbarStyle.OfficeXP"/>.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            // No UI role applies on menus.
            get { return null; }
        }
        #endregion //UIRoleOnMenus

        #region UIRoleOnToolbars
        /// <summary>
        /// Overridden. Resolved UIRole based on what has been assigned implicitly <br /><br />
        /// <see cref="UltraToolbarsManager.UIRoleTool"/>, <see cref="Infragistics.Win.AppStyling.UIRole"/> property
        /// set on the <see cref="ButtonTool"/>, other tools, or <see cref="ToolBase.StyleSetName"/> or
        /// <see cref="UltraToolbarsManager.Style"/> set to <see cref="ToolbarStyle.Office2K"/> or
        /// <see cref="ToolbarStyle.OfficeXP"/>.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                StyleUtils.Role appStylingRoleType;

                // Each navigation direction gets its own app styling role so each can be styled
                // separately; any other type falls back to the shared navigation role.
                switch(this.ToolType)
                {
                    case TaskPaneNavigationToolType.Forward:
                        appStylingRoleType = StyleUtils.Role.ToolbarItemTaskPaneNavigationForward;
                        break;
                    case TaskPaneNavigationToolType.Back:
                        appStylingRoleType = StyleUtils.Role.ToolbarItemTaskPaneNavigationBack;
                        break;
                    case TaskPaneNavigationToolType.Home:
                        appStylingRoleType = StyleUtils.Role.ToolbarItemTaskPaneNavigationHome;
                        break;
                    default:
                        appStylingRoleType = StyleUtils.Role.ToolbarItemTaskPaneNavigation;
                        break;
                }

                return StyleUtils.GetRole(
                    this.ToolbarsManagerInControl, appStylingRoleType);
            }
        }
        #endregion //UIRoleOnToolbars

        #region CreateUIAutomationStub
        protected override ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new TaskPaneNavigationToolUiaProviderStub(this);
        }
        #endregion // CreateUIAutomationStub

		#region TaskPaneNavigationToolUiaProviderStub Class
		public class TaskPaneNavigationToolUiaProviderStub : ButtonToolUiaProviderStub
		{
			#region Constructor
			internal TaskPaneNavigationToolUiaProviderStub( TaskPaneNavigationTool tool )
				: base( tool ) {}
			#endregion // Constructor

			protected override string CreateAutomationId()
			{
				// The automation id is the default name, which keeps the id tied to what the tool
				// displays.
				return this.GetDefaultName();
			}

			public override IRawElementProviderFragment GetParent()
			{
				TaskPaneNavigationTool tool = this.Tool as TaskPaneNavigationTool;
				// In the automation tree the tool's parent is the owning task pane, not the
				// toolbar the button sits on.
				return ((IProvideUIAutomation)tool.OwningTaskPaneToolbar).UIAutomationProvider;
			}
		}
		#endregion // TaskPaneNavigationToolUiaProviderStub Class
	}
}
