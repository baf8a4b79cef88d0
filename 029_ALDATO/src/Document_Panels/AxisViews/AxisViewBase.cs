/*
 * Shows one machine axis as a selectable strip with an icon, a name, a checkbox and reset/apply
 * buttons, and reports activation to its owning AxisListPanel. The name is the axis alias when the
 * selected configuration defines one. Assigning TN__Axis triggers UpdateView, which picks the unit
 * converter, resolves that name and swaps the reset/apply images depending on whether the axis
 * value matches its saved value. Reset and Apply move the value between AxisValue and SavedValue;
 * derived views can override them, along with UpdateView, OnMouseWheel and WasActivated. Clicks on
 * the strip, icon or label activate it, and a double-click selects the axis in the overview tree.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gdml.Nodes;
using BrateTor.SimNCApiBasics;


using ALDATO.Properties;
using ALDATO.TreeNodes;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Aga.Controls.Tree.NodeControls;
using Aga.Controls.Tree;
using System.Security.Cryptography;
using System.Text;
using gdml;
using Infragistics.Win.Misc;
using ALDATO.Design;
using Resources = ALDATO.Properties.Resources;


namespace ALDATO.Document_Panels.AxisViews
{
    internal class AxisViewBase : UserControl
    {
        /// <summary>
        /// Owning list; the IsActive setter forwards every change to it.
        /// </summary>
        protected AxisListPanel axisListPanel;
        private bool isActive;
        protected TN__Axis tn__axis;
        /// <summary>
        /// Set by UpdateView: a length converter for linear axes, an angle converter for every
        /// other axis kind.
        /// </summary>
        protected UnitDoubleConverter conv;
        private IContainer components;
        private Infragistics.Win.Misc.UltraPanel infoPanel;
        private PictureBox pbAxisIcon;
        private UltraLabel lbAxisName;
        private PictureBox pbReset;
        private PictureBox pbApply;
        private System.Windows.Forms.ToolTip tt;
        private UltraCheckEditor cbAxisName;

        #region Constructors, destructors, initializations.
        private AxisViewBase()
        {
            this.SetStyle(ControlStyles.Selectable, true);
            InitializeComponent();
            this.lbAxisName.HandleCreated += new EventHandler(lbAxisName_HandleCreated);
            UpdateCaption();
        }
        public AxisViewBase(AxisListPanel parentPanel)
        {
            this.axisListPanel = parentPanel;
            this.SetStyle(ControlStyles.Selectable, true);
            InitializeComponent();
            // Measuring the text needs the label's window handle, so the tooltip is first set once
            // that handle exists and again on every text change.
            this.lbAxisName.HandleCreated += new EventHandler(lbAxisName_HandleCreated);
            // Only the caption colours are set here; UpdateView has to wait for TN__Axis because
            // it reads the axis node.
            UpdateCaption();
        }

        #endregion

        #region Properties
        public UltraCheckEditor Checkbox
        {
            get { return cbAxisName; }
        }

        /// <summary>
        /// Does nothing in this class; derived views override it to react to the wheel.
        /// </summary>
        public virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
        }

        public bool IsActive
        {
            get { return isActive; }
            set 
            {
                // The panel is told before the field changes, so while SetActive runs this view
                // still reports its old IsActive value.
                axisListPanel.SetActive(this, value);
                isActive = value;
                UpdateCaption(); 
            }
        }

        internal virtual void WasActivated(bool activated)
        {
        }

        internal void UpdateCaption()
        {
            bool isActive = IsActive ;
            // Active views get an orange header; inactive ones get the system inactive-caption
            // colours.
            this.infoPanel.Appearance.BackColor = isActive ? Color.Orange : SystemColors.InactiveCaption;
            this.lbAxisName.Appearance.ForeColor = isActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
        }

        public TN__Axis TN__Axis
        {
            get { return tn__axis; }
            // UpdateView reads the node at once, so the value assigned here must not be null.
            internal set { tn__axis = value; UpdateView(); }
        }
        public gdml.Nodes.V01_00._Axis _Axis
        {
            get { return tn__axis._Axis; }
        }

        #endregion



        /// <summary>
        /// Discards the edit by copying SavedValue back into AxisValue, then redraws so the button
        /// images match.
        /// </summary>
        public virtual void Reset()
        {
            tn__axis.AxisValue = tn__axis.SavedValue;
            UpdateView();
        }
        public virtual void Apply()
        {
            tn__axis.SavedValue = tn__axis.AxisValue;
        }

        public virtual void UpdateView()
        {
            if (_Axis is gdml.Nodes.V01_00.LinearAxis)
                conv = new LengthConverter();
            else
                conv = new AngleConverter();

            pbAxisIcon.Image = TN.GetImageForType(_Axis.GetType(), false, false, false);

            // The alias table is consulted only when a real configuration is selected; otherwise,
            // or when no alias entry exists, FullNodeName is used unchanged.
            gdml.Nodes.V01_00.Alias a = null;
            if (tn__axis.Owner.SelectedConfiguration != gdml.Nodes.V01_00.Configuration.Empty)
                a = tn__axis.Owner.SelectedConfiguration.Alias;

            string name = _Axis.FullNodeName;
            gdml.Nodes.V01_00.AliasPair ap;
            if (a != null)
            {
                if (a.TryGetByName(name, out ap))
                    name = ap.AliasName;
            }
            this.lbAxisName.Text = this.cbAxisName.Text = this.Text = name;


            // When the two values compare equal there is nothing to reset or apply, so the _d
            // images are shown; any difference switches both buttons to the normal images.
            if (BS.IsEqual(tn__axis.AxisValue, tn__axis.SavedValue))
            {
                pbReset.Image = Resources.Reset16_d;
                pbApply.Image = Resources.Apply16_d;
            }
            else
            {
                pbReset.Image = Resources.Reset16;
                pbApply.Image = Resources.Apply16;
            }

            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
        }

        #region Event handler
        protected void AxisPanel_Click(object sender, EventArgs e)
        {
            this.IsActive = true;
        }
        /// <summary>
        /// Selects this axis's node in the active view's overview tree and scrolls to it; if no
        /// node there is tagged with it, nothing happens.
        /// </summary>
        private void AxisPanel_DoubleClick(object sender, EventArgs e)
        {
            TreeViewAdv tv = tn__axis.Owner.ActiveGdmlView.OverviewTree;
            TreeNodeAdv tna = tv.FindNodeByTag(tn__axis);
            if (tna != null)
            {
                tv.SelectedNode = tna;
                tv.EnsureVisible(tna);
            }
        }

        private void pbReset_Click(object sender, EventArgs e)
        {
            Reset();
        }
        private void pbApply_Click(object sender, EventArgs e)
        {
            Apply();
            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
        }

        private void lbAxisName_TextChanged(object sender, EventArgs e)
        {
            SetTooltip();
        }

        private void lbAxisName_HandleCreated(object sender, EventArgs e)
        {
            SetTooltip();
        }
        /// <summary>
        /// Measures the label text in the label's own font and sets the tooltip only when that text
        /// is wider than the label; null removes the tooltip when everything fits.
        /// </summary>
        private void SetTooltip()
        {
            using (Graphics g = Graphics.FromHwnd(this.lbAxisName.Handle))
            {
                SizeF size = g.MeasureString(this.lbAxisName.Text, this.lbAxisName.Font);
                this.tt.SetToolTip(this.lbAxisName, size.Width > this.lbAxisName.ClientSize.Width ? this.lbAxisName.Text : null);
            }
        }

        private void tt_Popup(object sender, PopupEventArgs e)
        {
        }

        /// <summary>
        /// While the pointer rests on the name, the machine node this axis belongs to is
        /// highlighted orange in the view.
        /// </summary>
        private void lbAxisName_MouseHover(object sender, EventArgs e)
        {
            tn__axis.View.Highlight[tn__axis.GetMachineNode()] = new SColor(Color.Orange);
        }

        private void lbAxisName_MouseLeave(object sender, EventArgs e)
        {
            // Empties the view's Highlight collection when the pointer leaves.
            tn__axis.View.Highlight.Clear();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies layout from resources and wires the handlers; the
        /// strip, icon and label all share AxisPanel_Click and AxisPanel_DoubleClick, and layout
        /// stays suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisViewBase));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.infoPanel = new Infragistics.Win.Misc.UltraPanel();
            this.pbAxisIcon = new System.Windows.Forms.PictureBox();
            this.lbAxisName = new Infragistics.Win.Misc.UltraLabel();
            this.pbReset = new System.Windows.Forms.PictureBox();
            this.pbApply = new System.Windows.Forms.PictureBox();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.cbAxisName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.infoPanel.ClientArea.SuspendLayout();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAxisIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAxisName)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // infoPanel.ClientArea
            // 
            this.infoPanel.ClientArea.Controls.Add(this.pbAxisIcon);
            this.infoPanel.ClientArea.Controls.Add(this.lbAxisName);
            this.infoPanel.ClientArea.Controls.Add(this.pbReset);
            this.infoPanel.ClientArea.Controls.Add(this.pbApply);
            this.infoPanel.Name = "infoPanel";
            // 
            // pbAxisIcon
            // 
            this.pbAxisIcon.Image = global::ALDATO.Properties.Resources.RotationAxis;
            resources.ApplyResources(this.pbAxisIcon, "pbAxisIcon");
            this.pbAxisIcon.Name = "pbAxisIcon";
            this.pbAxisIcon.TabStop = false;
            this.pbAxisIcon.Click += new System.EventHandler(this.AxisPanel_Click);
            this.pbAxisIcon.DoubleClick += new System.EventHandler(this.AxisPanel_DoubleClick);
            // 
            // lbAxisName
            // 
            resources.ApplyResources(this.lbAxisName, "lbAxisName");
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.lbAxisName.Appearance = appearance1;
            this.lbAxisName.Name = "lbAxisName";
            this.lbAxisName.WrapText = false;
            this.lbAxisName.TextChanged += new System.EventHandler(this.lbAxisName_TextChanged);
            this.lbAxisName.Click += new System.EventHandler(this.AxisPanel_Click);
            this.lbAxisName.DoubleClick += new System.EventHandler(this.AxisPanel_DoubleClick);
            this.lbAxisName.MouseLeave += new System.EventHandler(this.lbAxisName_MouseLeave);
            this.lbAxisName.MouseHover += new System.EventHandler(this.lbAxisName_MouseHover);
            // 
            // pbReset
            // 
            this.pbReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbReset.Image = global::ALDATO.Properties.Resources.Reset16_d;
            resources.ApplyResources(this.pbReset, "pbReset");
            this.pbReset.Name = "pbReset";
            this.pbReset.TabStop = false;
            this.pbReset.Click += new System.EventHandler(this.pbReset_Click);
            // 
            // pbApply
            // 
            this.pbApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbApply.Image = global::ALDATO.Properties.Resources.Apply16_d;
            resources.ApplyResources(this.pbApply, "pbApply");
            this.pbApply.Name = "pbApply";
            this.pbApply.TabStop = false;
            this.pbApply.Click += new System.EventHandler(this.pbApply_Click);
            // 
            // tt
            // 
            this.tt.ShowAlways = true;
            this.tt.StripAmpersands = true;
            this.tt.Popup += new System.Windows.Forms.PopupEventHandler(this.tt_Popup);
            // 
            // cbAxisName
            // 
            resources.ApplyResources(this.cbAxisName, "cbAxisName");
            this.cbAxisName.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2010CheckBoxGlyphInfo;
            this.cbAxisName.Name = "cbAxisName";
            // 
            // AxisViewBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cbAxisName);
            this.Controls.Add(this.infoPanel);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "AxisViewBase";
            this.Click += new System.EventHandler(this.AxisPanel_Click);
            this.DoubleClick += new System.EventHandler(this.AxisPanel_DoubleClick);
            this.infoPanel.ClientArea.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbAxisIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAxisName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
