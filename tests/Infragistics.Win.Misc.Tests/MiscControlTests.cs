/*
 * Checks the Infragistics Misc controls by building them in code, usually on a shown Form.
 * Application.DoEvents pumps messages so that layout, painting and popup windows take effect
 * before sizes, parents, event counts and validation results are asserted. Each test owns its own
 * form, component Container or control through using blocks, and no state is shared between tests.
 * The timed tests poll the message loop with short sleeps until a deadline. The last two tests
 * rely on binary serialization and on the assembly's non-public binder, which is reached by
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Infragistics.Win.Misc.Tests
{
	// The controls of this part as the program's dialogs and panels use them: buttons that are
	// clicked, group boxes and panels that hold the editors, splitters between docked panes, the
	// popup that lists the visible axes and the validator of the export dialog.
	public class MiscControlTests
	{
		[Fact]
		public void Button_Click_RaisesClick_OnlyWhenEnabled()
		{
			using ( Form form = new Form() )
			{
				UltraButton button = new UltraButton();
				button.Text = "OK";
				form.Controls.Add( button );
				// The form is shown and messages pumped so the button has a window handle before
				// it is clicked.
				form.Show();
				Application.DoEvents();

				int clicks = 0;
				button.Click += delegate { clicks++; };
				button.PerformClick();
				Assert.Equal( 1, clicks );

				// Once the button is disabled, PerformClick raises no Click, so the count stays at
				// 1.
				button.Enabled = false;
				button.PerformClick();
				Assert.Equal( 1, clicks );
			}
		}

		[Fact]
		public void Button_ThatTakesNoFocus_IsClickedInCode()
		{
			using ( Form form = new Form() )
			{
				// As the view's standard-view buttons are set up.
				UltraButton button = new UltraButton();
				// With AcceptsFocus false the button cannot take focus, yet PerformClick still
				// raises Click exactly once.
				button.AcceptsFocus = false;
				form.Controls.Add( button );
				form.Show();
				Application.DoEvents();

				int clicks = 0;
				button.Click += delegate { clicks++; };
				button.PerformClick();
				Assert.Equal( 1, clicks );
			}
		}

		[Fact]
		public void GroupBoxAndPanel_HoldAndLayOutTheirControls()
		{
			using ( Form form = new Form() )
			{
				form.ClientSize = new Size( 400, 300 );
				UltraGroupBox group = new UltraGroupBox();
				group.Text = "Limits";
				group.Dock = DockStyle.Top;
				group.Height = 100;
				Panel inGroup = new Panel();
				inGroup.Dock = DockStyle.Fill;
				group.Controls.Add( inGroup );

				UltraPanel panel = new UltraPanel();
				panel.Dock = DockStyle.Fill;
				Panel inPanel = new Panel();
				inPanel.Dock = DockStyle.Fill;
				panel.ClientArea.Controls.Add( inPanel );

				// Docking is laid out from the last-added control back, so the group, added
				// second, takes the top 100 pixels first. The panel then fills the remaining 300 -
				// 100 = 200, which the Height assert checks; swapping the two Add calls would
				// change that.
				form.Controls.Add( panel );
				form.Controls.Add( group );
				form.Show();
				Application.DoEvents();

				Assert.Same( group, inGroup.Parent );
				// The editor fills the group box inside its caption and border.
				Assert.True( group.ClientRectangle.Contains( inGroup.Bounds ) );
				// A Top above 0 means the caption and border push the filling child down inside
				// the group's client rectangle.
				Assert.True( inGroup.Top > 0 );

				// UltraPanel children go into ClientArea, which is itself a child of the panel, so
				// the inner panel's size equals the client area's client size.
				Assert.Same( panel.ClientArea, inPanel.Parent );
				Assert.Same( panel, panel.ClientArea.Parent );
				Assert.Equal( 200, panel.Height );
				Assert.Equal( panel.ClientArea.ClientSize, inPanel.Size );
			}
		}

		[Fact]
		public void Splitter_Moving_ResizesTheDockedPane()
		{
			using ( Form form = new Form() )
			{
				form.ClientSize = new Size( 400, 300 );
				Panel fill = new Panel();
				fill.Dock = DockStyle.Fill;
				UltraSplitter splitter = new UltraSplitter();
				splitter.Dock = DockStyle.Left;
				splitter.CollapseUIType = CollapseUIType.None;
				splitter.RestoreExtent = 133;
				Panel left = new Panel();
				left.Dock = DockStyle.Left;
				left.Width = 100;
				// The controls are laid out in reverse order of adding: left docks first at x 0 to
				// 100, the splitter docks to its right at x 100, and fill takes the rest.
				form.Controls.Add( fill );
				form.Controls.Add( splitter );
				form.Controls.Add( left );
				form.Show();
				Application.DoEvents();

				Assert.Equal( 100, splitter.Left );
				// Worked numbers: a SplitPosition of 150 widens left to 150, moves the splitter to
				// x 150, and pushes fill to 150 plus the splitter's width.
				splitter.SplitPosition = 150;
				Application.DoEvents();

				Assert.Equal( 150, left.Width );
				Assert.Equal( 150, splitter.Left );
				Assert.Equal( 150 + splitter.Width, fill.Left );
			}
		}

		[Fact]
		public void PopupContainer_Show_OpensThePopupControl_AndCloseEndsIt()
		{
			using ( Form form = new Form() )
			using ( Container components = new Container() )
			{
				UltraPopupControlContainer container = new UltraPopupControlContainer( components );
				Panel popupPanel = new Panel();
				popupPanel.Size = new Size( 120, 80 );
				// As the program's designer code has it: the popup's control is a control of the
				// form, shown in the popup only.
				form.Controls.Add( popupPanel );
				container.PopupControl = popupPanel;
				int opening = 0, closed = 0;
				container.Opening += delegate { opening++; };
				container.Closed += delegate { closed++; };
				form.Show();
				Application.DoEvents();
				// Although the popup panel is a child of a shown form, it stays hidden until the
				// container shows it.
				Assert.False( popupPanel.Visible );

				// DoEvents after Show lets the popup window appear before Opening, IsDisplayed and
				// the panel's Visible are read.
				container.Show();
				Application.DoEvents();
				Assert.Equal( 1, opening );
				Assert.True( container.IsDisplayed );
				Assert.True( popupPanel.Visible );

				// Close followed by pumping messages must end the display and raise Closed once.
				container.Close();
				Application.DoEvents();
				Assert.False( container.IsDisplayed );
				Assert.Equal( 1, closed );
			}
		}

		[Fact]
		public void PopupContainer_OpeningCancelled_ShowsNothing()
		{
			using ( Container components = new Container() )
			{
				UltraPopupControlContainer container = new UltraPopupControlContainer( components );
				container.PopupControl = new Panel();
				// Cancelling in the Opening handler stops the display; no form or message pumping
				// is needed to see IsDisplayed stay false.
				container.Opening += delegate( object sender, CancelEventArgs e ) { e.Cancel = true; };
				container.Show();
				Assert.False( container.IsDisplayed );
			}
		}

		[Fact]
		public void Validator_RefusesAnEmptyRequiredValue_InTheValidatedGroupOnly()
		{
			using ( Form form = new Form() )
			using ( Container components = new Container() )
			{
				// As the export dialog sets it up: one group per target, the archive path required.
				UltraValidator validator = new UltraValidator( components );
				// Action None keeps the validator from notifying the user, so results are read
				// only from what Validate returns.
				validator.NotificationSettings.Action = NotificationAction.None;
				ValidationGroup archive = new ValidationGroup( "archive" );
				ValidationGroup directory = new ValidationGroup( "directory" );
				validator.ValidationGroups.Add( archive );
				validator.ValidationGroups.Add( directory );
				TextBox path = new TextBox();
				form.Controls.Add( path );
				// NullOrEmptyString together with IsRequired makes an empty Text fail. The group
				// key ties the text box to "archive" only, so the "directory" group, which holds
				// no controls, validates as passing.
				validator.GetValidationSettings( path ).EmptyValueCriteria = EmptyValueCriteria.NullOrEmptyString;
				validator.GetValidationSettings( path ).IsRequired = true;
				validator.GetValidationSettings( path ).ValidationGroupKey = "archive";
				validator.GetValidationSettings( path ).ValidationPropertyName = "Text";
				form.Show();

				Assert.False( validator.Validate( archive, true, false ).IsValid );
				Assert.True( validator.Validate( directory, true, false ).IsValid );
				// Any non-empty text meets the requirement here; the path itself is not checked
				// further.
				path.Text = @"C:\out.zip";
				Assert.True( validator.Validate( archive, true, false ).IsValid );
			}
		}

		[Fact]
		public void Validator_RangeCondition_RefusesValuesOutsideTheRange_AndTextThatIsNoNumber()
		{
			using ( Form form = new Form() )
			using ( Container components = new Container() )
			{
				// As the machine dialog checks the number of spindles.
				UltraValidator validator = new UltraValidator( components );
				validator.NotificationSettings.Action = NotificationAction.None;
				ValidationGroup group = new ValidationGroup( "machine" );
				validator.ValidationGroups.Add( group );
				TextBox spindles = new TextBox();
				form.Controls.Add( spindles );
				ValidationSettings settings = validator.GetValidationSettings( spindles );
				// Worked cases for the int range 1 to 2: "3" converts but lies outside the range
				// (ConditionFailure), "two" does not convert to int (ConversionFailure), and "2"
				// passes.
				settings.Condition = new RangeCondition( 1, 2, typeof( int ) );
				settings.DataType = typeof( int );
				settings.IsRequired = true;
				settings.ValidationGroupKey = "machine";
				settings.ValidationPropertyName = "Text";
				form.Show();

				spindles.Text = "3";
				Validation validation = validator.Validate( group, true, false );
				// Results[0] is the only result, because spindles is the group's one validated
				// control.
				Assert.Equal( ValidationStatus.ConditionFailure, validation.Results[0].Status );
				spindles.Text = "two";
				validation = validator.Validate( group, true, false );
				Assert.Equal( ValidationStatus.ConversionFailure, validation.Results[0].Status );
				spindles.Text = "2";
				Assert.True( validator.Validate( group, true, false ).IsValid );
			}
		}

		[Fact]
		public void NavigationBar_RemovedBranch_HasNoLevel_AndPagesWithNoListOpen()
		{
			using ( UltraNavigationBar bar = new UltraNavigationBar() )
			{
				UltraNavigationBarLocation machine = bar.RootLocation.Locations.Add( "machine", "Machine" );
				UltraNavigationBarLocation axis = machine.Locations.Add( "axis", "Axis" );
				UltraNavigationBarLocation tool = axis.Locations.Add( "tool", "Tool" );
				bar.SelectedLocation = machine;

				// Removing axis detaches its whole subtree, so tool's Level reads -1. PageDown
				// from machine, whose child list is now empty, leaves the selection on machine.
				machine.Locations.Remove( axis );
				Assert.Equal( -1, tool.Level );
				bar.PerformAction( UltraNavigationBarAction.PageDown );
				Assert.Same( machine, bar.SelectedLocation );
			}
		}

		[Fact]
		public void NavigationBar_FullPath_SkipsOnlyTheLevelLeftOut()
		{
			using ( UltraNavigationBar bar = new UltraNavigationBar() )
			{
				UltraNavigationBarLocation machine = bar.RootLocation.Locations.Add( "machine", "Machine" );
				UltraNavigationBarLocation axis = machine.Locations.Add( "axis", "Axis" );
				UltraNavigationBarLocation tool = axis.Locations.Add( "tool", "Tool" );
				// With the root's and axis's text left out, the full path of tool joins only
				// Machine and Tool with the bar's separator.
				bar.RootLocation.IncludeTextInFullPath = false;
				axis.IncludeTextInFullPath = false;

				Assert.Equal( "Machine" + bar.PathSeparator + "Tool", tool.GetFullPath( FullPathFormat.EditMode ) );
			}
		}

		[Fact]
		public void ZoomProperties_Reset_AfterRaisedLimits_GivesDefaultZoom()
		{
			using ( UltraZoomPanel panel = new UltraZoomPanel() )
			{
				ZoomProperties zoom = panel.ZoomProperties;
				zoom.MaxZoomFactor = 20f;
				// Raising the minimum to 5 and the maximum to 20, then calling Reset, must give
				// back factor 1, minimum 1 and maximum 10, so the raised limits do not survive
				// Reset.
				zoom.MinZoomFactor = 5f;

				zoom.Reset();
				Assert.Equal( 1f, zoom.ZoomFactor );
				Assert.Equal( 1f, zoom.MinZoomFactor );
				Assert.Equal( 10f, zoom.MaxZoomFactor );
			}
		}

		[Fact]
		public void DesktopAlert_WithDefaultShowAnimation_ClosesByItself()
		{
			using ( UltraDesktopAlert alert = new UltraDesktopAlert() )
			{
				alert.AutoClose = DefaultableBoolean.True;
				alert.AutoCloseDelay = 100;
				bool closed = false;
				alert.DesktopAlertClosed += delegate { closed = true; };
				alert.Show( "Export", "Done" );

				// The close delay is 100 ms. The loop pumps messages with 5 ms sleeps for up to 5
				// seconds so the default show animation and the close timer can run, and it stops
				// as soon as DesktopAlertClosed fires.
				DateTime end = DateTime.Now.AddSeconds( 5 );
				while ( !closed && DateTime.Now < end )
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep( 5 );
				}
				Assert.True( closed );
			}
		}

		[Fact]
		public void DesktopAlert_PinnedInCode_StaysOpen()
		{
			using ( UltraDesktopAlert alert = new UltraDesktopAlert() )
			{
				// With both animations off, the alert would close right after its 100 ms delay;
				// Pinned is set at once on the object Show returns.
				alert.AnimationStyleShow = AnimationStyle.None;
				alert.AnimationStyleAutoClose = AnimationStyle.None;
				alert.AutoClose = DefaultableBoolean.True;
				alert.AutoCloseDelay = 100;
				bool closed = false;
				alert.DesktopAlertClosed += delegate { closed = true; };
				alert.Show( "Export", "Done" ).Pinned = true;

				// One second is ten times the close delay, so an unpinned alert would have closed
				// by then.
				DateTime end = DateTime.Now.AddSeconds( 1 );
				while ( DateTime.Now < end )
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep( 5 );
				}
				Assert.False( closed );
			}
		}

		[Fact]
		public void Validator_ControlsDispose_AfterAnEditorAskedForTheValidity()
		{
			using ( Container components = new Container() )
			{
				// As a dialog closes after its editors painted: each editor asks the validator
				// whether its value is valid, then the form disposes the controls one by one.
				UltraValidator validator = new UltraValidator( components );
				TextBox first = new TextBox();
				TextBox second = new TextBox();
				// Both boxes are registered as required, but only the first is queried, so
				// disposal covers a queried and an unqueried control.
				validator.GetValidationSettings( first ).IsRequired = true;
				validator.GetValidationSettings( second ).IsRequired = true;

				// IsValueValid returns false for the required, empty first box. The boxes are then
				// disposed while still registered with the validator, and the test passes if
				// neither Dispose throws.
				Assert.False( ( (IUltraValidator)validator ).IsValueValid( first, null, true ) );
				first.Dispose();
				second.Dispose();
			}
		}

		[Fact]
		public void ValidationGroup_KeepsItsKey_ThroughSerialization()
		{
			ValidationGroup group = new ValidationGroup( "archive" );
			group.Enabled = false;
			BinaryFormatter formatter = new BinaryFormatter();
			using ( MemoryStream stream = new MemoryStream() )
			{
				// The stream's Position is reset to 0 after writing so Deserialize reads from the
				// start.
				formatter.Serialize( stream, group );
				stream.Position = 0;
				ValidationGroup restored = (ValidationGroup)formatter.Deserialize( stream );

				// Both the key and the disabled state must survive the round trip.
				Assert.Equal( "archive", restored.Key );
				Assert.False( restored.Enabled );
			}
		}

		[Fact]
		public void Binder_RedirectsNamesSavedByThisBuild()
		{
			// The array's name is not among the assembly's own types, so only the redirect to the
			// loaded assembly resolves it; the shared binders behind it give null.
			System.Reflection.Assembly misc = typeof( ValidationGroup ).Assembly;
			// The Binder type is not public, so it is found by name and built through its
			// non-public constructor, which is what the true argument to CreateInstance allows.
			System.Runtime.Serialization.SerializationBinder binder = (System.Runtime.Serialization.SerializationBinder)
				Activator.CreateInstance( misc.GetType( "Infragistics.Win.Misc.Serialization.Binder" ), true );
			// The request pairs the assembly's own full name with the array type's full name, and
			// the expected result is the ValidationGroup[] type itself.
			Assert.Equal( typeof( ValidationGroup[] ), binder.BindToType( misc.FullName, typeof( ValidationGroup[] ).FullName ) );
		}
	}
}
