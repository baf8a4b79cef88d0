// Stand-in for FastColoredTextBoxNS.Style (FastColoredTextBox code editor): the colours and font
// style given to the characters that carry it.
using System.Drawing;

namespace FastColoredTextBoxNS
{
    public class Style
    {
        internal Style(Color? foreColor, Color? backColor, FontStyle fontStyle)
        {
            ForeColor = foreColor;
            BackColor = backColor;
            FontStyle = fontStyle;
        }

        internal Color? ForeColor { get; private set; }

        internal Color? BackColor { get; private set; }

        internal FontStyle FontStyle { get; private set; }
    }
}
