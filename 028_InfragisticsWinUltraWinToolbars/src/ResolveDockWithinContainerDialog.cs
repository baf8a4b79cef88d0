using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Designer dialog shown when a toolbars manager is added to a form whose container is
	/// already managed by another manager. It lists the designer's controls that can still be
	/// the <see cref="UltraToolbarsManager.DockWithinContainer"/>, and can turn itself off for
	/// later designer sessions.
	/// </summary>
	internal class ResolveDockWithinContainerDialog : System.Windows.Forms.Form
	{
		#region Private Members

		// The key and value that the manager reads before it shows this dialog.
		private const string REG_KEY = @"Software\UltraWinToolbars\Designer";
		private const string SuppressValueName = "SuppressDockWithinContainerResolutionDialog";

		private Control selectedDockWithinContainer;
		private Label lblDescription = new Label();
		private ListBox lbContainers = new ListBox();
		private CheckBox chDontShowAgain = new CheckBox();
		private Button cmdOK = new Button();
		private Button cmdCancel = new Button();

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the dialog for the given manager.
		/// </summary>
		/// <param name="toolbarsManager">The manager that needs a container.</param>
		internal ResolveDockWithinContainerDialog( UltraToolbarsManager toolbarsManager )
		{
			this.lblDescription.SetBounds( 8, 8, 328, 48 );
			this.lbContainers.SetBounds( 8, 60, 328, 136 );
			this.chDontShowAgain.SetBounds( 8, 204, 328, 20 );
			this.cmdOK.SetBounds( 180, 232, 75, 23 );
			this.cmdCancel.SetBounds( 261, 232, 75, 23 );

			this.lbContainers.IntegralHeight = false;
			this.lbContainers.DisplayMember = "Name";
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdCancel.DialogResult = DialogResult.Cancel;

			this.lblDescription.Text = SR.GetString( "ResolveDockWithinContainerDlg_Description" );
			this.chDontShowAgain.Text = SR.GetString( "ResolveDockWithinContainerDlg_DontShowAgain" );
			this.cmdOK.Text = SR.GetString( "ResolveDockWithinContainerDlg_OK" );
			this.cmdCancel.Text = SR.GetString( "ResolveDockWithinContainerDlg_Cancel" );
			this.Text = SR.GetString( "ResolveDockWithinContainerDlg_Caption" );

			// The candidates are the designer's controls that no other manager uses yet.
			IDesignerHost designerHost = toolbarsManager.Site == null ? null : toolbarsManager.Site.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

			if ( null != designerHost )
			{
				foreach ( IComponent component in designerHost.Container.Components )
				{
					if ( component is Control && UltraToolbarsManager.CanControlBeDockWithinContainer( component, false ) )
						this.lbContainers.Items.Add( component );
				}
			}

			if ( this.lbContainers.Items.Count > 0 )
				this.lbContainers.SelectedIndex = 0;

			this.cmdOK.Enabled = this.lbContainers.Items.Count > 0;
			this.cmdOK.Click += new EventHandler( this.cmdOK_Click );
			this.lbContainers.DoubleClick += new EventHandler( this.cmdOK_Click );

			this.Controls.AddRange( new Control[] { this.lblDescription, this.lbContainers, this.chDontShowAgain, this.cmdOK, this.cmdCancel } );

			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size( 344, 263 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		#endregion //Constructor

		#region SelectedDockWithinContainer

		/// <summary>
		/// Returns the container chosen with OK, or null when the dialog was cancelled.
		/// </summary>
		internal Control SelectedDockWithinContainer
		{
			get { return this.selectedDockWithinContainer; }
		}

		#endregion //SelectedDockWithinContainer

		#region Event Handlers

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			this.selectedDockWithinContainer = this.lbContainers.SelectedItem as Control;

			if ( null == this.selectedDockWithinContainer )
				return;

			if ( this.chDontShowAgain.Checked )
			{
				// The setting is a convenience; a registry that can't be written leaves the
				// dialog on.
				try
				{
					using ( RegistryKey key = Registry.CurrentUser.CreateSubKey( REG_KEY ) )
					{
						if ( null != key )
							key.SetValue( SuppressValueName, true );
					}
				}
				catch { }
			}

			this.DialogResult = DialogResult.OK;
		}

		#endregion //Event Handlers
	}
}
