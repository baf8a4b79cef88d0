/*
 * Builds small style libraries in memory and checks what each editing step leaves behind. The
 * steps are: named colors looked up by name, a resource split off a state's appearance, one
 * resource copying another's color category, a library info clone, and a dialog giving a style set
 * to its child controls. Every fact creates its own library, info or dialog, so no state passes
 * from one to another. The dialog fact reaches a member of the dialog base through a small
 * subclass.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Xunit;
using Indicator = Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator;

namespace Infragistics.Win.Tests
{
	// A style library as the program edits it, and the named colors its appearances may refer to.
	public class AppStylingTests
	{
		[Fact]
		public void VistaNamedColors_AreKnown()
		{
			Color[] colors = NamedColor.GetColors( NamedColorGroup.WindowsVista );

			Assert.NotEmpty( colors );
			// Looking up the first color of the group again by its Name links the group list to
			// the by-name lookup. The assert treats Color.Empty as the result for a name the
			// lookup does not know.
			Assert.NotEqual( Color.Empty, NamedColor.GetColor( colors[0].Name ) );
		}

		[Fact]
		public void CreateResource_MovesOnlyTheRequestedSettingsIntoTheResource()
		{
			ApplicationStyleLibrary library = new ApplicationStyleLibrary();
			StateSettings state = library.StyleSets.Add( "Set" ).RoleStyles.Add( "Button" ).States.Add( RoleState.Normal );
			state.Appearance.BackColor = Color.Red;
			state.Appearance.ForeColor = Color.Blue;

			// Only BackColor is in the flags. The asserts expect red to move into the resource and
			// the state's BackColor to end up Empty, while ForeColor stays blue on the state.
			ResourceSettings resource = state.CreateResource( "Back", AppearancePropFlags.BackColor, true );

			Assert.Equal( Color.Red, resource.Appearance.BackColor );
			Assert.Equal( Color.Empty, state.Appearance.BackColor );
			Assert.Equal( Color.Blue, state.Appearance.ForeColor );
		}

		[Fact]
		public void InitializeFrom_TakesTheOtherResourcesColorCategory()
		{
			ApplicationStyleLibrary library = new ApplicationStyleLibrary();
			ResourceSettings source = library.Resources.Add( "Source" );
			source.ColorCategory = library.ColorCategories.Add( "Accent" );
			ResourceSettings target = library.Resources.Add( "Target" );

			target.InitializeFrom( source );

			// Assert.Same requires the very same category object, not an equal one built from the
			// same name.
			Assert.Same( source.ColorCategory, target.ColorCategory );
		}

		[Fact]
		public void Clone_KeepsTheDefaultStyleSetAndTheMetadata()
		{
			StyleLibraryInfo info = new StyleLibraryInfo();
			info.AddStyleSet( "Set" );
			info.DefaultStyleSet = "Set";
			info.MetaData.Author = "Author";

			StyleLibraryInfo clone = info.Clone();

			Assert.Equal( "Set", clone.DefaultStyleSet );
			Assert.Equal( "Author", clone.MetaData.Author );
		}

		/// <summary>
		/// Gives the fact a public way to add entries to the dialog's NonAppStyledControls.
		/// </summary>
		private class StyledDialog : AppStyledDialogBase
		{
			public void LeaveUnstyled( Control control )
			{
				// Only the key counts here; the value stored against it is null.
				this.NonAppStyledControls[control] = null;
			}
		}

		[Fact]
		public void DialogStyleSet_SkipsTheControlsLeftUnstyled()
		{
			using ( StyledDialog dialog = new StyledDialog() )
			{
				Indicator styled = new Indicator();
				Indicator unstyled = new Indicator();
				dialog.Controls.Add( styled );
				dialog.Controls.Add( unstyled );
				dialog.LeaveUnstyled( unstyled );

				// The expectation is that the control listed in NonAppStyledControls keeps an
				// empty StyleSetName, while the other one takes "Set".
				dialog.SetApplicationStylingProperties( string.Empty, "Set", true );

				Assert.Equal( "Set", styled.ComponentRole.StyleSetName );
				Assert.Equal( string.Empty, unstyled.ComponentRole.StyleSetName );
			}
		}
	}
}
