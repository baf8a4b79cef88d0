namespace ALDATO.Dialogs
{
	partial class NewNamedObjectDialog
	{
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewNamedObjectDialog));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.NewNamedObjectDialog_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this.lbError = new Infragistics.Win.Misc.UltraLabel();
			this.btOK = new Infragistics.Win.Misc.UltraButton();
			this.lbDescription = new Infragistics.Win.Misc.UltraLabel();
			this.btCancel = new Infragistics.Win.Misc.UltraButton();
			this.tbNewName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.SuspendLayout();
			this.NewNamedObjectDialog_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbNewName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
			this.SuspendLayout();
			// 
			// NewNamedObjectDialog_Fill_Panel
			// 
			resources.ApplyResources(this.NewNamedObjectDialog_Fill_Panel, "NewNamedObjectDialog_Fill_Panel");
			// 
			// NewNamedObjectDialog_Fill_Panel.ClientArea
			// 
			resources.ApplyResources(this.NewNamedObjectDialog_Fill_Panel.ClientArea, "NewNamedObjectDialog_Fill_Panel.ClientArea");
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.Controls.Add(this.lbError);
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.Controls.Add(this.btOK);
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.Controls.Add(this.lbDescription);
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.Controls.Add(this.tbNewName);
			this.NewNamedObjectDialog_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.NewNamedObjectDialog_Fill_Panel.Name = "NewNamedObjectDialog_Fill_Panel";
			// 
			// lbError
			// 
			resources.ApplyResources(this.lbError, "lbError");
			appearance1.FontData.BoldAsString = resources.GetString("appearance1.FontData.BoldAsString");
			appearance1.FontData.ItalicAsString = resources.GetString("appearance1.FontData.ItalicAsString");
			appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("appearance1.FontData.SizeInPoints")));
			appearance1.FontData.StrikeoutAsString = resources.GetString("appearance1.FontData.StrikeoutAsString");
			appearance1.FontData.UnderlineAsString = resources.GetString("appearance1.FontData.UnderlineAsString");
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			resources.ApplyResources(appearance1, "appearance1");
			this.lbError.Appearance = appearance1;
			this.lbError.Name = "lbError";
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Name = "btOK";
			// 
			// lbDescription
			// 
			resources.ApplyResources(this.lbDescription, "lbDescription");
			this.lbDescription.Name = "lbDescription";
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Name = "btCancel";
			// 
			// tbNewName
			// 
			resources.ApplyResources(this.tbNewName, "tbNewName");
			this.tbNewName.Name = "tbNewName";
			this.tbNewName.ValueChanged += new System.EventHandler(this.tbNewName_ValueChanged);
			// 
			// formManager
			// 
			this.formManager.Form = this;
			this.formManager.FormStyleSettings.FormDisplayStyle = ((Infragistics.Win.UltraWinToolbars.FormDisplayStyle)(1));
			this.formManager.FormStyleSettings.IsGlassSupported = true;
			this.formManager.FormStyleSettings.Style = ((Infragistics.Win.UltraWinForm.UltraFormStyle)(7));
			// 
			// _NewCameraDialog_UltraFormManager_Dock_Area_Top
			// 
			resources.ApplyResources(this._NewCameraDialog_UltraFormManager_Dock_Area_Top, "_NewCameraDialog_UltraFormManager_Dock_Area_Top");
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Top.Name = "_NewCameraDialog_UltraFormManager_Dock_Area_Top";
			// 
			// _NewCameraDialog_UltraFormManager_Dock_Area_Bottom
			// 
			resources.ApplyResources(this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom, "_NewCameraDialog_UltraFormManager_Dock_Area_Bottom");
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 4;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom.Name = "_NewCameraDialog_UltraFormManager_Dock_Area_Bottom";
			// 
			// _NewCameraDialog_UltraFormManager_Dock_Area_Left
			// 
			resources.ApplyResources(this._NewCameraDialog_UltraFormManager_Dock_Area_Left, "_NewCameraDialog_UltraFormManager_Dock_Area_Left");
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 4;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Left.Name = "_NewCameraDialog_UltraFormManager_Dock_Area_Left";
			// 
			// _NewCameraDialog_UltraFormManager_Dock_Area_Right
			// 
			resources.ApplyResources(this._NewCameraDialog_UltraFormManager_Dock_Area_Right, "_NewCameraDialog_UltraFormManager_Dock_Area_Right");
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 4;
			this._NewCameraDialog_UltraFormManager_Dock_Area_Right.Name = "_NewCameraDialog_UltraFormManager_Dock_Area_Right";
			// 
			// NewNamedObjectDialog
			// 
			this.AcceptButton = this.btOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.NewNamedObjectDialog_Fill_Panel);
			this.Controls.Add(this._NewCameraDialog_UltraFormManager_Dock_Area_Left);
			this.Controls.Add(this._NewCameraDialog_UltraFormManager_Dock_Area_Right);
			this.Controls.Add(this._NewCameraDialog_UltraFormManager_Dock_Area_Top);
			this.Controls.Add(this._NewCameraDialog_UltraFormManager_Dock_Area_Bottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewNamedObjectDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.ResumeLayout(false);
			this.NewNamedObjectDialog_Fill_Panel.ClientArea.PerformLayout();
			this.NewNamedObjectDialog_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbNewName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
			this.ResumeLayout(false);
		}

		private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
		private Infragistics.Win.Misc.UltraPanel NewNamedObjectDialog_Fill_Panel;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewCameraDialog_UltraFormManager_Dock_Area_Left;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewCameraDialog_UltraFormManager_Dock_Area_Right;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewCameraDialog_UltraFormManager_Dock_Area_Top;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewCameraDialog_UltraFormManager_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraButton btOK;
		private Infragistics.Win.Misc.UltraLabel lbDescription;
		private Infragistics.Win.Misc.UltraButton btCancel;
		public Infragistics.Win.UltraWinEditors.UltraTextEditor tbNewName;
		private Infragistics.Win.Misc.UltraLabel lbError;
	}
}
