namespace ALDATO
{
    internal static class StringFormat
    {
        /// <summary>Formats a (resource) text with its arguments.</summary>
        internal static string _(this string format, params object[] args) => string.Format(format, args);

        /// <summary>The text, or null when it is empty (a document field left blank is not written).</summary>
        internal static string NullIfEmpty(this string text) => string.IsNullOrEmpty(text) ? null : text;
    }
}
