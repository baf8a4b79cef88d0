using System.Drawing;
using System.Windows.Forms;
namespace ALDATO.Dialogs
{
	partial class DependenciesCheckDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinForm.UltraFormManager ultraFormManager;
		private Infragistics.Win.Misc.UltraPanel DependenciesCheckDialog_Fill_Panel;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _DependenciesCheckDialog_UltraFormManager_Dock_Area_Left;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _DependenciesCheckDialog_UltraFormManager_Dock_Area_Right;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _DependenciesCheckDialog_UltraFormManager_Dock_Area_Top;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinTree.UltraTree tree;
		private Button btCancel;
		private Button btOK;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DependenciesCheckDialog));
			Infragistics.Win.UltraWinTree.Override _tree_Override = new Infragistics.Win.UltraWinTree.Override();
			this.ultraFormManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
			this.DependenciesCheckDialog_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this.btCancel = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.tree = new Infragistics.Win.UltraWinTree.UltraTree();
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraFormManager)).BeginInit();
			this.DependenciesCheckDialog_Fill_Panel.ClientArea.SuspendLayout();
			this.DependenciesCheckDialog_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
			this.SuspendLayout();
			//
			// ultraFormManager
			//
			this.ultraFormManager.Form = this;
			this.ultraFormManager.FormStyleSettings.FormDisplayStyle = (Infragistics.Win.UltraWinToolbars.FormDisplayStyle)1;
			this.ultraFormManager.FormStyleSettings.IsGlassSupported = true;
			this.ultraFormManager.FormStyleSettings.Style = (Infragistics.Win.UltraWinForm.UltraFormStyle)7;
			//
			// DependenciesCheckDialog_Fill_Panel.ClientArea
			//
			this.DependenciesCheckDialog_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
			this.DependenciesCheckDialog_Fill_Panel.ClientArea.Controls.Add(this.btOK);
			this.DependenciesCheckDialog_Fill_Panel.ClientArea.Controls.Add(this.tree);
			this.DependenciesCheckDialog_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.DependenciesCheckDialog_Fill_Panel, "DependenciesCheckDialog_Fill_Panel");
			this.DependenciesCheckDialog_Fill_Panel.Name = "DependenciesCheckDialog_Fill_Panel";
			//
			// btCancel
			//
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			//
			// btOK
			//
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = true;
			//
			// tree
			//
			resources.ApplyResources(this.tree, "tree");
			this.tree.FullRowSelect = true;
			this.tree.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tree.Name = "tree";
			this.tree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			_tree_Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			this.tree.Override = _tree_Override;
			this.tree.ShowLines = false;
			this.tree.ShowRootLines = false;
			this.tree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.tree_AfterCheck);
			//
			// _DependenciesCheckDialog_UltraFormManager_Dock_Area_Left
			//
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.FormManager = this.ultraFormManager;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left, "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Left");
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left.Name = "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Left";
			//
			// _DependenciesCheckDialog_UltraFormManager_Dock_Area_Right
			//
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.FormManager = this.ultraFormManager;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right, "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Right");
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right.Name = "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Right";
			//
			// _DependenciesCheckDialog_UltraFormManager_Dock_Area_Top
			//
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.FormManager = this.ultraFormManager;
			resources.ApplyResources(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top, "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Top");
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top.Name = "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Top";
			//
			// _DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom
			//
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.ultraFormManager;
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom, "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom");
			this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom.Name = "_DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom";
			//
			// DependenciesCheckDialog
			//
			this.AcceptButton = this.btOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.DependenciesCheckDialog_Fill_Panel);
			this.Controls.Add(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Left);
			this.Controls.Add(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Right);
			this.Controls.Add(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Top);
			this.Controls.Add(this._DependenciesCheckDialog_UltraFormManager_Dock_Area_Bottom);
			this.MinimizeBox = false;
			this.Name = "DependenciesCheckDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.ultraFormManager)).EndInit();
			this.DependenciesCheckDialog_Fill_Panel.ClientArea.ResumeLayout(false);
			this.DependenciesCheckDialog_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
