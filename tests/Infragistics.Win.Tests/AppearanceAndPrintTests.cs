/*
 * Checks two things. The first is how requested appearance properties are filled: by Merge, by a
 * print section before its document, and by a menu item's resolve event over its menu's. The
 * second is what a print run without a printer produces. The requested flags are passed by ref and
 * come back holding only what stayed unresolved. TestDocument drives the print run by calling the
 * protected print hooks directly. Each page then records its formatted header text and the header,
 * body and footer rectangles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.Printing;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The rules appearances are resolved by, and the print document's page layout and header and
	// footer tokens.
	public class AppearanceAndPrintTests
	{
		[Fact]
		public void Merge_TakesOnlyRequestedUnsetProps_AndLeavesTheRestRequested()
		{
			AppearanceData target = new AppearanceData();
			target.BackColor = Color.Red;

			AppearanceData source = new AppearanceData();
			source.BackColor = Color.Green;
			source.ForeColor = Color.Blue;
			source.BorderColor = Color.Yellow;

			// Trace of the asserts below. BackColor is requested but already red on the target, so
			// red stays and the flag clears. ForeColor is requested and unset, so blue comes over
			// and that flag clears. BorderColor is not requested, so it stays unset although the
			// source has it. The source never set TextHAlign, so it is the only flag left in
			// requested.
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign;
			AppearanceData.Merge( ref target, ref source, ref requested );

			Assert.Equal( Color.Red, target.BackColor );
			Assert.Equal( Color.Blue, target.ForeColor );
			Assert.False( target.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) );
			Assert.Equal( AppearancePropFlags.TextHAlign, requested );
		}

		[Fact]
		public void PageSection_ResolvesItsOwnAppearanceBeforeTheDocuments()
		{
			using ( UltraPrintDocument document = new UltraPrintDocument() )
			{
				document.Appearance.BackColor = Color.Green;
				document.Appearance.ForeColor = Color.Blue;
				document.PageBody.Appearance.BackColor = Color.Red;

				AppearanceData data = new AppearanceData();
				AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
				// The body's own red fills BackColor first. ForeColor is unset on the body, so it
				// falls through to the document's blue. Both flags clear, which leaves requested
				// at 0.
				document.PageBody.ResolveAppearance( ref data, ref requested );

				Assert.Equal( Color.Red, data.BackColor );
				Assert.Equal( Color.Blue, data.ForeColor );
				Assert.Equal( (AppearancePropFlags)0, requested );
			}
		}

		[Fact]
		public void OwnerStyledMenuItem_TakesItsOwnAppearanceOverTheMenus()
		{
			using ( IGContextMenu menu = new IGContextMenu() )
			{
				IGMenuItem item = new IGMenuItem( "Item" );
				menu.MenuItems.Add( item );
				// The menu handler sets both colors and the item handler sets only the back color.
				// The expected green back and blue fore show the item's result layered over the
				// menu's.
				menu.ResolveOwnerStyledMenuAppearance += ( s, e ) => { AppearanceData a = e.Appearance; a.BackColor = Color.Red; a.ForeColor = Color.Blue; e.Appearance = a; };
				menu.ResolveOwnerStyledMenuItemAppearance += ( s, e ) => { AppearanceData a = e.Appearance; a.BackColor = Color.Green; e.Appearance = a; };

				UIElementBorderStyle border = UIElementBorderStyle.Default;
				// The draw arguments carry no Graphics, font or bounds; the asserts only read the
				// colors returned.
				AppearanceData data = menu.FireResolveOwnerStyledMenuItemAppearanceEvent(
					new System.Windows.Forms.DrawItemEventArgs( null, null, Rectangle.Empty, 0, System.Windows.Forms.DrawItemState.None ), item, ref border );

				Assert.Equal( Color.Green, data.BackColor );
				Assert.Equal( Color.Blue, data.ForeColor );
			}
		}

		/// <summary>
		/// Begin raises OnBeginPrint, and the fact calls it before the first page. PrintOnePage
		/// hands OnPrintPage a page whose bounds and margin bounds are both the given rectangle.
		/// OnPagePrinted then records that page.
		/// </summary>
		private sealed class TestDocument : UltraPrintDocument
		{
			internal readonly List<string> HeaderTexts = new List<string>();
			internal Rectangle HeaderRect, BodyRect, FooterRect;
			internal int PagesToPrint = 2;

			protected override void OnPagePrinted( PagePrintedEventArgs e )
			{
				base.OnPagePrinted( e );
				// Runs after the base call and reads this.PageNumber. On the first page this gives
				// "Page 1 of 2".
				this.HeaderTexts.Add( this.GetFormattedHeaderFooterString( this.Header, this.Header.TextLeft ) );
				this.HeaderRect = e.HeaderRect;
				this.BodyRect = e.PageBodyRect;
				this.FooterRect = e.FooterRect;
				// PageNumber 1 < 2 asks for more pages, and 2 < 2 ends the run. The fact expects
				// this to be the HasMorePages that PrintOnePage returns: true, then false.
				e.HasMorePages = this.PageNumber < this.PagesToPrint;
			}

			/// <summary>
			/// Gives the count that replaces the total-pages token, here 2.
			/// </summary>
			protected override int? TotalNumberOfPages
			{
				get { return this.PagesToPrint; }
			}

			internal bool PrintOnePage( Graphics g, Rectangle margins )
			{
				PrintPageEventArgs e = new PrintPageEventArgs( g, margins, margins, new PageSettings() );
				this.OnPrintPage( e );
				return e.HasMorePages;
			}

			internal void Begin()
			{
				this.OnBeginPrint( new PrintEventArgs() );
			}
		}

		[Fact]
		public void Printing_NumbersThePages_ReplacesTheTokens_AndPutsTheBodyBetweenHeaderAndFooter()
		{
			using ( TestDocument document = new TestDocument() )
			using ( Bitmap bitmap = new Bitmap( 400, 600 ) )
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				document.Header.TextLeft = "Page " + UltraPrintDocument.PageNumberToken + " of " + UltraPrintDocument.TotalPagesToken;
				document.Header.Height = 30;
				document.Footer.Height = 20;

				// The printable area runs from 10 to 390 across and from 10 to 590 down.
				Rectangle margins = new Rectangle( 10, 10, 380, 580 );
				document.Begin();
				Assert.True( document.PrintOnePage( g, margins ) );
				Assert.False( document.PrintOnePage( g, margins ) );

				Assert.Equal( new[] { "Page 1 of 2", "Page 2 of 2" }, document.HeaderTexts.ToArray() );
				// Header: the top 30 of that area, 10 to 40. Footer: the bottom 20, 570 to 590.
				// Body: everything in between, LTRB 10,40,390,570, which is 530 high.
				Assert.Equal( new Rectangle( 10, 10, 380, 30 ), document.HeaderRect );
				Assert.Equal( new Rectangle( 10, 570, 380, 20 ), document.FooterRect );
				Assert.Equal( Rectangle.FromLTRB( 10, 40, 390, 570 ), document.BodyRect );
			}
		}
	}
}
