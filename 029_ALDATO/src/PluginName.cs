namespace ALDATO
{
    /// <summary>
    /// Tags under which parts of the program put their messages in the output panel.
    /// </summary>
    internal static class PluginName
    {
        public const string FileIO = "FileIO";
        public const string ValidationComponent = "ValidationComponent";
    }
}
