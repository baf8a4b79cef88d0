namespace ALDATO.Dialogs
{
    public partial class BackgroundWaiter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components such as the timer are only disposed on an explicit Dispose, never from
            // the finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackgroundWaiter));
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._SaveReferened_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SaveReferened_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.BackgroundWaiter_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.ultraActivityIndicator1 = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            this.BackgroundWaiter_Fill_Panel.ClientArea.SuspendLayout();
            this.BackgroundWaiter_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formManager
            // 
            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Vista;
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Top
            // 
            this._SaveReferened_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SaveReferened_UltraFormManager_Dock_Area_Top.Name = "_SaveReferened_UltraFormManager_Dock_Area_Top";
            this._SaveReferened_UltraFormManager_Dock_Area_Top.Size = new System.Drawing.Size(259, 31);
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Bottom
            // 
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 82);
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.Name = "_SaveReferened_UltraFormManager_Dock_Area_Bottom";
            this._SaveReferened_UltraFormManager_Dock_Area_Bottom.Size = new System.Drawing.Size(259, 8);
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Left
            // 
            this._SaveReferened_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._SaveReferened_UltraFormManager_Dock_Area_Left.Location = new System.Drawing.Point(0, 31);
            this._SaveReferened_UltraFormManager_Dock_Area_Left.Name = "_SaveReferened_UltraFormManager_Dock_Area_Left";
            this._SaveReferened_UltraFormManager_Dock_Area_Left.Size = new System.Drawing.Size(8, 51);
            // 
            // _SaveReferened_UltraFormManager_Dock_Area_Right
            // 
            this._SaveReferened_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._SaveReferened_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._SaveReferened_UltraFormManager_Dock_Area_Right.Location = new System.Drawing.Point(251, 31);
            this._SaveReferened_UltraFormManager_Dock_Area_Right.Name = "_SaveReferened_UltraFormManager_Dock_Area_Right";
            this._SaveReferened_UltraFormManager_Dock_Area_Right.Size = new System.Drawing.Size(8, 51);
            // 
            // BackgroundWaiter_Fill_Panel
            // 
            // 
            // BackgroundWaiter_Fill_Panel.ClientArea
            // 
            this.BackgroundWaiter_Fill_Panel.ClientArea.Controls.Add(this.ultraActivityIndicator1);
            this.BackgroundWaiter_Fill_Panel.ClientArea.Controls.Add(this.ultraLabel1);
            this.BackgroundWaiter_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BackgroundWaiter_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackgroundWaiter_Fill_Panel.Location = new System.Drawing.Point(8, 31);
            this.BackgroundWaiter_Fill_Panel.Name = "BackgroundWaiter_Fill_Panel";
            this.BackgroundWaiter_Fill_Panel.Size = new System.Drawing.Size(243, 51);
            this.BackgroundWaiter_Fill_Panel.TabIndex = 8;
            // 
            // ultraActivityIndicator1
            // 
            this.ultraActivityIndicator1.AnimationEnabled = true;
            this.ultraActivityIndicator1.CausesValidation = true;
            this.ultraActivityIndicator1.Location = new System.Drawing.Point(8, 31);
            this.ultraActivityIndicator1.MarqueeAnimationStyle = Infragistics.Win.UltraActivityIndicator.MarqueeAnimationStyle.BackAndForth;
            this.ultraActivityIndicator1.Name = "ultraActivityIndicator1";
            this.ultraActivityIndicator1.Size = new System.Drawing.Size(235, 23);
            this.ultraActivityIndicator1.TabIndex = 1;
            this.ultraActivityIndicator1.TabStop = true;
            this.ultraActivityIndicator1.ViewStyle = Infragistics.Win.UltraActivityIndicator.ActivityIndicatorViewStyle.IE8;
            // 
            // ultraLabel1
            // 
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.SizeInPoints = 10F;
            appearance1.FontData.StrikeoutAsString = "False";
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Location = new System.Drawing.Point(6, 6);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(239, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "please wait 2 ...";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // BackgroundWaiter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 90);
            this.Controls.Add(this.BackgroundWaiter_Fill_Panel);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._SaveReferened_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackgroundWaiter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Properties.Resources.AppName;
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            this.BackgroundWaiter_Fill_Panel.ClientArea.ResumeLayout(false);
            this.BackgroundWaiter_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Owns the Vista-style rounded frame drawn around this form; the four dock areas below
        /// render its borders.
        /// </summary>
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.Misc.UltraPanel BackgroundWaiter_Fill_Panel;
        private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator ultraActivityIndicator1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SaveReferened_UltraFormManager_Dock_Area_Bottom;

        /// <summary>
        /// Runs the caller's action off the UI thread; its completed event is raised back on the
        /// thread that started it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and can open the dialog; the
        /// 2000 ms interval is the delay before the dialog appears.
        /// </summary>
        private System.Windows.Forms.Timer timer;
    }
}
