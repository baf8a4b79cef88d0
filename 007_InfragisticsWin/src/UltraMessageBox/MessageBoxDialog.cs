using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Message Box custom form.
	/// </summary>
	internal class MessageBoxDialog : Form
	{
		#region Constants

		private const uint SC_SIZE = 0xF000;
		private const uint SC_MINIMIZE = 0xF020;
		private const uint SC_MAXIMIZE = 0xF030;
		private const uint SC_RESTORE = 0xF120;
		private const uint MF_BYCOMMAND = 0x0000;
		private const uint MF_SEPARATOR = 0x0800;

		#endregion //Constants

		#region Private members
		private MessageBoxControl messageBoxControl;
		private System.ComponentModel.IContainer components;

		#endregion //Private members

		#region Constructors

		/// <summary>
		/// Creates an instance of <see cref="MessageBoxDialog"/> hosting a <see cref="MessageBoxControl"/>. 
		/// </summary>
		public MessageBoxDialog()
		{
			this.InitializeComponent();
			this.messageBoxControl = new MessageBoxControl();
			this.Controls.Add(this.messageBoxControl);
			this.messageBoxControl.Dock = DockStyle.Fill;

			this.ShowIcon = false;
			
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Font = System.Drawing.SystemFonts.MessageBoxFont;
		}

		#endregion //Constructors

		#region Override methods
		#region OnClosing

		/// <summary>
		/// Called when form is being closed.
		/// Cancels a user close request if AllowClose is false because that indicates
		/// the user is not allowed to close the form without answering the prompt
		/// </summary>
		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			base.OnFormClosing( e );

			// With the close option disabled, only a user close such as the X button or Alt+F4 is
			// cancelled; closes from code still go through.
			if ( !this.MessageBoxControl.AllowClose &&
				 this.DialogResult == DialogResult.Cancel )
			{
				// If the user clicked the X close button we want to cancel
				// the request to close the dialog. However, if it is
				// another type of request (e.g. was hit by a code form fm.close())
				// we always want to allow it to close
				e.Cancel = ( e.CloseReason == CloseReason.UserClosing );
			}
			else
			{
				// If the message box only has an OK button treat the form close as
				// a click on the OK button
				if (this.MessageBoxControl.MessageBoxInfo.Buttons == MessageBoxButtons.OK)
					this.DialogResult = DialogResult.OK;
			}

		}

		#endregion //OnClosing

		#region OnHandleCreated

		/// <summary>
		/// Called after the handle has been created for the window.
		/// </summary>
		/// <param name="e"><see cref="System.EventArgs"/> instance containing the event data.</param>
		/// <remarks>
		/// Overridden to remove menu options from the system menu.
		/// </remarks>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
            
			// The system menu changes are optional; without the permission to call into native
			// code the dialog keeps its default menu.
			try
			{
				NativeWindowMethods.RemoveMenuApi(
                    NativeWindowMethods.GetSystemMenuApi( this.Handle, false /* bRevert */ ), 
                    SC_SIZE, 
                    MF_BYCOMMAND );

				NativeWindowMethods.RemoveMenuApi(
                    NativeWindowMethods.GetSystemMenuApi( this.Handle, false /* bRevert */ ), 
                    SC_MINIMIZE, 
                    MF_BYCOMMAND );

				NativeWindowMethods.RemoveMenuApi(
                    NativeWindowMethods.GetSystemMenuApi( this.Handle, false /* bRevert */ ), 
                    SC_MAXIMIZE, 
                    MF_BYCOMMAND );

				NativeWindowMethods.RemoveMenuApi(
                    NativeWindowMethods.GetSystemMenuApi( this.Handle, false /* bRevert */ ), 
                    SC_RESTORE, 
                    MF_BYCOMMAND );

				// Removes the separator left at the top of the menu once the size, minimise,
				// maximise and restore items are gone.
				NativeWindowMethods.RemoveMenuApi(
                    NativeWindowMethods.GetSystemMenuApi( this.Handle, false /* bRevert */ ), 
                    0, 
                    MF_SEPARATOR);
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		#endregion //OnHandleCreated

		#region OnShown
	
		/// <summary>
		/// Called when the control is shown.
		/// </summary>
		protected override void OnShown( System.EventArgs e )
		{
			base.OnShown( e );

			// don't let the user close the dialog until they've answered
			// questions like yes/no, abort/retry/ignore as specified by the
			// .NET MessageBox behavior

			// This is handled indirectly through the control, which also
			// enables or disables the close button on the parent form
			UltraMessageBoxInfo info = this.MessageBoxControl.MessageBoxInfo;

			// Yes/No and Abort/Retry/Ignore have no cancel answer, so these dialogs must be
			// answered before they can close.
			this.MessageBoxControl.AllowClose = info.Buttons != MessageBoxButtons.AbortRetryIgnore &&
										        info.Buttons != MessageBoxButtons.YesNo;

			if (this.MessageBoxControl.MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True)
				this.PlaySound();
		}
		#endregion //OnShown
		#endregion //Override methods
		#region Internal Properties
		/// <summary>
		/// Returns the instance of the message box control associated with the form.
		/// </summary>
		internal MessageBoxControl MessageBoxControl
		{
			get { return this.messageBoxControl; }
		}
		#endregion //Internal Properties
		#region Private methods

		#region CenterToGivenScreen
		private void CenterToGivenScreen(Screen screen)
		{
			Rectangle workingArea = screen.WorkingArea;
			Size clientSize = this.ClientSize;

			int screenLeft = workingArea.X + (workingArea.Width - clientSize.Width) / 2;
			// The vertical centre is shifted down by one frame border height. On a 1080 high work
			// area with a 200 high client area, the top is 440 plus the border height.
			int screenTop = workingArea.Y + (workingArea.Height - clientSize.Height) / 2 + XPThemes.FrameBorderSize.Height;

			// Manual start is required, otherwise the location set next is ignored when the form
			// is shown.
			this.StartPosition = FormStartPosition.Manual;

			this.Location = new Point(screenLeft, screenTop);
		}
		#endregion //CenterToGivenScreen
		#region CenterOnParentForm
		private void CenterOnParentForm(Screen screen, IWin32Window owner)
		{
			Form ownerAsForm = null;
			if (owner != null)
				ownerAsForm = Control.FromHandle(owner.Handle) as Form;

			// Falls back to centring on the screen when there is no owner form or it is minimised,
			// since centring on a minimised form would place the dialog off screen.
			if(owner == null || ownerAsForm == null
				|| ownerAsForm.WindowState == FormWindowState.Minimized)
			{
				this.CenterToGivenScreen(screen);
				return;
			}
			this.Owner = ownerAsForm;
			this.StartPosition = FormStartPosition.CenterParent;
		}
		#endregion //CenterOnParentForm
		#region ManualPosition
		private void ManualPosition(UltraMessageBoxInfo messageBoxInfo)
		{
			this.StartPosition = FormStartPosition.Manual;
			this.Location = messageBoxInfo.StartLocation;
		}
		#endregion //ManualPosition
		#region PositionDialog
		private void PositionDialog(UltraMessageBoxInfo messageBoxInfo)
		{
			switch ( messageBoxInfo.StartPositionResolved )
			{
				case DialogStartPosition.CenterPrimaryScreen:
				case DialogStartPosition.CenterActiveScreen:
				case DialogStartPosition.CenterOwnerScreen:
					this.CenterToGivenScreen(messageBoxInfo.Metrics.DisplayScreen);
					break;
				case DialogStartPosition.CenterOwnerForm:
					this.CenterOnParentForm(messageBoxInfo.Metrics.DisplayScreen, messageBoxInfo.Owner);
					break;
				case DialogStartPosition.Manual:
					this.ManualPosition(messageBoxInfo);
					break;
				case DialogStartPosition.WindowsDefaultLocation:
					this.StartPosition = FormStartPosition.WindowsDefaultLocation;
					break;
				default:
					this.CenterToGivenScreen(messageBoxInfo.Metrics.DisplayScreen);
					break;
			}
		}
		#endregion //PositionDialog
		
		#region PlaySound
		// Private to indicate it should only be called indirectly
		// through the form's OnShown override
		private void PlaySound()
		{
			// Before Vista only the generic beep is played, whatever the icon.
			if (Utilities.IsVista == false)
			{
				System.Media.SystemSounds.Beep.Play();
				return;
			}

			// Icons not listed here, including None, play no sound.
			switch (this.MessageBoxControl.MessageBoxInfo.Icon)
			{
				case MessageBoxIcon.Hand:
					System.Media.SystemSounds.Hand.Play();
					break;
				case MessageBoxIcon.Question:
					System.Media.SystemSounds.Question.Play();
					break;
				case MessageBoxIcon.Exclamation:
					System.Media.SystemSounds.Exclamation.Play();
					break;
				case MessageBoxIcon.Asterisk:
					System.Media.SystemSounds.Asterisk.Play();
					break;
			}
		}
		#endregion //PlaySound

		#endregion //Private methods
		#region Internal methods

		#region InitializeDialog
		internal void InitializeDialog(UltraMessageBoxInfo messageBoxInfo)
		{
			// The info must be assigned first, because it generates the metrics that the size
			// below reads.
			this.MessageBoxControl.MessageBoxInfo = messageBoxInfo;
			this.Text = messageBoxInfo.Caption;
			this.ClientSize = messageBoxInfo.Metrics.Dialog_Size;

			if ( messageBoxInfo.HasManager )
			{
				UltraMessageBoxManager manager = messageBoxInfo.Manager;

				// Filters and styling are copied from the manager so the dialog looks like other
				// controls the manager styles.
				this.MessageBoxControl.DrawFilter = manager.DrawFilter;
				this.MessageBoxControl.CreationFilter = manager.CreationFilter;
				this.MessageBoxControl.CursorFilter = manager.CursorFilter;
				this.MessageBoxControl.StyleLibraryName = manager.StyleLibraryName;
				this.MessageBoxControl.StyleSetName = manager.StyleSetName;
				this.MessageBoxControl.TextRenderingMode	= manager.TextRenderingMode;
				this.MessageBoxControl.UseAppStyling		= manager.UseAppStyling;
				this.MessageBoxControl.UseFlatMode			= manager.UseFlatMode;
				this.MessageBoxControl.UseOsThemes			= manager.UseOsThemes;
			}

			// Positioning runs last, since centring uses the client size set above.
			this.PositionDialog(messageBoxInfo);
		}
		#endregion //InitializeDialog
		#endregion //Internal methods
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 284, 264 );
			this.Name = "MessageBoxDialog";
			this.ResumeLayout( false );
		}

		#endregion //Designer generated code
		#endregion //Component Designer generated code
	}
}
