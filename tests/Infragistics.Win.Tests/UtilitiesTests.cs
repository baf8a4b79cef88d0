/*
 * Tests the static helpers in Utilities, plus one DropDownManager check, by calling each with
 * literal input and asserting the exact result. Most cases need no window; the child-control case
 * creates a real native window handle and always gives it up in a finally block. The sort case
 * uses the KeyComparer below, which compares only keys, so that the letters carried as values show
 * whether equal keys kept their order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The rules of Utilities that the controls rest on.
	public class UtilitiesTests
	{
		[Fact]
		public void Mnemonics_SingleAmpersandsMarkTheKey_DoubledOnesStayAsText()
		{
			// A single ampersand marks the key and is dropped, so "&File" becomes "File"; a
			// doubled one is literal text and becomes one ampersand, so "Save && E&xit" becomes
			// "Save & Exit".
			Assert.Equal( "File", Utilities.StripMnemonics( "&File" ) );
			Assert.Equal( "Save & Exit", Utilities.StripMnemonics( "Save && E&xit" ) );
			// The doubled "&&" is skipped as text, so the first real mnemonic is the one before Y;
			// with only doubled ampersands the result is the null character.
			Assert.Equal( 'Y', Utilities.GetFirstMnemonicChar( "A && B &Yes" ) );
			Assert.Equal( '\0', Utilities.GetFirstMnemonicChar( "No && key" ) );
		}

		/// <summary>
		/// Compares pairs by Key alone and ignores Value, so pairs with equal keys count as equal
		/// and only a stable sort keeps their input order. It implements both interfaces because
		/// the ArrayList overload and the generic overload of the sort are each given the same
		/// comparer.
		/// </summary>
		private class KeyComparer : IComparer, IComparer<KeyValuePair<int, string>>
		{
			public int Compare( object x, object y )
			{
				// The casts unbox, so anything other than a KeyValuePair<int, string> throws
				// InvalidCastException here.
				return this.Compare( (KeyValuePair<int, string>)x, (KeyValuePair<int, string>)y );
			}

			public int Compare( KeyValuePair<int, string> x, KeyValuePair<int, string> y )
			{
				return x.Key.CompareTo( y.Key );
			}
		}

		[Fact]
		public void ChildControl_OfAWindowThatIsNoControl_IsNone()
		{
			// A drop-down's message filter asks this for every message's window.
			NativeWindow window = new NativeWindow();
			// The window is created directly through NativeWindow, so its handle belongs to no
			// Control and IsChildControl has to answer false instead of failing on it.
			window.CreateHandle( new CreateParams { Caption = "" } );
			// The finally block gives up the handle even when the assertion fails.
			try
			{
				using ( Control control = new Control() )
					Assert.False( DropDownManager.IsChildControl( control, window.Handle ) );
			}
			finally
			{
				// Mono's own DestroyHandle casts the same way and throws, so the window is let go.
				window.ReleaseHandle();
			}
		}

		[Fact]
		public void SortMerge_SortsAndKeepsTheOrderOfEqualItems()
		{
			// Keys 2a, 1b, 2c, 1d, 0e sort stably to 0e, 1b, 1d, 2a, 2c, which spells "ebdac"; an
			// unstable sort could give "ebdca" or swap b and d.
			KeyValuePair<int, string>[] items =
			{
				new KeyValuePair<int, string>( 2, "a" ), new KeyValuePair<int, string>( 1, "b" ),
				new KeyValuePair<int, string>( 2, "c" ), new KeyValuePair<int, string>( 1, "d" ),
				new KeyValuePair<int, string>( 0, "e" ),
			};

			ArrayList list = new ArrayList( items );
			Utilities.SortMerge( list, new KeyComparer() );
			Assert.Equal( "ebdac", string.Concat( Array.ConvertAll( list.ToArray(), o => ( (KeyValuePair<int, string>)o ).Value ) ) );

			// The ArrayList copied the items, so the array is still in input order, and the clone
			// gives the generic sort its own array to sort in place.
			KeyValuePair<int, string>[] copy = (KeyValuePair<int, string>[])items.Clone();
			Utilities.SortMergeGeneric( copy, new KeyValuePair<int, string>[ 1 ], new KeyComparer() );
			Assert.Equal( "ebdac", string.Concat( Array.ConvertAll( copy, p => p.Value ) ) );
		}

		[Fact]
		public void Selection_IsClampedToTheText_BeforeItIsReplaced()
		{
			int start = 4, length = 10;
			// "abcdef" has six characters, so from start 4 only 6 - 4 = 2 can be selected, and the
			// length of 10 is cut to 2.
			Utilities.VerifySelStartAndSelLength( "abcdef", ref start, ref length );
			Assert.Equal( 4, start );
			Assert.Equal( 2, length );

			start = -3;
			length = 2;
			// A negative start is raised to 0.
			Utilities.VerifySelStartAndSelLength( "abc", ref start, ref length );
			Assert.Equal( 0, start );

			// The range is clamped in the same way before it is replaced: "abcd" is kept and "ef"
			// becomes "X".
			Assert.Equal( "abcdX", Utilities.ReplaceSubString( "abcdef", 4, 10, "X" ) );
			Assert.Equal( "Xbc", Utilities.ReplaceSubString( "abc", 0, 1, "X" ) );
		}

		[Fact]
		public void DefaultCompare_PutsNullFirst_ComparesNumbersAcrossTypes_AndHonoursCase()
		{
			// Null and DBNull both sort before any value and are equal to each other. Numbers of
			// different types compare by value (int 2 below decimal 10, double 10.5 above int 10),
			// and the third argument set to true makes "abc" equal to "ABC".
			Assert.True( Utilities.DefaultCompare( null, 1, false ) < 0 );
			Assert.True( Utilities.DefaultCompare( DBNull.Value, "a", false ) < 0 );
			Assert.Equal( 0, Utilities.DefaultCompare( null, DBNull.Value, false ) );
			Assert.True( Utilities.DefaultCompare( 2, 10m, false ) < 0 );
			Assert.True( Utilities.DefaultCompare( 10.5d, 10, false ) > 0 );
			Assert.Equal( 0, Utilities.DefaultCompare( "abc", "ABC", true ) );
			Assert.NotEqual( 0, Utilities.DefaultCompare( "abc", "ABC", false ) );
		}

		[Fact]
		public void MatchCondition_IgnoringCase_KeepsUpperCaseEscapes()
		{
			// If the pattern were lower-cased for a case-insensitive match, \D (non-digit) would
			// turn into \d (digit) and both results below would flip.
			OperatorCondition condition = new OperatorCondition( ConditionOperator.Match, @"^\D+$", false );
			Assert.True( condition.Matches( "Axis", null ) );
			Assert.False( condition.Matches( "42", null ) );
		}

		[Fact]
		public void Zooming_ScalesUpAndBackDown()
		{
			// Zooming multiplies, 100 × 1.5 = 150, and the reverse flag divides, 150 / 1.5 = 100;
			// a factor of 1 leaves 7 unchanged.
			Assert.Equal( 150, Utilities.GetZoomedValue( 100, 1.5f, false ) );
			Assert.Equal( 100, Utilities.GetZoomedValue( 150, 1.5f, true ) );
			Assert.Equal( 7, Utilities.GetZoomedValue( 7, 1f, false ) );

			// Location and size are each scaled, so (10, 20, 30, 40) at 2× gives (20, 40, 60, 80),
			// and the reverse call divides them back.
			Rectangle zoomed = Utilities.GetRectangleForZoomFactor( new Rectangle( 10, 20, 30, 40 ), 2f, false );
			Assert.Equal( new Rectangle( 20, 40, 60, 80 ), zoomed );
			Assert.Equal( new Rectangle( 10, 20, 30, 40 ), Utilities.GetRectangleForZoomFactor( zoomed, 2f, true ) );
		}

		[Fact]
		public void CheckStates_CycleThroughIndeterminateOnlyWhenThreeState()
		{
			// Without three-state the check simply toggles; with it, Checked goes on to
			// Indeterminate and Indeterminate goes on to Unchecked.
			Assert.Equal( CheckState.Checked, Utilities.GetNextCheckState( CheckState.Unchecked, false ) );
			Assert.Equal( CheckState.Unchecked, Utilities.GetNextCheckState( CheckState.Checked, false ) );
			Assert.Equal( CheckState.Indeterminate, Utilities.GetNextCheckState( CheckState.Checked, true ) );
			Assert.Equal( CheckState.Unchecked, Utilities.GetNextCheckState( CheckState.Indeterminate, true ) );
		}

		[Fact]
		public void TextTrimming_MapsToStringTrimming_AndLineLimits()
		{
			// The line-limit part is dropped from the mapping and reported separately by
			// IsLineLimit; Default maps to the fallback given as the second argument.
			Assert.Equal( StringTrimming.EllipsisWord, Utilities.TextToStringTrimming( TextTrimming.EllipsisWordWithLineLimit, StringTrimming.None ) );
			Assert.Equal( StringTrimming.Character, Utilities.TextToStringTrimming( TextTrimming.Default, StringTrimming.Character ) );
			Assert.True( Utilities.IsLineLimit( TextTrimming.NoneWithLineLimit ) );
			Assert.False( Utilities.IsLineLimit( TextTrimming.EllipsisPath ) );
		}

		[Fact]
		public void EnumValues_OutsideTheEnumAreRejected_FlagCombinationsAccepted()
		{
			// 99 is no ScrollBarItem value. AnchorStyles is a flags enum, so Top | Left passes,
			// while 64 is a bit outside its flags and is rejected.
			Assert.Throws<InvalidEnumArgumentException>( () => Utilities.VerifyEnumIsValid( (ScrollBarItem)99, "Item" ) );
			Utilities.VerifyEnumIsValid( AnchorStyles.Top | AnchorStyles.Left, "Anchor" );
			Assert.Throws<InvalidEnumArgumentException>( () => Utilities.VerifyEnumIsValid( (AnchorStyles)64, "Anchor" ) );
		}

		[Fact]
		public void ScrollBarRoleNames_FollowItemAndOrientation()
		{
			// The name is "ScrollBar" plus the item plus the orientation, except that an arrow
			// item is named by its direction alone, so ArrowLeft gives "ScrollBarArrowLeft".
			Assert.Equal( "ScrollBarThumbVertical", Utilities.ToRoleName( ScrollBarItem.Thumb, Orientation.Vertical ) );
			Assert.Equal( "ScrollBarTrackHorizontal", Utilities.ToRoleName( ScrollBarItem.Track, Orientation.Horizontal ) );
			Assert.Equal( "ScrollBarArrowLeft", Utilities.ToRoleName( ScrollBarItem.ArrowLeft, Orientation.Horizontal ) );
		}

		[Fact]
		public void MessageCoordinates_AreSignedWords()
		{
			// The low word 0xFFFB read as a signed 16-bit value is -5, and the high word 0xFFFE is
			// -2; the int shift also makes the whole value negative, and each half must still come
			// back as its own signed word.
			IntPtr lParam = new IntPtr( ( 0xFFFE << 16 ) | 0xFFFB );
			Assert.Equal( -5, Utilities.GetXLParam( lParam ) );
			Assert.Equal( -2, Utilities.GetYLParam( lParam ) );
		}
	}
}
