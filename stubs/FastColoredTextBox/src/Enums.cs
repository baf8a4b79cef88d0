// Stand-in for the enumerations of the FastColoredTextBox code editor (FastColoredTextBoxNS).
using System;

namespace FastColoredTextBoxNS
{
    /// <summary>The highlighting rules used: Custom takes them from the box's Description.</summary>
    public enum Language
    {
        Custom
    }

    /// <summary>The part of the text highlighted again on a change.</summary>
    public enum HighlightingRangeType
    {
        AllTextRange
    }

    /// <summary>Style bits of a character, one for each entry of FastColoredTextBox.Styles.</summary>
    [Flags]
    public enum StyleIndex : ushort
    {
        None = 0,
        All = 0xFFFF
    }
}
