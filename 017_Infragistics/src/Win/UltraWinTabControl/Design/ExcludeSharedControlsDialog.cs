/*
 * Provides a designer form that edits which of a tab control's shared controls are excluded from
 * each of its tabs. The constructor fills a checked list with the shared controls and a combo box
 * with the tabs, then selects a starting tab. The combo's selection handler loads that tab's
 * exclusions into the check states. ApplySettings writes the checks back inside a designer
 * transaction. It runs on Apply, on OK and just before the combo switches tabs, so the checks for
 * one tab are saved before the list is reloaded for the next.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl.Design
{
    internal class ExcludeSharedControlsDialog : System.Windows.Forms.Form
    {
        #region Private Members

        private Infragistics.Win.UltraWinTabControl.UltraTab tabBeingEdited;
        private Infragistics.Win.UltraWinTabControl.UltraTabControlBase tabControl;
        private System.Windows.Forms.CheckedListBox chkLstSharedControls;
        private System.Windows.Forms.ComboBox cmbTabs;
        private System.Windows.Forms.Label lblTab;
        private System.Windows.Forms.Label lblSharedControls;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdApply;

        //PRIVATE DATAMEMBERS
        //
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ExcludeSharedControlsDialog(UltraTabControlBase tabControl)
        {
            this.tabControl = tabControl;
            // Must be null before the first combo selection below, so the selection handler has no
            // earlier tab to apply and only loads the starting tab.
            this.tabBeingEdited = null;
            this.InitializeComponent();

            this.lblTab.Text = SR.GetString("ExcludeSharedControlsDlgLabelTab");
            this.lblSharedControls.Text = SR.GetString("ExcludeSharedControlsDlgLabelControls");
            this.cmdApply.Text  = SR.GetString("ExcludeSharedControlsDlgApply");
            this.cmdCancel.Text = SR.GetString("ExcludeSharedControlsDlgCancel");
            this.cmdOK.Text     = SR.GetString("ExcludeSharedControlsDlgOk");
            this.Text   = SR.GetString("ExcludeSharedControlsDlgTitle");

            try
            {
                // A "{0}" in the localized title receives the control's name. A title with "{1}"
                // throws FormatException, and the unformatted text is kept.
                this.Text = string.Format( this.Text, this.tabControl.Name );
            }
            catch ( System.FormatException )
            {
                // ignnore formatting exceptions.
            }

            // The list items are the shared Control objects themselves, so index i in the list
            // maps back to its control when loading and applying.
            Control [] tempControls = new Control [ this.tabControl.SharedControls.Count ];
            this.tabControl.SharedControls.CopyTo( tempControls, 0 );
            this.chkLstSharedControls.Items.AddRange( tempControls );
            
            UltraTab [] tempTabs = new UltraTab [ this.tabControl.Tabs.Count ];
            this.tabControl.Tabs.CopyTo( tempTabs, 0 );
            this.cmbTabs.Items.AddRange( tempTabs );

            // Setting SelectedItem raises SelectedIndexChanged, which loads the check states. If
            // the fallback tab is also null, no tab is loaded and every item stays unchecked.
            if ( this.tabControl.SelectedTab != null )
                this.cmbTabs.SelectedItem = this.tabControl.SelectedTab;
            else
                this.cmbTabs.SelectedItem = this.tabControl.VisibleTabs.FirstSelectableTab;
        }

        #endregion Constructor

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose (disposing);
        }

        #endregion Overrides

        #region InitializeComponent 
        private void InitializeComponent()
        {
            this.chkLstSharedControls = new System.Windows.Forms.CheckedListBox();
            this.cmbTabs = new System.Windows.Forms.ComboBox();
            this.lblTab = new System.Windows.Forms.Label();
            this.lblSharedControls = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkLstSharedControls
            // 
            this.chkLstSharedControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLstSharedControls.CheckOnClick = true;
            this.chkLstSharedControls.Location = new System.Drawing.Point(32, 112);
            this.chkLstSharedControls.Name = "chkLstSharedControls";
            this.chkLstSharedControls.Size = new System.Drawing.Size(486, 169);
            this.chkLstSharedControls.TabIndex = 3;
            this.chkLstSharedControls.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstSharedControls_ItemCheck);
            // 
            // cmbTabs
            // 
            this.cmbTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTabs.Location = new System.Drawing.Point(32, 40);
            this.cmbTabs.Name = "cmbTabs";
            this.cmbTabs.Size = new System.Drawing.Size(486, 21);
            this.cmbTabs.TabIndex = 1;
            this.cmbTabs.SelectedIndexChanged += new System.EventHandler(this.cmbTabs_SelectedIndexChanged);
            // 
            // lblTab
            // 
            this.lblTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTab.Location = new System.Drawing.Point(16, 8);
            this.lblTab.Name = "lblTab";
            this.lblTab.Size = new System.Drawing.Size(502, 24);
            this.lblTab.TabIndex = 0;
            this.lblTab.Text = "&Tab:";
            this.lblTab.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblSharedControls
            // 
            this.lblSharedControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSharedControls.Location = new System.Drawing.Point(16, 64);
            this.lblSharedControls.Name = "lblSharedControls";
            this.lblSharedControls.Size = new System.Drawing.Size(502, 40);
            this.lblSharedControls.TabIndex = 2;
            this.lblSharedControls.Text = "&List of controls that are on the shared controls page (checked items will be ex" +
                "cluded from the tab).";
            this.lblSharedControls.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(254, 310);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(128, 24);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(118, 310);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(128, 24);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.Enabled = false;
            this.cmdApply.Location = new System.Drawing.Point(390, 310);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(128, 24);
            this.cmdApply.TabIndex = 6;
            this.cmdApply.Text = "Apply";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // ExcludeSharedControlsDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(528, 342);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdApply,
                                                                          this.cmdCancel,
                                                                          this.cmdOK,
                                                                          this.lblSharedControls,
                                                                          this.lblTab,
                                                                          this.cmbTabs,
                                                                          this.chkLstSharedControls});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcludeSharedControlsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exclude Shared Controls";
            this.ResumeLayout(false);

        }

        #endregion // InitializeComponent    
    
    
        #region Event Handlers

        private void cmdApply_Click(object sender, System.EventArgs e)
        {
            this.ApplySettings();
        }
		
        private void chkLstSharedControls_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            this.cmdApply.Enabled = true;
        }

        /// <summary>
        /// With no tab being edited, this leaves every tab unchanged but still clears the list
        /// selection and disables Apply.
        /// </summary>
        private void ApplySettings()
        {
            if ( null != this.tabBeingEdited )
            {
                // Both rounds of notifications and the rebuild happen before this transaction is
                // committed; a null transaction means the edit runs without one.
                DesignerTransaction transaction = this.tabControl.CreateTransaction( SR.GetString( "ExcludeSharedControlsTransaction" ) );

                this.tabControl.OnPropertiesChanged();				
                
                UltraTabPageControl tabPage = tabBeingEdited.TabPage;

                if (null != tabPage)
                    tabPage.OnPropertiesChanged();

                // The list is rebuilt from scratch, so unchecked controls drop out. With A and B
                // excluded and only B checked, the tab ends with B alone.
                if ( this.tabBeingEdited.HasExcludedSharedControls )
                    this.tabBeingEdited.ExcludedSharedControls.Clear( );

				for ( int i = 0; i < chkLstSharedControls.Items.Count; i++ )
				{
					Control ctrl = chkLstSharedControls.Items[i] as Control;
					if ( chkLstSharedControls.GetItemChecked( i ) )
						this.tabBeingEdited.ExcludedSharedControls.Add( ctrl );
				}

                this.tabControl.OnPropertiesChanged();  

                if (null != tabPage)
                    tabPage.OnPropertiesChanged();

                if ( null != transaction )
                    transaction.Commit();
            }

            this.chkLstSharedControls.ClearSelected();
            this.cmdApply.Enabled = false;
        }

        /// <summary>
        /// Closes without applying the current checks; edits already applied by Apply or by
        /// switching tabs stay committed.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Applies the current tab's checks before closing.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            this.ApplySettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Saves the tab being left before loading the newly selected tab.
        /// </summary>
        private void cmbTabs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ( null != this.tabBeingEdited )
            {
                this.ApplySettings();
            }

            this.tabBeingEdited = this.cmbTabs.SelectedItem as UltraTab;
            if ( null != this.tabBeingEdited )
            {
                // Check items for excluded shared controls.
				for ( int i = 0; i < chkLstSharedControls.Items.Count; i++ )
				{
					Control ctrl = chkLstSharedControls.Items[i] as Control;
					// Checked only when the tab's exclusions list this control; all other items
					// are unchecked, so nothing carries over from the previous tab.
					if ( this.tabBeingEdited.HasExcludedSharedControls &&
						this.tabBeingEdited.ExcludedSharedControls.Contains( ctrl ) )
					   chkLstSharedControls.SetItemCheckState( i, CheckState.Checked );
					else
						this.chkLstSharedControls.SetItemCheckState( i, CheckState.Unchecked );
				}
            }
            this.chkLstSharedControls.ClearSelected();
            // The SetItemCheckState calls above raised ItemCheck and enabled Apply, so it is
            // disabled again to show that no change is pending.
            this.cmdApply.Enabled = false;
        } 		
        #endregion Event Handlers

    }
}
