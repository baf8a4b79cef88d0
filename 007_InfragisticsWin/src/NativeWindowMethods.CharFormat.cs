using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	internal static partial class NativeWindowMethods
	{
		#region CHARFORMAT

		/// <summary>
		/// The character formatting a rich edit control asks for with EM_GETCHARFORMAT.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		internal struct CHARFORMAT
		{
			public int cbSize;
			public int dwMask;
			public int dwEffects;
			public int yHeight;
			public int yOffset;
			public int crTextColor;
			public byte bCharSet;
			public byte bPitchAndFamily;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string szFaceName;
		}

		/// <summary>
		/// The extended character formatting: CHARFORMAT followed by weight, spacing, back color,
		/// locale, style, kerning, underline type, animation and revision author.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		internal struct CHARFORMAT2
		{
			public int cbSize;
			public int dwMask;
			public int dwEffects;
			public int yHeight;
			public int yOffset;
			public int crTextColor;
			public byte bCharSet;
			public byte bPitchAndFamily;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string szFaceName;
			public short wWeight;
			public short sSpacing;
			public int crBackColor;
			public int lcid;
			public int dwReserved;
			public short sStyle;
			public short wKerning;
			public byte bUnderlineType;
			public byte bAnimation;
			public byte bRevAuthor;
			public byte bReserved1;
		}

		#endregion // CHARFORMAT
	}
}
