/*
 * Resolves how a notification badge on a toolbar tool looks and where it sits, by layering the
 * tool's own badge settings over inherited ones. Each getter first finds the effective tool
 * through OwnerTool, which swaps in the underlying tool when there is one. It checks the tool's
 * instance properties, then its shared properties, and treats a Default value as unset. If neither
 * layer gives a value, it asks the base class to resolve from the tool's parent owner. When the
 * provider is not a tool, each getter falls straight back to the base class behaviour or to the
 * provider's own badge owner.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Class used as the notification request type for the notifications framework
    /// </summary>
    public class ToolNotificationBadgeSettingsResolved : NotificationBadgeSettingsResolved
    {
        #region Private Members

        /// <summary>
        /// Provider passed to the constructor, kept for its ComponentRole and
        /// NotificationBadgeOwner when no tool is involved.
        /// </summary>
        private INotificationBadgeProvider provider;
        /// <summary>
        /// The provider cast to ToolBase, or null when the provider is not a tool; a null here
        /// sends every getter down its non-tool branch.
        /// </summary>
        private ToolBase ownerTool;
        /// <summary>
        /// Effective tool for resolution: the provider tool's UnderlyingTool when that is non-null,
        /// otherwise the provider tool itself, or null when the provider is not a tool.
        /// </summary>
        private ToolBase OwnerTool
        {
            get
            {
                ToolBase t = ownerTool;
                if (t != null)
                {
                    ToolBase overlaidTool = ownerTool.UnderlyingTool;
                    if (overlaidTool != null)
                    {
                        t = overlaidTool;
                    }
                }
                return t;
            }
        }

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">Notification badge provider</param>
        public ToolNotificationBadgeSettingsResolved(INotificationBadgeProvider provider)
            : base(provider)
        {
            // Both fields are set once here and never changed, so every later resolution works
            // against the same provider and tool.
            this.provider = provider;
            ownerTool = this.provider as ToolBase;

            // Role name given to the base class; the BorderStyle getter later reads this.UIRole
            // for the styled border value.
            DefaultUIRoleName = "ToolNotificationBadge";
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region Visibility

        /// <summary>
        /// Gets the resolved value of Visibility based on this instance of NotificationBadgeSettingsResolved object
        /// and the associated resource
        /// </summary>
        public override NotificationBadgeVisibility Visibility
        {
            get
            {
                // Instance settings win over shared settings. For example, instance Visibility
                // Default with shared Visibility set to a non-default value returns the shared
                // value.
                ToolBase t = OwnerTool;
                if (t != null)
                {
                    if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings &&
                        t.InstanceProps.NotificationBadgeSettings.Visibility != NotificationBadgeVisibility.Default)
                    {
                        return t.InstanceProps.NotificationBadgeSettings.Visibility;
                    }
                    else if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings &&
                        t.SharedProps.NotificationBadgeSettings.Visibility != NotificationBadgeVisibility.Default)
                    {
                        return t.SharedProps.NotificationBadgeSettings.Visibility;
                    }
                    else
                    {
                        // Neither layer has a non-default value, so resolution moves to the parent
                        // of ownerTool itself, not the parent of the underlying tool that
                        // OwnerTool may have returned.
                        return base.ResolveVisibility(((INotificationBadgeSettingsOwner)this.ownerTool).Parent);
                    }
                }
                else
                {
                    // Without a tool, resolution starts from whatever the provider reports as its
                    // badge owner.
                    return base.ResolveVisibility(this.provider.NotificationBadgeOwner);
                }
            }
        }

        #endregion // Visibility

        #region BorderStyle

        /// <summary>
        /// Gets the resolved value of BorderStyle based on this instance of NotificationBadgeSettingsResolved object
        /// and the associated resource
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                ToolBase t = OwnerTool;
                // Unlike the other getters, a tool-backed border style is shaped by the
                // component's resolution order, so an application style can override or yield to
                // the tool's settings.
                if (t != null)
                {
                    UIRole role = this.UIRole;
                    ComponentRole component = this.provider.ComponentRole;
                    ResolutionOrderInfo order = component.GetResolutionOrderInfo();
                    // Worked case: with UseStyleBefore true and the role's BorderStyle Solid,
                    // Solid is returned and the tool settings are never read. If the role yields
                    // Default, ResolveBorderStyleForTool is consulted next.
                    UIElementBorderStyle resolved = UIElementBorderStyle.Default;

                    // figure out what to apply first, the style or the setting
                    //
                    if (order.UseStyleBefore)
                        resolved = role.BorderStyle;

                    // apply "inside the control's resolution chain" only if still default 
                    if (order.UseControlInfo && resolved == UIElementBorderStyle.Default)
                        resolved = this.ResolveBorderStyleForTool();

                    // Second chance for the style, used when the order puts styling after the
                    // control's own settings or when nothing earlier resolved.
                    if (order.UseStyleAfter && resolved == UIElementBorderStyle.Default)
                        resolved = role.BorderStyle;

                    // Last resort when neither style nor tool nor parent chain resolved, so the
                    // getter never returns Default from this branch unless DefaultBorderStyle is
                    // itself Default.
                    if (resolved == Infragistics.Win.UIElementBorderStyle.Default)
                        resolved = this.DefaultBorderStyle;

                    return resolved;
                }
                else
                {
                    return base.BorderStyle;
                }
            }
        }

        #endregion // BorderStyle

        #region PreferredDisplayArea

        /// <summary>
        /// Gets the resolved value of PreferredDisplayArea based on this instance of NotificationBadgeSettingsResolved object
        /// and the associated resource
        /// </summary>
        public override DisplayArea PreferredDisplayArea
        {
            get
            {
                ToolBase t = OwnerTool;
                if (t != null)
                {
                    // Same instance-then-shared-then-parent order as Visibility, with
                    // DisplayArea.Default meaning unset at each layer.
                    if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings &&
                        t.InstanceProps.NotificationBadgeSettings.PreferredDisplayArea != DisplayArea.Default)
                    {
                        return t.InstanceProps.NotificationBadgeSettings.PreferredDisplayArea;
                    }
                    else if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings &&
                        t.SharedProps.NotificationBadgeSettings.PreferredDisplayArea != DisplayArea.Default)
                    {
                        return t.SharedProps.NotificationBadgeSettings.PreferredDisplayArea;
                    }
                    else
                    {
                        // When nothing is set explicitly, the base resolution from the parent may
                        // fall through to DefaultPreferredDisplayArea, which this class overrides
                        // below.
                        return base.ResolvePreferredDisplayArea(((INotificationBadgeSettingsOwner)this.ownerTool).Parent);
                    }
                }
                else
                {
                    return base.ResolvePreferredDisplayArea(this.provider.NotificationBadgeOwner);
                }
            }
        }

        #endregion // PreferredDisplayArea

        #region PreferredDisplayPosition

        /// <summary>
        /// Gets the resolved value of PreferredDisplayPosition based on this instance of NotificationBadgeSettingsResolved object
        /// and the associated resource
        /// </summary>
        public override DisplayPosition PreferredDisplayPosition
        {
            get
            {
                ToolBase t = OwnerTool;
                if (t != null)
                {
                    // Same instance-then-shared-then-parent order, with DisplayPosition.Default
                    // meaning unset.
                    if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings &&
                        t.InstanceProps.NotificationBadgeSettings.PreferredDisplayPosition != DisplayPosition.Default)
                    {
                        return t.InstanceProps.NotificationBadgeSettings.PreferredDisplayPosition;
                    }
                    else if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings &&
                        t.SharedProps.NotificationBadgeSettings.PreferredDisplayPosition != DisplayPosition.Default)
                    {
                        return t.SharedProps.NotificationBadgeSettings.PreferredDisplayPosition;
                    }
                    else
                    {
                        return base.ResolvePreferredDisplayPosition(((INotificationBadgeSettingsOwner)this.ownerTool).Parent);
                    }
                }
                else
                {
                    return base.ResolvePreferredDisplayPosition(this.provider.NotificationBadgeOwner);
                }
            }
        }

        #endregion // PreferredDisplayPosition

        #region DisplayShadow

        /// <summary>
        /// Gets the resolved value of DisplayShadow based on this instance of NotificationBadgeSettingsResolved object
        /// and the associated resource
        /// </summary>
        public override DefaultableBoolean DisplayShadow
        {
            get
            {
                ToolBase t = OwnerTool;
                if (t != null)
                {
                    // Same layering for the shadow flag; DefaultableBoolean.Default counts as
                    // unset, so an explicit False on the instance still overrides a shared True.
                    if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings &&
                        t.InstanceProps.NotificationBadgeSettings.DisplayShadow != DefaultableBoolean.Default)
                    {
                        return t.InstanceProps.NotificationBadgeSettings.DisplayShadow;
                    }
                    else if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings &&
                        t.SharedProps.NotificationBadgeSettings.DisplayShadow != DefaultableBoolean.Default)
                    {
                        return t.SharedProps.NotificationBadgeSettings.DisplayShadow;
                    }
                    else
                    {
                        return base.ResolveDisplayShadow(((INotificationBadgeSettingsOwner)this.ownerTool).Parent);
                    }
                }
                else
                {
                    return base.ResolveDisplayShadow(this.provider.NotificationBadgeOwner);
                }
            }
        }

        #endregion // DisplayShadow

        #region ResolveAppearanceForOwner

        /// <summary>
        /// Protected method to resolve the appearance for a specific owner into the given AppearanceData parameter
        /// </summary>
        /// <param name="owner">Notification badge settings owner</param>
        /// <param name="target">Target AppearanceData to resolve into</param>
        /// <param name="flags">AppearancePropFlags to resolve</param>
        protected override void ResolveAppearanceForOwner(INotificationBadgeSettingsOwner owner, ref AppearanceData target,
            ref AppearancePropFlags flags)
        {
            // A null owner contributes nothing, and target and flags come back unchanged.
            if (owner == null)
                return;

            ToolBase t = OwnerTool;
            // When the owner being resolved is the effective tool, its instance settings are
            // merged before its shared settings, so instance appearance is applied first.
            if (t == owner)
            {
                if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings)
                {
                    this.ResolveToolAppearance(t.InstanceProps.NotificationBadgeSettings, ref target, ref flags);
                }
                if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings)
                {
                    this.ResolveToolAppearance(t.SharedProps.NotificationBadgeSettings, ref target, ref flags);
                    // Resolution for the tool stops after its shared settings, and the base owner
                    // walk is not called on this path.
                    return;
                }
            }
            else
            {
                // For any other owner, such as a parent, its settings are merged only when they
                // are ToolNotificationBadgeSettings; any other type becomes null and is skipped
                // inside ResolveToolAppearance.
                ResolveToolAppearance(owner.NotificationBadgeSettings as ToolNotificationBadgeSettings, ref target, ref flags);
                // The base class then applies its own resolution for the same owner on top of the
                // tool-specific merge.
                base.ResolveAppearanceForOwner(owner, ref target, ref flags);
            }
        }

        #endregion // ResolveAppearanceForOwner

        #region MergeDefaultAppearance

        /// <summary>
        /// Used by the ResolveAppearanceForOwner method to merge the specific default appearance into the target AppearanceData
        /// </summary>
        /// <param name="target">Target AppearanceData to merge into</param>
        /// <param name="flags">AppearancePropFlags of the passed in target AppearanceData</param>
        protected override void MergeDefaultAppearance(ref AppearanceData target, ref AppearancePropFlags flags)
        {
            // The font size is touched only while the FontSize flag is still set, meaning no
            // earlier merge has supplied a size.
            if (flags.HasFlag(AppearancePropFlags.FontSize))
            {
                ToolBase t = OwnerTool;
                // Worked case: a tool with UseLargeImages false gets a 6-point badge font. A tool
                // with large images keeps FontSize flagged and takes the base default.
                if (t == null || !t.UseLargeImages)
                {
                    target.FontData.SizeInPoints = 6;
                    // Clearing the flag marks the size as resolved, so the base merge below does
                    // not replace the 6-point value.
                    flags &= ~AppearancePropFlags.FontSize;
                }
            }

            base.MergeDefaultAppearance(ref target, ref flags);
        }

        #endregion // MergeDefaultAppearance

        #region DefaultPreferredDisplayArea

        /// <summary>
        /// Gets or sets the default value of the property when it hasn't been explicitly set or the default value has
        /// been reset
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Infragistics.Win.Notifications.DisplayArea DefaultPreferredDisplayArea
        {
            get
            {
                // Default badge area by tool state: no tool gives ImageArea; small images give
                // ByPassArea for editor tools and ImageArea for others; large images use the base
                // default.
                ToolBase tool = OwnerTool;
                if (tool == null)
                {
					return DisplayArea.ImageArea;
                }
                else if (!tool.UseLargeImages)
                {
                    if (tool is EditorToolBase)
                    {
						return DisplayArea.ByPassArea;
                    }
                    else
                    {
						return DisplayArea.ImageArea;
                    }
                }
                else
                {
                    return base.DefaultPreferredDisplayArea;
                }
            }
            set
            {
                // The setter does not look at the tool and only stores the value in the base
                // class; the getter ignores that value except for large-image tools.
                base.DefaultPreferredDisplayArea = value;
            }
        }

        #endregion // DefaultPreferredDisplayArea

        #endregion // Base Class Overrides

        #region Private Methods

        #region ResolveToolAppearance

        /// <summary>
        /// Merges one settings object's appearances into the target, choosing the size-specific
        /// appearances from the effective tool's UseLargeImages and adding the general Appearance
        /// last.
        /// </summary>
        private void ResolveToolAppearance(ToolNotificationBadgeSettings toolSettings, ref AppearanceData resolvedData, ref AppearancePropFlags flags)
        {
            if (toolSettings != null)
            {
                // Nothing is merged unless at least one of the three appearances exists.
                if (toolSettings.HasAppearanceLarge || toolSettings.HasAppearanceSmall || toolSettings.HasAppearance)
                {
                    ToolBase tool = OwnerTool;
                    if (tool != null)
                    {
                        // A large-image tool merges AppearanceLarge, then AppearanceSmall, with
                        // the same target and flags passed to each. A small-image tool never
                        // consults AppearanceLarge.
                        if (tool.UseLargeImages)
                        {
                            if (toolSettings.HasAppearanceLarge)
                                toolSettings.AppearanceLarge.MergeData(ref resolvedData, ref flags);

                            if (toolSettings.HasAppearanceSmall)
                                toolSettings.AppearanceSmall.MergeData(ref resolvedData, ref flags);
                        }
                        else
                        {
                            if (toolSettings.HasAppearanceSmall)
                                toolSettings.AppearanceSmall.MergeData(ref resolvedData, ref flags);
                        }
                    }

                    // The general Appearance is merged after any size-specific ones, and also when
                    // OwnerTool is null and both size-specific merges are skipped.
                    toolSettings.Appearance.MergeData(ref resolvedData, ref flags);
                }
            }
        }

        #endregion // ResolveToolAppearance

        #region ResolveBorderStyleForTool

        /// <summary>
        /// Supplies the control's own border style to the BorderStyle getter: the instance value,
        /// then the shared value, with Default treated as unset at each step.
        /// </summary>
        private UIElementBorderStyle ResolveBorderStyleForTool()
        {
            ToolBase t = OwnerTool;
            if (t != null)
            {
                if (t.HasInstanceProps && t.InstanceProps.HasNotificationBadgeSettings &&
                    t.InstanceProps.NotificationBadgeSettings.BorderStyle != UIElementBorderStyle.Default)
                {
                    return t.InstanceProps.NotificationBadgeSettings.BorderStyle;
                }
                else if (t.HasSharedProps && t.SharedProps.HasNotificationBadgeSettings &&
                    t.SharedProps.NotificationBadgeSettings.BorderStyle != UIElementBorderStyle.Default)
                {
                    return t.SharedProps.NotificationBadgeSettings.BorderStyle;
                }
            }

            // Reached when neither tool layer sets a border style; like Visibility, it resolves
            // from the parent of ownerTool rather than of the underlying tool.
            return base.ResolveBorderStyle(((INotificationBadgeSettingsOwner)this.ownerTool).Parent);
        }

        #endregion // ResolveBorderStyleForTool

        #endregion // Private Methods

    }
}
