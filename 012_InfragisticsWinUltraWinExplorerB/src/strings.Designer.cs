namespace Infragistics.Win.UltraWinExplorerBar {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.Win.UltraWinExplorerBar.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AccessibleName_ListBarScrollButton_ScrollDown {
            get {
                return ResourceManager.GetString("AccessibleName_ListBarScrollButton_ScrollDown", resourceCulture);
            }
        }
        
        internal static string AccessibleName_ListBarScrollButton_ScrollUp {
            get {
                return ResourceManager.GetString("AccessibleName_ListBarScrollButton_ScrollUp", resourceCulture);
            }
        }
        
        internal static string ConfirmGroupRemove {
            get {
                return ResourceManager.GetString("ConfirmGroupRemove", resourceCulture);
            }
        }
        
        internal static string ConfirmGroupRemoveTitle {
            get {
                return ResourceManager.GetString("ConfirmGroupRemoveTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmItemRemove {
            get {
                return ResourceManager.GetString("ConfirmItemRemove", resourceCulture);
            }
        }
        
        internal static string ConfirmItemRemoveTitle {
            get {
                return ResourceManager.GetString("ConfirmItemRemoveTitle", resourceCulture);
            }
        }
        
        internal static string ContextMenu_AddGroup {
            get {
                return ResourceManager.GetString("ContextMenu_AddGroup", resourceCulture);
            }
        }
        
        internal static string ContextMenu_AddItem {
            get {
                return ResourceManager.GetString("ContextMenu_AddItem", resourceCulture);
            }
        }
        
        internal static string ContextMenu_LargeImages {
            get {
                return ResourceManager.GetString("ContextMenu_LargeImages", resourceCulture);
            }
        }
        
        internal static string ContextMenu_LargeImagesWithText {
            get {
                return ResourceManager.GetString("ContextMenu_LargeImagesWithText", resourceCulture);
            }
        }
        
        internal static string ContextMenu_LargeImagesWithTextBelow {
            get {
                return ResourceManager.GetString("ContextMenu_LargeImagesWithTextBelow", resourceCulture);
            }
        }
        
        internal static string ContextMenu_RemoveGroup {
            get {
                return ResourceManager.GetString("ContextMenu_RemoveGroup", resourceCulture);
            }
        }
        
        internal static string ContextMenu_RemoveItem {
            get {
                return ResourceManager.GetString("ContextMenu_RemoveItem", resourceCulture);
            }
        }
        
        internal static string ContextMenu_RenameGroup {
            get {
                return ResourceManager.GetString("ContextMenu_RenameGroup", resourceCulture);
            }
        }
        
        internal static string ContextMenu_RenameItem {
            get {
                return ResourceManager.GetString("ContextMenu_RenameItem", resourceCulture);
            }
        }
        
        internal static string ContextMenu_SmallImages {
            get {
                return ResourceManager.GetString("ContextMenu_SmallImages", resourceCulture);
            }
        }
        
        internal static string ContextMenu_SmallImagesWithText {
            get {
                return ResourceManager.GetString("ContextMenu_SmallImagesWithText", resourceCulture);
            }
        }
        
        internal static string CustomVerb_AddGroup {
            get {
                return ResourceManager.GetString("CustomVerb_AddGroup", resourceCulture);
            }
        }
        
        internal static string CustomVerb_AddItem {
            get {
                return ResourceManager.GetString("CustomVerb_AddItem", resourceCulture);
            }
        }
        
        internal static string CustomVerb_DisplayDesignerDialog {
            get {
                return ResourceManager.GetString("CustomVerb_DisplayDesignerDialog", resourceCulture);
            }
        }
        
        internal static string CustomVerb_LoadLayout {
            get {
                return ResourceManager.GetString("CustomVerb_LoadLayout", resourceCulture);
            }
        }
        
        internal static string CustomVerb_RemoveGroup {
            get {
                return ResourceManager.GetString("CustomVerb_RemoveGroup", resourceCulture);
            }
        }
        
        internal static string CustomVerb_RemoveItem {
            get {
                return ResourceManager.GetString("CustomVerb_RemoveItem", resourceCulture);
            }
        }
        
        internal static string CustomVerb_SaveLayout {
            get {
                return ResourceManager.GetString("CustomVerb_SaveLayout", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Collapse {
            get {
                return ResourceManager.GetString("DefaultAction_Collapse", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Expand {
            get {
                return ResourceManager.GetString("DefaultAction_Expand", resourceCulture);
            }
        }
        
        internal static string DefaultAction_Press {
            get {
                return ResourceManager.GetString("DefaultAction_Press", resourceCulture);
            }
        }
        
        internal static string DefaultGroupName {
            get {
                return ResourceManager.GetString("DefaultGroupName", resourceCulture);
            }
        }
        
        internal static string DefaultItemName {
            get {
                return ResourceManager.GetString("DefaultItemName", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cbo_Margins_AllGroups {
            get {
                return ResourceManager.GetString("DesignerDialog_cbo_Margins_AllGroups", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cbo_Margins_Groups {
            get {
                return ResourceManager.GetString("DesignerDialog_cbo_Margins_Groups", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cbo_Margins_ItemAreaInner {
            get {
                return ResourceManager.GetString("DesignerDialog_cbo_Margins_ItemAreaInner", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cbo_Margins_ItemAreaOuter {
            get {
                return ResourceManager.GetString("DesignerDialog_cbo_Margins_ItemAreaOuter", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_ch_SupportThemes {
            get {
                return ResourceManager.GetString("DesignerDialog_ch_SupportThemes", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_AddGroup {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_AddGroup", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_AddItem {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_AddItem", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_Close {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_Close", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_LoadLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_LoadLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_RemoveGroup {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_RemoveGroup", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_RemoveItem {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_RemoveItem", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_ResetMargins {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_ResetMargins", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_SaveLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_SaveLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_cmd_StartImport {
            get {
                return ResourceManager.GetString("DesignerDialog_cmd_StartImport", resourceCulture);
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_cmdAddGroup_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdAddGroup_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Size DesignerDialog_cmdAddGroup_Size {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdAddGroup_Size", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_cmdAddItem_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdAddItem_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Size DesignerDialog_cmdAddItem_Size {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdAddItem_Size", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_cmdRemoveGroup_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdRemoveGroup_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Size DesignerDialog_cmdRemoveGroup_Size {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdRemoveGroup_Size", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_cmdRemoveItem_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdRemoveItem_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Size DesignerDialog_cmdRemoveItem_Size {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_cmdRemoveItem_Size", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static string DesignerDialog_grp_ColumnSpanning {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_ColumnSpanning", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_grp_ExplorerBarLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_ExplorerBarLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_grp_GroupStyle {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_GroupStyle", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_grp_LoadLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_LoadLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_grp_Margins {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_Margins", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_grp_SaveLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_grp_SaveLayout", resourceCulture);
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_label1_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_label1_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_label2_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_label2_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static string DesignerDialog_lbl_AcceptsFocus {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_AcceptsFocus", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_BottomMargin {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_BottomMargin", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ColumnCount {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ColumnCount", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ControlStyle {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ControlStyle", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_GroupLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_GroupLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_GroupStyle1 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_GroupStyle1", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_GroupStyle2 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_GroupStyle2", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ImportDesc1 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ImportDesc1", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ImportDesc2 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ImportDesc2", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ImportStep1 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ImportStep1", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ImportStep2 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ImportStep2", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ImportStep3 {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ImportStep3", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_LeftMargin {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_LeftMargin", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_LoadLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_LoadLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_MarginGroup {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_MarginGroup", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_RightMargin {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_RightMargin", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_SaveLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_SaveLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_TopMargin {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_TopMargin", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lbl_ViewStyle {
            get {
                return ResourceManager.GetString("DesignerDialog_lbl_ViewStyle", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lblColumnSpacing {
            get {
                return ResourceManager.GetString("DesignerDialog_lblColumnSpacing", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lblColumnsSpanned {
            get {
                return ResourceManager.GetString("DesignerDialog_lblColumnsSpanned", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_lblGroupSpacing {
            get {
                return ResourceManager.GetString("DesignerDialog_lblGroupSpacing", resourceCulture);
            }
        }
        
        internal static System.Drawing.Size DesignerDialog_MinimumSize {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_MinimumSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
        
        internal static string DesignerDialog_op_ClearGroups {
            get {
                return ResourceManager.GetString("DesignerDialog_op_ClearGroups", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_op_RetainGroups {
            get {
                return ResourceManager.GetString("DesignerDialog_op_RetainGroups", resourceCulture);
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_picMoveDown_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_picMoveDown_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point DesignerDialog_picMoveUp_Location {
            get {
                object obj = ResourceManager.GetObject("DesignerDialog_picMoveUp_Location", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static string DesignerDialog_Separator_Text {
            get {
                return ResourceManager.GetString("DesignerDialog_Separator_Text", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tab_ControlStyles {
            get {
                return ResourceManager.GetString("DesignerDialog_tab_ControlStyles", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tab_GroupsAndItems {
            get {
                return ResourceManager.GetString("DesignerDialog_tab_GroupsAndItems", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tab_Import {
            get {
                return ResourceManager.GetString("DesignerDialog_tab_Import", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tab_LoadSaveLayout {
            get {
                return ResourceManager.GetString("DesignerDialog_tab_LoadSaveLayout", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tab_MarginsAndSpacing {
            get {
                return ResourceManager.GetString("DesignerDialog_tab_MarginsAndSpacing", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Title {
            get {
                return ResourceManager.GetString("DesignerDialog_Title", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_CantMoveEntry {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_CantMoveEntry", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_CantMoveGroupDown {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_CantMoveGroupDown", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_CantMoveGroupUp {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_CantMoveGroupUp", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_CantMoveItemDown {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_CantMoveItemDown", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_CantMoveItemUp {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_CantMoveItemUp", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_MoveGroupDown {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_MoveGroupDown", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_MoveGroupUp {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_MoveGroupUp", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_MoveItemDown {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_MoveItemDown", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_Tooltip_MoveItemUp {
            get {
                return ResourceManager.GetString("DesignerDialog_Tooltip_MoveItemUp", resourceCulture);
            }
        }
        
        internal static string DesignerDialog_tv_Root {
            get {
                return ResourceManager.GetString("DesignerDialog_tv_Root", resourceCulture);
            }
        }
        
        internal static string ErrorCreatingStream {
            get {
                return ResourceManager.GetString("ErrorCreatingStream", resourceCulture);
            }
        }
        
        internal static string ErrorCreatingStreamTitle {
            get {
                return ResourceManager.GetString("ErrorCreatingStreamTitle", resourceCulture);
            }
        }
        
        internal static string ErrorLoadingStream {
            get {
                return ResourceManager.GetString("ErrorLoadingStream", resourceCulture);
            }
        }
        
        internal static string ErrorLoadingStreamTitle {
            get {
                return ResourceManager.GetString("ErrorLoadingStreamTitle", resourceCulture);
            }
        }
        
        internal static string ErrorSavingStream {
            get {
                return ResourceManager.GetString("ErrorSavingStream", resourceCulture);
            }
        }
        
        internal static string GroupContextMenuAddItem {
            get {
                return ResourceManager.GetString("GroupContextMenuAddItem", resourceCulture);
            }
        }
        
        internal static string Import_CompletedTitle {
            get {
                return ResourceManager.GetString("Import_CompletedTitle", resourceCulture);
            }
        }
        
        internal static string Import_Error {
            get {
                return ResourceManager.GetString("Import_Error", resourceCulture);
            }
        }
        
        internal static string Import_Note {
            get {
                return ResourceManager.GetString("Import_Note", resourceCulture);
            }
        }
        
        internal static string Import_Successful {
            get {
                return ResourceManager.GetString("Import_Successful", resourceCulture);
            }
        }
        
        internal static string LayoutFileNotFound {
            get {
                return ResourceManager.GetString("LayoutFileNotFound", resourceCulture);
            }
        }
        
        internal static string LayoutFileNotFoundTitle {
            get {
                return ResourceManager.GetString("LayoutFileNotFoundTitle", resourceCulture);
            }
        }
        
        internal static string LC_Appearance {
            get {
                return ResourceManager.GetString("LC_Appearance", resourceCulture);
            }
        }
        
        internal static string LC_Behavior {
            get {
                return ResourceManager.GetString("LC_Behavior", resourceCulture);
            }
        }
        
        internal static string LC_Data {
            get {
                return ResourceManager.GetString("LC_Data", resourceCulture);
            }
        }
        
        internal static string LC_Serialization {
            get {
                return ResourceManager.GetString("LC_Serialization", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ActiveGroupChanged {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ActiveGroupChanged", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ActiveGroupChanging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ActiveGroupChanging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ActiveItemChanged {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ActiveItemChanged", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ActiveItemChanging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ActiveItemChanging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ContextMenuInitializing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ContextMenuInitializing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupAdded {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupAdded", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupAdding {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupAdding", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupClick {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupClick", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupCollapsed {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupCollapsed", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupCollapsing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupCollapsing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupDragging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupDragging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupDragOver {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupDragOver", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupDropped {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupDropped", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupEnteredEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupEnteredEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupEnteringEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupEnteringEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupExitedEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupExitedEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupExitingEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupExitingEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupExpanded {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupExpanded", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupExpanding {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupExpanding", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupRemoved {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupRemoved", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_GroupRemoving {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_GroupRemoving", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemAdded {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemAdded", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemAdding {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemAdding", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemCheckStateChanged {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemCheckStateChanged", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemCheckStateChanging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemCheckStateChanging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemClick {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemClick", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemDoubleClick {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemDoubleClick", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemDragging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemDragging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemDragOver {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemDragOver", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemDropped {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemDropped", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemEnteredEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemEnteredEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemEnteringEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemEnteringEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemExitedEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemExitedEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemExitingEditMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemExitingEditMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemRemoved {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemRemoved", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_ItemRemoving {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_ItemRemoving", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationContextMenuInitializing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationContextMenuInitializing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationOptionsDialogDisplaying {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationOptionsDialogDisplaying", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneCollapsed {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneCollapsed", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneCollapsing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneCollapsing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneExpanded {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneExpanded", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneExpanding {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneExpanding", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneFlyoutClosed {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneFlyoutClosed", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplayed {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplayed", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplaying {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplaying", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_OpenInNewWindow {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_OpenInNewWindow", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_SelectedGroupChanged {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_SelectedGroupChanged", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_E_SelectedGroupChanging {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_E_SelectedGroupChanging", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_About {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_About", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_AcceptsFocus {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_AcceptsFocus", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_AnimationEnabled {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_AnimationEnabled", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_AnimationSpeed {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_AnimationSpeed", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Appearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Appearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Appearances {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Appearances", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_AutoScrollStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_AutoScrollStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_BorderStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_BorderStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ColumnCount {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ColumnCount", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ColumnSpacing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ColumnSpacing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Groups {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Groups", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_GroupSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_GroupSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_GroupSpacing {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_GroupSpacing", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ImageListLarge {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ImageListLarge", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ImageListSmall {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ImageListSmall", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ImageSizeLarge {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ImageSizeLarge", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ImageSizeSmall {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ImageSizeSmall", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ImageTransparentColor {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ImageTransparentColor", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ItemSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ItemSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Margins {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Margins", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationAllowGroupReorder {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationAllowGroupReorder", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationCurrentGroupAreaHeaderVisible {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaHeaderVisible", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationCurrentGroupAreaMinHeight {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaMinHeight", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationCurrentGroupAreaUIElement {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaUIElement", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationMaxGroupHeaders {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationMaxGroupHeaders", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationOverflowButtonAreaAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationOverflowButtonAreaUIElement {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaUIElement", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationOverflowButtonAreaVisible {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaVisible", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationOverflowQuickCustomizeButtonUIElement {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationOverflowQuickCustomizeButtonUIElement", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneExpandedState {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneExpandedState", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneExpansionMode {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneExpansionMode", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneExpansionThreshold {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneExpansionThreshold", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneFlyoutMaximumSize {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneFlyoutMaximumSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneFlyoutMinimumSize {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneFlyoutMinimumSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationPaneFlyoutSize {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationPaneFlyoutSize", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NavigationSplitterAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NavigationSplitterAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_NotificationBadgeSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_NotificationBadgeSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_SaveSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_SaveSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_SaveSettingsFormat {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_SaveSettingsFormat", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ScrollBarLook {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ScrollBarLook", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Scrollbars {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Scrollbars", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_SettingsKey {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_SettingsKey", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ShowDefaultContextMenu {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ShowDefaultContextMenu", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_StateButtonCheckStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_StateButtonCheckStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_Style {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_Style", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_UseLargeGroupHeaderImages {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_UseLargeGroupHeaderImages", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_UseLargeNavigationOverflowButtonImages {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_UseLargeNavigationOverflowButtonImages", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBar_P_ViewStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBar_P_ViewStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_ColumnsSpanned {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_ColumnsSpanned", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Enabled {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Enabled", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Expanded {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Expanded", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Items {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Items", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_ItemSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_ItemSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_NotificationBadgeText {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_NotificationBadgeText", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Settings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Settings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Text {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Text", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_ToolTipText {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_ToolTipText", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroup_P_Visible {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroup_P_Visible", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_ActiveAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_ActiveAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_ActiveHeaderAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_ActiveHeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_Appearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_Appearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_EditAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_EditAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_HeaderAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_HeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_HeaderHotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_HeaderHotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_HotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_HotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_ItemAreaAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_ItemAreaAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonHotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonHotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonSelectedAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonSelectedAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaHotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaHotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonHotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonHotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_NavigationPaneHeaderAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneHeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_ScrollButtonAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_ScrollButtonHotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonHotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_SelectedAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_SelectedAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupAppearances_P_SelectedHeaderAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupAppearances_P_SelectedHeaderAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_AllowDrag {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_AllowDrag", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_AllowItemDrop {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_AllowItemDrop", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_AllowItemUncheck {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_AllowItemUncheck", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_AppearancesLarge {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_AppearancesLarge", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_AppearancesSmall {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_AppearancesSmall", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_BorderStyleItemArea {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_BorderStyleItemArea", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_ContainerHeight {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_ContainerHeight", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_HeaderButtonStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_HeaderButtonStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_HeaderVisible {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_HeaderVisible", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_ItemAreaInnerMargins {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_ItemAreaInnerMargins", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_ItemAreaOuterMargins {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_ItemAreaOuterMargins", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_ItemSort {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_ItemSort", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_NavigationAllowHide {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_NavigationAllowHide", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_NavigationPaneCollapsedGroupAreaText {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_NavigationPaneCollapsedGroupAreaText", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_NotificationBadgeSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_NotificationBadgeSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_ShowExpansionIndicator {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_ShowExpansionIndicator", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarGroupSettings_P_Style {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarGroupSettings_P_Style", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_Checked {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_Checked", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_NotificationBadgeText {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_NotificationBadgeText", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_Settings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_Settings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_Text {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_Text", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_ToolTipText {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_ToolTipText", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItem_P_Visible {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItem_P_Visible", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemAppearances_P_ActiveAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemAppearances_P_ActiveAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemAppearances_P_Appearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemAppearances_P_Appearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemAppearances_P_CheckedAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemAppearances_P_CheckedAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemAppearances_P_EditAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemAppearances_P_EditAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemAppearances_P_HotTrackAppearance {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemAppearances_P_HotTrackAppearance", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_AllowDragCopy {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_AllowDragCopy", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_AllowDragMove {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_AllowDragMove", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_AppearancesLarge {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_AppearancesLarge", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_AppearancesSmall {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_AppearancesSmall", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_Enabled {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_Enabled", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_Height {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_Height", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_HotTrackBorderStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_HotTrackBorderStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_HotTrackStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_HotTrackStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_Indent {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_Indent", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_NotificationBadgeSettings {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_NotificationBadgeSettings", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_ReserveImageSpace {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_ReserveImageSpace", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_SeparatorStyle {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_SeparatorStyle", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_Style {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_Style", resourceCulture);
            }
        }
        
        internal static string LD_UltraExplorerBarItemSettings_P_UseDefaultImage {
            get {
                return ResourceManager.GetString("LD_UltraExplorerBarItemSettings_P_UseDefaultImage", resourceCulture);
            }
        }
        
        internal static string LE_CannotModifyInheritedObject {
            get {
                return ResourceManager.GetString("LE_CannotModifyInheritedObject", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_0 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_0", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_1 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_1", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_10 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_10", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_11 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_11", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_12 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_12", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_13 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_13", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_14 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_14", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_15 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_15", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_16 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_16", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_17 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_17", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_18 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_18", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_19 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_19", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_2 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_2", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_20 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_20", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_21 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_21", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_22 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_22", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_23 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_23", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_24 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_24", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_25 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_25", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_26 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_26", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_27 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_27", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_28 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_28", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_29 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_29", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_3 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_3", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_30 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_30", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_31 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_31", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_32 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_32", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_33 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_33", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_34 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_34", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_35 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_35", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_36 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_36", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_37 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_37", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_38 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_38", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_39 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_39", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_4 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_4", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_40 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_40", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_41 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_41", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_42 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_42", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_43 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_43", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_45 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_45", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_46 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_46", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_47 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_47", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_5 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_5", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_6 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_6", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_7 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_7", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_8 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_8", resourceCulture);
            }
        }
        
        internal static string LE_V2_Exception_9 {
            get {
                return ResourceManager.GetString("LE_V2_Exception_9", resourceCulture);
            }
        }
        
        internal static string LER_Exception_1 {
            get {
                return ResourceManager.GetString("LER_Exception_1", resourceCulture);
            }
        }
        
        internal static string LER_Exception_2 {
            get {
                return ResourceManager.GetString("LER_Exception_2", resourceCulture);
            }
        }
        
        internal static string LER_Exception_3 {
            get {
                return ResourceManager.GetString("LER_Exception_3", resourceCulture);
            }
        }
        
        internal static string LER_Exception_4 {
            get {
                return ResourceManager.GetString("LER_Exception_4", resourceCulture);
            }
        }
        
        internal static string LER_Exception_5 {
            get {
                return ResourceManager.GetString("LER_Exception_5", resourceCulture);
            }
        }
        
        internal static string LER_Exception_6 {
            get {
                return ResourceManager.GetString("LER_Exception_6", resourceCulture);
            }
        }
        
        internal static string LER_Exception_CannotActivateItemInCollapsedGroup {
            get {
                return ResourceManager.GetString("LER_Exception_CannotActivateItemInCollapsedGroup", resourceCulture);
            }
        }
        
        internal static string LER_Exception_EditorControl {
            get {
                return ResourceManager.GetString("LER_Exception_EditorControl", resourceCulture);
            }
        }
        
        internal static string ListbarImportCancelled {
            get {
                return ResourceManager.GetString("ListbarImportCancelled", resourceCulture);
            }
        }
        
        internal static string ListbarImportCancelledTitle {
            get {
                return ResourceManager.GetString("ListbarImportCancelledTitle", resourceCulture);
            }
        }
        
        internal static string ListbarImportOrientationError {
            get {
                return ResourceManager.GetString("ListbarImportOrientationError", resourceCulture);
            }
        }
        
        internal static string ListbarImportOrientationErrorTitle {
            get {
                return ResourceManager.GetString("ListbarImportOrientationErrorTitle", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_cmd_Cancel {
            get {
                return ResourceManager.GetString("LoadSaveDialog_cmd_Cancel", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_cmd_Load {
            get {
                return ResourceManager.GetString("LoadSaveDialog_cmd_Load", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_cmd_Save {
            get {
                return ResourceManager.GetString("LoadSaveDialog_cmd_Save", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_FileDialogFilter_Binary {
            get {
                return ResourceManager.GetString("LoadSaveDialog_FileDialogFilter_Binary", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_FileDialogFilter_Xml {
            get {
                return ResourceManager.GetString("LoadSaveDialog_FileDialogFilter_Xml", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_grp_SelectFormat {
            get {
                return ResourceManager.GetString("LoadSaveDialog_grp_SelectFormat", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_lbl_LayoutFilename {
            get {
                return ResourceManager.GetString("LoadSaveDialog_lbl_LayoutFilename", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_LoadTitle {
            get {
                return ResourceManager.GetString("LoadSaveDialog_LoadTitle", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_op_Binary {
            get {
                return ResourceManager.GetString("LoadSaveDialog_op_Binary", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_op_XML {
            get {
                return ResourceManager.GetString("LoadSaveDialog_op_XML", resourceCulture);
            }
        }
        
        internal static string LoadSaveDialog_SaveTitle {
            get {
                return ResourceManager.GetString("LoadSaveDialog_SaveTitle", resourceCulture);
            }
        }
        
        internal static string NavigationContextMenu_NavigationPaneOptions {
            get {
                return ResourceManager.GetString("NavigationContextMenu_NavigationPaneOptions", resourceCulture);
            }
        }
        
        internal static string NavigationContextMenu_OpenInNewWindow {
            get {
                return ResourceManager.GetString("NavigationContextMenu_OpenInNewWindow", resourceCulture);
            }
        }
        
        internal static string NavigationPaneCollapsedGroupArea_ToolTipText {
            get {
                return ResourceManager.GetString("NavigationPaneCollapsedGroupArea_ToolTipText", resourceCulture);
            }
        }
        
        internal static string NavigationPaneExpansionButton_ToolTipText_Collapse {
            get {
                return ResourceManager.GetString("NavigationPaneExpansionButton_ToolTipText_Collapse", resourceCulture);
            }
        }
        
        internal static string NavigationPaneExpansionButton_ToolTipText_Expand {
            get {
                return ResourceManager.GetString("NavigationPaneExpansionButton_ToolTipText_Expand", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_AccessibleDescription {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_AccessibleDescription", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_CancelButton {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_CancelButton", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_Caption {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_Caption", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_Label {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_Label", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_MoveDownButton {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_MoveDownButton", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_MoveDownButton_AccessibleDescription {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_MoveDownButton_AccessibleDescription", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_MoveUpButton {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_MoveUpButton", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_MoveUpButton_AccessibleDescription {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_MoveUpButton_AccessibleDescription", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_OKButton {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_OKButton", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_ResetButton {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_ResetButton", resourceCulture);
            }
        }
        
        internal static string NavigationPaneOptionsDialog_ResetButton_AccessibleDescription {
            get {
                return ResourceManager.GetString("NavigationPaneOptionsDialog_ResetButton_AccessibleDescription", resourceCulture);
            }
        }
        
        internal static string NavigationQuickCustomizeButton_Tooltip {
            get {
                return ResourceManager.GetString("NavigationQuickCustomizeButton_Tooltip", resourceCulture);
            }
        }
        
        internal static string NavigationQuickCustomizeMenu_AddOrRemoveButtons {
            get {
                return ResourceManager.GetString("NavigationQuickCustomizeMenu_AddOrRemoveButtons", resourceCulture);
            }
        }
        
        internal static string NavigationQuickCustomizeMenu_NavigationPaneOptions {
            get {
                return ResourceManager.GetString("NavigationQuickCustomizeMenu_NavigationPaneOptions", resourceCulture);
            }
        }
        
        internal static string NavigationQuickCustomizeMenu_ShowFewerButtons {
            get {
                return ResourceManager.GetString("NavigationQuickCustomizeMenu_ShowFewerButtons", resourceCulture);
            }
        }
        
        internal static string NavigationQuickCustomizeMenu_ShowMoreButtons {
            get {
                return ResourceManager.GetString("NavigationQuickCustomizeMenu_ShowMoreButtons", resourceCulture);
            }
        }
        
        internal static string UltraExplorerBar_Exception_NavigationPaneExpansionThreshold {
            get {
                return ResourceManager.GetString("UltraExplorerBar_Exception_NavigationPaneExpansionThreshold", resourceCulture);
            }
        }
        
        internal static string UltraExplorerBar_Exception_ShowNavigationPaneFlyout_1 {
            get {
                return ResourceManager.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_1", resourceCulture);
            }
        }
        
        internal static string UltraExplorerBar_Exception_ShowNavigationPaneFlyout_2 {
            get {
                return ResourceManager.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_2", resourceCulture);
            }
        }
        
        internal static string UltraExplorerBar_Exception_ShowNavigationPaneFlyout_3 {
            get {
                return ResourceManager.GetString("UltraExplorerBar_Exception_ShowNavigationPaneFlyout_3", resourceCulture);
            }
        }
        
        internal static string UltraExplorerBarGroupSettings_NavigationPaneCollapsedGroupAreaText_DefaultValue {
            get {
                return ResourceManager.GetString("UltraExplorerBarGroupSettings_NavigationPaneCollapsedGroupAreaText_DefaultValue", resourceCulture);
            }
        }
    }
}
