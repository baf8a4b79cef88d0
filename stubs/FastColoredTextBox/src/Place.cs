// Stand-in for FastColoredTextBoxNS.Place (FastColoredTextBox code editor): a position in the text
// as a character index within a line and a line index, both counted from 0.
using System;

namespace FastColoredTextBoxNS
{
    public struct Place : IEquatable<Place>
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }

        public bool Equals(Place other)
        {
            return iChar == other.iChar && iLine == other.iLine;
        }

        public override bool Equals(object obj)
        {
            return obj is Place && Equals((Place)obj);
        }

        public override int GetHashCode()
        {
            return iLine * 397 ^ iChar;
        }

        public static bool operator ==(Place left, Place right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Place left, Place right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            return "(" + iChar + "," + iLine + ")";
        }
    }
}
