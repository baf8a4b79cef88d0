/*
 * Loads or saves the explorer bar's layout through a file stream, in XML or binary as picked by
 * two radio buttons. The constructor fixes whether the form loads or saves and sets its localized
 * text. On Load the form restores its position, size and last load and save folders from a
 * per-user registry key, and on Closed it writes them back. The filename box is disabled, so a
 * name only arrives through the browse button, which in turn enables OK. OK runs the load or save,
 * shows any failure in a message box and then closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Dialog for loading or saving the explorer bar's layout to a file.
	/// </summary>
	internal class LoadSaveDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Registry path under the current user hive where the dialog keeps its bounds and last
		/// folders; it nests under the explorer bar's own key.
		/// </summary>
		internal static readonly string REG_KEY = UltraExplorerBar.REG_KEY + "\\" + "LoadSaveLayoutDialog";
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.RadioButton opBinary;
		private System.Windows.Forms.GroupBox grpSelectFormat;
		private System.Windows.Forms.Label lblLayoutFilename;
		private System.Windows.Forms.RadioButton opXML;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The layout is read into or written from this instance, which LoadLayout and SaveLayout
		/// call without a null check.
		/// </summary>
		private UltraExplorerBar explorerBar = null;
		/// <summary>
		/// Decides the titles, the OK caption, which file dialog Browse opens and whether OK loads
		/// or saves.
		/// </summary>
		private LoadSaveDialogType dialogType = LoadSaveDialogType.Save;
		/// <summary>
		/// Start folder for the open dialog; filled from the registry on Load, falling back to the
		/// process current directory, and stored again on close.
		/// </summary>
		private string loadLayoutLastFolder = string.Empty;
		private string saveLayoutLastFolder = string.Empty;

		/// <summary>
		/// The type must be stored before InitializeDialogStrings runs, because that method reads
		/// it to pick the title and OK caption.
		/// </summary>
		internal LoadSaveDialog( UltraExplorerBar explorerBar, LoadSaveDialogType dialogType )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.explorerBar = explorerBar;
			this.dialogType = dialogType;

			// initialize the dialog's strings
			this.InitializeDialogStrings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.grpSelectFormat = new System.Windows.Forms.GroupBox();
			this.opXML = new System.Windows.Forms.RadioButton();
			this.opBinary = new System.Windows.Forms.RadioButton();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblLayoutFilename = new System.Windows.Forms.Label();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.grpSelectFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(296, 16);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(296, 48);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// grpSelectFormat
			// 
			this.grpSelectFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.opXML,
																						   this.opBinary});
			this.grpSelectFormat.Location = new System.Drawing.Point(16, 72);
			this.grpSelectFormat.Name = "grpSelectFormat";
			this.grpSelectFormat.Size = new System.Drawing.Size(232, 88);
			this.grpSelectFormat.TabIndex = 1;
			this.grpSelectFormat.TabStop = false;
			this.grpSelectFormat.Text = "Select Format";
			// 
			// opXML
			// 
			this.opXML.Checked = true;
			this.opXML.Location = new System.Drawing.Point(24, 24);
			this.opXML.Name = "opXML";
			this.opXML.Size = new System.Drawing.Size(176, 24);
			this.opXML.TabIndex = 0;
			this.opXML.TabStop = true;
			this.opXML.Text = "XML";
			// 
			// opBinary
			// 
			this.opBinary.Location = new System.Drawing.Point(24, 56);
			this.opBinary.Name = "opBinary";
			this.opBinary.Size = new System.Drawing.Size(176, 24);
			this.opBinary.TabIndex = 0;
			this.opBinary.Text = "Binary";
			// 
			// txtFilename
			// 
			this.txtFilename.Enabled = false;
			this.txtFilename.Location = new System.Drawing.Point(16, 32);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(232, 21);
			this.txtFilename.TabIndex = 2;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// lblLayoutFilename
			// 
			this.lblLayoutFilename.Location = new System.Drawing.Point(16, 16);
			this.lblLayoutFilename.Name = "lblLayoutFilename";
			this.lblLayoutFilename.Size = new System.Drawing.Size(232, 16);
			this.lblLayoutFilename.TabIndex = 3;
			this.lblLayoutFilename.Text = "Layout Filename";
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdBrowse.Location = new System.Drawing.Point(249, 32);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(22, 20);
			this.cmdBrowse.TabIndex = 4;
			this.cmdBrowse.Text = "...";
			this.cmdBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// LoadSaveDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(394, 176);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdBrowse,
																		  this.lblLayoutFilename,
																		  this.txtFilename,
																		  this.grpSelectFormat,
																		  this.cmdOK,
																		  this.cmdCancel});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadSaveDialog";
			this.Text = "LoadSaveDialog";
			this.Load += new System.EventHandler(this.LoadSaveDialog_Load);
			this.Closed += new System.EventHandler(this.LoadSaveDialog_Closed);
			this.grpSelectFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ApplySettingsFromRegistry()
		{
			// A SecurityException from the assert or the registry calls is swallowed, leaving the
			// designer position and size and empty last folders.
			try
			{
				
				string keyName = Microsoft.Win32.Registry.CurrentUser.Name;
			
				// Full access to the current user hive is asserted only when Utilities.CanAssert
				// allows it; otherwise the calls run under the caller's own permissions.
				RegistryPermission readWrite = new RegistryPermission(RegistryPermissionAccess.AllAccess, keyName);
				if (Utilities.CanAssert)
					readWrite.Assert();

				// create and return the CurrentUser subkey
				//
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( REG_KEY );

				// CreateSubKey opens the key or makes it on first use, so SaveSettingsToRegistry
				// can later open it for writing.
				if ( key != null )
				{
					// Each value falls back to the form's current value when absent, so a first
					// run keeps the designer bounds; Convert.ToInt32 turns the stored object into
					// an int.
					this.Location = new Point( Convert.ToInt32(key.GetValue( "DialogX", this.Location.X ) ), Convert.ToInt32(key.GetValue( "DialogY", this.Location.Y ) ) );
					this.Size = new Size( Convert.ToInt32(key.GetValue( "DialogWidth", this.Size.Width ) ), Convert.ToInt32(key.GetValue( "DialogHeight", this.Size.Height ) ) );
					this.loadLayoutLastFolder = (string)key.GetValue( "LoadLayoutFolder",  Environment.CurrentDirectory );
					this.saveLayoutLastFolder = (string)key.GetValue( "SaveLayoutFolder",  Environment.CurrentDirectory );
				}
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		private void InitializeDialogStrings()
		{
			// Only Load gets the load title and caption; any other type is labelled as Save.
			if ( this.dialogType == LoadSaveDialogType.Load )
			{
				this.Text = SR.GetString( "LoadSaveDialog_LoadTitle" );
				this.cmdOK.Text = SR.GetString( "LoadSaveDialog_cmd_Load" );
			}
			else
			{
				this.Text = SR.GetString( "LoadSaveDialog_SaveTitle" );
				this.cmdOK.Text = SR.GetString( "LoadSaveDialog_cmd_Save" );
			}

			this.lblLayoutFilename.Text	= SR.GetString( "LoadSaveDialog_lbl_LayoutFilename" );
			this.grpSelectFormat.Text	= SR.GetString( "LoadSaveDialog_grp_SelectFormat" );
			this.opBinary.Text			= SR.GetString( "LoadSaveDialog_op_Binary" );
			this.opXML.Text				= SR.GetString( "LoadSaveDialog_op_XML" );

			this.cmdCancel.Text			= SR.GetString( "LoadSaveDialog_cmd_Cancel" );
		}

		private bool LoadLayout()
		{
			// An empty name fails silently; OK is disabled while the box is empty, so this is only
			// a guard.
			if ( this.txtFilename.Text.Length == 0 )
				return false;

			// make sure the file exists first
			//
			if ( !System.IO.File.Exists( this.txtFilename.Text ) )
			{
				// A missing file is reported with a stop icon before any stream is opened.
				string errorMsg = SR.GetString( "LayoutFileNotFound", this.txtFilename.Text );
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, errorMsg, SR.GetString( "LayoutFileNotFoundTitle" ), 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			FileStream fileStream = null; 
			try
			{
				// FileMode.Open can still fail if the file cannot be opened; that exception is
				// shown in a message box rather than thrown.
				fileStream = new FileStream( this.txtFilename.Text, FileMode.Open );
			}
			catch (Exception ex)
			{
				string errorMsg = SR.GetString( "ErrorCreatingStream", ex.Message );
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, errorMsg, SR.GetString( "ErrorCreatingStreamTitle" ), 
					MessageBoxButtons.OK, MessageBoxIcon.Stop );
				return false;
			}

			if ( fileStream != null )
			{
				string exceptionMsg = string.Empty;

				// Any exception from the load is kept only as its message, so the stream can be
				// closed before the error box appears.
				try
				{
					// seek to the beginning of the stream
					//
					fileStream.Seek( 0, SeekOrigin.Begin );

					// The selected radio button, not the file extension, decides which reader is
					// used.
					if ( this.opBinary.Checked )
						this.explorerBar.LoadFromBinary( fileStream );
					else
						this.explorerBar.LoadFromXml( fileStream );
				}
				catch ( Exception ex )
				{
					exceptionMsg = ex.Message;
				}

				fileStream.Close();

				// if no exceptions occured then return true
				//
				if ( exceptionMsg.Length == 0 )
					return true;

				string errorMsg = SR.GetString( "ErrorLoadingStream", exceptionMsg );
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, errorMsg, SR.GetString( "ErrorLoadingStreamTitle" ), 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return false;
		}

		private bool SaveLayout()
		{
			if ( this.txtFilename.Text.Length == 0 )
				return false;

			FileStream fileStream = null;

			try
			{
				// FileMode.Create makes a new file or truncates an existing one before the layout
				// is written.
				fileStream = new FileStream( this.txtFilename.Text, FileMode.Create );
			}
			catch (Exception ex)
			{
				string errorMsg = SR.GetString( "ErrorCreatingStream", ex.Message );
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, errorMsg, SR.GetString( "ErrorCreatingStreamTitle" ), 
					MessageBoxButtons.OK, MessageBoxIcon.Stop );
				return false;
			}

			if ( fileStream != null )
			{
				string exceptionMsg = string.Empty;

				try
				{
					// seek to the beginning of the stream
					//
					fileStream.Seek( 0, SeekOrigin.Begin );

					if ( this.opBinary.Checked )
						this.explorerBar.SaveAsBinary( fileStream );
					else
						this.explorerBar.SaveAsXml( fileStream );
				}
				catch ( Exception ex )
				{
					exceptionMsg = ex.Message;
				}

				fileStream.Close();

				// if no exceptions occured then return true
				//
				if ( exceptionMsg.Length == 0 )
					return true;

				// Save failures are shown with a warning icon and the method returns false.
				string errorMsg = SR.GetString( "ErrorSavingStream", exceptionMsg );
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, errorMsg, SR.GetString( "ErrorSavingStreamTitle" ), 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return false;
		}

		private void SaveSettingsToRegistry()
		{
			try
			{
				string keyName = Microsoft.Win32.Registry.CurrentUser.Name;

				RegistryPermission readWrite = new RegistryPermission(RegistryPermissionAccess.AllAccess, keyName);
				if (Utilities.CanAssert)
					readWrite.Assert();

				// open the CurrentUser subkey and set the write permission
				//
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( REG_KEY, true );

				// OpenSubKey with write access returns null when the key is absent, and then
				// nothing is stored; the key normally exists because ApplySettingsFromRegistry
				// created it.
				if ( key != null )
				{
					// The form's bounds at close are stored, so the next dialog reopens where this
					// one was.
					key.SetValue( "DialogX", this.Location.X );
					key.SetValue( "DialogY", this.Location.Y );
					key.SetValue( "DialogWidth", this.Size.Width );
					key.SetValue( "DialogHeight", this.Size.Height );
					key.SetValue( "LoadLayoutFolder", this.loadLayoutLastFolder );
					key.SetValue( "SaveLayoutFolder", this.saveLayoutLastFolder );
				}
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		private void txtFilename_TextChanged( object sender, System.EventArgs e )
		{
			// OK is enabled exactly when the filename box holds at least one character.
			this.cmdOK.Enabled = this.txtFilename.Text.Length > 0;
		}

		private void cmdBrowse_Click( object sender, System.EventArgs e )
		{
			FileDialog fileDialog = null;
			switch ( this.dialogType )
			{
				case LoadSaveDialogType.Load:
				{
					fileDialog = new OpenFileDialog();
					fileDialog.Title				= SR.GetString( "LoadSaveDialog_LoadTitle" );
					// The open dialog refuses names of files that do not exist.
					fileDialog.CheckFileExists		= true;
					fileDialog.ShowHelp				= false;
					fileDialog.InitialDirectory		= this.loadLayoutLastFolder;
					// The default extension and filter follow the format selected when Browse is
					// pressed.
					fileDialog.DefaultExt			= this.opBinary.Checked ?
						"bin" :
						"xml";
					fileDialog.Filter				= this.opBinary.Checked ?
						SR.GetString( "LoadSaveDialog_FileDialogFilter_Binary" ) :
						SR.GetString( "LoadSaveDialog_FileDialogFilter_Xml" );
			
					// The dialog's return value is ignored; only a non-empty FileName updates the
					// box.
					fileDialog.ShowDialog(this);

					// test for no filename being specified
					//
					if ( fileDialog.FileName.Length > 0 )
					{
						this.txtFilename.Text = fileDialog.FileName;

						// The last folder is taken from the process current directory, not from
						// the chosen file's path.
						this.loadLayoutLastFolder = Environment.CurrentDirectory;
					}
				}
					break;
				case LoadSaveDialogType.Save:
				{
					fileDialog = new SaveFileDialog();
					fileDialog.Title				= SR.GetString( "LoadSaveDialog_SaveTitle" );
					fileDialog.ShowHelp				= false;
					fileDialog.InitialDirectory		= this.saveLayoutLastFolder;
					fileDialog.DefaultExt			= this.opBinary.Checked ?
						"bin" :
						"xml";
					fileDialog.Filter				= this.opBinary.Checked ?
						SR.GetString( "LoadSaveDialog_FileDialogFilter_Binary" ) :
						SR.GetString( "LoadSaveDialog_FileDialogFilter_Xml" );
			
					fileDialog.ShowDialog(this);

					// test for no filename being specified
					//
					if ( fileDialog.FileName.Length > 0 )
					{
						this.txtFilename.Text = fileDialog.FileName;

						this.saveLayoutLastFolder = Environment.CurrentDirectory;
					}
				}
					break;
				default:
					break;
			}
		}

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			// The bool result is not used, since failures were already shown in a message box; the
			// form closes in either case.
			switch ( this.dialogType )
			{
				case LoadSaveDialogType.Load:
					this.LoadLayout();
					break;
				case LoadSaveDialogType.Save:
					this.SaveLayout();
					break;
			}
			this.Close();
		}

		private void LoadSaveDialog_Closed( object sender, System.EventArgs e )
		{
			// Settings are written on every close, whether through OK or Cancel.
			this.SaveSettingsToRegistry();
		}

		private void cmdCancel_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		private void LoadSaveDialog_Load( object sender, System.EventArgs e )
		{
			// Settings are applied in Load, after InitializeComponent has run, so the restored
			// bounds replace the designer layout.
			this.ApplySettingsFromRegistry();
		}
	}
}
