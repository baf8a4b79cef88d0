/*
 * Resolves a Ribbon caption button's appearance by running a fixed series of phases: Initial, then
 * Pressed and HotTrack when those states apply, then Tool, ToolOwner and Final. Each phase fills
 * the shared AppearanceData and narrows the shared requestedProps by reference, and later phases
 * run only while any requested flags remain. Each phase draws on the component role's app-style
 * settings, on three CaptionButtonsAppearances sets kept by index (0 default, 1 normal, 2
 * maximized MDI child), and on the phase defaults. The role's resolution-order info decides
 * whether the style role is consulted before or after the control's own appearance sets. One image
 * flag is held back until the ToolOwner phase.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;

using Infragistics.Shared;
using Infragistics.Win;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
    #region Ribbon

    /// <summary>
    /// The Ribbon object contains Ribbon Tabs, Caption Buttons and other settings.
    /// </summary>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback
        , IKeyTipContainer
        , INotificationBadgeSettingsOwner
        , IProvideUIAutomation
    {
        #region Constants

        /// <summary>
        /// Bit mask removed from requestedProps before the Initial through Tool phases and restored
        /// before ToolOwner, so that flag skips those phases.
        /// </summary>
        private const AppearancePropFlags CaptionButtonImageFlag = (AppearancePropFlags)0x2000000L;
        /// <summary>
        /// Mask of flags kept out of the owner role lookup in the ToolOwner phase; those bits are
        /// restored afterwards so the Final phase can still resolve them.
        /// </summary>
        private const AppearancePropFlags OwnerImageFlags = (AppearancePropFlags)0xF1C207E41L;

        /// <summary>
        /// Role states passed to UIRole.ResolveAppearance: NormalRoleState in the Tool and
        /// ToolOwner phases, HotTrackRoleState and PressedRoleState in their phases, and
        /// ActiveToolRoleState in the Tool phase when the button is drawn as active.
        /// </summary>
        private const RoleState NormalRoleState = (RoleState)1;
        private const RoleState HotTrackRoleState = (RoleState)4;
        private const RoleState PressedRoleState = (RoleState)8;
        private const RoleState ActiveToolRoleState = (RoleState)16;

        #endregion Constants

        #region CaptionButtonsAppearances

        /// <summary>
        /// Indicates whether the object has any <see cref="CaptionButtonsAppearances"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCaptionButtonsAppearances { get { return GetHasCaptionButtonsAppearances(1); } }

        /// <summary>
        /// Used to determine whether the <see cref="CaptionButtonsAppearances"/> property should be serialized
        /// by a designer.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCaptionButtonsAppearances() { return this.GetShouldSerializeCaptionButtonsAppearances(1); }

        /// <summary>
        /// Resets the <see cref="CaptionButtonsAppearances"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaptionButtonsAppearances() { this.ResetCaptionButtonsAppearances(1); }

        #endregion // CaptionButtonsAppearances

        #region DefaultCaptionButtonsAppearances

        /// <summary>
        /// Returns a collection of <see cref="CaptionButtonsAppearances"/> used to resolve caption buttons when <see cref="UltraToolbarsManager.RibbonSettings"/>
        /// <see cref="RibbonSettings.CaptionButtonAppearancesUsed"/> <b>Provide it</b>, but does not provide any appearances for a specific button state and button state/menu
        /// combination.
        /// </summary>
        /// <remarks>
        /// <p class="body">Appearances defined in these objects are used to resolve caption button appearances for states and state/menu combinations that have not 
        /// had appearances defined in <see cref="CaptionButtonsAppearances"/> and <see cref="MaximizedMdiChildFormCaptionButtonsAppearances"/> objects.</p>
        /// </remarks>
        /// <seealso cref="RibbonSettings.CaptionButtonAppearancesUsed"/>
        [LocalizedDescription("LD_UltraToolbarsManager_P_DefaultCaptionButtonsAppearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CaptionButtonsAppearances DefaultCaptionButtonsAppearances { get { return this.GetCaptionButtonsAppearances(0); } }

        /// <summary>
        /// Indicates whether the object has any <see cref="DefaultCaptionButtonsAppearances"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDefaultCaptionButtonsAppearances { get { return GetHasCaptionButtonsAppearances(0); } }

        /// <summary>
        /// Used to determine whether the <see cref="DefaultCaptionButtonsAppearances"/> property should be serialized
        /// by a designer.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDefaultCaptionButtonsAppearances() { return this.GetShouldSerializeCaptionButtonsAppearances(0); }

        /// <summary>
        /// Resets the <see cref="DefaultCaptionButtonsAppearances"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDefaultCaptionButtonsAppearances() { this.ResetCaptionButtonsAppearances(0); }

        #endregion // DefaultCaptionButtonsAppearances

        #region MaximizedMdiChildFormCaptionButtonsAppearances

        /// <summary>
        /// Returns a collection of <see cref="CaptionButtonsAppearances"/> for a maximized mdi child form. This is only used when 
        /// <see cref="UltraToolbarsManager.RibbonSettings"/> <see cref="RibbonSettings.CaptionButtonsLocation"/> is set to <see cref="CaptionButtonsLocation.MainRibbonTabHeader"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">CaptionButtonsAppearances are used to define appearance settings for caption buttons based on their state.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraToolbarsManager_P_MaximizedMdiChildFormCaptionButtonsAppearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CaptionButtonsAppearances MaximizedMdiChildFormCaptionButtonsAppearances { get { return this.GetCaptionButtonsAppearances(2); } }

        /// <summary>
        /// Indicates whether the object has any <see cref="MaximizedMdiChildFormCaptionButtonsAppearances"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMaximizedMdiChildFormCaptionButtonsAppearances { get { return this.GetHasCaptionButtonsAppearances(2); } }

        /// <summary>
        /// Used to determine whether the <see cref="MaximizedMdiChildFormCaptionButtonsAppearances"/> property should be serialized
        /// by a designer.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances() { return this.GetShouldSerializeCaptionButtonsAppearances(2); }

        /// <summary>
        /// Resets the <see cref="MaximizedMdiChildFormCaptionButtonsAppearances"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximizedMdiChildFormCaptionButtonsAppearances() { this.ResetCaptionButtonsAppearances(2); }

        #endregion // MaximizedMdiChildFormCaptionButtonsAppearances

        #region SuppressGlowDictionary

        /// <summary>
        /// Per-button flags keyed by SystemButtonId. The dictionary is created lazily, so callers
        /// get an empty dictionary rather than null on first access.
        /// </summary>
        internal Dictionary<SystemButtonId, bool> SuppressGlowDictionary
        {
            get
            {
                // The backing field stays null until first read, and the same instance is reused
                // after that.
                if (suppressGlowDictionary == null)
                {
                    suppressGlowDictionary = new Dictionary<SystemButtonId, bool>();
                }
                return suppressGlowDictionary;
            }
        }

        #endregion // SuppressGlowDictionary

        #region Private Methods

        #region ResolveCaptionButtonAppearance

        /// <summary>
        /// Fills appearance for the requested properties of one caption button. Phases are tried
        /// from most specific (pressed, hot-tracked) to most general (defaults), and each runs only
        /// if flags are still requested. Example: with drawAsPressed and drawAsActive both true,
        /// the order is Initial, Pressed, HotTrack, Tool, ToolOwner, Final. Any flag an earlier
        /// phase clears is not asked of later ones.
        /// </summary>
        internal void ResolveCaptionButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, UIElementButtonStyle buttonStyle, int menuID)
        {
            // Nothing requested means nothing to resolve, and none of the phases run.
            if (requestedProps == AppearancePropFlags.None)
                return;

            UIRole ownerUIRole = null;

            // A single phase info object is shared by every phase. SetPhase changes only its
            // current phase, and menuID is cast to SystemButtonId so that it can select which
            // button's entry to read from the appearance sets.
            ResolveCaptionButtonAppearancePhaseInfo phaseInfo = new ResolveCaptionButtonAppearancePhaseInfo(role, ownerUIRole, drawAsActive, drawAsPressed, isActiveTool, isMaximizedMdiChild, (SystemButtonId)menuID, buttonStyle);

            // remove the flags we don't want to resolve more than once
            AppearancePropFlags imageFlags = requestedProps & CaptionButtonImageFlag;
            // The image bit is saved in imageFlags and cleared here. Example: if requestedProps
            // holds that bit plus others, only the others go through the Initial through Tool
            // phases.
            requestedProps &= ~CaptionButtonImageFlag;

            // The image bit may have been the only flag requested, in which case the early phases
            // are skipped entirely.
            if (requestedProps != AppearancePropFlags.None)
            {
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.Initial);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // The Pressed phase runs before HotTrack, so a button that is both pressed and
            // hot-tracked takes pressed appearances for any flags the Pressed phase resolves.
            if (drawAsPressed && requestedProps != AppearancePropFlags.None)
            {
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.Pressed);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // HotTrack only resolves flags that the Pressed phase (if it ran) left unresolved.
            if (drawAsActive && requestedProps != AppearancePropFlags.None)
            {
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.HotTrack);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // The Tool phase runs for every button state and covers the normal (non-pressed,
            // non-hot) appearance.
            if (requestedProps != AppearancePropFlags.None)
            {
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.Tool);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // resolve the image before we get the owner's appearance
            requestedProps |= imageFlags;

            // resolve the toolOwner's appearance
            if (requestedProps != AppearancePropFlags.None)
            {
                // The image bit restored just above now joins any leftover flags. The ToolOwner
                // phase resolves it together with the owner-level settings.
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.ToolOwner);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // The Final phase applies the phase defaults to whatever no earlier source supplied.
            if (requestedProps != AppearancePropFlags.None)
            {
                phaseInfo.SetPhase(CaptionButtonAppearanceResolutionPhase.Final);
                this.ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }
        }

        /// <summary>
        /// Resolves one phase, chosen by phaseInfo.Phase, into appearance. Pass resolveDefaults as
        /// false to consult only the role and the appearance sets and skip
        /// ResolveCaptionButtonAppearancePhaseDefaults.
        /// </summary>
        internal void ResolveCaptionButtonAppearancePhase(ref ResolveCaptionButtonAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults = true)
        {
            // The toolbars manager's component role decides the resolution order. UseStyleBefore
            // lets the app-style role win over the control's appearance sets, UseStyleAfter lets
            // it fill only what those sets left, and UseControlInfo decides whether the sets are
            // read at all.
            var roleMap = ((UltraStylableComponent)this.ToolbarsManager).ComponentRole.GetResolutionOrderInfo();
            var role = phaseInfo.UIRole;

            switch (phaseInfo.Phase)
            {
                // The Initial phase only applies defaults; no role or appearance set is consulted.
                case CaptionButtonAppearanceResolutionPhase.Initial:
                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    break;
                // HotTrack order: style role (before), then the control's appearance sets, then
                // style role (after), then defaults.
                case CaptionButtonAppearanceResolutionPhase.HotTrack:

                    if (roleMap.UseStyleBefore)
                        role.ResolveAppearance(ref appearance, ref requestedProps, HotTrackRoleState);
                    if (roleMap.UseControlInfo)
                    {
                        // A maximized MDI child reads the maximized set; any other button reads
                        // the normal set. Either way, the default set is read next for flags still
                        // requested.
                        if (phaseInfo.IsMaximizedMdiChild)
                        {
                            if (this.HasMaximizedMdiChildFormCaptionButtonsAppearances)
                                this.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
                        }
                        else
                        {
                            if (this.HasCaptionButtonsAppearances)
                                this.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
                        }

                        if (this.HasDefaultCaptionButtonsAppearances)
                            this.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
                    }
                    if (roleMap.UseStyleAfter)
                        role.ResolveAppearance(ref appearance, ref requestedProps, HotTrackRoleState);

                    // Defaults come last in this phase, after the role and all appearance sets.
                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    break;
                // Same sequence as HotTrack, but with PressedRoleState and the Pressed entries of
                // each appearance set.
                case CaptionButtonAppearanceResolutionPhase.Pressed:

                    if (roleMap.UseStyleBefore)
                        role.ResolveAppearance(ref appearance, ref requestedProps, PressedRoleState);
                    if (roleMap.UseControlInfo)
                    {
                        if (phaseInfo.IsMaximizedMdiChild)
                        {
                            if (this.HasMaximizedMdiChildFormCaptionButtonsAppearances)
                                this.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
                        }
                        else
                        {
                            if (this.HasCaptionButtonsAppearances)
                                this.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
                        }
                        if (this.HasDefaultCaptionButtonsAppearances)
                            this.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
                    }
                    if (roleMap.UseStyleAfter)
                        role.ResolveAppearance(ref appearance, ref requestedProps, PressedRoleState);

                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    break;
                // The Tool phase resolves the active-tool role state first, then defaults, then
                // the normal-state role and the appearance sets. Unlike HotTrack and Pressed,
                // defaults here come before the appearance sets.
                case CaptionButtonAppearanceResolutionPhase.Tool:
                    // The active-tool state is resolved only for buttons drawn as active. Either
                    // style-order flag enables it, because there is no control-level counterpart
                    // to place it before or after.
                    if (phaseInfo.DrawAsActive)
                    {
                        if (roleMap.UseStyleBefore || roleMap.UseStyleAfter)
                            role.ResolveAppearance(ref appearance, ref requestedProps, ActiveToolRoleState);
                    }
                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

                    if (roleMap.UseStyleBefore)
                        role.ResolveAppearance(ref appearance, ref requestedProps, NormalRoleState);
                    if (roleMap.UseControlInfo)
                    {
                        if (phaseInfo.IsMaximizedMdiChild)
                        {
                            if (this.HasMaximizedMdiChildFormCaptionButtonsAppearances)
                                this.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
                        }
                        else
                        {
                            if (this.HasCaptionButtonsAppearances)
                                this.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
                        }
                        if (this.HasDefaultCaptionButtonsAppearances)
                            this.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, CaptionButtonAppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
                    }
                    if (roleMap.UseStyleAfter)
                        role.ResolveAppearance(ref appearance, ref requestedProps, NormalRoleState);

                    break;
                // The ToolOwner phase lets the button's own role fill normal-state values first
                // (when styles come after), then defaults. After that, the owner role is asked for
                // the remaining flags, minus the owner image mask.
                case CaptionButtonAppearanceResolutionPhase.ToolOwner:
                    if (roleMap.UseStyleAfter)
                        role.ResolveAppearance(ref appearance, ref requestedProps, NormalRoleState);

                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

                    // remove the flags we don't want to resolve more than once
                    AppearancePropFlags imageFlags = requestedProps & OwnerImageFlags;
                    // Clears the masked bits from requestedProps while the owner role resolves.
                    // The bits saved in imageFlags are added back at the end of the case.
                    requestedProps &= (AppearancePropFlags)~(int)imageFlags;

                    // Both the before and after checks call the same owner role with the same
                    // state. The owner role is used only when phaseInfo carries one.
                    if (roleMap.UseStyleBefore && phaseInfo.OwnerUIRole != null)
                        phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, NormalRoleState);
                    if (roleMap.UseStyleAfter && phaseInfo.OwnerUIRole != null)
                        phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, NormalRoleState);

                    // Restores the held-back flags so the Final phase can still resolve them
                    // through defaults.
                    requestedProps |= imageFlags;
                    break;
                // The last fallback for any flag still requested; it applies defaults only when
                // resolveDefaults is true.
                case CaptionButtonAppearanceResolutionPhase.Final:

                    if (resolveDefaults)
                        this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    break;
            }
        }
        #endregion ResolveCaptionButtonAppearance

        #endregion Private Methods
    }

    #endregion Ribbon
}
