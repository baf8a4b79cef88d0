/*
 * Works out the effective look and layout of a single tile. It checks the tile's own
 * UltraTileSettings first, then the owning panel's TileSettings, then application style roles, and
 * finally fixed defaults. Each Resolve method passes one AppearanceData and one requested-flags
 * mask by reference through those sources in a fixed order, and clears a flag itself when it
 * supplies a default. The property getters follow the same tile-then-panel order, and BorderStyle
 * and ShowTileShadow keep resolved values in StyleUtils caches. UltraTileControlUIElement reads
 * these results through the tile's SettingsResolved to pick its border and place its header child
 * element.
 */
namespace Infragistics.Win.Misc
{
	#region Using directives

	using System;
	using System.Drawing;
    using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling;

    using Infragistics.Win.Touch;

    #endregion // Using directives
    #region UltraTileSettingsResolved

    /// <summary>
    /// Holds no settings of its own. Apart from the values cached through StyleUtils, every answer
    /// is recomputed from the wrapped tile and from the panel that owns it, if any, so results
    /// follow later changes to either.
    /// </summary>
    public sealed class UltraTileSettingsResolved
    {
        #region Member Variable Declarations

        /// <summary>
        /// The tile whose settings are resolved; it is set once in the constructor and read by
        /// every member.
        /// </summary>
        private UltraTile tile;

        #endregion // Member Variable Declarations

        #region Constructor

        internal UltraTileSettingsResolved(UltraTile tile)
        {
            this.tile = tile;
        }

        #endregion // Constructor

        #region Methods

        #region ResolveAppearance

        /// <summary>
        /// Public entry point that always fills the BackColor and ImageBackground defaults after
        /// the style and settings sources have run.
        /// </summary>
        public void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveAppearance(ref appearanceData, ref requestedProps, true);
        }

        /// <summary>
        /// With resolveDefaults false, the method returns right after the style-after step. The
        /// BackColor and ImageBackground flags are then left set for the caller to satisfy.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool resolveDefaults)
        {
            // A tile hosted in a panel takes its style resolution order and role from the panel,
            // while a tile with a null Owner uses itself. The cast gives both sides of ?? the same
            // type.
            UltraControlBase owner = (UltraControlBase)this.tile.Owner ?? this.tile;

            // UseStyleBefore and UseStyleAfter decide whether the style role is consulted ahead of
            // the explicit settings, after them, or at both points. That is why the same role call
            // appears twice below.
            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(owner);
            UIRole role = StyleUtils.GetRole(owner, StyleUtils.Role.UltraTile);

            // Skipped when no role is found for the owner; in that case only the settings objects
            // and the defaults contribute.
            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve up the chain, merging in appearance datas for resolution in the correct order
            UltraTileSettings controlSettings = this.tile.Settings;
            // Stays null for a tile without a panel, and every panel step below is guarded by that
            // null check.
            UltraTileSettings panelSettings = null;
            if (this.tile.Owner != null)
                panelSettings = this.tile.Owner.TileSettings;

            // Merge the control setting's appearance
            if (controlSettings.HasAppearance)
                controlSettings.Appearance.MergeData(ref appearanceData, ref requestedProps);

            // Merge the panel's setting's appearance
            if (panelSettings != null && panelSettings.HasAppearance)
                panelSettings.Appearance.MergeData(ref appearanceData, ref requestedProps);

            // Runs after both settings objects, so style values consulted here come after the
            // tile's and the panel's explicit appearances in the order of sources.
            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve defaults for properties that were not resolved
            if (resolveDefaults == false)
                return;

            // BackColor
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                // Reached only while BackColor is still requested after every source has run, so
                // the tile control's own BackColor is the last fallback.
                appearanceData.BackColor = this.tile.BackColor;

                // Clearing the flag tells the caller this property is settled; flags not handled
                // here stay set on return.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // ImageBackground
            if ((requestedProps & AppearancePropFlags.ImageBackground) != 0)
            {
                appearanceData.ImageBackground = this.tile.BackgroundImage;

                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }
        }

        #endregion // ResolveAppearance

        #region ResolveCloseButtonAppearance

        /// <summary>
        /// With hotTrack true, the hot-tracked close-button sources are consulted first and the
        /// normal sources then fill whatever is still requested. With hotTrack false, only the
        /// normal sources are used.
        /// </summary>
        public void ResolveCloseButtonAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
        {
            UltraControlBase owner = (UltraControlBase)this.tile.Owner ?? this.tile;

            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(owner);
            // The style role is picked from the tile's current State, so tiles in different states
            // can resolve different close-button roles.
            UIRole role = StyleUtils.GetRole(owner, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.Close, this.tile.State));

            // Resolve up the chain, merging in appearance datas for resolution in the correct order
            UltraTileSettings controlSettings = this.tile.Settings;
            UltraTileSettings panelSettings = null;
            if (this.tile.Owner != null)
                panelSettings = this.tile.Owner.TileSettings;
            
            if (hotTrack)
            {
                // The hot-track pass uses the same role and the same before/settings/after order,
                // but asks the role for RoleState.HotTracked.
                if (resolutionOrder.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

                if (controlSettings.HasCloseButtonHotTrackAppearance)
                {
                    controlSettings.CloseButtonHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (panelSettings != null && panelSettings.HasCloseButtonHotTrackAppearance)
                {
                    panelSettings.CloseButtonHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (resolutionOrder.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
            }

            // The normal pass runs in both cases, after any hot-track pass, using
            // RoleState.Normal.
            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            if (controlSettings.HasCloseButtonAppearance)
            {
                controlSettings.CloseButtonAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (panelSettings != null && panelSettings.HasCloseButtonAppearance)
            {
                panelSettings.CloseButtonAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve defaults for properties that were not resolved

            // ThemedElementAlpha
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                // Default applied once every source has run, when ThemedElementAlpha is still
                // requested. Unlike ResolveAppearance, this method has no switch to skip defaults.
                appearanceData.ThemedElementAlpha = Alpha.UseAlphaLevel;

                requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
            }
        }

        #endregion // ResolveCloseButtonAppearance

        #region ResolveHeaderAppearance

        /// <summary>
        /// Resolves the header strip with the TileHeader role. HeaderExtent also calls this method
        /// to learn the font and image used to size the header.
        /// </summary>
        public void ResolveHeaderAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            UltraControlBase owner = (UltraControlBase)this.tile.Owner ?? this.tile;

            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(owner);
            UIRole role = StyleUtils.GetRole(owner, StyleUtils.Role.TileHeader);

            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve up the chain, merging in appearance datas for resolution in the correct order
            UltraTileSettings controlSettings = this.tile.Settings;
            UltraTileSettings panelSettings = null;
            if (this.tile.Owner != null)
                panelSettings = this.tile.Owner.TileSettings;
            if (controlSettings.HasHeaderAppearance)
            {
                controlSettings.HeaderAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (panelSettings != null && panelSettings.HasHeaderAppearance)
            {
                panelSettings.HeaderAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve defaults for properties that were not resolved

            // BackColor
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                // The header defaults to the system window colors, not to the tile control's
                // BackColor that ResolveAppearance falls back to.
                appearanceData.BackColor = SystemColors.Window;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // ForeColor
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
            {
                appearanceData.ForeColor = SystemColors.WindowText;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            // TextTrimming
            if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                // Long captions get ellipsis trimming unless some earlier source has already
                // settled TextTrimming.
                appearanceData.TextTrimming = TextTrimming.EllipsisCharacter;

                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }

        #endregion // ResolveHeaderAppearance

        #region ResolveStateChangeButtonLargeAppearance

        /// <summary>
        /// Uses the state-change button role for TileState.Large whatever the tile's current state
        /// is; the caller decides between this method and the Normal variant. The hot-track
        /// layering matches ResolveCloseButtonAppearance.
        /// </summary>
        public void ResolveStateChangeButtonLargeAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
        {
            UltraControlBase owner = (UltraControlBase)this.tile.Owner ?? this.tile;

            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(owner);

            // The role is fixed to the Large state here, unlike the close button, whose role
            // follows this.tile.State.
            UIRole role = StyleUtils.GetRole(owner, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.StateChange, TileState.Large));

            // Resolve up the chain, merging in appearance datas for resolution in the correct order
            UltraTileSettings controlSettings = this.tile.Settings;
            UltraTileSettings panelSettings = null;
            if (this.tile.Owner != null)
                panelSettings = this.tile.Owner.TileSettings;
            
            if (hotTrack)
            {
                if (resolutionOrder.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

                if (controlSettings.HasStateChangeButtonLargeHotTrackAppearance)
                {
                    controlSettings.StateChangeButtonLargeHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (panelSettings != null && panelSettings.HasStateChangeButtonLargeHotTrackAppearance)
                {
                    panelSettings.StateChangeButtonLargeHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (resolutionOrder.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
            }

            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            if (controlSettings.HasStateChangeButtonLargeAppearance)
            {
                controlSettings.StateChangeButtonLargeAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (panelSettings != null && panelSettings.HasStateChangeButtonLargeAppearance)
            {
                panelSettings.StateChangeButtonLargeAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve defaults for properties that were not resolved

            // ThemedElementAlpha
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                appearanceData.ThemedElementAlpha = Alpha.UseAlphaLevel;

                requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
            }
        }

        #endregion // ResolveStateChangeButtonLargeAppearance

        #region ResolveStateChangeButtonNormalAppearance

        /// <summary>
        /// Same layering as the Large variant, but it uses the role and the settings properties for
        /// the state-change button in TileState.Normal.
        /// </summary>
        public void ResolveStateChangeButtonNormalAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
        {
            UltraControlBase owner = (UltraControlBase)this.tile.Owner ?? this.tile;

            ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(owner);
            UIRole role = StyleUtils.GetRole(owner, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.StateChange, TileState.Normal));

            // Resolve up the chain, merging in appearance datas for resolution in the correct order
            UltraTileSettings controlSettings = this.tile.Settings;
            UltraTileSettings panelSettings = null;
            if (this.tile.Owner != null)
                panelSettings = this.tile.Owner.TileSettings;
            
            if (hotTrack)
            {
                if (resolutionOrder.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

                if (controlSettings.HasStateChangeButtonNormalHotTrackAppearance)
                {
                    controlSettings.StateChangeButtonNormalHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (panelSettings != null && panelSettings.HasStateChangeButtonNormalHotTrackAppearance)
                {
                    panelSettings.StateChangeButtonNormalHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
                }

                if (resolutionOrder.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
            }

            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            if (controlSettings.HasStateChangeButtonNormalAppearance)
            {
                controlSettings.StateChangeButtonNormalAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (panelSettings != null && panelSettings.HasStateChangeButtonNormalAppearance)
            {
                panelSettings.StateChangeButtonNormalAppearance.MergeData(ref appearanceData, ref requestedProps);
            }

            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

            // Resolve defaults for properties that were not resolved

            // ThemedElementAlpha
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                appearanceData.ThemedElementAlpha = Alpha.UseAlphaLevel;

                requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
            }
        }
        #endregion // ResolveStateChangeButtonNormalAppearance

        #endregion // Methods

        #region Properties

        #region BorderStyle

        /// <summary>
        /// The tile setting wins, then the panel setting. Only when both are Default is the value
        /// taken from the StyleUtils cache, or computed from the UltraTile role and cached on the
        /// tile.
        /// </summary>
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                object borderStyleResolved;

                // When a cached value exists it is returned at once, so the settings checks below
                // run only when the cache has no entry.
                if (!StyleUtils.GetCachedPropertyVal(this.tile, StyleUtils.CachedProperty.BorderStyle, out borderStyleResolved))
                {
                    // Passed to the cache helper unchanged, because that call is reached only when
                    // neither settings object set a border style.
                    UIElementBorderStyle currentBorderStyle = UIElementBorderStyle.Default;

                    UltraTileSettings controlSettings = this.tile.Settings;

                    // Control settings
                    if (controlSettings.BorderStyle != UIElementBorderStyle.Default)
                        return controlSettings.BorderStyle;

                    UltraTilePanel panel = this.tile.Owner;
                    if (panel != null)
                    {
                        UltraTileSettings panelSettings = panel.TileSettings;

                        // Panel settings
                        if (panelSettings.BorderStyle != UIElementBorderStyle.Default)
                            return panelSettings.BorderStyle;
                    }

                    // Caches the style resolved from the tile's UltraTile role, with None passed
                    // as the final argument.
                    borderStyleResolved = StyleUtils.CacheBorderStylePropertyValue(this.tile, StyleUtils.CachedProperty.BorderStyle, StyleUtils.GetRole(this.tile, StyleUtils.Role.UltraTile), currentBorderStyle, UIElementBorderStyle.None);
                }

                return (UIElementBorderStyle)borderStyleResolved;
            }
        }

        #endregion // BorderStyle

        #region HeaderExtent

        /// <summary>
        /// Returns an explicit extent from the tile or panel settings, scaled for touch mode.
        /// Otherwise it measures the header's buttons, image and caption.
        /// </summary>
        public int HeaderExtent
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify a header extent.
                if (controlSettings.HeaderExtent != 0)
                {
                    // A tile-level extent is scaled only according to the tile settings'
                    // TouchMetricsEnabled.
                    return TouchUtilities.AdjustForTouchMode(controlSettings.TouchMetricsEnabled, controlSettings.HeaderExtent, true);
                }

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    if (panelSettings.HeaderExtent != 0)
                    {
                        // A panel-level extent is scaled when either the panel settings or the
                        // panel itself report touch metrics enabled. The | on two bools works as a
                        // logical or here.
                        return TouchUtilities.AdjustForTouchMode(panelSettings.TouchMetricsEnabled | ownerPanel.AreTouchMetricsEnabled, panelSettings.HeaderExtent, true);
                    }
                }

                // If neither object specifies a header extent, we calculate it ourselves
                int headerExtent = 0;

                // If either the state change button and/or the close button is shown, their 
                // height is a min height for the header.                
                if (this.ShowStateChangeButton || this.ShowCloseButton)
                {
                    // The header must be at least as tall as an 18 pixel header button; touch
                    // scaling is applied to the computed total below.
                    headerExtent = Math.Max(headerExtent, 18);
                }

                // We dimensioned the header to be the larger of the two button heights or the text.                
                AppearanceData appData = new AppearanceData();
                // Only font, image, alignment and trimming are requested, which is what the
                // measurement below needs.
                AppearancePropFlags requestedProps =
                    (AppearancePropFlags.FontData | AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.TextTrimming);

                // Goes through the tile's SettingsResolved, so the measurement uses the same
                // header role and header appearances as ResolveHeaderAppearance.
                this.tile.SettingsResolved.ResolveHeaderAppearance(ref appData, ref requestedProps);

                // GetImage is given the tile's ImageList to look up the resolved image.
                Image img = appData.GetImage(this.tile.ImageList);
                if (null != img)
                    headerExtent = Math.Max(headerExtent, img.Height);

                // Example: with a visible close button, a 16 pixel image and a caption 14 pixels
                // tall, the largest value is 18. With both buttons hidden it would be 16.
                if (null != this.tile.CaptionFormatted)
                {
                    // We need to perform the checks on the control itself
                    Size sizeText = this.tile.CaptionFormatted.CalcSize(
                        this.tile, ref appData, 0, DefaultableBoolean.False);

                    headerExtent = Math.Max(headerExtent, sizeText.Height);
                }

                // The computed extent is scaled by the panel's touch mode, including the 18 pixel
                // button minimum; a tile without a panel gets no touch scaling here.
                if (ownerPanel != null)
                    headerExtent = ownerPanel.AdjustForTouchMode(headerExtent);

                // Can be 0 when no setting, button, image or caption contributes.
                // PositionChildElements then gives the header zero height.
                return headerExtent;
            }
        }
        #endregion // HeaderExtent

        #region HeaderPosition

        /// <summary>
        /// Tile setting first, then panel setting, and Top when both are Default.
        /// </summary>
        public TileHeaderPosition HeaderPosition
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify a header position.
                if (controlSettings.HeaderPosition != TileHeaderPosition.Default)
                    return controlSettings.HeaderPosition;

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    if (panelSettings.HeaderPosition != TileHeaderPosition.Default)
                        return panelSettings.HeaderPosition;
                }

                // Neither objects specifies a header position, so we use the default.
                return TileHeaderPosition.Top;
            }
        }

        #endregion // HeaderPosition

        #region MaximumSize

        /// <summary>
        /// Combines the settings' maximum with the tile control's own MaximumSize one dimension at
        /// a time, where 0 means no limit. Example: control 0 by 300 with settings 200 by 250 gives
        /// width 200 (the control has no width limit) and height min(250, 300) = 250. When both
        /// values for a dimension are 0, the result for it stays 0.
        /// </summary>
        public Size MaximumSize
        {
            get
            {
                Size settingsMaxSize = this.MaximumSizeHelper;

                // Take the control's MaximumSize into account.
                Size controlMaxSize = this.tile.MaximumSize;
                Size newMaxSize = Size.Empty;

                if (controlMaxSize.Width == 0)
                    newMaxSize.Width = settingsMaxSize.Width;
                else if (settingsMaxSize.Width == 0)
                    newMaxSize.Width = controlMaxSize.Width;
                else
                    newMaxSize.Width = Math.Min(settingsMaxSize.Width, controlMaxSize.Width);

                if (controlMaxSize.Height == 0)
                    newMaxSize.Height = settingsMaxSize.Height;
                else if (settingsMaxSize.Height == 0)
                    newMaxSize.Height = controlMaxSize.Height;
                else
                    newMaxSize.Height = Math.Min(settingsMaxSize.Height, controlMaxSize.Height);

                return newMaxSize;
            }
        }

        /// <summary>
        /// Size.IsEmpty is true only when width and height are both 0. So a tile setting such as
        /// 200 by 0 is returned whole, and the panel's height is not consulted.
        /// </summary>
        private Size MaximumSizeHelper
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify a maximum size.
                if (!controlSettings.MaximumSize.IsEmpty)
                    return controlSettings.MaximumSize;

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    if (!panelSettings.MaximumSize.IsEmpty)
                        return panelSettings.MaximumSize;
                }

                // Neither objects specifies a max size
                return Size.Empty;
            }
        }

        #endregion // MaximumSize

        #region ShowCloseButton

        /// <summary>
        /// Tile setting first, then panel setting; the close button stays hidden unless one of them
        /// is set to True.
        /// </summary>
        public bool ShowCloseButton
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify this property.
                if (controlSettings.ShowCloseButton != DefaultableBoolean.Default)
                    return controlSettings.ShowCloseButton == DefaultableBoolean.True;

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    if (panelSettings.ShowCloseButton != DefaultableBoolean.Default)
                        return panelSettings.ShowCloseButton == DefaultableBoolean.True;
                }

                // Neither objects specifies this property
                return false;
            }
        }

        #endregion // ShowCloseButton

        #region ShowStateChangeButton

        /// <summary>
        /// Unlike the close button, the state-change button is shown unless a setting turns it off.
        /// </summary>
        public bool ShowStateChangeButton
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify this property.
                if (controlSettings.ShowStateChangeButton != DefaultableBoolean.Default)
                    return controlSettings.ShowStateChangeButton == DefaultableBoolean.True;

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    if (panelSettings.ShowStateChangeButton != DefaultableBoolean.Default)
                        return panelSettings.ShowStateChangeButton == DefaultableBoolean.True;
                }

                // Neither objects specifies this property, so we use the default.
                return true;
            }
        }

        #endregion // ShowStateChangeButton

        #region ShowTileShadow

        /// <summary>
        /// The tile setting wins. Otherwise the panel's value is resolved and cached on the panel,
        /// and a tile without a panel shows its shadow.
        /// </summary>
        public bool ShowTileShadow
        {
            get
            {
                UltraTileSettings controlSettings = this.tile.Settings;

                // First, see if the control settings specify this property.
                if (controlSettings.ShowTileShadow != DefaultableBoolean.Default)
                    return controlSettings.ShowTileShadow == DefaultableBoolean.True;

                // Then, check the panel settings.
                UltraTilePanel ownerPanel = this.tile.Owner;
                if (ownerPanel != null)
                {
                    UltraTileSettings panelSettings = ownerPanel.TileSettings;

                    // The panel's value is resolved and cached, with True used when it is left at Default.
                    object tileShadowResolved;
                    // The cache is keyed on the panel. Every tile in it that leaves its own
                    // setting at Default shares the same resolved value.
                    if (!StyleUtils.GetCachedPropertyVal(ownerPanel, StyleUtils.CachedProperty.ShowShadows, out tileShadowResolved))
                    {
                        // Stores the panel setting, with True taking the place of Default.
                        tileShadowResolved = StyleUtils.CachePropertyValue(ownerPanel, StyleUtils.CachedProperty.ShowShadows, 
                            panelSettings.ShowTileShadow, DefaultableBoolean.Default, DefaultableBoolean.True);
                    }

                    return DefaultableBoolean.True == (DefaultableBoolean)tileShadowResolved;
                }

                // Neither objects specifies this property, so we use the default.
                return true;
            }
        }

        #endregion // ShowTileShadow

        #endregion // Properties
    }

	#endregion // UltraTileSettingsResolved    
	
	#region UltraTileControlUIElement

	/// <summary>
	/// The main UI element of an UltraTile. It takes its border style, appearance and role from the
	/// tile and places the header child element.
	/// </summary>
	public class UltraTileControlUIElement : ControlUIElementBase
	{
        #region Member Variable Declarations

        /// <summary>
        /// Kept separately from the base class references so tile-specific members can be reached
        /// without casting.
        /// </summary>
        private UltraTile tile;

        #endregion // Member Variable Declarations

        #region Constructor

        /// <summary>
        /// Initializes the main element of the tile.
        /// </summary>
        public UltraTileControlUIElement(UltraTile tile) : base(tile, tile)
        {
            this.tile = tile;
        }

        #endregion // Constructor

        #region Properties

        #region BorderStyle

        /// <summary>
        /// Delegates to SettingsResolved.BorderStyle, which may return a value cached by
        /// StyleUtils.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.tile.SettingsResolved.BorderStyle; }
        }

        #endregion // BorderStyle

        #endregion // Properties
		
		#region Overrides

        #region InitAppearance

        /// <summary>
        /// Tile settings and style run first, and base.InitAppearance only sees the flags still
        /// requested afterwards. The public ResolveAppearance also fills the BackColor and
        /// ImageBackground defaults, so those are settled before the base runs.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.tile.SettingsResolved.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Rebuilds the child list on every layout pass with at most one TileHeaderUIElement,
        /// reused from the previous list when one is found.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Store off the current child elements, so that we can try to reuse them
            // below while we are recreating the child element list.
            UIElementsCollection existingChildElements =
                this.childElementsCollection;

            // Set to null so that when ChildElements property is accessed below,
            // a new children elements collection is created.
            this.childElementsCollection = null;

            Rectangle rect = this.RectInsideBorders;

            TileHeaderPosition headerPosition = this.tile.SettingsResolved.HeaderPosition;

            // When the position is Hidden, the new collection is left without a header child.
            if (TileHeaderPosition.Hidden != headerPosition)
            {
                // Looks for a header among the previous children to reuse; a new one is created
                // only when none is found.
                TileHeaderUIElement header = (TileHeaderUIElement)UIElement.ExtractExistingElement(existingChildElements, typeof(TileHeaderUIElement), true);

                if (null == header)
                    header = new TileHeaderUIElement(this);

                // Example: an inner rectangle of (0, 0, 200, 150) with extent 20 puts the header
                // at (0, 0, 200, 20) for Top and at (0, 130, 200, 20) for Bottom.
                int headerExtent = this.tile.SettingsResolved.HeaderExtent;
                Rectangle headerRect = rect;

                // Only Top and Bottom reshape the header. Any other position that is not Hidden
                // leaves headerRect equal to the whole inner rectangle.
                switch (headerPosition)
                {
                    case TileHeaderPosition.Top:
                        headerRect.Height = headerExtent;
                        rect.Y += headerExtent;
                        rect.Height -= headerExtent;
                        break;
                    case TileHeaderPosition.Bottom:
                        headerRect.Y = headerRect.Bottom - headerExtent;
                        headerRect.Height = headerExtent;
                        rect.Height -= headerExtent;
                        break;
                }

                header.Rect = headerRect;
                // The header is the only child this method adds to the new collection.
                this.ChildElements.Add(header);
            }
        }

        #endregion // PositionChildElements

        #region UIRole (Wrapper for UltraTile.MainRole)

        /// <summary>
        /// Exposes the tile's main role, so code in the base element that asks for a role gets the
        /// tile's.
        /// </summary>
        public override UIRole UIRole
        {
            get { return this.tile.MainRole; }
        }

        #endregion // UIRole (Wrapper for UltraTile.MainRole)
		
		#endregion // Overrides
    }

    #endregion // UltraTileControlUIElement
}
