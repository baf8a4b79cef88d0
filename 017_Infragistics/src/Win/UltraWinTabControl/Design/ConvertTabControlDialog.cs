/*
 * Lets a designer user pick a TabControl from the same form as the target UltraTabControl and
 * convert it into that control. The constructor walks up to the outermost ancestor and recursively
 * fills the combo with every TabControl found. The OK button runs DoConversion, which reads the
 * option checkboxes while it works. DoConversion copies control-level settings, then hands each
 * TabPage to ConvertTabPage. ConvertTabPage either reuses a matching UltraTab or creates a new
 * one, and can move the page's child controls across. All edits go through one designer
 * transaction, and designerHost destroys the source components when deletion is chosen.
 */
using Infragistics.Win.UltraWinTabControl;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl.Design
{
	/// <summary>
	/// Dialog that converts a TabControl into the UltraTabControl.
	/// </summary>
	internal class ConvertTabControlDialog : System.Windows.Forms.Form
	{
		private Button              cmdCancel;
		private Button              cmdOK;
		private CheckBox            chkReparent;
		private Label               lblTabControl;
		private ComboBox            cmbTabControl;
		private GroupBox            grpOptions;
		private CheckBox            chkDeleteTabControl;
		private CheckBox			chkSetKeyValues;	

		private UltraTabControl			tabControl;
		private IDesignerHost		designerHost;

		private System.ComponentModel.Container components = null;

		public ConvertTabControlDialog( UltraTabControl tabControl, IDesignerHost designerHost )
		{
			this.tabControl         = tabControl;
			this.designerHost       = designerHost;

			InitializeComponent();

			// Use localized resource strings for the conversion dialog.
			//
			this.lblTabControl.Text = SR.GetString( "ConvertTabControlDlgLabelTabControl" );
			this.grpOptions.Text = SR.GetString( "ConvertTabControlDlgOptions" );
			this.chkSetKeyValues.Text = SR.GetString( "ConvertTabControlDlgSetKeyValues" );
			this.chkDeleteTabControl.Text = SR.GetString( "ConvertTabControlDlgDeleteTabControl" );
			this.chkReparent.Text = SR.GetString( "ConvertTabControlDlgReparent" );
			this.cmdCancel.Text = SR.GetString( "ConvertTabControlDlgCancel" );
			this.cmdOK.Text = SR.GetString( "ConvertTabControlDlgOk" );
			this.Text = SR.GetString( "ConvertTabControlDlgTitle" );

			try
			{
				// The localized title can hold a placeholder that is filled with the control name;
				// a malformed format string throws FormatException, which is swallowed so the
				// unformatted title is kept.
				this.Text = string.Format( this.Text, this.tabControl.Name );
			}
			catch ( FormatException )
			{
			}

			// Climbing to the outermost ancestor lets the search cover the whole form, not just
			// the siblings. A control with no parent returns here with the combo left empty.
			Control parentForm = this.tabControl.Parent;
			if ( null == parentForm )
				return;

			while ( null != parentForm.Parent )
				parentForm = parentForm.Parent;

			PopulateTabControlCombo( parentForm );

			if ( cmbTabControl.Items.Count > 0 )
			{
				// Setting the index raises SelectedIndexChanged, which enables the options group.
				cmbTabControl.SelectedIndex = 0;
				cmdOK.Enabled = true;
			}
			else
			{
				cmdOK.Enabled = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lblTabControl = new System.Windows.Forms.Label();
			this.cmbTabControl = new System.Windows.Forms.ComboBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.chkSetKeyValues = new System.Windows.Forms.CheckBox();
			this.chkDeleteTabControl = new System.Windows.Forms.CheckBox();
			this.chkReparent = new System.Windows.Forms.CheckBox();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( 314, 250 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 128, 24 );
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler( this.cmdCancel_Click );
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point( 178, 250 );
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size( 128, 24 );
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
			// 
			// lblTabControl
			// 
			this.lblTabControl.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.lblTabControl.Location = new System.Drawing.Point( 8, 8 );
			this.lblTabControl.Name = "lblTabControl";
			this.lblTabControl.Size = new System.Drawing.Size( 434, 24 );
			this.lblTabControl.TabIndex = 0;
			this.lblTabControl.Text = "Select &TabControl to convert:";
			this.lblTabControl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmbTabControl
			// 
			this.cmbTabControl.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.cmbTabControl.Location = new System.Drawing.Point( 24, 40 );
			this.cmbTabControl.Name = "cmbTabControl";
			this.cmbTabControl.Size = new System.Drawing.Size( 418, 21 );
			this.cmbTabControl.TabIndex = 1;
			this.cmbTabControl.SelectedIndexChanged += new System.EventHandler( this.cmbTabControl_SelectedIndexChanged );
			// 
			// grpOptions
			// 
			this.grpOptions.Anchor = ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
				| System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) );
			this.grpOptions.Controls.AddRange( new System.Windows.Forms.Control[] {
																					  this.chkSetKeyValues,
																					  this.chkDeleteTabControl,
																					  this.chkReparent} );
			this.grpOptions.Enabled = false;
			this.grpOptions.Location = new System.Drawing.Point( 16, 80 );
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size( 426, 152 );
			this.grpOptions.TabIndex = 2;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "&Options";
			// 
			// chkSetKeyValues
			// 
			this.chkSetKeyValues.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.chkSetKeyValues.Checked = true;
			this.chkSetKeyValues.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSetKeyValues.Location = new System.Drawing.Point( 24, 32 );
			this.chkSetKeyValues.Name = "chkSetKeyValues";
			this.chkSetKeyValues.Size = new System.Drawing.Size( 392, 24 );
			this.chkSetKeyValues.TabIndex = 3;
			this.chkSetKeyValues.Text = "Set UltraTab \'&Key\' properties to TabPage \'Text\' properties";
			// 
			// chkDeleteTabControl
			// 
			this.chkDeleteTabControl.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.chkDeleteTabControl.Checked = true;
			this.chkDeleteTabControl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDeleteTabControl.Location = new System.Drawing.Point( 24, 100 );
			this.chkDeleteTabControl.Name = "chkDeleteTabControl";
			this.chkDeleteTabControl.Size = new System.Drawing.Size( 392, 24 );
			this.chkDeleteTabControl.TabIndex = 1;
			this.chkDeleteTabControl.Text = "&Delete TabControl after conversion is completed.";
			// 
			// chkReparent
			// 
			this.chkReparent.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.chkReparent.Checked = true;
			this.chkReparent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkReparent.Location = new System.Drawing.Point( 24, 66 );
			this.chkReparent.Name = "chkReparent";
			this.chkReparent.Size = new System.Drawing.Size( 392, 24 );
			this.chkReparent.TabIndex = 0;
			this.chkReparent.Text = "Re-&parent child controls from each TabPage";
			this.chkReparent.CheckedChanged += new System.EventHandler( this.chkReparent_CheckedChanged );
			// 
			// ConvertTabControlDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size( 458, 288 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.grpOptions,
																		   this.cmdCancel,
																		   this.cmdOK,
																		   this.lblTabControl,
																		   this.cmbTabControl} );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConvertTabControlDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Convert Tab Control";
			this.Load += new System.EventHandler( this.ConvertTabControlDialog_Load );
			this.grpOptions.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		#region Methods

		private void chkReparent_CheckedChanged( object sender, System.EventArgs e )
		{
			// Deleting is allowed only while reparenting is on, so unchecking reparent also clears
			// and disables the delete option.
			if ( !chkReparent.Checked )
				chkDeleteTabControl.Checked = false;

			chkDeleteTabControl.Enabled = chkReparent.Checked;
		}

		private void cmbTabControl_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// The options apply only when a TabControl is selected.
			grpOptions.Enabled = ( null != cmbTabControl.SelectedItem );
		}

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			// DoConversion swallows its own errors in design mode, so the dialog still closes with
			// OK after a failed, cancelled conversion.
			DoConversion();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click( object sender, System.EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void ConvertTabPage( TabControl inboxTabControl, TabPage tabPage, UltraTab[ ] existingTabs )
		{
			// Pre-existing tabs
			//
			UltraTab tab = null;
			// A tab matches if its Key equals the page Text, or if its Key is null or empty and
			// its Text equals the page Text; the first match in snapshot order wins. For example,
			// a tab with an empty Key and Text "General" is reused for a page titled "General".
			// Tabs created here are not in the snapshot, so later pages never match them.
			for ( int i = 0; i < existingTabs.Length; i++ )
			{
				if ( existingTabs[i].Key == tabPage.Text )
				{
					tab = existingTabs[i];
					break;
				}

				if ( null == existingTabs[i].Key || existingTabs[i].Key.Length < 1 )
				{
					if ( existingTabs[i].Text == tabPage.Text )
					{
						tab = existingTabs[i];
						break;
					}
				}
			}

			if ( null == tab )			
			{
				// The page text becomes the new tab's Key only when the key option is checked;
				// Text is set either way.
				if ( chkSetKeyValues.Checked )
					tab = tabControl.Tabs.Add( tabPage.Text );
				else
					tab = tabControl.Tabs.Add( );

				tab.Text = tabPage.Text;


				// Access the tab's TabPage property which will take care of calling the 
				// designer host's CreateComponent or adding the newly created tab page 
				// component to the right container so the resizing handles come up for 
				// the tab page.
				//
				System.Drawing.Size oldSize = tab.TabPage.Size;
			}

			// The following copies fill only empty properties, so values already set on a reused
			// tab are kept.
			if ( null != tabPage.Text && tabPage.Text.Length > 0 && tab.Text.Length < 1 )
				tab.Text = tabPage.Text;

			if ( null != tabPage.ToolTipText && tabPage.ToolTipText.Length > 0 && tab.ToolTipText.Length < 1 )
				tab.ToolTipText = tabPage.ToolTipText;

			if ( null != tabPage.Tag && null == tab.Tag )
				tab.Tag = tabPage.Tag;

			// Image properties are of object type.
			//
			if ( null != inboxTabControl.ImageList 
				&& tabPage.ImageIndex >= 0 
				&& tabPage.ImageIndex < inboxTabControl.ImageList.Images.Count
				&& null == tab.Appearance.Image )
				tab.Appearance.Image = tabPage.ImageIndex;
			// The background image is copied only if the tab has none of its own.
			if ( null != tabPage.BackgroundImage &&
				null == tab.Appearance.ImageBackground )
				tab.Appearance.ImageBackground = tabPage.BackgroundImage;


			if ( chkReparent.Checked )
			{
				// Assigning Parent removes the control from tabPage.Controls, so repeatedly taking
				// index 0 drains the collection; a foreach would fail because the collection
				// changes during iteration.
				while ( tabPage.Controls.Count > 0 )
				{
					Control ctrl = tabPage.Controls[0];
					ctrl.Parent = (Control)tab.TabPage;
				}
			}
		}

		private void DoConversion( )
		{
			// With nothing selected this returns before any transaction is opened.
			TabControl inboxTabControl = cmbTabControl.SelectedItem as TabControl;
			if ( null == inboxTabControl )
				return;

			// Grouping every change in one transaction makes the conversion a single undoable
			// step.
			DesignerTransaction transaction = tabControl.CreateTransaction( 
				SR.GetString("ConvertTabControlTransaction") );


			try
			{
				IComponentChangeService changeService = null;
				ISite site = this.tabControl.Site;
				changeService = site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				// Both controls are announced as changing before any edits; the page-level
				// notifications follow in the loop below.
				if ( null != changeService )
				{
					changeService.OnComponentChanging( tabControl, null );
					changeService.OnComponentChanged( tabControl, null, null, null );
					changeService.OnComponentChanging( inboxTabControl, null );
					changeService.OnComponentChanged( inboxTabControl, null, null, null );
				}

				// This snapshot holds only the tabs that existed before conversion; ConvertTabPage
				// matches pages against it alone.
				UltraTab[ ] existingTabs = new UltraTab[ this.tabControl.Tabs.Count ];
				if ( this.tabControl.Tabs.Count > 0 )
					this.tabControl.Tabs.CopyTo( existingTabs, 0 );

				// The flag stays set for the whole conversion and is cleared in finally, even on
				// failure.
				tabControl.ConvertingInboxTab = true;

				// Set up the UltraTabControl properties.
				//
				tabControl.Size = inboxTabControl.Size;
				tabControl.ImageList = inboxTabControl.ImageList;
				tabControl.Enabled = inboxTabControl.Enabled;
				tabControl.Visible = inboxTabControl.Visible;
				tabControl.UseHotTracking = ( inboxTabControl.HotTrack ) ? DefaultableBoolean.True : 
					DefaultableBoolean.False;

				// Dock and Anchor are copied here only when the source control will be deleted;
				// they are set again after the parent changes below.
				if ( chkDeleteTabControl.Checked )
				{
					tabControl.Dock = inboxTabControl.Dock;
					tabControl.Anchor = inboxTabControl.Anchor;
				}

				if ( null != inboxTabControl.Tag && null == tabControl.Tag )
					tabControl.Tag = inboxTabControl.Tag;
		
				// Each mapped appearance sets Style; FlatButtons also gets a soft button style.
				// Values not handled leave Style as it was.
				switch( inboxTabControl.Appearance )
				{
					case TabAppearance.Normal:
						tabControl.Style = UltraTabControlStyle.PropertyPage;
						break;
					case TabAppearance.FlatButtons:
						tabControl.Style = UltraTabControlStyle.StateButtons;
						tabControl.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
						break;
					case TabAppearance.Buttons:
						tabControl.Style = UltraTabControlStyle.StateButtons;
						break;
				}

				switch( inboxTabControl.Alignment )
				{
					case TabAlignment.Top:
						tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
						break;
					case TabAlignment.Bottom:
						tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
						break;
					case TabAlignment.Left:
						tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
						break;
					case TabAlignment.Right:
						tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.RightTop;
						break;
				}

				// SizeMode and Multiline together pick one of six layouts; for example, Fixed with
				// Multiline gives MultiRowFixed, and Normal without it gives SingleRowAutoSize.
				switch( inboxTabControl.SizeMode )
				{
					case TabSizeMode.FillToRight:
						if ( inboxTabControl.Multiline )
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
						else
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
						break;
					case TabSizeMode.Fixed:
						if ( inboxTabControl.Multiline )
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowFixed;
						else
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
						break;
					case TabSizeMode.Normal:
						if ( inboxTabControl.Multiline )
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize;
						else
							tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
						break;
				}
				

				if ( inboxTabControl.TabPages.Count > 0 )
				{
					// The page size is taken from the first page only.
					tabControl.TabPageSize = inboxTabControl.TabPages[0].Size;

					foreach ( TabPage tabPage in inboxTabControl.TabPages )
					{
						if ( null != changeService )
						{
							changeService.OnComponentChanging( tabPage, null );
							changeService.OnComponentChanged( tabPage, null, null, null );
						}
					
						ConvertTabPage( inboxTabControl, tabPage, existingTabs );

						// Each page is destroyed right after it is converted. Because delete
						// requires reparent, its child controls have already moved to the UltraTab
						// page.
						if ( chkDeleteTabControl.Checked )
							designerHost.DestroyComponent( tabPage );
					}
				}

				if ( chkDeleteTabControl.Checked )
				{
					// Take over the position and then delete inbox tab control.
					string tmpName = inboxTabControl.Name;

					// The parent is assigned before Location so that the position is measured in
					// the new container.
					tabControl.Parent = inboxTabControl.Parent;
					tabControl.Location = inboxTabControl.Location;
					tabControl.Dock = inboxTabControl.Dock;
					tabControl.Anchor = inboxTabControl.Anchor;

					designerHost.DestroyComponent( inboxTabControl );
				}
			}
			catch ( Exception )
			{
				// Cancelling and clearing the transaction keeps finally from committing it. The
				// error is rethrown only outside design mode.
				if ( null != transaction )
				{
					transaction.Cancel( );
					transaction = null;
				}

				if ( !this.tabControl.IsDesignMode )
				{
					throw;
				}

				return;
			}
			finally
			{
				tabControl.ConvertingInboxTab = false;

				// Afterwards the first tab is selected, or the shared controls page is shown when
				// there are no tabs.
				if ( this.tabControl.Tabs.Count > 0 )
					this.tabControl.SelectedTab = this.tabControl.Tabs[ 0 ];
				else
					this.tabControl.ShowSharedControlsPage( );

				// Commit the transaction, if we haven't already cancelled it.
				//
				if ( null != transaction )
				{
					transaction.Commit( );
				}
			}
		}

		private void PopulateTabControlCombo( Control container )
		{
			// This is a depth-first search, so TabControls nested inside pages or panels are
			// listed too, in the order they appear in each Controls collection.
			foreach ( Control ctrl in container.Controls )
			{
				if ( ctrl is TabControl )
					this.cmbTabControl.Items.Add( ctrl );

				PopulateTabControlCombo( ctrl );
			}
		}

		private void ConvertTabControlDialog_Load( object sender, System.EventArgs e )
		{
		
		}

		#endregion // Methods
	

	}
}
