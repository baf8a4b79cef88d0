namespace ALDATO
{
    internal static class StringFormat
    {
        /// <summary>Formats a (resource) text with its arguments.</summary>
        internal static string _(this string format, params object[] args) => string.Format(format, args);
    }
}
