namespace ALDATO
{
    /// <summary>
    /// Names the project explorer shares with the project document: the command prefix and
    /// command tool keys its handlers are found by, its group and item keys, and the element and
    /// attribute names and XPaths of the project file (default namespace under "ActionNsPrefix").
    /// </summary>
    internal static class NamingConventions
    {
        internal const string CommandPrefix = "CMD_";

        // Command tool keys
        internal const string AddSetupData = "AddSetupData";
        internal const string RenameSetupData = "RenameSetupData";
        internal const string RemoveSetupData = "RemoveSetupData";
        internal const string AddMachineSetup = "AddMachineSetup";
        internal const string RemoveMachineSetup = "RemoveMachineSetup";
        internal const string AddController = "AddController";
        internal const string RemoveController = "RemoveController";
        internal const string CreateNewController = "CreateNewController";
        internal const string AddControllerSetup = "AddControllerSetup";
        internal const string RemoveControllerSetup = "RemoveControllerSetup";
        internal const string AddCustomData = "AddCustomData";
        internal const string RemoveCustomData = "RemoveCustomData";
        internal const string EditCustomData = "EditCustomData";
        internal const string AddExternalComponent = "AddExternalComponent";
        internal const string RemoveExternalComponent = "RemoveExternalComponent";
        internal const string OpenThisFile = "OpenThisFile";

        // Explorer groups and items
        internal const string ProjectSettingsName = "PG_ProjectSettings";
        internal const string BaseDataName = "PG_BaseData";
        internal const string CustomDataName = "PG_CustomData";
        internal const string MachineName = "PI_Machine";
        internal const string ControllerName = "PI_Controller";

        // Elements of the project file, also the base keys of their groups and items
        internal const string SetupDataName = "SetupData";
        internal const string MachineSetupName = "MachineSetup";
        internal const string ControllerSetupName = "ControllerSetup";
        internal const string ExternalComponent = "ExternalComponent";
        internal const string CustomData = "CustomData";

        // Attributes
        internal const string ProjectName = "Title";
        internal const string FileRevision = "FileRevision";
        internal const string Name = "name";
        internal const string FilePath = "filename";
        internal const string Type = "type_id";
        internal const string Scope = "scope";

        // XPaths
        internal const string XPath_UltraExplorerBarGroups_SetupData = "ActionNsPrefix:" + SetupDataName;
        internal const string XPath_UltraExplorerBarItems_MachineSetup = "ActionNsPrefix:" + MachineSetupName;
        internal const string XPath_UltraExplorerBarItems_ControllerSetup = "ActionNsPrefix:" + ControllerSetupName;
        internal const string XPath_Elements_ExternalComponent = "ActionNsPrefix:" + ExternalComponent;
        internal const string XPath_Attributes_SetupData_Name = "ActionNsPrefix:" + SetupDataName + "/@" + Name;
        internal const string XPath_PG_CustomData_n_FORMAT_STRING = "ActionNsPrefix:" + CustomData + "[{0}]";
    }
}
