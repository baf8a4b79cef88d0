using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class EditorTests
	{
		// The editors sit on a shown form, as in the program's dialogs, behind a button that takes
		// the focus, so that they are not in edit mode.
		private static Form Show( Control editor )
		{
			Form form = new Form();
			form.Controls.Add( new Button() );
			form.Controls.Add( editor );
			form.Show();
			return form;
		}

		[Fact]
		public void TextEditorKeepsItsValueAndRaisesValueChangedOnce()
		{
			UltraTextEditor editor = new UltraTextEditor();
			using ( Form form = Show( editor ) )
			{
				int changes = 0;
				editor.ValueChanged += delegate { changes++; };

				editor.Value = "spindle";

				Assert.Equal( "spindle", editor.Value );
				Assert.Equal( "spindle", editor.Text );
				Assert.Equal( 1, changes );
			}
		}

		[Fact]
		public void NumericEditorIsIntegerByDefaultAndKeepsItsValue()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			using ( Form form = Show( editor ) )
			{
				int changes = 0;
				editor.ValueChanged += delegate { changes++; };

				Assert.Equal( NumericType.Integer, editor.NumericType );
				editor.Value = 42;

				Assert.Equal( 42, editor.Value );
				Assert.Equal( 1, changes );
			}
		}

		[Fact]
		public void DoubleNumericEditorParsesDecimalText()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			using ( Form form = Show( editor ) )
			{
				editor.NumericType = NumericType.Double;
				editor.Value = 2.5.ToString( System.Globalization.CultureInfo.CurrentCulture );

				Assert.Equal( 2.5, editor.Value );
			}
		}

		[Fact]
		public void NumericEditorRefusesAValueOutsideItsRange()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			using ( Form form = Show( editor ) )
			{
				editor.MinValue = 0;
				editor.MaxValue = 10;
				editor.Value = 10;

				int changes = 0;
				editor.ValueChanged += delegate { changes++; };

				Assert.ThrowsAny<Exception>( () => editor.Value = 11 );
				Assert.ThrowsAny<Exception>( () => editor.Value = -1 );
				Assert.Equal( 10, editor.Value );
				Assert.Equal( 0, changes );
			}
		}

		private class DesignedNumericEditor : UltraNumericEditor
		{
			public bool[] ShouldSerializeValueAndRange()
			{
				return new[] { this.ShouldSerializeValue(), this.ShouldSerializeMinValue(), this.ShouldSerializeMaxValue() };
			}
		}

		// The designer asks whether to save a Double or Decimal editor's value and range beyond the int range.
		[Theory]
		[InlineData( NumericType.Double )]
		[InlineData( NumericType.Decimal )]
		public void AWideEditorValueAndRangeAreSavedBeyondTheIntRange( NumericType numericType )
		{
			DesignedNumericEditor editor = new DesignedNumericEditor();
			editor.NumericType = numericType;
			editor.MinValue = -1e10;
			editor.MaxValue = 1e10;
			editor.Value = 5e9;

			Assert.All( editor.ShouldSerializeValueAndRange(), Assert.True );
		}

		[Fact]
		public void IntegerNumericEditorRefusesText()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			using ( Form form = Show( editor ) )
			{
				editor.Value = 3;

				Assert.ThrowsAny<Exception>( () => editor.Value = "2.5x" );
				Assert.Equal( 3, editor.Value );
			}
		}

		[Fact]
		public void ComboEditorSelectsTheItemOfItsValue()
		{
			UltraComboEditor editor = new UltraComboEditor();
			editor.Items.Add( 1, "One" );
			editor.Items.Add( 2, "Two" );
			using ( Form form = Show( editor ) )
			{
				int changes = 0;
				editor.ValueChanged += delegate { changes++; };

				editor.Value = 2;

				Assert.Equal( 1, editor.SelectedIndex );
				Assert.Equal( "Two", editor.Text );
				Assert.Equal( 2, editor.Value );
				Assert.Equal( 1, changes );

				editor.SelectedIndex = 0;

				Assert.Equal( 1, editor.Value );
				Assert.Equal( "One", editor.Text );
				Assert.Equal( 2, changes );
			}
		}

		// A combo given a new data source follows the position of that source's currency manager.
		[Fact]
		public void ComboEditorFollowsThePositionOfItsNewDataSource()
		{
			UltraComboEditor editor = new UltraComboEditor();
			editor.SyncWithCurrencyManager = true;
			using ( Form form = Show( editor ) )
			{
				string[] first = { "a", "b" }, second = { "x", "y", "z" };
				editor.DataSource = first;
				editor.DataSource = second;

				form.BindingContext[ second ].Position = 2;

				Assert.Equal( "z", editor.Text );
			}
		}

		// The configuration pane's combo is in the Office2007 style: entering edit mode sizes the
		// list's check boxes with that style's glyphs.
		[Fact]
		public void Office2007ComboEditorEntersEditModeWhenFocused()
		{
			UltraComboEditor editor = new UltraComboEditor();
			editor.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
			editor.Items.Add( 1, "Alpha" );
			editor.Items.Add( 2, "Beta" );
			using ( Form form = Show( editor ) )
			{
				editor.Value = 2;

				editor.Focus();

				Assert.True( editor.IsInEditMode );
				Assert.Equal( "Beta", editor.Text );
			}
		}

		// Mouse messages at a point of the control, with the pointer put at a point of the screen.
		private static void Send( Control control, Point point, Point pointer, params int[] messages )
		{
			Cursor.Position = pointer;
			MethodInfo wndProc = typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic );
			foreach ( int message in messages )
				wndProc.Invoke( control, new object[] { Message.Create( control.Handle, message, (IntPtr)( message == 0x201 ? 1 : 0 ), (IntPtr)( point.Y << 16 | point.X ) ) } );
		}

		// A click on an item of the open list takes the item and closes the list; dropped again,
		// the list fills its window, and the release of the click on the drop button that opened
		// it takes no item (Mono gives that release in the editor's coordinates).
		[Fact]
		public void ComboEditorListTakesAClickedItemAndCloses()
		{
			UltraComboEditor editor = new UltraComboEditor();
			editor.Items.Add( 1, "Alpha" );
			editor.Items.Add( 2, "Beta" );
			editor.Items.Add( 3, "Gamma" );
			using ( Form form = Show( editor ) )
			{
				editor.Value = 2;
				editor.Focus();
				Assert.True( editor.DropDown() );

				Control list = (Control)typeof( ValueList ).GetProperty( "DropDown", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( editor.ValueList, null );
				UIElement listElement = (UIElement)list.GetType().GetProperty( "UIElement" ).GetValue( list, null );
				listElement.VerifyChildElements();
				Point at = Point.Empty;
				for ( int y = 0; at.IsEmpty && y < list.Height; y++ )
				{
					UIElement element = listElement.ElementFromPoint( new Point( 8, y ) );
					ValueListItemUIElement itemElement = element == null ? null : element as ValueListItemUIElement ?? (ValueListItemUIElement)element.GetAncestor( typeof( ValueListItemUIElement ) );
					if ( itemElement != null && itemElement.ValueListItem.DisplayText == "Gamma" )
						at = new Point( 8, y + 2 );
				}

				Send( list, at, list.PointToScreen( at ), 0x200, 0x201, 0x202 );

				Assert.Equal( 3, editor.Value );
				Assert.False( editor.DroppedDown );

				Assert.True( editor.DropDown() );
				Assert.Equal( list.Parent.ClientSize, list.Size );

				Point button = new Point( editor.Width - 8, 8 );
				Send( list, button, editor.PointToScreen( button ), 0x202 );

				Assert.Equal( 3, editor.Value );
				Assert.True( editor.DroppedDown );
			}
		}

		// Text typed into the open list that matches an item highlights that item, and Enter
		// takes it.
		[Fact]
		public void ComboEditorTakesTheTypedItemOnEnter()
		{
			UltraComboEditor editor = new UltraComboEditor();
			editor.Items.Add( 1, "Alpha" );
			editor.Items.Add( 2, "Beta" );
			editor.Items.Add( 3, "Gamma" );
			using ( Form form = Show( editor ) )
			{
				// A list that an earlier case left open on its disposed form is closed first.
				DropDownManager.CloseDropDown( null );
				editor.Focus();
				Assert.True( editor.DropDown() );

				TextBox box = (TextBox)editor.Controls[ 0 ];
				box.Text = "Gamma";
				typeof( Control ).GetMethod( "OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( box, new object[] { new KeyEventArgs( Keys.Return ) } );

				Assert.False( editor.DroppedDown );
				Assert.Equal( 3, editor.Value );
			}
		}

		// An item image above the text keeps the text where it was across, beside the glyph.
		[Fact]
		public void OptionSetImageAboveTheTextLeavesTheTextBesideTheGlyph()
		{
			UltraOptionSet optionSet = new UltraOptionSet();
			optionSet.Size = new Size( 300, 44 );
			ValueListItem item = optionSet.Items.Add( 0, "Milling" );
			item.Appearance.Image = new Bitmap( 16, 16 );
			item.Appearance.ImageHAlign = HAlign.Center;
			item.Appearance.ImageVAlign = VAlign.Top;
			using ( Form form = Show( optionSet ) )
			{
				optionSet.UIElement.VerifyChildElements();
				OptionButtonWithImageUIElement button = (OptionButtonWithImageUIElement)optionSet.UIElement.GetDescendant( typeof( OptionButtonWithImageUIElement ) );
				button.VerifyChildElements();
				UIElement text = button.GetDescendant( typeof( TextUIElementBase ) );

				Assert.True( text.Rect.Left >= button.CheckRect.Right );
			}
		}

		[Fact]
		public void CheckEditorReportsItsCheckStateAndRaisesCheckedChangedOnce()
		{
			UltraCheckEditor editor = new UltraCheckEditor();
			using ( Form form = Show( editor ) )
			{
				int changes = 0;
				editor.CheckedChanged += delegate { changes++; };

				editor.Checked = true;

				Assert.Equal( CheckState.Checked, editor.CheckState );
				Assert.True( editor.Checked );
				Assert.Equal( 1, changes );
			}
		}

		// The control's appearance still gives what the checked appearance leaves unset.
		[Fact]
		public void CheckedCheckEditorKeepsItsAppearanceUnderTheCheckedAppearance()
		{
			UltraCheckEditor editor = new UltraCheckEditor();
			editor.Appearance.ForeColor = Color.Red;
			editor.CheckedAppearance.BackColor = Color.Yellow;
			using ( Form form = Show( editor ) )
			{
				editor.Checked = true;
				AppearanceData data = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor;
				editor.ResolveAppearance( ref data, ref flags );

				Assert.Equal( Color.Yellow, data.BackColor );
				Assert.Equal( Color.Red, data.ForeColor );
			}
		}

		// A font set on the editor or on its form reaches the editor's FontChanged listeners.
		[Fact]
		public void NumericEditorRaisesFontChangedForItsFontAndItsFormsFont()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			using ( Form form = Show( editor ) )
			{
				int changes = 0;
				editor.FontChanged += delegate { changes++; };

				form.Font = new Font( form.Font.FontFamily, 14 );
				Assert.Equal( 1, changes );

				editor.Font = new Font( form.Font.FontFamily, 10 );
				Assert.Equal( 2, changes );
			}
		}

		[Fact]
		public void DateTimeEditorKeepsItsEditorElementThroughARelayout()
		{
			UltraDateTimeEditor editor = new UltraDateTimeEditor();
			using ( Form form = Show( editor ) )
			{
				editor.UIElement.VerifyChildElements();
				UIElement element = editor.UIElement.ChildElements[ 0 ];
				Assert.IsAssignableFrom<EmbeddableUIElementBase>( element );

				editor.Width += 40;
				editor.UIElement.DirtyChildElements();
				editor.UIElement.VerifyChildElements();

				Assert.Same( element, editor.UIElement.ChildElements[ 0 ] );
			}
		}

		[Fact]
		public void TrackBarKeepsItsValueAndClampsItToANewMaximum()
		{
			UltraTrackBar trackBar = new UltraTrackBar();
			using ( Form form = Show( trackBar ) )
			{
				trackBar.Value = 5;
				Assert.Equal( 5, trackBar.Value );

				trackBar.MaxValue = 3;
				Assert.Equal( 3, trackBar.Value );
			}
		}
	}
}
