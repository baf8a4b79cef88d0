/*
 * Modal dialog that asks for one of two options, whose items carry the values 0 and 1. The
 * constructor clears the choice and disables OK, and OK becomes enabled once an option is picked.
 * Callers read the choice through Unit after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using ALDATO.Properties;

namespace ALDATO.Dialogs
{
	// --------------------------------------------------------------------------
	public class ImportEMS:Form
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinForm.UltraFormManager fm;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Left;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Right;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Top;
		private Infragistics.Win.UltraWinForm.UltraFormDockArea _NewFromTemplate_UltraFormManager_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optUnit;
		private Infragistics.Win.Misc.UltraButton btOk;
		private Infragistics.Win.Misc.UltraButton btCancel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;

		// --------------------------------------------------------------------------
		public ImportEMS()
		{
			InitializeComponent();
			// Clears the designer's preselection of the first item, so the user must choose
			// explicitly.
			optUnit.Value=null;
			btOk.Enabled=false;
		}

		// --------------------------------------------------------------------------
		public int Unit
		{
			// Valid only once an option is chosen: with no choice the value is null, and the cast
			// to int throws.
			get { return (int)optUnit.Value; }
			set { optUnit.Value=value; }
		}

		// --------------------------------------------------------------------------
		private void optUnit_ValueChanged(object sender, EventArgs e)
		{
			// Clearing the choice again disables OK.
			btOk.Enabled=optUnit.Value!=null;
		}

		// --------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// --------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportEMS));
			this.fm = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
			this.optUnit = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.btCancel = new Infragistics.Win.Misc.UltraButton();
			this.btOk = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.fm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optUnit)).BeginInit();
			this.SuspendLayout();
			// 
			// fm
			// 
			this.fm.Form = this;
			this.fm.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
			this.fm.FormStyleSettings.IsGlassSupported = true;
			this.fm.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;
			// 
			// _NewFromTemplate_UltraFormManager_Dock_Area_Top
			// 
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.FormManager = this.fm;
			resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Top, "_NewFromTemplate_UltraFormManager_Dock_Area_Top");
			this._NewFromTemplate_UltraFormManager_Dock_Area_Top.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Top";
			// 
			// _NewFromTemplate_UltraFormManager_Dock_Area_Bottom
			// 
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.FormManager = this.fm;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom, "_NewFromTemplate_UltraFormManager_Dock_Area_Bottom");
			this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Bottom";
			// 
			// _NewFromTemplate_UltraFormManager_Dock_Area_Left
			// 
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.FormManager = this.fm;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Left, "_NewFromTemplate_UltraFormManager_Dock_Area_Left");
			this._NewFromTemplate_UltraFormManager_Dock_Area_Left.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Left";
			// 
			// _NewFromTemplate_UltraFormManager_Dock_Area_Right
			// 
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.FormManager = this.fm;
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
			resources.ApplyResources(this._NewFromTemplate_UltraFormManager_Dock_Area_Right, "_NewFromTemplate_UltraFormManager_Dock_Area_Right");
			this._NewFromTemplate_UltraFormManager_Dock_Area_Right.Name = "_NewFromTemplate_UltraFormManager_Dock_Area_Right";
			// 
			// optUnit
			// 
			resources.ApplyResources(this.optUnit, "optUnit");
			this.optUnit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.CheckState = System.Windows.Forms.CheckState.Checked;
			valueListItem1.DataValue = 0;
			resources.ApplyResources(valueListItem1, "valueListItem1");
			valueListItem1.ForceApplyResources = "";
			valueListItem2.DataValue = 1;
			resources.ApplyResources(valueListItem2, "valueListItem2");
			valueListItem2.ForceApplyResources = "";
			this.optUnit.Items.AddRange(new Infragistics.Win.ValueListItem[] {
				valueListItem1,
				valueListItem2});
			this.optUnit.ItemSpacingVertical = 3;
			this.optUnit.Name = "optUnit";
			this.optUnit.ValueChanged += new System.EventHandler(this.optUnit_ValueChanged);
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Name = "btCancel";
			// 
			// btOk
			// 
			resources.ApplyResources(this.btOk, "btOk");
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Name = "btOk";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ImportEMS
			// 
			this.AcceptButton = this.btOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.optUnit);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Left);
			this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Right);
			this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Top);
			this.Controls.Add(this._NewFromTemplate_UltraFormManager_Dock_Area_Bottom);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportEMS";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.fm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optUnit)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
