namespace ALDATO.Dialogs
{
	partial class NewFromEMS
	{
		/// <summary>
		/// The form in its plainest working form: page 1 takes the EMS file, the names, the unit
		/// and the project location; page 2 shows the phases of the conversion and which files to
		/// open. Next (Yes) starts the conversion, OK opens the files, Cancel closes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fm = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
			this.ttm = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.emsConverter = new System.ComponentModel.BackgroundWorker();
			this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.tabPage0 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.tabPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			Infragistics.Win.UltraWinTabControl.UltraTab tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.teEMSFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.teProjectName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.teMachineName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.teControllerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.optUnit = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.teProjectLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.chAppend = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.pb0 = new System.Windows.Forms.PictureBox();
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.pb2 = new System.Windows.Forms.PictureBox();
			this.pb3 = new System.Windows.Forms.PictureBox();
			this.pb4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ceMachineFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ceControllerFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ceProjectFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.btNext = new Infragistics.Win.Misc.UltraButton();
			this.btOk = new Infragistics.Win.Misc.UltraButton();
			this.btCancel = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			//
			// page 1: input
			//
			this.ultraLabel1.Location = new System.Drawing.Point(12, 12);
			this.ultraLabel1.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel1.Text = "EMS file";
			this.teEMSFile.Location = new System.Drawing.Point(140, 10);
			this.teEMSFile.Size = new System.Drawing.Size(330, 21);
			this.teEMSFile.ReadOnly = true;
			this.teEMSFile.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton { Text = "..." });
			this.teEMSFile.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.teEMSFile_EditorButtonClick);
			this.ultraLabel3.Location = new System.Drawing.Point(8, 22);
			this.ultraLabel3.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel3.Text = "Project name";
			this.ultraLabel3.Click += new System.EventHandler(this.ultraLabel3_Click);
			this.teProjectName.Location = new System.Drawing.Point(130, 20);
			this.teProjectName.Size = new System.Drawing.Size(320, 21);
			this.teProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teProjectName_KeyPress);
			this.teProjectName.ValueChanged += new System.EventHandler(this.teProjectName_ValueChanged);
			this.ultraLabel4.Location = new System.Drawing.Point(8, 48);
			this.ultraLabel4.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel4.Text = "Machine name";
			this.teMachineName.Location = new System.Drawing.Point(130, 46);
			this.teMachineName.Size = new System.Drawing.Size(320, 21);
			this.teMachineName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teMachineName_KeyPress);
			this.teMachineName.ValueChanged += new System.EventHandler(this.teMachineName_ValueChanged);
			this.ultraLabel5.Location = new System.Drawing.Point(8, 74);
			this.ultraLabel5.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel5.Text = "Controller name";
			this.teControllerName.Location = new System.Drawing.Point(130, 72);
			this.teControllerName.Size = new System.Drawing.Size(320, 21);
			this.teControllerName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.teControllerName_KeyPress);
			this.ultraGroupBox1.Location = new System.Drawing.Point(12, 40);
			this.ultraGroupBox1.Size = new System.Drawing.Size(460, 104);
			this.ultraGroupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ultraLabel3, this.teProjectName, this.ultraLabel4, this.teMachineName, this.ultraLabel5, this.teControllerName });
			this.ultraLabel6.Location = new System.Drawing.Point(12, 154);
			this.ultraLabel6.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel6.Text = "Unit";
			// The item values are those of ALDATO.Design.Unit (Metric, Imperial).
			this.optUnit.Location = new System.Drawing.Point(140, 152);
			this.optUnit.Size = new System.Drawing.Size(200, 21);
			this.optUnit.Items.Add(0, "mm");
			this.optUnit.Items.Add(1, "inch");
			this.optUnit.CheckedIndex = 0;
			this.ultraLabel2.Location = new System.Drawing.Point(12, 184);
			this.ultraLabel2.Size = new System.Drawing.Size(120, 20);
			this.ultraLabel2.Text = "Project location";
			this.teProjectLocation.Location = new System.Drawing.Point(140, 182);
			this.teProjectLocation.Size = new System.Drawing.Size(330, 21);
			this.teProjectLocation.ReadOnly = true;
			this.teProjectLocation.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.EditorButton { Text = "..." });
			this.teProjectLocation.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.teProjectLocation_EditorButtonClick);
			this.chAppend.Location = new System.Drawing.Point(140, 210);
			this.chAppend.Size = new System.Drawing.Size(330, 20);
			this.chAppend.Text = "Append the project name to the location";
			this.chAppend.CheckStateChanged += new System.EventHandler(this.chAppend_CheckStateChanged);
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ultraLabel1, this.teEMSFile, this.ultraGroupBox1, this.ultraLabel6, this.optUnit, this.ultraLabel2, this.teProjectLocation, this.chAppend });
			//
			// page 2: progress of the phases (pb0 reading, pb1 machine, pb2 controller, pb3 project) and the files to open
			//
			System.Windows.Forms.PictureBox[] pictures = { this.pb0, this.pb1, this.pb2, this.pb3 };
			Infragistics.Win.Misc.UltraLabel[] labels = { this.ultraLabel7, this.ultraLabel8, this.ultraLabel9, this.pb4 };
			string[] phases = { "Reading the EMS file", "Creating the machine", "Creating the controller", "Creating the project" };
			for (int i = 0; i < pictures.Length; i++)
			{
				pictures[i].Location = new System.Drawing.Point(12, 12 + 40 * i);
				pictures[i].Size = new System.Drawing.Size(32, 32);
				pictures[i].SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
				labels[i].Location = new System.Drawing.Point(52, 20 + 40 * i);
				labels[i].Size = new System.Drawing.Size(300, 20);
				labels[i].Text = phases[i];
				this.tabPage2.Controls.Add(pictures[i]);
				this.tabPage2.Controls.Add(labels[i]);
			}
			Infragistics.Win.UltraWinEditors.UltraCheckEditor[] opens = { this.ceMachineFile, this.ceControllerFile, this.ceProjectFile };
			string[] openTexts = { "Open the machine", "Open the controller", "Open the project" };
			for (int i = 0; i < opens.Length; i++)
			{
				opens[i].Location = new System.Drawing.Point(360, 20 + 40 * i);
				opens[i].Size = new System.Drawing.Size(160, 20);
				opens[i].Text = openTexts[i];
				this.tabPage2.Controls.Add(opens[i]);
			}
			//
			// tabControl: the pages without tab headers
			//
			this.tabControl.Controls.Add(this.tabPage0);
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.SharedControlsPage = this.tabPage0;
			this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			tab1.Key = "tabPage1";
			tab1.TabPage = this.tabPage1;
			tab2.Key = "tabPage2";
			tab2.TabPage = this.tabPage2;
			this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tab1, tab2 });
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Size = new System.Drawing.Size(540, 250);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
			//
			// buttons: the form closes with their result, FormClosing turns Yes into the next page
			//
			this.btNext.Location = new System.Drawing.Point(276, 260);
			this.btNext.Size = new System.Drawing.Size(80, 26);
			this.btNext.Text = "Next";
			this.btNext.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btOk.Location = new System.Drawing.Point(362, 260);
			this.btOk.Size = new System.Drawing.Size(80, 26);
			this.btOk.Text = "OK";
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btCancel.Location = new System.Drawing.Point(448, 260);
			this.btCancel.Size = new System.Drawing.Size(80, 26);
			this.btCancel.Text = "Cancel";
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			//
			// emsConverter
			//
			this.emsConverter.WorkerReportsProgress = true;
			this.emsConverter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.emsConverter_DoWork);
			this.emsConverter.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.emsConverter_ProgressChanged);
			this.emsConverter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.emsConverter_RunWorkerCompleted);
			//
			// NewFromEMS
			//
			this.fm.Form = this;
			this.AcceptButton = this.btNext;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(540, 296);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btNext);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewFromEMS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New machine from an EMS file";
			this.Load += new System.EventHandler(this.NewFromEMS_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewFromEMS_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewFromEMS_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
