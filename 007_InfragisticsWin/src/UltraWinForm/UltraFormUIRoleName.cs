/*
 * Holds the role names as public string constants, so the ROLES table in UltraFormStyleUtils and
 * any other code refer to one spelling of each role. Each constant's value equals its own name,
 * and the role and base-role columns of ROLES are built from these constants.
 */
namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
	/// UltraFormUIRoleName Class
	/// </summary>
    public class UltraFormUIRoleName
    {
        #region UltraFormUIRoleName Constants

        // Refer to the UltraFormStyleUtils.cs file for complete information about Roles.

        public const string UltraFormDockArea = "UltraFormDockArea";

        /// <summary>
        /// In ROLES, Vertical is the base role of Left and Right, and Horizontal of Top and Bottom,
        /// and both derive from UltraFormDockArea.
        /// </summary>
        public const string UltraFormDockAreaVertical = "UltraFormDockAreaVertical";

        public const string UltraFormDockAreaHorizontal = "UltraFormDockAreaHorizontal";

        public const string UltraFormDockAreaLeft = "UltraFormDockAreaLeft";

        public const string UltraFormDockAreaRight = "UltraFormDockAreaRight";

        public const string UltraFormDockAreaTop = "UltraFormDockAreaTop";

        public const string UltraFormDockAreaBottom = "UltraFormDockAreaBottom";

        public const string Menu = "Menu";

        public const string UltraFormSystemMenu = "UltraFormSystemMenu";

        public const string UltraFormItemSystemMenu = "UltraFormItemSystemMenu";

        public const string UltraFormItemSystemAction = "UltraFormItemSystemAction";

        public const string UltraFormItemSystemActionClose = "UltraFormItemSystemActionClose";

        public const string UltraFormItemSystemActionMinimize = "UltraFormItemSystemActionMinimize";

        public const string UltraFormItemSystemActionRestore = "UltraFormItemSystemActionRestore";

        public const string UltraFormArea = "UltraFormArea";

        public const string UltraFormCaptionArea = "UltraFormCaptionArea";

        public const string UltraFormCaptionButtonBase = "UltraFormCaptionButtonBase";

        public const string UltraFormCaptionButton = "UltraFormCaptionButton";

        public const string UltraFormCaptionCloseButton = "UltraFormCaptionCloseButton";

        public const string UltraFormCaptionMaximizeButton = "UltraFormCaptionMaximizeButton";

        public const string UltraFormCaptionMinimizeButton = "UltraFormCaptionMinimizeButton";

        public const string UltraFormCaptionRestoreButton = "UltraFormCaptionRestoreButton";

        public const string UltraFormCaptionContextHelpButton = "UltraFormCaptionContextHelpButton";

        /// <summary>
        /// Base role of the five maximized MDI child caption button roles that follow.
        /// </summary>
        public const string UltraFormMaximizedMdiChildCaptionButton = "UltraFormMaximizedMdiChildCaptionButton";

        public const string UltraFormMaximizedMdiChildCaptionCloseButton = "UltraFormMaximizedMdiChildCaptionCloseButton";

        public const string UltraFormMaximizedMdiChildCaptionMaximizeButton = "UltraFormMaximizedMdiChildCaptionMaximizeButton";

        public const string UltraFormMaximizedMdiChildCaptionMinimizeButton = "UltraFormMaximizedMdiChildCaptionMinimizeButton";

        public const string UltraFormMaximizedMdiChildCaptionRestoreButton = "UltraFormMaximizedMdiChildCaptionRestoreButton";

        public const string UltraFormMaximizedMdiChildCaptionContextHelpButton = "UltraFormMaximizedMdiChildCaptionContextHelpButton";

        public const string UltraFormBorder = "UltraFormBorder";

        /// <summary>
        /// In ROLES this is the role name of the UltraFormMdiParentMenuBar enum value.
        /// </summary>
        public const string UltraFormMaximizedMdiChildMenuBar = "UltraFormMaximizedMdiChildMenuBar";

        #endregion UltraFormUIRoleName Constants
        #region Constructor
        /// <summary>
        /// Holds only constants, so no instance can be created.
        /// </summary>
        private UltraFormUIRoleName() { }
        #endregion Constructor
    }
}
