/*
 * Tests UltraMaskedEdit by feeding characters through the protected OnKeyPress of a subclass.
 * ShowSpindleCount builds a focused two-digit integer editor limited to 1 through 2, starting at
 * 1. The tests replace a selected value, refuse a letter through the InvalidChar event, reject a
 * date mask for integer editing, and check that a typed era stays abbreviated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinMaskedEdit.Tests
{
	public class MaskedEditTests
	{
		// Key presses reach the control as they do from the keyboard.
		private class TypedMaskedEdit : UltraMaskedEdit
		{
			public void Type( string text )
			{
				// Each character goes through OnKeyPress alone, with no key down or key up.
				foreach ( char c in text )
					this.OnKeyPress( new KeyPressEventArgs( c ) );
			}
		}

		// Set up as the machine wizard's spindle count: an integer of up to two digits from 1 to 2.
		private static Form ShowSpindleCount( out TypedMaskedEdit maskedEdit )
		{
			maskedEdit = new TypedMaskedEdit();
			maskedEdit.EditAs = EditAsType.Integer;
			maskedEdit.InputMask = "nn";
			maskedEdit.MaxValue = 2;
			maskedEdit.MinValue = 1;
			// A space prompt leaves blanks in unfilled positions, which is why the typing test
			// trims Text.
			maskedEdit.PromptChar = ' ';
			maskedEdit.Nullable = false;

			Form form = new Form();
			form.Controls.Add( maskedEdit );
			form.Show();
			// The value is set after the form is shown and before focus, so typing starts from 1.
			maskedEdit.Value = 1;
			maskedEdit.Focus();
			return form;
		}

		[Fact]
		public void TypingOverTheSelectedValueGivesTheTypedInteger()
		{
			using ( Form form = ShowSpindleCount( out TypedMaskedEdit maskedEdit ) )
			{
				Assert.Equal( 1, (int)maskedEdit.Value );

				List<EventArgs> changed = new List<EventArgs>();
				maskedEdit.ValueChanged += ( sender, e ) => changed.Add( e );

				// Selecting everything first makes the typed digit replace the 1 rather than be
				// added to it.
				maskedEdit.SelectAll();
				maskedEdit.Type( "2" );

				Assert.Equal( 2, (int)maskedEdit.Value );
				Assert.Equal( "2", maskedEdit.Text.Trim() );
				Assert.NotEmpty( changed );
			}
		}

		[Fact]
		public void ALetterIsRefusedAsAnInvalidCharAndTheValueStays()
		{
			using ( Form form = ShowSpindleCount( out TypedMaskedEdit maskedEdit ) )
			{
				List<char> invalid = new List<char>();
				// Records each refused character and turns off the beep for it.
				maskedEdit.InvalidChar += ( sender, e ) => { invalid.Add( e.Char ); e.Beep = false; };

				maskedEdit.SelectAll();
				maskedEdit.Type( "x" );

				Assert.Equal( new[] { 'x' }, invalid );
				Assert.Equal( 1, (int)maskedEdit.Value );
			}
		}

		[Fact]
		public void AMaskThatDoesNotSuitTheEditAsTypeIsRefused()
		{
			UltraMaskedEdit maskedEdit = new UltraMaskedEdit();
			maskedEdit.EditAs = EditAsType.Integer;

			// A date mask does not suit integer editing, so the setter throws.
			Assert.Throws<ArgumentException>( () => maskedEdit.InputMask = "mm/dd/yyyy" );
		}

		[Fact]
		public void AnEraTypedInAnAbbreviatedEraSectionStaysAbbreviated()
		{
			TypedMaskedEdit maskedEdit = new TypedMaskedEdit();
			// A fixed culture keeps the era names the same whatever the machine's culture.
			maskedEdit.CultureInfo = new CultureInfo( "en-US" );
			maskedEdit.EditAs = EditAsType.DateTime;
			maskedEdit.InputMask = "mm/dd/yyyy g";

			using ( Form form = new Form() )
			{
				TextBox next = new TextBox();
				form.Controls.Add( maskedEdit );
				form.Controls.Add( next );
				form.Show();
				maskedEdit.Focus();
				maskedEdit.Type( "01022003ad" );
				// Moving focus away ends the edit, so Text shows the formatted value.
				next.Focus();

				// The abbreviated era name "AD", not the full "A.D." cut to the section's width.
				Assert.Equal( "01/02/2003 AD", maskedEdit.Text );
			}
		}
	}
}
