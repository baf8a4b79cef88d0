/*
 * Parses formatted text and returns null for null or empty input.
 */
using System;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.Misc
{
    internal static class TilePanelUtilities
    {
        internal static ParsedFormattedTextValue ParseFormattedText(string value, ParsedFormattedTextValue.ValueType valueType, bool throwError)
        {
            //No need to parse an empty value
            if ((value == null) || (value.Length == 0))
                return null;

            Exception exception;
            ParsedFormattedTextValue parsedValue = ParsedFormattedTextValue.Parse(value, valueType, out exception);

            if (exception == null)
                return parsedValue;

            // A parse error is rethrown only when throwError is true. Otherwise the caller gets
            // null, the same as for empty input.
            if (throwError)
                throw exception;

            return null;
        }
    }
}
