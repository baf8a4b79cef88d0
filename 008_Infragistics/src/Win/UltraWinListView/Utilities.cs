/*
 * Holds one static helper that folds every character of a string into a 32-bit unsigned hash.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Reflection.Emit;

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;		//For easy access to Infragistics.Shared.SR class for getting resource strings.


namespace Infragistics.Win.UltraWinListView
{
    internal sealed class Utilities
    {
        // Computes an FNV-1a hash of the string.
        internal static uint ComputeStringHash(string s)
        {
            // Null stays 0, while an empty string skips the loop and returns the starting value,
            // so the two hash differently.
            uint hashCode = 0;

            if (s != null)
            {
                hashCode = (uint)2166136261;

                for (int i = 0; i < s.Length; i++)
                {
                    // Each char is XORed as a whole 16-bit UTF-16 unit, not as bytes; the product
                    // wraps modulo 2^32.
                    hashCode = ((s[i] ^ hashCode) * 16777619u);
                }
            }

            return hashCode;
        }


    }
}
