/*
 * Declares the native structures, flag enums, theme part and state ids, and P/Invoke entry points
 * used by the themed drawing. uxtheme supplies theme handles, drawing and metrics, gdi32 supplies
 * DC state and bitmap details, and kernel32 and user32 read resources out of a loaded module.
 * Theme handles come from OpenThemeData and are released with CloseThemeData, and the part and
 * state enums give the int ids passed with them. The private externs are reached only through
 * internal wrappers that first test IsWin32Available. When it is false, a wrapper returns what a
 * failed native call returns, and most resource wrappers also skip the call when the handle they
 * depend on is zero.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Infragistics.Win
{
	public static partial class XPThemes
	{
		/// <summary>
		/// The uxtheme declarations, theme parts and states, and the few GDI and resource calls
		/// the themed items use. They are reached only while ThemesSupported is true, that is on
		/// Windows; the library calls that are not behind that test answer as a failed call does
		/// elsewhere.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		public static class NativeWindowMethods
		{
			#region Structs

			/// <summary>
			/// Sequential layout keeps the four edges in the native order left, top, right, bottom,
			/// so the struct can go by ref to the uxtheme calls. Right and bottom are exclusive
			/// edges.
			/// </summary>
			[StructLayout( LayoutKind.Sequential )]
			public struct RECT
			{
				public int left;
				public int top;
				public int right;
				public int bottom;

				public RECT( int left, int top, int right, int bottom )
				{
					this.left = left;
					this.top = top;
					this.right = right;
					this.bottom = bottom;
				}

				/// <summary>
				/// Rectangle.Right and Bottom are already Left + Width and Top + Height. So
				/// Rectangle(10, 20, 30, 40) becomes left 10, top 20, right 40, bottom 60, and Rect
				/// turns that back into the same rectangle.
				/// </summary>
				public RECT( Rectangle rect )
					: this( rect.Left, rect.Top, rect.Right, rect.Bottom )
				{
				}

				public Rectangle Rect
				{
					get { return Rectangle.FromLTRB( this.left, this.top, this.right, this.bottom ); }
				}
			}

			/// <summary>
			/// Filled through the ref argument of GetThemePartSize with the part's width and
			/// height.
			/// </summary>
			[StructLayout( LayoutKind.Sequential )]
			public struct SIZE
			{
				public int Width;
				public int Height;
			}

			/// <summary>
			/// Receives a bitmap's description from GetBitmap. bmBits is an IntPtr, so the struct's
			/// size, which callers pass as the size argument, differs between 32-bit and 64-bit
			/// processes.
			/// </summary>
			[StructLayout( LayoutKind.Sequential )]
			public struct BITMAP
			{
				public int bmType;
				public int bmWidth;
				public int bmHeight;
				public int bmWidthBytes;
				public short bmPlanes;
				public short bmBitsPixel;
				public IntPtr bmBits;
			}

			#endregion // Structs

			#region Enums

			/// <summary>
			/// Values for DrawThemeEdge's uint edge argument, hence the base type. The combined
			/// styles are unions of outer and inner bits: EDGE_ETCHED is 0x0002 | 0x0004 = 0x0006,
			/// and EDGE_BUMP is 0x0001 | 0x0008 = 0x0009.
			/// </summary>
			[Flags]
			public enum BorderEdge : uint
			{
				BDR_RAISEDOUTER = 0x0001,
				BDR_SUNKENOUTER = 0x0002,
				BDR_RAISEDINNER = 0x0004,
				BDR_SUNKENINNER = 0x0008,
				BDR_RAISED = BDR_RAISEDOUTER | BDR_RAISEDINNER,
				BDR_SUNKEN = BDR_SUNKENOUTER | BDR_SUNKENINNER,
				EDGE_RAISED = BDR_RAISED,
				EDGE_SUNKEN = BDR_SUNKEN,
				EDGE_ETCHED = BDR_SUNKENOUTER | BDR_RAISEDINNER,
				EDGE_BUMP = BDR_RAISEDOUTER | BDR_SUNKENINNER,
			}

			/// <summary>
			/// Values for DrawThemeEdge's uint flags argument. BF_RECT is all four side bits,
			/// 0x0001 | 0x0002 | 0x0004 | 0x0008 = 0x000F, and the higher bits combine with it.
			/// </summary>
			[Flags]
			public enum BorderFlags : uint
			{
				BF_LEFT = 0x0001,
				BF_TOP = 0x0002,
				BF_RIGHT = 0x0004,
				BF_BOTTOM = 0x0008,
				BF_RECT = BF_LEFT | BF_TOP | BF_RIGHT | BF_BOTTOM,
				BF_MIDDLE = 0x0800,
				BF_SOFT = 0x1000,
				BF_ADJUST = 0x2000,
				BF_FLAT = 0x4000,
				BF_MONO = 0x8000,
			}

			[Flags]
			public enum TextFlags : uint
			{
				/// <summary>
				/// Left is zero, so it is simply what remains when neither DT_CENTER nor DT_RIGHT
				/// is set; OR-ing it into other flags changes nothing.
				/// </summary>
				Left = 0x00000000,
				DT_LEFT = Left,
				DT_CENTER = 0x00000001,
				DT_RIGHT = 0x00000002,
				DT_VCENTER = 0x00000004,
				DT_BOTTOM = 0x00000008,
				ExpandTabs = 0x00000040,
				NoPrefix = 0x00000800,
				DT_PATH_ELLIPSIS = 0x00004000,
				DT_END_ELLIPSIS = 0x00008000,
				DT_WORD_ELLIPSIS = 0x00040000,
				// The theme text calls take Unicode text, so there is no conversion to turn off.
				NoClientAnsiConversion = 0x00000000,
			}

			/// <summary>
			/// Passed to GetThemePartSize to choose which of the part's sizes is returned.
			/// </summary>
			public enum ThemeSize
			{
				TS_MIN = 0,
				TS_TRUE = 1,
				TS_DRAW = 2,
			}

			/// <summary>
			/// Options and image kinds for LoadImage, declared as uint like the native parameters.
			/// </summary>
			[Flags]
			public enum LoadImageOptions : uint
			{
				DEFAULTCOLOR = 0x0000,
				CREATEDIBSECTION = 0x2000,
			}

			public enum ResourceImageType : uint
			{
				IMAGE_BITMAP = 0,
				IMAGE_ICON = 1,
				IMAGE_CURSOR = 2,
			}

			/// <summary>
			/// These part and state ids go to the uxtheme calls as int partId and stateId, so each
			/// value needs an int cast. Every id starts at 1.
			/// </summary>
			public enum BUTTONPARTS { BP_PUSHBUTTON = 1, BP_RADIOBUTTON = 2, BP_CHECKBOX = 3, BP_GROUPBOX = 4, BP_USERBUTTON = 5 }
			public enum PUSHBUTTONSTATES { PBS_NORMAL = 1, PBS_HOT = 2, PBS_PRESSED = 3, PBS_DISABLED = 4, PBS_DEFAULTED = 5 }
			public enum RADIOBUTTONSTATES
			{
				RBS_UNCHECKEDNORMAL = 1, RBS_UNCHECKEDHOT = 2, RBS_UNCHECKEDPRESSED = 3, RBS_UNCHECKEDDISABLED = 4,
				RBS_CHECKEDNORMAL = 5, RBS_CHECKEDHOT = 6, RBS_CHECKEDPRESSED = 7, RBS_CHECKEDDISABLED = 8,
			}
			/// <summary>
			/// The states come in groups of four (normal, hot, pressed, disabled) for unchecked,
			/// checked and mixed, so a state is group × 4 + offset. For example, checked hot is 1 ×
			/// 4 + 2 = 6.
			/// </summary>
			public enum CHECKBOXSTATES
			{
				CBS_UNCHECKEDNORMAL = 1, CBS_UNCHECKEDHOT = 2, CBS_UNCHECKEDPRESSED = 3, CBS_UNCHECKEDDISABLED = 4,
				CBS_CHECKEDNORMAL = 5, CBS_CHECKEDHOT = 6, CBS_CHECKEDPRESSED = 7, CBS_CHECKEDDISABLED = 8,
				CBS_MIXEDNORMAL = 9, CBS_MIXEDHOT = 10, CBS_MIXEDPRESSED = 11, CBS_MIXEDDISABLED = 12,
			}
			public enum GROUPBOXSTATES { GBS_NORMAL = 1, GBS_DISABLED = 2 }
			public enum COMBOBOXPARTS { CP_DROPDOWNBUTTON = 1 }
			public enum COMBOBOXSTATES { CBXS_NORMAL = 1, CBXS_HOT = 2, CBXS_PRESSED = 3, CBXS_DISABLED = 4 }
			public enum EDITPARTS { EP_EDITTEXT = 1 }
			public enum EDITTEXTSTATES { ETS_NORMAL = 1, ETS_HOT = 2, ETS_SELECTED = 3, ETS_DISABLED = 4, ETS_FOCUSED = 5, ETS_READONLY = 6 }
			public enum HEADERPARTS { HP_HEADERITEM = 1, HP_HEADERITEMLEFT = 2, HP_HEADERITEMRIGHT = 3, HP_HEADERSORTARROW = 4 }
			public enum HEADERSTATES { HIS_NORMAL = 1, HIS_HOT = 2, HIS_PRESSED = 3 }
			public enum HEADERSORTARROWSTATES { HSAS_SORTEDUP = 1, HSAS_SORTEDDOWN = 2 }
			public enum PROGRESSPARTS { PP_BAR = 1, PP_BARVERT = 2, PP_CHUNK = 3, PP_CHUNKVERT = 4 }
			public enum REBARPARTS { RP_GRIPPER = 1, RP_GRIPPERVERT = 2, RP_BAND = 3, RP_CHEVRON = 4, RP_CHEVRONVERT = 5 }
			public enum CHEVRONSTATES { CHEVS_NORMAL = 1, CHEVS_HOT = 2, CHEVS_PRESSED = 3 }
			public enum SCROLLBARPARTS
			{
				SBP_ARROWBTN = 1, SBP_THUMBBTNHORZ = 2, SBP_THUMBBTNVERT = 3, SBP_LOWERTRACKHORZ = 4, SBP_UPPERTRACKHORZ = 5,
				SBP_LOWERTRACKVERT = 6, SBP_UPPERTRACKVERT = 7, SBP_GRIPPERHORZ = 8, SBP_GRIPPERVERT = 9, SBP_SIZEBOX = 10,
			}
			/// <summary>
			/// These are grouped by direction, four states each for up, down, left and right, so
			/// right hot is 3 × 4 + 2 = 14.
			/// </summary>
			public enum ARROWBTNSTATES
			{
				ABS_UPNORMAL = 1, ABS_UPHOT = 2, ABS_UPPRESSED = 3, ABS_UPDISABLED = 4,
				ABS_DOWNNORMAL = 5, ABS_DOWNHOT = 6, ABS_DOWNPRESSED = 7, ABS_DOWNDISABLED = 8,
				ABS_LEFTNORMAL = 9, ABS_LEFTHOT = 10, ABS_LEFTPRESSED = 11, ABS_LEFTDISABLED = 12,
				ABS_RIGHTNORMAL = 13, ABS_RIGHTHOT = 14, ABS_RIGHTPRESSED = 15, ABS_RIGHTDISABLED = 16,
			}
			public enum SCROLLBARSTATES { SCRBS_NORMAL = 1, SCRBS_HOT = 2, SCRBS_PRESSED = 3, SCRBS_DISABLED = 4 }
			public enum SCROLLSTATES_SIZEBOX { SZB_RIGHTALIGN = 1, SZB_LEFTALIGN = 2 }
			public enum SPINPARTS { SPNP_UP = 1, SPNP_DOWN = 2, SPNP_UPHORZ = 3, SPNP_DOWNHORZ = 4 }
			public enum SPINSTATES { UPS_NORMAL = 1, UPS_HOT = 2, UPS_PRESSED = 3, UPS_DISABLED = 4 }
			public enum STATUSPARTS { SP_PANE = 1, SP_GRIPPERPANE = 2, SP_GRIPPER = 3 }
			public enum TABPARTS
			{
				TABP_TABITEM = 1, TABP_TABITEMLEFTEDGE = 2, TABP_TABITEMRIGHTEDGE = 3, TABP_TABITEMBOTHEDGE = 4,
				TABP_TOPTABITEM = 5, TABP_TOPTABITEMLEFTEDGE = 6, TABP_TOPTABITEMRIGHTEDGE = 7, TABP_TOPTABITEMBOTHEDGE = 8,
				TABP_PANE = 9, TABP_BODY = 10,
			}
			public enum TABITEMSTATES { TIS_NORMAL = 1, TIS_HOT = 2, TIS_SELECTED = 3, TIS_DISABLED = 4, TIS_FOCUSED = 5 }
			public enum TOOLBARPARTS { TP_BUTTON = 1, TP_DROPDOWNBUTTON = 2, TP_SPLITBUTTON = 3, TP_SPLITBUTTONDROPDOWN = 4 }
			public enum TOOLBARSTATES { TS_NORMAL = 1, TS_HOT = 2, TS_PRESSED = 3, TS_DISABLED = 4, TS_CHECKED = 5, TS_HOTCHECKED = 6 }
			public enum TRACKBARPARTS
			{
				TKP_TRACK = 1, TKP_TRACKVERT = 2, TKP_THUMB = 3, TKP_THUMBBOTTOM = 4, TKP_THUMBTOP = 5,
				TKP_THUMBVERT = 6, TKP_THUMBLEFT = 7, TKP_THUMBRIGHT = 8, TKP_TICS = 9, TKP_TICSVERT = 10,
			}
			public enum THUMBSTATES { TUS_NORMAL = 1, TUS_HOT = 2, TUS_PRESSED = 3, TUS_FOCUSED = 4, TUS_DISABLED = 5 }
			public enum TREEVIEWPARTS { TVP_TREEITEM = 1, TVP_GLYPH = 2, TVP_BRANCH = 3 }
			public enum GLYPHSTATES { GLPS_CLOSED = 1, GLPS_OPENED = 2 }
			/// <summary>
			/// Only three list view parts are declared, and their ids are not contiguous: 1, 6 and
			/// 7.
			/// </summary>
			public enum LISTVIEWPARTS { LVP_LISTITEM = 1, LVP_GROUPHEADER = 6, LVP_GROUPHEADERLINE = 7 }
			public enum GROUPHEADERLINESTATES { LVGHL_OPEN = 1 }
			public enum WINDOWPARTS
			{
				WP_CAPTION = 1, WP_SMALLCAPTION = 2, WP_MINCAPTION = 3, WP_SMALLMINCAPTION = 4, WP_MAXCAPTION = 5, WP_SMALLMAXCAPTION = 6,
				WP_FRAMELEFT = 7, WP_FRAMERIGHT = 8, WP_FRAMEBOTTOM = 9, WP_SMALLFRAMELEFT = 10, WP_SMALLFRAMERIGHT = 11, WP_SMALLFRAMEBOTTOM = 12,
				WP_SYSBUTTON = 13, WP_MDISYSBUTTON = 14, WP_MINBUTTON = 15, WP_MDIMINBUTTON = 16, WP_MAXBUTTON = 17, WP_CLOSEBUTTON = 18,
				WP_SMALLCLOSEBUTTON = 19, WP_MDICLOSEBUTTON = 20, WP_RESTOREBUTTON = 21, WP_MDIRESTOREBUTTON = 22, WP_HELPBUTTON = 23, WP_MDIHELPBUTTON = 24,
			}
			public enum CAPTIONSTATES { CS_ACTIVE = 1, CS_INACTIVE = 2, CS_DISABLED = 3 }
			public enum FRAMESTATES { FS_ACTIVE = 1, FS_INACTIVE = 2 }
			public enum MINBUTTONSTATES { NORMAL = 1, HOT = 2, PUSHED = 3, DISABLED = 4, INACTIVE = 5 }
			/// <summary>
			/// Enum member names are scoped, so these CBS_ members do not clash with the CBS_
			/// members of CHECKBOXSTATES.
			/// </summary>
			public enum SMALLCLOSEBUTTONSTATES { CBS_NORMAL = 1, CBS_HOT = 2, CBS_PUSHED = 3, CBS_DISABLED = 4 }
			public enum EXPLORERBAR_CLASSPARTS
			{
				EBP_HEADERBACKGROUND = 1, EBP_HEADERCLOSE = 2, EBP_HEADERPIN = 3, EBP_IEBARMENU = 4,
				EBP_NORMALGROUPBACKGROUND = 5, EBP_NORMALGROUPCOLLAPSE = 6, EBP_NORMALGROUPEXPAND = 7, EBP_NORMALGROUPHEAD = 8,
				EBP_SPECIALGROUPBACKGROUND = 9, EBP_SPECIALGROUPCOLLAPSE = 10, EBP_SPECIALGROUPEXPAND = 11, EBP_SPECIALGROUPHEAD = 12,
				// The items of a group: not drawn by the theme, but keys for their colors.
				EBP_NORMALITEM = 13, EBP_SPECIALITEM = 14,
			}
			public enum EXPLORERBAR_CLPARTSTATES { EBHC_NORMAL = 1, EBHC_HOT = 2, EBHC_PRESSED = 3 }

			#endregion // Enums

			#region uxtheme

			/// <summary>
			/// Returns a theme handle for a semicolon-separated list of class names, or IntPtr.Zero
			/// when none matches or no theme is active. A non-zero handle is released with
			/// CloseThemeData.
			/// </summary>
			[DllImport( "uxtheme.dll", CharSet = CharSet.Unicode )]
			internal static extern IntPtr OpenThemeData( IntPtr hWnd, string classList );

			[DllImport( "uxtheme.dll" )]
			internal static extern int CloseThemeData( IntPtr hTheme );

			/// <summary>
			/// Both rectangles are passed by ref, so a clip rectangle is always given; passing the
			/// drawing rectangle itself clips to the part.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int DrawThemeBackground( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT rect, ref RECT clipRect );

			/// <summary>
			/// When BF_ADJUST is in flags, contentRect is written back with the area left inside
			/// the edge.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int DrawThemeEdge( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect );

			/// <summary>
			/// Gives the area inside a part's borders for a bounding rectangle.
			/// GetThemeBackgroundExtent does the reverse, giving the bounding rectangle needed
			/// around a content rectangle.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemeBackgroundContentRect( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT boundingRect, ref RECT contentRect );

			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemeBackgroundExtent( IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT contentRect, ref RECT extentRect );

			/// <summary>
			/// The color comes back through the ref int as a Win32 COLORREF with red in the low
			/// byte, so it is converted with ColorTranslator.FromWin32 rather than Color.FromArgb.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemeColor( IntPtr hTheme, int partId, int stateId, int propId, ref int color );

			/// <summary>
			/// rect is an IntPtr so that IntPtr.Zero can be passed when no bounding rectangle
			/// applies; the size is written into psz.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemePartSize( IntPtr hTheme, IntPtr hdc, int partId, int stateId, IntPtr rect, ThemeSize size, ref SIZE psz );

			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemeSysColor( IntPtr hTheme, int colorId );

			/// <summary>
			/// ThemesSupported calls this inside a try as a probe: if uxtheme or this export cannot
			/// be loaded, the caught exception leaves themes unsupported.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern bool IsThemeActive();

			[DllImport( "uxtheme.dll" )]
			internal static extern bool IsAppThemed();

			/// <summary>
			/// XPThemes tests the returned flags against STAP_ALLOW_NONCLIENT and
			/// STAP_ALLOW_CONTROLS.
			/// </summary>
			[DllImport( "uxtheme.dll" )]
			internal static extern int GetThemeAppProperties();

			/// <summary>
			/// The max arguments count characters; XPThemes passes each buffer's capacity of 260.
			/// </summary>
			[DllImport( "uxtheme.dll", EntryPoint = "GetCurrentThemeName", CharSet = CharSet.Unicode )]
			private static extern int GetCurrentThemeNameNative( StringBuilder themeFileName, int maxNameChars, StringBuilder colorBuff, int maxColorChars, StringBuilder sizeBuff, int maxSizeChars );

			/// <summary>
			/// The file, color scheme and size of the current theme; non-zero (E_FAIL) where
			/// there are no themes.
			/// </summary>
			internal static int GetCurrentThemeName( StringBuilder themeFileName, int maxNameChars, StringBuilder colorBuff, int maxColorChars, StringBuilder sizeBuff, int maxSizeChars )
			{
				// 0x80004005 does not fit in an int, hence unchecked; the cast yields a negative
				// value, which GetCurrentTheme in XPThemes, testing for zero, treats as failure.
				if ( !Infragistics.Win.NativeWindowMethods.IsWin32Available )
					return unchecked( (int)0x80004005 );

				return GetCurrentThemeNameNative( themeFileName, maxNameChars, colorBuff, maxColorChars, sizeBuff, maxSizeChars );
			}

			#endregion // uxtheme

			#region gdi32

			/// <summary>
			/// Returns a non-zero id of the saved state, or zero on failure. RestoreDC with that id
			/// undoes clipping changes made in between, such as by ExcludeClipRect.
			/// </summary>
			[DllImport( "gdi32.dll" )]
			internal static extern int SaveDC( IntPtr hdc );

			[DllImport( "gdi32.dll" )]
			internal static extern bool RestoreDC( IntPtr hdc, int savedDC );

			/// <summary>
			/// Removes the rectangle from the DC's clip region; right and bottom are exclusive.
			/// </summary>
			[DllImport( "gdi32.dll" )]
			internal static extern int ExcludeClipRect( IntPtr hdc, int left, int top, int right, int bottom );

			[DllImport( "gdi32.dll" )]
			internal static extern uint GetLayout( IntPtr hdc );

			/// <summary>
			/// Returns the previous layout, which a caller passes back to undo the change;
			/// GetLayout reads the layout without changing it.
			/// </summary>
			[DllImport( "gdi32.dll" )]
			internal static extern uint SetLayout( IntPtr hdc, uint layout );

			/// <summary>
			/// Bound to GetObject under another name so that this BITMAP signature stays private;
			/// callers use GetBitmap.
			/// </summary>
			[DllImport( "gdi32.dll", EntryPoint = "GetObject" )]
			private static extern int GetObjectBitmap( IntPtr hObject, int size, ref BITMAP bitmap );

			internal static int GetBitmap( IntPtr hBitmap, int size, ref BITMAP bitmap )
			{
				// Returns 0, the same value a failed GetObject returns.
				return Infragistics.Win.NativeWindowMethods.IsWin32Available ? GetObjectBitmap( hBitmap, size, ref bitmap ) : 0;
			}

			#endregion // gdi32

			#region Resources

			/// <summary>
			/// Resources are read in the order LoadLibraryEx, FindResource, then LoadResource and
			/// SizeofResource, and the module is finally freed with FreeLibrary. CharSet.Auto picks
			/// the Unicode entry points on NT.
			/// </summary>
			[DllImport( "kernel32.dll", EntryPoint = "LoadLibraryEx", CharSet = CharSet.Auto )]
			private static extern IntPtr LoadLibraryExNative( string fileName, IntPtr file, int flags );

			[DllImport( "kernel32.dll", EntryPoint = "FreeLibrary" )]
			private static extern bool FreeLibraryNative( IntPtr module );

			[DllImport( "kernel32.dll", EntryPoint = "FindResource", CharSet = CharSet.Auto )]
			private static extern IntPtr FindResourceNative( IntPtr module, IntPtr name, string type );

			[DllImport( "kernel32.dll", EntryPoint = "LoadResource" )]
			private static extern IntPtr LoadResourceNative( IntPtr module, IntPtr resourceInfo );

			[DllImport( "kernel32.dll", EntryPoint = "SizeofResource" )]
			private static extern int SizeofResourceNative( IntPtr module, IntPtr resourceInfo );

			[DllImport( "user32.dll", EntryPoint = "LoadImage", CharSet = CharSet.Auto )]
			private static extern IntPtr LoadImageNative( IntPtr instance, string name, ResourceImageType type, int cx, int cy, LoadImageOptions load );

			internal static IntPtr LoadLibraryEx( string fileName, IntPtr file, int flags )
			{
				return Infragistics.Win.NativeWindowMethods.IsWin32Available ? LoadLibraryExNative( fileName, file, flags ) : IntPtr.Zero;
			}

			internal static bool FreeLibrary( IntPtr module )
			{
				// Returns false without a native call unless Win32 is available and the module is
				// non-zero.
				return Infragistics.Win.NativeWindowMethods.IsWin32Available && module != IntPtr.Zero && FreeLibraryNative( module );
			}

			internal static IntPtr FindResource( IntPtr module, IntPtr name, string type )
			{
				// A zero module, as from a failed LoadLibraryEx, yields IntPtr.Zero. That in turn
				// makes LoadResource and SizeofResource return their failure values without native
				// calls.
				return Infragistics.Win.NativeWindowMethods.IsWin32Available && module != IntPtr.Zero ? FindResourceNative( module, name, type ) : IntPtr.Zero;
			}

			internal static IntPtr LoadResource( IntPtr module, IntPtr resourceInfo )
			{
				// The test is on resourceInfo, not module, so a zero module still reaches the
				// native call.
				return Infragistics.Win.NativeWindowMethods.IsWin32Available && resourceInfo != IntPtr.Zero ? LoadResourceNative( module, resourceInfo ) : IntPtr.Zero;
			}

			internal static int SizeofResource( IntPtr module, IntPtr resourceInfo )
			{
				return Infragistics.Win.NativeWindowMethods.IsWin32Available && resourceInfo != IntPtr.Zero ? SizeofResourceNative( module, resourceInfo ) : 0;
			}

			internal static IntPtr LoadImage( IntPtr instance, string name, ResourceImageType type, int cx, int cy, LoadImageOptions load )
			{
				// Returns IntPtr.Zero without calling LoadImage when instance is zero.
				return Infragistics.Win.NativeWindowMethods.IsWin32Available && instance != IntPtr.Zero ? LoadImageNative( instance, name, type, cx, cy, load ) : IntPtr.Zero;
			}

			#endregion // Resources
		}
	}
}
