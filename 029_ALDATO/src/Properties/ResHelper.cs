namespace ALDATO.Properties
{
    /// <summary>
    /// Display names kept in the resources.
    /// </summary>
    internal static class ResHelper
    {
        /// <summary>
        /// The resource EN_{enum type}_{member} (e.g. EN_MessageType_Error), or the member's name
        /// when the resources hold none.
        /// </summary>
        public static string EnumName<T>(T value)
        {
            return Resources.ResourceManager.GetString("EN_" + typeof(T).Name + "_" + value, Resources.Culture) ?? value.ToString();
        }
    }
}
