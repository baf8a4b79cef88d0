/*
 * A modal dialog asks for a new configuration name and a source configuration picked from a
 * drop-down, then builds the new configuration from them. Start hands over the list and the
 * preselected entry before showing the form. The Shown handler binds that list into the combo box,
 * and the name box enables OK only while it holds text. The OK click either builds a blank
 * configuration or clones the picked one, then applies the typed name. Start returns that result
 * only when the dialog ends with OK.
 */
namespace ALDATO.Dialogs
{
    using Infragistics.Win.UltraWinForm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using gdml.Nodes;

    public class AddConfiguration : Form
    {
        private IContainer components;
        private Button btCancel;
        private Button btOK;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbNewName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private ComboBox cbConfigurations;
        private IList<gdml.Nodes.V01_00.Configuration> configurations;
        private gdml.Nodes.V01_00.Configuration newConfiguration;
        private gdml.Nodes.V01_00.Configuration selectedConfiguration;
        private UltraFormManager formManager;
        private UltraFormDockArea _AddConfiguration_UltraFormManager_Dock_Area_Left;
        private UltraFormDockArea _AddConfiguration_UltraFormManager_Dock_Area_Right;
        private UltraFormDockArea _AddConfiguration_UltraFormManager_Dock_Area_Top;
        private UltraFormDockArea _AddConfiguration_UltraFormManager_Dock_Area_Bottom;

        public AddConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The out value stays null unless the dialog returns OK. The list must be set, because the
        /// Shown handler enumerates it.
        /// </summary>
        internal static DialogResult Start(IWin32Window owner, gdml.Nodes.V01_00.Configuration selectedConfiguration,
            out gdml.Nodes.V01_00.Configuration newConfiguration, IList<gdml.Nodes.V01_00.Configuration> configurations)
        {
            newConfiguration = null;
            var dlg = new AddConfiguration();
            dlg.configurations = configurations;
            dlg.selectedConfiguration = selectedConfiguration;
            var res = dlg.ShowDialog(owner);
            if (res == DialogResult.OK)
                newConfiguration = dlg.newConfiguration;

            return res;
        }

        private void AddConfiguration_Shown(object sender, EventArgs e)
        {
            // The value column holds the configuration objects themselves, so SelectedValue hands
            // back the object and not a copy of its name.
            var dataTable = new DataTable();
            dataTable.Columns.Add("Configuration Name").DataType = typeof(string);
            dataTable.Columns.Add("Images").DataType = typeof(gdml.Nodes.V01_00.Configuration);

            foreach (var item in this.configurations)
                dataTable.Rows.Add(item.ConfigurationName, item);

            this.cbConfigurations.DataSource = dataTable;
            this.cbConfigurations.ValueMember = "Images";
            this.cbConfigurations.DisplayMember = "Configuration Name";
            // Preselection looks up the passed configuration among the bound values; this runs
            // after DataSource and the members are set so the lookup has rows to match.
            this.cbConfigurations.SelectedValue = this.selectedConfiguration;
        }

        private void tbNewName_ValueChanged(object sender, EventArgs e)
        {
            this.btOK.Enabled = !(string.IsNullOrEmpty(this.tbNewName.Text));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            var selectedConfiguration = this.cbConfigurations.SelectedValue as gdml.Nodes.V01_00.Configuration;
            // Casting both sides to object forces a reference comparison with the shared Empty
            // instance, so an overloaded == on Configuration is not used.
            if ((object)selectedConfiguration == (object)gdml.Nodes.V01_00.Configuration.Empty)
            {
                // A blank configuration gets new, empty sub-parts rather than sharing anything
                // with Empty.
                this.newConfiguration = new gdml.Nodes.V01_00.Configuration();
                this.newConfiguration.Alias = new gdml.Nodes.V01_00.Alias();
                this.newConfiguration.Assembly = new gdml.Nodes.V01_00.Assembly();
                this.newConfiguration.CollisionData = new gdml.Nodes.V01_00.CollisionData();
                this.newConfiguration.ViewList = new gdml.Nodes.V01_00.ViewList();
            }
            else
                this.newConfiguration = selectedConfiguration.Clone() as gdml.Nodes.V01_00.Configuration;
            // Runs after both branches, so a clone loses its source name. Because btOK carries
            // DialogResult.OK, the form closes after this handler and Start reads the field.
            this.newConfiguration.ConfigurationName = this.tbNewName.Text;
        }

        /// <summary>
        /// Releases the component container, which owns formManager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddConfiguration));
            this.btCancel = new Button();
            this.btOK = new Button();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.tbNewName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cbConfigurations = new ComboBox();
            this.formManager = new UltraFormManager(this.components);
            this._AddConfiguration_UltraFormManager_Dock_Area_Left = new UltraFormDockArea();
            this._AddConfiguration_UltraFormManager_Dock_Area_Right = new UltraFormDockArea();
            this._AddConfiguration_UltraFormManager_Dock_Area_Top = new UltraFormDockArea();
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom = new UltraFormDockArea();
            ((ISupportInitialize)(this.tbNewName)).BeginInit();
            ((ISupportInitialize)(this.formManager)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // tbNewName
            // 
            resources.ApplyResources(this.tbNewName, "tbNewName");
            this.tbNewName.Name = "tbNewName";
            this.tbNewName.ValueChanged += new EventHandler(this.tbNewName_ValueChanged);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // cbConfigurations
            // 
            this.cbConfigurations.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbConfigurations.FormattingEnabled = true;
            resources.ApplyResources(this.cbConfigurations, "cbConfigurations");
            this.cbConfigurations.Name = "cbConfigurations";
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = UltraFormStyle.Office2013;
            // 
            // _AddConfiguration_UltraFormManager_Dock_Area_Left
            // 
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.BackColor = Color.FromArgb(223, 233, 245);
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._AddConfiguration_UltraFormManager_Dock_Area_Left, "_AddConfiguration_UltraFormManager_Dock_Area_Left");
            this._AddConfiguration_UltraFormManager_Dock_Area_Left.Name = "_AddConfiguration_UltraFormManager_Dock_Area_Left";
            // 
            // _AddConfiguration_UltraFormManager_Dock_Area_Right
            // 
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.BackColor = Color.FromArgb(223, 233, 245);
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._AddConfiguration_UltraFormManager_Dock_Area_Right, "_AddConfiguration_UltraFormManager_Dock_Area_Right");
            this._AddConfiguration_UltraFormManager_Dock_Area_Right.Name = "_AddConfiguration_UltraFormManager_Dock_Area_Right";
            // 
            // _AddConfiguration_UltraFormManager_Dock_Area_Top
            // 
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.BackColor = Color.FromArgb(223, 233, 245);
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            resources.ApplyResources(this._AddConfiguration_UltraFormManager_Dock_Area_Top, "_AddConfiguration_UltraFormManager_Dock_Area_Top");
            this._AddConfiguration_UltraFormManager_Dock_Area_Top.Name = "_AddConfiguration_UltraFormManager_Dock_Area_Top";
            // 
            // _AddConfiguration_UltraFormManager_Dock_Area_Bottom
            // 
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.BackColor = Color.FromArgb(223, 233, 245);
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._AddConfiguration_UltraFormManager_Dock_Area_Bottom, "_AddConfiguration_UltraFormManager_Dock_Area_Bottom");
            this._AddConfiguration_UltraFormManager_Dock_Area_Bottom.Name = "_AddConfiguration_UltraFormManager_Dock_Area_Bottom";
            // 
            // AddConfiguration
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.cbConfigurations);
            this.Controls.Add(this.tbNewName);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this._AddConfiguration_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._AddConfiguration_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._AddConfiguration_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._AddConfiguration_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddConfiguration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.AddConfiguration_Shown);
            ((ISupportInitialize)(this.tbNewName)).EndInit();
            ((ISupportInitialize)(this.formManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
