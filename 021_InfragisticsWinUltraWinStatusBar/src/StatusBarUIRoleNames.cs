/*
 * String constants that give each status bar role its registered name. StyleUtils.GetRoleInfo
 * pairs each name with a Role value, a base role, the states it supports and its supported
 * properties.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinStatusBar
{
    // Names of the UI roles used by the status bar elements.
    internal class StatusBarUIRoleNames
    {
        /// <summary>
        /// Same text as StyleUtils.UltraStatusBarRoleName. The role table uses that constant, not
        /// this one, for the StatusBar row.
        /// </summary>
        internal const string StatusBar = "UltraStatusBar";
        internal const string Button = "StatusBarButton";
        /// <summary>
        /// In the role table, these three button elements all take StatusBarButton as their base
        /// role. The state-button and MDI button elements also add the checked states.
        /// </summary>
        internal const string PanelButtonElement = "StatusBarPanelButton";
        internal const string PanelStateButtonElement = "StatusBarPanelStateButton";
        internal const string PanelMdiButton = "StatusBarMdiButton";
        internal const string SizeGrip = "StatusBarSizeGrip";
        internal const string PanelSplitter = "StatusBarPanelSplitterBar";

        /// <summary>
        /// Each panel kind below, from AutoStatusText through Time, uses this name as its base role
        /// in the role table.
        /// </summary>
        internal const string Panel = "StatusBarPanel";

        internal const string PanelAutoStatusText = "StatusBarAutoStatusTextPanel";
        internal const string PanelButton = "StatusBarButtonPanel";
        internal const string PanelCharacterPosition = "StatusBarCharacterPositionPanel";
        internal const string PanelCursorPosition = "StatusBarCursorPositionPanel";
        internal const string PanelControlContainer = "StatusBarControlContainerPanel";
        internal const string PanelDate = "StatusBarDatePanel";
        internal const string PanelKeyState = "StatusBarKeyStatePanel";
        internal const string PanelMarquee = "StatusBarMarqueePanel";
        internal const string PanelMdiList = "StatusBarMdiListPanel";
        internal const string PanelProgress = "StatusBarProgressPanel";
        internal const string PanelStateButton = "StatusBarStateButtonPanel";
        internal const string PanelText = "StatusBarTextPanel";
        internal const string PanelTime = "StatusBarTimePanel";

        /// <summary>
        /// In the role table, the progress bar derives from "Base" and the notification badge from
        /// "NotificationBadge".
        /// </summary>
        internal const string ProgressBar = "StatusBarProgressBar";
        internal const string PanelNotificationBadge = "StatusBarPanelNotificationBadge";

        /// <summary>
        /// The private constructor blocks instances, since the class only holds constants.
        /// </summary>
        private StatusBarUIRoleNames() { }
    }
}
